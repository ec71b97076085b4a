/*
 * Tests a simulation run started from the simulation page, from the click through to the stored
 * result series, and the sheets and report that read them back. Each test builds a project in the
 * shared test database with SimulationsjahrTests.ProjektAnlegen, adjusts tables with SQL, and then
 * either renders the pages with bUnit or calls SimulationControl directly. The expected page and
 * report figures are recomputed from the hourly series the run wrote, so the test checks that
 * display and storage agree. Other tests cover progress reports reaching the page dispatcher, the
 * heat pump's flow temperature written through the page's parameter services, and the messages
 * that block a run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Bunit;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten.Simulation;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using WindowsFormsApplication1.MyResource;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Der Lauf aus der Simulationsmaske: geklickt auf ihren Gaben, der Fortschritt über den
/// Dispatcher der Seite, die Zahlen der Ergebnisseiten und des Berichts aus dem, was der Lauf
/// schreibt, die Vorlauftemperatur der Wärmepumpe aus dem Feld der Seite und die Sperre ohne
/// Klimaregion oder Erzeuger.
/// </summary>
[Collection("Datenbank")]
public class SimulationLaufAusDerMaskeTests
{
    private static void Sql(string sql, params object[] werte) =>
        DataRepository.ExecuteNonQuery(sql, werte.Select((w, i) => new DbParam("@p" + i, w)).ToArray());

    /// <summary>
    /// Sets up a bUnit context that the page tests share.
    /// </summary>
    private static BunitContext Kontext()
    {
        var ctx = new BunitContext();
        // Loose mode lets the components make JavaScript calls that no test has set up.
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        return ctx;
    }

    /// <summary>Die Summe einer Stundenreihe des Ergebnisses [MWh] (alle Reihen mit dem Vorsatz).</summary>
    private static double[] Reihe(List<SimulationControl.Ergebnisreihe> reihen, string vorsatz)
    {
        // Adds up, hour by hour, every series whose key starts with the prefix (ordinal match). A
        // prefix like REIHE_BEDARF therefore also takes in REIHE_BEDARF + "1". If no series
        // matches, the result is all zeros.
        var summe = new double[8760];
        foreach (var r in reihen.Where(r => r.Reihe.StartsWith(vorsatz, StringComparison.Ordinal)))
            for (int h = 0; h < r.Werte.Length; h++) summe[h] += r.Werte[h];
        return summe;
    }

    [Fact]
    public void Lauf_aus_der_Maske_rechnet_und_die_Ergebnisseiten_und_der_Bericht_zeigen_die_Summen_des_Laufs()
    {
        using var db = new TestDatenbank();
        // Wärmepumpe (11 bzw. 14 kW, Heizstab 1 kW) vor Gaskessel 8 kW; Lastgang 20 kWh je Stunde,
        // nachts (0–5 Uhr) 10, dazu Brauchwasser 1 kWh: nachts deckt die Wärmepumpe allein, am Tag
        // läuft der Kessel 18 Stunden mit einem Start. PV 40 Module à 250 W mit 1000 W/m² um 12 Uhr.
        SimulationsjahrTests.ProjektAnlegen("Wärmepumpe", "Heizkessel");
        // Hours whose index modulo 24 is below 6 (0–5 o'clock) get the lower night value.
        Sql("UPDATE \"Tab_WaermebedarfDaten\" SET \"Wert\" = 5 WHERE (\"Stunde\" - 1) % 24 < 6");
        // Radiation is 1000 only in hour 12 of each day and 0 otherwise, so PV produces only once
        // a day.
        Sql("UPDATE \"Tab_Solar\" SET \"Globalstrahlung\" = CASE WHEN (\"ID\" - 1) % 24 = 12 THEN 1000 ELSE 0 END");
        Sql("INSERT INTO \"Tab_PV\" (\"ID\", \"ID_Projekt\", \"Leistung\") VALUES (6, 1, 250)");
        Sql("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_PV\", \"PV_Leistung\") VALUES (12, 1, 3, 'PV', 6, 40)");
        using var ctx = Kontext();
        var seite = ProjektDatenquelleKatalogGabenTests.Zeigen<SimulationSeite>(ctx, new ProjektDatenquelle().SimulationGaben(1));

        // Starts the run the way a user would, by clicking the button whose label is the run text.
        seite.FindAll("button").First(b => b.TextContent.Contains(Resource.SIM_ANSICHT_BTN_LAUF)).Click();
        // The run completes asynchronously. The wait ends only once a result id is stored and the
        // result page no longer reports a running state, with up to 60 s allowed.
        seite.WaitForAssertion(() => Assert.True(ErgebnisCtrl.LetzteErgebnisId(1) > 0
            && !seite.FindComponent<SimulationErgebnisSeite>().Instance.Laeuft), TimeSpan.FromSeconds(60));
        var ergebnis = seite.FindComponent<SimulationErgebnisSeite>();
        Assert.True(ergebnis.Instance.ErgebnisSteht);
        var reihen = SimulationControl.ReihenLesen(ErgebnisCtrl.LetzteErgebnisId(1));
        // Per-producer series are selected by the producer prefix plus the plant key and a colon.
        double[] kessel = Reihe(reihen, SimulationControl.REIHE_ERZEUGER + "HEIZKESSEL:"), wp = Reihe(reihen, SimulationControl.REIHE_ERZEUGER + "WAERMEPUMPE:");
        double[] stab = Reihe(reihen, SimulationControl.REIHE_ERZEUGER + "HEIZSTAB:"), bw = Reihe(reihen, SimulationControl.REIHE_BEDARF + "1");
        double[] bedarf = Reihe(reihen, SimulationControl.REIHE_BEDARF);
        double[] strom = Reihe(reihen, SimulationControl.REIHE_STROMBEDARF);
        // Switches the result page to a sheet through its own dispatcher, waits until that sheet's
        // component has rendered, and returns its instance.
        T Blatt<T>(string schluessel) where T : IComponent
        {
            ergebnis.InvokeAsync(() => ergebnis.Instance.BlattWaehlen(schluessel)).Wait();
            seite.WaitForAssertion(() => seite.FindComponent<T>());
            return seite.FindComponent<T>().Instance;
        }

        // Kessel: Leistung, Stunden, Starts, Wärme aus Gas und der Brennstoff.
        var k = Blatt<HeizkesselReiter>("HEIZKESSEL");
        Assert.Equal(8.0, k.Daten!.MaxKesselleistungKw, 9);
        Assert.Equal(365 * 18, k.Daten.Laufstunden);
        Assert.Equal(365, k.Daten.Starts);
        Assert.Equal(365, k.Daten.Module.Single().Starts);
        // Series are in kWh, and dividing by 1000 gives the MWh the sheets show.
        Assert.Equal(kessel.Sum() / 1000, k.Daten.Module.Single().GasMwh, 6);
        Assert.Equal(0.0, k.Daten.Module.Single().OelMwh);
        Assert.True(k.BrennstoffDefiniert);
        // Fuel is the gas heat divided by an efficiency of 0.9.
        Assert.Equal(kessel.Sum() / 1000 / 0.9, k.Brennstoffe.Single(b => b.Sichtbar).Wert, 6);
        // Heating makes up 20 of the 21 kWh demanded each hour (20 heating plus 1 hot water), so
        // channel 0 receives 20/21 of the boiler's heat.
        Assert.Equal(kessel.Sum() / 1000 * 20 / 21, k.Daten.GedecktKanalMwh[0], 6);

        // Wärmepumpe: Leistung (14 kW bei 10 °C), Vollbenutzungsstunden und davon Heizung.
        var w = Blatt<WaermepumpeReiter>("WAERMEPUMPE");
        Assert.Equal(14.0, w.Daten!.Module.Single().GrenzleistungKw, 9);
        // Full-load hours are the heat produced divided by the 14 kW limit output.
        Assert.Equal(wp.Sum() / 14.0, w.Daten.Vollbenutzungsstunden, 6);
        Assert.Equal(8760, w.Daten.Module.Single().LaufzeitStunden, 9);
        // Each hour's heat from the heat pump and its heating rod is split by the hot-water share
        // of that hour's demand, bw[h] / bedarf[h]. The yearly sum is then converted to MWh.
        double wpBw = Enumerable.Range(0, 8760).Sum(h => (wp[h] + stab[h]) * bw[h] / bedarf[h]) / 1000;
        Assert.Equal(wpBw, w.Daten.GedecktKanalMwh[1], 6);
        Assert.Equal(w.Daten.GedecktMwh, w.Daten.GedecktKanalMwh.Sum(), 6);

        // Strombedarf und PV-Modulzahl.
        var b = Blatt<BedarfReiter>("BEDARF");
        Assert.Equal(strom.Sum() / 1000, b.Daten!.StrombedarfGesamtMwh, 6);
        Assert.Equal(strom.Max(), b.Daten.StrombedarfMaxKw, 6);
        Assert.Equal(40, Blatt<PhotovoltaikReiter>("PHOTOVOLTAIK").Daten!.Module.Single().Anzahl);

        // Die Energie des Berichts: Wärmepumpe, Kessel, Einspeisung.
        var energie = ProjektDatenquelle.EnergieLaden(1).Zeilen.ToDictionary(z => z.Schluessel, z => z.Zellen.Single().Wert ?? double.NaN);
        Assert.Equal(wp.Sum() / 1000, energie["energie.wp_waerme"], 6);
        Assert.Equal(kessel.Sum() / 1000, energie["energie.kessel_waerme"], 6);
        Assert.Equal(Reihe(reihen, SimulationControl.REIHE_EINSPEISUNG).Sum() / 1000, energie["energie.einspeisung"], 6);
        Assert.True(energie["energie.einspeisung"] > 0);
    }

    /// <summary>
    /// The fake Laufen reports progress from a thread-pool thread. Every StandGeaendert callback
    /// must still find itself on the renderer's dispatcher.
    /// </summary>
    [Fact]
    public void Fortschritt_aus_dem_Faden_des_Laufs_erreicht_die_Seite_ueber_ihren_Dispatcher()
    {
        using var ctx = Kontext();
        var zugriffe = new List<bool>();
        var dienste = new SimulationErgebnisDienste
        {
            Laden = id => new SimulationErgebnisDaten { IdProjekt = id },
            Laufen = async melden =>
            {
                await Task.Run(() => melden(0.5, "halb"));
                return Rueckmeldung.Still;
            },
        };
        var seite = ctx.Render<SimulationErgebnisSeite>(p => p
            .Add(s => s.Dienste, dienste)
            .Add(s => s.StandGeaendert, EventCallback.Factory.Create(new object(), () => zugriffe.Add(ctx.Renderer.Dispatcher.CheckAccess()))));

        seite.InvokeAsync(() => seite.Instance.LaufStarten()).Wait();
        // At least three state changes are expected, covering the start, the progress report and
        // the end of the run.
        seite.WaitForAssertion(() => Assert.True(zugriffe.Count >= 3));
        Assert.All(zugriffe, Assert.True);
    }

    [Fact]
    public void Vorlauf_aus_dem_Feld_der_Simulationsseite_kommt_in_die_Anlage_und_die_Waermepumpe_deckt()
    {
        using var db = new TestDatenbank();
        SimulationsjahrTests.ProjektAnlegen("Wärmepumpe", "Heizkessel");
        // With the flow temperature cleared, the first run is expected to produce no heat-pump
        // heat.
        Sql("UPDATE \"Tab_Energieanlagen\" SET \"Vorlauf\" = NULL WHERE \"ID\" = 10");
        var parameter = SimulationAnsichtDienste.Aus(new ProjektDatenquelle().SimulationGaben(1)!)!.Parameter!;
        new SimulationControl().Rechnen(1, null, CancellationToken.None);
        Assert.Equal(0.0, ProjektDatenquelle.ErgebnisDatenLaden(1).Waermepumpe.WaermeproduktionMwh);

        var anlage = parameter.WaermepumpeKonfigurationLaden!(10);
        anlage.VorlaufMax = 35;
        // Saving through the page's parameter service must write VorlaufMax into the plant's
        // Vorlauf column, which the next line reads back.
        Assert.True(parameter.WaermepumpeKonfigurationSpeichern!(10, anlage).Ok);
        Assert.Equal(35.0, Convert.ToDouble(DataRepository.ExecuteScalar("SELECT \"Vorlauf\" FROM \"Tab_Energieanlagen\" WHERE \"ID\" = 10")));
        new SimulationControl().Rechnen(1, null, CancellationToken.None);
        // The second run uses the saved 35 °C and now produces heat. 109.5 MWh over 8760 h is 12.5
        // kWh per hour.
        Assert.Equal(109.5, ProjektDatenquelle.ErgebnisDatenLaden(1).Waermepumpe.WaermeproduktionMwh, 6);
    }

    /// <summary>
    /// Der Höchstvorlauf 30 °C aus dem Feld der Simulationsseite unter dem Vorlauf der Anlage (35 °C, ohne Heizkreis): die
    /// Wärmepumpe liefert nicht, wie über dem Vorlauf eines Heizkreises.
    /// </summary>
    [Fact]
    public void Hoechstvorlauf_unter_dem_Vorlauf_der_Anlage_laesst_die_Waermepumpe_aus()
    {
        using var db = new TestDatenbank();
        SimulationsjahrTests.ProjektAnlegen("Wärmepumpe", "Heizkessel");
        // Migrates the schema before the parameter services are built from the page data.
        SchemaMigration.Ausfuehren();
        var parameter = SimulationAnsichtDienste.Aus(new ProjektDatenquelle().SimulationGaben(1)!)!.Parameter!;
        var anlage = parameter.WaermepumpeKonfigurationLaden!(10);
        anlage.VorlaufMax = 30;
        Assert.True(parameter.WaermepumpeKonfigurationSpeichern!(10, anlage).Ok);
        // Calls the static run directly and inspects the heat series of the heat-pump plant.
        var wp = SimulationControl.Laufen(1, null, CancellationToken.None).Anlagen.Single(a => a.Schluessel == "WAERMEPUMPE");
        Assert.Equal(0.0, wp.Waerme.Sum());
    }

    [Fact]
    public void Lauf_ohne_Klimaregion_oder_ohne_Erzeuger_wird_mit_seiner_Meldung_abgewiesen()
    {
        using var db = new TestDatenbank();
        SimulationsjahrTests.ProjektAnlegen("Wärmepumpe", "Heizkessel");
        // Builds the services anew on each call, so every check reads the database as it is at
        // that moment. An empty string means the run is allowed.
        string Sperrgrund() => SimulationAnsichtDienste.Aus(new ProjektDatenquelle().SimulationGaben(1)!)!.Sperrgrund!()!;
        Assert.Equal("", Sperrgrund());

        Sql("DELETE FROM \"Tab_Energieanlagen\"");
        Assert.Equal(Resource.SIM_KARTE_KEINE_ERZEUGER, Sperrgrund());
        // Both conditions now hold, and the missing climate region's message takes precedence over
        // the missing producers'.
        Sql("UPDATE \"Tab_Projekt\" SET \"ID_Klimaregion\" = NULL");
        Assert.Equal(Resource.SIMENG_KEINE_KLIMAREGION, Sperrgrund());
    }
}
