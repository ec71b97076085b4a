/*
 * Exercises the buffer-tank, drinking-water and building-selection paths of the simulation
 * configuration on fresh databases. The tests get their dictionaries either from the
 * SimulationSeite's Dienste or directly from the static ProjektDatenquelle.PufferverwaltungGaben,
 * then render dialogs with the shared Zeigen helper or call the delegates. They check that taking
 * in and removing tanks touches only the project's rows and their links, and that catalogue
 * records are protected when delivered. The remaining tests click through the rendered dialog,
 * confirm a hidden field's error does not block saving, and see an added tank on the assistant's
 * buffer page.
 */
using Bunit;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten.Simulation;
using Microsoft.Extensions.DependencyInjection;
using WindowsFormsApplication1.MyResource;
using Xunit;
using ErzeugerZeile = EPOS.UI.Dialoge.Erzeuger.ErzeugerZeile;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Wege der Simulationskonfiguration zu Pufferspeichern, Trinkwarmwasser und Gebäudeauswahl aus
/// den Gaben der Projektquelle auf einer neuen Datenbank: die Pufferverwaltung zeigt die Puffer des
/// Projekts und den Katalog, Aufnehmen und Entfernen kommen an, ein fremdes Projekt bleibt unberührt;
/// die Brauchwasserkachel liest die Profile des Projekts.
/// </summary>
[Collection("Datenbank")]
public class ProjektDatenquellePufferGabenTests
{
    /// <summary>
    /// Reads a scalar as double, so counts and stored numbers compare alike.
    /// </summary>
    private static double Zahl(string sql) => Convert.ToDouble(DataRepository.ExecuteScalar(sql));

    /// <summary>
    /// Sets up a bUnit context with loose JavaScript and no help service; the caller disposes it.
    /// </summary>
    private static BunitContext Kontext()
    {
        var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        return ctx;
    }

    [Fact]
    public void Pufferverwaltung_zeigt_das_Projekt_nimmt_auf_und_entfernt_samt_Verbindungen()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        // Project 6 is the other project; its tank 2 and links must survive everything done for
        // project 5.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (5, 'Schule Süd'), (6, 'Fremd')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Pufferspeicher_STAMM\" (\"ID\", \"Bezeichner\", \"Hersteller\", \"Speichertyp\", \"Gesamtvolumen\", \"Vorlauf\", \"Ruecklauf\", \"Investitionskosten\", \"ReadOnly\") VALUES "
            + "(3, 'Schichtspeicher 1000', 'Wärmewerk', 'Schichten', 1000, 70, 40, 2500, 0)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Pufferspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Gesamtvolumen\", \"Vorlauf\", \"Ruecklauf\") VALUES "
            + "(1, 5, 'Puffer Keller', 500, 55, 35), (2, 6, 'Fremdpuffer', 800, 60, 40)");
        // Tank 1 of project 5 and tank 2 of project 6 each have a plant link and a sink link, so
        // removal can be checked on both tables.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Z_AnlagePufferVerbund\" (\"ID_Anlage\", \"ID_Puffer\") VALUES (7, 1), (8, 2)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Z_AnlageSenke\" (\"ID_Anlage\", \"Ziel\", \"ID_Puffer\") VALUES (7, 'Puffer', 1), (8, 'Puffer', 2)");
        using var ctx = Kontext();
        // The simulation page is rendered for project 5, and its configuration subpage exposes the
        // Dienste used below.
        var konfig = ProjektDatenquelleKatalogGabenTests.Zeigen<SimulationSeite>(ctx, new ProjektDatenquelle().SimulationGaben(5)).FindComponent<SimulationKonfigSeite>();
        var dienste = konfig.Instance.Dienste;

        // Opened with tank 1, which the dialog then shows as the chosen tank.
        var einstieg = dienste.PufferVerwaltungGaben!(1)!;
        var dlg = ProjektDatenquelleKatalogGabenTests.Zeigen<PufferspeicherDialog>(ctx, einstieg.Gaben.ToDictionary(g => g.Key, g => (object?)g.Value));
        Assert.Contains("Puffer Keller", dlg.Markup);
        Assert.DoesNotContain("Fremdpuffer", dlg.Markup);
        Assert.Contains("Schichtspeicher 1000", dlg.Markup);
        Assert.Equal(1, dlg.Instance.GewaehlterPuffer);
        // Summe is the project's total volume as text; the single tank gives "500".
        Assert.Equal("500", dlg.Instance.Summe);

        // Taking the catalog tank in writes a new tank of the project with the catalog's data (its cost
        // comes through ID_Stamm from the catalog's template: step 228 drops the cost columns).
        var aufnehmen = (Func<int, bool, AufnahmeErgebnis>)einstieg.Gaben[nameof(PufferspeicherDialog.Aufnehmen)];
        // Catalogue ID 3 is taken in, and the returned row carries the new tank's ID.
        int neu = aufnehmen(3, false).Zeile.GeraetId;
        // The copy belongs to project 5, refers to catalogue record 3 through ID_Stamm and takes
        // over its volume, maker and temperatures.
        Assert.Equal(1, Zahl($"SELECT COUNT(*) FROM \"Tab_Pufferspeicher\" WHERE \"ID\" = {neu} AND \"ID_Projekt\" = 5 AND \"ID_Stamm\" = 3 AND \"Gesamtvolumen\" = 1000 AND \"Hersteller\" = 'Wärmewerk' "
            + "AND \"Vorlauf\" = 70 AND \"Ruecklauf\" = 40"));
        // Seine Anlage trägt seinen Namen, wie ihn Kosten- und Modultabelle lesen.
        Assert.Equal("Schichtspeicher 1000", DataRepository.ExecuteScalar($"SELECT \"Bezeichner\" FROM \"Tab_Energieanlagen\" WHERE \"ID_PUFFER\" = {neu}"));
        // An unknown catalogue ID throws instead of writing a row.
        Assert.Throws<InvalidOperationException>(() => aufnehmen(99, false));

        // The fields of the project copy: a number is written, an unreadable one writes nothing; another project's tank reads empty.
        var wege = (Satzbearbeitungswege)einstieg.Gaben[nameof(PufferspeicherDialog.ProjektsatzWege)];
        // Lesen returns the editable fields of one project tank.
        var felder = wege.Lesen(neu);
        felder.Single(f => f.Schluessel == "Gesamtvolumen").Wert = "1200";
        // Speichern takes a list of (ID, fields) pairs; 1200 is stored.
        Assert.True(wege.Speichern!([(neu, felder)]).Ok);
        felder.Single(f => f.Schluessel == "Gesamtvolumen").Wert = "viel";
        // "viel" is not a number, so the save is refused and 1200 stays in the table.
        Assert.False(wege.Speichern([(neu, felder)]).Ok);
        Assert.Equal(1200, Zahl($"SELECT \"Gesamtvolumen\" FROM \"Tab_Pufferspeicher\" WHERE \"ID\" = {neu}"));
        // Tank 2 belongs to the other project, so it yields no fields.
        Assert.Empty(wege.Lesen(2));

        // Removing takes the tank's links along; the other project's tank and links stay, and it cannot be removed from here.
        var entfernen = (Action<ErzeugerZeile>)einstieg.Gaben[nameof(PufferspeicherDialog.Entfernen)];
        entfernen(new ErzeugerZeile { GeraetId = 1, Bezeichner = "Puffer Keller" });
        // Removing the other project's tank from this project throws.
        Assert.Throws<InvalidOperationException>(() => entfernen(new ErzeugerZeile { GeraetId = 2, Bezeichner = "Fremdpuffer" }));
        // Left are the new tank and tank 2, and tank 2 keeps its plant link and sink link.
        Assert.Equal(new[] { 2.0, 1, 1, 1 }, new[]
        {
            Zahl("SELECT COUNT(*) FROM \"Tab_Pufferspeicher\""),
            Zahl("SELECT COUNT(*) FROM \"Tab_Pufferspeicher\" WHERE \"ID\" = 2"),
            Zahl("SELECT COUNT(*) FROM \"Z_AnlagePufferVerbund\" WHERE \"ID_Puffer\" = 2"),
            Zahl("SELECT COUNT(*) FROM \"Z_AnlageSenke\" WHERE \"ID_Puffer\" = 2"),
        });
        // Both links of the removed tank 1 are gone.
        Assert.Equal(0, Zahl("SELECT COUNT(*) FROM \"Z_AnlagePufferVerbund\" WHERE \"ID_Puffer\" = 1") + Zahl("SELECT COUNT(*) FROM \"Z_AnlageSenke\" WHERE \"ID_Puffer\" = 1"));

        // The close reports the chosen tank after OK only when it belongs to the project.
        Assert.Equal((neu, 0, 0), (einstieg.Abschliessen(true, neu), einstieg.Abschliessen(false, neu), einstieg.Abschliessen(true, 2)));
    }

    [Fact]
    public void Katalogsaetze_werden_angelegt_geaendert_und_geloescht_ein_ausgelieferter_bleibt()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (5, 'Schule Süd')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Pufferspeicher_STAMM\" (\"ID\", \"Bezeichner\", \"Hersteller\", \"Speichertyp\", \"Gesamtvolumen\", \"ReadOnly\") VALUES "
            + "(3, 'Schichtspeicher 1000', 'Wärmewerk', 'Trinkwasserspeicher', 1000, 0), (4, 'Werksspeicher 800', 'Werk', 'Pufferspeicher', 800, 1)");
        using var ctx = Kontext();
        // The static entry point is used directly, without rendering the simulation page.
        var gaben = ProjektDatenquelle.PufferverwaltungGaben(5, 0)!.Gaben;
        var editor = (Func<string, IReadOnlyDictionary<string, object>>)gaben[nameof(PufferspeicherDialog.EditorGaben)];
        // KatalogLoeschen returns a message; an empty string means the record was deleted.
        var loeschen = (Func<int, string>)gaben[nameof(PufferspeicherDialog.KatalogLoeschen)];

        // The editor shows the catalog tank; the drinking-water type sits at index 3 of the type list.
        var dlg = ProjektDatenquelleKatalogGabenTests.Zeigen<PufferSpKatalogDialog>(ctx, editor("Schichtspeicher 1000").ToDictionary(g => g.Key, g => (object?)g.Value));
        // The type Trinkwasserspeicher makes the editor treat the record as a drinking-water tank.
        Assert.True(dlg.Instance.IstTrinkwasserspeicher);
        Assert.Contains("Wärmewerk", dlg.Markup);

        // Overwrite changes the tank, save-as adds a new one, a taken name adds nothing.
        var daten = (PufferSpKatalogDaten)editor("Schichtspeicher 1000")[nameof(PufferSpKatalogDialog.Daten)];
        daten.Gesamtvolumen = 1500;
        daten.Bereitschaftsverluste = 2.1;
        var ueberschreiben = (Func<PufferSpKatalogDaten, KatalogSpeicherErgebnis>)editor("Schichtspeicher 1000")[nameof(PufferSpKatalogDialog.Ueberschreiben)];
        var anlegen = (Func<PufferSpKatalogDaten, string, KatalogSpeicherErgebnis>)editor("Schichtspeicher 1000")[nameof(PufferSpKatalogDialog.Anlegen)];
        // Overwriting writes the new volume and standby loss into record 3; the loss is stored in
        // Betriebsbereitschaftverlust.
        Assert.True(ueberschreiben(daten).Ok);
        Assert.True(anlegen(daten, "Schichtspeicher 1500").Ok);
        // The name of the delivered record is taken, so nothing is added.
        Assert.False(anlegen(daten, "Werksspeicher 800").Ok);
        Assert.Equal(1, Zahl("SELECT COUNT(*) FROM \"Tab_Pufferspeicher_STAMM\" WHERE \"ID\" = 3 AND \"Gesamtvolumen\" = 1500 AND \"Betriebsbereitschaftverlust\" = 2.1"));
        // The new record keeps the source's tank type and is stored as an own record.
        Assert.Equal(1, Zahl("SELECT COUNT(*) FROM \"Tab_Pufferspeicher_STAMM\" WHERE \"Bezeichner\" = 'Schichtspeicher 1500' AND \"Speichertyp\" = 'Trinkwasserspeicher' AND \"ReadOnly\" = 0"));

        // A delivered tank is neither overwritten nor deleted; an own one is deleted.
        var werk = (PufferSpKatalogDaten)editor("Werksspeicher 800")[nameof(PufferSpKatalogDialog.Daten)];
        werk.Gesamtvolumen = 1;
        // The delivered record is refused with the protection message.
        Assert.Equal((false, Resource.PSPK_MSG_SCHUTZ), (ueberschreiben(werk).Ok, ueberschreiben(werk).Meldung));
        // Deleting the delivered record returns its protection message, while the own record 3 is
        // deleted.
        Assert.Equal((Resource.PSPK_MSG_SCHUTZ_LOESCHEN, ""), (loeschen(4), loeschen(3)));
        // The delivered volume is still 800, even though its data object was set to 1.
        Assert.Equal(new[] { 800.0, 0 }, new[]
        {
            Zahl("SELECT \"Gesamtvolumen\" FROM \"Tab_Pufferspeicher_STAMM\" WHERE \"ID\" = 4"),
            Zahl("SELECT COUNT(*) FROM \"Tab_Pufferspeicher_STAMM\" WHERE \"ID\" = 3"),
        });
    }

    [Fact]
    public async Task Ein_Fehler_im_ausgeblendeten_Waermetauscherfeld_sperrt_das_Ueberschreiben_nicht()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (5, 'Schule Süd')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Pufferspeicher_STAMM\" (\"ID\", \"Bezeichner\", \"Hersteller\", \"Speichertyp\", \"Gesamtvolumen\", \"ReadOnly\") VALUES "
            + "(3, 'Schichtspeicher 1000', 'Wärmewerk', 'Trinkwasserspeicher', 1000, 0)");
        using var ctx = Kontext();
        var editor = (Func<string, IReadOnlyDictionary<string, object>>)ProjektDatenquelle.PufferverwaltungGaben(5, 0)!.Gaben[nameof(PufferspeicherDialog.EditorGaben)];
        var dlg = ProjektDatenquelleKatalogGabenTests.Zeigen<PufferSpKatalogDialog>(ctx, editor("Schichtspeicher 1000").ToDictionary(g => g.Key, g => (object?)g.Value));

        // Eine ungültige Leistung im Wärmetauscher, dann der Wechsel zum Pufferspeicher (Stelle 1): das Feld ist weg.
        var leistung = dlg.FindComponents<EPOS.UI.Standards.Zahlenfeld>().Single(f => f.Instance.Feldname == dlg.Instance.LabelWtLeistung);
        // Raises an error on the heat-exchanger power field through its error callback, as an
        // invalid entry would.
        await dlg.InvokeAsync(() => leistung.Instance.FehlerZustand.InvokeAsync((dlg.Instance.LabelWtLeistung, true)));
        var typ = dlg.FindComponents<EPOS.UI.Standards.Auswahlfeld>().Single(f => f.Instance.Bezeichnung == dlg.Instance.LabelSpeichertyp);
        // Choosing entry 1 of the type list hides the heat-exchanger field.
        await dlg.InvokeAsync(() => typ.Instance.AuswahlChanged.InvokeAsync(1));
        dlg.FindAll("button").Single(b => b.TextContent == dlg.Instance.BtnUeberschreibenText).Click();

        // The overwrite went through, with the type stored as Pufferspeicher.
        Assert.Equal(1, Zahl("SELECT COUNT(*) FROM \"Tab_Pufferspeicher_STAMM\" WHERE \"ID\" = 3 AND \"Speichertyp\" = 'Pufferspeicher'"));
    }

    [Fact]
    public void Brauchwasserkachel_liest_die_Profile_und_die_Gebaeudeauswahl_meldet_den_fehlenden_Weg()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (5, 'Schule Süd'), (6, 'Fremd')");
        // Each project has one profile and an annual sum; only project 5's profile may show up.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Brauchwasser\" (\"ID\", \"ID_Projekt\", \"Bezeichner\") VALUES (1, 5, 'Duschen Halle'), (2, 6, 'Fremdprofil')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Z_Projekt_Brauchwasser\" (\"ID_Projekt\", \"ID_Brauchwasser\", \"Summe\") VALUES (5, 1, 12.5), (6, 2, 40)");
        using var ctx = Kontext();
        var konfig = ProjektDatenquelleKatalogGabenTests.Zeigen<SimulationSeite>(ctx, new ProjektDatenquelle().SimulationGaben(5)).FindComponent<SimulationKonfigSeite>();

        var stand = konfig.Instance.Dienste.BrauchwasserGaben!()!.StandLaden();
        // The annual sum 12.5 of the link row becomes JahresMwh, with the input kind "jahr".
        Assert.Equal(("Duschen Halle", 12.5, "jahr"), (stand.Profile.Single().Name, stand.Profile.Single().JahresMwh, stand.Profile.Single().Eingabeart));
        // Without a row in Tab_TwwProjekt the tap profile is not in use.
        Assert.False(stand.Steckbrief.Zapfprofil);
        // The card: the monthly way and the one profile.
        Assert.Equal(2, konfig.Instance.Brauchwasserkarte!.Chips.Count);
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_TwwProjekt\" (\"ID_Projekt\", \"Weg\") VALUES (5, 'GENERATOR')");
        // StandLaden reads again, so the GENERATOR row just inserted turns the tap profile on.
        Assert.True(konfig.Instance.Dienste.BrauchwasserGaben()!.StandLaden().Steckbrief.Zapfprofil);

        // Without a navigation target the building selection names the reason.
        Assert.Equal(Resource.SIMKONF_ANL_OHNE_WEG, konfig.Instance.Dienste.GebaeudeAuswahlOeffnen!(_ => { }));
    }

    /// <summary>Ein Projekt und ein Katalogpuffer; die Pufferverwaltung aus ihren Gaben.</summary>
    private static IRenderedComponent<PufferspeicherDialog> Verwaltung(BunitContext ctx)
    {
        // The caller must have created the TestDatenbank first; this only lays down the schema and
        // rows for project 5 and one catalogue tank.
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (5, 'Solarhaus')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Pufferspeicher_STAMM\" (\"ID\", \"Bezeichner\", \"Speichertyp\", \"Gesamtvolumen\") VALUES (3, 'Puffer 800', 'Solarspeicher', 800)");
        return ProjektDatenquelleKatalogGabenTests.Zeigen<PufferspeicherDialog>(ctx, ProjektDatenquelle.PufferverwaltungGaben(5, 0)!.Gaben.ToDictionary(g => g.Key, g => (object?)g.Value));
    }

    [Fact]
    public void Die_gewaehlte_Katalogzeile_nimmt_der_Knopf_Hinzu_ins_Projekt()
    {
        using var db = new TestDatenbank();
        using var ctx = Kontext();
        var dlg = Verwaltung(ctx);
        // Selecting the catalogue row and pressing "<<" takes it into the project.
        dlg.FindAll(".epos-zeilenzelle--name").First(e => e.TextContent.Contains("Puffer 800")).Click();
        dlg.FindAll("button").First(b => b.TextContent.Trim() == "<<").Click();
        Assert.Equal(1, Zahl("SELECT COUNT(*) FROM \"Tab_Pufferspeicher\" WHERE \"ID_Projekt\" = 5 AND \"ID_Stamm\" = 3"));
    }

    [Fact]
    public void Uebernehmen_und_Entfernen_der_Zweispaltenauswahl_kommen_an()
    {
        using var db = new TestDatenbank();
        using var ctx = Kontext();
        var dlg = Verwaltung(ctx);
        // Ticks the last checkbox in the catalogue list before taking it over.
        dlg.FindAll(".epos-katalogliste input[type=checkbox]").Last().Change(true);
        dlg.Find(".epos-zweispalten-knopf--uebernehmen").Click();
        Assert.Equal(1, Zahl("SELECT COUNT(*) FROM \"Tab_Pufferspeicher\" WHERE \"ID_Projekt\" = 5"));
        // Selecting the project row and removing it empties the project table again.
        dlg.Find(".epos-projektzeile").Click();
        dlg.Find(".epos-zweispalten-knopf--entfernen").Click();
        Assert.Equal(0, Zahl("SELECT COUNT(*) FROM \"Tab_Pufferspeicher\""));
    }

    [Fact]
    public void Ein_aufgenommener_Puffer_steht_auf_der_Pufferseite_des_Assistenten_mit_dem_Kollektor_als_Lader()
    {
        using var db = new TestDatenbank();
        using var ctx = Kontext();
        var dlg = Verwaltung(ctx);
        // A collector of project 5 and its plant of type 2, linked through ID_Solar.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Solarkollektoren\" (\"ID\", \"ID_Projekt\", \"Kollektortyp\", \"Aperturflaeche\") VALUES (30, 5, 'Kollektor A', 2.3)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"Anzahl\", \"ID_Solar\") VALUES (5, 2, 'Kollektor A', 10, 30)");
        ((Func<int, bool, AufnahmeErgebnis>)ProjektDatenquelle.PufferverwaltungGaben(5, 0)!.Gaben[nameof(PufferspeicherDialog.Aufnehmen)])(3, false);

        // Page parameters for page number 13 come from the assistant's SeiteGaben delegate for
        // projects 1 and 5.
        var seite = ProjektDatenquelleKatalogGabenTests.Zeigen<EPOS.UI.Seiten.Assistent.AssistentPufferSeite>(ctx,
            ((Func<int, IReadOnlyDictionary<string, object>>)new ProjektDatenquelle().AssistentGaben(1, 5)!["SeiteGaben"]!)(13).ToDictionary(g => g.Key, g => (object?)g.Value));
        // The no-buffer notice is absent and both the tank and the collector appear on the page.
        Assert.DoesNotContain(Resource.WIZP_KEIN_PUFFER_IM_LAUF, seite.Markup);
        Assert.Contains("Puffer 800", seite.Markup);
        Assert.Contains("Kollektor A", seite.Markup);
    }
}
