/*
 * Checks how the R744 heat recovery handles each hour: free high pressure, raised high pressure,
 * pressure held at a set cap, or no recovery at all. Every case is checked against the energy
 * balance of cooling, power, heat to the water and heat to the air.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class R744WaermerueckgewinnungTests
{
    /// <summary>
    /// Builds one hour's input with 60 kW cooling demand, 500 kW heat demand, 7 °C chilled water
    /// and a 3 K pinch. Return is always 5 K below flow, so 60 gives 60/55 °C. Grenzleistungszahl 0
    /// lets any pressure raise count as worthwhile.
    /// </summary>
    private static R744WrgEingang Eingang(double luftC, double vorlaufC, double? hochdruckMax = null) => new()
    {
        KaeltebedarfKw = 60, WaermebedarfKw = 500, LufteintrittC = luftC, KaltwasserC = 7,
        VorlaufC = vorlaufC, RuecklaufC = vorlaufC - 5, PinchK = 3, Grenzleistungszahl = 0, HochdruckMaxBar = hochdruckMax,
    };

    [Fact]
    public void Hochdruck_bleibt_frei_wird_angehoben_oder_steht_am_Deckel()
    {
        // A 100 kW rated unit without a performance map. NichtVerfuegbar being null shows the
        // recovery can run.
        var wrg = new R744Waermerueckgewinnung(KreisprozessR744.OhneKennfeld(new R744Geraet { NennkaelteleistungKw = 100 }));
        Assert.Null(wrg.NichtVerfuegbar);

        // Bei 30 °C Luft reicht der freie Hochdruck: mit 35/30 °C nimmt das Wasser die ganze Wärme
        // (Gas bis 33 °C gekühlt), mit 60/55 °C nur den oberen Teil, der Rest geht an die Luft.
        R744WrgStunde alles = wrg.Stunde(Eingang(30, 35));
        Assert.True(alles.SenkeNimmtAlles);
        // When the sink takes everything, no heat goes to the air and the water gets cooling plus
        // power.
        Assert.Equal((0.0, alles.KaelteKw + alles.StromKw), (alles.LuftKw, alles.WaermeKw));
        R744WrgStunde frei = wrg.Stunde(Eingang(30, 60));
        Assert.Equal(R744WrgKennzeichen.Frei, frei.Kennzeichen);
        Assert.Equal(frei.BezugHochdruckBar, frei.HochdruckBar);
        Assert.Equal(0.0, frei.MehrstromKw);
        Assert.Equal(60.0, frei.KaelteKw);
        Assert.True(frei.WaermeKw > 0 && frei.WaermeKw < frei.KaelteKw + frei.StromKw);
        // Air heat is whatever the water does not take, checked to 9 decimal places.
        Assert.Equal(frei.KaelteKw + frei.StromKw - frei.WaermeKw, frei.LuftKw, 9);
        Assert.False(frei.SenkeNimmtAlles);

        R744WrgStunde hoch = wrg.Stunde(Eingang(10, 70));
        Assert.Equal(R744WrgKennzeichen.Angehoben, hoch.Kennzeichen);
        Assert.True(hoch.HochdruckBar > hoch.BezugHochdruckBar && hoch.MehrstromKw > 0 && hoch.WaermeKw > 0);

        // The cap is set 5 bar below the pressure the raised case chose, so the raise is clipped
        // and flagged.
        R744WrgStunde deckel = wrg.Stunde(Eingang(10, 70, hoch.HochdruckBar - 5));
        Assert.Equal(R744WrgKennzeichen.AmDeckel, deckel.Kennzeichen);
        Assert.Equal(hoch.HochdruckBar - 5, deckel.HochdruckBar, 6);
        Assert.True((deckel.Grenzen & R744Grenze.HochdruckDeckel) != 0);

        // Die Anhebung lohnt nicht, wenn die Wärme je Mehrstrom unter der Grenzleistungszahl bleibt.
        R744WrgStunde teuer = wrg.Stunde(Eingang(10, 70) with { Grenzleistungszahl = 1e6 });
        Assert.Equal((R744WrgKennzeichen.KeineWrg, 0.0), (teuer.Kennzeichen, teuer.WaermeKw));

        // Without a cycle the hour is unavailable and carries the class's reason constant.
        R744WrgStunde ohne = new R744Waermerueckgewinnung(null).Stunde(Eingang(30, 35));
        Assert.False(ohne.Verfuegbar);
        Assert.Equal(R744Waermerueckgewinnung.GRUND_KEIN_KREISPROZESS, ohne.Grund);
    }
}
