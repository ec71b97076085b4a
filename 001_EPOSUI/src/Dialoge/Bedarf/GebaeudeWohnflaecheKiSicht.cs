using KiKern;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die KI-Sicht der Wohnflächen-Maske: Bedarfsart, Wert, Jahresnutzungsgrad, dezentrales
/// Warmwasser und die lesbaren Gebäudeangaben, gelesen und gesetzt über Zugriffsfunktionen.
/// Ein fehlender Leser ergibt null oder einen leeren Text, ein fehlender Setzer übergeht den Wert.
/// </summary>
public sealed class GebaeudeWohnflaecheKiSicht
{
    public Func<int?> BedarfsartLesen { get; init; }
    public Action<int?> BedarfsartSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>> BedarfsartEintraege { get; init; }

    public Func<double?> WertLesen { get; init; }
    public Action<double?> WertSetzen { get; init; }

    public Func<double?> NutzungsgradLesen { get; init; }
    public Action<double?> NutzungsgradSetzen { get; init; }

    public Func<bool> DezentralLesen { get; init; }
    public Action<bool> DezentralSetzen { get; init; }

    public Func<string> GebaeudenameLesen { get; init; }
    public Func<string> GebaeudeartLesen { get; init; }
    public Func<string> BeschreibungLesen { get; init; }
    public Func<string> BaujahrLesen { get; init; }
    public Func<string> AngabeartLesen { get; init; }

    /// <summary>Die gewählte Bedarfsart als Platz in der Auswahlliste.</summary>
    public int? Bedarfsart
    {
        get => BedarfsartLesen?.Invoke();
        set => BedarfsartSetzen?.Invoke(value);
    }

    /// <summary>Die wählbaren Bedarfsarten.</summary>
    public IReadOnlyList<KiWahleintrag> BedarfsartWahl => BedarfsartEintraege?.Invoke() ?? [];

    public double? Wert
    {
        get => WertLesen?.Invoke();
        set => WertSetzen?.Invoke(value);
    }

    public double? Jahresnutzungsgrad
    {
        get => NutzungsgradLesen?.Invoke();
        set => NutzungsgradSetzen?.Invoke(value);
    }

    public bool DezentralWarmwasser
    {
        get => DezentralLesen?.Invoke() ?? false;
        set => DezentralSetzen?.Invoke(value);
    }

    public string Gebaeudename => GebaeudenameLesen?.Invoke() ?? "";
    public string Gebaeudeart => GebaeudeartLesen?.Invoke() ?? "";
    public string Beschreibung => BeschreibungLesen?.Invoke() ?? "";
    public string Baujahr => BaujahrLesen?.Invoke() ?? "";
    public string Angabeart => AngabeartLesen?.Invoke() ?? "";
}
