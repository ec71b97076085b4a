namespace WindowsFormsApplication1
{
    /// <summary>Meldung als ausdrücklich zweite Form des Dialogdienstes:
    /// Schreibweise <c>Meldung.Zeigen(...)</c>. Belegt die delegierenden
    /// Auslagerungspunkte des Dialogdienstes.</summary>
    public static class Meldung
    {
        /// <summary>Auslagerungspunkt: das Anzeigen einer Meldung ohne Titel.</summary>
        public static System.Action<string> Zeigen
            = text => Dienste.Dialog.Meldung(text, null);

        /// <summary>Auslagerungspunkt: die ausdrückliche Schreibform für
        /// die Meldung mit Titel, <c>Meldung.Hinweis</c>.</summary>
        public static System.Action<string, string> Hinweis
            = (text, titel) => Dienste.Dialog.Meldung(text, titel);

        /// <summary>Auslagerungspunkt: die Warnung, <c>Meldung.Warnung</c>.</summary>
        public static System.Action<string, string> Warnung
            = (text, titel) => Dienste.Dialog.Warnung(text, titel);

        /// <summary>Auslagerungspunkt: das Anzeigen der Arbeitsanzeige,
        /// <c>Meldung.Warten</c>.</summary>
        public static System.Action<bool> Warten
            = an => Dienste.Dialog.Warten(an);
    }
}
