/*
 * Pins down which envelope parts get a substitute construction and which get only a proposal, and
 * how U follows from the layers. A substitute construction is limited to opaque parts that border
 * outside air, ground or unheated space. Proposals reach every part type that has layers,
 * including doors and parts between zones.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class ErsatzaufbauTests
{
    [Fact]
    public void Ersatzaufbau_nur_fuer_opake_Huellbauteile_Vorschlag_fuer_jeden_Aufbau()
    {
        // Hülle: opak an Außenluft, Erdreich, unbeheizt
        Assert.True(Ersatzaufbau.Erhaelt(Bauteilart.Aussenwand, Bauteilrand.Aussenluft));
        Assert.True(Ersatzaufbau.Erhaelt(Bauteilart.Bodenplatte, Bauteilrand.Erdreich));
        Assert.True(Ersatzaufbau.Erhaelt(Bauteilart.Innenwand, Bauteilrand.Unbeheizt));
        // zwischen Zonen, Tür, Fenster: kein Ersatzaufbau
        Assert.False(Ersatzaufbau.Erhaelt(Bauteilart.Decke, Bauteilrand.Zone));
        Assert.False(Ersatzaufbau.Erhaelt(Bauteilart.Tuer, Bauteilrand.Aussenluft));
        Assert.False(Ersatzaufbau.Erhaelt(Bauteilart.Fenster, Bauteilrand.Aussenluft));

        // Vorschlag: jede Bauteilart mit Aufbau, auch zwischen Zonen und die Tür
        Assert.True(Ersatzaufbau.ErhaeltVorschlag(Bauteilart.Decke, Bauteilrand.Zone));
        Assert.True(Ersatzaufbau.ErhaeltVorschlag(Bauteilart.Tuer, Bauteilrand.Aussenluft));
        Assert.False(Ersatzaufbau.ErhaeltVorschlag(Bauteilart.Fenster, Bauteilrand.Aussenluft));
        Assert.False(Ersatzaufbau.ErhaeltVorschlag(Bauteilart.Vorhangfassade, Bauteilrand.Aussenluft));
    }

    [Fact]
    public void Ohne_Saat_kein_Typaufbau_und_U_aus_Schichten()
    {
        // Without a seed entry the whole chain stays empty: the table lookup, the default type and
        // the built construction all come back null.
        Assert.Null(TypaufbauSaattabelle.Zu("IW_UNBEHEIZT_LEICHT"));
        Assert.Null(Ersatzaufbau.Vorgabetyp(Bauteilart.Aussenwand, Bauteilrand.Aussenluft, 90, null, 'C', 0, false, true, out _));
        Assert.Null(Ersatzaufbau.Bilden(Bauteilart.Aussenwand, Bauteilrand.Aussenluft, 90, null, 'C', 0.3, false, true));

        // 0,2 m mit λ 0,04 senkrecht an Außenluft: R = 5, U = 1/(0,13 + 5 + 0,04)
        var m = new BauteilaufbauModel { Bauteilart = "AUSSENWAND" };
        m.Schichten.Add(new BauteilschichtModel { Reihenfolge = 1, Dicke = 0.2, Lambda = 0.04 });
        // The precision of 6 compares to six decimal places; 1/5.17 ≈ 0.193424.
        Assert.Equal(1.0 / 5.17, Ersatzaufbau.U(m, 90, Bauteilrand.Aussenluft)!.Value, 6);
        // A missing construction gives a null U, not zero.
        Assert.Null(Ersatzaufbau.U(null, 90, Bauteilrand.Aussenluft));
    }
}
