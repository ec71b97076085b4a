/*
 * Runs one full-year simulation of project 1 and checks that the result page agrees with the
 * hourly series of that same run. Lauf builds the project, migrates the schema and seeds PV,
 * consumers and a storage with standby draw by SQL. It then writes a 2 kW feed-in limit through
 * the parameter service and runs SimulationControl.Rechnen. The private
 * SimulationErgebnisEinsetzen fills the result services, and Lauf returns the loaded result data
 * together with the run's series by name. The tests recompute the expected figures from those
 * series. Each test creates its own TestDatenbank before calling Lauf.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using EPOS.UI.Seiten.Simulation;
using WindowsFormsApplication1.MyResource;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Ergebnisseite aus ihren Gaben nach einem Lauf mit 10 kWp um 12 Uhr, 8 MWh Verbrauchern, einem Speicher mit 25 W Bereitschaft
/// und 2 kW Einspeisegrenze: der Stromspeicher-Reiter rechnet Eigenverbrauch und Einspeisung ohne
/// Speicher mit der Grenze und ohne Abregelung als genutzt; die Bereitschaft zählt überall zum
/// Bedarf, den Direktnutzung, Speicher und Netz decken.
/// </summary>
[Collection("Datenbank")]
public class StromspeicherEinspeisegrenzeBereitschaftGabenTests
{
    private static (SimulationErgebnisDaten Daten, Dictionary<string, double[]> Reihen) Lauf()
    {
        SimulationsjahrTests.ProjektAnlegen("Heizkessel", "");
        SchemaMigration.Ausfuehren();
        void Sql(string sql) => DataRepository.ExecuteNonQuery(sql);
        // Irradiance is 1000 only on rows whose (ID − 1) modulo 24 is 12, for example IDs 13 and
        // 37, and 0 everywhere else, which confines PV output to one hour per day.
        Sql("UPDATE \"Tab_Solar\" SET \"Globalstrahlung\" = CASE WHEN (\"ID\" - 1) % 24 = 12 THEN 1000 ELSE 0 END");
        Sql("INSERT INTO \"Tab_PV\" (\"ID\", \"ID_Projekt\", \"Leistung\") VALUES (6, 1, 250)");
        Sql("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_PV\", \"PV_Leistung\") VALUES (12, 1, 3, 'PV', 6, 40)");
        Sql("INSERT INTO \"Tab_Stromverbraucher\" (\"ID\", \"ID_Projekt\", \"Monat_1\", \"Monat_2\", \"Monat_3\", \"Monat_4\", \"Monat_5\", \"Monat_6\", "
            + "\"Monat_7\", \"Monat_8\", \"Monat_9\", \"Monat_10\", \"Monat_11\", \"Monat_12\") VALUES (7, 1, 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31)");
        Sql("INSERT INTO \"Z_Projekt_Stromverbraucher\" (\"ID_Projekt\", \"ID_Stromverbraucher\", \"Summe\") VALUES (1, 7, 8.0)");
        Sql("INSERT INTO \"Tab_Stromspeicher_STAMM\" (\"ID\", \"Bezeichner\", \"Energie\", \"Leistung\", \"Standby_Verbrauch\") VALUES (1, 'Akku 10', 10, 5, 25)");
        Sql("INSERT INTO \"Tab_Stromspeicher\" (\"ID\", \"ID_Projekt\", \"ID_Stamm\", \"Energie\", \"Leistung\", \"Standby_Verbrauch\") VALUES (8, 1, 1, 10, 5, 25)");
        // Makes storage copy 8 (catalog 1, standby 25) a type-4 plant of project 1, so the run
        // includes it.
        Sql("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"Anzahl\", \"ID_SP\") VALUES (13, 1, 4, 'Akku 10', 1, 8)");
        var parameter = ((SimulationAnsichtDienste)new ProjektDatenquelle().SimulationGaben(1)![SimulationAnsichtDienste.PARAMETER]!).Parameter!;
        // The limit is written before Rechnen so the run uses it, and the call must report
        // success.
        Assert.True(parameter.EinspeisegrenzeSchreiben!(new Einspeisegrenze(2, "kW")));
        // The returned run id selects the series that are read back at the end.
        int id = new SimulationControl().Rechnen(1, null, CancellationToken.None);
        var dienste = new SimulationAnsichtDienste();
        // SimulationErgebnisEinsetzen is non-public, so it is called by reflection on a new
        // ProjektDatenquelle to fill dienste.Ergebnis for project 1.
        typeof(ProjektDatenquelle).GetMethod("SimulationErgebnisEinsetzen", BindingFlags.Instance | BindingFlags.NonPublic)!
            .Invoke(new ProjektDatenquelle(), new object[] { 1, dienste });
        var gaben = (SimulationErgebnisDienste)dienste.Ergebnis![nameof(SimulationErgebnisSeite.Dienste)];
        return (gaben.Laden(1), SimulationControl.ReihenLesen(id).ToDictionary(x => x.Reihe, x => x.Werte));
    }

    /// <summary>Ohne Speicher speist je Stunde min(2 kW, PV − Bedarf) ein, direkt genutzt ist min(PV, Bedarf); mit Speicher wie im Autarkiereiter.</summary>
    [Fact]
    public void Eigenverbrauch_und_Einspeisung_ohne_Speicher_mit_der_Einspeisegrenze()
    {
        using var db = new TestDatenbank();
        var (d, r) = Lauf();
        double[] pv = r[SimulationControl.REIHE_PV], bedarf = r[SimulationControl.REIHE_STROMBEDARF];
        // Per hour the surplus max(0, pv − bedarf) is capped at 2, summed and divided by 1000; for
        // example pv 9 and bedarf 1 give min(2, 8) = 2, and the other 6 are not counted.
        double einspOhne = Enumerable.Range(0, 8760).Sum(h => Math.Min(2.0, Math.Max(0, pv[h] - bedarf[h]))) / 1000.0;
        double genutztOhne = Enumerable.Range(0, 8760).Sum(h => Math.Min(pv[h], bedarf[h]));
        string N(double w, string f) => w.ToString(f, CultureInfo.CurrentCulture);

        var s = d.Speicher;
        // Curtailment above zero shows that the 2 kW limit actually cut PV in this run, so the
        // comparison figures below depend on it.
        Assert.True(d.Photovoltaik.AbregelungMwh > 0);
        // The Vergleich column holds the value without storage, formatted with two decimals in the
        // current culture as on the page.
        Assert.Equal(N(einspOhne, "N2"), s.Kennzahlen.Single(z => z.Bezeichnung == Resource.SP_ERG_EINSPEISUNG_MIT).Vergleich);
        Assert.Equal(N(genutztOhne / 1000.0, "N2"), s.Kennzahlen.Single(z => z.Bezeichnung == Resource.SP_ERG_DIREKTVERBRAUCH).Vergleich);
        var eigen = s.Kennzahlen.Single(z => z.Bezeichnung == Resource.SP_ERG_EIGENVERBRAUCH);
        Assert.Equal(N(d.Autarkie.EigenverbrauchsquoteProzent, "N1"), eigen.Wert);
        // Own-use share without storage is the directly usable PV over total PV in percent, with
        // one decimal.
        Assert.Equal(N(genutztOhne / pv.Sum() * 100.0, "N1"), eigen.Vergleich);
        Assert.Equal(eigen.Wert + " %", s.Kacheln.Single(k => k.Item1 == Resource.SP_ERG_KERN_EIGENVERBRAUCH).Item2);
    }

    /// <summary>PV-, Speicher-, Übersichts- und Autarkiereiter decken denselben Bedarf samt Bereitschaft mit derselben Entladung.</summary>
    [Fact]
    public void Bereitschaft_der_Speicher_zaehlt_in_allen_Reitern_zum_Bedarf()
    {
        using var db = new TestDatenbank();
        var (d, r) = Lauf();
        double Mwh(string reihe) => r[reihe].Sum() / 1000.0;
        double entladung = Mwh(SimulationControl.REIHE_ENTLADUNG);
        // Covered demand is direct PV plus storage discharge plus grid import in MWh; it exceeds
        // the consumer demand by 25 W × 8760 h = 219 kWh = 0.219 MWh, checked to six decimals.
        double gedeckt = Mwh(SimulationControl.REIHE_PV_DIREKT) + entladung + Mwh(SimulationControl.REIHE_NETZBEZUG);
        // 25 W über 8760 Stunden.
        Assert.Equal(Mwh(SimulationControl.REIHE_STROMBEDARF) + 0.219, gedeckt, 6);

        // Every tab must report the same discharge and the same covered demand including standby;
        // the autarky tab works in kWh, hence the factor 1000 and three decimals.
        Assert.Equal(entladung, d.Photovoltaik.Bedarfsteile.AusSpeicher, 6);
        Assert.Equal(entladung, d.Speicher.EntladungMwh, 6);
        Assert.Equal(gedeckt, d.Photovoltaik.Bedarfsteile.Bedarf, 6);
        Assert.Equal(gedeckt, d.Uebersicht.StrombedarfMwh, 6);
        Assert.Equal(gedeckt * 1000.0, d.Autarkie.StrombedarfKwh, 3);
        Assert.Equal(gedeckt.ToString("N2", CultureInfo.CurrentCulture), d.Speicher.Kennzahlen.Single(z => z.Bezeichnung == Resource.SP_ERG_LAST).Wert);
    }
}
