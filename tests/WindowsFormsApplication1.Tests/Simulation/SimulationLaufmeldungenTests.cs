using System;
using System.Linq;
using System.Threading;
using EPOS.UI.Seiten.Simulation;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Der Jahreslauf liest Bereitschaft des Kessels und Betriebsart des BHKW, die die Simulationsansicht schreibt, und
/// schreibt seine Meldungen (Schritt 384); die Ergebnisseite zeigt beides.
/// </summary>
[Collection("Datenbank")]
public class SimulationLaufmeldungenTests
{
    /// <summary>
    /// Der Gaskessel (8 kW, η 0,9, Bereitschaftsverlust 5 % = 0,4 kW) allein vor 20 kWh Heizung je
    /// Stunde in der ersten Jahreshälfte, ohne Bedarf in der zweiten; 1000 h/a Bereitschaft.
    /// </summary>
    [Fact]
    public void Lauf_rechnet_die_Kesselbereitschaft_in_den_Brennstoff_und_meldet_den_ungedeckten_Bedarf()
    {
        using var db = new TestDatenbank();
        SimulationsjahrTests.ProjektAnlegen("Heizkessel", "");
        SchemaMigration.Ausfuehren();
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_WaermebedarfDaten\" SET \"Wert\" = 0 WHERE \"Stunde\" > 4380");
        DataRepository.ExecuteNonQuery("DELETE FROM \"Z_Projekt_Brauchwasser\"");
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Heizkessel\" SET \"Betriebsbereitschaftverlust\" = 5, \"Bereitschaft_Einheit\" = '%'");
        var parameter = SimulationAnsichtDienste.Aus(new ProjektDatenquelle().SimulationGaben(1)!.ToDictionary(g => g.Key, g => g.Value!))!.Parameter!;
        parameter.BereitschaftSchreiben!(1000);

        new SimulationControl().Rechnen(1, null, CancellationToken.None);
        var d = ProjektDatenquelle.ErgebnisDatenLaden(1);

        Assert.Equal(1000, d.Heizkessel.Bereitschaftsstunden);
        Assert.Equal(400.0, d.Heizkessel.BereitschaftsverlustKwh, 6);
        // 8 kWh je Stunde bis Juni durch 0,9, dazu 0,4 MWh Bereitschaft.
        Assert.Equal(4.38 * 8 / 0.9 + 0.4, d.KesselBrennstoffe.Sum(z => z.Wert), 6);
        // 12 kWh je Stunde bleiben bis Juni offen: 52,56 MWh.
        Assert.Equal(1, d.LaufmeldungenAnzahl);
        Assert.StartsWith(MyResource.Resource.SIMENG_WAERME_UNTERDECKUNG + " (52", d.Laufmeldungen);
    }

    /// <summary>
    /// Das stromgeführte BHKW (10 kW Wärme, 5 kW Strom, η 0,9) vor 2 kWh Strom je Stunde und 20 kWh
    /// Heizung bis Juni, ohne Wärmebedarf danach: es gibt das ganze Jahr 2 kWh Strom, seine Wärme
    /// (4 kWh je Stunde) nimmt nur die erste Jahreshälfte auf.
    /// </summary>
    [Fact]
    public void Stromgefuehrtes_BHKW_folgt_dem_Strombedarf_auch_ohne_Waermebedarf()
    {
        using var db = new TestDatenbank();
        SimulationsjahrTests.ProjektAnlegen("BHKW", "Heizkessel");
        SchemaMigration.Ausfuehren();
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_WaermebedarfDaten\" SET \"Wert\" = 0 WHERE \"Stunde\" > 4380");
        DataRepository.ExecuteNonQuery("DELETE FROM \"Z_Projekt_Brauchwasser\"");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_BHKW\" (\"ID\", \"ID_Projekt\", \"Ptherm\", \"Pel\", \"Brennstoff\", \"Wirkungsgrad\") VALUES (7, 1, 10, 5, '1', 90)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"Anzahl\", \"ID_BHKW\") VALUES (12, 1, 11, 'BHKW', 1, 7)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Stromganglinie\" (\"ID\", \"ID_Projekt\", \"Bezeichner\") VALUES (8, 1, 'S')");
        DataRepository.ExecuteNonQuery("WITH RECURSIVE n(i) AS (SELECT 0 UNION ALL SELECT i + 1 FROM n WHERE i < 8759) "
            + "INSERT INTO \"Tab_StromganglinieDaten\" (\"ID_Ganglinie\", \"Stunde\", \"Wert\") SELECT 8, i + 1, 2 FROM n");
        var parameter = SimulationAnsichtDienste.Aus(new ProjektDatenquelle().SimulationGaben(1)!.ToDictionary(g => g.Key, g => g.Value!))!.Parameter!;
        parameter.BetriebsartSchreiben!(1);

        int id = new SimulationControl().Rechnen(1, null, CancellationToken.None);
        var d = ProjektDatenquelle.ErgebnisDatenLaden(1);

        Assert.Equal(17.52, d.Bhkw.StromproduktionMwh, 6);
        Assert.Equal(17.52, d.Bhkw.WaermeproduktionMwh, 6);
        // (2 kWh Strom + 4 kWh Wärme) / 0,9 in jeder Stunde.
        Assert.Equal(58.4, Convert.ToDouble(DataRepository.ExecuteScalar(
            "SELECT \"Gasverbrauch\" FROM \"Tab_ErgebnisBHKW\" WHERE \"ID_Ergebnis\" = ?", new DbParam("@e", id))), 6);
    }
}
