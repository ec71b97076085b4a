/*
 * Tests ZonenplanCtrl.NutzungUebernehmen, which turns a room-use profile into calendar rows of one
 * zone; a null result means accepted, a non-null one rejected. Each test inserts zones and
 * profiles directly, calls the method and reads the zone's calendar back through Kalender.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

[Collection("Datenbank")]
public class ZonenplanNutzungTests
{
    /// <summary>
    /// Rows of one zone in ID order, the order they were written; DBNull becomes null and the
    /// nominal value is rounded to six places so computed values compare exactly.
    /// </summary>
    private static (string Groesse, double? Wert, double? Nennwert)[] Kalender(int idZone) =>
        DataRepository.GetDataTable("SELECT \"Groesse\", \"Wert\", \"Nennwert\", \"Nutzung\" FROM \"Tab_Konditionierungskalender\" "
            + "WHERE \"ID_Zone\" = ? ORDER BY \"ID\"", new DbParam("@z", idZone)).Rows.Cast<System.Data.DataRow>()
            .Select(r => ((string)r[0], r[1] is DBNull ? (double?)null : Convert.ToDouble(r[1]),
                          r[2] is DBNull ? (double?)null : Math.Round(Convert.ToDouble(r[2]), 6)))
            .ToArray();

    [Fact]
    public void Profil_wird_zu_Kalendern_der_Zone_umgerechnet_und_Ungesetztes_benannt()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Zone\" (\"ID\", \"ID_Gebaeude\") VALUES (1, 5), (2, 5)");
        // Profile 1: area-related outside air, persons with default heat; profile 2: air per person
        // without area per person, devices.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Raumnutzungsprofil\" (\"ID\", \"Bezeichner\", \"Heiz_Soll\", "
            + "\"Aussenluft\", \"Aussenluft_Einheit\", \"Personen_Flaeche\", \"Personen_Anteil\") VALUES (1, 'Büro', 21, 4, 'm3/hm2', 10, 0.5)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Raumnutzungsprofil\" (\"ID\", \"Bezeichner\", \"Kuehl_Soll\", "
            + "\"Aussenluft_Einheit\", \"Geraete_Leistung\") VALUES (2, 'Lager', 26, '1/h', 5)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Konditionierungskalender\" (\"ID_Gebaeude\", \"ID_Zone\", \"Groesse\", \"Wert\") "
            + "VALUES (5, 2, 'KUEHLSOLL', 24)");

        var ungesetzt = new List<string>();
        Assert.Null(ZonenplanCtrl.NutzungUebernehmen(5, 1, new Planprofil(1, "Büro"), 100, 2.5, false, ungesetzt, false));
        Assert.Empty(ungesetzt);
        // From 100 m² and 2.5 m: 4 m³/(h·m²) · 100 / 250 m³ = 1.6 1/h; 100 m² / 10 m² = 10 persons
        // at share 0.5, whose 700 matches 70 W each.
        Assert.Equal(new (string, double?, double?)[] { ("HEIZSOLL", 21, null), ("LUEFTUNG", 1, 1.6), ("PERSONEN", 0.5, 700) },
            Kalender(1));
        // The zone records the profile it took as # followed by the profile ID.
        Assert.Equal("#1", DataRepository.ExecuteScalar("SELECT \"Nutzungsprofil\" FROM \"Tab_Zone\" WHERE \"ID\" = 1"));

        // Without area the devices stay unset; the zone's own cooling calendar is kept unless replaced.
        Assert.Null(ZonenplanCtrl.NutzungUebernehmen(5, 2, new Planprofil(2, "Lager"), null, 3, false, ungesetzt, false));
        // The list is shared across calls and got nothing on the first, so it holds only this
        // call's unset item.
        Assert.Equal(new[] { "GERAETE" }, ungesetzt);
        Assert.Equal(new (string, double?, double?)[] { ("KUEHLSOLL", 24, null) }, Kalender(2));
        // With the sixth argument true the zone's cooling calendar is replaced by the profile's 26
        // °C, and 5 W/m² on 40 m² gives 200 W of devices.
        Assert.Null(ZonenplanCtrl.NutzungUebernehmen(5, 2, new Planprofil(2, "Lager"), 40, 3, true, null, false));
        Assert.Equal(new (string, double?, double?)[] { ("KUEHLSOLL", 26, null), ("GERAETE", 1, 200) }, Kalender(2));
    }

    [Fact]
    public void Profil_ausserhalb_des_Katalogs_oder_fremde_Zone_schreibt_nichts()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Zone\" (\"ID\", \"ID_Gebaeude\") VALUES (1, 5)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Raumnutzungsprofil\" (\"ID\", \"Bezeichner\", \"Heiz_Soll\") VALUES (1, 'Büro', 21)");

        // Rejected: a profile outside the catalogue, a profile ID absent from the table, and
        // building 6, which does not own zone 1.
        Assert.NotNull(ZonenplanCtrl.NutzungUebernehmen(5, 1, new Planprofil(null, "Frei", NichtImKatalog: true), 10, 3, false, null, false));
        Assert.NotNull(ZonenplanCtrl.NutzungUebernehmen(5, 1, new Planprofil(9, "Fehlt"), 10, 3, false, null, false));
        Assert.NotNull(ZonenplanCtrl.NutzungUebernehmen(6, 1, new Planprofil(1, "Büro"), 10, 3, false, null, false));
        Assert.Empty(Kalender(1));
    }
}
