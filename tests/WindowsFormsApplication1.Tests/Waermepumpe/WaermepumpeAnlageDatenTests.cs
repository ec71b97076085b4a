/*
 * Checks the snapshot of the heat-pump form data. The snapshot compares equal, keeps its own copy
 * of the lock-out windows, and restoring from it brings the values back without sharing the list.
 */
using EPOS.UI.Dialoge.Waermepumpe;
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class WaermepumpeAnlageDatenTests
{
    [Fact]
    public void Schnappschuss_stellt_die_Werte_wieder_her_und_teilt_keine_Sperrfenster()
    {
        var d = new WaermepumpeAnlageDaten
        {
            IdWp = 4, Bezeichner = "WP", Betriebsart = "Parallelbetrieb", BivalenterBetrieb = true,
            Sperrfenster = new() { new SperrfensterZeile { VonH = 11, DauerH = 2 } },
            KopplungAktiv = true, Kuehlbetrieb = true, KuehlVorlauf = 18,
        };
        var merker = d.Schnappschuss();
        Assert.True(d.WerteGleich(merker));

        d.Sperrfenster![0].DauerH = 3;
        d.Betriebsart = "Alternativbetrieb";
        d.KuehlVorlauf = 16;
        d.KopplungAktiv = false;
        Assert.False(d.WerteGleich(merker));
        // The edit made in d does not reach the snapshot, so both the windows list and its rows
        // were copied.
        Assert.Equal(2, merker.Sperrfenster![0].DauerH);

        d.WerteVon(merker);
        Assert.True(d.WerteGleich(merker));
        Assert.Equal(18, d.KuehlVorlauf);
        Assert.NotSame(merker.Sperrfenster, d.Sperrfenster);
    }

    [Fact]
    public void Kaeltemitteltext_ohne_eigenen_Ressourcentext_ist_der_Code()
    {
        var t = new WaermepumpeStammFelderTexte();
        // With no resource text, the code is returned trimmed; null gives an empty string.
        Assert.Equal("R1234ze(E)", t.KaeltemittelText(" R1234ze(E) "));
        Assert.Equal("", t.KaeltemittelText(null));
    }
}
