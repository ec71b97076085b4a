using System.Globalization;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Die Zeilenregeln des Wirtschaftlichkeitsnachweises.</summary>
public class WirtschaftlichkeitZeilenTests
{
    [Fact]
    public void Erstes_Jahr_und_Herleitung_einer_Position()
    {
        Assert.True(WirtschaftlichkeitZeilen.LaeuftImErstenJahr(new KostenPositionNachweis()));
        Assert.True(WirtschaftlichkeitZeilen.LaeuftImErstenJahr(new KostenPositionNachweis { StartJahr = 1 }));
        Assert.False(WirtschaftlichkeitZeilen.LaeuftImErstenJahr(new KostenPositionNachweis { StartJahr = 3 }));
        Assert.False(WirtschaftlichkeitZeilen.LaeuftImErstenJahr(null));

        var k = CultureInfo.InvariantCulture;
        Assert.Equal("2.0 × 3.50 € = 7 €", WirtschaftlichkeitZeilen.HerleitungZeile(
            new KostenPositionNachweis { Menge = 2, Einheitpreis = 3.5, BetragJahr = 7 }, k));
        Assert.Equal("KATALOG", WirtschaftlichkeitZeilen.HerleitungZeile(new KostenPositionNachweis { SatzHerkunft = "KATALOG" }, k));
        var verschleiss = new KostenPositionNachweis { SatzHerkunft = Speicherverschleiss.HERKUNFT_LAUF, Menge = 2, Einheitpreis = 3.5 };
        Assert.Equal(Speicherverschleiss.Herleitung(verschleiss, k), WirtschaftlichkeitZeilen.HerleitungZeile(verschleiss, k));
    }
}
