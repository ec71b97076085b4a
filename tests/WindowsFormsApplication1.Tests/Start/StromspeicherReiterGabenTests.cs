/*
 * Checks the storage tab of the simulation result page after runs with storage plants. The first
 * test runs a storage without PV or costs and expects both amortization figures to report failure.
 * The second test sets up PV, a consumer, two storage plants (10 kWh/5 kW and 20 kWh/10 kW) and a
 * grid price, runs once, and loads the tab through Gaben. It then writes parameter fields,
 * computes and exports the plant comparison, and activates one plant. Activation must show at once
 * in the open comparison object and its CSV, and the next Rechnen must produce a single storage
 * result for that plant only. Dienste.Datei is swapped for a fixed-path stub around each export
 * and restored afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten.Simulation;
using WindowsFormsApplication1.MyResource;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Der Stromspeicher-Reiter der Ergebnisseite aus den Gaben der Projektquelle: nach einem Lauf mit
/// PV und zwei Stromspeicheranlagen trägt er Kopf, Kennwerte, Kennzahlen und Ampel, seine Felder
/// schreiben die Variante, der Vergleich rechnet beide Anlagen, schreibt seine CSV und setzt die
/// aktive, die der offene Vergleich gleich zeigt und mit der der nächste Lauf allein rechnet.
/// </summary>
[Collection("Datenbank")]
public class StromspeicherReiterGabenTests
{
    /// <summary>
    /// This stub returns the same path from every file dialog, so the CSV export writes to a known
    /// temporary file.
    /// </summary>
    private sealed class Dateiwahl(string pfad) : IDateidienst
    {
        public string DateiOeffnen(string titel, string filter, string startordner) => pfad;
        public Task<string> Oeffnen(string titel, string filter) => Task.FromResult(pfad);
        public Task<string> Speichern(string titel, string filter, string vorschlag) => Task.FromResult(pfad);
        public Task<string> OrdnerWaehlen(string titel) => Task.FromResult(pfad);
    }

    /// <summary>
    /// ProjektDatenquelle fills the services through a non-public method, so reflection is needed.
    /// The call always uses project 1 and returns the Dienste entry of the result page.
    /// </summary>
    internal static SimulationErgebnisDienste Gaben()
    {
        var dienste = new SimulationAnsichtDienste();
        typeof(ProjektDatenquelle).GetMethod("SimulationErgebnisEinsetzen", BindingFlags.Instance | BindingFlags.NonPublic)!
            .Invoke(new ProjektDatenquelle(), new object[] { 1, dienste });
        return (SimulationErgebnisDienste)dienste.Ergebnis![nameof(SimulationErgebnisSeite.Dienste)];
    }

    [Fact]
    public void Ohne_Investition_und_Ueberschuss_amortisiert_der_Speicher_auch_dynamisch_nicht()
    {
        using var db = new TestDatenbank();
        SimulationsjahrTests.ProjektAnlegen("Heizkessel", "");
        // Verbraucher 8,76 MWh und ein Speicher ohne PV und ohne Kosten: nichts zu laden, nichts investiert.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Stromverbraucher\" (\"ID\", \"ID_Projekt\", \"Monat_1\", \"Monat_2\", \"Monat_3\", \"Monat_4\", \"Monat_5\", \"Monat_6\", "
            + "\"Monat_7\", \"Monat_8\", \"Monat_9\", \"Monat_10\", \"Monat_11\", \"Monat_12\") VALUES (7, 1, 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Z_Projekt_Stromverbraucher\" (\"ID_Projekt\", \"ID_Stromverbraucher\", \"Summe\") VALUES (1, 7, 8.76)");
        // The plant row points at storage 8 through ID_SP. A storage row without such a plant row
        // would not appear in the run.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Stromspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Energie\", \"Leistung\") VALUES (8, 1, 'Klein', 10, 5)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"Anzahl\", \"ID_SP\") VALUES (13, 1, 4, 'Klein', 1, 8)");
        new SimulationControl().Rechnen(1, null, CancellationToken.None);
        var kennzahlen = Gaben().Laden(1).Speicher.Kennzahlen;
        // Without investment and without surplus to store, both amortization figures are text: the
        // static one is not amortizable, and the dynamic one lies beyond the service life.
        Assert.Equal((Resource.SP_ERG_NICHT_AMORTISIERBAR, Resource.SP_ERG_UEBER_NUTZUNGSDAUER),
            (kennzahlen.Single(z => z.Bezeichnung == Resource.SP_ERG_AMORT_STATISCH).Wert, kennzahlen.Single(z => z.Bezeichnung == Resource.SP_ERG_AMORT_DYNAMISCH).Wert));
    }

    [Fact]
    public async Task Reiter_Felder_und_Vergleich_zweier_Anlagen_aus_dem_Lauf()
    {
        using var db = new TestDatenbank();
        SimulationsjahrTests.ProjektAnlegen("Wärmepumpe", "Heizkessel");
        void Sql(string sql) => DataRepository.ExecuteNonQuery(sql);
        // 10 kWp um 12 Uhr, Verbraucher 8,76 MWh; Akku 10 kWh/5 kW und Akku 20 kWh/10 kW; Strom 0,30 €/kWh.
        Sql("UPDATE \"Tab_Solar\" SET \"Globalstrahlung\" = CASE WHEN (\"ID\" - 1) % 24 = 12 THEN 1000 ELSE 0 END");
        Sql("INSERT INTO \"Tab_PV\" (\"ID\", \"ID_Projekt\", \"Leistung\") VALUES (6, 1, 250)");
        Sql("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_PV\", \"PV_Leistung\") VALUES (12, 1, 3, 'PV', 6, 40)");
        Sql("INSERT INTO \"Tab_Stromverbraucher\" (\"ID\", \"ID_Projekt\", \"Monat_1\", \"Monat_2\", \"Monat_3\", \"Monat_4\", \"Monat_5\", \"Monat_6\", "
            + "\"Monat_7\", \"Monat_8\", \"Monat_9\", \"Monat_10\", \"Monat_11\", \"Monat_12\") VALUES (7, 1, 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31)");
        Sql("INSERT INTO \"Z_Projekt_Stromverbraucher\" (\"ID_Projekt\", \"ID_Stromverbraucher\", \"Summe\") VALUES (1, 7, 8.76)");
        // Klein (storage 8, plant 13) is 10 kWh/5 kW, and Gross (storage 9, plant 14) is 20 kWh/10
        // kW.
        Sql("INSERT INTO \"Tab_Stromspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Energie\", \"Leistung\") VALUES (8, 1, 'Klein', 10, 5), (9, 1, 'Gross', 20, 10)");
        Sql("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"Anzahl\", \"ID_SP\") VALUES (13, 1, 4, 'Klein', 1, 8), (14, 1, 4, 'Gross', 1, 9)");
        // The grid carrier supplies the work price of 0.3 and a power price of 100 that the
        // economics use.
        Sql("INSERT INTO \"energy_carrier\" (\"id\", \"name\", \"pricing_model\", \"price_work\", \"price_power\") VALUES (3, 'Netzstrom', 'ELECTRICITY', 0.3, 100)");
        Sql("INSERT INTO \"energy_project_settings\" (\"ID_Projekt\", \"ID_Energieträger\") VALUES (1, 3)");
        new SimulationControl().Rechnen(1, null, CancellationToken.None);
        var gaben = Gaben();

        var d = gaben.Laden(1);
        var s = d.Speicher;
        Assert.True(d.ReiterStromspeicher && s.MehrereVarianten && s.MitVergleich);
        // The tab shows the combined capacity of both plants, 10 + 20 = 30 kWh.
        Assert.Equal(30.0, s.KapazitaetKwh!.Value, 9);
        Assert.Equal(Resource.SP_ERG_AMPEL_OHNE_ANGABE, s.Ampel);
        // Each tile has exactly one matching field.
        Assert.Equal(s.Kacheln.Count, s.KachelFelder.Count);
        Assert.NotEmpty(s.Kopf);
        // Netzbezug mit Speicher aus dem Lauf, ohne Speicher aus der Referenz der Studie: um die Entladung höher (bis auf Rundung).
        var netz = s.Kennzahlen.Single(z => z.Bezeichnung == Resource.SP_ERG_NETZBEZUG_MIT);
        // Vergleich is the import without storage and Wert the import with it. Their difference
        // should equal the discharge within ±0.02 MWh. Both are parsed with the current culture.
        Assert.InRange(double.Parse(netz.Vergleich) - double.Parse(netz.Wert) - s.EntladungMwh, -0.02, 0.02);
        Assert.Contains(s.Kennzahlen, z => z.Gruppe == "WIRTSCHAFT" && z.Bezeichnung == Resource.SP_ERG_KAPITALWERT);
        // The coverage gap is heat demand minus total solar, clamped at zero.
        Assert.Equal(Math.Max(0, d.Autarkie.WaermebedarfKwh - d.Autarkie.SolarGesamtKwh), d.Autarkie.DeckungsLueckeKwh);

        // Der Parameterblock zeigt die erste Anlage; seine Felder schreiben ihre Variante, ein Band ohne Breite nicht.
        var p = d.Parameter.Speicher;
        Assert.True(p.VarianteVorhanden);
        // The parameter block shows the first plant, Klein, with a 10–90 % state-of-charge band.
        Assert.Equal((10.0, 10.0, 90.0), (p.KapazitaetKwh, p.SoCMinProzent, p.SoCMaxProzent));
        Assert.True(gaben.SpeicherfeldSchreiben("SOC_MIN", "20").Erfolg);
        // With the minimum already at 20, a maximum of 20 leaves a band of zero width, so it is
        // rejected with SP_PARAM_MSG_SOC_BAND and the stored value is kept. The second identical
        // call is made only to read its message.
        Assert.Equal((false, Resource.SP_PARAM_MSG_SOC_BAND), (gaben.SpeicherfeldSchreiben("SOC_MAX", "20").Erfolg, gaben.SpeicherfeldSchreiben("SOC_MAX", "20").Text));
        // The capacity field writes Energie of storage 8, while the SoC fields write the variant
        // row of plant 13, as the two queries below show.
        Assert.True(gaben.SpeicherfeldSchreiben("KAPAZITAET", "12").Erfolg);
        // A power of zero is rejected.
        Assert.False(gaben.SpeicherfeldSchreiben("LEISTUNG", "0").Erfolg);
        Assert.Equal(20.0, Convert.ToDouble(DataRepository.ExecuteScalar("SELECT \"SoC_Min_Prozent\" FROM \"Tab_StromspeicherVariante\" WHERE \"ID_Energieanlage\" = 13")));
        Assert.Equal(12.0, Convert.ToDouble(DataRepository.ExecuteScalar("SELECT \"Energie\" FROM \"Tab_Stromspeicher\" WHERE \"ID\" = 8")));
        // A fresh Laden returns the written values, so Laden reads from the database instead of
        // holding a snapshot.
        Assert.Equal((20.0, 12.0), (gaben.Laden(1).Parameter.Speicher.SoCMinProzent, gaben.Laden(1).Parameter.Speicher.KapazitaetKwh));

        // Der Vergleich rechnet beide Anlagen; keine ist aktiv, die beste hat den höchsten Kapitalwert.
        var v = await gaben.VergleichRechnen((_, _) => { });
        Assert.Equal(new[] { 13, 14 }, v.Zeilen.Select(z => z.IdEnergieanlage));
        Assert.All(v.Zeilen, z => Assert.True(z.Gerechnet));
        Assert.True(v.HinweisKeineAktive);
        // BesteZeile is the index of the highest parsed Kapitalwert. On a tie, IndexOf picks the
        // first such row.
        Assert.Equal(v.Zeilen.Select(z => double.Parse(z.Kapitalwert)).ToList().IndexOf(v.Zeilen.Max(z => double.Parse(z.Kapitalwert))), v.BesteZeile);
        // A unique temporary file is used and then deleted in the finally block, so repeated runs
        // do not collide.
        string pfad = Path.Combine(Path.GetTempPath(), "vergleich-" + Guid.NewGuid().ToString("N") + ".csv");
        var vorher = Dienste.Datei;
        try
        {
            Dienste.Datei = new Dateiwahl(pfad);
            Assert.True((await gaben.VergleichCsv()).Erfolg);
            var zeilen = File.ReadAllLines(pfad);
            // There are three lines for the two compared plants. The Gross line carries 0 in its
            // second field while no plant is active.
            Assert.Equal(3, zeilen.Length);
            Assert.StartsWith("2;0;Gross;", zeilen[2]);
        }
        finally
        {
            Dienste.Datei = vorher;
            File.Delete(pfad);
        }

        // Die aktive Anlage zeigen gleich der offene Vergleich und seine CSV; sie rechnet im nächsten Lauf allein.
        Assert.True(gaben.VarianteAktivSetzen(14).Erfolg);
        Assert.False(gaben.VarianteAktivSetzen(12).Erfolg);
        // The comparison object v, computed before activation, already reflects the active flag
        // without being recomputed.
        Assert.Equal(new[] { false, true }, v.Zeilen.Select(z => z.Aktiv));
        Assert.False(v.HinweisKeineAktive);
        try
        {
            Dienste.Datei = new Dateiwahl(pfad);
            Assert.True((await gaben.VergleichCsv()).Erfolg);
            // After activation, the second field of the Gross line is 1.
            Assert.StartsWith("2;1;Gross;", File.ReadAllLines(pfad)[2]);
        }
        finally
        {
            Dienste.Datei = vorher;
            File.Delete(pfad);
        }
        // With an active plant, the next run writes exactly one storage result, for plant 14.
        int id = new SimulationControl().Rechnen(1, null, CancellationToken.None);
        Assert.Equal(14, Convert.ToInt32(DataRepository.ExecuteScalar($"SELECT \"ID_Anlage\" FROM \"Tab_ErgebnisStromspeicher\" WHERE \"ID_Ergebnis\" = {id}")));
        Assert.Equal(1, Convert.ToInt32(DataRepository.ExecuteScalar($"SELECT COUNT(*) FROM \"Tab_ErgebnisStromspeicher\" WHERE \"ID_Ergebnis\" = {id}")));
        // The test passes null as the progress callback and expects the comparison to finish with
        // the active plant still set.
        Assert.False((await gaben.VergleichRechnen(null!)).HinweisKeineAktive);
        // The parameter block now shows the active plant Gross with 20 kWh, instead of the first
        // plant.
        Assert.Equal(20.0, gaben.Laden(1).Parameter.Speicher.KapazitaetKwh);
    }
}
