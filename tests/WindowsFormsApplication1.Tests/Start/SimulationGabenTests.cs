/*
 * Uses project 5, with a second project 6 whose plants must never appear. The first two tests
 * render SimulationSeite in bUnit and work on the Stand and Dienste of its SimulationKonfigSeite.
 * The third builds SimulationAnsichtDienste.Aus directly from the gaben without rendering and
 * reaches the configuration services under the key "Dienste". Cascade, cooling order, parameter
 * and block-reason changes are read back through the services or straight from the tables. Kaskade
 * joins the stored cascade with commas.
 */
using Bunit;
using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten.Simulation;
using Microsoft.Extensions.DependencyInjection;
using WindowsFormsApplication1.MyResource;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Simulationsansicht aus den Gaben der Projektquelle: die Wärmeerzeuger des Projekts stehen in
/// der Konfiguration, die Kaskade wird in der Ansicht umgestellt und mit „Speichern“ geschrieben, die
/// Laufparameter lesen und schreiben den Einstellungssatz, und der Lauf ist ohne Klimaregion oder
/// ohne Erzeuger in der Kaskade gesperrt. PV und Stromspeicher stehen auf der Stromseite, die
/// Kältemaschinen-Anlage lädt und speichert ihre Konfiguration.
/// </summary>
[Collection("Datenbank")]
public class SimulationGabenTests
{
    /// <summary>
    /// Reads the cascade as stored for project 5, not the view's order.
    /// </summary>
    private static string Kaskade() => string.Join(",", KonfigurationCtrl.KaskadeLesen(5));

    [Fact]
    public void Konfiguration_zeigt_die_Erzeuger_und_schreibt_die_umgestellte_Kaskade_beim_Speichern()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (5, 'Schule Süd'), (6, 'Fremd')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\") VALUES "
            + "(1, 5, 1, 'Sole-WP Halle'), (2, 5, 10, 'Gaskessel'), (3, 5, 12, 'Puffer'), (4, 6, 11, 'Fremdes BHKW'), (5, 5, 13, 'Kältemaschine Dach')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Einstellungen\" (\"ID_Projekt\", \"Kaskade_1\", \"Kaskade_2\") VALUES (5, 'Heizkessel', 'BHKW')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Gebaeude\" (\"ID\", \"ID_Projekt\", \"Gebaeudename\") VALUES (8, 5, 'Turnhalle')");
        var quelle = new ProjektDatenquelle();
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();

        // An unknown project gives no gaben at all.
        Assert.Null(quelle.SimulationGaben(99));
        var gaben = quelle.SimulationGaben(5);
        var seite = ProjektDatenquelleKatalogGabenTests.Zeigen<SimulationSeite>(ctx, gaben);
        var konfig = seite.FindComponent<SimulationKonfigSeite>();
        Assert.Contains("Sole-WP Halle", konfig.Markup);
        Assert.DoesNotContain("Fremdes BHKW", konfig.Markup);
        // The building row opens the building dialog on its project copy.
        Assert.Equal("Turnhalle", konfig.Instance.Stand.Gebaeude.Zeilen.Single().Name);
        // A known building yields gaben carrying its ID; an unknown building ID gives null.
        Assert.Equal(8, konfig.Instance.Dienste.GebaeudeDialogGaben!(8)!["IdGebaeude"]);
        Assert.Null(konfig.Instance.Dienste.GebaeudeDialogGaben(9));
        // Places first in cascade order (BHKW without a plant keeps its place), then the heat pump as available.
        var zeilen = konfig.Instance.Stand.Gruppen.Single().Zeilen;
        // The CHP place has plant ID 0 because project 5 has no CHP plant; the buffer tank does
        // not show up as a row.
        Assert.Equal(new[] { ("Heizkessel", 2, Kachelzustand.Aufgenommen), ("BHKW", 0, Kachelzustand.Aufgenommen), ("Wärmepumpe", 1, Kachelzustand.Verfuegbar) },
            zeilen.Select(z => (z.DbWert, z.IdAnlage, z.Kachel.Zustand)));

        // Taking in, moving and removing change the view only; saving writes the four places.
        var dienste = konfig.Instance.Dienste;
        // After these three steps the view reads Heizkessel, Wärmepumpe: taking in adds the heat
        // pump last, one move up puts it before BHKW, and removing drops BHKW.
        dienste.Aufnehmen!("Wärmepumpe");
        dienste.Verschieben!("Wärmepumpe", -1);
        dienste.Entfernen!("BHKW");
        // The stored cascade is still the old one.
        Assert.Equal("Heizkessel,BHKW", Kaskade());
        Assert.Equal(new[] { "Heizkessel", "Wärmepumpe" }, dienste.Laden!(5).Gruppen.Single().Zeilen.Where(z => !z.Verfuegbar).Select(z => z.DbWert));
        // The first move puts the heat pump in front; the second finds it already first and leaves
        // the order as it is.
        dienste.Verschieben("Wärmepumpe", -1);
        dienste.Verschieben("Wärmepumpe", -1);
        Assert.True(dienste.Speichern!());
        Assert.Equal("Wärmepumpe,Heizkessel", Kaskade());
        // Unused places are written as NULL.
        Assert.Equal(DBNull.Value, DataRepository.ExecuteScalar("SELECT \"Kaskade_3\" FROM \"Tab_Einstellungen\" WHERE \"ID_Projekt\" = 5"));

        // The cooling sequence: moving swaps the places through the ranks, the default drops them again.
        Assert.Equal(new[] { 1, 5 }, konfig.Instance.Stand.Kaeltebereich.Erzeuger.Select(e => e.IdAnlage));
        // Both moves return null; the second finds the chiller already first.
        Assert.Null(dienste.KaelteVerschieben!(5, -1));
        Assert.Null(dienste.KaelteVerschieben(5, -1));
        Assert.Equal(new[] { 5, 1 }, dienste.Laden(5).Kaeltebereich.Erzeuger.Select(e => e.IdAnlage));
        // Resetting to the default order drops the maintained flag and restores 1, 5.
        Assert.Null(dienste.KaelteVorgabefolge!());
        var kaelte = dienste.Laden(5).Kaeltebereich;
        Assert.False(kaelte.FolgeGepflegt);
        Assert.Equal(new[] { 1, 5 }, kaelte.Erzeuger.Select(e => e.IdAnlage));
    }

    [Fact]
    public void Strom_zeigt_PV_und_Speicher_mit_Komponente_und_Kaeltemaschine_laedt_und_speichert_ihre_Konfiguration()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (5, 'Schule Süd'), (6, 'Fremd')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_PV\" (\"ID\") VALUES (1)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Stromspeicher\" (\"ID\") VALUES (1)");
        // Plant 3 is PV without a module and plant 5 belongs to project 6, so neither may appear.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"Anzahl\", \"ID_PV\", \"ID_SP\") VALUES "
            + "(1, 5, 4, 'Batterie Keller', 1, NULL, 1), (2, 5, 3, 'PV Dach', 1, 1, NULL), (3, 5, 3, 'PV ohne Modul', 1, NULL, NULL), "
            + "(4, 5, 13, 'Kältemaschine Dach', 1, NULL, NULL), (5, 6, 13, 'Fremde KM', 1, NULL, NULL)");
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var konfig = ProjektDatenquelleKatalogGabenTests.Zeigen<SimulationSeite>(ctx, new ProjektDatenquelle().SimulationGaben(5)).FindComponent<SimulationKonfigSeite>();

        // Only plants with their component run; PV before the storage as in the fixed power order.
        var stand = konfig.Instance.Stand;
        // Group 1 is the electricity side; each tuple holds the stored value, the place and the
        // plant ID.
        Assert.Equal(new[] { ("PV", 2, 2), ("SPEICHER", 3, 1) }, stand.Gruppen[1].Zeilen.Select(z => (z.DbWert, z.StromPlatz, z.IdAnlage)));
        Assert.True(stand.PvGewaehlt && stand.Stromspeicherstand.Vorhanden);
        Assert.Contains("Batterie Keller", konfig.Markup);
        Assert.Contains("epos-simkonfig-auslegung", konfig.Markup);

        var dienste = konfig.Instance.Dienste;
        // Plant 5 belongs to project 6, so its configuration does not load.
        Assert.Null(dienste.KaeltemaschineKonfigurationLaden!(5));
        var km = dienste.KaeltemaschineKonfigurationLaden(4)!;
        Assert.Equal("Kältemaschine Dach", km.Daten.Bezeichner);
        km.Daten.Bezeichner = "Kälte Nord";
        // Saving returns null and writes the new name to the plant row.
        Assert.Null(dienste.KaeltemaschineKonfigurationSpeichern!(km.Daten));
        Assert.Equal("Kälte Nord", DataRepository.ExecuteScalar("SELECT \"Bezeichner\" FROM \"Tab_Energieanlagen\" WHERE \"ID\" = 4"));
    }

    [Fact]
    public void Parameter_und_Sperrgrund_folgen_dem_Einstellungssatz_und_der_Klimaregion()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Klimaregion\" (\"ID\", \"Bezeichner\") VALUES (1, 'Potsdam')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (5, 'Schule Süd')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID_Projekt\", \"ID_Type\", \"Bezeichner\") VALUES (5, 1, 'WP')");
        // Aus takes the gaben as a dictionary of non-null values.
        var dienste = SimulationAnsichtDienste.Aus(new ProjektDatenquelle().SimulationGaben(5)!.ToDictionary(g => g.Key, g => g.Value!))!;
        var konfig = (SimulationKonfigDienste)dienste.Konfiguration!["Dienste"];

        // Without a settings row the defaults load; the writers create the row.
        var parameter = dienste.Parameter!;
        // Defaults apply while no settings row exists.
        Assert.Equal((BhkwLeistungsgrenzeVorgabe.VORGABE_PROZENT, false, null), (parameter.Laden!().UntersteLeistungsgrenze, parameter.Laden().Kuehlbetrieb, parameter.Laden().Anlagenkopplung));
        parameter.LeistungsgrenzeSchreiben!(45);
        Assert.True(parameter.KuehlbetriebSchreiben!(true));
        Assert.True(parameter.AnlagenkopplungSchreiben!("AK2"));
        // "AK9" is refused and the stored "AK2" stays, as checked below.
        Assert.False(parameter.AnlagenkopplungSchreiben("AK9"));
        // Sets a block from 11 to 13 on every plant of project 5.
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Energieanlagen\" SET \"Sperrung\" = 1, \"Sperrzeit_von\" = 11, \"Sperrzeit_bis\" = 13 WHERE \"ID_Projekt\" = 5");
        var zeiten = parameter.ErzeugerBetriebszeitenLaden!(1, "Wärmepumpe")!;
        Assert.Equal((true, (int?)11, (int?)13), (zeiten.Sperrung, zeiten.SperrzeitVon, zeiten.SperrzeitBis));
        // The project has no boiler, so the boiler request returns null.
        Assert.Null(parameter.ErzeugerBetriebszeitenLaden(2, "Heizkessel"));
        Assert.Equal((45, true, "AK2"), (parameter.Laden().UntersteLeistungsgrenze, parameter.Laden().Kuehlbetrieb, parameter.Laden().Anlagenkopplung));

        // First the climate region, then the empty cascade; nothing blocks once both are there.
        Assert.Equal(Resource.SIMENG_KEINE_KLIMAREGION, dienste.Sperrgrund!());
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Projekt\" SET \"ID_Klimaregion\" = 1 WHERE \"ID\" = 5");
        Assert.Equal(Resource.SIMENG_KEINE_KONFIGURATION, dienste.Sperrgrund());
        // Taking the heat pump in through the configuration services clears the block here without
        // any Speichern call.
        konfig.Aufnehmen!("Wärmepumpe");
        Assert.Equal("", dienste.Sperrgrund());
    }
}
