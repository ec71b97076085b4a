/*
 * Checks project variants on the reports-and-costs tab through the delegates of
 * BerichteKostenGaben: the overview comparison, the comparison sheet of a generated report, and
 * the project choice in the start page header. ProjektMitVariante builds a master project with a
 * CHP unit and a PV plant and its result rows, then creates a variant through the overview's own
 * action and enlarges that variant's PV. Variant rows in Tab_Projekt are found by the name "master
 * name - variant name". Each test runs on its own TestDatenbank, and the collection keeps these
 * tests from running at the same time as other database tests.
 */
using Bunit;
using ClosedXML.Excel;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten.Berichte;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Varianten im Reiter „Berichte und Kosten“ über die Gaben: die Übersicht vergleicht die
/// Komponenten von Stamm und Variante, der Bericht führt die Variante als Spalte, und die
/// Projektliste im Kopf der Startseite folgt einer neuen und einer umbenannten Variante sofort.
/// </summary>
[Collection("Datenbank")]
public class UebersichtVariantenBerichtGabenTests
{
    /// <summary>
    /// SeitenGaben is itself a delegate: given a page key, it returns that page's delegate
    /// dictionary for the project.
    /// </summary>
    private static IReadOnlyDictionary<string, object> Seite(int idProjekt, string seite) =>
        ((Func<string, IReadOnlyDictionary<string, object>>)new ProjektDatenquelle().BerichteKostenGaben(idProjekt)![nameof(BerichteKostenSeite.SeitenGaben)]!)(seite);

    /// <summary>Das BHKW-Projekt mit BHKW und 25 Modulen zu 400 W und seinem Ergebnis, dazu die Variante „PV groß“ mit 40 Modulen.</summary>
    private static int ProjektMitVariante()
    {
        // Migration runs inside the caller's TestDatenbank scope, which the tests open first.
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (2, 'BHKW Nordheim')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_PV\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Leistung\") VALUES (1, 2, 'Modul 400', 400)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_BHKW\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Pel\", \"Ptherm\") VALUES (1, 2, 'BHKW 20/40', 20, 40)");
        // Each plant points at one catalog entry. PV_Leistung holds the module count, so 25
        // modules of 400 W give the 10 kWp expected later.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_PV\", \"PV_Leistung\", \"ID_BHKW\") VALUES "
            + "(3, 2, 11, 'BHKW', NULL, NULL, 1), (5, 2, 3, 'PV Dach', 1, 25, NULL)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Ergebnis\" (\"ID\", \"ID_Projekt\", \"Zeitstempel\") VALUES (1, 2, '2026-12-15T10:00:00')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_ErgebnisEnergiebedarf\" (\"ID_Ergebnis\", \"Waermebedarf_Gesamt\", \"Strombedarf_Gesamt\") VALUES (1, 120, 30)");
        // The variant is created through the overview's action on master project 2, the same path
        // the page uses.
        var anlegen = (Func<int, string, VariantenAktionErgebnis>)Seite(2, BerichteKostenSeite.SEITE_UEBERSICHT)[nameof(UebersichtSeite.VarianteAnlegen)];
        Assert.True(anlegen(2, "PV groß").Gelungen);
        // The new variant is named after the master with " - " and the given name.
        int variante = Convert.ToInt32(DataRepository.ExecuteScalar("SELECT \"ID\" FROM \"Tab_Projekt\" WHERE \"Projektname\" = 'BHKW Nordheim - PV groß'"));
        // Only the variant's PV plant moves to 40 modules of 400 W, which is 16 kWp; the master
        // keeps 10 kWp.
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Energieanlagen\" SET \"PV_Leistung\" = 40 WHERE \"ID_Projekt\" = ? AND \"ID_PV\" > 0", new DbParam("?", variante));
        return variante;
    }

    [Fact]
    public void Die_Uebersicht_vergleicht_die_Komponenten_von_Stamm_und_gewaehlter_Variante()
    {
        using var db = new TestDatenbank();
        int variante = ProjektMitVariante();
        var gaben = Seite(2, BerichteKostenSeite.SEITE_UEBERSICHT);
        ((Action<IReadOnlyList<int>>)gaben[nameof(UebersichtSeite.VergleichGewaehlt)])(new[] { 2, variante });
        UebersichtStand stand = ((Func<UebersichtStand>)gaben[nameof(UebersichtSeite.Laden)])();

        Assert.Equal(new[] { "BHKW Nordheim", "BHKW Nordheim - PV groß" }, stand.Versionsspalten.Select(s => s.Name));
        GewerkVergleichZeile pv = stand.Gewerke.Single(g => g.Gewerk == "Photovoltaik");
        // Each PV cell has exactly one entry, and its figure differs between master and variant.
        Assert.Equal(new[] { "10 kWp", "16 kWp" }, pv.Zellen.Select(z => Assert.Single(z.Eintraege).Kennwerte));
        Assert.True(pv.WeichtAb);
        // The CHP unit was copied unchanged, so its row is not marked as different.
        Assert.False(stand.Gewerke.Single(g => g.Gewerk == "BHKW").WeichtAb);
    }

    [Fact]
    public async Task Der_Bericht_fuehrt_die_gewaehlte_Variante_als_Spalte_des_Vergleichs()
    {
        using var db = new TestDatenbank();
        int variante = ProjektMitVariante();
        var gaben = Seite(2, BerichteKostenSeite.SEITE_BERICHT);
        BerichtStand stand = ((Func<BerichtStand>)gaben[nameof(BerichtSeite.Laden)])();
        // The report lists the master first and then its variant.
        Assert.Equal(new[] { 2, variante }, stand.Varianten.Select(v => v.IdProjekt));

        // The report gets only the comparison block, the variant's id and the test database's
        // folder as target.
        var auftrag = new BerichtAuftrag { AusgabeId = 1, Bausteine = new[] { "VERGLEICH" }, Zielordner = db.Ordner, VariantenIds = new[] { variante } };
        LaufErgebnis lauf = await ((Func<BerichtAuftrag, Action<Laufschritt>, Task<LaufErgebnis>>)gaben[nameof(BerichtSeite.Erstellen)])(auftrag, _ => { });
        // The error text is passed as the assert message, so a failed run shows why.
        Assert.True(lauf.Erfolg, lauf.Fehler);
        using var mappe = new XLWorkbook(Assert.Single(lauf.Dateien));
        // The header row is the one whose second cell holds the master name; the variant must
        // follow it in the third cell.
        IXLRow kopf = mappe.Worksheet(1).RowsUsed().First(r => r.Cell(2).GetString() == "BHKW Nordheim");
        Assert.Equal("BHKW Nordheim - PV groß", kopf.Cell(3).GetString());
    }

    /// <summary>
    /// The header's project choice has to pick up a variant as soon as it is created or renamed
    /// from the overview.
    /// </summary>
    [Fact]
    public void Die_Projektliste_im_Kopf_folgt_einer_neuen_und_einer_umbenannten_Variante_sofort()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (2, 'BHKW Nordheim')");
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var gaben = new ProjektDatenquelle().StartseiteGaben(2)!.ToDictionary(g => g.Key, g => g.Value);
        gaben["Zustand"] = new SeitenZustand();
        // Zustand and Reiterwunsch open the page on the reports-and-costs tab, so the overview
        // page is rendered and can be found.
        gaben["Reiterwunsch"] = "BERICHTE_KOSTEN";
        var start = ProjektDatenquelleKatalogGabenTests.Zeigen<EPOS.UI.Seiten.Start.Startseite>(ctx, gaben);
        // Joins the option texts of the first select on the page, which is the header's project
        // choice.
        string Kopf() => string.Join("|", start.Find("select").QuerySelectorAll("option").Select(o => o.TextContent));

        // The overview's actions, as the page calls them.
        var uebersicht = start.FindComponent<UebersichtSeite>().Instance;
        start.InvokeAsync(() => uebersicht.VarianteAnlegen!(2, "PV groß"));
        // WaitForAssertion retries until the page has re-rendered after the asynchronous action.
        start.WaitForAssertion(() => Assert.Contains("BHKW Nordheim - PV groß", Kopf()));
        int variante = Convert.ToInt32(DataRepository.ExecuteScalar("SELECT \"ID\" FROM \"Tab_Projekt\" WHERE \"Projektname\" = 'BHKW Nordheim - PV groß'"));
        // Renaming keeps the master prefix, so the header must show the new name and no trace of
        // the old one.
        start.InvokeAsync(() => uebersicht.VarianteUmbenennen!(variante, "PV 16 kWp"));
        start.WaitForAssertion(() => Assert.Contains("BHKW Nordheim - PV 16 kWp", Kopf()));
        Assert.DoesNotContain("PV groß", Kopf());
    }
}
