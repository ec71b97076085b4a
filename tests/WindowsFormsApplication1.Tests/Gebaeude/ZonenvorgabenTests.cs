/*
 * Zonenvorgaben.Bilden combines a zone's own inputs with building defaults and tags each resulting
 * value with where it came from (Keine for own input, Gebaeude, Abgeleitet, FlaechenAnteilig,
 * Modell, Offen). The area share drives the share-based values. Without any areas, the share falls
 * back to an equal split over the zone count given as the last argument.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class ZonenvorgabenTests
{
    [Fact]
    public void Eigener_Wert_vor_Gebaeude_und_Anteil_nach_Nutzflaeche()
    {
        var gebaeude = new Gebaeudevorgaben(Nutzflaeche: 200, Raumhoehe: 2.5, HeizleistungMaxKw: 40);
        // Share 50 of 200 m² = 0.25. The last argument 3 does not show up in the share because
        // areas exist.
        var v = Zonenvorgaben.Bilden(new Zoneneingaben(Nutzflaeche: 50, LuftwechselNutzer: 0.6), gebaeude, 3);

        Assert.Equal(0.25, v.Flaechenanteil, 9);
        Assert.Equal(new Vorgabewert(2.5, Vorgabeherkunft.Gebaeude), v.Raumhoehe);
        Assert.Equal(Vorgabeherkunft.Abgeleitet, v.Volumen.Herkunft);
        // 125 m³ = zone area 50 m² × building height 2.5 m; neither side gave a volume, so it is
        // marked Abgeleitet.
        Assert.Equal(125, v.Volumen.Wert!.Value, 9);
        // 10 kW = building maximum 40 kW × area share 0.25.
        Assert.Equal(new Vorgabewert(10, Vorgabeherkunft.FlaechenAnteilig), v.HeizleistungMaxKw);
        Assert.Equal(new Vorgabewert(null, Vorgabeherkunft.Offen), v.KuehlleistungMaxKw);
        Assert.Equal(new Vorgabewert(0.6, Vorgabeherkunft.Keine), v.LuftwechselNutzer);
        Assert.Equal(new Vorgabewert(null, Vorgabeherkunft.Offen), v.LuftwechselInfiltration);
        Assert.Equal(new Vorgabewert(null, Vorgabeherkunft.Modell), v.HeizungStrahlungsanteil);
    }

    [Fact]
    public void Ohne_Flaechen_gleicher_Anteil_je_Zone_und_eigenes_Volumen()
    {
        // With no area on either side, the share becomes 1 / 4 zones = 0.25, and the zone's own
        // height and volume win.
        var v = Zonenvorgaben.Bilden(new Zoneneingaben(Raumhoehe: 3, Volumen: 90), new Gebaeudevorgaben(), 4);

        Assert.Equal(0.25, v.Flaechenanteil, 9);
        Assert.Equal(new Vorgabewert(3, Vorgabeherkunft.Keine), v.Raumhoehe);
        Assert.Equal(new Vorgabewert(90, Vorgabeherkunft.Keine), v.Volumen);
        // A zone count of 0 leaves nothing to split and throws ArgumentOutOfRangeException.
        Assert.Throws<ArgumentOutOfRangeException>(() => Zonenvorgaben.Bilden(new Zoneneingaben(), new Gebaeudevorgaben(), 0));
    }
}
