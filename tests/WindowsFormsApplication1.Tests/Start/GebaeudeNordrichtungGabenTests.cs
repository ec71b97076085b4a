/*
 * Tests the north direction and the project-file check during a gbXML import, driven through the
 * import way's Gaben. Gelesen writes the file into a fresh folder and reads it, so a second file
 * can be put beside it. Aufnehmen then saves catalog and zones and takes the building into project
 * 7. One test turns the wall through an entered north angle and follows it into the stored
 * surfaces. Another matches a second file by room name and rejects .sqproj. A third holds the
 * import until differing constructions are resolved by choosing a source.
 */
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Import;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Nordrichtung und Projektdatei des Gebäudeimports durch die Gaben der Gebäudeseite: der
/// eingegebene Nordwinkel dreht die Himmelsrichtung der gelesenen Wand bis in die gespeicherten
/// Flächen des aufgenommenen Gebäudes; eine zweite gbXML-Datei wird als Projektdatei abgeglichen,
/// eine .sqproj-Datei mit ihrem Format abgewiesen.
/// </summary>
[Collection("Datenbank")]
public class GebaeudeNordrichtungGabenTests
{
    // The wall ring (10,5,0) → (0,5,0) → (0,5,3) → (10,5,3) has the Newell normal (0,60,0): it faces plan north.
    private const string GBXML = """
        <gbXML xmlns="http://www.gbxml.org/schema" version="6.01" areaUnit="SquareMeters">
          <Campus id="c1"><Location><CADModelAzimuth>30</CADModelAzimuth></Location>
            <Building id="b1"><Name>Werkhalle</Name>
              <Space id="s1"><Name>Halle</Name><Area>50</Area><Volume>150</Volume></Space>
            </Building>
            <Surface id="w1" surfaceType="ExteriorWall"><Name>Nordwand</Name><AdjacentSpaceId spaceIdRef="s1"/>
              <PlanarGeometry><PolyLoop>
                <CartesianPoint><Coordinate>10</Coordinate><Coordinate>5</Coordinate><Coordinate>0</Coordinate></CartesianPoint>
                <CartesianPoint><Coordinate>0</Coordinate><Coordinate>5</Coordinate><Coordinate>0</Coordinate></CartesianPoint>
                <CartesianPoint><Coordinate>0</Coordinate><Coordinate>5</Coordinate><Coordinate>3</Coordinate></CartesianPoint>
                <CartesianPoint><Coordinate>10</Coordinate><Coordinate>5</Coordinate><Coordinate>3</Coordinate></CartesianPoint>
              </PolyLoop></PlanarGeometry></Surface>
          </Campus></gbXML>
        """;

    /// <summary>
    /// Empty mapping request with no choices set, passed to Zuordnen whenever only the resulting
    /// state matters.
    /// </summary>
    private static GebaeudeZuordnungsanfrage Anfrage() => new(0, null, new Dictionary<string, bool>(), new Dictionary<string, double?>(),
        new Dictionary<string, int?>(), null, null, false, null, null, null, false, null, null, null, null, null);

    /// <summary>
    /// Returns the folder too, so a project file can be written next to halle.xml.
    /// </summary>
    private static async Task<(GebaeudeImportweg Weg, string Ordner)> Gelesen(string gbxml)
    {
        string ordner = Directory.CreateTempSubdirectory("nordrichtung-").FullName;
        File.WriteAllText(Path.Combine(ordner, "halle.xml"), gbxml);
        var weg = ((Func<GebaeudeImportweg?>)new ProjektDatenquelle().GebaeudeSeiteGaben(7)[nameof(GebaeudeDialog.ImportGaben)])()!;
        await ((Func<string, IProgress<GebaeudeImportFortschritt>, CancellationToken, Task<GebaeudeLesestand>>)weg.Gaben![nameof(GebaeudeImportzustand.Lesen)])(
            Path.Combine(ordner, "halle.xml"), new Progress<GebaeudeImportFortschritt>(), CancellationToken.None);
        return (weg, ordner);
    }

    /// <summary>Legt das gelesene Gebäude wie der Katalogeditor an und nimmt es ins Projekt 7.</summary>
    private static GebaeudeProjektZeile Aufnehmen(GebaeudeImportweg weg)
    {
        // Project 7 has to exist before the catalog save and Aufnehmen that follow.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Nord')");
        var editor = weg.Vorbelegen(new GebaeudeImportErgebnis(0, null, "Werkhalle", new Dictionary<string, bool>(), [], false, new Dictionary<string, int?>(),
            null, null, false, null, null, null, false, null, null, null, null))!;
        var zonen = (GebaeudeZonenweg)editor[nameof(GebaeudeKatalogDialog.Zonen)];
        // Same order as in the import test: catalog save, then zone save, then Aufnehmen.
        Assert.True(((Func<GebaeudeKatalogDaten, bool, string, GebaeudeKatalogErgebnis>)editor[nameof(GebaeudeKatalogDialog.Speichern)])(
            (GebaeudeKatalogDaten)editor[nameof(GebaeudeKatalogDialog.Daten)], true, "").Erfolg);
        Assert.True(zonen.Speichern!(new ZonenstandDaten(zonen.Zonen, []), null, true, false, false, "Werkhalle").Ok);
        return weg.Aufnehmen()!;
    }

    [Fact]
    public async Task Eingegebener_Nordwinkel_dreht_die_Wand_bis_in_die_gespeicherten_Flaechen()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        var (weg, _) = await Gelesen(GBXML);
        // The delegate is called again after each change and returns the current north state each
        // time.
        var daten = (Func<GebaeudeNordrichtungDaten>)weg.Gaben![nameof(GebaeudeImportzustand.NordrichtungDaten)];
        // gbXML's model azimuth is only a suggestion: until it is confirmed the plan top counts as 0° (assumed).
        Assert.Equal((0d, 30d, "ANNAHME"), (daten().PlanoberseiteGrad, daten().DateiPlanoberseiteGrad, daten().Herkunft));

        // The entered −330° reads back as 30°: −330 + 360 = 30. The origin changes to EINGABE.
        await ((Func<double?, CancellationToken, Task<GebaeudeLesestand>>)weg.Gaben[nameof(GebaeudeImportzustand.NordrichtungSetzen)])(-330, CancellationToken.None);
        Assert.Equal((30d, "EINGABE"), (daten().PlanoberseiteGrad, daten().Herkunft));
        // The wall's normal faces plan north (0°); with the plan top at 30° the mapping message
        // reports it at 0 + 30 = 30°.
        Assert.EndsWith("Nordwand 30°", ((Func<GebaeudeZuordnungsanfrage, GebaeudeImportStand>)weg.Gaben[nameof(GebaeudeImportzustand.Zuordnen)])(Anfrage()).Meldungen.Single().Text);

        GebaeudeProjektZeile zeile = Aufnehmen(weg);

        // The stored import source holds format, file name and angle origin, and a hash text of 64
        // characters.
        Assert.Equal("GBXML|halle.xml|EINGABE|64", DataRepository.ExecuteScalar(
            $"SELECT \"Format\" || '|' || \"Dateiname\" || '|' || \"Nordwinkel_Herkunft\" || '|' || length(\"Hash\") FROM \"Tab_Importquelle\" WHERE \"ID_Gebaeude\" = {zeile.IdZ}"));
        // The stored wall keeps the turned azimuth of 30 and its area 10 m × 3 m = 30 m², and it
        // is tied to the zone Halle.
        Assert.Equal("w1|30.0|30.0|Halle", DataRepository.ExecuteScalar(
            "SELECT f.\"Bauteilkennung\" || '|' || f.\"AzimutGrad\" || '|' || f.\"FlaecheM2\" || '|' || z.\"Bezeichner\" FROM \"Tab_Bauteilflaeche\" f "
            + $"JOIN \"Tab_Zone\" z ON z.\"ID\" = f.\"ID_Zone\" WHERE f.\"ID_Gebaeude\" = {zeile.IdZ}"));
    }

    [Fact]
    public async Task Projektdatei_wird_abgeglichen_gibt_ihren_Nordwinkel_vor_und_sqproj_wird_abgewiesen()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        var (weg, ordner) = await Gelesen(GBXML);
        string projekt = Path.Combine(ordner, "projekt.gbxml");
        // The project file suggests 45° and renames space s1 to x9, so Halle can only be matched
        // by name. It also adds Lager, which the read file lacks. Only the Space attribute matches
        // the replaced id text, so the wall still refers to s1.
        File.WriteAllText(projekt, GBXML.Replace("<CADModelAzimuth>30", "<CADModelAzimuth>45").Replace("id=\"s1\"", "id=\"x9\"")
            .Replace("</Building>", "<Space id=\"s2\"><Name>Lager</Name></Space></Building>"));
        var lesen = (Func<string, int, CancellationToken, Task<GebaeudeProjektdateiDaten>>)weg.Gaben![nameof(GebaeudeImportzustand.ProjektdateiLesen)];
        var zuordnen = (Func<GebaeudeZuordnungsanfrage, GebaeudeImportStand>)weg.Gaben[nameof(GebaeudeImportzustand.Zuordnen)];

        // The room "Halle" has another id in the project file and is matched by its name; "Lager" has no counterpart.
        GebaeudeProjektdateiDaten sq = await lesen(projekt, 0, CancellationToken.None);
        // Read successfully: one room matched, none left unmatched and one without a counterpart,
        // namely Lager.
        Assert.Equal((true, 1, 0, 1, "Lager"), (sq.Gelesen, sq.Abgeglichen, sq.NichtAbgeglichen, sq.OhneGegenstueck, sq.RaeumeOhneTreffer.Single()));
        // The mapping state carries the very object returned by reading the project file.
        Assert.Same(sq, zuordnen(Anfrage()).Projektdatei);
        // The read project file's 45° replaces the 30° offered by the file.
        Assert.Equal(45d, ((Func<GebaeudeNordrichtungDaten>)weg.Gaben[nameof(GebaeudeImportzustand.NordrichtungDaten)])().DateiPlanoberseiteGrad);

        ((Action)weg.Gaben[nameof(GebaeudeImportzustand.ProjektdateiEntfernen)])();
        // After removal the mapping state no longer has a project file.
        Assert.Null(zuordnen(Anfrage()).Projektdatei);

        // A file with the .sqproj extension and a two-character body.
        File.WriteAllText(Path.Combine(ordner, "cad.sqproj"), "PK");
        GebaeudeProjektdateiDaten abgewiesen = await lesen(Path.Combine(ordner, "cad.sqproj"), 0, CancellationToken.None);
        Assert.False(abgewiesen.Gelesen);
        // The rejection's most severe message names the format at its end.
        Assert.EndsWith("(SQPROJ)", abgewiesen.Schwerste!.Text);
    }

    [Fact]
    public async Task Abweichende_Aufbauten_der_Projektdatei_sperren_bis_zur_Wahl_und_die_gewaehlten_stehen_an_der_Flaeche()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        // Gives the wall construction k1 with the given name and U-value, so two files can differ
        // only in the wall's construction.
        static string MitAufbau(string name, string u) => GBXML.Replace("surfaceType=\"ExteriorWall\"", "surfaceType=\"ExteriorWall\" constructionIdRef=\"k1\"")
            .Replace("</Campus>", $"</Campus><Construction id=\"k1\"><U-value unit=\"WPerSquareMeterK\">{u}</U-value><Name>{name}</Name></Construction>");
        // The read file has the wall at U 1.2 and the project file at U 0.24 with another name.
        var (weg, ordner) = await Gelesen(MitAufbau("AW alt", "1.2"));
        File.WriteAllText(Path.Combine(ordner, "projekt.xml"), MitAufbau("AW gedämmt", "0.24"));
        GebaeudeProjektdateiDaten sq = await ((Func<string, int, CancellationToken, Task<GebaeudeProjektdateiDaten>>)weg.Gaben![nameof(GebaeudeImportzustand.ProjektdateiLesen)])(
            Path.Combine(ordner, "projekt.xml"), 0, CancellationToken.None);
        GebaeudeStandpruefungDaten p = sq.Standpruefung!;
        // The single wall covers all wall area, so the check fires at 100%. The construction
        // source stays open until one is chosen.
        Assert.Equal((true, 100d, true), (p.Angeschlagen, p.AnteilProzent, sq.AufbauquelleOffen));
        // One kind, ExteriorWall, with one differing surface. With a single value per file each
        // median is that value: 1.2 and 0.24.
        Assert.Equal(("ExteriorWall", 1, 1.2, 0.24), (p.Arten.Single().Art, p.Arten.Single().Abweichend, p.Arten.Single().MedianUDatei, p.Arten.Single().MedianUProjektdatei));
        // The example names the wall, its 30 m² and both construction names.
        Assert.Equal(("Nordwand", 30d, "AW alt", "AW gedämmt"), (p.Beispiele.Single().Bauteil, p.Beispiele.Single().FlaecheM2, p.Beispiele.Single().AufbauDatei, p.Beispiele.Single().AufbauProjektdatei));

        // Choosing the project file settles the open choice, and the returned state no longer
        // reports it as open.
        GebaeudeProjektdateiDaten gewaehlt = ((Func<string, GebaeudeProjektdateiDaten>)weg.Gaben[nameof(GebaeudeImportzustand.AufbauquelleWaehlen)])(Aufbauquellenwahl.PROJEKTDATEI);
        Assert.Equal((Aufbauquellenwahl.PROJEKTDATEI, false), (gewaehlt.Aufbauquelle, gewaehlt.AufbauquelleOffen));
        GebaeudeProjektZeile zeile = Aufnehmen(weg);
        // The saved surface carries the project file's construction name, as chosen above.
        Assert.Equal("AW gedämmt", DataRepository.ExecuteScalar($"SELECT \"Typname\" FROM \"Tab_Bauteilflaeche\" WHERE \"ID_Gebaeude\" = {zeile.IdZ}"));
    }
}
