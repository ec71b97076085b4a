/*
 * Builds a small two-storey view model and checks the lookups GebaeudeAnsichtDaten derives from
 * it: the stage per component and per triangle byte, whether a room counts as unheated, which
 * colourings can be chosen, and the storey fallback. Each test starts from a fresh Daten() and
 * builds variants with with-expressions, so no test changes another's data.
 */
using EPOS.UI.Dialoge.Bedarf;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Darstelldaten der Gebäudeansicht: Stufen je Bauteil und Dreieck, unbeheizte Räume,
/// die Sperren der Farbgebungen und das gewählte Geschoss.
/// </summary>
public class GebaeudeAnsichtDatenTests
{
    /// <summary>
    /// Room factory whose display name equals its identifier; only the zone and the heated flag
    /// vary.
    /// </summary>
    private static GebaeudeAnsichtRaum Raum(string kennung, string zone, bool beheizt = true) =>
        new(kennung, kennung, zone, beheizt, false, "", []);

    /// <summary>
    /// Zone z1 carries true and z2 false in the fourth position, and room r3 is marked unheated
    /// itself. Rooms r2 and r3 therefore cover the two ways a room becomes unheated. Only component
    /// b1 has a stage entry.
    /// </summary>
    private static GebaeudeAnsichtDaten Daten() => new()
    {
        Geschosse =
        [
            new GebaeudeAnsichtGeschoss("EG", "EG", false, 0, 0, 1, 1, [Raum("r1", "z1"), Raum("r2", "z2")]),
            new GebaeudeAnsichtGeschoss("OG", "OG", false, 0, 0, 1, 1, [Raum("r3", "z1", beheizt: false)]),
        ],
        Zonen = [new GebaeudeAnsichtZone("z1", "Z1", 0, true, false, false), new GebaeudeAnsichtZone("z2", "Z2", 1, false, false, false)],
        Bauteilstufen = new Dictionary<string, Aufbaustufe> { ["b1"] = Aufbaustufe.B },
        Dreiecksgrenze = 2,
    };

    [Fact]
    public void Stufe_ohne_Eintrag_oder_Bauteil_ist_ohne_Bauteil_und_Dreieck_ohne_Randgruppe_bleibt_ungefaerbt()
    {
        var d = Daten();
        Assert.Equal(Aufbaustufe.B, d.StufeVon("b1"));
        // An unknown component and a null component both map to OhneBauteil.
        Assert.Equal(Aufbaustufe.OhneBauteil, d.StufeVon("b9"));
        Assert.Equal(Aufbaustufe.OhneBauteil, d.StufeVon(null));

        // With a group byte of 2, a known component yields its stage. KEINE_GRUPPE passes through
        // only when there is no component; a known component still yields its stage.
        Assert.Equal((byte)Aufbaustufe.B, d.Stufenbyte(2, "b1"));
        Assert.Equal((byte)Aufbaustufe.OhneBauteil, d.Stufenbyte(2, null));
        Assert.Equal(GebaeudeAnsichtDaten.KEINE_GRUPPE, d.Stufenbyte(GebaeudeAnsichtDaten.KEINE_GRUPPE, null));
        Assert.Equal((byte)Aufbaustufe.B, d.Stufenbyte(GebaeudeAnsichtDaten.KEINE_GRUPPE, "b1"));
    }

    [Fact]
    public void Raum_ist_unbeheizt_nach_eigenem_Merkmal_oder_seiner_Zone()
    {
        var d = Daten();
        Assert.False(d.RaumUnbeheizt("r1"));
        Assert.True(d.RaumUnbeheizt("r2"));
        Assert.True(d.RaumUnbeheizt("r3"));
        // An unknown room identifier reads as heated, not as an error.
        Assert.False(d.RaumUnbeheizt("unbekannt"));
    }

    [Fact]
    public void Farbgebungen_sind_im_Altbestand_und_bei_zu_grossen_Koerpern_gesperrt()
    {
        var d = Daten();
        // With the default data only the build-up colouring can be chosen. Marking the data as
        // existing stock locks build-up as well.
        Assert.True(d.AufbauWaehlbar);
        Assert.False(d.BefundWaehlbar);
        Assert.False(d.RandbedingungWaehlbar);
        Assert.False((d with { Altbestand = true }).AufbauWaehlbar);

        // A file body with three group entries against a triangle limit of 2 counts as too large
        // and locks build-up colouring. Raising the limit to 3 unlocks the boundary colouring.
        var koerper = new GebaeudeAnsichtKoerperraum("r1") { Dateikoerper = new GebaeudeAnsichtDateikoerper { Gruppen = [1, 1, 2] } };
        var gross = d with { Koerperraeume = [koerper], HatRandgruppen = true };
        Assert.True(gross.HatDateikoerper);
        Assert.True(gross.DateikoerperZuGross);
        Assert.False(gross.AufbauWaehlbar);
        Assert.True((gross with { Dreiecksgrenze = 3 }).RandbedingungWaehlbar);
    }

    [Fact]
    public void Geschoss_faellt_auf_das_erste_zurueck()
    {
        var d = Daten();
        Assert.Equal("OG", d.GeschossOderVorgabe("OG")!.Kennung);
        // An unknown storey falls back to the first one, and data without storeys yields null.
        Assert.Equal("EG", d.GeschossOderVorgabe("DG")!.Kennung);
        Assert.Null(new GebaeudeAnsichtDaten().GeschossOderVorgabe(null));
    }
}
