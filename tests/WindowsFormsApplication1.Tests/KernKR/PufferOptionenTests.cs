/*
 * Checks the buffer options. Zone shares are parsed from text and must be positive, match the zone
 * count and sum to one. A daily loss is turned into a loss coefficient, and the zone loss is
 * capped at the zone's content.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class PufferOptionenTests
{
    [Fact]
    public void Anteile_muessen_je_Zone_positiv_sein_und_eins_ergeben()
    {
        // Commas and dots both serve as decimal marks, and blanks around the semicolons are
        // allowed.
        Assert.Null(PufferOptionen.AnteilePruefen("0,25; 0.25;0,5", 3, out double[] a));
        Assert.Equal(new[] { 0.25, 0.25, 0.5 }, a);
        // Two shares for three zones give a message and leave the array null.
        Assert.NotNull(PufferOptionen.AnteilePruefen("0,5;0,5", 3, out a));
        Assert.Null(a);
        // A negative share, a sum of 0.9 and a non-number each fail.
        Assert.NotNull(PufferOptionen.AnteilePruefen("1,2;-0,2", 2, out _));
        Assert.NotNull(PufferOptionen.AnteilePruefen("0,5;0,4", 2, out _));
        Assert.NotNull(PufferOptionen.AnteilePruefen("0,5;x", 2, out _));
        string vorschlag = PufferOptionen.VorschlagKombispeicherText();
        // The suggested combination storage text passes its own check.
        Assert.Null(PufferOptionen.AnteilePruefen(vorschlag, PufferOptionen.VORSCHLAG_KOMBISPEICHER.Length, out _));
    }

    [Fact]
    public void Zonenverlust_folgt_Anteil_und_Temperaturdifferenz_und_ist_am_Inhalt_gedeckelt()
    {
        // 2,16 kWh/d bei 45 K sind 2 W/K.
        double wk = PufferOptionen.VerlustkoeffizientWK(2.16);
        Assert.Equal(2.0, wk, 9);
        // 2 W/K · 0.5 · 40 K = 40 W, or 0.04 kWh per hour. A content of 0.01 caps it, and 18 °C
        // below 20 °C gives 0.
        Assert.Equal(0.04, PufferOptionen.ZonenverlustKwh(wk, 0.5, 60, 20, 10), 9);
        Assert.Equal(0.01, PufferOptionen.ZonenverlustKwh(wk, 0.5, 60, 20, 0.01), 9);
        Assert.Equal(0, PufferOptionen.ZonenverlustKwh(wk, 0.5, 18, 20, 10));
        Assert.True(PufferOptionen.IstTemperaturweg(" Temperatur "));
        Assert.False(PufferOptionen.IstTemperaturweg(null));
    }
}
