/*
 * Exercises the delegate dictionaries ("Gaben") that ProjektDatenquelle hands to the energy
 * carrier, emission catalog, cost, PV tariff, catalog duplicate and useful-life dialogs, without
 * rendering any UI. Each test builds a disposable TestDatenbank, migrates it, seeds rows with raw
 * SQL and fetches a dictionary by view name or by project. It then casts entries by the dialog
 * member name and calls them in the order the dialog would. Results are checked through
 * DataRepository queries. Two tests swap a process-wide service or setting and put the old one
 * back in a finally block. The "Datenbank" collection keeps these tests from running in parallel
 * with other tests of that collection.
 */
using System.IO;
using EPOS.UI.Dialoge.Admin;
using EPOS.UI.Dialoge.Kosten;
using EPOS.UI.Dialoge.Wirtschaftlichkeit;
using Microsoft.AspNetCore.Components;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Gaben von Energieträgerverwaltung, Emissionskatalog, Kostenvorlagen, PV-Vergütung und
/// Katalogdubletten auf neuer Datenbank, so wie Menü und Kostenverwaltung sie öffnen.
/// </summary>
[Collection("Datenbank")]
public class KostenEnergietraegerGabenTests
{
    /// <summary>
    /// File service stub that answers every asynchronous picker with the path passed to the
    /// constructor, so the import reads a prepared file without a dialog; DateiOeffnen is not
    /// served and returns null.
    /// </summary>
    private sealed class Dateiwahl(string? pfad) : IDateidienst
    {
        public string DateiOeffnen(string titel, string filter, string startordner) => null!;
        public Task<string> Oeffnen(string titel, string filter) => Task.FromResult(pfad!);
        public Task<string> Speichern(string titel, string filter, string vorschlag) => Task.FromResult(pfad!);
        public Task<string> OrdnerWaehlen(string titel) => Task.FromResult(pfad!);
    }

    /// <summary>
    /// Looks a delegate up by its dialog member name and casts it; a missing key or a wrong
    /// delegate type throws and so fails the test.
    /// </summary>
    private static T Gabe<T>(IReadOnlyDictionary<string, object?> gaben, string name) => (T)gaben[name]!;

    [Fact]
    public async Task Energietraeger_speichert_einen_Preis_in_Liter_umgerechnet_und_die_Kette_haelt_ihre_einzige_Regel()
    {
        using var db = new TestDatenbank();
        // Migration runs before any INSERT, since the seeded tables must already exist.
        TestDatenbank.Migrieren();
        // Carrier 4 has base unit l and a stored work price of 0.1; later checks show this stored
        // value is per kWh.
        DataRepository.ExecuteNonQuery("INSERT INTO \"energy_carrier\" (\"id\", \"name\", \"einheit\", \"price_work\") VALUES (4, 'Heizöl', 'l', 0.1)");
        var gaben = new ProjektDatenquelle().MenueansichtGaben("ENERGIETRAEGER_VERWALTUNG")!;
        // Stand is the editable state of the loaded carrier; RegelNeu below changes this same
        // object, which is why stand.Regeln can be read without reloading.
        EnergietraegerStand stand = Gabe<Func<int, EnergietraegerAnsicht>>(gaben, nameof(EnergietraegerDialog.TraegerLaden))(4).Stand!;

        // Without a rule the base unit l has no way to kWh.
        Assert.Contains("l", stand.VerstossText);
        await Gabe<EventCallback>(gaben, nameof(EnergietraegerDialog.RegelNeu)).InvokeAsync();
        UmrechnungsregelZeile regel = Assert.Single(stand.Regeln);
        // A factor of 10 gives the l to kWh path that was missing; Nachrechnen must run afterwards
        // so the violation text and the price bases are recomputed.
        regel.Faktor = 10;
        stand = Gabe<Func<EnergietraegerAnsicht>>(gaben, nameof(EnergietraegerDialog.Nachrechnen))().Stand!;
        Assert.Equal("", stand.VerstossText);
        // Index 1 of the price bases is €/l, the index passed to PreisbasisGewechselt below.
        Assert.Equal(new[] { "€/kWh", "€/l" }, stand.Preisbasen.Select(b => b.Name));
        // The only rule of the chain may not be switched off.
        Assert.False(Gabe<Func<UmrechnungsregelZeile, bool, bool>>(gaben, nameof(EnergietraegerDialog.RegelAbschalten))(regel, false));

        // Shown in €/l the price is ten times the €/kWh price; 0,95 €/l is stored as 0,095 €/kWh.
        await Gabe<EventCallback<int>>(gaben, nameof(EnergietraegerDialog.PreisbasisGewechselt)).InvokeAsync(1);
        // 0.1 €/kWh × 10 = 1.0 €/l, compared to nine decimals.
        Assert.Equal(1.0, stand.Arbeitspreis!.Value, 9);
        stand.Arbeitspreis = 0.95;
        // Speichern converts the shown price back to the base: 0.95 €/l ÷ 10 = 0.095 €/kWh, which
        // the next query reads.
        Assert.True(Gabe<Func<bool>>(gaben, nameof(EnergietraegerDialog.Speichern))());
        Assert.Equal(0.095, Convert.ToDouble(DataRepository.ExecuteScalar("SELECT \"price_work\" FROM \"energy_carrier\" WHERE \"id\" = 4")), 9);
        // The rule is stored against carrier 4 with its factor, so it survives the save along with
        // the price.
        Assert.Equal(10.0, Convert.ToDouble(DataRepository.ExecuteScalar("SELECT \"faktor\" FROM \"energy_umrechnung\" WHERE \"carrier_id\" = 4")));
    }

    [Fact]
    public void Emissionskatalog_schreibt_den_CO2_Faktor_des_Traegers_den_die_Rechnung_liest_und_haelt_die_Pflichtart()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        // The carrier row carries only id and name; emission values are added through the catalog
        // delegates.
        DataRepository.ExecuteNonQuery("INSERT INTO \"energy_carrier\" (\"id\", \"name\") VALUES (2, 'Erdgas')");
        var gaben = new ProjektDatenquelle().MenueansichtGaben("ENERGIETRAEGER_VERWALTUNG")!;
        Gabe<Func<int, EnergietraegerAnsicht>>(gaben, nameof(EnergietraegerDialog.TraegerLaden))(2);
        // The nested catalog dictionary is obtained for the CO2 kind from the carrier loaded just
        // before.
        var katalog = Gabe<Func<string, IReadOnlyDictionary<string, object>>>(gaben, nameof(EnergietraegerDialog.EmissionskatalogGaben))("CO2");

        // An empty returned string means the save found no error; a non-empty string is the error
        // text, as the next check uses.
        Assert.Equal("", ((Func<EmissionsartModel, string>)katalog[nameof(EmissionskatalogDialog.ArtSpeichern)])(
            new EmissionsartModel { Kuerzel = "CO2", Name = "Kohlendioxid", Einheit = "mg/kWh", Co2Aequivalent = 1 }));
        // Exactly one kind exists after the save, and it is marked mandatory.
        EmissionsartModel art = Assert.Single(((Func<IReadOnlyList<EmissionsartModel>>)katalog[nameof(EmissionskatalogDialog.Arten)])());
        Assert.True(art.IstPflicht);
        // CO2 is read by the calculation, so it keeps its code.
        Assert.NotEqual("", ((Func<EmissionsartModel, string>)katalog[nameof(EmissionskatalogDialog.ArtSpeichern)])(
            new EmissionsartModel { ID = art.ID, Kuerzel = "CO2X", Einheit = "mg/kWh" }));

        // Both saves below use the same kind for carrier 2, so the second one replaces the first
        // as the active value.
        var speichern = (Func<EmissionswertModel, bool, string>)katalog[nameof(EmissionskatalogDialog.WertSpeichern)];
        speichern(new EmissionswertModel { EmissionsartId = art.ID, Wert = 250000 }, false);
        speichern(new EmissionswertModel { EmissionsartId = art.ID, Wert = 201000 }, false);
        // A carrier keeps one active value per kind; the newer one counts, converted from mg to g.
        Assert.Equal(201.0, Emissionsquelle.Faktoren(2, 0, EmissionsAusweis.CO2, 435).Co2GKwh, 9);
        // The count proves that the older value stays stored but inactive rather than a second
        // active row.
        Assert.Equal(1L, DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"emissionswert\" WHERE \"carrier_id\" = 2 AND \"ist_aktiv\" = 1"));
    }

    [Fact]
    public void Kostenvorlage_geht_mit_ihren_Positionen_in_die_Anlage_des_Projekts_und_die_Wiederholperiode_nennt_ihre_Jahre()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        // Seed: project 3, plant 8 linked to heat pump 1, template 5 for category 2, and one
        // yearly position of 450.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (3, 'Schule')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_WP\") VALUES (8, 3, 1, 'WP Halle', 1)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_KostenVorlage\" (\"ID\", \"KomponentenID\", \"KategorieID\", \"Name\", \"IstStandard\", \"ReadOnly\") VALUES (5, 1, 2, 'Wartung WP', 1, 0)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_KostenVorlagePosition\" (\"VorlageID\", \"Bezeichnung\", \"Bemessung\", \"BetragNetto\", \"IstErloes\", \"Kostenart\") VALUES (5, 'Wartung', 'JAHRESBETRAG', 450, 0, 'BETRIEBSGEBUNDEN')");
        var gaben = ProjektDatenquelle.KostenverwaltungProjektGaben(3, 8);
        ((Func<KostenKomponenteKontext, KostenKomponenteStand>)gaben[nameof(KostenKomponenteDialog.Laden)])(new KostenKomponenteKontext(8, false, null));
        var uebernahme = ((Func<IReadOnlyDictionary<string, object?>>)gaben[nameof(KostenKomponenteDialog.UebernahmeGaben)]!)();

        // The choice names project 3 and template 5 from the seed.
        var wahl = new VorlagenUebernahmeWahl(true, 3, 5, 0, 0, false);
        Assert.True(((Func<VorlagenUebernahmeWahl, VorlagenUebernahmeVorschau>)uebernahme[nameof(VorlagenUebernahmeDialog.Vorschau)]!)(wahl).UebernahmeMoeglich);
        Assert.False(((Func<VorlagenUebernahmeWahl, VorlagenUebernahmeAntwort>)uebernahme[nameof(VorlagenUebernahmeDialog.Uebernehmen)]!)(wahl).Fehler);
        // The template position arrives as the entered value 450 of project 3, plant 8, category
        // 2.
        Assert.Equal(450.0, Convert.ToDouble(DataRepository.ExecuteScalar(
            "SELECT \"EingegebenerWert\" FROM \"Tab_ProjektWerte\" WHERE \"ProjektID\" = 3 AND \"ID_Anlage\" = 8 AND \"KategorieID\" = 2")));

        // Only one project value row exists at this point, so the unfiltered query returns its id.
        var zeile = new KostenPositionZeile { Id = Convert.ToInt32(DataRepository.ExecuteScalar("SELECT \"ID\" FROM \"Tab_ProjektWerte\"")), Bezeichnung = "Wartung" };
        var editor = ((Func<KostenPositionZeile, IReadOnlyDictionary<string, object?>>)gaben[nameof(KostenKomponenteDialog.EditorGaben)]!)(zeile);
        // 20 years, every 3rd year from the start year: years 1, 4, …, 19, seven payments.
        Assert.Contains("7-mal", ((Func<int?, string>)editor[nameof(VorlagenPositionDialog.WiederholperiodeHerleitung)]!)(3));
        ((Action<KostenPositionZeile, VorlagenPositionErgebnis>)gaben[nameof(KostenKomponenteDialog.EditorFertig)]!)(zeile,
            new VorlagenPositionErgebnis("Wartung", 3, false, null, null, null, null, null, 3));
        Assert.Equal(3L, DataRepository.ExecuteScalar("SELECT \"Wiederholperiode\" FROM \"Tab_ProjektWerte\" WHERE \"ID\" = ?", new DbParam("?", zeile.Id)));
    }

    [Fact]
    public async Task Marktwerte_werden_eingelesen_und_gelten_ab_ihrem_Jahr()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (6, 'Dach')");
        // The CSV goes into the test database folder, so it is removed together with the database.
        string datei = Path.Combine(db.Ordner, "mw.csv");
        // A header, two years with comma decimals and one malformed line; the report counts only
        // the two valid years.
        File.WriteAllLines(datei, new[] { "Jahr;Marktwert", "2023;7,20", "2025;4,51", "kaputt" });
        // Dienste.Datei is shared by the whole process, so it is saved here and restored in
        // finally even if an assertion fails.
        IDateidienst vorher = Dienste.Datei;
        try
        {
            Dienste.Datei = new Dateiwahl(datei);
            var gaben = ProjektDatenquelle.PvVerguetungGaben(6);
            MarktwertImport import = await ((Func<Task<MarktwertImport>>)gaben[nameof(PhotovoltaikVerguetungDialog.MarktwerteImportieren)])();
            Assert.True(import.Ok);
            Assert.Contains("2 Jahreswerte", import.Bericht);
            var marktwert = (Func<int, double?>)gaben[nameof(PhotovoltaikVerguetungDialog.Jahresmarktwert)];
            // A value applies from its year until the next one: 2022 precedes the first year and
            // gives null, 2024 falls back to 2023's 7.20, and 2030 takes 2025's 4.51.
            Assert.Null(marktwert(2022));
            Assert.Equal(7.2, marktwert(2024));
            Assert.Equal(4.51, marktwert(2030));
        }
        finally
        {
            Dienste.Datei = vorher;
        }
    }

    [Fact]
    public async Task Katalogdubletten_bereinigen_nur_Gleiches_Unbenutztes_und_das_Zusammenfuehren_haengt_die_Projektkopie_um()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        // Four catalog boilers: #2 differs from #1 only in case and an extra space, #3 in thermal
        // output, and #4 is an exact copy of #1.
        foreach (var (id, name, leistung) in new[] { (1, "Vitodens 200", 19.0), (2, "vitodens  200", 19.0), (3, "Vitodens 200", 26.0), (4, "Vitodens 200", 19.0) })
            DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Heizkessel_STAMM\" (\"ID\", \"Bezeichner\", \"Firma\", \"Ptherm\", \"ReadOnly\") VALUES (?, ?, 'Viessmann', ?, 0)",
                new DbParam("?", id), new DbParam("?", name), new DbParam("?", leistung));
        // A project boiler references #2, so #2 counts as used.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Heizkessel\" (\"ID_Projekt\", \"ID_Stamm\", \"Bezeichner\") VALUES (1, 2, 'Vitodens 200')");
        var gaben = new ProjektDatenquelle().MenueansichtGaben("KATALOG_DUBLETTEN")!;

        Scanergebnis scan = await Gabe<Func<string, IProgress<Scanmeldung>, Task<Scanergebnis>>>(gaben, nameof(KatalogDublettenDialog.Scannen))("Tab_Heizkessel_STAMM", null!);
        // The scan yields one root with one group holding all four rows; the normalised #2 is
        // grouped with the others.
        DublettenKnoten gruppe = Assert.Single(Assert.Single(scan.Baum).Kinder);
        Assert.Equal(4, gruppe.Kinder.Count);
        // #2 is used by a project, #3 differs in output: only #4 is removed.
        Assert.Equal(1, await Gabe<Func<string, Task<int>>>(gaben, nameof(KatalogDublettenDialog.Bereinigungsumfang))(gruppe.Schluessel));
        Assert.True((await Gabe<Func<string, Task<Aktionsergebnis>>>(gaben, nameof(KatalogDublettenDialog.Bereinigen))(gruppe.Schluessel)).Erfolgreich);
        // Row #4 is the only one the cleanup removed.
        Assert.Equal(0L, DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Heizkessel_STAMM\" WHERE \"ID\" = 4"));

        // Keeping #1, #2 and #3 go; the project copy now points to #1.
        var vorschau = await Gabe<Func<string, int?, Task<Zusammenfuehrungsvorschau>>>(gaben, nameof(KatalogDublettenDialog.ZusammenfuehrenVorschau))(gruppe.Schluessel, 1);
        // The preview keeps #1 and lists #2 and #3 for removal; one project reference has to be
        // moved.
        Assert.Equal(new[] { 2, 3 }, vorschau.ZuEntfernen);
        Assert.Equal(1, vorschau.Umhaengen);
        // The removal list is taken from the preview, so merge and preview work on the same rows.
        await Gabe<Func<string, int, IReadOnlyList<int>, Task<Aktionsergebnis>>>(gaben, nameof(KatalogDublettenDialog.Zusammenfuehren))(gruppe.Schluessel, 1, vorschau.ZuEntfernen);
        Assert.Equal(1L, DataRepository.ExecuteScalar("SELECT \"ID_Stamm\" FROM \"Tab_Heizkessel\""));
        Assert.Equal(1L, DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Heizkessel_STAMM\""));
    }

    [Fact]
    public void Nutzungsdauern_kommen_aus_dem_Paket_der_Auslieferungsvorlage_und_eigene_bleiben()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        // Local rows: Wärmepumpe with 25 years, which the package overrides, and Eigene, which the
        // package does not know.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Nutzungsdauer\" (\"Bezeichnung\", \"Jahre\") VALUES ('Wärmepumpe', 25), ('Eigene', 12)");
        string paket = Path.Combine(db.Ordner, "paket.db");
        // The package is a separate database file; Commit runs before the block disposes the
        // transaction so the rows are kept.
        using (var p = new DbVorgang(new Datenbankdatei(paket).OeffneVerbindung(false)))
        {
            p.Ausfuehren("CREATE TABLE \"Tab_Nutzungsdauer\" (\"ID\" INTEGER PRIMARY KEY AUTOINCREMENT, \"Bezeichnung\" TEXT, \"Jahre\" REAL, "
                + "\"AfaSteuerlich\" REAL, \"InstandsetzungProzent\" REAL, \"WartungProzent\" REAL)");
            // The package has Wärmepumpe with 18 years and the new Kessel.
            p.Ausfuehren("INSERT INTO \"Tab_Nutzungsdauer\" (\"Bezeichnung\", \"Jahre\", \"WartungProzent\") VALUES ('Wärmepumpe', 18, 1.5), ('Kessel', 20, 2)");
            p.Commit();
        }
        // The setting is process-wide, so its old value is kept to be restored afterwards.
        string vorher = Dienste.Einstellungen.Lies("Auslieferungsvorlage", "");
        try
        {
            Dienste.Einstellungen.Schreib("Auslieferungsvorlage", paket);
            var gaben = new ProjektDatenquelle().NutzungsdauerGaben()!;
            // The restore delegate returns 2, one for each package row applied.
            Assert.Equal(2, ((Func<int>)gaben[nameof(NutzungsdauerDialog.WiederherstellenDelegat)]!)());
        }
        finally
        {
            // An empty old value means the key was absent, so it is deleted rather than written
            // back empty.
            if (vorher.Length == 0) Dienste.Einstellungen.Loesche("Auslieferungsvorlage");
            else Dienste.Einstellungen.Schreib("Auslieferungsvorlage", vorher);
        }
        Assert.Equal(18.0, Convert.ToDouble(DataRepository.ExecuteScalar("SELECT \"Jahre\" FROM \"Tab_Nutzungsdauer\" WHERE \"Bezeichnung\" = 'Wärmepumpe'")));
        // Three rows remain: Wärmepumpe now at 18 years, Eigene unchanged, and Kessel added.
        Assert.Equal(3L, DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Nutzungsdauer\""));
    }
}
