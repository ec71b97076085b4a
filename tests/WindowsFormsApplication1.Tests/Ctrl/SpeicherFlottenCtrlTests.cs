/*
 * Previews how fleet units become plants and formats the fleet's context line.
 */
using SpeicherEngine;
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class SpeicherFlottenCtrlTests
{
    [Fact]
    public void Uebernahmevorschau_und_Herkunftszeile_der_Flotte()
    {
        var einheiten = new[]
        {
            new FlottenEinheit { Id = "a", Name = "Keller", AnlageId = "12", KapazitaetKWh = 100, LadeleistungKw = 50 },
            new FlottenEinheit { Id = "b", Name = "Neu", KapazitaetKWh = 40, LadeleistungKw = 20 },
            new FlottenEinheit { Id = "c", Name = "Leer", KapazitaetKWh = 0 },
        };
        // Unit a already has plant 12 and counts as changed, while b has none and counts as
        // created. Unit c has no capacity and only appears as a hint. Units a and b pair with the
        // first two entries of the second argument.
        var vorschau = SpeicherFlottenStudieCtrl.Vorschau(einheiten, new[] { 1, 3, 1 });
        Assert.True(vorschau.Erfolg);
        Assert.Equal((1, 1), (vorschau.Angelegt, vorschau.Geaendert));
        Assert.Equal(new[] { new FlottenUebernommeneAnlage("a", 12, 1), new FlottenUebernommeneAnlage("b", 0, 3) }, vorschau.Anlagen);
        Assert.Equal(new[] { "Leer" }, vorschau.Hinweise);
        Assert.False(SpeicherFlottenStudieCtrl.Vorschau(new FlottenEinheit[0], new int[0]).Erfolg);

        var flotte = new FlottenStudieKonfiguration { Einheiten = einheiten.ToList() };
        flotte.Optionen.Betriebsziel = FlottenBetriebsziel.Peakshaving;
        flotte.Optionen.WirtschaftlicherPeakZielwertKw = 80;
        // German culture is set and restored in finally. The sums 140 kWh and 70 kW come from
        // units a, b and c.
        var de = System.Globalization.CultureInfo.GetCultureInfo("de-DE");
        var vorher = System.Globalization.CultureInfo.CurrentCulture;
        try
        {
            System.Globalization.CultureInfo.CurrentCulture = de;
            Assert.Equal("3|140|70|Peakshaving|80", SpeicherAnzeigeCtrl.FlottenKontextText(flotte, "{0}|{1}|{2}|{3}|{4}"));
        }
        finally { System.Globalization.CultureInfo.CurrentCulture = vorher; }
        // A null fleet gives an empty string.
        Assert.Equal("", SpeicherAnzeigeCtrl.FlottenKontextText(null, "{0}"));
    }
}
