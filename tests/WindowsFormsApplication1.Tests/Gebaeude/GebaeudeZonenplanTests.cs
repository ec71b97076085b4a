/*
 * Checks three views derived from the zone plan data: the usage catalog built from titled and
 * untitled groups, the default group made from a bare usage list, and a zone's room count and
 * summed floor area.
 */
using EPOS.UI.Dialoge.Import;
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class GebaeudeZonenplanTests
{
    [Fact]
    public void Nutzungskatalog_huellt_Gruppen_mit_Titel_und_legt_Gruppen_ohne_Titel_flach()
    {
        var wohnen = new GebaeudeZonenregelDaten("WOHN", "Wohnen");
        var flur = new GebaeudeZonenregelDaten("FLUR", "Flur");
        var buero = new GebaeudeZonenregelDaten("BUERO", "Büro");
        var plan = new GebaeudeZonenplanDaten
        {
            Nutzungsgruppen = new[]
            {
                new GebaeudeNutzungsgruppe("Wohnbau", new[] { wohnen, flur }),
                new GebaeudeNutzungsgruppe("", new[] { buero }),
            },
        };

        // Keys carry a prefix, K: for a titled group node and N: for a usage. The untitled group's
        // usages go straight to the top level, after the titled group, and keep their profile key.
        var katalog = plan.Nutzungskatalog;

        Assert.Equal(new[] { "K:Wohnbau", "N:BUERO" }, katalog.Select(k => k.Schluessel));
        Assert.Equal(new[] { "N:WOHN", "N:FLUR" }, katalog[0].Kinder.Select(k => k.Schluessel));
        Assert.Equal("BUERO", katalog[1].Profilschluessel);
    }

    [Fact]
    public void Ohne_Gruppen_bildet_der_Plan_eine_Gruppe_ohne_Titel_und_ohne_Nutzungen_keine()
    {
        var leer = new GebaeudeZonenplanDaten();
        Assert.Empty(leer.Nutzungsgruppen);

        // An empty plan has no group at all. Setting only Nutzungen yields exactly one untitled
        // group, and the catalog lists its usages flat.
        var plan = new GebaeudeZonenplanDaten { Nutzungen = new[] { new GebaeudeZonenregelDaten("LAGER", "Lager") } };
        var gruppe = Assert.Single(plan.Nutzungsgruppen);
        Assert.Equal("", gruppe.Titel);
        Assert.Equal(new[] { "N:LAGER" }, plan.Nutzungskatalog.Select(k => k.Schluessel));
    }

    [Fact]
    public void Zone_zaehlt_ihre_Raeume_und_summiert_deren_Flaeche()
    {
        var zone = new GebaeudePlanzoneDaten("Z1", "Erdgeschoss")
        {
            Raumliste = new[]
            {
                new GebaeudePlanraumDaten("R1", "Küche") { Flaeche = 12.5 },
                new GebaeudePlanraumDaten("R2", "Bad") { Flaeche = 6 },
            },
        };

        Assert.Equal(2, zone.Raeume);
        // 12.5 + 6 = 18.5 m², compared to six decimals.
        Assert.Equal(18.5, zone.Flaeche, 6);
    }
}
