/*
 * Checks how energy-standard labels are normalised for display, and how the single-zone preview
 * sets the master record's current values against a preset. The preset appears only once the
 * record holds data. The preview then gives one entry per field, with the old value, the new value
 * and a change flag.
 */
using EPOS.UI.Dialoge.Bedarf;
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class EinzonenvorschauTests
{
    [Fact]
    public void Energiestandard_liest_GEG_und_EnEV_und_laesst_Fremdes_stehen()
    {
        Assert.Equal("EnEV 2014", Energiestandard.Text("ENEV2014"));
        Assert.Equal("GEG 2020", Energiestandard.Text(" geg-2020 "));
        Assert.Equal("GEG", Energiestandard.Text("GEG"));
        Assert.Equal("KfW 55", Energiestandard.Text(" KfW 55"));
        // A null label yields an empty string rather than null.
        Assert.Equal("", Energiestandard.Text(null));
    }

    [Fact]
    public void Vorschau_stellt_die_Werte_des_Stammsatzes_der_Vorgabe_gegenueber()
    {
        var arbeit = new GebaeudeArbeitsstand();
        Assert.Null(arbeit.Einzonenvorgabe);
        // A fresh work state has no preset, and its preview is an empty sequence rather than null.
        Assert.Empty(arbeit.Einzonenvorschau());

        arbeit.Stand.Baualtersklasse = 0;
        arbeit.Stand.Energiestandard = "GEG";
        arbeit.Stand.UWertAussenwand = 0.5;
        arbeit.Stand.UWertFenster = 1.3;
        arbeit.Stand.Bauart = 2;

        Assert.True(arbeit.Einzonenvorgabe!.AusStandard);
        var posten = arbeit.Einzonenvorschau().ToDictionary(p => p.Feld);
        // The reference building carries no thermal-bridge values, so those fields are not listed.
        Assert.False(posten.ContainsKey(Einzonenfeld.PsiFensterWand));
        Assert.Equal(0.5, posten[Einzonenfeld.UAussenwand].Alt);
        Assert.Equal(0.28, posten[Einzonenfeld.UAussenwand].Neu);
        Assert.True(posten[Einzonenfeld.UAussenwand].Aendert);
        // The entered 1.3 equals the preset, so Aendert is false; a field the record leaves empty
        // shows Alt as null.
        Assert.False(posten[Einzonenfeld.UFenster].Aendert);
        Assert.Equal(2, posten[Einzonenfeld.Bauart].Alt);
        Assert.Null(posten[Einzonenfeld.UDach].Alt);
    }
}
