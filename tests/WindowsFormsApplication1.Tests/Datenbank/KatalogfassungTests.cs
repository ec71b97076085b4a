/*
 * Tests catalogue keys and checksums. Katalogfassung builds a key from the table's prefix and the
 * name, written in upper-case ASCII, and adds a counter when the key is already taken.
 * KatalogSchluesselSaat is expected to fill key and checksum only on read-only rows and to log
 * each seeded row in Tab_Katalogabgleich.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

[Collection("Datenbank")]
public class KatalogfassungTests
{
    /// <summary>
    /// Prefix TK, value columns Bezeichner and Wert, and child table T_Kind joined on ID_Kat with
    /// Zahl.
    /// </summary>
    private static readonly Katalogtabelle KATALOG = new("T_Kat", "TK", new[] { "Bezeichner", "Wert" },
        new Katalogkind("T_Kind", "ID_Kat", "Zahl"));

    [Fact]
    public void Schluessel_aus_Bezeichner_mit_Umlauten_und_Zaehler_fuer_belegte()
    {
        var t = Katalogfassung.Tabelle("Tab_Kaeltebedarf_STAMM");

        // ü becomes UE and the slash an underscore.
        Assert.Equal("KB:BUERO_VERWALTUNG", Katalogfassung.Schluesselstamm(t, "Büro/Verwaltung"));
        // The trimmed name gives KB:STRASSE; the predicate marks it as taken, so the counter
        // starts at 2.
        Assert.Equal("KB:STRASSE_2", Katalogfassung.Schluessel(t, " Straße ", k => k == "KB:STRASSE"));
        // A table that is no catalogue gives null.
        Assert.Null(Katalogfassung.Tabelle("Tab_Projekt"));
    }

    [Fact]
    public void Saat_setzt_Schluessel_und_Pruefsumme_nur_bei_ausgelieferten_Saetzen()
    {
        using var db = new TestDatenbank();
        DataRepository.ExecuteNonQuery("CREATE TABLE T_Kat (ID INTEGER PRIMARY KEY, Bezeichner TEXT, Wert REAL, ReadOnly INTEGER, "
            + "Katalog_Schluessel TEXT, Katalog_Pruefsumme TEXT); CREATE TABLE T_Kind (ID INTEGER PRIMARY KEY, ID_Kat INTEGER, Zahl REAL); "
            + "CREATE TABLE Tab_Katalogabgleich (ID INTEGER PRIMARY KEY, Zeitpunkt TEXT, Fassung INTEGER, Tabelle TEXT, "
            + "Schluessel TEXT, Aktion TEXT, Hinweis TEXT)");
        // Rows 1 and 2 share a name and are read-only; row 3 is not, so 2 rows are open.
        DataRepository.ExecuteNonQuery("INSERT INTO T_Kat (ID, Bezeichner, Wert, ReadOnly) VALUES (1, 'Kühlung', 1.5, 1), "
            + "(2, 'Kühlung', 2, 1), (3, 'Eigen', 3, 0); INSERT INTO T_Kind (ID_Kat, Zahl) VALUES (1, 7)");
        Assert.Equal(2, KatalogSchluesselSaat.OffeneSaetze(new[] { KATALOG }));

        Assert.Equal(2, KatalogSchluesselSaat.Ausfuehren(null, new[] { KATALOG }));

        Assert.Equal(0, KatalogSchluesselSaat.OffeneSaetze(new[] { KATALOG }));
        var zeilen = DataRepository.GetDataTable("SELECT ID, Bezeichner, Wert, Katalog_Schluessel, Katalog_Pruefsumme FROM T_Kat ORDER BY ID").Rows;
        Assert.Equal("TK:KUEHLUNG", zeilen[0]["Katalog_Schluessel"]);
        // The second row with the same name gets _2.
        Assert.Equal("TK:KUEHLUNG_2", zeilen[1]["Katalog_Schluessel"]);
        Assert.Equal(DBNull.Value, zeilen[2]["Katalog_Schluessel"]);
        // One log entry for each seeded row.
        Assert.Equal(2L, DataRepository.ExecuteScalar("SELECT COUNT(*) FROM Tab_Katalogabgleich"));
        var fach = new List<string> { "Bezeichner", "Wert" };
        string summe = Katalogfassung.PruefsummeDerZeile(KATALOG, fach, zeilen[0], Katalogfassung.LeseOhneVorgang);
        // The stored checksum equals one computed from the row and its child row with Zahl 7.
        Assert.Equal(summe, zeilen[0]["Katalog_Pruefsumme"]);
        // The same values handed over as a package give the same checksum; a changed child row does not.
        var kinder = new Dictionary<string, IReadOnlyList<IReadOnlyDictionary<string, object>>>
        {
            ["T_Kind"] = new[] { new Dictionary<string, object> { ["Zahl"] = 7L } },
        };
        var werte = new Dictionary<string, object> { ["Bezeichner"] = "Kühlung", ["Wert"] = 1.5 };
        Assert.Equal(summe, Katalogfassung.Pruefsumme(KATALOG, werte, kinder));
        DataRepository.ExecuteNonQuery("UPDATE T_Kind SET Zahl = 8");
        Assert.NotEqual(summe, Katalogfassung.PruefsummeDerZeile(KATALOG, fach, zeilen[0], Katalogfassung.LeseOhneVorgang));
    }
}
