namespace SpeicherEngine
{
    /// <summary>Schwere einer Prüfmeldung beim Einlesen und Prüfen von Daten, aufsteigend geordnet.</summary>
    public enum PruefStufe
    {
        Info,
        Hinweis,
        Empfehlung,
        Warnung,
        Einschraenkung,
        Fehler,
        /// <summary>Die Quelle ließ sich gar nicht lesen.</summary>
        Unlesbar
    }

    /// <summary>
    /// Eine Prüfmeldung: Stufe, Textschlüssel und die Werte, die in den Text eingesetzt werden.
    /// </summary>
    public sealed class PruefMeldung
    {
        public PruefMeldung(PruefStufe stufe, string schluessel, params string[] werte)
        {
            Stufe = stufe;
            Schluessel = schluessel ?? "";
            Werte = werte ?? System.Array.Empty<string>();
        }

        public PruefStufe Stufe { get; }
        public string Schluessel { get; }
        public string[] Werte { get; }
    }
}
