/*
 * Drives the project data source's delegate dictionaries ("Gaben", looked up by page member names)
 * against a fresh test database. The first test points the global settings at a file in the test
 * folder, reads and toggles the overview state, starts the run through the overview's own
 * delegate, and checks the version comparison and project profile against the stored result row.
 * The two PV tests seed irradiation, a PV plant and loads by SQL, call SimulationControl.Rechnen
 * directly, and compare the summed direct-PV series with the heat pump's PV shares. The last test
 * activates a storage fleet and reads the configuration and schema. The "Datenbank" collection
 * keeps these tests from running in parallel with each other.
 */
using System.IO;
using System.Threading;
using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten.Berichte;
using EPOS.UI.Seiten.Simulation;
using WindowsFormsApplication1.MyResource;
using EPOS.UI.Seiten.Strom;
using SpeicherEngine;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Anschlüsse an das Ergebnis des Laufs über die Gaben: „Simulation starten“ der Übersicht
/// mit gemerktem Filter und Titel der Komponenten, die Endenergie je Träger im Versionsvergleich, der Zeitpunkt des letzten Laufs im Steckbrief,
/// der PV-Anteil der Wärmepumpe in Lauf und Energiekosten, Flottenstand und Netzgrenzen der aktiven
/// Projektflotte, die Gebäudezeilen der Konfiguration und die Kältebahn ihres Schemas.
/// </summary>
[Collection("Datenbank")]
public class LaufergebnisAnschluesseGabenTests
{
    /// <summary>
    /// Runs the whole chain through delegates only: overview state, filter, run, and then the
    /// energy comparison and profile, which read the stored result.
    /// </summary>
    [Fact]
    public async Task Simulation_starten_der_Uebersicht_rechnet_merkt_den_Filter_der_Vergleich_bucht_je_Traeger_und_der_Steckbrief_nennt_den_Lauf()
    {
        // Disposed at the end of the method by the using declaration; its folder also holds the
        // settings file created below.
        using var db = new TestDatenbank();
        // Dienste.Einstellungen is static and shared by every test, so the current value is kept
        // here and put back in the finally block, even when an assertion fails.
        IEinstellungen vorher = Dienste.Einstellungen;
        try
        {
            // Settings now live in a JSON file inside the test database folder, so whatever the
            // pages store there stays out of the real settings.
            Dienste.Einstellungen = new Einstellungsdatei(Path.Combine(db.Ordner, "einstellungen.json"));
            // Creates project 1 with the two named components; project 1 and equipment 11 below
            // refer to what it sets up.
            SimulationsjahrTests.ProjektAnlegen("Wärmepumpe", "Heizkessel");
            // Der Kessel brennt Erdgas, die Wärmepumpe bezieht den Netzstrom des Projekts.
            DataRepository.ExecuteNonQuery("INSERT INTO \"energy_carrier\" (\"id\", \"name\", \"pricing_model\", \"price_work\") VALUES (3, 'Netzstrom', 'ELECTRICITY', 0.3), (4, 'Erdgas', 'GAS', 0.1)");
            // Makes carrier 3 the project's carrier, while carrier 4 goes only to the boiler, so
            // the two carriers can be told apart in the comparison.
            DataRepository.ExecuteNonQuery("INSERT INTO \"energy_project_settings\" (\"ID_Projekt\", \"ID_Energieträger\") VALUES (1, 3)");
            DataRepository.ExecuteNonQuery("UPDATE \"Tab_Energieanlagen\" SET \"ID_Carrier\" = 4 WHERE \"ID\" = 11");
            // Each call builds a new ProjektDatenquelle, takes the SeitenGaben delegate of project
            // 1's reports and asks it for the page given by key, so every lookup reads current
            // state; the overview page is the default.
            IReadOnlyDictionary<string, object> Gaben(string seite = BerichteKostenSeite.SEITE_UEBERSICHT) =>
                ((Func<string, IReadOnlyDictionary<string, object>>)new ProjektDatenquelle().BerichteKostenGaben(1)![nameof(BerichteKostenSeite.SeitenGaben)]!)(seite);
            // Invokes the overview page's Laden delegate afresh, so a changed filter shows on the
            // next call.
            UebersichtStand Laden() => ((Func<UebersichtStand>)Gaben()[nameof(UebersichtSeite.Laden)])();

            UebersichtStand stand = Laden();
            // A new project starts runnable and filtered to trunk components, with the matching
            // title.
            Assert.True(stand.SimulierenMoeglich);
            Assert.True(stand.NurStaemme);
            Assert.Equal(Resource.BK_LBL_KOMPONENTEN_STAMM, stand.KomponentenTitel);
            var filter = (Action<bool>)Gaben()[nameof(UebersichtSeite.FilterGewechselt)];
            // Turning the filter off must show on the very next Laden.
            filter(false);
            Assert.False(Laden().NurStaemme);
            // Back to the default, so no other test finds the filter off.
            filter(true);

            // The run delegate takes a progress callback; the empty lambda ignores the steps, and
            // the await waits for the finished LaufErgebnis.
            LaufErgebnis lauf = await ((Func<Action<Laufschritt>, Task<LaufErgebnis>>)Gaben()[nameof(UebersichtSeite.Simulation)])(_ => { });
            Assert.True(lauf.Erfolg);
            // The newest result ID of project 1 is what the run just wrote; it keys the
            // result-table queries below.
            int id = ErgebnisCtrl.LetzteErgebnisId(1);
            Assert.True(id > 0);

            // Der Versionsvergleich bucht die Endenergie je Träger: das Erdgas mit dem Einsatz des Kessels, den Netzstrom nicht.
            var energie = Gaben(BerichteKostenSeite.SEITE_ENERGIE);
            // The energy page nests the comparison's delegates in a dictionary of its own; the
            // comparison's Laden takes the page's current UebersichtStand.
            var ergebnis = (IReadOnlyDictionary<string, object>)energie[nameof(EnergieSeite.ErgebnisGaben)];
            var vergleich = ((Func<UebersichtStand, UebersichtErgebnisStand>)ergebnis[nameof(UebersichtErgebnisse.Laden)])(((Func<UebersichtStand>)energie[nameof(EnergieSeite.Laden)])());
            // An ordinal prefix match keeps only the final-energy rows, which are keyed
            // "endenergie:" plus the carrier ID.
            var zeilen = vergleich.Gruppen.SelectMany(g => g.Zeilen).Where(z => z.Schluessel.StartsWith("endenergie:", StringComparison.Ordinal)).ToList();
            // Reference value: the boiler consumption of this run, summed straight from the result
            // table.
            double gas = Convert.ToDouble(DataRepository.ExecuteScalar("SELECT SUM(\"Verbrauch\") FROM \"Tab_ErgebnisHeizkesselModul\" WHERE \"ID_Ergebnis\" = ?", new DbParam("?", id)));
            Assert.Equal("endenergie:4", Assert.Single(zeilen).Schluessel);
            // Compared to 9 decimal places, so the row must carry the boiler total essentially
            // unchanged.
            Assert.Equal(gas, zeilen[0].Zellen[0].Wert!.Value, 9);

            // The assistant's SteckbriefLaden delegate for project 1 yields the profile it shows.
            var steckbrief = ((Func<int, ProjektSteckbrief>)new ProjektDatenquelle().AssistentGaben(1, 1)!["SteckbriefLaden"]!)(1);
            // Invariant culture keeps the parse of the stored text independent of the machine's
            // culture.
            DateTime gelaufen = DateTime.Parse(Convert.ToString(DataRepository.ExecuteScalar("SELECT \"Zeitstempel\" FROM \"Tab_Ergebnis\" WHERE \"ID\" = ?", new DbParam("?", id)))!,
                System.Globalization.CultureInfo.InvariantCulture);
            Assert.Equal(gelaufen, steckbrief.LetzteSimulation);
        }
        finally { Dienste.Einstellungen = vorher; }
    }

    /// <summary>
    /// The household draws only at night and PV feeds only at noon, so all directly used PV must
    /// land on the heat pump and its heating rod.
    /// </summary>
    [Fact]
    public void Der_Lauf_schreibt_den_PV_Anteil_der_Waermepumpe_und_die_Energiekosten_zaehlen_ihn_zum_Einspeisepreis()
    {
        using var db = new TestDatenbank();
        // Wärmepumpe mit Heizstab vor dem Gaskessel; PV 40 × 250 W nur um 12 Uhr, der Haushalt
        // (5 kWh) nur von 0 bis 5 Uhr: die direkt genutzte PV deckt allein Wärmepumpe und Heizstab.
        SimulationsjahrTests.ProjektAnlegen("Wärmepumpe", "Heizkessel");
        SchemaMigration.Ausfuehren();
        void Sql(string sql) => DataRepository.ExecuteNonQuery(sql);
        // Irradiation is 1000 on rows whose (ID − 1) mod 24 is 12 and zero elsewhere: ID 13 gets
        // 1000, ID 14 gets 0, ID 37 gets 1000 again.
        Sql("UPDATE \"Tab_Solar\" SET \"Globalstrahlung\" = CASE WHEN (\"ID\" - 1) % 24 = 12 THEN 1000 ELSE 0 END");
        Sql("INSERT INTO \"Tab_PV\" (\"ID\", \"ID_Projekt\", \"Leistung\") VALUES (6, 1, 250)");
        // Plant 12 uses module 6 forty times, giving 40 × 250 W = 10 000 W.
        Sql("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_PV\", \"PV_Leistung\") VALUES (12, 1, 3, 'PV', 6, 40)");
        Sql("INSERT INTO \"Tab_Stromganglinie\" (\"ID\", \"ID_Projekt\", \"Bezeichner\") VALUES (1, 1, 'Haushalt')");
        // The recursive CTE counts i from 0 to 8759, one row per hour; i mod 24 < 6 holds for 6
        // hours a day, so 2190 rows get 5 and the rest get 0.
        Sql("WITH RECURSIVE n(i) AS (SELECT 0 UNION ALL SELECT i + 1 FROM n WHERE i < 8759) INSERT INTO \"Tab_StromganglinieDaten\" (\"ID_Ganglinie\", \"Stunde\", \"Wert\") "
            + "SELECT 1, i, CASE WHEN i % 24 < 6 THEN 5 ELSE 0 END FROM n");
        // Carrier 3 with price_work 0.3 becomes the project's grid supply; the cost check below
        // scales it to 300.
        Sql("INSERT INTO \"energy_carrier\" (\"id\", \"name\", \"pricing_model\", \"price_work\") VALUES (3, 'Netzstrom', 'ELECTRICITY', 0.3)");
        Sql("INSERT INTO \"energy_project_settings\" (\"ID_Projekt\", \"ID_Energieträger\") VALUES (1, 3)");
        // Passes a null progress callback and no cancellation; the return value is the new result
        // ID.
        int id = new SimulationControl().Rechnen(1, null!, CancellationToken.None);

        // The direct-PV series is summed and divided by 1000 so it can be compared with the MWh
        // fields.
        double pvDirekt = SimulationControl.ReihenLesen(id).Single(r => r.Reihe == SimulationControl.REIHE_PV_DIREKT).Werte.Sum() / 1000.0;
        var wp = Assert.Single(new ErgebnisCtrl().Load(1).Waermepumpe.Module);
        Assert.True(pvDirekt > 0);
        // Heating PV plus heating-rod PV must equal the whole direct PV to six decimal places.
        Assert.Equal(pvDirekt, wp.Heizstrom_PV_MWh!.Value + wp.Heizstab_PV_MWh!.Value, 6);
        var kosten = ProjektDatenquelle.Energiekosten(1, id, new WirtschaftlichkeitParameter { Einspeiseverguetung = 0.08 });
        Assert.Equal(pvDirekt, kosten.PvEigenMWh, 6);
        // The grid share is priced at 0.3 × 1000 = 300 and the PV share at 0.08 × 1000 = 80: for
        // example, 2 MWh of heat-pump electricity with 0.5 MWh PV gives 1.5 × 300 + 0.5 × 80 =
        // 490.
        Assert.Equal((kosten.WaermestromMWh - pvDirekt) * 300 + pvDirekt * 80, kosten.StromEur, 3);
    }

    /// <summary>
    /// Die Wärmepumpe heizt und kühlt (Kühlkennlinie 4 kW, Kältebedarf 7,44 MWh im Juli, ab Juli keine Raumwärme); PV nur
    /// um 12 Uhr, ohne Haushalt: die direkt genutzte PV teilen Heizen, Heizstab und Kühlen, der Kältestrom ist PV- und Netzanteil.
    /// </summary>
    [Fact]
    public void Der_Lauf_schreibt_den_PV_Anteil_am_Kaeltestrom_der_Waermepumpe()
    {
        using var db = new TestDatenbank();
        SimulationsjahrTests.ProjektAnlegen("Wärmepumpe", "Heizkessel");
        SchemaMigration.Ausfuehren();
        void Sql(string sql) => DataRepository.ExecuteNonQuery(sql);
        Sql("UPDATE \"Tab_Solar\" SET \"Globalstrahlung\" = CASE WHEN (\"ID\" - 1) % 24 = 12 THEN 1000 ELSE 0 END");
        // Hour 4380 is half of 8760; every later hour gets no heat demand.
        Sql("UPDATE \"Tab_WaermebedarfDaten\" SET \"Wert\" = 0 WHERE \"Stunde\" > 4380");
        Sql("INSERT INTO \"Tab_PV\" (\"ID\", \"ID_Projekt\", \"Leistung\") VALUES (6, 1, 250)");
        Sql("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_PV\", \"PV_Leistung\") VALUES (12, 1, 3, 'PV', 6, 40)");
        // Enables cooling for heat-pump record 2, with an auxiliary share of 0.1.
        Sql("UPDATE \"Tab_WP\" SET \"Kuehlbetrieb\" = 1, \"Kuehl_Hilfsstromanteil\" = 0.1 WHERE \"ID\" = 2");
        // Two curve points at flow 7: −10 °C with EER 6 and 20 °C with EER 3, both with Pkaelte 4.
        Sql("INSERT INTO \"Tab_Kenndaten_Kuehlung\" (\"ID_WP\", \"Vorlauf\", \"Temperatur\", \"EER\", \"Pkaelte\") VALUES (2, 7, -10, 6, 4), (2, 7, 20, 3, 4)");
        // Flow 7 on equipment 10 matches the Vorlauf of both curve points.
        Sql("UPDATE \"Tab_Energieanlagen\" SET \"Kaelte_Rang\" = 0, \"Kuehl_Vorlauf\" = 7 WHERE \"ID\" = 10");
        Sql("INSERT INTO \"Tab_Kaeltebedarf\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Monat_7\") VALUES (40, 1, 'Kühlung', 1)");
        // The project link carries the sum of 7.44; Monat_7 = 1 on the demand row places it in
        // July.
        Sql("INSERT INTO \"Z_Projekt_Kaeltebedarf\" (\"ID_Projekt\", \"ID_Kaeltebedarf\", \"Summe\") VALUES (1, 40, 7.44)");
        int id = new SimulationControl().Rechnen(1, null!, CancellationToken.None);

        double pvDirekt = SimulationControl.ReihenLesen(id).Single(r => r.Reihe == SimulationControl.REIHE_PV_DIREKT).Werte.Sum() / 1000.0;
        var ergebnis = new ErgebnisCtrl().Load(1);
        var wp = Assert.Single(ergebnis.Waermepumpe.Module);
        // ErgebnisDatenLaden gives the cooling balance as a second view next to ErgebnisCtrl;
        // exactly one cooling operation row is expected.
        var kb = ProjektDatenquelle.ErgebnisDatenLaden(1).Kaelteanlage.Kuehlbetrieb.Single();
        Assert.True(kb.StromMwh > 0 && wp.Kaeltestrom_PV_MWh > 0);
        // Cooling electricity must agree between both result views.
        Assert.Equal(kb.StromMwh, wp.Stromverbrauch_Kuehlung!.Value, 6);
        // Cooling electricity splits into a PV share plus grid import.
        Assert.Equal(kb.StromMwh, wp.Kaeltestrom_PV_MWh!.Value + kb.NetzbezugMwh, 6);
        // With no household, direct PV splits three ways: heating, heating rod and cooling.
        Assert.Equal(pvDirekt, wp.Heizstrom_PV_MWh!.Value + wp.Heizstab_PV_MWh!.Value + wp.Kaeltestrom_PV_MWh.Value, 6);
        // Only the row of kind ART_WAERMEPUMPE_KAELTE is checked; its PV per generator must repeat
        // the heat pump's cooling PV share.
        var zeile = WaermegestehungPvStrom.JeErzeuger(ergebnis, Array.Empty<string>(), null!, 0, null!).Single(z => z.Art == ErzeugerPvStrom.ART_WAERMEPUMPE_KAELTE);
        Assert.Equal(wp.Kaeltestrom_PV_MWh.Value, zeile.PvMWh, 6);
    }

    [Fact]
    public async Task Die_Konfiguration_zeigt_Projektflotte_Gebaeudezeilen_und_die_Kaeltebahn_des_Schemas()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        void Sql(string sql) => DataRepository.ExecuteNonQuery(sql);
        // Project 5 is inserted directly; no simulation run is needed for the configuration view.
        Sql("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (5, 'Schule Süd')");
        Sql("INSERT INTO \"Tab_Stromspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Energie\", \"Leistung\") VALUES (1, 5, 'Akku', 100, 50)");
        // Equipment 10 references storage 1 through ID_SP; equipment 11, 'KM Dach', has none and
        // later names the cold chain.
        Sql("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"Anzahl\", \"ID_SP\") VALUES (10, 5, 4, 'Akku', 1, 1), (11, 5, 13, 'KM Dach', 1, NULL)");
        Sql("INSERT INTO \"Tab_Gebaeude\" (\"ID\", \"ID_Projekt\", \"Gebaeudename\", \"Nutzflaeche\", \"Uebergabe_Art\", \"Kuehlung_Aktiv\", \"Kuehluebergabe_Aktiv\", \"Kuehl_Uebergabe_Art\") "
            + "VALUES (8, 5, 'Turnhalle', 480, 'RADIATOR', 1, 1, 'KUEHLDECKE')");
        // One zone, hence "1" in the building row.
        Sql("INSERT INTO \"Tab_Zone\" (\"ID\", \"ID_Gebaeude\") VALUES (1, 8)");
        var flotte = new FlottenStudieKonfiguration();
        flotte.Einheiten.Add(new FlottenEinheit { Id = "E1", Name = "Akku", KapazitaetKWh = 100, LadeleistungKw = 50, EntladeleistungKw = 50 });
        // Only a grid-import limit is set; the feed-in limit stays unset and reads back as null.
        flotte.Optionen.NetzbezugGrenzeKw = 40;
        var auslegung = (StromspeicherAuslegungDienste)new ProjektDatenquelle().StromspeicherAuslegungGaben(5)!["Dienste"]!;
        // An empty string is the success answer of ProjektflotteAktivieren.
        Assert.Equal("", await auslegung.ProjektflotteAktivieren!(new SpeicherFlottenErgebnis { Erfolg = true, Konfiguration = flotte }));

        var gaben = new ProjektDatenquelle().SimulationGaben(5)!;
        var ansicht = (SimulationAnsichtDienste)gaben[SimulationAnsichtDienste.PARAMETER]!;
        var konfiguration = (SimulationKonfigDienste)ansicht.Konfiguration!["Dienste"];
        // Writing the preheat rule before Laden makes the building row report it as on.
        Assert.True(ansicht.Parameter!.AufheizvorgabeSchreiben!(new Aufheizvorgabe(true, Aufheizvorgabe.BEMESSUNG_ABZUG, 2, null, null, 1, null)));
        var daten = konfiguration.Laden!(5);

        Assert.True(daten.Stromspeicherstand.FlotteSteht);
        // The status line begins with the fleet label and the unit count 1.
        Assert.StartsWith(Resource.SIM_SP_STAND_FLOTTE + ": 1 · ", daten.Stromspeicherstand.Standzeile);
        Assert.Equal((40.0, (double?)null), (daten.Stromspeicherstand.NetzbezugGrenzeKw, daten.Stromspeicherstand.EinspeisegrenzeKw));
        GebaeudeKonfigZeile zeile = Assert.Single(daten.Gebaeude.Zeilen);
        // N0 uses the current culture, as the expected text does, so the check holds on any
        // machine.
        Assert.Equal(("1", 480.ToString("N0") + " m²", Resource.GEBK_UEBERGABE_RADIATOR), (zeile.Zonen, zeile.Nutzflaeche, zeile.Uebergabe));
        // Kühlung mit der Art ihrer Kälteübergabe und der Stand der Aufheizvorgabe.
        Assert.Equal((string.Format(Resource.SIMKONF_GEB_KUEHL_AN, Resource.GEBK_KUEHLUEBERGABE_KUEHLDECKE), Resource.SIMKONF_GEB_AUFH_AN),
            (zeile.Kuehlung, zeile.Stand));

        // Die Kältebahn des Schemas mit Titel, Spaltenköpfen und der Zeile ihrer Folge.
        SchemaBild schema = konfiguration.SchemaLaden!(5)!;
        Assert.True(schema.HatKaelte);
        Assert.Equal(Resource.KANAL_KUEHLUNG_ANZEIGE, schema.KaelteTitel);
        // The cold track reuses the main column headers.
        Assert.Equal(schema.Spaltenkoepfe, schema.KaelteSpaltenkoepfe);
        // The chain row lists 'KM Dach' after the chain header.
        Assert.Equal(Resource.SIM_SCHEMA_KETTE_KOPF + " KM Dach", schema.KaelteKetteText);
    }
}
