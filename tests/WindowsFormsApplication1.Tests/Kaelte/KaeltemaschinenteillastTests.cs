/*
 * Checks one hour of a single chiller through Kaeltemaschinenteillast.Stunde. The load is capped
 * at capacity and then either runs in steady part load, with EER following the linear or curve
 * path, or cycles below the minimum load grade. When it cycles, the loss from Cd is reported as
 * MehrstromKwh beside the steady compressor energy.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class KaeltemaschinenteillastTests
{
    /// <summary>
    /// Builds a part-load mode with the remaining two Bilden arguments fixed to null and 0.0.
    /// </summary>
    private static Kaeltemaschinenteillast Laufart(string weg, double a = 0, double b = 0, double c = 0,
        double lastgradMin = 0, double cd = 0, string regelung = null) =>
        Kaeltemaschinenteillast.Bilden(weg, a, b, c, lastgradMin, cd, regelung, null, 0.0);

    [Fact]
    public void Volllast_und_stetige_Teillast_rechnen_mit_EER_des_Wegs()
    {
        var linear = Laufart("linear");
        // 150 kWh asked of 100 kW is capped at 100, which takes 100 / 4 = 25 kWh.
        KaeltemaschinenTeillaststunde voll = linear.Stunde(150, 100, 4, 100, 0.2);
        Assert.Equal((100.0, 25.0, 1.0, false), (voll.KaelteKwh, voll.VerdichterKwh, voll.Lastgrad, voll.Takt));

        KaeltemaschinenTeillaststunde teil = linear.Stunde(50, 100, 4, 100, 0.2);
        Assert.Equal((50.0, 12.5, 0.5, false, 0.0), (teil.KaelteKwh, teil.VerdichterKwh, teil.Lastgrad, teil.Takt, teil.MehrstromKwh));

        // Kurve: EER-Faktor 0,5 + 1·x − 0,5·x², unter Lastgrad 0,4 mit dem Wert bei 0,4.
        var kurve = Laufart("KURVE", 0.5, 1.0, -0.5, 0.4);
        // At load grade 0.5 the curve factor is 0.5 + 0.5 − 0.125 = 0.875.
        Assert.Equal(50 / (4 * 0.875), kurve.Stunde(50, 100, 4, 100, 0.1).VerdichterKwh, 9);
        Assert.Equal(kurve.EerFaktor(0.4), kurve.EerFaktor(0.2));
        // Ein Kurvenweg ohne Beiwerte rechnet linear.
        Assert.Equal(12.5, Laufart("KURVE").Stunde(50, 100, 4, 100, 0.2).VerdichterKwh, 9);
    }

    [Fact]
    public void Unter_der_Mindestteillast_und_ohne_Regelung_taktet_die_Maschine_mit_Taktverlust()
    {
        var laufart = Laufart("LINEAR", cd: 0.25);
        KaeltemaschinenTeillaststunde takt = laufart.Stunde(10, 100, 4, 100, 0.2);
        // Laufanteil 10/20 = 0,5; EER_Takt = 4 · (1 − 0,25 · 0,5).
        Assert.True(takt.Takt);
        Assert.Equal(1, takt.Starts);
        Assert.Equal(2.5, takt.VerdichterKwh, 9);
        Assert.Equal(10 / (4 * 0.875) - 2.5, takt.MehrstromKwh, 9);

        // With EIN_AUS, even a 50 % load cycles: the run fraction 50/100 = 0.5 gives the same
        // factor 0.875.
        KaeltemaschinenTeillaststunde einAus = Laufart("LINEAR", cd: 0.25, regelung: "EIN_AUS").Stunde(50, 100, 4, 100, 0.2);
        Assert.True(einAus.Takt);
        Assert.Equal(50 / (4 * 0.875) - 12.5, einAus.MehrstromKwh, 9);

        KaeltemaschinenTeillaststunde leer = laufart.Stunde(0, 100, 4, 100, 0.2);
        Assert.Equal((0.0, 0.0, false), (leer.KaelteKwh, leer.VerdichterKwh, leer.Takt));
    }
}
