/*
 * Runs the building page's import and export delegates from start to end against a test database.
 * A gbXML file written to a temp folder is read, split into rooms, prefilled into the catalogue
 * editor, saved, and taken into project 7. The project copy is then exported and imported again.
 * Each delegate comes out of a string-keyed dictionary and is cast to its exact Func type, so a
 * changed signature fails at run time with an InvalidCastException rather than at compile time.
 * The export runs against a swapped file service. A second test checks that a truncated file is
 * rejected with a message and yields no editor.
 */
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Export;
using EPOS.UI.Dialoge.Import;
using EPOS.UI.Dienste;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Einfuhr und Ausfuhr eines Gebäudes durch die Gaben der Gebäudeseite: eine gbXML-Datei, die der
/// Test schreibt, wird gelesen, im Katalog angelegt und ins Projekt aufgenommen; die Projektkopie
/// geht als gbXML hinaus und kommt wieder herein, ein unbeheizter Raum bleibt unbeheizt; eine kaputte Datei wird mit Grund abgewiesen.
/// </summary>
[Collection("Datenbank")]
public class GebaeudeEinfuhrAusfuhrGabenTests
{
    /// <summary>
    /// Replaces the file dialogs: every open, save or folder choice returns the one path given at
    /// construction, so the export writes to a known file without prompting.
    /// </summary>
    private sealed class Dateiwahl(string pfad) : IDateidienst
    {
        public string DateiOeffnen(string titel, string filter, string startordner) => pfad;
        public Task<string> Oeffnen(string titel, string filter) => Task.FromResult(pfad);
        public Task<string> Speichern(string titel, string filter, string vorschlag) => Task.FromResult(pfad);
        public Task<string> OrdnerWaehlen(string titel) => Task.FromResult(pfad);
    }

    /// <summary>
    /// Of the three spaces, only s3 carries conditionType="Unconditioned", so s1 and s2 are
    /// expected as heated zones and s3 as unheated, both after import and after the round trip.
    /// </summary>
    private const string GBXML = """
        <gbXML xmlns="http://www.gbxml.org/schema" version="6.01" areaUnit="SquareMeters">
          <Campus id="c1"><Location><ZipcodeOrPostalCode>34117</ZipcodeOrPostalCode></Location>
            <Building id="b1" buildingType="Office"><Name>Bürohaus</Name>
              <Space id="s1"><Name>Büro</Name><Area>24.5</Area><Volume>73.5</Volume></Space>
              <Space id="s2"><Name>Flur</Name><Area>10</Area><Volume>30</Volume></Space>
              <Space id="s3" conditionType="Unconditioned"><Name>Keller</Name><Area>8</Area><Volume>20</Volume></Space>
            </Building></Campus></gbXML>
        """;

    /// <summary>
    /// Builds an import result in which only the building name varies; every other positional
    /// argument is zero, null, false or an empty collection.
    /// </summary>
    private static GebaeudeImportErgebnis Ergebnis(string name) =>
        new(0, null, name, new Dictionary<string, bool>(), [], false, new Dictionary<string, int?>(), null, null, false,
            null, null, null, false, null, null, null, null);

    /// <summary>
    /// Looks up the reading delegate under the name of GebaeudeImportzustand.Lesen and runs it with
    /// a throwaway progress reporter and no cancellation; the null-forgiving operator relies on
    /// Gaben being set on the returned path.
    /// </summary>
    private static Task<GebaeudeLesestand> Lesen(GebaeudeImportweg weg, string pfad) =>
        ((Func<string, IProgress<GebaeudeImportFortschritt>, CancellationToken, Task<GebaeudeLesestand>>)weg.Gaben![nameof(GebaeudeImportzustand.Lesen)])(
            pfad, new Progress<GebaeudeImportFortschritt>(), CancellationToken.None);

    [Fact]
    public async Task Gbxml_wird_eingefuehrt_aufgenommen_ausgefuehrt_und_wieder_gelesen()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        // Project 7 is the one whose building page is opened below, and the later query on
        // ID_Projekt = 7 checks that the copy lands there.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Schule Nord')");
        string ordner = Directory.CreateTempSubdirectory("gebaeude-").FullName;
        string datei = Path.Combine(ordner, "haus.xml");
        File.WriteAllText(datei, GBXML);
        var seite = new ProjektDatenquelle().GebaeudeSeiteGaben(7);

        // ImportGaben is a factory for a nullable import path; the assertion operator expects the
        // page to offer one.
        var weg = ((Func<GebaeudeImportweg?>)seite[nameof(GebaeudeDialog.ImportGaben)])()!;
        GebaeudeLesestand stand = await Lesen(weg, datei);
        Assert.Equal((true, "Bürohaus", "GBXML"), (stand.Gelesen, stand.Gebaeude.Single(), stand.Kopf.Format));
        var zuordnen = (Func<GebaeudeZuordnungsanfrage, GebaeudeImportStand>)weg.Gaben![nameof(GebaeudeImportzustand.Zuordnen)];
        // An empty mapping request returns one room per Space element, which gives 3 here.
        Assert.Equal(3, zuordnen(new GebaeudeZuordnungsanfrage(0, null, new Dictionary<string, bool>(), new Dictionary<string, double?>(),
            new Dictionary<string, int?>(), null, null, false, null, null, null, false, null, null, null, null, null)).Raeume.Count);

        // The editor is prefilled with the rooms as zones; its save writes the catalogue, the take-over the project copy.
        var editor = weg.Vorbelegen(Ergebnis("Bürohaus"))!;
        var daten = (GebaeudeKatalogDaten)editor[nameof(GebaeudeKatalogDialog.Daten)];
        var zonen = (GebaeudeZonenweg)editor[nameof(GebaeudeKatalogDialog.Zonen)];
        // Areas come from each Space's Area element, and the heated flag comes from conditionType.
        Assert.Equal(new[] { ("Büro", 24.5, true), ("Flur", 10.0, true), ("Keller", 8.0, false) }, zonen.Zonen.Select(z => (z.Bezeichner, z.Nutzflaeche!.Value, z.IstBeheizt)));
        // A name typed with a margin is stored trimmed; the zones still find their record under the typed name.
        daten.Name = " Bürohaus ";
        Assert.True(((Func<GebaeudeKatalogDaten, bool, string, GebaeudeKatalogErgebnis>)editor[nameof(GebaeudeKatalogDialog.Speichern)])(daten, true, "").Erfolg);
        Assert.True(zonen.Speichern!(new ZonenstandDaten(zonen.Zonen, []), null, true, false, false, " Bürohaus ").Ok);
        // Aufnehmen copies the catalogue building into the project and returns its row, whose IdZ
        // keys the queries below.
        GebaeudeProjektZeile zeile = weg.Aufnehmen()!;
        // The set carries no area of its own; the row shows the sum of the heated zones, 24,5 + 10 m².
        Assert.Equal(34.5, zeile.Wohnflaeche);
        // Shows that the project copy holds all three zones under the trimmed name and project 7.
        Assert.Equal("Büro, Flur, Keller", DataRepository.ExecuteScalar($"SELECT group_concat(z.\"Bezeichner\", ', ') FROM \"Tab_Zone\" z JOIN \"Tab_Gebaeude\" g ON g.\"ID\" = z.\"ID_Gebaeude\" WHERE g.\"ID\" = {zeile.IdZ} AND g.\"ID_Projekt\" = 7 AND g.\"Gebaeudename\" = 'Bürohaus'"));
        // Changes only the project copy, so Büro's 400 m² and 2000 m³ after the re-read prove the
        // export takes the project copy and not the catalogue entry or the source file (24.5 and
        // 73.5).
        DataRepository.ExecuteNonQuery($"UPDATE \"Tab_Zone\" SET \"Nutzflaeche\" = 400, \"Volumen\" = 2000 WHERE \"ID_Gebaeude\" = {zeile.IdZ} AND \"Bezeichner\" = 'Büro'");

        // Export of the project copy to the chosen path, and the written file reads back.
        string aus = Path.Combine(ordner, "aus.xml");
        // Dienste.Datei is shared state; the finally block restores the previous service so later
        // tests in the collection see the original.
        var vorher = Dienste.Datei;
        Dienste.Datei = new Dateiwahl(aus);
        try
        {
            var gaben = ((Func<GebaeudeProjektZeile, bool, IReadOnlyDictionary<string, object>?>)seite[nameof(GebaeudeDialog.ExportGaben)])(zeile, false)!;
            // Speichern asks the file service for its target, which Dateiwahl answers with aus.
            var ergebnis = await ((Func<GebaeudeExportEingabe, Task<GebaeudeExportErgebnis>>)gaben[nameof(GebaeudeExportDialog.Speichern)])(new GebaeudeExportEingabe("34117", "GBXML"));
            Assert.True(ergebnis.Gespeichert);
        }
        finally { Dienste.Datei = vorher; }
        // A fresh import path keeps the second read apart from the state of the first one.
        var zurueck = ((Func<GebaeudeImportweg?>)seite[nameof(GebaeudeDialog.ImportGaben)])()!;
        Assert.Equal("Bürohaus", (await Lesen(zurueck, aus)).Gebaeude.Single());
        // A different name keeps this prefill apart from the catalogue entry already saved as
        // Bürohaus.
        var wieder = (GebaeudeZonenweg)zurueck.Vorbelegen(Ergebnis("Bürohaus 2"))![nameof(GebaeudeKatalogDialog.Zonen)];
        // The unheated cellar comes back unheated (conditionType of the export).
        Assert.Equal(new[] { ("Büro", 400.0, 2000.0, true), ("Flur", 10.0, 30.0, true), ("Keller", 8.0, 20.0, false) },
            wieder.Zonen.Select(z => (z.Bezeichner, z.Nutzflaeche!.Value, z.Volumen!.Value, z.IstBeheizt)));
    }

    /// <summary>
    /// Needs no export; it only checks how a failed read ends.
    /// </summary>
    [Fact]
    public async Task Eine_kaputte_Datei_wird_mit_Grund_abgewiesen()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Schule Nord')");
        string datei = Path.Combine(Directory.CreateTempSubdirectory("gebaeude-").FullName, "kaputt.xml");
        // The root and Building start tags are never closed, so the XML is malformed.
        File.WriteAllText(datei, "<gbXML><Campus><Building id=\"b\"");
        var weg = ((Func<GebaeudeImportweg?>)new ProjektDatenquelle().GebaeudeSeiteGaben(7)[nameof(GebaeudeDialog.ImportGaben)])()!;
        GebaeudeLesestand stand = await Lesen(weg, datei);
        Assert.False(stand.Gelesen);
        Assert.Contains("GIMP_DLG_NICHT_GELESEN", stand.Meldungen.Single().Text);
        // After a failed read, Vorbelegen returns null, so no editor can be opened from this path.
        Assert.Null(weg.Vorbelegen(Ergebnis("x")));
    }
}
