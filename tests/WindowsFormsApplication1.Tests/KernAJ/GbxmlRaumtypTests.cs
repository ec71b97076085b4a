/*
 * Checks the gbXML space-type table and the use part of room names. Candidates match ignoring case
 * and outer spaces, and a DIN number is given only when one candidate remains. Names lose trailing
 * numbers, floor labels and brackets.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Die gbXML-Raumtyptafel und der Nutzungsteil eines Raumnamens.</summary>
public class GbxmlRaumtypTests
{
    [Fact]
    public void Raumtyp_gibt_Kandidaten_und_nur_eindeutig_eine_DIN_Nummer()
    {
        Assert.Equal(new[] { "3" }, GbxmlRaumtyptafel.Kandidaten(" officeopenplan "));
        Assert.Equal(3, GbxmlRaumtyptafel.DinNummer("OfficeOpenPlan"));
        Assert.True(GbxmlRaumtyptafel.Mehrdeutig("DiningArea"));
        Assert.Null(GbxmlRaumtyptafel.DinNummer("DiningArea"));
        Assert.Null(GbxmlRaumtyptafel.DinNummer("DwellingUnit"));
        Assert.Empty(GbxmlRaumtyptafel.Kandidaten("Unbekannt"));
        Assert.Empty(GbxmlRaumtyptafel.Kandidaten(null));
        // Every entry in the ambiguous table has more than one candidate, which is why DinNummer
        // returns null for them.
        Assert.All(GbxmlRaumtyptafel.KANDIDATEN_MEHRDEUTIG.Values, k => Assert.True(k.Count > 1));
    }

    [Theory]
    [InlineData("Büro_2.07", "Büro")]
    [InlineData("Flur (EG) 3", "Flur")]
    [InlineData("Großraum Büro 1.OG", "Großraum Büro")]
    [InlineData("0.12", "0.12")]
    [InlineData(null, "")]
    public void Nutzung_laesst_Nummern_und_Klammern_weg(string? name, string erwartet)
    {
        Assert.Equal(erwartet, GebaeudeZonierung.Nutzung(name));
    }
}
