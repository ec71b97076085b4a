/*
 * Tests how building parts and zones are mapped. Bauteilzuordnung ranks a part into levels by its
 * type, construction id and U-value, and lists gaps in layer data. IFC helpers normalise GUID text
 * and compute azimuths, and SqprojSchleife gives a loop's area. GebaeudeZonenabbildung maps row
 * text to part types and boundaries. Zonenkopplungsregeln and GebaeudeZonenCtrl.Pruefen check air
 * flows and zones and balance envelope areas between stacked zones, and GebaeudeBauteilvorschlag
 * hands out free negative construction ids.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class BauteilzuordnungTests
{
    [Fact]
    public void Stufe_folgt_Art_Aufbau_und_U_Wert()
    {
        // Construction 1 has one layer and construction 2 none, which leads to different levels.
        var aufbauten = new Dictionary<int, BauteilaufbauModel>
        {
            [1] = new BauteilaufbauModel { ID = 1, Schichten = { new BauteilschichtModel() } },
            [2] = new BauteilaufbauModel { ID = 2 },
        };
        BauteilModel B(string art, int? aufbau = null, double? u = null)
            => new() { Bauteilart = art, ID_Aufbau = aufbau, U_Wert = u, Flaeche = 10 };

        // The surrounding spaces are ignored, so " FENSTER " counts as transparent.
        Assert.Equal(Bauteilzuordnungsstufe.Transparent, Bauteilzuordnung.Stufe(B(" FENSTER "), aufbauten));
        // An outer wall with neither construction nor U-value gets InnereK; a U-value alone lifts
        // it to C.
        Assert.Equal(Bauteilzuordnungsstufe.InnereK, Bauteilzuordnung.Stufe(B("AUSSENWAND"), aufbauten));
        Assert.Equal(Bauteilzuordnungsstufe.C, Bauteilzuordnung.Stufe(B("AUSSENWAND", u: 0.3), aufbauten));
        // An id missing from the dictionary gives InnereE, but with no dictionary at all the part
        // gets B.
        Assert.Equal(Bauteilzuordnungsstufe.InnereE, Bauteilzuordnung.Stufe(B("DACH", aufbau: 7), aufbauten));
        Assert.Equal(Bauteilzuordnungsstufe.B, Bauteilzuordnung.Stufe(B("DACH", aufbau: 7), null));
        // A known construction with layers gives A, one without layers B.
        Assert.Equal(Bauteilzuordnungsstufe.A, Bauteilzuordnung.Stufe(B("DACH", aufbau: 1), aufbauten));
        Assert.Equal(Bauteilzuordnungsstufe.B, Bauteilzuordnung.Stufe(B("DACH", aufbau: 2), aufbauten));
    }

    [Fact]
    public void GuidNormalform_nimmt_jede_Schreibung_und_lehnt_Text_ab()
    {
        // Braces, spaces, upper case and the 32-digit form without hyphens all give the lowercase
        // hyphenated form.
        Assert.Equal("0f8fad5b-d9cb-469f-a165-70867728950e", IfcAbbildBauer.GuidNormalform(" {0F8FAD5B-D9CB-469F-A165-70867728950E} "));
        Assert.Equal("0f8fad5b-d9cb-469f-a165-70867728950e", IfcAbbildBauer.GuidNormalform("0f8fad5bd9cb469fa16570867728950e"));
        // Text that is not a GUID, and null, give null.
        Assert.Null(IfcAbbildBauer.GuidNormalform("Wand 1"));
        Assert.Null(IfcAbbildBauer.GuidNormalform(null));
    }

    [Fact]
    public void Schleifenflaeche_ist_die_halbe_Newell_Normale()
    {
        // A 2 m × 3 m rectangle in the x-z plane: the Newell normal has length 12, and half of it
        // is 6 m².
        var s = new SqprojSchleife { PunkteM = new[] { new[] { 0d, 0, 0 }, new[] { 2d, 0, 0 }, new[] { 2d, 0, 3 }, new[] { 0d, 0, 3 } } };
        Assert.Equal(6d, s.FlaecheM2, 9);
        // A loop without points has area 0.
        Assert.Equal(0d, new SqprojSchleife().FlaecheM2);
    }

    [Fact]
    public void Zeilenwerte_werden_zu_Art_und_Rand_oder_null()
    {
        // Type text is trimmed and matched regardless of case; an unknown type such as GAUBE gives
        // null.
        Assert.Equal(Bauteilart.Vorhangfassade, GebaeudeZonenabbildung.ArtAusZeile(" vorhangfassade"));
        Assert.Null(GebaeudeZonenabbildung.ArtAusZeile("GAUBE"));
        // An empty boundary on DECKE means another zone, a null one on DACH outside air, and an
        // unknown boundary gives null.
        Assert.Equal(Bauteilrand.Zone, GebaeudeZonenabbildung.RandAusZeile("DECKE", ""));
        Assert.Equal(Bauteilrand.Aussenluft, GebaeudeZonenabbildung.RandAusZeile("DACH", null));
        Assert.Equal(Bauteilrand.Unbeheizt, GebaeudeZonenabbildung.RandAusZeile("INNENWAND", "UNBEHEIZT_KELLER"));
        Assert.Equal(Bauteilrand.Erdreich, GebaeudeZonenabbildung.RandAusZeile("BODENPLATTE", "erdreich"));
        Assert.Null(GebaeudeZonenabbildung.RandAusZeile("AUSSENWAND", "NACHBAR"));
        // The default tilts are 180° for a floor slab, 0° for a ceiling and 90° for a door.
        Assert.Equal(180.0, BauteilEingang.VorgabeNeigung(Bauteilart.Bodenplatte));
        Assert.Equal(0.0, BauteilEingang.VorgabeNeigung(Bauteilart.Decke));
        Assert.Equal(90.0, BauteilEingang.VorgabeNeigung(Bauteilart.Tuer));
    }

    [Fact]
    public void Azimut_zaehlt_von_Nord_im_Uhrzeigersinn_und_dreht_um_den_Nordwinkel()
    {
        // The arguments are x, y and the north angle: (0,1) gives 0°, (1,0) 90° and (−1,0) 270°;
        // (0,−1) is 180°, plus 30 gives 210°, and (0,1) with −10 wraps to 350°.
        Assert.Equal(0d, IfcPlatzierung.Azimut(0, 1, 0), 9);
        Assert.Equal(90d, IfcPlatzierung.Azimut(1, 0, 0), 9);
        Assert.Equal(270d, IfcPlatzierung.Azimut(-1, 0, 0), 9);
        Assert.Equal(210d, IfcPlatzierung.Azimut(0, -1, 30), 9);
        Assert.Equal(350d, IfcPlatzierung.Azimut(0, 1, -10), 9);
    }

    [Fact]
    public void Luftstroeme_brauchen_zwei_bekannte_Zonen_und_einen_Wert_ueber_null()
    {
        var zonen = new List<(int Id, string Bezeichner)> { (1, "EG"), (2, "OG") };
        Zonenkopplungsregeln.Luftstromangabe L(int a, int b, double v) => new(a, b, v);
        string Zone(int n) => string.Format(System.Globalization.CultureInfo.CurrentCulture, MyResource.Resource.SIMENG_G6_LUFTSTROM_ZONE, n);

        // Flows in both directions between two known zones pass.
        Assert.Null(Zonenkopplungsregeln.LuftstroemePruefen(zonen, new[] { L(1, 2, 50), L(2, 1, 20) }));
        // A flow from zone 2 to itself and a flow to unknown zone 3 are both refused with the zone
        // message.
        Assert.Equal(Zone(2), Zonenkopplungsregeln.LuftstroemePruefen(zonen, new[] { L(1, 2, 50), L(2, 2, 20) }));
        Assert.Equal(Zone(1), Zonenkopplungsregeln.LuftstroemePruefen(zonen, new[] { L(1, 3, 50) }));
        // A volume flow of 0 is refused; the message names flow 1 and the value 0.
        Assert.Equal(string.Format(System.Globalization.CultureInfo.CurrentCulture, MyResource.Resource.SIMENG_G6_LUFTSTROM_WERT, 1, 0d),
            Zonenkopplungsregeln.LuftstroemePruefen(zonen, new[] { L(1, 2, 0) }));
    }

    [Fact]
    public void Mehrzonenpruefung_nennt_den_ersten_Einwand()
    {
        string M(string text, params object[] w) => string.Format(System.Globalization.CultureInfo.CurrentCulture, text, w);
        ZoneModel Z(int id, bool beheizt = true, double? flaeche = 100, params BauteilModel[] teile)
            => new() { ID = id, Bezeichner = "Z" + id, IstBeheizt = beheizt, Nutzflaeche = flaeche, Bauteile = teile.ToList() };
        var luft = new List<ZonenluftstromModel>();

        // A heated zone with an inner wall plus an unheated zone without area pass, so an unheated
        // zone needs no usable area.
        Assert.Null(GebaeudeZonenCtrl.Pruefen(new[] { Z(1, teile: new BauteilModel { Bezeichner = "IW", Bauteilart = "INNENWAND" }),
            Z(2, beheizt: false, flaeche: null) }, luft, 20));
        // With null as the last argument even a heated zone yields the no-heated-zone message.
        Assert.Equal(MyResource.Resource.SIMENG_G6_KEINE_BEHEIZTE_ZONE, GebaeudeZonenCtrl.Pruefen(new[] { Z(1) }, luft, null));
        // Duplicate ids, zero area, a ZONE boundary without neighbour and a neighbour not in the
        // list are each reported with zone and part names.
        Assert.Equal(M(MyResource.Resource.SIMENG_G6_ZONE_DOPPELT, "Z1"), GebaeudeZonenCtrl.Pruefen(new[] { Z(1), Z(1) }, luft, 20));
        Assert.Equal(M(MyResource.Resource.SIMENG_G6_ZONE_OHNE_NUTZFLAECHE, "Z1"), GebaeudeZonenCtrl.Pruefen(new[] { Z(1, flaeche: 0) }, luft, 20));
        Assert.Equal(M(MyResource.Resource.SIMENG_G6_NACHBAR_FEHLT, "D", "Z1"), GebaeudeZonenCtrl.Pruefen(
            new[] { Z(1, teile: new BauteilModel { Bezeichner = "D", Randbedingung = "ZONE" }) }, luft, 20));
        Assert.Equal(M(MyResource.Resource.SIMENG_G6_NACHBAR_FREMD, "D", "Z1"), GebaeudeZonenCtrl.Pruefen(
            new[] { Z(1, teile: new BauteilModel { Bezeichner = "D", Randbedingung = "ZONE", ID_Nachbarzone = 9 }) }, luft, 20));
        // A negative flow is reported with its number and value.
        Assert.Equal(M(MyResource.Resource.SIMENG_G6_LUFTSTROM_WERT, 1, -5d), GebaeudeZonenCtrl.Pruefen(new[] { Z(1), Z(2) },
            new List<ZonenluftstromModel> { new() { ID_ZoneA = 1, ID_ZoneB = 2, Volumenstrom = -5 } }, 20));
    }

    [Fact]
    public void Huellbilanz_zaehlt_eigene_und_gespiegelte_Nachbarflaechen()
    {
        BauteilModel T(string art, double f, string? rand = null, int? nachbar = null, double? neigung = null)
            => new() { Bauteilart = art, Flaeche = f, Randbedingung = rand, ID_Nachbarzone = nachbar, Neigung = neigung };
        // EG has a slab of 100, a wall of 80 and an inner ceiling of 30; OG has a roof of 60 and a
        // 70 ceiling toward EG with tilt 180.
        var eg = new ZoneModel { ID = 1, Bauteile = { T("BODENPLATTE", 100), T("AUSSENWAND", 80), T("DECKE", 30, "INNEN") } };
        var og = new ZoneModel { ID = 2, Bauteile = { T("DACH", 60), T("DECKE", 70, "ZONE", 1, 180) } };
        var zonen = new List<ZoneModel> { eg, og };

        var unten = Zonenkopplungsregeln.Bilanz(zonen, 0);
        Assert.Equal((70d, 100d, 200d), (unten.Oben, unten.Unten, unten.Waagerecht));   // Decke des OG gespiegelt nach oben
        // 0.3 matches (100 − 70) / 100 for these areas.
        Assert.Equal(0.3, unten.AbweichungSenkrecht, 9);
        Assert.True(Zonenkopplungsregeln.SenkrechtOffen(unten));
        var oben = Zonenkopplungsregeln.Bilanz(zonen, 1);
        // For OG the top is its roof of 60 and the bottom its own ceiling of 70.
        Assert.Equal((60d, 70d), (oben.Oben, oben.Unten));
        Assert.Equal(1, Zonenkopplungsregeln.Index(zonen, 2));
        // Index gives the list position of a zone id, or −1 when absent.
        Assert.Equal(-1, Zonenkopplungsregeln.Index(zonen, 3));
    }

    [Fact]
    public void Luecken_melden_fehlende_Schichtwerte_Speicherwerte_nur_wenn_speicherwirksam()
    {
        // No layers at all gives KeineSchichten.
        Assert.Equal(Aufbauluecke.KeineSchichten, Bauteilzuordnung.Luecken(Array.Empty<Schichtwerte>(), true));
        var schichten = new[]
        {
            new Schichtwerte(0.2, 0.04, null, 1000, false),
            new Schichtwerte(null, null, null, null, true),
        };
        // Without storage only the thickness gap is reported; with storage the density gap is
        // added, and flags combine across layers.
        Assert.Equal(Aufbauluecke.Dicke, Bauteilzuordnung.Luecken(schichten, false));
        Assert.Equal(Aufbauluecke.Dicke | Aufbauluecke.Rohdichte, Bauteilzuordnung.Luecken(schichten, true));
        // A lambda of 0 counts as missing.
        Assert.Equal(Aufbauluecke.Lambda, Bauteilzuordnung.Luecken(new[] { new Schichtwerte(0.1, 0, 500, 1000, false) }, true));
    }

    [Fact]
    public void Vorschlag_vergibt_Aufbaunummern_unter_allen_vergebenen()
    {
        var v = new GebaeudeBauteilvorschlag();
        // An empty proposal starts at −1.
        Assert.Equal(-1, v.FreieAufbauId());
        var a = new GebaeudeAufbauzeile(new BauteilaufbauModel { ID = -2 }, null!, null!, false, false);
        v.AufbauAnfuegen(a);
        v.Zeilen.Add(new GebaeudeBauteilzeile(new BauteilModel { ID_Aufbau = -4 }, null!, null!, "K", null!));
        // With −2 used by a construction and −4 referenced by a part, the next free id is −5,
        // below every id in use.
        Assert.Equal(-5, v.FreieAufbauId());
        var b = new GebaeudeAufbauzeile(new BauteilaufbauModel { ID = 7 }, null!, null!, false, false);
        // Replacing puts b in a's place; removing returns true and empties the list.
        v.AufbauErsetzen(a, b);
        Assert.Same(b, Assert.Single(v.Aufbauten));
        Assert.True(v.AufbauEntfernen(b));
        Assert.Empty(v.Aufbauten);
    }
}
