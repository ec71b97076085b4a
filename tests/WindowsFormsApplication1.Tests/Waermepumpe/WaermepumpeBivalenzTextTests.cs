/*
 * Checks the bivalence figures of the heat-pump form. The device limits come from the refrigerant
 * entry that matches the plant, and findings are raised against its flow and return temperatures.
 */
using EPOS.UI.Dialoge.Waermepumpe;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Die Bivalenz-Kennzahlen der Wärmepumpenmaske: Gerätegrenzen aus dem Kältemittel und die Befunde.</summary>
public class WaermepumpeBivalenzTextTests
{
    /// <summary>
    /// Builds a plant with R290 at 75/72 °C and one R290 entry: maximum flow 70 °C, spreads 7/10/5
    /// K, minimum flow 40 %, and the given return limit.
    /// </summary>
    private static WaermepumpeAnlageDaten Anlage(double? ruecklaufGrenze) => new()
    {
        Kaeltemittel = "R290",
        Vorlauf = 75,
        Ruecklauf = 72,
        Kaeltemittelliste = new[]
        {
            new KaeltemittelEintrag
            {
                Code = "R290", Klasse = true, HoechstvorlaufC = 70, SpreizungAuslegungK = 7,
                SpreizungMaxK = 10, SpreizungMinK = 5, MindestvolumenstromProzent = 40, RuecklaufGrenzeC = ruecklaufGrenze
            }
        }
    };

    [Fact]
    public void Grenzen_kommen_aus_dem_Kaeltemittel_und_der_Ruecklauf_wird_sonst_abgeleitet()
    {
        var vorgabe = WaermepumpeBivalenzText.Werte(Anlage(60))!.Grenzen!;
        Assert.Equal(60, vorgabe.RuecklaufMaxC);
        Assert.Equal(GrenzwertHerkunft.Vorgabe, vorgabe.RuecklaufHerkunft);
        // The 40 % from the entry comes back as the fraction 0.4.
        Assert.Equal(0.4, vorgabe.MindestvolumenstromAnteil, 6);
        Assert.Null(vorgabe.RuecklaufGrenzeR744C);

        // Höchstvorlauf 70 °C minus kleinste Spreizung 5 K.
        var abgeleitet = WaermepumpeBivalenzText.Werte(Anlage(null))!.Grenzen!;
        Assert.Equal(65, abgeleitet.RuecklaufMaxC);
        Assert.Equal(GrenzwertHerkunft.Abgeleitet, abgeleitet.RuecklaufHerkunft);

        // Ohne passendes Kältemittel gibt es keine Grenzen.
        var ohne = Anlage(60);
        // R32 has no entry in the list.
        ohne.Kaeltemittel = "R32";
        Assert.Null(WaermepumpeBivalenzText.Werte(ohne)!.Grenzen);
    }

    [Fact]
    public void Befunde_melden_Hoechstvorlauf_Spreizung_Ruecklauf_und_Vorwaermen_ohne_Kessel()
    {
        var d = Anlage(null);
        d.Vorwaermbetrieb = true;
        var befunde = WaermepumpeBivalenzText.Werte(d)!.Befunde;
        // Four findings are expected in this order. Flow 75 °C exceeds 70 °C, and the spread 75 −
        // 72 = 3 K is under the 5 K minimum. The return of 72 °C lies above the derived 65 °C, and
        // preheating is on without a boiler.
        Assert.Equal(new[] { Bivalenzbefundart.Hoechstvorlauf, Bivalenzbefundart.Spreizung, Bivalenzbefundart.RuecklaufNie, Bivalenzbefundart.VorwaermOhneKessel },
            befunde.Select(b => b.Art).ToArray());
        // The spread finding carries the actual spread and the minimum spread.
        Assert.Equal((3d, 5d), (befunde[1].Wert1, befunde[1].Wert2));

        // Innerhalb aller Grenzen und bivalent: keine Befunde, aber der Abschaltpunkt zählt.
        d.Vorlauf = 55; d.Ruecklauf = 48; d.BivalenterBetrieb = true; d.Abschaltpunkt = -5;
        var werte = WaermepumpeBivalenzText.Werte(d)!;
        Assert.Empty(werte.Befunde);
        Assert.Equal(-5, werte.AbschaltpunktC);
    }
}
