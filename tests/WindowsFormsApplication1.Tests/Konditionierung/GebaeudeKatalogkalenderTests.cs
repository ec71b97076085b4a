using Xunit;

namespace WindowsFormsApplication1.Tests;

[Collection("Datenbank")]
public class GebaeudeKatalogkalenderTests
{
    [Fact]
    public void Katalogzeilen_zaehlen_die_Kalender_je_Gebaeude_samt_Zonen()
    {
        using var db = new TestDatenbank();
        Assert.Empty(Konditionierungdatenweg.KalenderJeKatalogbau());
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Gebaeude_STAMM\" (\"ID\", \"Gebaeudename\", \"ReadOnly\") VALUES (1, 'Schule', 1), (2, 'Amt', 0)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Konditionierungskalender\" (\"ID_Gebaeude\", \"ID_Zone\", \"Groesse\") VALUES "
            + "(1, NULL, 'HEIZSOLL'), (1, 4, 'HEIZSOLL'), (NULL, 5, 'LUEFTUNG')");

        var zeilen = GebaeudeKatalogkalender.Katalogfilterzeilen();

        Assert.Equal(new[] { ("Amt", 0d, false), ("Schule", 2d, true) },
            zeilen.Select(z => (z.Bezeichner, z.Zahl("KONDKALENDER") ?? -1, z.Geschuetzt)));
    }

    [Fact]
    public void Gebaeudekatalog_der_Projektseite_und_der_Verwaltung_fuehrt_die_Kalenderzahl()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Haus')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Gebaeude_STAMM\" (\"ID\", \"Gebaeudename\", \"ReadOnly\") VALUES (1, 'Schule', 0)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Konditionierungskalender\" (\"ID_Gebaeude\", \"ID_Zone\", \"Groesse\") VALUES (1, NULL, 'HEIZSOLL'), (1, 4, 'KUEHLSOLL')");

        var seite = (Func<IReadOnlyList<Katalogfilterzeile>>)new ProjektDatenquelle().GebaeudeSeiteGaben(7)[nameof(EPOS.UI.Dialoge.Bedarf.GebaeudeDialog.Katalogzeilen)];
        var verwaltung = (Func<IReadOnlyList<Katalogfilterzeile>>)new ProjektDatenquelle().GebaeudeAdminGaben()![nameof(EPOS.UI.Dialoge.Bedarf.GebaeudeAdminDialog.Katalogzeilen)]!;

        Assert.Equal(2d, seite().Single(z => z.Bezeichner == "Schule").Zahl("KONDKALENDER"));
        Assert.Equal(2d, verwaltung().Single(z => z.Bezeichner == "Schule").Zahl("KONDKALENDER"));
    }
}
