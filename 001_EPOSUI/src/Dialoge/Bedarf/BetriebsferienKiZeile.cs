/*
 * Presents one company-holiday row as properties that hold no data of their own: each getter calls
 * its reading delegate and each setter its writing delegate, all fixed at initialisation.
 */
namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Eine Betriebsferien-Zeile in der KI-Sicht: Nummer, Name und Zeitraum,
/// gelesen und gesetzt über Zugriffsfunktionen.
/// </summary>
public sealed class BetriebsferienKiZeile
{
    public Func<string> NummerLesen { get; init; }
    public Func<string> NameLesen { get; init; }
    public Action<string> NameSetzen { get; init; }
    public Func<int?> VonLesen { get; init; }
    public Action<int?> VonSetzen { get; init; }
    public Func<int?> BisLesen { get; init; }
    public Action<int?> BisSetzen { get; init; }

    /// <summary>
    /// Nummer has no setter, so it is read-only here; an unset delegate and a null result both read
    /// as an empty string.
    /// </summary>
    public string Nummer => NummerLesen?.Invoke() ?? "";
    public string Name
    {
        get => NameLesen?.Invoke() ?? "";
        set => NameSetzen?.Invoke(value);
    }
    public int? Von
    {
        get => VonLesen?.Invoke();
        set => VonSetzen?.Invoke(value);
    }
    public int? Bis
    {
        get => BisLesen?.Invoke();
        set => BisSetzen?.Invoke(value);
    }
}
