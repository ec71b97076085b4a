/*
 * Checks that StromspeicherKiSicht maps goal names onto the inputs, reports the previous goal to
 * the page and locks the peak-target fields for a PV planning goal. Sicht wires the view to fresh
 * inputs and records each BetriebGemeldet call as goal and flag.
 */
using EPOS.UI.Seiten.Strom;
using SpeicherEngine;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Die Regeln der KI-Sicht auf den Speicherflotten-Assistenten.</summary>
public class StromspeicherKiSichtTests
{
    private static (StromspeicherKiSicht Sicht, SpeicherOptimierungEingaben Eingaben, List<(FlottenBetriebsziel, bool)> Betrieb) Sicht()
    {
        var eingaben = new SpeicherOptimierungEingaben();
        var betrieb = new List<(FlottenBetriebsziel, bool)>();
        var sicht = new StromspeicherKiSicht(() => eingaben, () => null, () => [], () => "BETRIEB")
        {
            BetriebGemeldet = (ziel, ratsche) => { betrieb.Add((ziel, ratsche)); return Task.CompletedTask; },
        };
        return (sicht, eingaben, betrieb);
    }

    [Fact]
    public void Betriebsziel_sperrt_das_Peakziel_und_meldet_die_Werte_davor()
    {
        var (sicht, eingaben, betrieb) = Sicht();
        // Under the default goal the peak target is not locked.
        Assert.Equal("", sicht.Sperrgrund(nameof(StromspeicherKiSicht.PeakZielKw)));

        // The lower-case name still selects PvPlanung, while the unknown name after it changes
        // nothing.
        sicht.Betriebsziel = "pvplanung";
        sicht.Betriebsziel = "Unbekannt";
        Assert.Equal(FlottenBetriebsziel.PvPlanung, eingaben.Auslegung!.Flotte!.Optionen.Betriebsziel);
        // Only the known name changed anything; the page gets the goal before the change.
        Assert.Equal([(FlottenBetriebsziel.PvGreedy, false)], betrieb);
        Assert.NotEqual("", sicht.Sperrgrund(nameof(StromspeicherKiSicht.PeakZielKw)));
        Assert.NotEqual("", sicht.Sperrgrund(nameof(StromspeicherKiSicht.PeakZielAdaptiv)));
        // Grid charging stays open under the PV planning goal.
        Assert.Equal("", sicht.Sperrgrund(nameof(StromspeicherKiSicht.NetzladungErlaubt)));
    }
}
