/*
 * Tests the drinking-water usage-type administration through the parameter dictionary that
 * ProjektDatenquelle.NutzungsartKatalogGaben returns. The TwwNutzungsartAdminDialog is built by
 * hand from exactly these entries and checked for its list, record details and tap-rule sheet. The
 * "Detail", "EditorLaden", "Speichern" and "Loeschen" entries are also cast to their delegate
 * types and called directly. This shows that delivered records stay locked, that copies become own
 * records, and that a record a zone uses cannot be deleted.
 */
using Bunit;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dienste;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Gaben der Nutzungsartenverwaltung: der Dialog wird wie in der Wurzel aus genau ihren Gaben
/// gebaut und zeigt die Nutzungsarten der Datenbank mit ihrem Satz.
/// </summary>
[Collection("Datenbank")]
public class ProjektDatenquelleNutzungsartGabenTests
{
    [Fact]
    public void Nutzungsartenverwaltung_zeigt_Liste_und_Satz_der_Datenbank()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_TwwNutzungsart_STAMM\" (\"Bezeichner\", \"Bezug_Zapftemperatur\", \"Herkunftsart\", \"ReadOnly\") VALUES ('Wohnen Mehrfamilienhaus', 60.0, 'NORM', 1)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_TwwParameter_STAMM\" (\"Bezeichner\", \"Katalogversion\") VALUES ('Katalog', '2024.1')");
        // The dictionary maps parameter names to values and delegates; NutzungsartKatalogGaben can
        // return null, hence the check.
        var gaben = new ProjektDatenquelle().NutzungsartKatalogGaben();
        Assert.NotNull(gaben);

        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        // Builds the dialog by hand: AddMultipleAttributes passes each dictionary entry as a
        // component parameter under its key.
        var wirt = ctx.Render(b =>
        {
            b.OpenComponent<TwwNutzungsartAdminDialog>(0);
            b.AddMultipleAttributes(1, gaben!.Select(g => new KeyValuePair<string, object>(g.Key, g.Value!)));
            b.CloseComponent();
        });
        var dialog = wirt.FindComponent<TwwNutzungsartAdminDialog>();
        // Loading runs after the first render, so the check is retried until the seeded name
        // appears.
        dialog.WaitForAssertion(() => Assert.Contains("Wohnen Mehrfamilienhaus", dialog.Markup));

        // The first row is chosen and its record read: delivered, so it stays locked, with the catalogue version.
        var satz = ((Func<int, TwwNutzungsartDetailDaten?>)gaben!["Detail"]!)(1);
        Assert.NotNull(satz);
        Assert.True(satz!.Auslieferung);
        // The version comes from the Katalogversion of the parameter table, not from the
        // usage-type row.
        Assert.Equal("2024.1", satz.Katalogversion);
        // A locked record carries a non-empty reason why it cannot be changed.
        Assert.NotEmpty(satz.AendernGrund);
        Assert.Null(((Func<int, TwwNutzungsartDetailDaten?>)gaben["Detail"]!)(99));
    }
    [Fact]
    public void Zapfregeln_oeffnen_das_Blatt_mit_den_Kategorien_und_Anlegen_schreibt_eine_eigene_Regel()
    {
        using var db = new TestDatenbank();
        // This test migrates the database with Migrieren rather than creating only the base
        // schema.
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_TwwParameter_STAMM\" (\"Bezeichner\", \"Katalogversion\") VALUES ('Katalog', '2024.1')");
        var gaben = new ProjektDatenquelle().NutzungsartKatalogGaben()!;

        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var wirt = ctx.Render(b =>
        {
            b.OpenComponent<TwwNutzungsartAdminDialog>(0);
            b.AddMultipleAttributes(1, gaben.Select(g => new KeyValuePair<string, object>(g.Key, g.Value!)));
            b.CloseComponent();
        });
        wirt.Find("button.pellabex-tww-zapfregelknopf").Click();
        var blatt = wirt.FindComponent<ZapfregelBlatt>();
        // The sheet's categories equal REGELKATEGORIEN, code for code and in the same order.
        Assert.Equal(TwwZapfregelSchema.REGELKATEGORIEN, blatt.Instance.Kategorien.Select(k => k.Code));

        // Dusche (Kategorie 0), 8 l/min über 5 min bei 40 °C: die Regel steht danach in der Katalogversion und im Blatt.
        var felder = blatt.FindAll("input");
        felder[0].Input("Dusche kurz");
        blatt.FindAll("input")[1].Input("8");
        blatt.FindAll("input")[2].Input("5");
        blatt.FindAll("input")[3].Input("40");
        blatt.Find("div.epos-zapfregelblatt-anlegen button").Click();
        // An empty message means the rule passed validation.
        Assert.Equal("", blatt.Instance.Meldung);
        // The first category is stored as DUSCHE, the version is taken from the parameter table,
        // and the rule gets status EIGEN.
        Assert.Equal(("DUSCHE", "2024.1", 8.0, "EIGEN"), ((string)DataRepository.ExecuteScalar("SELECT \"Kategorie\" FROM \"Tab_TwwZapfregel_STAMM\" WHERE \"Bezeichner\" = 'Dusche kurz'")!,
            (string)DataRepository.ExecuteScalar("SELECT \"Katalogversion\" FROM \"Tab_TwwZapfregel_STAMM\" WHERE \"Bezeichner\" = 'Dusche kurz'")!,
            Convert.ToDouble(DataRepository.ExecuteScalar("SELECT \"Volumenstrom_l_min\" FROM \"Tab_TwwZapfregel_STAMM\" WHERE \"Bezeichner\" = 'Dusche kurz'")),
            (string)DataRepository.ExecuteScalar("SELECT \"Status\" FROM \"Tab_TwwZapfregel_STAMM\" WHERE \"Bezeichner\" = 'Dusche kurz'")!));
        // The volume per draw is 8 l/min × 5 min = 40 l, and the new rule is not marked as
        // delivered.
        Assert.Contains(blatt.Instance.Regeln, r => r.Name == "Dusche kurz" && r.VolumenJeVorgangL == 40 && !r.Auslieferung);
    }

    [Fact]
    public void Nutzungsart_speichern_aendern_und_loeschen_schreiben_nur_eigene_freie_Saetze()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        // The explicit ID 1 lets the delegates below address the delivered record.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_TwwNutzungsart_STAMM\" (\"ID\", \"Bezeichner\", \"Bezug_Zapftemperatur\", \"Herkunftsart\", \"ReadOnly\") VALUES (1, 'Norm', 60.0, 'NORM', 1)");
        var gaben = new ProjektDatenquelle().NutzungsartKatalogGaben()!;
        // Each entry is cast to its delegate type; a wrong signature would throw
        // InvalidCastException here.
        var laden = (Func<int, TwwEditorModus, TwwNutzungsartEditorDaten?>)gaben["EditorLaden"]!;
        var speichern = (Func<TwwEditorModus, TwwNutzungsartEntwurfDaten, TwwNutzungsartSpeicherErgebnis>)gaben["Speichern"]!;
        var loeschen = (Func<int, TwwNutzungsartSpeicherErgebnis>)gaben["Loeschen"]!;
        object Wert(string sql) => DataRepository.ExecuteScalar(sql);

        // A delivered record cannot be changed, but "save as" copies it into an own record with all values.
        Assert.False(laden(1, TwwEditorModus.Aendern)!.Verfuegbar);
        // Even the unchanged draft of the delivered record is refused in the Aendern mode.
        Assert.False(speichern(TwwEditorModus.Aendern, laden(1, TwwEditorModus.Aendern)!.Entwurf!).Ok);
        // SpeichernUnter loads the delivered record's draft as the source of a copy.
        var entwurf = laden(1, TwwEditorModus.SpeichernUnter)!.Entwurf!;
        entwurf.Bezeichner = "Eigenes Wohnen";
        // Bedarf takes nullable values, so single months or entries may stay empty.
        entwurf.Bedarf = new double?[] { 1.5, 2.0, 2.5 };
        entwurf.Monatsfaktoren[0] = 1.2;
        var kopie = speichern(TwwEditorModus.SpeichernUnter, entwurf);
        Assert.True(kopie.Ok);
        // Bezug_Zapftemperatur was not touched in the draft, so the copy's 60.0 comes from the
        // source.
        Assert.Equal(60.0, Wert("SELECT \"Bezug_Zapftemperatur\" FROM \"Tab_TwwNutzungsart_STAMM\" WHERE \"ID\" = " + kopie.Id));
        // The copy is stored with Herkunftsart EIGENKONSTRUKTION instead of the source's NORM.
        Assert.Equal("EIGENKONSTRUKTION", Wert("SELECT \"Herkunftsart\" FROM \"Tab_TwwNutzungsart_STAMM\" WHERE \"ID\" = " + kopie.Id));

        // Changing writes over the record the editor loaded; a draft without a name writes nothing.
        var aendern = laden(kopie.Id, TwwEditorModus.Aendern)!;
        Assert.True(aendern.Verfuegbar);
        // The edited monthly factor was stored and is read back by EditorLaden.
        Assert.Equal(1.2, aendern.Entwurf!.Monatsfaktoren[0]);
        // Bedarf is zero-based while its columns count from 1, so index 1 lands in Bedarf_2.
        aendern.Entwurf.Bedarf[1] = 3.0;
        Assert.True(speichern(TwwEditorModus.Aendern, aendern.Entwurf).Ok);
        Assert.Equal(3.0, Wert("SELECT \"Bedarf_2\" FROM \"Tab_TwwNutzungsart_STAMM\" WHERE \"ID\" = " + kopie.Id));
        Assert.False(speichern(TwwEditorModus.Neu, new TwwNutzungsartEntwurfDaten()).Ok);
        // Two rows remain: the delivered one and the copy; the nameless draft added nothing.
        Assert.Equal(2L, Wert("SELECT COUNT(*) FROM \"Tab_TwwNutzungsart_STAMM\""));

        // Deleting keeps delivered records and records a zone uses.
        Assert.False(loeschen(1).Ok);
        // A zone that points at the copy blocks its deletion.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_TwwZone\" (\"ID_Projekt\", \"ID_Nutzungsart\") VALUES (7, " + kopie.Id + ")");
        Assert.False(loeschen(kopie.Id).Ok);
        DataRepository.ExecuteNonQuery("DELETE FROM \"Tab_TwwZone\"");
        Assert.True(loeschen(kopie.Id).Ok);
        Assert.Equal(1L, Wert("SELECT COUNT(*) FROM \"Tab_TwwNutzungsart_STAMM\""));
    }
}
