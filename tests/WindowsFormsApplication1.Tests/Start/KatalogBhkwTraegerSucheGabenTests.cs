/*
 * Drives catalogue delegates from ProjektDatenquelle on a fresh test database. One test follows
 * BHKW efficiencies from the catalogue editor, through intake into project 1, to the fuel in a
 * simulation result. Another deletes energy carriers through the management dialog and then saves
 * a price in a project's sheet. The third checks that a search narrows the building-material list
 * below its virtualisation threshold. Each test opens its own TestDatenbank in a using scope, and
 * the shared xUnit collection keeps these tests from running in parallel with other database
 * tests.
 */
using Bunit;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dialoge.Kosten;
using EPOS.UI.Dienste;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Kataloge auf neuer Datenbank durch ihre Gaben: die Wirkungsgrade des BHKW-Editors bis in den
/// Brennstoff der Simulation, Löschen eines Energieträgers (ein benutzter bleibt) und der gespeicherte
/// Preis im Blatt des Projekts, die Suche der Baustoffliste über der Virtualisierungsschwelle.
/// </summary>
[Collection("Datenbank")]
public class KatalogBhkwTraegerSucheGabenTests
{
    /// <summary>
    /// Loose JS interop lets the dialogs' unplanned JavaScript calls return defaults instead of
    /// failing the render, and KeineHilfe fills the IHilfeDienst the dialogs resolve.
    /// </summary>
    private static BunitContext Kontext()
    {
        var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        return ctx;
    }

    /// <summary>
    /// Converts a single scalar query result to double, for the catalogue and simulation result
    /// columns the assertions compare.
    /// </summary>
    private static double Zahl(string sql) => Convert.ToDouble(DataRepository.ExecuteScalar(sql));

    [Fact]
    public void Wirkungsgrade_des_Bhkw_Editors_erreichen_den_Brennstoff_der_Simulation()
    {
        using var db = new TestDatenbank();
        SimulationsjahrTests.ProjektAnlegen("BHKW", "");
        // Carrier id 3 is the same id passed in the EnergietraegerVarianteErgebnis when the module
        // is taken into the project below.
        DataRepository.ExecuteNonQuery("INSERT INTO \"energy_carrier\" (\"id\", \"name\") VALUES (3, 'Erdgas')");
        var browser = new ProjektDatenquelle().ErzeugerKatalogGaben("Form_BHKWAdmin")!;
        var editorGaben = (Func<string, bool, Action<string>, IReadOnlyDictionary<string, object>>)browser[nameof(KatalogBrowserDialog.EditorGaben)]!;

        // „Neu…“: die Felder tragen elektrischen und thermischen Wirkungsgrad, gespeichert wird ihre Summe.
        var neu = editorGaben("Modul 20", true, _ => { });
        var daten = (BhkwKatalogDaten)neu[nameof(BhkwKatalogDialog.Daten)];
        (daten.Pel, daten.Ptherm, daten.Brennstoff, daten.WirkungsgradEl, daten.WirkungsgradTh) = (10, 20, 1, 0.30, 0.60);
        Assert.True(((Func<BhkwKatalogDaten, string, KatalogSpeicherErgebnis>)neu[nameof(BhkwKatalogDialog.Anlegen)])(daten, "Modul 20").Ok);
        Assert.Equal(0.9, Zahl("SELECT \"Wirkungsgrad\" FROM \"Tab_BHKW_STAMM\" WHERE \"Bezeichner\" = 'Modul 20'"), 9);
        // Wieder geöffnet teilt der Editor die Summe nach den Leistungen in dieselben Teile.
        using var ctx = Kontext();
        var editor = ProjektDatenquelleKatalogGabenTests.Zeigen<BhkwKatalogDialog>(ctx,
            editorGaben("Modul 20", false, _ => { }).ToDictionary(g => g.Key, g => (object?)g.Value));
        // Pel 10 to Ptherm 20 is 1:2, so the stored 0.9 splits back into 0.3 and 0.6; rounding to
        // 9 places absorbs floating-point residue of the division.
        Assert.Equal((0.3, 0.6), (Math.Round(editor.Instance.Daten.WirkungsgradEl!.Value, 9), Math.Round(editor.Instance.Daten.WirkungsgradTh!.Value, 9)));

        // Ins Projekt genommen und gerechnet: Brennstoff = (Wärme + Strom) / 0,9.
        int idStamm = Convert.ToInt32(DataRepository.ExecuteScalar("SELECT \"ID\" FROM \"Tab_BHKW_STAMM\""));
        ((Func<int, EnergietraegerVarianteErgebnis, AufnahmeErgebnis>)ProjektDatenquelle.BhkwSeiteGaben(1)!["Aufnehmen"])(
            idStamm, new EnergietraegerVarianteErgebnis(3, "Erdgas", "Erdgas BHKW"));
        // Rechnen returns the result id that selects this run's row in Tab_ErgebnisBHKW.
        int id = new SimulationControl().Rechnen(1, null, CancellationToken.None);
        double waerme = Zahl($"SELECT \"Waermeproduktion\" FROM \"Tab_ErgebnisBHKW\" WHERE \"ID_Ergebnis\" = {id}");
        double strom = Zahl($"SELECT \"Stromproduktion\" FROM \"Tab_ErgebnisBHKW\" WHERE \"ID_Ergebnis\" = {id}");
        Assert.True(waerme > 0);
        // Gas use must equal total output over the stored 0.9, for example 18 heat plus 9
        // electricity giving 30; compared to 6 decimals.
        Assert.Equal((waerme + strom) / 0.9, Zahl($"SELECT \"Gasverbrauch\" FROM \"Tab_ErgebnisBHKW\" WHERE \"ID_Ergebnis\" = {id}"), 6);
    }

    [Fact]
    public void Energietraeger_wird_geloescht_ein_benutzter_bleibt_und_der_gespeicherte_Preis_steht_sofort_im_Blatt()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (5, 'Halle')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"energy_carrier\" (\"id\", \"name\") VALUES (1, 'Erdgas'), (2, 'Heizöl')");
        // Carrier 1 is used by a plant of project 5, while carrier 2 has only a price row, so the
        // two deletions below take different paths.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID_Projekt\", \"Bezeichner\", \"ID_Carrier\") VALUES (5, 'Kessel', 1)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"energy_price\" (\"carrier_id\", \"valid_from\", \"arbeitspreis\") VALUES (2, '2024-01-01', 0.1)");
        using var ctx = Kontext();
        var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<EnergietraegerDialog>(ctx,
            new ProjektDatenquelle().EnergietraegerVerwaltungGaben()!.ToDictionary(g => g.Key, g => (object?)g.Value));
        // Selects the carrier's button by name, presses delete, then confirms with yes. The button
        // texts come from the dialog instance, so the test does not depend on the resource
        // strings.
        void Loeschen(string name)
        {
            dialog.FindAll("button").First(b => b.TextContent.Contains(name)).Click();
            dialog.FindAll("button").First(b => b.TextContent.Trim() == dialog.Instance.LoeschenText).Click();
            dialog.FindAll("button").First(b => b.TextContent.Trim() == dialog.Instance.JaText).Click();
        }

        // Erdgas führt eine Anlage des Projekts „Halle“: er bleibt, die Meldung nennt das Projekt.
        Loeschen("Erdgas");
        // The refusal text is the dialog's VorlageGesperrt template filled with the owning
        // project's name.
        Assert.Equal(string.Format(dialog.Instance.VorlageGesperrt, "Halle"), dialog.Instance.Meldung);
        Loeschen("Heizöl");
        Assert.Equal(new[] { "Erdgas" }, DataRepository.GetDataTable("SELECT \"name\" FROM \"energy_carrier\"").Rows.Cast<System.Data.DataRow>().Select(r => r[0]));
        // Deleting Heizöl also removed its only price row; COUNT(*) comes back as a long, hence
        // 0L.
        Assert.Equal(0L, DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"energy_price\""));
        Assert.DoesNotContain(dialog.Instance.Angezeigt, z => z.Text == "Heizöl");

        // Im Blatt des Projekts steht der gespeicherte Arbeitspreis gleich danach in Feld und Historie.
        var blatt = ProjektDatenquelleKatalogGabenTests.Zeigen<EnergietraegerDialog>(ctx,
            ProjektDatenquelle.EnergietraegerGaben(5).ToDictionary(g => g.Key, g => (object?)g.Value));
        // The field is found by the label a fresh EnergietraegerEinstellungen provides, and the
        // number is typed in the current culture so the decimal separator matches what the field
        // parses.
        blatt.FindComponents<EPOS.UI.Standards.Zahlenfeld>().First(f => f.Instance.Bezeichnung == new EnergietraegerEinstellungen().LabelArbeitspreis)
            .Find("input").Input(0.085.ToString(System.Globalization.CultureInfo.CurrentCulture));
        blatt.FindAll("button").First(b => b.TextContent.Trim() == dialog.Instance.SpeichernText).Click();
        Assert.Equal(0.085, Zahl("SELECT \"arbeitspreis\" FROM \"energy_price\" WHERE \"ID_Projekt\" = 5"), 9);
        var historie = blatt.FindComponents<EPOS.UI.Standards.Raster<PreishistorieZeile>>().Single();
        // The history grid shows today's date in yyyy-MM-dd and the new price right after saving,
        // without the sheet being rendered again.
        Assert.Contains(DateTime.Today.ToString("yyyy-MM-dd"), historie.Markup);
        Assert.Contains(0.085.ToString(System.Globalization.CultureInfo.CurrentCulture), historie.Markup);
    }

    [Fact]
    public void Suche_engt_die_Baustoffliste_unter_die_Virtualisierungsschwelle_ein()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        using var ctx = Kontext();
        var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<BaustoffKatalogDialog>(ctx, new ProjektDatenquelle().BaustoffKatalogGaben());
        var liste = dialog.FindComponent<Katalogliste>();
        // Unfiltered, the migrated material list is long enough for the list to virtualise.
        Assert.True(liste.Instance.Virtualisiert);

        liste.Find("input[type=search]").Input("Kalksand");
        Assert.False(liste.Instance.Virtualisiert);
        // At least one hit, and at most VirtualisierenAb - 1, which is below the threshold.
        Assert.InRange(liste.Instance.Angezeigt.Count, 1, liste.Instance.VirtualisierenAb - 1);
        // Das Raster zeigt genau die Treffer, nicht die Zeilen von vorher.
        var zeilen = liste.FindAll("tbody tr").Where(z => z.QuerySelector("td") != null).ToList();
        Assert.Equal(liste.Instance.Angezeigt.Count, zeilen.Count);
        Assert.All(zeilen, z => Assert.Contains("Kalksand", z.TextContent));
    }
}
