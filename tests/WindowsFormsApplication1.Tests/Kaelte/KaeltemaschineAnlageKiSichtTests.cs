/*
 * Tests the text view of a chiller plant's data. Each setter parses text into the object returned
 * by ArbeitLesen, drops what it cannot resolve, and the getter gives back a normalized text.
 * Lookup lists come from delegates, so names or ids can be resolved. The last test covers the
 * refrigerant warning texts for codes, unknown values and null.
 */
using EPOS.UI.Dialoge.Erzeuger;
using WindowsFormsApplication1.MyResource;
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class KaeltemaschineAnlageKiSichtTests
{
    [Fact]
    public void Sperrfenster_liest_von_bis_und_verwirft_Unlesbares()
    {
        var d = new KaeltemaschineAnlageDaten();
        var sicht = new KaeltemaschineAnlageKiSicht { ArbeitLesen = () => d };

        // "18,5" is read with a decimal comma. Only the first two windows survive; "x-3", "14-13"
        // and "22-25" are dropped.
        sicht.Sperrfenster = "8-12; 18,5 - 20; x-3; 14-13; 22-25";
        Assert.Equal(2, d.Sperrfenster!.Count);
        Assert.Equal(18.5, d.Sperrfenster[1].VonH);
        // Duration 20 − 18.5 = 1.5 h.
        Assert.Equal(1.5, d.Sperrfenster[1].DauerH);
        // Read back with a decimal point, as from-to pairs joined by "; ".
        Assert.Equal("8-12; 18.5-20", sicht.Sperrfenster);
        sicht.Sperrfenster = "";
        Assert.Empty(d.Sperrfenster);
    }

    [Fact]
    public void Wertelisten_setzen_ueber_Id_oder_Namen_Aufzaehlung_ohne_Unbekanntes_und_Doppeltes()
    {
        var d = new KaeltemaschineAnlageDaten();
        var sicht = new KaeltemaschineAnlageKiSicht
        {
            ArbeitLesen = () => d,
            Stromtraeger = () => [(3, "Netzstrom"), (7, "PV-Strom")],
            SorptionGaben = () => new SorptionAnlageGaben([], [new SorptionQuellwahl(11, "BHKW 1", false), new SorptionQuellwahl(12, "Kessel", true)]),
        };

        // The name matches case-insensitively, which gives id 7.
        sicht.Kuehltraeger = "pv-strom";
        Assert.Equal(7, d.KuehlCarrierId);
        // An unknown id leaves the previous value 7 in place.
        sicht.Kuehltraeger = "99";
        Assert.Equal(7, d.KuehlCarrierId);
        sicht.Kuehltraeger = "3";
        Assert.Equal("3", sicht.Kuehltraeger);

        // Names and ids can be mixed, separated by ";" or ","; "unbekannt" is dropped, and 12
        // (Kessel) is kept only once, in first-seen order.
        sicht.SorptionQuellen = "Kessel; 11, unbekannt; 12";
        Assert.Equal(new[] { 12, 11 }, d.SorptionQuellen);
        // The getter shows names, not ids.
        Assert.Equal("Kessel; BHKW 1", sicht.SorptionQuellen);

        sicht.KopplungWaermeziel = KopplungszielWahl.PROZESSWAERME.ToString();
        // The enum value is stored under its name text.
        Assert.Equal("Prozesswaerme", d.KopplungWaermeziel);
    }

    [Fact]
    public void Kaeltemittelkriterium_und_fehlende_Groesse_als_Text()
    {
        // Codes are trimmed and matched case-insensitively to a resource text; an unknown code
        // comes back as given, and null gives "".
        Assert.Equal(Resource.SIMWARN_KAELTEMITTEL_KRIT_FGAS, Warnkriterien.KaeltemittelKriteriumText(" fgas ", null));
        Assert.Equal("XYZ", Warnkriterien.KaeltemittelKriteriumText("XYZ", 150));
        Assert.Equal("", Warnkriterien.KaeltemittelKriteriumText(null, null));
        Assert.Equal(Resource.SIMWARN_KAELTEMITTEL_FEHLT_LEISTUNG, Warnkriterien.KaeltemittelFehltText("leistung"));
        Assert.Equal("ANDERES", Warnkriterien.KaeltemittelFehltText(" ANDERES "));
    }
}
