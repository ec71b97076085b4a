/*
 * Checks calendar entries and the calendar built from them. An entry gives hourly values from a
 * 168-hour week, from one constant, or as switched off. A `Konditionierungskalender` turns its
 * base entry into the standard week and rejects rules that share a rank.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class KonditionierungskalenderTests
{
    [Fact]
    public void Angaben_tragen_ihre_Stundenwerte_und_abgeschaltet_greift_nie()
    {
        var woche = new double[168];
        // Day 6, hour 23 maps to the last slot, 167, so the index runs day · 24 + hour.
        woche[Kalenderwoche.Stelle(6, 23)] = 3;
        var standard = new double[168];

        Assert.Equal(3, Kalenderangabe.AusWoche(woche).Stundenwert(6, 23, standard));
        // A constant entry does not need the standard week, so null is accepted here.
        Assert.Equal(21, Kalenderangabe.AusWert(21).Stundenwert(2, 5, null));
        Assert.False(Kalenderangabe.Abgeschaltet.Greift(standard));
        // Switched off gives NaN as its hourly value rather than a number.
        Assert.True(double.IsNaN(Kalenderangabe.Abgeschaltet.Stundenwert(0, 0, standard)));
        Assert.Equal(167, Kalenderwoche.Stelle(6, 23));
        // A week array must hold 168 values, so 24 is rejected, and a NaN constant is rejected
        // too.
        Assert.Throws<ArgumentException>(() => Kalenderangabe.AusWoche(new double[24]));
        Assert.Throws<ArgumentException>(() => Kalenderangabe.AusWert(double.NaN));
    }

    [Fact]
    public void Kalender_weist_doppelte_Raenge_ab_und_bildet_die_Standardwoche_aus_der_Grundangabe()
    {
        // The arguments are rank 310, kind, name, begin day 200, end day 230 and the entry.
        var ferien = Kalenderregel.Zeitraum(310, "FERIEN", "Sommer", 200, 230, Kalenderangabe.Abgeschaltet);
        var feiertag = Kalenderregel.Feiertag(100, "Neujahr", "NEUJAHR", Kalenderangabe.AusWert(16));
        var k = new Konditionierungskalender(Konditionierungsgroesse.Heizsoll, Kalenderangabe.AusWert(20), null, new[] { ferien, feiertag });

        // The constant base value 20 fills all 168 hours of the standard week.
        Assert.All(k.Standardwoche, v => Assert.Equal(20, v));
        Assert.Equal((false, true, 0), (ferien.IstFeiertag, feiertag.IstFeiertag, feiertag.Beginn));
        // Both rules carry rank 310, so the calendar refuses them.
        Assert.Throws<ArgumentException>(() => new Konditionierungskalender(Konditionierungsgroesse.Heizsoll,
            Kalenderangabe.AusWert(20), null, new[] { ferien, Kalenderregel.Zeitraum(310, "ZEITRAUM", "X", 1, 2, Kalenderangabe.AusWert(18)) }));
        // A begin day of 0 is rejected.
        Assert.Throws<ArgumentException>(() => Kalenderregel.Zeitraum(1, "ZEITRAUM", "X", 0, 10, Kalenderangabe.AusWert(18)));
    }
}
