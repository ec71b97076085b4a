/*
 * Exposes the tariff structure form to an assistant as typed properties. Each property is backed
 * by a read delegate and a write delegate that the dialog supplies through init. Every get calls
 * its read delegate afresh and every set calls its write delegate, so the class stores no field
 * values of its own. The properties cover the active flag, the validity date, the winter bounds,
 * and the prices and power models of the purchase, residual-power and feed-in roles.
 */
using KiKern;

namespace EPOS.UI.Dialoge.Wirtschaftlichkeit;

/// <summary>
/// Die Sicht des Assistenten auf den Tarifstruktur-Dialog: jedes Formularfeld wird über die Wege
/// gelesen und gesetzt, die der Dialog übergibt; ins Tarif-Objekt gelangt es erst beim Speichern.
/// Fehlt ein Weg, liest das Feld leer und das Setzen bleibt ohne Wirkung.
/// </summary>
public sealed class TarifstrukturKiSicht
{
    public Func<bool>? AktivLesen { get; init; }
    public Action<bool>? AktivSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? LeistungsmodellEintraege { get; init; }
    /// <summary>Das Datum als Text yyyy-MM-dd.</summary>
    public Func<string>? GueltigAbLesen { get; init; }
    public Action<string>? GueltigAbSetzen { get; init; }
    public Func<int?>? WinterVonLesen { get; init; }
    public Action<int?>? WinterVonSetzen { get; init; }
    public Func<int?>? WinterBisLesen { get; init; }
    public Action<int?>? WinterBisSetzen { get; init; }
    public Func<double?>? BezugArbeitLesen { get; init; }
    public Action<double?>? BezugArbeitSetzen { get; init; }
    public Func<double?>? BezugGrundLesen { get; init; }
    public Action<double?>? BezugGrundSetzen { get; init; }
    public Func<double?>? BezugMonatLesen { get; init; }
    public Action<double?>? BezugMonatSetzen { get; init; }
    public Func<string>? BezugModellLesen { get; init; }
    public Action<string>? BezugModellSetzen { get; init; }
    public Func<double?>? RestArbeitLesen { get; init; }
    public Action<double?>? RestArbeitSetzen { get; init; }
    public Func<double?>? RestGrundLesen { get; init; }
    public Action<double?>? RestGrundSetzen { get; init; }
    public Func<double?>? RestMonatLesen { get; init; }
    public Action<double?>? RestMonatSetzen { get; init; }
    public Func<string>? RestModellLesen { get; init; }
    public Action<string>? RestModellSetzen { get; init; }
    public Func<double?>? EinspArbeitLesen { get; init; }
    public Action<double?>? EinspArbeitSetzen { get; init; }
    public Func<double?>? EinspGrundLesen { get; init; }
    public Action<double?>? EinspGrundSetzen { get; init; }

    /// <summary>
    /// Without AktivLesen the flag reads false, the same as a real false.
    /// </summary>
    public bool Aktiv { get => AktivLesen?.Invoke() ?? false; set => AktivSetzen?.Invoke(value); }
    /// <summary>
    /// String setters turn null into an empty string, so the write delegates never receive null.
    /// </summary>
    public string GueltigAb { get => GueltigAbLesen?.Invoke() ?? ""; set => GueltigAbSetzen?.Invoke(value ?? ""); }
    /// <summary>
    /// The winter bounds stay nullable end to end: a missing delegate and a cleared field both read
    /// as null.
    /// </summary>
    public int? WinterVon { get => WinterVonLesen?.Invoke(); set => WinterVonSetzen?.Invoke(value); }
    public int? WinterBis { get => WinterBisLesen?.Invoke(); set => WinterBisSetzen?.Invoke(value); }

    /// <summary>Die Leistungsmodelle beider Rollen; ohne Weg leer.</summary>
    public IReadOnlyList<KiWahleintrag> LeistungsmodellWahl => LeistungsmodellEintraege?.Invoke() ?? [];

    /// <summary>
    /// Price setters forward null unchanged, so what clearing a field means is decided by the
    /// delegate.
    /// </summary>
    public double? BezugArbeitspreis { get => BezugArbeitLesen?.Invoke(); set => BezugArbeitSetzen?.Invoke(value); }
    public double? BezugGrundpreis { get => BezugGrundLesen?.Invoke(); set => BezugGrundSetzen?.Invoke(value); }
    public double? BezugMonatspreis { get => BezugMonatLesen?.Invoke(); set => BezugMonatSetzen?.Invoke(value); }
    /// <summary>
    /// The power model travels as text. TarifWahlen.NummerZu and WertZu convert between such a text
    /// and a list position.
    /// </summary>
    public string BezugLeistungsmodell { get => BezugModellLesen?.Invoke() ?? ""; set => BezugModellSetzen?.Invoke(value ?? ""); }
    public double? ReststromArbeitspreis { get => RestArbeitLesen?.Invoke(); set => RestArbeitSetzen?.Invoke(value); }
    public double? ReststromGrundpreis { get => RestGrundLesen?.Invoke(); set => RestGrundSetzen?.Invoke(value); }
    public double? ReststromMonatspreis { get => RestMonatLesen?.Invoke(); set => RestMonatSetzen?.Invoke(value); }
    public string ReststromLeistungsmodell { get => RestModellLesen?.Invoke() ?? ""; set => RestModellSetzen?.Invoke(value ?? ""); }
    public double? EinspeisungArbeitspreis { get => EinspArbeitLesen?.Invoke(); set => EinspArbeitSetzen?.Invoke(value); }
    public double? EinspeisungGrundpreis { get => EinspGrundLesen?.Invoke(); set => EinspGrundSetzen?.Invoke(value); }
}
