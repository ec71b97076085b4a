/*
 * Renders master masks from their ProjektDatenquelle Gaben with bUnit and drives them like a user
 * through inputs and buttons. Button and label texts appear as resource keys such as ALLG_BTN_OK,
 * so helpers find elements by those texts. The tests cover the first row of the law catalogue,
 * usage-duration rows on an older table layout, the climate import button after a cancelled bad
 * entry, and a bad layer thickness that blocks OK. The last test needs no database and gives
 * BauteilaufbauDialog hand-made delegates whose read always fails.
 */
using System.Globalization;
using Bunit;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Klimadaten;
using EPOS.UI.Dialoge.Kosten;
using EPOS.UI.Dialoge.Wirtschaftlichkeit;
using EPOS.UI.Dienste;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using static WindowsFormsApplication1.Tests.ProjektDatenquelleKatalogGabenTests;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Stammmasken auf neuer Datenbank aus ihren Gaben der Projektquelle: die erste Zeile des
/// Gesetzeskatalogs, die Sätze der Nutzungsdauer, der Klimaimport nach einem Abbruch mit
/// Fehleingabe und die Fehleingabe in einer Bauteilschicht, die das OK abweist.
/// </summary>
[Collection("Datenbank")]
public class StammmaskenNeueDatenbankTests
{
    /// <summary>
    /// Each test gets its own context with loose JS interop and KeineHilfe as the help service; the
    /// caller disposes it.
    /// </summary>
    private static BunitContext Kontext()
    {
        var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        return ctx;
    }

    /// <summary>
    /// Clicks the first button whose trimmed text equals the given text; First throws if no button
    /// matches.
    /// </summary>
    private static void Knopf<T>(IRenderedComponent<T> r, string text) where T : Microsoft.AspNetCore.Components.IComponent =>
        r.FindAll("button").First(b => b.TextContent.Trim() == text).Click();

    [Fact]
    public void Gesetzeskatalog_legt_die_erste_Zeile_an_und_zeigt_das_Jahr_ohne_Tausenderpunkt()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        using var ctx = Kontext();
        // Zeigen is imported from ProjektDatenquelleKatalogGabenTests through using static.
        var dlg = Zeigen<GesetzeskatalogDialog>(ctx, new ProjektDatenquelle().GesetzeskatalogGaben());

        // Die Klassen, die der Kern liest, stehen schon auf der leeren Tabelle zur Wahl.
        dlg.WaitForAssertion(() => Assert.Contains("KWKG", dlg.Find("select").TextContent));
        Knopf(dlg, "GESETZ_BTN_NEU");
        var zeile = dlg.Find(".epos-gesetz-zeile");
        // In a row, input 0 takes the key and input 2 takes the value.
        zeile.QuerySelectorAll("input")[0].Input("EEG_AW_KLASSE_1_CT");
        dlg.FindAll(".epos-gesetz-zeile input")[2].Input("7.94");
        var einheit = dlg.FindAll(".epos-gesetz-zeile select")[1];
        // The unit is the second select in the row; the option with the text ct/kWh is chosen by
        // its value attribute.
        einheit.Change(einheit.QuerySelectorAll("option").First(o => o.TextContent == "ct/kWh").GetAttribute("value"));
        Knopf(dlg, "SIM_BTN_OK");

        var p = Assert.Single(new GesetzKatalog().AlleDerKlasse("EEG"));
        // After OK, exactly one EEG entry exists, holding the typed key, 7.94, ct/kWh and status
        // GESICHERT.
        Assert.Equal(("EEG_AW_KLASSE_1_CT", 7.94, "ct/kWh", "GESICHERT"), (p.Schluessel, p.Wert!.Value, p.Einheit, p.Status));
        // The year is formatted with the invariant culture, so the markup must show the bare
        // digits with no group separator.
        string jahr = DateTime.Today.Year.ToString(CultureInfo.InvariantCulture);
        dlg.WaitForAssertion(() => Assert.Contains(">" + jahr + "<", dlg.Markup));
    }

    [Fact]
    public void Nutzungsdauer_behaelt_AfA_Instandsetzung_und_Wartung_auch_in_einer_alten_Tabelle()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        // Eine Datenbank vor Schritt 355: die Tabelle mit Bezeichnung und Jahren.
        DataRepository.ExecuteNonQuery("DROP TABLE \"Tab_Nutzungsdauer\"");
        // Recreates the table with only ID, Bezeichnung and Jahre, and
        // NutzungsdauerSaetzeSchema.Ausfuehren then runs on that layout.
        DataRepository.ExecuteNonQuery("CREATE TABLE \"Tab_Nutzungsdauer\" (\"ID\" INTEGER PRIMARY KEY AUTOINCREMENT, \"Bezeichnung\" TEXT, \"Jahre\" REAL)");
        NutzungsdauerSaetzeSchema.Ausfuehren(new List<string>());
        var n = new ProjektDatenquelle().NutzungsdauerGaben()!;

        // The read-back shows the order of the last three arguments: AfA 10, repair 1.5 and
        // maintenance 2.25.
        Assert.Equal("", ((Func<NutzungsdauerNeuEingabe, string>)n["AnlegenDelegat"]!)(new NutzungsdauerNeuEingabe(null, "Wärmepumpe", 20, 10, 1.5, 2.25)));
        var zeile = ((Func<IReadOnlyList<NutzungsdauerZeileAnzeige>>)n["Neuladen"]!)().Single();
        Assert.Equal((10.0, 1.5, 2.25), (zeile.AfaSteuerlich!.Value, zeile.InstandsetzungProzent!.Value, zeile.WartungProzent!.Value));
        zeile.WartungProzent = 3;
        // Clearing AfA must store null rather than zero, as the reload below checks.
        zeile.AfaSteuerlich = null;
        Assert.Equal("", ((Func<IReadOnlyList<NutzungsdauerZeileAnzeige>, string>)n["Speichern"]!)(new[] { zeile }));
        var wieder = ((Func<IReadOnlyList<NutzungsdauerZeileAnzeige>>)n["Neuladen"]!)().Single();
        Assert.Equal(((double?)null, 1.5, 3.0), (wieder.AfaSteuerlich, wieder.InstandsetzungProzent!.Value, wieder.WartungProzent!.Value));
    }

    [Fact]
    public void Klimaimport_ist_nach_Abbruch_mit_Fehleingabe_bei_gueltigen_Werten_wieder_frei()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        using var ctx = Kontext();
        var dlg = Zeigen<KlimadatenDialog>(ctx, new ProjektDatenquelle().KlimadatenGaben());
        // Finds the input inside the label whose text contains the given key.
        AngleSharp.Dom.IElement Feld(string label) => dlg.FindAll("label").First(l => l.TextContent.Contains(label)).QuerySelector("input")!;
        // The import counts as free when its button has no disabled attribute.
        bool ImportFrei() => !dlg.FindAll("button").First(b => b.TextContent.Trim() == "KLIMA_BTN_IMPORT").HasAttribute("disabled");

        Knopf(dlg, "ADM_BTN_IMPORT");
        // 12x is an invalid longitude; after the cancel it must not keep the import blocked once
        // valid values are typed.
        Feld("KLIMA_LBL_LONGITUDE").Input("12x");
        Knopf(dlg, "ALLG_BTN_ABBRECHEN");
        Knopf(dlg, "ADM_BTN_IMPORT");
        Feld("KLIMA_LBL_LONGITUDE").Input("8.4");
        Feld("KLIMA_LBL_LATITUDE").Input("49");
        Feld("KLIMA_LBL_BEZEICHNUNG").Input("Karlsruhe");

        Assert.True(ImportFrei());
    }

    [Fact]
    public void Bauteilschicht_mit_Fehleingabe_wird_nicht_als_Zahl_gespeichert()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        using var ctx = Kontext();
        var dlg = Zeigen<BauteilaufbauDialog>(ctx, new ProjektDatenquelle().BauteilaufbauKatalogGaben());
        // Counts build-ups straight from the table, with StilleDb.Zahl converting the scalar.
        int Aufbauten() => StilleDb.Zahl(DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Bauteilaufbau_STAMM\""));
        // A cell is found through its label, whose title ends with the column key.
        AngleSharp.Dom.IElement Zelle(string spalte) => dlg.Find(".epos-bauteilaufbau-neu label[title$='" + spalte + "'] input");

        Knopf(dlg, "ADM_BTN_NEU");
        dlg.Find(".epos-bauteilaufbau-neu input").Input("Wand q41");
        dlg.Find(".epos-bauteilaufbau-neu select").Change("1");
        Knopf(dlg, "BTA_BTN_NEUE_SCHICHT");
        Zelle("BTA_SP_LAMBDA").Input("0.8");
        Zelle("BTA_SP_DICKE").Input("12");
        // The bad 12x replaces the valid 12, so OK must save nothing and the form must name
        // BTA_SP_DICKE.
        Zelle("BTA_SP_DICKE").Input("12x");
        Knopf(dlg, "ALLG_BTN_OK");
        Assert.Equal(0, Aufbauten());
        Assert.Contains("BTA_SP_DICKE", dlg.Find(".epos-bauteilaufbau-neu").TextContent);

        // A valid 240 replaces the bad entry, and OK then saves one build-up.
        Zelle("BTA_SP_DICKE").Input("240");
        Knopf(dlg, "ALLG_BTN_OK");
        Assert.Equal(1, Aufbauten());
        // The layer stores thickness in metres, so 240 mm becomes 0.24, compared to six decimal
        // places.
        Assert.Equal(0.24, Convert.ToDouble(DataRepository.ExecuteScalar("SELECT \"Dicke\" FROM \"Tab_Bauteilschicht_STAMM\"")), 6);
    }

    [Fact]
    public void Bauteilaufbau_mit_Lesefehler_ueberschreibt_den_gespeicherten_Satz_nicht()
    {
        // The dialog gets one catalogue row for ID 7, a Lies that always throws, and a Speichern
        // that records what it receives.
        using var ctx = Kontext();
        var gespeichert = new List<BauteilaufbauDaten>();
        var dlg = ctx.Render<BauteilaufbauDialog>(p => p
            .Add(x => x.Katalogzeilen, () => [new Katalogfilterzeile(7, "Wand")])
            .Add(x => x.Lies, _ => throw new InvalidOperationException("nicht lesbar"))
            .Add(x => x.Speichern, d => { gespeichert.Add(d); return new BauteilaufbauSpeicherErgebnis(true, "", d.Id); }));

        // Gezeigt wird nur der Ersatz mit Id und Name; eine Änderung darf ihn nicht speichern.
        dlg.Find("textarea").Input("geändert");
        // Saving after editing the textarea must not call Speichern with the placeholder.
        Knopf(dlg, "ADM_BTN_SPEICHERN");
        Assert.Empty(gespeichert);
    }
}
