/*
 * Checks small rules: which fleet goals plan ahead, when a feed-in limit is a percentage, the CSS
 * class per check level, and how a waiver affects an exceeded solar gain result.
 */
using System.Globalization;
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
        // The unit is compared after trimming spaces; "kW" is an absolute limit, and Keine has no
        // value.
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

    [Fact]
    public void Ein_ueberschrittener_Sonneneintrag_zaehlt_nur_ohne_greifenden_Verzicht()
    {
        // A result with an exceeded verdict and no waiver. The with copies below change only the
        // waiver or the verdict.
        var ohne = new Sonneneintragsergebnis(0.3, 0.2, 0.1, new Dictionary<Sonneneintragsanteil, double>(), null, "",
            Sonneneintragsurteil.Ueberschritten, Sonneneintragsgrund.Keiner, Sonneneintragsverzicht.Keiner, Sonneneintragsgrund.Keiner, []);
        var mit = ohne with { Verzicht = Sonneneintragsverzicht.Verzicht };
        // A waiver that applies turns Ueberschritten off.
        Assert.Equal((true, false), (ohne.Ueberschritten, mit.Ueberschritten));
        var k = CultureInfo.InvariantCulture;
        // Invariant culture keeps the texts comparable; waiver and verdict each change the report
        // text.
        Assert.NotEqual(Sonneneintragsbericht.Ergebnistext(mit, k), Sonneneintragsbericht.Ergebnistext(ohne, k));
        Assert.NotEqual(Sonneneintragsbericht.Ergebnistext(ohne with { Urteil = Sonneneintragsurteil.Eingehalten }, k),
            Sonneneintragsbericht.Ergebnistext(ohne, k));
    }
}
