/*
 * Tests seed a fresh database with project 7, catalogue module 2, a project copy 5 in Tab_PV and
 * plants of type 3. They render PhotovoltaikDialog from exactly the parameters returned by
 * ProjektDatenquelle.PhotovoltaikSeiteGaben(7). The same dictionary is then used outside the
 * component: its "Aufnehmen" and "Entfernen" delegates are cast and called directly. Each step is
 * checked against both the rendered markup and fresh SQL counts. The second test selects a
 * catalogue module, clicks the compare button and reads the comparison table cell by cell.
 */
using Bunit;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dienste;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Photovoltaikseite des Projektassistenten (Seite 9): der <see cref="PhotovoltaikDialog"/> aus
/// genau den Gaben von <c>PhotovoltaikSeiteGaben</c> auf einer neuen Datenbank zeigt die Anlagen des
/// Projekts, und Übernehmen, Schreiben und Entfernen kommen in der Datenbank an.
/// </summary>
[Collection("Datenbank")]
public class PhotovoltaikDialogGabenTests
{
    /// <summary>
    /// Reads the first column of the first row and converts it to int; every query passed here
    /// returns exactly one row on the seeded data.
    /// </summary>
    private static int Zahl(string sql) => Convert.ToInt32(DataRepository.ExecuteScalar(sql));

    [Fact]
    public void Seite_neun_zeigt_die_PV_Anlagen_des_Projekts_und_schreibt_zurueck()
    {
        using var db = new TestDatenbank();
        // The schema has to exist before the inserts below, which write into its tables.
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Schule Nord')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_PV_STAMM\" (\"ID\", \"Bezeichner\", \"Firma\", \"Leistung\") VALUES (2, 'Sonnmodul 400', 'Lichtwerk', 400)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_PV\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Leistung\", \"U_Mpp\") VALUES (5, 7, 'Dachmodul 350', 350, 37)");
        // The plant of project 7 points via ID_PV to the project copy 5 and carries 20 in
        // PV_Leistung, the field the module-count input writes later.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_PV\", \"PV_Leistung\") VALUES (7, 3, 'PV Süddach', 5, 20)");
        // Same module copy but project 8, so only the project filter can keep "PV Fremd" out of
        // the markup.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_PV\") VALUES (8, 3, 'PV Fremd', 5)");
        // The result is nullable, hence the null-conditional here and the null-forgiving access
        // when the delegates are taken out further down.
        var gaben = ProjektDatenquelle.PhotovoltaikSeiteGaben(7);
        using var ctx = new BunitContext();
        // Loose mode lets unplanned JavaScript calls of the rendered components return defaults
        // instead of failing the render.
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        // Provides the IHilfeDienst service for the rendered components to resolve, here with the
        // KeineHilfe implementation.
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();

        // Values are boxed to object? because Zeigen takes the parameters in that dictionary
        // shape.
        var pv = ProjektDatenquelleKatalogGabenTests.Zeigen<PhotovoltaikDialog>(ctx, gaben?.ToDictionary(g => g.Key, g => (object?)g.Value));
        Assert.Contains("PV Süddach", pv.Markup);
        Assert.DoesNotContain("PV Fremd", pv.Markup);
        Assert.Contains("Sonnmodul 400", pv.Markup);
        Assert.Equal("7", pv.Instance.Summe);
        // Die gewählte Anlage zeigt das Blatt ihrer Projektkopie (U_Mpp steht nur in Tab_PV).
        Assert.Contains(pv.FindAll("input"), i => i.GetAttribute("value") == "37");

        // Die Modulzahl der gewählten Anlage geht über das Eingabefeld in PV_Leistung.
        pv.Find("input.epos-pv-anzahl").Change("30");
        // No save step follows the change: the value 30 is already in the row when it is read,
        // replacing the seeded 20.
        Assert.Equal(30, Zahl("SELECT \"PV_Leistung\" FROM \"Tab_Energieanlagen\" WHERE \"Bezeichner\" = 'PV Süddach'"));

        // Übernehmen kopiert das Katalogmodul ins Projekt und trägt es als Anlage ein; Entfernen nimmt beides wieder.
        var neu = ((Func<int, AufnahmeErgebnis>)gaben!["Aufnehmen"])(2).Zeile;
        Assert.Equal("Sonnmodul 400", neu.Bezeichner);
        Assert.Equal(1, Zahl("SELECT COUNT(*) FROM \"Tab_PV\" WHERE \"ID_Projekt\" = 7 AND \"ID_Stamm\" = 2"));
        ((Action<ErzeugerZeile>)gaben["Entfernen"])(neu);
        Assert.Equal(0, Zahl("SELECT COUNT(*) FROM \"Tab_PV\" WHERE \"ID_Projekt\" = 7 AND \"ID_Stamm\" = 2"));
        // Before Aufnehmen project 7 had one type-3 plant, after it two, after Entfernen again
        // one: the seeded "PV Süddach" is untouched.
        Assert.Equal(1, Zahl("SELECT COUNT(*) FROM \"Tab_Energieanlagen\" WHERE \"ID_Projekt\" = 7 AND \"ID_Type\" = 3"));
    }

    [Fact]
    public void Vergleich_stellt_das_Projektmodul_neben_das_Katalogmodul_mit_den_Abweichungen()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Schule Nord')");
        // Here the catalogue module also has U_Mpp 37, so that row agrees while Leistung 350
        // against 400 differs.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_PV_STAMM\" (\"ID\", \"Bezeichner\", \"Firma\", \"Leistung\", \"U_Mpp\") VALUES (2, 'Sonnmodul 400', 'Lichtwerk', 400, 37)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_PV\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Firma\", \"Leistung\", \"U_Mpp\") VALUES (5, 7, 'Dachmodul 350', 'Lichtwerk', 350, 37)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_PV\", \"PV_Leistung\") VALUES (7, 3, 'PV Süddach', 5, 20)");
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var pv = ProjektDatenquelleKatalogGabenTests.Zeigen<PhotovoltaikDialog>(ctx, ProjektDatenquelle.PhotovoltaikSeiteGaben(7)!.ToDictionary(g => g.Key, g => (object?)g.Value));

        // Die Anlage ist gewählt; dazu das Katalogmodul, dann der Vergleich der beiden.
        pv.FindAll("li").First(li => li.TextContent == "Sonnmodul 400").Click();
        pv.Find("button.epos-knopf--vergleichen").Click();
        // Each body row becomes the text of its first two cells. The expected pairs show the
        // project module in the first cell and the catalogue module in the second.
        var zeilen = pv.FindAll(".epos-vergleich-tabelle tbody tr").Select(z => z.QuerySelectorAll("td").Select(d => d.TextContent).Take(2).ToList()).ToList();
        Assert.Contains(new List<string> { "350", "400" }, zeilen);
        Assert.Contains(new List<string> { "37", "37" }, zeilen);
        // Only the Leistung row carries the deviation class, because 350 ≠ 400. The U_Mpp row with
        // 37 on both sides does not.
        Assert.Contains(pv.FindAll(".epos-vergleich-zeile--abweichend td"), d => d.TextContent == "350");
        Assert.DoesNotContain(pv.FindAll(".epos-vergleich-zeile--abweichend td"), d => d.TextContent == "37");
    }
}
