using KiKern;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die KI-Sicht des Betriebskalenders: gewählter Kalender, Bezeichnung, Bundesland, Feier- und
/// Ferientage, die vier festen Ferienzeiträume und weitere Betriebsferien, gelesen und gesetzt über
/// Zugriffsfunktionen. Ein fehlender Leser ergibt null, false oder einen leeren Text, ein fehlender
/// Setzer übergeht den Wert.
/// </summary>
public sealed class BetriebskalenderKiSicht
{
    public Func<int?> KalenderLesen { get; init; }
    public Action<int?> KalenderSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>> KalenderEintraege { get; init; }
    public Func<string> BezeichnungLesen { get; init; }
    public Action<string> BezeichnungSetzen { get; init; }
    public Func<string> BundeslandLesen { get; init; }
    public Action<string> BundeslandSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>> BundeslandEintraege { get; init; }
    public Func<bool> FeiertagLesen { get; init; }
    public Action<bool> FeiertagSetzen { get; init; }
    public Func<bool> FerienSonntagLesen { get; init; }
    public Action<bool> FerienSonntagSetzen { get; init; }
    /// <summary>Beginn des festen Ferienzeitraums mit dem Platz 0 bis 3.</summary>
    public Func<int, int?> VonLesen { get; init; }
    public Action<int, int?> VonSetzen { get; init; }
    public Func<int, int?> BisLesen { get; init; }
    public Action<int, int?> BisSetzen { get; init; }
    public Func<IReadOnlyList<BetriebsferienKiZeile>> ListeLesen { get; init; }
    public Func<double?> FaktorLesen { get; init; }
    public Action<double?> FaktorSetzen { get; init; }
    public Func<bool> KuerzenLesen { get; init; }
    public Action<bool> KuerzenSetzen { get; init; }

    /// <summary>Der gewählte Kalender (seine Kennung).</summary>
    public int? Kalender
    {
        get => KalenderLesen?.Invoke();
        set => KalenderSetzen?.Invoke(value);
    }
    public IReadOnlyList<KiWahleintrag> KalenderWahl => KalenderEintraege?.Invoke() ?? [];

    public string Bezeichnung
    {
        get => BezeichnungLesen?.Invoke() ?? "";
        set => BezeichnungSetzen?.Invoke(value);
    }

    /// <summary>Die Kennung des Bundeslandes; leer ohne.</summary>
    public string Bundesland
    {
        get => BundeslandLesen?.Invoke() ?? "";
        set => BundeslandSetzen?.Invoke(value);
    }
    public IReadOnlyList<KiWahleintrag> BundeslandWahl => BundeslandEintraege?.Invoke() ?? [];

    public bool FeiertagWieSonntag
    {
        get => FeiertagLesen?.Invoke() ?? false;
        set => FeiertagSetzen?.Invoke(value);
    }

    public bool FerienWieSonntag
    {
        get => FerienSonntagLesen?.Invoke() ?? false;
        set => FerienSonntagSetzen?.Invoke(value);
    }

    public int? Ferien1Von { get => Von(0); set => VonSetzen?.Invoke(0, value); }
    public int? Ferien1Bis { get => Bis(0); set => BisSetzen?.Invoke(0, value); }
    public int? Ferien2Von { get => Von(1); set => VonSetzen?.Invoke(1, value); }
    public int? Ferien2Bis { get => Bis(1); set => BisSetzen?.Invoke(1, value); }
    public int? Ferien3Von { get => Von(2); set => VonSetzen?.Invoke(2, value); }
    public int? Ferien3Bis { get => Bis(2); set => BisSetzen?.Invoke(2, value); }
    public int? Ferien4Von { get => Von(3); set => VonSetzen?.Invoke(3, value); }
    public int? Ferien4Bis { get => Bis(3); set => BisSetzen?.Invoke(3, value); }

    /// <summary>Die weiteren Betriebsferien, bei jedem Zugriff neu gelesen.</summary>
    public IReadOnlyList<BetriebsferienKiZeile> WeitereFerien => ListeLesen?.Invoke() ?? [];

    /// <summary>Anteil des Betriebs an Ferientagen in Prozent.</summary>
    public double? Ferienfaktor
    {
        get => FaktorLesen?.Invoke();
        set => FaktorSetzen?.Invoke(value);
    }

    public bool FerienKuerzen
    {
        get => KuerzenLesen?.Invoke() ?? false;
        set => KuerzenSetzen?.Invoke(value);
    }

    private int? Von(int platz) => VonLesen?.Invoke(platz);
    private int? Bis(int platz) => BisLesen?.Invoke(platz);
}
