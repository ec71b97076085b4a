/*
 * Checks the normal form of material names. It is lower case, with umlauts and ß spelled out,
 * accents dropped, and punctuation and space runs collapsed to single spaces. Names without
 * letters or digits give a null core and an empty key, and air layers are recognised by key.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class BaustoffabgleichTests
{
    [Theory]
    [InlineData("Holzständer-Wand", "holzstaender wand")]
    [InlineData("  Stahlbeton  (C25/30) ", "stahlbeton c25 30")]
    [InlineData("Straßenbeton", "strassenbeton")]
    [InlineData("Béton", "beton")]
    public void Name_wird_in_die_Normalform_gebracht(string name, string kern)
        => Assert.Equal(kern, Baustoffabgleich.Normalisieren(name).Kern);

    [Theory]
    [InlineData(null)]
    [InlineData("  ")]
    [InlineData("--/--")]
    public void Ohne_Buchstaben_und_Ziffern_bleibt_kein_Kern(string? name)
    {
        Assert.Null(Baustoffabgleich.Normalisieren(name).Kern);
        Assert.Equal("", Baustoffabgleich.Schluessel(name));
    }

    [Fact]
    public void Luftschicht_wird_ueber_den_Schluessel_erkannt()
    {
        // Different spellings and languages of an air layer map to a key in Luftschichtnamen,
        // while "Luftdichtung" does not despite its "Luft" start.
        Assert.Contains(Baustoffabgleich.Schluessel("Ruhende Luftschicht"), Baustoffabgleich.Luftschichtnamen);
        Assert.Contains(Baustoffabgleich.Schluessel("Air-Gap"), Baustoffabgleich.Luftschichtnamen);
        Assert.DoesNotContain(Baustoffabgleich.Schluessel("Luftdichtung"), Baustoffabgleich.Luftschichtnamen);
    }
}
