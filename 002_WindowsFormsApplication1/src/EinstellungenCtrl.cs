namespace WindowsFormsApplication1
{
    /// <summary>
    /// Programmweite Einstellungen, die der Kern beim Rechnen liest.
    /// </summary>
    internal static class EinstellungenCtrl
    {
        /// <summary>Der Schlüssel der Einstellung „Aufbauwahl: immer den nächsten Aufbau nehmen“.</summary>
        public const string SCHLUESSEL_AUFBAUWAHL_IMMER_NAECHSTER = "AufbauwahlImmerNaechster";

        /// <summary>
        /// Ob der Gebäudeimport immer den nächstliegenden Katalogaufbau nimmt, auch außerhalb der
        /// Toleranz. Fehlt die Einstellung oder ist sie nicht lesbar, gilt <c>false</c>.
        /// </summary>
        public static bool AufbauwahlImmerNaechsterLesen()
        {
            try { return Dienste.Einstellungen.LiesZahl(SCHLUESSEL_AUFBAUWAHL_IMMER_NAECHSTER, 0) == 1; }
            catch { return false; }
        }
    }
}
