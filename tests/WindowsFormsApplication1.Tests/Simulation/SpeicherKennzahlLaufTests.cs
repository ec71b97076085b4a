using System;
using System.Linq;
using System.Threading;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Lauf → Laden → Kennzahl mit zwei Stromspeichern: der Lauf schreibt die Mengen des
/// <see cref="ErgebnisStromspeicherModel"/> (kWh, Ladung je Quelle, Einspeisung mit und ohne
/// Speicher, Bereitschaft des Katalogsatzes), die Kennzahlen der Energie zeigen sie.
/// </summary>
[Collection("Datenbank")]
public class SpeicherKennzahlLaufTests
{
    [Fact]
    public void Kennzahlen_der_Speicher_aus_dem_Lauf()
    {
        using var db = new TestDatenbank();
        SimulationsjahrTests.ProjektAnlegen("Wärmepumpe", "Heizkessel");
        ErgebnisreihenSchema.Ausfuehren(null);
        void Sql(string sql) => DataRepository.ExecuteNonQuery(sql);
        // 10 kWp um 12 Uhr, Verbraucher 8,76 MWh; zwei Speicher (1 und 2 kW, die PV speist auch ein), der erste mit 10 W Bereitschaft in seiner Kopie.
        Sql("UPDATE \"Tab_Solar\" SET \"Globalstrahlung\" = CASE WHEN (\"ID\" - 1) % 24 = 12 THEN 1000 ELSE 0 END");
        Sql("INSERT INTO \"Tab_PV\" (\"ID\", \"ID_Projekt\", \"Leistung\") VALUES (6, 1, 250)");
        Sql("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_PV\", \"PV_Leistung\") VALUES (12, 1, 3, 'PV', 6, 40)");
        Sql("INSERT INTO \"Tab_Stromverbraucher\" (\"ID\", \"ID_Projekt\", \"Monat_1\", \"Monat_2\", \"Monat_3\", \"Monat_4\", \"Monat_5\", \"Monat_6\", "
            + "\"Monat_7\", \"Monat_8\", \"Monat_9\", \"Monat_10\", \"Monat_11\", \"Monat_12\") VALUES (7, 1, 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31)");
        Sql("INSERT INTO \"Z_Projekt_Stromverbraucher\" (\"ID_Projekt\", \"ID_Stromverbraucher\", \"Summe\") VALUES (1, 7, 8.76)");
        Sql("INSERT INTO \"Tab_Stromspeicher_STAMM\" (\"ID\", \"Bezeichner\", \"Energie\", \"Leistung\", \"Standby_Verbrauch\") VALUES (1, 'Klein', 10, 5, 10)");
        Sql("INSERT INTO \"Tab_Stromspeicher\" (\"ID\", \"ID_Projekt\", \"ID_Stamm\", \"Energie\", \"Leistung\", \"Standby_Verbrauch\") VALUES (8, 1, 1, 10, 1, 10), (9, 1, NULL, 20, 2, NULL)");
        Sql("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"Anzahl\", \"ID_SP\") VALUES (13, 1, 4, 'Klein', 1, 8), (14, 1, 4, 'Gross', 1, 9)");
        int id = new SimulationControl().Rechnen(1, null, CancellationToken.None);

        var v = new VariantenDaten { Ergebnis = new ErgebnisCtrl().Load(1) };
        double K(string schluessel) => KennzahlenKatalog.Alle().Single(k => k.Schluessel == schluessel).Wert(v)!.Value;
        double Db(string sql) => Convert.ToDouble(DataRepository.ExecuteScalar(sql + " WHERE \"ID_Ergebnis\" = " + id));
        double ladung = Db("SELECT SUM(\"Ladung\") FROM \"Tab_ErgebnisStromspeicher\"");
        Assert.Equal(new[] { "Klein", "Gross" }, v.Ergebnis.Stromspeicher.Select(s => s.Bezeichner));
        Assert.True(ladung > 0);
        Assert.Equal(ladung, K("energie.laden_gesamt"), 9);
        // Ohne BHKW und ohne Netzladung lädt alles aus PV.
        Assert.Equal(0.0, K("energie.laden_fremd"), 9);
        Assert.Equal(Db("SELECT SUM(\"Speicherladung_PV_MWh\") FROM \"Tab_ErgebnisPhotovoltaik\""), ladung, 9);
        // Die Einspeisung der Kennzahl ist die des Laufs; ohne Speicher wäre sie höher.
        double einspeisung = Db("SELECT \"Stromeinspeisung\" FROM \"Tab_ErgebnisEnergiebedarf\"");
        Assert.True(einspeisung > 0);
        Assert.Equal(einspeisung, K("energie.einspeisung"), 9);
        Assert.True(K("eff.laden_gewinn") > 0);
        // 10 W über 8760 Stunden.
        Assert.Equal(0.0876, K("energie.speicher_standby"), 9);
    }

    /// <summary>
    /// Ein Speicher 10 kWh/5 kW, dessen Projektkopie 2 % Selbstentladung je Monat trägt, ruht ohne Last und PV bei 50 % (5 kWh):
    /// nach dem Januar (744 h) hat er 5 · 0,98^(744/730) = 4,8981 kWh.
    /// Bisher las der Lauf die Selbstentladung nicht, der Inhalt blieb 5 kWh.
    /// </summary>
    [Fact]
    public void Die_Selbstentladung_der_Projektkopie_zehrt_den_Inhalt_des_ruhenden_Speichers()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Stromspeicher\" (\"ID\", \"ID_Projekt\", \"Energie\", \"Leistung\", \"Selbstentladung_Prozent_Monat\") VALUES (8, 1, 10, 5, 2)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_SP\") VALUES (13, 1, 4, 'Akku', 8)");
        var s = SimulationControl.StromBilanzieren(new double[8760], null, null, SimulationControl.SpeicherLesen(1));
        Assert.Equal(4.898101867, s.Speicherlauf.EnergieKWh[0][744], 9);
    }
}
