/*
 * Data record for an electricity load profile: ID, profile reference, label, time interval and
 * read-only flag. The constructor zeroes the numbers, clears the label and sets items to null.
 */
using WindowsFormsApplication1;

using static WindowsFormsApplication1.Program;

namespace WindowsFormsApplication1
{
    internal class StromganglinieModel
    {
        public int ID;
        public int m_ID_Ganglinie;
        public string m_szBezeichner;
        public int m_Zeitinterval;
        public bool m_bReadOnly;
        public StromganglinieModel[] items;

        public StromganglinieModel()
        {
            ID = 0;
            m_szBezeichner = "";
            m_ID_Ganglinie = 0;
            m_Zeitinterval = 0;
            m_bReadOnly = false;
            items = null;
        }
    }
}
