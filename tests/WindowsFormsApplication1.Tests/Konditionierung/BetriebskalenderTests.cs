/*
 * Tests the operating calendar, starting with how a 365-day grid gets its day kinds from
 * nationwide holidays, state holidays and holiday periods. It also covers how holiday periods
 * split between four fixed columns and a list. The database tests check storing, reading and
 * updating a calendar, and how a building's conditioning calendar or holiday rows replace the
 * holidays. Those tests belong to the "Datenbank" xUnit collection, so they do not run in parallel
 * with each other, and each opens its own TestDatenbank in a using block.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

[Collection("Datenbank")]
public class BetriebskalenderTests
{
    /// <summary>
    /// Grid of 2025, shared by the tests of the class; its weekdays and movable feasts decide which
    /// indexes are holidays.
    /// </summary>
    private static readonly Gemeinjahrkalender Raster2025 = Gemeinjahrkalender.AusJahr(2025);

    [Fact]
    public void Tagesarten_markieren_Ferien_ueber_den_Jahreswechsel_und_Landesfeiertage_vor_Ferien()
    {
        // Winter holidays run over the year end from day 358 to day 3; the summer entry of the
        // list covers days 200 to 201.
        var k = new Betriebskalender
        {
            Bundesland = "BY",
            Ferien = { new Ferienzeitraum(358, 3) },
            Ferienliste = { new Betriebsferien("Sommer", 200, 201) },
        };
        byte[] a = k.Tagesarten(Raster2025);

        // One byte per day with index = day − 1: 0 is an ordinary day, 1 a holiday and 2 a holiday
        // period, and 1 wins where both apply.
        Assert.Equal(365, a.Length);
        // 1 Jan is a holiday inside the winter holidays; 6 Jan and Corpus Christi (day 170) only in Bavaria.
        Assert.Equal(new byte[] { 1, 2, 2, 0, 0, 1 }, a[..6]);
        // Index 357 is day 358 in the winter holidays, index 358 is 25 December, index 199 is day
        // 200 in the summer list, and index 201 is day 202 just past it.
        Assert.Equal((2, 1, 2, 0, 1), (a[357], a[358], a[199], a[201], a[169]));
        // An unknown state code keeps only the nationwide holidays: 6 January and Corpus Christi
        // drop to 0, while index 120 (1 May, day 121) stays 1.
        k.Bundesland = "XX";
        Assert.Equal((0, 0, 1), (k.Tagesarten(Raster2025)[5], k.Tagesarten(Raster2025)[169], k.Tagesarten(Raster2025)[120]));
    }

    [Fact]
    public void Landesfeiertage_kennen_nur_Laenderkuerzel_und_fuegen_Landesregeln_an()
    {
        Assert.True(Landesfeiertage.Bekannt("SN"));
        // Codes are matched case-sensitively, and null counts as unknown.
        Assert.False(Landesfeiertage.Bekannt("sn"));
        Assert.False(Landesfeiertage.Bekannt(null));
        Assert.Equal(16, Landesfeiertage.BUNDESLAENDER.Count);
        // Saxony adds Reformation Day (304) and the Day of Repentance (day of the grid).
        Assert.Equal(DbWerte.KOND_FEIERTAGE.Count + 2, Landesfeiertage.Tage("SN", Raster2025).Count);
        // The Day of Repentance moves with the year, so the test takes it from the grid instead of
        // a fixed day; without a state it is absent.
        Assert.Contains(Raster2025.BussUndBettag, Landesfeiertage.Tage("SN", Raster2025));
        Assert.DoesNotContain(Raster2025.BussUndBettag, Landesfeiertage.Tage(null, Raster2025));
    }

    [Fact]
    public void Ferien_werden_auf_vier_Spalten_und_die_Liste_aufgeteilt()
    {
        // Six periods from 10–12 to 60–62 in order: the first four fill the columns and the
        // remaining two go to the list with their bounds.
        var (spalten, liste) = Betriebskalender.FerienAufteilen(
            Enumerable.Range(1, 6).Select(i => new Ferienzeitraum(i * 10, i * 10 + 2)));
        Assert.Equal(new[] { 10, 20, 30, 40 }, spalten.Select(s => s.Von));
        Assert.Equal(new[] { (50, 52), (60, 62) }, liste.Select(f => (f.Von, f.Bis)));
    }

    [Fact]
    public void Kalender_wird_gespeichert_gelesen_und_geaendert()
    {
        using var db = new TestDatenbank();
        // Before the schema exists, saving yields 0 instead of an ID.
        Assert.Equal(0, BetriebskalenderCtrl.Speichern(new Betriebskalender()));
        SchemaMigration.BasisschemaAnlegen();
        // The holiday-list table comes from its own create statement, run after the base schema.
        DataRepository.ExecuteNonQuery(BetriebskalenderFerienlisteSchema.SQL_CREATE);

        var k = new Betriebskalender
        {
            Bezeichner = "Schule", Bundesland = "HE", Ferienfaktor = 0.4, FerienWieSonntag = true,
            Ferien = { new Ferienzeitraum(180, 220) }, Ferienliste = { new Betriebsferien("Herbst", 280, 290) },
        };
        int id = BetriebskalenderCtrl.Speichern(k);
        Assert.True(id > 0);
        var gelesen = BetriebskalenderCtrl.Lies(id);
        // FeiertagWieSonntag was never set and reads back false; the periods and the list then
        // compare element by element.
        Assert.Equal(("Schule", "HE", 0.4, false, true), (gelesen.Bezeichner, gelesen.Bundesland, gelesen.Ferienfaktor,
            gelesen.FeiertagWieSonntag, gelesen.FerienWieSonntag));
        Assert.Equal(k.Ferien, gelesen.Ferien);
        Assert.Equal(k.Ferienliste, gelesen.Ferienliste);

        gelesen.Ferienliste.Clear();
        gelesen.Bezeichner = "Schule 2";
        // Saving a calendar that was read keeps its ID, and the emptied list is stored as empty
        // rather than keeping the earlier entry.
        Assert.Equal(id, BetriebskalenderCtrl.Speichern(gelesen));
        Assert.Equal(("Schule 2", 0), (BetriebskalenderCtrl.Liste().Single().Bezeichner, BetriebskalenderCtrl.Lies(id).Ferienliste.Count));
        Assert.Null(BetriebskalenderCtrl.Lies(id + 1));
        // Saving under an ID that has no row gives 0.
        Assert.Equal(0, BetriebskalenderCtrl.Speichern(new Betriebskalender { ID = id + 1 }));
    }

    [Fact]
    public void Feriengebaeude_ersetzt_die_Ferien_durch_die_des_Heizkalenders_oder_der_Kalendergemeinschaft()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Gebaeude\" (\"ID\", \"ID_Projekt\", \"Gebaeudename\") VALUES (5, 1, 'Halle')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Konditionierungskalender\" (\"ID\", \"ID_Gebaeude\", \"Groesse\", \"Wert\") VALUES (9, 5, 'HEIZSOLL', 20)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Konditionierungsperiode\" (\"ID_Kalender\", \"Rang\", \"Art\", \"Beginn\", \"Ende\", \"Wert\", \"Feiertagsregel\") "
            + "VALUES (9, 1, 'FERIEN', 200, 210, 16, NULL), (9, 2, 'FERIEN', 0, 0, 16, 'NEUJAHR'), (9, 3, 'ZEITRAUM', 100, 101, 18, NULL)");
        var k = new Betriebskalender { ID = 3, Bundesland = "BE", Ferien = { new Ferienzeitraum(1, 5) }, Ferienliste = { new Betriebsferien("x", 7, 8) } };

        // With no building, or with 2 instead of 1 as second argument, the very same object comes
        // back and the flag stays false.
        Assert.Same(k, BetriebskalenderCtrl.WirksamerKalender(k, 1, null, out bool ohne));
        Assert.False(ohne);
        Assert.Same(k, BetriebskalenderCtrl.WirksamerKalender(k, 2, 5, out _));

        // With building 5 the result keeps ID and state but takes its holidays only from the
        // FERIEN rows of calendar 9. Row 200–210 is kept, while the NEUJAHR rule row (0–0) and the
        // ZEITRAUM row are not, and the list is emptied.
        var w = BetriebskalenderCtrl.WirksamerKalender(k, 1, 5, out bool ausGebaeude);
        Assert.True(ausGebaeude);
        Assert.Equal((3, "BE"), (w.ID, w.Bundesland));
        Assert.Equal(new[] { new Ferienzeitraum(200, 210) }, w.Ferien);
        Assert.Empty(w.Ferienliste);

        // Once the building has its own holiday rows, they replace the calendar periods, ordered
        // by Reihenfolge; the row without Beginn is left out.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Konditionierungsferien\" (\"ID_Gebaeude\", \"Reihenfolge\", \"Name\", \"Beginn\", \"Ende\") "
            + "VALUES (5, 2, 'Herbst', 280, 290), (5, 1, 'Ostern', 100, 110), (5, 3, NULL, NULL, 5)");
        Assert.Equal(new[] { new Ferienzeitraum(100, 110), new Ferienzeitraum(280, 290) },
            BetriebskalenderCtrl.WirksamerKalender(k, 1, 5, out _).Ferien);
    }
}
