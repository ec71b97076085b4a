/*
 * Tests the project values of the building editor, taken from the Gaben that ProjektGaben returns
 * for a project row. The first test writes the system coupling, the heat-up setting and the
 * hot-water configuration for project 7. It then fetches the Gaben anew and checks that the same
 * values come back. The second builds a boiler, a CHP unit and a buffer with one blocking window.
 * It checks the schedule card that FahrplanLesen builds from them.
 */
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Projektwerte des Gebäudeeditors aus der Projektquelle: Projektkonfiguration (Anlagenkopplung,
/// Aufheizvorgabe) und Brauchwasserkonfiguration (Zirkulation, Desinfektion) im Einstellungssatz,
/// geschrieben über die Gaben des Projektsatzes und beim Wiederöffnen wieder gelesen.
/// </summary>
[Collection("Datenbank")]
public class GebaeudeProjektkonfigurationGabenTests
{
    [Fact]
    public void Projektsatz_schreibt_Kopplung_Aufheizen_Zirkulation_und_Desinfektion_und_liest_sie_wieder()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        // The project is inserted directly with climate region 3; no import is involved in these
        // tests.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\", \"ID_Klimaregion\") VALUES (7, 'Schule Nord', 3)");
        // RETURNING ID hands back the new building id. The model VDI6007 matters for the
        // AlleTagesbilanz check.
        int idG = Convert.ToInt32(DataRepository.ExecuteScalar(
            "INSERT INTO \"Tab_Gebaeude\" (\"ID_Projekt\", \"Gebaeudename\", \"Gebaeude_Modell\") VALUES (7, 'Turnhalle', 'VDI6007') RETURNING \"ID\""));
        // The row is built by hand and marked as a project copy, so ProjektGaben serves it.
        var zeile = new GebaeudeProjektZeile { IdZ = idG, Name = "Turnhalle", HatProjektkopie = true };
        // Each call builds a fresh data source and Gaben, so values read through it come from the
        // database and not from earlier delegates.
        IReadOnlyDictionary<string, object> Oeffnen() =>
            ((Func<GebaeudeProjektZeile, IReadOnlyDictionary<string, object>?>)new ProjektDatenquelle().GebaeudeSeiteGaben(7)[nameof(GebaeudeDialog.ProjektGaben)])(zeile)!;

        var gaben = Oeffnen();
        // This delegate is kept and called again at the end after a direct database change.
        var laden = (Func<int, GebaeudeProjektkonfiguration?>)gaben[nameof(GebaeudeKatalogDialog.ProjektkonfigurationLaden)];
        // Without a settings row the project is uncoupled, heat-up off; a VDI 6007 building is not all daily balance.
        GebaeudeProjektkonfiguration leer = laden(7)!;
        Assert.Equal((null, false, false), (leer.Stufe, leer.Aufheizen.An, leer.AlleTagesbilanz));

        // Heat-up on, reserve 0.25 and a surcharge of 3 h, with type ART_FEST; these three values
        // are read back later.
        var aufheizen = new Aufheizvorgabe(true, null, null, 0.25, Aufheizvorgabe.ART_FEST, 3, null);
        var schreiben = (Func<int, GebaeudeProjektkonfiguration, string>)gaben[nameof(GebaeudeKatalogDialog.ProjektkonfigurationSchreiben)];
        // Writing the project configuration reports success with an empty string.
        Assert.Equal("", schreiben(7, new GebaeudeProjektkonfiguration { Stufe = "AK1", Aufheizen = aufheizen }));
        var bw = (Func<BrauchwasserKonfigDaten, string?>)gaben[nameof(GebaeudeKatalogDialog.BrauchwasserKonfigSchreiben)];
        var konfig = new BrauchwasserKonfigDaten
        {
            ZirkulationLeistungKw = 1.5, ZirkulationLaufzeitHd = 16, DesinfektionAktiv = true,
            DesinfektionIntervallTage = 7, DesinfektionStunde = 2, DesinfektionZielC = 70, DesinfektionVolumenL = 300,
        };
        // The hot-water writer reports success with null, unlike the project writer.
        Assert.Null(bw(konfig));

        // Reopened: the editor reads the same values back; the heat-up set-up is the one the simulation view stores.
        gaben = Oeffnen();
        GebaeudeProjektkonfiguration wieder = ((Func<int, GebaeudeProjektkonfiguration?>)gaben[nameof(GebaeudeKatalogDialog.ProjektkonfigurationLaden)])(7)!;
        Assert.Equal("AK1", wieder.Stufe);
        // Reopened values: heat-up on, reserve 0.25, surcharge 3 h and the fixed type.
        Assert.Equal((true, 0.25, 3, true), (wieder.Aufheizen.An, wieder.Aufheizen.Reserve!.Value, wieder.Aufheizen.AufschlagH!.Value, wieder.Aufheizen.IstFest));
        var stand = ((Func<BrauchwasserstandDaten?>)gaben[nameof(GebaeudeKatalogDialog.BrauchwasserstandLaden)])()!;
        // The reread hot-water configuration must equal the one written.
        Assert.Equal(konfig, stand.Konfig);
        // The coupling level is stored in the settings table under the project id.
        Assert.Equal("AK1", DataRepository.ExecuteScalar("SELECT \"Anlagenkopplung\" FROM \"Tab_Einstellungen\" WHERE \"ID_Projekt\" = 7"));

        // A project whose buildings all run the daily balance has the coupling blocked.
        DataRepository.ExecuteNonQuery($"UPDATE \"Tab_Gebaeude\" SET \"Gebaeude_Modell\" = 'TAGESBILANZ' WHERE \"ID\" = {idG}");
        // Switching the only building to TAGESBILANZ makes every building run the daily balance,
        // which the loader reports.
        Assert.True(laden(7)!.AlleTagesbilanz);
    }
    [Fact]
    public void Fahrplankarte_nennt_je_Erzeuger_Sperre_Wochenstunden_Vorlauf_und_ob_er_einen_Fahrplan_traegt()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\", \"ID_Klimaregion\") VALUES (7, 'Schule Nord', 3)");
        int idG = Convert.ToInt32(DataRepository.ExecuteScalar(
            "INSERT INTO \"Tab_Gebaeude\" (\"ID_Projekt\", \"Gebaeudename\") VALUES (7, 'Turnhalle') RETURNING \"ID\""));
        // Boiler with a supply temperature of 70, which comes back as the maximum supply on the
        // card.
        int kessel = Convert.ToInt32(DataRepository.ExecuteScalar("INSERT INTO \"Tab_Energieanlagen\" (\"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_Kessel\", \"Vorlauf\") "
            + "VALUES (7, 2, 'Kessel', 1, 70) RETURNING \"ID\""));
        // Blocked Monday to Friday (mask 31) from 6:00 for 2.5 h: three started hours on five days.
        DataRepository.ExecuteNonQuery($"INSERT INTO \"Tab_Sperrfenster\" (\"ID_Energieanlage\", \"VonH\", \"DauerH\", \"Reihenfolge\", \"Wochentage\") VALUES ({kessel}, 6, 2.5, 1, 31)");
        // CHP unit without any blocking window.
        int bhkw = Convert.ToInt32(DataRepository.ExecuteScalar("INSERT INTO \"Tab_Energieanlagen\" (\"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_BHKW\") VALUES (7, 3, 'BHKW', 1) RETURNING \"ID\""));
        // Buffer of type 12, which the card leaves out.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_PUFFER\") VALUES (7, 12, 'Puffer', 1)");
        var zeile = new GebaeudeProjektZeile { IdZ = idG, Name = "Turnhalle", HatProjektkopie = true };
        var gaben = ((Func<GebaeudeProjektZeile, IReadOnlyDictionary<string, object>?>)new ProjektDatenquelle().GebaeudeSeiteGaben(7)[nameof(GebaeudeDialog.ProjektGaben)])(zeile)!;

        FahrplanKarteDaten karte = ((Func<int, FahrplanKarteDaten?>)gaben[nameof(GebaeudeKatalogDialog.FahrplanLesen)])(7)!;
        // The buffer is no generator; the blocked boiler carries a schedule, the free CHP does not.
        Assert.Equal(new[] { kessel, bhkw }, karte.Erzeuger.Select(e => e.IdAnlage));
        FahrplanErzeugerZeile k = karte.Erzeuger[0];
        // Three started hours on five days gives 3 × 5 = 15 blocked week hours. The supply maximum
        // is 70, and the boiler carries a schedule.
        Assert.Equal((15, 0, 70.0, true), (k.WochenstundenAus, k.WochenstundenTeil, k.VorlaufMaxC!.Value, k.TraegtFahrplan));
        // The window comes back as stored: from 6, lasting 2.5 h, on mask 31.
        Assert.Equal(new FahrplanSperrfenster(6, 2.5, 31), k.Fenster.Single());
        Assert.False(karte.Erzeuger[1].TraegtFahrplan);
        // One generator with a schedule is enough for the card to report that some schedule
        // exists.
        Assert.True(karte.IrgendeinFahrplan);
    }
}
