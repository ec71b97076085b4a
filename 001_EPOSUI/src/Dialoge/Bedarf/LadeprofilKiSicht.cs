/*
 * Presents a load profile as ordinary properties whose getters and setters only forward to
 * delegates supplied through init, so the object keeps no values of its own. All numeric fields
 * share one read and one write delegate keyed by a name string, and the switches do the same. The
 * designation, charging mode, monthly values and row lists each get their own delegates. A
 * delegate left null makes reads fall back to null, false, an empty string or an empty list, and
 * makes writes do nothing.
 */
using KiKern;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Das Ladeprofil fuer die KI-Sicht: ueber uebergebene Zugriffe lesend-schreibend angebunden.</summary>
public sealed class LadeprofilKiSicht
{
    public Func<string>? BezeichnungLesen { get; init; }
    public Action<string>? BezeichnungSetzen { get; init; }
    /// <summary>
    /// The receiver must recognise exactly the literal keys used by the properties below, such as
    /// "Kapazitaet"; the key is a string written in each property, not taken from the property
    /// name.
    /// </summary>
    public Func<string, double?>? ZahlLesen { get; init; }
    public Action<string, double?>? ZahlSetzen { get; init; }
    public Func<string, bool>? SchalterLesen { get; init; }
    public Action<string, bool>? SchalterSetzen { get; init; }
    public Func<int?>? LademodusLesen { get; init; }
    public Action<int?>? LademodusSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? LademodusEintraege { get; init; }
    public Func<double?[]>? MonatswerteLesen { get; init; }
    public Action<double?[]>? MonatswerteSetzen { get; init; }
    public Func<string>? JahressummeLesen { get; init; }
    public Func<IReadOnlyList<LadeStandzeitKiZeile>>? StandzeitenLesen { get; init; }
    public Func<IReadOnlyList<LadeGrenzfensterKiZeile>>? GrenzfensterLesen { get; init; }

    /// <summary>
    /// Assigning null passes an empty string, so the write delegate never receives null from this
    /// property.
    /// </summary>
    public string Bezeichnung { get => BezeichnungLesen?.Invoke() ?? ""; set => BezeichnungSetzen?.Invoke(value ?? ""); }

    public double? Anzahl { get => Z("Anzahl"); set => S("Anzahl", value); }
    public double? Kapazitaet { get => Z("Kapazitaet"); set => S("Kapazitaet", value); }
    public double? Verbrauch { get => Z("Verbrauch"); set => S("Verbrauch", value); }
    public double? LeistungMax { get => Z("LeistungMax"); set => S("LeistungMax", value); }
    public double? LeistungMin { get => Z("LeistungMin"); set => S("LeistungMin", value); }
    public double? Wirkungsgrad { get => Z("Wirkungsgrad"); set => S("Wirkungsgrad", value); }
    public double? Leistungsgrenze { get => Z("Leistungsgrenze"); set => S("Leistungsgrenze", value); }
    public double? PrognoseAbschlag { get => Z("PrognoseAbschlag"); set => S("PrognoseAbschlag", value); }
    public double? Sicherheitszeit { get => Z("Sicherheitszeit"); set => S("Sicherheitszeit", value); }
    public double? Reserve { get => Z("Reserve"); set => S("Reserve", value); }
    public double? Sofort { get => Z("Sofort"); set => S("Sofort", value); }
    public double? Ziel { get => Z("Ziel"); set => S("Ziel", value); }
    public double? Hoechst { get => Z("Hoechst"); set => S("Hoechst", value); }
    public double? Rang { get => Z("Rang"); set => S("Rang", value); }

    /// <summary>
    /// Switch setters call SchalterSetzen directly; without a read delegate a switch reads as
    /// false, so an unbound switch looks switched off.
    /// </summary>
    public bool QuellePv { get => B("QuellePv"); set => SchalterSetzen?.Invoke("QuellePv", value); }
    public bool QuelleBhkw { get => B("QuelleBhkw"); set => SchalterSetzen?.Invoke("QuelleBhkw", value); }
    public bool SpeicherErlaubt { get => B("SpeicherErlaubt"); set => SchalterSetzen?.Invoke("SpeicherErlaubt", value); }

    /// <summary>
    /// Reads null when no read delegate is bound, which looks the same as a mode that is not set.
    /// </summary>
    public int? Lademodus { get => LademodusLesen?.Invoke(); set => LademodusSetzen?.Invoke(value); }
    public IReadOnlyList<KiWahleintrag> LademodusWahl =>
        LademodusEintraege?.Invoke() ?? Array.Empty<KiWahleintrag>();

    /// <summary>
    /// The getter returns null without a read delegate; a null assignment is dropped rather than
    /// forwarded, unlike the numeric setters, which forward null.
    /// </summary>
    public double?[] Monatswerte { get => MonatswerteLesen?.Invoke(); set { if (value != null) MonatswerteSetzen?.Invoke(value); } }
    /// <summary>
    /// Read-only, since there is no write delegate for it.
    /// </summary>
    public string Jahressumme => JahressummeLesen?.Invoke() ?? "";
    public IReadOnlyList<LadeStandzeitKiZeile> Standzeiten =>
        StandzeitenLesen?.Invoke() ?? Array.Empty<LadeStandzeitKiZeile>();
    public IReadOnlyList<LadeGrenzfensterKiZeile> Grenzfenster =>
        GrenzfensterLesen?.Invoke() ?? Array.Empty<LadeGrenzfensterKiZeile>();

    /// <summary>
    /// Returns null both when ZahlLesen is unbound and when it returns null, so callers cannot tell
    /// the two apart.
    /// </summary>
    private double? Z(string name)
    {
        return ZahlLesen?.Invoke(name);
    }

    /// <summary>
    /// Forwards null unchanged, and does nothing when ZahlSetzen is unbound.
    /// </summary>
    private void S(string name, double? wert)
    {
        ZahlSetzen?.Invoke(name, wert);
    }

    private bool B(string name)
    {
        return SchalterLesen?.Invoke(name) ?? false;
    }
}

/// <summary>Eine Standzeit-Zeile, lesend-schreibend angebunden.</summary>
public sealed class LadeStandzeitKiZeile
{
    /// <summary>
    /// Kennzeichen, Ankunft and Abfahrt are fixed text set once at creation; only Fahrstrecke is
    /// bound to delegates.
    /// </summary>
    public string Kennzeichen { get; init; } = "";
    public string Ankunft { get; init; } = "";
    public string Abfahrt { get; init; } = "";
    public Func<double?>? FahrstreckeLesen { get; init; }
    public Action<double?>? FahrstreckeSetzen { get; init; }
    public double? Fahrstrecke { get => FahrstreckeLesen?.Invoke(); set => FahrstreckeSetzen?.Invoke(value); }
}

/// <summary>Eine Grenzfenster-Zeile, lesend-schreibend angebunden.</summary>
public sealed class LadeGrenzfensterKiZeile
{
    /// <summary>
    /// The five text columns are fixed at creation; only Grenze reads and writes through delegates,
    /// with null reads and no-op writes when they are unbound.
    /// </summary>
    public string Kennzeichen { get; init; } = "";
    public string TagVon { get; init; } = "";
    public string TagBis { get; init; } = "";
    public string StundeVon { get; init; } = "";
    public string StundeBis { get; init; } = "";
    public Func<double?>? GrenzeLesen { get; init; }
    public Action<double?>? GrenzeSetzen { get; init; }
    public double? Grenze { get => GrenzeLesen?.Invoke(); set => GrenzeSetzen?.Invoke(value); }
}
