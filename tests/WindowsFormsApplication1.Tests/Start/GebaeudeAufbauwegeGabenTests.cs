/*
 * Exercises the routes for assemblies and building components of an imported building through the
 * building page's gaben. Haus builds the shared fixture: it reads a two-zone gbXML file, stores
 * the building as the catalogue editor would, saves its zones and takes it into project 7. Most
 * tests then call AlleAnlegen so every surface has a component before assemblies are assigned.
 * Katalogaufbau inserts single-layer catalogue assemblies whose thickness yields a chosen U-value.
 * The tests cover the model check, re-reading the file, quick assignment with undo, the envelope's
 * ranked catalogue, the component editor, the room view and the ground-contact calculation.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Import;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Wege der Aufbauten und Bauteile eines eingeführten Gebäudes durch die Gaben der Gebäudeseite:
/// ein Haus mit zwei Zonen (Bodenplatte, Wand mit Fenster, eine zweite Wand) aus einer gbXML-Datei,
/// die Modellprüfung mit Nordrichtung, fehlenden Bauteilen und Schnellzuordnung, das Neulesen mit
/// Zuordnen eines Katalogaufbaus, die Hülle mit Katalogaufbauten, der Bauteileditor und die
/// Erdreich-Auskunft.
/// </summary>
[Collection("Datenbank")]
public class GebaeudeAufbauwegeGabenTests
{
    /// <summary>
    /// Stub file service whose async prompts all return the given path. The synchronous
    /// DateiOeffnen returns null, so only callers of the async methods get the path.
    /// </summary>
    private sealed class Dateiwahl(string pfad) : IDateidienst
    {
        public string DateiOeffnen(string titel, string filter, string startordner) => null!;
        public Task<string> Oeffnen(string titel, string filter) => Task.FromResult(pfad);
        public Task<string> Speichern(string titel, string filter, string vorschlag) => Task.FromResult(pfad);
        public Task<string> OrdnerWaehlen(string titel) => Task.FromResult(pfad);
    }

    /// <summary>
    /// Builds a gbXML PlanarGeometry polyloop from the given points, kept in the order passed.
    /// </summary>
    private static string Ring(params (double X, double Y, double Z)[] p) => "<PlanarGeometry><PolyLoop>" + string.Concat(p.Select(q =>
        $"<CartesianPoint><Coordinate>{q.X}</Coordinate><Coordinate>{q.Y}</Coordinate><Coordinate>{q.Z}</Coordinate></CartesianPoint>")) + "</PolyLoop></PlanarGeometry>";

    // Ohne CADModelAzimuth gilt die Nordrichtung als angenommen.
    private static readonly string GBXML = $"""
        <gbXML xmlns="http://www.gbxml.org/schema" version="6.01" areaUnit="SquareMeters">
          <Campus id="c1"><Building id="b1"><Name>Haus</Name>
              <Space id="s1" zoneIdRef="z1"><Name>Wohnen</Name><Area>50</Area><Volume>150</Volume></Space>
              <Space id="s2" zoneIdRef="z2"><Name>Buero</Name><Area>30</Area><Volume>90</Volume></Space></Building>
            <Surface id="f1" surfaceType="SlabOnGrade" constructionIdRef="cb"><Name>Bodenplatte</Name><AdjacentSpaceId spaceIdRef="s1"/>
              {Ring((0, 0, 0), (0, 5, 0), (10, 5, 0), (10, 0, 0))}</Surface>
            <Surface id="w1" surfaceType="ExteriorWall" constructionIdRef="cw"><Name>Suedwand</Name><AdjacentSpaceId spaceIdRef="s1"/>
              {Ring((0, 0, 0), (10, 0, 0), (10, 0, 3), (0, 0, 3))}
              <Opening id="o1" openingType="FixedWindow" constructionIdRef="cf"><Name>Fenster</Name>{Ring((4, 0, 1), (6, 0, 1), (6, 0, 2.5), (4, 0, 2.5))}</Opening></Surface>
            <Surface id="w2" surfaceType="ExteriorWall" constructionIdRef="cw"><Name>Nordwand</Name><AdjacentSpaceId spaceIdRef="s2"/>
              {Ring((10, 8, 0), (0, 8, 0), (0, 8, 3), (10, 8, 3))}</Surface>
          </Campus>
          <Zone id="z1"><Name>Wohnen</Name></Zone><Zone id="z2"><Name>Buero</Name></Zone>
          <Construction id="cw"><Name>AW</Name><U-value>0.28</U-value></Construction>
          <Construction id="cf"><Name>FE</Name><U-value>1.1</U-value></Construction>
          <Construction id="cb"><Name>BP</Name><U-value>0.35</U-value></Construction>
        </gbXML>
        """;

    /// <summary>Liest die Datei, legt das Gebäude wie der Katalogeditor an und nimmt es ins Projekt 7.</summary>
    private static async Task<(GebaeudeProjektZeile Zeile, string Pfad)> Haus()
    {
        // Migrates the test database before the import reads or writes any table.
        TestDatenbank.Migrieren();
        string pfad = Path.Combine(Directory.CreateTempSubdirectory("aufbauwege-").FullName, "haus.xml");
        File.WriteAllText(pfad, GBXML);
        // The import route comes from the page gaben of project 7. Lesen is awaited first so the
        // later Vorbelegen call works on the file that was read.
        var weg = ((Func<GebaeudeImportweg?>)new ProjektDatenquelle().GebaeudeSeiteGaben(7)[nameof(GebaeudeDialog.ImportGaben)])()!;
        await ((Func<string, IProgress<GebaeudeImportFortschritt>, CancellationToken, Task<GebaeudeLesestand>>)weg.Gaben![nameof(GebaeudeImportzustand.Lesen)])(
            pfad, new Progress<GebaeudeImportFortschritt>(), CancellationToken.None);
        // The project row must exist before Aufnehmen takes the building into project 7.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Neu')");
        // Prefills the catalogue editor from an import result that carries only the name "Haus",
        // with every other argument empty, false or null.
        var editor = weg.Vorbelegen(new GebaeudeImportErgebnis(0, null, "Haus", new Dictionary<string, bool>(), [], false, new Dictionary<string, int?>(),
            null, null, false, null, null, null, false, null, null, null, null))!;
        var zonen = (GebaeudeZonenweg)editor[nameof(GebaeudeKatalogDialog.Zonen)];
        // Saves the catalogue data exactly as the editor shows it, and the fixture requires that
        // to succeed.
        Assert.True(((Func<GebaeudeKatalogDaten, bool, string, GebaeudeKatalogErgebnis>)editor[nameof(GebaeudeKatalogDialog.Speichern)])(
            (GebaeudeKatalogDaten)editor[nameof(GebaeudeKatalogDialog.Daten)], true, "").Erfolg);
        // Saves the imported zones unchanged, with an empty second list, under the building name.
        Assert.True(zonen.Speichern!(new ZonenstandDaten(zonen.Zonen, []), null, true, false, false, "Haus").Ok);
        // Aufnehmen returns the project row of the building, which the tests hand to the other
        // gaben.
        return (weg.Aufnehmen()!, pfad);
    }

    /// <summary>Legt die Bauteile aller Flächen ohne Bauteil an, wie der Weg der fehlenden Bauteile es tut.</summary>
    private static void AlleAnlegen(int idGebaeude)
    {
        // Reads the surfaces that have no component and creates each one with its own prefilled
        // values, as if the user accepted every default.
        FehlendeBauteileWeg weg = ProjektDatenquelle.FehlendeBauteile(idGebaeude)!;
        Assert.True(weg.Anlegen(weg.Lesen()!.Flaechen.Select(f => f.Vorbelegung).ToList()).Ok);
    }

    /// <summary>
    /// Fetches a fresh model-check route for the building row from the page gaben of project 7 on
    /// every call.
    /// </summary>
    private static ModellpruefungWeg Pruefung(GebaeudeProjektZeile zeile) =>
        ((Func<GebaeudeProjektZeile, ModellpruefungWeg?>)new ProjektDatenquelle().GebaeudeSeiteGaben(7)[nameof(GebaeudeDialog.ModellpruefungGaben)])(zeile)!;

    /// <summary>
    /// Replaces the global file service with a stub returning pfad while DateiNeuLesen runs, and
    /// restores the previous service even if the call throws.
    /// </summary>
    private static async Task<GebaeudeNeulesestand> Neulesen(GebaeudeProjektZeile zeile, string pfad)
    {
        IDateidienst vorher = Dienste.Datei;
        try
        {
            Dienste.Datei = new Dateiwahl(pfad);
            return (await ((Func<GebaeudeProjektZeile, Task<GebaeudeNeulesestand?>>)new ProjektDatenquelle().GebaeudeSeiteGaben(7)[nameof(GebaeudeDialog.DateiNeuLesen)])(zeile))!;
        }
        finally { Dienste.Datei = vorher; }
    }

    /// <summary>
    /// Runs a scalar query whose positional "?" parameters take the values in the given order, then
    /// converts the result to int.
    /// </summary>
    private static int Zahl(string sql, params object[] werte) =>
        Convert.ToInt32(DataRepository.ExecuteScalar(sql, werte.Select(w => new DbParam("?", w)).ToArray()));

    /// <summary>Ein Katalogaufbau mit einer Schicht (λ = 0,5), deren Dicke ihm an der Wand den U-Wert <paramref name="u"/> gibt.</summary>
    private static void Katalogaufbau(int id, string name, string art, double u)
    {
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Bauteilaufbau_STAMM\" (\"ID\", \"Bezeichner\", \"Bauteilart\", \"ReadOnly\") VALUES (?, ?, ?, 0)",
            new DbParam("?", id), new DbParam("?", name), new DbParam("?", art));
        // Thickness d = 0.5·(1/u − 0.17), so that 1/(0.17 + d/0.5) equals u. For u = 0.30:
        // 0.5·(3.333 − 0.17) ≈ 1.582 m.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Bauteilschicht_STAMM\" (\"ID_Aufbau\", \"Reihenfolge\", \"Dicke\", \"Lambda\", \"Rho\", \"cp\") VALUES (?, 1, ?, 0.5, 1200, 1000)",
            new DbParam("?", id), new DbParam("?", 0.5 * (1 / u - 0.17)));
    }

    [Fact]
    public async Task Fehlende_Bauteile_werden_im_Neulesen_und_in_der_Pruefung_angelegt_und_die_Ansicht_zeigt_sie()
    {
        using var db = new TestDatenbank();
        var (zeile, pfad) = await Haus();
        // Directly after the import, the model check offers a missing-components route.
        Assert.NotNull(Pruefung(zeile).FehlendeBauteile!());

        GebaeudeNeulesestand stand = await Neulesen(zeile, pfad);
        // The re-read view shows the north wall w2 without a component before anything is created.
        Assert.Null(stand.Ansicht!.Steckbriefe["w2"].IdBauteil);
        FehlendeBauteileWeg weg = stand.FehlendeBauteile!();
        FlaecheOhneBauteilZeile nordwand = weg.Lesen()!.Flaechen.Single(f => f.Vorbelegung.Quellkennung == "w2");
        // Creates only w2's component; the other surfaces stay without one.
        Assert.True(weg.Anlegen([nordwand.Vorbelegung]).Ok);

        // AnsichtNeuLesen rebuilds the view, so the new component appears with stage C and the
        // same id stored on w2's surface row.
        GebaeudeAnsichtDaten neu = stand.AnsichtNeuLesen!()!;
        int id = Zahl("SELECT \"ID_Bauteil\" FROM \"Tab_Bauteilflaeche\" WHERE \"Bauteilkennung\" = ?", "w2");
        Assert.Equal((id, Aufbaustufe.C), (neu.Steckbriefe["w2"].IdBauteil, neu.Steckbriefe["w2"].Stufe));
        Assert.Equal(id, neu.BauteilIds["w2"]);
    }

    [Fact]
    public async Task Ein_Katalogaufbau_wird_im_Neulesen_zugeordnet_und_die_Ansicht_traegt_ihn()
    {
        using var db = new TestDatenbank();
        var (zeile, pfad) = await Haus();
        // Components must exist first so the catalogue assembly has a component of w2 to be
        // assigned to.
        AlleAnlegen(zeile.IdZ);
        Katalogaufbau(501, "Ziegel 36,5", "AUSSENWAND", 0.30);
        Katalogaufbau(502, "Holzbalkendach", "DACH", 0.20);

        GebaeudeNeulesestand stand = await Neulesen(zeile, pfad);
        Assert.Contains(stand.Ansicht!.Aufbaukatalog, a => a.Id == 501 && a.Art == "AUSSENWAND");
        // Only the exterior-wall assembly 501 is proposed for w2; 502 is of the kind DACH.
        Assert.Equal([501], stand.Ansicht.Steckbriefe["w2"].Vorschlaege);
        // AufbauZuordnen takes a list of component ids and the id of the catalogue assembly.
        var (ok, _) = stand.AufbauZuordnen!([stand.Ansicht.BauteilIds["w2"]], 501);
        Assert.True(ok);

        BauteilsteckbriefDaten w2 = stand.AnsichtNeuLesen!()!.Steckbriefe["w2"];
        Assert.Equal((Aufbaustufe.B, "Ziegel 36,5"), (w2.Stufe, w2.Aufbau));
        // After assignment w2 is at stage B, and its assembly key names a row in Tab_Bauteilaufbau
        // that belongs to project 7.
        Assert.Equal(1, Zahl("SELECT COUNT(*) FROM \"Tab_Bauteilaufbau\" WHERE \"ID_Projekt\" = 7 AND \"ID\" = ?", int.Parse(w2.AufbauSchluessel)));
    }

    [Fact]
    public async Task Die_bestaetigte_Nordrichtung_nimmt_den_Befund_und_traegt_die_Eingabe()
    {
        using var db = new TestDatenbank();
        var (zeile, _) = await Haus();
        ModellpruefungWeg weg = Pruefung(zeile);
        // Local helper that is true when any finding in any group has the code
        // NORDRICHTUNG_ANGENOMMEN.
        static bool Angenommen(ModellpruefungStand s) => s.Gruppen.SelectMany(g => g.Befunde).Any(b => b.Code == "NORDRICHTUNG_ANGENOMMEN");
        // The file has no CADModelAzimuth, so the freshly imported building is flagged with an
        // assumed north direction.
        Assert.True(Angenommen(weg.Pruefen()));

        ModellpruefungAusgang a = weg.NordrichtungBestaetigen!();
        Assert.True(a.Ok);
        Assert.False(Angenommen(a.Stand));
        // Confirming stores EINGABE as the origin of the north angle in the building's
        // import-source row.
        Assert.Equal("EINGABE", Convert.ToString(DataRepository.ExecuteScalar(
            "SELECT \"Nordwinkel_Herkunft\" FROM \"Tab_Importquelle\" WHERE \"ID_Gebaeude\" = ?", new DbParam("?", zeile.IdZ))));
    }

    /// <summary>Zählt die Außenwände mit Aufbau.</summary>
    private const string MIT_AUFBAU = "SELECT COUNT(*) FROM \"Tab_Bauteil\" WHERE \"Bauteilart\" = 'AUSSENWAND' AND \"ID_Aufbau\" IS NOT NULL";

    [Fact]
    public async Task Die_Schnellzuordnung_schlaegt_vor_uebernimmt_und_nimmt_zurueck()
    {
        using var db = new TestDatenbank();
        var (zeile, _) = await Haus();
        // Die Bauteile haben U-Werte aus der Datei, aber keinen Aufbau.
        AlleAnlegen(zeile.IdZ);
        Katalogaufbau(501, "Ziegel 36,5", "AUSSENWAND", 0.30);
        // The quick-assignment route is taken from the model check of the building row.
        AufbauSchnellzuordnungWeg weg = Pruefung(zeile).Schnellzuordnung!();

        // Süd- und Nordwand bilden je eine Gruppe; beiden schlägt sie den Ziegel vor (U = 0,30 am Ziel 0,28).
        var waende = weg.Lesen!(Aufbaugruppierungsart.ArtNameTypgruppe)!.Gruppen.Where(g => g.Art == "AUSSENWAND").ToList();
        Assert.Equal(2, waende.Count);
        // VorschlagU is rounded to two places because the computed layer thickness reproduces 0.30
        // only up to floating-point error.
        Assert.All(waende, g => Assert.Equal((true, 0.30), (g.HatVorschlag, Math.Round(g.VorschlagU!.Value, 2))));
        // Ohne eigene Wahl gilt der Vorschlag der Gruppe.
        AufbauSchnellAusgang a = weg.Uebernehmen(Aufbaugruppierungsart.ArtNameTypgruppe,
            waende.Select(g => new AufbauSchnellwahlDaten(g.Schluessel, Aufbaugeltungsweite.Gruppe, null)).ToList());
        // Joins Meldung with all hints so a failed assert shows every reason.
        Assert.True(a.Ok, a.Meldung + " " + string.Join(" ", a.Hinweise));
        Assert.Equal(2, Zahl(MIT_AUFBAU));
        // After a takeover, undo must be offered.
        Assert.True(weg.KannZuruecknehmen());

        Assert.True(weg.Zuruecknehmen(Aufbaugruppierungsart.ArtNameTypgruppe).Ok);
        // Undo removes the assemblies of both walls again, as counted by MIT_AUFBAU.
        Assert.Equal(0, Zahl(MIT_AUFBAU));
    }

    [Fact]
    public async Task Nach_einer_Teiluebernahme_nimmt_das_Zuruecknehmen_auch_sie_mit_der_Uebernahme_der_Gruppe_zurueck()
    {
        using var db = new TestDatenbank();
        var (zeile, _) = await Haus();
        // Die Wände haben U-Werte aus der Datei, aber keinen Aufbau; die Prüfung schlägt beiden den Ziegel vor.
        AlleAnlegen(zeile.IdZ);
        Katalogaufbau(501, "Ziegel 36,5", "AUSSENWAND", 0.30);
        ModellpruefungWeg weg = Pruefung(zeile);
        // The south wall's component id, used to take over that wall alone.
        int sued = Zahl("SELECT \"ID_Bauteil\" FROM \"Tab_Bauteilflaeche\" WHERE \"Bauteilkennung\" = ?", "w1");

        // Erst die Südwand allein, dann die Gruppe.
        Assert.True(weg.UebernehmenAuswahl(new ModellpruefungAuswahl(Pruefgruppe.AufbautenStoffwerte, [sued], [])).Ok);
        Assert.Equal(1, Zahl(MIT_AUFBAU));
        // Taking over the whole group adds the north wall; the south wall already counts.
        Assert.True(weg.Uebernehmen(Pruefgruppe.AufbautenStoffwerte).Ok);
        Assert.Equal(2, Zahl(MIT_AUFBAU));

        // One undo of the group reverts both the single-wall takeover and the group takeover.
        Assert.True(weg.Zuruecknehmen(Pruefgruppe.AufbautenStoffwerte).Ok);
        Assert.Equal(0, Zahl(MIT_AUFBAU));
    }

    [Fact]
    public void Die_Schnellzuordnung_ohne_Lesegabe_liest_nichts_und_uebernimmt_trotzdem()
    {
        // Records every value the write-back callback sets, keyed by surface id.
        var gesetzt = new Dictionary<string, int?>();
        // Builds the route from import data that has no read gabe. The fixed map assigns 501 to
        // w1, and the last callback copies each pair into gesetzt.
        AufbauSchnellzuordnungWeg weg = AufbauSchnellzuordnungWeg.Import(
            () => new AufbauSchnellImportDaten(null, (_, _) => "",
                (_, _) => new Dictionary<string, int> { ["w1"] = 501 }, (_, _, _) => [], 0),
            _ => null, z => { foreach (var (k, v) in z) gesetzt[k] = v; });

        // Die Importdaten dürfen die Lesegabe auslassen; dann gibt es keinen Stand, aber keinen Absturz.
        Assert.Null(weg.Lesen!(Aufbaugruppierungsart.ArtNameTypgruppe));
        // Takes over with no explicit choices, so only the assignments from the import data's map
        // are written.
        AufbauSchnellAusgang a = weg.Uebernehmen(Aufbaugruppierungsart.ArtNameTypgruppe, []);
        Assert.True(a.Ok, a.Meldung);
        // Without a read gabe there is no state to return after the takeover.
        Assert.Null(a.Stand);
        Assert.Equal(501, gesetzt["w1"]);
    }

    [Fact]
    public async Task Die_Huelle_bietet_Katalogaufbauten_gereiht_und_uebernimmt_einen_ins_Projekt()
    {
        using var db = new TestDatenbank();
        var (zeile, _) = await Haus();
        // Three catalogue assemblies of two kinds: walls with U 0.20 and 0.45, and a floor slab
        // with U 0.30.
        Katalogaufbau(501, "Holzständerwand", "AUSSENWAND", 0.20);
        Katalogaufbau(502, "Ziegel Nordwand", "AUSSENWAND", 0.45);
        Katalogaufbau(503, "Bodenplatte gedämmt", "BODENPLATTE", 0.30);
        AlleAnlegen(zeile.IdZ);

        GebaeudeZonenweg zonen = ProjektDatenquelle.GebaeudeZonenweg(zeile.IdZ);
        // The envelope lists all three catalogue assemblies whatever their kind. Order makes the
        // check independent of listing order.
        Assert.Equal([501, 502, 503], zonen.Katalogaufbauten.Select(a => a.Id).Order());
        // The ranking key "z:i" addresses a component by zone index and by its position within
        // that zone's components.
        int z = zonen.Zonen.ToList().FindIndex(x => x.Bauteile.Any(b => b.Bezeichner == "Nordwand"));
        int i = zonen.Zonen[z].Bauteile.FindIndex(b => b.Bezeichner == "Nordwand");
        // Die Nordwand nennt „Nordwand“: der Ziegel mit dem Namensteil steht vorn, die Bodenplatte fehlt.
        Assert.Equal([502, 501], zonen.Aufbaurang!(zonen.Zonen, $"{z}:{i}"));

        // Taking over 502 yields a project assembly: the result is marked as not from the
        // catalogue and names a row of project 7.
        AufbauUebernahmeErgebnis e = zonen.AufbauUebernehmen!(502);
        Assert.True(e.Ok);
        Assert.Equal(("Ziegel Nordwand", false), (e.Wahl.Text, e.Wahl.Katalog));
        Assert.Equal(1, Zahl("SELECT COUNT(*) FROM \"Tab_Bauteilaufbau\" WHERE \"ID_Projekt\" = 7 AND \"ID\" = ?", e.Wahl.Id));
        Assert.Contains(ProjektDatenquelle.GebaeudeZonenweg(zeile.IdZ).Projektaufbauten, a => a.Id == e.Wahl.Id);
    }

    [Fact]
    public async Task Der_Bauteileditor_schreibt_g_Wert_Rahmenanteil_und_die_Raumart()
    {
        using var db = new TestDatenbank();
        var (zeile, _) = await Haus();
        AlleAnlegen(zeile.IdZ);
        // Exactly one FENSTER component is expected, the one created for opening o1.
        int fenster = Zahl("SELECT \"ID\" FROM \"Tab_Bauteil\" WHERE \"Bauteilart\" = 'FENSTER'");
        int wand = Zahl("SELECT \"ID_Bauteil\" FROM \"Tab_Bauteilflaeche\" WHERE \"Bauteilkennung\" = 'w2'");
        var wirt = ProjektDatenquelle.BauteileditorWirt();

        var fe = wirt.Bauteil!(fenster);
        var mitFenster = (Func<double, double?, double?, string, double?, double?, SonnenschutzSatz, FensterSatz, BauteileditorErgebnisDaten>)fe[nameof(BauteilEditor.BauteilfelderMitFenster)];
        // Writes the window fields with FensterSatz carrying g-value 0.5 and frame fraction 0.25,
        // and no shading set.
        Assert.True(mitFenster(3.0, 90, 180, "AUSSENLUFT", 1.1, null, null!, new FensterSatz(0.5, 0.25)).Ok);
        // A fresh editor for the same id reads back what was written, so the values come from the
        // database.
        BauteilkopfDaten kopf = ((Func<BauteileditorDaten?>)wirt.Bauteil!(fenster)[nameof(BauteilEditor.Lies)])()!.Bauteil;
        Assert.Equal((0.5, 0.25), (kopf.GWert, kopf.Rahmenanteil));

        var wa = wirt.Bauteil!(wand);
        ((Action<string, bool?, bool>)wa[nameof(BauteilEditor.RaumartVormerken)])("KELLER", true, false);
        Assert.True(((Func<double, double?, double?, string, double?, double?, SonnenschutzSatz, BauteileditorErgebnisDaten>)wa[nameof(BauteilEditor.Bauteilfelder)])(
            30.0, 90, 0, "UNBEHEIZT", 0.28, 0.6, null!).Ok);
        kopf = ((Func<BauteileditorDaten?>)wirt.Bauteil!(wand)[nameof(BauteilEditor.Lies)])()!.Bauteil;
        Assert.Equal(("KELLER", (bool?)true), (kopf.UnbeheiztArt, kopf.KellerPerimeterdaemmung));
    }

    [Fact]
    public async Task Die_Ansicht_zeigt_die_Raeume_mit_Namen_und_Flaeche_und_ein_umgehaengter_Raum_nimmt_seine_Bauteile_mit()
    {
        using var db = new TestDatenbank();
        var (zeile, _) = await Haus();
        AlleAnlegen(zeile.IdZ);
        GebaeudeZonenweg zonen = ProjektDatenquelle.GebaeudeZonenweg(zeile.IdZ);
        // Zone ids looked up by name, because the database assigns them.
        int wohnen = zonen.Zonen.Single(z => z.Bezeichner == "Wohnen").Id, buero = zonen.Zonen.Single(z => z.Bezeichner == "Buero").Id;
        GebaeudeAnsichtweg ansicht = zonen.Ansicht!;

        // Das Büro hat keinen Boden: Name und Fläche nennt die Datei (Wohnen 50, Buero 30 m²).
        GebaeudeAnsichtRaum s2 = ansicht.Bilden!(zonen.Zonen, new Dictionary<string, int>()).Raum("s2")!;
        // s2 has no floor surface, so its name and area must come from the file's Space element.
        Assert.Equal(("Buero", 30.0), (s2.Name, s2.FlaecheM2!.Value));
        var summen = ansicht.Raumsummen!(new Dictionary<string, int>());
        Assert.Equal((50.0, 30.0), (summen[wohnen].FlaecheM2, summen[buero].FlaecheM2));

        // Das Büro nach Wohnen: 50 + 30 = 80 m², das Büro ohne Raum; die Nordwand geht mit.
        Assert.Equal("", ansicht.Schreiben!(new Dictionary<string, int> { ["s2"] = wohnen }));
        summen = ansicht.Raumsummen(new Dictionary<string, int>());
        Assert.Equal(80.0, summen[wohnen].FlaecheM2);
        // Büro is left without rooms, so the sums have no entry for it.
        Assert.False(summen.ContainsKey(buero));
        // The north wall belongs to s2, so its component moved with the room to Wohnen.
        Assert.Equal(wohnen, Zahl("SELECT b.\"ID_Zone\" FROM \"Tab_Bauteil\" b JOIN \"Tab_Bauteilflaeche\" f ON f.\"ID_Bauteil\" = b.\"ID\" WHERE f.\"Bauteilkennung\" = 'w2'"));
    }

    [Fact]
    public void Die_Erdreich_Auskunft_rechnet_B_Strich_und_U_g_der_Grundflaeche()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Neu')");
        // Catalogue gaben for an empty key, giving access to the ground-contact calculation
        // without a stored building.
        var katalog = ((Func<string, IReadOnlyDictionary<string, object>?>)new ProjektDatenquelle().GebaeudeSeiteGaben(7)[nameof(GebaeudeDialog.KatalogGaben)])("")!;
        var auskunft = (Func<GebaeudeKatalogDaten, ErdreichAuskunftDaten?>)katalog[nameof(GebaeudeKatalogDialog.ErdreichAuskunft)];

        // 100 m², U = 0,4: P = 4·√100 = 40 m, B' = 100/20 = 5 m; R_f = 2,5 − 0,21 = 2,29,
        // d_t = 0,3 + 2·(0,17 + 2,29 + 0,04) = 5,3 m ≥ B': U_g = 2/(0,457·5 + 5,3) = 0,2637 W/(m²K).
        ErdreichAuskunftDaten d = auskunft(new GebaeudeKatalogDaten { Grundflaeche = 100, UWertGrundflaeche = 0.4 })!;
        // B' = A/(P/2) with P = 4·√A for the square floor assumed here: 100/(40/2) = 5.
        Assert.Equal(5.0, d.BStrichM!.Value, 9);
        Assert.Equal(2.0 / (0.457 * 5 + 5.3), d.UgWM2K, 9);
        // 400 m², U = 2: B' = 400/40 = 10 m; R_f = 0,29, d_t = 0,3 + 2·0,5 = 1,3 m < B':
        // U_g = 4/(10π + 1,3)·ln(10π/1,3 + 1) = 0,4010 W/(m²K).
        d = auskunft(new GebaeudeKatalogDaten { Grundflaeche = 400, UWertGrundflaeche = 2 })!;
        // With d_t = 1.3 m below B' = 10 m, the logarithmic case is expected.
        Assert.Equal(4 / (10 * Math.PI + 1.3) * Math.Log(10 * Math.PI / 1.3 + 1), d.UgWM2K, 9);
        // Without a U-value for the floor area there is no result.
        Assert.Null(auskunft(new GebaeudeKatalogDaten { Grundflaeche = 100 }));
    }
}
