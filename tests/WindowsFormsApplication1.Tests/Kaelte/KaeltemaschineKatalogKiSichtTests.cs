/*
 * Drives the catalogue view only through its delegates. ArbeitLesen supplies the record that every
 * setter writes into, TeillastWege and Kaeltemittelliste supply the choice lists, and Geaendert
 * counts notifications. The tests pin how text entered in a choice field is resolved, that setters
 * do nothing without a record or sorption block, and how a refrigerant name becomes its short
 * code.
 */
using EPOS.UI.Dialoge.Erzeuger;
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class KaeltemaschineKatalogKiSichtTests
{
    /// <summary>
    /// Keys are the positions as text, so "linear" is key "0" and "Kurve" is key "1".
    /// </summary>
    private static readonly string[] Wege = ["linear", "Kurve"];

    [Fact]
    public void Auswahlfeld_setzt_ueber_Schluessel_oder_Text_leer_loescht_Unbekanntes_bleibt()
    {
        var d = new KaeltemaschineDaten();
        int meldungen = 0;
        var sicht = new KaeltemaschineKatalogKiSicht
        {
            ArbeitLesen = () => d,
            TeillastWege = () => Wege,
            Geaendert = () => meldungen++,
        };

        sicht.TeillastWeg = "1";
        Assert.Equal(1, d.TeillastWegIndex);
        // This is matched against the list text ignoring case and outer spaces, and the getter
        // then returns the key, not the text.
        sicht.TeillastWeg = " LINEAR ";
        Assert.Equal(0, d.TeillastWegIndex);
        Assert.Equal("0", sicht.TeillastWeg);
        sicht.TeillastWeg = "7";
        Assert.Equal(0, d.TeillastWegIndex);
        sicht.TeillastWeg = "";
        Assert.Null(d.TeillastWegIndex);
        Assert.Equal("", sicht.TeillastWeg);
        Assert.Equal(4, meldungen);
        Assert.Equal(new[] { "0", "1" }, sicht.TeillastWegWahl.Select(e => e.Schluessel));
    }

    [Fact]
    public void Ohne_Arbeitssatz_oder_Sorptionswerte_bleibt_Setzen_ohne_Wirkung()
    {
        int meldungen = 0;
        // Without a record the value is dropped, no notification is raised and the getter gives an
        // empty string.
        var ohne = new KaeltemaschineKatalogKiSicht { ArbeitLesen = () => null, Geaendert = () => meldungen++ };
        ohne.Bezeichner = "KM 1";
        Assert.Equal("", ohne.Bezeichner);
        Assert.Equal(0, meldungen);

        var d = new KaeltemaschineDaten();
        var sicht = new KaeltemaschineKatalogKiSicht { ArbeitLesen = () => d };
        sicht.SorptionNennZeta = 0.7;
        Assert.Null(sicht.SorptionNennZeta);
        d.Sorption = new KaeltemaschineSorptionDaten();
        sicht.SorptionNennZeta = 0.7;
        Assert.Equal(0.7, d.Sorption.NennZeta);
    }

    [Fact]
    public void Kaeltemittel_Klartext_wird_auf_Kuerzel_gebracht_freier_Text_bleibt()
    {
        var d = new KaeltemaschineDaten();
        var sicht = new KaeltemaschineKatalogKiSicht
        {
            ArbeitLesen = () => d,
            Kaeltemittelliste = () => [new KaeltemittelListeneintrag(1, "R32", "Difluormethan", 675, "")],
        };
        // The plain name matches the list entry regardless of case and is stored as its short
        // code; text that matches no entry is only trimmed.
        sicht.Kaeltemittel = "difluormethan";
        Assert.Equal("R32", d.Kaeltemittel);
        sicht.Kaeltemittel = " R1234ze ";
        Assert.Equal("R1234ze", d.Kaeltemittel);
    }
}
