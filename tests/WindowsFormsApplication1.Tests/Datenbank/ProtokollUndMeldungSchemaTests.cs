/*
 * Runs on a migrated temp database. The step recreates a dropped Tab_GebaeudeMeldungBestaetigt and
 * reports it exactly once. Confirmations can then be saved and read back.
 * Katalogabgleich.Protokoll returns the newest entries in time order.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

[Collection("Datenbank")]
public class ProtokollUndMeldungSchemaTests
{
    [Fact]
    public void Schritt_284_legt_fehlende_Tabelle_an_und_die_Bestaetigungen_lassen_sich_speichern()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("DROP TABLE \"Tab_GebaeudeMeldungBestaetigt\"");
        Assert.False(GebaeudeMeldungBestaetigtSchema.Vollstaendig());
        // With the table missing, reading gives an empty result rather than an error.
        Assert.Empty(GebaeudeMeldungBestaetigtCtrl.Lesen(1));

        var bericht = new List<string>();
        GebaeudeMeldungBestaetigtSchema.Ausfuehren(bericht);

        Assert.True(GebaeudeMeldungBestaetigtSchema.Vollstaendig());
        Assert.Equal(new[] { "Tab_GebaeudeMeldungBestaetigt angelegt" }, bericht);
        // Speichern returns null when the save succeeds.
        Assert.Null(GebaeudeMeldungBestaetigtCtrl.Speichern(1, new Dictionary<string, string> { ["M1"] = "a" }));
        Assert.Equal("a", GebaeudeMeldungBestaetigtCtrl.Lesen(1)["M1"]);

        // A second run finds everything in place and reports nothing.
        bericht.Clear();
        GebaeudeMeldungBestaetigtSchema.Ausfuehren(bericht);
        Assert.Empty(bericht);
    }

    [Fact]
    public void Katalogabgleich_Protokoll_gibt_die_juengsten_Zeilen_in_zeitlicher_Folge()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("DELETE FROM \"Tab_Katalogabgleich\"");
        foreach (var (zeit, fassung) in new[] { ("t1", 1), ("t2", 2), ("t3", 3) })
            DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Katalogabgleich\" (\"Zeitpunkt\", \"Fassung\", \"Tabelle\") VALUES (?, ?, ?)",
                new DbParam("@z", zeit), new DbParam("@f", fassung), new DbParam("@t", "Tab_X"));

        // Asks for the two newest of three rows; they come back oldest first, t2 then t3.
        var zwei = Katalogabgleich.Protokoll(2);

        Assert.Equal(new[] { "t2", "t3" }, zwei.Select(z => z.Zeitpunkt));
        Assert.Equal(3, zwei[1].Fassung);
        // Hinweis was not inserted, so it reads as null.
        Assert.Null(zwei[0].Hinweis);
        // A limit of 0 gives an empty list.
        Assert.Empty(Katalogabgleich.Protokoll(0));
    }
}
