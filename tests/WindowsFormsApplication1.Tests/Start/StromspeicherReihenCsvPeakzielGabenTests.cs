/*
 * Exercises the storage design services obtained from the project source's gifts for project 5.
 * Projekt builds a minimal schema with a grid carrier and a 48-hour load curve and returns the
 * services. The first test previews the load, PV and price series, checks the reason given when no
 * PV series exists, and writes a CSV through a stubbed file dialog. The second test lets
 * PeakZielBestimmen search over repeated runs for the lowest peak target that a single-unit fleet
 * can hold, collecting its progress texts, and then checks that an empty fleet is rejected.
 */
using System.Text;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten.Strom;
using SpeicherEngine;
using WindowsFormsApplication1.MyResource;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Wege der Stromspeicherauslegung aus den Gaben der Projektquelle: die Vorschau der Last-, PV-
/// und Preisreihe, die CSV unter dem gewählten Namen und das Peakziel, das die Flotte in Läufen über
/// das erste Projektjahr gerade noch hält.
/// </summary>
[Collection("Datenbank")]
public class StromspeicherReihenCsvPeakzielGabenTests
{
    /// <summary>
    /// This file-service stub returns the fixed path from every dialog and ignores titles, filters
    /// and suggestions. It is installed in the static Dienste.Datei only for the duration of one
    /// call.
    /// </summary>
    private sealed class Dateiwahl(string pfad) : IDateidienst
    {
        public string DateiOeffnen(string titel, string filter, string startordner) => pfad;
        public Task<string> Oeffnen(string titel, string filter) => Task.FromResult(pfad);
        public Task<string> Speichern(string titel, string filter, string vorschlag) => Task.FromResult(pfad);
        public Task<string> OrdnerWaehlen(string titel) => Task.FromResult(pfad);
    }

    /// <summary>Projekt 5 mit Stromträger (0,3 €/kWh) und zwei Tagen Last: 10 kW, dann 20 kW mit 60 kW in Stunde 30.</summary>
    private static StromspeicherAuslegungDienste Projekt()
    {
        // The basis schema is created before the inserts because each test starts from a fresh
        // TestDatenbank.
        SchemaMigration.BasisschemaAnlegen();
        void Sql(string sql) => DataRepository.ExecuteNonQuery(sql);
        Sql("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (5, 'Schule Süd')");
        // The work price of 0.3 becomes the price series, and the power price is 120.
        Sql("INSERT INTO \"energy_carrier\" (\"id\", \"name\", \"pricing_model\", \"price_work\", \"price_power\") VALUES (3, 'Netzstrom', 'ELECTRICITY', 0.3, 120)");
        Sql("INSERT INTO \"energy_project_settings\" (\"ID_Projekt\", \"ID_Energieträger\") VALUES (5, 3)");
        Sql("INSERT INTO \"Tab_Stromganglinie\" (\"ID\", \"ID_Projekt\", \"Bezeichner\") VALUES (1, 5, 'Halle')");
        // The recursive CTE yields i = 0 to 47. Hours 0–23 get 10, hours 24–47 get 20, and hour 30
        // gets 60.
        Sql("WITH RECURSIVE n(i) AS (SELECT 0 UNION ALL SELECT i + 1 FROM n WHERE i < 47) INSERT INTO \"Tab_StromganglinieDaten\" (\"ID_Ganglinie\", \"Stunde\", \"Wert\") "
            + "SELECT 1, i, CASE WHEN i = 30 THEN 60 WHEN i < 24 THEN 10 ELSE 20 END FROM n");
        // The services sit under the key "Dienste" in the gifts dictionary for project 5.
        return (StromspeicherAuslegungDienste)new ProjektDatenquelle().StromspeicherAuslegungGaben(5)!["Dienste"]!;
    }

    [Fact]
    public async Task Reihen_zeigen_sich_und_die_CSV_steht_in_der_gewaehlten_Datei()
    {
        using var db = new TestDatenbank();
        var dienste = Projekt();
        // The PV file gives 5 kW in hours 10–13 of each day and 0 otherwise, over 48 values.
        var auslegung = new SpeicherAuslegungKonfiguration
        {
            PvQuelle = SpeicherAuslegungQuelle.Datei,
            PvDatei = new SpeicherZeitreihe { Rolle = SpeicherZeitreihenRolle.PvVorgeben, Werte = Enumerable.Range(0, 48).Select(h => h % 24 is >= 10 and < 14 ? 5.0 : 0).ToArray() },
        };
        var eingaben = new SpeicherOptimierungEingaben { Auslegung = auslegung };
        // The helper asserts that a model exists and uses Grund as the failure message. It then
        // expects the model to convert to exactly one CSV series.
        double[] Werte(SpeicherZeitreihenRolle rolle)
        {
            var vorschau = dienste.ZeitreiheVorschau!(eingaben, rolle);
            Assert.True(vorschau.Modell != null, vorschau.Grund);
            return ZeitreihenCsv.AusModell(vorschau.Modell!).Single().Werte;
        }
        Assert.Equal(Enumerable.Range(0, 48).Select(h => h == 30 ? 60.0 : h < 24 ? 10 : 20), Werte(SpeicherZeitreihenRolle.LastVorgeben));
        Assert.Equal(auslegung.PvDatei.Werte, Werte(SpeicherZeitreihenRolle.PvVorgeben));
        // The price series is the carrier's work price repeated for each of the 48 hours.
        Assert.Equal(Enumerable.Repeat(0.3, 48), Werte(SpeicherZeitreihenRolle.PreisVorgeben));
        // Ohne Datei nennt die Vorschau den Grund: eine PV-Reihe des Projekts führt der Kern nicht.
        auslegung.PvQuelle = SpeicherAuslegungQuelle.Epos;
        var ohne = dienste.ZeitreiheVorschau!(eingaben, SpeicherZeitreihenRolle.PvVorgeben);
        Assert.Equal((null, Resource.SPAUS_VORSCHAU_GRUND_KEINE_PV), (ohne.Modell, ohne.Grund));

        string pfad = Path.Combine(db.Ordner, "Kandidaten.csv");
        // Dienste.Datei is static and therefore shared. The finally block restores it so that
        // other tests see their own file service. The "Datenbank" collection also keeps these
        // tests from running in parallel.
        var vorher = Dienste.Datei;
        Dienste.Datei = new Dateiwahl(pfad);
        try
        {
            // The result text has to name the chosen path.
            var rueck = await dienste.Csv!("Kandidat;kWh\n1;100\n");
            Assert.True(rueck.Erfolg, rueck.Text);
            Assert.Contains(pfad, rueck.Text);
        }
        finally { Dienste.Datei = vorher; }
        // The content is read back exactly, so the "\n" line ends are written unchanged.
        Assert.Equal("Kandidat;kWh\n1;100\n", File.ReadAllText(pfad, Encoding.UTF8));
    }

    [Fact]
    public async Task Peakziel_ist_das_kleinste_Ziel_das_die_Flotte_haelt()
    {
        using var db = new TestDatenbank();
        var dienste = Projekt();
        // 10 kWh bei 50 % Ladung, nutzbar bis 10 %: 4 kWh · 0,95 = 3,8 kWh; ohne Netzladung lädt nichts nach.
        var flotte = new FlottenStudieKonfiguration();
        // The charge and discharge power of 50 kW is far above what 10 kWh can sustain, so energy
        // rather than power limits peak shaving.
        flotte.Einheiten.Add(new FlottenEinheit { Id = "E1", Name = "Akku", KapazitaetKWh = 10, LadeleistungKw = 50, EntladeleistungKw = 50 });
        flotte.Optionen.Betriebsziel = FlottenBetriebsziel.Peakshaving;
        var eingaben = new SpeicherOptimierungEingaben { Auslegung = new SpeicherAuslegungKonfiguration { Flotte = flotte } };
        var meldungen = new List<string>();

        // Only non-empty progress texts are counted, and the test expects exactly one per run.
        FlottenPeakZielErgebnis e = await dienste.PeakZielBestimmen!(eingaben, (_, text) => { if (text.Length > 0) meldungen.Add(text); });
        // Der Vorschlag (max(20 kW; 60 − 50 kW)) hält nicht; gehalten wird 60 − 3,8 = 56,2 kW (Toleranz 0,1 kW).
        Assert.True(e.Konvergiert);
        // The result may lie anywhere between 56.1 and 56.2 kW, which is the 0.1 kW search
        // tolerance.
        Assert.InRange(e.PeakZielKw, 56.1 - 1e-9, 56.2 + 1e-9);
        Assert.Equal(56.2, e.VerbleibendeSpitzeKw, 6);
        // The reference peak is the 60 kW in hour 30.
        Assert.Equal((60.0, 20.0), (e.ReferenzspitzeKw, e.GrundlastKw));
        Assert.Equal(e.Laeufe, meldungen.Count);
        // The first run tries 20 kW, the opening proposal.
        Assert.StartsWith("Lauf 1: Ziel 20 kW", meldungen[0]);
        Assert.Contains("hält die Flotte nicht", e.Herleitung);

        // Ohne Einheit gibt es nichts zu bestimmen.
        flotte.Einheiten.Clear();
        // An empty fleet fails with InvalidOperationException, so no runs are made.
        await Assert.ThrowsAsync<InvalidOperationException>(() => dienste.PeakZielBestimmen(eingaben, (_, _) => { }));
    }
}
