using System.Linq;
using System.Threading;
using Bunit;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten.Simulation;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Der Lesepunkt der Booster-Wärmepumpe (Schritt 393): der Schalter der Simulationskonfiguration
/// schreibt ihn, sie zeigt ihn beim Öffnen wieder, und der Lauf lädt den Solarpuffer damit nach.
/// Das Projekt: Wärmepumpe, Kessel, Kollektoren und ein Heizungspuffer 11,6 kWh
/// (<see cref="SimulationSolarTests.ProjektAnlegen"/>), 21 kWh Bedarf je Stunde.
/// </summary>
[Collection("Datenbank")]
public class BoosterLesepunktGabenTests
{
    private static IRenderedComponent<SimulationKonfigSeite> Konfiguration(BunitContext ctx) =>
        ProjektDatenquelleKatalogGabenTests.Zeigen<SimulationSeite>(ctx, new ProjektDatenquelle().SimulationGaben(1))
            .FindComponent<SimulationKonfigSeite>();

    private static AngleSharp.Dom.IElement Schalter(IRenderedComponent<SimulationKonfigSeite> konfig) =>
        konfig.FindAll("label.epos-schalter").Single(l => l.TextContent.Contains("Booster")).QuerySelector("input")!;

    [Fact]
    public void Der_Schalter_schreibt_den_Lesepunkt_und_der_Lauf_laedt_den_Puffer_danach_nach()
    {
        using var db = new TestDatenbank();
        SimulationSolarTests.ProjektAnlegen();
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var konfig = Konfiguration(ctx);
        Assert.True(konfig.Instance.Stand.BoosterSichtbar && konfig.Instance.Stand.BoosterDavor);
        // Ohne Angabe rechnet der Lauf, wie die Konfiguration zeigt („Davor“): vom Stundenanfang liest die WP
        // den leeren Puffer und lädt ihn bis zur Kapazität.
        Assert.Equal(11.6, SimulationControl.Laufen(1, null, CancellationToken.None).Solar.Puffer.Single().SOC_stuendlich[11], 9);

        Schalter(konfig).Change(false);
        Assert.Equal("Danach", DataRepository.ExecuteScalar("SELECT \"Booster_Lesepunkt\" FROM \"Tab_Einstellungen\" WHERE \"ID_Projekt\" = 1"));
        Assert.False(Konfiguration(ctx).Instance.Stand.BoosterDavor);
        // Nach der Solarladung (2,2 kWh, Verlust 0,01 · 2,2/11,6) liest die WP 2,1981 kWh und lädt bis 95 %: 11,02 kWh.
        var danach = SimulationControl.Laufen(1, null, CancellationToken.None);
        var p = danach.Solar.Puffer.Single();
        double gelesen = 2.2 - 0.01 * 2.2 / 11.6;
        Assert.Equal(2.2 + 11.02 - gelesen, p.Ladung_stuendlich[11], 9);
        Assert.Equal(11.02, p.SOC_stuendlich[11], 9);
        // Um 11 Uhr deckt die Sonne den Bedarf (23,2 kWh für 21 kWh): die Wärme der WP ist nur die Nachladung.
        var wp = danach.Anlagen.Single(a => a.Schluessel == "WAERMEPUMPE");
        Assert.Equal(11.02 - gelesen, wp.Waerme[11], 9);

        // Vom Stundenanfang liest sie den leeren Puffer und lädt ihn bis zur Kapazität.
        Schalter(Konfiguration(ctx)).Change(true);
        var davor = SimulationControl.Laufen(1, null, CancellationToken.None).Solar.Puffer.Single();
        Assert.Equal(11.6, davor.SOC_stuendlich[11], 9);
    }
}
