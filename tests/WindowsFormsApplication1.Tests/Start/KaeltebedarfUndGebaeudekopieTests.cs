/*
 * Exercises two data-source entry points on a freshly migrated database: the cooling-demand page
 * data from KaeltebedarfGaben and the building catalogue admin data from GebaeudeAdminGaben. The
 * cooling tests build rows with the returned Aufnehmen function, add them to the shared Zeilen
 * list and call Speichern. They then read the result back through a new data source and through
 * SimulationControl. Two of them render BedarfsProfileDialog in bUnit with reopened data to change
 * the saved row before saving again. The last test duplicates and deletes catalogue buildings
 * through the returned functions.
 */
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Standards;
using Bunit;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Der Kältebedarf des Projekts über die Kachel des Reiters Kältebedarf und „Duplizieren“ der
/// Gebäudeverwaltung, beide durch ihre Gaben auf neuer Datenbank.
/// </summary>
[Collection("Datenbank")]
public class KaeltebedarfUndGebaeudekopieTests
{
    /// <summary>
    /// Checks the start tile and the null result for no project, then adds a catalogue profile,
    /// saves it and reads it back from the page and the simulation.
    /// </summary>
    [Fact]
    public void Kaeltebedarf_wird_aus_dem_Katalog_aufgenommen_gespeichert_und_von_der_Simulation_gelesen()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        // No ID is given; the later calls address this project as 1.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"Projektname\") VALUES ('Bürohaus Süd')");
        // Only Monat_1 and Monat_7 are set on the catalogue profile, and ReadOnly 0 marks it
        // editable.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Kaeltebedarf_STAMM\" (\"Bezeichner\", \"Monat_1\", \"Monat_7\", \"ReadOnly\") VALUES ('Serverraum', 1, 1, 0)");
        var quelle = new ProjektDatenquelle();

        // Die Kachel des Reiters führt zum Dialog; ohne gespeichertes Projekt gibt es keine Gaben.
        Assert.Contains(quelle.Startkacheln(1), k => k.Reiter == "KAELTEBEDARF" && k.Schluessel == "Form_Kaeltebedarf");
        // Project id 0 yields no page data at all.
        Assert.Null(quelle.KaeltebedarfGaben(0));

        var gaben = quelle.KaeltebedarfGaben(1)!;
        Assert.Equal(BedarfsArt.Kaelte, gaben["Art"]);
        // The page is opened with Wizard false.
        Assert.Equal(false, gaben["Wizard"]);
        var zeilen = (List<BedarfsProfilZeile>)gaben["Zeilen"];
        // Aufnehmen builds a row from the catalogue name; the test adds it to Zeilen itself, since
        // Speichern works from that list.
        var zeile = ((Func<string, BedarfsProfilZeile>)gaben["Aufnehmen"])("Serverraum");
        zeile.Summe = 43.8;
        zeilen.Add(zeile);
        // An empty string from Speichern means the save succeeded.
        Assert.Equal("", ((Func<string>)gaben["Speichern"])());

        // Wieder geöffnet steht die Zeile mit ihrer Summe da, und die Simulation liest sie.
        var wieder = (List<BedarfsProfilZeile>)quelle.KaeltebedarfGaben(1)!["Zeilen"];
        Assert.Equal(("Serverraum", 43.8), (wieder.Single().Name, wieder.Single().Summe));
        // The simulation series sums to 43 800, so dividing by 1000 matches the row total of 43.8,
        // checked to six places.
        Assert.Equal(43.8, SimulationControl.KaeltebedarfLesen(1).Sum() / 1000, 6);
    }

    /// <summary>
    /// Die Kälteart, in der Bedarfsseite gewählt, steht danach in der Zuordnung, die Seite zeigt sie wieder, und die
    /// Simulation zählt die Zeile als Prozesskälte (43,8 MWh); bisher bot die Seite keine Kälteart und ließ die Spalte leer.
    /// </summary>
    [Fact]
    public void Kaelteart_aus_der_Bedarfsseite_wird_gespeichert_und_als_Prozesskaelte_gezaehlt()
    {
        // Saves a process-cooling row, changes its cooling kind in the rendered dialog, and checks
        // the stored column, the reopened row and the simulation's process share.
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"Projektname\") VALUES ('Werk')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Kaeltebedarf_STAMM\" (\"Bezeichner\", \"Monat_1\", \"Monat_7\", \"ReadOnly\") VALUES ('Prozesskälte', 1, 1, 0)");
        var gaben = new ProjektDatenquelle().KaeltebedarfGaben(1)!;
        var zeile = ((Func<string, BedarfsProfilZeile>)gaben["Aufnehmen"])("Prozesskälte");
        zeile.Summe = 43.8;
        ((List<BedarfsProfilZeile>)gaben["Zeilen"]).Add(zeile);
        Assert.Equal("", ((Func<string>)gaben["Speichern"])());

        // Fresh page data so the dialog edits the saved row, not the one still in memory.
        gaben = new ProjektDatenquelle().KaeltebedarfGaben(1)!;
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<EPOS.UI.Dienste.IHilfeDienst, EPOS.UI.Dienste.KeineHilfe>();
        var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<BedarfsProfileDialog>(ctx, gaben.ToDictionary(g => g.Key, g => (object?)g.Value));
        // The row's pencil opens its edit fields.
        dialog.Find(".epos-zeilenstift").Click();
        // The cooling-kind field is the one whose entries include the process entry; its Auswahl
        // starts at 0.
        var feld = dialog.FindComponents<Auswahlfeld>().Single(f => f.Instance.Eintraege.Any(e => e.Name == MyResource.Resource.KAELTE_ART_PROZESS));
        Assert.Equal(0, feld.Instance.Auswahl);
        // Selecting value "1" stores "PROZESS", as the query below shows.
        feld.Find("select").Change("1");
        // Saves through the same data the dialog was rendered with, so the edit in the dialog is
        // what gets written.
        Assert.Equal("", ((Func<string>)gaben["Speichern"])());

        Assert.Equal("PROZESS", DataRepository.ExecuteScalar("SELECT \"Kaelte_Art\" FROM \"Z_Projekt_Kaeltebedarf\""));
        Assert.Equal("PROZESS", ((List<BedarfsProfilZeile>)new ProjektDatenquelle().KaeltebedarfGaben(1)!["Zeilen"]).Single().KaelteArt);
        // Laufergebnis collects the split by cooling kind; KaelteProzess must carry the whole 43.8
        // after dividing by 1000.
        var lauf = new SimulationControl.Laufergebnis();
        SimulationControl.KaeltebedarfLesen(1, null, lauf);
        Assert.Equal(43.8, lauf.KaelteProzess.Sum() / 1000, 6);
    }

    /// <summary>
    /// Ein Prozesskälteprofil, in der Bedarfsseite an den Kältespeicher gebunden, den eine Wärmepumpe als Quelle nimmt,
    /// ist dessen Regeneration im Lauf (43,8 MWh) und geht nicht an die Kältemaschinen; bisher schrieb die Seite die
    /// Bindung nicht und der Speicher blieb ohne Regeneration.
    /// </summary>
    [Fact]
    public void Kaeltespeicher_aus_der_Bedarfsseite_wird_gebunden_und_vom_Profil_regeneriert()
    {
        // Binds a process-cooling row to a cold store that a heat pump uses as its source and
        // checks where the demand goes.
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"Projektname\") VALUES ('Werk')");
        // Store 30 is used for cooling in project 1, so it is offered in the row's store choice.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Pufferspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Verwendung\", \"Gesamtvolumen\", \"Vorlauf\", \"Ruecklauf\") "
            + "VALUES (30, 1, 'Eisspeicher', 'Kaelte', 1000, 6, 12)");
        // The heat pump takes buffer 30 as its source through WQ_Typ and WQ_ID_Puffer.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"WQ_Typ\", \"WQ_ID_Puffer\") VALUES (1, 1, 'WP', 'Pufferspeicher', 30)");
        // The catalogue profile already carries PROZESS, so the new row inherits it, as checked
        // below.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Kaeltebedarf_STAMM\" (\"Bezeichner\", \"Monat_1\", \"Monat_7\", \"Kaelte_Art\", \"ReadOnly\") VALUES ('Prozesskälte', 1, 1, 'PROZESS', 0)");
        var gaben = new ProjektDatenquelle().KaeltebedarfGaben(1)!;
        var zeile = ((Func<string, BedarfsProfilZeile>)gaben["Aufnehmen"])("Prozesskälte");
        zeile.Summe = 43.8;
        ((List<BedarfsProfilZeile>)gaben["Zeilen"]).Add(zeile);
        Assert.Equal("PROZESS", zeile.KaelteArt);

        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<EPOS.UI.Dienste.IHilfeDienst, EPOS.UI.Dienste.KeineHilfe>();
        var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<BedarfsProfileDialog>(ctx, gaben.ToDictionary(g => g.Key, g => (object?)g.Value));
        dialog.Find(".epos-zeilenstift").Click();
        // The store field is found by its "Eisspeicher" entry and set to value "30", the store's
        // id.
        dialog.FindComponents<Auswahlfeld>().Single(f => f.Instance.Eintraege.Any(e => e.Name == "Eisspeicher")).Find("select").Change("30");
        Assert.Equal("", ((Func<string>)gaben["Speichern"])());

        // The binding is stored on the cooling-demand assignment.
        Assert.Equal(30L, DataRepository.ExecuteScalar("SELECT \"ID_Pufferspeicher\" FROM \"Z_Projekt_Kaeltebedarf\""));
        // The bound process cooling for store 30 carries the full 43.8 after dividing by 1000.
        Assert.Equal(43.8, SimulationControl.GebundeneProzesskaelte(1, 30).Sum() / 1000, 6);
        // The plain cooling-demand read returns zero, so the bound row is not also counted for the
        // machines.
        Assert.Equal(0, SimulationControl.KaeltebedarfLesen(1).Sum(), 6);
    }

    /// <summary>
    /// Duplicates a shipped catalogue building with its zones, checks the rejected names, then
    /// deletes the copy but not the original.
    /// </summary>
    [Fact]
    public void Gebaeude_wird_mit_seinen_Zonen_dupliziert_und_die_Kopie_ist_ein_eigener_Satz()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        // ReadOnly 1 marks this building as shipped; the zone rows below point to it as building
        // 1.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Gebaeude_STAMM\" (\"Gebaeudename\", \"Beschreibung\", \"ReadOnly\") VALUES ('Schule 1970', 'Altbau', 1)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Zone_STAMM\" (\"ID_Gebaeude\", \"Bezeichner\", \"Rang\") VALUES (1, 'Klassen', 1), (1, 'Flur', 2)");
        var gaben = new ProjektDatenquelle().GebaeudeAdminGaben()!;
        var duplizieren = (Func<int, string, KatalogSpeicherErgebnis>)gaben["Duplizieren"]!;

        // Leerer und belegter Name werden abgewiesen, ohne etwas zu schreiben.
        Assert.False(duplizieren(1, " ").Ok);
        // A name differing only in case from an existing building is refused too.
        Assert.False(duplizieren(1, "schule 1970").Ok);
        var ergebnis = duplizieren(1, "Schule 1970 saniert");
        Assert.True(ergebnis.Ok, ergebnis.Meldung);

        var kopie = DataRepository.GetDataTable("SELECT \"ID\", \"Beschreibung\", \"ReadOnly\" FROM \"Tab_Gebaeude_STAMM\" WHERE \"Gebaeudename\" = 'Schule 1970 saniert'").Rows[0];
        // The copy keeps the description, and its ReadOnly of 0 makes it editable.
        Assert.Equal(("Altbau", 0L), ((string)kopie["Beschreibung"], Convert.ToInt64(kopie["ReadOnly"])));
        // Both zones are copied to the new building id and keep their rank order.
        Assert.Equal(new[] { "Klassen", "Flur" }, DataRepository.GetDataTable("SELECT \"Bezeichner\" FROM \"Tab_Zone_STAMM\" WHERE \"ID_Gebaeude\" = ? ORDER BY \"Rang\"",
            new DbParam("?", kopie["ID"])).Rows.Cast<System.Data.DataRow>().Select(r => (string)r[0]));

        // Der ausgelieferte Satz bleibt gesperrt, die Kopie lässt sich löschen, das Original behält seine Zonen.
        var loeschen = (Func<string, bool>)gaben["Loeschen"]!;
        // Deleting the read-only original returns false.
        Assert.False(loeschen("Schule 1970"));
        Assert.True(loeschen("Schule 1970 saniert"));
        // After the copy is deleted, building 1 still has its two zones.
        Assert.Equal(2L, DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Zone_STAMM\" WHERE \"ID_Gebaeude\" = 1"));
    }
}
