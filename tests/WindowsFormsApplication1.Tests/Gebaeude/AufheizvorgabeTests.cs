/*
 * Tests the heating-up settings of buildings. The Mit… methods of Vorheizvorgabe return adjusted
 * values and throw ArgumentOutOfRangeException outside the allowed ranges, and its effective
 * fast-heating values depend on the chosen method. Aufheizvorgabe reads its type from text keys
 * and limits its surcharges. Netzverlustvorgabe trims and checks per-channel network losses.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class AufheizvorgabeTests
{
    [Fact]
    public void Vorheiz_Bauhelfer_nehmen_Werte_im_Bereich_und_lehnen_die_anderen_ab()
    {
        var v = Vorheizvorgabe.Sollwertrampe;
        // 47 passes while 0 and 48 throw; null clears a time that was set before.
        Assert.Equal(47, v.MitVorheizzeit(47).VorheizzeitH);
        Assert.Null(v.MitVorheizzeit(5).MitVorheizzeit(null).VorheizzeitH);
        // 0.1 is accepted as accuracy, while 0.05 and NaN are refused.
        Assert.Equal(0.1, v.MitGenauigkeit(0.1).GenauigkeitK);
        Assert.Equal(10, v.MitSchnellaufheizung(true, 10).UeberhoehungK);
        var t = v.MitToleranz(Vorheiztoleranzart.Kilowatt, 250);
        Assert.Equal((Vorheiztoleranzart.Kilowatt, 250.0), (t.Toleranzart, t.ToleranzWert!.Value));

        Assert.Throws<ArgumentOutOfRangeException>(() => v.MitVorheizzeit(0));
        Assert.Throws<ArgumentOutOfRangeException>(() => v.MitVorheizzeit(48));
        Assert.Throws<ArgumentOutOfRangeException>(() => v.MitGenauigkeit(0.05));
        Assert.Throws<ArgumentOutOfRangeException>(() => v.MitGenauigkeit(double.NaN));
        Assert.Throws<ArgumentOutOfRangeException>(() => v.MitSchnellaufheizung(true, 10.5));
        Assert.Throws<ArgumentOutOfRangeException>(() => v.MitToleranz(Vorheiztoleranzart.Prozent, -1));
        // Enum values outside the defined members, such as 7 and 2, are refused as well.
        Assert.Throws<ArgumentOutOfRangeException>(() => v.MitVerfahren((Aufheizverfahren)7));
        Assert.Throws<ArgumentOutOfRangeException>(() => v.MitGeltung((Vorheizgeltung)2));
    }

    [Fact]
    public void Schnellaufheizung_wirkt_nur_ausserhalb_der_Rampe_und_mit_Ueberhoehung()
    {
        var schnell = Vorheizvorgabe.Sollwertrampe.MitSchnellaufheizung(true, null);
        Assert.False(schnell.SchnellaufheizungWirksam);                       // Rampe
        var berechnet = schnell.MitVerfahren(Aufheizverfahren.Berechnet);
        Assert.True(berechnet.SchnellaufheizungWirksam);
        Assert.Equal(2, berechnet.UeberhoehungWirksamK);                       // Vorgabe 2 K
        // An explicit excess of 0 also switches fast heating off.
        Assert.False(berechnet.MitSchnellaufheizung(true, 0).SchnellaufheizungWirksam);
        var aus = berechnet.MitSchnellaufheizung(false, 4);
        Assert.False(aus.SchnellaufheizungWirksam);
        Assert.Equal(4, aus.UeberhoehungK);                                    // Wert bleibt stehen
    }

    [Fact]
    public void Aufheizvorgabe_liest_Bemessung_Art_und_begrenzt_den_Aufschlag()
    {
        // STUNDE_ABZUG sets MitAbzug and FEST sets IstFest; the effective surcharges come out as
        // 24 h and 0 %, so out-of-range values are limited.
        var v = new Aufheizvorgabe(true, "STUNDE_ABZUG", 3, 0.25, "FEST", 30, -5);
        Assert.True(v.MitAbzug);
        Assert.True(v.IstFest);
        Assert.Equal(24, v.AufschlagHWirksam);
        Assert.Equal(0, v.AufschlagProzentWirksam);
        Assert.True(v.HatAufschlag);
        // The Aus instance has no deduction, no fixed type and no surcharge.
        Assert.False(Aufheizvorgabe.Aus.MitAbzug || Aufheizvorgabe.Aus.IstFest || Aufheizvorgabe.Aus.HatAufschlag);

        // Ohne Vorheizanteil gilt die Sollwertrampe; Ein- und Ausschalten behalten alle Werte.
        var ohne = v with { Vorheizen = null! };
        Assert.Same(Vorheizvorgabe.Sollwertrampe, ohne.Vorheizen);
        var mit = v.MitVorheizen(Vorheizvorgabe.Sollwertrampe.MitVerfahren(Aufheizverfahren.Vorgabe));
        // Switching off and on again yields a value equal to mit, so no setting is lost.
        var wieder = (mit with { An = false }).Eingeschaltet();
        Assert.Equal(mit, wieder);
        Assert.NotEqual(v, mit);
    }

    [Fact]
    public void Netzverluste_je_Kanal_normalisieren_und_pruefen()
    {
        // The unit " kWh/a " is trimmed, and a unit on a channel without a value becomes null.
        var k = Netzverlustvorgabe.Leer with { HeizungWert = 5, HeizungEinheit = " kWh/a ", BrauchwasserEinheit = "%" };
        Assert.True(k.JeKanal);
        Assert.False(Netzverlustvorgabe.Leer.JeKanal);
        var n = k.Normalisiert();
        Assert.Equal("kWh/a", n.HeizungEinheit);
        Assert.Null(n.BrauchwasserEinheit);                                     // Kanal ohne Wert
        Assert.Null(n.Pruefen());

        // A negative value is reported with the process channel's label at the start of the
        // message.
        string? negativ = (n with { ProzessWert = -1 }).Pruefen();
        Assert.NotNull(negativ);
        Assert.StartsWith(MyResource.Resource.SIMKONF_LBL_NV_PROZESS ?? "", negativ);
        // The unit MWh and an infinite value are refused too.
        Assert.NotNull((n with { HeizungEinheit = "MWh" }).Pruefen());
        Assert.NotNull((n with { BrauchwasserWert = double.PositiveInfinity }).Pruefen());
    }
}
