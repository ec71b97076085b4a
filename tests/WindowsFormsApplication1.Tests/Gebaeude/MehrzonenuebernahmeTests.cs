/*
 * Runs the multi-zone takeover against a test database. A first import writes zones, components,
 * the source, surface bindings and building conditioning. A re-import then merges with what is
 * stored, including hand-made entries. Vorschlag builds a proposal with one zone and one exterior
 * wall per tuple, plus one room assigned to the last zone. The Datenbank collection stops these
 * tests from running in parallel with other classes of that collection.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

[Collection("Datenbank")]
public class MehrzonenuebernahmeTests
{
    private static GebaeudeBauteilvorschlag Vorschlag(string nameZone1, params (int Id, string Kennung, string Name)[] zonen)
    {
        var v = new GebaeudeBauteilvorschlag();
        for (int i = 0; i < zonen.Length; i++)
        {
            var wand = new BauteilModel { Bezeichner = "AW " + zonen[i].Name, Bauteilart = "AUSSENWAND", Randbedingung = "AUSSENLUFT", Flaeche = 10 + i, U_Wert = 0.3 };
            // The first zone takes nameZone1 instead of its tuple name, which lets a re-import
            // rename Z1 while keeping its Kennung Z1.
            v.Zonen.Add(new ZoneModel { ID = zonen[i].Id, Bezeichner = i == 0 ? nameZone1 : zonen[i].Name, Quellkennung = zonen[i].Kennung, Nutzflaeche = 50, Bauteile = [wand] });
            // The row key W-<Kennung> ties the row to the wall, and Zone is the index into
            // v.Zonen.
            v.Zeilen.Add(new GebaeudeBauteilzeile(wand, null!, "WAND", "W-" + zonen[i].Kennung, "A") { Zone = i });
        }
        // Room R-1 points at the last zone through the Id used in the proposal.
        v.Raeume.Add(new GebaeudeQuellzuordnung("RAUM", "R-1", ImportZiel.Zone, zonen[^1].Id));
        return v;
    }

    [Fact]
    public void Uebernahme_schreibt_Zonen_Quelle_und_Flaechen_und_fuehrt_den_Wiederimport_mit_dem_Bestand_zusammen()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        // RETURNING yields the ID of the new building.
        int gebaeude = Convert.ToInt32(DataRepository.ExecuteScalar(
            "INSERT INTO \"Tab_Gebaeude\" (\"ID_Projekt\") VALUES (?) RETURNING \"ID\"", new DbParam("@p", 3)));
        // This surface row names W-Z2 and room R-1. After the takeover it must be bound to the Bad
        // wall and the Bad zone.
        var flaeche = new Bauteilflaechenzeile("F-1", "W-Z2", "R-1", null!, "EG", "[]", "[]", 90, 180, 11, "AUSSEN", "AUSSENWAND", false, "IFC", "");
        var heizsoll = new Groessenkonditionierung
        {
            Groesse = Konditionierungsgroesse.Heizsoll,
            Kalender = new Konditionierungskalender(Konditionierungsgroesse.Heizsoll, Kalenderangabe.AusWert(20.5)),
        };
        var erste = new GebaeudeImportHerkunft(new GebaeudeQuelle("IFC", @"C:\Plaene\haus.ifc", "ABC", 123), [],
            Vorschlag("Wohnen", (-1, "Z1", "Wohnen"), (-2, "Z2", "Bad")),
            Gebaeudekonditionierung: new Zonenkonditionierung { Zone = "Haus", Groessen = [heizsoll] },
            Bauteilflaechen: new Bauteilflaechensatz([], [flaeche]));

        // First import with the removal flag off; the re-imports below pass true.
        var ergebnis = MehrzonenuebernahmeCtrl.Zusammenfuehren(gebaeude, erste, false);

        Assert.True(ergebnis.Ok, ergebnis.Meldung);
        Assert.Equal(2, ergebnis.Zonen);
        var zonen = new GebaeudeZonenCtrl().LesenJeGebaeude(gebaeude);
        Assert.Equal(new[] { "Wohnen", "Bad" }, zonen.Select(z => z.Bezeichner));
        Assert.Equal("AW Bad", Assert.Single(zonen[1].Bauteile).Bezeichner);
        var quelle = MehrzonenuebernahmeCtrl.Quelle(gebaeude);
        // Only the file name is kept from the full path.
        Assert.Equal(("IFC", "haus.ifc", "ABC", 123L), (quelle.Format, quelle.Dateiname, quelle.Hash, quelle.Groesse));
        var gebunden = Assert.Single(GebaeudeImportCtrl.LesenBauteilflaechenDesGebaeudes(gebaeude));
        Assert.Equal((zonen[1].Bauteile[0].ID, zonen[1].ID), (gebunden.IdBauteil, gebunden.IdZone));
        var kalender = new KonditionierungCtrl().Kalender(KonditionierungCtrl.Eigner.Gebaeude(gebaeude), out string nutzung);
        // The building's heating setpoint calendar and usage name come from
        // Gebaeudekonditionierung.
        Assert.Equal((20.5, "Haus"), (kalender[Konditionierungsgroesse.Heizsoll].Grundangabe.Wert, nutzung));

        // Von Hand nachgetragen: die Bewohnerzahl, die die Datei nicht nennt, und eine Zone ohne Kennung.
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Zone\" SET \"Bewohner\" = 3 WHERE \"ID\" = ?", new DbParam("@z", zonen[0].ID));
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Zone\" (\"ID_Gebaeude\", \"Bezeichner\", \"Rang\") VALUES (?, 'Keller', 9)", new DbParam("@g", gebaeude));

        // Die neue Datei nennt Z1 umbenannt und Z2 nicht mehr.
        var zweite = new GebaeudeImportHerkunft(new GebaeudeQuelle("IFC", "haus.ifc", "DEF", 124), [],
            Vorschlag("Wohnen/Essen", (-7, "Z1", "Wohnen")));
        // The re-import runs with removal on, and Z1 is matched by its Kennung, not by its name.
        Assert.True(MehrzonenuebernahmeCtrl.Zusammenfuehren(gebaeude, zweite, true).Ok);

        var danach = new GebaeudeZonenCtrl().LesenJeGebaeude(gebaeude);
        // Bad is gone. Keller stays because it has no Kennung from the file.
        Assert.Equal(new[] { "Wohnen/Essen", "Keller" }, danach.Select(z => z.Bezeichner));
        // The matched zone keeps its database ID, the hand-entered occupant count and its wall's
        // ID.
        Assert.Equal((zonen[0].ID, 3.0), (danach[0].ID, danach[0].Bewohner!.Value));
        Assert.Equal(zonen[0].Bauteile[0].ID, Assert.Single(danach[0].Bauteile).ID);
        // The new source replaces the old one rather than adding a second.
        Assert.Equal("DEF", Assert.Single(new GebaeudeImportCtrl().LesenQuellen(gebaeude)).Hash);
        Assert.Equal(3L, Convert.ToInt64(DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Importzuordnung\"")));
    }

    [Fact]
    public void Wiederimport_mit_Entfernen_behaelt_ein_von_Hand_angelegtes_Bauteil_einer_entfallenden_Zone()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        int gebaeude = Convert.ToInt32(DataRepository.ExecuteScalar(
            "INSERT INTO \"Tab_Gebaeude\" (\"ID_Projekt\") VALUES (?) RETURNING \"ID\"", new DbParam("@p", 3)));
        var erste = new GebaeudeImportHerkunft(new GebaeudeQuelle("IFC", "haus.ifc", "ABC", 123), [],
            Vorschlag("Wohnen", (-1, "Z1", "Wohnen"), (-2, "Z2", "Bad")));
        Assert.True(MehrzonenuebernahmeCtrl.Zusammenfuehren(gebaeude, erste, false).Ok);
        var bad = new GebaeudeZonenCtrl().LesenJeGebaeude(gebaeude)[1];
        // Von Hand im Bad nachgetragen, ohne Kennung der Datei.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Bauteil\" (\"ID_Zone\", \"Bezeichner\", \"Bauteilart\", \"Flaeche\") VALUES (?, 'IW Hand', 'INNENWAND', 4)",
            new DbParam("@z", bad.ID));

        // Die neue Datei nennt Z2 nicht mehr; Entfallendes wird entfernt.
        var zweite = new GebaeudeImportHerkunft(new GebaeudeQuelle("IFC", "haus.ifc", "DEF", 124), [],
            Vorschlag("Wohnen", (-7, "Z1", "Wohnen")));
        Assert.True(MehrzonenuebernahmeCtrl.Zusammenfuehren(gebaeude, zweite, true).Ok);

        // The hand-made wall survives the removal of its zone's imported content, while the file's
        // wall AW Bad is deleted.
        Assert.Equal(1L, Convert.ToInt64(DataRepository.ExecuteScalar(
            "SELECT COUNT(*) FROM \"Tab_Bauteil\" WHERE \"Bezeichner\" = 'IW Hand'")));
        Assert.Equal(0L, Convert.ToInt64(DataRepository.ExecuteScalar(
            "SELECT COUNT(*) FROM \"Tab_Bauteil\" WHERE \"Bezeichner\" = 'AW Bad'")));
    }
}
