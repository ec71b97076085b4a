namespace EPOS.UI.Dialoge.Bedarf
{
    /// <summary>
    /// Die Vorschau einer Projektdatei-Profile-Einlesung: je gelesener Zeile die Nummer, ihr Bezeichner,
    /// die Werte, die Zahl der Zonen, und ob die Nummer schon vorhanden ist. Wird die Einlesung abgelehnt,
    /// steht die Art der Ablehnung in <see cref="Ablehnung"/>.
    /// </summary>
    public sealed record ProjektdateiProfileVorschau(
        string Dateiname, string Kategorie, bool KategorieVorhanden,
        IReadOnlyList<ProjektdateiProfilZeile> Zeilen, IReadOnlyList<string> Meldungen,
        string? Ablehnung = null)
    {
        /// <summary>Ist die Einlesung abgelehnt worden?</summary>
        public bool Abgelehnt => Ablehnung is not null;
        /// <summary>Wie viele der Zeilen sind noch nicht vorhanden?</summary>
        public int Neue => Zeilen.Count(z => !z.Vorhanden);
    }

    /// <summary>Eine Zeile der Vorschau (reine Daten).</summary>
    public sealed record ProjektdateiProfilZeile(string Nummer, string Bezeichner, string Werte, int Zonen, bool Vorhanden);
}
