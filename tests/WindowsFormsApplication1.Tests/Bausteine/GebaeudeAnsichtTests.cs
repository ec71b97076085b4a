/*
 * Tests the building view in two ways. Pure functions of GebaeudeAnsichtZeichnung,
 * GebaeudeAnsichtDaten and Ableiten run against the fixture from Daten(). Two cases render the
 * GebaeudeAnsicht component with bUnit and check its markup, its callback and WeitereGeltungen.
 * Daten() builds new objects on each call, so a change made with 'with' stays inside its own test.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Bedarf;
using Bunit;
using Microsoft.AspNetCore.Components;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Gebäudeansicht: Zeichenmittel des Grundrisses, die abgeleiteten Ansichtsdaten (Nutzung,
/// Körper, Dateiansicht, Bauteillage), die Schlüsselfamilie und die Moduswahl des Bausteins.
/// </summary>
public class GebaeudeAnsichtTests
{
    private static GebaeudeAnsichtPunkt P(double x, double y) => new(x, y);

    /// <summary>
    /// Builds a room whose name equals its key, with an optional height and any number of outlines.
    /// </summary>
    private static GebaeudeAnsichtRaum Raum(string kennung, string zone, double? hoehe = null, params GebaeudeAnsichtPunkt[][] polygone) =>
        new(kennung, kennung, zone, true, false, "", polygone) { HoeheM = hoehe };

    /// <summary>
    /// A 10 by 4 outline, counter-clockwise from the origin.
    /// </summary>
    private static readonly GebaeudeAnsichtPunkt[] RECHTECK = [P(0, 0), P(10, 0), P(10, 4), P(0, 4)];

    [Fact]
    public void Zeichnung_spiegelt_Y_schneidet_Kantenabschnitte_und_beschriftet_nur_grosse_Raeume()
    {
        var g = new GebaeudeAnsichtGeschoss("EG", "EG", false, 0, 0, 0, 0, [Raum("r1", "z1", null, RECHTECK)]);
        var a = GebaeudeAnsichtZeichnung.AusschnittVon(g);
        // 10 x 4 with a margin of 5 % of 10 on every side; y is mirrored.
        Assert.Equal("-0.5 -4.5 11 5", a.ViewBox);
        Assert.Equal(0.25, a.Schrift, 6);
        // Every y is negated; points are written x,y and separated by spaces.
        Assert.Equal("0,0 10,0 10,-4 0,-4", GebaeudeAnsichtZeichnung.Punkte(RECHTECK));

        // The last edge runs back to the first point.
        var s = GebaeudeAnsichtZeichnung.StreckeVon(RECHTECK, 3, 0.25, 0.5);
        // Edge 3 runs from (0,4) to (0,0); a quarter of the way y is 3 and halfway it is 2,
        // mirrored to -3 and -2.
        Assert.Equal(("0", "-3", "0", "-2"), (s.X1, s.Y1, s.X2, s.Y2));

        var m = GebaeudeAnsichtZeichnung.Mitte(g.Raeume[0]);
        // The middle of the 10 by 4 outline is (5,2), mirrored to (5,-2).
        Assert.Equal((5d, -2d), m);
        Assert.NotNull(GebaeudeAnsichtZeichnung.Beschriftung(g.Raeume[0], 0.5));
        // 10 m wide is less than six font heights of 2.
        Assert.Null(GebaeudeAnsichtZeichnung.Beschriftung(g.Raeume[0], 2));
        // Two points enclose no area, so there is no middle.
        Assert.Null(GebaeudeAnsichtZeichnung.Mitte(Raum("leer", "z1", null, [P(0, 0), P(1, 1)])));
    }

    /// <summary>
    /// Ground storey: r1 with height 3, r2 with no height, r0 with no outline. Upper storey: r3
    /// with height 2. Zone z3 has no profile.
    /// </summary>
    private static GebaeudeAnsichtDaten Daten() => new()
    {
        Geschosse =
        [
            new GebaeudeAnsichtGeschoss("EG", "Erdgeschoss", false, 0, 0, 10, 4,
                [Raum("r1", "z1", 3, RECHTECK), Raum("r2", "z2", null, RECHTECK), Raum("r0", "z1")]),
            new GebaeudeAnsichtGeschoss("OG", "", false, 0, 0, 10, 4, [Raum("r3", "z3", 2, RECHTECK)]),
        ],
        Zonen =
        [
            new GebaeudeAnsichtZone("z1", "Wohnen", 2, true, false, false),
            new GebaeudeAnsichtZone("z2", "Büro", 0, true, false, false),
            new GebaeudeAnsichtZone("z3", "Keller", 1, false, false, false),
        ],
        Zonenprofile = new Dictionary<string, string> { ["z1"] = "Wohnen", ["z2"] = "Büro" },
        Profilkategorien = new Dictionary<string, string> { ["Büro"] = "III" },
        Koerperraeume =
        [
            new GebaeudeAnsichtKoerperraum("r1")
            {
                // Four triangles in two groups; only two of the three entries in Dreiecksbauteile
                // name a component.
                Dateikoerper = new GebaeudeAnsichtDateikoerper { Gruppen = [1, 1, 2, 2] },
                Dreiecksbauteile = ["w1", "w1", null],
            },
            new GebaeudeAnsichtKoerperraum("r3")
            {
                Dateikoerper = new GebaeudeAnsichtDateikoerper { Gruppen = [1] },
                Dreiecksbauteile = ["w2"],
                Kantenbauteile = [["w1", null]],
            },
        ],
        Koerperwege = new Dictionary<string, GebaeudeAnsichtKoerperweg> { ["w2"] = new(true), ["w1"] = new(false) },
        Steckbriefe = new Dictionary<string, BauteilsteckbriefDaten>
        {
            ["w1"] = new() { Kennung = "w1", ArtSchluessel = "Aussenwand" },
            ["w2"] = new() { Kennung = "w2", ArtSchluessel = "Aussenwand" },
            ["d1"] = new() { Kennung = "d1", ArtSchluessel = "Dach" },
            ["x"] = new() { Kennung = "x" },
        },
    };

    [Fact]
    public void Nutzungsstellen_folgen_dem_ersten_Vorkommen_nach_Zonenstelle()
    {
        var d = Daten();
        // z2 (Stelle 0) brings "Büro" first, z1 (Stelle 2) "Wohnen" second; z3 has no profile.
        Assert.Equal(0, d.Nutzungsstelle("z2"));
        Assert.Equal(1, d.Nutzungsstelle("z1"));
        // A zone without a profile, or no zone at all, has no place.
        Assert.Equal(-1, d.Nutzungsstelle("z3"));
        Assert.Equal(-1, d.Nutzungsstelle(null));
        Assert.Equal(
            [new GebaeudeAnsichtNutzungssumme("Büro", "III", 0, 1), new GebaeudeAnsichtNutzungssumme("Wohnen", "", 1, 1)],
            d.Nutzungssummen());
        Assert.Equal(1, d.ZonenOhneProfil);
        Assert.True(d.NutzungWaehlbar);
        // With no profiles at all nothing can be chosen by use.
        Assert.False((d with { Zonenprofile = new Dictionary<string, string>() }).NutzungWaehlbar);
    }

    [Fact]
    public void Koerper_stapeln_die_Geschosse_und_Dateiansicht_unterscheidet_Datei_Abgeleitet_und_Prisma()
    {
        var d = Daten();
        var koerper = d.Koerper();
        // r0 has no outline and gets no body; r2 has no height and takes the default one.
        Assert.Equal(["r1", "r2", "r3"], koerper.Select(k => k.Raum.Kennung));
        // r1 starts at floor level with its own height 3, so it is not the default height.
        Assert.Equal((0d, 3d, false), (koerper[0].UnterkanteM, koerper[0].HoeheM, koerper[0].HoeheVorgabe));
        Assert.Equal((0d, GebaeudeAnsichtDaten.VORGABEHOEHE_M, true), (koerper[1].UnterkanteM, koerper[1].HoeheM, koerper[1].HoeheVorgabe));
        // r3 on the upper storey is stacked on top of the ground storey, at 3.
        Assert.Equal(3d, koerper[2].UnterkanteM);

        var ansicht = d.Dateiansicht();
        // r2 stands with the default height and is therefore schematic.
        Assert.Equal([Koerperherkunft.Datei, Koerperherkunft.Schematisch, Koerperherkunft.Abgeleitet], ansicht.Select(r => r.Herkunft));
        Assert.Null(ansicht[0].Prisma);
        // Only the schematic r2 gets a prism; the body of r1 comes from the file.
        Assert.NotNull(ansicht[1].Prisma);
        // The colour is the place of the room's zone: 2 for z1, 0 for z2, 1 for z3.
        Assert.Equal([2, 0, 1], ansicht.Select(r => r.Farbe));
        // r1 has four triangles of which only two name a component.
        Assert.Equal(2, d.DreieckeOhneBauteilbezug());
    }

    [Fact]
    public void Bauteillage_nimmt_den_ersten_Raum_und_Gruppen_zaehlen_nach_Art()
    {
        var d = Daten();
        var lage = d.Bauteillage();
        // w1 lies in r1 and on an edge of r3; the first room gives ground storey and Wohnen.
        Assert.Equal(("Erdgeschoss", "Wohnen"), lage["w1"]);
        // A storey without a name is named by its key.
        Assert.Equal(("OG", "Keller"), lage["w2"]);
        // Two outer walls (w1, w2) and one roof (d1); x has no kind and is not counted.
        Assert.Equal([(Bauteilartgruppe.Aussenwand, 2), (Bauteilartgruppe.Dach, 1)], d.Bauteilgruppenzahlen());
        // An entry without a kind key has no group.
        Assert.Null(d.BauteilartgruppeVon("x"));

        // The id text 17 is mapped back to its zone key through ZonenIds; an unknown id gives an
        // empty key.
        Assert.Equal("z2", GebaeudeAnsicht.Zonenschluessel(d with { ZonenIds = new Dictionary<string, int> { ["z2"] = 17 } }, "17"));
        Assert.Equal("", GebaeudeAnsicht.Zonenschluessel(d, "unbekannt"));
    }

    [Fact]
    public void Schluesselfamilie_ist_der_Name_ohne_angehaengte_Nummer()
    {
        // The name of the entry wins over the key, and its trailing number is removed.
        Assert.Equal("Außenwand", Ableiten.Schluesselfamilie("aw-1", new BauteilsteckbriefDaten { Name = "Außenwand 3" }));
        // Without a name the key loses its suffix -12.
        Assert.Equal("AW", Ableiten.Schluesselfamilie("AW-12", new BauteilsteckbriefDaten()));
        // A key made only of digits leaves nothing.
        Assert.Equal("", Ableiten.Schluesselfamilie("17", new BauteilsteckbriefDaten()));
    }

    [Fact]
    public void Gesperrter_Farbmodus_faellt_auf_Zonen_zurueck_und_Klick_haengt_nur_mit_Ziel_um()
    {
        using var ctx = new BunitContext();
        // Loose mode answers JS calls from the component instead of failing the render.
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        // Umhaengbar allows rooms to be moved to another zone.
        var d = Daten() with { Umhaengbar = true };
        var umgehaengt = new List<GebaeudeRaumumhaengung>();
        var ansicht = ctx.Render<GebaeudeAnsicht>(p => p
            .Add(x => x.Daten, d)
            .Add(x => x.FarbmodusVorgabe, "rand")
            .Add(x => x.GewaehlteZone, "z2")
            .Add(x => x.Zuordnungsziele, [new GebaeudeAnsichtZiel("ziel", "Büro", "z2")])
            .Add(x => x.ZielChanged, EventCallback.Factory.Create<string?>(this, _ => { }))
            .Add(x => x.RaumUmgehaengt, EventCallback.Factory.Create<GebaeudeRaumumhaengung>(this, umgehaengt.Add)));
        // The data carry no boundary groups, so the preset "rand" shows as zones.
        Assert.Equal("zonen", ansicht.Find("section.epos-gebansicht").GetAttribute("data-farbmodus"));

        // Under target operation a click without a chosen target assigns nothing.
        ansicht.Find("g[data-raum='r1']").Click();
        Assert.Empty(umgehaengt);

        // With a target chosen, the same click moves r1 to the zone of that target, z2.
        ansicht.Render(p => p.Add(x => x.GewaehltesZiel, "ziel"));
        ansicht.Find("g[data-raum='r1']").Click();
        Assert.Equal([new GebaeudeRaumumhaengung("r1", "z2")], umgehaengt);
    }

    [Fact]
    public void Weitere_Geltungen_lassen_Geschoss_und_Zone_fuer_ein_Bauteil_ohne_Lage_weg()
    {
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        // w3 ist eine Außenwand wie w1 und w2, liegt aber in keinem Raum.
        var w3 = new BauteilsteckbriefDaten { Kennung = "w3", Name = "Außenwand 3", ArtSchluessel = "Aussenwand" };
        var d = Daten();
        // The copied dictionary adds w3 without touching the one in the fixture.
        d = d with { Steckbriefe = new Dictionary<string, BauteilsteckbriefDaten>(d.Steckbriefe) { ["w3"] = w3 } };
        var ansicht = ctx.Render<GebaeudeAnsicht>(p => p.Add(x => x.Daten, d));

        var angebote = ansicht.Instance.WeitereGeltungen(w3);
        Assert.Contains(angebote, a => a.Geltung == Aufbaugeltung.Typgruppe);
        // The type group is offered, but storey and zone are not, since w3 has no position.
        Assert.DoesNotContain(angebote, a => a.Geltung is Aufbaugeltung.Geschoss or Aufbaugeltung.Zone);
    }
}
