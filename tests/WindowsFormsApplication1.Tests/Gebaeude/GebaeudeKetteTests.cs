/*
 * Tests four building-chain pieces in memory, with no database: how zone data is compared and
 * copied, which inputs a zone passes on, which zones a transfer plan lists as unmatched, and how
 * the result holder stores one result per index.
 */
using EPOS.UI.Dialoge.Bedarf;
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class GebaeudeKetteTests
{
    [Fact]
    public void ZoneDaten_Kopie_gleicht_dem_Original_bis_ein_Rechenwert_oder_die_Fassung_abweicht()
    {
        // Fassung lives on the nested Konditionierung object. The check on bearbeitet can only
        // fail if Kopie gives the copy its own Konditionierung instead of sharing the original
        // one.
        var zone = new ZoneDaten { Id = 1, Bezeichner = "EG", SollTag = 20, Konditionierung = new KonditionierungDaten { Fassung = 2 } };

        Assert.True(zone.GleicheWerte(zone.Kopie()));
        // Comparing against null returns false instead of throwing.
        Assert.False(zone.GleicheWerte(null));

        var anders = zone.Kopie();
        anders.SollTag = 21;
        Assert.False(zone.GleicheWerte(anders));

        var bearbeitet = zone.Kopie();
        // With a shared Konditionierung this edit would also change zone, and GleicheWerte would
        // then report equal values.
        bearbeitet.Konditionierung!.Fassung = 3;
        Assert.False(zone.GleicheWerte(bearbeitet));
    }

    [Fact]
    public void ZoneDaten_Eingaben_tragen_die_Kaelteuebergabe_und_GleicheWerte_sieht_die_Kalendernutzung()
    {
        var zone = new ZoneDaten { Id = 1, Bezeichner = "EG", KuehlUebergabeArt = "KUEHLDECKE", KuehlUebergabeExponent = 1.1, KuehlUebergabeLeistungNennKw = 4 };

        var e = zone.Eingaben();
        // Eingaben passes all three cooling-transfer values through as given, with the exponent
        // and rated power as nullable doubles.
        Assert.Equal(("KUEHLDECKE", (double?)1.1, (double?)4), (e.KuehlUebergabeArt, e.KuehlUebergabeExponent, e.KuehlUebergabeLeistungNennKw));

        var kalender = zone.Kopie();
        kalender.Kalendernutzung = "Schule";
        // Kalendernutzung is not a calculated value, yet GleicheWerte still compares it.
        Assert.False(zone.GleicheWerte(kalender));
    }

    [Fact]
    public void Uebertragungsplan_nennt_nur_Zonen_ohne_Gegenstueck()
    {
        var ziel = new Zielgebaeudeplan(2, 20, "Halle", Array.Empty<Zonenpaar>(), new[]
        {
            new ZoneUebersprungen(5, "Lager", Zonenuebersprung.OhneGegenstueck),
            new ZoneUebersprungen(6, "Keller", Zonenuebersprung.Unbeheizt),
        });
        var plan = new Uebertragungsplan(1, new[] { ziel },
            new[] { new GebaeudeAusgeschlossen(3, "Altbau", Gebaeudeausschluss.Tagesbilanz) },
            Array.Empty<NichtKopiertesFeld>());

        // Only the zone skipped as OhneGegenstueck is listed, as "building › zone". The unheated
        // Keller and the whole excluded Altbau building do not appear.
        Assert.Equal(new[] { "Halle › Lager" }, plan.OhneGegenstueck);
        // The only target building has an empty Zonenpaar list, so the zone count is zero even
        // though it has skipped zones.
        Assert.Equal(0, plan.Zonen);
    }

    [Fact]
    public void Ergebnistraeger_ersetzt_je_Index_und_liefert_aufsteigend()
    {
        var traeger = new GebaeudeErgebnistraeger();
        var a = new GebaeudeModellErgebnis();
        var b = new GebaeudeModellErgebnis();
        var c = new GebaeudeModellErgebnis();
        traeger.Setzen(4, a);
        traeger.Setzen(1, b);
        traeger.Setzen(4, c);

        // Index 4 was set twice and keeps only c. Alle returns b before c because it sorts by
        // index, not by insertion order.
        Assert.Equal(new[] { b, c }, traeger.Alle);
        Assert.Null(traeger.Ergebnis(7));
        // A null result is rejected as soon as it is set.
        Assert.Throws<ArgumentNullException>(() => traeger.Setzen(2, null!));
    }
}
