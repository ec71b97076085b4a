namespace EPOS.UI.Dialoge.Bedarf
{
    /// <summary>
    /// Vorschau einer eingelesenen Normwert-Datei nach der Prüfung (reine Daten). <c>Treffer</c> sind die
    /// Profil-Zeilen, deren Nummer ein Profil trifft; die übrigen Listen sind die Hinweise zu nicht
    /// übernommenen Zeilen.
    /// </summary>
    public sealed record NormwerteVorschau(
        bool Ok, string Meldung, string Datei,
        IReadOnlyList<NormwerteTreffer> Treffer,
        IReadOnlyList<string> Unbekannt, IReadOnlyList<string> OhneWerte,
        IReadOnlyList<string> Doppelt, IReadOnlyList<string> Sonstige)
    {
        /// <summary>Treffer, deren Profil schon Werte trägt.</summary>
        public int MitWerten => Treffer.Count(t => t.HatWerte);
        /// <summary>Treffer mit Abweichungen.</summary>
        public int MitAbweichung => Treffer.Count(t => t.Abweichungen.Count > 0);

        /// <summary>Je Profilspalte die Zahl der Treffer mit Abweichungen in dieser Spalte.</summary>
        public IReadOnlyList<(string Spalte, int Anzahl)> AbweichungenJeSpalte =>
            Treffer.SelectMany(t => t.Abweichungen)
                   .GroupBy(s => s, StringComparer.Ordinal)
                   .Select(g => (g.Key, g.Count()))
                   .ToList();

        /// <summary>
        /// Builds a failed preview with Ok false, null file or message turned into empty strings,
        /// and all five lists empty. MitWerten, MitAbweichung and AbweichungenJeSpalte then yield
        /// zero or an empty list without null checks.
        /// </summary>
        public static NormwerteVorschau Fehler(string datei, string meldung) =>
            new(false, meldung ?? "", datei ?? "",
                Array.Empty<NormwerteTreffer>(), Array.Empty<string>(), Array.Empty<string>(),
                Array.Empty<string>(), Array.Empty<string>());
    }
}
