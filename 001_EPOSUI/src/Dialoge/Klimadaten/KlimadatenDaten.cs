/*
 * Exposes the climate data dialog's fields as plain properties, each backed by an optional read
 * delegate and an optional write delegate given when the object is built. A getter calls its read
 * delegate or, when none is bound, returns the enum default, an empty string or null. A setter
 * forwards to its write delegate or does nothing.
 */
using System;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Klimadaten;

/// <summary>
/// Die Sicht der KI auf den Klimadatendialog: Quelle, Standort (Ort, Koordinaten, Höhe), Bezeichnung, Bezugsjahr und
/// Szenario der Testreferenzjahre sowie TRY-Datei und -Paket. Ohne angebundene Zugriffe liest sie leer und Schreiben
/// bleibt ohne Wirkung.
/// </summary>
public sealed class KlimadatenKiSicht
{
    /// <summary>
    /// The delegates can only be set through init, so the bindings are fixed once the object
    /// exists; either half of a pair may stay null on its own, leaving that field unreadable or
    /// unwritable.
    /// </summary>
    public Func<KlimaQuelle>? QuelleLesen { get; init; }
    public Action<KlimaQuelle>? QuelleSetzen { get; init; }
    public Func<string>? OrtsnameLesen { get; init; }
    public Action<string>? OrtsnameSetzen { get; init; }
    public Func<double?>? LaengengradLesen { get; init; }
    public Action<double?>? LaengengradSetzen { get; init; }
    public Func<double?>? BreitengradLesen { get; init; }
    public Action<double?>? BreitengradSetzen { get; init; }
    public Func<double?>? HoeheLesen { get; init; }
    public Action<double?>? HoeheSetzen { get; init; }
    public Func<string>? BezeichnungLesen { get; init; }
    public Action<string>? BezeichnungSetzen { get; init; }
    public Func<int?>? JahrLesen { get; init; }
    public Action<int?>? JahrSetzen { get; init; }
    public Func<TrySzenario>? SzenarioLesen { get; init; }
    public Action<TrySzenario>? SzenarioSetzen { get; init; }
    public Func<string>? TryDateiLesen { get; init; }
    public Action<string>? TryDateiSetzen { get; init; }
    public Func<string>? TryPaketLesen { get; init; }
    public Action<string>? TryPaketSetzen { get; init; }

    public KlimaQuelle Quelle { get => QuelleLesen?.Invoke() ?? default; set => QuelleSetzen?.Invoke(value); }
    /// <summary>
    /// String setters replace null with an empty string before forwarding, so a bound write
    /// delegate never receives null.
    /// </summary>
    public string Ortsname { get => OrtsnameLesen?.Invoke() ?? ""; set => OrtsnameSetzen?.Invoke(value ?? ""); }
    /// <summary>
    /// Nullable values pass null through in both directions, so a caller cannot tell an unbound
    /// getter from a bound one that returns null.
    /// </summary>
    public double? Laengengrad { get => LaengengradLesen?.Invoke(); set => LaengengradSetzen?.Invoke(value); }
    public double? Breitengrad { get => BreitengradLesen?.Invoke(); set => BreitengradSetzen?.Invoke(value); }
    public double? Hoehe { get => HoeheLesen?.Invoke(); set => HoeheSetzen?.Invoke(value); }
    public string Bezeichnung { get => BezeichnungLesen?.Invoke() ?? ""; set => BezeichnungSetzen?.Invoke(value ?? ""); }
    public int? Jahr { get => JahrLesen?.Invoke(); set => JahrSetzen?.Invoke(value); }
    public TrySzenario Szenario { get => SzenarioLesen?.Invoke() ?? default; set => SzenarioSetzen?.Invoke(value); }
    public string TryDatei { get => TryDateiLesen?.Invoke() ?? ""; set => TryDateiSetzen?.Invoke(value ?? ""); }
    public string TryPaket { get => TryPaketLesen?.Invoke() ?? ""; set => TryPaketSetzen?.Invoke(value ?? ""); }
}
