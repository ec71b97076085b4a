/*
 * Checks zone reading and Bauteil writes against the database. Zones, their Bauteile and
 * inter-zone air flows come back per building in rank order. Inserts and updates run inside a
 * DataRepository.Vorgang that is committed before the test reads or checks anything.
 * BauteilEinfuegen writes the new ID back into the model, and BauteilAktualisieren changes only
 * the row with the model's ID.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

[Collection("Datenbank")]
public class GebaeudeZonenLesenTests
{
    [Fact]
    public void Eingefuegte_Bauteile_und_Luftstroeme_kommen_je_Gebaeude_geordnet_zurueck()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        int Zone(int gebaeude, string name, int rang) => Convert.ToInt32(DataRepository.ExecuteScalar(
            "INSERT INTO \"Tab_Zone\" (\"ID_Gebaeude\", \"Bezeichner\", \"Rang\", \"IstBeheizt\", \"Raumhoehe\") VALUES (?, ?, ?, 0, NULL) RETURNING \"ID\"",
            new DbParam("@g", gebaeude), new DbParam("@b", name), new DbParam("@r", rang)));
        // The zones are inserted out of rank order, plus one zone in building 8, so both sorting
        // and filtering by building are tested.
        int z2 = Zone(7, "Büro", 2), z1 = Zone(7, "Flur", 1), fremd = Zone(8, "Lager", 1);

        var wand = new BauteilModel { ID_Zone = z2, Bezeichner = "AW", Bauteilart = "AUSSENWAND", Randbedingung = "AUSSENLUFT", Flaeche = 12.5, U_Wert = 0.28, Rang = 2 };
        // All three inserts share one Vorgang and are committed together.
        using (var v = DataRepository.Vorgang())
        {
            GebaeudeZonenCtrl.BauteilEinfuegen(v, wand);
            GebaeudeZonenCtrl.BauteilEinfuegen(v, new BauteilModel { ID_Zone = z2, Bezeichner = "Dach", Bauteilart = "DACH", Flaeche = 30, Rang = 1 });
            GebaeudeZonenCtrl.BauteilEinfuegen(v, new BauteilModel { ID_Zone = fremd, Bezeichner = "X", Flaeche = 1 });
            v.Commit();
        }
        // BauteilEinfuegen stored the generated ID on the model that was passed in.
        Assert.True(wand.ID > 0);
        // The first flow stays inside building 7. The second links to the zone of building 8.
        foreach (var (a, b) in new[] { (z1, z2), (z2, fremd) })
            DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Zonenluftstrom\" (\"ID_ZoneA\", \"ID_ZoneB\", \"Volumenstrom\") VALUES (?, ?, 150)",
                new DbParam("@a", a), new DbParam("@b", b));

        var ctrl = new GebaeudeZonenCtrl();
        var zonen = ctrl.LesenJeGebaeude(7);
        // Flur has rank 1 and comes before Büro with rank 2, although Büro was inserted first.
        Assert.Equal(new[] { "Flur", "Büro" }, zonen.Select(z => z.Bezeichner));
        Assert.False(zonen[1].IstBeheizt);
        // IstBeheizt = 0 reads as false, and a NULL Raumhoehe stays null instead of becoming 0.
        Assert.Null(zonen[1].Raumhoehe);
        Assert.Empty(zonen[0].Bauteile);
        // Sorted by Rang: Dach with rank 1 before AW with rank 2. The Bauteil of the foreign zone
        // does not appear.
        Assert.Equal(new[] { "Dach", "AW" }, zonen[1].Bauteile.Select(b => b.Bezeichner));
        var aw = zonen[1].Bauteile[1];
        // An unset ID_Aufbau reads back as null.
        Assert.Equal((wand.ID, 12.5, 0.28, "AUSSENLUFT", (int?)null), (aw.ID, aw.Flaeche, aw.U_Wert!.Value, aw.Randbedingung, aw.ID_Aufbau));
        Assert.Empty(ctrl.LesenJeGebaeude(99));

        // Only the flow between two zones of building 7 is returned. The one reaching building 8
        // is left out.
        var strom = Assert.Single(ctrl.LuftstroemeJeGebaeude(7));
        Assert.Equal((z1, z2, 150.0), (strom.ID_ZoneA, strom.ID_ZoneB, strom.Volumenstrom));
    }

    [Fact]
    public void BauteilAktualisieren_schreibt_die_Zeile_und_pflegt_die_U_Herkunft_nur_auf_Wunsch()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        // Adds U_Herkunft, which the base schema does not create.
        DataRepository.ExecuteNonQuery("ALTER TABLE \"Tab_Bauteil\" ADD COLUMN \"U_Herkunft\" TEXT");
        var wand = new BauteilModel { ID_Zone = 1, Bezeichner = "AW", Bauteilart = "AUSSENWAND", Flaeche = 10, U_Wert = 0.3, U_Herkunft = "KATALOG" };
        var anderes = new BauteilModel { ID_Zone = 1, Bezeichner = "X", Flaeche = 1 };
        using (var v = DataRepository.Vorgang())
        {
            GebaeudeZonenCtrl.BauteilEinfuegen(v, wand);
            GebaeudeZonenCtrl.BauteilEinfuegen(v, anderes);
            wand.Flaeche = 12;
            wand.U_Herkunft = "";
            // Passing true replaced the emptied U_Herkunft with "MANUELL", as the check below
            // shows.
            GebaeudeZonenCtrl.BauteilAktualisieren(v, wand, true);
            v.Commit();
        }
        string Herkunft(int id) => Convert.ToString(DataRepository.ExecuteScalar("SELECT \"U_Herkunft\" FROM \"Tab_Bauteil\" WHERE \"ID\" = ?", new DbParam("@i", id)))!;
        Assert.Equal(12.0, Convert.ToDouble(DataRepository.ExecuteScalar("SELECT \"Flaeche\" FROM \"Tab_Bauteil\" WHERE \"ID\" = ?", new DbParam("@i", wand.ID))));
        // The other row keeps its area of 1, so the update touched only the wall's row.
        Assert.Equal(1.0, Convert.ToDouble(DataRepository.ExecuteScalar("SELECT \"Flaeche\" FROM \"Tab_Bauteil\" WHERE \"ID\" = ?", new DbParam("@i", anderes.ID))));
        Assert.Equal("MANUELL", Herkunft(wand.ID));

        using (var v = DataRepository.Vorgang())
        {
            // Passing false writes the model's empty U_Herkunft as it is.
            GebaeudeZonenCtrl.BauteilAktualisieren(v, wand, false);
            v.Commit();
        }
        Assert.Equal("", Herkunft(wand.ID));
    }
}
