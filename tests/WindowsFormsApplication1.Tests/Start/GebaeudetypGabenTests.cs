/*
 * Tests for the building type catalog, opened as mask Form_EingGebTyp from the application root on
 * a migrated database. Gebaeudetypen renders AppWurzel with ProjektDatenquelle as IProjektQuelle,
 * opens the mask and waits until GebaeudetypDialog is rendered. It returns the context for the
 * test to dispose. Knopf and Anlegen drive the dialog through buttons whose rendered texts are the
 * resource keys. Results are checked in Tab_Gebaeudetyp_STAMM, in the dialog instance and through
 * GebaeudeAdminGaben.
 */
using Bunit;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Der Gebäudetypkatalog aus dem Menü (Form_EingGebTyp, <see cref="ProjektDatenquelle.GebaeudetypGaben"/>)
/// auf einer neuen Datenbank: anlegen, eine Kurve speichern und wieder lesen, der Typ in der
/// Gebäudeverwaltung; abgewiesen werden ein leerer und ein belegter Name und das Löschen eines
/// verwendeten Typs.
/// </summary>
[Collection("Datenbank")]
public class GebaeudetypGabenTests
{
    private static (BunitContext Ctx, IRenderedComponent<AppWurzel> Wurzel) Gebaeudetypen()
    {
        var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        ctx.Services.AddSingleton<IProjektQuelle>(new ProjektDatenquelle());
        var wurzel = ctx.Render<AppWurzel>(p => p.Add(w => w.Startansicht, "PROJEKTLISTE"));
        // OeffneMaske must report true for the mask name, otherwise the test fails here rather
        // than while waiting for the dialog.
        wurzel.InvokeAsync(() => Assert.True(wurzel.Instance.OeffneMaske("Form_EingGebTyp")));
        wurzel.WaitForAssertion(() => wurzel.FindComponent<GebaeudetypDialog>());
        return (ctx, wurzel);
    }

    /// <summary>
    /// Clicks the first button whose trimmed text matches; First throws if none does.
    /// </summary>
    private static void Knopf(IRenderedComponent<AppWurzel> wurzel, string text) =>
        wurzel.FindAll("button").First(b => b.TextContent.Trim() == text).Click();

    /// <summary>
    /// Neu, then the name into the new-type field, then OK; an empty name or a taken one leaves the
    /// field open with a message.
    /// </summary>
    private static void Anlegen(IRenderedComponent<AppWurzel> wurzel, string name)
    {
        Knopf(wurzel, "ADM_BTN_NEU");
        wurzel.Find(".pellabex-gebaeudetyp-neu input").Input(name);
        Knopf(wurzel, "ALLG_BTN_OK");
    }

    [Fact]
    public void Neuer_Typ_speichert_seine_Kurve_und_steht_in_der_Gebaeudeverwaltung()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        var (ctx, wurzel) = Gebaeudetypen();
        using var _ = ctx;

        Anlegen(wurzel, "Büro");
        var dialog = wurzel.FindComponent<GebaeudetypDialog>().Instance;
        Assert.Equal("Büro", dialog.Gewaehlt);
        Knopf(wurzel, "GTYP_BTN_STUNDENWERTE");
        // Sets the input at index 7 to 4; Uebernehmen takes the curve and Speichern writes the
        // record.
        wurzel.FindAll(".pellabex-stundenwerte input")[7].Input("4");
        Knopf(wurzel, "GTYP_BTN_UEBERNEHMEN");
        Knopf(wurzel, "ADM_BTN_SPEICHERN");

        // Acht Kurven zu 24 Stunden; nach dem Speichern liest der Dialog den Satz neu.
        string[] werte = ((string)DataRepository.ExecuteScalar("SELECT \"Werte\" FROM \"Tab_Gebaeudetyp_STAMM\" WHERE \"Bezeichner\" = 'Büro'")).Split(';');
        Assert.Equal((8 * 24, "4"), (werte.Length, werte[7]));
        // Kurvenwerte shows the reloaded record, so the 4 survived the round trip.
        Assert.Equal(4, dialog.Kurvenwerte[7]);

        // Die Gebäudeverwaltung bietet den Typ an und hält ihn am Gebäude.
        var admin = new ProjektDatenquelle().GebaeudeAdminGaben()!;
        // On a fresh database the new type is the only one offered.
        Assert.Equal(new[] { "Büro" }, ((Func<IReadOnlyList<string>>)admin[nameof(GebaeudeAdminDialog.Gebaeudetypen)]!)());
        var speichern = (Func<GebaeudeKatalogDaten, bool, string, GebaeudeKatalogErgebnis>)admin[nameof(GebaeudeAdminDialog.Speichern)]!;
        // A building saved with Typ Büro reads back with that type through Satz.
        Assert.True(speichern(new GebaeudeKatalogDaten { Name = "Amt", Typ = "Büro", WohnflaecheGesamt = 300 }, true, "").Erfolg);
        Assert.Equal("Büro", ((Func<string, GebaeudeStammblattDaten?>)admin[nameof(GebaeudeAdminDialog.Satz)]!)("Amt")!.Typ);
    }

    [Fact]
    public void Leerer_und_belegter_Name_werden_abgewiesen_ein_verwendeter_Typ_bleibt()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        // Ein Gebäude des Katalogs trägt den Typ „Schule“.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Gebaeude_STAMM\" (\"Gebaeudename\", \"Gebaeudetyp\", \"ReadOnly\") VALUES ('Grundschule', 'Schule', 0)");
        var (ctx, wurzel) = Gebaeudetypen();
        using var _ = ctx;

        Anlegen(wurzel, "");
        Assert.Contains("BTYP_MSG_NAME_LEER", wurzel.Find(".pellabex-gebaeudetyp-neu").TextContent);
        Knopf(wurzel, "ALLG_BTN_ABBRECHEN");
        // The first call creates Schule; the second is rejected with BTYP_MSG_NAME_BELEGT, and the
        // count of 1 confirms that neither the empty nor the duplicate name was written.
        Anlegen(wurzel, "Schule");
        Anlegen(wurzel, "Schule");
        Assert.Contains("BTYP_MSG_NAME_BELEGT", wurzel.Find(".pellabex-gebaeudetyp-neu").TextContent);
        Knopf(wurzel, "ALLG_BTN_ABBRECHEN");
        Assert.Equal(1L, DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Gebaeudetyp_STAMM\""));

        // Der verwendete Typ: Löschen ist gesperrt und der Satz bleibt.
        Knopf(wurzel, "PSP_TITEL_LOESCHEN");
        // Deleting a type a building uses shows GTYP_AW_LOESCHEN_VERWENDET, and the row stays.
        Assert.Contains("GTYP_AW_LOESCHEN_VERWENDET", wurzel.Markup);
        Assert.Equal(1L, DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Gebaeudetyp_STAMM\""));
    }

    [Fact]
    public void Stundenwert_mit_Fehleingabe_wird_nicht_uebernommen()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        var (ctx, wurzel) = Gebaeudetypen();
        using var _ = ctx;

        Anlegen(wurzel, "Büro");
        Knopf(wurzel, "GTYP_BTN_STUNDENWERTE");
        wurzel.FindAll(".pellabex-stundenwerte input")[7].Input("4");
        // The second input replaces the valid 4 with 4x, so the value to apply cannot be parsed.
        wurzel.FindAll(".pellabex-stundenwerte input")[7].Input("4x");
        Knopf(wurzel, "GTYP_BTN_UEBERNEHMEN");
        // Der Editor bleibt offen, die Kurve unverändert.
        Assert.NotEmpty(wurzel.FindAll(".pellabex-stundenwerte input"));
        // Hour 7 is still 0: the rejected apply kept neither 4x nor the earlier 4.
        Assert.Equal(0, wurzel.FindComponent<GebaeudetypDialog>().Instance.Kurvenwerte[7]);
    }
}
