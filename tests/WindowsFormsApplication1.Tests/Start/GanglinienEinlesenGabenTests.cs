/*
 * Drives the PV load-profile import through the catalogue delegates that the data source provides
 * for the menu target, then exports the new entry as CSV. Reading the file creates nothing. The
 * nominal-power proposal and its check both work from that reading, and only EinlesenGelesen
 * writes the catalogue row. A second import under the same name must fail. For the CSV step, the
 * global file service is swapped for a fixed-path stub and restored in finally, so later tests in
 * the "Datenbank" collection see the original service.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dienste;
using WindowsFormsApplication1.Zeichnung;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Das Einlesen einer PV-Ganglinie aus einer eigenen Datei in den Katalog über die Katalogwege des
/// Menüziels: lesen, Nennleistung vorschlagen und prüfen, anlegen, Jahresarbeit und CSV.
/// </summary>
[Collection("Datenbank")]
public class GanglinienEinlesenGabenTests
{
    /// <summary>
    /// Stub file service that answers every open, save and folder prompt with the single path given
    /// to the constructor, so no dialog is shown.
    /// </summary>
    private sealed class Dateiwahl(string pfad) : IDateidienst
    {
        public string DateiOeffnen(string titel, string filter, string startordner) => pfad;
        public Task<string> Oeffnen(string titel, string filter) => Task.FromResult(pfad);
        public Task<string> Speichern(string titel, string filter, string vorschlag) => Task.FromResult(pfad);
        public Task<string> OrdnerWaehlen(string titel) => Task.FromResult(pfad);
    }

    [Fact]
    public async Task PV_Ganglinie_wird_gelesen_mit_Nennleistung_angelegt_und_als_CSV_gezeigt()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        string ordner = Directory.CreateTempSubdirectory("ganglinie-").FullName;
        string datei = Path.Combine(ordner, "Dach Sued.csv");
        // Täglich fünf Stunden 2 kW: 365 · 5 · 2 = 3650 kWh, Spitze 2 kW.
        File.WriteAllLines(datei, Enumerable.Range(0, 8760).Select(h => h % 24 is >= 10 and <= 14 ? "2,0" : "0,0"));
        // Gaben are looked up by the dialog's member names through nameof, and each cast must
        // match the delegate or route type stored under that key.
        var gaben = new ProjektDatenquelle().MenueansichtGaben("Form_PvGanglinie")!;
        var wege = (GanglinienKatalogwege)gaben[nameof(PvGanglinieDialog.Katalogwege)]!;

        GanglinienImportErgebnis gelesen = await wege.Lesen!(datei, new GanglinienImportRueckrufe());
        Assert.True(gelesen.Erfolgreich);
        // Lesen legt nichts an; erst das Einlesen.
        Assert.Empty(await wege.Katalogzeilen!());
        Assert.Equal(2.0, (await wege.NennleistungAusLesung!(datei, gelesen)).VorschlagKwp);
        // 1.5 kWp is below the 2 kW peak in the file, so the check returns a message. 2.5 kWp is
        // above it, so the check returns the empty string.
        Assert.NotEqual("", wege.NennleistungPruefen!(2.0, 1.5));
        Assert.Equal("", wege.NennleistungPruefen!(2.0, 2.5));
        GanglinienKatalogimport erg = await wege.EinlesenGelesen!(datei, gelesen, 2.5, new Progress<ImportFortschritt>());
        Assert.True(erg.Erfolgreich, erg.Meldung);
        Katalogfilterzeile zeile = Assert.Single(await wege.Katalogzeilen!());
        // The name is the file name without extension. Jahresarbeit is expected in MWh: the 3650
        // kWh from the file appear as 3.65.
        Assert.Equal(("Dach Sued", 3.65, 2.5), (zeile.Bezeichner, zeile.Zahl("JAHRESARBEIT")!.Value, zeile.Zahl("NENNLEISTUNG_KWP")!.Value));
        // Derselbe Name wird kein zweites Mal angelegt.
        Assert.False((await wege.EinlesenGelesen!(datei, gelesen, null, new Progress<ImportFortschritt>())).Erfolgreich);

        string csv = Path.Combine(ordner, "aus.csv");
        var vorher = Dienste.Datei;
        Dienste.Datei = new Dateiwahl(csv);
        try
        {
            Zeichenmodell bild = ((Func<GanglinienWahl, bool, Zeichenmodell>)gaben[nameof(PvGanglinieDialog.Bildauftrag)]!)(new GanglinienWahl(true, zeile.Id, "Dach Sued"), false);
            await ((Func<Zeichenmodell, string, Zeitraster, Task>)gaben[nameof(PvGanglinieDialog.CsvSpeichern)]!)(bild, "Dach Sued", Zeitraster.Vorgabe);
        }
        finally { Dienste.Datei = vorher; }
        // Skips the header row and sums the last semicolon-separated column, turning a decimal
        // comma into a point before parsing invariantly. The 1825 hours at 2 kW give 3650.
        double summe = File.ReadAllLines(csv).Skip(1).Sum(z => double.Parse(z.Split(';').Last().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));
        Assert.Equal(3650.0, summe, 6);
    }
}
