using System.Linq;
using System.Threading;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Bivalenz der Wärmepumpe im Lauf (Betriebsart, Abschaltpunkt, Vorwärmbetrieb) und was der Reiter daraus zeigt:
/// die Betriebsbereiche mit beiden Bivalenzpunkten und die Mindestleistung des Spitzenkessels.
/// </summary>
[Collection("Datenbank")]
public class WaermepumpeBivalenzLaufTests
{
    private static void Sql(string sql, params object[] werte) =>
        DataRepository.ExecuteNonQuery(sql, werte.Select((w, i) => new DbParam("@p" + i, w)).ToArray());

    /// <summary>
    /// Das Projekt der Simulationstests ohne Heizstab, Kessel 30 kW, die ersten 1000 Stunden −8 °C (sonst −5 °C bis zur
    /// Jahresmitte, dann 10 °C mit 11 kW Bedarf), die Wärmepumpe bivalent in <paramref name="art"/>, im Vorwärmbetrieb
    /// mit Vorlauf 45 °C; gerechnet.
    /// </summary>
    private static (double[] Wp, double[] Kessel, SimulationErgebnisCtrl.WaermepumpeErgebnis Reiter) Rechnen(string art, int vorwaermen = 0)
    {
        SimulationsjahrTests.ProjektAnlegen("Wärmepumpe", "Heizkessel");
        Sql("UPDATE \"Tab_WP\" SET \"Heizstab\" = 0");
        Sql("UPDATE \"Tab_Heizkessel\" SET \"Ptherm\" = 30");
        Sql("UPDATE \"Tab_Solar\" SET \"Temperatur\" = -8 WHERE \"ID\" <= 1000");
        Sql("UPDATE \"Tab_WaermebedarfDaten\" SET \"Wert\" = 5 WHERE \"Stunde\" > 4380");
        Sql("UPDATE \"Tab_Energieanlagen\" SET \"Bivalent\" = 1, \"Betriebsart\" = ?, \"Abschaltpunkt\" = -5, \"Vorwaermbetrieb\" = ?, "
            + "\"Vorlauf\" = ?, \"Ruecklauf\" = 25 WHERE \"ID\" = 10", art, vorwaermen, vorwaermen == 1 ? 45 : 35);
        int id = new SimulationControl().Rechnen(1, null, CancellationToken.None);
        var reihen = SimulationControl.ReihenLesen(id).ToDictionary(r => r.Reihe, r => r.Werte);
        return (reihen["ERZEUGER:WAERMEPUMPE:10"], reihen["ERZEUGER:HEIZKESSEL:11"], ProjektDatenquelle.ErgebnisDatenLaden(1).Waermepumpe);
    }

    [Fact]
    public void Betriebsart_und_Abschaltpunkt_wirken_im_Lauf_und_der_Reiter_zeigt_Bereiche_Bivalenzpunkte_und_Spitzenkessel()
    {
        using (new TestDatenbank())
        {
            // Alternativ, Abschaltpunkt −5 °C: in den 1000 Stunden unter −5 °C ist die Wärmepumpe aus, der Kessel deckt 21 kW.
            var (wp, kessel, reiter) = Rechnen("Alternativbetrieb");
            Assert.Equal(0.0, wp.Take(1000).Sum());
            Assert.All(kessel.Take(1000), k => Assert.Equal(21.0, k, 9));
            Assert.Equal(11.0, wp[1000], 9);
            // Bereiche: 4380 h allein (10 °C, 11 kW von 14), 3380 h parallel, 1000 h nur Kessel; die Wärme ist die des Jahres.
            var b = reiter.Bereiche;
            Assert.Equal(new int?[] { 4380, 3380, 0, 1000 }, b.Stunden);
            Assert.Equal(4380 * 11 / 1000.0 + 4380 * 21 / 1000.0, b.Mwh.Sum(m => m!.Value), 6);
            Assert.Equal(21.0, b.Mwh[3]!.Value, 6);
            Assert.Equal(-5.0, b.Bivalenzpunkt_1);
            Assert.Equal(-8.0, b.Bivalenzpunkt_2);
            // Spitzenkessel: der größte Rest hinter der Wärmepumpe, 21 kW in den Stunden ohne sie.
            Assert.Equal(21.0, reiter.MinSpkLeistungKw, 9);
        }
        using (new TestDatenbank())
        {
            // Teilparallel wie Alternativ unter dem Abschaltpunkt; parallel läuft sie bei −8 °C mit 10,4 kW, der Kessel 10,6 kW.
            Assert.Equal(0.0, Rechnen("Teilparallelbetrieb").Wp.Take(1000).Sum());
        }
        using (new TestDatenbank())
        {
            var (wp, kessel, reiter) = Rechnen("Parallelbetrieb");
            Assert.Equal(10.4, wp[0], 9);
            Assert.Equal(10.6, kessel[0], 9);
            Assert.Equal(new int?[] { 4380, 4380, 0, 0 }, reiter.Bereiche.Stunden);
            Assert.Null(reiter.Bereiche.Bivalenzpunkt_2);
            Assert.Equal(10.6, reiter.MinSpkLeistungKw, 9);
        }
        using (new TestDatenbank())
        {
            // Vorwärmen bei Vorlauf 45/25 °C über ihrer Kennlinie 35: die Wärmepumpe hebt (35 − 25)/(45 − 25) = die Hälfte,
            // der Kessel den Rest; jede Stunde zählt als Vorwärmung.
            var (wp, kessel, reiter) = Rechnen("Parallelbetrieb", 1);
            Assert.Equal(5.5, wp[8000], 9);
            Assert.Equal(5.5, kessel[8000], 9);
            Assert.Equal(new int?[] { 0, 0, 8760, 0 }, reiter.Bereiche.Stunden);
        }
    }
    [Fact]
    public void Unter_der_Mindestleistung_taktet_die_Waermepumpe_mit_Starts_und_Taktstrom()
    {
        using var db = new TestDatenbank();
        // Mindestleistung 4 kW, Cd 0,5; ab der Jahresmitte nur 1 kWh Brauchwasser je Stunde bei 10 °C (COP 4).
        SimulationsjahrTests.ProjektAnlegen("Wärmepumpe", "Heizkessel");
        SchemaMigration.Ausfuehren();
        Sql("UPDATE \"Tab_WP\" SET \"Heizstab\" = 0, \"Mindestleistung_kW\" = 4, \"Taktverlustfaktor_Cd\" = 0.5");
        Sql("UPDATE \"Tab_WaermebedarfDaten\" SET \"Wert\" = 0 WHERE \"Stunde\" > 4380");
        int id = new SimulationControl().Rechnen(1, null, CancellationToken.None);

        // Eine Stunde von Hand: Strom 1/4 = 0,25 kWh, CR = 1/4, PLF = 1 − 0,5 · 0,75 = 0,625, Mehrstrom 0,25/0,625 − 0,25 = 0,15 kWh;
        // ein Start (Energie einer halben Stunde bei 4 kW ist 2 kWh). Dazu der Start der ersten Stunde.
        double[] strom = SimulationControl.ReihenLesen(id).First(r => r.Reihe == "ERZEUGERSTROM:WAERMEPUMPE:10").Werte;
        Assert.Equal(0.4, strom[5000], 9);
        var modul = ProjektDatenquelle.ErgebnisDatenLaden(1).Waermepumpe.Module.Single();
        Assert.True(modul.MitTakt);
        Assert.Equal(1 + 4380, modul.Starts);
        Assert.Equal(4380 * 0.15 / 1000.0, modul.TaktstromMwh, 9);
    }
    /// <summary>
    /// Die Wärmepumpe zieht ihre Quellwärme aus einem begrenzten Wärmespeicher, den der Kessel lädt; seine Kapazität folgt der
    /// Spreizung der Quelle, und Betriebsbereiche, Spitzenkessel und Übersicht zählen die Ladung des Quellspeichers nicht als Bedarf.
    /// </summary>
    [Fact]
    public void Aus_einem_begrenzten_Waermespeicher_als_Quelle_zieht_die_Waermepumpe_ihre_Quellwaerme_und_der_Reiter_zeigt_die_Kaskade()
    {
        using var db = new TestDatenbank();
        // Wasser-Wasser-Wärmepumpe (10 °C: 14 kW, COP 4) mit dem Puffer 8 (1000 l 60/40 °C, ohne Kanäle) als begrenzter Quelle
        // mit der Spreizung 10 K, den der Kessel als einzige Senke lädt (Ein 15 %, Aus 90 %).
        SimulationsjahrTests.ProjektAnlegen("Wärmepumpe", "Heizkessel");
        SchemaMigration.Ausfuehren();
        Sql("UPDATE \"Tab_WP\" SET \"Heizstab\" = 0, \"Typ\" = 'Wasser-Wasser'");
        Sql("UPDATE \"Tab_Heizkessel\" SET \"Ptherm\" = 30");
        Sql("INSERT INTO \"Tab_Pufferspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Gesamtvolumen\", \"Vorlauf\", \"Ruecklauf\", "
            + "\"Schwelle_Ein\", \"Schwelle_Aus\") VALUES (8, 1, 'Quelle', 1000, 60, 40, 15, 90)");
        Sql("INSERT INTO \"Z_AnlageSenke\" (\"ID_Anlage\", \"Ziel\", \"ID_Puffer\", \"Rang\") VALUES (11, 'PufferHeizung', 8, 1)");
        Sql("UPDATE \"Tab_Energieanlagen\" SET \"WQ_Typ\" = 'Pufferspeicher', \"WQ_ID_Puffer\" = 8, \"WQ_Unbegrenzt\" = 0, \"WQ_Quelltemperatur\" = 10, \"WQ_Spreizung\" = 10 WHERE \"ID\" = 10");
        int id = new SimulationControl().Rechnen(1, null, CancellationToken.None);

        var reihen = SimulationControl.ReihenLesen(id).ToDictionary(r => r.Reihe, r => r.Werte);
        double[] wp = reihen["ERZEUGER:WAERMEPUMPE:10"], strom = reihen["ERZEUGERSTROM:WAERMEPUMPE:10"];
        // Der Puffer ist zu Beginn leer: in der ersten Stunde läuft die Wärmepumpe nicht.
        Assert.Equal(0.0, wp[0]);
        var p = Assert.Single(new ErgebnisCtrl().Load(1).Pufferspeicher);
        // Was er über seine Kanäle hinaus abgab, ist die Quellwärme der Wärmepumpe (Wärme weniger Strom); die Bilanz schließt.
        // An den Bedarf zählt sie als eigene Wärme nur ihren Strom: die Quellwärme deckte schon als Entladung des Kessels.
        double quelle = reihen["QUELLWAERME:WAERMEPUMPE:10"].Sum();
        Assert.Equal(strom.Sum(), wp.Sum(), 6);
        Assert.True(quelle > 0);
        Assert.Equal(quelle, p.Entladung_gesamt - p.Entladung_Kanal.Sum(), 6);
        Assert.Equal(p.Ladung_gesamt, p.Entladung_gesamt + p.Verluste_gesamt + p.SOC_Ende, 6);
        // Die Kapazität mit der Spreizung der Quelle wie im Dialog: 1000 · 1,16 · 10 / 1000 = 11,6 kWh (nicht die 23,2 der 20 K des Speichers).
        Assert.Equal(11.6, p.Kapazitaet, 9);
        var d = ProjektDatenquelle.ErgebnisDatenLaden(1);
        var reiter = d.Waermepumpe;
        Assert.True(reiter.MitKaskade);
        Assert.Equal(quelle / 1000, reiter.QuellwaermeKaskadeMwh, 6);
        // Die Ladung des Quellspeichers ist kein Bedarf: die Bereiche und die Übersicht ergeben den Wärmebedarf, der Spitzenkessel
        // ist der größte ungedeckte Rest, und „davon“ die eigene Nutzwärme der Wärmepumpe (ohne die Quellwärme).
        double bedarf = d.Bedarf.WaermebedarfGesamtMwh;
        Assert.Equal(bedarf, reiter.Bereiche.Mwh.Sum(m => m!.Value), 6);
        Assert.Equal(bedarf, d.Uebersicht.WaermeLegende.Sum(p => p.Mwh), 6);
        Assert.Equal(reihen["UNGEDECKT"].Max(), reiter.MinSpkLeistungKw, 9);
        Assert.Equal(reiter.GedecktMwh, reiter.GedecktKanalMwh.Sum(), 6);
        // Ihre Leistung ist die der Kennlinie bei 10 °C, nicht die des am Jahresende leeren Speichers (bisher 0).
        Assert.Equal(14.0, Assert.Single(reiter.Module).GrenzleistungKw, 6);
    }

    /// <summary>
    /// Leert die Wärmepumpe ihren Quellspeicher, läuft sie auf dem Rest aus der Rundung nicht weiter: keine Reihe des Laufs
    /// hält einen solchen Rest, Laufzeit und Betriebsbereiche zählen nur Stunden mit Wärme.
    /// </summary>
    [Fact]
    public void Aus_dem_Rundungsrest_ihres_Quellspeichers_laeuft_die_Waermepumpe_nicht()
    {
        using var db = new TestDatenbank();
        // Wasser-Wasser-Wärmepumpe aus dem Puffer 8 (400 l, mit der Spreizung der Quelle 25 K 11,6 kWh), den der Kessel lädt;
        // ohne Brauchwasser, Heizlast 0 bis 12 kW nach der Stunde.
        SimulationsjahrTests.ProjektAnlegen("Wärmepumpe", "Heizkessel");
        SchemaMigration.Ausfuehren();
        Sql("UPDATE \"Tab_WP\" SET \"Heizstab\" = 0, \"Typ\" = 'Wasser-Wasser'");
        Sql("DELETE FROM \"Z_Projekt_Brauchwasser\"");
        Sql("UPDATE \"Tab_WaermebedarfDaten\" SET \"Wert\" = 3 + 3 * sin(\"Stunde\")");
        Sql("INSERT INTO \"Tab_Pufferspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Gesamtvolumen\", \"Vorlauf\", \"Ruecklauf\", "
            + "\"Schwelle_Ein\", \"Schwelle_Aus\") VALUES (8, 1, 'Quelle', 400, 60, 40, 15, 90)");
        Sql("INSERT INTO \"Z_AnlageSenke\" (\"ID_Anlage\", \"Ziel\", \"ID_Puffer\", \"Rang\") VALUES (11, 'PufferHeizung', 8, 1)");
        Sql("UPDATE \"Tab_Energieanlagen\" SET \"WQ_Typ\" = 'Pufferspeicher', \"WQ_ID_Puffer\" = 8, \"WQ_Unbegrenzt\" = 0, \"WQ_Quelltemperatur\" = 12, \"WQ_Spreizung\" = 25 WHERE \"ID\" = 10");
        int id = new SimulationControl().Rechnen(1, null, CancellationToken.None);

        var reihen = SimulationControl.ReihenLesen(id).ToDictionary(r => r.Reihe, r => r.Werte);
        Assert.DoesNotContain(reihen.Values.SelectMany(w => w), w => w > 0 && w <= 1e-9);
        double[] wp = reihen["ERZEUGER:WAERMEPUMPE:10"].Zip(reihen["QUELLWAERME:WAERMEPUMPE:10"], (w, q) => w + q).ToArray();
        var reiter = ProjektDatenquelle.ErgebnisDatenLaden(1).Waermepumpe;
        int stunden = wp.Count(w => w > 1e-9);
        Assert.True(stunden > 0);
        Assert.Equal(stunden, Assert.Single(reiter.Module).LaufzeitStunden);
        Assert.Equal(stunden, reiter.Bereiche.Stunden[0] + reiter.Bereiche.Stunden[1] + reiter.Bereiche.Stunden[2]);
    }

    /// <summary>
    /// Ein Kessel mit Wärmespeicher als Quelle (Kaskade): die Wärmepumpe lädt den Puffer 8 als ihre einzige Senke, der Kessel
    /// nimmt seine Wärme aus ihm, soweit er sie hat, sein Brennstoff deckt nur den Rest; der Reiter zeigt die Quellwärme.
    /// </summary>
    /// <summary>
    /// Das Projekt der Simulationstests ohne Heizstab, die Wärmepumpe lädt den Puffer 8 (1000 l 60/40 °C) als ihre einzige
    /// Senke; mit <paramref name="quelle"/> ist er die Quelle des Kessels (fest 60/40 °C), sonst entlädt er in die Heizung; ohne
    /// Brauchwasser mit <paramref name="heizlast"/> (SQL über die Stunde) als Heizlast je Stunde und dem Kessel mit 30 kW. Gerechnet, die Reihen.
    /// </summary>
    private static System.Collections.Generic.Dictionary<string, double[]> PufferDerWaermepumpeRechnen(bool quelle, string heizlast = null)
    {
        SimulationsjahrTests.ProjektAnlegen("Wärmepumpe", "Heizkessel");
        SchemaMigration.Ausfuehren();
        Sql("UPDATE \"Tab_WP\" SET \"Heizstab\" = 0");
        if (heizlast != null)
        {
            Sql("DELETE FROM \"Z_Projekt_Brauchwasser\"");
            Sql("UPDATE \"Tab_Heizkessel\" SET \"Ptherm\" = 30");
            Sql("UPDATE \"Tab_WaermebedarfDaten\" SET \"Wert\" = (" + heizlast + ") / 2");
        }
        Sql("INSERT INTO \"Tab_Pufferspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Gesamtvolumen\", \"Vorlauf\", \"Ruecklauf\", "
            + "\"Schwelle_Ein\", \"Schwelle_Aus\", \"Verwendung\") VALUES (8, 1, 'Kaskade', 1000, 60, 40, 15, 90, 'Heizung')");
        Sql("INSERT INTO \"Z_AnlageSenke\" (\"ID_Anlage\", \"Ziel\", \"ID_Puffer\", \"Rang\") VALUES (10, 'PufferHeizung', 8, 1)");
        if (quelle)
            Sql("UPDATE \"Tab_Energieanlagen\" SET \"WQ_Typ\" = 'Pufferspeicher', \"WQ_ID_Puffer\" = 8, \"WQ_TemperaturModus\" = 'fest', "
                + "\"Vorlauf\" = 60, \"Ruecklauf\" = 40 WHERE \"ID\" = 11");
        int id = new SimulationControl().Rechnen(1, null, CancellationToken.None);
        return SimulationControl.ReihenLesen(id).ToDictionary(r => r.Reihe, r => r.Werte);
    }

    [Fact]
    public void Ein_Kessel_mit_Waermespeicher_als_Quelle_nimmt_seine_Waerme_aus_ihm_und_der_Reiter_zeigt_sie()
    {
        using var db = new TestDatenbank();
        var reihen = PufferDerWaermepumpeRechnen(true);
        double[] quelle = reihen["QUELLWAERME:HEIZKESSEL:11"], eigen = reihen["ERZEUGER:HEIZKESSEL:11"], brennstoff = reihen["ERZEUGERBRENNSTOFF:HEIZKESSEL:11"];
        // Was der Puffer über seine Kanäle hinaus abgab, nahm der Kessel; Brennstoff (η 90 %) nur für seine eigene Wärme.
        Assert.True(quelle.Sum() > 0);
        var p = Assert.Single(new ErgebnisCtrl().Load(1).Pufferspeicher);
        Assert.Equal(quelle.Sum(), p.Entladung_gesamt - p.Entladung_Kanal.Sum(), 6);
        Assert.Equal(eigen.Sum() / 0.9, brennstoff.Sum(), 6);
        var kessel = ProjektDatenquelle.ErgebnisDatenLaden(1).Heizkessel;
        Assert.True(kessel.MitKaskade);
        Assert.Equal(quelle.Sum() / 1000, kessel.QuellwaermeMwh, 6);
        // Seine Modulzeile und seine Stunden sind die der Wärme, die er selbst feuert, ohne die Quellwärme.
        var modul = Assert.Single(kessel.Module);
        Assert.Equal(eigen.Sum() / 1000, modul.GasMwh, 6);
        Assert.Equal(90.0, modul.JahresnutzungsgradProzent, 6);
        Assert.Equal(eigen.Count(w => w > 0), kessel.Laufstunden);
    }

    /// <summary>
    /// Nimmt der Kessel aus dem Puffer der Wärmepumpe als Quelle, ist diese Wärme die der Wärmepumpe: im Reiter der Wärmepumpe
    /// zählen die Betriebsbereiche, Bivalenzpunkte, die größte Übergabe und der Spitzenkessel sie als ihre, nur die eigene
    /// Feuerung des Kessels steht hinter ihr.
    /// </summary>
    [Fact]
    public void Die_Waerme_die_der_Kessel_aus_dem_Puffer_der_Waermepumpe_nimmt_zaehlt_im_Reiter_bei_der_Waermepumpe()
    {
        using var db = new TestDatenbank();
        // Heizlast 0 bis 12 kW nach der Stunde, die Wärmepumpe gibt 10 bzw. 14 kW.
        var reihen = PufferDerWaermepumpeRechnen(true, "6 + 6 * sin(\"Stunde\")");
        double[] wp = reihen["QUELLWAERME:HEIZKESSEL:11"], kessel = reihen["ERZEUGER:HEIZKESSEL:11"];
        Assert.False(reihen.ContainsKey("UNGEDECKT"));
        var b = ProjektDatenquelle.ErgebnisDatenLaden(1).Waermepumpe;
        // Von Hand aus den Stunden: allein, parallel, nur Kessel.
        var stunden = Enumerable.Range(0, 8760).Where(h => wp[h] + kessel[h] > 0).ToList();
        Assert.Equal(new int?[] { stunden.Count(h => !(kessel[h] > 0)), stunden.Count(h => wp[h] > 0 && kessel[h] > 0), 0, stunden.Count(h => !(wp[h] > 0)) },
            b.Bereiche.Stunden);
        Assert.True(b.Bereiche.Stunden[0] > 0 && b.Bereiche.Stunden[1] > 0);
        Assert.Equal(wp.Max(), b.Bereiche.Uebergabe_Max_kW!.Value, 9);
        Assert.Equal(kessel.Max(), b.MinSpkLeistungKw, 9);
    }

    /// <summary>
    /// Deckt der Heizungspuffer der Wärmepumpe den Bedarf einer Stunde, bleibt kein Rest aus der Rundung seiner Teile je Kanal:
    /// Laufstunden und Starts des Kessels und die Bereiche der Wärmepumpe zählen nur Stunden mit Wärme.
    /// </summary>
    [Fact]
    public void Deckt_der_Puffer_den_Bedarf_bleibt_kein_Rundungsrest_als_Kesselstunde()
    {
        using var db = new TestDatenbank();
        // Heizlast 0 bis 12 kW nach der Stunde, die Wärmepumpe gibt 10 bzw. 14 kW.
        var reihen = PufferDerWaermepumpeRechnen(false, "6 + 6 * sin(\"Stunde\")");
        double[] kessel = reihen["ERZEUGER:HEIZKESSEL:11"];
        Assert.DoesNotContain(kessel.Concat(reihen.GetValueOrDefault("UNGEDECKT", kessel)), w => w > 0 && w < 1e-9);
        var d = ProjektDatenquelle.ErgebnisDatenLaden(1);
        Assert.Equal(kessel.Count(w => w > 0), d.Heizkessel.Laufstunden);
        Assert.Equal(Enumerable.Range(0, 8760).Count(h => kessel[h] > 0 && (h == 0 || !(kessel[h - 1] > 0))), d.Heizkessel.Starts);
        Assert.Equal(0, d.Waermepumpe.Bereiche.Stunden[3]);
    }
}
