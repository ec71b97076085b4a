/*
 * Checks that a simulation run drives the battery with the operating mode written through its
 * parameter fields, and that saving the peak-shaving dialog stores the variant, the storage size
 * and the cost rates. The first test builds a project with PV, an hourly load profile and one
 * battery. It writes fields through the gaben helper, runs Rechnen twice and checks the hourly
 * result series. The second test saves through the delegate that PeakShavingGaben returns, then
 * reads the data back. Both tests join the "Datenbank" collection, so they do not run in parallel
 * with other database tests.
 */
using System;
using System.Linq;
using System.Threading;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Der Lauf fährt den Stromspeicher mit der Betriebsführung seiner Variante, wie sie der Parameterblock
/// der Ergebnisseite schreibt. Bisher rechnete er stets mit den Vorgaben (Überschuss laden, Defizit entladen).
/// </summary>
[Collection("Datenbank")]
public class SpeicherBetriebLaufTests
{
    [Fact]
    public void Peak_Shaving_haelt_den_Netzbezug_und_ohne_PV_Ladung_laedt_der_Speicher_keinen_PV_Ueberschuss()
    {
        using var db = new TestDatenbank();
        SimulationsjahrTests.ProjektAnlegen("Wärmepumpe", "Heizkessel");
        ErgebnisreihenSchema.Ausfuehren(null);
        void Sql(string sql) => DataRepository.ExecuteNonQuery(sql);
        // 20 kWp um 12 Uhr, Grundlast 5 kW und um 19 Uhr 35 kW, dazu die Wärmepumpe; Akku 40 kWh/30 kW.
        Sql("UPDATE \"Tab_Solar\" SET \"Globalstrahlung\" = CASE WHEN (\"ID\" - 1) % 24 = 12 THEN 1000 ELSE 0 END");
        Sql("INSERT INTO \"Tab_PV\" (\"ID\", \"ID_Projekt\", \"Leistung\") VALUES (6, 1, 250)");
        Sql("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_PV\", \"PV_Leistung\") VALUES (12, 1, 3, 'PV', 6, 80)");
        Sql("INSERT INTO \"Tab_Stromganglinie\" (\"ID\", \"ID_Projekt\", \"Bezeichner\") VALUES (7, 1, 'Last')");
        // The recursive CTE counts i from 0 to 8759 and stores hour i + 1. Every hour where i % 24
        // = 19 gets 35 and all others get 5, so the year has 365 peak hours.
        Sql("WITH RECURSIVE n(i) AS (SELECT 0 UNION ALL SELECT i + 1 FROM n WHERE i < 8759) INSERT INTO \"Tab_StromganglinieDaten\" (\"ID_Ganglinie\", \"Stunde\", \"Wert\") "
            + "SELECT 7, i + 1, CASE WHEN i % 24 = 19 THEN 35 ELSE 5 END FROM n");
        Sql("INSERT INTO \"Tab_Stromspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Energie\", \"Leistung\") VALUES (8, 1, 'Akku', 40, 30)");
        Sql("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"Anzahl\", \"ID_SP\") VALUES (13, 1, 4, 'Akku', 1, 8)");
        var gaben = StromspeicherReiterGabenTests.Gaben();
        // A missing series comes back as 8760 zeros instead of null, so counts and sums below
        // still work when a run writes no such row.
        double[] Reihe(int id, string name) => SimulationControl.ReihenLesen(id).SingleOrDefault(r => r.Reihe == name)?.Werte ?? new double[8760];

        // Peak-Shaving auf 20 kW mit Graustrom: der Speicher lädt unter dem Ziel aus dem Netz und kappt jede Spitze.
        Assert.True(gaben.SpeicherfeldSchreiben("BERECHNUNGSART", "Peak-Shaving").Erfolg);
        Assert.True(gaben.SpeicherfeldSchreiben("PEAKZIEL", "20").Erfolg);
        Assert.True(gaben.SpeicherfeldSchreiben("BETRIEBSART", "Graustrom").Erfolg);
        int id = new SimulationControl().Rechnen(1, null, CancellationToken.None);
        // The 365 evening hours at 35 kW are already above the 20 kW target. This proves the
        // demand does exceed the target, so the grid-draw check below is not trivially true.
        Assert.True(Reihe(id, SimulationControl.REIHE_STROMBEDARF).Count(w => w > 20) >= 365);
        // The 1e-6 margin allows for floating-point rounding when the battery discharges exactly
        // down to the target.
        Assert.Equal(0, Reihe(id, SimulationControl.REIHE_NETZBEZUG).Count(w => w > 20 + 1e-6));

        // Dauernutzung mit Grünstrom ohne PV-Ladung: keine Ladung, der PV-Überschuss geht ganz ins Netz.
        Assert.True(gaben.SpeicherfeldSchreiben("BERECHNUNGSART", "Dauernutzung").Erfolg);
        Assert.True(gaben.SpeicherfeldSchreiben("BETRIEBSART", "Grünstrom").Erfolg);
        Assert.True(gaben.SpeicherfeldSchreiben("LADEN_PV", "0").Erfolg);
        id = new SimulationControl().Rechnen(1, null, CancellationToken.None);
        Assert.Equal(0.0, Reihe(id, SimulationControl.REIHE_LADUNG).Sum(), 9);
        double[] pv = Reihe(id, SimulationControl.REIHE_PV), direkt = Reihe(id, SimulationControl.REIHE_PV_DIREKT);
        // With no charging, every PV kWh not used directly must go to the grid. For example, 3000
        // generated minus 1800 used directly gives 1200 exported.
        Assert.Equal(pv.Sum() - direkt.Sum(), Reihe(id, SimulationControl.REIHE_EINSPEISUNG).Sum(), 6);
        // Requires a real surplus, so the equality above cannot hold as 0 = 0.
        Assert.True(pv.Sum() - direkt.Sum() > 1000);
    }

    /// <summary>„Übernehmen“ der Lastspitzenkappung schreibt Variante, Speicher und Kostensätze; bisher schloss es die Maske ohne Schreibweg.</summary>
    [Fact]
    public void Uebernehmen_der_Lastspitzenkappung_schreibt_die_Variante_und_die_Kostensaetze()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Stromspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Energie\", \"Leistung\") VALUES (8, 1, 'Akku', 10, 5)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"Anzahl\", \"ID_SP\") VALUES (13, 1, 4, 'Akku', 1, 8)");
        // The "Speichern" entry is cast to a function that takes the preset and a target in kW and
        // returns a message string.
        var speichern = (System.Func<PeakShavingVorbelegung, double?, string?>)new ProjektDatenquelle().PeakShavingGaben(1)!["Speichern"]!;
        var e = new PeakShavingVorbelegung { PKw = 30, KapazitaetKwh = 60, SoCMinProzent = 15, SoCMaxProzent = 85, LeistungspreisEurProKwA = 110,
            KapitalzinsProzent = 4, NutzungsdauerA = 12, CCapEurProKwh = 500, IFixEur = 2000 };
        // A null return means the save succeeded.
        Assert.Null(speichern(e, 20));

        var v = ProjektDatenquelle.VarianteLesen(13);
        // The target of 20 comes from the second argument, while the SoC limits come from the
        // preset.
        Assert.Equal(("Peak-Shaving", (double?)20.0, 15.0, 85.0), (v.Berechnungsart, v.PeakZiel_kW, v.SoC_Min_Prozent, v.SoC_Max_Prozent));
        Assert.Equal((4.0, 12.0), (v.Kapitalzins, v.Nutzungsdauer));
        // The charging power of 30 comes from PKw and the capacity of 60 from KapazitaetKwh.
        Assert.Equal((110.0, 30.0, 60.0), (Convert.ToDouble(DataRepository.ExecuteScalar("SELECT \"Leistungspreis\" FROM \"Tab_StromspeicherVariante\"")),
            SimulationControl.SpeicherLesen(1)[0].LadeleistungKw, SimulationControl.SpeicherLesen(1)[0].KapazitaetKWh));
        var saetze = KatalogkostensatzCtrl.Stromspeicher("Tab_Stromspeicher", 8, 13);
        // CPowEurProKw stays null because the preset never sets a power cost.
        Assert.Equal((500.0, 2000.0, (double?)null), (saetze.CCapEurProKwh!.Value, saetze.IFixEur!.Value, saetze.CPowEurProKw));
        // A second save must also succeed and must leave the stored capacity rate at 500.
        Assert.Null(speichern(e, 20));
        Assert.Equal(500.0, KatalogkostensatzCtrl.Stromspeicher("Tab_Stromspeicher", 8, 13).CCapEurProKwh!.Value);
    }
}
