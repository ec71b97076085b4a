/*
 * Renders BedarfsProfileDialog with Gaben from ProjektDatenquelle, presses the simulation button
 * and reads the data of the BedarfErgebnisDialog that opens. One test covers process heat on
 * wizard page 4 with a weekday shift profile. The other covers domestic hot water on the
 * Zapfprofil route, computed from a zone. Expected figures are worked out by hand from the seeded
 * rows.
 */
using Bunit;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dienste;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Simulation der Bedarfsseite im Assistenten (Prozesswärme, Gaben der Projektquelle auf neuer
/// Datenbank): der eingegebene Jahresverbrauch wird vor dem Lauf gesichert, das Bedarfsergebnis zeigt
/// ihn verteilt nach Monats- und Wochenprofil der Projektkopie.
/// </summary>
[Collection("Datenbank")]
public class BedarfssimulationGabenTests
{
    [Fact]
    public void Simulation_sichert_den_Verbrauch_und_zeigt_Leistung_und_Energie_des_Profils()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Halle')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Prozesswaerme_STAMM\" (\"Bezeichner\", \"Typ\", " + string.Join(", ", Enumerable.Range(1, 12).Select(m => "\"Monat_" + m + "\""))
            + ", \"ReadOnly\") VALUES ('Trockner', 'Einschicht', " + string.Join(", ", Enumerable.Repeat("10", 12)) + ", 0)");
        // Montag bis Freitag 8 bis 16 Uhr.
        var stunden = Enumerable.Range(0, 168).Where(h => h / 24 < 5 && h % 24 >= 8 && h % 24 < 16).Select(h => "\"" + (h + 1) + "\"").ToList();
        // Week columns are named by hour 1 to 168, hence h + 1: Monday 8 o'clock is h = 8, column
        // "9", and Tuesday 8 o'clock is h = 32, column "33". The type gets 1 in each of the 40
        // chosen hours.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Prozesstyp_STAMM\" (\"Bezeichner\", " + string.Join(", ", stunden) + ", \"ReadOnly\") VALUES ('Einschicht', "
            + string.Join(", ", stunden.Select(_ => "1")) + ", 0)");
        // Builds fresh wizard Gaben for project 7 on each call; page 4 is the process-heat page.
        Func<int, IReadOnlyDictionary<string, object>> Seiten() => (Func<int, IReadOnlyDictionary<string, object>>)new ProjektDatenquelle().AssistentGaben(1, 7)!["SeiteGaben"]!;
        ((Func<string, BedarfsProfilZeile>)Seiten()(4)[nameof(BedarfsProfileDialog.Aufnehmen)])("Trockner");

        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        // Rendered from Gaben built after the row was taken, so the list already contains
        // Trockner.
        var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<BedarfsProfileDialog>(ctx, Seiten()(4).ToDictionary(g => g.Key, g => (object?)g.Value));
        // The pencil button of the Trockner row opens its value editor.
        dialog.FindAll("td").First(t => t.TextContent.Trim() == "Trockner").ParentElement!.QuerySelector("button.epos-zeilenstift")!.Click();
        // 240 replaces the catalog's 12 × 10 = 120 as the annual consumption.
        dialog.FindAll("label").First(l => l.TextContent.Contains("neuer Wert")).QuerySelector("input")!.Input("240");
        dialog.FindAll("button").First(b => b.TextContent.Trim() == "BPF_BTN_SIMULATION_LEISTE").Click();

        // 240 MWh, 20 MWh je Monat; der Februar hat die wenigsten Arbeitsstunden (20 Werktage · 8 h): 20.000 kWh / 160 h = 125 kW.
        Assert.Equal(240.0, Convert.ToDouble(DataRepository.ExecuteScalar("SELECT \"Summe\" FROM \"Z_Projekt_Prozesswaerme\" WHERE \"ID_Projekt\" = 7")));
        // Daten is the data handed to the result dialog.
        var ergebnis = dialog.FindComponent<BedarfErgebnisDialog>().Instance.Daten!;
        // The power figure is formatted with N1 in the current culture.
        Assert.Equal(125.0.ToString("N1"), ergebnis.Kennzahlen.Single(k => k.Art == Kennzahlart.Leistung).Wert);
        // 240 MWh expressed in kWh.
        Assert.Equal(240000, ergebnis.Kennzahlen.Single(k => k.Art == Kennzahlart.Summe).Energie!.Value, 6);
        // Twelve equal months of 10 in the catalog split 240 MWh evenly.
        Assert.All(ergebnis.Sichten.Single().Zahlen!, m => Assert.Equal(20000, m, 6));
    }

    [Fact]
    public void Simulation_auf_dem_Weg_des_Zapfprofils_zeigt_die_Zonen_ohne_gewaehltes_Profil()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Haus')");
        // The expected 7300 kWh rests on this 2 in Bedarf_2 and the zone's 10 units below.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_TwwNutzungsart_STAMM\" (\"ID\", \"Bezeichner\", \"Bedarf_2\", \"ReadOnly\") VALUES (3, 'Wohnen', 2, 0)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_TwwZone\" (\"ID_Projekt\", \"ID_Nutzungsart\", \"Bezeichner\", \"Bezugsmenge\", \"Niveau\") VALUES (7, 3, 'Haus', 10, 2)");
        // GENERATOR selects the Zapfprofil route, while no profile is chosen.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_TwwProjekt\" (\"ID_Projekt\", \"Weg\") VALUES (7, 'GENERATOR')");

        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<BedarfsProfileDialog>(ctx,
            ProjektDatenquelle.Brauchwasserblatt(7)!.ProfileVerwalten!()!.ToDictionary(g => g.Key, g => (object?)g.Value));
        dialog.FindAll("button").First(b => b.TextContent.Trim() == "BPF_BTN_SIMULATION_LEISTE").Click();

        // 2 kWh je Einheit und Tag · 10 Einheiten · 365 Tage = 7.300 kWh.
        var ergebnis = dialog.FindComponent<BedarfErgebnisDialog>().Instance.Daten!;
        // Checked to three decimals.
        Assert.Equal(7300, ergebnis.Kennzahlen.Single(k => k.Art == Kennzahlart.Summe).Energie!.Value, 3);
    }
}
