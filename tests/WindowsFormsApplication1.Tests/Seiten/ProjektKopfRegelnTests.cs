/*
 * Checks that ProjektKopfRegeln.Pruefe reports only the first rule a project header breaks, and
 * that the KI view refuses a fixed name while still passing other fields through. Kopf fills in
 * name, climate region ID (3 by default), commissioning year and whether the name may change.
 */
using EPOS.UI.Seiten.Assistent;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Die Regeln der Projektkonfiguration und der feste Name in der KI-Sicht.</summary>
public class ProjektKopfRegelnTests
{
    private static ProjektKopfDaten Kopf(string name, int region = 3, int? jahr = null, bool aenderbar = true)
        => new() { Name = name, IdKlimaregion = region, Inbetriebnahmejahr = jahr, NameAenderbar = aenderbar };

    [Fact]
    public void Der_erste_Verstoss_ist_der_Befund()
    {
        string[] vergeben = { "Schule Nord" };
        // Name, region 0 and year 1900 all break rules, but only NameLeer comes back, so the name
        // is checked before region and year.
        Assert.Equal(ProjektKopfBefund.NameLeer, ProjektKopfRegeln.Pruefe(Kopf("  ", 0, 1900), vergeben));
        // The taken-name match ignores case and surrounding blanks, and it wins over the missing
        // region.
        Assert.Equal(ProjektKopfBefund.NameVorhanden, ProjektKopfRegeln.Pruefe(Kopf(" schule nord ", 0), vergeben));
        // A fixed name is the project's own and is not checked against the taken names.
        Assert.Equal(ProjektKopfBefund.Ok, ProjektKopfRegeln.Pruefe(Kopf("Schule Nord", aenderbar: false), vergeben));
        Assert.Equal(ProjektKopfBefund.KeineKlimaregion, ProjektKopfRegeln.Pruefe(Kopf("Neu", 0), vergeben));
        // Region ID 0 is accepted when a climate name is given instead.
        Assert.Equal(ProjektKopfBefund.Ok, ProjektKopfRegeln.Pruefe(new ProjektKopfDaten { Name = "Neu", Klimaname = "Potsdam" }, vergeben));
        // 2101 lies outside the allowed year range, while 2000 (line below) lies inside.
        Assert.Equal(ProjektKopfBefund.JahrAusserhalb, ProjektKopfRegeln.Pruefe(Kopf("Neu", jahr: 2101), vergeben));
        Assert.Equal(ProjektKopfBefund.Ok, ProjektKopfRegeln.Pruefe(Kopf("Neu", jahr: 2000), vergeben));
    }

    [Fact]
    public void Fester_Name_laesst_sich_ueber_die_KI_nicht_setzen()
    {
        var daten = Kopf("Alt", aenderbar: false);
        var sicht = new ProjektKopfKiSicht { Kopf = () => daten, NameFestGrund = () => "fest" };
        // The setter throws with the text from NameFestGrund, and afterwards the name is still
        // "Alt".
        Assert.Equal("fest", Assert.Throws<InvalidOperationException>(() => sicht.Name = "Neu").Message);
        sicht.Kunde = "Stadt";
        Assert.Equal(("Alt", "Stadt"), (daten.Name, daten.Kunde));
    }
}
