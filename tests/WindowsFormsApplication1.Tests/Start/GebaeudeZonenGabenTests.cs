/*
 * Tests for the zone paths that the building page hands out. Each test opens a fresh
 * TestDatenbank, creates the base schema and calls Seite, which inserts project 7 and returns the
 * page's named delegates. The test then casts the needed entry to its Func type by nameof. Catalog
 * tests work on Tab_Gebaeude_STAMM/Tab_Zone_STAMM and project tests on
 * Tab_Gebaeude/Tab_Zone/Tab_Bauteil. They call GebaeudeZonenweg.Speichern and check the tables
 * with raw SQL. New zones carry negative IDs, and the result maps them to the written keys. Two
 * tests render GebaeudeKatalogDialog with bUnit and drive it through component callbacks.
 */
using Bunit;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dienste;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Zonenwege des Gebäudekatalogdialogs: die Zonen eines Katalogsatzes und das Sichern der Zonen
/// in den Katalog und in die Projektkopie (mit Bauteilen und Luftströmen).
/// </summary>
[Collection("Datenbank")]
public class GebaeudeZonenGabenTests
{
    /// <summary>
    /// Skalar returns the first column of the first row; Id converts it to int and is used with
    /// INSERT … RETURNING "ID" to capture each generated key.
    /// </summary>
    private static object? Skalar(string sql) => DataRepository.ExecuteScalar(sql);
    private static int Id(string sql) => Convert.ToInt32(Skalar(sql));

    /// <summary>
    /// Needs the schema in place, so every test calls it after BasisschemaAnlegen; project 7 is the
    /// ID later queries filter on (ID_Projekt = 7).
    /// </summary>
    private static IReadOnlyDictionary<string, object> Seite()
    {
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Schule Nord')");
        return new ProjektDatenquelle().GebaeudeSeiteGaben(7);
    }

    [Fact]
    public void Katalogzonen_werden_gezeigt_geaendert_angelegt_und_entfernt_fremde_bleiben()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        var seite = Seite();
        // Two catalog buildings: idS is the one edited, idF only holds the zone Halle, which must
        // come through every save unchanged.
        int idS = Id("INSERT INTO \"Tab_Gebaeude_STAMM\" (\"Gebaeudename\", \"ReadOnly\") VALUES ('Schule 1970', 0) RETURNING \"ID\"");
        int idF = Id("INSERT INTO \"Tab_Gebaeude_STAMM\" (\"Gebaeudename\", \"ReadOnly\") VALUES ('Fremd', 0) RETURNING \"ID\"");
        // Uebergabe_Art is set only here, so the later check can show that a column the dialog
        // does not carry survives the update.
        int idA = Id($"INSERT INTO \"Tab_Zone_STAMM\" (\"ID_Gebaeude\", \"Bezeichner\", \"Rang\", \"Nutzflaeche\", \"Uebergabe_Art\") VALUES ({idS}, 'Klassen', 1, 800, 'HEIZKOERPER') RETURNING \"ID\"");
        Id($"INSERT INTO \"Tab_Zone_STAMM\" (\"ID_Gebaeude\", \"Bezeichner\", \"Rang\") VALUES ({idS}, 'Flur', 2) RETURNING \"ID\"");
        int idX = Id($"INSERT INTO \"Tab_Zone_STAMM\" (\"ID_Gebaeude\", \"Bezeichner\", \"Nutzflaeche\") VALUES ({idF}, 'Halle', 50) RETURNING \"ID\"");

        // KatalogGaben takes a building name and returns that record's gaben; the ! holds because
        // the name exists.
        var gaben = ((Func<string, IReadOnlyDictionary<string, object>?>)seite[nameof(GebaeudeDialog.KatalogGaben)])("Schule 1970")!;
        var weg = (GebaeudeZonenweg)gaben[nameof(GebaeudeKatalogDialog.Zonen)];
        Assert.True(weg.Katalog);
        // Expected order follows Rang, not insert order; the third test inserts Flur (Rang 2)
        // before Klassen (Rang 1) and still gets Klassen first.
        Assert.Equal(new[] { "Klassen", "Flur" }, weg.Zonen.Select(z => z.Bezeichner));
        using (var ctx = new BunitContext())
        {
            // Loose mode makes unplanned JS interop calls return defaults instead of throwing, so
            // the dialog renders without a browser.
            ctx.JSInterop.Mode = JSRuntimeMode.Loose;
            ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
            var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<GebaeudeKatalogDialog>(ctx, gaben.ToDictionary(g => g.Key, g => (object?)g.Value));
            var leiste = dialog.FindComponent<EPOS.UI.Bausteine.Bereichsleiste>();
            // Switching the area bar to "huelle" renders the zone list, which the next line
            // searches for Klassen.
            dialog.InvokeAsync(() => leiste.Instance.AktivChanged.InvokeAsync("huelle"));
            Assert.Contains("Klassen", dialog.Find(".epos-gebg-inhalt").TextContent);
        }

        // The complete state: Klassen changed, a new zone behind it, Flur gone; columns the dialog does not carry stay.
        var klassen = weg.Zonen[0].Kopie();
        klassen.Nutzflaeche = 750;
        // Flur is left out of the list, so saving deletes it; Mensa carries the temporary Id -1
        // and no air flows are sent.
        var stand = new ZonenstandDaten(new[] { klassen, new ZoneDaten { Id = -1, Bezeichner = "Mensa", Nutzflaeche = 200 } }, Array.Empty<ZonenluftstromDaten>());
        var e = weg.Speichern!(stand, "Schule 1970", false, true, false, "Schule 1970");
        Assert.True(e.Ok);
        // e.Zonen maps the temporary -1 to the key Mensa received in Tab_Zone_STAMM.
        int idM = e.Zonen[-1];
        // Klassen keeps HEIZKOERPER and Rang 1 while Nutzflaeche becomes 750; Mensa lands under
        // idS with Rang 2. Integers come back as long and areas as double, hence 1L and 750.0.
        Assert.Equal(new object[] { "Klassen", 750.0, "HEIZKOERPER", 1L, "Mensa", 200.0, 2L },
            DataRepository.GetDataTable($"SELECT \"Bezeichner\", \"Nutzflaeche\", \"Uebergabe_Art\", \"Rang\" FROM \"Tab_Zone_STAMM\" WHERE \"ID\" = {idA}").Rows[0].ItemArray.Take(4)
                .Concat(DataRepository.GetDataTable($"SELECT \"Bezeichner\", \"Nutzflaeche\", \"Rang\" FROM \"Tab_Zone_STAMM\" WHERE \"ID\" = {idM} AND \"ID_Gebaeude\" = {idS}").Rows[0].ItemArray));
        // Two rows left under idS means Flur was removed and Mensa added.
        Assert.Equal(2L, Skalar($"SELECT COUNT(*) FROM \"Tab_Zone_STAMM\" WHERE \"ID_Gebaeude\" = {idS}"));
        // The zone of the other building keeps its name and area.
        Assert.Equal(("Halle", 50.0), ((string)Skalar($"SELECT \"Bezeichner\" FROM \"Tab_Zone_STAMM\" WHERE \"ID\" = {idX}")!,
            Convert.ToDouble(Skalar($"SELECT \"Nutzflaeche\" FROM \"Tab_Zone_STAMM\" WHERE \"ID\" = {idX}"))));

        // After a rename the zones follow the opened record; after save-as those under the new name.
        DataRepository.ExecuteNonQuery($"UPDATE \"Tab_Gebaeude_STAMM\" SET \"Gebaeudename\" = 'Schule 1975' WHERE \"ID\" = {idS}");
        // With the real ID the next save updates row idA instead of inserting a new zone.
        klassen.Id = idA;
        klassen.Bezeichner = "Klassenräume";
        Assert.True(weg.Speichern(new ZonenstandDaten(new[] { klassen }, Array.Empty<ZonenluftstromDaten>()), null, false, false, false, "Schule 1970").Ok);
        Assert.Equal("Klassenräume", Skalar($"SELECT \"Bezeichner\" FROM \"Tab_Zone_STAMM\" WHERE \"ID\" = {idA}"));
        // The target record for the save-as must exist before the call, since the zones are
        // written under the record named Schule Kopie.
        int idK = Id("INSERT INTO \"Tab_Gebaeude_STAMM\" (\"Gebaeudename\", \"ReadOnly\") VALUES ('Schule Kopie', 0) RETURNING \"ID\"");
        Assert.True(weg.Speichern(new ZonenstandDaten(new[] { klassen }, Array.Empty<ZonenluftstromDaten>()), "Schule Kopie", false, true, true, "Schule Kopie").Ok);
        Assert.Equal("Klassenräume", Skalar($"SELECT \"Bezeichner\" FROM \"Tab_Zone_STAMM\" WHERE \"ID_Gebaeude\" = {idK}"));
        // The source record still has its two zones, so the save-as copied rather than moved them.
        Assert.Equal(2L, Skalar($"SELECT COUNT(*) FROM \"Tab_Zone_STAMM\" WHERE \"ID_Gebaeude\" = {idS}"));
        // Without a record (a new one not yet written) nothing is written.
        var neu = (GebaeudeZonenweg)((Func<string, IReadOnlyDictionary<string, object>?>)seite[nameof(GebaeudeDialog.KatalogGaben)])("")![nameof(GebaeudeKatalogDialog.Zonen)];
        // With nothing to write under, Speichern reports Ok false.
        Assert.False(neu.Speichern!(stand, null, false, false, false, "").Ok);
    }

    [Fact]
    public void Projektzonen_schreiben_Bauteile_und_Luftstroeme_mit_den_neuen_Nummern()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        var seite = Seite();
        // Haus gets the zone Wohnen with the wall Nordwand and the part Alt; Nachbar's zone Fremd
        // is the control that must stay untouched.
        int idG = Id("INSERT INTO \"Tab_Gebaeude\" (\"ID_Projekt\", \"Gebaeudename\") VALUES (7, 'Haus') RETURNING \"ID\"");
        int idZ = Id($"INSERT INTO \"Tab_Zone\" (\"ID_Gebaeude\", \"Bezeichner\", \"Rang\", \"Nutzflaeche\") VALUES ({idG}, 'Wohnen', 1, 100) RETURNING \"ID\"");
        int idB = Id($"INSERT INTO \"Tab_Bauteil\" (\"ID_Zone\", \"Bezeichner\", \"Bauteilart\", \"Flaeche\", \"U_Wert\") VALUES ({idZ}, 'Nordwand', 'AUSSENWAND', 30, 0.3) RETURNING \"ID\"");
        Id($"INSERT INTO \"Tab_Bauteil\" (\"ID_Zone\", \"Bezeichner\", \"Flaeche\") VALUES ({idZ}, 'Alt', 5) RETURNING \"ID\"");
        int idG2 = Id("INSERT INTO \"Tab_Gebaeude\" (\"ID_Projekt\", \"Gebaeudename\") VALUES (7, 'Nachbar') RETURNING \"ID\"");
        int idF = Id($"INSERT INTO \"Tab_Zone\" (\"ID_Gebaeude\", \"Bezeichner\", \"Nutzflaeche\") VALUES ({idG2}, 'Fremd', 40) RETURNING \"ID\"");

        // Project row for Haus with a project copy, so ProjektGaben serves its zones from
        // Tab_Zone.
        var zeile = new GebaeudeProjektZeile { IdZ = idG, Name = "Haus", HatProjektkopie = true };
        var gaben = ((Func<GebaeudeProjektZeile, IReadOnlyDictionary<string, object>?>)seite[nameof(GebaeudeDialog.ProjektGaben)])(zeile)!;
        var weg = (GebaeudeZonenweg)gaben[nameof(GebaeudeKatalogDialog.Zonen)];
        // Only the changed zone: its wall shrinks, the old part goes, a partition to the new zone comes; a new zone with an air flow.
        var wohnen = weg.Zonen.Single().Kopie();
        wohnen.Bauteile[0].Flaeche = 25;
        wohnen.Bauteile.RemoveAt(1);
        wohnen.Bauteile.Add(new BauteilDaten { Bezeichner = "Trennwand", Bauteilart = "INNENWAND", Randbedingung = "ZONE", IdNachbarzone = -1, Flaeche = 10 });
        var bad = new ZoneDaten { Id = -1, Bezeichner = "Bad", Nutzflaeche = 8 };
        // The air flow also uses -1 for its second zone and must be resolved to Bad's key when
        // written.
        var luft = new ZonenluftstromDaten { IdZoneA = idZ, IdZoneB = -1, Volumenstrom = 30 };
        var e = weg.Speichern!(new ZonenstandDaten(new[] { wohnen, bad }, new[] { luft }), "Schule Nord", false, false, false, "Haus");
        Assert.True(e.Ok);
        int idBad = e.Zonen[-1];
        // e.Bauteile lists a zone's part IDs in order: Nordwand keeps idB at index 0, Trennwand is
        // new at index 1, and Alt is gone, giving 2.
        Assert.Equal(2, e.Bauteile[idZ].Count);
        Assert.Equal(idB, e.Bauteile[idZ][0]);
        // The area changes to 25 while U_Wert 0.3, which the edit did not touch, stays.
        Assert.Equal((25.0, 0.3), (Convert.ToDouble(Skalar($"SELECT \"Flaeche\" FROM \"Tab_Bauteil\" WHERE \"ID\" = {idB}")),
            Convert.ToDouble(Skalar($"SELECT \"U_Wert\" FROM \"Tab_Bauteil\" WHERE \"ID\" = {idB}"))));
        Assert.Equal((long)idBad, Skalar($"SELECT \"ID_Nachbarzone\" FROM \"Tab_Bauteil\" WHERE \"ID\" = {e.Bauteile[idZ][1]}"));
        Assert.Equal(2L, Skalar($"SELECT COUNT(*) FROM \"Tab_Bauteil\" WHERE \"ID_Zone\" = {idZ}"));
        // e.Luftstroeme holds the written flow's ID; its ID_ZoneB must equal Bad's key, not -1.
        Assert.Equal((long)idBad, Skalar($"SELECT \"ID_ZoneB\" FROM \"Tab_Zonenluftstrom\" WHERE \"ID\" = {e.Luftstroeme!.Single()}"));
        // Reading again shows both zones; the other building's zone is untouched.
        Assert.Equal(new[] { "Wohnen", "Bad" }, weg.Neulesen!().Zonen.Select(z => z.Bezeichner));
        Assert.Equal(("Fremd", 40.0), ((string)Skalar($"SELECT \"Bezeichner\" FROM \"Tab_Zone\" WHERE \"ID\" = {idF}")!,
            Convert.ToDouble(Skalar($"SELECT \"Nutzflaeche\" FROM \"Tab_Zone\" WHERE \"ID\" = {idF}"))));
    }

    [Fact]
    public void Katalogsatz_kommt_mit_Werten_und_Zonen_ins_Projekt_und_wird_ohne_Ausgelieferte_geloescht()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        var seite = Seite();
        // Raumsolltemperatur_Tag 21 on the catalog record is checked later on the project copy;
        // Ausgeliefert has ReadOnly 1 and must not be deletable.
        int idS = Id("INSERT INTO \"Tab_Gebaeude_STAMM\" (\"Gebaeudename\", \"Raumsolltemperatur_Tag\", \"ReadOnly\") VALUES ('Schule 1970', 21, 0) RETURNING \"ID\"");
        DataRepository.ExecuteNonQuery($"INSERT INTO \"Tab_Zone_STAMM\" (\"ID_Gebaeude\", \"Bezeichner\", \"Rang\", \"Nutzflaeche\") VALUES ({idS}, 'Flur', 2, 90), ({idS}, 'Klassen', 1, 800)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Gebaeude_STAMM\" (\"Gebaeudename\", \"ReadOnly\") VALUES ('Ausgeliefert', 1)");

        // StammSatz copies the catalog record into project 7 and returns the row: HatProjektkopie
        // true, IdKatalog idS, Zonenzahl 2.
        var zeile = ((Func<string, GebaeudeProjektZeile?>)seite[nameof(GebaeudeDialog.StammSatz)])("Schule 1970")!;
        Assert.Equal((true, idS, 2), (zeile.HatProjektkopie, zeile.IdKatalog!.Value, zeile.Zonenzahl));
        Assert.Equal(21.0, Convert.ToDouble(Skalar($"SELECT \"Raumsolltemperatur_Tag\" FROM \"Tab_Gebaeude\" WHERE \"ID\" = {zeile.IdZ} AND \"ID_Projekt\" = 7")));
        Assert.Equal(new[] { "Klassen", "Flur" }, GebaeudeZonenweg(zeile.IdZ).Zonen.Select(z => z.Bezeichner));
        // An unknown name gives null and copies nothing.
        Assert.Null(((Func<string, GebaeudeProjektZeile?>)seite[nameof(GebaeudeDialog.StammSatz)])("Unbekannt"));

        // KatalogLoeschsperre returns a message text; an empty string means the record may be
        // deleted.
        var sperre = (Func<string, string>)seite[nameof(GebaeudeDialog.KatalogLoeschsperre)];
        var loeschen = (Func<string, bool>)seite[nameof(GebaeudeDialog.KatalogLoeschen)];
        Assert.NotEqual("", sperre("Ausgeliefert"));
        Assert.False(loeschen("Ausgeliefert"));
        Assert.Equal("", sperre("Schule 1970"));
        Assert.True(loeschen("Schule 1970"));
        // After deletion the catalog zones are gone, the project copy loses its ID_Stamm link but
        // keeps its two zones, and only Ausgeliefert remains in the catalog.
        Assert.Equal(0L, Skalar($"SELECT COUNT(*) FROM \"Tab_Zone_STAMM\" WHERE \"ID_Gebaeude\" = {idS}"));
        Assert.True(Skalar($"SELECT \"ID_Stamm\" FROM \"Tab_Gebaeude\" WHERE \"ID\" = {zeile.IdZ}") is null or DBNull);
        Assert.Equal(2L, Skalar($"SELECT COUNT(*) FROM \"Tab_Zone\" WHERE \"ID_Gebaeude\" = {zeile.IdZ}"));
        Assert.Equal(1L, Skalar("SELECT COUNT(*) FROM \"Tab_Gebaeude_STAMM\""));
    }

    [Fact]
    public void Im_Gebaeudeeditor_des_Projekts_entfernte_Zone_ist_nach_OK_aus_Tab_Zone()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        var seite = Seite();
        int idG = Id("INSERT INTO \"Tab_Gebaeude\" (\"ID_Projekt\", \"Gebaeudename\") VALUES (7, 'Haus') RETURNING \"ID\"");
        Id($"INSERT INTO \"Tab_Zone\" (\"ID_Gebaeude\", \"Bezeichner\", \"Rang\", \"Nutzflaeche\") VALUES ({idG}, 'Wohnen', 1, 100) RETURNING \"ID\"");
        int idB = Id($"INSERT INTO \"Tab_Zone\" (\"ID_Gebaeude\", \"Bezeichner\", \"Rang\", \"Nutzflaeche\") VALUES ({idG}, 'Bad', 2, 8) RETURNING \"ID\"");
        DataRepository.ExecuteNonQuery($"INSERT INTO \"Tab_Bauteil\" (\"ID_Zone\", \"Bezeichner\", \"Flaeche\") VALUES ({idB}, 'Fliesenwand', 5)");

        var gaben = ((Func<GebaeudeProjektZeile, IReadOnlyDictionary<string, object>?>)seite[nameof(GebaeudeDialog.ProjektGaben)])(
            new GebaeudeProjektZeile { IdZ = idG, Name = "Haus", HatProjektkopie = true })!;
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        // Renders the project copy's dialog and switches to the envelope area, where BereichHuelle
        // offers zone removal.
        var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<GebaeudeKatalogDialog>(ctx, gaben.ToDictionary(g => g.Key, g => (object?)g.Value));
        var leiste = dialog.FindComponent<EPOS.UI.Bausteine.Bereichsleiste>();
        dialog.InvokeAsync(() => leiste.Instance.AktivChanged.InvokeAsync("huelle"));
        // „Zone entfernen“ am Bad, die Nachfrage mit Ja, dann OK.
        var huelle = dialog.FindComponent<EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche.BereichHuelle>();
        // ZoneEntfernen takes the zone's ID, here Bad's; the primary button of the Rueckfrage
        // answers yes and the primary button of the last SpeichernLeiste confirms with OK.
        dialog.InvokeAsync(() => huelle.Instance.ZoneEntfernen.InvokeAsync(idB));
        dialog.FindComponent<EPOS.UI.Bausteine.Rueckfrage>().Find("button.epos-knopf--primaer").Click();
        dialog.FindComponents<EPOS.UI.Bausteine.SpeichernLeiste>().Last().Find("button.epos-knopf--primaer").Click();

        // An empty Meldung means the save raised no error.
        Assert.Equal("", dialog.Instance.Meldung);
        Assert.Equal(new[] { "Wohnen" }, GebaeudeZonenweg(idG).Zonen.Select(z => z.Bezeichner));
        // Removing the zone also removed the part Fliesenwand that hung on it.
        Assert.Equal(0L, Skalar($"SELECT COUNT(*) FROM \"Tab_Bauteil\" WHERE \"ID_Zone\" = {idB}"));
    }

    [Fact]
    public void Der_Profilkatalog_des_Blatts_A_oeffnet_das_Profilblatt_auch_wenn_das_Fokusmerken_erst_spaeter_antwortet()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        var seite = Seite();
        int idS = Id("INSERT INTO \"Tab_Gebaeude_STAMM\" (\"Gebaeudename\", \"ReadOnly\") VALUES ('Schule 1970', 0) RETURNING \"ID\"");
        Id($"INSERT INTO \"Tab_Zone_STAMM\" (\"ID_Gebaeude\", \"Bezeichner\", \"Rang\", \"Nutzflaeche\") VALUES ({idS}, 'Klassen', 1, 800) RETURNING \"ID\"");
        var gaben = ((Func<string, IReadOnlyDictionary<string, object>?>)seite[nameof(GebaeudeDialog.KatalogGaben)])("Schule 1970")!;
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        // Das Merken des Fokus antwortet wie im Browser erst nach dem Klick.
        var fokus = ctx.JSInterop.SetupModule("./_content/EPOS.UI/epos-sprung.js").SetupVoid("fokusMerken");
        var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<GebaeudeKatalogDialog>(ctx, gaben.ToDictionary(g => g.Key, g => (object?)g.Value));
        var leiste = dialog.FindComponent<EPOS.UI.Bausteine.Bereichsleiste>();
        dialog.InvokeAsync(() => leiste.Instance.AktivChanged.InvokeAsync("huelle"));
        dialog.Find("button.epos-gbb-zne-kopf-blatt-a").Click();
        dialog.Find("button.epos-gebg-blatt-a-katalog").Click();
        // Completing the pending call only now shows the profile sheet opens even when the focus
        // answer arrives late; WaitForAssertion retries until .epos-raumnutzung is rendered.
        dialog.InvokeAsync(() => fokus.SetVoidResult());
        dialog.WaitForAssertion(() => Assert.NotEmpty(dialog.FindAll(".epos-raumnutzung")));
    }

    /// <summary>
    /// Calls such as GebaeudeZonenweg(idG) bind to this method, which reads the zones of a project
    /// building from the database.
    /// </summary>
    private static GebaeudeZonenweg GebaeudeZonenweg(int idGebaeude) => ProjektDatenquelle.GebaeudeZonenweg(idGebaeude);
}
