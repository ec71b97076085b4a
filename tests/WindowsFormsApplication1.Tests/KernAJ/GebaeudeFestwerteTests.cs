/*
 * Checks fixed building rules: spotting non-residential use strings, the north sector for sun
 * protection, default thresholds by use and orientation, and placing movable holidays on the
 * common-year grid.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class GebaeudeFestwerteTests
{
    [Theory]
    [InlineData("Nicht Wohngebaeude", true)]
    [InlineData("NICHTWOHNEN", true)]
    [InlineData("non-residential", true)]
    [InlineData("Wohngebaeude", false)]
    [InlineData(null, false)]
    public void Verwendung_wird_als_Nichtwohngebaeude_erkannt(string? verwendung, bool nichtwohn)
        => Assert.Equal(nichtwohn, GebaeudeFestwerte.Nichtwohngebaeude(verwendung));

    [Theory]
    [InlineData(0, 90, true)]
    [InlineData(-60, 90, true)]
    [InlineData(67.5, 90, true)]
    [InlineData(90, 90, false)]
    [InlineData(180, 90, false)]
    [InlineData(0, 30, false)]
    [InlineData(double.NaN, 90, false)]
    public void Nordsektor_reicht_von_Nordwest_bis_Nordost_und_braucht_steile_Flaechen(double azimut, double neigung, bool nord)
        => Assert.Equal(nord, GebaeudeFestwerte.SonnenschutzNordsektor(azimut, neigung));

    [Theory]
    [InlineData(180, false, 300)]
    [InlineData(180, true, 200)]
    [InlineData(0, false, 100)]
    [InlineData(0, true, 150)]
    public void Schwelle_haengt_von_Nutzung_und_Nordlage_ab(double azimut, bool nichtwohn, double schwelle)
        => Assert.Equal(schwelle, GebaeudeFestwerte.SonnenschutzSchwelleVorgabe(azimut, 90, nichtwohn));

    [Fact]
    public void Kalenderraster_legt_bewegliche_Tage_ins_Gemeinjahr()
    {
        // 2024 ist ein Schaltjahr: Ostern am 31.3. ist Tag 90, der Buß- und Bettag am 20.11. Tag 324.
        Assert.Equal(new Gemeinjahrkalender(0, 90, 324), Gemeinjahrkalender.AusJahr(2024));
        // 2023 beginnt an einem Sonntag; der 22.11. ist selbst ein Mittwoch.
        Assert.Equal(new Gemeinjahrkalender(6, 99, 326), Gemeinjahrkalender.AusJahr(2023));
    }
}
