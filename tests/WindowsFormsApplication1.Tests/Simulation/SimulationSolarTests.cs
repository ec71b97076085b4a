using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using Bunit;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten.Simulation;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Solarthermie im Jahreslauf: Ertrag aus Globalstrahlung und Kollektorkennlinie, Deckung
/// vor der Kaskade, Überschuss in den Puffer, Entladung in späteren Stunden; geschrieben und auf
/// der Ergebnisseite zurückgelesen.
/// </summary>
[Collection("Datenbank")]
public class SimulationSolarTests
{
    /// <summary>
    /// Das Projekt der Jahreslauftests dazu mit 10 Kollektoren à 4 m² (η0 80 %, a1 4, a2 0) und
    /// 1000 W/m² von 11 bis 13 Uhr, und einem Heizungspuffer 500 l 60/40 °C (11,6 kWh) mit
    /// 0,24 kWh Bereitschaftsverlust je Tag.
    /// </summary>
    internal static void ProjektAnlegen()
    {
        SimulationsjahrTests.ProjektAnlegen("Wärmepumpe", "Heizkessel");
        void Sql(string sql) => DataRepository.ExecuteNonQuery(sql);
        Sql("UPDATE \"Tab_Solar\" SET \"Globalstrahlung\" = CASE WHEN (\"ID\" - 1) % 24 BETWEEN 11 AND 13 THEN 1000 ELSE 0 END");
        Sql("INSERT INTO \"Tab_Solarkollektoren\" (\"ID\", \"ID_Projekt\", \"Aperturflaeche\", \"h0\", \"k1\", \"k2\") VALUES (7, 1, 4, 80, 4, 0)");
        Sql("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"Anzahl\", \"ID_Solar\") VALUES (20, 1, 2, 'Dach', 10, 7)");
        Sql("INSERT INTO \"Tab_Pufferspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Gesamtvolumen\", \"Vorlauf\", \"Ruecklauf\", "
            + "\"Nutzung_Heizung\", \"Bereitschaftsverluste\") VALUES (9, 1, 'Puffer', 500, 60, 40, 1, 0.24)");
    }

    [Fact]
    public void Solar_und_Puffer_decken_vor_der_Kaskade_und_die_Bilanz_schliesst_je_Stunde()
    {
        using var db = new TestDatenbank();
        ProjektAnlegen();
        var klima = GebaeudeBedarfCtrl.Klimastunden(1);
        double[][] bedarf = SimulationControl.WaermebedarfLesen(1, klima);
        var s = SimulationControl.SolarLesen(1, klima);
        var p = s.Puffer.Single();
        Assert.Equal(11.6, p.Q_max, 9);
        // Arbeitstemperatur 50 °C aus dem Puffer: η = 0,8 − 4·55/1000 bei −5 °C, 0,8 − 4·40/1000 bei 10 °C.
        Assert.Equal(40 * 0.58, s.Ertrag[11], 9);
        Assert.Equal(40 * 0.64, s.Ertrag[8760 - 24 + 12], 9);
        var kessel = new SimulationControl.Laufanlage { Schluessel = "HEIZKESSEL", Arbeitspunkt = (h, a) => (8.0, double.NaN) };
        for (int h = 0; h < 8760; h++)
        {
            double summe = bedarf[0][h] + bedarf[1][h] + bedarf[2][h], rest = summe;
            rest -= s.Decken(h, new[] { bedarf[0][h], bedarf[1][h], bedarf[2][h] }, rest);
            double kaskade = kessel.Decken(h, rest, klima[h].Außen_Temp);
            rest -= kaskade;
            Assert.Equal(summe, s.Direkt[h] + s.AusPuffer[h] + kaskade + rest, 9);
            Assert.Equal(s.Ertrag[h], s.Direkt[h] + s.Pufferladung[h] + s.Ueberschuss[h], 9);
            Assert.InRange(p.SOC_stuendlich[h], 0.0, p.Q_max + 1e-9);
            if (h % 24 < 11 || h % 24 > 13) Assert.Equal(0.0, s.Ertrag[h]);
        }
        // 21 kWh Bedarf: um 11 Uhr lädt der Überschuss 2,2 kWh, um 14 Uhr entlädt der Puffer in die Heizung.
        Assert.Equal(23.2 - 21, s.Pufferladung[11], 9);
        Assert.True(s.AusPuffer[14] > 0 && s.AusPuffer.Take(11).Sum() == 0);
        Assert.Equal(p.Ladung_gesamt, p.Entladung_gesamt + p.Verluste_gesamt + p.SOC_stuendlich[8759], 6);
        Assert.True(p.Verluste_gesamt > 0);
    }

    [Fact]
    public void Lauf_schreibt_Solarthermie_und_Puffer_und_Laden_fuellt_den_Reiter()
    {
        using var db = new TestDatenbank();
        ProjektAnlegen();
        double brutto = SimulationControl.SolarLesen(1, GebaeudeBedarfCtrl.Klimastunden(1)).Ertrag.Sum() / 1000;
        new SimulationControl().Rechnen(1, null, CancellationToken.None);

        // Load liest den Pufferweg aus den Spalten des Schritts 257 in die Felder des Modells.
        var m = new ErgebnisCtrl().Load(1).Solarthermie;
        Assert.True(m.DirektMwh > 0 && m.PufferladungMwh > 0 && m.AusPufferMwh > 0);
        var d = ProjektDatenquelle.ErgebnisDatenLaden(1);
        var st = d.Solarthermie;
        Assert.Equal((m.DirektMwh!.Value, m.PufferladungMwh!.Value, m.AusPufferMwh!.Value), (st.DirektMwh, st.PufferladungMwh, st.AusPufferMwh));
        Assert.True(d.ReiterSolarthermie && st.MitPuffer);
        Assert.Equal(brutto, st.WaermeproduktionMwh + st.UeberschussMwh, 6);
        // Die Aufteilung steht auf zwei Stellen gerundet (Schritt 257).
        static void Nahe(double a, double b) => Assert.InRange(a - b, -0.015, 0.015);
        Nahe(st.WaermeproduktionMwh, st.DirektMwh + st.PufferladungMwh);
        Assert.Equal(183.96, st.StufeneingangMwh, 6);
        Assert.Equal(st.StufeneingangMwh - st.DirektMwh - st.AusPufferMwh, st.RestwaermeMwh, 9);
        // Die Kaskade sieht nur, was die Solarthermie lässt; gedeckt + Rest ergibt den Bedarf.
        Nahe(183.96, st.AnSenkenMwh + d.Waermepumpe.GedecktMwh + d.Heizkessel.GedecktMwh + d.Uebersicht.RestwaermeMwh);
        Assert.Equal(40.0, st.KollektorflaecheM2!.Value);
        var modul = Assert.Single(st.Module);
        Assert.Equal(("Dach", 4.0, 10), (modul.Name, modul.FlaecheM2, modul.Anzahl));
        Assert.Equal(st.WaermeproduktionMwh, modul.WaermeproduktionMwh, 6);
        Assert.Equal(st.WaermeproduktionMwh / (40 * 3 * 365 / 1000.0) * 100, st.NutzungsgradProzent!.Value, 6);
        Assert.Equal(st.AnSenkenMwh * 1000, d.Autarkie.SolarGesamtKwh, 3);

        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var reiter = ctx.Render<SolarthermieReiter>(ps => ps.Add(r => r.Daten, st));
        Assert.True(reiter.Instance.AufteilungVorhanden);
        Assert.Contains("Dach", reiter.Markup);

        var puffer = Assert.Single(d.Waermepumpe.Puffer);
        Assert.Equal(11.6, puffer.KapazitaetKwh, 9);
        // Die WP lädt den Puffer nach („Davor“ ohne Angabe): was der Puffer von dieser Nachladung gibt, ist ihre Wärme, den Rest zieht ihre Herleitung ab.
        var w = d.Waermepumpe;
        Assert.True(w.AusPufferMwh > 0 && w.SpeicherverlusteMwh > 0);
        Assert.Equal(w.WaermeproduktionMwh + w.HeizstabWaermeproduktionMwh - w.SpeicherverlusteMwh, w.GedecktMwh, 9);
        Nahe(st.PufferladungMwh + w.AusPufferMwh + w.SpeicherverlusteMwh, puffer.LadungKwh / 1000);
        Nahe(st.AusPufferMwh + w.AusPufferMwh, puffer.EntladungKwh / 1000);
        Assert.Equal(puffer.LadungKwh, puffer.EntladungKwh + puffer.VerlusteKwh + puffer.FuellstandEndeProzent / 100 * 11.6, 6);
    }

    [Fact]
    public void Der_Ertragsbalken_fuehrt_den_Sorptionsantrieb_und_ergibt_den_Ertrag_der_Kacheln()
    {
        using var db = new TestDatenbank();
        var (d, gaben) = SorptionskaelteLaufTests.Anlegen();
        // 15 × 4 m² ohne Puffer treiben die Sorptionsmaschine gekoppelt aus ihrem Überschuss.
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Solar\" SET \"Globalstrahlung\" = CASE WHEN (\"ID\" - 1) % 24 BETWEEN 11 AND 13 THEN 1000 ELSE 0 END");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Solarkollektoren\" (\"ID\", \"ID_Projekt\", \"Aperturflaeche\", \"h0\", \"k1\", \"k2\") VALUES (7, 1, 4, 80, 4, 0)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"Anzahl\", \"ID_Solar\") VALUES (30, 1, 2, 'Dach', 15, 7)");
        d.SorptionWeg = 1;
        d.SorptionTraegerId = null;
        d.SorptionQuellen = new List<int> { 30 };
        Assert.Null(((Func<KaeltemaschineAnlageDaten, string>)gaben[nameof(KaeltemaschineAnlageDialog.Speichern)]!)(d));
        new SimulationControl().Rechnen(1, null, CancellationToken.None);

        // Direkt, Antrieb und Überschuss ergeben den Ertrag der Kachel (genutzt + Überschuss); der Antrieb ist der der Sonne.
        var st = ProjektDatenquelle.ErgebnisDatenLaden(1).Solarthermie;
        var balken = ProjektDatenquelle.Ergebnisbilder(1)(new Bildauftrag("SOLAR_ERTRAG_BILANZ")).Reihen.Select(r => r.Werte[0]).ToList();
        double antrieb = Convert.ToDouble(DataRepository.ExecuteScalar("SELECT \"Waerme_MWh\" FROM \"Tab_ErgebnisSorptionAntrieb\" WHERE \"ID_Quelle\" = 30"));
        Assert.True(antrieb > 1);
        Assert.Equal(3, balken.Count);
        Assert.Equal(st.WaermeproduktionMwh + st.UeberschussMwh, balken.Sum(), 9);
        Assert.InRange(balken[1] - antrieb, -0.01, 0.01);
    }

    [Fact]
    public void Trinkwasserspeicher_ist_unter_der_Sperrgrenze_gesperrt_und_die_Sperre_kommt_im_Ergebnis_an()
    {
        using var db = new TestDatenbank();
        ProjektAnlegen();
        // 300 l, Haltetemperatur 60 °C aus dem Vorlauf, Zapftemperatur 45 °C der Kopie, Kaltwasser 10 °C: Sperrgrenze 43 °C.
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Pufferspeicher\" SET \"Speichertyp\" = 'Trinkwasserspeicher', \"Gesamtvolumen\" = 300, "
            + "\"Ruecklauf\" = NULL, \"Nutzung_Heizung\" = NULL, \"T_Nutz_BW\" = 45 WHERE \"ID\" = 9");
        var klima = GebaeudeBedarfCtrl.Klimastunden(1);
        double[][] bedarf = SimulationControl.WaermebedarfLesen(1, klima);
        var s = SimulationControl.SolarLesen(1, klima);
        var p = s.Puffer.Single();
        Assert.True(p.IstTrinkwasserspeicher && p.BedientKanal(1) && !p.BedientKanal(0));
        Assert.Equal((60.0, 10.0, 45.0, 300 * 1.16 * 50 / 1000), (p.VL_eff, p.RL_eff, p.TwsZapfC, p.Q_max));
        double Decken(int h) => s.Decken(h, new[] { bedarf[0][h], bedarf[1][h], bedarf[2][h] }, bedarf[0][h] + bedarf[1][h] + bedarf[2][h]);
        // Um Mitternacht ist er leer: gesperrt, die Kilowattstunde Brauchwasser bleibt der Kaskade.
        Decken(0);
        Assert.Equal((1, 1.0, 0.0), (p.TwsGesperrtStunden, p.TwsGesperrtKwh, s.AusPuffer[0]));
        for (int h = 1; h < 8760; h++) Decken(h);
        // Nach der Mittagsladung gibt er das Brauchwasser, danach nicht mehr gesperrt bis er leer ist.
        Assert.Equal(1.0, s.AusPuffer[14], 9);
        Assert.InRange(p.TwsGesperrtStunden, 2, 8759);

        // Im Lauf lädt die WP ihn nach (Booster „Davor“ ohne Angabe): er ist seltener gesperrt.
        var lauf = SimulationControl.Laufen(1, null, CancellationToken.None).Solar.Puffer.Single();
        Assert.InRange(lauf.TwsGesperrtStunden, 1, p.TwsGesperrtStunden - 1);
        new SimulationControl().Rechnen(1, null, CancellationToken.None);
        var zeile = Assert.Single(ProjektDatenquelle.ErgebnisDatenLaden(1).Waermepumpe.Puffer);
        Assert.Equal(lauf.TwsGesperrtStunden, zeile.TwsSperrstunden);
        Assert.Equal(lauf.TwsGesperrtKwh, zeile.TwsSperrenergieKwh!.Value, 6);
    }

    /// <summary>
    /// Der Puffer (500 l, 70/40 °C) dient dem Brauchwasser über ein Frischwassermodul mit 5 K Grädigkeit: er gibt
    /// Brauchwasser nur, solange seine oberste Schicht die Zapftemperatur des Projekts plus 5 K hält; die übrigen
    /// Stunden mit Brauchwasser heizt die Kaskade nach, ihre Zahl steht im Ergebnis und in der Pufferzeile.
    /// </summary>
    [Fact]
    public void Frischwassermodul_gibt_Brauchwasser_nur_ueber_seiner_Mindesttemperatur_und_zaehlt_die_Nachheizstunden()
    {
        using var db = new TestDatenbank();
        ProjektAnlegen();
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Pufferspeicher\" SET \"Vorlauf\" = 70, \"Nutzung_Heizung\" = NULL, \"Nutzung_Brauchwasser\" = 1, "
            + "\"Frischwassermodul\" = 1, \"FWM_Graedigkeit_K\" = 5 WHERE \"ID\" = 9");
        var klima = GebaeudeBedarfCtrl.Klimastunden(1);
        double[][] bedarf = SimulationControl.WaermebedarfLesen(1, klima);
        var s = SimulationControl.SolarLesen(1, klima);
        var p = s.Puffer.Single();
        Assert.Equal(TrinkwasserspeicherVorbelegung.Ermitteln(1).ZapfC + 5, p.FwmMindestC, 9);
        var mitModul = new double[8760];
        for (int h = 0; h < 8760; h++)
        {
            s.Decken(h, new[] { bedarf[0][h], bedarf[1][h], bedarf[2][h] }, bedarf[0][h] + bedarf[1][h] + bedarf[2][h]);
            mitModul[h] = p.T_oben;
        }
        // Gibt der Puffer Brauchwasser, hielt er oben die Mindesttemperatur; die Stunden außerhalb der Mittagssonne
        // (sie deckt direkt), in denen er nicht die ganze Kilowattstunde gab, heizt die Kaskade nach.
        Assert.True(s.AusPuffer.Any(x => x > 0));
        Assert.All(Enumerable.Range(1, 8759).Where(h => s.AusPuffer[h] > 0), h => Assert.True(mitModul[h - 1] >= p.FwmMindestC - 1e-9, h.ToString()));
        Assert.Equal(Enumerable.Range(0, 8760).Count(h => s.Direkt[h] == 0 && s.AusPuffer[h] < bedarf[1][h] - 1e-9), p.FwmNachheizstunden);

        new SimulationControl().Rechnen(1, null, CancellationToken.None);
        var lauf = SimulationControl.Laufen(1, null, CancellationToken.None).Solar.Puffer.Single();
        var zeile = Assert.Single(ProjektDatenquelle.ErgebnisDatenLaden(1).Waermepumpe.Puffer);
        Assert.True(lauf.FwmNachheizstunden > 0);
        Assert.Equal(lauf.FwmNachheizstunden, zeile.Nachheizstunden);
    }

    /// <summary>
    /// Zwei Puffer: den Heizungspuffer laden die Kollektoren und die WP (Booster), den
    /// Trinkwasserspeicher die Kollektoren. Der Lauf schreibt ihre Entladung je Kanal, Laden liest sie,
    /// und der Energiefluss der Ergebnisseite führt jede Entladung in ihre Senke: nichts bleibt „nicht
    /// zugeordnet“, und der Wärmeknoten ist der gedeckte Bedarf (dazu, was die Puffer behielten).
    /// </summary>
    [Fact]
    public void Energiefluss_fuehrt_die_Entladung_jedes_Puffers_in_seine_Senken()
    {
        using var db = new TestDatenbank();
        ProjektAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Pufferspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Speichertyp\", \"Gesamtvolumen\", \"Vorlauf\", "
            + "\"T_Nutz_BW\", \"Bereitschaftsverluste\") VALUES (10, 1, 'Trinkwasser', 'Trinkwasserspeicher', 300, 60, 45, 0.24)");
        new SimulationControl().Rechnen(1, null, CancellationToken.None);

        var fluss = ProjektDatenquelle.FlussLaden(1);
        var e = new ErgebnisCtrl().Load(1);
        static string Mwh(double w) => w.ToString("N1", CultureInfo.CurrentCulture) + " MWh";
        Assert.DoesNotContain(fluss.Knoten, k => k.Name == Energiefluss.T("EF_KN_NICHT_ZUGEORDNET", false));
        // Die ganze Entladung jedes Puffers geht in die Senke seines Kanals.
        foreach (var (puffer, senke) in new[] { ("Puffer", "EF_KN_HEIZUNG"), ("Trinkwasser", "EF_KN_WARMWASSER") })
        {
            var p = e.Pufferspeicher.Single(x => x.Bezeichner == puffer);
            Assert.True(p.Entladung_gesamt > 1000);
            Assert.Equal(Mwh(p.Entladung_gesamt / 1000), fluss.Fluesse.Single(f => f.Von == puffer && f.Nach == Energiefluss.T(senke, false)).Wert);
        }
        // Der Wärmeknoten ist der gedeckte Bedarf und was die Puffer behielten (Verluste, Inhalt am Jahresende).
        var bedarf = e.Energiebedarf;
        double behalten = e.Pufferspeicher.Sum(p => p.Ladung_gesamt - p.Entladung_gesamt) / 1000;
        Assert.Equal(Mwh(bedarf.Waermebedarf_Gesamt - bedarf.Waermerestbedarf + behalten), fluss.Knoten.Single(k => k.Name == Energiefluss.T("EF_KN_WAERME", false)).Zufluss);
    }

    [Fact]
    public void Laden_liest_den_Kaeltebedarf_nach_Herkunft_aus_den_Spalten_des_Schritts_257()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        ErgebnisHerkunftPufferwegSchema.Ausfuehren(null);
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Ergebnis\" (\"ID\", \"ID_Projekt\") VALUES (3, 1)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_ErgebnisEnergiebedarf\" (\"ID\", \"ID_Ergebnis\", \"Kaeltebedarf_Gesamt\") VALUES (4, 3, 5)");
        using (var v = DataRepository.Vorgang())
        {
            ErgebnisHerkunftPufferwegSchema.EnergieSchreiben(v, true, 4,
                new ErgebnisEnergiebedarfModel { KaeltebedarfGebaeudeMwh = 3.25, KaeltebedarfLastgangMwh = null });
            v.Commit();
        }
        var e = new ErgebnisCtrl().Load(1).Energiebedarf;
        Assert.Equal((5.0, 3.25, (double?)null), (e.Kaeltebedarf_Gesamt!.Value, e.KaeltebedarfGebaeudeMwh!.Value, e.KaeltebedarfLastgangMwh));
    }
}
