/*
 * These tests drive the device catalogues through the dictionaries of delegates that
 * ProjektDatenquelle hands to the dialogs, called "Gaben" here. Each entry is looked up by its
 * nameof key and cast to its delegate type, then either called directly or used to render the
 * dialog with bUnit. Each test opens a TestDatenbank, migrates or creates the schema, seeds rows
 * with raw SQL and reads the results back as scalars. The Datenbank collection keeps these tests
 * from running in parallel with other classes that share the database.
 */
using System.Globalization;
using Bunit;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dialoge.Kosten;
using EPOS.UI.Dienste;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Gerätekataloge ganz (Schritt 361) durch die Gaben des Programms: jedes Feld des BHKW-Editors
/// bis ins Blatt, in die Projektkopie und den Brennstoff der Simulation; „Bearbeiten…“ der
/// Erzeugerseiten öffnet den Editor des Katalogs; die gemeinsamen Gaben der Seiten (Kosten,
/// Vergleich, Pufferzeile) lesen und schreiben die Datenbank.
/// </summary>
[Collection("Datenbank")]
public class GeraetekatalogGabenTests
{
    /// <summary>
    /// Builds a bUnit context with loose JS interop, so unconfigured JS calls return defaults
    /// instead of failing, and with KeineHilfe as the help service. The caller owns the context and
    /// disposes it.
    /// </summary>
    private static BunitContext Kontext()
    {
        var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        return ctx;
    }

    /// <summary>
    /// Converts with the invariant culture, so a scalar that comes back as a string parses with a
    /// dot even while the first test runs under de-DE.
    /// </summary>
    private static double Zahl(string sql) => Convert.ToDouble(DataRepository.ExecuteScalar(sql), CultureInfo.InvariantCulture);

    [Fact]
    public void Bhkw_traegt_jedes_Feld_vom_Editor_ueber_das_Blatt_bis_in_Kopie_und_Brennstoff()
    {
        using var db = new TestDatenbank();
        // The culture is switched to de-DE so the sheet shows decimal commas ("0,9"). The finally
        // block restores the saved culture.
        var kultur = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            SimulationsjahrTests.ProjektAnlegen("BHKW", "");
            TestDatenbank.Migrieren();
            // Carrier 3 is the energy carrier passed to Aufnehmen further down.
            DataRepository.ExecuteNonQuery("INSERT INTO \"energy_carrier\" (\"id\", \"name\") VALUES (3, 'Erdgas')");
            var browser = new ProjektDatenquelle().ErzeugerKatalogGaben("Form_BHKWAdmin")!;
            // The delegate takes a record name, a flag (true opens "Neu…", false reopens an
            // existing record) and a callback, and returns the editor's own Gaben.
            var editorGaben = (Func<string, bool, Action<string>, IReadOnlyDictionary<string, object>>)browser[nameof(KatalogBrowserDialog.EditorGaben)]!;

            // „Neu…“ mit jedem Feld des Editors; die Teile stehen nicht im Verhältnis Pel/Ptherm.
            var neu = editorGaben("Prüf-BHKW 20", true, _ => { });
            // Daten is filled in place, and the same object is then handed to Anlegen.
            var d = (BhkwKatalogDaten)neu[nameof(BhkwKatalogDialog.Daten)];
            (d.Firma, d.Motortyp, d.Beschreibung, d.Pel, d.Ptherm, d.Brennstoff) = ("Prüfwerk", "Gasmotor M", "alle Felder", 20, 40, 1);
            (d.WirkungsgradEl, d.WirkungsgradTh, d.WirkungsgradEl50, d.WirkungsgradTh50, d.Grenzleistung) = (0.30, 0.60, 0.27, 0.64, 40);
            (d.Vorlauf, d.Ruecklauf, d.RuecklaufMax, d.AnfahrverlustKwh, d.MindestlaufzeitMin) = (80, 60, 75, 2.5, 15);
            Assert.True(((Func<BhkwKatalogDaten, string, KatalogSpeicherErgebnis>)neu[nameof(BhkwKatalogDialog.Anlegen)])(d, "Prüf-BHKW 20").Ok);

            // Wieder geöffnet zeigt der Editor jeden Wert, die Teile wie getippt; ein eigener Satz ist nicht gesperrt.
            var auf = (BhkwKatalogDaten)editorGaben("Prüf-BHKW 20", false, _ => { })[nameof(BhkwKatalogDialog.Daten)];
            // After reopening with false, every stored value comes back as typed.
            Assert.Equal(("Gasmotor M", "alle Felder", 0.30, 0.60, 0.27, 0.64, 40.0), (auf.Motortyp, auf.Beschreibung, auf.WirkungsgradEl, auf.WirkungsgradTh,
                auf.WirkungsgradEl50, auf.WirkungsgradTh50, auf.Grenzleistung));
            Assert.Equal((80, 60, 75.0, 2.5, 15), (auf.Vorlauf, auf.Ruecklauf, auf.RuecklaufMax, auf.AnfahrverlustKwh, auf.MindestlaufzeitMin));
            // Katalogsatz is false for a record created by the user.
            Assert.False(auf.Katalogsatz);

            // Das Blatt des Menüs: die Summe liest wie getippt; ein Teil geändert, die Summe folgt.
            var wege = (KatalogBrowserWege)browser[nameof(KatalogBrowserDialog.Wege)]!;
            // Detail returns editable fields keyed by Schluessel. WIRKUNGSGRAD is the sum of the
            // parts: 0.30 + 0.60 = 0.9, shown as "0,9".
            var felder = wege.Detail("Prüf-BHKW 20");
            Assert.Equal("0,9", felder.Single(f => f.Schluessel == "WIRKUNGSGRAD").Wert);
            Assert.Equal("40", felder.Single(f => f.Schluessel == "GRENZLEISTUNG").Wert);
            // Raising the electrical part to 0,32 makes the sum 0.32 + 0.60 = 0.92 after saving.
            // RAUMBEDARF is checked again later in the project copy.
            felder.Single(f => f.Schluessel == "WIRKUNGSGRAD_EL").Wert = "0,32";
            felder.Single(f => f.Schluessel == "RAUMBEDARF").Wert = "6,5";
            Assert.True(wege.Speichern!("Prüf-BHKW 20", felder).Ok);
            // The tolerance of nine decimals absorbs the floating-point error of 0.32 + 0.60.
            Assert.Equal(0.92, Zahl("SELECT \"Wirkungsgrad\" FROM \"Tab_BHKW_STAMM\""), 9);
            Assert.Equal("0,92", wege.Detail("Prüf-BHKW 20").Single(f => f.Schluessel == "WIRKUNGSGRAD").Wert);

            // Die Kopie ins Projekt trägt die Werte; der Brennstoff der Simulation folgt der Summe.
            int idStamm = Convert.ToInt32(DataRepository.ExecuteScalar("SELECT \"ID\" FROM \"Tab_BHKW_STAMM\""));
            ((Func<int, EnergietraegerVarianteErgebnis, AufnahmeErgebnis>)ProjektDatenquelle.BhkwSeiteGaben(1)!["Aufnehmen"])(
                idStamm, new EnergietraegerVarianteErgebnis(3, "Erdgas", "Erdgas BHKW"));
            // Aufnehmen copies the catalogue record into Tab_BHKW for project 1, including the
            // values edited on the sheet.
            Assert.Equal((0.32, 0.60, 15.0, 6.5), (Zahl("SELECT \"Wirkungsgrad_el\" FROM \"Tab_BHKW\""), Zahl("SELECT \"Wirkungsgrad_th\" FROM \"Tab_BHKW\""),
                Zahl("SELECT \"Mindestlaufzeit_min\" FROM \"Tab_BHKW\""), Zahl("SELECT \"Raumbedarf\" FROM \"Tab_BHKW\"")));
            Assert.Equal("Gasmotor M", DataRepository.ExecuteScalar("SELECT \"Motortyp\" FROM \"Tab_BHKW\""));
            // Der Kopf des Satzes auf der Projektseite zeigt die Werte der Kopie; die Grenzleistung schreibt er in sie zurück.
            var seite = ProjektDatenquelle.BhkwSeiteGaben(1)!;
            // The project page lists exactly one row, the copy just taken over.
            var zeile = ((List<ErzeugerZeile>)seite[nameof(BhkwDialog.Zeilen)]).Single();
            Assert.Equal((40.0, 80, 60), (zeile.Grenzleistung, zeile.Vorlauf, zeile.Ruecklauf));
            Assert.Equal("alle Felder", ((Func<string, ErzeugerDetail>)seite[nameof(BhkwDialog.ProjektDetail)])(zeile.Bezeichner).Beschreibung);
            // Uebernehmen writes the changed Grenzleistung of the row back into the Tab_BHKW copy.
            zeile.Grenzleistung = 50;
            ((Action<ErzeugerZeile>)seite[nameof(BhkwDialog.Uebernehmen)])(zeile);
            Assert.Equal(50.0, Zahl("SELECT \"Grenzleistung\" FROM \"Tab_BHKW\""));
            // Rechnen simulates project 1 and returns the result id that keys every result table
            // queried below.
            int id = new SimulationControl().Rechnen(1, null, CancellationToken.None);
            double waerme = Zahl($"SELECT \"Waermeproduktion\" FROM \"Tab_ErgebnisBHKW\" WHERE \"ID_Ergebnis\" = {id}");
            double strom = Zahl($"SELECT \"Stromproduktion\" FROM \"Tab_ErgebnisBHKW\" WHERE \"ID_Ergebnis\" = {id}");
            Assert.True(waerme > 0);
            // Über dem Volllastwert der Summe liegt nur, was Teillast und Starts mehr kosten (kWh).
            double mehr = Zahl($"SELECT \"Teillast_Mehrbrennstoff\" + \"Anfahrverlust\" FROM \"Tab_ErgebnisBHKWModul\" WHERE \"ID_Ergebnis\" = {id}") / 1000.0;
            // Full-load fuel is heat plus power divided by the summed efficiency. For example, 920
            // units of output need 920 / 0.92 = 1000. The module's part-load and start-up extras
            // are divided by 1000 before they are added.
            Assert.Equal((waerme + strom) / 0.92 + mehr, Zahl($"SELECT \"Gasverbrauch\" FROM \"Tab_ErgebnisBHKW\" WHERE \"ID_Ergebnis\" = {id}"), 6);
        }
        finally
        {
            // Restoring the culture in finally keeps a failing assertion from leaking de-DE into
            // later tests.
            CultureInfo.CurrentCulture = kultur;
        }
    }

    [Fact]
    public void Bearbeiten_auf_den_Erzeugerseiten_oeffnet_den_Editor_des_Katalogs()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        // The Bereitschaft_Einheit value '%' is what the editor later shows as BereitschaftProzent
        // = true.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Heizkessel_STAMM\" (\"Bezeichner\", \"Firma\", \"Ptherm\", \"Brennstoff\", \"Beschreibung\", "
            + "\"Bereitschaft_Einheit\", \"Mindestlaufzeit_min\", \"ReadOnly\") VALUES ('Prüfkessel 100', 'Kesselbau', 100, '1', 'alle Felder', '%', 10, 0)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_PV_STAMM\" (\"Bezeichner\", \"Firma\", \"Leistung\", \"U_Leerlauf\", \"ReadOnly\") VALUES ('Prüfmodul 400', 'Modulwerk', 400, 41.3, 0)");
        using var ctx = Kontext();

        // Heizkessel: der gewählte offene Satz geht in den Kesseleditor mit jedem Feld; Überschreiben schreibt.
        var kessel = ProjektDatenquelleKatalogGabenTests.Zeigen<HeizkesselDialog>(ctx,
            ProjektDatenquelle.HeizkesselSeiteGaben(7)!.ToDictionary(g => g.Key, g => (object?)g.Value));
        // Clicking the list item selects the record. The Bearbeiten button then opens the boiler
        // editor inside the page.
        kessel.FindAll("li").First(l => l.TextContent == "Prüfkessel 100").Click();
        kessel.FindAll("button").First(b => b.TextContent == kessel.Instance.BtnBearbeitenText).Click();
        var editor = kessel.FindComponent<HeizkesselKatalogDialog>().Instance;
        Assert.Equal(("alle Felder", true, 10), (editor.Daten.Beschreibung, editor.Daten.BereitschaftProzent, editor.Daten.Mindestlaufzeit_min));
        editor.Daten.Mindestleistung = 25;
        // Ueberschreiben writes to the existing catalogue record, so there is still only one row
        // whose Mindestleistung can be read.
        Assert.True(editor.Ueberschreiben!(editor.Daten).Ok);
        Assert.Equal(25, Zahl("SELECT \"Mindestleistung\" FROM \"Tab_Heizkessel_STAMM\""));

        // PV: der Modulkatalog öffnet mit dem gewählten Modul; das Blatt zeigt seine Felder.
        var pv = ProjektDatenquelleKatalogGabenTests.Zeigen<PhotovoltaikDialog>(ctx,
            ProjektDatenquelle.PhotovoltaikSeiteGaben(7)!.ToDictionary(g => g.Key, g => (object?)g.Value));
        pv.FindAll("li").First(l => l.TextContent == "Prüfmodul 400").Click();
        // Either decimal separator is accepted because this test leaves the culture unchanged.
        Assert.Contains(pv.FindAll("input"), i => i.GetAttribute("value") == "41,3" || i.GetAttribute("value") == "41.3");
        pv.FindAll("button").First(b => b.TextContent == pv.Instance.BtnBearbeitenText).Click();
        // Vorwahl carries the name of the module selected on the page into the module catalogue.
        Assert.Equal("Prüfmodul 400", pv.FindComponent<ModulKatalogDialog>().Instance.Vorwahl);
    }

    [Fact]
    public void Gemeinsame_Gaben_der_Erzeugerseiten_lesen_und_schreiben_das_Projekt()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Heizkessel\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Mindestleistung\") VALUES (5, 7, 'Kessel 60', 12.5)");
        // Plant 21 of type 10 links the project to boiler copy 5. The cost rows below are keyed by
        // this plant id.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"ID_Kessel\") VALUES (21, 7, 10, 5)");
        // Investition 1000 + 500, davon ein Zuschuss 200 (zählt nicht), Betrieb 80 je Jahr; eine Position einer anderen Anlage zählt nicht.
        foreach (var (kat, anlage, wert, art) in new[] { (1, 21, 1000, ""), (1, 21, 500, ""), (1, 21, 200, "ZUSCHUSS"), (2, 21, 80, ""), (1, 22, 999, "") })
            DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_ProjektWerte\" (\"ProjektID\", \"KategorieID\", \"ID_Anlage\", \"EingegebenerWert\", \"Kostenart\") VALUES (7, ?, ?, ?, ?)",
                new DbParam("?", kat), new DbParam("?", anlage), new DbParam("?", wert), new DbParam("?", art));
        var gaben = ProjektDatenquelle.HeizkesselSeiteGaben(7)!;
        var zeile = new ErzeugerZeile { Id = 21, GeraetId = 5, Bezeichner = "Kessel 60" };
        // Kostensumme returns (investment, running). Investment is 1000 + 500 = 1500, without the
        // ZUSCHUSS row and without the 999 of plant 22. Running costs are the 80 of category 2.
        Assert.Equal((1500.0, 80.0), ((Func<ErzeugerZeile, (double, double)>)gaben[nameof(HeizkesselDialog.Kostensumme)])(zeile));
        var vergleich = ((Func<int, IReadOnlyList<Parameterwert>>)gaben[nameof(HeizkesselDialog.VergleichsparameterProjekt)])(5);
        // The comparison value is formatted with G15 in the current culture, so the expectation is
        // built the same way.
        Assert.Equal(12.5.ToString("G15", CultureInfo.CurrentCulture), vergleich.Single(p => p.Eintrag.Spalte == "Mindestleistung").Wert);

        // Pufferverwaltung: Beschreibung der Kopie, Sperre als Wärmequelle, Frage bei doppelter Aufnahme, Zeile nach Speicherart.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Pufferspeicher_STAMM\" (\"ID\", \"Bezeichner\", \"Speichertyp\", \"Gesamtvolumen\", \"Beschreibung\", \"Betriebsbereitschaftverlust\", \"ReadOnly\") "
            + "VALUES (3, 'Puffer 800', 'Pufferspeicher', 800, 'Schichtspeicher', 2.1, 0)");
        var puffer = PufferTestgaben(7);
        // Aufnehmen returns the new row. Its GeraetId is the id of the copy in Tab_Pufferspeicher.
        var neu = ((Func<int, bool, AufnahmeErgebnis>)puffer[nameof(PufferspeicherDialog.Aufnehmen)])(3, false).Zeile!;
        Assert.Equal("Schichtspeicher", ((Func<int, string>)puffer[nameof(PufferspeicherDialog.Geraetetext)])(neu.GeraetId));
        // The catalogue column Betriebsbereitschaftverlust arrives in the copy as
        // Bereitschaftsverluste.
        Assert.Equal(2.1, Zahl("SELECT \"Bereitschaftsverluste\" FROM \"Tab_Pufferspeicher\" WHERE \"ID\" = " + neu.GeraetId));
        // An empty string means the description was saved without a message.
        Assert.Equal("", ((Func<int, string, string>)puffer[nameof(PufferspeicherDialog.GeraetetextSpeichern)])(neu.GeraetId, "neu beschrieben"));
        Assert.Equal("neu beschrieben", DataRepository.ExecuteScalar("SELECT \"Beschreibung\" FROM \"Tab_Pufferspeicher\" WHERE \"ID\" = " + neu.GeraetId));
        // For a catalogue record that is already in the project, Dublettenfrage returns its name
        // for the question.
        Assert.Equal("Puffer 800", ((Func<int, string>)puffer[nameof(PufferspeicherDialog.Dublettenfrage)])(3));
        var sperre = (Func<ErzeugerZeile, string>)puffer[nameof(PufferspeicherDialog.Entfernensperre)];
        // An empty string allows removal. Once a heat pump plant references the buffer through
        // WQ_ID_Puffer, the sperre returns a message.
        Assert.Equal("", sperre(neu));
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"WQ_ID_Puffer\") VALUES (7, 1, 'WP Halle', ?)", new DbParam("?", neu.GeraetId));
        Assert.NotEqual("", sperre(neu));
        ((Action<ErzeugerZeile>)puffer[nameof(PufferspeicherDialog.ZeileBeschriften)])(neu);
        // ZeileBeschriften fills Speicherart on the row in place.
        Assert.NotEqual("", neu.Speicherart);
    }

    /// <summary>Die Gaben der Pufferverwaltung des Projekts.</summary>
    private static IReadOnlyDictionary<string, object> PufferTestgaben(int idProjekt) =>
        ProjektDatenquelle.PufferverwaltungGaben(idProjekt, 0)!.Gaben;

    [Fact]
    public void Kesselblatt_und_Listen_zeigen_Wirkungsgrade_als_Faktor_und_den_Brennstoff_mit_Namen()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        // Efficiencies are stored as factors, here 0.92, not as percent.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Heizkessel_STAMM\" (\"Bezeichner\", \"Ptherm\", \"Brennstoff\", \"Wirkungsgrad_Gas\", \"ReadOnly\") VALUES ('Kessel Alpha', 60, '1', 0.92, 0)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_BHKW_STAMM\" (\"Bezeichner\", \"Brennstoff\", \"ReadOnly\") VALUES ('BHKW Eins', '6', 0)");
        // The expected names come from the same helper for fuel codes 1 and 6, so the test does
        // not depend on any wording.
        string gas = Simulationsbilder.BrennstoffName(Simulationsbildsprache.Anzeige, 1), oel = Simulationsbilder.BrennstoffName(Simulationsbildsprache.Anzeige, 6);

        // Das Blatt des Katalogbrowsers: der Wirkungsgrad ohne Prozentzeichen, der Brennstoff mit Namen wie im Editor.
        var wege = (KatalogBrowserWege)new ProjektDatenquelle().ErzeugerKatalogGaben("Form_Heizkessel_Admin")![nameof(KatalogBrowserDialog.Wege)]!;
        var felder = wege.Detail("Kessel Alpha");
        // The dot is replaced so the comparison holds in any culture. The empty unit shows the
        // value as a factor without a percent sign.
        Assert.Equal(("0,92", ""), (felder.Single(f => f.Schluessel == "WIRKUNGSGRAD_GAS").Wert.Replace('.', ','), felder.Single(f => f.Schluessel == "WIRKUNGSGRAD_GAS").Einheit));
        Assert.Equal(gas, felder.Single(f => f.Schluessel == "BRENNSTOFF").Anzeigetext);

        // Die Listen des Browsers und der Assistentenseiten nennen den Brennstoff mit Namen.
        Assert.Equal(gas, wege.Katalogzeilen().Single().Text("BRENNSTOFF"));
        // The boiler page and the BHKW page list their catalogue with the fuel name too, code 1
        // for the boiler and 6 for the BHKW.
        Assert.Equal(gas, ((Func<IReadOnlyList<Katalogfilterzeile>>)ProjektDatenquelle.HeizkesselSeiteGaben(7)![nameof(HeizkesselDialog.Katalogzeilen)])().Single().Text("BRENNSTOFF"));
        Assert.Equal(oel, ((Func<IReadOnlyList<Katalogfilterzeile>>)ProjektDatenquelle.BhkwSeiteGaben(7)![nameof(BhkwDialog.Katalogzeilen)])().Single().Text("BRENNSTOFF"));
    }

    [Fact]
    public void Der_BHKW_Editor_weist_Wirkungsgrade_ueber_eins_ab_und_legt_Faktoren_an()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        using var ctx = Kontext();
        var gaben = new ProjektDatenquelle().ErzeugerKatalogGaben("Form_BHKWAdmin")!;
        // Opens the editor in "Neu" mode for a record that does not exist yet.
        var e = ((Func<string, bool, Action<string>, IReadOnlyDictionary<string, object>>)gaben[nameof(KatalogBrowserDialog.EditorGaben)]!)("BHKW Eins", true, _ => { });
        // The EditorInhalt render fragment is rendered with the editor's Gaben, and the BHKW
        // editor is found inside it.
        var dialog = ctx.Render(((Microsoft.AspNetCore.Components.RenderFragment<IReadOnlyDictionary<string, object>>)gaben[nameof(KatalogBrowserDialog.EditorInhalt)]!)(e))
            .FindComponent<BhkwKatalogDialog>();
        // Sets Pel 20 and Ptherm 40 with the given efficiencies, then clicks the editor's own save
        // button.
        void Speichern(double el, double th)
        {
            (dialog.Instance.Daten.Pel, dialog.Instance.Daten.Ptherm, dialog.Instance.Daten.WirkungsgradEl, dialog.Instance.Daten.WirkungsgradTh) = (20, 40, el, th);
            dialog.FindAll("button").Single(b => b.TextContent == dialog.Instance.BtnSpeichernText).Click();
        }

        // 15 und 16 sind keine Faktoren: nichts wird angelegt; 0,30 und 0,60 legen an.
        Speichern(15, 16);
        // Efficiencies of 15 and 16 are rejected, so no row is written.
        Assert.Equal(0, Zahl("SELECT COUNT(*) FROM \"Tab_BHKW_STAMM\""));
        Speichern(0.30, 0.60);
        // The accepted factors are stored with their sum, 0.30 + 0.60 = 0.9.
        Assert.Equal(0.9, Zahl("SELECT \"Wirkungsgrad\" FROM \"Tab_BHKW_STAMM\" WHERE \"Bezeichner\" = 'BHKW Eins'"), 9);
    }
}
