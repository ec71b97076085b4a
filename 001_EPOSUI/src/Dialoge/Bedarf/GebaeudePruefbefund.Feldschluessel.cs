namespace EPOS.UI.Dialoge.Bedarf;

public sealed partial record GebaeudePruefbefund
{
    /// <summary>
    /// Der Feldschlüssel des Felds am Anlagenblatt (etwa „kuehlleistung_max“ oder „kuehl.nennleistung“,
    /// wie <see cref="Gebaeudebereiche.AnlageUebergabe.AnkerDesBefunds"/> ihn nimmt); null, wenn der
    /// Befund keinem Feld dort gilt.
    /// </summary>
    public string? Feldschluessel { get; init; }
}
