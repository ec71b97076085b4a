/*
 * Holds the remote-maintenance view's content as an immutable positional record, and its wording
 * as a class of init-only strings with German defaults. The record carries a permission flag with
 * a blocking reason, three contact texts, a diagnostic text and a page value. Leer supplies an
 * instance with every text empty. A caller overrides texts one property at a time in an object
 * initializer, and any property it leaves out keeps its German default.
 */
namespace EPOS.UI.Dialoge.Hilfe
{
    /// <summary>
    /// Der Inhalt der Fernwartungs-Ansicht als Wert.
    /// </summary>
    public sealed record FernwartungDaten(
        bool Erlaubt,
        string Sperrgrund,
        string Telefon,
        string Mail,
        string Zeiten,
        string Diagnosetext,
        string Seite)
    {
        /// <summary>
        /// One shared instance with the flag false and every text empty. A positional record
        /// compares by value, so any FernwartungDaten built from the same seven values equals Leer.
        /// </summary>
        public static FernwartungDaten Leer { get; } = new(false, "", "", "", "", "", "");
    }

    /// <summary>
    /// Die sprachlichen Teile der Fernwartungs-Ansicht. Die Standardwerte sind
    /// deutsch und lassen sich beim Anlegen ersetzen.
    /// </summary>
    public sealed class FernwartungTexte
    {
        /// <summary>
        /// Every text is init-only. A caller replaces single entries, for example new
        /// FernwartungTexte { Titel = "Remote support" }, and all other texts keep their defaults.
        /// </summary>
        public string Titel { get; init; } = "Fernwartung";
        public string ZoneKontakt { get; init; } = "Kontakt";
        public string Telefon { get; init; } = "Telefon";
        public string Mail { get; init; } = "E-Mail";
        public string Zeiten { get; init; } = "Erreichbar";
        public string ZoneAngaben { get; init; } = "Ihre Angaben für den Support";
        public string AngabenHinweis { get; init; } =
            "Mit diesen Angaben erkennt der Support Ihre Installation. Kopieren Sie sie in Ihre E-Mail oder lesen Sie sie am Telefon vor.";
        public string Kopieren { get; init; } = "Kopieren";
        public string Kopiert { get; init; } = "Die Angaben stehen in der Zwischenablage.";
        public string ZoneFernwartung { get; init; } = "Fernwartung";
        public string Erklaerung { get; init; } =
            "Bei der Fernwartung sieht ein Mitarbeiter des Supports Ihren Bildschirm über Quick Assist, das Hilfeprogramm von Windows, und kann Ihnen die Bedienung zeigen oder einen Fehler mit Ihnen beheben. Die Verbindung läuft verschlüsselt über Microsoft; EPOS-Plan zeichnet dabei nichts auf. Jede Anfrage nehmen Sie in Quick Assist selbst an, und Sie können die Sitzung dort jederzeit beenden.";
        public string Schritt1 { get; init; } = "Rufen Sie uns an (Telefon unter „Kontakt“).";
        public string Schritt2 { get; init; } = "Starten Sie Quick Assist mit dem Knopf unten und geben Sie den sechsstelligen Code ein, den wir Ihnen nennen.";
        public string Schritt3 { get; init; } = "Erlauben Sie die Bildschirmansicht oder die Steuerung, wenn Quick Assist fragt.";
        public string QuickAssistStarten { get; init; } = "Quick Assist starten";
        public string QuickAssistFehler { get; init; } =
            "Quick Assist ist auf diesem Rechner nicht verfügbar. Öffnen Sie es über das Startmenü oder die Fernwartungsseite.";
        public string QuickAssistNurWindows { get; init; } = "Quick Assist steht unter Windows zur Verfügung. Die Fernwartungsseite beschreibt den Weg.";
        public string SeiteOeffnen { get; init; } = "Fernwartungsseite öffnen";
        /// <summary>
        /// The {0} is a composite-format placeholder. When this text is filled with string.Format,
        /// a replacement text must not refer to more arguments than are passed, or formatting
        /// throws FormatException.
        /// </summary>
        public string SeiteFehler { get; init; } = "Die Fernwartungsseite konnte nicht geöffnet werden. Öffnen Sie {0} in Ihrem Browser oder rufen Sie uns an.";
        public string Schliessen { get; init; } = "Schließen";
    }
}
