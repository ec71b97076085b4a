/*
 * Holds the immutable seed data for the room-use catalog: categories, per-quantity value rows,
 * profiles and assignment rows. Categories, rows and assignments have internal constructors, so
 * only this assembly creates them, while profiles are built with init-only properties.
 * RaumnutzungSaatprofil.Kennwerte flattens a profile's values into a fixed-order list, turning
 * bool? into 1, 0 or null. IstLeer uses that list to spot a profile with neither values nor rows.
 * The ToString overrides give short labels for each object.
 */
namespace WindowsFormsApplication1;

/// <summary>
/// Saatkategorie des Raumnutzungskatalogs.
/// </summary>
public sealed class RaumnutzungSaatkategorie
{
    /// <summary>
    /// Stores the arguments exactly as given, with no checks.
    /// </summary>
    internal RaumnutzungSaatkategorie(string art, string bezeichner, string beschreibung, string quellenhinweis, int reihenfolge)
    {
        Art = art;
        Bezeichner = bezeichner;
        Beschreibung = beschreibung;
        Quellenhinweis = quellenhinweis;
        Reihenfolge = reihenfolge;
    }

    public string Art { get; }
    public string Bezeichner { get; }
    public string Beschreibung { get; }
    public string Quellenhinweis { get; }
    public int Reihenfolge { get; }
}

/// <summary>
/// Saatzeile eines Raumnutzungsprofils je fachlicher Größe.
/// </summary>
public sealed class RaumnutzungSaatzeile
{
    /// <summary>
    /// Wert, Von and Bis are nullable, so a row can carry just a value, just a time span, or only
    /// the Aus flag.
    /// </summary>
    internal RaumnutzungSaatzeile(string groesse, string zeile, double? wert, bool aus, int? von, int? bis)
    {
        Groesse = groesse;
        Zeile = zeile;
        Wert = wert;
        Aus = aus;
        Von = von;
        Bis = bis;
    }

    public string Groesse { get; }
    public string Zeile { get; }
    public double? Wert { get; }
    public bool Aus { get; }
    public int? Von { get; }
    public int? Bis { get; }

    /// <summary>
    /// The label joins the quantity and row name with a slash.
    /// </summary>
    public override string ToString() => Groesse + "/" + Zeile;
}

/// <summary>
/// Explizite unveränderliche Eingabe eines Raumnutzungsprofils.
/// </summary>
public sealed class RaumnutzungSaatprofil
{
    public string Kategorie { get; init; }
    public string Nummer { get; init; }
    public string Bezeichner { get; init; }
    public string? Beschreibung { get; init; }
    public int? Nutzung_Von { get; init; }
    public int? Nutzung_Bis { get; init; }
    public int? Betrieb_Von { get; init; }
    public int? Betrieb_Bis { get; init; }
    public string? Nutzungstage_Woche { get; init; }
    public int? Nutzungstage_Jahr { get; init; }
    public bool? Feiertage_Wie_Sonntag { get; init; }
    public double? Heiz_Soll { get; init; }
    public double? Heiz_Soll_Ausserhalb { get; init; }
    public bool? Heiz_Aus_Ausserhalb { get; init; }
    public double? Kuehl_Soll { get; init; }
    public double? Kuehl_Soll_Ausserhalb { get; init; }
    public bool? Kuehl_Aus_Ausserhalb { get; init; }
    public double? Aussenluft { get; init; }
    public string? Aussenluft_Einheit { get; init; }
    public double? Aussenluft_Ausserhalb { get; init; }
    public double? Personen_Flaeche { get; init; }
    public double? Personen_Waerme { get; init; }
    public double? Personen_Anteil { get; init; }
    public double? Personen_Anteil_Ausserhalb { get; init; }
    public double? Geraete_Leistung { get; init; }
    public double? Geraete_Anteil { get; init; }
    public double? Geraete_Anteil_Ausserhalb { get; init; }
    public double? Beleuchtung_Leistung { get; init; }
    public double? Beleuchtung_Anteil { get; init; }
    /// <summary>
    /// Starts as an empty array, so IstLeer can read Count unless an initializer sets it to null.
    /// </summary>
    public IReadOnlyList<RaumnutzungSaatzeile> Zeilen { get; init; } = Array.Empty<RaumnutzungSaatzeile>();

    /// <summary>
    /// Returns 25 values in a fixed order. The identifying fields Kategorie, Nummer, Bezeichner and
    /// Beschreibung, and also Zeilen, are not included, so reordering this list moves every later
    /// value to a new position.
    /// </summary>
    public IReadOnlyList<object?> Kennwerte() => new object?[]
    {
        Nutzung_Von, Nutzung_Bis, Betrieb_Von, Betrieb_Bis, Nutzungstage_Woche,
        Nutzungstage_Jahr, Bit(Feiertage_Wie_Sonntag), Heiz_Soll, Heiz_Soll_Ausserhalb,
        Bit(Heiz_Aus_Ausserhalb), Kuehl_Soll, Kuehl_Soll_Ausserhalb,
        Bit(Kuehl_Aus_Ausserhalb), Aussenluft, Aussenluft_Einheit, Aussenluft_Ausserhalb,
        Personen_Flaeche, Personen_Waerme, Personen_Anteil, Personen_Anteil_Ausserhalb,
        Geraete_Leistung, Geraete_Anteil, Geraete_Anteil_Ausserhalb,
        Beleuchtung_Leistung, Beleuchtung_Anteil,
    };

    /// <summary>
    /// A profile with only Beschreibung set still counts as empty, because Beschreibung is not
    /// among the Kennwerte.
    /// </summary>
    public bool IstLeer => Kennwerte().All(w => w is null) && Zeilen.Count == 0;

    /// <summary>
    /// Maps true to 1 and false to 0, and leaves null as null so an unset flag stays distinct from
    /// false.
    /// </summary>
    static object? Bit(bool? b) => b is null ? null : (b.Value ? 1 : 0);

    public override string ToString() => Kategorie + " / " + Bezeichner;
}

/// <summary>
/// Explizite Zuordnungszeile im Anlegen-Vorgang.
/// </summary>
public sealed class RaumnutzungSaatzuordnung
{
    internal RaumnutzungSaatzuordnung(string art, string schluessel, string kategorie, string profil)
    {
        Art = art;
        Schluessel = schluessel;
        Kategorie = kategorie;
        Profil = profil;
    }

    public string Art { get; }
    public string Schluessel { get; }
    public string Kategorie { get; }
    public string Profil { get; }

    /// <summary>
    /// Kategorie is not part of the label, so assignments to same-named profiles in different
    /// categories print alike.
    /// </summary>
    public override string ToString() => Art + ":" + Schluessel + " -> " + Profil;
}
