/*
 * Exercises the path from a triangulated body or from room boundaries to a floor outline.
 * Koerpergrundriss tries floor triangles, then ceiling triangles, then the hull. Zonengeometrie
 * ranks a stored ground plan above floor boundaries, and floor boundaries above ceiling
 * boundaries. Further tests check how the zone mapping turns a component into a layered element
 * and how a component row ranks body problems, missing area and missing U-value. The Quader and
 * Grenze helpers build 5 m × 4 m shapes, so most expected areas are 20 m².
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class GebaeudegeometrieTests
{
    // Quader 5 m × 4 m von z0 bis z1; Boden- und Deckendreiecke nach Wahl.
    private static Dateikoerper Quader(double z0, double z1, bool boden, bool decke)
    {
        // Corners 0–3 lie at z0 and corners 4–7 at z1 in the same order, so index i + 4 sits
        // directly above index i.
        var punkte = new List<double[]>
        {
            new[] { 0.0, 0, z0 }, new[] { 5.0, 0, z0 }, new[] { 5.0, 4, z0 }, new[] { 0.0, 4, z0 },
            new[] { 0.0, 0, z1 }, new[] { 5.0, 0, z1 }, new[] { 5.0, 4, z1 }, new[] { 0.0, 4, z1 },
        };
        // Eight wall triangles, two per side, are always present; with neither floor nor ceiling
        // they alone form the hull case.
        var dreiecke = new List<int[]>
        {
            new[] { 0, 1, 5 }, new[] { 0, 5, 4 }, new[] { 1, 2, 6 }, new[] { 1, 6, 5 },
            new[] { 2, 3, 7 }, new[] { 2, 7, 6 }, new[] { 3, 0, 4 }, new[] { 3, 4, 7 },
        };
        // The floor triangles wind clockwise seen from above, and the third repeats the first. The
        // expected 20 m² rather than 30 shows the repeat is counted once.
        if (boden) dreiecke.AddRange(new[] { new[] { 0, 2, 1 }, new[] { 0, 3, 2 }, new[] { 0, 2, 1 } });
        // The ceiling triangles wind counterclockwise seen from above, opposite to the floor.
        if (decke) dreiecke.AddRange(new[] { new[] { 4, 5, 6 }, new[] { 4, 6, 7 } });
        return new Dateikoerper { PunkteM = punkte, Dreiecke = dreiecke };
    }

    [Fact]
    public void Koerpergrundriss_nimmt_Boden_dann_Decke_dann_Huelle()
    {
        // Boden aus zwei Dreiecken (eines doppelt genannt): ein Ring 20 m², Ebene 0.2, Höhe 2.8.
        var boden = Koerpergrundriss.Ableiten(Quader(0.2, 3.0, true, true));
        Assert.True(boden.Traegt);
        Assert.Equal(Umrissherleitung.KoerperBoden, boden.Herleitung);
        Assert.Single(boden.Ringe);
        Assert.Equal(20, boden.Ringe[0].FlaecheM2, 6);
        Assert.False(boden.Ringe[0].IstLoch);
        Assert.Equal(0.2, boden.BodenM, 6);
        Assert.Equal(2.8, boden.HoeheM, 6);

        // Without floor triangles the ceiling supplies the outline, and its rings still add up to
        // the 5 × 4 footprint.
        var decke = Koerpergrundriss.Ableiten(Quader(0, 2.5, false, true));
        Assert.Equal(Umrissherleitung.KoerperDecke, decke.Herleitung);
        Assert.Equal(20, decke.Ringe.Sum(r => r.FlaecheM2), 6);

        // With only walls, the outline comes from the hull, again 20 m².
        var huelle = Koerpergrundriss.Ableiten(Quader(0, 2.5, false, false));
        Assert.Equal(Umrissherleitung.KoerperHuelle, huelle.Herleitung);
        Assert.Equal(20, huelle.Ringe[0].FlaecheM2, 6);

        // Flach ohne Höhe trägt nicht.
        Assert.False(Koerpergrundriss.Ableiten(Quader(1, 1, true, false)).Traegt);
    }

    [Fact]
    public void Koerpergrundriss_laesst_Loch_im_Boden_als_Ring_im_Uhrzeigersinn()
    {
        // Boden 4 × 4 mit Loch 2 × 2 in der Mitte, aus acht Dreiecken um das Loch.
        var p = new List<double[]>
        {
            new[] { 0.0, 0, 0 }, new[] { 4.0, 0, 0 }, new[] { 4.0, 4, 0 }, new[] { 0.0, 4, 0 },
            new[] { 1.0, 1, 0 }, new[] { 3.0, 1, 0 }, new[] { 3.0, 3, 0 }, new[] { 1.0, 3, 0 },
            new[] { 0.0, 0, 2 },
        };
        // The eight triangles fill only the band between the outer 4 × 4 square and the inner 2 ×
        // 2 square. Point 8 is used by no triangle.
        var d = new List<int[]>
        {
            new[] { 0, 1, 5 }, new[] { 0, 5, 4 }, new[] { 1, 2, 6 }, new[] { 1, 6, 5 },
            new[] { 2, 3, 7 }, new[] { 2, 7, 6 }, new[] { 3, 0, 4 }, new[] { 3, 4, 7 },
        };
        var g = Koerpergrundriss.Ableiten(new Dateikoerper { PunkteM = p, Dreiecke = d });
        Assert.Equal(Umrissherleitung.KoerperBoden, g.Herleitung);
        // This gives one outer ring of 16 m² and one hole ring of 4 m².
        Assert.Equal(2, g.Ringe.Count);
        Assert.Equal(4, g.Ringe.Single(r => r.IstLoch).FlaecheM2, 6);
        // Passed on to Raumgrundriss, the hole is subtracted: 16 − 4 = 12 m².
        var grundriss = Raumgrundriss.Bilden("R", null, null, null, 12, null, g.Herleitung!.Value, g.Ringe, g.BodenM, g.HoeheM,
            g.Vermerke, false);
        Assert.Equal(12, grundriss.RingflaecheM2, 6);
    }

    /// <summary>
    /// Builds a flat 5 × 4 boundary at height z for room R1. The tilt is given in degrees; passing
    /// null leaves it to be taken from normale.
    /// </summary>
    private static AbbildGrenze Grenze(string kennung, double z, double? neigung, double[]? normale = null) => new()
    {
        Kennung = kennung,
        RaumKennung = "R1",
        NeigungGrad = neigung,
        Normale = normale,
        RandpunkteM = new[] { new[] { 0.0, 0, z }, new[] { 5.0, 0, z }, new[] { 5.0, 4, z }, new[] { 0.0, 4, z } },
    };

    [Fact]
    public void Zonengeometrie_nimmt_Grundriss_vor_Boden_vor_Deckengrenzen()
    {
        var eingang = new Umrisseingang();
        // Boden auf 0.2 und Decke auf 3.0: Höhe gemessen 2.8, nicht die 2.5 des Raumes.
        eingang.Raeume.Add(new Umrissraum
        {
            Kennung = "A", HoeheM = 2.5,
            Grenzen = new[] { Grenze("b", 0.2, 180), Grenze("d", 3.0, 0), Grenze("w", 1, 90) },
        });
        // Nur eine Decke, Neigung aus der Normale: Höhe des Raumes.
        eingang.Raeume.Add(new Umrissraum { Kennung = "B", HoeheM = 2.5, Grenzen = new[] { Grenze("d2", 3.0, null, new[] { 0.0, 0, 2 }) } });
        // Nur Wände: kein Umriss.
        eingang.Raeume.Add(new Umrissraum { Kennung = "C", Grenzen = new[] { Grenze("w2", 1, 90) } });
        var ring = GebaeudeRaumgrundrisse.Ring(new[] { new[] { 0.0, 0 }, new[] { 2.0, 0 }, new[] { 2.0, 2 } });
        var plan = Raumgrundriss.Bilden("D", null, null, null, null, null, Umrissherleitung.KoerperDecke, new[] { ring }, 0.5, 2.4,
            Array.Empty<Grundrissvermerk>(), false);
        eingang.Raeume.Add(new Umrissraum { Kennung = "D", Grundrisse = new[] { plan }, Grenzen = new[] { Grenze("b3", 0, 180) } });

        var raeume = Zonengeometrie.AusRaumgrenzen(eingang).Raeume.ToDictionary(r => r.RaumKennung);
        Assert.Equal(new[] { "A", "B", "D" }, raeume.Keys.OrderBy(k => k));

        // For room A, floor b wins over ceiling d, the tilt-90 wall w is ignored, and the polygon
        // keeps b as its source.
        Assert.Equal(Umrissherleitung.KoerperBoden, raeume["A"].Herleitung);
        Assert.Equal(Geometrieherkunft.Raumgrenzen, raeume["A"].Herkunft);
        Assert.Equal("b", Assert.Single(raeume["A"].Polygone).Quelle!.Kennung);
        Assert.Equal(2.8, raeume["A"].HoeheM!.Value, 6);
        Assert.False(raeume["A"].AusGrundriss);

        // Room B's ceiling is recognised from the upward normal (0, 0, 2), which is not unit
        // length. The polygon level is the ceiling's 3.0, while the height falls back to the
        // room's 2.5.
        Assert.Equal(Umrissherleitung.Decke, raeume["B"].Herleitung);
        Assert.Equal(2.5, raeume["B"].HoeheM);
        Assert.Equal(3.0, raeume["B"].Polygone[0].EbeneM!.Value, 6);

        // Room D's ground plan beats its floor boundary b3, so the derivation and the level 0.5
        // come from the plan, not from b3 at 0.
        Assert.True(raeume["D"].AusGrundriss);
        Assert.Equal(Umrissherleitung.KoerperDecke, raeume["D"].Herleitung);
        Assert.Equal(0.5, raeume["D"].Polygone[0].EbeneM);
    }

    [Fact]
    public void Zonenabbildung_bildet_Schichten_und_Rand_und_wirft_an_unbrauchbarer_Schicht()
    {
        // Structure 7 has an insulating layer and a dense layer. It is found through the
        // dictionary key that AlsBauteil receives.
        var aufbau = new BauteilaufbauModel { ID = 7 };
        aufbau.Schichten.Add(new BauteilschichtModel { Dicke = 0.2, Lambda = 0.04 });
        aufbau.Schichten.Add(new BauteilschichtModel { Dicke = 0.1, Lambda = 2.0 });
        var aufbauten = new Dictionary<int, BauteilaufbauModel> { [7] = aufbau };

        // ERDREICH maps to the ground boundary, and each layer of structure 7 becomes one element
        // layer.
        var e = GebaeudeZonenabbildung.AlsBauteil(new BauteilModel { Bauteilart = "AUSSENWAND", Randbedingung = "ERDREICH", ID_Aufbau = 7 }, aufbauten, "AW");
        Assert.Equal(Bauteilrand.Erdreich, e.Rand);
        Assert.Equal(2, e.Schichten.Count);

        // Unbekannter Rand gilt als Außenluft; ohne bekannten Aufbau keine Schichten.
        var ohne = GebaeudeZonenabbildung.AlsBauteil(new BauteilModel { Bauteilart = "AUSSENWAND", Randbedingung = "XYZ", ID_Aufbau = 8 }, aufbauten, "AW");
        Assert.Equal(Bauteilrand.Aussenluft, ohne.Rand);
        Assert.Empty(ohne.Schichten);

        // The dictionary holds this same object, so the added layer without Lambda reaches the
        // next lookup of 7 and makes the mapping throw.
        aufbau.Schichten.Add(new BauteilschichtModel { Dicke = 0.1 });
        Assert.Throws<GebaeudeModellException>(() =>
            GebaeudeZonenabbildung.AlsBauteil(new BauteilModel { Bauteilart = "AUSSENWAND", ID_Aufbau = 7 }, aufbauten, "AW"));
    }

    [Fact]
    public void Bauteilbefund_zaehlt_Koerper_vor_Flaeche_vor_UWert()
    {
        // The row helper has no geometry, only the component fields that drive the finding, plus
        // an optional body reason.
        static GebaeudeBauteilzeile Zeile(double flaeche, double? u, int? aufbau, Bauteilbefundgrund koerper = Bauteilbefundgrund.Keiner)
            => new(new BauteilModel { Bauteilart = "AUSSENWAND", Flaeche = flaeche, U_Wert = u, ID_Aufbau = aufbau }, null!, null!, "K", null!)
            { Koerpergrund = koerper };

        // A body reason wins even though area and U-value are missing too, and it yields the
        // finding KoerperUnlesbar.
        Assert.Equal(Bauteilbefundgrund.SchaleOffen, Zeile(0, null, null, Bauteilbefundgrund.SchaleOffen).Befundgrund);
        Assert.Equal(Bauteilbefund.KoerperUnlesbar, Zeile(0, null, null, Bauteilbefundgrund.SchaleOffen).Befund);
        Assert.Equal(Bauteilbefundgrund.OhneFlaeche, Zeile(0, 0.3, null).Befundgrund);
        Assert.Equal(Bauteilbefundgrund.OhneUWert, Zeile(10, null, null).Befundgrund);
        Assert.Equal(Bauteilbefund.OhneEigenschaften, Zeile(10, null, null).Befund);
        // There is no U-value but a structure ID is set, so no reason is reported; the structure
        // counts in place of a U-value.
        Assert.Equal(Bauteilbefundgrund.Keiner, Zeile(10, null, 3).Befundgrund);
        Assert.Equal(Bauteilbefund.Ohne, Zeile(10, 0.3, null).Befund);
    }
}
