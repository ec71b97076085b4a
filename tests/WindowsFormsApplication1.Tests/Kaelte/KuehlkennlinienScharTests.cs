/*
 * Checks how the cooling characteristic family mixes flow-temperature blocks. Between two blocks
 * the points are weighted by distance, and outside them the nearest block is used. Blocks with too
 * few or duplicate support points are rejected.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class KuehlkennlinienScharTests
{
    [Fact]
    public void Zwischen_zwei_Vorlaufbloecken_wird_gewichtet_gemischt_sonst_der_naechste_Block()
    {
        var schar = new KuehlkennlinienSchar(new[]
        {
            new KuehlkennlinienZeile(1, 6, 25, 5.0, 100.0, null),
            new KuehlkennlinienZeile(2, 6, 35, 4.0, 80.0, null),
            new KuehlkennlinienZeile(3, 10, 25, 6.0, 120.0, null),
            new KuehlkennlinienZeile(4, 10, 35, 5.0, 100.0, null),
        });

        // Flow 9 lies 0.75 of the way from 6 to 10, giving 100 + 0.75 · 20 = 115 kW and 5 + 0.75 ·
        // 1 = 5.75.
        KennlinienPunkt mitte = schar.Auswerten(9, 25, false);
        Assert.Equal((115.0, 5.75), (mitte.Pkuehl, mitte.Eer));
        Assert.Equal(100.0, schar.Auswerten(6, 25, false).Pkuehl);
        Assert.Equal(100.0, schar.Auswerten(4, 25, false).Pkuehl);
        Assert.Equal(100.0, schar.Auswerten(14, 35, false).Pkuehl);

        Assert.True(VorlaufInterpolation.Einschliessend(new[] { 6, 10 }, 9, out int i0, out double gewicht));
        Assert.Equal((0, 0.75), (i0, gewicht));
        // A flow equal to a block value has no enclosing pair, so no mixing takes place.
        Assert.False(VorlaufInterpolation.Einschliessend(new[] { 6, 10 }, 10, out _, out _));
    }

    [Fact]
    public void Kuehlbloecke_mit_zu_wenig_oder_doppelten_Stuetzstellen_werden_abgelehnt()
    {
        var gueltig = KuehlblockPruefung.Pruefen(new[]
        {
            (6, 50, 80.0, 4.0, 1), (6, 100, 100.0, 5.0, 1),
            (10, 100, 120.0, 6.0, 1),
            (12, 50, 90.0, 4.0, 1), (12, 50, 95.0, 4.0, 1), (12, 100, 110.0, 5.0, 1),
        }, out var abgelehnt);

        // Block 6 has two distinct points and passes, block 10 has only one point, and block 12
        // repeats the point 50.
        Assert.Equal(new[] { 6, 6 }, gueltig.Select(z => z.Item1));
        Assert.Equal(new[] { (10, KuehlblockBefund.ZuWenigStuetzstellen), (12, KuehlblockBefund.DoppelteStuetzstelle) },
            abgelehnt.Select(a => (a.Vorlauf, a.Befund)));
    }
}
