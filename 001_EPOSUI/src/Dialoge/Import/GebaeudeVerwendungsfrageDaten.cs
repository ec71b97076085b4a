namespace EPOS.UI.Dialoge.Import
{
    /// <summary>
    /// Die Frage, ob ein Gebäude als Wohn- oder als Gewerbeobjekt gerechnet wird.
    /// </summary>
    public sealed record GebaeudeVerwendungsfrageDaten(string Anteile, IReadOnlyList<GebaeudeVerwendungsraumDaten> Raeume, bool? Gewaehlt)
    {
        /// <summary>
        /// Fixed text keys, compared as exact strings.
        /// </summary>
        public const string GEWERBE = "gewerbe";
        public const string UNBEKANNT = "unbekannt";
        public const string WIDERSPRUCH = "widerspruch";
        /// <summary>
        /// The question counts as open only while no answer is chosen; both true and false close
        /// it.
        /// </summary>
        public bool Offen => Gewaehlt is null;
        public string? Vorschlag { get; init; }
        public bool? VorschlagWohnen { get; init; }
        public IReadOnlyList<string> VorschlagRaeume { get; init; } = [];
    }
}
