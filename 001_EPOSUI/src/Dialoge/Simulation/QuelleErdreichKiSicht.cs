/*
 * Forwards each field of the ground heat source mask through an optional pair of reader and writer
 * delegates that the dialog supplies; the class holds no values of its own, so every get asks the
 * dialog again. A missing reader yields null, false or an empty string, and a missing choice
 * source yields an empty list. A missing writer makes the setter do nothing. Text setters turn
 * null into an empty string before passing it on.
 */
namespace EPOS.UI.Dialoge.Simulation;

using KiKern;

/// <summary>
/// Die Sicht des KI-Klappfensters auf die Maske Wärmequelle Erdreich
/// (<c>Form_QuelleErdreich</c>). Sie liest und setzt jedes Feld über die Wege, die der Dialog
/// übergibt; ein fehlender Weg liest leer und setzt nichts.
/// </summary>
public sealed class QuelleErdreichKiSicht
{
    /// <summary>
    /// All delegates are init-only, so they are set in the object initializer and stay fixed for
    /// the life of the view.
    /// </summary>
    public Func<bool>? ErdsondeLesen { get; init; }
    public Action<bool>? ErdsondeSetzen { get; init; }
    public Func<double?>? VerlegetiefeLesen { get; init; }
    public Action<double?>? VerlegetiefeSetzen { get; init; }
    public Func<double?>? FlaecheLesen { get; init; }
    public Action<double?>? FlaecheSetzen { get; init; }
    public Func<double?>? LaengeSondeLesen { get; init; }
    public Action<double?>? LaengeSondeSetzen { get; init; }
    public Func<int?>? AnzahlSondenLesen { get; init; }
    public Action<int?>? AnzahlSondenSetzen { get; init; }
    public Func<double?>? SpreizungLesen { get; init; }
    public Action<double?>? SpreizungSetzen { get; init; }
    public Func<double?>? SondenabstandLesen { get; init; }
    public Action<double?>? SondenabstandSetzen { get; init; }
    public Func<double?>? BohrlochdurchmesserLesen { get; init; }
    public Action<double?>? BohrlochdurchmesserSetzen { get; init; }
    public Func<double?>? BohrlochwiderstandLesen { get; init; }
    public Action<double?>? BohrlochwiderstandSetzen { get; init; }
    public Func<double?>? KopfueberdeckungLesen { get; init; }
    public Action<double?>? KopfueberdeckungSetzen { get; init; }
    public Func<int?>? BetrachtungsjahrLesen { get; init; }
    public Action<int?>? BetrachtungsjahrSetzen { get; init; }
    public Func<string>? SondenanordnungLesen { get; init; }
    public Action<string>? SondenanordnungSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? SondenanordnungEintraege { get; init; }
    public Func<string>? BodentypLesen { get; init; }
    public Action<string>? BodentypSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? BodentypEintraege { get; init; }
    public Func<int?>? KlimazoneLesen { get; init; }
    public Action<int?>? KlimazoneSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? KlimazoneEintraege { get; init; }

    /// <summary>
    /// Without a reader this reads false, so a view missing that path reports a collector.
    /// </summary>
    public bool Erdsonde
    {
        get => ErdsondeLesen?.Invoke() ?? false;
        set => ErdsondeSetzen?.Invoke(value);
    }

    /// <summary>
    /// Nullable numbers pass null through in both directions; the dialog decides what an empty
    /// field means.
    /// </summary>
    public double? Verlegetiefe
    {
        get => VerlegetiefeLesen?.Invoke();
        set => VerlegetiefeSetzen?.Invoke(value);
    }

    public double? Flaeche
    {
        get => FlaecheLesen?.Invoke();
        set => FlaecheSetzen?.Invoke(value);
    }

    public double? LaengeSonde
    {
        get => LaengeSondeLesen?.Invoke();
        set => LaengeSondeSetzen?.Invoke(value);
    }

    /// <summary>
    /// Without a reader this reads null, which differs from a count of 0.
    /// </summary>
    public int? AnzahlSonden
    {
        get => AnzahlSondenLesen?.Invoke();
        set => AnzahlSondenSetzen?.Invoke(value);
    }

    public double? Spreizung
    {
        get => SpreizungLesen?.Invoke();
        set => SpreizungSetzen?.Invoke(value);
    }

    public double? Sondenabstand
    {
        get => SondenabstandLesen?.Invoke();
        set => SondenabstandSetzen?.Invoke(value);
    }

    public double? Bohrlochdurchmesser
    {
        get => BohrlochdurchmesserLesen?.Invoke();
        set => BohrlochdurchmesserSetzen?.Invoke(value);
    }

    public double? Bohrlochwiderstand
    {
        get => BohrlochwiderstandLesen?.Invoke();
        set => BohrlochwiderstandSetzen?.Invoke(value);
    }

    public double? Kopfueberdeckung
    {
        get => KopfueberdeckungLesen?.Invoke();
        set => KopfueberdeckungSetzen?.Invoke(value);
    }

    public int? Betrachtungsjahr
    {
        get => BetrachtungsjahrLesen?.Invoke();
        set => BetrachtungsjahrSetzen?.Invoke(value);
    }

    /// <summary>
    /// Returns a fresh empty collection when no source is set.
    /// </summary>
    public IReadOnlyList<KiWahleintrag> SondenanordnungWahl => SondenanordnungEintraege?.Invoke() ?? [];

    /// <summary>Die Anordnung als Schlüssel aus <see cref="SondenanordnungWahl"/>.</summary>
    public string Sondenanordnung
    {
        get => SondenanordnungLesen?.Invoke() ?? "";
        // Null becomes an empty string, so the writer never gets null; the key is not checked
        // against SondenanordnungWahl here.
        set => SondenanordnungSetzen?.Invoke(value ?? "");
    }

    public IReadOnlyList<KiWahleintrag> BodentypWahl => BodentypEintraege?.Invoke() ?? [];

    /// <summary>Die Bodenart als Katalogschlüssel aus <see cref="BodentypWahl"/>.</summary>
    public string Bodentyp
    {
        get => BodentypLesen?.Invoke() ?? "";
        // Same null handling as the arrangement; the key is not checked against BodentypWahl here.
        set => BodentypSetzen?.Invoke(value ?? "");
    }

    public IReadOnlyList<KiWahleintrag> KlimazoneWahl => KlimazoneEintraege?.Invoke() ?? [];

    /// <summary>Die Klimazone als Nummer; 0 = nicht zugeordnet.</summary>
    public int? Klimazone
    {
        // Not range-checked here; a missing reader reads null, not 0.
        get => KlimazoneLesen?.Invoke();
        set => KlimazoneSetzen?.Invoke(value);
    }
}
