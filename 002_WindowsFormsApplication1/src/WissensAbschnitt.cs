namespace WindowsFormsApplication1
{
    /// <summary>
    /// Ein Abschnitt des Hilfewissens, das der Assistent durchsucht: Titel, Bereich, Inhalt, ein
    /// weiterführender Verweis und, bei Meldungen, die Kennung (der Meldungscode).
    /// </summary>
    public sealed class WissensAbschnitt
    {
        /// <summary>Ein Abschnitt ohne Kennung.</summary>
        public WissensAbschnitt(string titel, string bereich, string inhalt, string verweis)
            : this("", titel, bereich, inhalt, verweis) { }

        /// <summary>Ein Abschnitt mit Kennung (etwa dem Code einer Meldung).</summary>
        public WissensAbschnitt(string kennung, string titel, string bereich, string inhalt, string verweis)
        {
            Kennung = kennung ?? "";
            Titel = titel ?? "";
            Bereich = bereich ?? "";
            Inhalt = inhalt ?? "";
            Verweis = verweis ?? "";
        }

        public string Kennung { get; }
        public string Titel { get; }
        public string Bereich { get; }
        public string Inhalt { get; }

        /// <summary>Der Verweis auf die ausführliche Dokumentation; leer ohne Verweis.</summary>
        public string Verweis { get; }
    }
}
