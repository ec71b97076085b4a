/*
 * Renders the wizard's storage page with bUnit from the gifts that
 * ProjektDatenquelle.StromspeicherSeiteGaben returns for project 7, then checks what the page
 * shows and what its actions write back. Each test seeds catalog rows in Tab_Stromspeicher_STAMM
 * by plain SQL. It also seeds project rows in Tab_Stromspeicher, tied to a project by a
 * Tab_Energieanlagen row with ID_Type 4 and ID_SP. The dialog is driven by clicking list items and
 * buttons, and results are read from the database through Zahl or from the rendered markup.
 * Membership in the "Datenbank" collection keeps xUnit from running these tests in parallel with
 * the others in that collection.
 */
using Bunit;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dienste;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Stromspeicherseite des Assistenten (Seite 10) aus genau ihren Gaben
/// (<see cref="ProjektDatenquelle.StromspeicherSeiteGaben"/>) auf einer neuen Datenbank: sie zeigt
/// die Stromspeicher des Projekts und den Katalog, Übernehmen und Speichern kommen in der Datenbank an.
/// </summary>
[Collection("Datenbank")]
public class StromspeicherDialogGabenTests
{
    /// <summary>
    /// Converts a single scalar to double, whatever numeric type the query returns, so counts and
    /// REAL columns can be compared with plain number literals.
    /// </summary>
    private static double Zahl(string sql) => Convert.ToDouble(DataRepository.ExecuteScalar(sql));

    [Fact]
    public void Stromspeicherseite_zeigt_das_Projekt_und_schreibt_zurueck()
    {
        // The using declaration disposes the test database when the method ends, and the base
        // schema must exist before any of the INSERTs below.
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Stromspeicher_STAMM\" (\"ID\", \"Bezeichner\", \"Firma\", \"Energie\", \"Leistung\", \"ReadOnly\") VALUES (3, 'Akku 20', 'Voltwerk', 20, 10, 0)");
        // Storage 5 belongs to project 7 and storage 6 to project 8, each tied to its project by a
        // type-4 Energieanlagen row whose ID_SP points at it, so the page for project 7 must list
        // only the first.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Stromspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Energie\", \"Leistung\") VALUES (5, 7, 'Speicher Keller', 8, 4)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Stromspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Energie\", \"Leistung\") VALUES (6, 8, 'Fremdspeicher', 9, 4)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"Anzahl\", \"ID_SP\") VALUES (7, 4, 'Speicher Keller', 1, 5)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"Anzahl\", \"ID_SP\") VALUES (8, 4, 'Fremdspeicher', 1, 6)");
        using var ctx = new BunitContext();
        // Loose mode makes any JavaScript call from the component return a default value instead
        // of throwing for lack of a planned setup, and the help service registration satisfies any
        // injection of IHilfeDienst.
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();

        var gaben = ProjektDatenquelle.StromspeicherSeiteGaben(7)!;
        // Zeigen takes an object-valued dictionary, so every gift value is widened to object?
        // while the keys stay the same.
        var dlg = ProjektDatenquelleKatalogGabenTests.Zeigen<StromspeicherDialog>(ctx, gaben.ToDictionary(g => g.Key, g => (object?)g.Value));
        Assert.Contains("Speicher Keller", dlg.Markup);
        Assert.DoesNotContain("Fremdspeicher", dlg.Markup);
        Assert.Contains("Akku 20", dlg.Markup);

        // Der Katalogsatz wird gewählt und übernommen: Projektkopie und Anlage im Projekt, die Summe zählt ihn mit.
        dlg.FindAll("li").First(li => li.TextContent == "Akku 20").Click();
        // With the catalog entry selected, the add button, found by the label text the component
        // itself exposes, copies that entry into the project.
        dlg.FindAll("button").First(b => b.TextContent == dlg.Instance.LabelHinzu).Click();
        // Two storage plants now: the seeded one plus the one just added.
        Assert.Equal(2, Zahl("SELECT COUNT(*) FROM \"Tab_Energieanlagen\" WHERE \"ID_Projekt\" = 7 AND \"ID_Type\" = 4"));
        // The project copy keeps ID_Stamm 3 and the catalog energy of 20.
        Assert.Equal(1, Zahl("SELECT COUNT(*) FROM \"Tab_Stromspeicher\" WHERE \"ID_Projekt\" = 7 AND \"ID_Stamm\" = 3 AND \"Energie\" = 20"));
        // The page sum is 8 + 20 = 28, formatted with "0.##" as the dialog shows it.
        Assert.Equal((28.0).ToString("0.##"), dlg.Instance.Summe);

        // Die Felder der Projektkopie (alle des Modulkatalogs, auch der Rundwirkungsgrad): eine Zahl wird
        // geschrieben, eine unlesbare schreibt nichts.
        var wege = (Satzbearbeitungswege)gaben[nameof(StromspeicherDialog.ProjektsatzWege)];
        // Reads the editable fields of project storage 5; this same list is changed and saved
        // twice below.
        var felder = wege.Lesen(5);
        felder.Single(f => f.Schluessel == "ENERGIE").Wert = "12";
        // Formatted in the current culture, for example "0,92" under a German culture, so the save
        // can parse it back to 0.92.
        felder.Single(f => f.Schluessel == "WIRKUNGSGRAD_RT").Wert = (0.92).ToString(System.Globalization.CultureInfo.CurrentCulture);
        Assert.True(wege.Speichern!([(5, felder)]).Ok);
        Assert.Equal(12, Zahl("SELECT \"Energie\" FROM \"Tab_Stromspeicher\" WHERE \"ID\" = 5"));
        Assert.Equal(0.92, Zahl("SELECT \"Wirkungsgrad_RT\" FROM \"Tab_Stromspeicher\" WHERE \"ID\" = 5"));
        felder.Single(f => f.Schluessel == "ENERGIE").Wert = "zwölf";
        // An unparseable number makes the save report failure, and the query that follows shows
        // Energie still at 12.
        Assert.False(wege.Speichern!([(5, felder)]).Ok);
        Assert.Equal(12, Zahl("SELECT \"Energie\" FROM \"Tab_Stromspeicher\" WHERE \"ID\" = 5"));
    }

    [Fact]
    public void Vergleich_stellt_den_Projektspeicher_neben_den_Katalogspeicher_mit_den_Abweichungen()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Stromspeicher_STAMM\" (\"ID\", \"Bezeichner\", \"Firma\", \"Energie\", \"Leistung\", \"ReadOnly\") VALUES (3, 'Akku 20', 'Voltwerk', 20, 10, 0)");
        // The project copy shares Firma and Leistung 10 with catalog entry 3 and differs only in
        // energy, 8 against 20.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Stromspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Firma\", \"Energie\", \"Leistung\") VALUES (5, 7, 'Speicher Keller', 'Voltwerk', 8, 10)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"Anzahl\", \"ID_SP\") VALUES (7, 4, 'Speicher Keller', 1, 5)");
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var dlg = ProjektDatenquelleKatalogGabenTests.Zeigen<StromspeicherDialog>(ctx, ProjektDatenquelle.StromspeicherSeiteGaben(7)!.ToDictionary(g => g.Key, g => (object?)g.Value));

        // Erst der Projektspeicher, dann der Katalogspeicher; der Vergleich stellt beide Feld für Feld nebeneinander.
        dlg.FindAll("li").First(li => li.TextContent == "Speicher Keller").Click();
        dlg.FindAll("li").First(li => li.TextContent == "Akku 20").Click();
        dlg.Find("button.epos-knopf--vergleichen").Click();
        // Keeps the first two cells of each body row, the project value followed by the catalog
        // value.
        var zeilen = dlg.FindAll(".epos-vergleich-tabelle tbody tr").Select(z => z.QuerySelectorAll("td").Select(d => d.TextContent).Take(2).ToList()).ToList();
        Assert.Contains(new List<string> { "8", "20" }, zeilen);
        Assert.Contains(new List<string> { "Voltwerk", "Voltwerk" }, zeilen);
        // Only differing rows carry the deviation class, so the energy row (8 against 20) is
        // marked and the equal manufacturer row is not.
        Assert.Contains(dlg.FindAll(".epos-vergleich-zeile--abweichend td"), d => d.TextContent == "20");
        Assert.DoesNotContain(dlg.FindAll(".epos-vergleich-zeile--abweichend td"), d => d.TextContent == "Voltwerk");
    }
}
