/*
 * Checks the result step of the simulation view as ProjektDatenquelle wires it. Einsetzen fills a
 * SimulationAnsichtDienste through the private SimulationErgebnisEinsetzen method. The tests then
 * read its delegates, render SimulationErgebnisSeite from its Ergebnis dictionary, or run
 * SimulationControl.Rechnen first and compare the stored results. One test starts a run from the
 * page and watches the stored result appear. One writes the CSV exports through a fixed file
 * choice and sums their columns against the loaded result data. One checks the BHKW tab against
 * the sums written to Tab_ErgebnisBHKW.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Reflection;
using Bunit;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten.Simulation;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Der Ergebnisschritt der Simulationsansicht aus der Projektquelle: die Ergebnisseite aus genau
/// ihren Gaben gebaut, ihr Lauf schreibt ein Ergebnis, das sie danach zeigt.
/// </summary>
[Collection("Datenbank")]
public class ProjektDatenquelleErgebnisGabenTests
{
    /// <summary>Die Naht, wie sie der Konfigurationsteil ruft.</summary>
    private static SimulationAnsichtDienste Einsetzen(int idProjekt)
    {
        // The method is private, so it is reached by reflection on a fresh ProjektDatenquelle, and
        // it fills the dienste object in place.
        var dienste = new SimulationAnsichtDienste();
        typeof(ProjektDatenquelle).GetMethod("SimulationErgebnisEinsetzen", BindingFlags.Instance | BindingFlags.NonPublic)!
            .Invoke(new ProjektDatenquelle(), new object[] { idProjekt, dienste });
        return dienste;
    }

    [Fact]
    public void Ergebnisseite_laeuft_aus_den_Gaben_und_zeigt_danach_das_gespeicherte_Ergebnis()
    {
        using var db = new TestDatenbank();
        SimulationsjahrTests.ProjektAnlegen("Wärmepumpe", "Heizkessel");
        var dienste = Einsetzen(1);
        // Before any run the project has no stored result, and its state is NichtGerechnet.
        Assert.False(dienste.ErgebnisVorhanden!());
        Assert.Equal(ErgebnisZustand.NichtGerechnet, dienste.Ergebnisstand!()!.Zustand);
        Assert.NotNull(dienste.Laufsperre);
        // Two Einsetzen calls on separate ProjektDatenquelle instances hand back the same
        // Laufsperre object for project 1.
        Assert.Same(dienste.Laufsperre, Einsetzen(1).Laufsperre);

        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        // Automatikstart is added as false, and the run is then started explicitly below.
        // ToDictionary would throw if Ergebnis already held that key.
        var gaben = dienste.Ergebnis!.Append(new KeyValuePair<string, object>("Automatikstart", false))
            .ToDictionary(g => g.Key, g => (object?)g.Value);
        var seite = ProjektDatenquelleKatalogGabenTests.Zeigen<SimulationErgebnisSeite>(ctx, gaben);
        Assert.False(seite.Instance.ErgebnisSteht);

        // LaufStarten runs on the renderer's dispatcher, and WaitForAssertion then retries until
        // the page reports a result.
        seite.InvokeAsync(() => seite.Instance.LaufStarten()).GetAwaiter().GetResult();
        seite.WaitForAssertion(() => Assert.True(seite.Instance.ErgebnisSteht));
        Assert.True(dienste.ErgebnisVorhanden());
        Assert.Contains(seite.Instance.Blaetter, b => b.Schluessel == "WAERMEPUMPE");
        Assert.Contains(seite.Instance.Blaetter, b => b.Schluessel == "HEIZKESSEL");
        // 183.96 MWh is 21 kWh in each of 8760 hours: 21 × 8760 = 183 960 kWh.
        Assert.Equal(183.96, dienste.Ergebnisstand()!.Bedarf.WaermebedarfGesamtMwh, 6);
    }

    /// <summary>
    /// Answers every open, save and folder dialog with the one fixed path, so the exports land in
    /// the test's temporary file.
    /// </summary>
    private sealed class Dateiwahl(string pfad) : IDateidienst
    {
        public string DateiOeffnen(string titel, string filter, string startordner) => pfad;
        public Task<string> Oeffnen(string titel, string filter) => Task.FromResult(pfad);
        public Task<string> Speichern(string titel, string filter, string vorschlag) => Task.FromResult(pfad);
        public Task<string> OrdnerWaehlen(string titel) => Task.FromResult(pfad);
    }

    [Fact]
    public void Ergebnis_CSVs_gehen_ueber_die_Dateiwahl_mit_benannten_Spalten_und_den_Summen_der_Seite()
    {
        using var db = new TestDatenbank();
        SimulationsjahrTests.ProjektAnlegen("Wärmepumpe", "Heizkessel");
        // The run is stored first, so the Gaben and ErgebnisDatenLaden both read the same stored
        // result.
        new SimulationControl().Rechnen(1, null, System.Threading.CancellationToken.None);
        var gaben = (SimulationErgebnisDienste)Einsetzen(1).Ergebnis![nameof(SimulationErgebnisSeite.Dienste)];
        var d = ProjektDatenquelle.ErgebnisDatenLaden(1);
        string pfad = Path.Combine(Path.GetTempPath(), "ergebnis-" + Guid.NewGuid().ToString("N") + ".csv");
        // Dienste.Datei is static state, so its old value is kept here and put back in the finally
        // block.
        var vorher = Dienste.Datei;
        // Je Spalte „Name [Einheit]“ die Summe der Stunden in MWh; jede Spalte einmal, 8760 Stunden.
        List<(string Kopf, double Mwh)> Schreiben(Action aufruf)
        {
            // Deleting the file first makes sure the lines read back come from this call and not
            // from an earlier export.
            File.Delete(pfad);
            aufruf();
            string[] zeilen = File.ReadAllLines(pfad);
            string[] kopf = zeilen[0].Split(';');
            // One header line plus 8760 hourly lines gives 8761 lines.
            Assert.Equal(("Stunde", 8761), (kopf[0], zeilen.Length));
            Assert.All(kopf.Skip(1), k => Assert.EndsWith(" [kW]", k));
            Assert.Equal(kopf.Length, kopf.Distinct().Count());
            var zellen = zeilen.Skip(1).Select(z => z.Split(';')).ToList();
            // Each hourly kW value counts as kWh, so the column sum divided by 1000 is MWh.
            // Numbers use the de-DE decimal comma, and empty cells count as zero. Skip(1) drops
            // the Stunde column, so index 0 is the first data column.
            return kopf.Select((k, i) => (k, zellen.Sum(z => z[i].Length == 0 ? 0 : double.Parse(z[i], CultureInfo.GetCultureInfo("de-DE"))) / 1000.0)).Skip(1).ToList();
        }
        // Allows 0.01 MWh either way between a CSV column sum and the loaded value.
        static void Nahe(double erwartet, double mwh) => Assert.InRange(mwh, erwartet - 0.01, erwartet + 0.01);
        try
        {
            Dienste.Datei = new Dateiwahl(pfad);
            var bedarf = Schreiben(gaben.CsvBedarf);
            // In the demand export the first column is the first channel, and the last two columns
            // are total heat demand and total electricity demand.
            Assert.Equal(d.Bedarf.Kanalnamen[0] + " [kW]", bedarf[0].Kopf);
            Nahe(d.Bedarf.KanalMwh[0], bedarf[0].Mwh);
            Nahe(d.Bedarf.WaermebedarfGesamtMwh, bedarf[^2].Mwh);
            Nahe(d.Bedarf.StrombedarfGesamtMwh, bedarf[^1].Mwh);

            // Das Jahresbild stapelt: jede Spalte trägt ihren eigenen Teil, nicht die Höhe des Stapels.
            var wp = Schreiben(gaben.CsvWaermepumpe);
            // Makes sure the heat rod column really carries energy, so the comparison below is not
            // a comparison of zeros.
            Assert.True(d.Waermepumpe.HeizstabWaermeproduktionMwh > 0);
            Nahe(d.Waermepumpe.WaermeproduktionMwh, wp[0].Mwh);
            Nahe(d.Waermepumpe.HeizstabWaermeproduktionMwh, wp[1].Mwh);
            Nahe(d.Bedarf.WaermebedarfGesamtMwh, wp[^1].Mwh);

            // Der Stromgang trägt die gewählten Reihen aus Deckung und Verbrauchern.
            var strom = Schreiben(() => gaben.CsvStromgang(d.Stromgang.Reihen.Select(r => r.Schluessel).ToList()));
            Nahe(d.Kennzahlen.WpStromverbrauchMwh, strom.Single(s => s.Kopf == MyResource.Resource.SIMERG_REIHE_STROM_WP + " [kW]").Mwh);
            Nahe(d.Bedarf.StrombedarfGesamtMwh, strom.Single(s => s.Kopf == MyResource.Resource.SIMERG_LBL_GESAMT_STROMBEDARF + " [kW]").Mwh);
        }
        finally
        {
            Dienste.Datei = vorher;
            File.Delete(pfad);
        }
    }

    [Fact]
    public void Bhkw_Reiter_zeigt_Leistung_und_Vollbenutzungsstunden_aus_den_Summen_des_Laufs()
    {
        using var db = new TestDatenbank();
        SimulationsjahrTests.ProjektAnlegen("BHKW", "Heizkessel");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_BHKW\" (\"ID\", \"ID_Projekt\", \"Pel\", \"Ptherm\", \"Brennstoff\", \"Wirkungsgrad\") VALUES (6, 1, 10, 20, '1', 90)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"Anzahl\", \"ID_BHKW\") VALUES (12, 1, 11, 'BHKW', 2, 6)");
        // Rechnen returns the stored result ID, which is used to read the plant sums back.
        int id = new SimulationControl().Rechnen(1, null, System.Threading.CancellationToken.None);
        // Reads one sum column from the result row of this run.
        double Summe(string spalte) => System.Convert.ToDouble(DataRepository.ExecuteScalar(
            "SELECT \"" + spalte + "\" FROM \"Tab_ErgebnisBHKW\" WHERE \"ID_Ergebnis\" = ?", new DbParam("@e", id)));

        var b = Einsetzen(1).Ergebnisstand!()!.Bhkw;
        // Zwei Module zu 20 kW thermisch / 10 kW elektrisch decken die 21 kWh jeder Stunde.
        Assert.Equal(183.96, Summe("Waermeproduktion"), 6);
        // Two modules of 20 kW thermal and 10 kW electric give 40 kW and 20 kW.
        Assert.Equal((40.0, 20.0), (b.LeistungThermischKw, b.LeistungElektrischKw));
        // Average run hours are the heat in kWh over the thermal capacity: 183 960 kWh / 40 kW =
        // 4599 h. The electric full-load hours use the 20 kW in the same way.
        Assert.Equal(Summe("Waermeproduktion") * 1000.0 / 40.0, b.BetriebsstundenDurchschnitt, 6);
        Assert.Equal(Summe("Stromproduktion") * 1000.0 / 20.0, b.VbhElektrisch, 6);
        // The one plant row shows up as a single module with its name and both sums.
        Assert.Equal(("BHKW", Summe("Waermeproduktion"), Summe("Stromproduktion")), (b.Module.Single().Name, b.Module.Single().WaermeMwh, b.Module.Single().StromMwh));
        // Tiles 0, 1, 4 and 5 show both capacities with two decimals and both hour figures with
        // none, formatted in the current culture.
        var kacheln = new BhkwReiter { Daten = b }.Kacheln;
        Assert.Equal(new[] { 40.0.ToString("N2"), 20.0.ToString("N2"), b.BetriebsstundenDurchschnitt.ToString("N0"), b.VbhElektrisch.ToString("N0") },
            new[] { kacheln[0].Wert, kacheln[1].Wert, kacheln[4].Wert, kacheln[5].Wert });
    }
}
