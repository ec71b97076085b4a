using SpeicherEngine;
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class KleineRegelnTests
{
    [Theory]
    [InlineData(FlottenBetriebsziel.PvPlanung, true)]
    [InlineData(FlottenBetriebsziel.PeakMinimalEnergiegleich, true)]
    [InlineData(FlottenBetriebsziel.Arbitrage, false)]
    [InlineData(FlottenBetriebsziel.Peakshaving, false)]
    public void Nur_die_vorausschauenden_Betriebsziele_planen(FlottenBetriebsziel ziel, bool planend)
        => Assert.Equal(planend, FlottenPlanerLage.IstPlanend(ziel));

    [Fact]
    public void Einspeisegrenze_in_Prozent_nur_mit_Prozentzeichen()
    {
        Assert.True(new Einspeisegrenze(70, " % ").InProzent);
        Assert.False(new Einspeisegrenze(70, "kW").InProzent);
        Assert.Null(Einspeisegrenze.Keine.Wert);
    }

    [Theory]
    [InlineData(PruefStufe.Hinweis, "epos-protokoll-stufe--info")]
    [InlineData(PruefStufe.Einschraenkung, "epos-protokoll-stufe--warnung")]
    [InlineData(PruefStufe.Unlesbar, "epos-protokoll-stufe--fehler")]
    public void Protokollstufen_fallen_in_drei_Gruppen(PruefStufe stufe, string klasse)
        => Assert.Equal(klasse, GanglinienProtokollText.StufeKlasse(stufe));
}
