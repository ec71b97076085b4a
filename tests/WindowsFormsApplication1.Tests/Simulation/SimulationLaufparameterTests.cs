using System;
using System.Linq;
using System.Threading;
using EPOS.UI.Seiten.Simulation;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Der Jahreslauf liest die Laufparameter, die die Simulationsansicht schreibt: Netzverluste je
/// Kanal, die Heizgrenze des Kessels und die Einspeisegrenze.
/// </summary>
[Collection("Datenbank")]
public class SimulationLaufparameterTests
{
    /// <summary>
    /// Der Gaskessel (8 kW) allein vor 20 kWh Heizung und 1 kWh Brauchwasser je Stunde; die zweite
    /// Jahreshälfte hat 20 °C, über der gesetzten Heizgrenze (15 °C). Dazu 10 kWp PV mit
    /// 1000 W/m² um 12 Uhr ohne Stromverbraucher.
    /// </summary>
    [Fact]
    public void Lauf_schlaegt_Netzverluste_auf_sperrt_den_Kessel_ueber_der_Heizgrenze_und_regelt_ueber_der_Einspeisegrenze_ab()
    {
        using var db = new TestDatenbank();
        SimulationsjahrTests.ProjektAnlegen("Heizkessel", "");
        SchemaMigration.Ausfuehren();
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Solar\" SET \"Temperatur\" = 20 WHERE \"Temperatur\" = 10");
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Solar\" SET \"Globalstrahlung\" = CASE WHEN (\"ID\" - 1) % 24 = 12 THEN 1000 ELSE 0 END");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_PV\" (\"ID\", \"ID_Projekt\", \"Leistung\") VALUES (6, 1, 250)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_PV\", \"PV_Leistung\") VALUES (12, 1, 3, 'PV', 6, 40)");
        var parameter = SimulationAnsichtDienste.Aus(new ProjektDatenquelle().SimulationGaben(1)!.ToDictionary(g => g.Key, g => g.Value!))!.Parameter!;
        // Heizung 10 % eigen; der eine Wert 8760 kWh/a gilt für Brauchwasser und Prozess (ohne Bedarf).
        parameter.NetzverlusteSchreiben!(8760, Netzverlustvorgabe.EINHEIT_KWH);
        Assert.True(parameter.NetzkanaeleSchreiben!(new Netzverlustvorgabe { HeizungWert = 10, HeizungEinheit = "%" }));
        Assert.True(parameter.EinspeisegrenzeSchreiben!(new Einspeisegrenze(60, "%")));
        parameter.HeizgrenzeSchreiben!(15);

        int id = new SimulationControl().Rechnen(1, null, CancellationToken.None);
        var d = ProjektDatenquelle.ErgebnisDatenLaden(1);
        // 22 kWh Heizung und 2 kWh Brauchwasser je Stunde.
        Assert.Equal(new[] { 192.72, 17.52, 0.0 }, d.Bedarf.KanalMwh.Select(m => Math.Round(m, 6)));
        // Bis Juni 8 kWh je Stunde, danach nur das Brauchwasser (2 kWh).
        Assert.Equal(4.38 * 8 + 4.38 * 2, d.Heizkessel.GedecktMwh, 6);

        // 10 kW um 12 Uhr, 6 kW (60 % von 10 kWp) gehen ins Netz, 4 kW werden abgeregelt.
        double Wert(string sql) => Convert.ToDouble(DataRepository.ExecuteScalar(sql, new DbParam("@e", id)));
        Assert.Equal(365 * 6 / 1000.0, Wert("SELECT \"Stromeinspeisung\" FROM \"Tab_ErgebnisEnergiebedarf\" WHERE \"ID_Ergebnis\" = ?"), 6);
        Assert.Equal(365 * 4 / 1000.0, Wert("SELECT \"Abregelung\" FROM \"Tab_ErgebnisPhotovoltaik\" WHERE \"ID_Ergebnis\" = ?"), 6);
        Assert.Equal(0.0, Wert("SELECT \"Eigenverbrauch\" FROM \"Tab_ErgebnisPhotovoltaik\" WHERE \"ID_Ergebnis\" = ?"), 6);
        Assert.Equal(365 * 4 / 1000.0, new ErgebnisCtrl().Load(1).Photovoltaik.AbregelungMwh!.Value, 6);
    }

    /// <summary>
    /// Die Konfiguration liest mit den Laufparametern, worauf sie wirken: ohne Wärmebedarf wirken
    /// Netzverluste in % nicht (Hinweis der Ansicht); ein Heizlastgang gibt dem Projekt Wärmebedarf.
    /// </summary>
    [Fact]
    public void Konfiguration_liest_ohne_Waermebedarf_die_Wirkung_fuer_den_Netzverlusthinweis()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (4, 'Lager')");
        ParameterDaten Laden() => SimulationAnsichtDienste.Aus(new ProjektDatenquelle().SimulationGaben(4)!.ToDictionary(g => g.Key, g => g.Value!))!.Parameter!.Laden!();
        Assert.Equal(new Einstellungswirkung(false, false, false, false), Laden().Wirkung);

        DataRepository.ExecuteNonQuery("INSERT INTO \"Z_ProjektWaermebedarf\" (\"ID_Projekt\", \"ID_Z\", \"Faktor\") VALUES (4, 40, 1)");
        Assert.Equal(new Einstellungswirkung(true, false, false, false), Laden().Wirkung);
    }
}
