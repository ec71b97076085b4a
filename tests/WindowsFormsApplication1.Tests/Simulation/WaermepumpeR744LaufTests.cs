using System.Threading;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Eine R744-Wärmepumpe mit gewähltem Kreisprozess rechnet im Lauf auf ihm: Leistung und COP der
/// Stunde sind der Punkt des Kreisprozesses, und die Spalten des Schritts 306 tragen die Zählung.
/// </summary>
[Collection("Datenbank")]
public class WaermepumpeR744LaufTests
{
    [Fact]
    public void R744_Waermepumpe_rechnet_ihre_Stunden_auf_dem_Kreisprozess_und_fuellt_die_Spalten()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        void Sql(string sql) => DataRepository.ExecuteNonQuery(sql);
        Sql("INSERT INTO \"Tab_Klimaregion\" (\"ID\", \"Bezeichner\") VALUES (3, 'K')");
        Sql("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\", \"ID_Klimaregion\") VALUES (7, 'CO2', 3)");
        Sql("INSERT INTO \"Tab_Solar\" (\"ID_Klimaregion\", \"Temperatur\") "
            + "WITH RECURSIVE h(n) AS (SELECT 0 UNION ALL SELECT n + 1 FROM h WHERE n < 8759) SELECT 3, 2 FROM h");
        Sql("INSERT INTO \"Tab_Waermebedarf\" (\"ID\", \"ID_Projekt\", \"Bezeichner\") VALUES (5, 7, 'L')");
        Sql("INSERT INTO \"Tab_WaermebedarfDaten\" (\"ID_Ganglinie\", \"Stunde\", \"Wert\") "
            + "WITH RECURSIVE h(n) AS (SELECT 0 UNION ALL SELECT n + 1 FROM h WHERE n < 8759) SELECT 5, n + 1, 5 FROM h");
        Sql("INSERT INTO \"Z_ProjektWaermebedarf\" (\"ID_Projekt\", \"ID_Z\", \"Faktor\") VALUES (7, 5, 1)");
        // Luft-Wasser mit R744, 20 kW (ohne Auslegungsspreizung: Rücklauf der Nennrücklauf des Geräts); die Kennlinie des Datenblatts gäbe COP 9 und rechnet nicht.
        Sql("INSERT INTO \"Tab_WP\" (\"ID\", \"ID_Projekt\", \"Typ\", \"Kaeltemittel\", \"Nennleistung\") VALUES (2, 7, 'Luft-Wasser', 'R744', 20)");
        Sql("INSERT INTO \"Tab_Kenndaten\" (\"ID_WP\", \"Vorlauf\", \"Temperatur\", \"COP\", \"Ptherm\") VALUES (2, 65, -20, 9, 20), (2, 65, 20, 9, 20)");
        Sql("INSERT INTO \"Tab_WP_R744\" (\"ID_WP\", \"ID_Projekt\", \"Kreisprozess_Weg\") VALUES (2, 7, 'R744')");
        Sql("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"Anzahl\", \"ID_WP\", \"Vorlauf\") VALUES (10, 7, 1, 'CO2-WP', 1, 2, 65)");
        Sql("INSERT INTO \"Tab_Einstellungen\" (\"ID_Projekt\", \"Kaskade_1\") VALUES (7, 'Wärmepumpe')");

        int id = new SimulationControl().Rechnen(7, null, CancellationToken.None);

        // Der Punkt des Kreisprozesses bei 2 °C Quelle, 65 °C Vorlauf und dem Nennrücklauf.
        int idWp = 2;
        WaermepumpeR744Kopf kopf = WaermepumpeR744Lauf.KopfLesen(idWp, 10);
        var kp = WaermepumpeR744Lauf.Laden(WaermepumpeR744Ctrl.Laden(idWp, false), kopf, out _);
        WaermepumpeR744Punkt p = WaermepumpeR744Lauf.Punkt(kp, WaermepumpeR744Kanal.Heizung, 2, 65, kp.Geraet.NennRuecklaufC, null);
        Assert.True(p.Kennwert.Cop > 1 && p.Kennwert.Cop < 9);
        double waerme = System.Math.Min(5, p.LeistungMaxKw) * 8760 / 1000.0;
        var modul = DataRepository.GetDataTable("SELECT * FROM \"Tab_ErgebnisWaermepumpeModul\" WHERE \"ID_Ergebnis\" = ?", new DbParam("@e", id)).Rows[0];
        Assert.Equal(waerme, System.Convert.ToDouble(modul["Waermeproduktion"]), 6);
        Assert.Equal(waerme / p.Kennwert.Cop, System.Convert.ToDouble(modul["Stromverbrauch"]), 6);
        // Die Spalten des Schritts 306: alle Stunden in der Betriebsart des Punkts, die JAZ sein COP.
        bool trans = p.Kennwert.Betriebsart == R744Betriebsart.Transkritisch;
        Assert.Equal((trans ? 0 : 8760, trans ? 8760 : 0), (System.Convert.ToInt32(modul["R744_Stunden_Subkritisch"]), System.Convert.ToInt32(modul["R744_Stunden_Transkritisch"])));
        Assert.Equal(p.Kennwert.Cop, System.Convert.ToDouble(modul["R744_JAZ"]), 6);
        Assert.Equal(p.Kennwert.Cop, System.Convert.ToDouble(modul["R744_JAZ_Heizung"]), 6);
        Assert.Equal(kp.Geraet.NennRuecklaufC, System.Convert.ToDouble(modul["R744_Ruecklauf_Mittel_C"]), 6);
    }
}
