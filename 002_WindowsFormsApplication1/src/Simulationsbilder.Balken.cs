/*
 * Maps a heat-generator key to its display text. The five constant keys and the two coupling keys
 * each resolve through s.T. Any other key is returned unchanged.
 */
namespace WindowsFormsApplication1
{
    public static partial class Simulationsbilder
    {
        /// <summary>Der Anzeigename eines Wärmeerzeugers nach seinem Schlüssel; unbekannte Schlüssel bleiben, wie sie sind.</summary>
        public static string Erzeugername(string schluessel, Simulationsbildsprache s)
        {
            switch (schluessel)
            {
                case WAERMEPUMPE: return s.T("SIM_ERZEUGERNAME_WAERMEPUMPE");
                case HEIZSTAB: return s.T("CHART_SEGMENT_HEIZSTAB");
                case HEIZKESSEL: return s.T("SIM_ERZEUGERNAME_HEIZKESSEL");
                case SOLARTHERMIE: return s.T("SIM_ERZEUGERNAME_SOLARTHERMIE");
                case BHKW_WAERME: return s.T("SIM_ERZEUGERNAME_BHKW");
                case "KOPPLUNG_KM": return s.T("SIM_ERZEUGERNAME_KM_ABWAERME");
                case "KOPPLUNG_WP": return s.T("SIM_ERZEUGERNAME_WP_KOPPLUNG");
            }
            // Unknown keys come back as they are, and null becomes an empty string, so the result
            // can always serve as a label.
            return schluessel ?? "";
        }
    }
}
