/*
 * Integration tests against the test database. A helper seeds one project with a 20-year horizon
 * at 3 % interest, one boiler investment and its gas consumption. Each test takes the economics
 * page's delegates from ProjektDatenquelle, runs "Berechnen" to completion, then reads the state
 * through "Laden". The first test rebuilds the expected scenario's yearly cash flows by hand,
 * covering replacement, energy, discounted and cumulated values and the net present value with the
 * residual value. The second test checks that the scenario-coverage line names the project's
 * carriers, a carrier used only by a plant, and the PV remuneration.
 */
using System.Globalization;
using EPOS.UI.Seiten.Berichte;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Block 2 „Zahlungsreihen“ und die Zeile „Szenarioabdeckung“ der Wirtschaftlichkeitsseite aus den
/// Gaben der Projektquelle.
/// </summary>
[Collection("Datenbank")]
public class ZahlungsreihenGabenTests
{
    /// <summary>
    /// Ein Projekt über 20 Jahre zu 3 %: ein Kessel zu 8 000 € mit 15 Jahren Nutzungsdauer, der
    /// 900 MWh Gas zu 0,10 €/kWh verbraucht (ein Träger des Projekts mit Preis).
    /// </summary>
    private static void Projekt()
    {
        // The schema must exist before the inserts; every seeded row hangs on project ID 5, which
        // Seite later reads.
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (5, 'Schule Süd')");
        // All price escalations are 0, so yearly costs stay constant and only discounting at 3 %
        // changes them.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_ProjektWirtschaftlichkeit\" (\"ID_Projekt\", \"Betrachtungszeitraum\", \"Zinssatz\", \"Preissteigerung_Energie\", "
            + "\"Preissteigerung_Betrieb\", \"Preissteigerung_Investition\") VALUES (5, 20, 3, 0, 0, 0)");
        // A work price of 0.10 per kWh on 900 MWh (900 000 kWh) gives the 90 000 € of gas per year
        // asserted later.
        DataRepository.ExecuteNonQuery("INSERT INTO \"energy_carrier\" (\"id\", \"name\", \"price_work\", \"price_base\") VALUES (40, 'Erdgas Süd', 0.10, 0)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"energy_project_settings\" (\"ID_Projekt\", \"ID_Energieträger\") VALUES (5, 40)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"ID_Carrier\") VALUES (2, 5, 'Kessel', 40)");
        // The 15-year service life makes the 8 000 € recur in year 15, and in year 20 five of the
        // second boiler's years are used up.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Nutzungsdauer\" (\"ID\", \"Bezeichnung\", \"Jahre\") VALUES (101, 'Heizkessel', 15)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Kostenfaktor\" (\"StammID\", \"Bezeichnung\") VALUES (911, 'Wärmeerzeuger (Kessel)')");
        // The amount 8 000 with Bemessung BETRAG is tied to plant 2 and to service-life row 101.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_ProjektWerte\" (\"ID\", \"ProjektID\", \"KategorieID\", \"KomponentenID\", \"ID_Anlage\", \"StammID\", \"EingegebenerWert\", "
            + "\"Bemessung\", \"NutzungsdauerID\") VALUES (1, 5, 1, 2, 2, 911, 8000, 'BETRAG', 101)");
        // The stored result's boiler-module row supplies the 900 consumption for plant 2.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Ergebnis\" (\"ID\", \"ID_Projekt\", \"Zeitstempel\") VALUES (1, 5, '2026-03-01T10:00:00')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_ErgebnisHeizkesselModul\" (\"ID_Ergebnis\", \"ID_Anlage\", \"Verbrauch\") VALUES (1, 2, 900)");
    }

    /// <summary>
    /// This matches the page's formatting (current culture, no decimals), so the comparisons hold
    /// whatever the machine locale.
    /// </summary>
    private static string Euro(double wert) => wert.ToString("N0", CultureInfo.CurrentCulture) + " €";

    /// <summary>
    /// The "SeitenGaben" entry is a function from page key to that page's delegates, invoked here
    /// for the economics page.
    /// </summary>
    private static IReadOnlyDictionary<string, object> Seite() =>
        ((Func<string, IReadOnlyDictionary<string, object>>)new ProjektDatenquelle().BerichteKostenGaben(5)!["SeitenGaben"]!)(BerichteKostenSeite.SEITE_WIRTSCHAFT);

    [Fact]
    public void Die_Zahlungsreihe_zeigt_die_Jahre_nach_Kostenart_und_schliesst_mit_dem_Kapitalwert()
    {
        using var db = new TestDatenbank();
        Projekt();
        var gaben = Seite();
        // Berechnen takes an ID list (empty here) and a progress callback; .Result blocks until
        // the run ends.
        Assert.True(((Func<IReadOnlyList<int>, Action<Laufschritt>, Task<LaufErgebnis>>)gaben["Berechnen"])(Array.Empty<int>(), _ => { }).Result.Erfolg);
        ErgebnisAnsicht ansicht = ((Func<WirtschaftlichkeitStand>)gaben["Laden"])().Ansicht;

        // One table per scenario; the expected one has the years 0 … 20.
        Assert.Equal(new[] { 0, 1, 2 }, ansicht.Zahlungsreihen.Select(z => z.Szenario));
        ErgebnisMatrix tafel = ansicht.Zahlungsreihen.Single(z => z.Szenario == 0).Tafel;
        // There are 21 rows, one for each of the years 0 to 20.
        Assert.Equal(21, tafel.Zeilen.Count);
        // The first entry of Spalten has no matching cell in Zellen, so the column index is
        // shifted down by one.
        string Zelle(int jahr, string spalte) => tafel.Zeilen[jahr].Zellen[tafel.Spalten.ToList().IndexOf(spalte) - 1];

        // Hand sum: 8 000 € in year 0 and again in year 15; 90 000 € of gas each year; the second
        // boiler has 10 of its 15 years left in year 20.
        Assert.Equal(Euro(-8000), Zelle(0, "WIRT_MJ_INVEST_ERSATZ"));
        Assert.Equal(Euro(-8000), Zelle(15, "WIRT_MJ_INVEST_ERSATZ"));
        Assert.Equal(Euro(-90000), Zelle(7, "WIRT_MJ_ENERGIE"));
        // Year 15 carries the 8 000 € replacement plus 90 000 € of gas, so 98 000 € discounted by
        // 1.03^15.
        Assert.Equal(Euro(-98000 / Math.Pow(1.03, 15)), Zelle(15, "WIRT_MJ_BARWERT"));
        // The cumulated value sums the year-0 investment, the discounted replacement and twenty
        // discounted gas years.
        double kumuliert = -8000 - 8000 / Math.Pow(1.03, 15) - Enumerable.Range(1, 20).Sum(t => 90000 / Math.Pow(1.03, t));
        Assert.Equal(Euro(kumuliert), Zelle(20, "WIRT_MJ_KUMULIERT"));
        // Ten of fifteen years remain, so 8 000 × 10/15 ≈ 5 333 € is added back, discounted by
        // 1.03^20 to about 2 953 €.
        double kapitalwert = kumuliert + 8000.0 * 10 / 15 / Math.Pow(1.03, 20);
        // The net present value is both the first cell of the key-figure table and the tail of the
        // first table's subline.
        Assert.Equal(Euro(kapitalwert), ansicht.Kennzahltafel.Zeilen[0].Zellen[0]);
        Assert.EndsWith(Euro(kapitalwert), ansicht.Zahlungsreihen[0].Unterzeile);
    }

    [Fact]
    public void Die_Szenarioabdeckung_nennt_die_Traeger_des_Projekts_und_seiner_Anlagen_und_die_PV_Verguetung()
    {
        using var db = new TestDatenbank();
        Projekt();
        // An active PV model is what adds the PV entry at the end of the coverage line.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_ProjektPvVerguetung\" (\"ID_Projekt\", \"Modell\") VALUES (5, '{\"Aktiv\":true}')");
        // Die Wärmepumpe zahlt ihren eigenen Träger, der nicht unter den Trägern des Projekts steht.
        DataRepository.ExecuteNonQuery("INSERT INTO \"energy_carrier\" (\"id\", \"name\", \"price_work\") VALUES (41, 'WP-Strom', 0.22)");
        // Plant 3 uses carrier 41, which the project settings do not list, so it reaches the line
        // only through the plant.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"ID_Carrier\") VALUES (3, 5, 'WP', 41)");
        var gaben = Seite();
        Assert.True(((Func<IReadOnlyList<int>, Action<Laufschritt>, Task<LaufErgebnis>>)gaben["Berechnen"])(Array.Empty<int>(), _ => { }).Result.Erfolg);

        // The order is the project's carrier first, then the plant-only carrier, then the PV
        // entry.
        Assert.Equal("WIRT_SZ_ABDECKUNG: Erdgas Süd, WP-Strom, WIRT_REIHE_PV", ((Func<WirtschaftlichkeitStand>)gaben["Laden"])().Ansicht.Szenarioabdeckung);
    }
}
