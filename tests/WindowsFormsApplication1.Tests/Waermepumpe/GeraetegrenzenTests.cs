/*
 * Checks how Geraetegrenzen.Bilden builds operating limits from one device's column values, a
 * maximum flow temperature and a flag. Each limit is tagged with its source: Geraet when a column
 * gives it, Abgeleitet when it is computed, and Fehlt with NaN when nothing is given.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class GeraetegrenzenTests
{
    [Fact]
    public void Geraetespalten_gelten_fehlende_bleiben_NaN_und_Ruecklauf_wird_abgeleitet()
    {
        var g = Geraetegrenzen.Bilden(new Geraetespalten(7, 10, 5, 30, null, 35, 2, "R744"), 70, true);
        Assert.Equal((7.0, 10.0, 5.0, Geraetegrenzherkunft.Geraet), (g.SpreizungAuslegungK, g.SpreizungMaxK, g.SpreizungMinK, g.SpreizungHerkunft));
        // The minimum flow column 30 comes back as the fraction 0.3.
        Assert.Equal(0.3, g.MindestvolumenstromAnteil, 10);
        // Höchstvorlauf 70 °C minus kleinste Spreizung 5 K.
        Assert.Equal((65.0, Geraetegrenzherkunft.Abgeleitet), (g.RuecklaufMaxC, g.RuecklaufHerkunft));
        Assert.Null(g.RuecklaufGrenzeR744C);

        var r = Geraetegrenzen.Bilden(new Geraetespalten(7, 10, 5, null, 40, null, null, "R744"), double.NaN, true);
        Assert.Equal((40.0, Geraetegrenzherkunft.Geraet, 40.0), (r.RuecklaufMaxC, r.RuecklaufHerkunft, r.RuecklaufGrenzeR744C));
        // With the R290 code and a false flag, no R744 return limit is set.
        Assert.Null(Geraetegrenzen.Bilden(new Geraetespalten(7, 10, 5, null, 40, null, null, "R290"), 70, false).RuecklaufGrenzeR744C);

        var leer = Geraetegrenzen.Bilden(null, double.NaN, true);
        Assert.True(double.IsNaN(leer.SpreizungAuslegungK) && double.IsNaN(leer.RuecklaufMaxC));
        Assert.Equal((Geraetegrenzherkunft.Fehlt, Geraetegrenzherkunft.Fehlt, Geraetegrenzherkunft.Fehlt),
            (leer.SpreizungHerkunft, leer.MindestvolumenstromHerkunft, leer.RuecklaufHerkunft));
    }
}
