using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Bunit;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten.Simulation;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Der Ergebnisschritt der Simulationsansicht aus der Projektquelle: die Ergebnisseite aus genau
/// ihren Gaben gebaut, ihr Lauf schreibt ein Ergebnis, das sie danach zeigt.
/// </summary>
[Collection("Datenbank")]
public class ProjektDatenquelleErgebnisGabenTests
{
    /// <summary>Die Naht, wie sie der Konfigurationsteil ruft.</summary>
    private static SimulationAnsichtDienste Einsetzen(int idProjekt)
    {
        var dienste = new SimulationAnsichtDienste();
        typeof(ProjektDatenquelle).GetMethod("SimulationErgebnisEinsetzen", BindingFlags.Instance | BindingFlags.NonPublic)!
            .Invoke(new ProjektDatenquelle(), new object[] { idProjekt, dienste });
        return dienste;
    }

    [Fact]
    public void Ergebnisseite_laeuft_aus_den_Gaben_und_zeigt_danach_das_gespeicherte_Ergebnis()
    {
        using var db = new TestDatenbank();
        SimulationsjahrTests.ProjektAnlegen("Wärmepumpe", "Heizkessel");
        var dienste = Einsetzen(1);
        Assert.False(dienste.ErgebnisVorhanden!());
        Assert.Equal(ErgebnisZustand.NichtGerechnet, dienste.Ergebnisstand!()!.Zustand);
        Assert.NotNull(dienste.Laufsperre);
        Assert.Same(dienste.Laufsperre, Einsetzen(1).Laufsperre);

        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var gaben = dienste.Ergebnis!.Append(new KeyValuePair<string, object>("Automatikstart", false))
            .ToDictionary(g => g.Key, g => (object?)g.Value);
        var seite = ProjektDatenquelleKatalogGabenTests.Zeigen<SimulationErgebnisSeite>(ctx, gaben);
        Assert.False(seite.Instance.ErgebnisSteht);

        seite.InvokeAsync(() => seite.Instance.LaufStarten()).GetAwaiter().GetResult();
        seite.WaitForAssertion(() => Assert.True(seite.Instance.ErgebnisSteht));
        Assert.True(dienste.ErgebnisVorhanden());
        Assert.Contains(seite.Instance.Blaetter, b => b.Schluessel == "WAERMEPUMPE");
        Assert.Contains(seite.Instance.Blaetter, b => b.Schluessel == "HEIZKESSEL");
        Assert.Equal(183.96, dienste.Ergebnisstand()!.Bedarf.WaermebedarfGesamtMwh, 6);
    }
}
