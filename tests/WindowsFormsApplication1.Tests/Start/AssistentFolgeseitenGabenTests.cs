/*
 * Renders the project wizard's follow-up pages with bUnit on a fresh test database and checks both
 * what they show and what they write. Each test seeds rows with raw SQL and asks
 * ProjektDatenquelle.AssistentGaben for the wizard's named entries. From these, the SeiteGaben
 * function yields one page's parameters, which the Seite helper passes to the component. Page
 * callbacks and the live row lists change the wizard's state; HatAenderungen reports pending
 * changes and Speichern writes them. The last test swaps the static Dienste.Datei file service for
 * a stub to drive the load-curve import.
 */
using Bunit;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Strom;
using EPOS.UI.Dialoge.Waermepumpe;
using EPOS.UI.Dienste;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Seiten des Projektassistenten nach dem Gebäude: jede gefütterte Seite wird aus genau ihren
/// Gaben (<c>SeiteGaben(nr)</c>) auf einer neuen Datenbank gebaut und zeigt die Daten des Projekts;
/// die Komponentenauswahl schaltet die Seiten, und ihre Schreibwege kommen in der Datenbank an.
/// </summary>
[Collection("Datenbank")]
public class AssistentFolgeseitenGabenTests
{
    // Das Zeilenmodell nimmt die Assistentenseite für ihre Pufferspalte aus den Gaben, bevor sie den Dialog zeigt.
    private static IRenderedComponent<T> Seite<T>(BunitContext ctx, Func<int, IReadOnlyDictionary<string, object>> seiteGaben, int nr)
        where T : Microsoft.AspNetCore.Components.IComponent
        => ProjektDatenquelleKatalogGabenTests.Zeigen<T>(ctx, seiteGaben(nr)?.Where(g => g.Key != EPOS.UI.Seiten.Assistent.AssistentSeite.ZEILENMODELL).ToDictionary(g => g.Key, g => (object?)g.Value));

    /// <summary>
    /// Runs a scalar query and converts the result to int; used for the COUNT(*) checks.
    /// </summary>
    private static int Zahl(string sql) => Convert.ToInt32(DataRepository.ExecuteScalar(sql));

    /// <summary>
    /// File-service stub: every open, save or folder prompt answers with the one path it was given,
    /// so the import runs without a dialog.
    /// </summary>
    private sealed class Dateiwahl(string pfad) : IDateidienst
    {
        public string DateiOeffnen(string titel, string filter, string startordner) => pfad;
        public Task<string> Oeffnen(string titel, string filter) => Task.FromResult(pfad);
        public Task<string> Speichern(string titel, string filter, string vorschlag) => Task.FromResult(pfad);
        public Task<string> OrdnerWaehlen(string titel) => Task.FromResult(pfad);
    }

    [Fact]
    public void Komponentenauswahl_Waermepumpen_und_Puffer_zeigen_das_Projekt_und_schreiben_zurueck()
    {
        // The test database is disposed when the test ends; the shared Datenbank collection keeps
        // xUnit from running these tests in parallel with one another.
        using var db = new TestDatenbank();
        // The base schema has to exist before the seed inserts.
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Klimaregion_STAMM\" (\"ID_Klimaregion\", \"Name\") VALUES (3, 'Potsdam')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\", \"ID_Klimaregion\") VALUES (7, 'Schule Nord', 3)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Klimaregion\" (\"ID\", \"ID_Projekt\", \"ID_Stamm\", \"Bezeichner\") VALUES (3, 7, 3, 'Potsdam')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_WP_STAMM\" (\"Bezeichner\", \"Firma\", \"Nennleistung\") VALUES ('Alpha 8', 'Nordwerk', 8)");
        // Project heat pump 4 belongs to project 7; the next two rows are type-1 installations
        // pointing at it, one in project 7 and one in project 8.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_WP\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Firma\", \"Nennleistung\") VALUES (4, 7, 'Sole 12', 'Erdwerk', 12)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_WP\") VALUES (7, 1, 'WP Halle', 4)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_WP\") VALUES (8, 1, 'Fremd', 4)");
        // Buffer 6 enters the project through a type-12 installation and has no loader link yet.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Pufferspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Nutzung_Heizung\") VALUES (6, 7, 'Puffer 800', 1)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID_Projekt\", \"ID_Type\", \"ID_PUFFER\") VALUES (7, 12, 6)");

        var gaben = new ProjektDatenquelle().AssistentGaben(1, 7)!;
        var seiteGaben = (Func<int, IReadOnlyDictionary<string, object>>)gaben["SeiteGaben"]!;
        var aktiv = (Func<int, bool>)gaben["SeiteAktiv"]!;
        // Loose JS interop lets the components call JavaScript without set-up, and IHilfeDienst is
        // registered as KeineHilfe so the dialogs can resolve it.
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();

        // Seite 0: die Wärmepumpe ist mit ihrer einen Anlage im Projekt, die Anlage des fremden Projekts zählt nicht.
        var auswahl = Seite<KomponentenauswahlDialog>(ctx, seiteGaben, 0);
        // The project 8 installation uses the same heat pump but is not counted.
        Assert.Contains("1 im Projekt", auswahl.Markup);
        Assert.True(aktiv(7));

        // Seite 7 zeigt die Wärmepumpe des Projekts; Anlegen kopiert den Stammsatz, Übernehmen trägt ihn als Anlage ein.
        var wp = Seite<WaermepumpenDialog>(ctx, seiteGaben, 7);
        Assert.Contains("Sole 12", wp.Markup);
        var seite7 = seiteGaben(7);
        // Anlegen builds project data from the master entry of that name, carrying over its name,
        // maker and rated power.
        var neu = ((Func<string, WaermepumpeAnlageDaten?>)seite7["Anlegen"])("Alpha 8")!;
        Assert.Equal(("Alpha 8", "Nordwerk", (int?)8), (neu.Bezeichner, neu.Firma, neu.Nennleistung));
        ((Action<WaermepumpeAnlageDaten>)seite7["Uebernehmen"])(neu);
        Assert.Equal(2, Zahl("SELECT COUNT(*) FROM \"Tab_Energieanlagen\" WHERE \"ID_Projekt\" = 7 AND \"ID_Type\" = 1"));
        // A name with no master entry throws.
        Assert.Throws<InvalidOperationException>(() => ((Func<string, WaermepumpeAnlageDaten?>)seite7["Anlegen"])("Unbekannt"));

        // Seite 13 zeigt den Puffer mit der Wärmepumpe als Lader; die Verbindung schreibt das Speichern des Assistenten.
        var puffer = Seite<EPOS.UI.Seiten.Assistent.AssistentPufferSeite>(ctx, seiteGaben, 13);
        Assert.Contains("Puffer 800", puffer.Markup);
        Assert.Contains("WP Halle", puffer.Markup);
        var wege = puffer.Instance.Wege;
        var p800 = wege.Puffer().Single();
        // Linking that installation to the buffer returns null, and the buffer then names it as
        // its loader.
        Assert.Null(wege.Verbinden(wege.Lader(p800).First(e => e.Bezeichner == "WP Halle"), p800, null));
        Assert.Equal("WP Halle", wege.GeladenVonText(p800));
        Assert.True(((Func<bool>)gaben["HatAenderungen"]!)());
        // Speichern returns null, and only then does one Z_AnlageSenke row for buffer 6 exist.
        Assert.Null(((Func<(string, string)?>)gaben["Speichern"]!)());
        Assert.Equal(1, Zahl("SELECT COUNT(*) FROM \"Z_AnlageSenke\" WHERE \"ID_Puffer\" = 6"));

        // Abgeschaltet schließt die Seite; erst Speichern nimmt die Anlagen samt ihren Projektkopien aus dem Projekt.
        var auswahlGaben = seiteGaben(0);
        ((Action<int, bool>)auswahlGaben["Geschaltet"])(7, false);
        // Once the selection page's Geschaltet callback switches page 7 off, the page is inactive
        // and has no parameters.
        Assert.False(aktiv(7));
        Assert.Null(seiteGaben(7));
        Assert.True(((Func<bool>)gaben["HatAenderungen"]!)());
        Assert.Null(((Func<(string, string)?>)gaben["Speichern"]!)());
        // Both type-1 installations of project 7 are gone, the seeded one and the one added
        // through Uebernehmen, and so are project 7's Tab_WP rows.
        Assert.Equal(0, Zahl("SELECT COUNT(*) FROM \"Tab_Energieanlagen\" WHERE \"ID_Projekt\" = 7 AND \"ID_Type\" = 1"));
        Assert.Equal(0, Zahl("SELECT COUNT(*) FROM \"Tab_WP\" WHERE \"ID_Projekt\" = 7"));
        // Project 8's installation stays, although it points at heat pump 4.
        Assert.Equal(1, Zahl("SELECT COUNT(*) FROM \"Tab_Energieanlagen\" WHERE \"ID_Projekt\" = 8"));
        // After Speichern no changes are pending.
        Assert.False(((Func<bool>)gaben["HatAenderungen"]!)());
    }

    [Fact]
    public void Bedarfsseiten_zeigen_die_Zuordnungen_und_das_Speichern_des_Assistenten_schreibt_die_Listen()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Klimaregion_STAMM\" (\"ID_Klimaregion\", \"Name\") VALUES (3, 'Potsdam')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\", \"ID_Klimaregion\") VALUES (7, 'Schule Nord', 3)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Klimaregion\" (\"ID\", \"ID_Projekt\", \"ID_Stamm\", \"Bezeichner\") VALUES (3, 7, 3, 'Potsdam')");
        // Master process-heat entry with temperatures 80 and 60, which Aufnehmen copies.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Prozesswaerme_STAMM\" (\"Bezeichner\", \"Vorlauf\", \"Ruecklauf\") VALUES ('Trockner', 80, 60)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Prozesswaerme\" (\"ID\", \"ID_Projekt\", \"Bezeichner\") VALUES (2, 7, 'Waschanlage')");
        // Process heat 2 is in the project with an assignment sum of 1200.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Z_Projekt_Prozesswaerme\" (\"ID_Projekt\", \"ID_Prozesswaerme\", \"Summe\") VALUES (7, 2, 1200)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Stromverbraucher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\") VALUES (5, 7, 'Kantine')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Z_Projekt_Stromverbraucher\" (\"ID_Projekt\", \"ID_Stromverbraucher\", \"Summe\") VALUES (7, 5, 300)");
        // The project already has a load curve, which a master curve replaces below.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Stromganglinie\" (\"ID_Projekt\", \"Bezeichner\") VALUES (7, 'Lastgang Halle')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Stromganglinie_STAMM\" (\"ID\", \"Bezeichner\", \"Zeitinterval\") VALUES (9, 'Büro 2020', 60)");
        // Master curve 9 has two hourly values, 4.5 and 5.5, which sum to 10.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_StromganglinieDaten_STAMM\" (\"ID_Ganglinie\", \"Stunde\", \"Wert\") VALUES (9, 1, 4.5), (9, 2, 5.5)");

        var gaben = new ProjektDatenquelle().AssistentGaben(1, 7)!;
        var seiteGaben = (Func<int, IReadOnlyDictionary<string, object>>)gaben["SeiteGaben"]!;
        Assert.True(((Func<int, bool>)gaben["SeiteAktiv"]!)(4));
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        // Pages 4 and 5 share one dialog, showing process heat and electricity consumers; page 6
        // shows load curves.
        Assert.Contains("Waschanlage", Seite<BedarfsProfileDialog>(ctx, seiteGaben, 4).Markup);
        Assert.Contains("Kantine", Seite<BedarfsProfileDialog>(ctx, seiteGaben, 5).Markup);
        Assert.Contains("Lastgang Halle", Seite<StromganglinieDialog>(ctx, seiteGaben, 6).Markup);

        // Aufnehmen legt Projektkopie und Zuordnung an; die Temperaturen kommen aus dem Katalog.
        var seite4 = seiteGaben(4);
        // Zeilen is the page's own list, so edits made to it here are what Speichern later writes.
        var zeilen = (List<BedarfsProfilZeile>)seite4["Zeilen"];
        // Aufnehmen builds a row from the master entry of that name, with temperatures 80 and 60.
        var neu = ((Func<string, BedarfsProfilZeile>)seite4["Aufnehmen"])("Trockner");
        Assert.Equal(("Trockner", (double?)80, (double?)60), (neu.Name, neu.Vorlauf, neu.Ruecklauf));
        // The test adds the returned row to the list itself.
        zeilen.Add(neu);

        // Die Waschanlage geht aus der Liste, der Trockner bekommt eine Summe; das Speichern des Assistenten schreibt beides.
        zeilen.RemoveAll(z => z.Name == "Waschanlage");
        // After the sum is set, the Geaendert callback tells the wizard that the rows changed.
        neu.Summe = 500;
        ((Action)seite4["Geaendert"])();
        // Auf Seite 6 tritt eine Stammganglinie an die Stelle der Projektganglinie.
        var ganglinien = (List<GanglinienProjektZeile>)seiteGaben(6)["Zeilen"];
        // Page 6 hands out its row list the same way; clearing it and adding a row named after the
        // master curve swaps the project curve.
        ganglinien.Clear();
        ganglinien.Add(new GanglinienProjektZeile(100000, 0, "Büro 2020"));
        Assert.True(((Func<bool>)gaben["HatAenderungen"]!)());
        Assert.Null(((Func<(string, string)?>)gaben["Speichern"]!)());
        // Project 7's assignment now carries the new sum of 500.
        Assert.Equal(500, Convert.ToDouble(DataRepository.ExecuteScalar("SELECT \"Summe\" FROM \"Z_Projekt_Prozesswaerme\" WHERE \"ID_Projekt\" = 7")));
        // Removing the process-heat row from the list also deletes its project record.
        Assert.Equal(0, Zahl("SELECT COUNT(*) FROM \"Tab_Prozesswaerme\" WHERE \"ID\" = 2"));
        // The electricity consumer assignment is left untouched.
        Assert.Equal(1, Zahl("SELECT COUNT(*) FROM \"Z_Projekt_Stromverbraucher\""));
        // The project's load curve now carries the master curve's name.
        Assert.Equal("Büro 2020", DataRepository.ExecuteScalar("SELECT \"Bezeichner\" FROM \"Tab_Stromganglinie\" WHERE \"ID_Projekt\" = 7"));
        // After Speichern, the row's GanglinieId is the ID holding the copied values, which sum to
        // 4.5 + 5.5 = 10.
        Assert.Equal(10.0, Convert.ToDouble(DataRepository.ExecuteScalar("SELECT SUM(\"Wert\") FROM \"Tab_StromganglinieDaten\" WHERE \"ID_Ganglinie\" = ?",
            new DbParam("?", ganglinien.Single().GanglinieId))));
    }

    [Fact]
    public void Stromlastgang_zeigt_die_Stammganglinien_im_Katalog()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        // Only a project and one master curve are seeded; page 6 renders without a climate region.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Schule Nord')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Stromganglinie_STAMM\" (\"ID\", \"Bezeichner\", \"Zeitinterval\") VALUES (9, 'Büro 2020', 60)");

        var seiteGaben = (Func<int, IReadOnlyDictionary<string, object>>)new ProjektDatenquelle().AssistentGaben(1, 7)!["SeiteGaben"]!;
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        Assert.Contains("Büro 2020", Seite<StromganglinieDialog>(ctx, seiteGaben, 6).Markup);
    }

    [Fact]
    public void Stromlastgang_zeigt_zur_gewaehlten_Ganglinie_Kennzahlen_und_Bild()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Schule Nord')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Stromganglinie_STAMM\" (\"ID\", \"Bezeichner\", \"Zeitinterval\") VALUES (9, 'Büro 2020', 60)");
        // Master curve 9 has hourly values of 5, 20 and 5 kW.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_StromganglinieDaten_STAMM\" (\"ID_Ganglinie\", \"Stunde\", \"Wert\") VALUES (9, 1, 5), (9, 2, 20), (9, 3, 5)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Stromganglinie\" (\"ID\", \"ID_Projekt\", \"Bezeichner\") VALUES (4, 7, 'Werkhalle')");
        // Project curve 4 has hourly values of 10 and 30 kW.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_StromganglinieDaten\" (\"ID_Ganglinie\", \"Stunde\", \"Wert\") VALUES (4, 1, 10), (4, 2, 30)");

        var seiteGaben = (Func<int, IReadOnlyDictionary<string, object>>)new ProjektDatenquelle().AssistentGaben(1, 7)!["SeiteGaben"]!;
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var dialog = Seite<StromganglinieDialog>(ctx, seiteGaben, 6);

        // Die Stammganglinie: 30 kWh, Spitze 20 kW, 1,5 h; sortiert die Dauerlinie.
        dialog.FindComponent<EPOS.UI.Bausteine.Katalogliste>().FindAll(".epos-zeilenzelle--name").Single(z => z.TextContent.Trim() == "Büro 2020").Click();
        var grafik = dialog.FindComponent<EPOS.UI.Bausteine.GanglinienGrafik>();
        // Full-load hours are energy over peak, 30 kWh / 20 kW = 1.5 h; energy is shown in MWh, so
        // 30 kWh reads as 0.03.
        Assert.Equal((0.03, 20.0, 1.5), (Math.Round(grafik.Instance.Kennzahlen.JahresarbeitMwh, 9), grafik.Instance.Kennzahlen.SpitzeKw,
            Math.Round(grafik.Instance.Kennzahlen.VollbenutzungsstundenH!.Value, 9)));
        // Unsorted, the chart shows the values in hour order.
        Assert.Equal(new[] { 5.0, 20, 5 }, grafik.FindComponent<EPOS.UI.Bausteine.DiagrammSvg>().Instance.Modell!.Reihen.Single().Werte);
        // The switch sorts the values in descending order, giving the duration curve.
        grafik.Find("input.epos-schalter-kasten").Change(true);
        Assert.Equal(new[] { 20.0, 5, 5 }, grafik.FindComponent<EPOS.UI.Bausteine.DiagrammSvg>().Instance.Modell!.Reihen.Single().Werte);

        // Die Ganglinie des Projekts aus ihren eigenen Werten; der Schalter bleibt auf sortiert.
        dialog.Find(".epos-projektzeile").Click();
        grafik = dialog.FindComponent<EPOS.UI.Bausteine.GanglinienGrafik>();
        // 10 + 30 = 40 kWh, which is 0.04 MWh, with a peak of 30 kW.
        Assert.Equal((0.04, 30.0), (Math.Round(grafik.Instance.Kennzahlen.JahresarbeitMwh, 9), grafik.Instance.Kennzahlen.SpitzeKw));
        // The switch stays on sorted, so 30 comes before 10.
        Assert.Equal(new[] { 30.0, 10 }, grafik.FindComponent<EPOS.UI.Bausteine.DiagrammSvg>().Instance.Modell!.Reihen.Single().Werte);
    }

    [Fact]
    public void Stromlastgang_bietet_das_Einlesen_und_Bearbeiten_oeffnet_die_Verwaltung()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Schule Nord')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Stromganglinie_STAMM\" (\"ID\", \"Bezeichner\", \"Zeitinterval\") VALUES (9, 'Büro 2020', 60)");

        var seiteGaben = (Func<int, IReadOnlyDictionary<string, object>>)new ProjektDatenquelle().AssistentGaben(1, 7)!["SeiteGaben"]!;
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var dialog = Seite<StromganglinieDialog>(ctx, seiteGaben, 6);

        // The import button is there before anything is selected.
        Assert.NotNull(dialog.Find(".epos-knopf--import"));
        dialog.FindComponent<EPOS.UI.Bausteine.Katalogliste>().FindAll(".epos-zeilenzelle--name").Single(z => z.TextContent.Trim() == "Büro 2020").Click();
        // Editing the selected master curve opens the management dialog, whose catalog holds that
        // curve.
        dialog.Find(".epos-knopf--bearbeiten-katalog").Click();
        var verwaltung = dialog.FindComponent<StromganglinieAdminDialog>();
        Assert.Contains(verwaltung.Instance.Katalog, z => z.Bezeichner == "Büro 2020");
    }
    [Fact]
    public void Stromlastgang_liest_eine_Stundendatei_als_Stunden_und_eine_Viertelstundendatei_mit_ihrer_Summe_ein()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Schule Nord')");
        // Each run gets its own temporary folder; the file names without extension are the curve
        // names the later query looks for.
        string ordner = Directory.CreateTempSubdirectory("stromlast-").FullName;
        string stunden = Path.Combine(ordner, "Halle Stunden.csv"), viertel = Path.Combine(ordner, "Halle Viertel.csv");
        // Stündlich 1 kW, von 8 bis 18 Uhr 3 kW: 8760 + 365 · 10 · 2 = 16.060 kWh.
        File.WriteAllLines(stunden, Enumerable.Range(0, 8760).Select(h => h % 24 is >= 8 and < 18 ? "3" : "1"));
        // Viertelstündlich 2, 2, 2 und 6 kW: je Stunde 3 kWh, 26.280 kWh.
        File.WriteAllLines(viertel, Enumerable.Range(0, 35040).Select(i => i % 4 == 3 ? "6" : "2"));

        var seiteGaben = (Func<int, IReadOnlyDictionary<string, object>>)new ProjektDatenquelle().AssistentGaben(1, 7)!["SeiteGaben"]!;
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var dialog = Seite<StromganglinieDialog>(ctx, seiteGaben, 6);
        // Dienste.Datei is static, so the old service is saved here and put back in finally.
        var vorher = Dienste.Datei;
        try
        {
            foreach (var (datei, name, summe) in new[] { (stunden, "Halle Stunden", 16060.0), (viertel, "Halle Viertel", 26280.0) })
            {
                Dienste.Datei = new Dateiwahl(datei);
                dialog.Find(".epos-knopf--import").Click();
                // The options dialog appears asynchronously, so the test waits for it and then
                // presses the button whose text is the localized OK label.
                dialog.WaitForAssertion(() => dialog.FindComponent<GanglinieImportOptionenDialog>());
                dialog.FindComponent<GanglinieImportOptionenDialog>().FindAll("button").First(b => b.TextContent.Trim() == WindowsFormsApplication1.MyResource.Resource.SIM_BTN_OK).Click();
                // The import finishes after the click returns, so WaitForAssertion retries the
                // query until it holds or times out.
                dialog.WaitForAssertion(() =>
                {
                    // Both files are stored as master curves of 8760 hourly values; the
                    // quarter-hour file is summed into hours rather than kept as 35 040 rows.
                    var r = DataRepository.GetDataTable("SELECT COUNT(*), SUM(d.\"Wert\") FROM \"Tab_StromganglinieDaten_STAMM\" d "
                        + "INNER JOIN \"Tab_Stromganglinie_STAMM\" s ON s.\"ID\" = d.\"ID_Ganglinie\" WHERE s.\"Bezeichner\" = ?", new DbParam("?", name)).Rows[0];
                    // SUM is NULL while no rows exist, and mapping it to 0 turns that case into an
                    // ordinary failed check that gets retried.
                    Assert.Equal((8760, summe), (Convert.ToInt32(r[0]), r[1] is DBNull ? 0 : Math.Round(Convert.ToDouble(r[1]), 6)));
                });
            }
        }
        finally { Dienste.Datei = vorher; }
    }
}
