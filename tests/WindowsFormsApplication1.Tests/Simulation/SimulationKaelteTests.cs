using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Bunit;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten.Simulation;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Kälteseite des Jahreslaufs: die Kältemaschinen decken den Kältebedarf des Projekts in der
/// Kältefolge, ihr Strom geht in die Strombilanz; die Ergebnisseite zeigt den Reiter der Kälteanlage.
/// </summary>
[Collection("Datenbank")]
public class SimulationKaelteTests
{
    /// <summary>
    /// Zum Projekt des Jahreslaufs (erste Jahreshälfte −5 °C, zweite 10 °C) ein Kältebedarf von
    /// 43,8 MWh (je zur Hälfte im Januar und Juli) und zwei Kältemaschinen: „KM A“ mit Kennlinie (2 kW; EER 5 bei 0 °C und 3 bei
    /// 20 °C Rückkühlung, also 5 bzw. 4 im Lauf) und „KM B“ ohne Kennlinie (3 kW, Nenn-EER 2,5).
    /// In der Kältefolge steht B vor A.
    /// </summary>
    internal static void KaelteAnlegen()
    {
        SimulationsjahrTests.ProjektAnlegen("Wärmepumpe", "Heizkessel");
        void Sql(string sql, params object[] werte) =>
            DataRepository.ExecuteNonQuery(sql, werte.Select((w, i) => new DbParam("@p" + i, w)).ToArray());
        Sql("INSERT INTO \"Tab_Kaeltebedarf\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Monat_1\", \"Monat_7\") VALUES (40, 1, 'Kühlung', 1, 1)");
        Sql("INSERT INTO \"Z_Projekt_Kaeltebedarf\" (\"ID_Projekt\", \"ID_Kaeltebedarf\", \"Summe\") VALUES (1, 40, 43.8)");
        Sql("INSERT INTO \"Tab_Kaeltemaschine\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Nennkaelteleistung_kW\") VALUES (30, 1, 'A', 2)");
        Sql("INSERT INTO \"Tab_Kenndaten_Kaeltemaschine\" (\"ID_Kaeltemaschine\", \"Temperatur\", \"Vorlauf\", \"EER\", \"Pkaelte\") VALUES (30, 0, 6, 5, 2), (30, 20, 6, 3, 2)");
        Sql("INSERT INTO \"Tab_Kaeltemaschine\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Nennkaelteleistung_kW\", \"Nenn_EER\") VALUES (31, 1, 'B', 3, 2.5)");
        Sql("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_Kaeltemaschine\", \"Kaelte_Rang\") VALUES (20, 1, 13, 'KM A', 30, 2)");
        Sql("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_Kaeltemaschine\", \"Kaelte_Rang\") VALUES (21, 1, 13, 'KM B', 31, 1)");
    }

    /// <summary>
    /// Ein Kältespeicher (1000 l, 6/12 °C, also 6,96 kWh) ist Senke beider Kältemaschinen und steht im Lauf zwischen
    /// ihnen und dem Bedarf: was die Maschinen über dem Bedarf leisten können, lädt ihn, über ihrer Leistung
    /// entlädt er. Die Gruppe der Kältespeicher zeigt Ladung und Entladung; die Maschinen leisten den
    /// gedeckten Bedarf und die Ladung, weniger die Entladung, und es bleibt weniger ungedeckt als ohne Speicher.
    /// </summary>
    [Fact]
    public void Kaeltespeicher_laedt_und_entlaedt_zwischen_Kaeltemaschinen_und_Bedarf()
    {
        using var db = new TestDatenbank();
        KaelteAnlegen();
        double[] b = SimulationControl.KaeltebedarfLesen(1);
        double ohne = b.Sum(x => Math.Max(x - 5, 0)) / 1000;
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Pufferspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Verwendung\", \"Gesamtvolumen\", \"Vorlauf\", \"Ruecklauf\") "
            + "VALUES (50, 1, 'Eisspeicher', 'Kaelte', 1000, 6, 12)");
        KaeltelieferungSchema.Ausfuehren(null);
        DataRepository.ExecuteNonQuery("INSERT INTO \"Z_AnlageSenke\" (\"ID_Anlage\", \"Ziel\", \"ID_Puffer\", \"Rang\", \"Kaeltesenke\") VALUES (20, 'PufferKaelte', 50, 1, 1), (21, 'PufferKaelte', 50, 1, 1)");
        new SimulationControl().Rechnen(1, null, CancellationToken.None);

        var k = ProjektDatenquelle.ErgebnisDatenLaden(1).Kaelteanlage;
        var sp = Assert.Single(k.Speicher);
        Assert.Equal(("Eisspeicher", 6.96), (sp.Bezeichner, Math.Round(sp.KapazitaetKwh, 9)));
        Assert.True(sp.LadungMwh > 0 && sp.EntladungMwh > 0);
        Assert.Equal(8760, sp.FuellstandKwh.Length);
        Assert.Equal(k.KaeltebedarfMwh - k.UngedecktMwh + sp.LadungMwh - sp.EntladungMwh, k.KaelteerzeugungMwh, 6);
        Assert.True(k.UngedecktMwh < ohne - 1e-6);
    }

    /// <summary>
    /// Der Kältespeicher (6,96 kWh) ist in der Gruppe Kältesenken nur Senke von „KM A“, mit Ladegrenze 50 %; „KM B“ beliefert
    /// nur den Raum. Nur A lädt ihn, höchstens auf 3,48 kWh, gebucht unter PufferKaelte mit dem Speicher; was er gibt, steht als
    /// Lieferung des Speichers. Bisher lud jede Maschine mit Raumrecht jeden Kältespeicher bis voll und buchte es als Raumkühlung.
    /// </summary>
    [Fact]
    public void Einen_Kaeltespeicher_laedt_nur_die_Kaeltemaschine_mit_ihm_als_Senke_bis_zu_ihrer_Ladegrenze()
    {
        using var db = new TestDatenbank();
        KaelteAnlegen();
        KaeltelieferungSchema.Ausfuehren(null);
        SenkenLadevorgabenSchema.Ausfuehren(null);
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Pufferspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Verwendung\", \"Gesamtvolumen\", \"Vorlauf\", \"Ruecklauf\") "
            + "VALUES (50, 1, 'Eisspeicher', 'Kaelte', 1000, 6, 12)");
        Assert.True(KaeltesenkenCtrl.KaeltesenkenSpeichern(20, [new() { Rang = 1, Ziel = "Raumkuehlung", Kaeltesenke = true },
            new() { Rang = 2, Ziel = "PufferKaelte", ID_Puffer = 50, Ladegrenze = 50, Kaeltesenke = true }]).InOrdnung);
        Assert.True(KaeltesenkenCtrl.KaeltesenkenSpeichern(21, [new() { Rang = 1, Ziel = "Raumkuehlung", Kaeltesenke = true }]).InOrdnung);
        new SimulationControl().Rechnen(1, null, CancellationToken.None);

        var k = ProjektDatenquelle.ErgebnisDatenLaden(1).Kaelteanlage;
        var sp = Assert.Single(k.Speicher);
        Assert.Equal(3.48, sp.FuellstandKwh.Max(), 9);
        var ladung = Assert.Single(k.Lieferung, l => l.Senke == "PufferKaelte");
        Assert.Equal("KM A", ladung.Quelle);
        Assert.Equal(sp.LadungMwh, ladung.Mwh, 9);
        // Die Gruppe des Speichers nennt, wer ihn lud.
        var lader = Assert.Single(sp.Lader);
        Assert.Equal("KM A", lader.Bezeichner);
        Assert.Equal(sp.LadungMwh, lader.Mwh, 9);
        Assert.Equal(sp.EntladungMwh, k.Lieferung.Where(l => l.Quelle == "Eisspeicher").Sum(l => l.Mwh), 9);
        // In der Deckung steht der Speicher mit seiner Abgabe und nennt, wer ihn lud; „KM A“ ohne seine Ladung.
        var posten = Assert.Single(k.DeckungJeErzeuger, p => p.Schluessel == Kaelteanlagebilanz.SPEICHER);
        Assert.Equal(("Eisspeicher", sp.EntladungMwh), (posten.Bezeichner, posten.Mwh));
        Assert.Equal(("KM A", sp.LadungMwh), (Assert.Single(posten.GeladenVon).Bezeichner, posten.GeladenVon[0].Mwh));
        Assert.Equal(k.Erzeuger.Single(m => m.Bezeichner == "KM A").KaelteMwh - sp.LadungMwh, k.DeckungJeErzeuger.Single(p => p.Bezeichner == "KM A").Mwh, 9);
    }

    /// <summary>
    /// Die Wärmepumpe (jetzt Sole-Wasser) bekommt im Quellblatt den Kältespeicher „Quellspeicher“ (2000 l, 6/12 °C,
    /// 13,92 kWh) als Quelle; an ihn ist eine Prozesskältezeile von 8,76 MWh gebunden. Er regeneriert aus ihr, die
    /// Wärmepumpe zieht aus ihm ihre Quellwärme (Wärme weniger Strom) bei seiner Temperatur weniger 3 K, und nur so
    /// viel, wie er hergibt; die Prozesszeile geht nicht an die Kältemaschinen. Die Kachel zeigt Ladung, Entladung
    /// und die Stunden mit Ladewunsch.
    /// </summary>
    [Fact]
    public void Kaeltespeicher_als_Quelle_regeneriert_aus_Prozesskaelte_und_speist_die_Waermepumpe()
    {
        using var db = new TestDatenbank();
        KaelteAnlegen();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_WP\" SET \"Typ\" = 'Sole-Wasser' WHERE \"ID\" = 2");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Pufferspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Verwendung\", \"Gesamtvolumen\", \"Vorlauf\", \"Ruecklauf\") "
            + "VALUES (51, 1, 'Quellspeicher', 'Kaelte', 2000, 6, 12)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Kaeltebedarf\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Monat_1\", \"Monat_7\") VALUES (42, 1, 'Prozess', 1, 1)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Z_Projekt_Kaeltebedarf\" (\"ID_Projekt\", \"ID_Kaeltebedarf\", \"Summe\", \"Kaelte_Art\", \"ID_Pufferspeicher\") VALUES (1, 42, 8.76, 'PROZESS', 51)");
        Assert.Equal(Rueckmeldung.Still, ProjektDatenquelle.WqPufferSchreiben(1, 10, new EPOS.UI.Dialoge.Simulation.QuellePufferspeicherDaten { IdPuffer = 51 }));
        Assert.Equal(43.8, SimulationControl.KaeltebedarfLesen(1).Sum() / 1000, 6);

        int id = new SimulationControl().Rechnen(1, null, CancellationToken.None);
        var d = ProjektDatenquelle.ErgebnisDatenLaden(1);
        var sp = Assert.Single(d.Kaelteanlage.Speicher);
        Assert.Equal(("Quellspeicher", 13.92), (sp.Bezeichner, Math.Round(sp.KapazitaetKwh, 9)));
        Assert.True(sp.LadewunschStunden > 0);
        Assert.True(sp.EntladungMwh > 0 && sp.EntladungMwh <= 8.76 + 1e-9);
        // Die Quellwärme der Wärmepumpe ist die Ladung des Speichers; was er mehr aufnahm, als sie ihm entzog, steht am Ende in ihm.
        var wp = d.Waermepumpe.Module.Single();
        Assert.Equal(wp.WaermeproduktionMwh - wp.StrombedarfMwh, sp.LadungMwh, 6);
        double ende = Convert.ToDouble(DataRepository.GetDataTable("SELECT \"SOC_Ende\" FROM \"Tab_ErgebnisPufferspeicher\"").Rows[0][0]);
        Assert.Equal(sp.LadungMwh - sp.EntladungMwh, ende / 1000, 6);
        Assert.Equal(ende, sp.FuellstandKwh[8759], 6);
        // Was er von der Prozesskälte nicht aufnahm, ist sein Überlauf; er geht als Prozesskälte an die Kältefolge,
        // neben der Raumkälte (der Hinweis „Raum und Prozess gemeinsam“ ohne Lieferzuordnung).
        Assert.True(sp.KaelteueberlaufMwh > 0);
        Assert.Equal(8.76 - sp.EntladungMwh, sp.KaelteueberlaufMwh, 6);
        Assert.True(d.Kaelteanlage.RaumUndProzess);
        // Die Quelle folgt dem Speicher zwischen 6 − 3 und 12 − 3 °C.
        double[] quelle = SimulationControl.ReihenLesen(id).Single(r => r.Reihe == SimulationControl.REIHE_QUELLTEMPERATUR + 10).Werte;
        Assert.True(quelle.Min() >= 3 - 1e-9 && quelle.Max() <= 9 + 1e-9 && quelle.Max() - quelle.Min() > 1);
    }

    [Fact]
    public void Kaeltemaschinen_decken_in_der_Kaeltefolge_und_ihr_Strom_geht_in_die_Strombilanz()
    {
        using var db = new TestDatenbank();
        KaelteAnlegen();
        double[] b = SimulationControl.KaeltebedarfLesen(1);
        Assert.Equal(43.8, b.Sum() / 1000, 6);
        int halb = 4380;
        new SimulationControl().Rechnen(1, null, CancellationToken.None);

        var d = ProjektDatenquelle.ErgebnisDatenLaden(1);
        var k = d.Kaelteanlage;
        Assert.True(d.ReiterKaelteanlage);
        Assert.Equal(new[] { "KM B", "KM A" }, k.Erzeuger.Select(z => z.Bezeichner));
        Assert.Equal(5.0, k.NennleistungKw, 9);
        // B deckt zuerst bis 3 kW, A vom Rest bis 2 kW; was darüber liegt, bleibt ungedeckt.
        double kb = b.Sum(x => Math.Min(x, 3)) / 1000;
        double[] a = b.Select(x => Math.Min(Math.Max(x - 3, 0), 2)).ToArray();
        double rest = b.Sum(x => Math.Max(x - 5, 0)) / 1000;
        Assert.True(rest > 0);
        Assert.Equal(kb, k.Erzeuger[0].KaelteMwh, 6);
        Assert.Equal(a.Sum() / 1000, k.Erzeuger[1].KaelteMwh, 6);
        Assert.Equal(rest, k.UngedecktMwh, 6);
        Assert.Equal(k.KaeltebedarfMwh, k.KaelteerzeugungMwh + k.UngedecktMwh, 6);
        // Strom = Kälte/EER: B mit Nenn-EER 2,5, A mit 5 bzw. 4 nach der Außentemperatur.
        double stromA = (a.Take(halb).Sum() / 5 + a.Skip(halb).Sum() / 4) / 1000;
        Assert.Equal(kb / 2.5, k.Erzeuger[0].StromMwh, 6);
        Assert.Equal(stromA, k.Erzeuger[1].StromMwh, 6);
        Assert.Equal(kb / 2.5 + stromA, k.KaeltestromMwh, 6);
        Assert.Equal(d.Waermepumpe.StromverbrauchMwh + 8.76 + k.KaeltestromMwh, d.Uebersicht.StrombedarfMwh, 6);
        // Der Kältestrom ist kein Kesselstrom.
        Assert.Equal(k.KaeltestromMwh, d.Kennzahlen.KaeltestromStufeMwh, 9);
        Assert.Equal(0.0, d.Kennzahlen.KesselStromverbrauchMwh);
        Assert.False(d.Stromgang.Reihen.Single(r => r.Schluessel == "ELEKTROKESSEL").Vorhanden);
        Assert.True(Convert.ToInt32(DataRepository.ExecuteScalar(
            "SELECT \"Stunden_Leistungsgrenze\" FROM \"Tab_ErgebnisKaeltemaschine\" WHERE \"ID_Anlage\" = 21")) > 0);
        Assert.Equal(43.8, d.Bedarf.Kaelte.KaeltebedarfMwh, 6);
        Assert.True(d.Bedarf.Kaelte.RechnetKaelte);

        // Die umgestellte Folge: A deckt zuerst.
        Assert.Null(ProjektDatenquelle.KaelteVerschieben(1, 20, -1));
        new SimulationControl().Rechnen(1, null, CancellationToken.None);
        k = ProjektDatenquelle.ErgebnisDatenLaden(1).Kaelteanlage;
        Assert.Equal(new[] { "KM A", "KM B" }, k.Erzeuger.Select(z => z.Bezeichner));
        Assert.Equal(b.Sum(x => Math.Min(x, 2)) / 1000, k.Erzeuger[0].KaelteMwh, 6);
        Assert.Equal(rest, k.UngedecktMwh, 6);

        // Der Reiter zeigt die Anlage aus den geladenen Daten.
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var reiter = ctx.Render<KaelteanlageReiter>(p => p.Add(r => r.Daten, k));
        Assert.Contains("KM A", reiter.Markup);
        Assert.Contains("KM B", reiter.Markup);
    }

    /// <summary>
    /// Die Wärmepumpe „WP“ im Kühlbetrieb (Kühlkennlinie bei 7 °C: 4 kW, EER 6 bei −10 °C und 3 bei
    /// 20 °C Außenluft, also 5,5 bzw. 4 im Lauf; Hilfsstrom 10 %) steht in der Kältefolge vor
    /// beiden Kältemaschinen. Ohne Platz in der Wärmekaskade kühlt sie die ganze Stunde, mit
    /// vollem Heizen keine.
    /// </summary>
    [Fact]
    public void Waermepumpe_im_Kuehlbetrieb_deckt_nach_ihrer_Kuehlkennlinie_in_der_Zeit_die_das_Heizen_frei_laesst()
    {
        using var db = new TestDatenbank();
        KaelteAnlegen();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_WP\" SET \"Kuehlbetrieb\" = 1, \"Kuehl_Hilfsstromanteil\" = 0.1 WHERE \"ID\" = 2");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Kenndaten_Kuehlung\" (\"ID_WP\", \"Vorlauf\", \"Temperatur\", \"EER\", \"Pkaelte\") VALUES (2, 7, -10, 6, 4), (2, 7, 20, 3, 4)");
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Energieanlagen\" SET \"Kaelte_Rang\" = 0, \"Kuehl_Vorlauf\" = 7 WHERE \"ID\" = 10");
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Einstellungen\" SET \"Kaskade_1\" = 'Heizkessel', \"Kaskade_2\" = NULL");
        double[] b = SimulationControl.KaeltebedarfLesen(1);
        int halb = 4380;
        new SimulationControl().Rechnen(1, null, CancellationToken.None);

        var d = ProjektDatenquelle.ErgebnisDatenLaden(1);
        var k = d.Kaelteanlage;
        Assert.Equal(new[] { "WP", "KM B", "KM A" }, k.Erzeuger.Select(z => z.Bezeichner));
        Assert.False(k.Erzeuger[0].Kaeltemaschine);
        double[] wp = b.Select(x => Math.Min(x, 4)).ToArray();
        var kb = k.Kuehlbetrieb.Single();
        Assert.Equal(wp.Sum() / 1000, kb.KaelteMwh, 6);
        Assert.Equal(7, kb.Vorlauf);
        // Strom = Kälte/EER mit 10 % Hilfsstrom; er geht in die Strombilanz (ohne Wärmepumpe und Heizstab in der Kaskade).
        double strom = (wp.Take(halb).Sum() / 5.5 + wp.Skip(halb).Sum() / 4) * 1.1 / 1000;
        Assert.Equal(strom, kb.StromMwh, 6);
        // Ohne PV und BHKW kommt ihr ganzer Kältestrom aus dem Netz.
        Assert.Equal(strom, kb.NetzbezugMwh, 6);
        Assert.Equal(b.Sum(x => Math.Min(Math.Max(x - 4, 0), 3)) / 1000, k.Erzeuger[1].KaelteMwh, 6);
        Assert.Equal(k.KaeltebedarfMwh, k.KaelteerzeugungMwh + k.UngedecktMwh, 6);
        Assert.Equal(k.KaeltestromMwh, d.Uebersicht.StrombedarfMwh, 6);
        Assert.Contains(k.DeckungJeErzeuger, p => p.Schluessel == "WP_KUEHLBETRIEB" && p.Bezeichner == "WP");

        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        Assert.Contains("data-kachel=\"wp-kuehlbetrieb\"", ctx.Render<KaelteanlageReiter>(p => p.Add(r => r.Daten, k)).Markup);

        // Heizt sie in der Kaskade die ganze Stunde, bleibt ihr keine Zeit zum Kühlen.
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Einstellungen\" SET \"Kaskade_1\" = 'Wärmepumpe', \"Kaskade_2\" = 'Heizkessel'");
        new SimulationControl().Rechnen(1, null, CancellationToken.None);
        k = ProjektDatenquelle.ErgebnisDatenLaden(1).Kaelteanlage;
        Assert.Equal(0.0, k.Kuehlbetrieb.Single().KaelteMwh);
        Assert.Equal(b.Sum(x => Math.Min(x, 3)) / 1000, k.Erzeuger[1].KaelteMwh, 6);
    }
    /// <summary>
    /// Die Kälte-Lieferzeilen ordnen „KM B“ (3 kW) der Raumkühlung und „KM A“ (2 kW) der Prozesskälte zu; ein
    /// Prozesslastgang hat 10 Stunden zu 2 kWh. B deckt nur den Raum, A nur den Prozess; die Lieferungen stehen
    /// in Tab_ErgebnisKaeltelieferung und in der Gruppe Kältelieferung des Reiters.
    /// </summary>
    [Fact]
    public void Jede_Kaeltemaschine_deckt_nur_ihre_Senke_und_die_Lieferungen_stehen_im_Ergebnis()
    {
        using var db = new TestDatenbank();
        KaelteAnlegen();
        KaeltelieferungSchema.Ausfuehren(null);
        double[] raum = SimulationControl.KaeltebedarfLesen(1);
        DataRepository.ExecuteNonQuery("INSERT INTO \"Z_ProjektWaermebedarf\" (\"ID_Projekt\", \"ID_Z\", \"Faktor\", \"Kaelte_Art\") VALUES (1, 60, 1, 'PROZESS')");
        for (int h = 1; h <= 10; h++)
            DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_WaermebedarfDaten\" (\"ID_Ganglinie\", \"Stunde\", \"Wert\") VALUES (60, ?, 2)", new DbParam("@h", h));
        DataRepository.ExecuteNonQuery("INSERT INTO \"Z_AnlageSenke\" (\"ID_Anlage\", \"Ziel\", \"Rang\", \"Kaeltesenke\") VALUES (21, 'Raumkuehlung', 1, 1), (20, 'Prozesskaelte', 1, 1)");

        new SimulationControl().Rechnen(1, null, CancellationToken.None);
        var k = ProjektDatenquelle.ErgebnisDatenLaden(1).Kaelteanlage;
        double b = raum.Sum(x => Math.Min(x, 3)) / 1000;
        Assert.Equal(new[] { "KM B", "KM A" }, k.Erzeuger.Select(z => z.Bezeichner));
        Assert.Equal(b, k.Erzeuger[0].KaelteMwh, 6);
        Assert.Equal(0.02, k.Erzeuger[1].KaelteMwh, 6);
        Assert.Equal(raum.Sum(x => Math.Max(x - 3, 0)) / 1000, k.UngedecktMwh, 6);
        Assert.True(k.MitLieferzuordnung);
        Assert.Equal(new[] { ("KM A", "Prozesskaelte", 10), ("KM B", "Raumkuehlung", raum.Count(x => x > 0)) },
            k.Lieferung.Select(l => (l.Quelle, l.Senke, l.Stunden)));
        Assert.Equal(0.02, k.Lieferung[0].Mwh, 6);
        Assert.Equal(b, k.Lieferung[1].Mwh, 6);
        Assert.Equal(new[] { MyResource.Resource.KSL_SENKE_PROZESS }, k.Erzeuger[1].Versorgt);

        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        Assert.Contains("data-tabelle=\"kaeltelieferung\"", ctx.Render<KaelteanlageReiter>(p => p.Add(r => r.Daten, k)).Markup);
    }

    /// <summary>
    /// Die Kältefolge bucht je Maschine nur die Senken, die sie beliefert: „1“ (nur Raum, 3 kW) deckt den Raumteil ganz,
    /// „2“ (Raum und Prozess) den Prozessteil. Bisher buchte der Rundungsrest der Aufteilung (Kälte · Raum / Raum) Posten
    /// von 0,00 MWh mit Stunden (1 an den Prozess, 2 an den Raum).
    /// </summary>
    [Fact]
    public void Kaeltelieferung_bucht_keine_Rundungsreste_der_Aufteilung()
    {
        SimulationControl.Kaeltelauf Lauf(int id)
        {
            var km = Kaeltemaschine.AusModell(new KaeltemaschineModel
                { Kennlinie = { new KaeltemaschineKenndatenModel { Kaltwassertemperatur = 6, Kaelteleistung_kW = 3, EER = 2.5 } } }, out _);
            km.AussenC = new double[8760];
            return new() { IdAnlage = id, KaltwasserC = 6, Maschine = km };
        }
        double[] bedarf = new double[8760], prozess = new double[8760];
        for (int h = 1; h < 200; h++) (bedarf[h], prozess[h]) = (1 + h * 0.01, 1);
        var lieferung = new Kaeltelieferung();
        var zuordnung = new Kaeltezuordnung { Erzeuger = [new() { Raum = true }, new() { Raum = true, Prozess = true }] };

        SimulationControl.KaelteDecken(bedarf, [Lauf(1), Lauf(2)], prozess, zuordnung, lieferung);
        Assert.Equal(new[] { (1, "Raumkuehlung"), (2, "Prozesskaelte") }, lieferung.Posten.Select(p => (p.Schluessel.IdAnlage, p.Schluessel.Senke)));
    }

    /// <summary>
    /// Die Wärmepumpe „WP“ (Wasser-Wasser, Heizkennlinie bei 35 °C: COP 2 / 10 kW bei −10 °C, COP 4 / 14 kW bei 10 °C)
    /// ist gekoppelt, kältegeführt, Kälteziel Raumkühlung, Wärmeziel Heizkreis/Heizung (20 kWh je Stunde). Beim
    /// Kaltwasser 7 °C (Verdampfereintritt 7 °C) gibt sie 13,4 kW bei COP 3,7, also 13,4 · 2,7 / 3,7 kW Kälte; jede Stunde
    /// nimmt sie davon, was der Kältebedarf braucht, die Wärme ist Kälte · 3,7 / 2,7. Die Kältemaschinen decken den Rest,
    /// die Kaskade heizt um die Kopplungswärme weniger; der Reiter zeigt die Gruppe Kopplung, die Monatssäulen der Wärme die Kopplungswärme.
    /// </summary>
    [Fact]
    public void Gekoppelte_Waermepumpe_deckt_vor_Kaskade_und_Kaeltefolge_und_die_Kopplung_steht_im_Ergebnis()
    {
        using var db = new TestDatenbank();
        KaelteAnlegen();
        KaelteWaermeKopplungSchema.Ausfuehren(null);
        KaelteWaermeKopplungWpSchema.Ausfuehren(null);
        double[] b = SimulationControl.KaeltebedarfLesen(1);
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_WP\" SET \"Typ\" = 'Wasser-Wasser', \"Kuehl_Vorlauf\" = 7 WHERE \"ID\" = 2");
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Energieanlagen\" SET \"Kopplung_Aktiv\" = 1, \"Kopplung_Fuehrung\" = 'KAELTE' WHERE \"ID\" = 10");
        Assert.Null(WaermepumpeKopplungCtrl.KopplungszieleSchreiben(10, "Heizkreis", "Heizung", "Raumkuehlung"));
        new SimulationControl().Rechnen(1, null, CancellationToken.None);

        var d = ProjektDatenquelle.ErgebnisDatenLaden(1);
        var k = d.Kaelteanlage;
        var kopplung = Assert.Single(k.Kopplung);
        double leistung = 13.4 * 2.7 / 3.7, kaelte = b.Sum(x => Math.Min(x, leistung)) / 1000;
        Assert.True(kopplung.Waermepumpe);
        Assert.Equal(kaelte, kopplung.KaelteMwh, 6);
        Assert.Equal(kaelte * 3.7 / 2.7, kopplung.WaermeMwh, 6);
        Assert.Equal(kaelte / 2.7, kopplung.StromMwh, 6);
        Assert.Equal(b.Count(x => x > 0), kopplung.Kopplungsstunden);
        // Die Kältefolge deckt nur, was die Kopplung ließ; der Bedarf bleibt der ganze.
        Assert.Equal(43.8, k.KaeltebedarfMwh, 6);
        Assert.Equal(b.Sum(x => Math.Min(Math.Max(x - leistung, 0), 3)) / 1000, k.Erzeuger[0].KaelteMwh, 6);
        Assert.Equal(k.KaeltebedarfMwh, k.KaelteerzeugungMwh + k.UngedecktMwh, 6);
        Assert.Contains(k.DeckungJeErzeuger, p => p.Schluessel == Kaelteanlagebilanz.KOPPLUNG && p.Bezeichner == "WP");
        // Der Wärmebedarf bleibt der ganze (175,2 MWh Heizung und 8,76 MWh Brauchwasser); die Kaskade deckt ihn ohne die Kopplungswärme.
        Assert.Equal(183.96, d.Uebersicht.WaermebedarfMwh, 6);
        Assert.Equal(183.96, d.Waermepumpe.GedecktMwh + d.Heizkessel.GedecktMwh + d.Uebersicht.RestwaermeMwh + kopplung.WaermeMwh, 6);
        // Die Wärmedeckung der Übersicht führt die Kopplungswärme der Wärmepumpe als eigenen Anteil.
        Assert.Equal(kopplung.WaermeMwh, d.Uebersicht.WaermeLegende.Single(r => r.Name == MyResource.Resource.SIM_ERZEUGERNAME_WP_KOPPLUNG).Mwh, 6);
        // Die Monatssäulen der Wärme in der Übersicht tragen sie ebenso; bisher fehlte sie dort.
        var monate = ProjektDatenquelle.Ergebnisbilder(1)(new Bildauftrag("UEB_WAERME_MONATE"));
        Assert.Equal(kopplung.WaermeMwh, monate.Reihen.Single(r => r.Name == MyResource.Resource.SIM_ERZEUGERNAME_WP_KOPPLUNG).Werte.Sum(), 6);

        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        Assert.Contains(MyResource.Resource.SIMERG_GRP_KOPPLUNG, ctx.Render<KaelteanlageReiter>(p => p.Add(r => r.Daten, k)).Markup);
    }

    /// <summary>
    /// Die Wärmepumpe „WP“ (Wasser-Wasser, Quelle konstant) ist wärmegeführt gekoppelt (Kältebedarf 7,3 MWh, unter ihrer Kälte) mit Überschuss an die Quelle (Wärmeziel
    /// Heizkreis/Heizung, Kälteziel Raumkühlung) und führt in der Gruppe Kältesenken den Kältespeicher „Eisspeicher“ (6,96 kWh).
    /// Die Kälte, die die Kopplung über dem Bedarf erzeugt, lädt ihn zu Beginn der Stunde, soweit sie in ihn passt, statt an
    /// die Quelle zu gehen; die Kopplung zeigt sie mit dem Speicher, der Speicher seine Ladung aus der Kopplung. Bisher setzte
    /// der Lauf keinen Zielkältespeicher und die Zeilen blieben leer.
    /// </summary>
    [Fact]
    public void Die_ueberschuessige_Kaelte_der_Kopplung_laedt_ihren_Kaeltespeicher()
    {
        using var db = new TestDatenbank();
        KaelteAnlegen();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Pufferspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Verwendung\", \"Gesamtvolumen\", \"Vorlauf\", \"Ruecklauf\") "
            + "VALUES (50, 1, 'Eisspeicher', 'Kaelte', 1000, 6, 12)");
        DataRepository.ExecuteNonQuery("UPDATE \"Z_Projekt_Kaeltebedarf\" SET \"Summe\" = 7.3");
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_WP\" SET \"Typ\" = 'Wasser-Wasser', \"Kuehl_Vorlauf\" = 7 WHERE \"ID\" = 2");
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Energieanlagen\" SET \"Kopplung_Aktiv\" = 1, \"Kopplung_Fuehrung\" = 'WAERME', \"WQ_Typ\" = 'Konstant' WHERE \"ID\" = 10");
        Assert.Null(WaermepumpeKopplungCtrl.KopplungszieleSchreiben(10, "Heizkreis", "Heizung", "Raumkuehlung"));
        DataRepository.ExecuteNonQuery("INSERT INTO \"Z_AnlageSenke\" (\"ID_Anlage\", \"Ziel\", \"ID_Puffer\", \"Rang\", \"Kaeltesenke\") VALUES (10, 'PufferKaelte', 50, 1, 1)");
        new SimulationControl().Rechnen(1, null, CancellationToken.None);

        var k = ProjektDatenquelle.ErgebnisDatenLaden(1).Kaelteanlage;
        var kopplung = Assert.Single(k.Kopplung);
        var sp = Assert.Single(k.Speicher);
        // Die Kopplung deckt den Bedarf ganz, der Speicher gibt nie ab: er nimmt einmal seine 6,96 kWh auf.
        Assert.True(kopplung.UeberschussKaelteMwh > 0.00696);
        Assert.Equal(0.00696, kopplung.SpeicherKaelteMwh.Value, 9);
        Assert.Equal("Eisspeicher", kopplung.Zielkaeltespeicher);
        Assert.Equal(kopplung.SpeicherKaelteMwh, sp.LadungKopplungMwh);
        Assert.Equal(sp.LadungMwh, sp.LadungKopplungMwh.Value, 9);
        // Geladen hat ihn die Kopplung der Wärmepumpe: die Kältelieferung bucht die Ladung unter „PufferKaelte“ mit dem Speicher.
        var lader = Assert.Single(sp.Lader);
        Assert.Equal(("WP", "Kopplung"), (lader.Bezeichner, lader.Quellart));
        Assert.Equal(sp.LadungKopplungMwh.Value, lader.Mwh, 9);
    }

    /// <summary>
    /// Die wärmegeführte Kopplung lädt ihren Kältespeicher (1000 l, 6/12 °C, 6,96 kWh) nur bis zur Ladegrenze seiner Zeile
    /// „PufferKaelte“ (80 %, 5,568 kWh), wie eine Kältemaschine ihren; bisher füllte sie ihn ganz.
    /// </summary>
    [Fact]
    public void Die_Kopplung_laedt_ihren_Kaeltespeicher_bis_zur_Ladegrenze()
    {
        using var db = new TestDatenbank();
        KaelteAnlegen();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Pufferspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Verwendung\", \"Gesamtvolumen\", \"Vorlauf\", \"Ruecklauf\") "
            + "VALUES (50, 1, 'Eisspeicher', 'Kaelte', 1000, 6, 12)");
        DataRepository.ExecuteNonQuery("UPDATE \"Z_Projekt_Kaeltebedarf\" SET \"Summe\" = 7.3");
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_WP\" SET \"Typ\" = 'Wasser-Wasser', \"Kuehl_Vorlauf\" = 7 WHERE \"ID\" = 2");
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Energieanlagen\" SET \"Kopplung_Aktiv\" = 1, \"Kopplung_Fuehrung\" = 'WAERME', \"WQ_Typ\" = 'Konstant' WHERE \"ID\" = 10");
        Assert.Null(WaermepumpeKopplungCtrl.KopplungszieleSchreiben(10, "Heizkreis", "Heizung", "Raumkuehlung"));
        DataRepository.ExecuteNonQuery("INSERT INTO \"Z_AnlageSenke\" (\"ID_Anlage\", \"Ziel\", \"ID_Puffer\", \"Rang\", \"Kaeltesenke\", \"Ladegrenze\") VALUES (10, 'PufferKaelte', 50, 1, 1, 80)");
        new SimulationControl().Rechnen(1, null, CancellationToken.None);

        var k = ProjektDatenquelle.ErgebnisDatenLaden(1).Kaelteanlage;
        var kopplung = Assert.Single(k.Kopplung);
        var sp = Assert.Single(k.Speicher);
        // Der Speicher gibt nie ab: er nimmt einmal 80 % seiner 6,96 kWh auf.
        Assert.Equal(0.005568, kopplung.SpeicherKaelteMwh.Value, 9);
        Assert.Equal(0.005568, sp.LadungKopplungMwh.Value, 9);
        Assert.Equal(0.005568, Assert.Single(sp.Lader).Mwh, 9);
    }

    /// <summary>
    /// Die kältegeführte Kopplung der Wärmepumpe (Heizkreis Heizung, Raumkühlung) lädt mit ihrer überschüssigen Wärme
    /// (Heizung 1 kW) den Puffer, den die Wärmepumpe in der Kaskade lädt (1000 l, 50/30 °C, 23,2 kWh), zu Beginn der Stunde; die
    /// Kopplungszeile des Reiters nennt Speicherwärme und Zielpuffer. Bisher setzte der Lauf keinen Zielpuffer.
    /// </summary>
    [Fact]
    public void Die_ueberschuessige_Waerme_der_Kopplung_laedt_den_Puffer_ihrer_Anlage()
    {
        using var db = new TestDatenbank();
        KaelteAnlegen();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("UPDATE \"Z_ProjektWaermebedarf\" SET \"Faktor\" = 0.1");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Pufferspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Verwendung\", \"Gesamtvolumen\", \"Vorlauf\", \"Ruecklauf\") "
            + "VALUES (51, 1, 'Heizpuffer', 'Heizung', 1000, 50, 30)");
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_WP\" SET \"Typ\" = 'Wasser-Wasser', \"Kuehl_Vorlauf\" = 7 WHERE \"ID\" = 2");
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Energieanlagen\" SET \"Kopplung_Aktiv\" = 1, \"Kopplung_Fuehrung\" = 'KAELTE', \"Kopplung_Waerme_Ueberschuss\" = 'UMWELT', \"WQ_Typ\" = 'Konstant' WHERE \"ID\" = 10");
        Assert.Null(WaermepumpeKopplungCtrl.KopplungszieleSchreiben(10, "Heizkreis", "Heizung", "Raumkuehlung"));
        DataRepository.ExecuteNonQuery("INSERT INTO \"Z_AnlageSenke\" (\"ID_Anlage\", \"Ziel\", \"ID_Puffer\", \"Rang\") VALUES (10, 'Heizkreis', 0, 1), (10, 'PufferHeizung', 51, 2)");
        new SimulationControl().Rechnen(1, null, CancellationToken.None);

        var kopplung = Assert.Single(ProjektDatenquelle.ErgebnisDatenLaden(1).Kaelteanlage.Kopplung);
        Assert.Equal("Heizpuffer", kopplung.Zielpuffer);
        // Zu Beginn des Jahres ist der Puffer leer: die Kopplung füllt ihn mit mindestens seinen 23,2 kWh.
        Assert.True(kopplung.SpeicherWaermeMwh >= 0.0232 - 1e-9, kopplung.SpeicherWaermeMwh + " / " + kopplung.UeberschussWaermeMwh);
    }

    /// <summary>
    /// Ein Lastgang mit Kälteart (10 Stunden zu 2 kWh, Faktor 1,5) geht in den Kältebedarf, nicht
    /// in die Heizung, und steht im Ergebnis als Kältebedarf aus Lastgängen (Schritt 257).
    /// </summary>
    [Fact]
    public void Kuehllastgang_geht_in_den_Kaeltebedarf_und_seine_Herkunft_ins_Ergebnis()
    {
        using var db = new TestDatenbank();
        KaelteAnlegen();
        ErgebnisHerkunftPufferwegSchema.Ausfuehren(null);
        double heizung = SimulationControl.WaermebedarfLesen(1, null)[0].Sum();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Z_ProjektWaermebedarf\" (\"ID_Projekt\", \"ID_Z\", \"Faktor\", \"Kaelte_Art\") VALUES (1, 60, 1.5, 'RAUM')");
        for (int h = 1; h <= 10; h++)
            DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_WaermebedarfDaten\" (\"ID_Ganglinie\", \"Stunde\", \"Wert\") VALUES (60, ?, 2)", new DbParam("@h", h));
        Assert.Equal(heizung, SimulationControl.WaermebedarfLesen(1, null)[0].Sum(), 9);
        Assert.Equal(43.83, SimulationControl.KaeltebedarfLesen(1).Sum() / 1000, 6);

        new SimulationControl().Rechnen(1, null, CancellationToken.None);
        var e = new ErgebnisCtrl().Load(1).Energiebedarf;
        Assert.Equal((43.83, 0.0, 0.03), (Math.Round(e.Kaeltebedarf_Gesamt!.Value, 6), e.KaeltebedarfGebaeudeMwh!.Value, e.KaeltebedarfLastgangMwh!.Value));
    }


    /// <summary>
    /// Mit dem Kühllastgang (10 Stunden zu 3 kWh) neben der Kältezeile (43,8 MWh) führt der Bedarfsreiter die
    /// Kälte nach Herkunft getrennt, und die Bilder „Kälte je Herkunft“ zeichnen beide Teile.
    /// </summary>
    [Fact]
    public void Kaeltebedarf_je_Herkunft_trennt_Lastgang_und_Kaeltezeilen_in_Liste_und_Bildern()
    {
        using var db = new TestDatenbank();
        KaelteAnlegen();
        ErgebnisHerkunftPufferwegSchema.Ausfuehren(null);
        DataRepository.ExecuteNonQuery("INSERT INTO \"Z_ProjektWaermebedarf\" (\"ID_Projekt\", \"ID_Z\", \"Faktor\", \"Kaelte_Art\") VALUES (1, 60, 1.5, 'RAUM')");
        for (int h = 1; h <= 10; h++)
            DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_WaermebedarfDaten\" (\"ID_Ganglinie\", \"Stunde\", \"Wert\") VALUES (60, ?, 2)", new DbParam("@h", h));
        new SimulationControl().Rechnen(1, null, CancellationToken.None);

        var herkunft = ProjektDatenquelle.ErgebnisDatenLaden(1).Bedarf.Kaelte.Herkunft;
        Assert.Equal(new[] { ("LASTGANG", 0.03), ("PROFIL", 43.8) }, herkunft.Select(z => (z.Schluessel, Math.Round(z.Mwh, 6))));
        var bild = ProjektDatenquelle.Ergebnisbilder(1);
        Assert.NotNull(bild(new Bildauftrag("BEDARF_KAELTE_BILANZ")));
        var monate = bild(new Bildauftrag("BEDARF_KAELTE_MONATE"));
        string Name(string schluessel) => Simulationsbildsprache.Anzeige.T(schluessel);
        Assert.Equal(0.03, monate.Reihen.First(r => r.Name == Name("CHART_LEGENDE_KAELTE_LASTGANG")).Werte.Sum(), 6);
        Assert.Equal(43.8, monate.Reihen.First(r => r.Name == Name("CHART_LEGENDE_KAELTE_PROFIL")).Werte.Sum(), 6);
        var jahr = bild(new Bildauftrag("BEDARF_KAELTE_MONATE", Jahr: true, Reihen: new[] { "LASTGANG" }));
        Assert.Equal(30.0, jahr.Reihen.First(r => r.Name == Name("CHART_LEGENDE_KAELTE_LASTGANG")).Werte.Sum(), 6);
        Assert.DoesNotContain(jahr.Reihen, r => r.Name == Name("CHART_LEGENDE_KAELTE_PROFIL"));
    }
}
