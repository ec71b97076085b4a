using System.Linq;
using System.Threading;
using EPOS.UI.Dialoge.Simulation;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Obergrenzen der Ladeaufträge an einem Puffer: die Grenze eines Auftrags beendet nur das Laden der
/// Aufträge mit dieser oder kleinerer Grenze, ein Auftrag mit PV-Priorität lädt in Stunden mit PV-Überschuss weiter.
/// </summary>
[Collection("Datenbank")]
public class SimulationPvLadegrenzeTests
{
    /// <summary>
    /// Wärmepumpe 16 kW (PV-Priorität 1, Ladepriorität 2, Grenze 50 %, mit PV 95 %) und Kessel 30 kW (Ladepriorität 1, Grenze 50 %)
    /// laden nur den Kombipuffer 23,2 kWh (Ein 15 %, Aus 90 %), der den Bedarf von 6 kWh je Stunde gibt; 10 kWp PV um 11 und 12 Uhr.
    /// Der Kessel füllt ihn um 10 Uhr auf seine 50 % (11,6 kWh); um 11 Uhr bleiben nach der Abgabe 5,6 kWh, die Wärmepumpe lädt
    /// 16 kWh (21,6), um 12 Uhr nach der Abgabe (15,6) die 6,44 kWh bis 95 % (22,04). Bisher beendete die Grenze des Kessels
    /// das Laden bis 15 %, die Wärmepumpe lud nie.
    /// </summary>
    [Fact]
    public void Die_Waermepumpe_mit_PV_Prioritaet_laedt_auch_nach_der_Grenze_des_Kessels_bis_zur_PV_Obergrenze()
    {
        using var db = new TestDatenbank();
        SimulationsjahrTests.ProjektAnlegen("Wärmepumpe", "Heizkessel");
        SenkenLadevorgabenSchema.Ausfuehren(null);
        void Sql(string sql) => DataRepository.ExecuteNonQuery(sql);
        Sql("UPDATE \"Tab_WP\" SET \"Heizstab\" = 0");
        Sql("UPDATE \"Tab_Kenndaten\" SET \"Ptherm\" = 16");
        Sql("UPDATE \"Tab_Heizkessel\" SET \"Ptherm\" = 30");
        Sql("UPDATE \"Z_ProjektWaermebedarf\" SET \"Faktor\" = 0.5");
        Sql("UPDATE \"Tab_Solar\" SET \"Globalstrahlung\" = CASE WHEN (\"ID\" - 1) % 24 IN (11, 12) THEN 1000 ELSE 0 END");
        Sql("INSERT INTO \"Tab_PV\" (\"ID\", \"ID_Projekt\", \"Leistung\") VALUES (6, 1, 250)");
        Sql("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_PV\", \"PV_Leistung\") VALUES (12, 1, 3, 'PV', 6, 40)");
        Sql("INSERT INTO \"Tab_Pufferspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Gesamtvolumen\", \"Vorlauf\", \"Ruecklauf\", "
            + "\"Nutzung_Heizung\", \"Nutzung_Brauchwasser\", \"Schwelle_Ein\", \"Schwelle_Aus\") VALUES (8, 1, 'Kombi', 1000, 60, 40, 1, 1, 15, 90)");
        void Senke(int anlage, SenkenzeileDaten zeile) => Assert.True(((WaermesenkeDienste)ProjektDatenquelle.SenkenblattGaben(1, anlage)![nameof(WaermesenkeDialog.Dienste)])
            .Schreiben(new[] { zeile }, System.Array.Empty<int>()));
        Senke(10, new SenkenzeileDaten { Ziel = "PufferKombi", IdPuffer = 8, Ladeprio = 2, LadeprioPv = 1, Ladegrenze = 50 });
        Senke(11, new SenkenzeileDaten { Ziel = "PufferKombi", IdPuffer = 8, Ladeprio = 1, Ladegrenze = 50 });

        var e = SimulationControl.Laufen(1, null, CancellationToken.None);
        var p = e.Solar.Puffer.Single();
        var pumpe = e.Anlagen.Single(a => a.Schluessel == "WAERMEPUMPE");
        Assert.Equal(new[] { 11.6, 21.6, 22.04 }, p.SOC_stuendlich.Skip(10).Take(3).Select(s => System.Math.Round(s, 9)));
        Assert.Equal(new[] { 0, 16, 6.44 }, pumpe.Pufferladung.Skip(10).Take(3).Select(w => System.Math.Round(w, 9)));
    }
}
