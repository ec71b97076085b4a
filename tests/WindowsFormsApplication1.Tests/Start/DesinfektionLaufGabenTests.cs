using System.Globalization;
using System.Linq;
using System.Threading;
using EPOS.UI.Seiten.Simulation;
using WindowsFormsApplication1.MyResource;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Desinfektion, die die Simulationsansicht schreibt, wirkt im Lauf: wöchentlich 300 l von 60 auf
/// 70 °C kommen zum Brauchwasser, und nachheizen nur Heizstab und Kessel, nicht die Wärmepumpe.
/// Das Projekt: Wärmepumpe (Heizstab 1 kW), Kessel 8 kW, 21 kWh Bedarf je Stunde
/// (<see cref="SimulationsjahrTests.ProjektAnlegen"/>).
/// </summary>
[Collection("Datenbank")]
public class DesinfektionLaufGabenTests
{
    [Fact]
    public void Der_Lauf_heizt_die_gespeicherte_Desinfektion_mit_Heizstab_und_Kessel_nach()
    {
        using var db = new TestDatenbank();
        SimulationsjahrTests.ProjektAnlegen("Wärmepumpe", "Heizkessel");
        TestDatenbank.Migrieren();
        var ohne = SimulationControl.Laufen(1, null, CancellationToken.None);
        var dienste = SimulationAnsichtDienste.Aus(new ProjektDatenquelle().SimulationGaben(1)!.ToDictionary(g => g.Key, g => g.Value!))!;
        Assert.True(dienste.Parameter!.DesinfektionSchreiben!(new Desinfektionsvorgabe(true, 7, 2, 70, 300)));

        var mit = SimulationControl.Laufen(1, null, CancellationToken.None);
        // 300 l · 1,16 Wh/(l·K) · 10 K = 3,48 kWh am 7., 14. … Tag um 2 Uhr, 52-mal.
        Assert.Equal(ohne.Bedarf[1].Sum() + 52 * 3.48, mit.Bedarf[1].Sum(), 6);
        Assert.Equal(3.48, mit.Bedarf[1][6 * 24 + 2] - ohne.Bedarf[1][6 * 24 + 2], 9);
        // Die Wärmepumpe deckt wie ohne; der Heizstab gibt 1 kWh, der Kessel 2,48 kWh an die Desinfektion,
        // was vom übrigen Bedarf bleibt, ist ungedeckt.
        string Wp(SimulationControl.Laufergebnis e) => e.Anlagen.Single(a => a.Schluessel == "WAERMEPUMPE").Waerme[6 * 24 + 2].ToString("R");
        Assert.Equal(Wp(ohne), Wp(mit));
        Assert.Equal(ohne.Ungedeckt[6 * 24 + 2] + 3.48, mit.Ungedeckt[6 * 24 + 2], 9);
        var k = CultureInfo.CurrentCulture;
        Assert.Contains(Resource.SIMENG_DESINF_GEDECKT + " WP · " + Resource.SIMENG_DESINF_HEIZSTAB + " (" + 52.0.ToString("N1", k) + " kWh)", mit.Meldungen);
        Assert.Contains(Resource.SIMENG_DESINF_GEDECKT + " Kessel (" + (52 * 2.48).ToString("N1", k) + " kWh)", mit.Meldungen);
    }
}
