/*
 * Tests of the shared data access run against a throwaway SQLite file. TestDatenbank points the
 * static DataRepository.Zugriff at a new Datenbankdatei in a GUID-named temp folder. Dispose puts
 * the earlier access back and deletes the folder, so each test must dispose it with using.
 * Migrieren keeps the bytes of one migrated empty database in a static field, so later tests copy
 * that file instead of running every step again. The tests cover positional binding of ?, the read
 * helpers, DbVorgang transactions and foreign keys.
 */
using System.Data;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Tests, die den gemeinsamen Datenbankzugang umstellen, laufen nacheinander.</summary>
[CollectionDefinition("Datenbank", DisableParallelization = true)]
public class DatenbankSammlung { }

/// <summary>Eine leere Datenbank in einem eigenen Ordner, für die Dauer eines Tests.</summary>
public sealed class TestDatenbank : IDisposable
{
    /// <summary>
    /// Holds the access that was current before this instance; it is restored in Dispose so the
    /// shared default does not keep pointing at a deleted temp file.
    /// </summary>
    private readonly IDatenzugriff _vorher;

    public TestDatenbank()
    {
        // The GUID keeps each instance's files apart, so Dispose can remove everything with one
        // recursive delete.
        Ordner = Path.Combine(Path.GetTempPath(), "dbtest_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Ordner);
        Pfad = Path.Combine(Ordner, "Planung.db");
        // Must be read before the assignment below, or the earlier access could not be restored.
        _vorher = DataRepository.Zugriff;
        DataRepository.Zugriff = new Datenbankdatei(Pfad);
    }

    /// <summary>
    /// Static, so it survives across test instances; it is only valid as a starting point for a
    /// database file that is still empty.
    /// </summary>
    private static byte[] _migriert;

    /// <summary>
    /// <see cref="SchemaMigration.Oeffnen"/> für eine Datenbank, in der noch nichts steht: gerechnet wird
    /// nur beim ersten Mal je Testlauf, danach kommt eine Kopie dieses Stands nach allen Schritten.
    /// Steht schon etwas in der Datenbank, läuft die Migration selbst.
    /// </summary>
    public static void Migrieren()
    {
        string pfad = DataRepository.GetDBPath();
        // A non-empty file already holds tables created by the test, and copying the cached image
        // over it would erase them.
        if (File.Exists(pfad) && new FileInfo(pfad).Length > 0)
            SchemaMigration.Oeffnen();
        else if (_migriert == null)
        {
            SchemaMigration.Oeffnen();
            // The file now holds the state after every step; later calls on an empty file write
            // these bytes instead.
            _migriert = File.ReadAllBytes(pfad);
        }
        else
            File.WriteAllBytes(pfad, _migriert);
    }

    public string Ordner { get; }

    public string Pfad { get; }

    public void Dispose()
    {
        // Restoring first means the shared access never refers to the folder being deleted.
        DataRepository.Zugriff = _vorher;
        // If the delete fails with an IOException, the folder stays in the temp directory and the
        // test does not fail.
        try { Directory.Delete(Ordner, true); } catch (IOException) { }
    }
}

[Collection("Datenbank")]
public class DatenbankTests
{
    [Fact]
    public void Fragezeichen_werden_der_Reihe_nach_gebunden_ausser_in_Texten_und_Bezeichnern()
    {
        using var db = new TestDatenbank();
        // The table and column names contain ?; the test expects quoted or bracketed ? not to
        // count as placeholders.
        DataRepository.ExecuteNonQuery("CREATE TABLE \"T?\" (ID INTEGER PRIMARY KEY, A TEXT, B REAL, [C?] INTEGER)");
        // Three placeholders in VALUES and one in the trailing comment. Binding goes by position,
        // and the names @z, @a and @b play no part. true passed for an Integer parameter is read
        // back as 1L.
        DataRepository.ExecuteNonQuery("INSERT INTO \"T?\" (A, B, [C?]) VALUES (?, ?, ?) -- ?",
            new DbParam("@z", "x?'"), new DbParam("@a", 2.5m), new DbParam("@b", DbParamTyp.Integer) { Wert = true });

        // Both parameters have the same name, which only works because binding is by order. The
        // '?' literal is left unbound.
        DataTable t = DataRepository.GetDataTable("SELECT A, B, [C?], '?' AS Q FROM \"T?\" WHERE A = ? AND B > ?",
            new DbParam("@egal", "x?'"), new DbParam("@egal", 2));

        Assert.Single(t.Rows);
        Assert.Equal("x?'", t.Rows[0]["A"]);
        // The decimal 2.5m comes back from the REAL column as the double 2.5.
        Assert.Equal(2.5, t.Rows[0]["B"]);
        Assert.Equal(1L, t.Rows[0]["C?"]);
        Assert.Equal("?", t.Rows[0]["Q"]);
        // Two placeholders but one parameter: the count mismatch must raise ArgumentException.
        Assert.Throws<ArgumentException>(() => DataRepository.ExecuteScalar("SELECT ? + ?", new DbParam("@a", 1)));
    }

    [Fact]
    public void Lesen_liefert_Zeilen_Skalar_und_Pruefungen_von_Tabelle_und_Spalte()
    {
        using var db = new TestDatenbank();
        DataRepository.ExecuteNonQuery("CREATE TABLE Tab_Projekt (ID INTEGER PRIMARY KEY AUTOINCREMENT, Projektname TEXT)");
        // The single ? fills the first row; the second row gets NULL.
        DataRepository.ExecuteNonQuery("INSERT INTO Tab_Projekt (Projektname) VALUES (?), (NULL)", new DbParam("?", "Schule"));

        DataTable t = DataRepository.GetDataTable("SELECT ID, Projektname FROM Tab_Projekt ORDER BY ID");

        Assert.Equal(2, t.Rows.Count);
        Assert.Equal("Schule", StilleDb.Text(StilleDb.Feld(t.Rows[0], "Projektname")));
        // Feld gives null both for a NULL value and, on the next line, for a column the table
        // lacks.
        Assert.Null(StilleDb.Feld(t.Rows[1], "Projektname"));
        Assert.Null(StilleDb.Feld(t.Rows[1], "Fehlt"));
        // With no matching row the result is null, not DBNull.
        Assert.Null(DataRepository.ExecuteScalar("SELECT ID FROM Tab_Projekt WHERE ID = ?", new DbParam("?", 99)));
        // AUTOINCREMENT gave IDs 1 and 2, so the maximum is 2.
        Assert.Equal(2, DataRepository.GetMaxID("Tab_Projekt", "ID"));
        // The table and column checks ignore case.
        Assert.True(DataRepository.TabelleVorhanden("tab_projekt"));
        Assert.True(DataRepository.SpalteVorhanden("Tab_Projekt", "projektname"));
        Assert.False(DataRepository.SpalteVorhanden("Tab_Projekt", "Fehlt"));
        Assert.False(DataRepository.TabelleVorhanden("Tab_Fehlt"));
        // StilleDb answers a failing query with null, while GetDataTable throws the
        // SqliteException.
        Assert.Null(StilleDb.Tabelle("SELECT * FROM Tab_Fehlt"));
        Assert.Throws<Microsoft.Data.Sqlite.SqliteException>(() => DataRepository.GetDataTable("SELECT * FROM Tab_Fehlt"));
    }

    [Fact]
    public void Vorgang_schreibt_erst_mit_Commit_und_Rollback_nimmt_alles_zurueck()
    {
        using var db = new TestDatenbank();
        DataRepository.ExecuteNonQuery("CREATE TABLE T (ID INTEGER PRIMARY KEY AUTOINCREMENT, Wert INTEGER NOT NULL)");

        using (DbVorgang v = DataRepository.Vorgang())
        {
            // The first row of an empty AUTOINCREMENT table gets ID 1, and a count inside the same
            // transaction already sees it.
            Assert.Equal(1, v.EinfuegenUndId("INSERT INTO T (Wert) VALUES (?)", new DbParam("?", 1)));
            Assert.Equal(1L, v.Skalar("SELECT COUNT(*) FROM T"));
            // The NOT NULL violation throws. After Rollback, Offen turns false.
            Assert.ThrowsAny<Exception>(() => v.Ausfuehren("INSERT INTO T (Wert) VALUES (?)", new DbParam("?", DBNull.Value)));
            v.Rollback();
            Assert.False(v.Offen);
        }
        // Nothing from the rolled-back transaction is left.
        Assert.Equal(0L, DataRepository.ExecuteScalar("SELECT COUNT(*) FROM T"));

        // Disposing without Commit discards the insert.
        using (DbVorgang v = DataRepository.Vorgang())
        {
            v.Ausfuehren("INSERT INTO T (Wert) VALUES (?)", new DbParam("?", 2));
        }
        Assert.Equal(0L, DataRepository.ExecuteScalar("SELECT COUNT(*) FROM T"));

        using (DbVorgang v = DataRepository.Vorgang())
        {
            v.Ausfuehren("INSERT INTO T (Wert) VALUES (?)", new DbParam("?", 3));
            v.Commit();
        }
        // Only the committed row with value 3 exists, so the query returns 3.
        Assert.Equal(3L, DataRepository.ExecuteScalar("SELECT Wert FROM T"));
    }

    [Fact]
    public void Fremdschluessel_gelten_im_Vorgang_und_nicht_im_Vorgang_ohne_Fremdschluessel()
    {
        using var db = new TestDatenbank();
        DataRepository.ExecuteNonQuery("CREATE TABLE K (ID INTEGER PRIMARY KEY); "
            + "CREATE TABLE Z (ID INTEGER PRIMARY KEY, ID_K INTEGER REFERENCES K(ID))");

        // Inside a normal transaction, a reference to a missing K row with ID 7 fails, so foreign
        // keys are enforced there.
        using (DbVorgang v = DataRepository.Vorgang())
            Assert.ThrowsAny<Exception>(() => v.Ausfuehren("INSERT INTO Z (ID_K) VALUES (?)", new DbParam("?", 7)));
        // This variant switches the check off, so the same orphan row can be committed.
        using (DbVorgang v = DataRepository.VorgangOhneFremdschluessel())
        {
            v.Ausfuehren("INSERT INTO Z (ID_K) VALUES (?)", new DbParam("?", 7));
            v.Commit();
        }
        Assert.Equal(1L, DataRepository.ExecuteScalar("SELECT COUNT(*) FROM Z"));
        // K still has no row 8; ExecuteSQL reports the failed insert as false instead of throwing.
        Assert.False(DataRepository.ExecuteSQL("INSERT INTO Z (ID_K) VALUES (?)", new DbParam("?", 8)));
    }
}
