using System;
using System.Linq;
using System.Threading;
using Bunit;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten.Simulation;
using Microsoft.Extensions.DependencyInjection;
using WindowsFormsApplication1.MyResource;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Der Kessel im Lauf nach seiner Kennlinie: Teillast, Takten unter der Mindestleistung mit Anfahrverlust und
/// Brennwertkennlinie; der Reiter Heizkessel zeigt, was daraus wird.
/// </summary>
[Collection("Datenbank")]
public class KesselbetriebTests
{
    private static void Sql(string sql) => DataRepository.ExecuteNonQuery(sql);

    private static string Reiter(SimulationErgebnisCtrl.HeizkesselErgebnis daten)
    {
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        return ctx.Render<HeizkesselReiter>(p => p.Add(r => r.Daten, daten)).Markup;
    }

    /// <summary>
    /// Gaskessel 8 kW allein (erste Stufe), η 0,95, η30 0,88, Mindestleistung 2,4 kW (30 %), Anfahrverlust 0,5 kWh,
    /// Mindestlaufzeit 30 min; bis Juni 4 kWh je Stunde (50 % Last: η = 0,88 + 0,07 · 20/70 = 0,90, in der ersten Stunde
    /// mit dem Anfahrverlust des Einschaltens), danach 1 kWh (12,5 %: η30 0,88, unter der Mindestleistung ein Start zu 1,2 kWh).
    /// </summary>
    [Fact]
    public void Der_Kessel_brennt_nach_Teillastkennlinie_taktet_mit_Anfahrverlust_und_der_Reiter_zeigt_den_Betrieb()
    {
        using var db = new TestDatenbank();
        SimulationsjahrTests.ProjektAnlegen("Heizkessel", "");
        SchemaMigration.Ausfuehren();
        Sql("DELETE FROM \"Z_Projekt_Brauchwasser\"");
        Sql("UPDATE \"Tab_WaermebedarfDaten\" SET \"Wert\" = CASE WHEN \"Stunde\" <= 4380 THEN 2 ELSE 0.5 END");
        Sql("UPDATE \"Tab_Heizkessel\" SET \"Wirkungsgrad_Gas\" = 0.95, \"Wirkungsgrad_Teillast30\" = 0.88, \"Mindestleistung\" = 2.4, "
            + "\"Anfahrverlust_kWh\" = 0.5, \"Mindestlaufzeit_min\" = 30");

        int id = new SimulationControl().Rechnen(1, null, CancellationToken.None);
        var d = ProjektDatenquelle.ErgebnisDatenLaden(1);

        double[] brennstoff = SimulationControl.ReihenLesen(id).Single(r => r.Reihe.StartsWith(SimulationControl.REIHE_ERZEUGERBRENNSTOFF + "HEIZKESSEL", StringComparison.Ordinal)).Werte;
        Assert.Equal(4 / 0.9 + 0.5, brennstoff[0], 9);
        Assert.Equal(1 / 0.88 + 0.5, brennstoff[5000], 9);
        double jahr = 4380 * (4 / 0.9) + 0.5 + 4380 * (1 / 0.88 + 0.5);
        Assert.Equal(jahr / 1000, d.KesselBrennstoffe.Sum(z => z.Wert), 6);

        var hk = d.Heizkessel;
        var modul = hk.Module.Single();
        Assert.True(hk.MitKennlinie && modul.MitKennlinie && !modul.TeillastVorgabe);
        Assert.Equal(88.0, modul.TeillastwirkungsgradProzent, 9);
        Assert.Equal(4380 * 5 / jahr * 100, hk.WirkungsgradBetriebProzent, 6);
        Assert.Equal(4380 * 5 / (8760 * 8.0) * 100, modul.LaststufeProzent, 6);
        Assert.Equal(4380 * (4 / 0.9 - 4 / 0.95 + 1 / 0.88 - 1 / 0.95), hk.TeillastMehrbrennstoffKwh, 6);
        Assert.Equal(4380, hk.Taktstunden);
        Assert.Equal(2190.5, hk.AnfahrverlustKwh, 6);
        Assert.True(hk.StufeneingangIstGesamtbedarf);
        var reiter = new HeizkesselReiter { Daten = hk };
        Assert.Equal((4380 * 5 / jahr * 100).ToString("N1"), reiter.Kacheln.Last().Wert);
        string markup = Reiter(hk);
        foreach (string text in new[] { Resource.SIMERG_LBL_GESAMTWAERMEBEDARF, Resource.SIMERG_LBL_WIRKUNGSGRAD_BETRIEB, Resource.SIM_SPALTE_LASTSTUFE,
                     Resource.SIMERG_LBL_TEILLAST_MEHRBRENNSTOFF, Resource.SIMERG_LBL_TAKTSTUNDEN, Resource.SIMERG_LBL_ANFAHRVERLUST })
            Assert.Contains(text, markup);
        Assert.DoesNotContain(Resource.SIMERG_LBL_RESTWAERMEBEDARF_STUFENEINGANG, markup);
    }

    /// <summary>
    /// Zwei Brennwert-Gaskessel zu 8 kW, η 0,95, Auslegungsrücklauf 60 °C (über dem Taupunkt 57 °C), vor 20 kWh je
    /// Stunde: der erste mit Brennwertkennlinie hat in keiner Stunde den Brennwertgewinn (0,11) und brennt 8/0,84,
    /// der zweite ohne Kennlinie rechnet mit 0,95 und zeigt keine Brennwertwerte.
    /// </summary>
    [Fact]
    public void Die_Brennwertkennlinie_nimmt_den_Gewinn_ueber_dem_Taupunkt_und_der_Reiter_zeigt_Ruecklauf_und_Anteile()
    {
        using var db = new TestDatenbank();
        SimulationsjahrTests.ProjektAnlegen("Heizkessel", "");
        SchemaMigration.Ausfuehren();
        Sql("DELETE FROM \"Z_Projekt_Brauchwasser\"");
        Sql("UPDATE \"Tab_Heizkessel\" SET \"Wirkungsgrad_Gas\" = 0.95, \"Brennwert\" = 1, \"Kennlinie_Brennwert\" = 1, \"Ruecklauf\" = 60");
        Sql("INSERT INTO \"Tab_Heizkessel\" (\"ID\", \"ID_Projekt\", \"Ptherm\", \"Brennstoff\", \"Wirkungsgrad_Gas\", \"Brennwert\", \"Kennlinie_Brennwert\", \"Ruecklauf\") "
            + "VALUES (5, 1, 8, '1', 0.95, 1, 0, 60)");
        Sql("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_Kessel\") VALUES (12, 1, 10, 'Ohne Kennlinie', 5)");

        new SimulationControl().Rechnen(1, null, CancellationToken.None);
        var hk = ProjektDatenquelle.ErgebnisDatenLaden(1).Heizkessel;

        Assert.True(hk.MitBrennwertkennlinie);
        Assert.Equal(60.0, hk.RuecklaufMittelC, 9);
        Assert.Equal(0.0, hk.BrennwertStundenProzent, 9);
        Assert.Equal(0.0, hk.BrennwertWaermeProzent, 9);
        Assert.Equal(8760 * (8 / 0.84 - 8 / 0.95), hk.BrennwertMehrbrennstoffKwh, 6);
        Assert.Equal(100 * 0.84, hk.Module[0].JahresnutzungsgradProzent, 6);
        Assert.True(hk.Module[0].MitBrennwertkennlinie);
        Assert.Equal(60.0, hk.Module[0].RuecklaufMittelC, 9);
        Assert.False(hk.Module[1].MitBrennwertkennlinie);
        Assert.Equal(95.0, hk.Module[1].JahresnutzungsgradProzent, 6);
        string markup = Reiter(hk);
        Assert.Contains(Resource.SIMERG_LBL_RUECKLAUF_MITTEL, markup);
        Assert.Contains(Resource.SIMERG_LBL_BRENNWERT_MEHRBRENNSTOFF, markup);
    }

    /// <summary>
    /// Brennwertkessel 8 kW mit den Faktoren des Editors η 0,9 und η30 1,05 (über 1 bleibt Faktor), vor 4 kWh je Stunde
    /// (50 % Last): η = 1,05 + (0,9 − 1,05) · 20/70, der Reiter zeigt η30 105 %.
    /// </summary>
    [Fact]
    public void Ein_Teillastwirkungsgrad_ueber_1_bleibt_Faktor()
    {
        using var db = new TestDatenbank();
        SimulationsjahrTests.ProjektAnlegen("Heizkessel", "");
        SchemaMigration.Ausfuehren();
        Sql("DELETE FROM \"Z_Projekt_Brauchwasser\"");
        Sql("UPDATE \"Tab_WaermebedarfDaten\" SET \"Wert\" = 2");
        Sql("UPDATE \"Tab_Heizkessel\" SET \"Wirkungsgrad_Gas\" = 0.9, \"Brennwert\" = 1, \"Wirkungsgrad_Teillast30\" = 1.05");

        int id = new SimulationControl().Rechnen(1, null, CancellationToken.None);

        double[] brennstoff = SimulationControl.ReihenLesen(id).Single(r => r.Reihe.StartsWith(SimulationControl.REIHE_ERZEUGERBRENNSTOFF + "HEIZKESSEL", StringComparison.Ordinal)).Werte;
        Assert.Equal(4 / (1.05 - 0.15 * 20 / 70), brennstoff[0], 9);
        Assert.Equal(105.0, ProjektDatenquelle.ErgebnisDatenLaden(1).Heizkessel.Module.Single().TeillastwirkungsgradProzent, 9);
    }

    /// <summary>Der Reiter Heizkessel zeigt den Strombedarf des Projekts (2 kWh je Stunde) und seinen Netzbezug wie die Übersicht.</summary>
    [Fact]
    public void Der_Reiter_Heizkessel_zeigt_Strombedarf_und_Netzbezug_des_Projekts()
    {
        using var db = new TestDatenbank();
        SimulationsjahrTests.ProjektAnlegen("Heizkessel", "");
        SchemaMigration.Ausfuehren();
        Sql("INSERT INTO \"Tab_Stromganglinie\" (\"ID\", \"ID_Projekt\", \"Bezeichner\") VALUES (8, 1, 'S')");
        Sql("WITH RECURSIVE n(i) AS (SELECT 0 UNION ALL SELECT i + 1 FROM n WHERE i < 8759) "
            + "INSERT INTO \"Tab_StromganglinieDaten\" (\"ID_Ganglinie\", \"Stunde\", \"Wert\") SELECT 8, i + 1, 2 FROM n");

        new SimulationControl().Rechnen(1, null, CancellationToken.None);
        var hk = ProjektDatenquelle.ErgebnisDatenLaden(1).Heizkessel;

        Assert.Equal(17.52, hk.StrombedarfMwh, 6);
        Assert.Equal(17.52, hk.ReststrombedarfMwh, 6);
        Assert.Contains(17.52.ToString("N2"), Reiter(hk));
    }

    /// <summary>
    /// Kessel 8 kW, Mindestleistung 2,4 kW, Mindestlaufzeit 10 min (0,4 kWh je Start), Anfahrverlust 0,5 kWh, das ganze Jahr
    /// 1 kWh je Stunde, in der ersten 4 kWh: er schaltet ohne Takten ein und taktet danach jede Stunde dreimal; die Starts
    /// des Reiters sind die, für die der Anfahrverlust zählt, auch der des Einschaltens.
    /// </summary>
    [Fact]
    public void Die_Starts_des_Kessels_zaehlen_sein_Takten()
    {
        using var db = new TestDatenbank();
        SimulationsjahrTests.ProjektAnlegen("Heizkessel", "");
        SchemaMigration.Ausfuehren();
        Sql("DELETE FROM \"Z_Projekt_Brauchwasser\"");
        Sql("UPDATE \"Tab_WaermebedarfDaten\" SET \"Wert\" = CASE WHEN \"Stunde\" = 1 THEN 2 ELSE 0.5 END");
        Sql("UPDATE \"Tab_Heizkessel\" SET \"Wirkungsgrad_Gas\" = 0.95, \"Mindestleistung\" = 2.4, \"Anfahrverlust_kWh\" = 0.5, \"Mindestlaufzeit_min\" = 10");

        new SimulationControl().Rechnen(1, null, CancellationToken.None);
        var hk = ProjektDatenquelle.ErgebnisDatenLaden(1).Heizkessel;

        Assert.Equal(1 + 3 * 8759, hk.Module.Single().Starts);
        Assert.Equal(hk.Module.Single().Starts * 0.5, hk.AnfahrverlustKwh, 6);
    }

    /// <summary>
    /// Brennwertkessel mit Kennlinie ohne Heizkreis: der Rücklauf 30 °C der Seite Heizkessel („Auslegung für Verteilung“,
    /// an der Anlage) gilt statt der 60 °C der Kopie, so kondensiert er in jeder Stunde.
    /// </summary>
    [Fact]
    public void Ohne_Heizkreis_nimmt_die_Brennwertkennlinie_den_Ruecklauf_der_Kesselseite()
    {
        using var db = new TestDatenbank();
        SimulationsjahrTests.ProjektAnlegen("Heizkessel", "");
        SchemaMigration.Ausfuehren();
        Sql("DELETE FROM \"Z_Projekt_Brauchwasser\"");
        Sql("UPDATE \"Tab_Heizkessel\" SET \"Wirkungsgrad_Gas\" = 0.95, \"Brennwert\" = 1, \"Kennlinie_Brennwert\" = 1, \"Ruecklauf\" = 60");
        Sql("UPDATE \"Tab_Energieanlagen\" SET \"Vorlauf\" = 45, \"Ruecklauf\" = 30 WHERE \"ID\" = 11");

        new SimulationControl().Rechnen(1, null, CancellationToken.None);
        var hk = ProjektDatenquelle.ErgebnisDatenLaden(1).Heizkessel;

        Assert.Equal(30.0, hk.RuecklaufMittelC, 9);
        Assert.Equal(100.0, hk.BrennwertStundenProzent, 9);
        Assert.Equal(95.0, hk.Module.Single().JahresnutzungsgradProzent, 6);
    }
}
