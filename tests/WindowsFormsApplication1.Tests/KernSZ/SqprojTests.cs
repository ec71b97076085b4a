/*
 * Checks SqprojAufbauwahl.Passt, which accepts two values that agree within an absolute or a
 * relative margin, in either order, and SqprojProtokoll.Namen, which joins names with commas.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class SqprojTests
{
    /// <summary>
    /// 0.20 against 0.25 differs by 0.05 absolute and 20 % relative, so neither margin holds.
    /// </summary>
    [Theory]
    [InlineData(0.20, 0.215, true)]   // 0,015 absolut
    [InlineData(1.00, 1.04, true)]    // 4 % des größeren
    [InlineData(1.00, 1.10, false)]   // 9 %
    [InlineData(0.20, 0.25, false)]
    public void Aufbauwahl_Passt_absolut_oder_relativ(double datei, double ifc, bool erwartet)
    {
        Assert.Equal(erwartet, SqprojAufbauwahl.Passt(datei, ifc));
        Assert.Equal(erwartet, SqprojAufbauwahl.Passt(ifc, datei));
    }

    [Fact]
    public void Protokoll_Namen_verbindet_mit_Komma()
    {
        Assert.Equal("Flur, Bad", SqprojProtokoll.Namen(new List<string> { "Flur", "Bad" }));
        Assert.Equal("", SqprojProtokoll.Namen(null!));
    }
}
