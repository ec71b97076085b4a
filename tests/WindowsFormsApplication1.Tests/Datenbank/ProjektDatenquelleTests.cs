/*
 * Checks that ProjektDatenquelle lists projects ordered by name, with the trimmed region name and
 * the non-empty plant names joined by comma and space.
 */
using EPOS.UI.Dienste;
using Xunit;

namespace WindowsFormsApplication1.Tests;

[Collection("Datenbank")]
public class ProjektDatenquelleTests
{
    [Fact]
    public void Projekte_werden_nach_Namen_mit_Klimazone_und_Anlagen_gelesen()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Klimaregion\" (\"ID\", \"Bezeichner\") VALUES (4, ?)", new DbParam("?", " Potsdam "));
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\", \"ID_Klimaregion\") VALUES (1, 'Schule', 4), (2, 'Bad', NULL)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID_Projekt\", \"Bezeichner\") VALUES (1, 'WP 1'), (1, ''), (1, 'Kessel')");

        IProjektQuelle quelle = new ProjektDatenquelle();

        // Bad has no region and no plants, so both texts are empty; the empty plant name of Schule
        // is left out.
        Assert.Equal(new[]
        {
            new ProjektZeile(2, "Bad", "", ""),
            new ProjektZeile(1, "Schule", "Potsdam", "WP 1, Kessel"),
        }, quelle.Projekte());
        // Nothing was inserted for BhkwDaten, so null is expected.
        Assert.Null(quelle.BhkwDaten(1));
    }
}
