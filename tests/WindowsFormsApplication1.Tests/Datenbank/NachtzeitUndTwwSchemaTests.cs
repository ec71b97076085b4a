/*
 * Tests two schema steps on a temp database. NachtzeitSchema adds night columns to Tab_Gebaeude
 * and Tab_Gebaeude_STAMM and returns how many it added. It throws, naming the missing table,
 * without touching the table that exists. TwwHerkunftNormSchema adds Erzeugerart with its CHECK to
 * a Tab_TwwProjekt that lacks it.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

[Collection("Datenbank")]
public class NachtzeitUndTwwSchemaTests
{
    [Fact]
    public void Schritt_144_legt_die_Nachtspalten_an_beiden_Gebaeudetabellen_an_und_wartet_auf_fehlende_Tabellen()
    {
        using var db = new TestDatenbank();
        DataRepository.ExecuteNonQuery("CREATE TABLE \"Tab_Gebaeude\" (\"ID\" INTEGER PRIMARY KEY)");

        Assert.False(NachtzeitSchema.Vollstaendig());
        // With only Tab_Gebaeude present, the step throws, and the next check shows that table got
        // no column either.
        var fehler = Assert.Throws<InvalidOperationException>(() => NachtzeitSchema.Alle(null));
        Assert.Contains("Tab_Gebaeude_STAMM fehlt", fehler.Message);
        Assert.False(DataRepository.SpalteVorhanden("Tab_Gebaeude", GebaeudeSchema.SPALTE_NACHT_BEGINN));

        DataRepository.ExecuteNonQuery("CREATE TABLE \"Tab_Gebaeude_STAMM\" (\"ID\" INTEGER PRIMARY KEY)");
        var bericht = new List<string>();
        // Two columns on each of the two tables, hence 4.
        Assert.Equal(4, NachtzeitSchema.Alle(bericht));
        Assert.True(NachtzeitSchema.Vollstaendig());
        Assert.Contains("Tab_Gebaeude_STAMM.Nachtabsenkung_Ende angelegt (leer)", bericht);

        // A second run finds all four columns and changes nothing.
        Assert.Equal(0, NachtzeitSchema.Alle(null));
    }

    [Fact]
    public void Schritt_305_legt_die_fehlende_Erzeugerart_mit_den_sieben_Werten_an()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        // Replaces the migrated table with a STRICT one without Erzeugerart, so the step has
        // something to add.
        DataRepository.ExecuteNonQuery("DROP TABLE \"Tab_TwwProjekt\"");
        DataRepository.ExecuteNonQuery("CREATE TABLE \"Tab_TwwProjekt\" (\"ID\" INTEGER PRIMARY KEY AUTOINCREMENT, \"ID_Projekt\" INTEGER) STRICT");
        Assert.False(TwwHerkunftNormSchema.Vollstaendig());

        var bericht = new List<string>();
        // One column added, so the step returns 1.
        Assert.Equal(1, TwwHerkunftNormSchema.Ausfuehren(bericht));

        Assert.True(TwwHerkunftNormSchema.Vollstaendig());
        Assert.Contains(bericht, z => z.StartsWith("Tab_TwwProjekt.Erzeugerart: Spalte angelegt", StringComparison.Ordinal));
        string sql = Convert.ToString(DataRepository.ExecuteScalar(
            "SELECT sql FROM sqlite_master WHERE type = 'table' AND name = 'Tab_TwwProjekt'"));
        // The stored CREATE statement must contain the new CHECK text.
        Assert.Contains(TwwHerkunftNormSchema.ERZEUGERART_CHECK_NEU, sql);
    }
}
