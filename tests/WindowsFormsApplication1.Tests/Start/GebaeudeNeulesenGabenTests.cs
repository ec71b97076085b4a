/*
 * Tests reading an already imported gbXML building again through the building page's Gaben, a
 * dictionary of delegates keyed by dialog member names and cast back to their delegate types.
 * Aufgenommen writes the file, reads it through the import way, saves the catalog and zones and
 * takes the building into project 7. The tests then swap the shared file service for a stub that
 * hands back that path, so DateiNeuLesen reads it without a dialog. The first test compares an
 * unchanged and an edited file with the project copy and checks the view. The second writes the
 * room ground plans back into the database.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Import;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Das Neulesen eines eingeführten Gebäudes durch die Gaben der Gebäudeseite: die Quelle steht aus
/// <c>Tab_Importquelle</c>; die unveränderte Datei passt, die geänderte nennt neue Räume und andere
/// Flächen; die Ansicht trägt den Bodenumriss, an seiner Kante die Wand und deren Steckbrief aus der
/// gespeicherten Bauteilfläche mit ihrem Bauteil.
/// </summary>
[Collection("Datenbank")]
public class GebaeudeNeulesenGabenTests
{
    /// <summary>
    /// File-service stub whose asynchronous pickers all return the fixed path, so open, save and
    /// folder choices need no user.
    /// </summary>
    private sealed class Dateiwahl(string pfad) : IDateidienst
    {
        /// <summary>
        /// The synchronous picker returns null, so only the asynchronous ones return the path.
        /// </summary>
        public string DateiOeffnen(string titel, string filter, string startordner) => null!;
        public Task<string> Oeffnen(string titel, string filter) => Task.FromResult(pfad);
        public Task<string> Speichern(string titel, string filter, string vorschlag) => Task.FromResult(pfad);
        public Task<string> OrdnerWaehlen(string titel) => Task.FromResult(pfad);
    }

    /// <summary>
    /// Coordinates here are whole numbers, so the interpolated text has no decimal separator and
    /// does not depend on the current culture.
    /// </summary>
    private static string Punkt(double x, double y, double z) =>
        $"<CartesianPoint><Coordinate>{x}</Coordinate><Coordinate>{y}</Coordinate><Coordinate>{z}</Coordinate></CartesianPoint>";

    /// <summary>
    /// Building with one space of 50 m² and 150 m³. It has a 10 m × 5 m floor at z = 0 and a 3 m
    /// high exterior wall on the edge y = 5, both bound to s1.
    /// </summary>
    private static readonly string GBXML = $"""
        <gbXML xmlns="http://www.gbxml.org/schema" version="6.01" areaUnit="SquareMeters">
          <Campus id="c1">
            <Building id="b1"><Name>Werkhalle</Name>
              <Space id="s1"><Name>Halle</Name><Area>50</Area><Volume>150</Volume></Space>
            </Building>
            <Surface id="f1" surfaceType="SlabOnGrade"><Name>Boden</Name><AdjacentSpaceId spaceIdRef="s1"/>
              <PlanarGeometry><PolyLoop>{Punkt(0, 0, 0)}{Punkt(0, 5, 0)}{Punkt(10, 5, 0)}{Punkt(10, 0, 0)}</PolyLoop></PlanarGeometry></Surface>
            <Surface id="w1" surfaceType="ExteriorWall"><Name>Nordwand</Name><AdjacentSpaceId spaceIdRef="s1"/>
              <PlanarGeometry><PolyLoop>{Punkt(10, 5, 0)}{Punkt(0, 5, 0)}{Punkt(0, 5, 3)}{Punkt(10, 5, 3)}</PolyLoop></PlanarGeometry></Surface>
          </Campus></gbXML>
        """;

    /// <summary>Führt die Datei <see cref="GBXML"/> über die Importmaske ein und nimmt sie ins Projekt 7 auf.</summary>
    private static async Task<(string Pfad, GebaeudeProjektZeile Zeile)> Aufgenommen()
    {
        // A fresh temporary folder per call keeps the file name halle.xml, which the first test
        // expects as the stored file name.
        string pfad = Path.Combine(Directory.CreateTempSubdirectory("neulesen-").FullName, "halle.xml");
        File.WriteAllText(pfad, GBXML);
        var seite = new ProjektDatenquelle().GebaeudeSeiteGaben(7);
        // The import way comes from the page's Gaben, and its own Gaben hold Lesen. Reading must
        // finish before Vorbelegen can build the editor from it.
        var weg = ((Func<GebaeudeImportweg?>)seite[nameof(GebaeudeDialog.ImportGaben)])()!;
        await ((Func<string, IProgress<GebaeudeImportFortschritt>, CancellationToken, Task<GebaeudeLesestand>>)weg.Gaben![nameof(GebaeudeImportzustand.Lesen)])(
            pfad, new Progress<GebaeudeImportFortschritt>(), CancellationToken.None);
        // The project row exists before the catalog save and before Aufnehmen puts the building
        // into project 7.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Neu')");
        // Mostly empty import result that carries only the building name Werkhalle. The returned
        // editor Gaben drive the catalog dialog.
        var editor = weg.Vorbelegen(new GebaeudeImportErgebnis(0, null, "Werkhalle", new Dictionary<string, bool>(), [], false, new Dictionary<string, int?>(),
            null, null, false, null, null, null, false, null, null, null, null))!;
        var zonen = (GebaeudeZonenweg)editor[nameof(GebaeudeKatalogDialog.Zonen)];
        // The catalog save has to succeed first; the zones are saved after it, and only then is
        // the building taken into the project.
        Assert.True(((Func<GebaeudeKatalogDaten, bool, string, GebaeudeKatalogErgebnis>)editor[nameof(GebaeudeKatalogDialog.Speichern)])(
            (GebaeudeKatalogDaten)editor[nameof(GebaeudeKatalogDialog.Daten)], true, "").Erfolg);
        Assert.True(zonen.Speichern!(new ZonenstandDaten(zonen.Zonen, []), null, true, false, false, "Werkhalle").Ok);
        // Returns the path for later rereads and the project row, whose IdZ is the building id
        // used in the SQL below.
        return (pfad, weg.Aufnehmen()!);
    }

    [Fact]
    public async Task Neulesen_vergleicht_die_Datei_mit_der_Projektkopie_und_die_Ansicht_traegt_den_Steckbrief_der_Wand()
    {
        // Disposing the test database at the end of the test drops all rows written here.
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        (string pfad, GebaeudeProjektZeile zeile) = await Aufgenommen();
        // Der Nutzer hat zur Wand ein Bauteil angelegt; die Fläche trägt es.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Bauteil\" (\"ID\", \"Bezeichner\", \"U_Wert\") VALUES (31, 'AW', 0.24)");
        // Ties component 31 to the saved wall surface of this building, so the view below can
        // build its profile from surface and component.
        DataRepository.ExecuteNonQuery($"UPDATE \"Tab_Bauteilflaeche\" SET \"ID_Bauteil\" = 31 WHERE \"Bauteilkennung\" = 'w1' AND \"ID_Gebaeude\" = {zeile.IdZ}");

        var gaben = new ProjektDatenquelle().GebaeudeSeiteGaben(7);
        // The import source for the row must name the file that was written and the format GBXML.
        Assert.Equal(("halle.xml", "GBXML"), (((Func<GebaeudeProjektZeile, GebaeudeImportquelleAngabe?>)gaben[nameof(GebaeudeDialog.Importquelle)])(zeile)!.Dateiname,
            ((Func<GebaeudeProjektZeile, GebaeudeImportquelleAngabe?>)gaben[nameof(GebaeudeDialog.Importquelle)])(zeile)!.Formattext));
        var neulesen = (Func<GebaeudeProjektZeile, Task<GebaeudeNeulesestand?>>)gaben[nameof(GebaeudeDialog.DateiNeuLesen)];
        IDateidienst vorher = Dienste.Datei;
        try
        {
            // Dienste.Datei is shared; the finally block puts the previous service back so other
            // tests keep their own.
            Dienste.Datei = new Dateiwahl(pfad);
            GebaeudeNeulesestand gleich = (await neulesen(zeile))!;
            // The unchanged file matches the project copy, so the result is only a note with the
            // matching text.
            Assert.Equal((WarnStufe.Hinweis, MyResource.Resource.GEB_NL_PASSEND), (gleich.Zustand, gleich.Hinweis));

            // Changes the hall area from 50 to 60 and adds a room Lager with no surfaces, so the
            // file no longer matches.
            File.WriteAllText(pfad, GBXML.Replace("<Area>50</Area>", "<Area>60</Area>")
                .Replace("</Building>", "<Space id=\"s2\"><Name>Lager</Name><Area>8</Area></Space></Building>"));
            GebaeudeNeulesestand stand = (await neulesen(zeile))!;
            Assert.Equal(WarnStufe.Warnung, stand.Zustand);
            // The mismatch message names the changed room first; the area values in the middle are
            // left open.
            Assert.StartsWith(MyResource.Resource.GEB_NL_HASH_ABWEICHEND + ": Halle: ", stand.Hinweis);
            // The added room appears at the end with a plus sign.
            Assert.EndsWith(" m²; + Lager", stand.Hinweis);

            GebaeudeAnsichtDaten ansicht = stand.Ansicht!;
            GebaeudeAnsichtRaum halle = ansicht.Raum("s1")!;
            // The hall gets its four floor corners as one polygon and is not schematic. The only
            // zone in the view is the hall's zone.
            Assert.Equal((4, false, 1), (halle.Polygone.Single().Count, halle.Schematisch, ansicht.Zonen.Count));
            Assert.Equal(halle.Zone, ansicht.Zonen.Single().Schluessel);
            // Lager has no surfaces in the file, so it can only be shown schematically.
            Assert.True(ansicht.Raum("s2")!.Schematisch);
            // Die Bodenkante (0,5)→(10,5) trägt die Nordwand; ihr Steckbrief kommt aus Fläche und Bauteil.
            Assert.Equal(new string?[] { null, "w1", null, null }, ansicht.Koerperraum("s1")!.Kantenbauteile!.Single());
            // Edges of the floor ring (0,0)→(0,5)→(10,5)→(10,0): the second edge (0,5)→(10,5) lies
            // under the wall (10,5)→(0,5) at z = 0, giving null, w1, null, null.
            BauteilsteckbriefDaten wand = ansicht.Steckbriefe["w1"];
            // Component 31 gives the profile its id and stage C, and the view's component map
            // points w1 at the same id.
            Assert.Equal((31, Aufbaustufe.C, 31), (wand.IdBauteil, wand.Stufe, ansicht.BauteilIds["w1"]));
            // The U-value is compared as text in the current culture's N3 format, so the expected
            // value is formatted the same way.
            Assert.Equal((0.24).ToString("N3"), wand.UWert);
            // The floor surface never got a component, so its stage is OhneBauteil.
            Assert.Equal(Aufbaustufe.OhneBauteil, ansicht.StufeVon("f1"));
        }
        finally { Dienste.Datei = vorher; }
    }

    [Fact]
    public async Task Grundriss_nachtragen_schreibt_die_Raumgrundrisse_der_Datei_und_nennt_die_Zahl_der_Raeume()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        (string pfad, GebaeudeProjektZeile zeile) = await Aufgenommen();
        IDateidienst vorher = Dienste.Datei;
        try
        {
            Dienste.Datei = new Dateiwahl(pfad);
            // Rereads the unchanged file through the page Gaben; the result also offers writing
            // the ground plans.
            GebaeudeNeulesestand stand = (await ((Func<GebaeudeProjektZeile, Task<GebaeudeNeulesestand?>>)new ProjektDatenquelle()
                .GebaeudeSeiteGaben(7)[nameof(GebaeudeDialog.DateiNeuLesen)])(zeile))!;
            // Die Halle hat ihren Boden (10 m × 5 m) als Raumgrenze der Datei und aus Volumen/Fläche 3 m Höhe.
            Assert.Equal(1, stand.GrundrissRaeume);
            // Writing returns the written message followed by the number of rooms, here the single
            // hall.
            Assert.Equal(MyResource.Resource.GEB_NL_GRUNDRISS_GESCHRIEBEN + ": 1", await stand.GrundrissNachtragen!());
        }
        finally { Dienste.Datei = vorher; }
        // Single requires exactly one ground-plan row for this building. The zone name is joined
        // so the test can check which zone the row is tied to.
        var grundriss = DataRepository.GetDataTable("SELECT r.\"ID\", r.\"Quellkennung\", r.\"Raumname\", r.\"Ringflaeche_m2\", z.\"Bezeichner\" FROM \"Tab_Raumgrundriss\" r "
            + "LEFT JOIN \"Tab_Zone\" z ON z.\"ID\" = r.\"ID_Zone\" WHERE r.\"ID_Gebaeude\" = ?", new DbParam("?", zeile.IdZ)).Rows.Cast<System.Data.DataRow>().Single();
        Assert.Equal(("s1", "Halle", 50d, "Halle"), ((string)grundriss[1], (string)grundriss[2], Convert.ToDouble(grundriss[3]), (string)grundriss[4]));
        // Die Flächen des Raums sind an seinen Grundriss gebunden.
        Assert.Equal(new[] { Convert.ToInt64(grundriss[0]) }, DataRepository.GetDataTable("SELECT DISTINCT \"ID_Raumgrundriss\" FROM \"Tab_Bauteilflaeche\" WHERE \"ID_Gebaeude\" = ?",
            new DbParam("?", zeile.IdZ)).Rows.Cast<System.Data.DataRow>().Select(r => Convert.ToInt64(r[0])).ToArray());
    }
}
