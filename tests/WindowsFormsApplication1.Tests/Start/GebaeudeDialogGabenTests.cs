/*
 * Tests that the dictionaries returned by ProjektDatenquelle.GebaeudeSeiteGaben for project 7
 * drive the building dialogs, catalogue and project records, the demand sheet and the
 * usage-profile path, each against its own TestDatenbank. Every test builds a schema, calls
 * Seite() to insert the project, then looks entries up by the nameof key of a dialog parameter and
 * casts them to the delegate or data type it carries. Some tests call those delegates directly and
 * check the database; others render a dialog with bUnit through Kontext and
 * ProjektDatenquelleKatalogGabenTests.Zeigen, drive its components through their test anchors or
 * labels, and then read the written rows. Two tests swap static services (Dienste.Datei,
 * Navigationsziel.Aktuell) for recording fakes and restore them in finally blocks, so later tests
 * still see the previous ones.
 */
using Bunit;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dienste;
using Microsoft.Extensions.DependencyInjection;
using WindowsFormsApplication1.MyResource;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Gaben des Gebäudedialogs aus der Projektquelle: Katalog- und Projektsatz mit Schreibweg und
/// Zonen, die Stammangaben, das Bedarfsblatt und die Nutzungsprofile des Konditionierungswegs.
/// </summary>
[Collection("Datenbank")]
public class GebaeudeDialogGabenTests
{
    /// <summary>
    /// Builds the bUnit context that every rendering test in this class uses; callers dispose it
    /// through using.
    /// </summary>
    private static BunitContext Kontext()
    {
        var ctx = new BunitContext();
        // Loose mode answers JavaScript calls nobody has set up with default results instead of
        // throwing, so components that call into JS can render in the test.
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        // Registers KeineHilfe for IHilfeDienst, so components that inject that service can be
        // created.
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        return ctx;
    }

    /// <summary>
    /// Returns the raw object, so callers convert it; together with RETURNING "ID" it yields the
    /// key of a freshly inserted row.
    /// </summary>
    private static object? Skalar(string sql) => DataRepository.ExecuteScalar(sql);

    /// <summary>Projekt 7 mit Klimaregion 3 und die Gaben seiner Gebäudeseite.</summary>
    private static IReadOnlyDictionary<string, object> Seite()
    {
        // Must run after the schema exists and before GebaeudeSeiteGaben, which reads project 7;
        // region 3 is inserted only by the tests that need a climate.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\", \"ID_Klimaregion\") VALUES (7, 'Schule Nord', 3)");
        // Every test looks up entries of this dictionary by nameof of a GebaeudeDialog or dialog
        // parameter and casts them to the expected delegate type.
        return new ProjektDatenquelle().GebaeudeSeiteGaben(7);
    }

    /// <summary>
    /// A new catalogue record without a floor area is refused on the first OK, which leads to the
    /// field; the second OK, with 120 m², saves it.
    /// </summary>
    [Fact]
    public void Gebaeude_in_DB_neu_ohne_Nutzflaeche_springt_beim_OK_zu_ihrem_Feld_und_speichert_mit_ihr()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        // An empty name asks KatalogGaben for the gaben of a new catalogue record.
        var gaben = ((Func<string, IReadOnlyDictionary<string, object>?>)Seite()[nameof(GebaeudeDialog.KatalogGaben)])("")!;
        using var ctx = Kontext();
        // Zeigen takes nullable values, so the dictionary is copied with each value cast to
        // object?.
        var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<GebaeudeKatalogDialog>(ctx, gaben.ToDictionary(g => g.Key, g => (object?)g.Value));
        var name = dialog.FindComponents<EPOS.UI.Standards.Textfeld>().First(t => t.Instance.Pruefanker == "geometrie.gebaeude.name");
        // Component callbacks run through InvokeAsync so that they execute on the renderer's
        // dispatcher.
        dialog.InvokeAsync(() => name.Instance.WertChanged.InvokeAsync("Lager Süd"));
        // Takes the last SpeichernLeiste found and clicks its primary button; the tests treat that
        // as the dialog's OK.
        void Ok() => dialog.FindComponents<EPOS.UI.Bausteine.SpeichernLeiste>().Last().Find("button.epos-knopf--primaer").Click();
        Ok();
        // Die Nutzfläche steht nur auf der Zonenebene der Hülle; dorthin führt der Befund.
        Assert.Equal(("huelle", "zonen"), (dialog.Instance.AktiverBereich, dialog.FindComponent<EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche.BereichHuelle>().Instance.Ebene));
        // The area field is looked up only after the failed OK, once the envelope shows its zone
        // level.
        var flaeche = dialog.FindComponents<EPOS.UI.Standards.Zahlenfeld>().Single(t => t.Instance.Pruefanker == "geometrie.kenngroessen.nutzflaeche");
        dialog.InvokeAsync(() => flaeche.Instance.WertChanged.InvokeAsync(120));
        Ok();
        // The catalogue record is found by its new name; the floor area entered in the zone level
        // lands in the STAMM column "Flaeche".
        Assert.Equal(120.0, Convert.ToDouble(Skalar("SELECT \"Flaeche\" FROM \"Tab_Gebaeude_STAMM\" WHERE \"Gebaeudename\" = 'Lager Süd'")));
    }

    [Fact]
    public void Projektsatz_traegt_Gebaeude_und_Zonen_und_schreibt_in_Projektkopie_oder_Katalog()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        var seite = Seite();
        // Heizkreis_Aktiv = 1 must come back as HeizkreisAktiv = true in the dialog data.
        int idG = Convert.ToInt32(Skalar("INSERT INTO \"Tab_Gebaeude\" (\"ID_Projekt\", \"Gebaeudename\", \"Raumsolltemperatur_Tag\", \"Heizkreis_Aktiv\") "
            + "VALUES (7, 'Turnhalle Ost', 21.5, 1) RETURNING \"ID\""));
        int idZ = Convert.ToInt32(Skalar($"INSERT INTO \"Tab_Zone\" (\"ID_Gebaeude\", \"Bezeichner\", \"Nutzflaeche\") VALUES ({idG}, 'Halle', 400) RETURNING \"ID\""));
        int idA = Convert.ToInt32(Skalar("INSERT INTO \"Tab_Bauteilaufbau\" (\"Bezeichner\", \"U_Wert\") VALUES ('Wand 36', 0.28) RETURNING \"ID\""));
        // The component refers to the construction inserted just above; the zone check below
        // expects that construction's name and its U-value of 0.28.
        DataRepository.ExecuteNonQuery($"INSERT INTO \"Tab_Bauteil\" (\"ID_Zone\", \"ID_Aufbau\", \"Bezeichner\", \"Flaeche\") VALUES ({idZ}, {idA}, 'Nordwand', 120)");

        // HatProjektkopie = true makes ProjektGaben work on the project row in Tab_Gebaeude rather
        // than on a catalogue record.
        var zeile = new GebaeudeProjektZeile { IdZ = idG, Name = "Turnhalle Ost", HatProjektkopie = true };
        var gaben = ((Func<GebaeudeProjektZeile, IReadOnlyDictionary<string, object>?>)seite[nameof(GebaeudeDialog.ProjektGaben)])(zeile)!;
        var daten = (GebaeudeKatalogDaten)gaben[nameof(GebaeudeKatalogDialog.Daten)];
        Assert.Equal((21.5, true), (daten.SollTag, daten.HeizkreisAktiv));
        // Single() also checks that exactly the one inserted zone is loaded.
        var zone = ((GebaeudeZonenweg)gaben[nameof(GebaeudeKatalogDialog.Zonen)]).Zonen.Single();
        // A component on a construction carries its name and U-value.
        Assert.Equal(("Halle", 400.0, "Wand 36", 0.28), (zone.Bezeichner, zone.Nutzflaeche!.Value, zone.Bauteile.Single().AufbauText, zone.Bauteile[0].UWirksam!.Value));
        // The dialog renders from exactly these gaben: the building in the title, its zone in the envelope,
        // and OK writes a name changed in the dialog into the project copy.
        using (var ctx = Kontext())
        {
            var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<GebaeudeKatalogDialog>(ctx, gaben.ToDictionary(g => g.Key, g => (object?)g.Value));
            // The building name must appear in the dialog's h1 title.
            Assert.Contains("Turnhalle Ost", dialog.Find("h1").TextContent);
            var name = dialog.FindComponents<EPOS.UI.Standards.Textfeld>().First(t => t.Instance.Pruefanker == "geometrie.gebaeude.name");
            dialog.InvokeAsync(() => name.Instance.WertChanged.InvokeAsync("Turnhalle West"));
            var leiste = dialog.FindComponent<EPOS.UI.Bausteine.Bereichsleiste>();
            // The envelope area has to be active before its zone list appears in
            // .epos-gebg-inhalt.
            dialog.InvokeAsync(() => leiste.Instance.AktivChanged.InvokeAsync("huelle"));
            Assert.Equal("huelle", dialog.Instance.AktiverBereich);
            Assert.Contains("Halle", dialog.Find(".epos-gebg-inhalt").TextContent);
            dialog.FindComponents<EPOS.UI.Bausteine.SpeichernLeiste>().Last().Find("button.epos-knopf--primaer").Click();
            // An empty Meldung after OK means the save reported no problem.
            Assert.Equal("", dialog.Instance.Meldung);
            Assert.Equal("Turnhalle West", Skalar($"SELECT \"Gebaeudename\" FROM \"Tab_Gebaeude\" WHERE \"ID\" = {idG}"));
        }

        // Changing writes the project copy; save-as goes into the catalogue under a free name only.
        var speichern = (Func<GebaeudeKatalogDaten, bool, string, GebaeudeKatalogErgebnis>)gaben[nameof(GebaeudeKatalogDialog.Speichern)];
        // The same data object is changed and saved again, so each call below sees the edits made
        // before it.
        daten.SollTag = 20;
        // false means a plain save into the project copy; the third argument is the name the
        // record had before.
        Assert.True(speichern(daten, false, "Turnhalle Ost").Erfolg);
        Assert.Equal(20.0, Convert.ToDouble(Skalar($"SELECT \"Raumsolltemperatur_Tag\" FROM \"Tab_Gebaeude\" WHERE \"ID\" = {idG}")));
        daten.Name = "Halle Vorlage";
        // true means save as: a new catalogue record named "Halle Vorlage" is written into
        // Tab_Gebaeude_STAMM.
        Assert.True(speichern(daten, true, "Turnhalle Ost").Erfolg);
        Assert.Equal(20.0, Convert.ToDouble(Skalar("SELECT \"Raumsolltemperatur_Tag\" FROM \"Tab_Gebaeude_STAMM\" WHERE \"Gebaeudename\" = 'Halle Vorlage'")));
        // A second save-as under the same name fails because the name is now taken.
        Assert.False(speichern(daten, true, "Turnhalle Ost").Erfolg);
        daten.Name = " ";
        // A name of only a space is refused as well.
        Assert.False(speichern(daten, true, "").Erfolg);
    }

    [Fact]
    public void Katalogsatz_liefert_Stammangaben_und_bleibt_ausgeliefert_stehen()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        var seite = Seite();
        // ReadOnly = 0 keeps this record editable, in contrast to the shipped one below.
        int id = Convert.ToInt32(Skalar("INSERT INTO \"Tab_Gebaeude_STAMM\" (\"Gebaeudename\", \"Beschreibung\", \"Gebaeudeart\", \"Flaeche\", \"Gebaeude_Modell\", \"Raumsolltemperatur_Tag\", \"ReadOnly\") "
            + "VALUES ('Schule 1970', 'Altbau', 'Schule', 2500, 'TAGESBILANZ', 20, 0) RETURNING \"ID\""));
        // Two zones give the Zonenzahl of 2 checked below.
        DataRepository.ExecuteNonQuery($"INSERT INTO \"Tab_Zone_STAMM\" (\"ID_Gebaeude\", \"Bezeichner\") VALUES ({id}, 'A'), ({id}, 'B')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Gebaeude_STAMM\" (\"Gebaeudename\", \"ReadOnly\") VALUES ('Ausgeliefert', 1)");

        var detail = (Func<string, GebaeudeStammDetail?>)seite[nameof(GebaeudeDialog.StammDetail)];
        var d = detail("Schule 1970")!;
        // The floor area comes back as formatted text, so the expected value is formatted with the
        // same "N0" pattern and the current culture; 2500 becomes, for example, "2,500" or
        // "2.500".
        Assert.Equal(("Schule", 2500.0.ToString("N0"), "TAGESBILANZ", 2), (d.Art, d.Wohnflaeche, d.Rechenweg, d.Zonenzahl));
        // An unknown name yields null instead of a detail.
        Assert.Null(detail("Unbekannt"));
        // Choosing the catalogue row in the dialog puts its master data into the summary.
        using var ctx = Kontext();
        var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<GebaeudeDialog>(ctx, seite.ToDictionary(g => g.Key, g => (object?)g.Value));
        var liste = dialog.FindComponent<EPOS.UI.Bausteine.Katalogliste>();
        // The catalogue list is chosen by the key of the filter row whose label is "Schule 1970".
        dialog.InvokeAsync(() => liste.Instance.GewaehltChanged.InvokeAsync(GebaeudeStammCtrl.Katalogfilterzeilen().First(z => z.Bezeichner == "Schule 1970").Schluessel));
        var angaben = dialog.Instance.Zusammenfassung().Select(a => a.Wert).ToList();
        Assert.Contains("TAGESBILANZ", angaben);
        Assert.Contains("2", angaben);

        // A non-empty name loads the existing catalogue record instead of a new one.
        var katalog = ((Func<string, IReadOnlyDictionary<string, object>?>)seite[nameof(GebaeudeDialog.KatalogGaben)])("Schule 1970")!;
        var satz = (GebaeudeKatalogDaten)katalog[nameof(GebaeudeKatalogDialog.Daten)];
        Assert.Equal(("Schule", 2500.0, "TAGESBILANZ"), (satz.Gebaeudeart, satz.WohnflaecheGesamt!.Value, satz.Rechenweg));
        // The building types are those the zone presets know and those of the catalogue, each once.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Gebaeude_STAMM\" (\"Gebaeudename\", \"Gebaeudeart\") VALUES ('Lager', 'Halle')");
        // The list is produced only when the delegate is called, so it already contains "Halle"
        // from the row inserted after the gaben were built.
        var arten = ((Func<IReadOnlyList<string>>)katalog[nameof(GebaeudeKatalogDialog.Gebaeudearten)])();
        // "Schule" is both a preset type and a catalogue type and still occurs only once.
        Assert.Equal((1, 1), (arten.Count(a => a == "Schule"), arten.Count(a => a == "Halle")));
        Assert.Contains("Einfamilienhaus", arten);
        var speichern = (Func<GebaeudeKatalogDaten, bool, string, GebaeudeKatalogErgebnis>)katalog[nameof(GebaeudeKatalogDialog.Speichern)];
        satz.Name = "Schule 1975";
        // A plain save under a new name renames the record in place; its ID stays the same.
        Assert.True(speichern(satz, false, "Schule 1970").Erfolg);
        Assert.Equal("Schule 1975", Skalar($"SELECT \"Gebaeudename\" FROM \"Tab_Gebaeude_STAMM\" WHERE \"ID\" = {id}"));
        // Neither a shipped record nor a taken name is overwritten.
        satz.Name = "Ausgeliefert";
        // Renaming to "Ausgeliefert" fails because a record already carries that name.
        Assert.False(speichern(satz, false, "Schule 1975").Erfolg);
        // Saving with "Ausgeliefert" as the old name targets the shipped record, whose ReadOnly =
        // 1 blocks the write.
        Assert.False(speichern(satz, false, "Ausgeliefert").Erfolg);
    }

    [Fact]
    public void Bedarfsblatt_rechnet_mit_dem_Klima_der_Region_und_fehlt_ohne()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        var seite = Seite();
        int idG = Convert.ToInt32(Skalar("INSERT INTO \"Tab_Gebaeude\" (\"ID_Projekt\", \"Gebaeudename\", \"Raumsolltemperatur_Tag\") VALUES (7, 'Haus', 20) RETURNING \"ID\""));
        int idZ = Convert.ToInt32(Skalar($"INSERT INTO \"Tab_Zone\" (\"ID_Gebaeude\", \"Bezeichner\", \"Nutzflaeche\", \"Raumhoehe\", \"IstBeheizt\") VALUES ({idG}, 'Wohnen', 100, 2.5, 1) RETURNING \"ID\""));
        // One outside wall of 120 m² with U = 0.3 gives 120 · 0.3 = 36 W/K of transmission loss
        // for the heated zone.
        DataRepository.ExecuteNonQuery($"INSERT INTO \"Tab_Bauteil\" (\"ID_Zone\", \"Bauteilart\", \"Randbedingung\", \"Flaeche\", \"U_Wert\") VALUES ({idZ}, 'AUSSENWAND', 'AUSSENLUFT', 120, 0.3)");
        var bedarf = (Func<GebaeudeProjektZeile, IReadOnlyDictionary<string, object>?>)seite[nameof(GebaeudeDialog.BedarfGaben)];
        var zeile = new GebaeudeProjektZeile { IdZ = idG, Name = "Haus", HatProjektkopie = true };
        // Without any Tab_Solar rows for region 3 the sheet cannot be computed, so the delegate
        // returns null.
        Assert.Null(bedarf(zeile));

        // Winter −5 °C in the first quarter, otherwise 15 °C.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Solar\" (\"ID_Klimaregion\", \"Temperatur\") "
            + "WITH RECURSIVE h(n) AS (SELECT 0 UNION ALL SELECT n + 1 FROM h WHERE n < 8759) SELECT 3, CASE WHEN n < 2160 THEN -5 ELSE 15 END FROM h");
        // The same delegate now finds the climate and returns gaben.
        var gaben = bedarf(zeile)!;
        var daten = (GebaeudeBedarfDaten)gaben[nameof(GebaeudeSimulationInhalt.Daten)];
        Assert.Equal(("Haus", 100.0, 12), (daten.Name, daten.NutzflaecheM2!.Value, daten.MonatswerteMwh.Count));
        Assert.True(daten.HeizwaermeMwh > 0);
        // The twelve monthly values add up to the annual heat demand, to six decimal places.
        Assert.Equal(daten.HeizwaermeMwh, daten.MonatswerteMwh.Sum(), 6);
        // January lies in the cold first quarter and July does not, so January's demand is larger.
        Assert.True(daten.MonatswerteMwh[0] > daten.MonatswerteMwh[6]);
        // The first quarter spans hours 0 to 2159 (90 · 24 = 2160), so the hour of the peak load
        // must fall within or at the end of that cold stretch.
        Assert.True(daten.MaxLastStundeH <= 2160);

        using var ctx = Kontext();
        var blatt = ProjektDatenquelleKatalogGabenTests.Zeigen<GebaeudeBedarfDialog>(ctx, gaben.ToDictionary(g => g.Key, g => (object?)g.Value));
        Assert.Contains("Haus", blatt.Markup);

        // Die Wertmenge einer Reihengruppe geht als CSV in die Datei der Dateiwahl.
        string csv = Path.Combine(db.Ordner, "reihen.csv");
        // Dienste.Datei is static and shared by all tests, so the old service is kept and put back
        // in finally.
        var vorher = Dienste.Datei;
        Dienste.Datei = new Dateiwahl(csv);
        try { blatt.Find(".epos-gebzr-csv").Click(); }
        finally { Dienste.Datei = vorher; }
        // The CSV is written asynchronously after the click, so the check waits until the file
        // exists.
        blatt.WaitForAssertion(() => Assert.True(File.Exists(csv)));
        // The values are separated by semicolons.
        Assert.Contains(";", File.ReadAllText(csv));
    }

    /// <summary>Eine Dateiwahl, die jede Frage mit demselben Pfad beantwortet.</summary>
    private sealed class Dateiwahl(string pfad) : IDateidienst
    {
        /// <summary>
        /// Each method returns the path given to the constructor and ignores titles, filters and
        /// proposals, so the export lands where the test looks.
        /// </summary>
        public string DateiOeffnen(string titel, string filter, string startordner) => pfad;
        public Task<string> Oeffnen(string titel, string filter) => Task.FromResult(pfad);
        public Task<string> Speichern(string titel, string filter, string vorschlag) => Task.FromResult(pfad);
        public Task<string> OrdnerWaehlen(string titel) => Task.FromResult(pfad);
    }

    [Fact]
    public void Nutzungsprofile_werden_gelesen_als_Konditionierung_und_neu_gespeichert()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Raumnutzungskatalog\" (\"ID\", \"Bezeichner\") VALUES (4, 'Schulen')");
        // Operation runs 7 to 18 on the days given as '1111100', heating 21 °C by day and 17 °C
        // outside operation, cooling off outside operation, outside air per m² and a personnel
        // share of 0.5.
        long id = Convert.ToInt64(Skalar("INSERT INTO \"Tab_Raumnutzungsprofil\" (\"ID_Katalog\", \"Nummer\", \"Bezeichner\", \"Betrieb_Von\", \"Betrieb_Bis\", "
            + "\"Nutzungstage_Woche\", \"Heiz_Soll\", \"Heiz_Soll_Ausserhalb\", \"Kuehl_Soll\", \"Kuehl_Aus_Ausserhalb\", \"Aussenluft\", \"Aussenluft_Einheit\", \"Personen_Anteil\") "
            + "VALUES (4, '8', 'Klassenzimmer', 7, 18, '1111100', 21, 17, 26, 1, 10, 'm3/hm2', 0.5) RETURNING \"ID\""));
        // A profile with no values and ReadOnly = 1 and no catalogue is listed first, with an
        // empty category.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Raumnutzungsprofil\" (\"Bezeichner\", \"ReadOnly\") VALUES ('Leer', 1)");
        var weg = Konditionierungdatenweg.Weg(7);

        var profile = weg.Profile!();
        Assert.Equal(new[] { ("", "Leer", true, true), ("Schulen", "Klassenzimmer", false, false) },
            profile.Select(p => (p.Kategorie, p.Name, p.OhneWerte, p.Ausgeliefert)));
        var d = weg.ProfilLesen!(id)!;
        var heizen = d.Spalte(KonditionierungGroesse.Heizen)!;
        // The night set-back runs from the end of operation (18) to its start (7) and holds the
        // outside-hours setpoint of 17 °C.
        Assert.Equal((21.0, 17.0, 18, 7), (heizen.Tag.Wert!.Value, heizen.Nacht.Wert!.Value, heizen.Nacht.Von!.Value, heizen.Nacht.Bis!.Value));
        // Kuehl_Aus_Ausserhalb = 1 turns cooling off at night; the share 0.5 reads back as 50.0.
        Assert.Equal((true, 50.0), (d.Spalte(KonditionierungGroesse.Kuehlen)!.Nacht.Aus, d.Spalte(KonditionierungGroesse.Personen)!.Tag.Wert!.Value));
        // Outside air per floor area is no air change rate and stays out.
        Assert.Null(d.Spalte(KonditionierungGroesse.Lueftung));
        // In '1111100' the characters at zero-based positions 5 and 6 are '0', so those two days
        // form the weekend.
        Assert.Equal(new[] { 5, 6 }, d.Wochenendtage!);
        // An ID with no profile reads back as null.
        Assert.Null(weg.ProfilLesen(id + 100));

        // Saving writes a new profile that reads back the same; a taken name is refused.
        var (neu, meldung) = weg.ProfilSpeichern!("Eigene Klasse", d);
        Assert.Null(meldung);
        var zurueck = weg.ProfilLesen(neu!.Value)!;
        Assert.Equal((21.0, 17.0, true), (zurueck.Spalte(KonditionierungGroesse.Heizen)!.Tag.Wert!.Value,
            zurueck.Spalte(KonditionierungGroesse.Heizen)!.Nacht.Wert!.Value, zurueck.Spalte(KonditionierungGroesse.Kuehlen)!.Nacht.Aus));
        // The weekdays are written back in the same seven-character form they were read from.
        Assert.Equal("1111100", Skalar($"SELECT \"Nutzungstage_Woche\" FROM \"Tab_Raumnutzungsprofil\" WHERE \"ID\" = {neu}"));
        // The name comparison ignores case, so "eigene klasse" clashes with "Eigene Klasse" and no
        // ID is returned.
        Assert.Null(weg.ProfilSpeichern("eigene klasse", d).Id);
    }

    /// <summary>Ein Navigationsziel, das die geöffneten Masken mitschreibt.</summary>
    private sealed class Ziel : INavigationsZiel
    {
        public List<string> Geoeffnet { get; } = new();
        /// <summary>
        /// Records the mask followed by a space and the arguments joined with ';', then reports
        /// success.
        /// </summary>
        public bool OeffneMaske(string maske, params object[] argumente) { Geoeffnet.Add(maske + " " + string.Join(";", argumente)); return true; }
        /// <summary>
        /// Refreshing is not needed by the tests, so it does nothing.
        /// </summary>
        public void Auffrischen() { }
    }

    /// <summary>Die Gaben des Projekteditors zu einem Gebäude des Projekts 7 mit einer Zone.</summary>
    private static (IReadOnlyDictionary<string, object> Gaben, int IdG) Projekteditor(IReadOnlyDictionary<string, object> seite)
    {
        // 200 m² of wall with U = 0.5, 100 m² of floor and a room height of 3 m; later tests use
        // the 100 m² and the 3 m.
        int idG = Convert.ToInt32(Skalar("INSERT INTO \"Tab_Gebaeude\" (\"ID_Projekt\", \"Gebaeudename\", \"Raumsolltemperatur_Tag\", \"Flaeche_Außenwand\", \"k_Wert_Außenwand\", "
            + "\"Nutzflaeche\", \"Raumhoehe\") VALUES (7, 'Turnhalle Ost', 20, 200, 0.5, 100, 3) RETURNING \"ID\""));
        // HatProjektkopie = true makes the gaben edit this project row.
        var zeile = new GebaeudeProjektZeile { IdZ = idG, Name = "Turnhalle Ost", HatProjektkopie = true };
        return (((Func<GebaeudeProjektZeile, IReadOnlyDictionary<string, object>?>)seite[nameof(GebaeudeDialog.ProjektGaben)])(zeile)!, idG);
    }

    [Fact]
    public void Projekteditor_liest_bestaetigte_Meldungen_und_schreibt_ihren_Widerruf()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        var (gaben, idG) = Projekteditor(Seite());
        var weg = (EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche.GebaeudeBestaetigungsweg)gaben[nameof(GebaeudeKatalogDialog.Bestaetigungen)];
        // Speichern returns null on success, so two confirmed messages are now stored for the
        // building.
        Assert.Null(weg.Speichern(idG, new Dictionary<string, string> { ["HUELLE.FENSTER"] = "0 m²", ["ZONE.1"] = "leer" }));

        using var ctx = Kontext();
        var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<GebaeudeKatalogDialog>(ctx, gaben.ToDictionary(g => g.Key, g => (object?)g.Value));
        // The dialog loads both stored confirmations when it opens.
        Assert.Equal(new[] { "HUELLE.FENSTER", "ZONE.1" }, dialog.Instance.BestaetigteMeldungen.Keys.OrderBy(k => k));
        // Only ZONE.1 is withdrawn; after OK the stored set must shrink to HUELLE.FENSTER.
        dialog.InvokeAsync(() => dialog.Instance.BestaetigungAufheben("ZONE.1"));
        dialog.FindComponents<EPOS.UI.Bausteine.SpeichernLeiste>().Last().Find("button.epos-knopf--primaer").Click();
        Assert.Equal("", dialog.Instance.Meldung);
        Assert.Equal(new[] { "HUELLE.FENSTER" }, GebaeudeMeldungBestaetigtCtrl.Lesen(idG).Keys);
    }

    [Fact]
    public void Anteile_pflegen_oeffnet_die_Sonneneintragsanteile_und_der_Katalogsatz_bietet_die_Gebaeudetypen()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        // Both types are editable records; they are inserted out of alphabetical order, while the
        // expected lists below are sorted.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Gebaeudetyp_STAMM\" (\"Bezeichner\", \"Kurven\", \"ReadOnly\") VALUES ('Verwaltung', 8, 0), ('Altenheim', 8, 0)");
        var seite = Seite();
        var (gaben, _) = Projekteditor(seite);
        // The project copy's zone path carries the callback that the envelope uses to maintain
        // sun-entry shares.
        Assert.NotNull(((GebaeudeZonenweg)gaben[nameof(GebaeudeKatalogDialog.Zonen)]).Sonneneintragsanteile);
        // Auch die Projektkopie wählt aus den Gebäudetypen; die Tagesbilanz rechnet mit ihrem Typ.
        Assert.Equal(new[] { "Altenheim", "Verwaltung" }, ((Func<IReadOnlyList<string>>)gaben[nameof(GebaeudeKatalogDialog.Gebaeudetypen)])());

        using var ctx = Kontext();
        var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<GebaeudeKatalogDialog>(ctx, gaben.ToDictionary(g => g.Key, g => (object?)g.Value));
        dialog.InvokeAsync(() => dialog.FindComponent<EPOS.UI.Bausteine.Bereichsleiste>().Instance.AktivChanged.InvokeAsync("huelle"));
        // The envelope's AnteilePflegen callback sets AnteileOffen and brings up
        // SonneneintragsanteileDialog.
        dialog.InvokeAsync(() => dialog.FindComponent<EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche.BereichHuelle>().Instance.AnteilePflegen.InvokeAsync());
        Assert.True(dialog.Instance.AnteileOffen);
        // FindComponent throws when the component is missing, so this line serves as the check.
        dialog.FindComponent<SonneneintragsanteileDialog>();

        // Ein Katalogsatz, aus dem Projekt bearbeitet, wählt aus den Gebäudetypen.
        var katalog = ((Func<string, IReadOnlyDictionary<string, object>?>)seite[nameof(GebaeudeDialog.KatalogGaben)])("")!;
        // An empty name gives a new catalogue record, which offers the same building types in
        // alphabetical order.
        Assert.Equal(new[] { "Altenheim", "Verwaltung" }, ((Func<IReadOnlyList<string>>)katalog[nameof(GebaeudeKatalogDialog.Gebaeudetypen)])());
        // Der Typ gilt der Tagesbilanz; sie steht in der Hülle.
        ((GebaeudeKatalogDaten)katalog[nameof(GebaeudeKatalogDialog.Daten)]).Rechenweg = "TAGESBILANZ";
        // The second dialog renders in the same context; the type selector appears in the envelope
        // only when the calculation method is TAGESBILANZ.
        var neu = ProjektDatenquelleKatalogGabenTests.Zeigen<GebaeudeKatalogDialog>(ctx, katalog.ToDictionary(g => g.Key, g => (object?)g.Value));
        neu.InvokeAsync(() => neu.FindComponent<EPOS.UI.Bausteine.Bereichsleiste>().Instance.AktivChanged.InvokeAsync("huelle"));
        var typ = neu.FindComponents<EPOS.UI.Standards.Auswahlfeld>().Single(f => f.Instance.Bezeichnung == neu.Instance.LabelGebaeudetyp);
        Assert.Equal(new[] { "Altenheim", "Verwaltung" }, typ.Instance.Eintraege.Select(e => e.Name));
    }

    [Fact]
    public void Herleitung_der_Waermeuebergabe_nimmt_das_Klima_des_Projekts_und_den_Leitwert_des_Gebaeudes()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Klimaregion\" (\"ID\", \"Bezeichner\") VALUES (3, 'Froststadt')");
        // Die ersten zwei Tage um −12 °C (Tag −10, Nacht −14), danach 5 °C.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Solar\" (\"ID_Klimaregion\", \"Temperatur\") "
            + "WITH RECURSIVE h(n) AS (SELECT 0 UNION ALL SELECT n + 1 FROM h WHERE n < 8759) "
            + "SELECT 3, CASE WHEN n < 48 THEN (CASE WHEN n % 24 < 12 THEN -14 ELSE -10 END) ELSE 5 END FROM h");
        // Project 7 is inserted only after the climate rows, so the page is built with region 3's
        // temperatures.
        var seite = Seite();
        var (gaben, idG) = Projekteditor(seite);
        var herleitung = (Func<GebaeudeKatalogDaten, UebergabeHerleitungDaten?>)gaben[nameof(GebaeudeKatalogDialog.UebergabeHerleitung)];
        var stand = (GebaeudeKatalogDaten)gaben[nameof(GebaeudeKatalogDialog.Daten)];

        var h = herleitung(stand)!;
        // The design temperature is −12 °C, the mean of the two cold days: each has 12 hours at
        // −14 and 12 at −10.
        Assert.Equal(-12.0, h.AuslegungAussenC!.Value, 9);
        // H_ges, wie ihn die Projektliste zeigt, mal (20 °C − (−12 °C)).
        var zeilen = (List<GebaeudeProjektZeile>)new ProjektDatenquelle().GebaeudeSeiteGaben(7)[nameof(GebaeudeDialog.Zeilen)];
        // The expected load uses the building's H_ges as the project list reports it, not a value
        // worked out here.
        double hges = zeilen.Single(z => z.IdZ == idG).HgesWK!.Value;
        // 20 − (−12) = 32 K; H_ges in W/K times 32 gives watts, /1000 gives kW; with 100 W/K that
        // would be 3.2 kW.
        Assert.Equal(hges * 32 / 1000, h.AuslegungsheizlastKw!.Value, 6);
        // Eine eigene Auslegungsaußentemperatur geht der hergeleiteten in der Heizlast vor.
        stand.AuslegungAussentemperatur = -16;
        // With its own design temperature of −16 °C the difference is 20 − (−16) = 36 K, which
        // replaces the derived −12 °C.
        Assert.Equal(hges * 36 / 1000, herleitung(stand)!.AuslegungsheizlastKw!.Value, 6);
    }

    [Fact]
    public void Uebernahme_aus_dem_Rechenkern_schlaegt_die_gerechnete_Zone_des_Gebaeudes_vor()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Klimaregion\" (\"ID\", \"Bezeichner\") VALUES (3, 'Froststadt')");
        // A whole year at a constant 0 °C is enough climate for the building run.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Solar\" (\"ID_Klimaregion\", \"Temperatur\") "
            + "WITH RECURSIVE h(n) AS (SELECT 0 UNION ALL SELECT n + 1 FROM h WHERE n < 8759) SELECT 3, 0 FROM h");
        var seite = Seite();
        var (gaben, idG) = Projekteditor(seite);
        // The heating limit is set directly in the table after the gaben were built; Uebernehmen
        // must still report 12 kW.
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Gebaeude\" SET \"Heizleistung_Max\" = 12 WHERE \"ID\" = ?", new DbParam("?", idG));
        var zonen = (GebaeudeZonenweg)gaben[nameof(GebaeudeKatalogDialog.Zonen)];

        // Uebernehmen returns a Task, and .Result waits for it here.
        var v = zonen.Uebernehmen!((GebaeudeKatalogDaten)gaben[nameof(GebaeudeKatalogDialog.Daten)]).Result;
        // On failure the proposal's message is shown as the reason.
        Assert.True(v.Ok, v.Meldung);
        // Die Zone des Einzonenmodells: 100 m² wie die Projektliste (Faktor 1), 3 m hoch, 300 m³, höchstens 12 kW.
        Assert.Equal((1.0, 100.0, 100.0, 3.0, 300.0), (v.Faktor, v.NutzflaecheGebaeude, v.Zone.Nutzflaeche!.Value, v.Zone.Raumhoehe!.Value, v.Zone.Volumen!.Value));
        // No cooling limit is proposed, and the proposal is not a consumption value.
        Assert.Equal((12.0, (double?)null, false), (v.HeizgrenzeKw!.Value, v.KuehlgrenzeKw, v.Verbrauchsangabe));
        // Die Angabe ist der Heizwärmebedarf des Bedarfsblatts je m².
        var bedarf = (GebaeudeBedarfDaten)((Func<GebaeudeProjektZeile, IReadOnlyDictionary<string, object>?>)seite[nameof(GebaeudeDialog.BedarfGaben)])(
            new GebaeudeProjektZeile { IdZ = idG, Name = "Turnhalle Ost", HatProjektkopie = true })![nameof(GebaeudeSimulationInhalt.Daten)];
        Assert.True(v.Angabe > 0);
        // The proposal is the annual heat demand per m²: MWh · 1000 / 100 m², so for example 5 MWh
        // gives 50 kWh/m².
        Assert.Equal(bedarf.HeizwaermeMwh * 1000 / 100, v.Angabe, 6);
    }

    [Fact]
    public void Fahrplankarte_oeffnet_die_Maske_des_Erzeugers()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        var (gaben, _) = Projekteditor(Seite());
        // A boiler (type 2) is inserted first, then a heat pump (type 1); the card lists them in
        // that order.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_Kessel\") VALUES (7, 2, 'Gaskessel', 4)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_WP\") VALUES (7, 1, 'Sole-WP', 5)");
        var karte = ((Func<int, EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche.FahrplanKarteDaten?>)gaben[nameof(GebaeudeKatalogDialog.FahrplanLesen)])(7)!;
        Assert.Equal(new[] { "Form_Heizkessel", "Form_WP_Anlage" }, karte.Erzeuger.Select(z => z.Art));

        var ziel = new Ziel();
        // Navigationsziel.Aktuell is static, so the recording target is put in only for the call
        // and the old one is restored in finally.
        var vorher = Navigationsziel.Aktuell;
        Navigationsziel.Aktuell = ziel;
        // An empty string means the mask opened; Ziel records it as "STARTSEITE ERZEUGER", that
        // is, mask STARTSEITE with the single argument ERZEUGER.
        try { Assert.Equal("", ((Func<int, string, string>)gaben[nameof(GebaeudeKatalogDialog.ErzeugerOeffnen)])(7, karte.Erzeuger[0].Art)); }
        finally { Navigationsziel.Aktuell = vorher; }
        // Der Kessel des Projekts steht im Reiter der Erzeuger der Startseite.
        Assert.Equal(new[] { "STARTSEITE ERZEUGER" }, ziel.Geoeffnet);
    }

    [Fact]
    public void Die_Kalenderkarte_speichert_eine_Vorlage_und_die_Verwaltung_fuehrt_zum_Kalender_zurueck()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        var (gaben, _) = Projekteditor(Seite());
        using var ctx = Kontext();
        var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<GebaeudeKatalogDialog>(ctx, gaben.ToDictionary(g => g.Key, g => (object?)g.Value));
        dialog.InvokeAsync(() => dialog.FindComponent<EPOS.UI.Bausteine.Bereichsleiste>().Instance.AktivChanged.InvokeAsync("nutzung"));
        // The buttons are found by their resource text, so a change of wording does not break the
        // lookup.
        dialog.FindAll("button").Single(k => k.TextContent.Trim() == Resource.GBB_NUTZ_F2_K3_KNOPF).Click();
        dialog.Find("button.epos-kond-kal-anlegen").Click();
        // The calendar's details are in a collapsed group that has to be opened first; the
        // template card appears only inside it.
        var einzeln = dialog.FindComponents<EPOS.UI.Bausteine.Klappgruppe>().Single(k => k.Instance.Titel == Resource.KOND_LBL_JK_KLAPPE_EINZELN);
        einzeln.Find("button").Click();

        // Unter den Einzelheiten des Heizkalenders steht die Kalenderkarte: als Vorlage speichern.
        dialog.Find("button.epos-kond-als-vorlage").Click();
        var name = dialog.FindComponents<EPOS.UI.Standards.Textfeld>().First(f => f.Instance.Bezeichnung == new KonditionierungTexte().LabelVorlageName);
        dialog.InvokeAsync(() => name.Instance.WertChanged.InvokeAsync("Büro"));
        // Only the save button within .epos-kond-vorlage-speichern is clicked; Single() makes sure
        // exactly one matches.
        dialog.FindAll(".epos-kond-vorlage-speichern button").Single(k => k.TextContent.Trim() == Resource.KOND_BTN_SPEICHERN).Click();
        // One template named "Büro" is written at once, before the dialog's own OK.
        Assert.Equal(1L, Convert.ToInt64(Skalar("SELECT COUNT(*) FROM \"Tab_Konditionierungsvorlage\" WHERE \"Bezeichner\" = 'Büro'")));

        // Die Verwaltung schreibt sofort; ihre Leiste schließt sie und zeigt den Kalender wieder.
        dialog.Find("button.epos-kond-verwalten").Click();
        // FindComponent throws if the template management has not opened.
        dialog.FindComponent<KonditionierungVorlagenverwaltung>();
        // The management's bar is told apart from the dialog's own bar by its OK text; its primary
        // button closes it.
        dialog.FindComponents<EPOS.UI.Bausteine.SpeichernLeiste>().Single(l => l.Instance.OkText == Resource.KOND_BTN_SCHLIESSEN).Find("button.epos-knopf--primaer").Click();
        Assert.Empty(dialog.FindComponents<KonditionierungVorlagenverwaltung>());
        // Find throws if the management button is missing, which proves the calendar is shown
        // again.
        dialog.Find("button.epos-kond-verwalten");
    }

    [Fact]
    public async Task Wochenende_aus_Nutzungsprofil_und_Profilpinsel_wirken_im_Kalender_des_Projektgebaeudes()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        // Ein Hort, genutzt Montag bis Donnerstag: Freitag bis Sonntag sind sein Wochenende.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Raumnutzungsprofil\" (\"Bezeichner\", \"ReadOnly\", \"Nutzung_Von\", \"Nutzung_Bis\", "
            + "\"Nutzungstage_Woche\", \"Heiz_Soll\") VALUES ('Hort', 0, 8, 16, '1111000', 21)");
        // The profile "Hort" has to exist before the gaben are built so that the calendar can
        // offer it.
        var (gaben, _) = Projekteditor(Seite());
        using var ctx = Kontext();
        var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<GebaeudeKatalogDialog>(ctx, gaben.ToDictionary(g => g.Key, g => (object?)g.Value));
        dialog.InvokeAsync(() => dialog.FindComponent<EPOS.UI.Bausteine.Bereichsleiste>().Instance.AktivChanged.InvokeAsync("nutzung"));
        dialog.FindAll("button").Single(k => k.TextContent.Trim() == Resource.GBB_NUTZ_F2_K3_KNOPF).Click();
        dialog.Find("button.epos-kond-kal-anlegen").Click();
        dialog.FindComponents<EPOS.UI.Bausteine.Klappgruppe>().Single(k => k.Instance.Titel == Resource.KOND_LBL_JK_KLAPPE_EINZELN).Find("button").Click();
        var texte = new KonditionierungTexte();

        // „Wochenende aus Nutzungsprofil“: der Hort gewählt und übernommen, der Freitag gehört zum Wochenende.
        dialog.FindComponents<EPOS.UI.Bausteine.Klappgruppe>().Single(k => k.Instance.Titel == texte.LabelJkKlappeKarten).Find("button").Click();
        var wahl = dialog.FindComponents<EPOS.UI.Standards.Auswahlfeld>().Single(f => f.Instance.Bezeichnung == texte.LabelJkAusProfil);
        // The "Hort" entry is looked up by name, and its ID is chosen in the profile selection.
        await dialog.InvokeAsync(() => wahl.Instance.AuswahlChanged.InvokeAsync(wahl.Instance.Eintraege.Single(e => e.Name.Contains("Hort")).Id));
        dialog.Find("button.epos-kalb-profilwochenende-uebernehmen").Click();
        // The days are counted from Monday as 0; with '1111000' the free days are 4, 5 and 6, so
        // Friday's button (data-tag 4) shows as pressed.
        Assert.Equal("true", dialog.Find("button.epos-kalb-wochenendtag[data-tag='4']").GetAttribute("aria-pressed"));

        // Der Pinsel malt 18 °C von Montag 0 bis 2 Uhr in die Woche des Grundwerts 20 °C.
        var grund = dialog.FindComponents<EPOS.UI.Standards.Zahlenfeld>().First(f => f.Instance.Bezeichnung == texte.LabelGrundangabe);
        await dialog.InvokeAsync(() => grund.Instance.WertChanged.InvokeAsync(20));
        var pinsel = dialog.FindComponents<EPOS.UI.Standards.Zahlenfeld>().Single(f => f.Instance.Bezeichnung == texte.LabelKalbPinsel);
        await dialog.InvokeAsync(() => pinsel.Instance.WertChanged.InvokeAsync(18));
        var abschnitt = dialog.FindComponent<KalenderbedienungAbschnitt>();
        // Looks up the cell of Monday (data-tag 0) at the given hour.
        AngleSharp.Dom.IElement Zelle(int stunde) => abschnitt.Find($"button.epos-kalb-zelle[data-tag='0'][data-stunde='{stunde}']");
        // Waits until the base value of 20 has reached the cells before painting.
        dialog.WaitForAssertion(() => Assert.Equal("20", Zelle(3).TextContent.Trim()));
        Zelle(0).Click();
        // Clicking hours 0 and 2 paints the whole range 0 to 2, so hour 1 turns 18 without being
        // clicked, while hour 3 keeps 20.
        Zelle(2).Click();
        Assert.Equal(("18", "20"), (Zelle(1).TextContent.Trim(), Zelle(3).TextContent.Trim()));
    }
}
