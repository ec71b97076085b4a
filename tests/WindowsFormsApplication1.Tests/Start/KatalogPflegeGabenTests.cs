/*
 * Maintains the master catalogues through ProjektDatenquelle delegates on a migrated test
 * database. Building materials, layer constructions, operating calendars and chillers are
 * validated, changed and deleted. Characteristic-curve images are built for heat pumps and
 * chillers, and the building admin, inverter and generator catalogue browsers supply editor
 * parameters for new and existing entries. Most tests cast a dictionary entry to a delegate of
 * known signature and call it directly; several render the dialog with bUnit and drive it through
 * inputs and buttons. Rows flagged ReadOnly are expected to refuse delete and overwrite.
 */
using Bunit;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dialoge.Waermepumpe;
using EPOS.UI.Dienste;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Pflege der Stammkataloge durch ihre Gaben auf neuer Datenbank: Ändern, Prüfen und Löschen der
/// Baustoffe, Bauteilaufbauten und Betriebskalender, und „Neu“ im Katalogbrowser der Pufferspeicher.
/// </summary>
[Collection("Datenbank")]
public class KatalogPflegeGabenTests
{
    /// <summary>
    /// Same bUnit setup as the other catalogue tests: loose JS interop plus the KeineHilfe help
    /// service the dialogs need.
    /// </summary>
    private static BunitContext Kontext()
    {
        var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        return ctx;
    }

    [Fact]
    public void Baustoff_wird_geaendert_geprueft_und_geloescht_ausgelieferte_und_verwendete_bleiben()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        var gaben = new ProjektDatenquelle().BaustoffKatalogGaben()!;
        var speichern = (Func<BaustoffDaten, BaustoffSpeicherErgebnis>)gaben["Speichern"]!;
        var pruefen = (Func<BaustoffDaten, string>)gaben["Pruefen"]!;
        var loeschen = (Func<int, BaustoffSpeicherErgebnis>)gaben["Loeschen"]!;
        var lies = (Func<int, BaustoffDaten>)gaben["Lies"]!;

        // Ein λ, das die Maske nicht lesen konnte, kommt als fehlender Wert an und wird abgewiesen.
        Assert.NotEqual("", pruefen(new BaustoffDaten { Bezeichner = "Putz q37", Lambda = null }));
        // An empty name is refused even with a valid λ; only the record carrying both a name and λ
        // gives the empty string, meaning no finding.
        Assert.NotEqual("", pruefen(new BaustoffDaten { Bezeichner = "", Lambda = 0.7 }));
        Assert.Equal("", pruefen(new BaustoffDaten { Bezeichner = "Putz q37", Lambda = 0.7 }));

        var neu = speichern(new BaustoffDaten { Bezeichner = "Putz q37", Lambda = 0.7, Quelle = "Datenblatt" });
        // The record read by id is changed and saved again, and lies on the same id then returns λ
        // 0.8 and source "Messung".
        var satz = lies(neu.Id);
        satz.Lambda = 0.8;
        satz.Quelle = "Messung";
        var geaendert = speichern(satz);
        Assert.True(geaendert.Ok, geaendert.Meldung);
        Assert.Equal((0.8, "Messung"), (lies(neu.Id).Lambda, lies(neu.Id).Quelle));

        // Verwendet in einer Schicht: bleibt; danach frei: wird gelöscht.
        var aufbau = new BauteilaufbauModel { Bezeichner = "Wand q37" };
        // The layer refers to the material as -neu.Id. While that layer exists, delete fails; once
        // the construction is removed through KatalogLoeschen, it succeeds.
        aufbau.Schichten.Add(new BauteilschichtModel { ID_Baustoff = -neu.Id, Dicke = 0.02, Lambda = 0.8 });
        var a = new BauteilaufbauCtrl().KatalogSpeichern(aufbau);
        Assert.False(loeschen(neu.Id).Ok);
        Assert.True(new BauteilaufbauCtrl().KatalogLoeschen(a.Id).Ok);
        Assert.True(loeschen(neu.Id).Ok);
        Assert.Null(new BaustoffCtrl().LesenKatalogsatz(neu.Id));

        // A read-only material exists only if the migration seeds one, so these checks run only
        // when one is found: deleting it fails, and so does saving it with λ 9.
        var ausgeliefert = new BaustoffCtrl().LesenKatalog(null, null).FirstOrDefault(m => m.ReadOnly);
        if (ausgeliefert != null)
        {
            Assert.False(loeschen(ausgeliefert.ID).Ok);
            var d = lies(ausgeliefert.ID);
            d.Lambda = 9;
            Assert.False(speichern(d).Ok);
        }
    }

    [Fact]
    public void Bauteilaufbau_ohne_Schichtdicke_wird_abgewiesen_und_ein_eigener_geloescht()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        // The material is created directly through BaustoffCtrl so the layer below can refer to
        // its id.
        var stoff = new BaustoffCtrl().KatalogAnlegen(new BaustoffModel { Bezeichner = "KS q37", Lambda = 0.99, Rho = 1800, Cp = 1000 });
        var gaben = new ProjektDatenquelle().BauteilaufbauKatalogGaben()!;
        var pruefen = (Func<BauteilaufbauDaten, string?>)gaben["Pruefen"]!;
        var aufbau = new BauteilaufbauDaten { Bezeichner = "Wand q37", Bauteilart = "AUSSENWAND" };
        // DickeMm null stands for a thickness the mask could not read; pruefen reports a finding
        // until 175 mm is set.
        aufbau.Schichten.Add(new BauteilschichtDaten { IdBaustoff = stoff.Id, DickeMm = null, Lambda = 0.99 });

        Assert.False(string.IsNullOrEmpty(pruefen(aufbau)));
        aufbau.Schichten[0].DickeMm = 175;
        Assert.True(string.IsNullOrEmpty(pruefen(aufbau)));

        var e = ((Func<BauteilaufbauDaten, BauteilaufbauSpeicherErgebnis>)gaben["Speichern"]!)(aufbau);
        var loeschen = (Func<int, BauteilaufbauSpeicherErgebnis>)gaben["Loeschen"]!;
        Assert.True(loeschen(e.Id).Ok);
        Assert.Null(new BauteilaufbauCtrl().LesenKatalogsatz(e.Id));
        // Deleting the construction leaves no rows in Tab_Bauteilschicht_STAMM for its id.
        Assert.Equal(0, StilleDb.Zahl(DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Bauteilschicht_STAMM\" WHERE \"ID_Aufbau\" = ?", new DbParam("@a", e.Id))));
        // The pattern match runs the refusal check only if the migration delivered a read-only
        // construction.
        if (new BauteilaufbauCtrl().LesenKatalog().FirstOrDefault(m => m.ReadOnly) is { } ausgeliefert)
            Assert.False(loeschen(ausgeliefert.ID).Ok);
    }

    [Fact]
    public void Betriebskalender_speichert_nach_der_Pruefung_weist_ein_falsches_Datum_ab_und_loescht()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        var gaben = new ProjektDatenquelle().BetriebskalenderGaben()!;
        var pruefen = (Func<BetriebskalenderDaten, string>)gaben["Pruefen"]!;
        Assert.NotEqual("", pruefen(new BetriebskalenderDaten { Bezeichner = "" }));
        var falsch = new BetriebskalenderDaten { Bezeichner = "Schule", FerienfaktorProzent = 40 };
        // With the first period given as 400 to 410, pruefen returns a non-empty finding even
        // though the name is filled in.
        falsch.Von[0] = 400;
        falsch.Bis[0] = 410;
        Assert.NotEqual("", pruefen(falsch));

        using var ctx = Kontext();
        // AddMultipleAttributes splats the delegate dictionary, so each key sets the dialog
        // parameter of that name.
        var cut = ctx.Render(b =>
        {
            b.OpenComponent<BetriebskalenderDialog>(0);
            b.AddMultipleAttributes(1, gaben!);
            b.CloseComponent();
        });
        var dialog = cut.FindComponent<BetriebskalenderDialog>();
        // Invokes the first SpeichernLeiste's Gespeichertwerden callback on the renderer's
        // dispatcher via InvokeAsync; the caller blocks on the returned task with Wait.
        Task Speichern() => cut.InvokeAsync(() => cut.FindComponents<SpeichernLeiste>()[0].Instance.Gespeichertwerden.InvokeAsync());

        // Mit Prüfung wird gespeichert (eine leere Prüfung ist kein Befund).
        dialog.Instance.Satz.Bezeichner = "Werkskalender";
        Speichern().Wait();
        // After the first save, Liste holds exactly one calendar, and its id is used for every
        // later check.
        var id = BetriebskalenderCtrl.Liste().Single().ID;

        // Ein Datum, das kein Tag des Gemeinjahres ist, bleibt rot: der Kalender wird nicht gespeichert.
        dialog.Instance.Satz.Bezeichner = "Werkskalender 2";
        // "32.13." names neither a valid day nor a valid month. The stored name stays
        // "Werkskalender", which shows the second save wrote nothing.
        cut.FindComponents<Gemeinjahrdatum>().First(c => c.Instance.Feldname == "ferien1_von").Find("input").Change("32.13.");
        Speichern().Wait();
        Assert.Equal("Werkskalender", BetriebskalenderCtrl.Lies(id).Bezeichner);

        // Löschen löst die Zuordnung, die den Kalender wählt.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Z_Projekt_Prozesswaerme\" (\"ID_Betriebskalender\") VALUES (?)", new DbParam("@k", id));
        // One assignment row in Z_Projekt_Prozesswaerme refers to the calendar, so Verwendungen
        // reports 1. Loeschen returns the empty string on success, after which the list is empty
        // and the usage count is 0.
        Assert.Equal(1, ((Func<int, int>)gaben["Verwendungen"]!)(id));
        Assert.Equal("", ((Func<int, string>)gaben["Loeschen"]!)(id));
        Assert.Empty(BetriebskalenderCtrl.Liste());
        Assert.Equal(0, ((Func<int, int>)gaben["Verwendungen"]!)(id));
    }

    [Fact]
    public void Kaeltemaschine_eigene_wird_mit_Kennlinie_geloescht()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        var gaben = new ProjektDatenquelle().KaeltemaschineKatalogGaben()!;
        var daten = new KaeltemaschineDaten { Bezeichner = "KM q37", Nennkaelteleistung = 50, NennEer = 3.5 };
        daten.Kennlinie.Add(new KaeltemaschinePunktDaten { Rueckkuehltemperatur = 35, Kaltwassertemperatur = 6, Eer = 3.2, Kaelteleistung = 48 });
        // One curve point is enough for the save to succeed; its point row is what the delete
        // check below looks for.
        var e = ((Func<KaeltemaschineDaten, KaeltemaschineSpeicherErgebnis>)gaben["Speichern"]!)(daten);
        Assert.True(e.Ok, e.Meldung);

        var loeschen = (Func<int, KaeltemaschineSpeicherErgebnis>)gaben["Loeschen"]!;
        Assert.True(loeschen(e.Id).Ok);
        Assert.Null(KaeltemaschineStammCtrl.Laden(e.Id));
        // Deleting the chiller also removes its curve points from
        // Tab_Kenndaten_Kaeltemaschine_STAMM.
        Assert.Equal(0, StilleDb.Zahl(DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Kenndaten_Kaeltemaschine_STAMM\" WHERE \"ID_Kaeltemaschine\" = ?", new DbParam("?", e.Id))));
    }

    [Fact]
    public void Kennlinienbilder_der_Waermepumpe_und_der_Kaeltemaschine_zeigen_die_Punkte()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_WP_STAMM\" (\"Bezeichner\", \"ReadOnly\") VALUES ('WP q37', 0)");
        int wp = StilleDb.Zahl(DataRepository.ExecuteScalar("SELECT \"ID\" FROM \"Tab_WP_STAMM\" WHERE \"Bezeichner\" = 'WP q37'"));
        // Two points at a 35 °C flow temperature: −7 °C with COP 2.8 and 8 kW, and 2 °C with COP
        // 3.6 and 10 kW. The "?" parameters bind by position.
        foreach (var (t, cop, p) in new[] { (-7.0, 2.8, 8.0), (2.0, 3.6, 10.0) })
            DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Kenndaten_STAMM\" (\"ID_WP\", \"Vorlauf\", \"Temperatur\", \"COP\", \"Ptherm\", \"ReadOnly\") VALUES (?, 35, ?, ?, ?, 0)",
                new DbParam("?", wp), new DbParam("?", t), new DbParam("?", cop), new DbParam("?", p));
        var bilder = (Func<int, bool, KennlinienBilder>)new ProjektDatenquelle().WaermepumpeStammGaben()![nameof(WaermepumpeStammDialog.Bilder)]!;
        var b = bilder(wp, false);
        Assert.NotNull(b.Cop);
        Assert.NotNull(b.Leistung);
        // For the same pump with the second argument true, bilder returns the
        // KennlinienBilder.Leer value.
        Assert.Equal(KennlinienBilder.Leer, bilder(wp, true));

        var km = (Func<KaeltemaschineDaten, KaeltemaschineKennlinienbilder?>)new ProjektDatenquelle().KaeltemaschineKatalogGaben()!["Kennlinienbilder"]!;
        var daten = new KaeltemaschineDaten { Bezeichner = "KM q37" };
        daten.Kennlinie.Add(new KaeltemaschinePunktDaten { Rueckkuehltemperatur = 30, Kaltwassertemperatur = 6, Eer = 3.4, Kaelteleistung = 50 });
        daten.Kennlinie.Add(new KaeltemaschinePunktDaten { Rueckkuehltemperatur = 35, Kaltwassertemperatur = 6, Eer = 3.0, Kaelteleistung = 47 });
        // The chiller image is built from unsaved data; two points at 30 and 35 °C recooling yield
        // a non-null EER image.
        Assert.NotNull(km(daten)!.Eer);
    }

    [Fact]
    public void Gebaeudeverwaltung_oeffnet_den_Katalogeditor_zum_Anlegen_und_fuer_die_Zonen()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        var gaben = new ProjektDatenquelle().GebaeudeAdminGaben()!;
        // KatalogGaben takes no argument and opens in Neu mode with a Speichern delegate, while
        // ZonenGaben takes a building name and opens in Katalog mode with Zonen set.
        var neu = ((Func<IReadOnlyDictionary<string, object?>>)gaben[nameof(GebaeudeAdminDialog.KatalogGaben)]!)();
        Assert.Equal(GebaeudeKatalogModus.Neu, neu[nameof(GebaeudeKatalogDialog.Modus)]);
        Assert.NotNull(neu[nameof(GebaeudeKatalogDialog.Speichern)]);
        var zonen = ((Func<string, IReadOnlyDictionary<string, object?>>)gaben[nameof(GebaeudeAdminDialog.ZonenGaben)]!)("Haus q37");
        Assert.Equal(GebaeudeKatalogModus.Katalog, zonen[nameof(GebaeudeKatalogDialog.Modus)]);
        Assert.NotNull(zonen[nameof(GebaeudeKatalogDialog.Zonen)]);
    }

    [Fact]
    public void Wechselrichter_Neu_bietet_nur_Felder_mit_Spalte()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        // Assert.Equal on sequences compares order, so the keys must appear in exactly this order.
        var profil = (ModulKatalogProfil)new ProjektDatenquelle().ModulKatalogGaben("Form_AdminWechselrichter")![nameof(ModulKatalogDialog.ProfilVorgabe)]!;
        // η euro steht in Wirkungsgrad, die Grenzen der Strangprüfung in ihren Spalten (Schritt 362); η max und die Teillastwerte haben keine Spalte.
        Assert.Equal(new[] { "BEZEICHNER", "FIRMA", "P_AC_NENN", "P_DC_MAX", "U_DC_MAX", "U_MPP_MIN", "U_MPP_MAX", "I_DC_MAX", "I_SC_MAX",
            "ANZAHL_MPPT", "STRAENGE_JE_MPPT", "ETA_EURO" }, profil.Felder.Select(f => f.Schluessel));
    }

    [Fact]
    public void Heizkessel_und_BHKW_Neu_im_Katalogbrowser_legt_an_und_ueberschreibt_eigene()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        // A delivered, read-only boiler is set up for the overwrite refusal checked further down.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Heizkessel_STAMM\" (\"Bezeichner\", \"ReadOnly\") VALUES ('Geliefert q37', 1)");
        using var ctx = Kontext();
        var gaben = new ProjektDatenquelle().ErzeugerKatalogGaben("Form_Heizkessel_Admin")!;
        var editor = (Func<string, bool, Action<string>, IReadOnlyDictionary<string, object>>)gaben[nameof(KatalogBrowserDialog.EditorGaben)]!;
        var inhalt = (RenderFragment<IReadOnlyDictionary<string, object>>)gaben[nameof(KatalogBrowserDialog.EditorInhalt)]!;
        var e = editor("Kessel q37", true, _ => { });
        // Renders the EditorInhalt fragment with the editor parameters and takes the boiler
        // dialog's instance from the result.
        var dialog = ctx.Render(inhalt(e)).FindComponent<HeizkesselKatalogDialog>().Instance;
        Assert.Equal(KatalogModus.Neu, dialog.Modus);
        dialog.Daten.Ptherm = 40;
        dialog.Daten.Brennstoff = dialog.Brennstoffe[0].Kennung;
        Assert.True(dialog.Anlegen!(dialog.Daten, "Kessel q37").Ok);
        // A second Anlegen under the same name fails because the name is already taken.
        Assert.False(dialog.Anlegen(dialog.Daten, "Kessel q37").Ok);

        // Called with false, the editor opens the existing entry, and it loads Ptherm 40 from the
        // first save.
        var bearbeiten = editor("Kessel q37", false, _ => { });
        var daten = (HeizkesselKatalogDaten)bearbeiten[nameof(HeizkesselKatalogDialog.Daten)];
        Assert.Equal(40.0, daten.Ptherm);
        daten.Ptherm = 45;
        var ueberschreiben = (Func<HeizkesselKatalogDaten, KatalogSpeicherErgebnis>)bearbeiten[nameof(HeizkesselKatalogDialog.Ueberschreiben)];
        Assert.True(ueberschreiben(daten).Ok);
        Assert.Equal(45.0, Convert.ToDouble(DataRepository.ExecuteScalar("SELECT \"Ptherm\" FROM \"Tab_Heizkessel_STAMM\" WHERE \"Bezeichner\" = 'Kessel q37'")));
        // Overwriting the ReadOnly row "Geliefert q37" is refused.
        Assert.False(ueberschreiben(new HeizkesselKatalogDaten { Name = "Geliefert q37", Ptherm = 1 }).Ok);

        var bhkw = new ProjektDatenquelle().ErzeugerKatalogGaben("Form_BHKWAdmin")!;
        var be = ((Func<string, bool, Action<string>, IReadOnlyDictionary<string, object>>)bhkw[nameof(KatalogBrowserDialog.EditorGaben)]!)("Modul q37", true, _ => { });
        // The BHKW browser follows the same render path, and Anlegen stores Pel 50 in
        // Tab_BHKW_STAMM.
        var bd = ctx.Render(((RenderFragment<IReadOnlyDictionary<string, object>>)bhkw[nameof(KatalogBrowserDialog.EditorInhalt)]!)(be)).FindComponent<BhkwKatalogDialog>().Instance;
        bd.Daten.Pel = 50;
        Assert.True(bd.Anlegen!(bd.Daten, "Modul q37").Ok);
        Assert.Equal(50.0, Convert.ToDouble(DataRepository.ExecuteScalar("SELECT \"Pel\" FROM \"Tab_BHKW_STAMM\" WHERE \"Bezeichner\" = 'Modul q37'")));
    }

    [Fact]
    public void Heizkessel_Neu_zeigt_keinen_Energietraeger_bis_zur_Wahl_und_speichert_den_gewaehlten()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        using var ctx = Kontext();
        var gaben = new ProjektDatenquelle().ErzeugerKatalogGaben("Form_Heizkessel_Admin")!;
        var e = ((Func<string, bool, Action<string>, IReadOnlyDictionary<string, object>>)gaben[nameof(KatalogBrowserDialog.EditorGaben)]!)("Kessel wahl", true, _ => { });
        var dialog = ctx.Render(((RenderFragment<IReadOnlyDictionary<string, object>>)gaben[nameof(KatalogBrowserDialog.EditorInhalt)]!)(e)).FindComponent<HeizkesselKatalogDialog>();
        var traeger = dialog.FindComponents<Auswahlfeld>().Single(a => a.Instance.Bezeichnung == dialog.Instance.LabelEnergietraeger);
        // Before any choice, the selected option of the energy carrier select has an empty value.
        Assert.Equal("", traeger.Find("option[selected]").GetAttribute("value"));
        // The second offered fuel is chosen so that a stored value equal to the first entry cannot
        // pass by accident.
        var kennung = dialog.Instance.Brennstoffe[1].Kennung;
        traeger.Find("select").Change(kennung.ToString());
        // Saving goes through the button whose text equals BtnSpeichernText, and the stored
        // Brennstoff must equal the chosen Kennung.
        dialog.FindAll("button").Single(b => b.TextContent == dialog.Instance.BtnSpeichernText).Click();
        Assert.Equal(kennung, Convert.ToInt32(DataRepository.ExecuteScalar("SELECT \"Brennstoff\" FROM \"Tab_Heizkessel_STAMM\" WHERE \"Bezeichner\" = 'Kessel wahl'")));
    }

    [Fact]
    public void Pufferspeicher_Neu_im_Katalogbrowser_oeffnet_den_Editor_zum_Anlegen()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        var gaben = new ProjektDatenquelle().ErzeugerKatalogGaben("Form_PufferSp_Admin")!;
        var editor = (Func<string, bool, Action<string>, IReadOnlyDictionary<string, object>>)gaben[nameof(KatalogBrowserDialog.EditorGaben)]!;
        var e = editor("Puffer q37", true, _ => { });
        Assert.Equal(KatalogModus.Neu, e[nameof(PufferSpKatalogDialog.Modus)]);
        var daten = (PufferSpKatalogDaten)e[nameof(PufferSpKatalogDialog.Daten)];
        daten.Gesamtvolumen = 500;
        var anlegen = (Func<PufferSpKatalogDaten, string, KatalogSpeicherErgebnis>)e[nameof(PufferSpKatalogDialog.Anlegen)];
        Assert.True(anlegen(daten, "Puffer q37").Ok);
        // After Anlegen, opening the same name with false yields Bearbeiten mode, so the new entry
        // can be found.
        Assert.Equal(KatalogModus.Bearbeiten, editor("Puffer q37", false, _ => { })[nameof(PufferSpKatalogDialog.Modus)]);
    }
}
