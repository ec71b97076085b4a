namespace WindowsFormsApplication1
{
    /// <summary>
    /// Programmweite Einstellungen, die der Kern beim Rechnen liest.
    /// </summary>
    internal static class EinstellungenCtrl
    {
        /// <summary>Der Schlüssel der Einstellung „Aufbauwahl: immer den nächsten Aufbau nehmen“.</summary>
        public const string SCHLUESSEL_AUFBAUWAHL_IMMER_NAECHSTER = "AufbauwahlImmerNaechster";

        /// <summary>Der Schlüssel der Diagrammfarben („NAME=#RRGGBB;…“), aus denen die geltende Palette entsteht.</summary>
        public const string SCHLUESSEL_DIAGRAMMFARBEN = "DiagrammFarben";

        /// <summary>Der Schlüssel des Schalters „KI aus“ der Einstellungen (1 = abgeschaltet).</summary>
        public const string SCHLUESSEL_KI_ABGESCHALTET = "KiAbgeschaltet";

        /// <summary>
        /// Setzt die geltende Palette der Diagramme (<see cref="Zeichnung.Farbpalette.Aktuell"/>) auf
        /// die gespeicherten Diagrammfarben; ist die Einstellung nicht lesbar, gilt die Vorgabe.
        /// </summary>
        public static void DiagrammfarbenAnwenden()
        {
            string text = null;
            try { text = Dienste.Einstellungen.Lies(SCHLUESSEL_DIAGRAMMFARBEN, null); }
            catch { }
            Zeichnung.Farbpalette.Aktuell = Zeichnung.Farbpalette.AusText(text);
        }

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
