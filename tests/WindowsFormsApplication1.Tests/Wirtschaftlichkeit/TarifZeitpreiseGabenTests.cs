/*
 * Exercises the economics data source end to end on a test database. Projekt seeds one project
 * with an hourly grid-draw series and an hourly feed-in series. Kosten recomputes the energy bill
 * from the database on each call. The tests change the tariff, the carrier power price, the spot
 * prices or the PV capping and compare the bill or the PV revenue with hand-computed sums. Two
 * tests also render the tariff dialog with bUnit to check that values persist across both entry
 * dialogs and that OK closes it.
 */
using Bunit;
using EPOS.UI.Dialoge.Wirtschaftlichkeit;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten.Berichte;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Tarifstruktur, Stundenpreise, Leistungspreis und die PV-Vergütung mit der stündlichen Einspeisung in den
/// Energiekosten der Wirtschaftlichkeit (<see cref="ProjektDatenquelle.Energiekosten"/>) über die Stundenreihen des Laufs.
/// </summary>
[Collection("Datenbank")]
public class TarifZeitpreiseGabenTests
{
    /// <summary>
    /// Projekt mit Stromträger (0,30 €/kWh), Wärmepumpe und 10 kWp PV (25 Module zu 400 W); der Lauf bezieht je Stunde
    /// 1 kWh aus dem Netz, in Stunde 10 aber 41 kWh (8 800 kWh, alles Wärmepumpenstrom), und speist 100 Stunden je 8 kWh ein.
    /// </summary>
    private static void Projekt()
    {
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (2, 'Halle Ost')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"energy_carrier\" (\"id\", \"name\", \"einheit\", \"price_work\", \"pricing_model\") VALUES (7, 'Strom', 'kWh', 0.3, 'ELECTRICITY')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"energy_project_settings\" (\"ID_Projekt\", \"ID_Energieträger\") VALUES (2, 7)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_PV\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Leistung\") VALUES (1, 2, 'Modul 400', 400)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_PV\", \"PV_Leistung\") VALUES (5, 2, 3, 'PV Dach', 1, 25), (6, 2, 1, 'WP', NULL, NULL)");
        // The result is dated 2026, the same year under which the spot-price row is stored later.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Ergebnis\" (\"ID\", \"ID_Projekt\", \"Zeitstempel\") VALUES (1, 2, '2026-12-15T10:00:00')");
        // 8.8 agrees with the 8 800 kWh that the hourly grid series sums to.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_ErgebnisEnergiebedarf\" (\"ID_Ergebnis\", \"Strombedarf_Bilanz\") VALUES (1, 8.8)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_ErgebnisWaermepumpeModul\" (\"ID_Ergebnis\", \"ID_Anlage\", \"Stromverbrauch\") VALUES (1, 6, 8.8)");
        // 0.8 fed in matches the 100 × 8 kWh of the feed-in series.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_ErgebnisPhotovoltaik\" (\"ID_Ergebnis\", \"ID_Anlage\", \"Stromproduktion\", \"Eigenverbrauch\", \"Einspeisung\") VALUES (1, 5, 0.8, 0, 0.8)");
        // 8 759 hours at 1 kWh plus 41 kWh in hour 10 give 8 800 kWh. Hour 10 lies in January, so
        // January's peak is 41 kW and every other month's peak is 1 kW.
        double[] bezug = Enumerable.Repeat(1.0, 8760).ToArray(), einspeisung = new double[8760];
        bezug[10] = 41.0;
        // Hours 4000 to 4099 carry 8 kWh each, 800 kWh in all, and each hour exceeds the 6 kW that
        // 60 % of 10 kWp allows.
        for (int h = 0; h < 100; h++) einspeisung[4000 + h] = 8.0;
        using DbVorgang v = DataRepository.Vorgang();
        // Both series are written for result 1 in one transaction and take effect only with
        // Commit.
        SimulationControl.ReiheSchreiben(v, 1, SimulationControl.REIHE_NETZBEZUG, null!, bezug);
        SimulationControl.ReiheSchreiben(v, 1, SimulationControl.REIHE_EINSPEISUNG, null!, einspeisung);
        v.Commit();
    }

    /// <summary>
    /// Reads the economics parameters and the series anew on each call, so database changes made
    /// between calls show up in the next bill.
    /// </summary>
    private static ProjektDatenquelle.Energierechnung Kosten() =>
        ProjektDatenquelle.Energiekosten(2, 1, ProjektDatenquelle.WirtParameter(2));

    [Fact]
    public void Die_Tarifstruktur_oeffnet_aus_beiden_Dialogen_behaelt_ihre_Werte_und_preist_Bezug_Grund_und_Monatsspitzen()
    {
        using var db = new TestDatenbank();
        Projekt();
        // SeitenGaben is a function from page key to that page's parameters; Gaben in turn maps
        // each sub-dialog to its own parameters.
        var seite = ((Func<string, IReadOnlyDictionary<string, object>>)new ProjektDatenquelle().BerichteKostenGaben(2)!["SeitenGaben"]!)(BerichteKostenSeite.SEITE_WIRTSCHAFT);
        var unter = (Func<WirtschaftlichkeitSeite.Unterdialog, IReadOnlyDictionary<string, object>>)seite["Gaben"];
        var gaben = unter(WirtschaftlichkeitSeite.Unterdialog.TarifBhkw);
        using var ctx = new BunitContext();
        // Loose mode makes JavaScript interop calls from the components return defaults instead of
        // failing the render.
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<TarifstrukturDialog>(ctx, gaben.ToDictionary(g => g.Key, g => (object?)g.Value));
        Assert.Contains(MyResource.Resource.TARIF_ROLLE_BEZUG, dialog.Markup);
        // The tariff object taken from the parameters is edited in place, and Speichern stores it
        // and must report true.
        var tarif = (TarifParameter)gaben[nameof(TarifstrukturDialog.Tarif)];
        tarif.Aktiv = true;
        tarif.Modus = "ROLLEN";
        tarif.Bezug.ArbeitspreisEurKWh = 0.25;
        tarif.Bezug.GrundpreisEurJahr = 60;
        tarif.Bezug.MonatspreisEurKWMonat = 10;
        Assert.True(((Func<bool>)gaben[nameof(TarifstrukturDialog.Speichern)])());

        // Fetching the tariff through the PV sub-dialog returns the values saved from the CHP one;
        // the power model reads back as MONATLICH without being set here.
        var wieder = (TarifParameter)unter(WirtschaftlichkeitSeite.Unterdialog.TarifPv)[nameof(TarifstrukturDialog.Tarif)];
        Assert.Equal((true, 0.25, 60.0, 10.0, "MONATLICH"), (wieder.Aktiv, wieder.Bezug.ArbeitspreisEurKWh, wieder.Bezug.GrundpreisEurJahr, wieder.Bezug.MonatspreisEurKWMonat, wieder.Bezug.Leistungsmodell));
        // 8 800 kWh × 0,25 € + 60 € + 10 €/(kW·Monat) × (41 kW im Januar + 11 × 1 kW).
        Assert.Equal(8800 * 0.25 + 60 + 10 * 52, Kosten().KostenEur, 6);
        // Ohne Netzbezug im Lauf (die Reihe fehlt) bleibt der Grundpreis der Tarifstruktur.
        DataRepository.ExecuteNonQuery("DELETE FROM \"" + SimulationControl.TAB_REIHEN + "\" WHERE \"Reihe\" = ?", new DbParam("?", SimulationControl.REIHE_NETZBEZUG));
        Assert.Equal(60, Kosten().GrundpreisEur, 6);
    }

    /// <summary>Aus der PV-Vergütung auf dem Reiter Wirtschaftlichkeit geöffnet, schließt die Tarifstruktur mit „OK“.</summary>
    [Fact]
    public void Die_Tarifstruktur_aus_der_PV_Verguetung_schliesst_mit_OK()
    {
        using var db = new TestDatenbank();
        Projekt();
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var reiter = ProjektDatenquelleKatalogGabenTests.Zeigen<BerichteKostenSeite>(ctx, new ProjektDatenquelle().BerichteKostenGaben(2));
        // Zeige runs through InvokeAsync so the page switch happens on the renderer's dispatcher.
        reiter.InvokeAsync(() => reiter.Instance.Zeige(BerichteKostenSeite.SEITE_WIRTSCHAFT));
        var seite = reiter.FindComponent<WirtschaftlichkeitSeite>();
        // The button labelled with the PV text opens the PV remuneration dialog, and that dialog's
        // last jump link opens the tariff structure.
        seite.FindAll("button").Single(b => b.TextContent.Contains(seite.Instance.PhotovoltaikText)).Click();
        seite.FindComponent<PhotovoltaikVerguetungDialog>().FindAll(".epos-sprung").Last().Click();
        var tarif = seite.FindComponent<TarifstrukturDialog>();
        // Opened from the PV dialog, the tariff dialog shows the PV view.
        Assert.Equal(TarifSicht.Photovoltaik, tarif.Instance.Sicht);
        tarif.Find(".epos-leiste .epos-knopf--primaer").Click();
        // Clicking the primary button in the bar removes the dialog from the page.
        Assert.Empty(seite.FindComponents<TarifstrukturDialog>());
    }

    [Fact]
    public void Der_Leistungspreis_des_Traegers_zaehlt_auf_die_Jahresspitze_und_die_Spotreihe_preist_den_Bezug_je_Stunde()
    {
        using var db = new TestDatenbank();
        Projekt();
        // Sets a power price on the carrier itself, with no tariff structure saved.
        DataRepository.ExecuteNonQuery("UPDATE \"energy_carrier\" SET \"price_power\" = 100 WHERE \"id\" = 7");
        // 100 €/(kW·a) × 41 kW Spitze zum Arbeitspreis 8 800 kWh × 0,30 €.
        Assert.Equal(8800 * 0.3 + 100 * 41, Kosten().KostenEur, 6);

        double[] spot = Enumerable.Repeat(10.0, 8760).ToArray();
        spot[10] = 50.0;
        // The spot series is stored as semicolon-separated invariant numbers for carrier 7,
        // project 2 and 2026; the expected sum reads 10 and 50 as cents per kWh and replaces the
        // 0.30 € work price hour by hour.
        DataRepository.ExecuteNonQuery("INSERT INTO \"energy_spotpreis\" (\"carrier_id\", \"ID_Projekt\", \"jahr\", \"bezeichner\", \"werte\") VALUES (7, 2, 2026, 'Spot', ?)",
            new DbParam("?", string.Join(";", spot.Select(w => w.ToString(System.Globalization.CultureInfo.InvariantCulture)))));
        // Stunde 10: 41 kWh zu 0,50 €, die übrigen 8 759 kWh zu 0,10 €.
        Assert.Equal(41 * 0.5 + 8759 * 0.1, Kosten().StromEur, 6);
    }

    [Fact]
    public void Die_60_Prozent_Kappung_nimmt_der_PV_was_ihre_Stundeneinspeisung_ueber_6_kW_traegt()
    {
        using var db = new TestDatenbank();
        Projekt();
        // The PV model is edited through the data source's parameters and saved, so
        // Zahlungsrechnung works from the stored values.
        var gaben = ProjektDatenquelle.PvVerguetungGaben(2);
        var modell = (ProjektPhotovoltaikModel)gaben[nameof(PhotovoltaikVerguetungDialog.Modell)];
        modell.Aktiv = true;
        modell.Inbetriebnahme = new DateTime(2025, 1, 1);
        modell.AwOverride = 8.0;
        modell.Kappung60_Anwenden = true;
        Assert.True(((Func<bool>)gaben[nameof(PhotovoltaikVerguetungDialog.Speichern)])());

        var (_, bild, energie) = ProjektDatenquelle.Zahlungsrechnung(2, WirtschaftlichkeitSzenario.ERWARTET);
        // 100 h × (8 − 0,6 × 10) kWh = 200 kWh gekappt; 600 kWh zu 8,00 − 0,40 ct.
        Assert.Equal(200.0, energie.PvErloes!.KappungsverlustKwh, 6);
        // 600 kWh × 0.076 € = 45.60 €, expected at index 1 of the yearly feed-in revenue.
        Assert.Equal(600 * 0.076, bild.EinspeiseerloesJeJahr[1], 6);
    }

    /// <summary>Hat eine Rolle nur eine Stufe, kommen die in den leer gezeigten Stufen eingetragenen Grenzen in den Tarif; eine unberührte leere Stufe nicht.</summary>
    [Fact]
    public void Die_Tarifstruktur_uebernimmt_eine_in_einer_fehlenden_Stufe_eingetragene_Grenze()
    {
        var tarif = new TarifParameter();
        // Only the first stage remains in each role, so the dialog shows the other stages as empty
        // ones.
        tarif.Bezug.Stufen.RemoveRange(1, 3);
        tarif.Reststrom.Stufen.RemoveRange(1, 3);
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var dialog = ctx.Render<TarifstrukturDialog>(p => p
            .Add(d => d.Tarif, tarif).Add(d => d.Sicht, TarifSicht.Bhkw).Add(d => d.Speichern, () => true));
        var texte = new TarifstrukturTexte();
        // Picks the upper-limit fields by their label suffix and leaves out the rest stage's field
        // (stage 4), which stays untouched.
        var felder = dialog.FindComponents<EPOS.UI.Standards.Zahlenfeld>()
            .Where(f => f.Instance.Bezeichnung.EndsWith(" — " + texte.SpObergrenze)
                && f.Instance.Bezeichnung != string.Format(texte.StufeRest, 4) + " — " + texte.SpObergrenze).ToList();
        foreach (var feld in felder)
            dialog.InvokeAsync(() => feld.Instance.WertChanged.InvokeAsync(150));
        dialog.Find(".epos-leiste .epos-knopf--primaer").Click();
        // Die Stufen vor der Reststufe tragen jetzt 150 kW; die unberührte Reststufe kommt nicht hinzu.
        Assert.Equal((3, 150.0, 3, 150.0), (tarif.Bezug.Stufen.Count, tarif.Bezug.Stufen[^1].ObergrenzeKW,
            tarif.Reststrom.Stufen.Count, tarif.Reststrom.Stufen[^1].ObergrenzeKW));
    }
}
