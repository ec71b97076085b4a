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
        Assert.Equal("", sicht.Sperrgrund(nameof(StromspeicherKiSicht.PeakZielKw)));

        sicht.Betriebsziel = "pvplanung";
        sicht.Betriebsziel = "Unbekannt";
        Assert.Equal(FlottenBetriebsziel.PvPlanung, eingaben.Auslegung!.Flotte!.Optionen.Betriebsziel);
        // Only the known name changed anything; the page gets the goal before the change.
        Assert.Equal([(FlottenBetriebsziel.PvGreedy, false)], betrieb);
        Assert.NotEqual("", sicht.Sperrgrund(nameof(StromspeicherKiSicht.PeakZielKw)));
        Assert.NotEqual("", sicht.Sperrgrund(nameof(StromspeicherKiSicht.PeakZielAdaptiv)));
        Assert.Equal("", sicht.Sperrgrund(nameof(StromspeicherKiSicht.NetzladungErlaubt)));
    }

    [Fact]
    public void Peak_Reserve_wird_nach_Kapazitaet_verteilt()
    {
        var (sicht, eingaben, _) = Sicht();
        sicht.PeakReserveKWh = 10;
        eingaben.Auslegung!.Flotte!.Einheiten.AddRange([new FlottenEinheit { KapazitaetKWh = 30 }, new FlottenEinheit { KapazitaetKWh = 10 }]);
        sicht.PeakReserveKWh = 8;
        Assert.Equal([6.0, 2.0], eingaben.Auslegung.Flotte.Einheiten.Select(e => e.PeakReserveKWh));
        foreach (var e in eingaben.Auslegung.Flotte.Einheiten) e.KapazitaetKWh = 0;
        sicht.PeakReserveKWh = 8;
        Assert.Equal([4.0, 4.0], eingaben.Auslegung.Flotte.Einheiten.Select(e => e.PeakReserveKWh));
    }
}
