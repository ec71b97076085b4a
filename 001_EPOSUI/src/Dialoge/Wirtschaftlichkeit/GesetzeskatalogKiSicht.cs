/*
 * Two view classes expose parts of the law catalogue to the KI through delegates set at
 * construction. Each property's getter calls its read delegate and its setter calls its write
 * delegate, so the classes hold no values of their own. A missing read delegate yields an empty
 * string, null or an empty choice list, and a missing write delegate makes an assignment do
 * nothing. Choice lists are fetched again on every access.
 */
using System;
using System.Collections.Generic;
using KiKern;

namespace EPOS.UI.Dialoge.Wirtschaftlichkeit;

/// <summary>Die Sicht der KI auf den Gesetzeskatalog: die gewählte Klasse und die gewählte Zeile.</summary>
public sealed class GesetzeskatalogKiSicht
{
    /// <summary>
    /// The delegates are init-only, so the bindings are fixed once the object is built; the
    /// properties below route through them.
    /// </summary>
    public Func<string>? KlasseLesen { get; init; }
    public Action<string>? KlasseSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? KlassenEintraege { get; init; }
    public Func<string>? ZeileLesen { get; init; }
    public Action<string?>? ZeileSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? ZeilenEintraege { get; init; }

    /// <summary>
    /// Null assigned to Klasse reaches the setter delegate as an empty string.
    /// </summary>
    public string Klasse { get => KlasseLesen?.Invoke() ?? ""; set => KlasseSetzen?.Invoke(value ?? ""); }
    public IReadOnlyList<KiWahleintrag> KlasseWahl => KlassenEintraege?.Invoke() ?? Array.Empty<KiWahleintrag>();
    /// <summary>
    /// Unlike Klasse, Zeile passes null through to ZeileSetzen, which is why that delegate takes
    /// string?.
    /// </summary>
    public string Zeile { get => ZeileLesen?.Invoke() ?? ""; set => ZeileSetzen?.Invoke(value); }
    public IReadOnlyList<KiWahleintrag> ZeileWahl => ZeilenEintraege?.Invoke() ?? Array.Empty<KiWahleintrag>();
}

/// <summary>Die Sicht der KI auf eine Zeile des Gesetzeskatalogs.</summary>
public sealed class GesetzeskatalogZeileKiSicht
{
    /// <summary>
    /// Each read/write pair binds one field of the row, and the KlassenEintraege, EinheitEintraege
    /// and StatusEintraege delegates supply the allowed choices.
    /// </summary>
    public Func<string>? SchluesselLesen { get; init; }
    public Action<string>? SchluesselSetzen { get; init; }
    public Func<string>? KlasseLesen { get; init; }
    public Action<string>? KlasseSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? KlassenEintraege { get; init; }
    public Func<int?>? JahrLesen { get; init; }
    public Action<int?>? JahrSetzen { get; init; }
    public Func<double?>? WertLesen { get; init; }
    public Action<double?>? WertSetzen { get; init; }
    public Func<string>? EinheitLesen { get; init; }
    public Action<string>? EinheitSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? EinheitEintraege { get; init; }
    public Func<string>? StatusLesen { get; init; }
    public Action<string>? StatusSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? StatusEintraege { get; init; }
    public Func<string>? QuelleLesen { get; init; }
    public Action<string>? QuelleSetzen { get; init; }

    public string Schluessel { get => SchluesselLesen?.Invoke() ?? ""; set => SchluesselSetzen?.Invoke(value ?? ""); }
    public string Klasse { get => KlasseLesen?.Invoke() ?? ""; set => KlasseSetzen?.Invoke(value ?? ""); }
    public IReadOnlyList<KiWahleintrag> KlasseWahl => KlassenEintraege?.Invoke() ?? Array.Empty<KiWahleintrag>();
    /// <summary>
    /// Jahr and Wert have no fallback, so without a read delegate they read as null rather than as
    /// a default number.
    /// </summary>
    public int? Jahr { get => JahrLesen?.Invoke(); set => JahrSetzen?.Invoke(value); }
    public double? Wert { get => WertLesen?.Invoke(); set => WertSetzen?.Invoke(value); }
    public string Einheit { get => EinheitLesen?.Invoke() ?? ""; set => EinheitSetzen?.Invoke(value ?? ""); }
    public IReadOnlyList<KiWahleintrag> EinheitWahl => EinheitEintraege?.Invoke() ?? Array.Empty<KiWahleintrag>();
    public string Status { get => StatusLesen?.Invoke() ?? ""; set => StatusSetzen?.Invoke(value ?? ""); }
    public IReadOnlyList<KiWahleintrag> StatusWahl => StatusEintraege?.Invoke() ?? Array.Empty<KiWahleintrag>();
    public string Quelle { get => QuelleLesen?.Invoke() ?? ""; set => QuelleSetzen?.Invoke(value ?? ""); }
}
