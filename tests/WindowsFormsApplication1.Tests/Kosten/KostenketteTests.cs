/*
 * Exercises the cost chain against a fresh test database seeded with raw SQL. It covers investment
 * sums per component and plant with scenario surcharges, and the path from a plant through its
 * project copy and catalogue record to cost templates. It also covers one-off service-life
 * assignment, the storage-cost migration step, work prices and the electricity carrier of a
 * project, and boiler efficiency helpers. The "Datenbank" collection keeps these tests from
 * running in parallel with other tests in the same collection.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Die Kostenkette: Investitionssummen, Rückweg zum Katalog, Nutzungsdauerzuordnung, Trägerpreise, Kesselwirkungsgrad.</summary>
[Collection("Datenbank")]
public class KostenketteTests
{
    private static void Sql(string sql) => DataRepository.ExecuteNonQuery(sql);

    [Fact]
    public void Investitionssummen_bewerten_die_Bemessung_lassen_Zuschuesse_aus_und_folgen_dem_Szenario()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        // In project 1, component 3 of plant 7 has 10 kWp at 1200 = 12000, plus 500, plus a 4000
        // grant. Component 2 has 8000 in category 1 and 300 in category 2. Project 2 adds a 9999
        // row that must not count.
        Sql("INSERT INTO \"Tab_ProjektWerte\" (\"ProjektID\", \"KategorieID\", \"KomponentenID\", \"ID_Anlage\", \"Bemessung\", \"Menge\", \"Einheitpreis\", \"EingegebenerWert\", \"Kostenart\") VALUES "
            + "(1, 1, 3, 7, 'EUR_PRO_KWP', 10, 1200, 0, 'KAPITALGEBUNDEN'),"
            + "(1, 1, 3, 7, 'BETRAG', NULL, NULL, 500, 'KAPITALGEBUNDEN'),"
            + "(1, 1, 3, 7, 'BETRAG', NULL, NULL, 4000, 'ZUSCHUSS'),"
            + "(1, 1, 2, 0, 'BETRAG', NULL, NULL, 8000, NULL),"
            + "(1, 2, 2, 0, 'BETRAG', NULL, NULL, 300, NULL),"
            + "(2, 1, 2, 0, 'BETRAG', NULL, NULL, 9999, NULL)");

        // 12000 + 500 = 12500, with the grant left out. Even though the set carries a 50 % change,
        // the expected scenario keeps the base amount.
        var erwartet = InvestKaskade.Summen(1, "Erwartet", new SzenarioSatz { Szenario = "Erwartet", InvestitionAenderung = 50 });
        // Keys are (component, plant). The category 2 row and project 2 stay out, which leaves two
        // entries.
        Assert.Equal(2, erwartet.Count);
        Assert.Equal(12500, erwartet[new KeyValuePair<int, int>(3, 7)], 6);
        Assert.Equal(8000, erwartet[new KeyValuePair<int, int>(2, 0)], 6);

        var worst = InvestKaskade.Summen(1, "Worst", new SzenarioSatz { Szenario = "Worst", InvestitionAenderung = 10 });
        // In the worst scenario, the 10 % change applies: 12500 × 1.10 = 13750.
        Assert.Equal(13750, worst[new KeyValuePair<int, int>(3, 7)], 6);
        // The grant is still listed as a row, flagged as a grant.
        Assert.Contains(InvestKaskade.Zeilen(1, "Erwartet", null), z => z.Zuschuss && z.Betrag == 4000);

        // Plant, then component, then the whole project.
        Assert.Equal(12500, BetriebskostenCtrl.InvestSummeFuer(1, 3, 7) ?? 0, 6);
        // Plant 99 is unknown, so the sum of component 2 (8000) is used.
        Assert.Equal(8000, BetriebskostenCtrl.InvestSummeFuer(1, 2, 99) ?? 0, 6);
        // Component 9 is unknown, so the project total in category 1 is used: 12500 + 8000 =
        // 20500, without the 300.
        Assert.Equal(20500, BetriebskostenCtrl.InvestSummeFuer(1, 9, 0) ?? 0, 6);

        // The flag adds a per-year suffix to the percentage unit.
        Assert.Equal("%/a", BetriebskostenCtrl.SatzEinheit("PROZENT_INVESTITION", 2, true));
        Assert.Equal("%", BetriebskostenCtrl.SatzEinheit("PROZENT_INVESTITION", 2, false));
        Assert.Equal("€", BetriebskostenCtrl.SatzEinheit("BETRAG"));
        Assert.Equal("kWp", BetriebskostenCtrl.MengenEinheit("EUR_PRO_KWP", 3));
        Assert.True(Katalogkostenabgleich.Absolut("JAHRESBETRAG"));
        // An unknown basis counts as absolute.
        Assert.True(Katalogkostenabgleich.Absolut("UNBEKANNT"));
        Assert.False(Katalogkostenabgleich.Absolut("EUR_PRO_KWH_KAPAZITAET"));
    }

    [Fact]
    public void Der_Rueckweg_fuehrt_von_der_Anlage_ueber_Kopie_und_Katalogsatz_zu_den_Satzvorlagen()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        foreach (string t in new[] { "Tab_Heizkessel", "Tab_Heizkessel_STAMM" })
        {
            Sql("ALTER TABLE \"" + t + "\" ADD COLUMN \"ID_KostenVorlageInvestition\" INTEGER");
            Sql("ALTER TABLE \"" + t + "\" ADD COLUMN \"ID_KostenVorlage\" INTEGER");
        }
        Sql("INSERT INTO \"Tab_KostenVorlage\" (\"ID\", \"KomponentenID\", \"KategorieID\", \"Name\", \"IstStandard\") VALUES "
            + "(1, 2, 1, 'Kessel Invest', 1), (2, 2, 2, 'Kessel Betrieb', 0), (3, 2, 1, 'Kessel Invest eigen', 0)");
        // The catalogue record carries both templates; the project copy overrides only the investment.
        Sql("INSERT INTO \"Tab_Heizkessel_STAMM\" (\"ID\", \"Bezeichner\", \"ID_KostenVorlageInvestition\", \"ID_KostenVorlage\") VALUES (5, 'K', 1, 2)");
        // Project boiler 9 copies catalogue record 5 and overrides only the investment template,
        // with 3.
        Sql("INSERT INTO \"Tab_Heizkessel\" (\"ID\", \"ID_Projekt\", \"ID_Stamm\", \"ID_KostenVorlageInvestition\") VALUES (9, 1, 5, 3)");
        // Plant 20 of type 10 points at boiler 9. Plant 21 has no boiler.
        Sql("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"ID_Kessel\") VALUES (20, 1, 10, 9), (21, 1, 10, NULL)");

        Assert.True(Katalogrueckweg.Gewerkbekannt(10));
        Assert.False(Katalogrueckweg.Gewerkbekannt(99));
        // Plant 20 leads through boiler 9 to catalogue record 5; plant 21 leads nowhere, giving 0.
        Assert.Equal(5, Katalogrueckweg.UrsprungsSatz(20, 10));
        Assert.Equal(0, Katalogrueckweg.UrsprungsSatz(21, 10));
        var vorlagen = Katalogrueckweg.SatzvorlagenDerAnlage(20, 10, 2);
        // The investment template 3 comes from the copy and the operating template 2 from the
        // catalogue record.
        Assert.Equal(new[] { 3, 2 }, vorlagen.Select(v => v.Id));
        Assert.Equal(2, vorlagen[1].KategorieId);
        Assert.Empty(Katalogrueckweg.SatzvorlagenDerAnlage(20, 10, 7));

        // Each missing link gives its own refusal: unknown type, no catalogue record, no template
        // for the component.
        Assert.Equal(Abgleichabsage.KeinGewerk, Katalogkostenabgleich.Vorschau(1, 20, 99, 2).Absage);
        Assert.Equal(Abgleichabsage.KeineZuordnung, Katalogkostenabgleich.Vorschau(1, 21, 10, 2).Absage);
        Assert.Equal(Abgleichabsage.KeineSatzvorlage, Katalogkostenabgleich.Vorschau(1, 20, 10, 7).Absage);
    }

    [Fact]
    public void Die_Nutzungsdauer_wird_an_gleichnamigen_Investitionspositionen_einmal_nachgetragen()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        // Ids 4 and 6 share the name "Speicher", so the lookup has two candidates.
        Sql("INSERT INTO \"Tab_Nutzungsdauer\" (\"ID\", \"Bezeichnung\", \"Jahre\") VALUES (4, 'Speicher', 15), (6, 'Speicher', 12)");
        Sql("INSERT INTO \"Tab_KostenVorlage\" (\"ID\", \"KategorieID\") VALUES (1, 1), (2, 2)");
        Sql("INSERT INTO \"Tab_KostenVorlagePosition\" (\"ID\", \"VorlageID\", \"Bezeichnung\") VALUES "
            + "(1, 1, 'Speicher'), (2, 1, 'Sonstiges'), (3, 2, 'Speicher')");

        // Only position 1 is written. Position 2 has no matching name, and position 3 belongs to
        // the category 2 template. It receives id 4 of the two duplicates.
        Assert.Equal(1, NutzungsdauerSchema.ZuordnungSchreiben());
        Assert.Equal(4L, DataRepository.ExecuteScalar("SELECT \"NutzungsdauerID\" FROM \"Tab_KostenVorlagePosition\" WHERE \"ID\" = 1"));
        Assert.Equal(DBNull.Value, DataRepository.ExecuteScalar("SELECT \"NutzungsdauerID\" FROM \"Tab_KostenVorlagePosition\" WHERE \"ID\" = 3"));
        // A second run writes nothing, because position 1 already has its value.
        Assert.Equal(0, NutzungsdauerSchema.ZuordnungSchreiben());
    }

    [Fact]
    public void Der_Schritt_der_Stromspeicherkosten_laeuft_auf_neuer_Datenbank_und_steht_danach()
    {
        using var db = new TestDatenbank();
        // Opening a new database runs the migration steps and records one result per step.
        Migrationslauf lauf = SchemaMigration.Oeffnen();

        Schrittergebnis schritt = Assert.Single(lauf.Ergebnisse, e => e.Schritt == StromspeicherKostenSchema.SCHRITT);
        Assert.Equal(Schrittausgang.Ausgefuehrt, schritt.Ausgang);
        Assert.True(StromspeicherKostenSchema.Vollstaendig());
        // After the step, the catalogue storage table has no Modulkosten column, and template
        // positions have NutzungsdauerID.
        Assert.False(DataRepository.SpalteVorhanden("Tab_Stromspeicher_STAMM", "Modulkosten"));
        Assert.True(DataRepository.SpalteVorhanden("Tab_KostenVorlagePosition", "NutzungsdauerID"));
        // On a second opening, the step is reported as already in place instead of running again.
        Assert.Equal(Schrittausgang.Stand,
            SchemaMigration.Oeffnen().Ergebnisse.Single(e => e.Schritt == StromspeicherKostenSchema.SCHRITT).Ausgang);
    }

    [Fact]
    public void Arbeitspreis_und_Stromtraeger_kommen_aus_Projekt_vor_Katalog()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        Sql("INSERT INTO \"energy_carrier\" (\"id\", \"name\", \"pricing_model\", \"price_work\") VALUES "
            + "(1, 'Erdgas', 'GAS', 0.09), (2, 'Netzstrom', 'ELECTRICITY', 0.30), (3, 'Ökostrom', 'ELECTRICITY', 0.35)");
        Sql("INSERT INTO \"energy_price\" (\"carrier_id\", \"ID_Projekt\", \"valid_from\", \"arbeitspreis\") VALUES "
            + "(1, 1, '2024-01-01', 0.11), (1, 1, '2025-01-01', 0.12), (1, 2, '2026-01-01', 0.50)");
        Sql("INSERT INTO \"energy_project_settings\" (\"ID_Projekt\", \"ID_Energieträger\") VALUES (1, 1), (1, 3)");

        // For project 1, the 2025 price of 0.12 beats the 2024 price of 0.11 and the catalogue's
        // 0.09.
        Assert.Equal(0.12, KostenEmissionRechner.ArbeitspreisJeKwh(1, 1));
        // Project 3 has no prices, so the catalogue's 0.09 applies.
        Assert.Equal(0.09, KostenEmissionRechner.ArbeitspreisJeKwh(3, 1));
        // An unknown carrier and carrier 0 both give null.
        Assert.Null(KostenEmissionRechner.ArbeitspreisJeKwh(1, 8));
        Assert.Null(KostenEmissionRechner.ArbeitspreisJeKwh(1, 0));

        // Project 1 lists carrier 3 as its electricity carrier, ahead of catalogue carrier 2.
        Assert.Equal(3, KostenEmissionRechner.StromTraegerId(1));
        Assert.Equal(0, KostenEmissionRechner.StromTraegerId(2));
        // Without storing, the fallback returns catalogue carrier 2 but leaves project 2 without a
        // carrier, as the next line shows.
        Assert.Equal(2, KostenEmissionRechner.StromTraegerRueckfall(2, false));
        Assert.Equal(0, KostenEmissionRechner.StromTraegerId(2));
        // With storing, the fallback saves carrier 2 once. Repeating the call adds no second row,
        // as the count of 1 confirms.
        Assert.Equal(2, KostenEmissionRechner.StromTraegerRueckfall(2, true));
        Assert.Equal(2, KostenEmissionRechner.StromTraegerRueckfall(2, true));
        Assert.Equal(2, KostenEmissionRechner.StromTraegerId(2));
        Assert.Equal(1L, DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"energy_project_settings\" WHERE \"ID_Projekt\" = 2"));
        // 0.35 is the catalogue price of project 1's electricity carrier 3.
        Assert.Equal(0.35, KaeltemaschineWrgVorschlag.Strompreis(1));
    }

    [Fact]
    public void Kesselwirkungsgrade_werden_zu_Faktoren_und_folgen_dem_Brennstoff()
    {
        // Values above 1 are read as percent, so 96 becomes 0.96, while 0.9 is kept.
        Assert.Equal(0.96, Kesselkennlinie.WirkungsgradAlsFaktor(96), 12);
        Assert.Equal(0.9, Kesselkennlinie.WirkungsgradAlsFaktor(0.9), 12);
        // Oil (6 to 9, 18 to 22) reads the oil value, everything else the gas value; a missing one falls back.
        Assert.Equal(0.88, Kesselkennlinie.Nennwirkungsgrad(0.95, 0.88, 7));
        Assert.Equal(0.95, Kesselkennlinie.Nennwirkungsgrad(0.95, 0.88, 1));
        Assert.Equal(0.95, Kesselkennlinie.Nennwirkungsgrad(0.95, 0, 20));
        // Fuel 13 counts as an electric boiler; 12 does not.
        Assert.True(SimulationSPK.IstStromkesselBrennstoff(13));
        Assert.False(SimulationSPK.IstStromkesselBrennstoff(12));
    }
}
