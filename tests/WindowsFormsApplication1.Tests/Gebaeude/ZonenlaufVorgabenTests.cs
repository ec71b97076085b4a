/*
 * Integration tests that build one building of project 7 with zones in a test database, fill
 * climate region 3 with a constant-temperature year, run the zone model and compare hourly result
 * series with hand-computed values. Each test opens a TestDatenbank, creates the schema and
 * inserts rows through the helpers. Lauf reads whatever exists at that moment, so every table
 * change must come before the run that should see it. Some tests first save settings through the
 * application's save paths and reload them. The Datenbank collection keeps these tests from
 * running in parallel with other tests of that collection.
 */
using EPOS.UI.Dialoge.Bedarf;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Die Vorgaben von Gebäude und Zonen, die der Zonenlauf (VDI 6007) nimmt.</summary>
[Collection("Datenbank")]
public class ZonenlaufVorgabenTests
{
    /// <summary>
    /// Inserts a building of project 7 with a 20 °C day setpoint and returns its new ID; spalten
    /// and werte are raw SQL fragments appended to the column and value lists, so each must start
    /// with a comma and both must name the same number of items.
    /// </summary>
    private static int Gebaeude(string spalten = "", string werte = "") => Convert.ToInt32(DataRepository.ExecuteScalar(
        "INSERT INTO \"Tab_Gebaeude\" (\"ID_Projekt\", \"Gebaeudename\", \"Raumsolltemperatur_Tag\"" + spalten + ") VALUES (7, 'Haus', 20" + werte + ") RETURNING \"ID\""));

    /// <summary>
    /// Inserts a heated zone of 100 m² and 2.5 m height, so 250 m³ of air, which the load figures
    /// in the tests build on; the DbParams fill the ? placeholders by position, building ID first.
    /// </summary>
    private static int Zone(int idG, string name, string spalten = "", string werte = "") => Convert.ToInt32(DataRepository.ExecuteScalar(
        "INSERT INTO \"Tab_Zone\" (\"ID_Gebaeude\", \"Bezeichner\", \"Nutzflaeche\", \"Raumhoehe\", \"IstBeheizt\"" + spalten + ") VALUES (?, ?, 100, 2.5, 1" + werte + ") RETURNING \"ID\"",
        new DbParam("@g", idG), new DbParam("@n", name)));

    /// <summary>
    /// Writes 8760 hourly rows for climate region 3: the recursive CTE counts n from 0 to 8759 and
    /// the temperature text is pasted into the SELECT, so it is evaluated per row and may refer to
    /// n, as the CASE expression in the heating-curve test does.
    /// </summary>
    private static void Klima(string temperatur) => DataRepository.ExecuteNonQuery(
        "INSERT INTO \"Tab_Solar\" (\"ID_Klimaregion\", \"Temperatur\") "
        + "WITH RECURSIVE h(n) AS (SELECT 0 UNION ALL SELECT n + 1 FROM h WHERE n < 8759) SELECT 3, " + temperatur + " FROM h");

    /// <summary>
    /// Reads the buildings of project 7 afresh and computes items[0], the one building each test
    /// creates; null stands where the preheating test passes a preloaded climate list.
    /// </summary>
    private static GebaeudeBedarfErgebnis Lauf()
    {
        var ctrl = new ProjektGebaeudeCtrl();
        ctrl.ReadAll(7);
        return GebaeudeBedarfCtrl.Rechnen(7, 3, ctrl.items[0], null);
    }

    [Fact]
    public void Kuehlen_folgt_dem_Kalender_und_ohne_ihn_dem_Nachtsollwert()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        int idG = Gebaeude();
        // Zone cooling with 24 °C by day and 28 °C at night; against a constant 26 °C outside only
        // the day setpoint lies below the outside air.
        Zone(idG, "Buero", ", \"Kuehlung_Aktiv\", \"Kuehl_Sollwert\", \"Kuehl_Sollwert_Nacht\"", ", 1, 24, 28");
        Klima("26");
        // Ohne Kalender: nachts (22 bis 6 Uhr) 28 °C über der Außenluft, also gekühlt nur die 16 Tagstunden.
        Assert.Equal(365 * 16, Lauf().Lauf.KuehlbedarfKwh!.Count(x => x > 1e-9));

        // Der Kalender „Kühlen“ des Gebäudes: Montag bis Freitag 8 bis 18 Uhr 24 °C, sonst keiner.
        string woche = string.Join(";", Enumerable.Range(0, 168).Select(h => h / 24 < 5 && h % 24 >= 8 && h % 24 < 18 ? "24" : ""));
        // ID_Zone NULL attaches the weekly calendar to the building, not to a zone; its 168
        // entries start at Monday 0 h.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Konditionierungskalender\" (\"ID_Gebaeude\", \"ID_Zone\", \"Groesse\", \"Woche\") VALUES (?, NULL, 'KUEHLSOLL', ?)",
            new DbParam("@g", idG), new DbParam("@w", woche));
        GebaeudeModellErgebnis lauf = Lauf().Lauf;
        // Das Jahr im Raster des Projekts (ohne Bezugsjahr 2025, 1. Januar ein Mittwoch): 261 Werktage mit je 10 Stunden, der 4. Januar ein Samstag.
        Assert.Equal(261 * 10, lauf.KuehlbedarfKwh!.Count(x => x > 1e-9));
        // Index 3 · 24 + 12 is noon of the fourth day, a Saturday, where the calendar is empty and
        // the setpoint series carries NaN.
        Assert.True(double.IsNaN(lauf.Kuehlsollwertreihe![3 * 24 + 12]));
        // Der Kalender gibt das Soll auch ohne Kühlsollwert der Zone und des Gebäudes vor (wie im Gebäudeeditor angelegt).
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Zone\" SET \"Kuehl_Sollwert\" = NULL, \"Kuehl_Sollwert_Nacht\" = NULL");
        Assert.Equal(261 * 10, Lauf().Lauf.KuehlbedarfKwh!.Count(x => x > 1e-9));
    }

    [Fact]
    public void Waermerueckgewinnung_mindert_den_Lueftungsverlust_des_Nutzerluftwechsels()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        // The column is added before the zone insert that writes it.
        DataRepository.ExecuteNonQuery("ALTER TABLE \"Tab_Zone\" ADD COLUMN \"Waermerueckgewinnung\" REAL");
        int idG = Gebaeude();
        // Infiltration 0 and user air change 1/h in both zones, so the loss is the user air change
        // alone; only Mit has 0.8 recovery.
        Zone(idG, "Mit", ", \"Luftwechsel_Infiltration\", \"Luftwechsel_Nutzer\", \"Waermerueckgewinnung\"", ", 0, 1, 0.8");
        Zone(idG, "Ohne", ", \"Luftwechsel_Infiltration\", \"Luftwechsel_Nutzer\"", ", 0, 1");
        Klima("-5");
        // Hour 100 lies well after the start; loads are in kW, so 425 W and 2125 W compare as
        // 0.425 and 2.125 after rounding to nine places.
        GebaeudeBedarfErgebnis erg = Lauf();
        // 0,34 · 1 · 250 m³ · 25 K = 2125 W; mit 80 % Rückgewinnung ein Fünftel, 425 W.
        Assert.Equal((0.425, 2.125), (Math.Round(erg.Zonen[0].HeizlastKw![100], 9), Math.Round(erg.Zonen[1].HeizlastKw![100], 9)));
    }

    [Fact]
    public void Zone_heizt_mit_eigener_Uebergabe_und_die_Heizkurve_mit_Raumeinfluss()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        // The building sets a radiator circuit that Wohnen, having no transfer of its own, takes
        // over; Bad brings floor heating and a 1.4 kW limit.
        int idG = Gebaeude(", \"Heizkreis_Aktiv\", \"Uebergabe_Art\"", ", 1, 'RADIATOR'");
        Zone(idG, "Wohnen");
        Zone(idG, "Bad", ", \"Uebergabe_Art\", \"Heizleistung_Max\"", ", 'FLAECHE', 1.4");
        // Die ersten zwei Tage −15 °C (Auslegung), dann −5 °C.
        Klima("CASE WHEN n < 48 THEN -15 ELSE -5 END");
        GebaeudeBedarfErgebnis erg = Lauf();
        // Ohne Heizkurve der Auslegungsvorlauf der Art: Heizkörper 70 °C, die Fußbodenheizung der Zone 35 °C.
        Assert.Equal((70.0, 35.0), (erg.Zonen[0].Lauf.Heizkreis!.VorlaufC[100], erg.Zonen[1].Lauf.Heizkreis!.VorlaufC[100]));

        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Gebaeude\" SET \"Heizkurve_Aktiv\" = 1");
        // Supply temperature of Bad with the heating curve but without room influence, the
        // reference for the last check.
        double ohne = Lauf().Zonen[1].Lauf.Heizkreis!.VorlaufC[100];
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Gebaeude\" SET \"Heizkurve_Raumeinfluss\" = 2");
        GebaeudeBedarfZone bad = Lauf().Zonen[1];
        // Die begrenzte Leistung hält den Raum unter 20 °C; je K darunter hebt der Raumeinfluss den Vorlauf um 2 K.
        double unter = bad.HeizsollwertC![100] - bad.RaumtemperaturC![100];
        // The shortfall must be clearly positive, or the room-influence term could not be told
        // apart.
        Assert.True(unter > 0.5);
        // Curve value plus 2 K per kelvin below the setpoint, capped at the 35 °C design supply of
        // floor heating.
        Assert.Equal(Math.Min(ohne + 2 * unter, 35), bad.Lauf.Heizkreis!.VorlaufC[100], 9);
    }

    [Fact]
    public void Komfortband_endet_an_der_hoechsten_Raumtemperatur_der_Zone_sonst_des_Gebaeudes()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        // Building maximum 32 °C, Buero's own 26 °C; Lager has none and takes the building's.
        int idG = Gebaeude(", \"Maximaleraumtemperatur\"", ", 32");
        Zone(idG, "Buero", ", \"Maximaleraumtemperatur\"", ", 26");
        Zone(idG, "Lager");
        Klima("30");
        GebaeudeBedarfErgebnis erg = Lauf();
        // The whole-building run reports 26 °C, equal to Buero's value rather than the building's
        // 32 °C.
        Assert.Equal((26.0, 32.0, 26.0), (erg.Zonen[0].Lauf.ThetaMax, erg.Zonen[1].Lauf.ThetaMax, erg.Lauf.ThetaMax));
        // Bei 30 °C liegt das Büro (nach den ersten Stunden vom Startwert 20 °C) über 26 + 1 K, das Lager im Band.
        Assert.True(GebaeudebilanzAuskunft.KomfortProzent(erg.Zonen[0].Lauf) < 0.1);
        Assert.Equal(100.0, GebaeudebilanzAuskunft.KomfortProzent(erg.Zonen[1].Lauf));
        Assert.True(erg.KomfortProzent < 0.1);
    }

    [Fact]
    public void Luftstrom_zwischen_zwei_Zonen_bringt_0034_kW_je_K()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        int idG = Gebaeude();
        // Warm is held at 22 °C and Kalt at 16 °C, a 6 K difference across the 100 m³/h air flow
        // inserted next.
        int warm = Zone(idG, "Warm", ", \"Raumsolltemperatur_Tag\"", ", 22"), kalt = Zone(idG, "Kalt", ", \"Raumsolltemperatur_Tag\"", ", 16");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Zonenluftstrom\" (\"ID_ZoneA\", \"ID_ZoneB\", \"Volumenstrom\") VALUES (?, ?, 100)",
            new DbParam("@a", warm), new DbParam("@b", kalt));
        Klima("-5");
        // Worked: Warm 59.5 · 27 K + 204 = 1810.5 W, Kalt 59.5 · 21 K − 204 = 1045.5 W; the kW
        // loads are scaled to W and rounded to six places.
        GebaeudeBedarfErgebnis erg = Lauf();
        // Lüftung je Zone 0,34 · 0,7 · 250 = 59,5 W/K; der Luftstrom 0,34 · 100 = 34 W/K trägt 34 · 6 K = 204 W von warm nach kalt.
        Assert.Equal((59.5 * 27 + 204, 59.5 * 21 - 204), (Math.Round(erg.Zonen[0].HeizlastKw![100] * 1000, 6), Math.Round(erg.Zonen[1].HeizlastKw![100] * 1000, 6)));
    }

    [Fact]
    public void Sollwerte_der_Zonenmatrix_kommen_nach_dem_Sichern_wieder_und_wirken_im_Lauf()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        int idG = Gebaeude();
        Zone(idG, "Buero");
        Klima("-5");
        // Loads the zone path as the editor would, sets heating 23/17 °C and cooling 25/29 °C for
        // day and night, and saves through the Speichern delegate with the building name Haus.
        GebaeudeZonenweg weg = ProjektDatenquelle.GebaeudeZonenweg(idG);
        var heizen = new KonditionierungSpalte();
        (heizen.Tag.Wert, heizen.Nacht.Wert) = (23, 17);
        var kuehlen = new KonditionierungSpalte();
        (kuehlen.Tag.Wert, kuehlen.Nacht.Wert) = (25, 29);
        weg.Zonen[0].Konditionierung = new KonditionierungDaten(new Dictionary<KonditionierungGroesse, KonditionierungSpalte>
            { [KonditionierungGroesse.Heizen] = heizen, [KonditionierungGroesse.Kuehlen] = kuehlen }) { Fassung = 1 };
        Assert.True(weg.Speichern!(new ZonenstandDaten(weg.Zonen, []), null, true, false, false, "Haus").Ok);

        // A fresh load from the database shows the values were stored, not only kept in memory.
        KonditionierungDaten wieder = ProjektDatenquelle.GebaeudeZonenweg(idG).Zonen[0].Konditionierung!;
        Assert.Equal((23.0, 17.0, 25.0, 29.0), (wieder.Spalte(KonditionierungGroesse.Heizen)!.Tag.Wert, wieder.Spalte(KonditionierungGroesse.Heizen)!.Nacht.Wert,
            wieder.Spalte(KonditionierungGroesse.Kuehlen)!.Tag.Wert, wieder.Spalte(KonditionierungGroesse.Kuehlen)!.Nacht.Wert));
        // Im Lauf: mittags 23 °C, um 2 Uhr (Nachtfenster 22 bis 6 Uhr) 17 °C.
        GebaeudeBedarfZone b = Lauf().Zonen[0];
        // Index 12 is noon and index 2 is 2 a.m. of the first day.
        Assert.Equal((23.0, 17.0), (b.HeizsollwertC![12], b.HeizsollwertC[2]));
    }

    [Fact]
    public void Feriensollwert_gilt_an_den_Ferientagen_des_Gebaeudes()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        // The Ferien flag column is added first; the building then gets a 14 °C holiday setpoint,
        // Ferien = 1 and one period from day 10 to 12.
        DataRepository.ExecuteNonQuery("ALTER TABLE \"Tab_Gebaeude\" ADD COLUMN \"Ferien\" REAL");
        int idG = Gebaeude(", \"Raumsolltemperatur_Ferien\", \"Ferien\", \"Ferienbeginn_1\", \"Ferienende_1\"", ", 14, 1, 10, 12");
        Zone(idG, "Klasse");
        Klima("-5");
        // Index (t − 1) · 24 + 12 is noon of day t: 204, 228, 276 and 300 for days 9, 10, 12 and
        // 13, so both ends of the period are checked as inclusive.
        double[] soll = Lauf().Zonen[0].HeizsollwertC!;
        // Tage 10 bis 12 (ab 1 gezählt) 14 °C, davor und danach 20 °C.
        Assert.Equal(new[] { 20.0, 14.0, 14.0, 20.0 }, new[] { 9, 10, 12, 13 }.Select(t => soll[(t - 1) * 24 + 12]));
    }

    [Fact]
    public void Nachtzelle_Kuehlen_des_Gebaeudes_wird_gespeichert_und_kuehlt_nachts()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        // Runs the schema step for the building's night cooling setpoint before the building is
        // saved with one; it receives null here.
        GebaeudeKuehlsollwertNachtSchema.Ausfuehren(null!);
        int idG = Gebaeude(", \"Kuehlung_Aktiv\"", ", 1");
        Zone(idG, "Buero");
        Klima("30");
        // Loads the building record, sets its cooling cell to 24 °C by day and 28 °C at night and
        // saves it for project 7; Erfolg reports the save.
        GebaeudeKatalogDaten daten = ProjektDatenquelle.GebaeudeSatz(GebaeudeStammCtrl.TABLE_PROJ, new GebaeudeKatalogDaten { Id = idG });
        var kuehlen = new KonditionierungSpalte();
        (kuehlen.Tag.Wert, kuehlen.Nacht.Wert) = (24, 28);
        daten.Konditionierung = new KonditionierungDaten(new Dictionary<KonditionierungGroesse, KonditionierungSpalte> { [KonditionierungGroesse.Kuehlen] = kuehlen }) { Fassung = 1 };
        Assert.True(ProjektDatenquelle.GebaeudeSpeichernWeg(7, idG)(daten, false, "").Erfolg);

        KonditionierungSpalte wieder = ProjektDatenquelle.GebaeudeSatz(GebaeudeStammCtrl.TABLE_PROJ, new GebaeudeKatalogDaten { Id = idG }).Konditionierung!.Spalte(KonditionierungGroesse.Kuehlen)!;
        Assert.Equal((24.0, 28.0), (wieder.Tag.Wert, wieder.Nacht.Wert));
        double[] soll = Lauf().Lauf.Kuehlsollwertreihe!;
        // The zone was inserted without a cooling setpoint, so the building's values reach the
        // run: 24 °C at noon, 28 °C at 2 a.m.
        Assert.Equal((24.0, 28.0), (soll[12], soll[2]));
    }
    [Fact]
    public void Gebaeude_mit_Zonen_zaehlt_Stunden_und_Kelvinstunden_ueber_dem_Kuehlsollwert()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        int idG = Gebaeude(", \"Kuehlung_Aktiv\"", ", 1");
        // Zwei Zonen mit schwacher Kühlung (0,1 kW) und eigenem Kühlsollwert; bei 35 °C bleiben beide darüber.
        Zone(idG, "Buero", ", \"Kuehlung_Aktiv\", \"Kuehl_Sollwert\", \"Kuehlleistung_Max\"", ", 1, 24, 0.1");
        Zone(idG, "Lager", ", \"Kuehlung_Aktiv\", \"Kuehl_Sollwert\", \"Kuehlleistung_Max\"", ", 1, 28, 0.1");
        Klima("35");
        GebaeudeBedarfErgebnis erg = Lauf();
        // Von Hand aus den Reihen der Zonen (gleiche Flächen): Raum und Kühlsollwert als Mittel, über Soll + 1 K.
        GebaeudeModellErgebnis a = erg.Zonen[0].Lauf, b = erg.Zonen[1].Lauf;
        // Equal areas make the plain average the area-weighted mean; hours are counted above
        // setpoint + 1 K, but the kelvin-hours sum the full excess over the setpoint.
        var ueber = Enumerable.Range(0, 8760).Select(h => (Raum: (a.Raumtemperatur![h] + b.Raumtemperatur![h]) / 2, Soll: (a.Kuehlsollwertreihe![h] + b.Kuehlsollwertreihe![h]) / 2))
            .Where(x => x.Raum > x.Soll + 1).ToList();
        // More than 8000 of 8760 hours keeps the comparison from passing on an almost empty set.
        Assert.True(ueber.Count > 8000);
        var k = GebaeudebilanzAuskunft.Komfortstunden(erg.Lauf)!.Value;
        Assert.Equal((ueber.Count, Math.Round(ueber.Sum(x => x.Raum - x.Soll), 6)), (k.Ueber, Math.Round(k.UeberKh!.Value, 6)));
    }

    [Fact]
    public void Lueftungszelle_des_Gebaeudes_ohne_Zonen_kommt_wieder_und_wirkt_im_Lauf()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        // No zones: the building's own 100 m² and 2.5 m give the 250 m³ in the expected
        // difference.
        int idG = Gebaeude(", \"Nutzflaeche\", \"Raumhoehe\"", ", 100, 2.5");
        Klima("-5");
        double vorher = Lauf().Lauf.HeizlastW![100];
        GebaeudeKatalogDaten daten = ProjektDatenquelle.GebaeudeSatz(GebaeudeStammCtrl.TABLE_PROJ, new GebaeudeKatalogDaten { Id = idG });
        var lueftung = new KonditionierungSpalte();
        lueftung.Tag.Wert = 0.5;
        daten.Konditionierung = new KonditionierungDaten(new Dictionary<KonditionierungGroesse, KonditionierungSpalte> { [KonditionierungGroesse.Lueftung] = lueftung }) { Fassung = 1 };
        // Only the day value is set; the reloaded record must return 0.5 before the run is
        // compared.
        Assert.True(ProjektDatenquelle.GebaeudeSpeichernWeg(7, idG)(daten, false, "").Erfolg);

        KonditionierungSpalte wieder = ProjektDatenquelle.GebaeudeSatz(GebaeudeStammCtrl.TABLE_PROJ, new GebaeudeKatalogDaten { Id = idG }).Konditionierung!.Spalte(KonditionierungGroesse.Lueftung)!;
        Assert.Equal(0.5, wieder.Tag.Wert);
        // Nutzerlüftung 0,5 statt der Vorgabe 0,4 1/h: 0,34 · 0,1 · 250 m³ · 25 K = 212,5 W mehr.
        Assert.Equal(212.5, Math.Round(Lauf().Lauf.HeizlastW![100] - vorher, 6));
    }

    [Fact]
    public void Vorheizzeit_der_Zone_legt_ihre_Rampe()
    {
        using var db = new TestDatenbank();
        // The full migration instead of the base schema, plus a project row linking project 7 to
        // climate region 3.
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\", \"ID_Klimaregion\") VALUES (7, 'Haus', 3)");
        // Night setback to 15 °C from 22 to 6 h, so the setpoint jumps from 15 to 20 °C at 6 h.
        int idG = Gebaeude(", \"Raumsolltemperatur_Nachtabsenkung\", \"Nachtabsenkung_Beginn\", \"Nachtabsenkung_Ende\"", ", 15, 22, 6");
        Zone(idG, "Eigen", ", \"Vorheizzeit_H\"", ", 3");
        Zone(idG, "Bemessen");
        Klima("0");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Einstellungen\" (\"ID_Projekt\", \"Aufheizung\", \"Aufheiz_Art\") VALUES (7, 1, ?)",
            new DbParam("@a", Aufheizvorgabe.ART_FEST));
        // One climate list serves both the ramp and the run, so both see the same hours.
        List<SolardatenModel> klima = GebaeudeBedarfCtrl.Klimastunden(3);
        var ctrl = new ProjektGebaeudeCtrl();
        ctrl.ReadAll(7);
        GebaeudeBedarfErgebnis erg = GebaeudeBedarfCtrl.Rechnen(7, 3, ctrl.items[0], klima, ProjektDatenquelle.Aufheizrampe(7, klima, null));
        // Sprung 15 → 20 °C um 6 Uhr: die Zone mit 3 h Vorheizzeit steigt von 3 Uhr an in drei Stufen, die andere nach der Bemessung (n = 2) erst um 4 Uhr.
        double[] eigen = erg.Zonen[0].HeizsollwertC!, bemessen = erg.Zonen[1].HeizsollwertC!;
        // Hours 2 to 6 of the second day: 15 °C at 2 h, up by 5/3 K at 3 and 4 h, 20 °C from 5 h;
        // rounding to nine places absorbs the thirds.
        Assert.Equal(new[] { 15.0, 15 + 5 / 3.0, 15 + 10 / 3.0, 20.0, 20.0 }.Select(x => Math.Round(x, 9)), Enumerable.Range(24 + 2, 5).Select(h => Math.Round(eigen[h], 9)));
        // At 3 h the zone without its own preheating time is still at 15 °C.
        Assert.Equal(15.0, bemessen[24 + 3]);
    }

    [Fact]
    public void Strahlungsanteil_Konvektivanteil_und_operative_Regelung_wirken_am_Speicher()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        int idG = Gebaeude();
        // 500 W of internal gains and an outside wall of 100 m² with U 0.5 against −5 °C outside.
        int z = Zone(idG, "Wand", ", \"Interne_Waermegewinne\"", ", 500");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Bauteil\" (\"ID_Zone\", \"Bezeichner\", \"Bauteilart\", \"Randbedingung\", \"Flaeche\", \"U_Wert\") VALUES (?, 'AW', 'Aussenwand', 'Aussenluft', 100, 0.5)",
            new DbParam("@z", z));
        Klima("-5");
        GebaeudeModellErgebnis luft = Lauf().Zonen[0].Lauf;
        Assert.Equal(20.0, luft.Raumtemperatur![100], 9);

        // Strahlung der Heizung und nicht konvektive Lasten an den Speicher: die Wand wird wärmer, die Luft bleibt auf dem Soll.
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Gebaeude\" SET \"Heizung_Strahlungsanteil\" = 0.5, \"Innere_Lasten_Konvektiv\" = 0.4");
        GebaeudeModellErgebnis strahlung = Lauf().Zonen[0].Lauf;
        Assert.Equal(20.0, strahlung.Raumtemperatur![100], 9);
        Assert.True(strahlung.Zusatzreihen!.StrahlungstemperaturC![100] > luft.Zusatzreihen!.StrahlungstemperaturC![100] + 1);

        // Regelgröße operativ: das Mittel aus Luft und Speicher hält 20 °C, die Luft liegt darüber.
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Gebaeude\" SET \"Heizung_Strahlungsanteil\" = NULL, \"Innere_Lasten_Konvektiv\" = NULL, \"Regelgroesse\" = 'OPERATIV'");
        GebaeudeModellErgebnis operativ = Lauf().Zonen[0].Lauf;
        Assert.Equal(20.0, operativ.OperativeTemperatur![100], 9);
        Assert.True(operativ.Raumtemperatur![100] > 20.5);
        // Holding the operative mean at 20 °C with warmer air costs more heating load than holding
        // the air at 20 °C.
        Assert.True(operativ.HeizlastW![100] > luft.HeizlastW![100]);
    }

    [Fact]
    public void Rahmenanteil_Verschattung_Masseanteil_und_Flaeche_je_Nutzer_des_Gebaeudes_gelten_fuer_Zonen_ohne_eigene()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        int idG = Gebaeude(", \"Fensterdurchlassgrad\"", ", 0.5");
        int z = Zone(idG, "Sued");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Bauteil\" (\"ID_Zone\", \"Bezeichner\", \"Bauteilart\", \"Randbedingung\", \"Flaeche\", \"U_Wert\", \"Azimut\", \"Neigung\") "
            + "VALUES (?, 'F', 'Fenster', 'Aussenluft', 10, 1, 180, 90), (?, 'AW', 'Aussenwand', 'Aussenluft', 100, 0.5, 180, 90)", new DbParam("@a", z), new DbParam("@b", z));
        Klima("0");
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Solar\" SET \"Sol_Sued\" = 400");
        // Builds the model input directly, without a run, from a weekend array of all false, two
        // NaN arguments and values at the start of the hour.
        GebaeudeModellEingang Eingang()
        {
            var ctrl = new ProjektGebaeudeCtrl();
            ctrl.ReadAll(7);
            var stunden = GebaeudeBedarfCtrl.Klimastunden(3);
            var wochenende = new bool[365];
            return GebaeudeModellEingang.Bauen(ctrl.items[0], new GebaeudeKlima(stunden, wochenende, double.NaN, double.NaN, Zeitbezug.Stundenanfang));
        }
        // Vorgaben: 10 m² · (1 − 0,3) · 0,5 · 0,9 · 400 W/m² = 1260 W; der Knoten in der Mitte (je 2 · UA = 100 W/K).
        GebaeudeModellEingang vorher = Eingang();
        Assert.Equal((1260.0, 0.01, 0.01), (Math.Round(vorher.SolarJeOrientierung_W![(int)GebaeudeBilanz.Orientierung.Sued][100], 9), vorher.Parameter.R_AW_KW, vorher.Parameter.R_Rest_AWGruppe_KW));
        // Before the building values the total gain equals the solar gain alone, so no person
        // gains enter yet.
        Assert.Equal(0.0, vorher.GewinnW(100) - vorher.SolarJeOrientierung_W[(int)GebaeudeBilanz.Orientierung.Sued][100]);
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Gebaeude\" SET \"Rahmenanteil\" = 0.2, \"Verschattungsfaktor\" = 0.5, \"Masseanteil_Aussen\" = 0.8, \"Flaeche_Nutzer\" = 25");
        // Mit den Werten des Gebäudes: 10 · 0,8 · 0,5 · 0,5 · 400 = 800 W; Speicher–Außen 0,2 / 50, Luft–Speicher 0,8 / 50 K/W;
        // 100 m² / 25 m² je Nutzer = 4 Personen zu 70 W.
        GebaeudeModellEingang nachher = Eingang();
        // The two resistances still add up to 0.02 K/W, 1/50 of the wall's UA; the mass share 0.8
        // only moves the node from 0.5 : 0.5 to 0.2 : 0.8.
        Assert.Equal((800.0, 0.004, 0.016, 280.0), (Math.Round(nachher.SolarJeOrientierung_W![(int)GebaeudeBilanz.Orientierung.Sued][100], 9),
            Math.Round(nachher.Parameter.R_AW_KW, 12), Math.Round(nachher.Parameter.R_Rest_AWGruppe_KW, 12), nachher.InnereW(100)));
    }
}
