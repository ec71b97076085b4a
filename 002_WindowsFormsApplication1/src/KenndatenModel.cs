/*
 * Holds one heat-pump operating point of the older model, with COP and thermal output, and an
 * items array for further rows. The constructor zeroes the numbers and nulls items, while
 * m_nRuecklauf stays null by default.
 */
namespace WindowsFormsApplication1
{
    /// <summary>
    /// WP-Kenndaten je Betriebspunkt (Altmodell).
    /// </summary>
    internal class KenndatenModel
    {
        public KenndatenModel[] items;
        public int m_ID;
        public int m_ID_WP;
        public int m_nVorlauf;
        public int m_nTemperatur;
        public double m_nCOP;
        public double m_nPTherm;
        public double? m_nRuecklauf;

        public KenndatenModel()
        {
            items = null;
            m_ID = 0;
            m_ID_WP = 0;
            m_nVorlauf = 0;
            m_nTemperatur = 0;
            m_nCOP = 0;
            m_nPTherm = 0;
        }
    }
}
