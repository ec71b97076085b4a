/*
 * Data record linking an ID and a label to a profile ID, plus an items array that the constructor
 * sets to null.
 */
using WindowsFormsApplication1;

using static WindowsFormsApplication1.Program;

namespace WindowsFormsApplication1
{
    internal class WaermebedarfModel
    {
        public int ID;
        public int m_ID_Ganglinie;
        public string m_szBezeichner;
        public WaermebedarfModel[] items;

        public WaermebedarfModel()
        {
            ID = 0;
            m_szBezeichner = "";
            m_ID_Ganglinie = 0;
            items = null;
        }
    }
}
