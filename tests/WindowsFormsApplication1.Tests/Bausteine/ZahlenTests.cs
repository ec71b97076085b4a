/*
 * Tests for how Zahlen formats and parses numbers in input fields. Display follows the current
 * culture, without thousands separators or a minus zero. Parsing accepts comma or dot as the
 * decimal mark but rejects grouping. InKultur switches CurrentCulture only for one call.
 */
using System.Globalization;
using EPOS.UI.Standards;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Zahlen in Eingabefeldern: Anzeige in der Kultur, Lesen mit Komma oder Punkt.</summary>
public class ZahlenTests
{
    /// <summary>
    /// Restores the previous culture in finally, so a failing assert cannot leak de-DE into other
    /// tests.
    /// </summary>
    private static T InKultur<T>(string name, Func<T> tun)
    {
        var alt = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo(name);
        try { return tun(); }
        finally { CultureInfo.CurrentCulture = alt; }
    }

    [Fact]
    public void Anzeigetext_rundet_ohne_Tausender_und_ohne_minus_null()
    {
        // 1234.5 shows without a thousands separator.
        Assert.Equal("1234,5", InKultur("de-DE", () => Zahlen.Anzeigetext(1234.5)));
        // 0.1 + 0.2 is 0.30000000000000004: two decimals give "0,30", while the default drops
        // trailing zeros to "0,3".
        Assert.Equal("0,30", InKultur("de-DE", () => Zahlen.Anzeigetext(0.1 + 0.2, 2)));
        Assert.Equal("0,3", InKultur("de-DE", () => Zahlen.Anzeigetext(0.1 + 0.2)));
        // -0.0001 rounded to 0 decimals shows "0", not "-0", and 2.5 rounds away from zero to "3".
        Assert.Equal("0", InKultur("de-DE", () => Zahlen.Anzeigetext(-0.0001, 0)));
        Assert.Equal("3", InKultur("de-DE", () => Zahlen.Anzeigetext(2.5, 0)));
        // null and NaN both give an empty string.
        Assert.Equal("", Zahlen.Anzeigetext(null));
        Assert.Equal("", Zahlen.Anzeigetext(double.NaN));
    }

    [Fact]
    public void ZahlParsen_nimmt_Komma_und_Punkt_aber_keine_Tausender()
    {
        InKultur("de-DE", () =>
        {
            // Surrounding spaces are ignored, and comma and dot both work as the decimal mark in
            // de-DE.
            Assert.True(Zahlen.ZahlParsen(" 2,5 ", out var a));
            Assert.Equal(2.5, a);
            Assert.True(Zahlen.ZahlParsen("2.5", out var b));
            Assert.Equal(2.5, b);
            // Grouped input, empty text, letters and "Infinity" are all rejected.
            Assert.False(Zahlen.ZahlParsen("1.234,5", out _));
            Assert.False(Zahlen.ZahlParsen("", out _));
            Assert.False(Zahlen.ZahlParsen("abc", out _));
            Assert.False(Zahlen.ZahlParsen("Infinity", out _));
            // The display text of -12.75 parses back to the same value.
            Assert.True(Zahlen.ZahlParsen(Zahlen.Anzeigetext(-12.75), out var c));
            Assert.Equal(-12.75, c);
            return 0;
        });
    }

    [Fact]
    public void GanzzahlParsen_und_Watt()
    {
        // Integers may have surrounding spaces but no decimal comma.
        Assert.True(Zahlen.GanzzahlParsen(" 42 ", out var z));
        Assert.Equal(42, z);
        Assert.False(Zahlen.GanzzahlParsen("4,2", out _));
        // Watt rounds to whole watts with a culture separator: 1234.5 gives "1.235 W". null shows
        // an en dash.
        Assert.Equal("1.235 W", InKultur("de-DE", () => Zahlen.Watt(1234.5)));
        Assert.Equal("–", Zahlen.Watt(null));
    }
}
