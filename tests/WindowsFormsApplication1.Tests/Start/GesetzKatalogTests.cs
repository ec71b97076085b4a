/*
 * These tests check how GesetzKatalog picks the law parameter value that applies in a year, and
 * where EinheitVorschlagen takes a unit proposal from. They cover its key, class and year lookups
 * on a seeded database and unit proposals on data held in memory.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Der Gesetzeskatalog: der im Jahr gültige Wert und der Einheitenvorschlag einer neuen Zeile.</summary>
[Collection("Datenbank")]
public class GesetzKatalogTests
{
    [Fact]
    public void Gilt_der_spaeteste_Wert_bis_zum_Jahr_und_die_hoehere_Generation()
    {
        using var db = new TestDatenbank();
        // Before the base schema exists, AlleDerKlasse yields an empty sequence instead of
        // throwing.
        Assert.Empty(new GesetzKatalog().AlleDerKlasse("KWKG"));
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Gesetzesparameter\" (\"Schluessel\", \"Klasse\", \"JahrVon\", \"Wert\", \"Generation\") VALUES "
            + "('KWKG_GRENZE', 'KWKG', 2020, 500, 1), ('KWKG_GRENZE', 'KWKG', 2023, 1000, 1), ('KWKG_GRENZE', 'kwkg', 2023, 1200, 2), ('FGAS_X', 'FGAS', 2020, 1, 1)");
        var katalog = new GesetzKatalog();

        // 2019 lies before the earliest JahrVon of 2020, so no value applies.
        Assert.Null(katalog.Fuer("KWKG_GRENZE", 2019));
        // In 2022 only the 2020 row has started, so the value is 500.
        Assert.Equal(500, katalog.Fuer("KWKG_GRENZE", 2022).Wert);
        // The key is trimmed. In 2030 both 2023 rows apply, and generation 2 wins with 1200.
        Assert.Equal(1200, katalog.Fuer(" KWKG_GRENZE ", 2030).Wert);
        // All three KWKG_GRENZE rows count, including 'kwkg', so the class match ignores case.
        Assert.Equal(3, katalog.AlleDerKlasse("KWKG").Count());
    }

    [Fact]
    public void Einheit_kommt_vom_Schluessel_bei_fremder_Klasse_als_Pflichtwechsel_sonst_von_der_Klasse()
    {
        var daten = new GesetzVorschlagsdaten(
            new[] { new GesetzSchluesselStand("STROMST_SATZ", "STEUER", 2024, "€/MWh", "StromStG") },
            new Dictionary<string, string> { ["STEUER"] = "€/MWh", ["KWKG"] = "ct/kWh" });

        Assert.Equal((GesetzEinheitHerkunft.Schluessel, "€/MWh"), Art(GesetzKatalog.EinheitVorschlagen("STROMST_SATZ", "STEUER", daten)));
        // A known key used under a different class takes that class's unit and is marked
        // Pflichtwechsel.
        Assert.Equal((GesetzEinheitHerkunft.Pflichtwechsel, "ct/kWh"), Art(GesetzKatalog.EinheitVorschlagen("STROMST_SATZ", "KWKG", daten)));
        Assert.Equal((GesetzEinheitHerkunft.Klasse, "ct/kWh"), Art(GesetzKatalog.EinheitVorschlagen("NEU", "kwkg", daten)));
        // FGAS has no class unit, so the shared Keiner instance comes back.
        Assert.Same(GesetzEinheitVorschlag.Keiner, GesetzKatalog.EinheitVorschlagen("NEU", "FGAS", daten));
    }

    private static (GesetzEinheitHerkunft, string) Art(GesetzEinheitVorschlag v) => (v.Herkunft, v.Einheit);
}
