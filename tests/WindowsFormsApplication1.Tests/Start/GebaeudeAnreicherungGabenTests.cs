/*
 * Checks the "enrich original" path of the building export. The user's own gbXML file keeps what
 * it already carries and receives the postal code and the zones of the project copy. The project,
 * the building and two zones are seeded directly in SQL, and the export gaben for that building
 * row are fetched by dialog member name. A file whose areaUnit is square feet must be refused when
 * it is chosen and must lead to no output file. The enriched result is finally read back through
 * the import route and the gbXML reader to show it stays readable.
 */
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Export;
using EPOS.UI.Dialoge.Import;
using EPOS.UI.Dienste;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Der Weg „Original anreichern“ der Gebäudeausfuhr: die Datei des Nutzers behält, was sie trägt, und
/// bekommt Postleitzahl und die Zonen der Projektkopie; eine Datei in Fuß wird abgewiesen.
/// </summary>
[Collection("Datenbank")]
public class GebaeudeAnreicherungGabenTests
{
    /// <summary>
    /// Stub file service: open and folder prompts return the first path and save prompts return the
    /// second, so one instance serves both choosing the original and writing the result.
    /// </summary>
    private sealed class Dateiwahl(string oeffnen, string speichern) : IDateidienst
    {
        public string DateiOeffnen(string titel, string filter, string startordner) => oeffnen;
        public Task<string> Oeffnen(string titel, string filter) => Task.FromResult(oeffnen);
        public Task<string> Speichern(string titel, string filter, string vorschlag) => Task.FromResult(speichern);
        public Task<string> OrdnerWaehlen(string titel) => Task.FromResult(oeffnen);
    }

    /// <summary>
    /// The original has two spaces: Büro with area, volume and a shell geometry, and Lager with
    /// only an area. It also has one exterior wall adjacent to Büro.
    /// </summary>
    private const string ORIGINAL = """
        <gbXML xmlns="http://www.gbxml.org/schema" version="6.01" areaUnit="SquareMeters">
          <Campus id="c1"><Location><Name>Kassel</Name></Location>
            <Building id="b1" buildingType="Unknown"><Name>Bürohaus</Name>
              <Space id="s1"><Name>Büro</Name><Area>24.5</Area><Volume>73.5</Volume><ShellGeometry id="g1"/></Space>
              <Space id="s2"><Name>Lager</Name><Area>8</Area></Space>
            </Building>
            <Surface id="w1" surfaceType="ExteriorWall"><AdjacentSpaceId spaceIdRef="s1"/></Surface>
          </Campus></gbXML>
        """;

    [Fact]
    public async Task Anreichern_behaelt_das_Original_und_setzt_Plz_und_Zonen_der_Projektkopie()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Schule Nord')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Gebaeude\" (\"ID\", \"ID_Projekt\", \"Gebaeudename\") VALUES (3, 7, 'Bürohaus')");
        // The zone 'büro ' differs from the space name Büro in case and by a trailing space, yet
        // the expected output maps it onto s1. 'Flur' matches no space in the file, so it is
        // expected as a new space.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Zone\" (\"ID_Gebaeude\", \"Bezeichner\", \"Nutzflaeche\", \"Raumhoehe\") VALUES (3, 'büro ', 400, 3), (3, 'Flur', 10, 2.5)");
        string ordner = Directory.CreateTempSubdirectory("anreichern-").FullName;
        string original = Path.Combine(ordner, "original.xml"), kaputt = Path.Combine(ordner, "fuss.xml"), aus = Path.Combine(ordner, "aus.xml");
        File.WriteAllText(original, ORIGINAL);
        File.WriteAllText(kaputt, ORIGINAL.Replace("areaUnit=\"SquareMeters\"", "areaUnit=\"SquareFeet\""));
        var zeile = new GebaeudeProjektZeile { IdZ = 3, Name = "Bürohaus" };
        // The export gaben delegate takes the building row and a flag and returns its own
        // dictionary. The outer dictionary is keyed by GebaeudeDialog member names.
        var gaben = ((Func<GebaeudeProjektZeile, bool, IReadOnlyDictionary<string, object>?>)new ProjektDatenquelle().GebaeudeSeiteGaben(7)[nameof(GebaeudeDialog.ExportGaben)])(zeile, false)!;
        var waehlen = (Func<Task<GebaeudeAnreicherungWahl>>)gaben[nameof(GebaeudeExportDialog.OriginalWaehlen)];
        var anreichern = (Func<GebaeudeExportEingabe, Task<GebaeudeExportErgebnis>>)gaben[nameof(GebaeudeExportDialog.Anreichern)];
        Assert.True(((GebaeudeExportFormat[])gaben[nameof(GebaeudeExportDialog.Formate)]).Single(f => f.Wert == "GBXML").MitAnreicherung);
        // Before any file is chosen, the route must already report that enrichment is possible for
        // this building.
        Assert.True(await ((Func<Task<bool>>)gaben[nameof(GebaeudeExportDialog.AnreicherungMoeglich)])());

        var vorher = Dienste.Datei;
        try
        {
            // A file in square feet is refused with its unit, and nothing is written from it.
            Dienste.Datei = new Dateiwahl(kaputt, aus);
            // Grund carries the offending attribute and its value, so the user sees which unit
            // caused the refusal.
            Assert.Equal("areaUnit=SquareFeet", (await waehlen()).Grund);
            // After a refused choice, enriching does not save, so the output path must still be
            // absent.
            Assert.False((await anreichern(new GebaeudeExportEingabe("34117", "GBXML"))).Gespeichert);
            Assert.False(File.Exists(aus));

            Dienste.Datei = new Dateiwahl(original, aus);
            var wahl = await waehlen();
            // The chosen file reports its name, its source as format and version, and that it was
            // not refused.
            Assert.Equal(("original.xml", "gbXML 6.01", false), (wahl.Dateiname, wahl.Quelle, wahl.Verweigert));
            Assert.True((await anreichern(new GebaeudeExportEingabe("34117", "GBXML"))).Gespeichert);
        }
        finally { Dienste.Datei = vorher; }

        string text = File.ReadAllText(aus);
        Assert.Contains("<ZipcodeOrPostalCode>34117</ZipcodeOrPostalCode>", text);
        // Büro takes the zone's area and volume (400 m² × 3 m) and keeps its shell; Lager stays; Flur is new.
        Assert.Contains("<Space id=\"s1\"><Name>Büro</Name><Area>400</Area><Volume>1200</Volume><ShellGeometry id=\"g1\" /></Space>", text.Replace("\r", "").Replace("\n", "").Replace("  ", ""));
        Assert.Contains("<Name>Lager</Name><Area>8</Area>", text.Replace("\r", "").Replace("\n", "").Replace("  ", ""));
        Assert.Contains("surfaceType=\"ExteriorWall\"", text);
        // Reads the written file back through the import gaben of the same project to show it is
        // accepted as an import source.
        var wieder = await ((Func<string, IProgress<GebaeudeImportFortschritt>, CancellationToken, Task<GebaeudeLesestand>>)((Func<GebaeudeImportweg?>)new ProjektDatenquelle().GebaeudeSeiteGaben(7)[nameof(GebaeudeDialog.ImportGaben)])()!.Gaben![nameof(GebaeudeImportzustand.Lesen)])(aus, new Progress<GebaeudeImportFortschritt>(), CancellationToken.None);
        Assert.True(wieder.Gelesen);
        Assert.Equal(new[] { "Büro", "Lager", "Flur" }, GbxmlLeser.Lesen(aus).Gebaeude.Single().Raeume.Select(r => r.Name));
    }
}
