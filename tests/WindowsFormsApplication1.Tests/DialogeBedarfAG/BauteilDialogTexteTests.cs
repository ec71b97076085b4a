using EPOS.UI.Dialoge.Bedarf;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Texte des Bauteildialogs: die dreiwertigen Auswahlen und der Platzhalter der
/// Strahlungsschwelle des Sonnenschutzes.
/// </summary>
public class BauteilDialogTexteTests
{
    [Fact]
    public void Wahlplatz_und_AusWahlplatz_sind_zueinander_invers()
    {
        foreach (bool? wert in new bool?[] { null, true, false })
            Assert.Equal(wert, BauteilDialogTexte.AusWahlplatz(BauteilDialogTexte.Wahlplatz(wert)));
        Assert.Equal(0, BauteilDialogTexte.Wahlplatz(null));
        Assert.Null(BauteilDialogTexte.AusWahlplatz(7));
        Assert.Null(BauteilDialogTexte.AusWahlplatz(null));
    }

    [Fact]
    public void Schwellenplatzhalter_nach_Sektor_und_Gebaeudeart()
    {
        var t = new BauteilDialogTexte { SsSchwelleNorm = "{0}", SsSchwelleOhneAzimut = "ohne" };
        Assert.Equal("ohne", t.SsSchwellePlatzhalterFuer(null, 90, false));
        Assert.Equal("300", t.SsSchwellePlatzhalterFuer(180, 90, false));
        Assert.Equal("200", t.SsSchwellePlatzhalterFuer(180, 90, true));
        Assert.Equal("100", t.SsSchwellePlatzhalterFuer(0, 90, false));
        // Without an inclination the window is not counted in the north sector.
        Assert.Equal("300", t.SsSchwellePlatzhalterFuer(0, null, false));
    }
}
