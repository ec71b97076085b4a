/*
 * Each test seeds a fresh test database and builds the schema first, then inserts a project,
 * buffers, generators and their links in Z_AnlageSenke. It then takes the buffer design services
 * from the project data source's gifts under "UebersichtDienste" and opens a buffer by its ID. The
 * first test checks the loaders and the K9e and K1 volumes they drive. The second renders the
 * design view with bUnit and reads the loaders from the header and the generator list. The third
 * checks K12 from the project's heat-up settings and building.
 */
using System.Linq;
using System.Threading.Tasks;
using Bunit;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten.Pufferspeicher;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Lader eines Puffers aus den Gaben der Projektquelle: die Erzeuger, die ihn in
/// <c>Z_AnlageSenke</c> als Senke führen, mit ihrer Leistung; K9e rechnet damit über die Heizreihe.
/// Ein Prozesspuffer nennt seine Zone Prozess. Der erste Schritt nennt die Lader als Erzeuger, der
/// Kopf die Klasse des Puffers.
/// </summary>
[Collection("Datenbank")]
public class PufferLaderGabenTests
{
    [Fact]
    public void Lader_aus_den_Senken_tragen_K9e_und_der_Prozesspuffer_seine_Zone()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        // Each setup statement runs on the open test database, so every call must come after the
        // schema is built on the line above.
        void Sql(string sql) => DataRepository.ExecuteNonQuery(sql);
        Sql("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\", \"ID_Klimaregion\") VALUES (5, 'Kita', 1)");
        Sql("INSERT INTO \"Tab_Solar\" (\"ID_Klimaregion\", \"Temperatur\") VALUES (1, -5)");
        Sql("INSERT INTO \"Tab_Pufferspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Gesamtvolumen\", \"Vorlauf\", \"Ruecklauf\", \"Schwelle_Ein\", \"Schwelle_Aus\", "
            + "\"Nutzung_Heizung\", \"Nutzung_Prozess\") VALUES (2, 5, 'Heizpuffer', 1000, 55, 45, 10, 90, 1, 0), (3, 5, 'Prozesspuffer', 800, 70, 50, 10, 90, 0, 1)");
        // Wärmepumpe 40 kW an den Heizpuffer; Heizlast 50 kW am ersten Tag, 45 kW am zweiten.
        Sql("INSERT INTO \"Tab_WP\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Nennleistung\") VALUES (7, 5, 'LW 40', 40)");
        Sql("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Anzahl\", \"ID_WP\", \"Bezeichner\") VALUES (20, 5, 1, 1, 7, 'WP LW 40')");
        Sql("INSERT INTO \"Z_AnlageSenke\" (\"ID_Anlage\", \"Ziel\", \"ID_Puffer\", \"Rang\") VALUES (20, 'PufferHeizung', 2, 1)");
        Sql("INSERT INTO \"Z_ProjektWaermebedarf\" (\"ID_Projekt\", \"ID_Z\", \"Faktor\") VALUES (5, 40, 1)");
        // The recursive CTE yields hours 1 to 48: hours 1–24 get 50 kW and hours 25–48 get 45 kW,
        // in curve 40, which the row above links to project 5 with factor 1.
        Sql("WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 48) INSERT INTO \"Tab_WaermebedarfDaten\" (\"ID_Ganglinie\", \"Stunde\", \"Wert\") "
            + "SELECT 40, i, CASE WHEN i <= 24 THEN 50 ELSE 45 END FROM n");
        var u = (PufferUebersichtDienste)new ProjektDatenquelle().PufferAuslegungGaben(5)!["UebersichtDienste"]!;
        var ablauf = u.Oeffnen(2);
        // The only sink row for buffer 2 is installation 20, so there is one loader: its name with
        // the heat pump's 40 kW rating, and the heat pump flag is set.
        Assert.Equal(("WP LW 40 (40 kW)", (double?)40, true), (string.Join(", ", ablauf.Daten.Lader), ablauf.Daten.LaderLeistungKw, ablauf.Daten.IstWaermepumpe));

        // K9e: größte Tageswärme über 40 kW: 24 h · 10 kW = 240 kWh; 1,16 Wh/(l·K) · 10 K · 0,8 je Liter.
        // K1 und K2 nehmen ohne Mindestleistung die 40 kW der Lader.
        var ein = ablauf.Daten.Eingabe;
        // The start input is changed in place here, not through Kopie, before Rechnen reads it; K1
        // below uses the 15 min.
        ein.Anzeigestufe = "EXPERTE";
        ein.MindestlaufzeitMin = 15;
        var zone = ablauf.Dienste.Rechnen!(ein).Zonen.Single();
        // Litres per kWh: 1000 Wh over 1.16 Wh/(l·K) times the 10 K spread between 55 and 45 °C
        // times 0.8, about 107.76 l.
        double l = 1000 / (1.16 * 10 * 0.8);
        // Day 1 has 10 kW above the loader for 24 h (240 kWh) and day 2 has 5 kW (120 kWh); the
        // larger day gives 240 · 107.76 ≈ 25,862 l.
        Assert.Equal(240 * l, zone.Kriterien.Single(k => k.Kennung == "K9e").VolumenL!.Value, 6);
        // 40 kW · 15/60 h = 10 kWh, about 1,077.6 l, compared unrounded to six places.
        Assert.Equal(40 * 15 / 60.0 * l, zone.Kriterien.Single(k => k.Kennung == "K1").VolumenL!.Value, 6);

        // Der Prozesspuffer hat keinen Lader und rechnet als Zone Prozess.
        var prozess = u.Oeffnen(3);
        // Buffer 3 has no Z_AnlageSenke row, so its loader list is empty.
        Assert.Empty(prozess.Daten.Lader);
        prozess.Daten.Eingabe.Vorlage = "PROZESS";
        // Without a loader, the process template gets its generator output set by hand before the
        // calculation.
        prozess.Daten.Eingabe.ProzessErzeugerleistungKw = 30;
        Assert.Equal("Prozess", prozess.Dienste.Rechnen!(prozess.Daten.Eingabe).Zonen.Single().Zone);
    }

    [Fact]
    public async Task Erster_Schritt_nennt_die_Lader_als_Erzeuger_und_der_Kopf_die_Klasse()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        void Sql(string sql) => DataRepository.ExecuteNonQuery(sql);
        Sql("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (5, 'Kita')");
        Sql("INSERT INTO \"Tab_Pufferspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Gesamtvolumen\", \"Vorlauf\", \"Ruecklauf\", \"Nutzung_Heizung\", \"Nutzung_Brauchwasser\") "
            + "VALUES (2, 5, 'Kombipuffer', 3000, 60, 45, 1, 1)");
        Sql("INSERT INTO \"Tab_WP\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Nennleistung\") VALUES (7, 5, 'LW 40', 40)");
        Sql("INSERT INTO \"Tab_Heizkessel\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Ptherm\") VALUES (8, 5, 'Kessel 25', 25)");
        Sql("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Anzahl\", \"ID_WP\", \"ID_Kessel\", \"Bezeichner\") "
            + "VALUES (20, 5, 1, 1, 7, NULL, 'LW 40'), (21, 5, 10, 1, NULL, 8, 'Kessel 25')");
        // Both installations feed buffer 2, at ranks 1 and 2; the expected header and list below
        // keep that same order.
        Sql("INSERT INTO \"Z_AnlageSenke\" (\"ID_Anlage\", \"Ziel\", \"ID_Puffer\", \"Rang\") VALUES (20, 'PufferHeizung', 2, 1), (21, 'PufferHeizung', 2, 2)");
        using var ctx = new BunitContext();
        // Loose mode makes JS calls that the test has not set up return defaults instead of
        // throwing.
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var ansicht = ProjektDatenquelleKatalogGabenTests.Zeigen<PufferAuslegungAnsicht>(ctx, new ProjektDatenquelle().PufferAuslegungGaben(5));
        // The overview's Oeffnen callback runs on the renderer's dispatcher with buffer ID 2, so
        // the view shows that buffer before its markup is read.
        await ansicht.InvokeAsync(() => ansicht.FindComponent<PufferUebersicht>().Instance.Oeffnen.InvokeAsync(2));

        // Heizung und Brauchwasser: Kombispeicher K; die Lader stehen mit ihrer Leistung im Kopf und unter den Erzeugern.
        Assert.Equal("Kombipuffer · K · LW 40 (40 kW), Kessel 25 (25 kW)", ansicht.Find("[data-kopfzeile]").TextContent);
        // Each list item is one loader label, with the same text as in the header.
        Assert.Equal(new[] { "LW 40 (40 kW)", "Kessel 25 (25 kW)" }, ansicht.FindAll(".epos-pausl-erzeuger li").Select(li => li.TextContent));
    }

    [Fact]
    public void K12_rechnet_Aufheizleistung_mal_bemessener_Rampe_der_Gebaeude()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        void Sql(string sql) => DataRepository.ExecuteNonQuery(sql);
        Sql("INSERT INTO \"Tab_Klimaregion\" (\"ID\", \"Bezeichner\") VALUES (3, 'Froststadt')");
        Sql("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\", \"ID_Klimaregion\") VALUES (7, 'Haus', 3)");
        // Rows n = 0 to 8759 give one 0 °C row per hour of the year for climate region 3.
        Sql("INSERT INTO \"Tab_Solar\" (\"ID_Klimaregion\", \"Temperatur\") "
            + "WITH RECURSIVE h(n) AS (SELECT 0 UNION ALL SELECT n + 1 FROM h WHERE n < 8759) SELECT 3, 0 FROM h");
        // Heat-up is switched on with the STUNDE_ABZUG rating, a 3 K deduction, 0.5 reserve, and a
        // 2 h and 50 % surcharge.
        Sql("INSERT INTO \"Tab_Einstellungen\" (\"ID_Projekt\", \"Aufheizung\", \"Aufheiz_Bemessung\", \"Aufheiz_Abzug_K\", "
            + "\"Aufheiz_Reserve\", \"Aufheiz_Aufschlag_H\", \"Aufheiz_Aufschlag_Prozent\") VALUES (7, 1, 'STUNDE_ABZUG', 3, 0.5, 2, 50)");
        Sql("INSERT INTO \"Tab_Gebaeude\" (\"ID\", \"ID_Projekt\", \"Gebaeudename\", \"Nutzflaeche\", \"Raumhoehe\", \"Flaeche_Außenwand\", "
            + "\"k_Wert_Außenwand\", \"Luftwechsel_Infiltration\", \"Luftwechsel_Nutzer\", \"Raumsolltemperatur_Tag\", \"Raumsolltemperatur_Nachtabsenkung\", "
            + "\"Nachtabsenkung_Beginn\", \"Nachtabsenkung_Ende\") VALUES (8, 7, 'Halle', 1000, 3, 100, 0.5, 0, 0, 20, 15, 22, 6)");
        Sql("INSERT INTO \"Tab_Pufferspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Gesamtvolumen\", \"Vorlauf\", \"Ruecklauf\", \"Schwelle_Ein\", \"Schwelle_Aus\", "
            + "\"Nutzung_Heizung\") VALUES (2, 7, 'Heizpuffer', 1000, 55, 45, 10, 90, 1)");
        var ablauf = ((PufferUebersichtDienste)new ProjektDatenquelle().PufferAuslegungGaben(7)!["UebersichtDienste"]!).Oeffnen(2);

        // Wie in der Aufheiz-Herleitung: P_auf = 1,725 kW, n′ = 14 h; 24,15 kWh über 1,16 · 10 · 0,8 Wh je Liter.
        var k12 = ablauf.Dienste.Rechnen!(ablauf.Daten.Eingabe).Zonen.Single().Kriterien.Single(k => k.Kennung == "K12");
        // 1.725 kW · 14 h = 24.15 kWh, times about 107.76 l per kWh, gives about 2,602 l.
        Assert.Equal(1.725 * 14 * 1000 / (1.16 * 10 * 0.8), k12.VolumenL!.Value, 6);
    }
}
