/*
 * Checks that ZahlText.Parsen reads both comma and point decimals, either thousands style and
 * exponents, and rejects empty, blank, null, non-numeric and NaN text. NachDouble and NachInt fall
 * back to 0 where parsing fails.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class ZahlTextTests
{
    [Theory]
    [InlineData("3,5", 3.5)]
    [InlineData(" 3.5 ", 3.5)]
    [InlineData("1.234,5", 1234.5)]
    [InlineData("1,234.5", 1234.5)]
    [InlineData("-0,25", -0.25)]
    [InlineData("2e3", 2000)]
    public void Parsen_liest_Komma_und_Punkt(string text, double erwartet)
    {
        Assert.True(ZahlText.Parsen(text, out double wert));
        Assert.Equal(erwartet, wert, 9);
    }

    [Theory]
    [InlineData("")]
    [InlineData("   ")]
    [InlineData("abc")]
    [InlineData(null)]
    [InlineData("NaN")]
    public void Parsen_lehnt_Unlesbares_ab(string? text)
    {
        Assert.False(ZahlText.Parsen(text!, out _));
    }

    [Fact]
    public void NachDouble_und_NachInt_geben_0_fuer_Unlesbares_und_runden_Ganzzahlen_kaufmaennisch()
    {
        Assert.Equal(0.0, ZahlText.NachDouble("x"));
        // 2,5 rounds away from zero to 3, and -2.5 to -3. 1e12 parses but does not fit an int, so
        // NachInt gives 0.
        Assert.Equal(3, ZahlText.NachInt("2,5"));
        Assert.Equal(-3, ZahlText.NachInt("-2.5"));
        Assert.Equal(0, ZahlText.NachInt("1e12"));
    }
}
