using System.Threading;
using Bunit;
using EPOS.UI.Dialoge.Simulation;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten.Simulation;
using Microsoft.Extensions.DependencyInjection;
using WindowsFormsApplication1.MyResource;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Der Betrieb der Erzeuger: der Betriebsmodus einer Wärmepumpe und ihre Priorität (Platz in der
/// Kaskade) aus den Gaben der Simulationskonfiguration, und im Lauf die Sperrzeiten.
/// </summary>
[Collection("Datenbank")]
public class SimulationBetriebTests
{
    [Fact]
    public void Betriebsmodus_zeigt_den_Dialog_und_Modus_und_Prioritaet_kommen_an()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (5, 'Schule Süd'), (6, 'Fremd')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\") VALUES "
            + "(1, 5, 1, 'Sole-WP Halle'), (2, 5, 10, 'Gaskessel'), (4, 6, 1, 'Fremde WP')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Einstellungen\" (\"ID_Projekt\", \"Kaskade_1\") VALUES (5, 'Heizkessel')");
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var konfig = ProjektDatenquelleKatalogGabenTests.Zeigen<SimulationSeite>(ctx, new ProjektDatenquelle().SimulationGaben(5))
            .FindComponent<SimulationKonfigSeite>();
        var dienste = konfig.Instance.Dienste;
        IReadOnlyDictionary<string, object?> Gaben(int id) => dienste.BetriebsmodusGaben!(id)!.ToDictionary(g => g.Key, g => (object?)g.Value);

        // Only heat pumps of the project have a mode; without a stored one the dialog offers runtime.
        Assert.Null(dienste.BetriebsmodusGaben!(2));
        Assert.Null(dienste.BetriebsmodusGaben(4));
        var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<BetriebsmodusDialog>(ctx, Gaben(1));
        Assert.Contains("Betriebsmodus - Sole-WP Halle", dialog.Markup);
        Assert.Equal(BetriebsmodusDialog.LAUFZEIT, dialog.Instance.Auswahl);
        dienste.BetriebsmodusSchreiben!(1, "PV");
        dienste.BetriebsmodusSchreiben(1, "Turbo");
        Assert.Equal("PV", DataRepository.ExecuteScalar("SELECT \"Betriebsmodus\" FROM \"Tab_Energieanlagen\" WHERE \"ID\" = 1"));
        Assert.Equal(BetriebsmodusDialog.PV, ProjektDatenquelleKatalogGabenTests.Zeigen<BetriebsmodusDialog>(ctx, Gaben(1)).Instance.Auswahl);

        // The priority is the place in the cascade: the heat pump is taken in and moved to the front, and the cascade is written.
        dienste.PrioritaetSchreiben!(1, 1);
        Assert.Equal(new[] { "Wärmepumpe", "Heizkessel" }, KonfigurationCtrl.KaskadeLesen(5));
        Assert.Equal(1, dienste.Laden!(5).Gruppen.Single().Zeilen.Single(z => z.IdAnlage == 1).Prioritaet);
        dienste.PrioritaetSchreiben(1, 9);
        Assert.Equal(new[] { "Heizkessel", "Wärmepumpe" }, KonfigurationCtrl.KaskadeLesen(5));
    }

    [Fact]
    public void Kachel_der_Waermepumpe_traegt_Chips_fuer_Modus_und_Prioritaet_und_ihr_Doppelklick_erreicht_den_Dienst()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (5, 'Schule Süd')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"Betriebsmodus\") VALUES "
            + "(1, 5, 1, 'Sole-WP Halle', 'Leistung'), (2, 5, 10, 'Gaskessel', NULL)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Einstellungen\" (\"ID_Projekt\", \"Kaskade_1\", \"Kaskade_2\") VALUES (5, 'Wärmepumpe', 'Heizkessel')");
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var konfig = ProjektDatenquelleKatalogGabenTests.Zeigen<SimulationSeite>(ctx, new ProjektDatenquelle().SimulationGaben(5))
            .FindComponent<SimulationKonfigSeite>();

        // Only the heat pump has chips that open an editor: its stored mode and its place 1.
        var chips = konfig.FindAll("button.epos-chip--ziel").Select(c => c.TextContent).ToList();
        Assert.Equal(new[] { Resource.SIM_MODUS_LEISTUNG, string.Format(Resource.SIM_KARTE_WPPRIO, 1) }, chips);

        konfig.FindAll("button.epos-chip--ziel")[0].DoubleClick();
        var dialog = konfig.FindComponent<BetriebsmodusDialog>();
        Assert.Equal(BetriebsmodusDialog.LEISTUNG, dialog.Instance.Auswahl);
        konfig.InvokeAsync(() => dialog.Instance.Geschlossen.InvokeAsync("PV"));
        Assert.Equal("PV", DataRepository.ExecuteScalar("SELECT \"Betriebsmodus\" FROM \"Tab_Energieanlagen\" WHERE \"ID\" = 1"));

        konfig.FindAll("button.epos-chip--ziel")[1].DoubleClick();
        var frage = konfig.FindComponents<WertAbfrage>().Single(w => w.Instance.Offen);
        konfig.InvokeAsync(() => frage.Instance.Beantwortet.InvokeAsync(2.0));
        Assert.Equal(new[] { "Heizkessel", "Wärmepumpe" }, KonfigurationCtrl.KaskadeLesen(5));
    }

    [Fact]
    public void Lauf_gesperrter_Erzeuger_deckt_im_Sperrfenster_nichts_und_der_naechste_uebernimmt()
    {
        using var db = new TestDatenbank();
        SimulationsjahrTests.ProjektAnlegen("Wärmepumpe", "Heizkessel");
        // Simple blocking time 11 to 13 o'clock: the heat pump and its heating rod stop for two hours a day,
        // the boiler runs its 8 kW (in the second half year 2 kWh more than the 6 it covers otherwise).
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Energieanlagen\" SET \"Sperrung\" = 1, \"Sperrzeit_von\" = 11, \"Sperrzeit_bis\" = 13 WHERE \"ID\" = 10");
        new SimulationControl().Rechnen(1, null, CancellationToken.None);
        var d = ProjektDatenquelle.ErgebnisDatenLaden(1);
        Assert.Equal(109.5 * 22 / 24, d.Waermepumpe.WaermeproduktionMwh, 6);
        Assert.Equal(8.76 * 22 / 24, d.Waermepumpe.HeizstabWaermeproduktionMwh, 6);
        Assert.Equal(61.32 + 0.73, d.Heizkessel.GedecktMwh, 6);
        Assert.Equal(4.38 + 4.38 + 4.745, d.Uebersicht.RestwaermeMwh, 6);

        // A blocking window that leaves the heating rod free: only the heat pump stops.
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Energieanlagen\" SET \"Sperrung\" = 0 WHERE \"ID\" = 10");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Sperrfenster\" (\"ID_Energieanlage\", \"VonH\", \"DauerH\", \"Wochentage\", \"HeizstabGesperrt\") VALUES (10, 11, 2, 127, 0)");
        new SimulationControl().Rechnen(1, null, CancellationToken.None);
        d = ProjektDatenquelle.ErgebnisDatenLaden(1);
        Assert.Equal(109.5 * 22 / 24, d.Waermepumpe.WaermeproduktionMwh, 6);
        Assert.Equal(8.76, d.Waermepumpe.HeizstabWaermeproduktionMwh, 6);
        Assert.Equal(61.32 + 0.73, d.Heizkessel.GedecktMwh, 6);
    }
}
