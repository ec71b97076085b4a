namespace WindowsFormsApplication1;

/// <summary>
/// Ein Eintrag der Herkunft: welcher Wert eines Feldes (je Zone, leer = Projekt) in welcher Einheit
/// gilt, ob er Vorgabe oder überschrieben ist, woher er stammt und der Vermerk dazu.
/// </summary>
internal sealed record Herkunftseintrag(
    string Zone,
    string Feld,
    double Wert,
    string Einheit,
    Wertstatus Status,
    Provenienz? Herkunft,
    ZapfSatz? Vermerk);

/// <summary>
/// Das Protokoll der Herkunft der Werte einer Auslegung, in der Reihenfolge des Vermerkens.
/// </summary>
internal sealed class Herkunftsprotokoll
{
    private readonly List<Herkunftseintrag> _eintraege = new();

    /// <summary>Die vermerkten Einträge.</summary>
    internal IReadOnlyList<Herkunftseintrag> Eintraege => _eintraege.AsReadOnly();

    /// <summary>Vermerkt einen Wert am Ende des Protokolls.</summary>
    internal void Vermerken(string zone, string feld, double wert, string einheit, Wertstatus status,
        Provenienz? herkunft, ZapfSatz? vermerk)
        => _eintraege.Add(new Herkunftseintrag(zone ?? "", feld ?? "", wert, einheit ?? "", status, herkunft, vermerk));
}
