/*
 * Runs against TestDatenbank. Neubau rebuilds a table from new DDL inside a transaction opened by
 * VorgangOhneFremdschluessel: it copies the rows, leaves out the listed columns and recreates only
 * the indexes whose columns remain. Verletzt counts references that point to missing rows, both
 * from the table itself and from tables that refer to it.
 */
using System.Data;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Tests in the same xUnit collection do not run in parallel. Both tests here work through the
/// static DataRepository and would otherwise interfere with each other.
/// </summary>
[Collection("Datenbank")]
public class TwwBezugsartSchemaTests
{
    [Fact]
    public void Neubau_behaelt_Zeilen_laesst_Spalten_weg_und_legt_passende_Indizes_wieder_an()
    {
        using var db = new TestDatenbank();
        DataRepository.ExecuteNonQuery("CREATE TABLE \"T\" (\"ID\" INTEGER PRIMARY KEY, \"A\" TEXT, \"Alt\" INTEGER, \"K\" INTEGER CHECK (\"K\" IN (1,2)))");
        DataRepository.ExecuteNonQuery("CREATE INDEX \"IX_T_A\" ON \"T\" (\"A\")");
        DataRepository.ExecuteNonQuery("CREATE INDEX \"IX_T_Alt\" ON \"T\" (\"Alt\")");
        DataRepository.ExecuteNonQuery("INSERT INTO \"T\" (\"ID\", \"A\", \"Alt\", \"K\") VALUES (1, 'x', 5, 1), (7, 'y', 6, 2)");
        // The target DDL omits Alt and widens the CHECK on K to allow 3. The later insert of K=3
        // proves that the new DDL took effect.
        string ziel = "CREATE TABLE \"T\" (\"ID\" INTEGER PRIMARY KEY, \"A\" TEXT, \"K\" INTEGER CHECK (\"K\" IN (1,2,3)))";

        int wieder;
        using (DbVorgang v = DataRepository.VorgangOhneFremdschluessel())
        {
            // Alt is in the drop set, so IX_T_Alt is not recreated. The returned 1 matches the one
            // index that is recreated, IX_T_A.
            wieder = TwwBezugsartSchema.Neubau(v, "T", ziel, "T_neu", new HashSet<string> { "Alt" });
            v.Commit();
        }

        Assert.Equal(1, wieder);
        DataTable t = DataRepository.GetDataTable("SELECT \"ID\", \"A\", \"K\" FROM \"T\" ORDER BY \"ID\"");
        // Both rows keep their ids, including the gap up to 7, and SQLite hands integers back as
        // long.
        Assert.Equal(new object[] { 1L, "x", 1L, 7L, "y", 2L }, t.Rows.Cast<DataRow>().SelectMany(r => r.ItemArray).ToArray());
        // An insert without an ID succeeds, so ID is still an INTEGER PRIMARY KEY after the
        // rebuild.
        DataRepository.ExecuteNonQuery("INSERT INTO \"T\" (\"A\", \"K\") VALUES ('z', 3)");
        Assert.False(DataRepository.SpalteVorhanden("T", "Alt"));
        Assert.Equal(1L, Convert.ToInt64(DataRepository.GetDataTable(
            "SELECT COUNT(*) FROM sqlite_master WHERE type = 'index' AND name = 'IX_T_A'").Rows[0][0]));
    }

    [Fact]
    public void Verletzt_zaehlt_eigene_und_Kindverweise_ins_Leere()
    {
        using var db = new TestDatenbank();
        DataRepository.ExecuteNonQuery("CREATE TABLE \"P\" (\"ID\" INTEGER PRIMARY KEY)");
        DataRepository.ExecuteNonQuery("CREATE TABLE \"C\" (\"ID\" INTEGER PRIMARY KEY, \"P\" INTEGER REFERENCES \"P\"(\"ID\"))");
        DataRepository.ExecuteNonQuery("CREATE TABLE \"X\" (\"ID\" INTEGER PRIMARY KEY)");
        using DbVorgang v = DataRepository.VorgangOhneFremdschluessel();
        v.Ausfuehren("INSERT INTO \"P\" (\"ID\") VALUES (1)");
        // These inserts succeed even though rows 2 and 3 point to P ids 9 and 8, which do not
        // exist.
        v.Ausfuehren("INSERT INTO \"C\" (\"ID\", \"P\") VALUES (1, 1), (2, 9), (3, 8)");

        // For P, the two child rows in C that point to missing P rows are counted. For C, its own
        // two dangling references are counted. X has no references at all.
        Assert.Equal(2, TwwBezugsartSchema.Verletzt(v, "P"));
        Assert.Equal(2, TwwBezugsartSchema.Verletzt(v, "C"));
        Assert.Equal(0, TwwBezugsartSchema.Verletzt(v, "X"));
        v.Rollback();
    }
}
