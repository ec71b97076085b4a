/*
 * Data record for an electricity consumer: ID, label, type, description, a read-only flag and an
 * optional array of further entries.
 */
using WindowsFormsApplication1;

using static WindowsFormsApplication1.Program;

namespace WindowsFormsApplication1
{
    public class StromverbraucherModel
    {
        public StromverbraucherModel[]? items;
        public int m_ID;
        public string m_szBezeichner;
        public string m_szTyp;
        public string m_szBeschreibung;
        /// <summary>
        /// Holds one value per month, indices 0 to 11. It is allocated when the field is
        /// initialised, so it is never null after construction.
        /// </summary>
        public double[] m_Monat = new double[12];
        public bool m_bReadOnly = false;

        public StromverbraucherModel()
        {
            m_ID = 0;
            m_szBezeichner = "";
            m_szTyp = "";
            m_szBeschreibung = "";
        }
    }
}
