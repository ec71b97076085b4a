/*
 * Unit tests pin down the pure helpers of the simulation run: mapping a day of the year to its
 * month, the coverage percentage, the cooling coverage sum, the annual cooling demand total and
 * the per-hour demand left for the cascade. A second class works against a test database. It
 * checks how heat pump plants of a project are read and whether the ID_Stamm column is detected.
 * That class joins the xUnit collection "Datenbank", so its tests do not run in parallel with
 * other tests of that collection.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class SimulationslaufTests
{
    [Fact]
    public void Monat_des_Tages_folgt_den_Monatslaengen_und_klemmt_ausserhalb_des_Jahres()
    {
        Assert.Equal(0, Zeitsummen.MonatDesTages(0));
        // Days count from 0, so day 30 is the last day of January and day 31 opens February.
        Assert.Equal(0, Zeitsummen.MonatDesTages(30));
        Assert.Equal(1, Zeitsummen.MonatDesTages(31));
        Assert.Equal(1, Zeitsummen.MonatDesTages(58));
        // 31 + 28 = 59, so February has 28 days and day 59 is the first day of March (index 2).
        Assert.Equal(2, Zeitsummen.MonatDesTages(59));
        Assert.Equal(11, Zeitsummen.MonatDesTages(364));
        // Days past 364 stay in December, and negative days stay in January.
        Assert.Equal(11, Zeitsummen.MonatDesTages(400));
        Assert.Equal(0, Zeitsummen.MonatDesTages(-3));
    }

    [Fact]
    public void Deckung_ist_auf_0_bis_100_begrenzt_und_ohne_Bedarf_0()
    {
        // 50 of 200 gives 25 percent; 250 of 200 is capped at 100.
        Assert.Equal(25.0, SimulationRunner.DeckungProzent(50.0, 200.0), 9);
        Assert.Equal(100.0, SimulationRunner.DeckungProzent(250.0, 200.0), 9);
        // A negative coverage gives 0, and a demand of 0 or NaN also gives 0.
        Assert.Equal(0.0, SimulationRunner.DeckungProzent(-5.0, 200.0));
        Assert.Equal(0.0, SimulationRunner.DeckungProzent(50.0, 0.0));
        Assert.Equal(0.0, SimulationRunner.DeckungProzent(50.0, double.NaN));
        // Kältefolge und Sorption zusammen; negative und NaN-Anteile zählen 0.
        Assert.Equal(7.0, SimulationRunner.KaeltedeckungMwh(5.0, 2.0), 9);
        Assert.Equal(5.0, SimulationRunner.KaeltedeckungMwh(5.0, -1.0), 9);
        Assert.Equal(2.0, SimulationRunner.KaeltedeckungMwh(double.NaN, 2.0), 9);
    }

    [Fact]
    public void Jahreskaeltebedarf_summiert_die_positiven_Stunden_in_MWh()
    {
        Assert.Equal(0.0, new SimulationKaeltebedarf().Kaeltebedarf_Gesamt);
        var k = new SimulationKaeltebedarf { Kaeltebedarf = new[] { 1500.0, -200.0, double.NaN, 500.0 } };
        // Only 1500 and 500 count, so 2000 summed becomes 2.0, which is the hourly sum divided by
        // 1000.
        Assert.Equal(2.0, k.Kaeltebedarf_Gesamt, 9);
    }

    [Fact]
    public void Bedarf_der_Kaskade_zieht_Dezentral_nur_mit_Schalter_und_die_Vorstufen_ab_nie_unter_0()
    {
        var k = new SimulationKaeltebedarf
        {
            Kaeltebedarf = new[] { 10.0, 10.0, 10.0 },
            Kaeltebedarf_Dezentral = new[] { 2.0, 2.0, 2.0 },
            Kaeltebedarf_Sorption = new[] { 3.0, double.NaN },
            Kaeltebedarf_Kopplung = new[] { 1.0, 1.0, 20.0 },
        };
        // Hour 0 is 10 − 3 − 1 = 6. In hour 1 the NaN sorption share counts 0, giving 10 − 1 = 9.
        // In hour 2, 10 − 20 clamps to 0, and the shorter sorption array does not shorten the
        // result.
        Assert.Equal(new[] { 6.0, 9.0, 0.0 }, k.BedarfDerKaskade());
        k.MitDezentral = true;
        // With MitDezentral the 2 per hour is subtracted as well, so 6 becomes 4 and 9 becomes 7.
        Assert.Equal(new[] { 4.0, 7.0, 0.0 }, k.BedarfDerKaskade());
        Assert.Empty(new SimulationKaeltebedarf().BedarfDerKaskade());
    }
}

[Collection("Datenbank")]
public class SimulationslaufDatenbankTests
{
    [Fact]
    public void Waermepumpenanlagen_nur_des_Projekts_und_vom_Typ_Waermepumpe_nach_Id()
    {
        using var db = new TestDatenbank();
        // The base schema must exist before Tab_Energieanlagen can take rows.
        SchemaMigration.BasisschemaAnlegen();
        string sql = "INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\") VALUES (?, ?, ?)";
        DataRepository.ExecuteNonQuery(sql, new DbParam("@i", 7), new DbParam("@p", 1), new DbParam("@t", 1));
        DataRepository.ExecuteNonQuery(sql, new DbParam("@i", 3), new DbParam("@p", 1), new DbParam("@t", 1));
        DataRepository.ExecuteNonQuery(sql, new DbParam("@i", 5), new DbParam("@p", 1), new DbParam("@t", 13));
        DataRepository.ExecuteNonQuery(sql, new DbParam("@i", 9), new DbParam("@p", 2), new DbParam("@t", 1));

        // IDs 5 (type 13) and 9 (project 2) are excluded, and 7 and 3 come back ascending by ID.
        Assert.Equal(new[] { 3, 7 }, SimulationControl.WaermepumpenanlagenLesen(1));
        Assert.Empty(SimulationControl.WaermepumpenanlagenLesen(0));
    }

    [Fact]
    public void Ursprung_ist_nur_mit_Spalte_ID_Stamm_lesbar()
    {
        using var db = new TestDatenbank();
        DataRepository.ExecuteNonQuery("CREATE TABLE \"T_Mit\" (\"ID\" INTEGER PRIMARY KEY, \"ID_Stamm\" INTEGER)");
        DataRepository.ExecuteNonQuery("CREATE TABLE \"T_Ohne\" (\"ID\" INTEGER PRIMARY KEY)");

        Assert.True(KatalogkostenUrsprungSchema.UrsprungLesbar("T_Mit"));
        Assert.False(KatalogkostenUrsprungSchema.UrsprungLesbar("T_Ohne"));
        // A missing table yields false, as a table without the column does.
        Assert.False(KatalogkostenUrsprungSchema.UrsprungLesbar("T_Fehlt"));
    }
}
