using System.Globalization;
using System.Xml.Linq;
using static WindowsFormsApplication1.GbxmlZeitplanleser;

namespace WindowsFormsApplication1;

/// <summary>
/// Liest ein gbXML-Modell in ein <see cref="GbxmlAbbild"/>: Fassung und Einheiten der Wurzel, die
/// Postleitzahl und Nordwinkel (<c>CADModelAzimuth</c>) des Campus, je <c>Building</c> ein Gebäude mit
/// seinen Räumen (<c>Space</c>: Kennung, Name, Fläche, Volumen, Geschoss, Zone nach <c>zoneIdRef</c> mit dem
/// Namen der <c>Zone</c>, Raumtyp nach <c>spaceType</c>, beheizt nach <c>conditionType</c>) und je <c>Surface</c> ein Bauteil
/// mit Umriss, Öffnungen und je angrenzendem Raum einer Raumgrenze. Elemente werden, wie beim <see cref="GbxmlZeitplanleser"/>,
/// nach ihrem lokalen Namen gefunden (mit dessen Kind, Attr und Text). Eine Datei, die kein XML ist, wirft; eine, deren Wurzel nicht
/// <c>gbXML</c> heißt, gibt ein Abbild ohne Gebäude.
/// </summary>
internal static class GbxmlLeser
{
    internal static GbxmlAbbild Lesen(string pfad)
    {
        XElement wurzel = XDocument.Load(pfad).Root!;
        var abbild = new GbxmlAbbild();
        if (wurzel.Name.LocalName != "gbXML") return abbild;
        abbild.Version = Attr(wurzel, "version");
        abbild.Laengeneinheit = Attr(wurzel, "lengthUnit");
        abbild.Flaecheneinheit = Attr(wurzel, "areaUnit");
        abbild.Volumeneinheit = Attr(wurzel, "volumeUnit");
        abbild.Temperatureinheit = Attr(wurzel, "temperatureUnit");
        XElement? campus = Kind(wurzel, "Campus");
        abbild.CampusKennung = Attr(campus, "id");
        XElement? ort = Kind(campus, "Location");
        abbild.Plz = Text(Kind(ort, "ZipcodeOrPostalCode"));
        abbild.NordwinkelGrad = Zahl(Kind(ort, "CADModelAzimuth"));
        var zonen = Kinder(wurzel, "Zone").Where(z => Attr(z, "id") != null).GroupBy(z => Attr(z, "id")!).ToDictionary(z => z.Key, z => Text(Kind(z.First(), "Name")) ?? z.Key);
        var zonenelemente = Kinder(wurzel, "Zone").Where(z => Attr(z, "id") != null).GroupBy(z => Attr(z, "id")!).ToDictionary(z => z.Key, z => z.First());
        var plaene = GbxmlZeitplanleser.Lesen(wurzel, t => abbild.Temperatureinheit == "F" ? (t - 32d) / 1.8 : t, (_, _, _) => { });
        foreach (XElement b in Kinder(campus, "Building"))
        {
            var gebaeude = new AbbildGebaeude
            {
                Kennung = Attr(b, "id") ?? "",
                GebaeudeartDatei = Attr(b, "buildingType"),
                Name = Text(Kind(b, "Name")),
                Beschreibung = Text(Kind(b, "Description")),
            };
            foreach (XElement s in Kinder(b, "Space"))
                gebaeude.Raeume.Add(new AbbildRaum
                {
                    Kennung = Attr(s, "id") ?? "",
                    Name = Text(Kind(s, "Name")) ?? Attr(s, "id") ?? "",
                    FlaecheM2 = Zahl(Kind(s, "Area")),
                    VolumenM3 = Zahl(Kind(s, "Volume")),
                    GeschossKennung = Attr(s, "buildingStoreyIdRef"),
                    ZonenKennung = Attr(s, "zoneIdRef"),
                    ZonenName = Attr(s, "zoneIdRef") is { } zone ? zonen.GetValueOrDefault(zone, zone) : null,
                    Raumtyp = Attr(s, "spaceType"),
                    // Ohne Angabe gilt ein Raum als beheizt; sonst, wenn seine Konditionierung Heizen nennt.
                    Beheizt = Attr(s, "conditionType") is not { } kond || kond.Contains("Heated", StringComparison.Ordinal),
                    Personen = Attr(Kind(s, "PeopleNumber"), "unit") == "SquareMPerPerson" ? null : Zahl(Kind(s, "PeopleNumber")),
                    FlaecheJePersonM2 = Attr(Kind(s, "PeopleNumber"), "unit") == "SquareMPerPerson" ? Zahl(Kind(s, "PeopleNumber")) : null,
                    LichtWm2 = Zahl(Kind(s, "LightPowerPerArea")),
                    GeraeteWm2 = Zahl(Kind(s, "EquipPowerPerArea")),
                    SollHeizenC = Zahl(Kind(Zone(s, zonenelemente), "DesignHeatT")),
                    SollKuehlenC = Zahl(Kind(Zone(s, zonenelemente), "DesignCoolT")),
                    GbxmlLasten = Lasten(s, Zone(s, zonenelemente), plaene),
                });
            abbild.Gebaeude.Add(gebaeude);
        }
        var aufbauten = new Dictionary<string, AbbildAufbau>(StringComparer.Ordinal);
        foreach (XElement c in Kinder(wurzel, "Construction"))
            if (Attr(c, "id") is { } id)
                aufbauten.TryAdd(id, new AbbildAufbau { Kennung = id, Name = Text(Kind(c, "Name")) ?? id, UWertWm2K = Zahl(Kind(c, "U-value")) });
        var fenstertypen = Kinder(wurzel, "WindowType").Where(t => Attr(t, "id") != null).GroupBy(t => Attr(t, "id")!).ToDictionary(t => t.Key, t => t.First());
        foreach (XElement f in Kinder(campus, "Surface"))
        {
            AbbildBauteil bauteil = Flaeche(f, aufbauten, fenstertypen);
            string? raum = bauteil.Nachbarn.FirstOrDefault()?.Kennung;
            // Eine Fläche gehört zum Gebäude ihres ersten Raums, ohne Raum zum ersten Gebäude.
            AbbildGebaeude? ziel = abbild.Gebaeude.FirstOrDefault(g => g.Raeume.Any(r => r.Kennung == raum)) ?? abbild.Gebaeude.FirstOrDefault();
            if (ziel is null) break;
            foreach (XElement o in Kinder(f, "Opening")) bauteil.Oeffnungen.Add(Flaeche(o, aufbauten, fenstertypen));
            // Netto ist die Bruttofläche ohne ihre Öffnungen.
            bauteil.LochflaecheM2 = bauteil.Oeffnungen.Sum(o => o.BruttoflaecheM2 ?? 0d);
            bauteil.NettoflaecheM2 = bauteil.BruttoflaecheM2 - bauteil.LochflaecheM2;
            ziel.Bauteile.Add(bauteil);
        }
        return abbild;
    }

    /// <summary>Die <c>Zone</c> eines Raums nach seinem <c>zoneIdRef</c>; ohne <c>null</c>.</summary>
    private static XElement? Zone(XElement raum, IReadOnlyDictionary<string, XElement> zonen) =>
        Attr(raum, "zoneIdRef") is { } zone ? zonen.GetValueOrDefault(zone) : null;

    /// <summary>
    /// Die Lasten eines Raums über Personen, Geräte und Licht hinaus: Wärme je Person (<c>PeopleHeatGain</c>
    /// mit <c>heatGainType</c>), die Zeitpläne der Personen, Geräte und des Lichts am <c>Space</c>, dazu aus
    /// seiner <c>Zone</c> Luftwechsel (<c>AirChangesPerHour</c>), Außenluft je Person und Fläche
    /// (<c>OAFlowPerPerson</c>, <c>OAFlowPerArea</c>) und die Pläne für Heizen, Kühlen und Lüften
    /// (<c>heatSchedIdRef</c>, <c>coolSchedIdRef</c>, <c>fanSchedIdRef</c>); ohne Umrechnung der Einheiten.
    /// </summary>
    private static GbxmlRaumlasten Lasten(XElement raum, XElement? zone, IReadOnlyDictionary<string, GbxmlZeitplan> plaene)
    {
        GbxmlZeitplan? Plan(XElement? e, string verweis) => Attr(e, verweis) is { } id ? plaene.GetValueOrDefault(id) : null;
        XElement? waerme = Kind(raum, "PeopleHeatGain");
        return new GbxmlRaumlasten
        {
            WaermeJePersonW = Zahl(waerme), WaermeArt = Attr(waerme, "heatGainType"),
            ZonenLuftwechselJeH = Zahl(Kind(zone, "AirChangesPerHour")),
            AussenluftJePersonM3h = Zahl(Kind(zone, "OAFlowPerPerson")),
            AussenluftJeFlaecheM3hM2 = Zahl(Kind(zone, "OAFlowPerArea")),
            PersonenPlan = Plan(raum, "peopleScheduleIdRef"), GeraetePlan = Plan(raum, "equipmentScheduleIdRef"), LichtPlan = Plan(raum, "lightScheduleIdRef"),
            HeizPlan = Plan(zone, "heatSchedIdRef"), KuehlPlan = Plan(zone, "coolSchedIdRef"), LueftungPlan = Plan(zone, "fanSchedIdRef"),
        };
    }

    /// <summary>
    /// Eine <c>Surface</c> oder <c>Opening</c> als Bauteil: Kennung, Name, Art der Datei als Quelltyp,
    /// der Aufbau (<c>constructionIdRef</c>) mit U-Wert und Namen als Typname (ohne Aufbau die Art),
    /// einer Öffnung der Fenstertyp (<c>windowTypeIdRef</c>) mit U-Wert (ohne den des Aufbaus) und g-Wert
    /// (<c>SolarHeatGainCoeff</c>, als Anteil), die angrenzenden Räume und der Umriss der <c>PlanarGeometry</c>
    /// in Modellkoordinaten; die Himmelsrichtung entsteht erst aus dem Umriss und dem Nordwinkel. Die Bruttofläche
    /// ist Breite × Höhe der <c>RectangularGeometry</c>, ohne sie die Fläche des Umrisses (halber Newell-Vektor).
    /// </summary>
    private static AbbildBauteil Flaeche(XElement f, IReadOnlyDictionary<string, AbbildAufbau> aufbauten, IReadOnlyDictionary<string, XElement> fenstertypen)
    {
        string art = Attr(f, "surfaceType") ?? Attr(f, "openingType") ?? "";
        AbbildAufbau? aufbau = Attr(f, "constructionIdRef") is { } kennung && aufbauten.TryGetValue(kennung, out AbbildAufbau? a) ? a : null;
        XElement? fenstertyp = Attr(f, "windowTypeIdRef") is { } typ && fenstertypen.TryGetValue(typ, out XElement? t) ? t : null;
        XElement? g = Kind(fenstertyp, "SolarHeatGainCoeff");
        var bauteil = new AbbildBauteil
        {
            Kennung = Attr(f, "id") ?? "",
            Name = Text(Kind(f, "Name")),
            Quelltyp = art,
            Art = ARTEN.TryGetValue(art, out var lage) ? lage.Art : Bauteilart.Sonstiges,
            Randbedingung = lage.Rand,
            Typname = aufbau?.Name ?? art,
            Aufbau = aufbau!,
            UWertWm2K = aufbau?.UWertWm2K ?? Zahl(Kind(fenstertyp, "U-value")),
            FenstertypKennung = Attr(fenstertyp, "id"),
            GWert = Zahl(g) / (Attr(g, "unit") == "Percent" ? 100 : 1),
            BruttoflaecheM2 = Zahl(Kind(Kind(f, "RectangularGeometry"), "Width")) * Zahl(Kind(Kind(f, "RectangularGeometry"), "Height")),
            Flaechenherkunft = Flaechenherkunft.Datei,
            RandpunkteM = Kinder(Kind(Kind(f, "PlanarGeometry"), "PolyLoop"), "CartesianPoint")
                .Select(p => Kinder(p, "Coordinate").Select(c => Zahl(c) ?? 0d).ToArray())
                .Where(p => p.Length == 3).ToList(),
        };
        foreach (XElement n in Kinder(f, "AdjacentSpaceId"))
            if (Attr(n, "spaceIdRef") is { } raum) bauteil.Nachbarn.Add(new AbbildNachbar(raum, null));
        // Je angrenzender Raum eine Raumgrenze der Datei mit dem Umriss der Fläche (ihre Normale nach
        // Newell); dem zweiten Raum weist sie zur Gegenseite. Aus ihnen entstehen die Raumgrundrisse.
        double[] normale = Polygonnetz.Newell(bauteil.RandpunkteM);
        bauteil.BruttoflaecheM2 ??= Math.Sqrt(normale.Sum(x => x * x)) / 2 is > 0 and double umriss ? umriss : null;
        bauteil.Grenzen.AddRange(bauteil.Nachbarn.Select((n, i) => new AbbildGrenze
        {
            Kennung = bauteil.Kennung,
            RaumKennung = n.Kennung,
            RandpunkteM = bauteil.RandpunkteM,
            Normale = i == 0 ? normale : normale.Select(x => -x).ToArray(),
            Gegenseite = i > 0,
            Herkunft = Grenzherkunft.Fachwerk,
        }));
        return bauteil;
    }

    /// <summary>
    /// Bauteilart und Randbedingung je <c>surfaceType</c> und <c>openingType</c> der Datei; eine
    /// andere Art bleibt Sonstiges mit unbekannter Randbedingung.
    /// </summary>
    private static readonly Dictionary<string, (Bauteilart Art, Randbedingung Rand)> ARTEN = new(StringComparer.Ordinal)
    {
        ["ExteriorWall"] = (Bauteilart.Aussenwand, Randbedingung.Aussenluft),
        ["Roof"] = (Bauteilart.Dach, Randbedingung.Aussenluft),
        ["RaisedFloor"] = (Bauteilart.Decke, Randbedingung.Aussenluft),
        ["ExposedFloor"] = (Bauteilart.Decke, Randbedingung.Aussenluft),
        ["SlabOnGrade"] = (Bauteilart.Bodenplatte, Randbedingung.Erdreich),
        ["UndergroundSlab"] = (Bauteilart.Bodenplatte, Randbedingung.Erdreich),
        ["UndergroundWall"] = (Bauteilart.Aussenwand, Randbedingung.Erdreich),
        ["UndergroundCeiling"] = (Bauteilart.Decke, Randbedingung.Erdreich),
        ["InteriorWall"] = (Bauteilart.Innenwand, Randbedingung.Zone),
        ["InteriorFloor"] = (Bauteilart.Decke, Randbedingung.Zone),
        ["Ceiling"] = (Bauteilart.Decke, Randbedingung.Zone),
        ["OperableWindow"] = (Bauteilart.Fenster, Randbedingung.Aussenluft),
        ["FixedWindow"] = (Bauteilart.Fenster, Randbedingung.Aussenluft),
        ["OperableSkylight"] = (Bauteilart.Fenster, Randbedingung.Aussenluft),
        ["FixedSkylight"] = (Bauteilart.Fenster, Randbedingung.Aussenluft),
        ["SlidingDoor"] = (Bauteilart.Tuer, Randbedingung.Aussenluft),
        ["NonSlidingDoor"] = (Bauteilart.Tuer, Randbedingung.Aussenluft),
    };

    private static IEnumerable<XElement> Kinder(XElement? e, string name) =>
        e?.Elements().Where(k => k.Name.LocalName == name) ?? Enumerable.Empty<XElement>();

    private static double? Zahl(XElement? e) =>
        double.TryParse(Text(e), NumberStyles.Float, CultureInfo.InvariantCulture, out double w) ? w : null;
}
