/*
 * Holds one cooling operating point of the older model, with COP and cooling output for a flow and
 * temperature given as integers, and an items array for further rows. The constructor sets every
 * number to zero and leaves items and m_nLast null.
 */
namespace WindowsFormsApplication1
{
    /// <summary>
    /// Kuehl-Kenndaten je Betriebspunkt (Altmodell).
    /// </summary>
    internal class KenndatenKuehlungModel
    {
        public KenndatenKuehlungModel[] items;
        public int m_ID;
        public int m_ID_WP;
        public int m_nVorlauf;
        public int m_nTemperatur;
        public double m_nCOP;
        public double m_nPkuehl;
        public int? m_nLast;

        public KenndatenKuehlungModel()
        {
            items = null;
            m_ID = 0;
            m_ID_WP = 0;
            m_nVorlauf = 0;
            m_nTemperatur = 0;
            m_nCOP = 0;
            m_nPkuehl = 0;
            m_nLast = null;
        }
    }
}
