/*
 * Tests the calendar count in the building catalog. Conditioning calendars stored on project
 * copies are counted under the catalog record each copy stems from. Both the project page and the
 * administration page supply that count under the KONDKALENDER key.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

[Collection("Datenbank")]
public class GebaeudeKatalogkalenderTests
{
    /// <summary>
    /// Die Kalender tragen die Nummer der Projektkopie (<c>Tab_Gebaeude</c>); gezählt werden sie beim Katalogsatz
    /// ihres Ursprungs (<c>ID_Stamm</c>): die Kopie 1 stammt vom „Amt“ (2), die Kopien 7 und 8 von der „Schule“ (1).
    /// </summary>
    [Fact]
    public void Katalogzeilen_zaehlen_die_Kalender_der_Projektkopien_je_Katalogsatz_samt_Zonen()
    {
        using var db = new TestDatenbank();
        // Without a schema the result is empty rather than an error.
        Assert.Empty(Konditionierungdatenweg.KalenderJeKatalogbau());
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Gebaeude_STAMM\" (\"ID\", \"Gebaeudename\", \"ReadOnly\") VALUES (1, 'Schule', 1), (2, 'Amt', 0)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Gebaeude\" (\"ID\", \"ID_Stamm\") VALUES (1, 2), (7, 1), (8, 1)");
        // The zone calendar of copy 7 (zone 4) counts too, so Schule gets 3; the row with no
        // building is counted nowhere.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Konditionierungskalender\" (\"ID_Gebaeude\", \"ID_Zone\", \"Groesse\") VALUES "
            + "(7, NULL, 'HEIZSOLL'), (7, 4, 'HEIZSOLL'), (8, NULL, 'KUEHLSOLL'), (1, NULL, 'HEIZSOLL'), (NULL, 5, 'LUEFTUNG')");

        var zeilen = GebaeudeKatalogkalender.Katalogfilterzeilen();

        // Amt precedes Schule although its ID is higher, and Geschuetzt mirrors the ReadOnly
        // column of the catalog record.
        Assert.Equal(new[] { ("Amt", 1d, false), ("Schule", 3d, true) },
            zeilen.Select(z => (z.Bezeichner, z.Zahl("KONDKALENDER") ?? -1, z.Geschuetzt)));
    }

    [Fact]
    public void Gebaeudekatalog_der_Projektseite_und_der_Verwaltung_fuehrt_die_Kalenderzahl()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Haus')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Gebaeude_STAMM\" (\"ID\", \"Gebaeudename\", \"ReadOnly\") VALUES (1, 'Schule', 0)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Gebaeude\" (\"ID\", \"ID_Projekt\", \"ID_Stamm\") VALUES (3, 7, 1)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Konditionierungskalender\" (\"ID_Gebaeude\", \"ID_Zone\", \"Groesse\") VALUES (3, NULL, 'HEIZSOLL'), (3, 4, 'KUEHLSOLL')");

        // Each data source hands out its catalog rows as a function stored under the Katalogzeilen
        // property name of its dialog; the project page takes project 7.
        var seite = (Func<IReadOnlyList<Katalogfilterzeile>>)new ProjektDatenquelle().GebaeudeSeiteGaben(7)[nameof(EPOS.UI.Dialoge.Bedarf.GebaeudeDialog.Katalogzeilen)];
        var verwaltung = (Func<IReadOnlyList<Katalogfilterzeile>>)new ProjektDatenquelle().GebaeudeAdminGaben()![nameof(EPOS.UI.Dialoge.Bedarf.GebaeudeAdminDialog.Katalogzeilen)]!;

        // The heating calendar and the zone cooling calendar of copy 3 give 2.
        Assert.Equal(2d, seite().Single(z => z.Bezeichner == "Schule").Zahl("KONDKALENDER"));
        Assert.Equal(2d, verwaltung().Single(z => z.Bezeichner == "Schule").Zahl("KONDKALENDER"));
    }
}
