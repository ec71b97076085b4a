/*
 * Checks how a category is derived for an energy carrier that has none of its own. AusName maps a
 * name to a category by keywords, where the first matching keyword wins. Kategorie reads a carrier
 * row and falls back to the name of its fuel when its own name gives nothing. The name checks need
 * no database, and the lookups run on the base schema in a temporary database.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Die Kategorie eines Energieträgers ohne eigene Kategorie: aus Träger- und Brennstoffname.</summary>
[Collection("Datenbank")]
public class EnergietraegerRueckfallTests
{
    [Fact]
    public void Die_Kategorie_folgt_dem_ersten_Schluesselwort_und_faellt_auf_den_Brennstoff_zurueck()
    {
        // Fat before oil, oil before gas: "Gasöl" is a liquid fuel.
        Assert.Equal("ANIMAL_FAT", EnergietraegerRueckfall.AusName("Tierfett"));
        Assert.Equal("LIQUID_FUEL", EnergietraegerRueckfall.AusName("Gasöl"));
        Assert.Equal("GASEOUS_FUEL", EnergietraegerRueckfall.AusName("Erdgas H"));
        Assert.Equal("SOLID_FUEL", EnergietraegerRueckfall.AusName("Holzpellets"));
        Assert.Equal("ELECTRICITY", EnergietraegerRueckfall.AusName("Ökostrom"));
        // A name with no known keyword gives the empty string rather than an exception.
        Assert.Equal("", EnergietraegerRueckfall.AusName("Abwärme"));

        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Brennstoff_Stamm\" (\"Bezeichner\") VALUES ('Flüssiggas')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"energy_carrier\" (\"name\", \"ID_Brennstoff\") VALUES ('Vertrag A', 1), ('Heizöl EL', NULL)");

        // Carrier 1 is 'Vertrag A', whose name holds no keyword, so its category comes from its
        // fuel row 'Flüssiggas'.
        Assert.Equal("GASEOUS_FUEL", EnergietraegerRueckfall.Kategorie(1));
        // Carrier 2 has no fuel, so its own name 'Heizöl EL' decides.
        Assert.Equal("LIQUID_FUEL", EnergietraegerRueckfall.Kategorie(2));
        // An ID with no carrier row yields the empty string.
        Assert.Equal("", EnergietraegerRueckfall.Kategorie(7));
        // The derived category is one that the sorption chiller control accepts as a fuel
        // category.
        Assert.True(KaeltemaschineSorptionCtrl.IstBrennstoffKategorie(EnergietraegerRueckfall.Kategorie(1)));
    }
}
