/*
 * Data record for one solar profile entry: ID, profile reference, label and description. An
 * optional items array holds further entries, and the constructor sets zeros, empty strings and
 * null.
 */
using WindowsFormsApplication1;

using static WindowsFormsApplication1.Program;

namespace WindowsFormsApplication1
{
    internal class SolarganglinieModel
    {
        public int ID;
        public int m_ID_Ganglinie;
        public string m_szBezeichner;
        public string m_szBeschreibung;
        public SolarganglinieModel[]? items;

        public SolarganglinieModel()
        {
            ID = 0;
            m_ID_Ganglinie = 0;
            m_szBezeichner = "";
            m_szBeschreibung = "";
            items = null;
        }
    }
}
