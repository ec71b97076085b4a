/*
 * Carries the values of a template cost position once the mask is confirmed, and gives the KI
 * interface a view of the open mask. The view holds no values of its own. Each property forwards
 * to a read or write delegate that the host sets through init. If a delegate is missing, a read
 * returns an empty string, false, null or an empty list, and a write does nothing. Ersatz and
 * Restwert share one list of entries.
 */
using System;
using System.Collections.Generic;
using KiKern;

namespace EPOS.UI.Dialoge.Kosten;

/// <summary>
/// Die Werte einer Vorlagenposition nach OK: Bezeichnung, Kostenart, Erlös, der empfohlene Bereich,
/// die Positionsart, die Kennzeichen für Ersatz und Restwert und die Wiederholperiode (null, wo
/// die Maske sie nicht führt).
/// </summary>
public sealed record VorlagenPositionErgebnis(
    string Bezeichnung,
    int Kostenart,
    bool IstErloes,
    double? EmpfehlungVon,
    double? EmpfehlungBis,
    int? Positionsart,
    int? ErsatzFuehren,
    int? RestwertAnsetzen,
    int? Wiederholperiode);

/// <summary>Die Sicht der KI auf die Vorlagenposition.</summary>
public sealed class VorlagenPositionKiSicht
{
    /// <summary>
    /// Each pair is fixed at construction through init, and its property calls the delegate on
    /// every access, so nothing is cached and two reads can differ if the mask changed in between.
    /// </summary>
    public Func<string>? BezeichnungLesen { get; init; }
    public Action<string>? BezeichnungSetzen { get; init; }
    public Func<int?>? KostenartLesen { get; init; }
    public Action<int?>? KostenartSetzen { get; init; }
    /// <summary>
    /// Called again on each read of KostenartWahl; without it the choice list is empty, while
    /// Kostenart can still be read or set.
    /// </summary>
    public Func<IReadOnlyList<KiWahleintrag>>? KostenartEintraege { get; init; }
    public Func<bool>? ErloesLesen { get; init; }
    public Action<bool>? ErloesSetzen { get; init; }
    public Func<int?>? PositionsartLesen { get; init; }
    public Action<int?>? PositionsartSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? PositionsartEintraege { get; init; }
    public Func<double?>? VonLesen { get; init; }
    public Action<double?>? VonSetzen { get; init; }
    public Func<double?>? BisLesen { get; init; }
    public Action<double?>? BisSetzen { get; init; }
    public Func<int?>? ErsatzLesen { get; init; }
    public Action<int?>? ErsatzSetzen { get; init; }
    public Func<int?>? RestwertLesen { get; init; }
    public Action<int?>? RestwertSetzen { get; init; }
    /// <summary>Die Einträge für Ersatz und Restwert; leer, wo die Maske keine Kennzeichen führt.</summary>
    public Func<IReadOnlyList<KiWahleintrag>>? KennzeichenEintraege { get; init; }
    public Func<int?>? WiederholperiodeLesen { get; init; }
    public Action<int?>? WiederholperiodeSetzen { get; init; }

    /// <summary>
    /// A null written here reaches the setter delegate as an empty string, so it never receives
    /// null; with no getter, a read gives an empty string.
    /// </summary>
    public string Bezeichnung { get => BezeichnungLesen?.Invoke() ?? ""; set => BezeichnungSetzen?.Invoke(value ?? ""); }
    /// <summary>
    /// Stays null without a getter, which a caller cannot tell apart from a mask whose Kostenart is
    /// empty.
    /// </summary>
    public int? Kostenart { get => KostenartLesen?.Invoke(); set => KostenartSetzen?.Invoke(value); }
    public IReadOnlyList<KiWahleintrag> KostenartWahl => KostenartEintraege?.Invoke() ?? Array.Empty<KiWahleintrag>();
    public bool IstErloes { get => ErloesLesen?.Invoke() ?? false; set => ErloesSetzen?.Invoke(value); }
    public int? Positionsart { get => PositionsartLesen?.Invoke(); set => PositionsartSetzen?.Invoke(value); }
    public IReadOnlyList<KiWahleintrag> PositionsartWahl => PositionsartEintraege?.Invoke() ?? Array.Empty<KiWahleintrag>();
    public double? EmpfehlungVon { get => VonLesen?.Invoke(); set => VonSetzen?.Invoke(value); }
    public double? EmpfehlungBis { get => BisLesen?.Invoke(); set => BisSetzen?.Invoke(value); }
    public int? ErsatzFuehren { get => ErsatzLesen?.Invoke(); set => ErsatzSetzen?.Invoke(value); }
    /// <summary>
    /// Shares KennzeichenEintraege with RestwertAnsetzenWahl, so both fields always offer the same
    /// entries; separate lists would need a second delegate.
    /// </summary>
    public IReadOnlyList<KiWahleintrag> ErsatzFuehrenWahl => KennzeichenEintraege?.Invoke() ?? Array.Empty<KiWahleintrag>();
    public int? RestwertAnsetzen { get => RestwertLesen?.Invoke(); set => RestwertSetzen?.Invoke(value); }
    public IReadOnlyList<KiWahleintrag> RestwertAnsetzenWahl => KennzeichenEintraege?.Invoke() ?? Array.Empty<KiWahleintrag>();
    /// <summary>
    /// Unlike the coded fields, Wiederholperiode has no entry list, so a caller gets no allowed
    /// values for it here.
    /// </summary>
    public int? Wiederholperiode { get => WiederholperiodeLesen?.Invoke(); set => WiederholperiodeSetzen?.Invoke(value); }
}
