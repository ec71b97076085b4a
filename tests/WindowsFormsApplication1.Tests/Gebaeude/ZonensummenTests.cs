/*
 * In-memory tests, without a database, of the envelope sums over zones in Zonensummen and of the
 * values GebaeudeArbeitsstand derives from its list of zones.
 */
using EPOS.UI.Dialoge.Bedarf;
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class ZonensummenTests
{
    private static BauteilDaten Teil(string art, double? flaeche, double? u, string? rand = null, double? psiL = null)
        => new() { Bauteilart = art, Flaeche = flaeche, UWert = u, Randbedingung = rand, PsiL = psiL };

    [Fact]
    public void Zeilen_fassen_Huellbauteile_je_Art_flaechengewichtet_zusammen()
    {
        var z1 = new ZoneDaten();
        z1.Bauteile.Add(Teil("AUSSENWAND", 10, 0.2, psiL: 1.5));
        z1.Bauteile.Add(Teil("AUSSENWAND", 30, 0.4));
        z1.Bauteile.Add(Teil("FENSTER", 4, 1.1));
        z1.Bauteile.Add(Teil("INNENWAND", 12, 1.0));             // leer heißt innen: zählt nicht
        z1.Bauteile.Add(Teil("DECKE", 20, 0.3, "ZONE"));        // Zonenrand: zählt nicht
        var z2 = new ZoneDaten();
        z2.Bauteile.Add(Teil("VORHANGFASSADE", 6, 1.3, "AUSSENLUFT"));
        z2.Bauteile.Add(Teil("TUER", 2, null, psiL: 0.5));
        z2.Bauteile.Add(Teil("BODENPLATTE", 50, 0.3, "ERDREICH"));

        // Rows come in a fixed order by kind; the curtain wall counts as window, the ground slab
        // as ground area and the door as other.
        var zeilen = Zonensummen.Zeilen(new[] { z1, z2 });

        Assert.Equal(new[] { Huellbauteil.Aussenwand, Huellbauteil.Fenster, Huellbauteil.Grundflaeche, Huellbauteil.Sonstiges },
            zeilen.Select(z => z.Bauteil));
        Assert.Equal(40, zeilen[0].Groesse!.Value, 9);
        Assert.Equal(0.35, zeilen[0].Kennwert!.Value, 9);       // (2 + 12) / 40
        // Conductance 10 · 0.2 + 30 · 0.4 = 14 W/K; the wall's linear bridge of 1.5 is not in it
        // but in PsiL, 1.5 + 0.5 = 2.
        Assert.Equal(14, zeilen[0].LeitwertWK, 9);
        Assert.Equal(10, zeilen[1].Groesse!.Value, 9);
        Assert.Null(zeilen[3].Kennwert);                         // Tür ohne U-Wert
        Assert.Equal(2, Zonensummen.PsiL(new[] { z1, z2 }), 9);
        // Window area 4 + 6 = 10 m² over both zones, 4 m² for z1 alone.
        Assert.Equal(10, Zonensummen.Fensterflaeche(new[] { z1, z2 }), 9);
        Assert.Equal(4, Zonensummen.Fensterflaeche(z1), 9);
    }

    [Fact]
    public void Kennwerte_nehmen_fehlende_Werte_vom_Gebaeude_nur_bei_einer_Zone()
    {
        var gebaeude = new GebaeudeKatalogDaten { WohnflaecheGesamt = 120, Raumhoehe = 2.5 };
        var zone = new ZoneDaten { Raumhoehe = 3 };
        zone.Bauteile.Add(Teil("DACH", 100, 0.2, psiL: 4));

        // With one zone the missing area comes from the building's 120 m², while the zone's own 3
        // m height wins over the building's 2.5 m.
        var eine = Zonensummen.Kennwerte(zone, 1, gebaeude);
        Assert.Equal(120, eine.Nutzflaeche);
        Assert.Equal(360, eine.Volumen!.Value, 9);               // 120 m² × eigene 3 m
        Assert.Equal(24, eine.HT!.Value, 9);                     // 100 × 0,2 + 4

        // With two zones nothing is borrowed from the building, but a zone's own volume still
        // counts.
        var mehrere = Zonensummen.Kennwerte(zone, 2, gebaeude);
        Assert.Null(mehrere.Nutzflaeche);
        Assert.Null(mehrere.Volumen);

        var mitVolumen = Zonensummen.Kennwerte(new ZoneDaten { Volumen = 80 }, 2, gebaeude);
        Assert.Equal(80, mitVolumen.Volumen);
    }

    [Fact]
    public void Arbeitsstand_Nutzflaeche_und_HT_folgen_den_Zonen()
    {
        var s = new GebaeudeArbeitsstand();
        s.Stand.UWertAussenwand = 0.5;
        s.Stand.FlaecheAussenwand = 100;
        Assert.Null(s.NutzflaecheWirksam);
        // Without zones HT comes from the envelope stand: 0.5 · 100 = 50 W/K.
        Assert.Equal(50, s.HTAnzeige, 9);                        // ohne Zonen die Hüllzeilen

        var beheizt = new ZoneDaten { Nutzflaeche = 80 };
        beheizt.Bauteile.Add(Teil("AUSSENWAND", 60, 0.25));
        s.Zonen.Add(beheizt);
        s.Zonen.Add(new ZoneDaten { Nutzflaeche = 40, IstBeheizt = false });
        // Only heated zones count: 80 m² and HT 60 · 0.25 = 15 W/K; the unheated zone still gets a
        // Kennwerte entry.
        Assert.Equal(80, s.NutzflaecheWirksam);
        Assert.Equal(15, s.HTAnzeige, 9);
        Assert.Equal(2, s.Kennwerte.Count);
        s.Zonen[0].Volumen = 200;
        s.Zonen[0].LuftwechselInfiltration = 0.2;
        s.Zonen[0].LuftwechselNutzer = 0.3;
        Assert.Equal(34, s.HVeAnzeige, 9);                       // 0,34 × 0,5 × 200; Zone 2 ohne Volumen

        s.Zonen.Add(new ZoneDaten());                            // beheizt, ohne Fläche
        // One heated zone without area makes the whole effective area unknown instead of a partial
        // sum.
        Assert.Null(s.NutzflaecheWirksam);
    }
}
