/*
 * Checks locking and unlocking refrigerant catalogue rows through their ReadOnly flag. It covers
 * duplicate and unknown ids and the rejection of an unknown catalogue key.
 */
using System;
using Xunit;

namespace WindowsFormsApplication1.Tests;

[Collection("Datenbank")]
public class AuslieferungskennzeichenTests
{
    /// <summary>
    /// Reads one row's ReadOnly value as a long so it can be compared with 0 and 1.
    /// </summary>
    private static long Kennzeichen(int id) => Convert.ToInt64(DataRepository.ExecuteScalar(
        "SELECT \"ReadOnly\" FROM \"Tab_Kaeltemittel_STAMM\" WHERE \"ID\" = ?", new DbParam("@id", id)));

    [Fact]
    public void Setzen_sperrt_und_loest_nur_die_genannten_Saetze_doppelte_zaehlen_einmal()
    {
        using var db = new TestDatenbank();
        DataRepository.ExecuteNonQuery("CREATE TABLE \"Tab_Kaeltemittel_STAMM\" (\"ID\" INTEGER PRIMARY KEY, \"Code\" TEXT, \"ReadOnly\" INTEGER DEFAULT 0)");
        foreach (var code in new[] { "R290", "R744", "R32" })
            DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Kaeltemittel_STAMM\" (\"Code\", \"ReadOnly\") VALUES (?, 0)", new DbParam("@c", code));

        var gesperrt = KaeltemittelCtrl.SchlossSetzen(new[] { 1, 3, 3, 99 }, true);
        // Of the ids 1, 3, 3 and 99, only rows 1 and 3 exist. The duplicate counts once and row 2
        // stays 0.
        Assert.Equal(new Auslieferungskennzeichen.Ergebnis(2, 3), gesperrt);
        Assert.Equal(new long[] { 1, 0, 1 }, new[] { Kennzeichen(1), Kennzeichen(2), Kennzeichen(3) });

        // Unlocking goes through the generic Setzen with the catalogue key. Only row 3 changes;
        // row 1 stays locked.
        var geloest = Auslieferungskennzeichen.Setzen(KaeltemittelCtrl.KATALOG_SCHLUESSEL, new[] { 3 }, false);
        Assert.Equal(1, geloest.Geaendert);
        Assert.Equal(new long[] { 1, 0, 0 }, new[] { Kennzeichen(1), Kennzeichen(2), Kennzeichen(3) });
    }

    [Fact]
    public void Unbekannter_Katalog_wird_abgewiesen()
    {
        // "BAUSTOFF" is not an accepted catalogue key, so Setzen throws before touching any row.
        Assert.Throws<ArgumentException>(() => Auslieferungskennzeichen.Setzen("BAUSTOFF", new[] { 1 }, true));
    }
}
