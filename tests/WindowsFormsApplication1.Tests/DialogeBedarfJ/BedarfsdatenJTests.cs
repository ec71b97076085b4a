/*
 * Exercises three data types of the demand dialogs. GebaeudetypDaten exposes the rows of its
 * two-dimensional Verteilung array as curves and gives null for a row outside the array or when no
 * array is set. TwwImportberichtDaten filters its rows by area and keeps their order.
 * BedarfAdminKiSicht routes its Satz property through two delegates and turns a rejection text
 * from the setter delegate into an exception.
 */
using EPOS.UI.Dialoge.Bedarf;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Daten der Bedarfsdialoge: die Kurven eines Gebäudetyps, die Gruppen des TWW-Importberichts und die
/// abgelehnte Satzwahl der KI-Sicht.
/// </summary>
public class BedarfsdatenJTests
{
    [Fact]
    public void Gebaeudetyp_Kurve_liest_die_Zeile_und_ausserhalb_nichts()
    {
        var verteilung = new double[2, 24];
        verteilung[1, 0] = 3.5;
        verteilung[1, 23] = 1.25;
        var typ = new GebaeudetypDaten { Verteilung = verteilung };

        // Kurven counts the first dimension, so a 2×24 array yields two curves of 24 values each.
        Assert.Equal(2, typ.Kurven);
        double[]? kurve = typ.Kurve(1);
        Assert.NotNull(kurve);
        Assert.Equal(24, kurve!.Length);
        Assert.Equal(3.5, kurve[0]);
        Assert.Equal(1.25, kurve[23]);
        // Index 2 is one past the last row and -1 is below the first; both give null instead of
        // throwing.
        Assert.Null(typ.Kurve(2));
        Assert.Null(typ.Kurve(-1));
        // A default instance has no Verteilung, so even index 0 gives null.
        Assert.Null(new GebaeudetypDaten().Kurve(0));
    }

    [Fact]
    public void Importbericht_gruppiert_die_Zeilen_nach_Bereich_in_ihrer_Reihenfolge()
    {
        var bericht = new TwwImportberichtDaten
        {
            Zeilen = new[]
            {
                new TwwImportzeileDaten { Bereich = TwwImportbereichDaten.Nutzungsart, Nutzungsart = "Hotel" },
                new TwwImportzeileDaten { Bereich = TwwImportbereichDaten.Bedarfstag, Nutzungsart = "Tag 1" },
                new TwwImportzeileDaten { Bereich = TwwImportbereichDaten.Nutzungsart, Nutzungsart = "Schule" },
            },
        };

        // Hotel and Schule keep their input order although a Bedarfstag row lies between them; an
        // area with no rows gives an empty sequence.
        Assert.Equal(new[] { "Hotel", "Schule" },
            bericht.ZeilenVon(TwwImportbereichDaten.Nutzungsart).Select(z => z.Nutzungsart));
        Assert.Single(bericht.ZeilenVon(TwwImportbereichDaten.Bedarfstag));
        Assert.Empty(bericht.ZeilenVon(TwwImportbereichDaten.Din4708));
    }

    [Fact]
    public void KiSicht_Satzwahl_wirft_mit_dem_Grund_der_Ablehnung()
    {
        // Both lambdas share this local, so SatzLesen returns whatever SatzSetzen last accepted.
        string gewaehlt = "";
        var sicht = new BedarfAdminKiSicht
        {
            SatzLesen = () => gewaehlt,
            SatzSetzen = s =>
            {
                // A non-null return means refusal, and its text must become the exception message.
                if (s == "gesperrt") return "ungespeichert";
                gewaehlt = s;
                return null;
            },
        };

        sicht.Satz = "A";
        Assert.Equal("A", sicht.Satz);
        var fehler = Assert.Throws<InvalidOperationException>(() => sicht.Satz = "gesperrt");
        Assert.Equal("ungespeichert", fehler.Message);
        // The refused value was never stored, so the earlier choice A is still read back.
        Assert.Equal("A", sicht.Satz);
    }
}
