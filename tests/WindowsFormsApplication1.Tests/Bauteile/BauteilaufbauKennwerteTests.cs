/*
 * Checks thermal values computed from layer lists without a database: resistance per layer,
 * surface resistances, R, U, heat capacity, and the reason text when no U value can be given. S
 * builds one layer and Aufbau wraps layers into a build-up. Kennwerte works on the bare build-up.
 * KennwerteAmBauteil also takes a component type and a boundary, and these change the surface
 * resistances and the value of a still air layer.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class BauteilaufbauKennwerteTests
{
    /// <summary>
    /// A null lambda leaves the layer without conductivity. Kennwerte then reports the layer as
    /// open and gives no U value.
    /// </summary>
    private static BauteilschichtModel S(double dicke, double? lambda, double? rho = null, double? cp = null, bool luft = false, int? abschnitt = null) =>
        new() { Dicke = dicke, Lambda = lambda, Rho = rho, Cp = cp, IstLuftschicht = luft, Abschnitt = abschnitt };

    private static BauteilaufbauModel Aufbau(string art, params BauteilschichtModel[] schichten) =>
        new() { Bezeichner = "Test", Bauteilart = art, Schichten = schichten.ToList() };

    [Fact]
    public void U_Wert_einer_Aussenwand_aus_Schichten_und_Uebergaengen()
    {
        // außen Dämmung 0,12/0,035, Mauerwerk 0,24/0,48, innen Putz 0,015/0,7
        var m = Aufbau("AUSSENWAND", S(0.12, 0.035, 30, 1500), S(0.24, 0.48, 1200, 1000), S(0.015, 0.7, 1400, 1000));
        BauteilaufbauKennwerte k = BauteilaufbauCtrl.Kennwerte(m, false);

        // Worked: 3.4286 + 0.5 + 0.0214 = 3.95 m²K/W, so U = 1 / (0.13 + 3.95 + 0.04) = 1 / 4.12 ≈
        // 0.243 W/m²K.
        double r = 0.12 / 0.035 + 0.24 / 0.48 + 0.015 / 0.7;
        Assert.Equal((0.13, 0.04), (k.RSi_M2KW, k.RSe_M2KW));
        Assert.Equal(r, k.R_M2KW!.Value, 9);
        Assert.Equal(1 / (0.13 + r + 0.04), k.U_WM2K!.Value, 9);
        // Worked: 5 400 + 288 000 + 21 000 = 314 400 J/m²K, which is 314.4 kJ/m²K.
        Assert.Equal((30 * 1500 * 0.12 + 1200 * 1000 * 0.24 + 1400 * 1000 * 0.015) / 1000, k.Kapazitaet_KJM2K!.Value, 6);
        // raumseitig bis 10 cm: Putz ganz, 8,5 cm Mauerwerk
        Assert.Equal((1400 * 1000 * 0.015 + 1200 * 1000 * 0.085) / 1000, k.KapazitaetWirksam_KJM2K!.Value, 6);
        // An empty Grund marks a complete calculation.
        Assert.Equal("", k.Grund);
    }

    [Fact]
    public void Richtung_und_Rand_bestimmen_die_Uebergaenge_und_die_ruhende_Luft()
    {
        var m = Aufbau("DACH", S(0.2, 0.04), S(0.04, null, luft: true));
        BauteilaufbauKennwerte dach = BauteilaufbauCtrl.KennwerteAmBauteil(m, "DACH", "AUSSENLUFT", null);
        BauteilaufbauKennwerte boden = BauteilaufbauCtrl.KennwerteAmBauteil(m, "BODENPLATTE", "ERDREICH", null);
        BauteilaufbauKennwerte decke = BauteilaufbauCtrl.KennwerteAmBauteil(m, "DECKE", "ZONE", 0);

        // For a roof to outside air the test expects Rsi 0.10, Rse 0.04, and 0.16 for the 4 cm air
        // layer.
        Assert.Equal((0.10, 0.04, 0.16), (dach.RSi_M2KW, dach.RSe_M2KW, dach.RJeSchicht_M2KW[1]));
        Assert.Equal((0.17, 0.0), (boden.RSi_M2KW, boden.RSe_M2KW));
        // Against ground, Rse is 0 and the same air layer is expected at 0.19 + 15/25 · 0.02 =
        // 0.202.
        Assert.Equal(0.19 + 15.0 / 25 * 0.02, boden.RJeSchicht_M2KW[1]!.Value, 9);
        // Against an adjacent zone, both surface resistances are equal.
        Assert.Equal(decke.RSi_M2KW, decke.RSe_M2KW);
        Assert.Equal(Waermestromrichtung.Horizontal, Bauteilreduktion.RichtungAusNeigung(90));
        // A tilt of 0 with an explicit fallback returns that fallback.
        Assert.Equal(Waermestromrichtung.Abwaerts, Bauteilreduktion.RichtungAusNeigung(0, Waermestromrichtung.Abwaerts));
    }

    [Fact]
    public void Offene_Schicht_und_leerer_Aufbau_geben_keinen_U_Wert_mit_Grund()
    {
        // The open layer lists 0.2 / 0.5 = 0.4 for the first layer and null for the second, and U
        // stays null.
        BauteilaufbauKennwerte offen = BauteilaufbauCtrl.Kennwerte(Aufbau("AUSSENWAND", S(0.2, 0.5), S(0.1, null)), false);
        BauteilaufbauKennwerte leer = BauteilaufbauCtrl.Kennwerte(Aufbau("AUSSENWAND"), false);
        // Even a null build-up returns a result with no U value instead of throwing.
        BauteilaufbauKennwerte ohne = BauteilaufbauCtrl.KennwerteAmBauteil(null!, "AUSSENWAND", null, null);

        Assert.Null(offen.U_WM2K);
        Assert.Equal(new double?[] { 0.4, null }, offen.RJeSchicht_M2KW);
        Assert.NotEqual("", offen.Grund);
        Assert.Null(leer.U_WM2K);
        Assert.Equal(MyResource.Resource.BAUTEIL_MSG_KEINE_SCHICHT, leer.Grund);
        Assert.Null(ohne.U_WM2K);
    }

    [Fact]
    public void Hinterlueftete_Schichten_entfallen_und_Widerstand_aus_der_Quelle_zaehlt()
    {
        // A zero-thickness layer without lambda whose resistance of 2.0 is supplied through
        // Zusatz["R_Quelle"].
        var quelle = S(0, null);
        quelle.Zusatz["R_Quelle"] = 2.0;
        var m = Aufbau("AUSSENWAND", S(0.2, 0.5), quelle, S(0.03, null, luft: true), S(0.02, 0.13));
        // Marking the air layer as ventilated sets it and the layer after it to Entfallen. R is
        // then 0.4 + 2.0 = 2.4.
        m.Schichten[2].Zusatz["Hinterlueftet"] = 1L;
        BauteilaufbauKennwerte k = BauteilaufbauCtrl.Kennwerte(m, false);

        Assert.True(k.Hinterlueftet);
        Assert.Equal(new[] { Schichtherkunft.Muster, Schichtherkunft.Muster, Schichtherkunft.Entfallen, Schichtherkunft.Entfallen }, k.HerkunftJeSchicht);
        Assert.Equal(0.4 + 2.0, k.R_M2KW!.Value, 9);
    }

    [Fact]
    public void Inhomogene_Ebene_gibt_obere_und_untere_Grenze()
    {
        // Two parallel sections of 0.1 m, 20 % with lambda 0.13 and 80 % with lambda 0.04,
        // followed by a homogeneous 0.0125 m board.
        var m = Aufbau("AUSSENWAND", S(0.1, 0.13, abschnitt: 1), S(0.1, 0.04, abschnitt: 2), S(0.0125, 0.25));
        m.Abschnitte = new() { new() { Nummer = 1, Flaechenanteil = 0.2 }, new() { Nummer = 2, Flaechenanteil = 0.8 } };
        BauteilaufbauKennwerte k = BauteilaufbauCtrl.Kennwerte(m, false);

        Assert.NotNull(k.RT_Oben_M2KW);
        Assert.True(k.RT_Oben_M2KW >= k.RT_Unten_M2KW);
        // RT is the mean of the upper and lower bound, and U is its reciprocal with no further
        // surface terms.
        Assert.Equal((k.RT_Oben_M2KW!.Value + k.RT_Unten_M2KW!.Value) / 2, k.RT_M2KW!.Value, 9);
        Assert.Equal(1 / k.RT_M2KW.Value, k.U_WM2K!.Value, 9);
    }

    [Fact]
    public void Schichtbefund_prueft_die_Baender()
    {
        // SchichtBefund gives null for a plausible layer. It gives a finding for 0.5 mm thickness,
        // for lambda 0.0001, and for 0.5 m of still air.
        Assert.Null(Bauteilreduktion.SchichtBefund(new Schicht(0.2, 0.5, 1000, 1000, false, double.NaN), "A", 1));
        Assert.NotNull(Bauteilreduktion.SchichtBefund(new Schicht(0.0005, 0.5, 1000, 1000, false, double.NaN), "A", 1));
        Assert.NotNull(Bauteilreduktion.SchichtBefund(new Schicht(0.2, 0.0001, 1000, 1000, false, double.NaN), "A", 1));
        Assert.NotNull(Bauteilreduktion.SchichtBefund(Schicht.RuhendeLuft(0.5), "A", 1));
        // A layer without lambda makes the resistance calculation throw GebaeudeModellException.
        Assert.Throws<GebaeudeModellException>(() => Bauteilreduktion.Waermedurchlasswiderstand(
            new Schicht(0.2, double.NaN, double.NaN, double.NaN, false, double.NaN), Waermestromrichtung.Horizontal));
    }
}
