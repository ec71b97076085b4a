using System;
using System.Linq;
using System.Threading;
using Bunit;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten.Simulation;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die integrierte Freikühlung und das eigene Rückkühlwerk einer Kältemaschine im Jahreslauf.
/// </summary>
[Collection("Datenbank")]
public class SimulationKaelteFreikuehlungTests
{
    /// <summary>
    /// Im Projekt der Kälteseite (<see cref="SimulationKaelteTests.KaelteAnlegen"/>; −5 °C, dann 10 °C) kühlt „KM B“
    /// (3 kW, Nenn-EER 2,5, Kaltwasser 6 °C, Spreizung 5 K) integriert frei: Datenblattpunkt 3 kW bei 0 °C außen und 12 °C
    /// Rücklauf, also 0,25 kW/K, Hilfsstrom 0,1 kW. Die Freikühlung deckt vor dem Verdichter bis 0,25 · (Rücklauf − außen),
    /// ihr Hilfsstrom läuft im Laufzeitanteil. Eine Januarstunde mit 3 kWh braucht statt 3/2,5 = 1,2 kWh nur 0,1 · 3/4 = 0,075 kWh.
    /// „KM A“ führt den Trockenkühler der Vorlagen (Annäherung 10 K fest, Ventilator 4 kW mit Drehzahl, mindestens 0,2):
    /// ihr Kennfeld gilt 10 K über der Außenluft (EER 4,5 bzw. 3), der Ventilator nimmt je Laufstunde 4 · 0,2³ kWh.
    /// </summary>
    [Fact]
    public void Freikuehlung_senkt_den_Strom_der_Kaeltemaschine_und_das_Rueckkuehlwerk_hebt_ihre_Rueckkuehlseite()
    {
        using var db = new TestDatenbank();
        SimulationKaelteTests.KaelteAnlegen();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Kaeltemaschine\" SET \"Freikuehlung_Leistung_kW\" = 3, \"Freikuehlung_Aussen_C\" = 0, "
            + "\"Freikuehlung_Ruecklauf_C\" = 12, \"Freikuehlung_Hilfsstrom_kW\" = 0.1 WHERE \"ID\" = 31");
        object werk = DataRepository.ExecuteScalar("SELECT \"ID\" FROM \"Tab_Rueckkuehlwerk_STAMM\" WHERE \"Bezeichner\" = ?",
            new DbParam("@b", RueckkuehlwerkVorlagen.NAME_TROCKENKUEHLER));
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Energieanlagen\" SET \"ID_Rueckkuehlwerk\" = ? WHERE \"ID\" = 20", new DbParam("@w", werk));
        double[] b = SimulationControl.KaeltebedarfLesen(1);

        new SimulationControl().Rechnen(1, null, CancellationToken.None);
        var k = ProjektDatenquelle.ErgebnisDatenLaden(1).Kaelteanlage;

        double freiB = 0, stromB = 0, stromA = 0, teilB = 0;
        int laufA = 0, teilStunden = 0, ganzStunden = 0;
        for (int h = 0; h < b.Length; h++)
        {
            double aussen = h < 4380 ? -5 : 10;
            double lastB = Math.Min(b[h], 3);
            if (lastB > 0)
            {
                double moeglich = 0.25 * (6 + 5 * lastB / 3 - aussen);
                double frei = Math.Min(lastB, moeglich);
                freiB += frei;
                if (frei > 0 && lastB - frei > 1e-9) { teilB += frei; teilStunden++; }
                else if (frei > 0) ganzStunden++;
                stromB += (lastB - frei) / 2.5 + 0.1 * frei / moeglich;
            }
            double lastA = Math.Min(Math.Max(b[h] - 3, 0), 2);
            if (lastA > 0)
            {
                stromA += lastA / (h < 4380 ? 4.5 : 3) + 4 * 0.2 * 0.2 * 0.2;
                laufA++;
            }
        }
        var (zeileB, zeileA) = (k.Erzeuger.Single(z => z.Bezeichner == "KM B"), k.Erzeuger.Single(z => z.Bezeichner == "KM A"));
        Assert.Equal(b.Sum(x => Math.Min(x, 3)) / 1000, zeileB.KaelteMwh, 6);
        Assert.True(freiB > 0 && stromB < zeileB.KaelteMwh * 1000 / 2.5);
        Assert.Equal(freiB / 1000, zeileB.FreiMwh, 9);
        Assert.Equal(stromB / 1000, zeileB.StromMwh, 9);
        Assert.Equal(stromA / 1000, zeileA.StromMwh, 9);
        var rueckkuehlung = k.Rueckkuehlung.Single(z => z.Bezeichner == "KM A");
        // „KM B“ ohne Werk steht mit ihrer teilweisen (Verdichter in derselben Stunde) und ganz freien Kühlung in der Gruppe.
        var teil = k.Rueckkuehlung.Single(z => z.Bezeichner == "KM B");
        Assert.True(teilStunden > 0 && ganzStunden > 0);
        Assert.Equal(teilB / 1000, teil.TeilFreiMwh, 9);
        Assert.Equal(teilStunden, teil.TeilFreiStunden);
        Assert.Equal((freiB - teilB) / 1000, teil.GanzFreiMwh, 9);
        Assert.Equal(ganzStunden, teil.GanzFreiStunden);
        // Der Reiter zeigt sie mit ihren Stunden in der Gruppe „Rückkühlung“.
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        Assert.Contains(MyResource.Resource.SIMERG_LBL_STUNDEN_FREIE_KUEHLUNG, ctx.Render<KaelteanlageReiter>(p => p.Add(r => r.Daten, k)).Find("[data-kachel=rueckkuehlung]").TextContent);
        Assert.Equal(laufA * 4 * 0.008 / 1000, rueckkuehlung.VentilatorstromMwh, 12);
        Assert.Equal(0.0, rueckkuehlung.WasserM3);
    }
}
