using System.Linq;
using System.Threading;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Der Heizkreis im Lauf: der Gebäudelauf rechnet Vor- und Rücklauf auf der Heizkurve des
/// Gebäudes, und die Wärmepumpe arbeitet in der Stunde bei diesem Vorlauf.
/// </summary>
[Collection("Datenbank")]
public class HeizkreisLaufTests
{
    [Fact]
    public void Gebaeudelauf_fuehrt_Vor_und_Ruecklauf_der_Heizkurve_und_die_Waermepumpe_arbeitet_dabei()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        void Sql(string sql) => DataRepository.ExecuteNonQuery(sql);
        Sql("INSERT INTO \"Tab_Klimaregion\" (\"ID\", \"Bezeichner\") VALUES (3, 'K')");
        Sql("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\", \"ID_Klimaregion\") VALUES (7, 'Haus', 3)");
        // Erste Jahreshälfte 0 °C, zweite −10 °C (die Auslegung).
        Sql("INSERT INTO \"Tab_Solar\" (\"ID_Klimaregion\", \"Temperatur\") "
            + "WITH RECURSIVE h(n) AS (SELECT 0 UNION ALL SELECT n + 1 FROM h WHERE n < 8759) SELECT 3, CASE WHEN n < 4380 THEN 0 ELSE -10 END FROM h");
        // Heizkörper 55/45 °C bei 20 °C Raum und −10 °C außen, Exponent 1, Soll immer 20 °C.
        Sql("INSERT INTO \"Tab_Gebaeude\" (\"ID\", \"ID_Projekt\", \"Gebaeudename\", \"Nutzflaeche\", \"Raumhoehe\", "
            + "\"Flaeche_Außenwand\", \"k_Wert_Außenwand\", \"Luftwechsel_Infiltration\", \"Luftwechsel_Nutzer\", \"Raumsolltemperatur_Tag\", "
            + "\"Heizkreis_Aktiv\", \"Heizkurve_Aktiv\", \"Uebergabe_Art\", \"Uebergabe_Exponent\", \"Auslegung_Vorlauf\", \"Auslegung_Ruecklauf\", "
            + "\"Auslegung_Raumtemperatur\", \"Auslegung_Aussentemperatur\") "
            + "VALUES (8, 7, 'Halle', 1000, 3, 100, 0.5, 0, 0, 20, 1, 1, 'RADIATOR', 1, 55, 45, 20, -10)");
        // Luft-Wasser-Wärmepumpe: COP 4 bei 35 °C und 2 bei 55 °C Vorlauf; die Anlage steht auf 55 °C.
        Sql("INSERT INTO \"Tab_WP\" (\"ID\", \"ID_Projekt\", \"Typ\") VALUES (2, 7, 'Luft-Wasser')");
        Sql("INSERT INTO \"Tab_Kenndaten\" (\"ID_WP\", \"Vorlauf\", \"Temperatur\", \"COP\", \"Ptherm\") "
            + "VALUES (2, 35, -20, 4, 20), (2, 35, 20, 4, 20), (2, 55, -20, 2, 20), (2, 55, 20, 2, 20)");
        Sql("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"Anzahl\", \"ID_WP\", \"Vorlauf\") VALUES (10, 7, 1, 'WP', 1, 2, 55)");
        Sql("INSERT INTO \"Tab_Einstellungen\" (\"ID_Projekt\", \"Kaskade_1\") VALUES (7, 'Wärmepumpe')");

        var e = SimulationControl.Laufen(7, null, CancellationToken.None);

        GebaeudeBedarfErgebnis g = e.Gebaeudelaeufe.Single();
        Assert.True(g.Gekoppelt);
        // Bei 0 °C: q = 20/30, Vorlauf 20 + q·30 + q·5 = 43,33 °C, Rücklauf 20 + q·30 − q·5 = 36,67 °C;
        // bei −10 °C die Auslegung 55/45 °C.
        Assert.Equal(20 + 20 + 10 / 3.0, g.VorlaufC[100], 9);
        Assert.Equal(20 + 20 - 10 / 3.0, g.RuecklaufC[100], 9);
        Assert.Equal((55.0, 45.0), (g.VorlaufC[6000], g.RuecklaufC[6000]));
        // Die Wärmepumpe bei 43,33 °C: COP 4 − 2·(43,33 − 35)/20 = 3,1667; bei 55 °C: 2.
        SimulationControl.Laufanlage wp = e.Anlagen.Single(a => a.Schluessel == "WAERMEPUMPE");
        Assert.Equal(4 - 2 * (25 / 3.0) / 20, wp.Waerme[100] / wp.Strom[100], 9);
        Assert.Equal(2.0, wp.Waerme[6000] / wp.Strom[6000], 9);
    }

    /// <summary>
    /// Der Höchstvorlauf 50 °C aus dem Feld der Simulationsseite bleibt beim Wiederöffnen (in der Kopie, der Vorlauf der
    /// Anlage bleibt 55 °C), und die Wärmepumpe deckt bei 43,33 °C Kreisvorlauf, bei 55 °C nichts.
    /// </summary>
    [Fact]
    public void Hoechstvorlauf_der_Waermepumpe_bleibt_und_sie_liefert_nicht_ueber_ihm()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        Halle("1", "NULL", "NULL", "55");
        var parameter = EPOS.UI.Seiten.Simulation.SimulationAnsichtDienste.Aus(new ProjektDatenquelle().SimulationGaben(7)!)!.Parameter!;
        var anlage = parameter.WaermepumpeKonfigurationLaden!(10);
        anlage.VorlaufMax = 50;
        Assert.True(parameter.WaermepumpeKonfigurationSpeichern!(10, anlage).Ok);
        Assert.Equal(((double?)50.0, (int?)55), (parameter.WaermepumpeKonfigurationLaden(10).VorlaufMax, parameter.WaermepumpeKonfigurationLaden(10).Vorlauf));

        SimulationControl.Laufanlage wp = SimulationControl.Laufen(7, null, CancellationToken.None).Anlagen.Single(a => a.Schluessel == "WAERMEPUMPE");
        Assert.True(wp.Waerme[100] > 0);
        Assert.Equal(0, wp.Waerme.Skip(4380).Count(w => w > 0));
    }

    /// <summary>Projekt 7 im Klima K (erste Jahreshälfte 0 °C, zweite −10 °C) mit einer Halle (UA 50 W/K, keine Lüftung).</summary>
    private static void Halle(string heizkurve, string band, string nennKw, string wpVorlauf)
    {
        void Sql(string sql) => DataRepository.ExecuteNonQuery(sql);
        Sql("INSERT INTO \"Tab_Klimaregion\" (\"ID\", \"Bezeichner\") VALUES (3, 'K')");
        Sql("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\", \"ID_Klimaregion\") VALUES (7, 'Haus', 3)");
        Sql("INSERT INTO \"Tab_Solar\" (\"ID_Klimaregion\", \"Temperatur\") "
            + "WITH RECURSIVE h(n) AS (SELECT 0 UNION ALL SELECT n + 1 FROM h WHERE n < 8759) SELECT 3, CASE WHEN n < 4380 THEN 0 ELSE -10 END FROM h");
        Sql("INSERT INTO \"Tab_Gebaeude\" (\"ID\", \"ID_Projekt\", \"Gebaeudename\", \"Nutzflaeche\", \"Raumhoehe\", "
            + "\"Flaeche_Außenwand\", \"k_Wert_Außenwand\", \"Luftwechsel_Infiltration\", \"Luftwechsel_Nutzer\", \"Raumsolltemperatur_Tag\", "
            + "\"Heizkreis_Aktiv\", \"Heizkurve_Aktiv\", \"Uebergabe_Art\", \"Uebergabe_Exponent\", \"Auslegung_Vorlauf\", \"Auslegung_Ruecklauf\", "
            + "\"Auslegung_Raumtemperatur\", \"Auslegung_Aussentemperatur\", \"Regler_Proportionalband\", \"Uebergabe_Leistung_Nenn\") "
            + "VALUES (8, 7, 'Halle', 1000, 3, 100, 0.5, 0, 0, 20, 1, " + heizkurve + ", 'RADIATOR', 1, 55, 45, 20, -10, " + band + ", " + nennKw + ")");
        Sql("INSERT INTO \"Tab_WP\" (\"ID\", \"ID_Projekt\", \"Typ\") VALUES (2, 7, 'Luft-Wasser')");
        Sql("INSERT INTO \"Tab_Kenndaten\" (\"ID_WP\", \"Vorlauf\", \"Temperatur\", \"COP\", \"Ptherm\") "
            + "VALUES (2, 35, -20, 4, 20), (2, 35, 20, 4, 20), (2, 55, -20, 2, 20), (2, 55, 20, 2, 20)");
        Sql("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"Anzahl\", \"ID_WP\", \"Vorlauf\") VALUES (10, 7, 1, 'WP', 1, 2, " + wpVorlauf + ")");
        Sql("INSERT INTO \"Tab_Einstellungen\" (\"ID_Projekt\", \"Kaskade_1\") VALUES (7, 'Wärmepumpe')");
    }

    [Fact]
    public void Proportionalband_des_Raumreglers_laesst_die_Raumluft_unter_dem_Soll_und_mindert_die_Heizleistung()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        // Band 1 K, Nennleistung der Übergabe 1,5 kW.
        Halle("1", "1", "1.5", "55");

        GebaeudeBedarfErgebnis g = SimulationControl.Laufen(7, null, CancellationToken.None).Gebaeudelaeufe.Single();

        // Beharrung bei −10 °C: 1500·(20 − θ)/1 = 50·(θ + 10) gibt θ = 29500/1550 = 19,032 °C und
        // Φ = 50·29,032 = 1,4516 kW statt der 1,5 kW, die das Soll hielten.
        Assert.Equal(29500 / 1550.0, g.RaumtemperaturC[8000], 6);
        Assert.Equal(50 * (29500 / 1550.0 + 10) / 1000, g.Stundenwerte[8000], 6);
    }

    [Fact]
    public void Heizkreis_ohne_Heizkurve_faehrt_mit_Auslegungsvor_und_ruecklauf_und_die_Waermepumpe_dabei()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        // Heizkurve aus, die Anlage steht auf 35 °C.
        Halle("0", "NULL", "NULL", "35");

        var e = SimulationControl.Laufen(7, null, CancellationToken.None);

        GebaeudeBedarfErgebnis g = e.Gebaeudelaeufe.Single();
        Assert.True(g.Gekoppelt);
        Assert.Equal((55.0, 45.0), (g.VorlaufC[100], g.RuecklaufC[100]));
        // Die Wärmepumpe arbeitet beim Auslegungsvorlauf 55 °C des Kreises: COP 2 statt 4 bei 35 °C.
        SimulationControl.Laufanlage wp = e.Anlagen.Single(a => a.Schluessel == "WAERMEPUMPE");
        Assert.Equal(2.0, wp.Waerme[100] / wp.Strom[100], 9);
    }
    [Fact]
    public void Unter_der_untersten_Kennlinie_deckt_die_Waermepumpe_auf_ihr()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        Halle("1", "NULL", "NULL", "55");
        // Die milde Jahreshälfte 10 °C statt 0 °C.
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Solar\" SET \"Temperatur\" = 10 WHERE \"Temperatur\" = 0");

        var e = SimulationControl.Laufen(7, null, CancellationToken.None);

        // Bei 10 °C: q = 10/30, Vorlauf 20 + q·30 + q·5 = 31,67 °C, unter der Kurve 35 °C; die Wärmepumpe
        // läuft auf ihr mit COP 4 und deckt die 0,5 kW der Halle (UA 50 W/K · 10 K) ohne Unterdeckung.
        GebaeudeBedarfErgebnis g = e.Gebaeudelaeufe.Single();
        Assert.Equal(20 + 10 + 5 / 3.0, g.VorlaufC[100], 9);
        SimulationControl.Laufanlage wp = e.Anlagen.Single(a => a.Schluessel == "WAERMEPUMPE");
        Assert.Equal(4.0, wp.Waerme[100] / wp.Strom[100], 9);
        Assert.Equal(0.0, e.Ungedeckt.Sum(), 9);
    }
}
