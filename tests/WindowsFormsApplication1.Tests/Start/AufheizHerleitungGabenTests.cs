/*
 * These tests seed a temporary database with one climate region held at 0 °C for every hour of the
 * year, one project with heat-up settings, and one or two buildings. They then check the heat-up
 * sizing from three places that must agree: the static sizing call, the simulation view's
 * parameter and building-editor services, and the building page's demand sheet. Each test builds
 * the schema first and inserts rows before reading anything back.
 */
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Seiten.Simulation;
using WindowsFormsApplication1.MyResource;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Herleitung der Aufheiz-Bilanz je Gebäude, geliefert an die Simulationsparameter und an den
/// Gebäudeeditor im Projekt: n aus Kapazität, Sprung und Überschuss der Aufheizleistung, n′ mit
/// Aufschlag; eine Heizleistungsgrenze unter der stationären Last ist unerreichbar.
/// </summary>
[Collection("Datenbank")]
public class AufheizHerleitungGabenTests
{
    [Fact]
    public void Herleitung_bemisst_die_Rampe_je_Gebaeude_fuer_Simulation_und_Gebaeudeeditor()
    {
        // Disposing the database ends the test's isolation, and the migration must run before the
        // inserts so that their tables exist.
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Klimaregion\" (\"ID\", \"Bezeichner\") VALUES (3, 'Froststadt')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\", \"ID_Klimaregion\") VALUES (7, 'Haus', 3)");
        // The recursive query yields n = 0 … 8759, which is 8760 rows, one per hour of a non-leap
        // year, each at 0 °C for region 3.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Solar\" (\"ID_Klimaregion\", \"Temperatur\") "
            + "WITH RECURSIVE h(n) AS (SELECT 0 UNION ALL SELECT n + 1 FROM h WHERE n < 8759) SELECT 3, 0 FROM h");
        // Values pair with columns in order: a 3 K deduction, 0.5 reserve, a 2 h minimum surcharge
        // and 50 %. The traced numbers below come from these values.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Einstellungen\" (\"ID_Projekt\", \"Aufheizung\", \"Aufheiz_Bemessung\", \"Aufheiz_Abzug_K\", "
            + "\"Aufheiz_Reserve\", \"Aufheiz_Aufschlag_H\", \"Aufheiz_Aufschlag_Prozent\") VALUES (7, 1, 'STUNDE_ABZUG', 3, 0.5, 2, 50)");
        // 1000 m² × 3 m: C = 0,34 · 3000 = 1020 Wh/K; wall 0,5 × 100 = 50 W/K, no air change; 15 → 20 °C at 22–6 h.
        foreach (var (id, name, grenze) in new[] { (8, "Halle", "NULL"), (9, "Werk", "1.0") })
            DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Gebaeude\" (\"ID\", \"ID_Projekt\", \"Gebaeudename\", \"Nutzflaeche\", \"Raumhoehe\", "
                + "\"Flaeche_Außenwand\", \"k_Wert_Außenwand\", \"Luftwechsel_Infiltration\", \"Luftwechsel_Nutzer\", \"Raumsolltemperatur_Tag\", "
                + "\"Raumsolltemperatur_Nachtabsenkung\", \"Nachtabsenkung_Beginn\", \"Nachtabsenkung_Ende\", \"Heizleistung_Max\") VALUES ("
                + id + ", 7, '" + name + "', 1000, 3, 100, 0.5, 0, 0, 20, 15, 22, 6, " + grenze + ")");

        // θe = 0 − 3 K; P_stat = 50 · 23 = 1150 W; P_auf = 1,5 · 1150 = 1725 W; n = ⌈1020 · 5 / 575⌉ = 9;
        // n′ = 9 + max(2, ⌈4,5⌉) = 14. The limit of 1 kW lies under the stationary load.
        var b = ProjektDatenquelle.AufheizBemessen(7);
        // Single throws on zero or several matches, so this also checks that each building appears
        // exactly once.
        var halle = b.Single(x => x.Gebaeude == "Halle");
        // The step of 5 K is 20 − 15. Halle has a NULL limit, so it is not flagged.
        Assert.Equal((-3.0, 5.0, 9, 14, false), (halle.AussenC, halle.SprungK, halle.N, halle.NStrich, halle.Unerreichbar));
        // The power is checked to nine decimals: 1725 W gives 1.725 kW.
        Assert.Equal(1.725, halle.LeistungKw, 9);
        var werk = b.Single(x => x.Gebaeude == "Werk");
        // Werk's 1.0 kW lies under the 1.15 kW stationary load, so it is flagged and its source
        // names the limit.
        Assert.Equal((true, Resource.SIMKONF_AUFH_QUELLE_GRENZE), (werk.Unerreichbar, werk.Quelle));

        // The three lines are compared as an ordered sequence. Both services below must return
        // them in this order.
        var erwartet = new[] { Resource.SIMKONF_AUFH_HRL_ZEILE, Resource.SIMKONF_AUFH_AUFSCHLAG_HRL_ZEILE, Resource.SIMKONF_AUFH_HRL_ZEILE_UNERREICHBAR };
        // The data source's map is made non-null before the services are built from it.
        var dienste = SimulationAnsichtDienste.Aus(new ProjektDatenquelle().SimulationGaben(7)!.ToDictionary(g => g.Key, g => g.Value!))!;
        Assert.Equal(erwartet, dienste.Parameter!.AufheizHerleitung!());
        var konfig = (SimulationKonfigDienste)dienste.Konfiguration!["Dienste"];
        // The dialog inputs are requested for building 8, Halle.
        var editor = konfig.GebaeudeDialogGaben!(8)!;
        // The editor entry is a delegate keyed by the dialog's member name. Asked for one
        // building, it still yields the same three lines as the parameter service.
        Assert.Equal(erwartet, ((Func<IReadOnlyList<string>?>)editor[nameof(GebaeudeKatalogDialog.AufheizHerleitung)])());
    }

    [Fact]
    public void Bedarfsblatt_zeigt_die_Aufheizung_mit_Bemessung_und_den_Rampen_des_Jahres()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Klimaregion\" (\"ID\", \"Bezeichner\") VALUES (3, 'Froststadt')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\", \"ID_Klimaregion\") VALUES (7, 'Haus', 3)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Solar\" (\"ID_Klimaregion\", \"Temperatur\") "
            + "WITH RECURSIVE h(n) AS (SELECT 0 UNION ALL SELECT n + 1 FROM h WHERE n < 8759) SELECT 3, 0 FROM h");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Einstellungen\" (\"ID_Projekt\", \"Aufheizung\", \"Aufheiz_Bemessung\", \"Aufheiz_Abzug_K\", "
            + "\"Aufheiz_Reserve\", \"Aufheiz_Aufschlag_H\", \"Aufheiz_Aufschlag_Prozent\") VALUES (7, 1, 'STUNDE_ABZUG', 3, 0.5, 2, 50)");
        // This Halle has no heating-power limit column, so the sizing cannot be flagged
        // unreachable.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Gebaeude\" (\"ID\", \"ID_Projekt\", \"Gebaeudename\", \"Nutzflaeche\", \"Raumhoehe\", "
            + "\"Flaeche_Außenwand\", \"k_Wert_Außenwand\", \"Luftwechsel_Infiltration\", \"Luftwechsel_Nutzer\", \"Raumsolltemperatur_Tag\", "
            + "\"Raumsolltemperatur_Nachtabsenkung\", \"Nachtabsenkung_Beginn\", \"Nachtabsenkung_Ende\") VALUES (8, 7, 'Halle', 1000, 3, 100, 0.5, 0, 0, 20, 15, 22, 6)");
        var seite = new ProjektDatenquelle().GebaeudeSeiteGaben(7);
        var zeile = ((List<GebaeudeProjektZeile>)seite[nameof(GebaeudeDialog.Zeilen)]).Single(z => z.IdZ == 8);

        // BedarfGaben maps a row to the demand sheet's inputs, and its result is expected to be
        // non-null here.
        var blatt = ((Func<GebaeudeProjektZeile, IReadOnlyDictionary<string, object>?>)seite[nameof(GebaeudeDialog.BedarfGaben)])(zeile)!;
        var auf = ((GebaeudeBedarfDaten)blatt[nameof(GebaeudeSimulationInhalt.Daten)]).Aufheizung!;

        // Bemessung wie die Herleitung: θe = −3 °C, P_stat = 50 · 23 = 1,15 kW, P_auf = 1,725 kW, n′ = 14.
        Assert.Equal(("BEMESSEN", false, 14, -3.0), (auf.Zustand, auf.SchalterAus, auf.AufheizzeitMaxH, auf.AussenC));
        // Rounding absorbs floating error. The surcharge 0.575 is 1.725 − 1.15, which equals 0.5 ×
        // 1.15.
        Assert.Equal((1.15, 0.575, 1.725), (Math.Round(auf.AuslegungsheizlastKw!.Value, 9), Math.Round(auf.AufheizzuschlagKw!.Value, 9), auf.LeistungKw!.Value));
        // Täglich bei 0 °C: n = ⌈1020 · 5 / (1725 − 50 · 20)⌉ = 8, n′ = 12 vor dem Sprung um 6 Uhr; gehoben werden
        // 22 bis 6 Uhr (die Stunden davor stehen schon auf 20 °C): 8 Stunden je Tag, am ersten Tag nur 0 bis 6 Uhr.
        Assert.Equal((365, 6 + 364 * 8, 8), (auf.Aufheiztage, auf.AufheizstundenH, auf.AufheizzeitLaengsteH));
    }
}
