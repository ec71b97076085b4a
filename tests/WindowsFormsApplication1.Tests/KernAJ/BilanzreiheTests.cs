/*
 * Checks that monthly sums of an 8760-hour series follow a common year's month lengths and that
 * the series keeps its own copy of the hours. It also covers the perimeter and B' helpers of the
 * ground resistance.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class BilanzreiheTests
{
    [Fact]
    public void Monatssummen_folgen_den_Monatslaengen_des_Gemeinjahres()
    {
        var stunden = Enumerable.Repeat(1.0, 8760).ToArray();
        var reihe = new Bilanzreihe(stunden);
        Assert.Equal(31 * 24, reihe.MonatssummenKwh[0]);
        Assert.Equal(28 * 24, reihe.MonatssummenKwh[1]);
        Assert.Equal(8760, reihe.MonatssummenKwh.Sum());
        // Changing the source array afterwards leaves the series' first hour at 1.0.
        stunden[0] = 99;
        Assert.Equal(1.0, reihe.StundenKwh[0]);
    }

    [Fact]
    public void Umfang_aus_dem_Feld_sonst_aus_quadratischer_Platte()
    {
        Assert.Equal(30, Erdreichwiderstand.Umfang(100, 30, out bool geschaetzt));
        Assert.False(geschaetzt);
        // A perimeter of 0 falls back to a square plate: side √100 = 10, perimeter 40, flagged as
        // estimated.
        Assert.Equal(40, Erdreichwiderstand.Umfang(100, 0, out geschaetzt));
        Assert.True(geschaetzt);
        Assert.True(double.IsNaN(Erdreichwiderstand.Umfang(0, double.NaN, out _)));
    }

    [Fact]
    public void Bodenplattenmass_ist_Flaeche_durch_halben_Umfang()
    {
        // B' = 100 / (40 / 2) = 5, and a perimeter of 0 gives NaN instead of dividing by zero.
        Assert.Equal(5, Erdreichwiderstand.BStrich(100, 40));
        Assert.True(double.IsNaN(Erdreichwiderstand.BStrich(100, 0)));
    }
}
