/*
 * Checks that gbXML text drops characters XML cannot carry but keeps tabs, newlines and emoji, and
 * that numbers print culture-independently with at most six decimals.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class GbxmlSchreiberTests
{
    [Fact]
    public void Klartext_entfernt_was_XML_nicht_traegt_und_Zahl_schreibt_kulturunabhaengig()
    {
        Assert.Equal("a\tb\nc😀", GbxmlSchreiber.Klartext("a\u0001\tb\n\uFFFEc\uD800😀"));
        Assert.Equal("", GbxmlSchreiber.Klartext(null));

        Assert.Equal("0.333333", GbxmlSchreiber.Zahl(1.0 / 3));
        Assert.Equal("1234.5", GbxmlSchreiber.Zahl(1234.5));
        Assert.Equal("0", GbxmlSchreiber.Zahl(-0.0000001));
    }
}
