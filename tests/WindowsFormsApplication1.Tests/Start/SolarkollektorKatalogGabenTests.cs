/*
 * Tests the solar collector catalogue editor that the collector page's Gaben hand out, on a fresh
 * database seeded with an editable row (ID 5) and a ReadOnly row (ID 6). The test opens the editor
 * on row 5 through the rendered page, overwrites values and checks the stored columns. It then
 * calls the editor delegate directly to create a row. Finally it checks that overwrite and delete
 * are refused for row 6 while row 5 can be deleted.
 */
using Bunit;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dialoge.Solarthermie;
using EPOS.UI.Dienste;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Der Katalogeditor der Solarkollektoren aus den Gaben, die die Seite der Solarkollektoren ihm
/// reicht (<see cref="ProjektDatenquelle.SolarkollektorKatalogGaben"/>), auf einer neuen Datenbank:
/// lesen, überschreiben, anlegen und löschen in <c>Tab_Solarkollektoren_STAMM</c>; ein
/// ausgelieferter Satz bleibt unberührt.
/// </summary>
[Collection("Datenbank")]
public class SolarkollektorKatalogGabenTests
{
    /// <summary>
    /// Returns one scalar from the test database; the queries below join several columns with || so
    /// one string compares them all at once.
    /// </summary>
    private static object? Wert(string sql) => DataRepository.ExecuteScalar(sql);

    [Fact]
    public void Editor_liest_und_ueberschreibt_den_Satz_legt_an_und_loescht_nur_ungesperrte()
    {
        // Each test gets its own TestDatenbank, disposed at the end; the Datenbank collection
        // keeps these tests from running in parallel with each other.
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        // Row 5 has ReadOnly 0 and Bezugsflaeche BRUTTO; row 6 has ReadOnly 1 and is the delivered
        // row that must survive unchanged.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Solarkollektoren_STAMM\" (\"ID\", \"Bezeichner\", \"Firma\", \"Aperturflaeche\", \"ReadOnly\", \"h0\", \"k1\", \"k2\", \"Bezugsflaeche\") "
            + "VALUES (5, 'Flach 2.3', 'Sonnwerk', 2.3, 0, 79, 3.8, 0.01, 'BRUTTO'), (6, 'Geliefert', 'Werk', 2, 1, 80, 3, 0.01, NULL)");
        var seite = ProjektDatenquelle.SolarkollektorenSeiteGaben(7)!;
        // The editor delegate takes a name and a bool; called with true below, it returns Gaben
        // without an Ueberschreiben entry.
        var editor = (Func<string, bool, IReadOnlyDictionary<string, object?>>)seite[nameof(SolarkollektorenDialog.EditorGaben)];
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();

        // Die Seite öffnet den Editor zum gewählten ungesperrten Katalogsatz.
        var liste = ProjektDatenquelleKatalogGabenTests.Zeigen<SolarkollektorenDialog>(ctx, seite.ToDictionary(g => g.Key, g => (object?)g.Value));
        // The row is chosen by its exact text; the change button then opens the editor on this
        // selection.
        liste.FindAll(".epos-katalogliste tr").First(z => z.TextContent == "Flach 2.3").Click();
        liste.FindAll("button").First(b => b.TextContent == liste.Instance.BtnKatalogAendernText).Click();
        var dialog = liste.FindComponent<SolarkollektorKatalogDialog>();
        var d = dialog.Instance.Daten;
        // BRUTTO stored in the database arrives in the editor data as lowercase brutto.
        Assert.Equal((5, "Sonnwerk", 79.0, 3.8, "brutto"), (d.KatalogId, d.Firma, d.H0!.Value, d.K1!.Value, d.Bezugsflaeche));
        (d.K1, d.Modulflaeche, d.Kdir, d.Kdiff) = (4.1, 2.5, 0.95, 0.9);
        dialog.FindAll("button").First(b => b.TextContent == dialog.Instance.BtnUeberschreibenText).Click();
        // Kdiff is written to the Kdfu column, and Bezugsflaeche comes back as lowercase brutto
        // after overwriting.
        Assert.Equal("4.1|2.5|0.95|0.9|brutto", Wert("SELECT \"k1\" || '|' || \"Modulflaeche\" || '|' || \"Kdir\" || '|' || \"Kdfu\" || '|' || \"Bezugsflaeche\" FROM \"Tab_Solarkollektoren_STAMM\" WHERE \"ID\" = 5"));
        // A successful overwrite closes the editor dialog.
        Assert.Empty(liste.FindComponents<SolarkollektorKatalogDialog>());

        // Ein neuer Satz wird nur angelegt, nicht unter einem vorhandenen Namen; der angelegte trägt die Kennlinie.
        var neu = editor("Röhre 3", true);
        Assert.False(neu.ContainsKey(nameof(SolarkollektorKatalogDialog.Ueberschreiben)));
        var anlegen = (Func<SolarkollektorKatalogDaten, string, KatalogSpeicherErgebnis>)neu[nameof(SolarkollektorKatalogDialog.Anlegen)]!;
        // Creating under an existing name fails with SKK_MSG_NAME_BELEGT formatted with that name.
        Assert.Equal(string.Format(MyResource.Resource.SKK_MSG_NAME_BELEGT, "Flach 2.3"), anlegen(new SolarkollektorKatalogDaten(), "Flach 2.3").Meldung);
        // The name has surrounding spaces; the next query finds the row by 'Röhre 3', so the name
        // is trimmed before saving.
        Assert.True(anlegen(new SolarkollektorKatalogDaten { H0 = 75, K1 = 1.2, K2 = 0.005 }, " Röhre 3 ").Ok);
        // h0 75 reads back as 75.0, and ReadOnly 0 shows that a created row stays editable.
        Assert.Equal("75.0|0", Wert("SELECT \"h0\" || '|' || \"ReadOnly\" FROM \"Tab_Solarkollektoren_STAMM\" WHERE \"Bezeichner\" = 'Röhre 3'"));

        // Der ausgelieferte Satz wird weder überschrieben noch gelöscht; der ungesperrte wird gelöscht.
        Assert.False(ProjektDatenquelle.SolarkollektorKatalogUeberschreiben(new SolarkollektorKatalogDaten { KatalogId = 6, Name = "Geliefert", H0 = 1 }).Ok);
        // KatalogLoeschen returns an empty string on success and a non-empty message when it
        // refuses.
        var loeschen = (Func<int, string>)seite[nameof(SolarkollektorenDialog.KatalogLoeschen)];
        Assert.NotEqual("", loeschen(6));
        Assert.Equal("", loeschen(5));
        // Only the read-only row 6 and the new row remain, listed in ID order.
        Assert.Equal("Geliefert,Röhre 3", Wert("SELECT GROUP_CONCAT(\"Bezeichner\") FROM (SELECT \"Bezeichner\" FROM \"Tab_Solarkollektoren_STAMM\" ORDER BY \"ID\")"));
    }
}
