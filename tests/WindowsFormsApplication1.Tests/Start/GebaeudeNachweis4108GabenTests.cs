/*
 * Takes a residential building from its catalog entry through the DIN 4108-2 proof of the bedarf
 * page. The test builds a climate region with an hourly temperature series and saves the building.
 * It adds one heated zone with a wall and a south window, then pulls the proof route from the
 * bedarf gifts. On that route it reads the proposed state, validates and computes it, saves it
 * with one changed input and reads both results back. It ends by generating the Word sheet through
 * a stubbed file service and searching its text.
 */
using DocumentFormat.OpenXml.Packaging;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dienste;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Der Nachweis DIN 4108-2 aus dem Gebäudeergebnis (Bedarfsblatt, VDI 6007): die Gaben des Nachweisdialogs
/// nennen die Zone des Gebäudes, rechnen sie mit der Sommerklimaregion und dem Normklima des Projekts,
/// speichern Eingaben und Ergebnis und schreiben das Nachweisblatt mit den Zahlen des Laufs.
/// </summary>
[Collection("Datenbank")]
public class GebaeudeNachweis4108GabenTests
{
    /// <summary>
    /// DateiOeffnen returns null and the task methods return the fixed path, so the sheet lands in
    /// the test's temp folder.
    /// </summary>
    private sealed class Dateiwahl(string pfad) : IDateidienst
    {
        public string DateiOeffnen(string titel, string filter, string startordner) => null!;
        public Task<string> Oeffnen(string titel, string filter) => Task.FromResult(pfad);
        public Task<string> Speichern(string titel, string filter, string vorschlag) => Task.FromResult(pfad);
        public Task<string> OrdnerWaehlen(string titel) => Task.FromResult(pfad);
    }

    [Fact]
    public async Task Nachweis_rechnet_die_Zone_und_schreibt_Ergebnis_und_Blatt()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        // Die Region des Projekts ist zugleich sein Normklima der Zone 4 (Sommerklimaregion B): im Sommer 30 °C, sonst 0 °C.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Klimaregion\" (\"ID\", \"Bezeichner\", \"ID_Projekt\", \"Klimazone_DIN4710\", \"Sommerklimaregion\") VALUES (3, 'Sommerstadt', 7, 4, 'B')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\", \"ID_Klimaregion\") VALUES (7, 'Haus', 3)");
        // The recursive query yields hours 0 to 8759, one year of 8760 rows; hours 3624 to 5831
        // are days 151 to 242, June through August in a 365-day year, at 30 °C, and all others are
        // 0 °C.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Solar\" (\"ID_Klimaregion\", \"Temperatur\") "
            + "WITH RECURSIVE h(n) AS (SELECT 0 UNION ALL SELECT n + 1 FROM h WHERE n < 8759) SELECT 3, CASE WHEN n BETWEEN 3624 AND 5831 THEN 30 ELSE 0 END FROM h");
        var seite = new ProjektDatenquelle().GebaeudeSeiteGaben(7);
        // Catalog gifts for an empty key; only their Speichern delegate is used.
        var speichern = (Func<GebaeudeKatalogDaten, bool, string, GebaeudeKatalogErgebnis>)((Func<string, IReadOnlyDictionary<string, object>?>)seite[nameof(GebaeudeDialog.KatalogGaben)])("")![nameof(GebaeudeKatalogDialog.Speichern)];
        Assert.True(speichern(new GebaeudeKatalogDaten { Name = "Haus", Verwendung = GebaeudeStammCtrl.VERWENDUNG_WOHN, WohnflaecheGesamt = 100, Raumhoehe = 2.5, Fensterdurchlassgrad = 0.6 }, true, "").Erfolg);
        // Looks up the saved building row by its name.
        var zeile = ((Func<string, GebaeudeProjektZeile?>)seite[nameof(GebaeudeDialog.StammSatz)])("Haus")!;
        // RETURNING hands back the new zone ID for the elements and the later lookups.
        int zone = Convert.ToInt32(DataRepository.ExecuteScalar($"INSERT INTO \"Tab_Zone\" (\"ID_Gebaeude\", \"Bezeichner\", \"Nutzflaeche\", \"Raumhoehe\", \"IstBeheizt\") VALUES ({zeile.IdZ}, 'Wohnen', 100, 2.5, 1) RETURNING \"ID\""));
        // Both elements are vertical (90°) and face south (azimuth 180): a 100 m² wall with U 0.5
        // and a 20 m² window with U 1.3.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Bauteil\" (\"ID_Zone\", \"Bezeichner\", \"Bauteilart\", \"Randbedingung\", \"Flaeche\", \"Neigung\", \"Azimut\", \"U_Wert\") "
            + $"VALUES ({zone}, 'Außenwand', 'Aussenwand', 'Aussenluft', 100, 90, 180, 0.5), ({zone}, 'Fenster Süd', 'Fenster', 'Aussenluft', 20, 90, 180, 1.3)");

        var bedarf = ((Func<GebaeudeProjektZeile, IReadOnlyDictionary<string, object>?>)seite[nameof(GebaeudeDialog.BedarfGaben)])(zeile)!;
        Assert.True(((GebaeudeBedarfDaten)bedarf[nameof(GebaeudeSimulationInhalt.Daten)]).IstVdi6007);
        var weg = (Normlauf4108Weg)((Func<IReadOnlyDictionary<string, object>>)bedarf[nameof(GebaeudeSimulationInhalt.Nachweis4108Gaben)])()[nameof(Normlauf4108Dialog.Weg)];
        // The only zone is preselected and listed with its building name.
        Assert.Equal((zone, "Wohnen", "Haus"), (weg.Vorwahl!.Value, weg.Zonen().Single().Zone, weg.Zonen().Single().Gebaeude));
        Normlauf4108Stand stand = weg.StandLesen(zone);
        // Verwendung und Region kommen aus Gebäude und Projekt, das Normklima aus der Zone 4 der Region B.
        Assert.Equal(("WOHNEN", "B", (int?)3), (stand.Verwendung, stand.Region, stand.NormklimaVorschlag));
        // An empty result means validation found nothing.
        Assert.Empty(weg.Pruefen(stand));

        Normlauf4108Anzeige anzeige = await weg.Rechnen(stand);
        // Abbruch serves as the assertion message if the run fails.
        Assert.True(anzeige.Erfolgreich, anzeige.Abbruch);
        Assert.True(anzeige.UebertemperaturKh > 0);
        // The record copy changes only AnlageH to 0.5; null means saving reported nothing.
        Assert.Null(weg.Speichern(stand with { AnlageH = 0.5 }));
        Normlauf4108Zeile gespeichert = Normlauf4108Ctrl.ErgebnisLesen(7, zone);
        // The stored result must equal the computed one, and the changed input reads back as
        // LueftungsanlageH.
        Assert.Equal((anzeige.UebertemperaturKh!.Value, anzeige.Bestanden), (gespeichert.UebertemperaturKh, gespeichert.Bestanden));
        Assert.Equal(0.5, Normlauf4108Ctrl.Lesen(7, zone).LueftungsanlageH);

        string pfad = Path.Combine(Directory.CreateTempSubdirectory("nachweis4108-").FullName, "nachweis.docx");
        IDateidienst vorher = Dienste.Datei;
        try
        {
            Dienste.Datei = new Dateiwahl(pfad);
            Assert.True((await weg.BlattErzeugen()).Ok);
            using var dok = WordprocessingDocument.Open(pfad, false);
            string text = dok.MainDocumentPart!.Document.Body!.InnerText;
            Assert.Contains("Wohnen", text);
            // The overheating value is formatted with "0" in BerichtTexte.Kultur, so the sheet
            // must contain the rounded figure.
            Assert.Contains(gespeichert.UebertemperaturKh.ToString("0", BerichtTexte.Kultur), text);
        }
        finally { Dienste.Datei = vorher; }
    }
}
