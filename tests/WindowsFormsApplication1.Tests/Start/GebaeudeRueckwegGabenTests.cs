/*
 * Tests, each on a freshly migrated database, the dictionary that
 * ProjektDatenquelle.GebaeudeSeiteGaben builds for project 7. Each test seeds tables with raw SQL
 * and looks entries up by the nameof of a dialog member. It casts each entry to its exact delegate
 * type, calls it, and then checks the returned records or the rows it wrote. StammSatz is the
 * usual way in: for a catalog name it yields a row whose IdZ is a new record in Tab_Gebaeude. The
 * "Datenbank" collection keeps xUnit from running these tests in parallel with each other, because
 * they share the database access through DataRepository.
 */
using Bunit;
using EPOS.UI.Dialoge.Bedarf;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Gaben der Gebäudeliste aus der Projektquelle auf neuer Datenbank: der Rückweg einer Projektkopie in
/// den Katalog (neu unter freiem Namen, dann über den Ursprung), der Löschhinweis und das Speichern der Liste.
/// </summary>
[Collection("Datenbank")]
public class GebaeudeRueckwegGabenTests
{
    private static object? Skalar(string sql) => DataRepository.ExecuteScalar(sql);

    [Fact]
    public void Rueckweg_legt_neuen_Satz_an_und_ueberschreibt_dann_den_Ursprung_mit_Werten_und_Zonen()
    {
        using var db = new TestDatenbank();
        // Migration runs after the database object exists and before any INSERT, because the
        // seeding SQL needs the tables.
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Haus')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Gebaeude_STAMM\" (\"Gebaeudename\", \"Flaeche\", \"ReadOnly\") VALUES ('Buero Nord', 500, 0)");
        // The values are plain objects, so each one must be cast to the exact delegate type; a
        // mismatched signature throws InvalidCastException at the cast.
        var seite = new ProjektDatenquelle().GebaeudeSeiteGaben(7);
        // The call creates the project copy in Tab_Gebaeude; the UPDATE and INSERT below address
        // that copy through IdZ.
        var zeile = ((Func<string, GebaeudeProjektZeile?>)seite[nameof(GebaeudeDialog.StammSatz)])("Buero Nord")!;
        // Die Projektkopie bekommt eine andere Fläche und eine Zone.
        DataRepository.ExecuteNonQuery($"UPDATE \"Tab_Gebaeude\" SET \"Nutzflaeche\" = 640 WHERE \"ID\" = {zeile.IdZ}");
        DataRepository.ExecuteNonQuery($"INSERT INTO \"Tab_Zone\" (\"ID_Gebaeude\", \"Bezeichner\", \"Nutzflaeche\") VALUES ({zeile.IdZ}, 'Flur', 40)");

        var vorschau = ((Func<GebaeudeProjektZeile, GebaeudeRueckwegVorschau?>)seite[nameof(GebaeudeDialog.RueckwegVorschau)])(zeile)!;
        // The catalog already holds "Buero Nord", so the preview suggests the free name "Buero
        // Nord (2)".
        Assert.Equal(("Buero Nord", Rueckwegabsage.Keine, "Buero Nord (2)"), (vorschau.NameUrsprung, vorschau.Ueberschreiben, vorschau.Namensvorschlag));
        // The catalog's Flaeche of 500 is compared with the copy's Nutzflaeche of 640, and both
        // appear as strings.
        Assert.Contains(vorschau.Abweichungen, a => a.Spalte == "Flaeche" && a.Ursprung == "500" && a.Projekt == "640");
        // There is one child-count entry, for zones, and it reflects the single 'Flur' zone
        // inserted into the copy.
        Assert.Equal(new GebaeudeKindzahl("Zonen", 1, 0), vorschau.Kindzeilen.Single());
        // Ein Name, den der Katalog führt, ist belegt, gleich welcher Schreibung.
        Assert.True(((Func<string, bool>)seite[nameof(GebaeudeDialog.RueckwegNameBelegt)])("buero nord"));

        // The arguments are the row, the overwrite flag and the name for a new record.
        var rueckweg = (Func<GebaeudeProjektZeile, bool, string?, GebaeudeDbUebernahme?>)seite[nameof(GebaeudeDialog.Rueckweg)];
        var neu = rueckweg(zeile, false, vorschau.Namensvorschlag)!;
        // Meldung is passed as the assertion message, so a failed write shows its reason.
        Assert.True(neu.Ok, neu.Meldung);
        int idNeu = Convert.ToInt32(Skalar("SELECT \"ID\" FROM \"Tab_Gebaeude_STAMM\" WHERE \"Gebaeudename\" = 'Buero Nord (2)'"));
        // The new catalog record takes the copy's 640, not the catalog's 500.
        Assert.Equal(640.0, Convert.ToDouble(Skalar($"SELECT \"Flaeche\" FROM \"Tab_Gebaeude_STAMM\" WHERE \"ID\" = {idNeu}")));
        Assert.Equal("Flur", Skalar($"SELECT \"Bezeichner\" FROM \"Tab_Zone_STAMM\" WHERE \"ID_Gebaeude\" = {idNeu}"));
        // Die Kopie zeigt jetzt auf den neuen Satz; der alte bleibt, wie er war.
        Assert.Equal((long)idNeu, Skalar($"SELECT \"ID_Stamm\" FROM \"Tab_Gebaeude\" WHERE \"ID\" = {zeile.IdZ}"));
        Assert.Equal(500.0, Convert.ToDouble(Skalar("SELECT \"Flaeche\" FROM \"Tab_Gebaeude_STAMM\" WHERE \"Gebaeudename\" = 'Buero Nord'")));

        // Überschreiben trifft den Ursprung: seine Zonen folgen der Kopie ganz, ohne Doppel.
        DataRepository.ExecuteNonQuery($"UPDATE \"Tab_Gebaeude\" SET \"Nutzflaeche\" = 700 WHERE \"ID\" = {zeile.IdZ}");
        // With overwrite set and no name, the write goes to the record linked through ID_Stamm,
        // here "Buero Nord (2)", and not to the first "Buero Nord".
        var ueber = rueckweg(zeile, true, null)!;
        Assert.Equal((true, "Buero Nord (2)"), (ueber.Ok, ueber.Name));
        Assert.Equal(700.0, Convert.ToDouble(Skalar($"SELECT \"Flaeche\" FROM \"Tab_Gebaeude_STAMM\" WHERE \"ID\" = {idNeu}")));
        // After the second transfer the record still has exactly one zone, so the copy's zones
        // replace the existing ones instead of being added to them.
        Assert.Equal(1L, Skalar($"SELECT COUNT(*) FROM \"Tab_Zone_STAMM\" WHERE \"ID_Gebaeude\" = {idNeu}"));

        // Ein ausgelieferter Ursprung wird nicht überschrieben.
        DataRepository.ExecuteNonQuery($"UPDATE \"Tab_Gebaeude_STAMM\" SET \"ReadOnly\" = 1 WHERE \"ID\" = {idNeu}");
        // A linked record with ReadOnly = 1 makes the transfer fail, and the next line shows that
        // its area stays at 700.
        Assert.False(rueckweg(zeile, true, null)!.Ok);
        Assert.Equal(700.0, Convert.ToDouble(Skalar($"SELECT \"Flaeche\" FROM \"Tab_Gebaeude_STAMM\" WHERE \"ID\" = {idNeu}")));
    }

    [Fact]
    public void Modellpruefung_prueft_die_Projektkopie_der_Liste_und_die_Baustoffzuordnungen_lassen_sich_entfernen()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Haus')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Gebaeude_STAMM\" (\"Gebaeudename\", \"Flaeche\", \"ReadOnly\") VALUES ('Halle', 500, 0)");
        var seite = new ProjektDatenquelle().GebaeudeSeiteGaben(7);
        var zeile = ((Func<string, GebaeudeProjektZeile?>)seite[nameof(GebaeudeDialog.StammSatz)])("Halle")!;

        // Die Kopie der Liste führt ihr Projekt selbst (ohne Z_ProjektGebaeude); geprüft wird sie trotzdem.
        var weg = ((Func<GebaeudeProjektZeile, ModellpruefungWeg?>)seite[nameof(GebaeudeDialog.ModellpruefungGaben)])(zeile)!;
        var stand = weg.Pruefen()!;
        // The result has one group per Pruefgruppe value.
        Assert.Equal(Enum.GetValues<Pruefgruppe>().Length, stand.Gruppen.Count);
        // A building with only a name and an area must produce at least one red finding.
        Assert.Contains(stand.Gruppen.SelectMany(g => g.Befunde), b => b.Ampel == Pruefampel.Rot);
        var ausgang = weg.AlleUebernehmen();
        Assert.NotNull(ausgang.Stand);

        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Baustoff_STAMM\" (\"ID\", \"Bezeichner\") VALUES (3, 'Kalksandstein')");
        // One assignment belongs to project 7 and one to project 8; only the first may appear in
        // the list.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Baustoffzuordnung\" (\"ID_Projekt\", \"ID_Baustoff\", \"Materialname\") VALUES (7, 3, 'KS 1.8'), (8, 3, 'fremd')");
        var zuordnungen = ((Func<IReadOnlyDictionary<string, object>?>)seite[nameof(GebaeudeDialog.BaustoffzuordnungenGaben)])()!;
        var z = ((IReadOnlyList<BaustoffzuordnungZeile>)zuordnungen[nameof(BaustoffzuordnungenDialog.Zeilen)]).Single();
        Assert.Equal(("KS 1.8", "Kalksandstein"), (z.Materialname, z.Baustoff));
        // A null return means the removal succeeded.
        Assert.Null(((Func<IReadOnlyList<string>, string?>)zuordnungen[nameof(BaustoffzuordnungenDialog.Entfernen)])(new[] { z.Schluessel }));
        // The assignment of project 8 survives the removal.
        Assert.Equal(1L, Skalar("SELECT COUNT(*) FROM \"Tab_Baustoffzuordnung\""));
    }

    [Fact]
    public void Bedarfsblatt_der_Tagesbilanz_zeichnet_die_Heizlast_je_Ansicht_und_die_Zusammenfassung_kennt_den_Jahresbedarf()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Klimaregion\" (\"ID\", \"Bezeichner\") VALUES (3, 'Froststadt')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\", \"ID_Klimaregion\") VALUES (7, 'Haus', 3)");
        // The recursive CTE counts n from 0 to 8759 and so inserts 8760 hourly rows at 0 °C for
        // region 3.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Solar\" (\"ID_Klimaregion\", \"Temperatur\") "
            + "WITH RECURSIVE h(n) AS (SELECT 0 UNION ALL SELECT n + 1 FROM h WHERE n < 8759) SELECT 3, 0 FROM h");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Gebaeude_STAMM\" (\"Gebaeudename\", \"Flaeche\", \"Verwendung\", \"Raumhoehe\", \"Flaeche_Außenwand\", \"k_Wert_Außenwand\", \"Gebaeude_Modell\", \"ReadOnly\") "
            + "VALUES ('Halle', 100, 'Wohngebaeude', 2.5, 100, 0.5, 'TAGESBILANZ', 0)");
        var seite = new ProjektDatenquelle().GebaeudeSeiteGaben(7);
        var zeile = ((Func<string, GebaeudeProjektZeile?>)seite[nameof(GebaeudeDialog.StammSatz)])("Halle")!;
        var jahr = (Func<GebaeudeProjektZeile, GebaeudeJahreswaermebedarf?>)seite[nameof(GebaeudeDialog.Jahreswaermebedarf)];
        // No demand value exists before the simulation has run.
        Assert.Null(jahr(zeile));

        var blatt = ((Func<GebaeudeProjektZeile, IReadOnlyDictionary<string, object>?>)seite[nameof(GebaeudeDialog.BedarfGaben)])(zeile)!;
        var daten = (GebaeudeBedarfDaten)blatt[nameof(GebaeudeSimulationInhalt.Daten)];
        // Once BedarfGaben has run, the annual demand equals the run's heating energy and is
        // flagged as a project value.
        Assert.Equal((daten.HeizwaermeMwh, true), (jahr(zeile)!.Mwh, jahr(zeile)!.Projektwert));
        var bild = (Func<GebaeudeBildwahl, WindowsFormsApplication1.Zeichnung.Zeichenmodell?>)blatt[nameof(GebaeudeSimulationInhalt.BildauftragWaerme)];
        // Die Monatssäulen tragen die Heizwärme des Laufs, in der gewählten Einheit.
        var monate = bild(new GebaeudeBildwahl(Lastansicht.Monat, -1, Array.Empty<string>(), Energieeinheit.MWh))!;
        // The twelve monthly bars add up to the annual MWh, checked to 6 decimals.
        Assert.Equal(daten.HeizwaermeMwh, monate.Reihen.Single().Werte.Sum(), 6);
        // Die Dauerlinie beginnt mit der höchsten Stunde.
        var dauer = bild(new GebaeudeBildwahl(Lastansicht.Dauerlinie, -1, Array.Empty<string>(), Energieeinheit.MWh))!;
        // The duration curve is sorted in descending order, so its first value is the peak load.
        Assert.Equal(daten.MaxLastKw, dauer.Reihen.Single().Werte[0], 6);
        Assert.NotNull(bild(new GebaeudeBildwahl(Lastansicht.Dauerverlauf, -1, Array.Empty<string>(), Energieeinheit.MWh)));
        // Die Reihenleiste nennt die Temperaturen des Laufs; die gewählte Raumtemperatur steht im Jahresverlauf neben der Heizlast.
        Assert.Equal(new[] { "aussen", "raum" }, (IReadOnlyList<string>)blatt[nameof(GebaeudeSimulationInhalt.WaermeReihen)]);
        var mitRaum = bild(new GebaeudeBildwahl(Lastansicht.Dauerverlauf, -1, new[] { "raum" }, Energieeinheit.MWh))!;
        // The room-temperature series appears under its resource name with one value for each of
        // the 8760 hours.
        Assert.Contains(mitRaum.Reihen, r => r.Name == WindowsFormsApplication1.MyResource.Resource.GEXP_R_RAUM && r.Werte.Length == 8760);
        // Das Jahresbild der Bilanz stapelt die Gewinne zur Heizwärme des Zweiknotenlaufs, hier der Vergleich nach VDI 6007.
        var bilanz = ((Func<GebaeudeGrafikwahl, WindowsFormsApplication1.Zeichnung.Zeichenmodell?>)blatt[nameof(GebaeudeSimulationInhalt.BildauftragBilanz)])(
            new GebaeudeGrafikwahl(GebaeudeGrafikart.Jahr, false, -1, false))!;
        // The factor 1000 converts the comparison run's MWh into the units of the chart series.
        Assert.Contains(bilanz.Reihen, r => Math.Abs(r.Werte[0] - daten.Vergleich!.HeizwaermeMwh * 1000) < 1e-6);
    }

    [Fact]
    public void Zusammenfassung_liest_nach_dem_Neustart_den_Jahresbedarf_des_gespeicherten_Laufs()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Haus')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Gebaeude_STAMM\" (\"Gebaeudename\", \"ReadOnly\") VALUES ('Halle', 0)");
        // Eine fremde Kopie vorweg: die Nummer der neuen Kopie hat in dieser Sitzung noch keinen Bedarfslauf.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Gebaeude\" (\"ID\", \"ID_Projekt\", \"Gebaeudename\") VALUES (900, 8, 'fremd')");
        // The ID 900 inserted above belongs to a copy in project 8, so the new copy gets a
        // different ID.
        var zeile = ((Func<string, GebaeudeProjektZeile?>)new ProjektDatenquelle().GebaeudeSeiteGaben(7)[nameof(GebaeudeDialog.StammSatz)])("Halle")!;
        // Result 2 belongs to project 8 and is newer; the next assertion shows that only project
        // 7's result 3 counts.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Ergebnis\" (\"ID\", \"ID_Projekt\", \"Zeitstempel\") VALUES (3, 7, '2024-05-02T10:00:00'), (2, 8, '2024-06-01T10:00:00')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_ErgebnisEnergiebedarf\" (\"ID_Ergebnis\", \"Waermebedarf_Heizung\") VALUES (3, 12.5), (2, 99)");

        // Neu geöffnet (wie nach dem Neustart): der Heizwärmebedarf des letzten Laufs des Projekts.
        GebaeudeJahreswaermebedarf? Lesen() => ((Func<GebaeudeProjektZeile, GebaeudeJahreswaermebedarf?>)
            new ProjektDatenquelle().GebaeudeSeiteGaben(7)[nameof(GebaeudeDialog.Jahreswaermebedarf)])(zeile);
        // The expected value is 12.5 from Waermebedarf_Heizung, with the timestamp of result 3,
        // flagged as a project value.
        Assert.Equal(new GebaeudeJahreswaermebedarf(12.5, new DateTime(2024, 5, 2, 10, 0, 0), true), Lesen());
        // Trägt der Lauf das Gebäude selbst, gilt sein Wert.
        DataRepository.ExecuteNonQuery($"INSERT INTO \"Tab_ErgebnisGebaeude\" (\"ID_Ergebnis\", \"ID_Gebaeude\", \"Merkplatz\", \"Heizwaerme_Mwh\") VALUES (3, {zeile.IdZ}, 1, 4.2)");
        // A building-specific row for the same result wins: 4.2 MWh, and it is no longer flagged
        // as a project value.
        Assert.Equal((4.2, false), (Lesen()!.Mwh, Lesen()!.Projektwert));
    }

    [Fact]
    public void Anlage_der_Projektkopie_geht_auf_die_uebrigen_Gebaeude_des_Projekts()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Haus')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Gebaeude_STAMM\" (\"Gebaeudename\", \"ReadOnly\") VALUES ('Ost', 0), ('West', 0)");
        var seite = new ProjektDatenquelle().GebaeudeSeiteGaben(7);
        var stamm = (Func<string, GebaeudeProjektZeile?>)seite[nameof(GebaeudeDialog.StammSatz)];
        GebaeudeProjektZeile ost = stamm("Ost")!, west = stamm("West")!;
        // Only the copy of Ost gets the underfloor handover type and a flow temperature of 35.
        DataRepository.ExecuteNonQuery($"UPDATE \"Tab_Gebaeude\" SET \"Uebergabe_Art\" = 'FUSSBODEN', \"Auslegung_Vorlauf\" = 35 WHERE \"ID\" = {ost.IdZ}");

        var gaben = ((Func<GebaeudeProjektZeile, IReadOnlyDictionary<string, object>?>)seite[nameof(GebaeudeDialog.ProjektGaben)])(ost)!;
        // The project has one other building, so there is exactly one target.
        Assert.Equal(1, gaben[nameof(GebaeudeKatalogDialog.AnlageKopieZiele)]);
        // The source carries only Ost's ID, empty data and no zones; the values that reach West
        // can therefore only come from Ost's stored row.
        var quelle = new EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche.AnlageKopieQuelle(ost.IdZ, "Ost", new GebaeudeKatalogDaten(), Array.Empty<ZoneDaten>());
        var plan = ((Func<EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche.AnlageKopieQuelle, IReadOnlyList<int>, Uebertragungsplan>)gaben[nameof(GebaeudeKatalogDialog.AnlageKopieVorschau)])(quelle, Array.Empty<int>());
        var ziel = plan.Ziele.Single();
        Assert.Equal(west.IdZ, ziel.IdGebaeude);
        // An empty string means the write succeeded.
        Assert.Equal("", ((Func<EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche.AnlageKopieQuelle, Zielgebaeudeplan, string>)gaben[nameof(GebaeudeKatalogDialog.AnlageKopieSchreiben)])(quelle, ziel));
        // West's project copy now holds Ost's handover type and flow temperature.
        Assert.Equal(("FUSSBODEN", 35.0), ((string)Skalar($"SELECT \"Uebergabe_Art\" FROM \"Tab_Gebaeude\" WHERE \"ID\" = {west.IdZ}")!,
            Convert.ToDouble(Skalar($"SELECT \"Auslegung_Vorlauf\" FROM \"Tab_Gebaeude\" WHERE \"ID\" = {west.IdZ}"))));
    }

    [Fact]
    public void OK_speichert_die_Liste_und_loescht_entfernte_Gebaeude_mit_Zonen_der_Loeschhinweis_zaehlt_Kopien()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Haus')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Gebaeude_STAMM\" (\"Gebaeudename\", \"ReadOnly\") VALUES ('Halle', 0)");
        var seite = new ProjektDatenquelle().GebaeudeSeiteGaben(7);
        var stamm = (Func<string, GebaeudeProjektZeile?>)seite[nameof(GebaeudeDialog.StammSatz)];
        var zeilen = (List<GebaeudeProjektZeile>)seite[nameof(GebaeudeDialog.Zeilen)];
        // Two calls with the same name create two separate copies, which the count of 2 below
        // confirms.
        GebaeudeProjektZeile a = stamm("Halle")!, b = stamm("Halle")!;
        // The rows are added to Zeilen because the dialog works only from that list.
        zeilen.Add(a);
        zeilen.Add(b);
        var hinweis = (Func<string, string>)seite[nameof(GebaeudeDialog.KatalogLoeschhinweis)];
        // The hint is non-empty for a catalog name that has copies and empty for an unknown name.
        Assert.NotEqual("", hinweis("Halle"));
        Assert.Equal("", hinweis("Unbekannt"));
        // RETURNING gives the new zone's ID, so a wall can be hung under the zone of copy b.
        int idZone = Convert.ToInt32(Skalar($"INSERT INTO \"Tab_Zone\" (\"ID_Gebaeude\", \"Bezeichner\") VALUES ({b.IdZ}, 'Z') RETURNING \"ID\""));
        DataRepository.ExecuteNonQuery($"INSERT INTO \"Tab_Bauteil\" (\"ID_Zone\", \"Bezeichner\") VALUES ({idZone}, 'Wand')");

        // Im Dialog aus dem Projekt entfernt, bleibt das Gebäude bis OK; OK speichert die Liste und löscht es samt Zonen und Bauteilen.
        using var ctx = new BunitContext();
        // Loose mode answers unplanned JavaScript calls instead of failing the render.
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        // A no-op help service is registered so the dialog can resolve IHilfeDienst.
        ctx.Services.AddSingleton<EPOS.UI.Dienste.IHilfeDienst, EPOS.UI.Dienste.KeineHilfe>();
        var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<GebaeudeDialog>(ctx, seite.ToDictionary(g => g.Key, g => (object?)g.Value));
        // The second checkbox labelled "Halle" belongs to b, the second row in Zeilen.
        dialog.FindAll("button.epos-wahlkaestchen[aria-label='Halle']")[1].Click();
        dialog.FindAll("button").First(k => k.TextContent.Contains("Aus dem Projekt entfernen")).Click();
        // Removal only marks the row; both copies stay in the database until OK.
        Assert.Equal(2L, Skalar("SELECT COUNT(*) FROM \"Tab_Gebaeude\""));
        // The primary button of the last save bar is OK.
        dialog.FindComponents<EPOS.UI.Bausteine.SpeichernLeiste>().Last().Find("button.epos-knopf--primaer").Click();
        // GROUP_CONCAT returns the surviving IDs as one string, which parses as a single ID only
        // if exactly a is left; zones and walls must both count 0.
        Assert.Equal(((long)a.IdZ, 0L, 0L), (Skalar("SELECT GROUP_CONCAT(\"ID\") FROM \"Tab_Gebaeude\"") is string s ? long.Parse(s) : -1,
            Skalar("SELECT COUNT(*) FROM \"Tab_Zone\""), Skalar("SELECT COUNT(*) FROM \"Tab_Bauteil\"")));
    }
}
