/*
 * Exports a building from the project copy as IFC and checks the STEP text and the IDS file
 * written next to it. The file service is swapped for a class that places every save inside a temp
 * folder under the suggested name, so the test can find the files by the building's name.
 * Developer mode is switched on to export and then off, and a new delegate dictionary is fetched
 * after each switch to see ZusageFreigegeben change. The global file service and developer mode
 * are restored in finally, whatever the outcome.
 */
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Export;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Das Format IFC der Gebäudeausfuhr: die Datei trägt Projekt, Postleitzahl, Gebäude und je Zone einen Raum mit
/// Fläche und Volumen; die Zusage (IDS) gibt es nur im Entwicklermodus.
/// </summary>
[Collection("Datenbank")]
public class GebaeudeIfcAusfuhrGabenTests
{
    /// <summary>
    /// Speichern joins the folder with the name the export suggests, which is how the file ends up
    /// as "Bürohaus.ifc". The open methods return null.
    /// </summary>
    private sealed class Dateiwahl(string speichern) : IDateidienst
    {
        public string DateiOeffnen(string titel, string filter, string startordner) => null!;
        public Task<string> Oeffnen(string titel, string filter) => Task.FromResult<string>(null!);
        public Task<string> Speichern(string titel, string filter, string vorschlag) => Task.FromResult(Path.Combine(speichern, vorschlag));
        public Task<string> OrdnerWaehlen(string titel) => Task.FromResult(speichern);
    }

    [Fact]
    public async Task Ifc_schreibt_die_Projektkopie_und_die_Zusage_nur_im_Entwicklermodus()
    {
        using var db = new TestDatenbank();
        // Only the base schema is created, which is enough for the project, building and zone
        // tables used here.
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Schule Nord')");
        // In SQL the doubled quote in 'Haus ''A''' stores Haus 'A', and STEP doubles it again in
        // the IFC text.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Gebaeude\" (\"ID\", \"ID_Projekt\", \"Gebaeudename\", \"Beschreibung\") VALUES (3, 7, 'Bürohaus', 'Haus ''A''')");
        // Two zones: 400 m² at 3 m height and 10 m² at 2.5 m height.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Zone\" (\"ID_Gebaeude\", \"Bezeichner\", \"Nutzflaeche\", \"Raumhoehe\") VALUES (3, 'Büro', 400, 3), (3, 'Flur', 10, 2.5)");
        var zeile = new GebaeudeProjektZeile { IdZ = 3, Name = "Bürohaus" };
        // Each call asks the page for a new export dictionary, so a change in developer mode shows
        // only in dictionaries fetched after it.
        IReadOnlyDictionary<string, object> Gaben() => ((Func<GebaeudeProjektZeile, bool, IReadOnlyDictionary<string, object>?>)new ProjektDatenquelle().GebaeudeSeiteGaben(7)[nameof(GebaeudeDialog.ExportGaben)])(zeile, false)!;
        string ordner = Directory.CreateTempSubdirectory("ifc-").FullName;
        var vorher = Dienste.Datei;
        try
        {
            // Passing STARTARGUMENT turns developer mode on.
            Entwicklermodus.Ermitteln(new[] { Entwicklermodus.STARTARGUMENT }, _ => null);
            Dienste.Datei = new Dateiwahl(ordner);
            var gaben = Gaben();
            Assert.True(((GebaeudeExportFormat[])gaben[nameof(GebaeudeExportDialog.Formate)]).Single(f => f.Wert == "IFC").MitZusage);
            Assert.True((bool)gaben[nameof(GebaeudeExportDialog.ZusageFreigegeben)]);
            // Exports with postal code 34117 in the format whose Wert is "IFC".
            Assert.True((await ((Func<GebaeudeExportEingabe, Task<GebaeudeExportErgebnis>>)gaben[nameof(GebaeudeExportDialog.Speichern)])(new GebaeudeExportEingabe("34117", "IFC"))).Gespeichert);
            Assert.Equal("", await ((Func<Task<string>>)gaben[nameof(GebaeudeExportDialog.ZusageOeffnen)])());

            // An empty argument list turns developer mode off again.
            Entwicklermodus.Ermitteln(Array.Empty<string>(), _ => null);
            Assert.False((bool)Gaben()[nameof(GebaeudeExportDialog.ZusageFreigegeben)]);
        }
        finally
        {
            Dienste.Datei = vorher;
            // Developer mode is reset here too, so it cannot leak into later tests of the
            // collection.
            Entwicklermodus.Ermitteln(Array.Empty<string>(), _ => null);
        }

        string ifc = File.ReadAllText(Path.Combine(ordner, "Bürohaus.ifc"));
        Assert.Contains("FILE_SCHEMA(('IFC4'));", ifc);
        // An IFC GlobalId has 22 characters from the alphabet 0-9, A-Z, a-z, _ and $.
        Assert.Matches(@"IFCPROJECT\('[0-9A-Za-z_$]{22}',\$,'Schule Nord',", ifc);
        // The postal code is the ninth of the ten IfcPostalAddress attributes; all the others are
        // unset ($).
        Assert.Contains("IFCPOSTALADDRESS($,$,$,$,$,$,$,$,'34117',$)", ifc);
        // STEP writes ü as \X2\00FC\X0\, and the description keeps its doubled quote.
        Assert.Contains(",$,'B\\X2\\00FC\\X0\\rohaus','Haus ''A''',$,", ifc);
        // Büro: 400 m², 400 m² × 3 m = 1200 m³; Flur: 10 m² × 2,5 m = 25 m³.
        Assert.Contains("IFCQUANTITYAREA('NetFloorArea',$,$,400.,$);", ifc);
        Assert.Contains("IFCQUANTITYVOLUME('NetVolume',$,$,1200.,$);", ifc);
        Assert.Contains("IFCQUANTITYVOLUME('NetVolume',$,$,25.,$);", ifc);
        // Splitting on the entity name gives one more piece than there are occurrences, so 2 means
        // one IFCSPACE for each zone.
        Assert.Equal(2, ifc.Split("IFCSPACE(").Length - 1);
        // The IDS file has the same base name as the IFC file, in the same folder.
        string ids = File.ReadAllText(Path.Combine(ordner, "Bürohaus.ids"));
        Assert.Contains("<ids:simpleValue>IFCSPACE</ids:simpleValue>", ids);
        Assert.Contains("<ids:simpleValue>NetFloorArea</ids:simpleValue>", ids);
    }
}
