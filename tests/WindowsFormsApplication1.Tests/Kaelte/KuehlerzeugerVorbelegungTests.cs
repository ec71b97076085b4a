/*
 * Checks three preset helpers against a fresh base schema. The first picks a default energy
 * carrier for a generator type within a project, and the second fills a missing cooling flow
 * temperature from a heat pump's cooling characteristic rows. The third builds the catalogue
 * filter rows with protection, origin and heat-rejection texts.
 */
using WindowsFormsApplication1.MyResource;
using Xunit;

namespace WindowsFormsApplication1.Tests;

[Collection("Datenbank")]
public class KuehlerzeugerVorbelegungTests
{
    /// <summary>
    /// Binds each value as a positional "?" parameter, in the order given.
    /// </summary>
    private static void Sql(string sql, params object[] werte)
    {
        var p = new DbParam[werte.Length];
        for (int i = 0; i < werte.Length; i++) p[i] = new DbParam("?", werte[i]);
        DataRepository.ExecuteNonQuery(sql, p);
    }

    [Fact]
    public void Vorauswahl_behaelt_zulaessigen_Traeger_nimmt_sonst_den_ersten_Strom_des_Projekts()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        Sql("INSERT INTO \"energy_carrier\" (\"id\", \"name\", \"pricing_model\") VALUES (1, 'Erdgas', 'GAS')");
        Sql("INSERT INTO \"energy_carrier\" (\"id\", \"name\", \"pricing_model\") VALUES (2, 'Netzbezug', 'ELECTRICITY')");
        Sql("INSERT INTO \"energy_carrier\" (\"id\", \"name\", \"pricing_model\") VALUES (3, 'Ökostrom', 'TARIF')");
        Sql("INSERT INTO \"energy_project_settings\" (\"ID_Projekt\", \"ID_Energieträger\") VALUES (7, 1)");
        Sql("INSERT INTO \"energy_project_settings\" (\"ID_Projekt\", \"ID_Energieträger\") VALUES (7, 3)");

        // Carrier 2 is allowed for a heat pump and is kept, although the project settings do not
        // list it.
        Assert.Equal(2, EnergietraegerZulaessigkeit.Vorauswahl("Wärmepumpe", 2, 7));
        // Gas ist für die Wärmepumpe nicht zulässig; der Strom nach dem Namen folgt.
        Assert.Equal(3, EnergietraegerZulaessigkeit.Vorauswahl("Wärmepumpe", 1, 7));
        // With no current choice, the boiler gets carrier 1 from project 7.
        Assert.Equal(1, EnergietraegerZulaessigkeit.Vorauswahl("Heizkessel", 0, 7));
        // Project 8 has no carrier settings, so the result is 0.
        Assert.Equal(0, EnergietraegerZulaessigkeit.Vorauswahl("Wärmepumpe", 0, 8));
    }

    [Fact]
    public void VorlaufAusKennlinien_fuellt_nur_einen_fehlenden_Vorlauf()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        foreach (var (t, p) in new[] { (25, 10.0), (35, 8.0) })
            Sql("INSERT INTO \"Tab_Kenndaten_Kuehlung\" (\"ID_WP\", \"Vorlauf\", \"Temperatur\", \"EER\", \"Pkaelte\") VALUES (5, 18, ?, 4, ?)", t, p);

        var neu = new WErzeugerModel { ID_WP = 5, Typ = "Luft-Wasser" };
        // Both rows of heat pump 5 carry flow 18, which fills the unset value.
        AnlagenTemperaturen.VorlaufAusKennlinien(neu);
        Assert.Equal(18, neu.KuehlVorlauf);

        var gesetzt = new WErzeugerModel { ID_WP = 5, KuehlVorlauf = 12 };
        AnlagenTemperaturen.VorlaufAusKennlinien(gesetzt);
        Assert.Equal(12, gesetzt.KuehlVorlauf);
    }

    [Fact]
    public void Katalogfilterzeilen_tragen_Schutz_Herkunft_und_Rueckkuehlart()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        Sql("INSERT INTO \"Tab_Kaeltemaschine_STAMM\" (\"Bezeichner\", \"Typ\", \"Rueckkuehlart\", \"Nenn_EER\", \"ReadOnly\") VALUES ('B', 'X', 'LUFT', 3.5, 1)");
        Sql("INSERT INTO \"Tab_Kaeltemaschine_STAMM\" (\"Bezeichner\", \"Typ\", \"ReadOnly\") VALUES ('A', 'Typkennfeld 1', 0)");

        var zeilen = KaeltemaschineStammCtrl.Katalogfilterzeilen();
        // Rows come back sorted by name, not in insert order.
        Assert.Equal(new[] { "A", "B" }, new[] { zeilen[0].Bezeichner, zeilen[1].Bezeichner });
        Assert.False(zeilen[0].Geschuetzt);
        // A Typkennfeld type gives the type-map origin although the row is not read-only; the
        // read-only row with another type counts as delivered.
        Assert.Equal(Resource.KM_HERKUNFT_TYPKENNFELD, zeilen[0].Text("HERKUNFT"));
        Assert.True(zeilen[1].Geschuetzt);
        Assert.Equal(Resource.KM_HERKUNFT_AUSLIEFERUNG, zeilen[1].Text("HERKUNFT"));
        Assert.Equal(Resource.KM_RUECKKUEHLART_LUFT, zeilen[1].Text("RUECKKUEHLART"));
        Assert.Equal(3.5, zeilen[1].Zahl("EER"));
    }
}
