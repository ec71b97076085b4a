
namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die eine Auswahl-Ablage für MWh oder kWh bei Anzeige und Eingabe des Bedarfs.
    /// </summary>
    public static class BedarfEinheitWahl
    {
        /// <summary>
        /// Der Schlüssel unter Dienste.Einstellungen: BedarfEinheit, Wert MWh oder kWh.
        /// Nicht gesetzt nimmt die Vorgabe.
        /// </summary>
        public const string SCHLUESSEL = "BedarfEinheit";

        /// <summary>
        /// Liest die gemeinsam genutzte Auswahl; ein Fehler beim Lesen gilt als nicht gesetzt.
        /// </summary>
        public static Energieeinheit Lies()
        {
            string wort = null;
            // Any exception is swallowed, leaving wort null, so AusText receives the unset case.
            try { wort = Dienste.Einstellungen.Lies(SCHLUESSEL, null); } catch { }
            return Energieeinheit.AusText(wort);
        }

        /// <summary>
        /// Stellt die Wahl in den gemeinsamen Bestand; ohne Einheit wird die Vorgabe geschrieben.
        /// </summary>
        public static void Schreib(Energieeinheit einheit)
        {
            Energieeinheit e = einheit ?? Energieeinheit.Vorgabe;
            // Write failures are swallowed, and callers get no signal that the choice was not
            // stored.
            try { Dienste.Einstellungen.Schreib(SCHLUESSEL, e.Text); } catch { }
        }
    }
}
