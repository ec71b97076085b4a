/*
 * Tests write price states through the TraegerLaden and Speichern delegates of
 * EnergietraegerGaben. Each test runs the same steps for project 7 and then for the catalogue (0).
 * Every save with a new Arbeitspreis and GueltigAb adds a history entry, and the history comes
 * back newest date first. The card's Arbeitspreis and the cost calculation use the entry valid
 * today. Deleting goes through HistorieLoeschen followed by Speichern.
 */
using EPOS.UI.Dialoge.Kosten;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Preishistorie des Energieträgerdialogs über seine Gaben: ein Preisstand gilt ab dem Datum
/// der Karte, im Projekt wie im Katalog; es gilt der Stand, der heute gilt.
/// </summary>
[Collection("Datenbank")]
public class PreishistorieGabenTests
{
    [Fact]
    public void Zwei_Preise_stehen_mit_ihrem_Datum_in_der_Historie_von_Projekt_und_Katalog()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"energy_carrier\" (\"id\", \"name\") VALUES (4, 'Erdgas')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Schule Nord')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"energy_project_settings\" (\"ID_Projekt\", \"ID_Energieträger\") VALUES (7, 4)");
        // Project 7 first, then the catalogue, with identical steps and expectations.
        foreach (int projekt in new[] { 7, 0 })
        {
            var gaben = ProjektDatenquelle.EnergietraegerGaben(projekt);
            var laden = (Func<int, EnergietraegerAnsicht>)gaben[nameof(EnergietraegerDialog.TraegerLaden)];
            var speichern = (Func<bool>)gaben[nameof(EnergietraegerDialog.Speichern)];
            foreach (var (preis, ab) in new[] { (0.15, new DateOnly(2026, 1, 1)), (0.16, new DateOnly(2026, 7, 1)) })
            {
                // Reloaded for each price so every save starts from the stored card with a fresh
                // Stand.
                EnergietraegerStand stand = laden(4).Stand!;
                (stand.Arbeitspreis, stand.GueltigAb) = (preis, ab);
                Assert.True(speichern());
            }
            IReadOnlyList<PreishistorieZeile> historie = laden(4).Stand!.Historie;
            // Newest first; GueltigAb comes back as a yyyy-MM-dd string.
            Assert.Equal(new[] { ("2026-07-01", 0.16), ("2026-01-01", 0.15) }, historie.Select(z => (z.GueltigAb, z.Arbeitspreis!.Value)));
        }
        // Der Katalog führt seine Stände ohne Projekt, seine Preise stehen zudem am Träger.
        Assert.Equal(2L, DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"energy_price\" WHERE \"ID_Projekt\" IS NULL"));
        // The carrier row holds 0.16, the price of the state with the later date.
        Assert.Equal(0.16, Convert.ToDouble(DataRepository.ExecuteScalar("SELECT \"price_work\" FROM \"energy_carrier\" WHERE \"id\" = 4")), 9);
    }

    [Fact]
    public void Speichern_ohne_neuen_Preis_laesst_die_Historie_und_es_gilt_der_Preis_von_heute()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"energy_carrier\" (\"id\", \"name\") VALUES (4, 'Prüfgas')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Schule Nord')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"energy_project_settings\" (\"ID_Projekt\", \"ID_Energieträger\") VALUES (7, 4)");
        // Dates are relative to today, so which state applies does not depend on the run date.
        DateOnly heute = DateOnly.FromDateTime(DateTime.Today);
        foreach (int projekt in new[] { 7, 0 })
        {
            var gaben = ProjektDatenquelle.EnergietraegerGaben(projekt);
            var laden = (Func<int, EnergietraegerAnsicht>)gaben[nameof(EnergietraegerDialog.TraegerLaden)];
            var speichern = (Func<bool>)gaben[nameof(EnergietraegerDialog.Speichern)];
            // Der ältere Preis wird zuletzt eingetragen, der künftige gilt erst ab seinem Datum.
            foreach (var (preis, ab) in new[] { (0.16, heute.AddMonths(-5)), (0.18, heute.AddMonths(1)), (0.15, heute.AddMonths(-11)) })
            {
                EnergietraegerStand stand = laden(4).Stand!;
                (stand.Arbeitspreis, stand.GueltigAb) = (preis, ab);
                Assert.True(speichern());
            }
            // OK auf der unveränderten Karte: kein Stand „ab heute“.
            Assert.Equal(0.16, laden(4).Stand!.Arbeitspreis);
            Assert.True(speichern());
            // Three states, newest date first: +1 month, −5 months, −11 months.
            Assert.Equal(new[] { 0.18, 0.16, 0.15 }, laden(4).Stand!.Historie.Select(z => z.Arbeitspreis!.Value));
        }
        // "Erwartet" is passed as it stands; the work price comes back in the first out parameter.
        KostenEmissionRechner.PreisSatz(7, 4, "Erwartet", out double? arbeit, out _, out _);
        Assert.Equal(0.16, arbeit);
        // After the catalogue loop the carrier row also holds the price valid today.
        Assert.Equal(0.16, Convert.ToDouble(DataRepository.ExecuteScalar("SELECT \"price_work\" FROM \"energy_carrier\" WHERE \"id\" = 4")), 9);
    }

    [Fact]
    public void Geloeschter_Stand_von_heute_kommt_mit_OK_nicht_zurueck_und_es_gilt_der_verbliebene()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"energy_carrier\" (\"id\", \"name\") VALUES (4, 'Prüfgas')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Schule Nord')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"energy_project_settings\" (\"ID_Projekt\", \"ID_Energieträger\") VALUES (7, 4)");
        DateOnly heute = DateOnly.FromDateTime(DateTime.Today);
        foreach (int projekt in new[] { 7, 0 })
        {
            var gaben = ProjektDatenquelle.EnergietraegerGaben(projekt);
            var laden = (Func<int, EnergietraegerAnsicht>)gaben[nameof(EnergietraegerDialog.TraegerLaden)];
            var speichern = (Func<bool>)gaben[nameof(EnergietraegerDialog.Speichern)];
            var loeschen = (Func<PreishistorieZeile, bool>)gaben[nameof(EnergietraegerDialog.HistorieLoeschen)];
            // −9 months (0.13), −31 days (0.155, valid today), +1 month (0.22, not yet valid).
            foreach (var (preis, ab) in new[] { (0.13, heute.AddMonths(-9)), (0.155, heute.AddDays(-31)), (0.22, heute.AddMonths(1)) })
            {
                EnergietraegerStand stand = laden(4).Stand!;
                (stand.Arbeitspreis, stand.GueltigAb) = (preis, ab);
                Assert.True(speichern());
            }
            // Erst der heute geltende Stand, dann der ältere: danach gilt der ältere, zuletzt (nur der künftige bleibt) keiner.
            foreach (var (ab, bleibt) in new[] { (heute.AddDays(-31), (double?)0.13), (heute.AddMonths(-9), null) })
            {
                // Single fails unless exactly one history entry has that date, so each state is
                // found by its formatted GueltigAb.
                Assert.True(loeschen(laden(4).Stand!.Historie.Single(z => z.GueltigAb == ab.ToString("yyyy-MM-dd"))));
                // Saving after the delete must not bring the deleted state back from the card.
                Assert.True(speichern());
                Assert.Equal(bleibt, laden(4).Stand!.Arbeitspreis);
                // Checks the cost calculation for the current loop's project, catalogue included.
                KostenEmissionRechner.PreisSatz(projekt, 4, "Erwartet", out double? arbeit, out _, out _);
                Assert.Equal(bleibt, arbeit);
            }
            // Only the future 0.22 state remains in the history.
            Assert.Equal(new[] { 0.22 }, laden(4).Stand!.Historie.Select(z => z.Arbeitspreis!.Value));
        }
    }
}
