using KiKern;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die KI-Sicht des Typprofils (Maske Form_EingStromTyp): Typ, Wochentag, Beschreibung und die
/// 168 Wochenwerte, gelesen und gesetzt über Zugriffsfunktionen. Ein fehlender Leser ergibt null,
/// einen leeren Text oder eine leere Liste, ein fehlender Setzer übergeht den Wert.
/// </summary>
public sealed class TypProfilKiSicht
{
    public Func<string> TypLesen { get; init; }
    public Action<string> TypSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>> TypEintraege { get; init; }
    public Func<int?> WochentagLesen { get; init; }
    public Action<int?> WochentagSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>> WochentagEintraege { get; init; }
    public Func<string> BeschreibungLesen { get; init; }
    public Action<string> BeschreibungSetzen { get; init; }
    public Func<double?[]> WochenwerteLesen { get; init; }
    public Action<double?[]> WochenwerteSetzen { get; init; }

    /// <summary>Der gewählte Typ.</summary>
    public string Typ
    {
        get => TypLesen?.Invoke() ?? "";
        set => TypSetzen?.Invoke(value);
    }
    public IReadOnlyList<KiWahleintrag> TypWahl => TypEintraege?.Invoke() ?? [];

    /// <summary>Der angezeigte Wochentag (0 = Montag).</summary>
    public int? Wochentag
    {
        get => WochentagLesen?.Invoke();
        set => WochentagSetzen?.Invoke(value);
    }
    public IReadOnlyList<KiWahleintrag> WochentagWahl => WochentagEintraege?.Invoke() ?? [];

    public string Beschreibung
    {
        get => BeschreibungLesen?.Invoke() ?? "";
        set => BeschreibungSetzen?.Invoke(value);
    }

    /// <summary>Die Wochenwerte Mo..So, Tag · 24 + Stunde; ein leerer Wert lässt die Stunde unberührt.</summary>
    public double?[] Wochenwerte
    {
        get => WochenwerteLesen?.Invoke() ?? [];
        set { if (value != null) WochenwerteSetzen?.Invoke(value); }
    }
}
