using KiKern;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die KI-Sicht des Ergebnisdialogs der Bedarfsrechnung: Einheit, Sicht der Tabelle, Sicht der Grafik,
/// Jahresverlauf und Zeitstufe, jedes über die Wege, die der <see cref="BedarfErgebnisDialog"/> übergibt.
/// </summary>
public sealed class BedarfErgebnisKiSicht
{
    public Func<int>? EinheitLesen { get; init; }
    public Action<int?>? EinheitSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? EinheitEintraege { get; init; }
    public Func<int>? TabellensichtLesen { get; init; }
    public Action<int?>? TabellensichtSetzen { get; init; }
    public Func<int>? GrafiksichtLesen { get; init; }
    public Action<int?>? GrafiksichtSetzen { get; init; }
    /// <summary>Die Sichten, aus denen Tabelle und Grafik wählen.</summary>
    public Func<IReadOnlyList<KiWahleintrag>>? SichtEintraege { get; init; }
    public Func<bool>? JahresverlaufLesen { get; init; }
    public Action<bool>? JahresverlaufSetzen { get; init; }
    /// <summary>Das Zeitraster; <c>null</c> ohne Ganglinie.</summary>
    public Func<int?>? ZeitstufeLesen { get; init; }
    public Action<int?>? ZeitstufeSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? ZeitstufeEintraege { get; init; }

    /// <summary>Der Listenplatz der angezeigten Einheit.</summary>
    public int? Einheit
    {
        get => EinheitLesen?.Invoke();
        set => EinheitSetzen?.Invoke(value);
    }
    public IReadOnlyList<KiWahleintrag> EinheitWahl => EinheitEintraege?.Invoke() ?? [];

    public int? Tabellensicht
    {
        get => TabellensichtLesen?.Invoke();
        set => TabellensichtSetzen?.Invoke(value);
    }
    public IReadOnlyList<KiWahleintrag> TabellensichtWahl => SichtEintraege?.Invoke() ?? [];

    public int? Grafiksicht
    {
        get => GrafiksichtLesen?.Invoke();
        set => GrafiksichtSetzen?.Invoke(value);
    }
    public IReadOnlyList<KiWahleintrag> GrafiksichtWahl => SichtEintraege?.Invoke() ?? [];

    /// <summary>Ob der Jahresverlauf gezeigt wird (Ganglinie im Jahresraster).</summary>
    public bool Jahresverlauf
    {
        get => JahresverlaufLesen?.Invoke() ?? false;
        set => JahresverlaufSetzen?.Invoke(value);
    }

    public int? Zeitstufe
    {
        get => ZeitstufeLesen?.Invoke();
        set => ZeitstufeSetzen?.Invoke(value);
    }
    public IReadOnlyList<KiWahleintrag> ZeitstufeWahl => ZeitstufeEintraege?.Invoke() ?? [];
}
