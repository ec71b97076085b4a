/*
 * Checks the hourly chiller arithmetic piece by piece: reading the characteristic field with
 * clamping or extension, and splitting an hour's cold demand over identical units. It also checks
 * draining ordered sink channels in the cascade loop, and laying a weekly lock profile or time
 * programme over the hours of the year.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class KaeltemaschineStundeTests
{
    private static KaeltemaschineKenndatenModel P(double rk, double kw, double eer, double leistung) =>
        new() { Rueckkuehltemperatur = rk, Kaltwassertemperatur = kw, EER = eer, Kaelteleistung_kW = leistung };

    /// <summary>
    /// Four complete points span 25–35 °C heat rejection and 6–10 °C chilled water. The 40 °C point
    /// has no power and does not widen the field, as RueckkuehlMax shows.
    /// </summary>
    private static readonly KaeltemaschinenKennlinie Feld = KaeltemaschinenKennlinie.Aus(new[]
    {
        P(25, 6, 5.0, 100), P(25, 10, 6.0, 120), P(35, 6, 4.0, 90), P(35, 10, 5.0, 110),
        new KaeltemaschineKenndatenModel { Rueckkuehltemperatur = 40, Kaltwassertemperatur = 6, EER = 3.0 },
    });

    [Fact]
    public void Kennfeld_liest_linear_klemmt_am_Rand_und_verlaengert_mit_Guetegrad()
    {
        Assert.Equal(35.0, Feld.RueckkuehlMax);
        Assert.True(KaeltemaschinenKennlinie.Aus(new[] { P(30, 6, 0, 100) }).Leer);

        // This is a bilinear reading. At 25 °C, 8 °C lies halfway between 100/5.0 and 120/6.0,
        // giving 110/5.5; at 35 °C it gives 100/4.5; halfway between those gives 105/5.0.
        KaeltemaschinenRandpunkt mitte = Feld.Punkt(30, 8, false);
        Assert.Equal((105.0, 5.0, false, false), (mitte.LeistungKw, mitte.Eer, mitte.Randwert, mitte.Extrapoliert), new TupelVergleich());

        // Below the field on both axes, the reading clamps to the 25 °C / 6 °C corner even with
        // extension allowed.
        KaeltemaschinenRandpunkt unten = Feld.Punkt(20, 4, true);
        Assert.Equal((100.0, 5.0, true, false), (unten.LeistungKw, unten.Eer, unten.Randwert, unten.Extrapoliert));

        KaeltemaschinenRandpunkt rand = Feld.Punkt(40, 6, false);
        Assert.Equal((90.0, 4.0, true, false), (rand.LeistungKw, rand.Eer, rand.Randwert, rand.Extrapoliert));

        // Verlängert aus den Reihen 25 °C und 35 °C: je 10 K −10 kW und −1 EER.
        KaeltemaschinenRandpunkt weiter = Feld.Punkt(40, 6, true);
        // 5 K beyond 35 °C gives 90 − 5 kW and 4.0 − 0.5 EER.
        Assert.Equal((85.0, 3.5, false, true), (weiter.LeistungKw, weiter.Eer, weiter.Randwert, weiter.Extrapoliert));
    }

    [Fact]
    public void Verdichterstunde_faehrt_volle_Maschinen_und_die_letzte_in_Teillast()
    {
        var km = new Kaeltemaschine
        {
            Anzahl = 3, NennleistungKw = 100, Mindestteillast = 0.5, HilfsstromRueckkuehlungKw = 2,
            Kennlinie = Feld, KaltwasserVorlaufMinC = 6,
            Teillast = Kaeltemaschinenteillast.Bilden("LINEAR", 0, 0, 0, 0, 0.2, null, null, 0),
        };

        // 250 kWh bei 100 kW und EER 5: zwei volle Maschinen, die dritte mit 50 kWh (Lastgrad 0,5).
        KaeltemaschinenStunde s = km.VerdichterstundeBei(250, km.KaltwasserAmVorlauf(4), 25);
        Assert.Equal((250.0, 50.0, 5.0, 300.0, 3, false), (s.KaelteKwh, s.VerdichterKwh, s.HilfsstromKwh, s.KapazitaetKw, s.Laufend, s.Takt));

        // 220 kWh: die dritte Maschine taktet mit 20 kWh unter ihrer Mindestleistung (Cd 0,2).
        KaeltemaschinenStunde t = km.VerdichterstundeBei(220, 6, 25);
        Assert.True(t.Takt);
        Assert.Equal(1, t.Starts);
        Assert.Equal(44.0, t.VerdichterKwh, 9);
        Assert.Equal(4.0 / 0.88 - 4.0, t.MehrstromKwh, 9);
        Assert.True(km.TeillastWirksam);

        // Über der Kapazität wird auf sie begrenzt; ohne Last bleibt die Stunde leer.
        Assert.Equal(300.0, km.VerdichterstundeBei(500, 6, 25).KaelteKwh);
        Assert.Equal(0.0, km.VerdichterstundeBei(0, 6, 25).VerdichterKwh);
    }

    [Fact]
    public void Kaskadenschleife_zieht_gemaskte_Kanaele_in_der_Reihenfolge_ab()
    {
        Assert.Equal(new[] { true, true, false, false }, Kaskadenschleife.DirektsenkeMaske(" Beides "));
        Assert.Equal(new[] { false, true, false, false }, Kaskadenschleife.DirektsenkeMaske("Warmwasser"));
        Assert.Null(Kaskadenschleife.DirektsenkeMaske(""));

        var rest = new[] { 10.0, 5.0, 7.0, 3.0 };
        // Channels are drained in the given order. Channel 1 gives all its 5 and channel 0 gives 7
        // of its 10, so 12 is removed and channel 0 keeps 3.
        double ab = Kaskadenschleife.SenkeAbziehen(new[] { true, true, false, false }, 12, rest, new[] { 1, 0 });
        Assert.Equal(12.0, ab);
        Assert.Equal(new[] { 3.0, 0.0, 7.0, 3.0 }, rest);
        // Heizung maps to channel 0, which has only 3 left; RestSumme of 10 then shows that the
        // channel was emptied.
        Assert.Equal(3.0, Kaskadenschleife.SenkeAbziehen("Heizung", 20, rest));
        Assert.Equal(10.0, Kaskadenschleife.RestSumme(rest));
    }

    [Fact]
    public void Sperrprofil_und_Zeitprogramm_legen_die_Woche_ueber_das_Jahr()
    {
        // Ein Fenster 22:30 für 2 h nur sonntags (Bit 6); der 1. Januar ist ein Sonntag.
        var fenster = new[] { new Sperrfenster { VonH = 22.5, DauerH = 2, Wochentage = 1 << 6 } };
        // Hour 24 is Monday 0:00, so the window crosses midnight and each of the 53 Sundays locks
        // three hours. The 11–13 times add nothing when a window is given.
        Sperrprofil s = Sperrprofil.Bilden(true, 11, 13, fenster, 6);
        Assert.True(s.Gesperrt(22) && s.Gesperrt(23) && s.Gesperrt(24));
        Assert.False(s.Gesperrt(25) || s.Gesperrt(46));
        Assert.Equal(53 * 3, s.GesperrteStunden);

        // Ohne Fenster die einfache Sperrzeit über Mitternacht.
        Sperrprofil einfach = Sperrprofil.Bilden(true, 23, 1, null, 0);
        Assert.Equal(365 * 2, einfach.GesperrteStunden);
        Assert.True(einfach.Gesperrt(0) && einfach.Gesperrt(23) && !einfach.Gesperrt(1));

        string woche = string.Join(";", Enumerable.Range(0, 168).Select(i => i == 24 + 8 ? "0.5" : "1"));
        Anlagenzeitprogramm z = Anlagenzeitprogramm.Lesen(woche, "WP", 0);
        Assert.True(z.Gepflegt);
        Assert.Equal(0.5, z.Faktor(24 + 8));
        Assert.Equal(0.5, z.Faktor(7 * 24 + 24 + 8));
        Assert.Equal(1.0, z.Faktor(8));
        Assert.False(Anlagenzeitprogramm.Lesen("1;2", "WP", 0).Gepflegt);
        Assert.Equal(1.0, Anlagenzeitprogramm.Lesen("", "WP", 0).Faktor(5));
    }

    private sealed class TupelVergleich : IEqualityComparer<(double, double, bool, bool)>
    {
        /// <summary>
        /// The 1e-9 tolerance absorbs rounding from interpolation. GetHashCode returns 0, so every
        /// comparison goes through Equals.
        /// </summary>
        public bool Equals((double, double, bool, bool) a, (double, double, bool, bool) b) =>
            Math.Abs(a.Item1 - b.Item1) < 1e-9 && Math.Abs(a.Item2 - b.Item2) < 1e-9 && a.Item3 == b.Item3 && a.Item4 == b.Item4;

        public int GetHashCode((double, double, bool, bool) t) => 0;
    }
}
