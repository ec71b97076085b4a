/*
 * Tests for BauteilDialogTexte and the azimuth check in GebaeudeZonenCtrl. They cover when a
 * component needs an azimuth, and which resource text explains the temperature factor and the sun
 * protection for each combination of enabled state, input and suggestion.
 */
using EPOS.UI.Dialoge.Bedarf;
using Xunit;
using Resource = WindowsFormsApplication1.MyResource.Resource;

namespace WindowsFormsApplication1.Tests;

public class BauteilHerleitungszeilenTests
{
    /// <summary>
    /// Builds a component with only kind, boundary condition and tilt set.
    /// </summary>
    private static BauteilModel B(string art, string? rand, double? neigung) =>
        new() { Bauteilart = art, Randbedingung = rand, Neigung = neigung };

    [Fact]
    public void Azimut_braucht_nur_ein_geneigtes_Bauteil_an_Aussenluft()
    {
        // An outer wall needs an azimuth even without boundary or tilt; a roof tilted 45° towards
        // outside air does too.
        Assert.True(GebaeudeZonenCtrl.BrauchtAzimut(B("AUSSENWAND", null, null)));
        Assert.True(GebaeudeZonenCtrl.BrauchtAzimut(B("DACH", "AUSSENLUFT", 45)));
        // flat roof (default 0°), floor slab facing down, inner wall with empty boundary, ground
        Assert.False(GebaeudeZonenCtrl.BrauchtAzimut(B("DACH", null, null)));
        // Ground slab, inner wall with an empty boundary and an earth boundary need no azimuth,
        // even with a tilt.
        Assert.False(GebaeudeZonenCtrl.BrauchtAzimut(B("BODENPLATTE", "AUSSENLUFT", null)));
        Assert.False(GebaeudeZonenCtrl.BrauchtAzimut(B("INNENWAND", "", 90)));
        Assert.False(GebaeudeZonenCtrl.BrauchtAzimut(B("AUSSENWAND", "ERDREICH", 90)));
    }

    [Fact]
    public void Temperaturfaktorzeile_nach_Randbedingung_Eingabe_und_Vorschlag()
    {
        var t = new BauteilDialogTexte();
        var vorschlag = TemperaturfaktorVorgaben.T5_Z3_UNBEHEIZT;

        // Disabled wins over everything, so it returns GESPERRT despite a value and a suggestion.
        Assert.Equal(Resource.BTDLG_TEMPERATURFAKTOR_GESPERRT, t.TemperaturfaktorHerleitung(false, 0.5, "x", vorschlag, null));
        // With neither input nor suggestion the result is LEER. A suggestion alone gives NEIGUNG,
        // or ART once a room kind is given, and an entered value gives EINGABE.
        Assert.Equal(Resource.BTDLG_TEMPERATURFAKTOR_LEER, t.TemperaturfaktorHerleitung(true, null, "", null, null));
        Assert.Equal(Resource.BTE_TF_HL_NEIGUNG, t.TemperaturfaktorHerleitung(true, null, "", vorschlag, null));
        Assert.Equal(Resource.BTE_TF_HL_ART, t.TemperaturfaktorHerleitung(true, null, "", vorschlag, "Keller"));
        Assert.Equal(Resource.BTE_TF_HL_EINGABE, t.TemperaturfaktorHerleitung(true, 0.6, "", vorschlag, null));
    }

    [Fact]
    public void Sonnenschutzzeile_und_Raumartnamen()
    {
        var t = new BauteilDialogTexte();
        var k = new SonnenschutzKontext(180, 90, null, null, null, false, true);

        // Disabled gives GESPERRT even with a value; enabled without a value gives OHNE.
        Assert.Equal(Resource.BTDLG_SONNENSCHUTZ_GESPERRT, t.SonnenschutzZeile(false, 0.3, "", "DAUERND", k));
        Assert.Equal(Resource.BTDLG_SONNENSCHUTZ_OHNE, t.SonnenschutzZeile(true, null, "", "DAUERND", k));
        // Raumart maps a known kind to its resource text, returns an unknown key unchanged and
        // maps "" to LEER.
        Assert.Equal(Resource.BTE_UBART_KELLER, BauteilDialogTexte.Raumart(TemperaturfaktorVorgaben.ART_KELLER));
        Assert.Equal("UNBEKANNT_XY", BauteilDialogTexte.Raumart("UNBEKANNT_XY"));
        Assert.Equal(Resource.BTE_UBART_LEER, BauteilDialogTexte.Raumart(""));
    }
}
