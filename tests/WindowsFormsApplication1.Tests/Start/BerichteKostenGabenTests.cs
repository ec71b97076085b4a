/*
 * Tests the "Berichte und Kosten" tab as ProjektDatenquelle supplies it. BerichteKostenSeite is
 * rendered on its own and inside Startseite, and the per-page Gaben for costs, economics, report
 * and energy are called through the SeitenGaben delegate. Tests check both the returned state
 * objects and the rows written to the database. Project() sets up the base schema with projects 5
 * and 6, where 6 is a foreign project whose rows must stay untouched. Euro formats amounts the way
 * the views show them. The test for keeping the economics view renders WirtschaftlichkeitSeite
 * without a database.
 */
using System.Globalization;
using Bunit;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten.Berichte;
using EPOS.UI.Seiten.Start;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Gaben des Reiters „Berichte und Kosten“ aus der Projektquelle: der Reiter wird wie in der
/// Wurzel aus genau seinen Gaben gebaut, zeigt die Kosten des Projekts, und seine Schreibwege
/// kommen in der Datenbank an.
/// </summary>
[Collection("Datenbank")]
public class BerichteKostenGabenTests
{
    private static BunitContext Kontext()
    {
        var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        return ctx;
    }

    /// <summary>
    /// BerichteKostenGaben gives a dictionary whose SeitenGaben entry maps a page key to that
    /// page's Gaben; for project 0 or an unknown project the page Gaben are null.
    /// </summary>
    private static IReadOnlyDictionary<string, object> Seite(ProjektDatenquelle quelle, int idProjekt, string seite) =>
        ((Func<string, IReadOnlyDictionary<string, object>>)quelle.BerichteKostenGaben(idProjekt)!["SeitenGaben"]!)(seite);

    /// <summary>
    /// Follows the current culture, so 11500 becomes "11,500 €" under en-US and "11.500 €" under
    /// de-DE.
    /// </summary>
    private static string Euro(double wert) => wert.ToString("N0", CultureInfo.CurrentCulture) + " €";

    private static void Projekt()
    {
        // Only the base schema is created here, not the full migration.
        SchemaMigration.BasisschemaAnlegen();
        // Project 6 holds rows that the project-5 calls must neither show nor delete.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (5, 'Schule Süd'), (6, 'Fremd')");
    }

    [Fact]
    public void Kosten_zeigen_die_Positionen_je_Anlage_und_loeschen_die_ohne_bestehende_Anlage()
    {
        using var db = new TestDatenbank();
        Projekt();
        // Holz is used by no plant, so it must not appear among the costs.
        DataRepository.ExecuteNonQuery("INSERT INTO \"energy_carrier\" (\"id\", \"name\", \"einheit\", \"price_work\") VALUES (1, 'Erdgas', 'kWh', 0.1), (2, 'Holz', 't', 90)");
        // Plant 2 has no carrier and no cost positions.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"ID_Carrier\") VALUES (1, 5, 'Kessel Nord', 1), (2, 5, 'Wärmepumpe', NULL)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_KostenKomponente\" (\"ID\", \"Komponente\") VALUES (9, 'Planung')");
        // The rows are: an investment of 10000 on plant 1, operation at 2 % of 10000 = 200, a 3000
        // grant, 1500 for Planung without a plant, 500 on plant 99, which does not exist, and
        // project 6's 777 on plant 99.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_ProjektWerte\" (\"ProjektID\", \"KategorieID\", \"KomponentenID\", \"ID_Anlage\", \"EingegebenerWert\", \"Bemessung\", \"Menge\", \"Einheitpreis\", \"Kostenart\") VALUES "
            + "(5, 1, 2, 1, 10000, 'BETRAG', NULL, NULL, NULL), "
            + "(5, 2, 2, 1, 0, 'PROZENT_INVESTITION', 10000, 2, NULL), "
            + "(5, 1, 2, 1, 3000, 'BETRAG', NULL, NULL, 'ZUSCHUSS'), "
            + "(5, 1, 9, NULL, 1500, 'BETRAG', NULL, NULL, NULL), "
            + "(5, 1, 2, 99, 500, 'BETRAG', NULL, NULL, NULL), "
            + "(6, 1, 2, 99, 777, 'BETRAG', NULL, NULL, NULL)");
        var quelle = new ProjektDatenquelle();
        using var ctx = Kontext();

        var reiter = ProjektDatenquelleKatalogGabenTests.Zeigen<BerichteKostenSeite>(ctx, quelle.BerichteKostenGaben(5));
        // Page switches go through the renderer's dispatcher.
        reiter.InvokeAsync(() => reiter.Instance.Zeige(BerichteKostenSeite.SEITE_KOSTEN));
        Assert.Contains("Kessel Nord", reiter.Markup);
        Assert.Contains("Erdgas", reiter.Markup);
        // Only carriers of the project's plants are listed.
        Assert.DoesNotContain("Holz", reiter.Markup);

        // The start page embeds the same tab from its own Gaben.
        var start = ctx.Render(b =>
        {
            b.OpenComponent<Startseite>(0);
            // The start page gets exactly the Gaben from StartseiteGaben, passed as attributes.
            b.AddMultipleAttributes(1, quelle.StartseiteGaben(5)!.Select(g => new KeyValuePair<string, object>(g.Key, g.Value!)));
            // Reiterwunsch opens the costs tab directly.
            b.AddComponentParameter(2, "Reiterwunsch", "BERICHTE_KOSTEN");
            b.CloseComponent();
        });
        var eingebettet = start.FindComponent<BerichteKostenSeite>();
        eingebettet.InvokeAsync(() => eingebettet.Instance.Zeige(BerichteKostenSeite.SEITE_KOSTEN));
        Assert.Contains("Kessel Nord", start.Markup);

        // Per plant: investment without grants, operation by its assessment (2 % of 10 000); a
        // plant without positions is marked; positions without a plant stand under their
        // component; positions of a vanished plant are deletable and stay out of the total.
        var gaben = Seite(quelle, 5, BerichteKostenSeite.SEITE_KOSTEN);
        var stand = ((Func<KostenStand>)gaben["Laden"])();
        // The order is plants, then components without a plant, then positions of vanished plants,
        // then the total.
        Assert.Equal(new[] { "Kessel Nord", "Wärmepumpe", "Planung", MyResource.Resource.BK_KOSTEN_NICHT_VERBAUT, MyResource.Resource.BK_KOSTEN_SUMME },
            stand.Komponenten.Select(z => z.Anzeige));
        // The grant is not subtracted from the 10000; TraegerId 1 is the Erdgas carrier.
        Assert.Equal((Euro(10000), Euro(200), 1), (stand.Komponenten[0].Summe, stand.Komponenten[0].Betrieb, stand.Komponenten[0].TraegerId));
        Assert.Equal(new[] { ZeilenArt.Normal, ZeilenArt.OhnePosition, ZeilenArt.Normal, ZeilenArt.OhneZuordnung, ZeilenArt.Summe }, stand.Komponenten.Select(z => z.Art));
        // Only the vanished-plant row can be deleted.
        Assert.Equal(new[] { false, false, false, true, false }, stand.Komponenten.Select(z => z.Loeschbar));
        // Total 10000 + 1500 = 11500; the 500 of plant 99 stays out.
        Assert.Equal((Euro(11500), Euro(200)), (stand.Komponenten[4].Summe, stand.Komponenten[4].Betrieb));

        // Deleting takes only this project's positions of vanished plants; afterwards there is
        // nothing left to ask about.
        var zeile = stand.Komponenten[3];
        // While such positions exist, the delete question has text.
        Assert.NotEqual("", ((Func<KostenZeile, string>)gaben["LoeschFrage"])(zeile));
        ((Func<KostenZeile, string>)gaben["Loeschen"])(zeile);
        // The one remaining plant-99 row is project 6's 777.
        Assert.Equal(1L, DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_ProjektWerte\" WHERE \"ID_Anlage\" = 99"));
        // With nothing left to delete, the same row yields no question.
        Assert.Equal("", ((Func<KostenZeile, string>)gaben["LoeschFrage"])(zeile));
        Assert.DoesNotContain(((Func<KostenStand>)gaben["Laden"])().Komponenten, z => z.Art == ZeilenArt.OhneZuordnung);

        // Without a project, or for an unknown one, the pages get no Gaben and the tab shows its notice.
        Assert.Null(Seite(quelle, 0, BerichteKostenSeite.SEITE_KOSTEN));
        // Project 42 does not exist.
        Assert.Null(Seite(quelle, 42, BerichteKostenSeite.SEITE_KOSTEN));
        var ohne = ProjektDatenquelleKatalogGabenTests.Zeigen<BerichteKostenSeite>(ctx, quelle.BerichteKostenGaben(0));
        // Without a project the tab shows its notice instead of pages.
        Assert.Contains(ohne.Instance.KeinStammText, ohne.Markup);
    }

    [Fact]
    public void Wirtschaftlichkeitsparameter_werden_gelesen_und_gespeichert_und_der_Bericht_bietet_seine_Bausteine()
    {
        using var db = new TestDatenbank();
        Projekt();
        var quelle = new ProjektDatenquelle();
        using var ctx = Kontext();

        var reiter = ProjektDatenquelleKatalogGabenTests.Zeigen<BerichteKostenSeite>(ctx, quelle.BerichteKostenGaben(5));
        reiter.InvokeAsync(() => reiter.Instance.Zeige(BerichteKostenSeite.SEITE_WIRTSCHAFT));
        // The economics page shows the project's name.
        Assert.Contains("Schule Süd", reiter.Markup);

        // Without a saved row the defaults; saving writes one row and a second save updates it.
        var unter = (Func<WirtschaftlichkeitSeite.Unterdialog, IReadOnlyDictionary<string, object>>)Seite(quelle, 5, BerichteKostenSeite.SEITE_WIRTSCHAFT)["Gaben"];
        // The Bhkw sub-dialog gets no Gaben here.
        Assert.Null(unter(WirtschaftlichkeitSeite.Unterdialog.Bhkw));
        Assert.IsType<ProjektPhotovoltaikModel>(unter(WirtschaftlichkeitSeite.Unterdialog.Photovoltaik)["Modell"]);
        var gaben = unter(WirtschaftlichkeitSeite.Unterdialog.Parameter);
        var p = (WirtschaftlichkeitParameter)gaben["Parameter"];
        // Defaults apply when no row is saved: 3.0 % interest over 20 years.
        Assert.Equal((3.0, 20), (p.Zinssatz, p.Betrachtungszeitraum));
        p.Zinssatz = 4.5;
        p.PreissteigerungEnergie = 2;
        Assert.True(((Func<bool>)gaben["Speichern"])());
        // Gaben are fetched again so values come from the database.
        gaben = unter(WirtschaftlichkeitSeite.Unterdialog.Parameter);
        p = (WirtschaftlichkeitParameter)gaben["Parameter"];
        // PreissteigerungInvestition was never set and reads back as null.
        Assert.Equal((4.5, 2.0, (double?)null), (p.Zinssatz, p.PreissteigerungEnergie, p.PreissteigerungInvestition));
        p.PreissteigerungInvestition = 1.5;
        Assert.True(((Func<bool>)gaben["Speichern"])());
        // The second save updated the row instead of adding one.
        Assert.Equal(1L, DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_ProjektWirtschaftlichkeit\" WHERE \"ID_Projekt\" = 5"));
        Assert.Equal(1.5, ((WirtschaftlichkeitParameter)unter(WirtschaftlichkeitSeite.Unterdialog.Parameter)["Parameter"]).PreissteigerungInvestition);

        // The report offers every block, all chosen, with the project as the fixed root.
        var bericht = ((Func<BerichtStand>)Seite(quelle, 5, BerichteKostenSeite.SEITE_BERICHT)["Laden"])();
        // The report offers 8 blocks.
        Assert.Equal(8, bericht.Bausteine.Count);
        // All blocks are active, in the order offered.
        Assert.Equal(bericht.Bausteine.Select(b => b.Schluessel), bericht.AktiveBausteine);
        // Project 5 is the only variant and is marked as the root.
        Assert.Equal((5, true), (bericht.Varianten.Single().IdProjekt, bericht.Varianten.Single().IstStamm));
    }

    [Fact]
    public void Energie_und_Wirtschaftlichkeit_lesen_das_gespeicherte_Ergebnis_und_sagen_ohne_es_dass_nicht_simuliert_ist()
    {
        using var db = new TestDatenbank();
        Projekt();
        var quelle = new ProjektDatenquelle();
        using var ctx = Kontext();

        // Without a stored result: no energy matrix, the result comparison reports no simulation,
        // the root row says so, and the economics view stays empty.
        var energie = Seite(quelle, 5, BerichteKostenSeite.SEITE_ENERGIE);
        // The result comparison sits in a nested dictionary under ErgebnisGaben.
        var ergebnisse = (Func<UebersichtStand, UebersichtErgebnisStand>)((IReadOnlyDictionary<string, object>)energie["ErgebnisGaben"])["Laden"];
        var stand = ((Func<UebersichtStand>)energie["Laden"])();
        // The single root row reports that no simulation exists.
        Assert.Equal(MyResource.Resource.BK_ERG_KEINE_SIMULATION, stand.Zeilen.Single().SimStand);
        Assert.False(((Func<UebersichtStand, EnergieZusammenfassung>)energie["ZusammenfassungLaden"])(stand).HatMatrix);
        Assert.True(ergebnisse(stand).KeineSimulation);
        var wirtschaft = Seite(quelle, 5, BerichteKostenSeite.SEITE_WIRTSCHAFT);
        var wstand = ((Func<WirtschaftlichkeitStand>)wirtschaft["Laden"])();
        Assert.False(wstand.HatErgebnisse);
        // Without results the key-figure table has no rows.
        Assert.Empty(wstand.Ansicht.Kennzahltafel.Zeilen);
        var reiter = ProjektDatenquelleKatalogGabenTests.Zeigen<BerichteKostenSeite>(ctx, quelle.BerichteKostenGaben(5));
        reiter.InvokeAsync(() => reiter.Instance.Zeige(BerichteKostenSeite.SEITE_ENERGIE));
        // The rendered tab shows the same notice text.
        Assert.Contains(new UebersichtErgebnisse().KeineSimulationText, reiter.Markup);

        // The latest stored result feeds the energy figures and the economic figures (the
        // expected scenario as stored by the last run, the others computed).
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Ergebnis\" (\"ID\", \"ID_Projekt\", \"Zeitstempel\") VALUES (1, 5, '2026-03-01T10:00:00')");
        // The figures below are read from this result's rows: heat demand 120, PV output 30,
        // present value -50000.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_ErgebnisEnergiebedarf\" (\"ID_Ergebnis\", \"Waermebedarf_Gesamt\") VALUES (1, 120)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_ErgebnisPhotovoltaik\" (\"ID_Ergebnis\", \"Stromproduktion\") VALUES (1, 30)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_ErgebnisWirtschaftlichkeit\" (\"ID_Ergebnis\", \"Barwert\", \"Annuitaet\") VALUES (1, -50000, -3000)");
        // Laden reads the stored result again.
        stand = ((Func<UebersichtStand>)energie["Laden"])();
        var matrix = ((Func<UebersichtStand, EnergieZusammenfassung>)energie["ZusammenfassungLaden"])(stand);
        Assert.Equal(120.0, matrix.Zeilen.Single(z => z.Schluessel == "energie.waermebedarf").Zellen.Single().Wert);
        Assert.Equal(30.0, matrix.Zeilen.Single(z => z.Schluessel == "energie.pv_strom").Zellen.Single().Wert);
        Assert.False(ergebnisse(stand).KeineSimulation);
        wstand = ((Func<WirtschaftlichkeitStand>)wirtschaft["Laden"])();
        Assert.True(wstand.HatErgebnisse);
        // The stored present value is shown as stored, formatted as euros.
        Assert.Equal(new[] { Euro(-50000) }, wstand.Ansicht.Kennzahltafel.Zeilen[0].Zellen);
        // Anzeigen called with 1 builds a view that has figures.
        Assert.NotEmpty(((Func<int, ErgebnisAnsicht>)wirtschaft["Anzeigen"])(1).Kennzahltafel.Zeilen);
        reiter.InvokeAsync(() => reiter.Instance.Zeige(BerichteKostenSeite.SEITE_ENERGIE));
        Assert.Contains("Wärmebedarf", reiter.Markup);
    }

    /// <summary>Liefert die Anzeige zur geänderten Variantengruppe keine Ansicht, bleibt die bisherige stehen.</summary>
    [Fact]
    public void Wirtschaftlichkeit_behaelt_die_Ansicht_wenn_die_Anzeige_zur_Gruppe_keine_liefert()
    {
        using var ctx = Kontext();
        // Two variants, of which only project 5 is chosen.
        var stand = new WirtschaftlichkeitStand
        {
            Varianten = new[] { new VarianteZeile { IdProjekt = 5, IstStamm = true, Bezeichner = "Schule Süd" }, new VarianteZeile { IdProjekt = 7, Bezeichner = "Variante B" } },
            GewaehlteVarianten = new[] { 5 },
        };
        var seite = ctx.Render<WirtschaftlichkeitSeite>(p => p
            .Add(s => s.Laden, () => stand)
            .Add(s => s.Anzeigen, _ => null!));
        // The second switch in the variant grid belongs to Variante B.
        var variante = seite.FindComponent<EPOS.UI.Standards.Raster<VarianteZeile>>().FindComponents<EPOS.UI.Standards.Schalter>()[1];

        // Switching Variante B on asks Anzeigen for a new view, which yields null.
        seite.InvokeAsync(() => variante.Instance.WertChanged.InvokeAsync(true)).Wait();

        // The stand still holds a view.
        Assert.NotNull(stand.Ansicht);
        Assert.Contains("Variante B", seite.Markup);
    }

    [Fact]
    public void Berechnen_schreibt_Barwert_und_Annuitaet_aus_Kosten_Parametern_und_Energie_des_Ergebnisses_und_Abbrechen_schreibt_nichts()
    {
        using var db = new TestDatenbank();
        Projekt();
        // 10 years, 5 % interest, energy prices rising 3 %/a and operating costs 2 %/a.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_ProjektWirtschaftlichkeit\" (\"ID_Projekt\", \"Betrachtungszeitraum\", \"Zinssatz\", \"Preissteigerung_Energie\", \"Preissteigerung_Betrieb\") VALUES (5, 10, 5, 3, 2)");
        // Investment 10000 less a 2000 grant gives -8000 in year 0. Operation is 500 from year 1
        // plus 100 from year 6. Project 6's 99999 must be ignored.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_ProjektWerte\" (\"ProjektID\", \"KategorieID\", \"KomponentenID\", \"EingegebenerWert\", \"Bemessung\", \"Kostenart\", \"StartJahr\") VALUES "
            + "(5, 1, 2, 10000, 'BETRAG', NULL, NULL), (5, 1, 2, 2000, 'BETRAG', 'ZUSCHUSS', NULL), "
            + "(5, 2, 2, 500, 'BETRAG', NULL, 1), (5, 2, 2, 100, 'BETRAG', NULL, 6), (6, 1, 2, 99999, 'BETRAG', NULL, NULL)");
        var quelle = new ProjektDatenquelle();
        var gaben = Seite(quelle, 5, BerichteKostenSeite.SEITE_WIRTSCHAFT);
        var berechnen = (Func<IReadOnlyList<int>, Action<Laufschritt>, Task<LaufErgebnis>>)gaben["Berechnen"];

        // Year 0 the investment less grants; years 1..10 operation (the second item from year 6)
        // raised by 2 %/a and energy by 3 %/a, discounted at 5 %; the annuity spreads the value
        // over the period.
        static double Erwartet(double energie) => -8000 + Enumerable.Range(1, 10).Sum(t =>
            -((500 + (t >= 6 ? 100 : 0)) * Math.Pow(1.02, t) + energie * Math.Pow(1.03, t)) / Math.Pow(1.05, t));
        // Annuity factor q^n(q − 1)/(q^n − 1) with q = 1.05 and n = 10: 0.05 × 1.6289 / 0.6289 ≈
        // 0.1295.
        double faktor = 0.05 * Math.Pow(1.05, 10) / (Math.Pow(1.05, 10) - 1);
        // At zero interest the factor is 1/n = 0.1.
        Assert.Equal(0.1, KapitalwertRechner.Annuitaetsfaktor(0, 10), 12);
        // A period of zero years gives factor 0.
        Assert.Equal(0.0, KapitalwertRechner.Annuitaetsfaktor(5, 0));

        // A cancel during the run stops it before anything is written.
        var abgebrochen = berechnen(Array.Empty<int>(), s => ((Action)gaben["Abbrechen"])()).Result;
        Assert.True(abgebrochen.Abgebrochen);
        // A cancelled run leaves the result table empty.
        Assert.Equal(0L, DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_ErgebnisWirtschaftlichkeit\""));

        // Without a simulation the costs alone; the page shows the value afterwards.
        var schritte = new List<Laufschritt>();
        // An empty variant list runs only the project itself, as one step.
        Assert.True(berechnen(Array.Empty<int>(), schritte.Add).Result.Erfolg);
        // The only step reports 1 of 1 with the project's name.
        Assert.Equal(new[] { (1, 1, "Schule Süd") }, schritte.Select(s => (s.Aktuell, s.Gesamt, s.Text)));
        var zeilen = ((Func<WirtschaftlichkeitStand>)gaben["Laden"])().Ansicht.Kennzahltafel.Zeilen;
        // The first row is the present value and the second the annuity, present value × factor.
        Assert.Equal((Euro(Erwartet(0)), Euro(Erwartet(0) * faktor)), (zeilen[0].Zellen[0], zeilen[1].Zellen[0]));
        using var ctx = Kontext();
        var reiter = ProjektDatenquelleKatalogGabenTests.Zeigen<BerichteKostenSeite>(ctx, quelle.BerichteKostenGaben(5));
        reiter.InvokeAsync(() => reiter.Instance.Zeige(BerichteKostenSeite.SEITE_WIRTSCHAFT));
        // The rendered economics page shows the new value.
        Assert.Contains(Euro(Erwartet(0)), reiter.Markup);

        // With a stored result: the boiler's fuel at its carrier's price (20 MWh × 0.1 €/kWh) and
        // the heat pump's power with its heating rod at the project's electricity price
        // (6 MWh × 0.3 €/kWh); the value belongs to that result, a second run replaces it.
        DataRepository.ExecuteNonQuery("INSERT INTO \"energy_carrier\" (\"id\", \"name\", \"price_work\", \"pricing_model\") VALUES (1, 'Erdgas', 0.1, NULL), (2, 'Strom', 0.3, 'ELECTRICITY')");
        // The project's electricity carrier is 2, priced 0.3 €/kWh.
        DataRepository.ExecuteNonQuery("INSERT INTO \"energy_project_settings\" (\"ID_Projekt\", \"ID_Energieträger\") VALUES (5, 2)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"ID_Carrier\") VALUES (1, 5, 'Kessel', 1), (2, 5, 'WP', NULL)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Ergebnis\" (\"ID\", \"ID_Projekt\") VALUES (1, 5)");
        // Boiler: 20 MWh × 0.1 €/kWh = 2000 € a year.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_ErgebnisHeizkesselModul\" (\"ID_Ergebnis\", \"ID_Anlage\", \"Verbrauch\") VALUES (1, 1, 20)");
        // Heat pump: 5 + 1 MWh for the heating rod = 6 MWh × 0.3 €/kWh = 1800 €, together 3800 € a
        // year with the boiler.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_ErgebnisWaermepumpeModul\" (\"ID_Ergebnis\", \"ID_Anlage\", \"Stromverbrauch\", \"Heizstab\") VALUES (1, 2, 5, 1)");
        // Result 1 has no economics row yet, so the costs-only run above does not count as its
        // result.
        Assert.False(((Func<WirtschaftlichkeitStand>)gaben["Laden"])().HatErgebnisse);
        berechnen(Array.Empty<int>(), _ => { }).Wait();
        ((Func<IReadOnlyList<int>, Action<Laufschritt>, Task<LaufErgebnis>>)Seite(quelle, 5, BerichteKostenSeite.SEITE_KOSTEN)["Berechnen"])(Array.Empty<int>(), _ => { }).Wait();
        // One run goes through the economics page and one through the costs page's Berechnen, yet
        // result 1 holds a single row.
        Assert.Equal(1L, DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_ErgebnisWirtschaftlichkeit\" WHERE \"ID_Ergebnis\" = 1"));
        zeilen = ((Func<WirtschaftlichkeitStand>)gaben["Laden"])().Ansicht.Kennzahltafel.Zeilen;
        // The 3800 € of energy is raised 3 %/a and discounted like the operating costs.
        Assert.Equal(Euro(Erwartet(3800)), zeilen[0].Zellen[0]);
    }
}
