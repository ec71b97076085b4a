/*
 * Checks the chart colour helpers. IstHex validates hex text, Lies parses it into a Farbe with a
 * caller-given opacity, and Hex writes it back in upper case. Werte reads a key=colour list, and
 * AlsText writes only the entries that differ from a role's default. Rolle resolves role names
 * regardless of case, and the palette and Farbton cases pin how unknown roles are painted and how
 * a span weakens opacity.
 */
using WindowsFormsApplication1.Zeichnung;
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class DiagrammfarbenTests
{
    /// <summary>
    /// Surrounding blanks are accepted. A leading hash, exactly six digits and only hex letters are
    /// required, and null gives false rather than an exception.
    /// </summary>
    [Theory]
    [InlineData("#1F77B4", true)]
    [InlineData(" #abcdef ", true)]
    [InlineData("1F77B4", false)]
    [InlineData("#1F77B", false)]
    [InlineData("#1G77B4", false)]
    [InlineData(null, false)]
    public void IstHex_nimmt_nur_Raute_mit_sechs_Hexziffern(string? text, bool erwartet)
    {
        Assert.Equal(erwartet, Diagrammfarben.IstHex(text));
    }

    [Fact]
    public void Lies_und_Hex_gehen_hin_und_zurueck_mit_der_gegebenen_Deckung()
    {
        // The opacity comes from the argument, not the text, so 0a, 10 and ff become 10, 16 and
        // 255 with alpha 128. Hex drops the alpha and writes upper-case digits.
        Assert.True(Diagrammfarben.Lies("#0a10ff", 128, out Farbe farbe));
        Assert.Equal(new Farbe(10, 16, 255, 128), farbe);
        Assert.Equal("#0A10FF", Diagrammfarben.Hex(farbe));
        Assert.False(Diagrammfarben.Lies("blau", 255, out _));
    }

    [Fact]
    public void Werte_lassen_Eintraege_ohne_Schluessel_oder_Farbe_weg()
    {
        // Of the five entries only two survive: one has an empty key, one a non-hex colour and one
        // no '=' at all. Keys are trimmed and colours upper-cased.
        var werte = Diagrammfarben.Werte("BEDARF=#c0392b; =#000000;REST=rot;\nWAERME_WP = #27ae60;kaputt").ToList();

        Assert.Equal(
            new[] { new KeyValuePair<string, string>("BEDARF", "#C0392B"), new KeyValuePair<string, string>("WAERME_WP", "#27AE60") },
            werte);
    }

    [Fact]
    public void AlsText_schreibt_nur_gueltige_Farben_die_von_der_Vorgabe_abweichen()
    {
        var rollen = new[]
        {
            new Farbrollengabe("BEDARF", "Bedarf", "Energie", "#C0392B"),
            new Farbrollengabe("REST", "Rest", "Energie", "#7F8C8D"),
            new Farbrollengabe("STROM", "Strom", "Energie", "#2980B9"),
        };
        var farben = new Dictionary<string, string>
        {
            ["BEDARF"] = "#c0392b", ["REST"] = "#112233", ["STROM"] = "kein Hex",
        };

        // BEDARF equals its default apart from case and is left out, and STROM is not valid hex,
        // so only REST is written. Reading that text back with Werte returns the same colour.
        string text = Diagrammfarben.AlsText(rollen, farben);

        Assert.Equal("REST=#112233", text);
        Assert.Equal(farben["REST"].ToUpperInvariant(), Diagrammfarben.Werte(text).Single().Value);
    }

    [Fact]
    public void Rolle_findet_einstellbare_Rollen_ohne_Ruecksicht_auf_Schreibweise()
    {
        // Lookup ignores case, an unknown name gives null, and UNBENANNT is not offered as a
        // settable role even though it exists.
        Assert.Same(Farbrolle.WAERME_WP, Diagrammfarben.Rolle("waerme_wp"));
        Assert.Null(Diagrammfarben.Rolle("GIBT_ES_NICHT"));
        Assert.Null(Diagrammfarben.Rolle(Farbrolle.UNBENANNT.Name));
    }

    [Fact]
    public void Palette_malt_unbekannte_Rollen_wie_UNBENANNT_und_Spanne_deckt_schwaecher()
    {
        Farbpalette p = Farbpalette.Vorgabe;
        // Indexing with null yields the UNBENANNT colour, yet Kennt(null) is false, so the
        // fallback does not count as a known role.
        Assert.Equal(p[Farbrolle.UNBENANNT], p[null]);
        Assert.True(p.Kennt(Farbrolle.BEDARF));
        Assert.False(p.Kennt(null));

        Farbton ton = Farbton.Aus(Farbrolle.BEDARF).MitDeckung(200);
        Farbton spanne = ton.Spanne();
        Assert.Equal(Farbrolle.BEDARF, spanne.Rolle);
        // The span keeps the role and scales the opacity by DECKUNG_SPANNE/255 in integer
        // arithmetic, so 200 becomes 200*DECKUNG_SPANNE/255 with the fraction cut off.
        Assert.Equal((byte)(200 * Farbton.DECKUNG_SPANNE / 255), spanne.Deckung);
    }
}
