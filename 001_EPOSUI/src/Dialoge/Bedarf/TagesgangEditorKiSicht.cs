using KiKern;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die KI-Sicht des Tagesgangeditors: Tagtyp, die 24 Stunden des Tagtyps, die Wochenfaktoren,
/// die Vorlage und die Katalogversion. Die Setzer prüfen selbst und geben ihre Absage zurück
/// (null: übernommen); ein fehlender Leser ergibt null oder eine leere Reihe.
/// </summary>
public sealed class TagesgangEditorKiSicht
{
    public Func<int?> TagtypLesen { get; init; }
    public Func<int?, string?> TagtypSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>> TagtypEintraege { get; init; }
    public Func<double?[]> StundenLesen { get; init; }
    public Func<double?[], string?> StundenSetzen { get; init; }
    public Func<double?[]> WocheLesen { get; init; }
    public Func<double?[], string?> WocheSetzen { get; init; }
    public Func<int?> VorlageLesen { get; init; }
    public Func<int?, string?> VorlageSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>> VorlageEintraege { get; init; }
    public Func<string> KatalogversionLesen { get; init; }
    public Func<string?, string?> KatalogversionSetzen { get; init; }

    public int? Tagtyp
    {
        get => TagtypLesen?.Invoke();
        set => TagtypSetzen?.Invoke(value);
    }
    public IReadOnlyList<KiWahleintrag> TagtypWahl => TagtypEintraege?.Invoke() ?? [];

    /// <summary>Die Stunden des gewählten Tagtyps in Prozent.</summary>
    public double?[] Stunden
    {
        get => StundenLesen?.Invoke() ?? [];
        set => StundenSetzen?.Invoke(value);
    }

    /// <summary>Die Wochenfaktoren Montag bis Sonntag in Prozent.</summary>
    public double?[] Wochenfaktoren
    {
        get => WocheLesen?.Invoke() ?? [];
        set => WocheSetzen?.Invoke(value);
    }

    public int? Vorlage
    {
        get => VorlageLesen?.Invoke();
        set => VorlageSetzen?.Invoke(value);
    }
    public IReadOnlyList<KiWahleintrag> VorlageWahl => VorlageEintraege?.Invoke() ?? [];

    public string Katalogversion
    {
        get => KatalogversionLesen?.Invoke() ?? "";
        set => KatalogversionSetzen?.Invoke(value);
    }
}
