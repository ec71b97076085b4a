namespace WindowsFormsApplication1
{
    /// <summary>
    /// Eine eingelesene Hilfeseite: Seitenname, Titel, Klartext und das Markup.
    /// </summary>
    public sealed class BerechnungsSeite
    {
        /// <summary>
        /// Null arguments become empty strings, so Titel, WikiTitel, Ziel and Klartext never see
        /// null. A null seitenname gives the Titel "Berechnung: ".
        /// </summary>
        internal BerechnungsSeite(string seitenname, string stand, string rechenkern, string markup)
        {
            Seitenname = seitenname ?? "";
            Stand = stand ?? "";
            Rechenkern = rechenkern ?? "";
            Markup = markup ?? "";
            // The plain text is derived once from the normalized markup and stored, which works
            // because Markup is read-only.
            Klartext = BerechnungsHilfe.AlsKlartext(Markup);
        }

        /// <summary>Seitenname.</summary>
        public string Seitenname { get; }

        /// <summary>Anzeigetitel der Seite.</summary>
        public string Titel => "Berechnung: " + Seitenname;

        /// <summary>MediaWiki-Titel <c>Programm Dokumentation/Berechnung/Seitenname</c>.</summary>
        public string WikiTitel => "Programm Dokumentation/Berechnung/" + Seitenname;

        /// <summary>Sprungziel innerhalb des Programms: <c>Berechnung/Seitenname</c>.</summary>
        public string Ziel => "Berechnung/" + Seitenname;

        /// <summary>Stand der Seite, sonst leer.</summary>
        public string Stand { get; }

        /// <summary>Rechenkern der Seite, sonst leer.</summary>
        public string Rechenkern { get; }

        /// <summary>Markup der Seite.</summary>
        public string Markup { get; }

        public string Klartext { get; }

        /// <summary>
        /// The display text is always the same as Titel.
        /// </summary>
        public override string ToString() => Titel;
    }


}
