/*
 * Application record tied to a project by m_ID_Projekt, with name, description and icon text.
 */
namespace WindowsFormsApplication1 {
    internal class ApplikationModel
    {
        public int m_ID;
        public int m_ID_Projekt;
        public string m_szProjektname;
        public string m_szBeschreibung = "";
        public string m_icon = "";

        /// <summary>
        /// m_szProjektname has no initializer, so setting it here keeps every string field from
        /// starting null.
        /// </summary>
        public ApplikationModel()
        {
            m_ID = 0;
            m_ID_Projekt = 0;
            m_szProjektname = "";
            m_szBeschreibung = "";
            m_icon = "";
        }
    }
}
