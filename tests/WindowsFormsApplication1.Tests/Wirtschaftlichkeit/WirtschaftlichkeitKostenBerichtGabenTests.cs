/*
 * Tests that the project data source builds the economics, carrier price, cost management, CHP
 * economics and report screens from their parameter dictionaries, and that the numbers follow from
 * the stored data. Each test opens a fresh TestDatenbank and seeds it, usually through Projekt. It
 * fetches a page's dictionary with Seite, casts its entries to delegates, calls them, and compares
 * the results with values computed here by Barwert and formatted by Euro. Rendering through bUnit
 * uses Kontext. The xUnit collection "Datenbank" keeps these tests from running in parallel with
 * others in that collection, since they share database state.
 */
using System.Globalization;
using Bunit;
using ClosedXML.Excel;
using DocumentFormat.OpenXml.Packaging;
using EPOS.UI.Dialoge.Kosten;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten.Berichte;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Wirtschaftlichkeit, Energieträgerpreise, Kostenverwaltung, BHKW-Wirtschaftlichkeit und Bericht
/// aus den Gaben der Projektquelle auf neuer Datenbank: die Masken werden aus genau ihren Gaben
/// gebaut, ihre Eingaben kommen in der Datenbank an und die Zahlen folgen aus ihnen.
/// </summary>
[Collection("Datenbank")]
public class WirtschaftlichkeitKostenBerichtGabenTests
{
    /// <summary>
    /// Builds a bUnit context for rendering components. Loose JS interop makes unconfigured
    /// JavaScript calls return defaults instead of throwing. KeineHilfe is registered as the help
    /// service the components resolve. Callers dispose the context with using.
    /// </summary>
    private static BunitContext Kontext()
    {
        var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        return ctx;
    }

    /// <summary>
    /// Always asks the data source for project 5, so only tests seeded with project ID 5 can use
    /// it. The "SeitenGaben" entry is a function from a page key to that page's dictionary. A wrong
    /// entry type fails the cast at run time.
    /// </summary>
    private static IReadOnlyDictionary<string, object> Seite(ProjektDatenquelle quelle, string seite) =>
        ((Func<string, IReadOnlyDictionary<string, object>>)quelle.BerichteKostenGaben(5)!["SeitenGaben"]!)(seite);

    /// <summary>
    /// Formats with N0 in the current culture, so there are no decimals and results are rounded.
    /// Both sides of every comparison go through this helper, so the assertions hold in any
    /// culture, for example 19574.9 gives "19,575 €" under en-US.
    /// </summary>
    private static string Euro(double wert) => wert.ToString("N0", CultureInfo.CurrentCulture) + " €";

    /// <summary>
    /// Net present value with the same yearly amount discounted over years 1 to jahre at zins
    /// percent, minus the investment at year 0. Example: invest 10000, jahr -1240, zins 5, jahre 10
    /// gives an annuity factor of about 7.7217, so about -10000 - 9575 = -19575.
    /// </summary>
    private static double Barwert(double invest, double jahr, double zins, int jahre) =>
        -invest + Enumerable.Range(1, jahre).Sum(t => jahr / Math.Pow(1 + zins / 100, t));

    /// <summary>
    /// Ein Projekt mit 10 000 € Investition, Stromträger (0,30 €/kWh, Grundpreis 120 €/a) und
    /// einem Ergebnis: Wärmepumpe 5 MWh und Heizstab 1 MWh bei 12 MWh Strombedarf, PV mit 4 MWh
    /// Eigenverbrauch und 3 MWh Einspeisung.
    /// </summary>
    private static void Projekt()
    {
        // The schema comes first; the defaults and the 8 seeded cost components that later tests
        // count depend on it.
        SchemaMigration.BasisschemaAnlegen();
        WirtschaftlichkeitVorgabenSchema.Ausfuehren(null);
        KostenKomponentenSaatSchema.Ausfuehren(null);
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (5, 'Schule Süd')");
        // Ten years at 5 % with no price escalation is exactly what Barwert models, since it
        // discounts a constant yearly amount.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_ProjektWirtschaftlichkeit\" (\"ID_Projekt\", \"Betrachtungszeitraum\", \"Zinssatz\", \"Preissteigerung_Energie\", \"Preissteigerung_Betrieb\") VALUES (5, 10, 5, 0, 0)");
        // The investment has no ID_Anlage, so it is not tied to a plant and counts as the
        // project's 10 000 € investment.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_ProjektWerte\" (\"ProjektID\", \"KategorieID\", \"KomponentenID\", \"EingegebenerWert\", \"Bemessung\") VALUES (5, 1, 1, 10000, 'BETRAG')");
        // Work price 0.3 €/kWh and base price 120 €/a are the figures the expected yearly amounts
        // in the tests are built from.
        DataRepository.ExecuteNonQuery("INSERT INTO \"energy_carrier\" (\"id\", \"name\", \"einheit\", \"price_work\", \"price_base\", \"pricing_model\") VALUES (2, 'Strom', 'kWh', 0.3, 120, 'ELECTRICITY')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"energy_project_settings\" (\"ID_Projekt\", \"ID_Energieträger\") VALUES (5, 2)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"Bezeichner\") VALUES (2, 5, 'WP')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Ergebnis\" (\"ID\", \"ID_Projekt\", \"Zeitstempel\") VALUES (1, 5, '2026-03-01T10:00:00')");
        // Strombedarf_Bilanz 12 is the total electricity demand that the heat pump's 6 MWh are
        // measured against. The heat demand 40 reappears as a number in the Excel report.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_ErgebnisEnergiebedarf\" (\"ID_Ergebnis\", \"Waermebedarf_Gesamt\", \"Strombedarf_Bilanz\") VALUES (1, 40, 12)");
        // Plant 2's heat pump uses 5 MWh plus 1 MWh for the heater rod, 6 MWh in total, half of
        // the 12 MWh demand.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_ErgebnisWaermepumpeModul\" (\"ID_Ergebnis\", \"ID_Anlage\", \"Stromverbrauch\", \"Heizstab\") VALUES (1, 2, 5, 1)");
        // PV self-consumption of 4 MWh and feed-in of 3 MWh drive the self-use split and the
        // feed-in revenue.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_ErgebnisPhotovoltaik\" (\"ID_Ergebnis\", \"Stromproduktion\", \"Eigenverbrauch\", \"Einspeisung\") VALUES (1, 7, 4, 3)");
    }

    [Fact]
    public void Wirtschaftlichkeit_rechnet_PV_Eigenverbrauch_Grundpreis_und_Einspeiseerloes_und_folgt_dem_Preis_und_dem_Szenario()
    {
        using var db = new TestDatenbank();
        Projekt();
        var quelle = new ProjektDatenquelle();
        var gaben = Seite(quelle, BerichteKostenSeite.SEITE_WIRTSCHAFT);
        // Berechnen takes a list of IDs (empty here) and a progress callback, and returns a task
        // whose result reports Erfolg.
        var berechnen = (Func<IReadOnlyList<int>, Action<Laufschritt>, Task<LaufErgebnis>>)gaben["Berechnen"];

        // The feed-in tariff and the best-case rate are kept by the parameter dialog.
        var unter = (Func<WirtschaftlichkeitSeite.Unterdialog, IReadOnlyDictionary<string, object>>)gaben["Gaben"];
        var parameterGaben = unter(WirtschaftlichkeitSeite.Unterdialog.Parameter);
        var p = (WirtschaftlichkeitParameter)parameterGaben["Parameter"];
        p.Einspeiseverguetung = 0.08;
        p.SatzBest.Zinssatz = 2;
        // Speichern is checked first, and the parameters are then read back through a fresh call,
        // so the assertion proves persistence rather than the in-memory object.
        Assert.True(((Func<bool>)parameterGaben["Speichern"])());
        p = (WirtschaftlichkeitParameter)unter(WirtschaftlichkeitSeite.Unterdialog.Parameter)["Parameter"];
        Assert.Equal((0.08, (double?)2.0), (p.Einspeiseverguetung, p.SatzBest.Zinssatz));

        // Heat pump and rod take 6 of 12 MWh, so half of the 4 MWh PV used on site (2 MWh) counts
        // at the feed-in tariff and 4 MWh at the grid price; the base price 120 €/a; the 3 MWh fed
        // in earn 0.08 €/kWh.
        Assert.True(berechnen(Array.Empty<int>(), _ => { }).Result.Erfolg);
        // Yearly amount: -(1200 + 160 + 120) + 240 = -1240 €. Its present value at 5 % over 10
        // years is about -19575 €.
        double jahr = -(4000 * 0.3 + 2000 * 0.08 + 120) + 3000 * 0.08;
        var ansicht = ((Func<WirtschaftlichkeitStand>)gaben["Laden"])().Ansicht;
        // The first cell of the first metric row carries the net present value of the expected
        // case.
        Assert.Equal(Euro(Barwert(10000, jahr, 5, 10)), ansicht.Kennzahltafel.Zeilen[0].Zellen[0]);
        // Feed-in revenue of 240 €/a over 10 years at 5 % is about 1853 €.
        Assert.Equal(Euro(3000 * 0.08 * Enumerable.Range(1, 10).Sum(t => 1 / Math.Pow(1.05, t))),
            ansicht.Bestandteile.Zeilen.Single(z => z.Schluessel == "einspeisung").Zellen[0]);
        // The base price row is negative, about -927 €, because 120 €/a is a cost.
        Assert.Equal(Euro(-120 * Enumerable.Range(1, 10).Sum(t => 1 / Math.Pow(1.05, t))),
            ansicht.Bestandteile.Zeilen.Single(z => z.Schluessel == "grundpreis").Zellen[0]);
        // The range table has one cell per scenario, three in all, matching the three scenarios
        // the history chart selects below.
        Assert.Equal(3, ansicht.Bandbreite.Zeilen[0].Zellen.Count);

        // Best discounts at 2 %, Worst keeps the defaults.
        var anzeigen = (Func<int, ErgebnisAnsicht>)gaben["Anzeigen"];
        // Index 1 is the best case with the 2 % rate saved above. The same yearly amount then
        // gives a larger loss, since future costs are discounted less.
        Assert.Equal(Euro(Barwert(10000, jahr, 2, 10)), anzeigen(1).Kennzahltafel.Zeilen[0].Zellen[0]);
        Assert.Equal(Euro(Barwert(10000, jahr, 5, 10)), anzeigen(2).Kennzahltafel.Zeilen[0].Zellen[0]);
        // Zeichnen is nullable and is asserted present through the null-forgiving call. The 10
        // years of the chart match Betrachtungszeitraum.
        var verlauf = ((VerlaufDienste)gaben["Verlauf"]).Zeichnen!(VerlaufWahl.Alle);
        Assert.NotNull(verlauf!.Modell);
        Assert.Equal((10, 3), (verlauf.Jahre, verlauf.GewaehlteSzenarien.Count));

        // A project price entered in the carrier dialog of the cost page changes the result.
        using var ctx = Kontext();
        // TraegerGaben is called without a cost row (null), which opens the carrier dialog in
        // general rather than for one position.
        var traegerGaben = ((Func<KostenZeile, IReadOnlyDictionary<string, object>>)Seite(quelle, BerichteKostenSeite.SEITE_KOSTEN)["TraegerGaben"])(null!);
        // The dictionary is copied to object? values because the shared Zeigen helper takes
        // parameters in that shape.
        var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<EnergietraegerDialog>(ctx, traegerGaben.ToDictionary(e => e.Key, e => (object?)e.Value));
        Assert.Contains("Strom", dialog.Markup);
        var stand = ((Func<int, EnergietraegerAnsicht>)traegerGaben["TraegerLaden"])(2).Stand!;
        // Before any entry the project has no own work price, so the catalogue's 0.3 €/kWh is not
        // copied into the project stand.
        Assert.Null(stand.Arbeitspreis);
        stand.Arbeitspreis = 0.25;
        // The card reports each change; the recalculated view keeps the entry until it is saved.
        Assert.Equal(0.25, ((Func<EnergietraegerAnsicht>)traegerGaben["Nachrechnen"])().Stand!.Arbeitspreis);
        Assert.True(((Func<bool>)traegerGaben["Speichern"])());
        // Wait blocks until the recalculation finishes, so the following Laden reads the new
        // result.
        berechnen(Array.Empty<int>(), _ => { }).Wait();
        // With 0.25 €/kWh: -(1000 + 160 + 120) + 240 = -1040 €/a.
        double neu = -(4000 * 0.25 + 2000 * 0.08 + 120) + 3000 * 0.08;
        Assert.Equal(Euro(Barwert(10000, neu, 5, 10)), ((Func<WirtschaftlichkeitStand>)gaben["Laden"])().Ansicht.Kennzahltafel.Zeilen[0].Zellen[0]);
        Assert.Equal(0.25, ((Func<int, EnergietraegerAnsicht>)traegerGaben["TraegerLaden"])(2).Stand!.Arbeitspreis);

        // The catalogue administration writes the carrier itself.
        var katalog = quelle.EnergietraegerVerwaltungGaben()!;
        // Katalogkontext true marks this dictionary as editing the catalogue carrier, unlike the
        // project-level dictionary above.
        Assert.True((bool)katalog["Katalogkontext"]);
        var kstand = ((Func<int, EnergietraegerAnsicht>)katalog["TraegerLaden"])(2).Stand!;
        (kstand.Arbeitspreis, kstand.Grundpreis) = (0.35, 90);
        Assert.True(((Func<bool>)katalog["Speichern"])());
        // The carrier row is read directly, proving that the catalogue save writes price_work and
        // price_base of carrier 2 itself.
        Assert.Equal((0.35, 90.0), (Convert.ToDouble(DataRepository.ExecuteScalar("SELECT \"price_work\" FROM \"energy_carrier\" WHERE \"id\" = 2")),
            Convert.ToDouble(DataRepository.ExecuteScalar("SELECT \"price_base\" FROM \"energy_carrier\" WHERE \"id\" = 2"))));
    }

    [Fact]
    public void Wirtschaftlichkeit_zaehlt_die_Positionen_der_Kostenseite_ohne_die_nicht_verbauten()
    {
        using var db = new TestDatenbank();
        Projekt();
        // 6 300 € at a plant that has left the project (as after swapping it in a variant).
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_ProjektWerte\" (\"ProjektID\", \"KategorieID\", \"KomponentenID\", \"ID_Anlage\", \"EingegebenerWert\", \"Bemessung\") VALUES (5, 1, 1, 9, 6300, 'BETRAG')");
        var quelle = new ProjektDatenquelle();
        var kosten = ((Func<KostenStand>)Seite(quelle, BerichteKostenSeite.SEITE_KOSTEN)["Laden"])();
        // The first tile shows only the assigned 10 000 €. The 6300 € appear separately as a row
        // without assignment.
        Assert.Equal(Euro(10000), kosten.Kacheln[0].Wert);
        Assert.Equal(Euro(6300), kosten.Komponenten.Single(z => z.Art == ZeilenArt.OhneZuordnung).Summe);

        var gaben = Seite(quelle, BerichteKostenSeite.SEITE_WIRTSCHAFT);
        Assert.True(((Func<IReadOnlyList<int>, Action<Laufschritt>, Task<LaufErgebnis>>)gaben["Berechnen"])(Array.Empty<int>(), _ => { }).Result.Erfolg);
        var ansicht = ((Func<WirtschaftlichkeitStand>)gaben["Laden"])().Ansicht;
        // The economics counts -10000 € of investment, so the unassigned position does not reach
        // the calculation.
        Assert.Equal(Euro(-10000), ansicht.Bestandteile.Zeilen.Single(z => z.Schluessel == "investition").Zellen[0]);
    }

    [Fact]
    public void Nach_einer_neuen_Investition_bittet_das_Band_um_Berechnen_und_danach_stimmen_Kachel_und_Summe_mit_den_Zeilen()
    {
        using var db = new TestDatenbank();
        Projekt();
        var quelle = new ProjektDatenquelle();
        var gaben = Seite(quelle, BerichteKostenSeite.SEITE_WIRTSCHAFT);
        // A first calculation is stored before the investment changes, which is what makes the
        // stored result stale.
        Assert.True(((Func<IReadOnlyList<int>, Action<Laufschritt>, Task<LaufErgebnis>>)gaben["Berechnen"])(Array.Empty<int>(), _ => { }).Result.Erfolg);
        // Nach der Rechnung kommen 12 000 € Investition dazu: die gespeicherte Rechnung passt nicht mehr.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_ProjektWerte\" (\"ProjektID\", \"KategorieID\", \"KomponentenID\", \"EingegebenerWert\", \"Bemessung\") VALUES (5, 1, 1, 12000, 'BETRAG')");

        using var ctx = Kontext();
        var seite = ProjektDatenquelleKatalogGabenTests.Zeigen<WirtschaftlichkeitSeite>(ctx, gaben.ToDictionary(g => g.Key, g => (object?)g.Value));
        // The page shows the recalculation hint because the stored result predates the 12 000 €
        // position.
        Assert.Contains(seite.Instance.NachrechnenKostenText, seite.Markup);
        // Exactly one button carries the recalculate text; Single fails if there are none or
        // several.
        seite.FindAll("button").Single(b => b.TextContent == seite.Instance.NeuBerechnenText).Click();
        // Calculation runs asynchronously, so the test waits up to 60 s until the page is no
        // longer busy and the hint is gone.
        seite.WaitForAssertion(() => Assert.False(seite.Instance.Beschaeftigt || seite.Markup.Contains(seite.Instance.NachrechnenKostenText)), TimeSpan.FromSeconds(60));

        // 22 000 € und je Jahr 4 MWh Netzstrom zu 0,30 €/kWh und 120 € Grundpreis über 10 Jahre zu 5 %.
        string barwert = Euro(Barwert(22000, -(4000 * 0.3 + 120), 5, 10));
        // The tile is found by its resource title, so a changed resource text would change which
        // tile is read.
        Assert.Equal(barwert, seite.FindComponents<EPOS.UI.Bausteine.Kennzahlkachel>().Single(k => k.Instance.Titel == MyResource.Resource.WIRT_KACHEL_KW).Instance.Wert);
        var bestandteile = ((Func<WirtschaftlichkeitStand>)gaben["Laden"])().Ansicht.Bestandteile.Zeilen;
        // After recalculation the investment row and the sum row must agree with the tile, not
        // only the tile alone.
        Assert.Equal((Euro(-22000), barwert), (bestandteile.Single(z => z.Schluessel == "investition").Zellen[0], bestandteile.Single(z => z.IstSumme).Zellen[0]));
    }

    [Fact]
    public void Mit_spaeterem_Preisstand_zeigen_Strom_Grund_und_Leistungspreis_je_ihren_eigenen_Barwert()
    {
        using var db = new TestDatenbank();
        Projekt();
        // Without PV results, all 6 MWh of heat pump and rod are bought from the grid.
        DataRepository.ExecuteNonQuery("DELETE FROM \"Tab_ErgebnisPhotovoltaik\"");
        // Ab dem Jahr 3 kostet der Strom 0,50 statt 0,30 €/kWh und die Leistung 150 statt 100 €/(kW·a); der Grundpreis bleibt 120 €/a.
        DataRepository.ExecuteNonQuery("UPDATE \"energy_carrier\" SET \"price_power\" = 100 WHERE \"id\" = 2");
        // The project price is valid from the first of January two years after the current year.
        // With year 1 as the current year, years 1 and 2 keep the old prices and years 3 to 10 use
        // the new ones.
        DataRepository.ExecuteNonQuery("INSERT INTO \"energy_price\" (\"carrier_id\", \"ID_Projekt\", \"valid_from\", \"arbeitspreis\", \"leistungspreis\") VALUES (2, 5, ?, 0.5, 150)",
            new DbParam("?", (DateTime.Today.Year + 2).ToString(CultureInfo.InvariantCulture) + "-01-01"));
        using (DbVorgang v = DataRepository.Vorgang())
        {
            // 8760 hourly values of 2.0 are written as grid draw for result 1, so the peak is 2
            // kW. The transaction must be committed before the calculation reads the series.
            SimulationControl.ReiheSchreiben(v, 1, SimulationControl.REIHE_NETZBEZUG, null!, Enumerable.Repeat(2.0, 8760).ToArray());
            v.Commit();
        }
        var gaben = Seite(new ProjektDatenquelle(), BerichteKostenSeite.SEITE_WIRTSCHAFT);
        Assert.True(((Func<IReadOnlyList<int>, Action<Laufschritt>, Task<LaufErgebnis>>)gaben["Berechnen"])(Array.Empty<int>(), _ => { }).Result.Erfolg);

        // Discount factor sum for years von to bis at 5 %. For example, Rbf(1, 2) is about 1.859
        // and Rbf(3, 10) about 5.863, which together give the 10-year factor of about 7.722.
        double Rbf(int von, int bis) => Enumerable.Range(von, bis - von + 1).Sum(t => 1 / Math.Pow(1.05, t));
        var zeilen = ((Func<WirtschaftlichkeitStand>)gaben["Laden"])().Ansicht.Bestandteile.Zeilen;
        // Die Spitze des Netzbezugs ist 2 kW.
        Assert.Equal((Euro(-(6000 * 0.3 * Rbf(1, 2) + 6000 * 0.5 * Rbf(3, 10))), Euro(-120 * Rbf(1, 10)), Euro(-(2 * 100 * Rbf(1, 2) + 2 * 150 * Rbf(3, 10)))),
            (zeilen.Single(z => z.Schluessel == "strom").Zellen[0], zeilen.Single(z => z.Schluessel == "grundpreis").Zellen[0], zeilen.Single(z => z.Schluessel == "leistungspreis").Zellen[0]));
    }

    [Fact]
    public void Kostenverwaltung_uebernimmt_den_Katalogsatz_der_PV_und_schreibt_geaenderte_und_neue_Positionen()
    {
        using var db = new TestDatenbank();
        Projekt();
        // The seed schema in Projekt creates 8 cost components. COUNT(*) returns a long, hence 8L.
        Assert.Equal(8L, DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_KostenKomponente\""));
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_PV\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Leistung\", \"Modulkosten\") VALUES (1, 5, 'Modul A', 400, 900)");
        // 25 modules of 400 W give 10 kWp, which at the module cost of 900 €/kWp is 9000 €.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"ID_PV\", \"PV_Leistung\") VALUES (3, 5, 'PV Dach', 1, 25)");
        var quelle = new ProjektDatenquelle();
        var kosten = Seite(quelle, BerichteKostenSeite.SEITE_KOSTEN);
        var laden = (Func<KostenStand>)kosten["Laden"];
        var pvZeile = laden().Komponenten.Single(z => z.Anzeige == "PV Dach");
        // The management dictionary is requested for the PV plant's cost row, so the dialog opens
        // on that plant.
        var gaben = ((Func<KostenZeile, IReadOnlyDictionary<string, object>>)kosten["VerwaltungGaben"])(pvZeile);

        // Opened on the PV plant, the dialog shows the catalogue's 900 €/kWp for its 10 kWp (25 modules of 400 W).
        using var ctx = Kontext();
        var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<KostenKomponenteDialog>(ctx, gaben.ToDictionary(e => e.Key, e => (object?)e.Value));
        Assert.Contains("PV-Module", dialog.Markup);
        var lader = (Func<KostenKomponenteKontext, KostenKomponenteStand>)gaben["Laden"];
        // Loading with plant 3 gives a single position taken over from the module catalogue:
        // PV-Module at 900 €/kWp, 9000 €.
        var zeile = lader(new KostenKomponenteKontext(3, true, null)).Zeilen.Single();
        Assert.Equal(("PV-Module", (double?)900, Euro(9000)), (zeile.Bezeichnung, zeile.Satz, zeile.BetragText));
        // The cost page already counts the 9000 € before anything is saved.
        Assert.Equal(Euro(9000), laden().Komponenten.Single(z => z.Anzeige == "PV Dach").Summe);

        // A changed rate and a new position are written; deleting takes the position away again.
        zeile.Satz = 800;
        // PositionNeu returns the new position's ID. Any positive value counts as success.
        Assert.Equal(1, ((Func<string, int>)gaben["PositionNeu"])("Montage") > 0 ? 1 : 0);
        // The stand is loaded again so that it contains the new Montage position. The rates are
        // then set on these freshly loaded rows.
        var zeilen = lader(new KostenKomponenteKontext(3, true, null)).Zeilen;
        var montage = zeilen.Single(z => z.Bezeichnung == "Montage");
        montage.Satz = 500;
        zeilen.Single(z => z.Bezeichnung == "PV-Module").Satz = 800;
        Assert.True(((Func<bool>)gaben["Speichern"])());
        // 800 €/kWp × 10 kWp plus 500 € for Montage gives 8500 €, so the Montage rate counts here
        // as a plain amount.
        Assert.Equal(Euro(8500), laden().Komponenten.Single(z => z.Anzeige == "PV Dach").Summe);
        Assert.True(((Func<KostenPositionZeile, bool>)gaben["PositionLoeschen"])(montage));
        // Deleting Montage removes its 500 €, leaving 8000 €.
        Assert.Equal(Euro(8000), laden().Komponenten.Single(z => z.Anzeige == "PV Dach").Summe);

        // The menu target edits the templates: a first position creates the component's standard
        // template, its rate is written, and the template's rate follows.
        var vorlagen = quelle.KostenverwaltungGaben()!;
        var vorlagenLader = (Func<KostenKomponenteKontext, KostenKomponenteStand>)vorlagen["Laden"]!;
        // PositionNeuMoeglich must be true before a first position can create the standard
        // template.
        Assert.True(vorlagenLader(new KostenKomponenteKontext(3, true, null)).PositionNeuMoeglich);
        Assert.True(((Func<string, int>)vorlagen["PositionNeu"]!)("PV-Module") > 0);
        var vorlagenStand = vorlagenLader(new KostenKomponenteKontext(3, true, null));
        (vorlagenStand.Zeilen.Single().BemessungId, vorlagenStand.Zeilen.Single().Satz) = (3, 950);
        Assert.True(((Func<bool>)vorlagen["Speichern"]!)());
        // SatzDerVorlage reads the template's rate through the created variant, so VarianteId must
        // be set after saving.
        Assert.Equal(950, KatalogkostensatzCtrl.SatzDerVorlage(vorlagenStand.VarianteId!.Value));
        Assert.Equal("EUR_PRO_KWP", DataRepository.ExecuteScalar("SELECT \"Bemessung\" FROM \"Tab_KostenVorlagePosition\""));
    }

    [Fact]
    public void Waermepumpenstrom_kostet_den_Preis_des_Stromtraegers_ihrer_Anlage_ohne_Preismodell()
    {
        using var db = new TestDatenbank();
        Projekt();
        // The carrier management writes no pricing model; the plant's carrier "Strom" is the project's power carrier.
        DataRepository.ExecuteNonQuery("UPDATE \"energy_carrier\" SET \"pricing_model\" = NULL");
        DataRepository.ExecuteNonQuery("DELETE FROM \"energy_project_settings\"");
        DataRepository.ExecuteNonQuery("DELETE FROM \"Tab_ErgebnisPhotovoltaik\"");
        // The heat pump plant is linked directly to carrier 2.
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Energieanlagen\" SET \"ID_Carrier\" = 2 WHERE \"ID\" = 2");

        // 6 MWh of heat pump and rod at 0.30 €/kWh and the base price of 120 €/a.
        var e = ProjektDatenquelle.Zahlungsrechnung(5, WirtschaftlichkeitSzenario.ERWARTET).Ergebnis;
        // 6000 kWh × 0.30 €/kWh + 120 €/a = 1920 €, compared to 6 decimal places.
        Assert.Equal(1920.0, e.EnergiekostenJahr!.Value, 6);
    }

    [Fact]
    public void Mit_Stromspeicher_kostet_der_Strom_der_Waermepumpe_den_Netzbezug_des_Laufs()
    {
        using var db = new TestDatenbank();
        // Nur die Wärmepumpe (ohne Heizstab, ohne weitere Verbraucher); 10 kWp um 12 Uhr laden einen Speicher 10 kWh/5 kW, Strom 0,30 €/kWh und 100 €/a.
        SimulationsjahrTests.ProjektAnlegen("Wärmepumpe", "");
        void Sql(string sql) => DataRepository.ExecuteNonQuery(sql);
        Sql("UPDATE \"Tab_WP\" SET \"Heizstab\" = 0");
        // Solar radiation is 1000 only where (ID - 1) % 24 is 12, i.e. one hour per day, and 0
        // otherwise.
        Sql("UPDATE \"Tab_Solar\" SET \"Globalstrahlung\" = CASE WHEN (\"ID\" - 1) % 24 = 12 THEN 1000 ELSE 0 END");
        Sql("INSERT INTO \"Tab_PV\" (\"ID\", \"ID_Projekt\", \"Leistung\") VALUES (6, 1, 250)");
        // 40 modules of 250 W give 10 kWp, which charges the 10 kWh / 5 kW storage at midday.
        Sql("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_PV\", \"PV_Leistung\") VALUES (12, 1, 3, 'PV', 6, 40)");
        Sql("INSERT INTO \"Tab_Stromspeicher\" (\"ID\", \"ID_Projekt\", \"Energie\", \"Leistung\") VALUES (8, 1, 10, 5)");
        Sql("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"Anzahl\", \"ID_SP\") VALUES (13, 1, 4, 'Akku', 1, 8)");
        Sql("INSERT INTO \"energy_carrier\" (\"id\", \"name\", \"einheit\", \"price_work\", \"price_base\", \"pricing_model\") VALUES (2, 'Strom', 'kWh', 0.3, 100, 'ELECTRICITY')");
        Sql("INSERT INTO \"energy_project_settings\" (\"ID_Projekt\", \"ID_Energieträger\") VALUES (1, 2)");
        // Rechnen runs the simulation and returns the new result ID, which the queries below
        // filter on.
        int id = new SimulationControl().Rechnen(1, null, CancellationToken.None);

        // Der Speicher verliert einen Teil seiner PV-Ladung; bezahlt wird, was der Lauf aus dem Netz bezieht.
        double Db(string sql) => Convert.ToDouble(DataRepository.ExecuteScalar(sql + " WHERE \"ID_Ergebnis\" = " + id), CultureInfo.InvariantCulture);
        // Storage losses above zero show that part of the PV charge never reaches the heat pump.
        Assert.True(Db("SELECT SUM(\"Verluste\") FROM \"Tab_ErgebnisStromspeicher\"") > 0);
        double netz = Db("SELECT \"Stromrestbedarf\" FROM \"Tab_ErgebnisEnergiebedarf\"");
        // Stromrestbedarf is in MWh, hence × 1000 for kWh at 0.30 €, plus the 100 € base price.
        Assert.Equal(netz * 1000 * 0.3 + 100, ProjektDatenquelle.Zahlungsrechnung(1, WirtschaftlichkeitSzenario.ERWARTET).Ergebnis.EnergiekostenJahr!.Value, 6);
    }

    [Fact]
    public void Waermepumpe_aus_dem_Assistenten_bringt_dem_Projekt_den_Stromtraeger_und_ihr_Strom_kostet_seinen_Preis()
    {
        using var db = new TestDatenbank();
        // Only the base schema is created here, without the economics defaults and cost seeds of
        // Projekt.
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (5, 'Schule Süd - WP')");
        // Catalogue carriers as the carrier management writes them (no pricing model); the project, a copy of a gas boiler project, has only gas.
        DataRepository.ExecuteNonQuery("INSERT INTO \"energy_carrier\" (\"id\", \"name\", \"einheit\", \"price_work\", \"price_base\") VALUES (1, 'Erdgas', 'kWh', 0.1, 180), (2, 'Strom', 'kWh', 0.3, 100)");
        // The project is linked only to gas (carrier 1), so the electricity carrier must come from
        // the heat pump the wizard adds.
        DataRepository.ExecuteNonQuery("INSERT INTO \"energy_project_settings\" (\"ID_Projekt\", \"ID_Energieträger\") VALUES (5, 1)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_WP_STAMM\" (\"ID\", \"Bezeichner\", \"Nennleistung\") VALUES (1, 'LW 28', 28)");
        var seiten = (Func<int, IReadOnlyDictionary<string, object>>)new ProjektDatenquelle().AssistentGaben(1, 5)!["SeiteGaben"]!;
        ((Action<int, bool>)seiten(0)["Geschaltet"])(7, true);
        var wp = ((Func<string, EPOS.UI.Dialoge.Waermepumpe.WaermepumpeAnlageDaten?>)seiten(7)["Anlegen"])("LW 28")!;
        ((Action<EPOS.UI.Dialoge.Waermepumpe.WaermepumpeAnlageDaten>)seiten(7)["Uebernehmen"])(wp);

        // 10 MWh of the heat pump at 0.30 €/kWh and the base price of 100 €/a.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Ergebnis\" (\"ID\", \"ID_Projekt\") VALUES (1, 5)");
        // Every plant with ID_WP > 0, i.e. the one the wizard created, gets 10 MWh of consumption
        // in result 1.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_ErgebnisWaermepumpeModul\" (\"ID_Ergebnis\", \"ID_Anlage\", \"Stromverbrauch\") SELECT 1, \"ID\", 10 FROM \"Tab_Energieanlagen\" WHERE \"ID_WP\" > 0");
        // 10000 kWh × 0.30 + 100 = 3100 €, so the electricity price applies even though the
        // project was linked only to gas.
        Assert.Equal(3100.0, ProjektDatenquelle.Zahlungsrechnung(5, WirtschaftlichkeitSzenario.ERWARTET).Ergebnis.EnergiekostenJahr!.Value, 6);
        // The cost page lists Strom among the carriers after the wizard.
        Assert.Contains(((Func<KostenStand>)Seite(new ProjektDatenquelle(), BerichteKostenSeite.SEITE_KOSTEN)["Laden"])().Traeger, t => t.Zellen[0] == "Strom");
    }

    [Fact]
    public void BHKW_Wirtschaftlichkeit_behaelt_alle_Eingaben_und_rechnet_den_KWKG_Zuschlag_bis_zum_Kontingent()
    {
        using var db = new TestDatenbank();
        Projekt();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_BHKW\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Pel\", \"Ptherm\", \"Brennstoff\") VALUES (1, 5, 'BHKW 50', 50, 100, 'Erdgas')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"ID_BHKW\") VALUES (4, 5, 'BHKW 50', 1)");
        var quelle = new ProjektDatenquelle();
        var daten = quelle.BhkwDaten(5)!;
        var anlage = daten.Anlagen.Single();
        (anlage.Anlagenart, anlage.SatzEinspCt, anlage.VbhKontingent, anlage.Stichtag) = ("NEU", 8.5, 30000, new DateTime(2026, 1, 1));
        Assert.True(daten.SpeichereAnlage(anlage));
        daten.Parameter.KwkgInbetriebnahme = new DateTime(2026, 6, 1);
        daten.Parameter.EinspeiseverguetungKWK = 0.07;
        Assert.True(daten.SpeichereVorgaben(daten.Parameter));

        // Reloading proves both saves persisted. Betrachtungszeitraum 10 comes from the project's
        // economics row.
        daten = quelle.BhkwDaten(5)!;
        anlage = daten.Anlagen.Single();
        Assert.Equal(("NEU", (double?)8.5, (double?)30000, (DateTime?)new DateTime(2026, 1, 1)), (anlage.Anlagenart, anlage.SatzEinspCt, anlage.VbhKontingent, anlage.Stichtag));
        Assert.Equal(((DateTime?)new DateTime(2026, 6, 1), (double?)0.07, 10), (daten.Parameter.KwkgInbetriebnahme, daten.Parameter.EinspeiseverguetungKWK, daten.Parameter.Betrachtungszeitraum));

        // 200 MWh at 50 kW are 4 000 h; 150 MWh fed in earn 8.5 ct/kWh KWKG and 0.07 €/kWh; the
        // 30 000 h last seven years and half of the eighth.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_ErgebnisBHKW\" (\"ID_Ergebnis\", \"Stromproduktion\", \"Stromeinspeisung\") VALUES (1, 200, 150)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_ErgebnisBHKWModul\" (\"ID_Ergebnis\", \"ID_Anlage\", \"Stromproduktion\") VALUES (1, 4, 200)");
        var e = daten.ErgebnisseLaden(new[] { 5 }).Single();
        var modul = e.KwkgModule.Single();
        Assert.Equal(("BHKW 50", 4000.0, 150.0, 50.0), (modul.Bezeichner, modul.VbhElektrisch, modul.EinspeisungMWh, modul.EigenMWh));
        // 150000 kWh × 8.5 ct = 12750 € KWKG surcharge in the first year.
        Assert.Equal(12750.0, e.KwkgErloesJahr1, 6);
        // 150000 kWh × 0.07 € = 10500 € feed-in revenue per year.
        Assert.Equal(10500.0, e.EinspeiseerloesKwkJahr, 6);
        // 30000 h / 4000 h per year = 7.5 years. Years 1 to 7 get the full surcharge, year 8 half
        // (6375 €), and later years nothing.
        double kwkg = Enumerable.Range(1, 10).Sum(t => (t <= 7 ? 12750 : t == 8 ? 6375 : 0) / Math.Pow(1.05, t));
        double einsp = Enumerable.Range(1, 10).Sum(t => 10500 / Math.Pow(1.05, t));
        // The 50 MWh used on site cover, in the heat pump's share, the 4 MWh the PV leaves, so
        // only the base price remains.
        Assert.Equal(120.0, e.EnergiekostenJahr!.Value, 6);
        // Net present value = -10000 - 120 × Rbf + the discounted KWKG and feed-in streams.
        Assert.Equal(Barwert(10000, -120, 5, 10) + kwkg + einsp, e.Kapitalwert!.Value, 6);

        // The economics page, calculated through its button, holds the same Kapitalwert, shows the
        // feed-in and the KWKG surcharge as its parts and the feed-in of the first year as tile.
        var seite = Seite(quelle, BerichteKostenSeite.SEITE_WIRTSCHAFT);
        // The page's own Berechnen must reproduce the Kapitalwert computed through BhkwDaten.
        Assert.True(((Func<IReadOnlyList<int>, Action<Laufschritt>, Task<LaufErgebnis>>)seite["Berechnen"])(Array.Empty<int>(), _ => { }).Result.Erfolg);
        var ansicht = ((Func<WirtschaftlichkeitStand>)seite["Laden"])().Ansicht;
        Assert.Equal(Euro(e.Kapitalwert!.Value), ansicht.Kennzahltafel.Zeilen[0].Zellen[0]);
        Assert.Equal((Euro(einsp), Euro(kwkg)), (ansicht.Bestandteile.Zeilen.Single(z => z.Schluessel == "einspeisung").Zellen[0],
            ansicht.Bestandteile.Zeilen.Single(z => z.Schluessel == "kwkg").Zellen[0]));
        // The first-year feed-in of 10500 € appears as a tile.
        Assert.Contains(ansicht.Kacheln, k => k.Wert == Euro(10500));

        // The dialog, built like the root builds it, shows the chain of the calculated module.
        using var ctx = Kontext();
        // The dialog is rendered with each delegate and value taken straight from the BhkwDaten
        // result.
        var dialog = ctx.Render<EPOS.UI.Dialoge.Wirtschaftlichkeit.BhkwWirtschaftlichkeitDialog>(p => p
            .Add(x => x.IdStamm, daten.IdStamm).Add(x => x.StammName, daten.StammName).Add(x => x.Anlagen, daten.Anlagen)
            .Add(x => x.Parameter, daten.Parameter).Add(x => x.Katalog, daten.Katalog).Add(x => x.ErgebnisseLaden, daten.ErgebnisseLaden)
            .Add(x => x.SpeichereAnlage, daten.SpeichereAnlage).Add(x => x.SpeichereVorgaben, daten.SpeichereVorgaben));
        // The chain text appears, and the "no run" text does not, because a calculated module
        // exists in result 1.
        Assert.Contains(MyResource.Resource.BHW_H_KETTE1, dialog.Markup);
        Assert.DoesNotContain(MyResource.Resource.BHW_H_OHNE_LAUF, dialog.Markup);
    }

    [Fact]
    public void Bericht_schreibt_Word_und_Excel_mit_den_gewaehlten_Bausteinen_und_ihren_Zahlen()
    {
        using var db = new TestDatenbank();
        Projekt();
        var quelle = new ProjektDatenquelle();
        var gaben = Seite(quelle, BerichteKostenSeite.SEITE_BERICHT);
        using var ctx = Kontext();
        // The whole tab page is rendered with the full dictionary for project 5, then switched to
        // the report page.
        var reiter = ProjektDatenquelleKatalogGabenTests.Zeigen<BerichteKostenSeite>(ctx, quelle.BerichteKostenGaben(5));
        reiter.InvokeAsync(() => reiter.Instance.Zeige(BerichteKostenSeite.SEITE_BERICHT));
        // The report page must receive the Erstellen delegate through the tab page.
        Assert.NotNull(reiter.FindComponent<BerichtSeite>().Instance.Erstellen);
        var erstellen = (Func<BerichtAuftrag, Action<Laufschritt>, Task<LaufErgebnis>>)gaben["Erstellen"];
        // The target lies in the test database's folder, so it is removed with the database.
        string ziel = Path.Combine(db.Ordner, "Berichte");

        // Without a target folder nothing is written.
        var ohne = erstellen(new BerichtAuftrag { AusgabeId = 2, Bausteine = new[] { "DECKBLATT" } }, _ => { }).Result;
        Assert.False(ohne.Erfolg);
        Assert.False(Directory.Exists(ziel));

        var schritte = new List<Laufschritt>();
        // Every progress step is collected to count the run's steps.
        var lauf = erstellen(new BerichtAuftrag { AusgabeId = 2, Zielordner = ziel, Bausteine = new[] { "DECKBLATT", "ERGEBNISSE", "WIRTSCHAFTLICHKEIT" } }, schritte.Add).Result;
        Assert.True(lauf.Erfolg, lauf.Fehler);
        // One step for the version (without a climate region it keeps its result), three chapters, the files.
        Assert.Equal(5, schritte.Count);
        // The feed-in tariff keeps its default here, so the on-site PV share and feed-in add
        // nothing: -1320 €/a.
        double jahr = -(4000 * 0.3 + 2000 * 0.0 + 120);
        // Rounded to 2 decimals because the Word text is compared in N2 format.
        double barwert = Math.Round(Barwert(10000, jahr, 5, 10), 2);

        string word = lauf.Dateien.Single(d => d.EndsWith(".docx"));
        using (var dok = WordprocessingDocument.Open(word, false))
        {
            string text = dok.MainDocumentPart!.Document.Body!.InnerText;
            Assert.Contains("Schule Süd", text);
            Assert.Contains(MyResource.Resource.BK_BER_BAUSTEIN_WIRTSCHAFTLICHKEIT, text);
            Assert.Contains(barwert.ToString("N2", CultureInfo.CurrentCulture), text);
            // The appendix module was not chosen, so its title must not appear.
            Assert.DoesNotContain(MyResource.Resource.BK_BER_BAUSTEIN_ANHANG, text);
        }
        string excel = lauf.Dateien.Single(d => d.EndsWith(".xlsx"));
        using (var mappe = new XLWorkbook(excel))
        {
            // Deckblatt is Word only; results and economics each have a sheet.
            Assert.Equal(2, mappe.Worksheets.Count);
            var zellen = mappe.Worksheets.SelectMany(b => b.CellsUsed()).ToList();
            // A numeric cell within half a cent of the rounded present value must exist on some
            // sheet.
            Assert.Contains(zellen, c => c.DataType == XLDataType.Number && Math.Abs(c.GetDouble() - barwert) < 0.005);
            // The heat demand of 40 from the seeded result must appear as a number.
            Assert.Contains(zellen, c => c.DataType == XLDataType.Number && Math.Abs(c.GetDouble() - 40) < 1e-9);
        }
    }
}
