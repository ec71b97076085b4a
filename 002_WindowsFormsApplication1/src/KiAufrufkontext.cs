namespace WindowsFormsApplication1
{
    /// <summary>
    /// Aufrufkontext beim Start der Ki-Meldungssuche. Bestimmt, aus welchem
    /// Bereich die Suche kommt und mit welchen Filtern sie vorbelegt ist.
    /// </summary>
    public sealed class KiAufrufkontext
    {

        /// <summary>
        /// Anzeigename des Bereichs, aus dem die Suche aufgerufen wurde.
        /// </summary>
        public string Bereich { get; set; } = "Unbekannter Bereich";
        /// <summary>
        /// Name des auslösenden Dialogs, zur Protokollierung und Diagnose.
        /// </summary>
        public string Dialogname { get; set; } = "";
        /// <summary>
        /// Hilfeschlüssel des auslösenden Dialogs, führt zu dessen Startfrage.
        /// </summary>
        public string Hilfeschluessel { get; set; } = "";
        /// <summary>
        /// Startfrage, mit der der KI-Chat geöffnet wird.
        /// </summary>
        public string Frage { get; set; } = "";
        /// <summary>
        /// Kennung der Ausgangsmeldung, leer ohne Meldungsbezug.
        /// </summary>
        public string Kennung { get; set; } = "";

        /// <summary>
        /// Erzeugt einen Aufrufkontext zu einem Hilfeschlüssel. Ohne
        /// Startfrage wird die des Kataloges übernommen.
        /// </summary>
        public static KiAufrufkontext AusHilfeschluessel(string hilfeschluessel,
            string dialogname = null, string frage = null, string kennung = null)
        {
            // A null or empty question both fall back to the catalog start question. A question of
            // only whitespace is kept as given.
            string startfrage = frage ?? "";
            if (startfrage.Length == 0)
                startfrage = KiChatKontext.StartfrageFuerHilfeschluessel(
                    hilfeschluessel);

            // Null arguments are stored as empty strings. The catalog lookups still receive the
            // help key as passed, possibly null.
            return new KiAufrufkontext
            {
                Bereich = KiChatKontext.BereichFuerHilfeschluessel(hilfeschluessel),
                Hilfeschluessel = hilfeschluessel ?? "",
                Dialogname = dialogname ?? "",
                Frage = startfrage,
                Kennung = kennung ?? ""
            };
        }

        /// <summary>
        /// Kurzfassung fürs Protokoll, wo bestimmbar welcher Dialog den
        /// Chat-Aufruf ausgelöst hat.
        /// </summary>
        public override string ToString()
        {
            // Non-empty parts are joined with " | ". For example, area "Plan", dialog "Export" and
            // no ID give "Plan | Export". Bereich can be set to null, hence the fallback.
            string ergebnis = this.Bereich ?? "";
            if (!string.IsNullOrEmpty(this.Dialogname))
                ergebnis = ergebnis.Length == 0 ? this.Dialogname : ergebnis + " | " + this.Dialogname;
            if (!string.IsNullOrEmpty(this.Kennung))
                ergebnis = ergebnis.Length == 0 ? this.Kennung : ergebnis + " | " + this.Kennung;
            return ergebnis;
        }
    }
}
