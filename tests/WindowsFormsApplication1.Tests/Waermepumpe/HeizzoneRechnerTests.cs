/*
 * Checks the class C standby-loss cap, the solar buffer criterion per square metre of collector,
 * and how a buffer zone picks the criterion that sizes it.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class HeizzoneRechnerTests
{
    [Fact]
    public void Bereitschaftsverlust_folgt_der_Grenze_der_Klasse_C()
    {
        // 16,66 + 8,33 · 100^0,4 W ≈ 69,2 W; über 24 h 1,66 kWh.
        double w = HeizzoneRechner.KlasseCGrenzeW(100);
        Assert.Equal(16.66 + 8.33 * System.Math.Pow(100, 0.4), w, 9);
        // The rounded daily value is the cap in W times 24 h, in kWh to two places: about 69.2 W
        // gives 1.66 kWh. A volume of 0 gives null.
        Assert.Equal(System.Math.Round(w * 24 / 1000, 2), Bereitschaftsverlustvorgabe.Gerundet(100));
        Assert.Null(Bereitschaftsverlustvorgabe.KwhJe24h(0));
    }

    [Fact]
    public void Solarkriterium_rechnet_je_m2_nach_Kollektorart_und_die_Zone_bemisst_das_groesste_aktive_Kriterium()
    {
        var p = PufferAuslegungParameter.Lesen("Solar.l_je_m2 = 60\nSolar.Roehre.l_je_m2 = 75");
        // The collector kind is trimmed and has its own key: 75 l/m² × 10 m² = 750 l. An unknown
        // kind falls back to Solar.l_je_m2 (600 l). Without parameters, 50 l/m² applies, and a
        // negative area gives 0.
        Assert.Equal(750, HeizzoneRechner.K10Solar(10, " Roehre ", p), 9);
        Assert.Equal(600, HeizzoneRechner.K10Solar(10, "Flach", p), 9);
        Assert.Equal(500, HeizzoneRechner.K10Solar(10, "", null), 9);
        Assert.Equal(0, HeizzoneRechner.K10Solar(-3, "Roehre", p), 9);

        var krit = new[]
        {
            new PufferKriterium { Kennung = "A", VolumenL = 900, Aktiv = false, Gueltig = true },
            new PufferKriterium { Kennung = "B", VolumenL = 320.2, Aktiv = true, Gueltig = true },
            new PufferKriterium { Kennung = "C", VolumenL = 320.2, Aktiv = true, Gueltig = true },
            new PufferKriterium { Kennung = "D", VolumenL = null, Aktiv = true, Gueltig = false },
        };
        // The inactive A and the invalid D are skipped. B and C tie, and the first, B, sizes the
        // zone, with its 320.2 l rounded up to 321 l.
        var z = HeizzoneRechner.Bemessen(PufferZone.Solar, krit, false);
        Assert.Equal(("B", 321.0, false), (z.Bemessend, z.VolumenL, z.KeinPuffer));
        var ohne = HeizzoneRechner.Bemessen(PufferZone.Solar, krit, true);
        Assert.Equal(("", 0.0, true), (ohne.Bemessend, ohne.VolumenL, ohne.KeinPuffer));
    }
}
