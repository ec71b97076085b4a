/*
 * Tests reading an owner's conditioning calendars from the database, and choosing the year grid
 * from the project's climate region. The stored rows cover a weekly pattern with a gap, a fixed
 * value, an off state, a short week, an unknown size, a zone row and a duplicate size. The result
 * therefore shows which rows the reader skips and which it merges.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

[Collection("Datenbank")]
public class KonditionierungCtrlTests
{
    [Fact]
    public void Kalender_eines_Gebaeudes_mit_Woche_Wert_Aus_und_Regeln()
    {
        using var db = new TestDatenbank();
        var ctrl = new KonditionierungCtrl();
        // Without a schema the result is empty.
        Assert.Empty(ctrl.Kalender(KonditionierungCtrl.Eigner.Gebaeude(1), out _));
        SchemaMigration.BasisschemaAnlegen();
        // 168 hourly values equal to the hour of day, except hour 3, which is left blank.
        string woche = string.Join(";", Enumerable.Range(0, 168).Select(i => i == 3 ? "" : (i % 24).ToString()));
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Konditionierungskalender\" (\"ID\", \"ID_Gebaeude\", \"ID_Zone\", \"Groesse\", \"Nutzung\", \"Wert\", \"Woche\", \"Nennwert\") VALUES "
            + "(1, 1, NULL, 'LUEFTUNG', ' ', NULL, ?, 4), (2, 1, NULL, 'HEIZSOLL', 'Büro', 21, NULL, NULL), (3, 1, NULL, 'PERSONEN', NULL, NULL, NULL, NULL), "
            + "(4, 1, NULL, 'KUEHLSOLL', NULL, NULL, '1;2', NULL), (5, 1, NULL, 'UNBEKANNT', NULL, 1, NULL, NULL), (6, 1, 7, 'GERAETE', NULL, 1, NULL, NULL), "
            + "(7, 1, NULL, 'HEIZSOLL', NULL, 18, NULL, NULL)", new DbParam("@w", woche));
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Konditionierungsperiode\" (\"ID_Kalender\", \"Rang\", \"Art\", \"Bezeichner\", \"Beginn\", \"Ende\", \"Wert\", \"Feiertagsregel\") VALUES "
            + "(2, 5, 'FERIEN', 'Sommer', 200, 210, 16, NULL), (2, 5, 'ZEITRAUM', 'doppelt', 1, 2, 15, NULL), (2, 6, 'FEIERTAG', 'Neujahr', 0, 0, NULL, 'NEUJAHR'), "
            + "(2, 7, 'ZEITRAUM', 'ausserhalb', 0, 400, 15, NULL)");

        // Row 4 has only two week values and row 5 an unknown size, so neither appears; row 6
        // belongs to zone 7. Of the two HEIZSOLL rows, the one with ID 2 and value 21 is kept.
        var k = ctrl.Kalender(KonditionierungCtrl.Eigner.Gebaeude(1), out string nutzung);

        Assert.Equal("Büro", nutzung);
        Assert.Equal(new[] { Konditionierungsgroesse.Heizsoll, Konditionierungsgroesse.Lueftung, Konditionierungsgroesse.Personen },
            k.Keys.OrderBy(g => g));
        Assert.Equal((Angabeart.Woche, 4d), (k[Konditionierungsgroesse.Lueftung].Grundangabe.Art, k[Konditionierungsgroesse.Lueftung].Nennwert));
        // The blank hour is held as NaN rather than 0.
        Assert.True(double.IsNaN(k[Konditionierungsgroesse.Lueftung].Standardwoche[3]));
        Assert.Equal(5d, k[Konditionierungsgroesse.Lueftung].Standardwoche[5]);
        // A row with neither value nor week reads as off.
        Assert.Equal(Angabeart.Aus, k[Konditionierungsgroesse.Personen].Grundangabe.Art);
        var heiz = k[Konditionierungsgroesse.Heizsoll];
        Assert.Equal(21d, heiz.Grundangabe.Wert);
        // Of the two rank-5 periods only Sommer remains, and the range 0 to 400 beyond the year is
        // absent. The holiday without a value is off.
        Assert.Equal(new[] { ("Sommer", false, Angabeart.Wert), ("Neujahr", true, Angabeart.Aus) },
            heiz.Perioden.Select(p => (p.Bezeichner, p.IstFeiertag, p.Angabe.Art)));
        // The owner with zone 7 sees only the zone row.
        Assert.Single(ctrl.Kalender(new KonditionierungCtrl.Eigner(1, 7), out _));
    }

    [Fact]
    public void Raster_folgt_dem_Bezugsjahr_der_Klimaregion_des_Projekts()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Klimaregion\" (\"ID\", \"Bezugsjahr\") VALUES (1, 2023), (2, NULL)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"ID_Klimaregion\") VALUES (1, 1), (2, 2)");

        // A project takes its region's reference year; with no year, or for project 0, 2025 is
        // used.
        Assert.Equal(Gemeinjahrkalender.AusJahr(2023), Konditionierungdatenweg.Raster(1));
        Assert.Equal(Gemeinjahrkalender.AusJahr(2025), Konditionierungdatenweg.Raster(2));
        Assert.Equal(Gemeinjahrkalender.AusJahr(2025), Konditionierungdatenweg.Raster(0));
    }
}
