/*
 * Checks that a simulation run and the storage tab's economics use the edited project copy of a
 * catalogue storage, not the catalogue record. Project 1 gets noon-only irradiation, a PV plant, a
 * consumer, a 0.3 grid price and a catalogue storage with efficiency 0.95 and 6000 cycles.
 * Aufnehmen copies the storage into the project, and the copy's fields are then edited to 0.8, 40
 * W standby and 3000 cycles and saved. After Rechnen, the result services are wired through a
 * private ProjektDatenquelle method found by reflection, and their storage summary is compared
 * with hand-computed losses, standby energy, import savings and guaranteed cycles.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Seiten.Simulation;
using WindowsFormsApplication1.MyResource;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Ein Stromspeicher aus dem Katalog (Rundwirkungsgrad 0,95), dessen Projektkopie im Blatt der Seite auf 0,80,
/// 40 W Bereitschaft und 3.000 zugesicherte Zyklen geändert wird: Lauf und Wirtschaftlichkeit des Reiters rechnen mit der Kopie.
/// </summary>
[Collection("Datenbank")]
public class StromspeicherKopieLaufGabenTests
{
    /// <summary>
    /// Verluste von Hand aus Ladung L und Entladung E (ohne Selbstentladung): L · (1 − √0,8) + E · (1/√0,8 − 1); die Bereitschaft
    /// 40 W · 8.760 h = 0,3504 MWh; die Studie des Reiters rechnet mit derselben Einheit, ihr Ertrag aus Bezug ist der Preis
    /// mal dem Netzbezug, den der Lauf mit dem Speicher spart. Bisher las beides den Katalogsatz (0,95, ohne Bereitschaft).
    /// </summary>
    [Fact]
    public void Lauf_und_Wirtschaftlichkeit_nehmen_Wirkungsgrad_Bereitschaft_und_Zyklen_der_Projektkopie()
    {
        using var db = new TestDatenbank();
        // All the following rows refer to project 1, which this helper from SimulationsjahrTests
        // creates.
        SimulationsjahrTests.ProjektAnlegen("Heizkessel", "");
        SchemaMigration.Ausfuehren();
        void Sql(string sql) => DataRepository.ExecuteNonQuery(sql);
        // Irradiation is 1000 only where (ID − 1) % 24 = 12, for example at ID 13 and ID 37. That
        // is hour 12 of each day, so PV output occurs only at noon.
        Sql("UPDATE \"Tab_Solar\" SET \"Globalstrahlung\" = CASE WHEN (\"ID\" - 1) % 24 = 12 THEN 1000 ELSE 0 END");
        Sql("INSERT INTO \"Tab_PV\" (\"ID\", \"ID_Projekt\", \"Leistung\") VALUES (6, 1, 250)");
        Sql("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_PV\", \"PV_Leistung\") VALUES (12, 1, 3, 'PV', 6, 40)");
        // The monthly values equal the day count of each month and sum to 365.
        Sql("INSERT INTO \"Tab_Stromverbraucher\" (\"ID\", \"ID_Projekt\", \"Monat_1\", \"Monat_2\", \"Monat_3\", \"Monat_4\", \"Monat_5\", \"Monat_6\", "
            + "\"Monat_7\", \"Monat_8\", \"Monat_9\", \"Monat_10\", \"Monat_11\", \"Monat_12\") VALUES (7, 1, 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31)");
        Sql("INSERT INTO \"Z_Projekt_Stromverbraucher\" (\"ID_Projekt\", \"ID_Stromverbraucher\", \"Summe\") VALUES (1, 7, 8.0)");
        Sql("INSERT INTO \"energy_carrier\" (\"id\", \"name\", \"pricing_model\", \"price_work\") VALUES (3, 'Netzstrom', 'ELECTRICITY', 0.3)");
        Sql("INSERT INTO \"energy_project_settings\" (\"ID_Projekt\", \"ID_Energieträger\") VALUES (1, 3)");
        // The catalogue record holds efficiency 0.95 and 6000 guaranteed cycles. The asserts below
        // expect the copy's 0.8 and 3000 instead.
        Sql("INSERT INTO \"Tab_Stromspeicher_STAMM\" (\"ID\", \"Bezeichner\", \"Energie\", \"Leistung\", \"Wirkungsgrad_RT\", \"Zyklen_Zugesichert\") VALUES (1, 'Akku 10', 10, 5, 0.95, 6000)");
        var gaben = ProjektDatenquelle.StromspeicherSeiteGaben(1)!;
        // Aufnehmen takes the catalogue ID. The GeraetId of the returned row addresses the project
        // copy that Lesen and Speichern edit.
        var zeile = ((Func<int, AufnahmeErgebnis>)gaben[nameof(StromspeicherDialog.Aufnehmen)])(1).Zeile!;
        var wege = (Satzbearbeitungswege)gaben[nameof(StromspeicherDialog.ProjektsatzWege)];
        var felder = wege.Lesen(zeile.GeraetId);
        // The value is formatted with the current culture so that the field parser sees the
        // locale's decimal separator, for example "0,8" under German settings.
        felder.Single(f => f.Schluessel == "WIRKUNGSGRAD_RT").Wert = (0.8).ToString(CultureInfo.CurrentCulture);
        felder.Single(f => f.Schluessel == "STANDBY").Wert = "40";
        felder.Single(f => f.Schluessel == "ZYKLEN").Wert = "3000";
        // Speichern takes a list of (device id, fields) pairs, here passed as a one-element
        // collection expression.
        Assert.True(wege.Speichern!([(zeile.GeraetId, felder)]).Ok);

        // Rechnen returns the result ID, which keys the result table and the hourly series read
        // below.
        int id = new SimulationControl().Rechnen(1, null, CancellationToken.None);
        var dienste = new SimulationAnsichtDienste();
        // The method is non-public, so reflection is needed. If it is renamed, GetMethod returns
        // null and the call fails with a NullReferenceException.
        typeof(ProjektDatenquelle).GetMethod("SimulationErgebnisEinsetzen", BindingFlags.Instance | BindingFlags.NonPublic)!
            .Invoke(new ProjektDatenquelle(), new object[] { 1, dienste });
        var s = ((SimulationErgebnisDienste)dienste.Ergebnis![nameof(SimulationErgebnisSeite.Dienste)]).Laden(1).Speicher;
        var r = SimulationControl.ReihenLesen(id).ToDictionary(x => x.Reihe, x => x.Werte);

        // Requiring more than 0.5 MWh of charge keeps the loss check from passing trivially at
        // zero.
        Assert.True(s.LadungMwh > 0.5);
        // The round-trip efficiency is split evenly between charging and discharging as √0.8 ≈
        // 0.894. One MWh charged loses about 0.106 MWh, and one MWh discharged costs about 0.118
        // MWh extra.
        Assert.Equal(s.LadungMwh * (1 - Math.Sqrt(0.8)) + s.EntladungMwh * (1 / Math.Sqrt(0.8) - 1), s.VerlusteMwh, 6);
        // 40 W × 8760 h = 350,400 Wh = 0.3504 MWh. This matches to nine places because the copy's
        // standby value is used.
        Assert.Equal(0.3504, Convert.ToDouble(DataRepository.ExecuteScalar("SELECT \"Eigenverbrauch_System\" FROM \"Tab_ErgebnisStromspeicher\" WHERE \"ID_Ergebnis\" = " + id)), 9);
        string W(string bezeichnung) => s.Kennzahlen.Single(z => z.Bezeichnung == bezeichnung).Wert;
        // netzOhne sums max(0, demand − PV) over all 8760 hours, which is the grid import without
        // storage. Its difference to the run's import is the energy the storage saves.
        double netz = r[SimulationControl.REIHE_NETZBEZUG].Sum(), netzOhne = Enumerable.Range(0, 8760)
            .Sum(h => Math.Max(0, r[SimulationControl.REIHE_STROMBEDARF][h] - r[SimulationControl.REIHE_PV][h]));
        // Both sides are formatted as N0 in the current culture, so only the rounded whole number
        // has to match.
        Assert.Equal((0.3 * (netzOhne - netz)).ToString("N0", CultureInfo.CurrentCulture), W(Resource.SP_ERG_ERTRAG_BEZUG));
        // The expected value is the copy's 3000 cycles, not the catalogue's 6000.
        Assert.Equal((3000.0).ToString("N0", CultureInfo.CurrentCulture), W(Resource.SP_ERG_ZYKLEN_ZUGESICHERT));
    }
}
