/*
 * Checks that AlsKlartext drops headings' equals signs, comments, templates, bold quotes, link
 * targets and ref tags, keeps link texts, and collapses blank-line runs to one.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Der Klartext einer Berechnungsseite aus ihrem Wiki-Markup.</summary>
public class BerechnungsHilfeTests
{
    [Fact]
    public void Markup_wird_zu_Klartext()
    {
        string markup = "== Wärmebedarf ==\n<!-- intern -->{{Vorlage}}Der '''Heizwärmebedarf''' folgt [[DIN 12831|der Norm]].\n\n\n* [https://example.org Quelle] <ref>x</ref>";
        Assert.Equal("Wärmebedarf\nDer Heizwärmebedarf folgt der Norm.\n\nQuelle x", BerechnungsHilfe.AlsKlartext(markup));
    }
}
