/*
 * Holds one Brauchwasser record as public fields: identifier and text fields, twelve monthly
 * values and a read-only flag, which the constructor sets to zero, empty or false.
 */
namespace WindowsFormsApplication1
{
    /// <summary>
    /// Modellklasse für Brauchwasser-Datensätze.
    /// </summary>
    public class BrauchwasserModel
    {
        public BrauchwasserModel()
        {
            m_ID = 0;
            m_szBezeichner = "";
            m_szTyp = "";
            m_szBeschreibung = "";
            // Allocated with twelve entries, each 0.0, so the array is not null right after
            // construction.
            m_Monat = new double[12];
            m_bReadOnly = false;
        }
        public int m_ID;
        public string m_szBezeichner;
        public string m_szTyp;
        public string m_szBeschreibung;
        public double[] m_Monat;
        public bool m_bReadOnly;
    }
}
