/*
 * Exercises the hot-water usage type catalogue on a freshly created database through the data
 * source's delegates. Two tests render TwwNutzungsartEditor in bUnit with the loaded editor data
 * and the Speichern delegate, click OK, and then read the editor's Meldung and the catalogue
 * table: an empty draft is rejected and writes nothing, while a filled draft is saved with the
 * current catalogue version. Speichern is also called directly, which the first and third tests
 * use to write records; the third test creates a usage type, saves a tap profile zone that refers
 * to it, and reopens the profile.
 */
using Bunit;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dienste;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Der Editor der TWW-Nutzungsarten aus genau den Gaben der Projektquelle auf neuer Datenbank, und
/// die Zone des Zapfprofils, die ihre Nutzungsart behält.
/// </summary>
[Collection("Datenbank")]
public class NutzungsartEditorNeueDatenbankTests
{
    [Fact]
    public void Editor_bietet_Bilanzgrenzen_weist_unvollstaendigen_Entwurf_ab_und_Speichern_legt_an()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        var gaben = new ProjektDatenquelle().NutzungsartKatalogGaben()!;
        var laden = (Func<int, TwwEditorModus, TwwNutzungsartEditorDaten?>)gaben["EditorLaden"]!;
        var speichern = (Func<TwwEditorModus, TwwNutzungsartEntwurfDaten, TwwNutzungsartSpeicherErgebnis>)gaben["Speichern"]!;
        // ID 0 in Neu mode yields an empty draft plus the option lists.
        var daten = laden(0, TwwEditorModus.Neu)!;

        // The balance boundaries are those of the tap profile's annual measurement (1–3).
        Assert.Equal(new[] { 1, 2, 3 }, daten.Bilanzgrenzen.Select(b => b.Id));

        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var editor = ctx.Render<TwwNutzungsartEditor>(p => p
            .Add(e => e.Daten, daten)
            .Add(e => e.Speichern, speichern));
        // Index 2 is the third boundary; its name appearing in the markup shows that all of them
        // are offered.
        Assert.Contains(daten.Bilanzgrenzen[2].Name, editor.Markup);

        // OK on the empty draft keeps the dialog open with the missing fields and writes nothing.
        editor.FindAll("button").First(b => b.TextContent.Contains(editor.Instance.OkText)).Click();
        // EditorPflicht is a format string; only its fixed text before the first placeholder is
        // compared, since the missing field names vary.
        Assert.StartsWith(editor.Instance.Texte.EditorPflicht.Split('{')[0], editor.Instance.Meldung);
        // The count arrives boxed as a long, so the expected value is 0L, not 0.
        Assert.Equal(0L, DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_TwwNutzungsart_STAMM\""));

        // The source's save writes a new own record with the chosen boundary.
        var entwurf = daten.Entwurf!;
        entwurf.Bezeichner = "Büro";
        // MitSpeicher is stored as its integer value and read back as 3 below.
        entwurf.Bilanzgrenze = (int)ZapfprofilBilanzgrenze.MitSpeicher;
        var neu = speichern(TwwEditorModus.Neu, entwurf);
        Assert.True(neu.Ok);
        Assert.Equal(3L, DataRepository.ExecuteScalar("SELECT \"Bilanzgrenze\" FROM \"Tab_TwwNutzungsart_STAMM\" WHERE \"ID\" = " + neu.Id));
        // Reloading in Aendern mode returns the stored boundary in the draft.
        Assert.Equal(3, laden(neu.Id, TwwEditorModus.Aendern)!.Entwurf!.Bilanzgrenze);
    }

    [Fact]
    public void Eine_neue_Nutzungsart_traegt_die_aktuelle_Katalogversion_und_speichert_ohne_sie_einzutippen()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        var gaben = new ProjektDatenquelle().NutzungsartKatalogGaben()!;
        var daten = ((Func<int, TwwEditorModus, TwwNutzungsartEditorDaten?>)gaben["EditorLaden"]!)(0, TwwEditorModus.Neu)!;
        var e = daten.Entwurf!;
        (e.Bezeichner, e.Bezugsart, e.Zapftemperatur, e.Kaltwasser, e.Bilanzgrenze, e.Kalenderart) =
            ("Kita", daten.Bezugsarten[0].Id, 45, 10, daten.Bilanzgrenzen[0].Id, daten.Kalenderarten[0].Id);
        // Three demand values; the other required fields take the first entry of each offered
        // list.
        e.Bedarf = new double?[] { 10, 15, 20 };

        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var editor = ctx.Render<TwwNutzungsartEditor>(p => p
            .Add(x => x.Daten, daten)
            .Add(x => x.Speichern, (Func<TwwEditorModus, TwwNutzungsartEntwurfDaten, TwwNutzungsartSpeicherErgebnis>)gaben["Speichern"]!));
        editor.FindAll("button").First(b => b.TextContent.Contains(editor.Instance.OkText)).Click();

        // An empty Meldung means the editor accepted the draft and called Speichern.
        Assert.Equal("", editor.Instance.Meldung);
        // Katalogversion was never set on the draft, yet the row carries
        // TwwParameterSaatSchema.KATALOGVERSION.
        Assert.Equal(TwwParameterSaatSchema.KATALOGVERSION, DataRepository.ExecuteScalar("SELECT \"Katalogversion\" FROM \"Tab_TwwNutzungsart_STAMM\" WHERE \"Bezeichner\" = 'Kita'"));
    }

    [Fact]
    public void Zapfprofil_speichert_die_Zone_mit_ihrer_Nutzungsart()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        var speichern = (Func<TwwEditorModus, TwwNutzungsartEntwurfDaten, TwwNutzungsartSpeicherErgebnis>)new ProjektDatenquelle().NutzungsartKatalogGaben()!["Speichern"]!;
        // The direct delegate call accepts a draft with only a name and returns the new ID.
        int art = speichern(TwwEditorModus.Neu, new TwwNutzungsartEntwurfDaten { Bezeichner = "Wohnen" }).Id;

        // The opening for project 5 bundles the dialog's data with the Uebernehmen callback.
        var oeffnung = ProjektDatenquelle.ZapfprofilOeffnenWeg(5)("");
        var satz = (ZapfprofilDaten)oeffnung.Gaben[nameof(ZapfprofilDialog.Daten)];
        Assert.Contains(satz.Katalog, n => n.Id == art && n.Name == "Wohnen");
        satz.Eingabe.Zonen.Add(new ZapfprofilZoneDaten { Name = "Zone 1", IdNutzungsart = art, Bezugsmenge = 4 });
        // Uebernehmen answers with an empty string on success.
        Assert.Equal("", oeffnung.Uebernehmen(new ZapfprofilErgebnisDaten(satz.Eingabe)));
        // The ID column comes back as a long, hence the cast.
        Assert.Equal((long)art, DataRepository.ExecuteScalar("SELECT \"ID_Nutzungsart\" FROM \"Tab_TwwZone\" WHERE \"ID_Projekt\" = 5"));

        // Reopened, the zone still carries its usage type.
        var wieder = (ZapfprofilDaten)ProjektDatenquelle.ZapfprofilOeffnenWeg(5)("").Gaben[nameof(ZapfprofilDialog.Daten)];
        // Reopening reads the zone from the database again.
        Assert.Equal(art, Assert.Single(wieder.Eingabe.Zonen).IdNutzungsart);
    }
}
