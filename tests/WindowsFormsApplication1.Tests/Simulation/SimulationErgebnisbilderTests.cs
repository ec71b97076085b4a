using System.Collections.Generic;
using System.Linq;
using System.Threading;
using EPOS.UI.Seiten.Simulation;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Was die Ergebnisseite und der Bericht aus einem Lauf zeigen: die Bilder der Autarkie, der
/// Ringe, der Wärmepumpe über der Außentemperatur und des Kessels, die Kacheln Brennstoffspitze
/// und maximale Einstrahlung und die Energiekennzahlen (Strom mit Erzeugern, Wärme je Kanal).
/// </summary>
[Collection("Datenbank")]
public class SimulationErgebnisbilderTests
{
    private static void Sql(string sql, params object[] werte) =>
        DataRepository.ExecuteNonQuery(sql, werte.Select((w, i) => new DbParam("@p" + i, w)).ToArray());

    /// <summary>
    /// Das Projekt der Simulationstests (Wärmepumpe mit Heizstab vor dem Gaskessel) mit 10 kWp PV
    /// bei 1000 W/m² um 12 Uhr und einer Stromganglinie von 4 kW; gerechnet.
    /// </summary>
    private static Dictionary<string, double[]> Rechnen()
    {
        SimulationsjahrTests.ProjektAnlegen("Wärmepumpe", "Heizkessel");
        Sql("UPDATE \"Tab_Solar\" SET \"Globalstrahlung\" = CASE WHEN (\"ID\" - 1) % 24 = 12 THEN 1000 ELSE 0 END");
        Sql("INSERT INTO \"Tab_PV\" (\"ID\", \"ID_Projekt\", \"Leistung\") VALUES (6, 1, 250)");
        Sql("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_PV\", \"PV_Leistung\") VALUES (12, 1, 3, 'PV', 6, 40)");
        Sql("INSERT INTO \"Tab_Stromganglinie\" (\"ID\", \"ID_Projekt\", \"Bezeichner\") VALUES (7, 1, 'S')");
        Sql("WITH RECURSIVE n(i) AS (SELECT 0 UNION ALL SELECT i + 1 FROM n WHERE i < 8759) "
            + "INSERT INTO \"Tab_StromganglinieDaten\" (\"ID_Ganglinie\", \"Stunde\", \"Wert\") SELECT 7, i + 1, 4 FROM n");
        int id = new SimulationControl().Rechnen(1, null, CancellationToken.None);
        return SimulationControl.ReihenLesen(id).ToDictionary(r => r.Reihe, r => r.Werte);
    }

    [Fact]
    public void Bilder_und_Kacheln_der_Ergebnisseite_kommen_aus_den_Reihen_des_Laufs()
    {
        using var db = new TestDatenbank();
        var reihen = Rechnen();
        var bild = ProjektDatenquelle.Ergebnisbilder(1);
        foreach (string schluessel in new[] { "RING_WAERME", "RING_STROM", "AUTARKIE_MONATE", "AUTARKIE_LASTGANG_WAERME",
                     "KESSEL_BRENNSTOFF", "KESSEL_HERLEITUNG", "BEDARF_STROM_MONATE" })
            Assert.True(bild(new Bildauftrag(schluessel)) != null, schluessel);
        Assert.NotNull(bild(new Bildauftrag("AUTARKIE_MONATE", false, -1, null, 0, true)));

        // Der Lastgang der Autarkie zeigt die gewählten Reihen.
        var d = ProjektDatenquelle.ErgebnisDatenLaden(1);
        string pv = d.Autarkie.StromLastgangReihen.Single(r => r.Schluessel == "PV").Text;
        Assert.Equal(new[] { pv }, bild(new Bildauftrag("AUTARKIE_LASTGANG_STROM", false, -1, new[] { "PV" })).Reihen.Select(r => r.Name));

        // Je Grad Außentemperatur (−5 °C, 10 °C) die höchste Last: 20 kW Lastgang + 1 kW Brauchwasser,
        // die Wärmepumpe nach ihrer Kennlinie.
        var bivalenz = bild(new Bildauftrag("WP_BIVALENZ")).Reihen;
        Assert.Equal(new[] { 21.0, 21.0 }, bivalenz[0].Werte.Select(w => System.Math.Round(w, 6)));
        double[] wp = reihen["ERZEUGER:WAERMEPUMPE:10"];
        Assert.Equal(new[] { wp.Take(4380).Max(), wp.Skip(4380).Max() }, bivalenz[1].Werte);
        Assert.Equal(3, bild(new Bildauftrag("WP_LEISTUNG_TEMPERATUR")).Reihen.Count);

        // Kacheln: die höchste Stunde des Gasbezugs, die Einstrahlung aus dem PV-Ertrag.
        Assert.True(d.Heizkessel.GasspitzeKw > 0);
        Assert.Equal(reihen["BEZUG:1"].Max(), d.Heizkessel.GasspitzeKw, 9);
        Assert.Equal(1000.0, d.Photovoltaik.MaxEinstrahlungWm2, 6);

        // Die Legenden der Ringe: je Erzeuger bzw. Quelle die Menge des Laufs und ihr Anteil; die Kacheln ohne den Rest.
        double Mwh(string reihe) => reihen[reihe].Sum() / 1000.0;
        var waerme = d.Uebersicht.WaermeLegende;
        Assert.Equal(new[] { Mwh("ERZEUGER:WAERMEPUMPE:10"), Mwh("ERZEUGER:HEIZSTAB:10"), Mwh("ERZEUGER:HEIZKESSEL:11"), Mwh("UNGEDECKT") },
            waerme.Select(a => a.Mwh));
        Assert.Equal(new[] { false, false, false, true }, waerme.Select(a => a.IstRest));
        Assert.Equal(100.0 * Mwh("ERZEUGER:HEIZKESSEL:11") / d.Uebersicht.WaermebedarfMwh, waerme[2].Prozent, 6);
        var strom = d.Uebersicht.StromLegende;
        Assert.Equal(new[] { Mwh("STROM:PV_DIREKT"), Mwh("STROM:NETZBEZUG") }, strom.Select(a => a.Mwh));
        Assert.Equal(100.0, strom.Sum(a => a.Prozent), 6);
        Assert.Equal(3, Deckungskacheln.WaermeAnteile(d.Uebersicht, d.Zustand).Count);
    }

    [Fact]
    public void Bivalenzpunkt_ist_die_waermste_Stunde_in_der_die_Waermepumpe_nicht_allein_deckt()
    {
        using var db = new TestDatenbank();
        // Bei 10 °C (zweite Jahreshälfte) nur 2 × 5 kW + 1 kW Brauchwasser: die Wärmepumpe (14 kW) deckt allein;
        // bei −5 °C 21 kW gegen ihre 11 kW, der Heizstab und der Kessel decken mit.
        SimulationsjahrTests.ProjektAnlegen("Wärmepumpe", "Heizkessel");
        Sql("UPDATE \"Tab_WaermebedarfDaten\" SET \"Wert\" = 5 WHERE \"Stunde\" > 4380");
        new SimulationControl().Rechnen(1, null, CancellationToken.None);

        var wp = ProjektDatenquelle.ErgebnisDatenLaden(1).Waermepumpe;
        Assert.True(wp.BivalenzpunktVorhanden);
        Assert.Equal(-5.0, wp.Bivalenzpunkt);
    }

    [Fact]
    public void Energiekennzahlen_zaehlen_den_Erzeugerstrom_einmal_und_lesen_den_Waermebedarf_je_Kanal()
    {
        using var db = new TestDatenbank();
        var reihen = Rechnen();
        double Mwh(string reihe) => reihen[reihe].Sum() / 1000.0;
        var zeilen = ProjektDatenquelle.EnergieLaden(1).Zeilen.ToDictionary(z => z.Schluessel, z => z.Zellen[0].Wert ?? double.NaN);

        Assert.Equal(35.04, zeilen["energie.strombedarf"], 6);
        double erzeuger = Mwh("ERZEUGERSTROM:WAERMEPUMPE:10") + Mwh("ERZEUGERSTROM:HEIZSTAB:10");
        Assert.Equal(35.04 + erzeuger, zeilen["energie.strombedarf_mit_erzeugern"], 6);
        Assert.Equal(Mwh("STROM:BEDARF"), zeilen["energie.strombedarf_mit_erzeugern"], 6);
        Assert.Equal(Mwh("BEDARF:0"), zeilen["energie.waermebedarf_heizung"], 6);
        Assert.Equal(Mwh("BEDARF:1"), zeilen["energie.waermebedarf_brauchwasser"], 6);
        // Die Ergebnisseite zeigt weiter den Strombedarf der Bilanz.
        Assert.Equal(Mwh("STROM:BEDARF"), ProjektDatenquelle.ErgebnisDatenLaden(1).Uebersicht.StrombedarfMwh, 6);
    }

    /// <summary>Die Werte der Reihe eines Bildes nach ihrem Namen (ihr Schlüssel in der Bildsprache).</summary>
    private static double[] Werte(WindowsFormsApplication1.Zeichnung.Zeichenmodell bild, string schluessel) =>
        bild.Reihen.First(r => r.Name == Simulationsbildsprache.Anzeige.T(schluessel)).Werte;

    [Fact]
    public void Energiebezug_der_Waermepumpe_zeigt_ihren_Strom_und_der_Bedarf_je_Art_im_Jahr_die_Stunden()
    {
        using var db = new TestDatenbank();
        var reihen = Rechnen();
        var bild = ProjektDatenquelle.Ergebnisbilder(1);

        // Energiebezug Strom: je Monat der Strom der Wärmepumpe und des Heizstabs, nicht ihre Wärme.
        var bezug = bild(new Bildauftrag("WP_MONATE", Groesse: Bildauftrag.GROESSE_BEZUG));
        Assert.Equal(reihen["ERZEUGERSTROM:WAERMEPUMPE:10"].Sum() / 1000, Werte(bezug, "SIMERG_REIHE_STROM_WP").Sum(), 6);
        Assert.Equal(reihen["ERZEUGERSTROM:HEIZSTAB:10"].Sum() / 1000, Werte(bezug, "SIMERG_REIHE_STROM_HEIZSTAB").Sum(), 6);
        var jahr = bild(new Bildauftrag("WP_MONATE", Jahr: true, Groesse: Bildauftrag.GROESSE_BEZUG));
        Assert.Equal(reihen["ERZEUGERSTROM:WAERMEPUMPE:10"].Sum(), Werte(jahr, "SIMERG_REIHE_STROM_WP").Sum(), 6);

        // Wärme je Bedarfsart im Jahr: die Stunden je Kanal (Heizung 20 kWh, Brauchwasser 1 kWh), nicht die Monate.
        var kanal = bild(new Bildauftrag("BEDARF_KANAL_MONATE", Jahr: true));
        Assert.Contains(kanal.Reihen, r => r.Werte.Length >= 8760 && System.Math.Abs(r.Werte.Sum() - reihen["BEDARF:0"].Sum()) < 1e-6);
        var sortiert = bild(new Bildauftrag("BEDARF_KANAL_MONATE", Sortiert: true, Jahr: true));
        Assert.Contains(sortiert.Reihen, r => r.Werte.Length >= 8760);
    }

    /// <summary>
    /// Ein BHKW (20 kW thermisch, 10 kW elektrisch, η 90 %, Gas) allein vor 21 kWh Wärme und der Stromganglinie
    /// von 4 kW: es läuft jede Stunde, 4 kWh seines Stroms nutzt das Projekt, 6 kWh gehen ins Netz.
    /// </summary>
    [Fact]
    public void Bhkw_Bilder_zeigen_Umwandlung_Strombedarfsdeckung_und_Energiebezug()
    {
        using var db = new TestDatenbank();
        SimulationsjahrTests.ProjektAnlegen("BHKW", "");
        Sql("INSERT INTO \"Tab_BHKW\" (\"ID\", \"ID_Projekt\", \"Pel\", \"Ptherm\", \"Brennstoff\", \"Wirkungsgrad\") VALUES (6, 1, 10, 20, '1', 90)");
        Sql("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"Anzahl\", \"ID_BHKW\") VALUES (12, 1, 11, 'BHKW', 1, 6)");
        Sql("INSERT INTO \"Tab_Stromganglinie\" (\"ID\", \"ID_Projekt\", \"Bezeichner\") VALUES (7, 1, 'S')");
        Sql("WITH RECURSIVE n(i) AS (SELECT 0 UNION ALL SELECT i + 1 FROM n WHERE i < 8759) "
            + "INSERT INTO \"Tab_StromganglinieDaten\" (\"ID_Ganglinie\", \"Stunde\", \"Wert\") SELECT 7, i + 1, 4 FROM n");
        new SimulationControl().Rechnen(1, null, CancellationToken.None);
        var bild = ProjektDatenquelle.Ergebnisbilder(1);
        double gas = (175.2 + 87.6) / 0.9;

        Assert.NotNull(bild(new Bildauftrag("BHKW_UMWANDLUNG")));
        var strom = bild(new Bildauftrag("BHKW_MONATE", Groesse: Bildauftrag.GROESSE_STROM));
        Assert.Equal(4 * 8.76, Werte(strom, "SIMERG_SEGMENT_EIGENVERBRAUCH").Sum(), 6);
        Assert.Equal(6 * 8.76, Werte(strom, "SIMDET_BHKW_SERIE_EINSPEISUNG").Sum(), 6);
        var bezug = bild(new Bildauftrag("BHKW_MONATE", Groesse: Bildauftrag.GROESSE_BEZUG));
        Assert.Equal(gas, Werte(bezug, "SIMERG_BRENNSTOFF_GAS").Sum(), 6);
        Assert.Equal(gas, ProjektDatenquelle.ErgebnisDatenLaden(1).Bhkw.Energiebezug.Single().Kwh.Sum() / 1000, 6);
    }

    [Fact]
    public void Schemaschritt_stellt_gespeicherte_Ergebnisse_auf_den_Strombedarf_der_Verbraucher_um()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        Sql("ALTER TABLE \"Tab_ErgebnisEnergiebedarf\" DROP COLUMN \"Strombedarf_Bilanz\"");
        Sql("INSERT INTO \"Tab_ErgebnisEnergiebedarf\" (\"ID_Ergebnis\", \"Strombedarf_Gesamt\", \"Strombedarf_Verbraucher\") VALUES (1, 60, 35), (2, 50, NULL)");
        var bericht = new List<string>();
        ErgebnisStrombilanzSchema.Ausfuehren(bericht);

        Assert.True(ErgebnisStrombilanzSchema.Vollstaendig());
        var t = DataRepository.GetDataTable("SELECT \"Strombedarf_Gesamt\", \"Strombedarf_Bilanz\" FROM \"Tab_ErgebnisEnergiebedarf\" ORDER BY \"ID_Ergebnis\"");
        Assert.Equal((35.0, (object)60.0), (System.Convert.ToDouble(t.Rows[0][0]), t.Rows[0][1]));
        Assert.Equal((50.0, (object)System.DBNull.Value), (System.Convert.ToDouble(t.Rows[1][0]), t.Rows[1][1]));
        Assert.Equal(2, bericht.Count);
    }
}
