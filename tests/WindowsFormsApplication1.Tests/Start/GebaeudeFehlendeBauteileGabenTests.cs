/*
 * Imports small gbXML files through the delegate dictionaries of the building page for project 7
 * and follows the surfaces that still lack a component. Each database test writes a file into a
 * new temp folder and runs Aufnehmen in a fixed order: read the file, prefill the editor, save the
 * catalog record and its zones, then take the building into the project. After that, the zone path
 * of the project copy, looked up by IdZ, offers a FehlendeBauteileWeg. Its Lesen, Anlegen,
 * Zuruecknehmen and Zaehler are checked against the rows it lists, the stored components and the
 * counters. The last test needs no database: it builds the weg from hand-written delegates and
 * checks only the bookkeeping for undoing a silent create.
 */
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Import;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Der Weg „fehlende Bauteile“ eines eingeführten Gebäudes durch die Gaben: der Zonenweg der
/// Projektkopie bildet aus den Flächen der Datei die Zeilen mit Art, Randbedingung, Fläche (Wand ohne
/// Fenster) und dem U-Wert des Aufbaus (Schritt 404), ein Fenster mit U- und g-Wert seines Fenstertyps
/// (Schritt 464); die so angelegten und gespeicherten Bauteile binden ihre Flächen, danach fehlt nichts mehr.
/// </summary>
[Collection("Datenbank")]
public class GebaeudeFehlendeBauteileGabenTests
{
    /// <summary>
    /// Builds one gbXML PlanarGeometry from the points in the order given. For example, (0,0,0),
    /// (10,0,0), (10,0,3), (0,0,3) is a 10 m × 3 m rectangle in the x-z plane, so its area is 30
    /// m².
    /// </summary>
    private static string Ring(params (double X, double Y, double Z)[] p) => "<PlanarGeometry><PolyLoop>" + string.Concat(p.Select(q =>
        $"<CartesianPoint><Coordinate>{q.X}</Coordinate><Coordinate>{q.Y}</Coordinate><Coordinate>{q.Z}</Coordinate></CartesianPoint>")) + "</PolyLoop></PlanarGeometry>";

    /// <summary>Führt die Datei über die Gaben der Gebäudeseite ein, speichert Editor und Zonen wie vorbelegt und nimmt das Gebäude ins Projekt 7 auf.</summary>
    private static async Task<GebaeudeProjektZeile> Aufnehmen(string pfad)
    {
        // The page delegates sit in a dictionary keyed by nameof of the dialog parameter, and each
        // must be cast to its exact delegate type. The ImportGaben entry is a factory whose result
        // may be null, which the ! rules out here.
        var weg = ((Func<GebaeudeImportweg?>)new ProjektDatenquelle().GebaeudeSeiteGaben(7)[nameof(GebaeudeDialog.ImportGaben)])()!;
        // Awaits the read so that the import state holds the parsed file before Vorbelegen uses
        // it; progress reports are discarded.
        await ((Func<string, IProgress<GebaeudeImportFortschritt>, CancellationToken, Task<GebaeudeLesestand>>)weg.Gaben![nameof(GebaeudeImportzustand.Lesen)])(
            pfad, new Progress<GebaeudeImportFortschritt>(), CancellationToken.None);
        // Project row 7 is inserted only after the file has been read, and it must exist before
        // Aufnehmen puts the building into project 7.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Neu')");
        // The third argument "Huelle" matches the Building name in the test files; every other
        // field is left empty, null or false.
        var editor = weg.Vorbelegen(new GebaeudeImportErgebnis(0, null, "Huelle", new Dictionary<string, bool>(), [], false, new Dictionary<string, int?>(),
            null, null, false, null, null, null, false, null, null, null, null))!;
        // The editor's zone path is used after the catalog record has been saved, so that the
        // record exists when its zones are written.
        var katalog = (GebaeudeZonenweg)editor[nameof(GebaeudeKatalogDialog.Zonen)];
        Assert.True(((Func<GebaeudeKatalogDaten, bool, string, GebaeudeKatalogErgebnis>)editor[nameof(GebaeudeKatalogDialog.Speichern)])(
            (GebaeudeKatalogDaten)editor[nameof(GebaeudeKatalogDialog.Daten)], true, "").Erfolg);
        // Saves the zones exactly as prefilled, with no air flows between them.
        Assert.True(katalog.Speichern!(new ZonenstandDaten(katalog.Zonen, []), null, true, false, false, "Huelle").Ok);
        // The returned row carries IdZ, the building id that Tab_Zone.ID_Gebaeude refers to in the
        // project copy.
        return weg.Aufnehmen()!;
    }

    /// <summary>
    /// Wall 10 m × 3 m minus the 2 m × 1.5 m window gives 27 m² at U 0.28 from construction cw; the
    /// window gives 3 m² at U 1.1 from construction cf.
    /// </summary>
    [Fact]
    public async Task Eingefuehrte_Flaechen_werden_Bauteile_mit_U_Wert_und_Flaeche()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        string pfad = Path.Combine(Directory.CreateTempSubdirectory("fehlbt-").FullName, "haus.xml");
        File.WriteAllText(pfad, $"""
            <gbXML xmlns="http://www.gbxml.org/schema" version="6.01" areaUnit="SquareMeters">
              <Campus id="c1"><Building id="b1"><Name>Huelle</Name><Space id="s1"><Name>Raum</Name><Area>100</Area><Volume>300</Volume></Space></Building>
                <Surface id="w1" surfaceType="ExteriorWall" constructionIdRef="cw"><Name>Suedwand</Name><AdjacentSpaceId spaceIdRef="s1"/>
                  {Ring((0, 0, 0), (10, 0, 0), (10, 0, 3), (0, 0, 3))}
                  <Opening id="o1" openingType="FixedWindow" constructionIdRef="cf"><Name>Fenster</Name>{Ring((4, 0, 1), (6, 0, 1), (6, 0, 2.5), (4, 0, 2.5))}</Opening></Surface>
              </Campus>
              <Construction id="cw"><Name>AW</Name><U-value>0.28</U-value></Construction>
              <Construction id="cf"><Name>FE</Name><U-value>1.1</U-value></Construction>
            </gbXML>
            """);
        GebaeudeProjektZeile zeile = await Aufnehmen(pfad);

        // Fetches a fresh zone path from the project copy, not the editor's, so the listed gaps
        // reflect what Aufnehmen stored.
        GebaeudeZonenweg zonen = ProjektDatenquelle.GebaeudeZonenweg(zeile.IdZ);
        FehlendeBauteileStand stand = zonen.FehlendeBauteile!().Lesen()!;
        // Sorting by component type makes AUSSENWAND come before FENSTER, whatever order Lesen
        // returns.
        var vorbelegt = stand.Flaechen.Select(f => f.Vorbelegung).OrderBy(v => v.Bauteilart).ToList();
        // The areas come out of polygon arithmetic, so they are rounded to six places before
        // comparing.
        Assert.Equal(new[] { ("AUSSENWAND", "AUSSENLUFT", 27.0, (double?)0.28), ("FENSTER", "AUSSENLUFT", 3.0, 1.1) },
            vorbelegt.Select(v => (v.Bauteilart, v.Randbedingung, Math.Round(v.Flaeche, 6), v.U)));

        // Wie der Editor sie im Arbeitsstand anlegt (neue, negative Nummern) und mit OK schreibt.
        ZoneDaten zone = zonen.Zonen.Single();
        // The negative ids -1 and -2 mark rows as new, the way the editor's working state does,
        // and Herkunft is set to MANUELL.
        zone.Bauteile = vorbelegt.Select((v, i) => new BauteilDaten { Id = -1 - i, Herkunft = "MANUELL", Bezeichner = v.Bezeichner, Bauteilart = v.Bauteilart,
            Randbedingung = v.Randbedingung, Flaeche = v.Flaeche, Neigung = v.Neigung, Azimut = v.Azimut, UWert = v.U, Quellkennung = v.Quellkennung }).ToList();
        Assert.True(zonen.Speichern!(new ZonenstandDaten([zone], []), null, true, false, false, "Huelle").Ok);
        // Σ U·A = 3·1.1 + 27·0.28 = 3.3 + 7.56 = 10.86 W/K, summed over the components stored in
        // this zone.
        Assert.Equal(3.0 * 1.1 + 27.0 * 0.28, Convert.ToDouble(DataRepository.ExecuteScalar(
            "SELECT SUM(\"U_Wert\" * \"Flaeche\") FROM \"Tab_Bauteil\" WHERE \"ID_Zone\" = ?", new DbParam("@z", zone.Id))), 6);
        // Once every surface has a component, the FehlendeBauteile delegate returns null instead
        // of a path.
        Assert.Null(ProjektDatenquelle.GebaeudeZonenweg(zeile.IdZ).FehlendeBauteile!());
    }
    /// <summary>
    /// The wall has no construction here, and the window refers to a WindowType instead, so U and g
    /// must come from that type.
    /// </summary>
    [Fact]
    public async Task Ein_eingefuehrtes_Fenster_bekommt_U_und_g_seines_Fenstertyps_und_gibt_Sonnengewinn()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        string pfad = Path.Combine(Directory.CreateTempSubdirectory("fehlbt-").FullName, "haus.xml");
        File.WriteAllText(pfad, $"""
            <gbXML xmlns="http://www.gbxml.org/schema" version="6.01" areaUnit="SquareMeters">
              <Campus id="c1"><Building id="b1"><Name>Huelle</Name><Space id="s1"><Name>Raum</Name><Area>100</Area><Volume>300</Volume></Space></Building>
                <Surface id="w1" surfaceType="ExteriorWall"><Name>Suedwand</Name><AdjacentSpaceId spaceIdRef="s1"/>
                  {Ring((0, 0, 0), (10, 0, 0), (10, 0, 3), (0, 0, 3))}
                  <Opening id="o1" openingType="FixedWindow" windowTypeIdRef="wt"><Name>Fenster</Name>{Ring((4, 0, 1), (6, 0, 1), (6, 0, 2.5), (4, 0, 2.5))}</Opening></Surface>
              </Campus>
              <WindowType id="wt"><Name>Dreifach</Name><U-value unit="WPerSquareMeterK">1.1</U-value><SolarHeatGainCoeff unit="Fraction">0.6</SolarHeatGainCoeff></WindowType>
            </gbXML>
            """);
        GebaeudeProjektZeile zeile = await Aufnehmen(pfad);

        // „Fehlende Bauteile“ legt das Fenster mit U und g des Fenstertyps an.
        FehlendeBauteileWeg fehlend = ProjektDatenquelle.GebaeudeZonenweg(zeile.IdZ).FehlendeBauteile!();
        // Lesen lists the wall as well, but only the window is created.
        FlaecheOhneBauteilZeile fenster = fehlend.Lesen()!.Flaechen.Single(f => f.Vorbelegung!.Bauteilart == "FENSTER");
        Assert.True(fehlend.Anlegen([fenster.Vorbelegung!]).Ok);
        // The stored area, U and g are joined into one text, so 3 m², U 1.1 and g 0.6 of type wt
        // appear as "3.0|1.1|0.6".
        Assert.Equal("3.0|1.1|0.6", DataRepository.ExecuteScalar(
            "SELECT \"Flaeche\" || '|' || \"U_Wert\" || '|' || \"g_Wert\" FROM \"Tab_Bauteil\" WHERE \"Bauteilart\" = 'FENSTER'"));

        // Im Gebäudemodell: 100 W/m² auf Süd geben 3 m² · (1 − 0,3) · 0,6 · 0,9 · 100 = 113,4 W.
        var ctrl = new ProjektGebaeudeCtrl();
        // ReadAll loads the buildings of project 7; the imported one is the only entry, so
        // items[0].
        ctrl.ReadAll(7);
        // Twenty-four hourly solar records, each with 100 W/m² on the south side.
        var klima = new GebaeudeKlima(Enumerable.Range(0, 24).Select(_ => new SolardatenModel { Sol_Sued = 100 }).ToList(), new bool[1], double.NaN, double.NaN, Zeitbezug.Stundenanfang);
        var eingang = GebaeudeModellEingang.Bauen(ctrl.items[0], klima, ProjektGebaeudeCtrl.Zonen(zeile.IdZ)[0]);
        // Every hour has the same radiation, so hour 12 stands for all of them; the window lies in
        // the wall at y = 0, which the model treats as south.
        Assert.Equal(113.4, eingang.SolarJeOrientierung_W![(int)GebaeudeBilanz.Orientierung.Sued][12], 6);
    }
    /// <summary>
    /// Components are created in the import mask before the building is taken in: the import state
    /// keeps each creation as an Anlage and writes it during Aufnehmen.
    /// </summary>
    [Fact]
    public async Task Die_Importmaske_legt_fehlende_Bauteile_ueber_ihren_Stand_an_und_die_Aufnahme_schreibt_sie()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        string pfad = Path.Combine(Directory.CreateTempSubdirectory("fehlbt-").FullName, "haus.xml");
        File.WriteAllText(pfad, $"""
            <gbXML xmlns="http://www.gbxml.org/schema" version="6.01" areaUnit="SquareMeters">
              <Campus id="c1"><Building id="b1"><Name>Huelle</Name><Space id="s1"><Name>Raum</Name><Area>100</Area><Volume>300</Volume></Space></Building>
                <Surface id="w1" surfaceType="ExteriorWall" constructionIdRef="cw"><Name>Suedwand</Name><AdjacentSpaceId spaceIdRef="s1"/>
                  {Ring((0, 0, 0), (10, 0, 0), (10, 0, 3), (0, 0, 3))}
                  <Opening id="o1" openingType="FixedWindow" constructionIdRef="cf"><Name>Fenster</Name>{Ring((4, 0, 1), (6, 0, 1), (6, 0, 2.5), (4, 0, 2.5))}</Opening></Surface>
              </Campus>
              <Construction id="cw"><Name>AW</Name><U-value>0.28</U-value></Construction>
              <Construction id="cf"><Name>FE</Name><U-value>1.1</U-value></Construction>
            </gbXML>
            """);
        // Same steps as Aufnehmen, but written out here because the components must be created
        // between reading the file and prefilling the editor.
        var weg = ((Func<GebaeudeImportweg?>)new ProjektDatenquelle().GebaeudeSeiteGaben(7)[nameof(GebaeudeDialog.ImportGaben)])()!;
        await ((Func<string, IProgress<GebaeudeImportFortschritt>, CancellationToken, Task<GebaeudeLesestand>>)weg.Gaben![nameof(GebaeudeImportzustand.Lesen)])(
            pfad, new Progress<GebaeudeImportFortschritt>(), CancellationToken.None);
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Neu')");

        // Wie die Maske: jede Anlage kommt in ihren Stand, und die Zuordnung wird mit allen Anlagen neu angefragt.
        var zuordnen = (Func<GebaeudeZuordnungsanfrage, GebaeudeImportStand>)weg.Gaben[nameof(GebaeudeImportzustand.Zuordnen)];
        // Holds the Anlagen in the order they were created. Each request sends a copy of this
        // list, or null while it is empty.
        var anlagen = new List<GebaeudeBauteilanlage>();
        void Anfragen() => zuordnen(new(0, null, new Dictionary<string, bool>(), new Dictionary<string, double?>(), new Dictionary<string, int?>(),
            null, null, false, null, null, null, false, null, null, null, anlagen.Count > 0 ? anlagen.ToList() : null, null));
        // One request is made before FehlendeBauteile is fetched, so the assignment state exists
        // from the start.
        Anfragen();
        // The callback gets an Anlage when a component is created and null when one is undone.
        // Undo removes the last entry, so undos act in reverse order of creation, and every change
        // is followed by a new request.
        FehlendeBauteileWeg fehlend = ((Func<Action<GebaeudeBauteilanlage>, FehlendeBauteileWeg>)weg.Gaben[nameof(GebaeudeImportzustand.FehlendeBauteile)])(a =>
        {
            if (a is not null) anlagen.Add(a); else anlagen.RemoveAt(anlagen.Count - 1);
            Anfragen();
        });
        FehlendeBauteileStand stand = fehlend.Lesen()!;
        Assert.True(stand.MitQuelle);
        // Before the building is taken in, each row names its zone by the Space name "Raum" from
        // the file.
        Assert.Equal(new[] { ("AUSSENWAND", "Raum", 27.0, (double?)0.28), ("FENSTER", "Raum", 3.0, 1.1) },
            stand.Flaechen.Select(f => (f.Vorbelegung!.Bauteilart, f.Zone, Math.Round(f.Vorbelegung.Flaeche, 6), f.Vorbelegung.U)).OrderBy(x => x.Bauteilart));

        // Die Wand wird angelegt: sie fehlt danach in der Liste; die Rücknahme bringt sie wieder, die zweite Anlage bleibt.
        FlaecheOhneBauteilZeile wand = stand.Flaechen.Single(f => f.Vorbelegung!.Bauteilart == "AUSSENWAND");
        Assert.True(fehlend.Anlegen([wand.Vorbelegung!]).Ok);
        Assert.Equal(["FENSTER"], fehlend.Lesen()!.Flaechen.Select(f => f.Vorbelegung!.Bauteilart));
        // The undo goes through the callback with null, which drops the wall's Anlage, so both
        // surfaces are listed again.
        Assert.True(fehlend.Zuruecknehmen().Ok);
        Assert.Equal(2, fehlend.Lesen()!.Flaechen.Count);
        // The wall is created a second time, so it is the only Anlage left when Aufnehmen runs.
        Assert.True(fehlend.Anlegen([wand.Vorbelegung!]).Ok);

        var editor = weg.Vorbelegen(new GebaeudeImportErgebnis(0, null, "Huelle", new Dictionary<string, bool>(), [], false, new Dictionary<string, int?>(),
            null, null, false, null, null, null, false, null, null, null, null))!;
        var katalog = (GebaeudeZonenweg)editor[nameof(GebaeudeKatalogDialog.Zonen)];
        Assert.True(((Func<GebaeudeKatalogDaten, bool, string, GebaeudeKatalogErgebnis>)editor[nameof(GebaeudeKatalogDialog.Speichern)])(
            (GebaeudeKatalogDaten)editor[nameof(GebaeudeKatalogDialog.Daten)], true, "").Erfolg);
        Assert.True(katalog.Speichern!(new ZonenstandDaten(katalog.Zonen, []), null, true, false, false, "Huelle").Ok);
        GebaeudeProjektZeile zeile = weg.Aufnehmen()!;

        // Die Aufnahme legt die Wand (27 m², U 0,28) in der Zone an und bindet ihre Fläche; nur das Fenster fehlt noch.
        Assert.Equal("AUSSENWAND|27.0|0.28|Raum|1", DataRepository.ExecuteScalar(
            "SELECT b.\"Bauteilart\" || '|' || b.\"Flaeche\" || '|' || b.\"U_Wert\" || '|' || z.\"Bezeichner\" || '|' "
            + "|| (SELECT COUNT(*) FROM \"Tab_Bauteilflaeche\" f WHERE f.\"ID_Bauteil\" = b.\"ID\") FROM \"Tab_Bauteil\" b JOIN \"Tab_Zone\" z ON z.\"ID\" = b.\"ID_Zone\" "
            + $"WHERE z.\"ID_Gebaeude\" = {zeile.IdZ}"));
        Assert.Equal(["FENSTER"], ProjektDatenquelle.GebaeudeZonenweg(zeile.IdZ).FehlendeBauteile!().Lesen()!.Flaechen.Select(f => f.Vorbelegung!.Bauteilart));
    }
    /// <summary>
    /// Wall w1 has a Space, and wall w2 has none: 10 m × 3 m = 30 m² and 4 m × 3 m = 12 m².
    /// </summary>
    [Fact]
    public async Task Die_Zaehler_der_Pruefung_kommen_aus_dem_Lueckenstand_auch_fuer_die_Flaeche_ohne_Raum()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        string pfad = Path.Combine(Directory.CreateTempSubdirectory("fehlbt-").FullName, "haus.xml");
        File.WriteAllText(pfad, $"""
            <gbXML xmlns="http://www.gbxml.org/schema" version="6.01" areaUnit="SquareMeters">
              <Campus id="c1"><Building id="b1"><Name>Huelle</Name><Space id="s1"><Name>Raum</Name><Area>100</Area><Volume>300</Volume></Space></Building>
                <Surface id="w1" surfaceType="ExteriorWall"><Name>Suedwand</Name><AdjacentSpaceId spaceIdRef="s1"/>{Ring((0, 0, 0), (10, 0, 0), (10, 0, 3), (0, 0, 3))}</Surface>
                <Surface id="w2" surfaceType="ExteriorWall"><Name>Ohne Raum</Name>{Ring((0, 20, 0), (4, 20, 0), (4, 20, 3), (0, 20, 3))}</Surface>
              </Campus>
            </gbXML>
            """);
        GebaeudeProjektZeile zeile = await Aufnehmen(pfad);

        // Die Liste zeigt nur die Wand mit Zone; der Zähler zählt auch die Wand ohne Raum (30 + 12 m²).
        FehlendeBauteileWeg fehlend = ProjektDatenquelle.GebaeudeZonenweg(zeile.IdZ).FehlendeBauteile!();
        FehlendeBauteileStand stand = fehlend.Lesen()!;
        // The counters are computed from the same stand that Lesen returned, yet they also include
        // the surface that the list leaves out.
        Lueckenzaehler zaehler = fehlend.Zaehler(stand);
        Assert.Equal((1, 2, 42.0), (stand.Flaechen.Count, zaehler.FlaechenOhneBauteil, zaehler.FlaechenOhneBauteilM2));
    }

    /// <summary>
    /// Runs without a database. Lesen returns one wall, and Anlegen and Zuruecknehmen always
    /// succeed, so only the weg's own undo bookkeeping is under test.
    /// </summary>
    [Fact]
    public void Normal_zurueckgenommenes_Still_Anlegen_bietet_seine_Ruecknahme_nach_einem_neuen_Schritt_nicht_mehr_an()
    {
        var vorschlag = new Aehnlichkeitsvorschlag(7, "Vorbild", 100, Aehnlichkeitsstufe.Sicher, [], Annahmeart.Kopie, null, "");
        // The row is ranked Normal and carries a similarity proposal with level Sicher.
        var wand = new FlaecheOhneBauteilZeile("w1", "Raum", "EG", "", "30", "90", "180", "Aussenwand", "Aussenluft",
            new Bauteilvorbelegung(1, "Aussenwand", 30, 90, 180, "Aussenluft"), [], "s1", [0], Aehnlichkeit: vorschlag, Rang: Lueckenrang.Normal);
        var weg = new FehlendeBauteileWeg
        {
            Lesen = () => new FehlendeBauteileStand("", [], [wand], false),
            Anlegen = _ => new(true, ""),
            Zuruecknehmen = () => new(true, ""),
        };

        // A silent create followed by its undo.
        Assert.True(weg.StillAnlegen()!.Ok);
        Assert.True(weg.Ruecknahme().Ok);
        // The copy made with "with" differs only in Raumkennung, and creating it counts as a new
        // step.
        Assert.True(weg.FlaecheAnlegen(wand with { Raumkennung = "s2" }).Ok);

        // After the new step, the earlier silent create can no longer be undone, and the silent
        // counter goes back to 0.
        Assert.False(weg.KannStillZuruecknehmen);
        Assert.Equal(0, weg.StillAngelegt);
    }
}
