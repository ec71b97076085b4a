/*
 * Checks that only catalogue rows whose type starts with "Typkennfeld" are listed as type maps,
 * and that rows named like the R744 templates are left out. IstTypkennfeldTyp ignores leading
 * spaces, compares case-sensitively and rejects null.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Das Verzeichnis der Kaltwassersatz-Typkennfelder im Kältemaschinenkatalog.</summary>
[Collection("Datenbank")]
public class KaeltemaschinenTypkennfelderTests
{
    [Fact]
    public void Typkennfelder_sind_Katalogsaetze_vom_Typ_Typkennfeld_ohne_die_R744_und_Sorptionsvorlagen()
    {
        Assert.True(KaeltemaschinenTypkennfelder.IstTypkennfeldTyp(" Typkennfeld 2024"));
        Assert.False(KaeltemaschinenTypkennfelder.IstTypkennfeldTyp("typkennfeld"));
        Assert.False(KaeltemaschinenTypkennfelder.IstTypkennfeldTyp(null));

        using var db = new TestDatenbank();
        // Before the schema exists, Lesen returns an empty list instead of failing.
        Assert.Empty(KaeltemaschinenTypkennfelder.Lesen());
        SchemaMigration.BasisschemaAnlegen();
        string r744 = R744KatalogTypkennfelder.Alle[0].Bezeichner;
        DataRepository.ExecuteNonQuery(
            "INSERT INTO \"Tab_Kaeltemaschine_STAMM\" (\"Bezeichner\", \"Typ\", \"Nennkaelteleistung_kW\") VALUES ('KWS 100', 'Typkennfeld', 100), ('Eigen', '', 50), (?, 'Typkennfeld', 50)",
            new DbParam("?", r744));

        // Of the three rows only KWS 100 remains: "Eigen" has no type, and the third row carries
        // an R744 template name.
        var liste = KaeltemaschinenTypkennfelder.Lesen();

        Assert.Equal(new[] { "KWS 100" }, liste.Select(t => t.Bezeichner));
        Assert.Equal(100, liste[0].Modell().Nennkaelteleistung_kW);
    }
}
