/*
 * Checks how Raumgrundriss.Bilden derives ring area, deviation from a stated area, notes and
 * origin, and how the rooms of one building are read from the database. The Ring helper takes flat
 * x, y pairs in millimetres, as the 5000 × 4000 ring giving 20 m² shows.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class RaumgrundrissTests
{
    private static Grundrissring Ring(params long[] xy)
    {
        var punkte = new List<long[]>();
        for (int i = 0; i < xy.Length; i += 2) punkte.Add(new[] { xy[i], xy[i + 1] });
        return new Grundrissring(punkte);
    }

    [Fact]
    public void Ringflaeche_zieht_Loecher_ab_und_vermerkt_Abweichung_ueber_der_Toleranz()
    {
        // 5 m × 4 m gegen den Uhrzeigersinn, darin ein Loch 1 m × 2 m im Uhrzeigersinn.
        var aussen = Ring(0, 0, 5000, 0, 5000, 4000, 0, 4000);
        // IstLoch follows from the winding alone.
        var loch = Ring(1000, 1000, 1000, 3000, 2000, 3000, 2000, 1000);
        Assert.True(loch.IstLoch);

        // The fifth argument, 20, is the stated area that the ring area is compared against.
        var g = Raumgrundriss.Bilden("R1", "Küche", "EG", 0, 20, 50, Umrissherleitung.KoerperBoden,
            new[] { aussen, loch }, 0, 2.5, Array.Empty<Grundrissvermerk>(), false);
        Assert.Equal(18, g.RingflaecheM2, 6);
        // (18 − 20) / 20 = −0.1, which is beyond the tolerance, so a Flaeche note is added.
        Assert.Equal(-0.1, g.Abweichung!.Value, 6);
        Assert.Contains(Grundrissvermerk.Flaeche, g.Vermerke);
        // The origin follows the derivation: a body floor gives Koerper, a ceiling boundary gives
        // Raumgrenzen.
        Assert.Equal(Geometrieherkunft.Koerper, g.Herkunft);

        // The ring's 20 m² against a stated 19.5 is about 2.6 % off, below the tolerance, so no
        // note is added.
        var knapp = Raumgrundriss.Bilden("R2", null, null, null, 19.5, null, Umrissherleitung.Decke,
            new[] { aussen }, 0, 2.5, Array.Empty<Grundrissvermerk>(), false);
        Assert.DoesNotContain(Grundrissvermerk.Flaeche, knapp.Vermerke);
        Assert.Equal(Geometrieherkunft.Raumgrenzen, knapp.Herkunft);

        var ohneAngabe = Raumgrundriss.Bilden("R3", null, null, null, null, null, Umrissherleitung.KoerperHuelle,
            new[] { aussen }, 0, 2.5, Array.Empty<Grundrissvermerk>(), false);
        Assert.Null(ohneAngabe.Abweichung);
        Assert.Empty(ohneAngabe.Vermerke);
    }
}

[Collection("Datenbank")]
public class RaumgrundrissLesenTests
{
    [Fact]
    public void Liest_die_Raeume_am_Gebaeude_und_an_seinen_Zonen_ohne_Tabelle_keine()
    {
        using var db = new TestDatenbank();
        // Without the tables the read returns an empty list rather than failing.
        Assert.Empty(new GebaeudeImportCtrl().LesenRaumgrundrisse(1));

        DataRepository.ExecuteNonQuery("CREATE TABLE \"Tab_Zone\" (\"ID\" INTEGER PRIMARY KEY, \"ID_Gebaeude\" INTEGER)");
        DataRepository.ExecuteNonQuery("CREATE TABLE \"Tab_Raumgrundriss\" (\"ID\" INTEGER PRIMARY KEY AUTOINCREMENT, \"ID_Gebaeude\" INTEGER, "
            + "\"ID_Zone\" INTEGER, \"Quellkennung\" TEXT, \"Raumname\" TEXT, \"Ringflaeche_m2\" REAL)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Zone\" VALUES (10, 1), (20, 2)");
        // Row a belongs to building 1 through zone 10 and row b belongs to it directly. Row c
        // belongs to building 2 through zone 20 and must not appear.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Raumgrundriss\" (\"ID_Gebaeude\", \"ID_Zone\", \"Quellkennung\", \"Raumname\", \"Ringflaeche_m2\") "
            + "VALUES (NULL, 10, 'a', 'Flur', 12.5), (1, NULL, 'b', NULL, NULL), (NULL, 20, 'c', 'fremd', 3)");

        var raeume = new GebaeudeImportCtrl().LesenRaumgrundrisse(1);

        Assert.Equal(new[] { "a", "b" }, raeume.Select(r => r.Quellkennung));
        Assert.Equal(10, raeume[0].IdZone);
        Assert.Equal(12.5, raeume[0].RingflaecheM2, 6);
        Assert.Null(raeume[1].IdZone);
        // A null ring area reads as 0.
        Assert.Equal(0, raeume[1].RingflaecheM2);
    }
}
