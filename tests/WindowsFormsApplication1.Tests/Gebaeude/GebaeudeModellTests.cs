/*
 * Tests the RC building model at three levels: a single hourly GebaeudeStepper step, a full year
 * through Zonenlauf with its monthly GebaeudeBilanz, and the database path where project buildings
 * are read, written back and turned into a demand run by GebaeudeBedarfCtrl. The database classes
 * share the Datenbank collection, so xUnit does not run them in parallel. Each of them opens a
 * TestDatenbank, creates the base schema and inserts rows with raw SQL. The last class builds a
 * Normlauf4108 input from a synthetic climate. The comments derive the expected figures by hand
 * from the steady-state conductance of a zone.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class GebaeudeModellTests
{
    // gExt = gR = gAW = 100 W/K: steady state H = 100 + 100·100/200 = 150 W/K.
    private static ErsatzparameterRC Parameter(double cLuft = 0, double cSpeicher = 0) => new()
    {
        R_ext_KW = 0.01, R_Rest_AWGruppe_KW = 0.01, R_AW_KW = 0.01, C_Luft_WhK = cLuft, C_AW_WhK = cSpeicher,
    };

    /// <summary>
    /// Energy closure for one hour: internal gains plus heating minus cooling must equal
    /// transmission loss plus ventilation loss plus the heat put into storage, to six decimals. Any
    /// flow missing from the Stundenergebnis makes this fail.
    /// </summary>
    private static void Geschlossen(Stundenergebnis s) =>
        Assert.Equal(s.LastenGewinnW + s.HeizleistungW - s.KuehlleistungW,
            s.TransmissionVerlustW + s.LueftungVerlustW + s.SpeicherW, 6);

    [Fact]
    public void Stundenschritt_heizt_und_kuehlt_auf_den_Sollwert_und_haelt_die_Grenze()
    {
        // Heating: without capacity 150 W/K · 30 K = 4500 W hold 20 °C at −10 °C.
        var heiz = new GebaeudeStepper(Parameter(), 20).Schritt(-10, 0, 0, 20, double.NaN, double.PositiveInfinity, 0);
        // A NaN cooling setpoint and a cooling limit of 0 give no cooling. Rounding absorbs
        // floating-point noise from the solve, and Begrenzt stays false because the limit is
        // infinite.
        Assert.Equal((20.0, 4500.0, 0.0, false), (Math.Round(heiz.RaumtemperaturC, 9), Math.Round(heiz.HeizleistungW, 6), heiz.KuehlleistungW, heiz.Begrenzt));
        Geschlossen(heiz);

        // Limited to 3000 W the room stays below the setpoint: −10 + 3000/150 = 10 °C.
        var knapp = new GebaeudeStepper(Parameter(), 20).Schritt(-10, 0, 0, 20, double.NaN, 3000, 0);
        // Under the limit, HeizleistungW reports the 3000 W delivered, HeizanforderungW keeps the
        // unlimited 4500 W demand, and Begrenzt is set.
        Assert.Equal((10.0, 3000.0, 4500.0, true), (Math.Round(knapp.RaumtemperaturC, 9), knapp.HeizleistungW, Math.Round(knapp.HeizanforderungW, 6), knapp.Begrenzt));

        // Cooling: 30 °C outside and 3000 W gains would give 50 °C; holding 26 °C takes 3000 + 150·4 = 3600 W.
        var kuehl = new GebaeudeStepper(Parameter(), 26).Schritt(30, 3000, 0, 20, 26, double.PositiveInfinity, double.PositiveInfinity);
        // The heating setpoint of 20 °C is below the 26 °C result, so only cooling acts in this
        // step.
        Assert.Equal((26.0, 0.0, 3600.0), (Math.Round(kuehl.RaumtemperaturC, 9), kuehl.HeizleistungW, Math.Round(kuehl.KuehlleistungW, 6)));
        Geschlossen(kuehl);

        // Between the setpoints the room floats, and with capacities the store takes part.
        var stepper = new GebaeudeStepper(Parameter(500, 5000), 22);
        var frei = stepper.Schritt(10, 1000, 50, 20, 26, double.PositiveInfinity, double.PositiveInfinity);
        Assert.Equal((0.0, 0.0), (frei.HeizleistungW, frei.KuehlleistungW));
        // Without capacity the room would settle no higher than 10 + 1000/150 ≈ 16.7 °C. The
        // capacities hold it above the 20 °C heating setpoint for this one hour, so no heating
        // starts.
        Assert.InRange(frei.RaumtemperaturC, 20, 22);
        // The third Schritt argument comes back as RandZusatzleitwertWK. The stepper's LuftC and
        // SpeicherC now equal the reported room and mean wall-node temperatures, and the next step
        // starts from them.
        Assert.Equal((50.0, frei.RaumtemperaturC, frei.ThetaMAwMittel), (frei.RandZusatzleitwertWK, stepper.LuftC, stepper.SpeicherC));
        Geschlossen(frei);
    }

    [Fact]
    public void Jahreslauf_schliesst_die_Bilanz_und_bucht_die_Heizung()
    {
        var aussen = new double[8760];
        // One value per hour: 5 + 10·sin gives 5 °C at hour 0, then ranges between −5 and 15 °C
        // over the year.
        for (int h = 0; h < aussen.Length; h++) aussen[h] = 5 + 10 * Math.Sin(2 * Math.PI * h / 8760.0);
        var e = new GebaeudeModellEingang
        {
            Parameter = Parameter(300, 20000),
            Nutzflaeche_M2 = 100,
            Aussentemperatur_C = aussen,
            InnereGewinne_W = 400,
            Heizsollwert_C = Enumerable.Repeat(20.0, 8760).ToArray(),
            SommerlueftungZusatzleitwertWK = 200,
        };
        var erg = Normlauf(e);
        GebaeudeBilanz b = erg.Bilanz!;
        // The residuum is zero in each of the twelve months, so the balance closes month by month
        // and not only over the year.
        for (int m = 0; m < 12; m++) Assert.Equal(0, b.ResiduumMonatKwh(m), 6);
        // HeizlastW holds hourly watts. Its sum divided by 1000 is the annual kWh and must equal
        // the booked heating item.
        Assert.Equal(erg.HeizlastW!.Sum() / 1000.0, b.JahrKwh(GebaeudeBilanz.Posten.Heizung), 6);
        // A constant 400 W over 8760 h gives 3504 kWh.
        Assert.Equal(400 * 8760 / 1000.0, b.JahrKwh(GebaeudeBilanz.Posten.InnereKonstant), 6);
        Assert.True(b.JahrKwh(GebaeudeBilanz.Posten.Heizung) > 0);
        // The 200 W/K summer ventilation is used in at least one hour of the warm half of the
        // sinus year.
        Assert.True(erg.StundenMitSommerlueftung > 0);
        // Zero kelvin-hours below the heating setpoint: the room never fell under 20 °C.
        Assert.Equal(0, b.UntertemperaturKh, 6);
        // The input sets no cooling setpoint, and KuehlbedarfKwh comes back null rather than zero.
        Assert.Null(erg.KuehlbedarfKwh);

        // Two zones: the sum of the zone balances and the area-weighted temperature.
        var zwei = Zonenlauf.Laufen(new ZonenEingang(new[] { e, e }), 2, 1);
        Assert.Equal(2, zwei.Zonen.Count);
        Assert.Equal(2 * b.JahrKwh(GebaeudeBilanz.Posten.Heizung), zwei.Bilanz!.JahrKwh(GebaeudeBilanz.Posten.Heizung), 6);
        // Two identical zones of equal area give an area-weighted mean equal to either zone's own
        // temperature.
        Assert.Equal(erg.Raumtemperatur![100], zwei.Raumtemperatur![100], 9);

        // Passing 0 where the other runs pass 2 throws GebaeudeModellException, even for a default
        // input.
        Assert.Throws<GebaeudeModellException>(() => Zonenlauf.Laufen(ZonenEingang.Einzeln(new GebaeudeModellEingang()), 0, 1));
    }

    /// <summary>
    /// Wraps one input with ZonenEingang.Einzeln, so the single-zone run takes the same Zonenlauf
    /// path as the two-zone run.
    /// </summary>
    private static GebaeudeModellErgebnis Normlauf(GebaeudeModellEingang e) => Zonenlauf.Laufen(ZonenEingang.Einzeln(e), 2, 1);

    [Fact]
    public void WochentagDesErstenTags_folgt_der_Wochenendmaske_auch_mit_Feiertagen()
    {
        // Day d is weekend when (tag0 + d) mod 7 is 5 or 6. tag0 is therefore the weekday index of
        // the first day, with 0 for the first working day of the week.
        bool[] Maske(int tag0) => Enumerable.Range(0, 365).Select(d => (tag0 + d) % 7 >= 5).ToArray();
        Assert.Equal(0, GebaeudeModellEingang.WochentagDesErstenTags(Maske(0)));
        // For tag0 = 6 the first day is weekend and the second is not, and the method recovers 6.
        Assert.Equal(6, GebaeudeModellEingang.WochentagDesErstenTags(Maske(6)));
        var feiertage = Maske(3);
        // Extra free days at 0, 100 and 200 on top of the weekly pattern still give 3, so isolated
        // holidays do not shift the detected weekday.
        feiertage[0] = feiertage[100] = feiertage[200] = true;
        Assert.Equal(3, GebaeudeModellEingang.WochentagDesErstenTags(feiertage));
        // An all-false mask and a null mask both give −1: no weekday can be derived from them.
        Assert.Equal(-1, GebaeudeModellEingang.WochentagDesErstenTags(new bool[365]));
        Assert.Equal(-1, GebaeudeModellEingang.WochentagDesErstenTags(null));
    }
}

[Collection("Datenbank")]
public class ProjektGebaeudeLesenTests
{
    [Fact]
    public void ReadAll_liest_die_Gebaeude_des_Projekts_nach_Spaltennamen()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        // Inserts a Tab_Gebaeude row. kuehlung and u are typed object so the test can pass
        // DBNull.Value or text for those columns.
        void Gebaeude(int projekt, string name, double soll, object kuehlung, object u) => DataRepository.ExecuteNonQuery(
            "INSERT INTO \"Tab_Gebaeude\" (\"ID_Projekt\", \"Gebaeudename\", \"Raumsolltemperatur_Tag\", \"Kuehlung_Aktiv\", \"Erdreich_U_Wirksam\") VALUES (?, ?, ?, ?, ?)",
            new DbParam("@p", projekt), new DbParam("@n", name), new DbParam("@s", soll), new DbParam("@k", kuehlung), new DbParam("@u", u));
        Gebaeude(5, "Schule", 20.5, 1, "0.35");
        Gebaeude(6, "Fremd", 19, 0, DBNull.Value);
        // Halle has a NULL cooling flag and text that does not parse in the U column. Project 6 is
        // a foreign row that ReadAll(5) must skip.
        Gebaeude(5, "Halle", 17, DBNull.Value, "unlesbar");

        var ctrl = new ProjektGebaeudeCtrl();
        ctrl.ReadAll(5);
        Assert.Equal(2, ctrl.rows);
        var (schule, halle) = (ctrl.items[0], ctrl.items[1]);
        // Kuehlung_Aktiv = 1 reads as true, and the text "0.35" is parsed to 0.35.
        Assert.Equal(("Schule", 20.5, true, (double?)0.35), (schule.Gebaeudename, schule.Raumsolltemperatur_Tag, schule.Kuehlung_Aktiv, schule.Erdreich_U_Wirksam));
        // A NULL cooling flag reads as false, and an unparsable U value becomes null instead of
        // failing the whole read.
        Assert.Equal(("Halle", false, (double?)null), (halle.Gebaeudename, halle.Kuehlung_Aktiv, halle.Erdreich_U_Wirksam));
        // Items come back in ascending ID order, so the first-inserted Schule comes before Halle,
        // and the IDs are filled from the table.
        Assert.True(halle.ID_Gebaeude > schule.ID_Gebaeude && schule.ID_Gebaeude > 0);
        Assert.Equal(5, halle.ID_Projekt);

        // Project 0 has no rows. rows drops back from 2 to 0, so each ReadAll replaces the
        // previous result.
        ctrl.ReadAll(0);
        Assert.Equal(0, ctrl.rows);
    }

    [Fact]
    public void Projektkopie_wird_ueberschrieben_nur_im_eigenen_Projekt()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        // RETURNING hands back the new row ID directly from the INSERT.
        int id = Convert.ToInt32(DataRepository.ExecuteScalar(
            "INSERT INTO \"Tab_Gebaeude\" (\"ID_Projekt\", \"Gebaeudename\", \"Uebergabe_Art\") VALUES (3, 'Alt', 'HK') RETURNING \"ID\""));
        var g = GebaeudeStammCtrl.LiesProjektkopie(id)!;
        Assert.Equal(("Alt", "HK", (double?)null), (g.Gebaeudename, g.Uebergabe_Art, g.Auslegung_Vorlauf));
        g.Heizkreis_Aktiv = true;
        g.Auslegung_Vorlauf = 55;
        g.Uebergabe_Art = null;
        // The row belongs to project 3. Overwriting it under project 4 returns false, which leaves
        // the row unchanged for the read below.
        Assert.False(GebaeudeStammCtrl.ProjektkopieUeberschreiben(id, 4, g));
        Assert.True(GebaeudeStammCtrl.ProjektkopieUeberschreiben(id, 3, g));
        var neu = GebaeudeStammCtrl.LiesProjektkopie(id)!;
        // Setting Uebergabe_Art to null replaced "HK", so nulls are written through rather than
        // skipped. ID_Projekt stays 3.
        Assert.Equal((true, (double?)55, (string?)null, 3), (neu.Heizkreis_Aktiv, neu.Auslegung_Vorlauf, neu.Uebergabe_Art, neu.ID_Projekt));
        // An ID with no row gives null.
        Assert.Null(GebaeudeStammCtrl.LiesProjektkopie(id + 1));
    }
}

[Collection("Datenbank")]
public class GebaeudeBedarfRechnenTests
{
    [Fact]
    public void Rechnen_baut_den_Lauf_aus_Gebaeude_Zone_Bauteilen_und_Klima()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        // Adds g_Wert to Tab_Bauteil, which the base schema does not create, so the window's
        // g-value can be stored.
        DataRepository.ExecuteNonQuery("ALTER TABLE \"Tab_Bauteil\" ADD COLUMN \"g_Wert\" REAL");
        int idG = Convert.ToInt32(DataRepository.ExecuteScalar(
            "INSERT INTO \"Tab_Gebaeude\" (\"ID_Projekt\", \"Gebaeudename\", \"Raumsolltemperatur_Tag\") VALUES (7, 'Haus', 20) RETURNING \"ID\""));
        int idZ = Convert.ToInt32(DataRepository.ExecuteScalar(
            "INSERT INTO \"Tab_Zone\" (\"ID_Gebaeude\", \"Bezeichner\", \"Nutzflaeche\", \"Raumhoehe\", \"IstBeheizt\") VALUES (?, 'Wohnen', 100, 2.5, 1) RETURNING \"ID\"",
            new DbParam("@g", idG)));
        void Bauteil(string art, string rand, double flaeche, double u, object azimut, object g) => DataRepository.ExecuteNonQuery(
            "INSERT INTO \"Tab_Bauteil\" (\"ID_Zone\", \"Bauteilart\", \"Randbedingung\", \"Flaeche\", \"U_Wert\", \"Azimut\", \"g_Wert\") VALUES (?, ?, ?, ?, ?, ?, ?)",
            new DbParam("@z", idZ), new DbParam("@a", art), new DbParam("@r", rand), new DbParam("@f", flaeche),
            new DbParam("@u", u), new DbParam("@az", azimut), new DbParam("@gw", g));
        Bauteil("AUSSENWAND", "AUSSENLUFT", 120, 0.3, 180.0, DBNull.Value);
        Bauteil("FENSTER", "AUSSENLUFT", 20, 1.3, 180.0, 0.6);
        Bauteil("BODENPLATTE", "ERDREICH", 100, 0.4, DBNull.Value, DBNull.Value);
        Bauteil("INNENWAND", "INNEN", 50, 2.0, DBNull.Value, DBNull.Value);
        // Winter (first and last months) −5 °C, otherwise 15 °C; 50 W/m² on the south side.
        DataRepository.ExecuteNonQuery(
            "INSERT INTO \"Tab_Solar\" (\"ID_Klimaregion\", \"Temperatur\", \"Sol_Sued\") "
            + "WITH RECURSIVE h(n) AS (SELECT 0 UNION ALL SELECT n + 1 FROM h WHERE n < 8759) "
            + "SELECT 3, CASE WHEN n < 2160 OR n >= 7000 THEN -5 ELSE 15 END, 50 FROM h");

        var ctrl = new ProjektGebaeudeCtrl();
        ctrl.ReadAll(7);
        // With a null climate list, Rechnen reads region 3 from Tab_Solar. The empty list passed
        // at the end of this test is refused.
        var erg = GebaeudeBedarfCtrl.Rechnen(7, 3, ctrl.items[0], null);
        Assert.True(erg.Erfolgreich);
        Assert.Equal(("Wohnen", 100.0), (erg.Zonen.Single().Name, erg.Zonen[0].NutzflaecheM2));
        // H = 0.3·120 + 1.3·20 + 0.4·100 (ground without factor counts fully) + 0.34·(0.3 + 0.4)·250
        // = 161.5 W/K; solar 20·0.7·0.6·0.9·50 = 378 W; at −5 °C: 161.5·25 − 378 = 3659.5 W.
        Assert.Equal(3659.5, erg.Lauf.HeizlastW![100], 3);
        double heizen = erg.Bilanz.JahrKwh(GebaeudeBilanz.Posten.Heizung);
        Assert.True(heizen > 0);
        // The Stundenwerte sum to the annual heating kWh, so they are hourly kWh.
        Assert.Equal(erg.Stundenwerte.Sum(), heizen, 6);
        // Hour 100 lies in the −5 °C period and hour 4000 in the 15 °C period.
        Assert.True(erg.Stundenwerte[100] > erg.Stundenwerte[4000]);

        // An incomplete climate year is refused.
        Assert.False(GebaeudeBedarfCtrl.Rechnen(7, 3, ctrl.items[0], new List<SolardatenModel>()).Erfolgreich);
    }

    /// <summary>
    /// Inserts a heated zone of 100 m² and 2.5 m height, 250 m³ of air, and returns its new ID. The
    /// ventilation terms in the hand calculations use this volume.
    /// </summary>
    private static int Zone(int idG, string name) => Convert.ToInt32(DataRepository.ExecuteScalar(
        "INSERT INTO \"Tab_Zone\" (\"ID_Gebaeude\", \"Bezeichner\", \"Nutzflaeche\", \"Raumhoehe\", \"IstBeheizt\") VALUES (?, ?, 100, 2.5, 1) RETURNING \"ID\"",
        new DbParam("@g", idG), new DbParam("@n", name)));

    /// <summary>
    /// Inserts a 120 m² outer wall against outside air. The other tests pass either an Aufbau ID
    /// with a NULL U-value or a fixed U-value without an Aufbau.
    /// </summary>
    private static void Wand(int idZ, object idAufbau, object u) => DataRepository.ExecuteNonQuery(
        "INSERT INTO \"Tab_Bauteil\" (\"ID_Zone\", \"ID_Aufbau\", \"Bauteilart\", \"Randbedingung\", \"Flaeche\", \"U_Wert\") VALUES (?, ?, 'AUSSENWAND', 'AUSSENLUFT', 120, ?)",
        new DbParam("@z", idZ), new DbParam("@a", idAufbau), new DbParam("@u", u));

    /// <summary>
    /// Fills all 8760 hours of region 3. The temperature is the given SQL expression, spliced into
    /// the query and evaluated per hour n.
    /// </summary>
    private static void Klima(string temperatur) => DataRepository.ExecuteNonQuery(
        "INSERT INTO \"Tab_Solar\" (\"ID_Klimaregion\", \"Temperatur\") "
        + "WITH RECURSIVE h(n) AS (SELECT 0 UNION ALL SELECT n + 1 FROM h WHERE n < 8759) SELECT 3, " + temperatur + " FROM h");

    [Fact]
    public void Rechnen_legt_die_Schichten_des_Aufbaus_in_den_Speicherknoten()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        int idG = Convert.ToInt32(DataRepository.ExecuteScalar(
            "INSERT INTO \"Tab_Gebaeude\" (\"ID_Projekt\", \"Gebaeudename\", \"Raumsolltemperatur_Tag\") VALUES (7, 'Haus', 20) RETURNING \"ID\""));
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Baustoff\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Lambda\", \"Rho\", \"cp\") VALUES (1, 7, 'Beton', 2.0, 2400, 1000)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Bauteilaufbau\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Bauteilart\") VALUES (4, 7, 'Massiv', 'AUSSENWAND')");
        // From outside: insulation with its own values, still air (no ρ, c), concrete from its material.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Bauteilschicht\" (\"ID_Aufbau\", \"Reihenfolge\", \"ID_Baustoff\", \"Dicke\", \"Lambda\", \"Rho\", \"cp\", \"IstLuftschicht\") "
            + "VALUES (4, 1, NULL, 0.14, 0.035, 30, 1500, 0), (4, 2, NULL, 0.025, NULL, NULL, NULL, 1), (4, 3, 1, 0.2, NULL, NULL, NULL, 0)");
        // The heavy wall takes its U-value from the layers: RT = 0.13 + 0.14/0.035 + 0.18 + 0.2/2 + 0.04 = 4.45 m²K/W;
        // the light one carries the same value entered.
        Wand(Zone(idG, "Schwer"), 4, DBNull.Value);
        Wand(Zone(idG, "Leicht"), DBNull.Value, 1 / 4.45);
        // Twelve hours at −10 °C, twelve at +10 °C, every day.
        Klima("CASE WHEN n % 24 < 12 THEN -10 ELSE 10 END");

        var ctrl = new ProjektGebaeudeCtrl();
        ctrl.ReadAll(7);
        double[] c = null!;
        // The callback receives the zone inputs, and the test keeps each zone's wall storage
        // capacity C_AW_WhK from them.
        var erg = GebaeudeBedarfCtrl.Rechnen(7, 3, ctrl.items[0], null, (_, e) => c = e.Select(x => x.Parameter.C_AW_WhK).ToArray());

        // (2400·1000·0.2 + 30·1500·0.14) J/(m²K) · 120 m² / 3600 = 16210 Wh/K; the light wall has none.
        Assert.Equal(new[] { 16210.0, 0.0 }, c.Select(x => Math.Round(x, 6)));
        double[] schwer = erg.Zonen[0].HeizlastKw!, leicht = erg.Zonen[1].HeizlastKw!;
        // Light: H = 120/4.45 + 0.34·0.7·250 = 86.466 W/K, at −10 °C H·30 = 2594 W; the heavy wall evens the day out.
        double h = 120 / 4.45 + 0.34 * 0.7 * 250;
        // The light zone has no storage, so its peak equals steady state at 20 − (−10) = 30 K,
        // read in kW.
        Assert.Equal(h * 30 / 1000, leicht.Max(), 6);
        // The heavy zone's peak must be at least 0.2 kW lower.
        Assert.True(schwer.Max() < leicht.Max() - 0.2);
        // Over a day in summer the light zone swings H·20 = 1729 W, the heavy one much less.
        double Spanne(double[] last) => last.Skip(200 * 24).Take(24).Max() - last.Skip(200 * 24).Take(24).Min();
        // Both halves of the day are below 20 °C, so the light zone heats all day with a 20 K
        // swing in the temperature difference.
        Assert.Equal(h * 20 / 1000, Spanne(leicht), 6);
        Assert.True(Spanne(schwer) < Spanne(leicht) - 0.4);
        // Annual sums agree within 1 %: the mass shifts load in time but hardly changes the total.
        Assert.Equal(leicht.Sum(), schwer.Sum(), leicht.Sum() * 0.01);
    }

    [Fact]
    public void Rechnen_heizt_zwei_Zonen_ohne_Bauteile_gegen_ihre_Lueftung()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        int idG = Convert.ToInt32(DataRepository.ExecuteScalar(
            "INSERT INTO \"Tab_Gebaeude\" (\"ID_Projekt\", \"Gebaeudename\", \"Raumsolltemperatur_Tag\") VALUES (7, 'Haus', 20) RETURNING \"ID\""));
        Zone(idG, "Gruppe");
        Zone(idG, "Buero");
        Klima("-5");

        var ctrl = new ProjektGebaeudeCtrl();
        ctrl.ReadAll(7);
        var erg = GebaeudeBedarfCtrl.Rechnen(7, 3, ctrl.items[0], null);

        // Je Zone nur die Lüftung: 0,34 · 0,7 · 250 m³ · 25 K = 1487,5 W; beide Zonen 2975 W.
        Assert.Equal(2 * 0.34 * 0.7 * 250 * 25, erg.Lauf.HeizlastW![100], 6);
    }

    [Fact]
    public void Rechnen_nimmt_die_Kalender_der_Zone_mit_ihren_Perioden_nach_Rang()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        int idG = Convert.ToInt32(DataRepository.ExecuteScalar(
            "INSERT INTO \"Tab_Gebaeude\" (\"ID_Projekt\", \"Gebaeudename\") VALUES (7, 'Schule') RETURNING \"ID\""));
        int buero = Zone(idG, "Buero"), lager = Zone(idG, "Lager");
        Wand(buero, DBNull.Value, 0.3);
        Wand(lager, DBNull.Value, 0.3);
        // Calendar 1 belongs to zone Buero. Calendar 2 has a NULL ID_Zone and applies to the whole
        // building.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Konditionierungskalender\" (\"ID\", \"ID_Gebaeude\", \"ID_Zone\", \"Groesse\", \"Wert\") VALUES "
            + "(1, ?, ?, 'HEIZSOLL', 20), (2, ?, NULL, 'HEIZSOLL', 18)", new DbParam("@g", idG), new DbParam("@z", buero), new DbParam("@g2", idG));
        // Holidays on days 30–50 at 16 °C; the closure on days 32–45 at 12 °C outranks them.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Konditionierungsperiode\" (\"ID_Kalender\", \"Rang\", \"Art\", \"Bezeichner\", \"Beginn\", \"Ende\", \"Wert\") VALUES "
            + "(1, 1, 'FERIEN', 'Winterferien', 30, 50, 16), (1, 2, 'BETRIEBSPAUSE', 'Schliessung', 32, 45, 12)");
        Klima("-5");

        var ctrl = new ProjektGebaeudeCtrl();
        ctrl.ReadAll(7);
        var erg = GebaeudeBedarfCtrl.Rechnen(7, 3, ctrl.items[0], null);

        GebaeudeBedarfZone b = erg.Zonen[0], l = erg.Zonen[1];
        // Days are counted from 1. This picks the noon hour of the given day.
        int Stunde(int tag) => (tag - 1) * 24 + 12;
        // Day 30 and day 45 take the period value, so Beginn and Ende both count as inclusive.
        // Where the periods overlap, rank 2 wins over rank 1.
        Assert.Equal(new[] { 20.0, 16.0, 12.0, 12.0, 16.0, 20.0 },
            new[] { 29, 30, 32, 45, 46, 51 }.Select(t => b.HeizsollwertC![Stunde(t)]));
        // The zone without its own calendar takes the building's.
        Assert.All(new[] { 1, 38, 200 }, t => Assert.Equal(18.0, l.HeizsollwertC![Stunde(t)]));
        // H = 95.5 W/K at −5 °C: 95.5·17 = 1623.5 W in the closure, 95.5·25 = 2387.5 W outside.
        Assert.Equal((1.6235, 2.3875), (Math.Round(b.HeizlastKw![Stunde(38)], 9), Math.Round(b.HeizlastKw[Stunde(60)], 9)));
    }
}

public class NormlaufEingangTests
{
    [Fact]
    public void Normlauf_setzt_Kalender_Lasten_und_Nachtauskuehlung_ins_Modell()
    {
        var r = new Normlauf4108Randbedingungen(false, 100, 250, "HOCH");
        var wand = new BauteilEingang { Art = Bauteilart.Aussenwand, Flaeche_M2 = 100, U_WM2K = 0.3 };
        var fenster = new BauteilEingang { Art = Bauteilart.Fenster, Gruppe = Bauteilgruppe.Fenster, Flaeche_M2 = 30, U_WM2K = 1.0, GWert = 0.6, AzimutGrad = 180 };
        var g = new ProjektGebaeudeModel();
        // GebaeudeAnpassen fills the building model g from the zone set and the boundary
        // conditions. Bauen then reads them from g.
        Normlauf4108Eingang.GebaeudeAnpassen(g, new GebaeudeZonensatz(1, "Zone", new[] { wand, fenster }, 100, null, 0), r);
        // Winter −5 °C, then 22 °C with 300 W/m² on the south side, so the room overheats.
        var klima = Enumerable.Range(0, 8760).Select(h => new SolardatenModel
        {
            Außen_Temp = h < 2160 ? -5 : 22, Sol_Sued = h < 2160 ? 0 : 300,
        }).ToList();
        // The climate list has 8760 hourly entries: −5 °C without sun in the first 2160 hours,
        // then 22 °C.
        var e = Normlauf4108Eingang.Bauen(g, r, klima, 0, 0, null);

        // Residential: 100 Wh/(m²d) over 24 h on 100 m²; the setpoint 20 °C around the clock; at
        // night the HOCH rate 5 1/h, by day the base rate 0.5 1/h (0.34 Wh/(m³K) · n · 250 m³).
        Assert.Equal(100 * 100 / 24.0, e.InnereGewinneReihe_W![5000], 6);
        // Hour 23 uses the night rate: 0.34·5·250 = 425 W/K. Hour 12 uses the day rate:
        // 0.34·0.5·250 = 42.5 W/K.
        Assert.Equal((20.0, 0.34 * 5 * 250, 0.34 * 0.5 * 250), (e.Heizsollwert_C![12], e.LueftungZusatzleitwertWK![23], e.LueftungZusatzleitwertWK[12]));
        // The occupancy passed into the input is the residential one, matching the false flag
        // given to the boundary conditions.
        Assert.Equal(e.Nutzung, Normlauf4108Eingang.Aufenthaltszeit(false));

        var erg = Normlauf4108Eingang.Laufen(e, 1);
        // Hour 100 falls in the −5 °C block, so heating is needed.
        Assert.True(erg.HeizlastW![100] > 0);
        // The warm sunny months overheat the room, so the raised night rate is used in some hours.
        Assert.True(erg.StundenMitNachtauskuehlung > 0);
        // Outside the night window and in winter the base rate rules; the night rate only in warm nights.
        Assert.True(erg.StundenMitNachtauskuehlung < 365 * 7);
    }
}
