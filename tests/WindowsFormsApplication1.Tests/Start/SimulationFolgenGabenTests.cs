/*
 * Renders SimulationSeite with SimulationGaben(5) in bUnit and drives the Dienste delegates of its
 * SimulationKonfigSeite. Konfiguration renders a fresh page on each call, so its Stand shows what
 * the database holds at that moment, while the Dienste change the view until Speichern writes it.
 * Projekt creates the base schema and project 5, and Kontext prepares the bUnit services the page
 * needs. The tests cover the electricity places and the switch of the heat cascade between
 * maintained and automatic order.
 */
using Bunit;
using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten.Simulation;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Folgen der Simulationskonfiguration aus den Gaben der Projektquelle (Schritt 383): ein Platz
/// der Stromfolge wird in der Ansicht geleert und mit „Speichern“ geschrieben, und der Lauf lässt
/// sein Gewerk fort; „Automatik wieder übernehmen“ setzt die gepflegte Kaskade auf die automatische,
/// in die ein neuer Erzeuger danach von selbst kommt.
/// </summary>
[Collection("Datenbank")]
public class SimulationFolgenGabenTests
{
    /// <summary>
    /// Each call renders a new page and returns the configuration component's instance.
    /// </summary>
    private static SimulationKonfigSeite Konfiguration(BunitContext ctx) =>
        ProjektDatenquelleKatalogGabenTests.Zeigen<SimulationSeite>(ctx, new ProjektDatenquelle().SimulationGaben(5))
            .FindComponent<SimulationKonfigSeite>().Instance;

    private static void Projekt()
    {
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (5, 'Schule Süd')");
    }

    /// <summary>
    /// The caller owns the returned context and disposes it.
    /// </summary>
    private static BunitContext Kontext()
    {
        var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        return ctx;
    }

    [Fact]
    public void Ein_geleerter_Stromplatz_steht_verfuegbar_und_der_Lauf_rechnet_sein_Gewerk_nicht()
    {
        using var db = new TestDatenbank();
        Projekt();
        // Bare component rows let plant 2 count as PV with a module and plant 1 as storage with a
        // battery.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_PV\" (\"ID\") VALUES (1)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Stromspeicher\" (\"ID\") VALUES (1)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_PV\", \"ID_SP\") VALUES "
            + "(1, 5, 4, 'Batterie Keller', NULL, 1), (2, 5, 3, 'PV Dach', 1, NULL)");
        using var ctx = Kontext();
        var dienste = Konfiguration(ctx).Dienste!;

        // Empties electricity place 2, the PV place, in the view only.
        dienste.StromAuswahl!(2, "");
        var pv = dienste.Laden!(5).Gruppen[1].Zeilen.Single(z => z.DbWert == "PV");
        Assert.Equal((true, Kachelzustand.Verfuegbar, ""), (pv.Verfuegbar, pv.Kachel.Zustand, pv.Kachel.Rang));
        // The stored places still hold PV, since nothing has been saved yet.
        Assert.True(SimulationFolgen.StromplatzBelegt(5, "PV"));
        Assert.True(dienste.Speichern!());
        // The saved list is separated by semicolons and leaves PV out.
        Assert.Equal("BHKW;SPEICHER;NETZ", DataRepository.ExecuteScalar("SELECT \"Stromplaetze\" FROM \"Tab_Einstellungen\" WHERE \"ID_Projekt\" = 5"));
        Assert.False(SimulationFolgen.StromplatzBelegt(5, "PV"));
        // A freshly rendered page reads the saved state, so PV is no longer chosen.
        Assert.False(Konfiguration(ctx).Stand.PvGewaehlt);

        // A value that does not belong to the place changes nothing; the right one takes the place again.
        dienste.StromAuswahl(2, "SPEICHER");
        Assert.True(dienste.Laden(5).Gruppen[1].Zeilen.Single(z => z.DbWert == "PV").Verfuegbar);
        dienste.StromAuswahl(2, "PV");
        Assert.True(dienste.Speichern());
        // Putting PV back restores the default electricity order.
        Assert.Equal(Deckungsfolge.STROM, SimulationFolgen.Stromplaetze(5));
    }

    [Fact]
    public void Automatik_ersetzt_die_gepflegte_Kaskade_und_nimmt_neue_Erzeuger_von_selbst_auf()
    {
        using var db = new TestDatenbank();
        Projekt();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\") VALUES "
            + "(1, 5, 10, 'Gaskessel'), (2, 5, 1, 'Sole-WP')");
        // A cascade entry set by hand makes the cascade count as maintained.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Einstellungen\" (\"ID_Projekt\", \"Kaskade_1\") VALUES (5, 'Heizkessel')");
        using var ctx = Kontext();
        var konfig = Konfiguration(ctx);
        Assert.True(konfig.Stand.KaskadeGepflegt);

        konfig.Dienste!.AutomatikUebernehmen!();
        // The automatic order puts the heat pump before the boiler.
        Assert.Equal(new[] { "Wärmepumpe", "Heizkessel" }, KonfigurationCtrl.KaskadeLesen(5));
        Assert.False(konfig.Dienste.Laden!(5).KaskadeGepflegt);
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\") VALUES (3, 5, 11, 'BHKW')");
        // In automatic mode the new CHP plant joins at the end without any save.
        Assert.Equal(new[] { "Wärmepumpe", "Heizkessel", "BHKW" }, KonfigurationCtrl.KaskadeLesen(5));

        // An order set by hand and saved is maintained again; new plants stay out.
        var dienste = Konfiguration(ctx).Dienste!;
        // Moving the CHP plant one place up gives Wärmepumpe, BHKW, Heizkessel.
        dienste.Verschieben!("BHKW", -1);
        Assert.True(dienste.Speichern!());
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\") VALUES (4, 5, 2, 'Kollektor')");
        // The saved order is maintained again, so the collector plant added afterwards does not
        // appear in it.
        Assert.Equal(new[] { "Wärmepumpe", "BHKW", "Heizkessel" }, KonfigurationCtrl.KaskadeLesen(5));
        Assert.True(Konfiguration(ctx).Stand.KaskadeGepflegt);
    }
}
