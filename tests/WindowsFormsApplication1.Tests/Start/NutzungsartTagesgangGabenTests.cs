/*
 * Drives the hot-water usage type administration dialog on a freshly created database, rendered in
 * bUnit with exactly the data source's catalogue delegates as its parameters. Verwaltung renders
 * the dialog, and Ausfuellen fills every required draft field, taking the daily-profile set as an
 * argument. The first test saves a usage type, opens its daily-profile editor from the selection,
 * enters two hourly values and checks the new set and its shares in the tables, then saves a
 * second usage type with that set. The second test creates a set through the delegates and shows
 * that an empty name or a missing set is rejected once a set exists.
 */
using Bunit;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dienste;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Nutzungsartenverwaltung aus genau den Gaben der Projektquelle auf neuer Datenbank: eine
/// Nutzungsart entsteht, ihr Tagesgangeditor legt den ersten Tagesgangsatz an (Schritt 341), und
/// die nächste Nutzungsart wählt ihn; ohne Tagesgangsatz wird sie dann abgewiesen.
/// </summary>
[Collection("Datenbank")]
public class NutzungsartTagesgangGabenTests
{
    /// <summary>
    /// Renders through a builder so that each dictionary entry becomes a parameter named by its
    /// key; the returned handle is the dialog found in that render.
    /// </summary>
    private static IRenderedComponent<TwwNutzungsartAdminDialog> Verwaltung(BunitContext ctx, IReadOnlyDictionary<string, object?> gaben)
    {
        // Loose JS interop and the help stub are registered on the given context before the
        // render.
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var wirt = ctx.Render(b =>
        {
            b.OpenComponent<TwwNutzungsartAdminDialog>(0);
            // Each entry becomes one component attribute under its key; null values are passed on
            // as they are.
            b.AddMultipleAttributes(1, gaben.Select(g => new KeyValuePair<string, object>(g.Key, g.Value!)));
            b.CloseComponent();
        });
        return wirt.FindComponent<TwwNutzungsartAdminDialog>();
    }

    /// <summary>Füllt die Pflichtfelder des Entwurfs im offenen Editor.</summary>
    private static void Ausfuellen(TwwNutzungsartEditor editor, string name, int tagesgangsatz)
    {
        // Writes straight onto the editor's live draft, so the next OK click sends these values.
        var e = editor.Entwurf;
        e.Bezeichner = name;
        e.Katalogversion = "2026.1";
        e.Bezugsart = (int)ZapfBezugsart.Personen;
        // The tests pass 0 here when no set is to be chosen.
        e.IdTagesgangsatz = tagesgangsatz;
        e.Bedarf = new double?[] { 0.8, 1.2, 1.8 };
        e.Zapftemperatur = 45;
        e.Kaltwasser = 10;
        e.Bilanzgrenze = (int)ZapfprofilBilanzgrenze.Zapfstelle;
        // Uses the first calendar kind offered in the editor data.
        e.Kalenderart = editor.Daten.Kalenderarten[0].Id;
    }

    [Fact]
    public void Nutzungsart_Tagesgangeditor_legt_Satz_an_und_die_naechste_Nutzungsart_waehlt_ihn()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        using var ctx = new BunitContext();
        var dialog = Verwaltung(ctx, new ProjektDatenquelle().NutzungsartKatalogGaben()!);

        dialog.Find(".pellabex-tww-neu").Click();
        var editor = dialog.FindComponent<TwwNutzungsartEditor>();
        // A new database has no daily-profile set yet, so the first usage type is saved with 0.
        Assert.Empty(editor.Instance.Daten.Tagesgangsaetze);
        Ausfuellen(editor.Instance, "Büro", 0);
        editor.FindAll("button").First(b => b.TextContent.Contains(editor.Instance.OkText)).Click();
        Assert.Equal(1L, DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_TwwNutzungsart_STAMM\" WHERE \"Bezeichner\" = 'Büro'"));

        // The saved usage type is selected; its daily-profile editor writes the first set.
        dialog.WaitForAssertion(() => dialog.Find(".pellabex-tww-tagesgang"));
        dialog.Find(".pellabex-tww-tagesgang").Click();
        var tagesgang = dialog.FindComponent<TagesgangEditor>();
        var stunden = tagesgang.FindAll(".epos-zapfprofil-tagesgangraster input");
        stunden[7].Input("60");
        // The inputs are queried again so that the second value goes into the markup as rendered
        // after the first input.
        tagesgang.FindAll(".epos-zapfprofil-tagesgangraster input")[17].Input("40");
        tagesgang.FindAll("button").First(b => b.TextContent.Contains(tagesgang.Instance.OkText)).Click();
        // The usage type now points at the set its editor created.
        long satz = (long)DataRepository.ExecuteScalar("SELECT \"ID_Tagesgang\" FROM \"Tab_TwwNutzungsart_STAMM\" WHERE \"Bezeichner\" = 'Büro'");
        Assert.Equal("Büro", DataRepository.ExecuteScalar("SELECT \"Bezeichner\" FROM \"Tab_TwwTagesgang_STAMM\" WHERE \"ID\" = " + satz));
        // 40 percent at index 17 is stored as a share of 0.4 for day type 0, hour 17; together
        // with 60 at hour 7, the day sums to 100.
        Assert.Equal(0.4, Convert.ToDouble(DataRepository.ExecuteScalar(
            "SELECT \"Anteil\" FROM \"Tab_TwwTagesgangAnteil_STAMM\" WHERE \"ID_Tagesgang\" = " + satz + " AND \"Tagtyp\" = 0 AND \"Stunde\" = 17")), 9);

        // The next usage type offers the set and is saved with it.
        dialog.Find(".pellabex-tww-neu").Click();
        editor = dialog.FindComponent<TwwNutzungsartEditor>();
        // The second new draft offers the set under the first usage type's name.
        Assert.Contains(editor.Instance.Daten.Tagesgangsaetze, s => s.Id == satz && s.Name == "Büro");
        Ausfuellen(editor.Instance, "Schule", (int)satz);
        editor.FindAll("button").First(b => b.TextContent.Contains(editor.Instance.OkText)).Click();
        // Saved with the set's ID, compared as a long like the column value.
        Assert.Equal(satz, DataRepository.ExecuteScalar("SELECT \"ID_Tagesgang\" FROM \"Tab_TwwNutzungsart_STAMM\" WHERE \"Bezeichner\" = 'Schule'"));
    }

    [Fact]
    public void Editor_weist_leeren_Namen_und_fehlenden_Tagesgangsatz_ab_wenn_der_Katalog_einen_fuehrt()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        var gaben = new ProjektDatenquelle().NutzungsartKatalogGaben()!;
        var laden = (Func<int, TwwEditorModus, TwwNutzungsartEditorDaten?>)gaben["EditorLaden"]!;
        var speichern = (Func<TwwEditorModus, TwwNutzungsartEntwurfDaten, TwwNutzungsartSpeicherErgebnis>)gaben["Speichern"]!;
        int art = speichern(TwwEditorModus.Neu, new TwwNutzungsartEntwurfDaten { Bezeichner = "Büro" }).Id;
        // TagesgangGaben for the new usage type returns the daily editor's delegates.
        var tagesgang = ((Func<int, IReadOnlyDictionary<string, object>>)gaben["TagesgangGaben"]!)(art);
        // Four day profiles of 24 × 100/24 % each sum to 100 %; the original profiles are null and
        // all seven weekly factors are 0.
        var satz = ((Func<ZapfprofilTagesgangEingabeDaten, ZapfprofilTagesgangErgebnis>)tagesgang["Speichern"])(new ZapfprofilTagesgangEingabeDaten
        {
            IdNutzungsart = art,
            TagesgaengeProzent = Enumerable.Range(0, 4).Select(_ => Enumerable.Repeat(100.0 / 24, 24).ToArray()).ToArray(),
            TagesgaengeOriginal = new double[]?[4],
            WochenfaktorenProzent = new double[7],
        }).IdTagesgangsatz;

        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var editor = ctx.Render<TwwNutzungsartEditor>(p => p.Add(e => e.Daten, laden(0, TwwEditorModus.Neu)!).Add(e => e.Speichern, speichern));
        // Each call clicks OK once, so every attempt runs the editor's checks again.
        var ok = () => editor.FindAll("button").First(b => b.TextContent.Contains(editor.Instance.OkText)).Click();

        // Valid set but empty name: must be rejected.
        Ausfuellen(editor.Instance, "", satz);
        ok();
        Assert.NotEqual("", editor.Instance.Meldung);
        // Name present but set 0, while the catalogue holds a set: also rejected.
        Ausfuellen(editor.Instance, "Schule", 0);
        ok();
        Assert.NotEqual("", editor.Instance.Meldung);
        // Only the usage type saved through the delegate exists; neither attempt wrote a row.
        Assert.Equal(1L, DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_TwwNutzungsart_STAMM\""));
    }
}
