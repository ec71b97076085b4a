/*
 * Checks the plan-step classification. Gefaehrdet leaves out the project-file step and profile
 * steps, so only two of the five steps here are counted.
 */
using EPOS.UI.Dialoge.Import;
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class GebaeudePlanschrittArtTests
{
    [Fact]
    public void Gefaehrdet_zaehlt_nur_Handschritte_ohne_Profilschritte_und_Projektdatei()
    {
        var schritte = new[]
        {
            new GebaeudePlanschritt("PROJEKTDATEI"),
            new GebaeudePlanschritt("PROFIL"),
            new GebaeudePlanschritt("VORSCHLAEGE_ZURUECK"),
            new GebaeudePlanschritt("ANLEGEN"),
            new GebaeudePlanschritt("NUTZUNG"),
        };

        Assert.Equal(2, GebaeudePlanschrittArt.Gefaehrdet(schritte));
        Assert.True(GebaeudePlanschrittArt.IstProfilschritt("GEMERKTE"));
        Assert.False(GebaeudePlanschrittArt.IstProfilschritt("REST"));
        // Null is not a profile step.
        Assert.False(GebaeudePlanschrittArt.IstProfilschritt(null));
    }
}
