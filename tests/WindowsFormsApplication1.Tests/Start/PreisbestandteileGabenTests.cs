/*
 * Tests drive the energy-carrier dialog through the delegates from
 * ProjektDatenquelle.EnergietraegerGaben, looked up by the nameof of dialog members and cast to
 * their delegate types. TraegerLaden returns a view whose Stand object the test changes in place.
 * Nachrechnen and Speichern then work on those changes, so the delegates share one current state
 * and must be called in the order load, change, recompute or save. Project 0 stands for the
 * catalogue, 7 for a project. Three tests render the dialog with bUnit and pick tax rates from
 * seeded Tab_Gesetzesparameter rows or a catalogue fuel for a carrier.
 */
using System.Globalization;
using Bunit;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Kosten;
using EPOS.UI.Dienste;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Preisbestandteile der Karte des Energieträgerdialogs über seine Gaben: ein Brennstoff zeigt seine
/// Bestandteile, ein Stromträger die Zerlegung; gespeichert kommen sie wieder, „In Arbeitspreis übernehmen“
/// setzt den Arbeitspreis auf ihre Summe, und die Wirtschaftlichkeit rechnet mit ihm.
/// </summary>
[Collection("Datenbank")]
public class PreisbestandteileGabenTests
{
    /// <summary>
    /// Builds expected display texts in the current culture with up to four decimals. For example
    /// 11.436 gives "11.436 ct/kWh" under a dot culture and "11,436 ct/kWh" under a German one.
    /// </summary>
    private static string Ct(double wert) => wert.ToString("0.####", CultureInfo.CurrentCulture) + " ct/kWh";

    /// <summary>
    /// Shared seed: the migrated schema, three carriers with price_work in €/kWh (0.10 is the 10
    /// ct/kWh the comments use), project 7, and all three carriers assigned to that project.
    /// </summary>
    private static void Traeger()
    {
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"energy_carrier\" (\"id\", \"name\", \"price_work\") VALUES (4, 'Erdgas', 0.10), (5, 'Strom Netz', 0.30), (6, 'Fernwärme Nord', 0.09)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Schule Nord')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"energy_project_settings\" (\"ID_Projekt\", \"ID_Energieträger\") VALUES (7, 4), (7, 5), (7, 6)");
    }

    [Fact]
    public async Task Die_Bestandteile_eines_Gastraegers_werden_gespeichert_gezeigt_und_ihre_Summe_ist_der_Arbeitspreis()
    {
        using var db = new TestDatenbank();
        Traeger();
        var gaben = ProjektDatenquelle.EnergietraegerGaben(7);
        // The gaben keys are dialog member names, so a rename on the dialog side keeps these
        // lookups in step.
        var laden = (Func<int, EnergietraegerAnsicht>)gaben[nameof(EnergietraegerDialog.TraegerLaden)];
        var nachrechnen = (Func<EnergietraegerAnsicht>)gaben[nameof(EnergietraegerDialog.Nachrechnen)];
        var speichern = (Func<bool>)gaben[nameof(EnergietraegerDialog.Speichern)];

        // Gas has components, electricity its breakdown, district heating neither.
        Assert.Null(laden(6).Stand!.Bestandteile);
        Assert.NotNull(laden(5).Stand!.Zerlegung);
        BrennstoffBestandteileStand b = laden(4).Stand!.Bestandteile!;
        (b.Energiesteuer, b.EnergiesteuerAktiv, b.CO2, b.CO2Aktiv, b.Netzentgelt, b.NetzentgeltAktiv) = (0.55, true, 1.1, true, 1.5, false);
        EnergietraegerAnsicht a = nachrechnen();
        // 0,55 + 1,1 count; against 10 ct/kWh 8,35 remain, the proposal for sales.
        Assert.Equal(Ct(1.65), a.BestandteilAnzeige.SummeText);
        // 10 ct/kWh work price − 1.65 = 8.35, within nine decimals.
        Assert.Equal(8.35, a.VertriebVorschlag!.Value, 9);
        b.Vertrieb = 6.35;
        b.VertriebAktiv = true;
        Assert.True(speichern());

        // Reloading shows what Speichern stored, not the in-memory object changed above.
        b = laden(4).Stand!.Bestandteile!;
        Assert.Equal((0.55, true, 1.1, 1.5, false, 6.35), (b.Energiesteuer!.Value, b.EnergiesteuerAktiv, b.CO2!.Value, b.Netzentgelt!.Value, b.NetzentgeltAktiv, b.Vertrieb!.Value));
        // Active parts now sum to 0.55 + 1.1 + 6.35 = 8, so 10 − 8 = 2 ct/kWh remain.
        Assert.Equal("Rest zum Arbeitspreis: " + Ct(2), nachrechnen().BestandteilAnzeige.RestText);

        // „In Arbeitspreis übernehmen“ and save: the project price is the sum, 8 ct/kWh, and the economics use it.
        await ((EventCallback)gaben[nameof(EnergietraegerDialog.InArbeitspreis)]).InvokeAsync();
        // The 8 ct/kWh sum becomes 0.08 in the euro-based Arbeitspreis.
        Assert.Equal(0.08, nachrechnen().Stand!.Arbeitspreis!.Value, 9);
        Assert.True(speichern());
        // The cost calculation reads the saved project price for project 7 and carrier 4, not the
        // catalogue's 0.10.
        Assert.Equal(0.08, KostenEmissionRechner.ArbeitspreisJeKwh(7, 4)!.Value, 9);
        // The catalogue card keeps its own (empty) components.
        var katalog = (Func<int, EnergietraegerAnsicht>)ProjektDatenquelle.EnergietraegerGaben(0)[nameof(EnergietraegerDialog.TraegerLaden)];
        Assert.False(katalog(4).Stand!.Bestandteile!.EnergiesteuerAktiv);
    }

    [Fact]
    public void Die_Zerlegung_des_Strompreises_zaehlt_die_Umlagen_einzeln_oder_als_Summe()
    {
        using var db = new TestDatenbank();
        Traeger();
        // Catalogue delegates; the breakdown needs no project assignment.
        var gaben = ProjektDatenquelle.EnergietraegerGaben(0);
        var laden = (Func<int, EnergietraegerAnsicht>)gaben[nameof(EnergietraegerDialog.TraegerLaden)];
        var nachrechnen = (Func<EnergietraegerAnsicht>)gaben[nameof(EnergietraegerDialog.Nachrechnen)];
        StrompreisDetailsStand z = laden(5).Stand!.Zerlegung!;
        // The defaults of the model, each switched off.
        Assert.Equal((StrompreisZerlegungModel.NETZENTGELT_VORGABE, false), (z.Netzentgelt, z.NetzentgeltAktiv));
        (z.NetzentgeltAktiv, z.StromsteuerAktiv, z.UmlagenAktiv, z.UmlageKwkgAktiv) = (true, true, true, true);
        // Four parts switched on give 11.436 ct/kWh while the levies are counted as a sum.
        Assert.Equal(Ct(11.436), nachrechnen().ZerlegungAnzeige.SummeText);
        z.UmlagenEinzeln = true;
        // With the same switches, counting the levies one by one gives 8.936, 2.5 ct/kWh less.
        Assert.Equal(Ct(8.936), nachrechnen().ZerlegungAnzeige.SummeText);
        // Procurement proposal = the carrier's 30 ct/kWh minus the breakdown sum: 30 − 8.936 =
        // 21.064.
        Assert.Equal(30 - 8.936, nachrechnen().BeschaffungVorschlag!.Value, 9);
    }
    [Fact]
    public void Die_Schnellwahl_eines_Gastraegers_zeigt_die_Energiesteuersaetze_des_Gesetzeskatalogs_und_uebernimmt_einen()
    {
        using var db = new TestDatenbank();
        Traeger();
        // Regelsatz 5,50 €/MWh, § 53a 4,42 €/MWh und § 54 4,12 €/MWh für Erdgas: 0,55, 0,442 und 0,412 ct/kWh.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Gesetzesparameter\" (\"Schluessel\", \"Klasse\", \"JahrVon\", \"Wert\", \"Einheit\", \"Generation\") VALUES "
            + "('ENERGIESTEUER_ERDGAS', 'ENERGIESTEUER', 2020, 5.5, '€/MWh', 1), ('ENERGIESTEUER_53A_ERDGAS', 'ENERGIESTEUER', 2020, 4.42, '€/MWh', 1), "
            + "('ENERGIESTEUER_54_ERDGAS', 'ENERGIESTEUER', 2020, 4.12, '€/MWh', 1)");
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<EnergietraegerDialog>(ctx,
            ProjektDatenquelle.EnergietraegerGaben(7).ToDictionary(g => g.Key, g => (object?)g.Value));
        // Selects the gas carrier's card via its button text.
        dialog.FindAll("button").First(b => b.TextContent.Contains("Erdgas")).Click();
        var bestandteile = dialog.FindComponent<BrennstoffBestandteile>();
        // Opens the quick selection with the button whose trimmed text equals the component's own
        // SchnellwahlText.
        bestandteile.FindAll("button").First(b => b.TextContent.Trim() == bestandteile.Instance.SchnellwahlText).Click();

        // The €/MWh rates appear divided by ten as ct/kWh: 5.5 → 0.55, 4.42 → 0.442, 4.12 → 0.412.
        Assert.Equal(new[] { Ct(0.55), Ct(0.442), Ct(0.412) }, bestandteile.FindAll(".epos-schnellwahl-ziel").Select(z => z.TextContent).Take(3));
        bestandteile.FindAll(".epos-schnellwahl-knopf").First(b => b.TextContent.Contains("53a")).Click();
        // Picking a rate both sets the value and switches the part on.
        Assert.Equal((0.442, true), (bestandteile.Instance.Stand.Energiesteuer!.Value, bestandteile.Instance.Stand.EnergiesteuerAktiv));
    }

    [Fact]
    public void Die_Schnellwahl_eines_Stromtraegers_zeigt_die_Stromsteuersaetze_des_Gesetzeskatalogs_und_uebernimmt_einen()
    {
        using var db = new TestDatenbank();
        Traeger();
        // These rates are stored in ct/kWh already and appear unconverted: 2.05 and 1.537.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Gesetzesparameter\" (\"Schluessel\", \"Klasse\", \"JahrVon\", \"Wert\", \"Einheit\", \"Generation\") VALUES "
            + "('STROMSTEUER_REGEL', 'STROMSTEUER', 2020, 2.05, 'ct/kWh', 1), ('STROMSTEUER_REDUZIERT', 'STROMSTEUER', 2020, 1.537, 'ct/kWh', 1)");
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<EnergietraegerDialog>(ctx,
            ProjektDatenquelle.EnergietraegerGaben(7).ToDictionary(g => g.Key, g => (object?)g.Value));
        dialog.FindAll("button").First(b => b.TextContent.Contains("Strom Netz")).Click();
        var details = dialog.FindComponent<StrompreisDetails>();

        // Keeps only the tax buttons out of all quick-selection buttons by their text.
        var knoepfe = details.FindAll(".epos-schnellwahl-knopf").Where(b => b.TextContent.Contains("StromStG") || b.TextContent.Contains("Regelsatz")).ToList();
        Assert.Equal(new[] { "Regelsatz " + Ct(2.05), "§ 9b StromStG " + Ct(1.537) }, knoepfe.Select(b => b.TextContent.Trim()));
        knoepfe[1].Click();
        // The second button, the § 9b rate, sets 1.537 and switches electricity tax on.
        Assert.Equal((1.537, true), (details.Instance.Stand.Stromsteuer, details.Instance.Stand.StromsteuerAktiv));
    }

    /// <summary>
    /// In der Verwaltung wählt der Träger Erdgas als Gruppe seiner Stammangaben den Katalogbrennstoff Erdgas (Hi 10, Hs 11,1 kWh/m³):
    /// gespeichert verweist er auf ihn, seine Karte zeigt beide Werte, auch im Projekt, und der CO₂-Anteil nach dem CO₂-Preis
    /// des Projekts rechnet mit dem CO₂-Faktor des Brennstoffs.
    /// </summary>
    [Fact]
    public void Die_Karte_eines_Traegers_zeigt_Heiz_und_Brennwert_und_CO2_Anteil_seines_gewaehlten_Brennstoffs()
    {
        using var db = new TestDatenbank();
        Traeger();
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var verwaltung = ProjektDatenquelleKatalogGabenTests.Zeigen<EnergietraegerDialog>(ctx,
            new ProjektDatenquelle().EnergietraegerVerwaltungGaben()!.ToDictionary(g => g.Key, g => (object?)g.Value));
        verwaltung.FindAll("button").First(b => b.TextContent.Contains("Erdgas")).Click();
        // Before a catalogue fuel is chosen, the card shows no heating value.
        Assert.False(verwaltung.FindComponent<EnergietraegerEinstellungen>().Instance.Stand.MitHeizwert);
        // The group field is found by its label, taken from the dialog's own LabelStammGruppe.
        var gruppe = verwaltung.FindComponents<Auswahlfeld>().Single(f => f.Instance.Bezeichnung == verwaltung.Instance.LabelStammGruppe);
        // Both changes go through the renderer's dispatcher, as bUnit requires for component
        // callbacks. The id is looked up by the entry name "Erdgas".
        verwaltung.InvokeAsync(() => gruppe.Instance.AuswahlChanged.InvokeAsync(gruppe.Instance.Eintraege.Single(e => e.Name == "Erdgas").Id));
        verwaltung.InvokeAsync(() => verwaltung.FindComponent<SpeichernLeiste>().Instance.Gespeichertwerden.InvokeAsync());

        // The project dialog is rendered in the same context after the save, so its card reads the
        // stored fuel link.
        var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<EnergietraegerDialog>(ctx,
            ProjektDatenquelle.EnergietraegerGaben(7).ToDictionary(g => g.Key, g => (object?)g.Value));
        dialog.FindAll("button").First(b => b.TextContent.Contains("Erdgas")).Click();
        // Checks the administration card and the project card with the same expectations.
        foreach (var karte in new[] { verwaltung.FindComponent<EnergietraegerEinstellungen>(), dialog.FindComponent<EnergietraegerEinstellungen>() })
        {
            Assert.Equal((10.0, 11.1, "kWh/m³"), (karte.Instance.Stand.Heizwert, karte.Instance.Stand.Brennwert, karte.Instance.Stand.EinheitBrennwert));
            Assert.Contains(karte.Instance.LabelHeizwert, karte.Markup);
            Assert.Contains(karte.Instance.LabelBrennwert, karte.Markup);
        }
        // A CO₂ price of 45 €/t proposes the BEHG share with the fuel's 240 g/kWh: 45 · 240 / 10 000 = 1,08 ct/kWh (before: the default 200 g/kWh).
        WirtschaftlichkeitParameter p = ProjektDatenquelle.WirtParameter(7);
        p.CO2Preis = 45;
        Assert.True(ProjektDatenquelle.WirtParameterSpeichern(p));
        // New delegates are fetched after saving, so the load reads the 45 €/t price.
        Assert.Equal(1.08, ((Func<int, EnergietraegerAnsicht>)ProjektDatenquelle.EnergietraegerGaben(7)[nameof(EnergietraegerDialog.TraegerLaden)])(4).SatzCo2!.CtKwh!.Value, 9);
    }
}
