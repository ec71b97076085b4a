/*
 * Tests of the yearly simulation run. ProjektAnlegen builds a minimal project in the test
 * database: climate, heat load profile, hot water, heat pump, boiler and the cascade order. The
 * database tests call Rechnen and then read the stored result back through ProjektDatenquelle or
 * ErgebnisCtrl. Profilverteilen and StromBilanzieren are tested on plain arrays without a
 * database. Each database test opens its own TestDatenbank, and the "Datenbank" collection keeps
 * these tests from running in parallel with the other tests of that collection.
 * SimulationSolarTests builds its projects on top of ProjektAnlegen.
 */
using System;
using System.Linq;
using System.Threading;
using EPOS.UI.Seiten.Simulation;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Der Jahreslauf (<see cref="SimulationControl.Rechnen"/>): Wärmebedarf aus Lastgang und
/// Brauchwasser, gedeckt in der Folge der Kaskade; die Strombilanz mit BHKW, PV, Speicher und Netz;
/// geschrieben und zurückgelesen.
/// </summary>
[Collection("Datenbank")]
public class SimulationsjahrTests
{
    /// <summary>
    /// Ein Projekt 1 mit Klimaregion (erste Jahreshälfte −5 °C, zweite 10 °C), Lastgang 20 kW,
    /// Brauchwasser 8,76 MWh (Monatswerte = Tage, also 1 kWh je Stunde), einer Luft-Wasser-
    /// Wärmepumpe (Vorlauf 35; bei −5 °C 11 kW/COP 2,5, bei 10 °C 14 kW/COP 4) mit 1 kW Heizstab und
    /// einem Gaskessel 8 kW mit 90 %.
    /// </summary>
    internal static void ProjektAnlegen(string kaskade1, string kaskade2)
    {
        // The base schema has to exist first, because every insert below writes into its tables.
        SchemaMigration.BasisschemaAnlegen();
        // Parameters are named @p0, @p1 and so on in argument order, so the values bind in the
        // order they are passed.
        void Sql(string sql, params object[] werte) =>
            DataRepository.ExecuteNonQuery(sql, werte.Select((w, i) => new DbParam("@p" + i, w)).ToArray());
        // The recursive CTE yields i = 0 to 8759, one row per hour of a 365-day year. It is
        // prefixed to each insert that fills an hourly table.
        const string STUNDEN = "WITH RECURSIVE n(i) AS (SELECT 0 UNION ALL SELECT i + 1 FROM n WHERE i < 8759) ";
        Sql("INSERT INTO \"Tab_Klimaregion\" (\"ID\", \"ID_Projekt\", \"Bezeichner\") VALUES (1, 1, 'K')");
        Sql("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\", \"ID_Klimaregion\") VALUES (1, 'P', 1)");
        // Hours 0–4379 get −5 °C and hours 4380–8759 get 10 °C, exactly half a year each. The
        // solar tests later pick the hour of day as (ID − 1) % 24, which assumes these rows get
        // IDs 1 to 8760 in hour order.
        Sql(STUNDEN + "INSERT INTO \"Tab_Solar\" (\"ID_Klimaregion\", \"Temperatur\") SELECT 1, CASE WHEN i < 4380 THEN -5 ELSE 10 END FROM n");
        Sql("INSERT INTO \"Tab_Waermebedarf\" (\"ID\", \"ID_Projekt\", \"Bezeichner\") VALUES (5, 1, 'L')");
        // Every hour gets the value 10, and factor 2 in the next insert turns this into the 20 kW
        // heating load.
        Sql(STUNDEN + "INSERT INTO \"Tab_WaermebedarfDaten\" (\"ID_Ganglinie\", \"Stunde\", \"Wert\") SELECT 5, i + 1, 10 FROM n");
        Sql("INSERT INTO \"Z_ProjektWaermebedarf\" (\"ID_Projekt\", \"ID_Z\", \"Faktor\") VALUES (1, 5, 2)");
        // The monthly values add up to 365 days, which is what makes the 8.76 MWh spread as 1 kWh
        // per hour.
        Sql("INSERT INTO \"Tab_Brauchwasser\" (\"ID\", \"ID_Projekt\", \"Monat_1\", \"Monat_2\", \"Monat_3\", \"Monat_4\", \"Monat_5\", \"Monat_6\", "
            + "\"Monat_7\", \"Monat_8\", \"Monat_9\", \"Monat_10\", \"Monat_11\", \"Monat_12\") VALUES (3, 1, 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31)");
        Sql("INSERT INTO \"Z_Projekt_Brauchwasser\" (\"ID_Projekt\", \"ID_Brauchwasser\", \"Summe\") VALUES (1, 3, 8.76)");
        Sql("INSERT INTO \"Tab_WP\" (\"ID\", \"ID_Projekt\", \"Typ\", \"Heizstab\") VALUES (2, 1, 'Luft-Wasser', 1)");
        // The heat pump has two characteristic points, at −10 °C and 10 °C. The expected values
        // assume linear interpolation. At −5 °C this gives Ptherm 10 + 0.25·4 = 11 kW and COP 2 +
        // 0.25·2 = 2.5.
        Sql("INSERT INTO \"Tab_Kenndaten\" (\"ID_WP\", \"Vorlauf\", \"Temperatur\", \"COP\", \"Ptherm\") VALUES (2, 35, -10, 2, 10), (2, 35, 10, 4, 14)");
        Sql("INSERT INTO \"Tab_Heizkessel\" (\"ID\", \"ID_Projekt\", \"Ptherm\", \"Brennstoff\", \"Wirkungsgrad_Gas\") VALUES (4, 1, 8, '1', 90)");
        Sql("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"Anzahl\", \"ID_WP\", \"Vorlauf\") VALUES (10, 1, 1, 'WP', 1, 2, 35)");
        Sql("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_Kessel\") VALUES (11, 1, 10, 'Kessel', 4)");
        // The caller chooses the cascade order. A generator that is not named in either slot gets
        // no place in the cascade.
        Sql("INSERT INTO \"Tab_Einstellungen\" (\"ID_Projekt\", \"Kaskade_1\", \"Kaskade_2\") VALUES (1, ?, ?)", kaskade1, kaskade2);
    }

    [Fact]
    public void Profil_verteilt_die_Jahressumme_nach_Monatsanteil_und_im_Monat_nach_der_Woche()
    {
        var reihe = new double[8760];
        var monate = new double[12];
        monate[0] = 1;
        var woche = new double[168];
        woche[0] = 3; woche[1] = 1;   // Montag 0 und 1 Uhr
        // Only January receives energy. 5 Mondays × weights (3 + 1) = 20 parts of 50 each, so hour
        // 0 gets 150 and hour 1 gets 50. Hour 168, the next Monday, again gets 150, and nothing
        // lands after hour 744 (31 × 24).
        SimulationControl.Profilverteilen(1000, monate, woche, reihe, 0);
        // Januar: 5 Montage (1., 8., 15., 22., 29.), je 3:1 auf die ersten beiden Stunden.
        Assert.Equal(150.0, reihe[0], 9);
        Assert.Equal(50.0, reihe[1], 9);
        Assert.Equal(150.0, reihe[168], 9);
        Assert.Equal(1000.0, reihe.Sum(), 9);
        Assert.Equal(0.0, reihe.Skip(744).Sum());
        // Ohne Profile gleich verteilt; ohne Summe nichts.
        var gleich = new double[8760];
        // Without profiles, 12000 splits into 1000 per month, then evenly over the month's hours.
        // January has 744 hours and February has 672 (28 × 24).
        SimulationControl.Profilverteilen(12000, null, null, gleich, 0);
        Assert.Equal(1000.0 / 744, gleich[0], 9);
        Assert.Equal(1000.0 / 672, gleich[744], 9);
        // A negative sum leaves the passed array as it was, so its total stays at the 12000 from
        // the previous call.
        SimulationControl.Profilverteilen(-1, null, null, gleich, 0);
        Assert.Equal(12000.0, gleich.Sum(), 6);
    }

    [Fact]
    public void Lauf_deckt_in_der_Kaskadenfolge_schreibt_das_Ergebnis_und_Laden_liest_es_zurueck()
    {
        using var db = new TestDatenbank();
        ProjektAnlegen("Wärmepumpe", "Heizkessel");
        var monate = new System.Collections.Generic.List<double?>();
        // The progress callback records the first argument of each report.
        int id = new SimulationControl().Rechnen(1, (a, t) => monate.Add(a), CancellationToken.None);

        Assert.Equal(id, ErgebnisCtrl.LetzteErgebnisId(1));
        // After a first report, each month sends its start fraction m/12, from 0 up to 11/12.
        Assert.Equal(Enumerable.Range(0, 12).Select(m => (double?)(m / 12.0)), monate.Skip(1).Take(12));
        var d = ProjektDatenquelle.ErgebnisDatenLaden(1);
        Assert.Equal(ErgebnisZustand.Gueltig, d.Zustand);
        // Bedarf 21 kWh je Stunde: Heizung 20, Brauchwasser 1.
        Assert.Equal(183.96, d.Bedarf.WaermebedarfGesamtMwh, 6);
        Assert.Equal(new[] { 175.2, 8.76, 0.0 }, d.Bedarf.KanalMwh.Select(m => Math.Round(m, 6)));
        Assert.Equal(21.0, d.Bedarf.WaermelastMaxKw, 9);
        // Wärmepumpe 11 bzw. 14, Heizstab 1, Kessel 8 bzw. 6, ungedeckt 1 bzw. 0 kWh je Stunde.
        Assert.Equal(109.5, d.Waermepumpe.WaermeproduktionMwh, 6);
        // Electric input is 11/2.5 = 4.4 kW in the first half of the year and 14/4 = 3.5 kW in the
        // second half, each for 4380 h.
        Assert.Equal(4.4 * 4.38 + 3.5 * 4.38, d.Waermepumpe.StromverbrauchMwh, 6);
        Assert.Equal(8.76, d.Waermepumpe.HeizstabWaermeproduktionMwh, 6);
        Assert.Equal(183.96, d.Waermepumpe.StufeneingangMwh, 6);
        // The boiler covers 21 − 11 − 1 = 9, capped at 8, in the first half and 21 − 14 − 1 = 6 in
        // the second half: (8 + 6) × 4.38 = 61.32 MWh. Its stage input adds the 1 kWh per
        // first-half hour that it cannot cover.
        Assert.Equal(61.32, d.Heizkessel.GedecktMwh, 6);
        Assert.Equal(61.32 + 4.38, d.Heizkessel.StufeneingangMwh, 6);
        Assert.Equal(4.38, d.Uebersicht.RestwaermeMwh, 6);
        Assert.Equal(183.96, d.Waermepumpe.GedecktMwh + d.Heizkessel.GedecktMwh + d.Uebersicht.RestwaermeMwh, 6);
        Assert.Equal(90.0, d.Heizkessel.Module.Single().JahresnutzungsgradProzent, 6);
        // Fuel use is the boiler heat divided by the 90 % efficiency.
        Assert.Equal(61.32 / 0.9, Convert.ToDouble(DataRepository.ExecuteScalar(
            "SELECT \"Brennstoffverbrauch\" FROM \"Tab_ErgebnisHeizkesselModul\" WHERE \"ID_Ergebnis\" = ?", new DbParam("@e", id))), 6);

        // Der Kessel vorn deckt zuerst seine 8 kWh; Wärmepumpe und Heizstab teilen sich den Rest.
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Einstellungen\" SET \"Kaskade_1\" = ?, \"Kaskade_2\" = ?",
            new DbParam("@a", "Heizkessel"), new DbParam("@b", "Wärmepumpe"));
        // Each new run gets a larger result ID, and loading reads the latest one.
        Assert.True(new SimulationControl().Rechnen(1, null, CancellationToken.None) > id);
        d = ProjektDatenquelle.ErgebnisDatenLaden(1);
        // With the boiler first it covers 8 kWh × 8760 h = 70.08 MWh. Of the remaining 13 kWh, the
        // heat pump gives 11 in the first half and 13 in the second half, which is 105.12 MWh. The
        // heating rod adds 1 kWh in the first half, 4.38 MWh, and 1 kWh per first-half hour stays
        // uncovered.
        Assert.Equal(70.08, d.Heizkessel.GedecktMwh, 6);
        Assert.Equal(105.12 + 4.38, d.Waermepumpe.GedecktMwh, 6);
        Assert.Equal(183.96, d.Heizkessel.StufeneingangMwh, 6);
        Assert.Equal(4.38, d.Uebersicht.RestwaermeMwh, 6);

        // Ohne Platz in der Kaskade deckt ein Erzeuger nichts.
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Einstellungen\" SET \"Kaskade_1\" = NULL, \"Kaskade_2\" = NULL");
        // With both slots NULL, no generator runs and the whole demand remains as residual heat.
        new SimulationControl().Rechnen(1, null, CancellationToken.None);
        Assert.Equal(183.96, ProjektDatenquelle.ErgebnisDatenLaden(1).Uebersicht.RestwaermeMwh, 6);
    }

    [Fact]
    public void Strombilanz_schliesst_je_Stunde_und_der_Speicher_verschiebt_den_Ueberschuss()
    {
        // Bedarf 2 kWh je Stunde, PV 6 kWh von 10 bis 13 Uhr, BHKW 1 kWh; ein leerer Speicher 10 kWh/5 kW ohne Verluste.
        double[] bedarf = Enumerable.Repeat(2.0, 8760).ToArray(), bhkw = Enumerable.Repeat(1.0, 8760).ToArray();
        double[] pv = Enumerable.Range(0, 8760).Select(h => h % 24 >= 10 && h % 24 < 14 ? 6.0 : 0.0).ToArray();
        var speicher = new SpeicherEngine.FlottenEinheit
        {
            AnlageId = "1", KapazitaetKWh = 10, LadeleistungKw = 5, EntladeleistungKw = 5,
            Ladewirkungsgrad = 1, Entladewirkungsgrad = 1, SocMin = 0, SocMax = 1, SocStart = 0,
        };
        var s = SimulationControl.StromBilanzieren(bedarf, pv, bhkw, new() { speicher });
        for (int h = 0; h < 8760; h++)
        {
            // Per hour, supply splits into direct use, battery charge and feed-in. Demand splits
            // into direct use, battery discharge and grid import.
            Assert.Equal(s.Pv[h] + s.Bhkw[h], s.PvDirekt[h] + s.BhkwDirekt[h] + s.Ladung[h] + s.Einspeisung[h], 9);
            Assert.Equal(s.Bedarf[h], s.PvDirekt[h] + s.BhkwDirekt[h] + s.Entladung[h] + s.Netzbezug[h], 9);
        }
        // Das BHKW deckt zuerst (Deckungsfolge.STROM), die PV den Rest; vor dem ersten Überschuss entlädt nichts.
        Assert.Equal(1.0, s.BhkwDirekt[10], 9);
        Assert.Equal(1.0, s.PvDirekt[10], 9);
        Assert.Equal(0.0, s.Entladung.Take(10).Sum());
        // 10–11 Uhr laden je 5 kWh (voll), 12–13 Uhr wird eingespeist; danach 1 kWh je Stunde aus dem Speicher.
        Assert.Equal(new[] { 5.0, 5.0, 0.0, 0.0 }, s.Ladung.Skip(10).Take(4).Select(x => Math.Round(x, 9)));
        // From 10 to 11 h, the 5 kWh surplus (6 + 1 − 2) fills the battery to 10 kWh. In hours 12
        // and 13 the full battery sends 2 × 5 kWh to the grid.
        Assert.Equal(10.0, s.Einspeisung.Skip(10).Take(4).Sum(), 9);
        Assert.Equal(new[] { 1.0, 1.0 }, s.Entladung.Skip(14).Take(2).Select(x => Math.Round(x, 9)));
        Assert.Equal(0.0, s.Netzbezug[14], 9);
        // Index 0 is the only storage unit, and its hourly content stays between empty and its 10
        // kWh capacity.
        Assert.All(s.Speicherlauf.EnergieKWh[0], e => Assert.InRange(e, 0.0, 10.0 + 1e-9));

        // Ohne PV und ohne Speicher: kein PV-Eigenverbrauch, das BHKW deckt, der Rest kommt aus dem Netz.
        var ohne = SimulationControl.StromBilanzieren(bedarf, null, bhkw, null);
        // A null PV series and a null storage list are both accepted. The CHP covers 1 of the 2
        // kWh, so 1 kWh × 8760 h comes from the grid.
        Assert.Equal(0.0, ohne.PvDirekt.Sum() + ohne.Ladung.Sum() + ohne.Einspeisung.Sum());
        Assert.Equal(8760.0, ohne.Netzbezug.Sum(), 6);
    }

    [Fact]
    public void Lauf_rechnet_die_Stromseite_und_Laden_fuellt_Photovoltaik_Speicher_und_Autarkie()
    {
        using var db = new TestDatenbank();
        ProjektAnlegen("Wärmepumpe", "Heizkessel");
        void Sql(string sql, params object[] werte) =>
            DataRepository.ExecuteNonQuery(sql, werte.Select((w, i) => new DbParam("@p" + i, w)).ToArray());
        // 10 kWp (40 Module à 250 W) bei 1000 W/m² um 12 Uhr; Verbraucher 8,76 MWh (1 kWh je Stunde); Speicher 10 kWh/5 kW.
        Sql("UPDATE \"Tab_Solar\" SET \"Globalstrahlung\" = CASE WHEN (\"ID\" - 1) % 24 = 12 THEN 1000 ELSE 0 END");
        Sql("INSERT INTO \"Tab_PV\" (\"ID\", \"ID_Projekt\", \"Leistung\") VALUES (6, 1, 250)");
        Sql("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_PV\", \"PV_Leistung\") VALUES (12, 1, 3, 'PV', 6, 40)");
        Sql("INSERT INTO \"Tab_Stromverbraucher\" (\"ID\", \"ID_Projekt\", \"Monat_1\", \"Monat_2\", \"Monat_3\", \"Monat_4\", \"Monat_5\", \"Monat_6\", "
            + "\"Monat_7\", \"Monat_8\", \"Monat_9\", \"Monat_10\", \"Monat_11\", \"Monat_12\") VALUES (7, 1, 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31)");
        Sql("INSERT INTO \"Z_Projekt_Stromverbraucher\" (\"ID_Projekt\", \"ID_Stromverbraucher\", \"Summe\") VALUES (1, 7, 8.76)");
        Sql("INSERT INTO \"Tab_Stromspeicher\" (\"ID\", \"ID_Projekt\", \"Energie\", \"Leistung\") VALUES (8, 1, 10, 5)");
        Sql("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_SP\") VALUES (13, 1, 4, 'Akku', 8)");
        new SimulationControl().Rechnen(1, null, CancellationToken.None);

        var d = ProjektDatenquelle.ErgebnisDatenLaden(1);
        var a = d.Autarkie;
        // Strom: Verbraucher 8,76 + Wärmepumpe + Heizstab 8,76 MWh.
        double bedarf = 8.76 + d.Waermepumpe.StromverbrauchMwh + 8.76;
        Assert.Equal(bedarf * 1000, a.StrombedarfKwh, 3);
        // 40 × 250 W = 10 kWp, producing 10 kWh only at 12 h each day: 10 × 365 = 3650 kWh.
        Assert.Equal(3650.0, a.PvErzeugungKwh, 3);
        Assert.Equal(a.StrombedarfKwh, a.EigenDirektKwh + a.SpeichernutzenKwh + a.NetzbezugKwh, 3);
        var pv = d.Photovoltaik;
        Assert.True(d.ReiterPhotovoltaik && d.ReiterStromspeicher);
        Assert.Equal(10.0, pv.ModulleistungKwp.Value, 9);
        // PV output splits into the part used, the part that goes into storage, and feed-in.
        Assert.Equal(pv.StromproduktionMwh, pv.GenutztMwh + pv.Ertragsteile.InSpeicher + a.EinspeisungKwh / 1000, 6);
        Assert.True(d.Speicher.LadungMwh > 0 && d.Speicher.EntladungMwh > 0 && d.Speicher.VerlusteMwh > 0);
        Assert.Equal(10.0, d.Speicher.KapazitaetKwh.Value, 9);
        // Full cycles = discharge / capacity, so MWh × 1000 / 10 kWh is the same as MWh × 100.
        Assert.Equal(d.Speicher.EntladungMwh * 100, d.Speicher.Vollzyklen, 6);
        Assert.Equal(a.NetzbezugKwh / 1000, d.Uebersicht.ReststromMwh, 6);
    }

    [Fact]
    public void Abbruch_im_Lauf_wirft_und_schreibt_kein_Ergebnis()
    {
        using var db = new TestDatenbank();
        ProjektAnlegen("Wärmepumpe", "Heizkessel");
        using var abbruch = new CancellationTokenSource();
        // The callback cancels the token as soon as progress passes 0.2, and Rechnen then throws.
        Assert.Throws<OperationCanceledException>(() => new SimulationControl().Rechnen(1,
            (a, t) => { if (a > 0.2) abbruch.Cancel(); }, abbruch.Token));
        // An ID of 0 means the project has no stored result, so loading reports it as not
        // calculated.
        Assert.Equal(0, ErgebnisCtrl.LetzteErgebnisId(1));
        Assert.Equal(ErgebnisZustand.NichtGerechnet, ProjektDatenquelle.ErgebnisDatenLaden(1).Zustand);
    }

    [Fact]
    public void Laden_liest_die_Einspeisung_des_BHKW_aus_der_Spalte_des_Schritts_239()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        // A bare result row is written without any run, so Load reads the BHKW value exactly as it
        // was stored.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Ergebnis\" (\"ID_Projekt\") VALUES (?)", new DbParam("@p", 1));
        // LetzteErgebnisId returns the ID of the result row inserted just above, which links the
        // BHKW row to it.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_ErgebnisBHKW\" (\"ID_Ergebnis\", \"Stromeinspeisung\") VALUES (?, ?)",
            new DbParam("@e", ErgebnisCtrl.LetzteErgebnisId(1)), new DbParam("@s", 12.5));
        Assert.Equal(12.5, new ErgebnisCtrl().Load(1).BHKW.StromeinspeisungMwh);
    }
}
