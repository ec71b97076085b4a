using System;
using System.Linq;
using System.Threading;
using EPOS.UI.Seiten.Simulation;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Der Jahreslauf liest die Bereitschaft des Kessels, die die Simulationsansicht schreibt, und
/// schreibt seine Meldungen (Schritt 384); die Ergebnisseite zeigt beides.
/// </summary>
[Collection("Datenbank")]
public class SimulationLaufmeldungenTests
{
    /// <summary>
    /// Der Gaskessel (8 kW, η 0,9, Bereitschaftsverlust 5 % = 0,4 kW) allein vor 20 kWh Heizung je
    /// Stunde in der ersten Jahreshälfte, ohne Bedarf in der zweiten; 1000 h/a Bereitschaft.
    /// </summary>
    [Fact]
    public void Lauf_rechnet_die_Kesselbereitschaft_in_den_Brennstoff_und_meldet_den_ungedeckten_Bedarf()
    {
        using var db = new TestDatenbank();
        SimulationsjahrTests.ProjektAnlegen("Heizkessel", "");
        SchemaMigration.Ausfuehren();
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_WaermebedarfDaten\" SET \"Wert\" = 0 WHERE \"Stunde\" > 4380");
        DataRepository.ExecuteNonQuery("DELETE FROM \"Z_Projekt_Brauchwasser\"");
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Heizkessel\" SET \"Betriebsbereitschaftverlust\" = 5, \"Bereitschaft_Einheit\" = '%'");
        var parameter = SimulationAnsichtDienste.Aus(new ProjektDatenquelle().SimulationGaben(1)!.ToDictionary(g => g.Key, g => g.Value!))!.Parameter!;
        parameter.BereitschaftSchreiben!(1000);

        new SimulationControl().Rechnen(1, null, CancellationToken.None);
        var d = ProjektDatenquelle.ErgebnisDatenLaden(1);

        Assert.Equal(1000, d.Heizkessel.Bereitschaftsstunden);
        Assert.Equal(400.0, d.Heizkessel.BereitschaftsverlustKwh, 6);
        // 8 kWh je Stunde bis Juni durch 0,9, dazu 0,4 MWh Bereitschaft.
        Assert.Equal(4.38 * 8 / 0.9 + 0.4, d.KesselBrennstoffe.Sum(z => z.Wert), 6);
        // 12 kWh je Stunde bleiben bis Juni offen: 52,56 MWh.
        Assert.Equal(1, d.LaufmeldungenAnzahl);
        Assert.StartsWith(MyResource.Resource.SIMENG_WAERME_UNTERDECKUNG + " (52", d.Laufmeldungen);
    }
}
