/*
 * Tests Vorverarbeitung.Berechne, which splits the load, auxiliary use and PV of one interval into
 * direct use, deficit and surplus energy.
 */
using SpeicherEngine;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Die Verrechnung von Last und PV eines Intervalls vor dem Speicher.</summary>
public class VorverarbeitungTests
{
    [Fact]
    public void Direkt_genutzt_wird_das_Kleinere_der_Rest_ist_Defizit_oder_Ueberschuss()
    {
        // Load 4 and PV 10 over 0.5 give 2 and 5, so direct use is 2 and the surplus 3.
        var e = Vorverarbeitung.Berechne(4, 10, 0, 0.5, true, false);
        Assert.Equal(2, e.EDirektKwh, 9);
        Assert.Equal(0, e.EDefizitKwh, 9);
        Assert.Equal(3, e.EUeberschussKwh, 9);

        // Der Hilfsverbrauch kommt zur Last.
        e = Vorverarbeitung.Berechne(4, 2, 1, 1, true, false);
        Assert.Equal(2, e.EDirektKwh, 9);
        Assert.Equal(3, e.EDefizitKwh, 9);
        Assert.Equal(0, e.EUeberschussKwh, 9);
    }

    [Fact]
    public void Negative_Werte_werden_gekappt_Volleinspeisung_nutzt_nichts_direkt_ohne_Intervall_bleibt_alles_null()
    {
        // Load −3 is clipped to 0, so all PV energy of 2 is surplus.
        var e = Vorverarbeitung.Berechne(-3, 2, 0, 1, true, false);
        Assert.Equal(0, e.EDirektKwh, 9);
        Assert.Equal(2, e.EUeberschussKwh, 9);

        // With full feed-in set, direct use is 0, all load is deficit and all PV surplus.
        e = Vorverarbeitung.Berechne(4, 10, 0, 1, true, true);
        Assert.Equal(0, e.EDirektKwh, 9);
        Assert.Equal(4, e.EDefizitKwh, 9);
        Assert.Equal(10, e.EUeberschussKwh, 9);

        // An interval length of 0 gives all zeros.
        e = Vorverarbeitung.Berechne(4, 10, 0, 0, true, false);
        Assert.Equal(new Intervallenergien(0, 0, 0), e);
    }
}
