/*
 * Drives the building editor dialog in bUnit on a fresh test database for each test. The dialog's
 * parameters come from the project data source's building-page data for project 7 and building 3.
 * Each test seeds tables by SQL and switches the dialog to its "huelle" area through the area
 * bar's AktivChanged callback. It then clicks through component rows and editors and checks either
 * rendered attributes or the rows written back. PraxisAnlegen seeds project 7, building 3 and zone
 * 5 on the migrated schema. BauteileditorDerPraxis registers services before rendering, then opens
 * the component editor of the first component row.
 */
using Bunit;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dienste;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Hülle des Gebäudeeditors aus den Projektgaben der Gebäudeseite: ein Bauteil der Projektkopie ohne
/// U-Wert zeigt im Inspektor seine Lücke; ist der U-Wert dort eingetragen, meldet der Inspektor es als behoben.
/// </summary>
[Collection("Datenbank")]
public class HuelleBehobenGabenTests
{
    /// <summary>
    /// Seeds one component without a U-value, checks that the inspector flags it, enters a value
    /// and checks the inspector's resolved message.
    /// </summary>
    [Fact]
    public void Bauteil_ohne_U_wird_im_Inspektor_behoben_gemeldet()
    {
        // The test database is disposed at the end of the test; the "Datenbank" collection keeps
        // these tests from running in parallel against it.
        using var db = new TestDatenbank();
        // Builds only the base schema, where the other tests here call TestDatenbank.Migrieren.
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Schule Nord')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Gebaeude\" (\"ID\", \"ID_Projekt\", \"Gebaeudename\") VALUES (3, 7, 'Werkstatt')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Zone\" (\"ID\", \"ID_Gebaeude\", \"Bezeichner\", \"Nutzflaeche\", \"Raumhoehe\", \"Rang\") VALUES (5, 3, 'Halle', 140, 5, 1), (6, 3, 'Büro', 30, 3, 2)");
        // The insert sets no U_Wert column, so this wall is the gap the inspector should report;
        // it is the only component of zone 5.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Bauteil\" (\"ID_Zone\", \"Bezeichner\", \"Bauteilart\", \"Randbedingung\", \"Flaeche\", \"Neigung\", \"Azimut\", \"Rang\") VALUES (5, 'Südwand', 'AUSSENWAND', 'AUSSENLUFT', 60, 90, 180, 1)");
        // The ProjektGaben entry is a function from a building row to the editor's parameters; IdZ
        // 3 selects building 3, and the null-forgiving operator assumes it returns data for it.
        var gaben = ((Func<GebaeudeProjektZeile, IReadOnlyDictionary<string, object>?>)new ProjektDatenquelle().GebaeudeSeiteGaben(7)[nameof(GebaeudeDialog.ProjektGaben)])(
            new GebaeudeProjektZeile { IdZ = 3, Name = "Werkstatt" })!;
        using var ctx = new BunitContext();
        // Loose mode makes JS calls that have no setup return defaults instead of failing the
        // render.
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        // The dialog resolves IHilfeDienst from the container, so it must be registered before
        // Zeigen renders.
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        // Values are widened to object? because Zeigen takes nullable parameter values.
        var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<GebaeudeKatalogDialog>(ctx, gaben.ToDictionary(g => g.Key, g => (object?)g.Value));
        var leiste = dialog.FindComponent<EPOS.UI.Bausteine.Bereichsleiste>();
        // The callback runs through InvokeAsync so the area switch happens on the renderer's
        // dispatcher.
        dialog.InvokeAsync(() => leiste.Instance.AktivChanged.InvokeAsync("huelle"));

        // Expanding the work surface renders the component rows; clicking the first cell of the
        // first row selects that component into the inspector.
        dialog.Find(".epos-arbeitsflaeche-aufklappen").Click();
        dialog.Find(".epos-arbeitsflaeche-bauteilzeile td").Click();
        // The data-behebung value "u" marks the missing U-value, and no resolved message exists
        // yet.
        Assert.Equal("u", dialog.Find(".epos-bauteilinspektor").GetAttribute("data-behebung"));
        Assert.Empty(dialog.FindAll(".epos-bauteilinspektor-behoben"));

        // Formatting 0.28 in the current culture keeps the decimal separator the field parses, for
        // example "0,28" under a German culture.
        dialog.Find(".epos-bauteilinspektor input[type=text]").Change(0.28.ToString(System.Globalization.CultureInfo.CurrentCulture));
        dialog.FindAll(".epos-bauteilinspektor button").First(b => b.TextContent.Trim() == "BTI_K_UEBERNEHMEN").Click();
        // WaitForAssertion retries until the re-render after the apply click shows the message.
        dialog.WaitForAssertion(() => Assert.Equal("BTI_BEHOBEN", dialog.Find(".epos-bauteilinspektor-behoben").TextContent));
        // With the value applied, the attribute is gone, so GetAttribute returns null.
        Assert.Null(dialog.Find(".epos-bauteilinspektor").GetAttribute("data-behebung"));
    }

    /// <summary>
    /// Picks a catalogue construction in the component editor, takes it as a project construction
    /// and confirms, then checks the saved component.
    /// </summary>
    [Fact]
    public void Ein_im_Bauteileditor_gewaehlter_Katalogaufbau_wird_mit_OK_Aufbau_des_Bauteils()
    {
        using var db = new TestDatenbank();
        PraxisAnlegen();
        // Component 9 starts at U 0.35, so a U of 0.25 afterwards can only come from the chosen
        // construction.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Bauteil\" (\"ID\", \"ID_Zone\", \"Bezeichner\", \"Bauteilart\", \"Randbedingung\", \"Flaeche\", \"Neigung\", \"Azimut\", \"U_Wert\", \"Rang\") VALUES (9, 5, 'Südwand', 'AUSSENWAND', 'AUSSENLUFT', 60, 90, 180, 0.35, 1)");
        // Eine Schicht mit λ = 0,5 und d = 0,5·(1/0,25 − 0,17) gibt der Wand U = 0,25.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Bauteilaufbau_STAMM\" (\"ID\", \"Bezeichner\", \"Bauteilart\", \"ReadOnly\") VALUES (501, 'Ziegelwand WDVS', 'AUSSENWAND', 0)");
        // The bound thickness is 0.5·(4 − 0.17) = 1.915 m; 1.915/0.5 = 3.83 plus 0.17 gives R = 4,
        // so U = 0.25.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Bauteilschicht_STAMM\" (\"ID_Aufbau\", \"Reihenfolge\", \"Dicke\", \"Lambda\", \"Rho\", \"cp\") VALUES (501, 1, ?, 0.5, 1200, 1000)",
            new DbParam("?", 0.5 * (1 / 0.25 - 0.17)));
        using var ctx = new BunitContext();
        var dialog = BauteileditorDerPraxis(ctx);

        // Im Bauteileditor: der Katalogaufbau gewählt, „Als Projektaufbau“, Übernehmen.
        var editor = dialog.FindComponent<BauteilEditor>();
        // Single throws unless exactly one choice field carries this label.
        var wahl = editor.FindComponents<EPOS.UI.Standards.Auswahlfeld>().Single(f => f.Instance.Bezeichnung == "BTE_LBL_AUFBAU");
        // The entry's Id is what the choice callback expects, found by the catalogue name inside
        // the entry text.
        int eintrag = wahl.Instance.Eintraege.Single(e => e.Name.Contains("Ziegelwand WDVS", StringComparison.Ordinal)).Id;
        // The catalogue construction is selected before the as-project toggle and the apply click
        // that follow.
        dialog.InvokeAsync(() => wahl.Instance.AuswahlChanged.InvokeAsync(eintrag));
        dialog.Find(".epos-bauteileditor-alsprojekt").Click();
        dialog.Find("[data-test=bauteileditor-uebernehmen]").Click();
        // The primary button of the last save bar found is the dialog's OK; this write is what the
        // query below reads.
        dialog.FindComponents<EPOS.UI.Bausteine.SpeichernLeiste>().Last().Find("button.epos-knopf--primaer").Click();

        // OK nimmt den Katalogaufbau als Projektaufbau ins Projekt und setzt ihn aufs Bauteil; sein U gilt der Hülle.
        var zeile = DataRepository.GetDataTable("SELECT a.\"Bezeichner\", a.\"ID_Projekt\", b.\"U_Wert\" FROM \"Tab_Bauteil\" b JOIN \"Tab_Bauteilaufbau\" a ON a.\"ID\" = b.\"ID_Aufbau\" WHERE b.\"ID\" = 9").Rows.Cast<System.Data.DataRow>().Single();
        // ID_Projekt 7 shows the catalogue set was copied into the project rather than referenced.
        Assert.Equal(("Ziegelwand WDVS", 7L), ((string)zeile[0], Convert.ToInt64(zeile[1])));
        // Compared to three decimal places.
        Assert.Equal(0.25, Convert.ToDouble(zeile[2]), 3);
    }

    /// <summary>
    /// Selects an existing project construction, assigns it, applies and confirms, then checks the
    /// component's construction id.
    /// </summary>
    [Fact]
    public void Ein_im_Bauteileditor_zugewiesener_Projektaufbau_wird_mit_OK_Aufbau_des_Bauteils()
    {
        using var db = new TestDatenbank();
        PraxisAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Bauteil\" (\"ID\", \"ID_Zone\", \"Bezeichner\", \"Bauteilart\", \"Randbedingung\", \"Flaeche\", \"Neigung\", \"Azimut\", \"U_Wert\", \"Rang\") VALUES (9, 5, 'Südwand', 'AUSSENWAND', 'AUSSENLUFT', 60, 90, 180, 0.35, 1)");
        // Construction 44 already belongs to project 7, so it is assigned without copying.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Bauteilaufbau\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Bauteilart\") VALUES (44, 7, 'Kalksandsteinwand MW', 'AUSSENWAND')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Bauteilschicht\" (\"ID_Aufbau\", \"Reihenfolge\", \"Dicke\", \"Lambda\", \"Rho\", \"cp\") VALUES (44, 1, 0.3, 0.1, 1200, 1000)");
        using var ctx = new BunitContext();
        var dialog = BauteileditorDerPraxis(ctx);

        // Im Bauteileditor: der Projektaufbau gewählt, „Zuweisen“ (bisher brach die Rückmeldung ohne Meldung das Fenster ab), Übernehmen, OK.
        var wahl = dialog.FindComponent<BauteilEditor>().FindComponents<EPOS.UI.Standards.Auswahlfeld>().Single(f => f.Instance.Bezeichnung == "BTE_LBL_AUFBAU");
        // Selects the entry whose name contains the construction's name.
        dialog.InvokeAsync(() => wahl.Instance.AuswahlChanged.InvokeAsync(wahl.Instance.Eintraege.Single(e => e.Name.Contains("Kalksandsteinwand", StringComparison.Ordinal)).Id));
        dialog.Find(".epos-bauteileditor-zuweisen").Click();
        dialog.Find("[data-test=bauteileditor-uebernehmen]").Click();
        dialog.FindComponents<EPOS.UI.Bausteine.SpeichernLeiste>().Last().Find("button.epos-knopf--primaer").Click();

        // The component must now point at construction 44 itself.
        Assert.Equal(44L, Convert.ToInt64(DataRepository.GetDataTable("SELECT \"ID_Aufbau\" FROM \"Tab_Bauteil\" WHERE \"ID\" = 9").Rows[0][0]));
    }

    /// <summary>
    /// Seeds one ground-floor slab in each of two zones and records the arguments the dialog passes
    /// to ErdreichAuskunft.
    /// </summary>
    [Fact]
    public void Die_Huelle_mit_Zonen_nennt_die_Erdreich_Auskunft_ihrer_Bodenplatten()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Praxis')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Gebaeude\" (\"ID\", \"ID_Projekt\", \"Gebaeudename\") VALUES (3, 7, 'Praxis')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Zone\" (\"ID\", \"ID_Gebaeude\", \"Bezeichner\", \"Nutzflaeche\", \"Raumhoehe\", \"Rang\") VALUES (5, 3, 'Wohnen', 50, 3, 1), (6, 3, 'Praxis', 40, 3, 2)");
        // Two slabs on ERDREICH: 50 m² at U 0.3 in zone 5 and 30 m² at U 0.4 in zone 6.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Bauteil\" (\"ID_Zone\", \"Bezeichner\", \"Bauteilart\", \"Randbedingung\", \"Flaeche\", \"Neigung\", \"Azimut\", \"U_Wert\", \"Rang\") VALUES "
            + "(5, 'Bodenplatte Wohnen', 'BODENPLATTE', 'ERDREICH', 50, 180, 0, 0.3, 1), (6, 'Bodenplatte Praxis', 'BODENPLATTE', 'ERDREICH', 30, 180, 0, 0.4, 1)");
        // The result is copied into a mutable Dictionary so the ErdreichAuskunft entry can be
        // replaced below.
        var gaben = new Dictionary<string, object>(((Func<GebaeudeProjektZeile, IReadOnlyDictionary<string, object>?>)new ProjektDatenquelle().GebaeudeSeiteGaben(7)[nameof(GebaeudeDialog.ProjektGaben)])(
            new GebaeudeProjektZeile { IdZ = 3, Name = "Praxis" })!);
        // The original function is kept so the wrapper can still return its answer.
        var auskunft = (Func<GebaeudeKatalogDaten, ErdreichAuskunftDaten?>)gaben[nameof(GebaeudeKatalogDialog.ErdreichAuskunft)];
        var gefragt = new List<(double?, double?)>();
        // The wrapper records the area and U of each call and then delegates, so the dialog shows
        // the real answer.
        gaben[nameof(GebaeudeKatalogDialog.ErdreichAuskunft)] = (Func<GebaeudeKatalogDaten, ErdreichAuskunftDaten?>)(d => { gefragt.Add((d.Grundflaeche, d.UWertGrundflaeche)); return auskunft(d); });
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<GebaeudeKatalogDialog>(ctx, gaben.ToDictionary(g => g.Key, g => (object?)g.Value));
        dialog.InvokeAsync(() => dialog.FindComponent<EPOS.UI.Bausteine.Bereichsleiste>().Instance.AktivChanged.InvokeAsync("huelle"));

        // Die Bodenplatten beider Zonen: 80 m² mit U = (50·0,3 + 30·0,4)/80 = 0,3375.
        Assert.Contains(dialog.FindComponents<EPOS.UI.Bausteine.Herleitungszeile>(), z => z.Instance.Text == "GEBK_ZEILE_ERDREICH_RECHNUNG");
        // The last recorded call reflects the state after switching to the envelope.
        var (flaeche, u) = gefragt.Last();
        // Traced: 50·0.3 = 15 plus 30·0.4 = 12 gives 27, and 27/80 = 0.3375 over the combined 80
        // m², rounded to four places.
        Assert.Equal((80.0, 0.3375), (flaeche!.Value, Math.Round(u!.Value, 4)));
    }

    /// <summary>
    /// Seeds a window with a given U of 1.1 and checks how the editor's U field shows it.
    /// </summary>
    [Fact]
    public void Der_Bauteileditor_nennt_den_U_Wert_eines_eingefuehrten_Fensters()
    {
        using var db = new TestDatenbank();
        PraxisAnlegen();
        // U_Herkunft VORGABE with U 1.1 marks the value as given for the window.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Bauteil\" (\"ID_Zone\", \"Bezeichner\", \"Bauteilart\", \"Randbedingung\", \"Flaeche\", \"Neigung\", \"Azimut\", \"U_Wert\", \"U_Herkunft\", \"Rang\") VALUES (5, 'Fenster', 'FENSTER', 'AUSSENLUFT', 3, 90, 180, 1.1, 'VORGABE', 1)");
        using var ctx = new BunitContext();
        var dialog = BauteileditorDerPraxis(ctx);

        // Das leere Feld lässt den U-Wert stehen und nennt ihn.
        var u = dialog.FindComponent<BauteilEditor>().FindComponents<EPOS.UI.Standards.Zahlenfeld>().Single(f => f.Instance.Bezeichnung == "BTE_LBL_UWERT");
        // The field value stays null, and the placeholder is 1.1 formatted with "0.0##" in the
        // current culture, e.g. "1,1" under German.
        Assert.Equal((null, 1.1.ToString("0.0##", System.Globalization.CultureInfo.CurrentCulture)), (u.Instance.Wert, u.Instance.Platzhalter));
    }

    /// <summary>Das Projekt 7 „Praxis“ auf der migrierten Datenbank mit dem Gebäude 3 und seiner Zone 5.</summary>
    private static void PraxisAnlegen()
    {
        // Unlike the first test, this seeds on the fully migrated schema.
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Praxis')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Gebaeude\" (\"ID\", \"ID_Projekt\", \"Gebaeudename\") VALUES (3, 7, 'Praxis')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Zone\" (\"ID\", \"ID_Gebaeude\", \"Bezeichner\", \"Nutzflaeche\", \"Raumhoehe\", \"Rang\") VALUES (5, 3, 'Praxis', 100, 3, 1)");
    }

    /// <summary>Der Gebäudeeditor der Projektkopie „Praxis“ aus den Projektgaben der Gebäudeseite, in der Hülle der Bauteileditor ihres ersten Bauteils.</summary>
    private static IRenderedComponent<GebaeudeKatalogDialog> BauteileditorDerPraxis(BunitContext ctx)
    {
        // Same building-page data as the first test, for building 3 of project 7.
        var gaben = ((Func<GebaeudeProjektZeile, IReadOnlyDictionary<string, object>?>)new ProjektDatenquelle().GebaeudeSeiteGaben(7)[nameof(GebaeudeDialog.ProjektGaben)])(
            new GebaeudeProjektZeile { IdZ = 3, Name = "Praxis" })!;
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        // The editor host from BauteileditorWirt is registered before rendering so the dialog can
        // resolve it.
        ctx.Services.AddSingleton(ProjektDatenquelle.BauteileditorWirt());
        var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<GebaeudeKatalogDialog>(ctx, gaben.ToDictionary(g => g.Key, g => (object?)g.Value));
        dialog.InvokeAsync(() => dialog.FindComponent<EPOS.UI.Bausteine.Bereichsleiste>().Instance.AktivChanged.InvokeAsync("huelle"));
        // Expand, select the first component row, then open its editor; each step needs the markup
        // the previous one rendered.
        dialog.Find(".epos-arbeitsflaeche-aufklappen").Click();
        dialog.Find(".epos-arbeitsflaeche-bauteilzeile td").Click();
        dialog.Find(".epos-gebg-huelle-bearbeiten").Click();
        // Returns only after the BauteilEditor component has appeared.
        dialog.WaitForAssertion(() => dialog.FindComponent<BauteilEditor>());
        return dialog;
    }
}
