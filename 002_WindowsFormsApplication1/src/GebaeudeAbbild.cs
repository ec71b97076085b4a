using SpeicherEngine;

namespace WindowsFormsApplication1;

/// <summary>
/// Hierarchisches Abbild einer gelesenen Datei mit Gebäuden, Bauteilen und Meldungen.
/// </summary>
internal class GebaeudeAbbild
{
    public int FehlendeEntitaeten { get; set; }

    public string Schemastand { get; set; }

    /// <summary>Nordwinkel in Grad aus der Datei.</summary>
    public double? NordwinkelGrad { get; set; }

    /// <summary>Vorgegebener Nordwinkel in Grad.</summary>
    public double? NordwinkelVorgabeGrad { get; set; }

    /// <summary>Wirksamer Nordwinkel: die Vorgabe, sonst bei IFC der Wert aus der Datei.</summary>
    public double? NordwinkelWirksamGrad
    {
        // A given value always overrides. The file's north angle is used only for the format
        // "IFC", with an exact, case-sensitive match.
        get => NordwinkelVorgabeGrad ?? (string.Equals(Format, "IFC", StringComparison.Ordinal) ? NordwinkelGrad : null);
    }

    /// <summary>Herkunft des wirksamen Nordwinkels; <see cref="Nordwinkelherkunft.Annahme"/> ohne Wert.</summary>
    public Nordwinkelherkunft NordwinkelHerkunft
        => NordwinkelVorgabeGrad is not null ? Nordwinkelherkunft.Eingabe
           : NordwinkelWirksamGrad is not null ? Nordwinkelherkunft.Datei
           : Nordwinkelherkunft.Annahme;
    public string Ort { get; set; }

    /// <summary>Geographische Breite in Grad.</summary>
    public double? BreiteGrad { get; set; }

    /// <summary>Geographische Länge in Grad.</summary>
    public double? LaengeGrad { get; set; }

    /// <summary>Postleitzahl.</summary>
    public string Plz { get; set; }

    public string CampusKennung { get; set; }

    /// <summary>
    /// The collections are created once and only have get accessors, so callers fill them but
    /// cannot replace them.
    /// </summary>
    public List<AbbildGebaeude> Gebaeude { get; } = new();

    /// <summary>Bauteile, die keinem Gebäude zugeordnet sind.</summary>
    public List<AbbildBauteil> BauteileOhneGebaeude { get; } = new();

    public List<SpeicherEngine.PruefMeldung> Meldungen { get; } = new();

    public string Format { get; set; } = "";
}

/// <summary>Ein Gebäude des Abbilds mit Räumen, Geschossen und Bauteilen.</summary>
internal sealed class AbbildGebaeude
{
    public string Kennung { get; set; } = "";

    public string Quelltyp { get; set; } = "Building";
    public string Name { get; set; }

    /// <summary>Anzeigename: der Name, sonst die Kennung.</summary>
    public string Anzeigename => string.IsNullOrWhiteSpace(Name) ? Kennung : Name;

    public string Art { get; set; }

    public string GebaeudeartDatei { get; set; }

    public string VerwendungDatei { get; set; }

    /// <summary>Wie <see cref="VerwendungDatei"/> entstanden ist.</summary>
    public SpeicherEngine.PruefMeldung VerwendungDateiHerleitung { get; set; }

    public string EnergiestandardDatei { get; set; }
    public double? BauweiseJeM2Datei { get; set; }
    public int? Baujahr { get; set; }
    public string BaujahrText { get; set; }
    public string Baualtersklasse { get; set; }
    public AbbildErgebnis Ergebnis { get; set; }
    public int ZahlZonen { get; set; }
    public int ZahlEinheiten { get; set; }
    public int ZahlGeschosseMitRaeumen { get; set; }
    public int ZahlGrenzen { get; set; }
    public int ZahlGrenzenZweiteEbene { get; set; }
    public bool GeschosseGekoppelt { get; set; }
    public int ZahlTrenndeckenReferenz { get; set; }
    public int ZahlKoerperpaare { get; set; }
    public double KoerperTrennwandM2 { get; set; }
    public double KoerperTrenndeckeM2 { get; set; }
    public bool KoerperpaareGebildet { get; set; }

    public bool KoerperflaechenGekoppelt { get; set; }

    /// <summary>Summe der Flächen je Flächengruppe.</summary>
    public IReadOnlyDictionary<Flaechengruppe, double> FlaechengruppenBilanzM2 { get; set; }

    public IReadOnlyDictionary<Flaechengruppe, double> FlaechengruppenMengeM2 { get; set; }

    /// <summary>
    /// Surface groups that Flaechenluecken.Bilden turns into gaps. When this is null, no gaps are
    /// produced.
    /// </summary>
    public IReadOnlyList<Flaechengruppenzeile> Flaechengruppen { get; set; }

    public string Beschreibung { get; set; }

    public AbbildErdreich Erdreich { get; set; }

    /// <summary>
    /// Rooms are matched to surface groups by their ID. With duplicate IDs, Flaechenluecken.Bilden
    /// uses the first room.
    /// </summary>
    public List<AbbildRaum> Raeume { get; } = new();

    public List<AbbildGeschoss> Geschosse { get; } = new();

    public List<AbbildBauteil> Bauteile { get; } = new();

    public List<SpeicherEngine.PruefMeldung> Meldungen { get; } = new();

    public string Zonenvorschlag { get; set; } = "X4";
}
