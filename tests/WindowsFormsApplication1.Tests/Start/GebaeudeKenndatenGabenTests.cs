/*
 * Drives the building dialog through its delegate dictionaries on a fully migrated database. Seite
 * creates project 7 in a climate region whose 8760 hourly temperatures are all 0 °C. Aufnehmen
 * saves a catalog record through the editor and takes it into the project, and Bedarf runs the
 * demand calculation for a project row. With 0 °C outside, the expected heat demand is mostly
 * H_ges·ΔT·8760 h, so the values can be checked by hand. The remaining tests reopen the editor
 * through ProjektGaben to check what was stored, and edit conditioning calendars through
 * KonditionierungBearbeitung on a working state that wraps the editor's record.
 */
using System.Xml.Linq;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Export;
using EPOS.UI.Dienste;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Das Einzonengebäude „Buero Nord“ über die Gaben des Gebäudedialogs auf neuer Datenbank: Projektsatz und
/// Blatt der Verwaltung tragen Fläche, Art und H_ges, die Werte des Editors (der Nachtsollwert des Reiters
/// Nutzung eingeschlossen) kommen nach dem Wiederöffnen zurück und in den Lauf, die Bilanz bucht die Fenster
/// als Fenster und die gbXML-Datei trägt die Beschreibung.
/// </summary>
[Collection("Datenbank")]
public class GebaeudeKenndatenGabenTests
{
    /// <summary>Neue Datenbank mit allen Schritten, Projekt 7 in einer Region mit 8760 Stunden bei 0 °C.</summary>
    private static IReadOnlyDictionary<string, object> Seite()
    {
        // Migrieren applies every schema step, not just the base schema, so profile, solar and
        // conditioning tables exist.
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Klimaregion\" (\"ID\", \"Bezeichner\") VALUES (3, 'Froststadt')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\", \"ID_Klimaregion\") VALUES (7, 'Haus', 3)");
        // The recursive CTE yields n = 0…8759, one row per hour of the year, each for region 3 at
        // 0 °C.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Solar\" (\"ID_Klimaregion\", \"Temperatur\") "
            + "WITH RECURSIVE h(n) AS (SELECT 0 UNION ALL SELECT n + 1 FROM h WHERE n < 8759) SELECT 3, 0 FROM h");
        return new ProjektDatenquelle().GebaeudeSeiteGaben(7);
    }

    /// <summary>Buero Nord: 500 m², 2,7 m, 0,7 1/h; Wand 400 m² U 0,28, Dach 200 m² U 0,2, Boden 200 m² U 0,35, Fenster 90 m² U 1,1.</summary>
    private static GebaeudeKatalogDaten BueroNord(string name) => new()
    {
        Name = name, Beschreibung = "Bürohaus am Nordring", Gebaeudeart = "Bürogebäude", Verwendung = "NICHTWOHNEN",
        WohnflaecheGesamt = 500, Raumhoehe = 2.7, Luftwechselrate = 0.7, Fensterdurchlassgrad = 0.6,
        FlaecheAussenwand = 400, UWertAussenwand = 0.28, Dachflaeche = 200, UWertDachflaeche = 0.2,
        Grundflaeche = 200, UWertGrundflaeche = 0.35, FensterflaecheNord = 45, FensterflaecheSued = 45, UWertFenster = 1.1,
    };

    /// <summary>Legt den Katalogsatz über den Schreibweg des Editors an und nimmt ihn ins Projekt.</summary>
    private static GebaeudeProjektZeile Aufnehmen(IReadOnlyDictionary<string, object> seite, GebaeudeKatalogDaten satz)
    {
        var katalog = ((Func<string, IReadOnlyDictionary<string, object>?>)seite[nameof(GebaeudeDialog.KatalogGaben)])("")!;
        // The record is saved through the same delegate the editor's OK uses, and a failed save
        // stops the test at this point.
        Assert.True(((Func<GebaeudeKatalogDaten, bool, string, GebaeudeKatalogErgebnis>)katalog[nameof(GebaeudeKatalogDialog.Speichern)])(satz, true, "").Erfolg);
        // StammSatz is given the record's name and returns its project row, null if there is none.
        return ((Func<string, GebaeudeProjektZeile?>)seite[nameof(GebaeudeDialog.StammSatz)])(satz.Name)!;
    }

    /// <summary>
    /// BedarfGaben returns the simulation page's dictionary, and its Daten entry holds the finished
    /// result.
    /// </summary>
    private static GebaeudeBedarfDaten Bedarf(IReadOnlyDictionary<string, object> seite, GebaeudeProjektZeile zeile) =>
        (GebaeudeBedarfDaten)((Func<GebaeudeProjektZeile, IReadOnlyDictionary<string, object>?>)seite[nameof(GebaeudeDialog.BedarfGaben)])(zeile)![nameof(GebaeudeSimulationInhalt.Daten)];

    [Fact]
    public void Projektsatz_und_Blatt_der_Verwaltung_tragen_Flaeche_Art_und_Hges()
    {
        using var db = new TestDatenbank();
        var seite = Seite();
        GebaeudeProjektZeile zeile = Aufnehmen(seite, BueroNord("Buero Nord"));

        // H_T = 400·0,28 + 200·0,2 + 200·0,35 + 90·1,1 = 321 W/K, H_V = 0,34·0,7·500·2,7 = 321,3 W/K.
        Assert.Equal((500.0, "Bürogebäude", "VDI6007", 642.3), (zeile.Wohnflaeche, zeile.Art, zeile.Rechenweg, Math.Round(zeile.HgesWK!.Value, 6)));
        // Einheit shows that the area was taken from the stored value.
        Assert.Equal(Flaechenangabe.GESPEICHERT, zeile.Einheit);
        // Die Liste beim Wiederöffnen liest dasselbe aus der Projektkopie.
        var wieder = ((List<GebaeudeProjektZeile>)new ProjektDatenquelle().GebaeudeSeiteGaben(7)[nameof(GebaeudeDialog.Zeilen)]).Single();
        Assert.Equal((500.0, "Bürogebäude", 642.3), (wieder.Wohnflaeche, wieder.Art, Math.Round(wieder.HgesWK!.Value, 6)));
        var blatt = ((Func<string, GebaeudeStammblattDaten?>)new ProjektDatenquelle().GebaeudeAdminGaben()![nameof(GebaeudeAdminDialog.Satz)])("Buero Nord")!;
        Assert.Equal(642.3, Math.Round(blatt.HgesWK!.Value, 6));
        Assert.Equal("VDI6007", blatt.Rechenweg);
        Assert.Equal(642.3, Math.Round(((Func<string, GebaeudeStammDetail?>)seite[nameof(GebaeudeDialog.StammDetail)])("Buero Nord")!.HgesWK!.Value, 6));
    }

    [Fact]
    public void Editorwerte_kommen_nach_dem_Wiederoeffnen_zurueck_und_die_Nachtabsenkung_senkt_den_Bedarf()
    {
        using var db = new TestDatenbank();
        var seite = Seite();
        // This record is the baseline: it has no night setback and no cellar, and gets its day
        // setpoint below.
        GebaeudeProjektZeile ohne = Aufnehmen(seite, BueroNord("Ohne Absenkung"));
        var satz = BueroNord("Mit Absenkung");
        satz.FlaecheNutzer = 12.5;
        satz.Baualtersklasse = 3;
        satz.KlasseGesetzt = true;
        satz.Kellertemperatur = 8;
        satz.GrundflaecheRandbedingung = "KELLER";
        // The first holiday period runs across the turn of the year, from day 24 of month 12 to
        // day 6 of month 1.
        satz.FerienBeginnTag[0] = 24; satz.FerienBeginnMonat[0] = 12; satz.FerienEndeTag[0] = 6; satz.FerienEndeMonat[0] = 1;
        // Der Reiter Nutzung setzt Tag 21 °C und die Nacht 22–6 Uhr auf 15 °C.
        var heizen = new KonditionierungSpalte();
        heizen.Tag.Wert = 21;
        heizen.Nacht.Wert = 15;
        heizen.Nacht.Von = 22;
        heizen.Nacht.Bis = 6;
        // The Heating column holds a day value of 21 °C and a night value of 15 °C from 22 to 6
        // o'clock.
        satz.Konditionierung = new KonditionierungDaten(new Dictionary<KonditionierungGroesse, KonditionierungSpalte> { [KonditionierungGroesse.Heizen] = heizen }) { Fassung = 1 };
        GebaeudeProjektZeile mit = Aufnehmen(seite, satz);

        var daten = (GebaeudeKatalogDaten)((Func<GebaeudeProjektZeile, IReadOnlyDictionary<string, object>?>)seite[nameof(GebaeudeDialog.ProjektGaben)])(mit)![nameof(GebaeudeKatalogDialog.Daten)];
        Assert.Equal((12.5, 3, true, 8.0, "KELLER"), (daten.FlaecheNutzer!.Value, daten.Baualtersklasse!.Value, daten.KlasseGesetzt, daten.Kellertemperatur!.Value, daten.GrundflaecheRandbedingung));
        Assert.Equal((24, 12, 6, 1), (daten.FerienBeginnTag[0]!.Value, daten.FerienBeginnMonat[0]!.Value, daten.FerienEndeTag[0]!.Value, daten.FerienEndeMonat[0]!.Value));
        // The night value of the Heating column is also read back through the single fields
        // SollTag, Nachtabsenkung, NachtBeginn and NachtEnde.
        Assert.Equal((21.0, 15.0, 22, 6), (daten.SollTag!.Value, daten.Nachtabsenkung!.Value, daten.NachtBeginn!.Value, daten.NachtEnde!.Value));
        var nacht = daten.Konditionierung!.Spalte(KonditionierungGroesse.Heizen)!.Nacht;
        Assert.Equal((15.0, 22, 6), (nacht.Wert!.Value, nacht.Von!.Value, nacht.Bis!.Value));

        // Der Lauf liest die Sollwerte: 21 °C rund um die Uhr gegen 21 °C am Tag und 15 °C in acht Nachtstunden, bei 0 °C außen
        // ohne Gewinne also H_ges·21 K·8760 h = 118,2 MWh gegen knapp ein Drittel·6/21 weniger (dazu spart der Boden am Keller 70 W/K·8 K·8760 h).
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Gebaeude\" SET \"Raumsolltemperatur_Tag\" = 21 WHERE \"ID\" = ?", new DbParam("?", ohne.IdZ));
        double ohneMwh = Bedarf(seite, ohne).HeizwaermeMwh, mitMwh = Bedarf(seite, mit).HeizwaermeMwh;
        // 642.3·21·8760/1e6 ≈ 118.16 MWh, the demand at a constant 21 °C.
        Assert.Equal(642.3 * 21 * 8760 / 1e6, ohneMwh, 3);
        // Adding back the cellar saving, 70·8·8760/1e6 ≈ 4.91 MWh, leaves only the night effect.
        // Eight of 24 hours at 6 K less gives about 1 − (1/3)·(6/21) ≈ 0.905, inside 0.88–0.95.
        Assert.InRange(mitMwh + 70 * 8 * 8760 / 1e6, ohneMwh * 0.88, ohneMwh * 0.95);

        // Die Werte einer Zone (Sollwerte, Luftwechsel, Lasten) kommen aus dem Katalog in die Projektkopie und zurück.
        var katalog = ((Func<string, IReadOnlyDictionary<string, object>?>)seite[nameof(GebaeudeDialog.KatalogGaben)])("Mit Absenkung")!;
        var zonen = (GebaeudeZonenweg)katalog[nameof(GebaeudeKatalogDialog.Zonen)];
        var zone = new ZoneDaten { Bezeichner = "Büro", Nutzflaeche = 500, SollTag = 22, SollNacht = 17, LuftwechselNutzer = 0.5, InterneWaermegewinne = 4 };
        // The zone is saved through the catalog's zone path under the record name, and StammSatz
        // then takes the record into the project a second time.
        Assert.True(zonen.Speichern!(new ZonenstandDaten(new List<ZoneDaten> { zone }, []), null, true, false, false, "Mit Absenkung").Ok);
        GebaeudeProjektZeile zweite = ((Func<string, GebaeudeProjektZeile?>)seite[nameof(GebaeudeDialog.StammSatz)])("Mit Absenkung")!;
        var projektzone = ((GebaeudeZonenweg)((Func<GebaeudeProjektZeile, IReadOnlyDictionary<string, object>?>)seite[nameof(GebaeudeDialog.ProjektGaben)])(zweite)![nameof(GebaeudeKatalogDialog.Zonen)]).Zonen.Single();
        // The zone in the new project copy carries the same setpoints, air change and gains as the
        // catalog zone.
        Assert.Equal((22.0, 17.0, 0.5, 4.0), (projektzone.SollTag!.Value, projektzone.SollNacht!.Value, projektzone.LuftwechselNutzer!.Value, projektzone.InterneWaermegewinne!.Value));
    }

    [Fact]
    public void Eine_Periode_des_Heizkalenders_kommt_nach_dem_Wiederoeffnen_zurueck_und_gilt_im_Lauf()
    {
        using var db = new TestDatenbank();
        var seite = Seite();
        GebaeudeProjektZeile zeile = Aufnehmen(seite, BueroNord("Schule"));
        IReadOnlyDictionary<string, object> Editor() => ((Func<GebaeudeProjektZeile, IReadOnlyDictionary<string, object>?>)seite[nameof(GebaeudeDialog.ProjektGaben)])(zeile)!;
        var editor = Editor();
        var satz = (GebaeudeKatalogDaten)editor[nameof(GebaeudeKatalogDialog.Daten)];
        // Der Reiter Nutzung legt mit dem Weg des Editors am Gebäude den Heizkalender mit 20 °C an, darin die Schließung an den
        // Tagen 32–45 mit 12 °C.
        var weg = (KonditionierungWeg)editor[nameof(GebaeudeKatalogDialog.Konditionierung)];
        // KonditionierungWeg.Bietet reports whether an action is offered; all three are needed
        // before the tab is used.
        Assert.All(new[] { KonditionierungHandlung.Anlegen, KonditionierungHandlung.Grundangabe, KonditionierungHandlung.PeriodeSetzen }, h => Assert.True(weg.Bietet(h)));
        // The tab edits the record wrapped by the working state, so the later Speichern of satz
        // carries the calendar along.
        var reiter = new KonditionierungBearbeitung(new GebaeudeArbeitsstand { Stand = satz }, () => weg, () => new KonditionierungTexte());
        reiter.Anlegen(KonditionierungGroesse.Heizen);
        reiter.GrundangabeSetzen(KonditionierungGroesse.Heizen, 20);
        Assert.True(reiter.PeriodeSetzen(KonditionierungGroesse.Heizen, null, new KonditionierungPeriode
        {
            Name = "Schliessung", Art = KonditionierungPeriodenart.Betriebspause, Von = 32, Bis = 45, Angabe = KonditionierungAngabe.Wert, Wert = 12,
        }));
        Assert.True(((Func<GebaeudeKatalogDaten, bool, string, GebaeudeKatalogErgebnis>)editor[nameof(GebaeudeKatalogDialog.Speichern)])(satz, false, "").Erfolg);

        // Wieder geöffnet steht der Kalender angelegt mit seiner Periode im Reiter.
        var kalender = ((GebaeudeKatalogDaten)Editor()[nameof(GebaeudeKatalogDialog.Daten)]).Konditionierung!.Spalte(KonditionierungGroesse.Heizen)!.Kalender;
        Assert.Equal((KonditionierungZustand.Angelegt, KonditionierungAngabe.Wert, 20.0), (kalender.Zustand, kalender.Angabe, kalender.Wert!.Value));
        var p = Assert.Single(kalender.Perioden);
        // The single period gets rank 1.
        Assert.Equal(("Schliessung", KonditionierungPeriodenart.Betriebspause, 32, 45, KonditionierungAngabe.Wert, 12.0, 1),
            (p.Name, p.Art, p.Von!.Value, p.Bis!.Value, p.Angabe, p.Wert!.Value, p.Rang));

        // Der Lauf heizt in den Wochen der Schließung auf 12 °C, davor und danach auf 20 °C: bei 0 °C außen ohne Gewinne
        // H_ges·12 K = 642,3·12 = 7707,6 W gegen 642,3·20 = 12846 W.
        var erg = GebaeudeBedarfCtrl.Rechnen(7, 3, GebaeudeStammCtrl.LiesProjektkopie(zeile.IdZ)!, null);
        // Noon of a day counted from 1: day 32 → 31·24 + 12 = 756.
        int Stunde(int tag) => (tag - 1) * 24 + 12;
        // Days 31 and 46 lie outside the period and days 32 and 45 inside it, so both bounds are
        // inclusive.
        Assert.Equal(new[] { 20.0, 12.0, 12.0, 20.0 }, new[] { 31, 32, 45, 46 }.Select(t => erg.HeizsollwertC[Stunde(t)]));
        // The hourly values are in kW: 7707.6 W → 7.7076 on day 40, inside the period, and 12846 W
        // → 12.846 on day 60, outside it.
        Assert.Equal((7.7076, 12.846), (Math.Round(erg.Stundenwerte[Stunde(40)], 4), Math.Round(erg.Stundenwerte[Stunde(60)], 4)));
    }

    [Fact]
    public void Der_Kalender_eines_Nutzungsprofils_geht_ans_Gebaeude_und_als_neues_Profil_zurueck()
    {
        using var db = new TestDatenbank();
        var seite = Seite();
        GebaeudeProjektZeile zeile = Aufnehmen(seite, BueroNord("Schule"));
        IReadOnlyDictionary<string, object> Editor() => ((Func<GebaeudeProjektZeile, IReadOnlyDictionary<string, object>?>)seite[nameof(GebaeudeDialog.ProjektGaben)])(zeile)!;
        // Ein eigenes Profil: Montag bis Freitag 8–18 Uhr genutzt, 21 °C, außerhalb 16 °C.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Raumnutzungsprofil\" (\"Bezeichner\", \"ReadOnly\", \"Nutzung_Von\", \"Nutzung_Bis\", "
            + "\"Nutzungstage_Woche\", \"Heiz_Soll\", \"Heiz_Soll_Ausserhalb\") VALUES ('Klassenraum', 0, 8, 18, '1111100', 21, 16)");
        long idProfil = Convert.ToInt64(DataRepository.ExecuteScalar("SELECT \"ID\" FROM \"Tab_Raumnutzungsprofil\" WHERE \"Bezeichner\" = 'Klassenraum'"));
        var editor = Editor();
        var satz = (GebaeudeKatalogDaten)editor[nameof(GebaeudeKatalogDialog.Daten)];
        var weg = (KonditionierungWeg)editor[nameof(GebaeudeKatalogDialog.Konditionierung)];
        var reiter = new KonditionierungBearbeitung(new GebaeudeArbeitsstand { Stand = satz }, () => weg, () => new KonditionierungTexte());
        // The tab offers transfers, and the new profile must be among the source profiles it
        // lists.
        Assert.True(reiter.MitUebertragung);
        Assert.Contains(reiter.Quellprofile(), p => p.Id == idProfil);

        // Das Profil als Quelle: der Heizkalender des Gebäudes bekommt seine Woche.
        var hin = new KalenderUebertragungsanfrage(new KonditionierungOrt(KonditionierungGroesse.Heizen), new[] { new KonditionierungOrt(KonditionierungGroesse.Heizen) },
            KalenderUebertragungsteil.Kalender) { QuellProfil = idProfil };
        // The probe is run before the transfer; its single row reports Neu, since the building has
        // no heating calendar yet.
        Assert.Equal(KalenderUebertragungsbefund.Neu, Assert.Single(reiter.UebertragungProbe(hin).Zeilen).Befund);
        Assert.True(reiter.UebertragungAusfuehren(hin));
        Assert.True(((Func<GebaeudeKatalogDaten, bool, string, GebaeudeKatalogErgebnis>)editor[nameof(GebaeudeKatalogDialog.Speichern)])(satz, false, "").Erfolg);
        var kalender = ((GebaeudeKatalogDaten)Editor()[nameof(GebaeudeKatalogDialog.Daten)]).Konditionierung!.Spalte(KonditionierungGroesse.Heizen)!.Kalender;
        Assert.Equal(KonditionierungAngabe.Woche, kalender.Angabe);
        // Index = day·24 + hour with Monday as day 0. Hour 7 is before 8 → 16 °C, hours 8 and 17 →
        // 21 °C, hour 18 → 16 °C (the end is exclusive), and Saturday 10 o'clock → 16 °C.
        Assert.Equal(new[] { 16.0, 21.0, 21.0, 16.0, 16.0 }, new[] { 7, 8, 17, 18, 5 * 24 + 10 }.Select(h => kalender.Woche![h]));

        // Zurück: der Kalender des Gebäudes als neues Profil „Klassenraum eigen“, das Vorbild bleibt.
        reiter.StandardwocheSetzen(KonditionierungGroesse.Heizen, Enumerable.Range(0, 168).Select(h => h / 24 < 6 && h % 24 is >= 7 and < 15 ? 22.0 : double.NaN).ToArray());
        // No calendar is written back into the building. The one order writes the building's
        // Heating calendar as a new profile based on idProfil, named "Klassenraum eigen".
        var zurueck = new KalenderUebertragungsanfrage(new KonditionierungOrt(KonditionierungGroesse.Heizen), Array.Empty<KonditionierungOrt>(),
            KalenderUebertragungsteil.Kalender) { Profile = new[] { new KalenderProfilauftrag(idProfil, KonditionierungGroesse.Heizen, false, "Klassenraum eigen") } };
        Assert.Equal(KalenderUebertragungsbefund.Neu, Assert.Single(reiter.UebertragungProbe(zurueck).Zeilen).Befund);
        Assert.True(reiter.UebertragungAusfuehren(zurueck));
        var neu = DataRepository.GetDataTable("SELECT \"Nutzungstage_Woche\", \"Nutzung_Von\", \"Nutzung_Bis\", \"Heiz_Soll\", \"Heiz_Aus_Ausserhalb\", \"ReadOnly\" "
            + "FROM \"Tab_Raumnutzungsprofil\" WHERE \"Bezeichner\" = 'Klassenraum eigen'").Rows[0];
        // The new profile holds Monday to Saturday ("1111110"), use from 7 to 15 because 14
        // o'clock is the last hour at 22 °C, a setpoint of 22 °C, Heiz_Aus_Ausserhalb 1 for the
        // NaN hours, and is not read-only.
        Assert.Equal(("1111110", 7L, 15L, 22.0, 1L, 0L), ((string)neu[0], Convert.ToInt64(neu[1]), Convert.ToInt64(neu[2]), Convert.ToDouble(neu[3]),
            Convert.ToInt64(neu[4]), Convert.ToInt64(neu[5])));
        // The source profile keeps its Monday-to-Friday flags.
        Assert.Equal("1111100", DataRepository.ExecuteScalar("SELECT \"Nutzungstage_Woche\" FROM \"Tab_Raumnutzungsprofil\" WHERE \"ID\" = ?", new DbParam("?", idProfil)));
    }

    [Fact]
    public void Der_Kalender_eines_Nutzungsprofils_geht_in_eine_Zone_und_kommt_nach_OK_wieder()
    {
        using var db = new TestDatenbank();
        var seite = Seite();
        GebaeudeProjektZeile zeile = Aufnehmen(seite, BueroNord("Kita"));
        IReadOnlyDictionary<string, object> Editor() => ((Func<GebaeudeProjektZeile, IReadOnlyDictionary<string, object>?>)seite[nameof(GebaeudeDialog.ProjektGaben)])(zeile)!;
        // Ein Gruppenraum: Montag bis Freitag 7–17 Uhr genutzt, 21 °C, außerhalb 17 °C.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Raumnutzungsprofil\" (\"Bezeichner\", \"ReadOnly\", \"Nutzung_Von\", \"Nutzung_Bis\", "
            + "\"Nutzungstage_Woche\", \"Heiz_Soll\", \"Heiz_Soll_Ausserhalb\") VALUES ('Gruppenraum', 0, 7, 17, '1111100', 21, 17)");
        long idProfil = Convert.ToInt64(DataRepository.ExecuteScalar("SELECT \"ID\" FROM \"Tab_Raumnutzungsprofil\" WHERE \"Bezeichner\" = 'Gruppenraum'"));
        var zonenweg = (GebaeudeZonenweg)Editor()[nameof(GebaeudeKatalogDialog.Zonen)];
        // A zone must exist before the editor is opened, so that the tab can target it.
        Assert.True(zonenweg.Speichern!(new ZonenstandDaten(new[] { new ZoneDaten { Bezeichner = "Gruppe", Nutzflaeche = 50 } }, Array.Empty<ZonenluftstromDaten>()),
            null, false, false, false, "").Ok);

        // Die Zone im Reiter Nutzung: „Kalender übertragen“ mit dem Profil als Quelle füllt ihren Heizkalender, OK sichert die Zonen.
        var editor = Editor();
        var arbeit = new GebaeudeArbeitsstand { Stand = (GebaeudeKatalogDaten)editor[nameof(GebaeudeKatalogDialog.Daten)] };
        // ZonenLaden loads the stored zones into the working state, and the tab is then built for
        // that single zone.
        arbeit.ZonenLaden(((GebaeudeZonenweg)editor[nameof(GebaeudeKatalogDialog.Zonen)]).Zonen, true, null);
        var weg = (KonditionierungWeg)editor[nameof(GebaeudeKatalogDialog.Konditionierung)];
        var zone = arbeit.Zonen.Single();
        var reiter = new KonditionierungBearbeitung(arbeit, zone, () => weg, () => new KonditionierungTexte());
        var hin = new KalenderUebertragungsanfrage(new KonditionierungOrt(KonditionierungGroesse.Heizen),
            new[] { new KonditionierungOrt(KonditionierungGroesse.Heizen, zone.Id) }, KalenderUebertragungsteil.Kalender) { QuellProfil = idProfil };
        Assert.True(reiter.UebertragungAusfuehren(hin));
        // Zonenstand takes the edited zones from the working state and saves them, which is what
        // OK does for the zones.
        Assert.True(((GebaeudeZonenweg)editor[nameof(GebaeudeKatalogDialog.Zonen)]).Speichern!(arbeit.Zonenstand(false), null, false, false, false, "").Ok);

        var kalender = ((GebaeudeZonenweg)Editor()[nameof(GebaeudeKatalogDialog.Zonen)]).Zonen.Single().Konditionierung!.Spalte(KonditionierungGroesse.Heizen)!.Kalender;
        Assert.Equal((KonditionierungZustand.Angelegt, KonditionierungAngabe.Woche), (kalender.Zustand, kalender.Angabe));
        // Hour 6 is before 7 → 17 °C, hours 7 and 16 → 21 °C, hour 17 → 17 °C (the end is
        // exclusive), and Saturday 10 o'clock → 17 °C.
        Assert.Equal(new[] { 17.0, 21.0, 21.0, 17.0, 17.0 }, new[] { 6, 7, 16, 17, 5 * 24 + 10 }.Select(h => kalender.Woche![h]));
    }

    [Fact]
    public void Das_Wochenende_aus_einem_Nutzungsprofil_steht_nach_OK_an_Gebaeude_und_Zone_wieder()
    {
        using var db = new TestDatenbank();
        var seite = Seite();
        GebaeudeProjektZeile zeile = Aufnehmen(seite, BueroNord("Kita"));
        IReadOnlyDictionary<string, object> Editor() => ((Func<GebaeudeProjektZeile, IReadOnlyDictionary<string, object>?>)seite[nameof(GebaeudeDialog.ProjektGaben)])(zeile)!;
        // Die Kita-Woche: Montag bis Donnerstag genutzt, Freitag bis Sonntag ist Wochenende.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Raumnutzungsprofil\" (\"Bezeichner\", \"ReadOnly\", \"Nutzung_Von\", \"Nutzung_Bis\", "
            + "\"Nutzungstage_Woche\", \"Heiz_Soll\") VALUES ('Kita Woche', 0, 7, 17, '1111000', 21)");
        long idProfil = Convert.ToInt64(DataRepository.ExecuteScalar("SELECT \"ID\" FROM \"Tab_Raumnutzungsprofil\" WHERE \"Bezeichner\" = 'Kita Woche'"));
        // The zone is saved first, so that after OK it can show the building's weekend.
        Assert.True(((GebaeudeZonenweg)Editor()[nameof(GebaeudeKatalogDialog.Zonen)]).Speichern!(new ZonenstandDaten(new[] { new ZoneDaten { Bezeichner = "Gruppe", Nutzflaeche = 50 } },
            Array.Empty<ZonenluftstromDaten>()), null, false, false, false, "").Ok);

        // „Wochenende aus Nutzungsprofil“ am Heizkalender des Gebäudes, dann OK.
        var editor = Editor();
        var satz = (GebaeudeKatalogDaten)editor[nameof(GebaeudeKatalogDialog.Daten)];
        var weg = (KonditionierungWeg)editor[nameof(GebaeudeKatalogDialog.Konditionierung)];
        var reiter = new KonditionierungBearbeitung(new GebaeudeArbeitsstand { Stand = satz }, () => weg, () => new KonditionierungTexte());
        reiter.Anlegen(KonditionierungGroesse.Heizen);
        reiter.GrundangabeSetzen(KonditionierungGroesse.Heizen, 20);
        // ProfilWochenendtage turns the unused days of '1111000' into the weekend days that
        // WochenendeSetzen expects.
        Assert.True(reiter.WochenendeSetzen(reiter.ProfilWochenendtage(idProfil)));
        Assert.True(((Func<GebaeudeKatalogDaten, bool, string, GebaeudeKatalogErgebnis>)editor[nameof(GebaeudeKatalogDialog.Speichern)])(satz, false, "").Erfolg);

        // Wieder geöffnet tragen Gebäude und Zone (mit dem Wochenende des Gebäudes) Freitag, Samstag und Sonntag.
        editor = Editor();
        var arbeit = new GebaeudeArbeitsstand { Stand = (GebaeudeKatalogDaten)editor[nameof(GebaeudeKatalogDialog.Daten)] };
        arbeit.ZonenLaden(((GebaeudeZonenweg)editor[nameof(GebaeudeKatalogDialog.Zonen)]).Zonen, true, null);
        Assert.Equal(new[] { 4, 5, 6 }, new KonditionierungBearbeitung(arbeit, () => weg, () => new KonditionierungTexte()).MatrixWochenendtage);
        // Days are counted from Monday as 0, so 4, 5 and 6 are Friday to Sunday for both the
        // building and its zone.
        Assert.Equal(new[] { 4, 5, 6 }, new KonditionierungBearbeitung(arbeit, arbeit.Zonen.Single(), () => weg, () => new KonditionierungTexte()).MatrixWochenendtage);
    }

    [Fact]
    public void Ein_kopierter_Tag_und_eine_angelegte_Woche_in_einer_Periode_kommen_nach_OK_wieder()
    {
        using var db = new TestDatenbank();
        var seite = Seite();
        GebaeudeProjektZeile zeile = Aufnehmen(seite, BueroNord("Kita"));
        IReadOnlyDictionary<string, object> Editor() => ((Func<GebaeudeProjektZeile, IReadOnlyDictionary<string, object>?>)seite[nameof(GebaeudeDialog.ProjektGaben)])(zeile)!;
        var editor = Editor();
        var satz = (GebaeudeKatalogDaten)editor[nameof(GebaeudeKatalogDialog.Daten)];
        var weg = (KonditionierungWeg)editor[nameof(GebaeudeKatalogDialog.Konditionierung)];
        // Die Kalenderbedienung sperrt ihre Knöpfe, wo der Weg die Handlung nicht bietet.
        Assert.All(new[] { KonditionierungHandlung.TagKopieren, KonditionierungHandlung.WocheAnlegen }, h => Assert.True(weg.Bietet(h)));
        var reiter = new KonditionierungBearbeitung(new GebaeudeArbeitsstand { Stand = satz }, () => weg, () => new KonditionierungTexte());
        reiter.Anlegen(KonditionierungGroesse.Heizen);
        reiter.GrundangabeSetzen(KonditionierungGroesse.Heizen, 20);
        // Montag 0–6 Uhr 16 °C, „Tag kopieren“ bringt den Montag auf den Dienstag.
        Assert.True(reiter.ProfilPinseln(KonditionierungGroesse.Heizen, null, new KalenderPinselstrich(0, 0, 0, 6, 16), null));
        // Day 0 (Monday) is copied to day 1 (Tuesday) within the same Heating calendar.
        Assert.True(reiter.TagKopieren(KonditionierungGroesse.Heizen, null, 0, KonditionierungGroesse.Heizen, null, new[] { 1 }, null, null));
        // „Woche anlegen“: die Ferienwoche, ganz auf 12 °C gemalt, gilt an den Tagen 32–45.
        Assert.True(reiter.WocheAnlegen(KonditionierungGroesse.Heizen, "Ferienwoche", null, null));
        // The last argument 1 makes the stroke paint the week just created, not the standard week.
        Assert.True(reiter.ProfilPinseln(KonditionierungGroesse.Heizen, null, new KalenderPinselstrich(0, 6, 0, 24, 12), 1));
        // The period named Winterferien covers days 32 to 45 and points to the week profile
        // Ferienwoche for Heating.
        Assert.True(reiter.ZuordnungSetzen(null, new KalenderZeilenschluessel("Winterferien", 32, 45),
            new KalenderWirkungsangabe(KalenderWirkung.Wochenprofil, "Ferienwoche"), new[] { KonditionierungGroesse.Heizen }));
        Assert.True(((Func<GebaeudeKatalogDaten, bool, string, GebaeudeKatalogErgebnis>)editor[nameof(GebaeudeKatalogDialog.Speichern)])(satz, false, "").Erfolg);

        var kalender = ((GebaeudeKatalogDaten)Editor()[nameof(GebaeudeKatalogDialog.Daten)]).Konditionierung!.Spalte(KonditionierungGroesse.Heizen)!.Kalender;
        // Tuesday 05:00 (index 29) holds the copied 16 °C. Tuesday 06:00 and Wednesday 00:00 still
        // hold the base 20 °C, so the copy did not go beyond its day.
        Assert.Equal((16.0, 20.0, 20.0), (kalender.Woche![24 + 5], kalender.Woche[24 + 6], kalender.Woche[2 * 24]));
        var p = Assert.Single(kalender.Perioden);
        Assert.Equal(("Winterferien", 32, 45, KonditionierungAngabe.Woche), (p.Name, p.Von!.Value, p.Bis!.Value, p.Angabe));
        // The period stores the Ferienwoche as its own week, with every hour at 12 °C.
        Assert.All(p.Woche!, w => Assert.Equal(12.0, w));
    }

    [Fact]
    public void Der_Kuehlsollwert_des_Reiters_Nutzung_geht_in_Katalog_und_Projektkopie_und_kommt_zurueck()
    {
        using var db = new TestDatenbank();
        var seite = Seite();
        KonditionierungDaten Nutzung(double kuehlTag)
        {
            var kuehlen = new KonditionierungSpalte();
            kuehlen.Tag.Wert = kuehlTag;
            return new KonditionierungDaten(new Dictionary<KonditionierungGroesse, KonditionierungSpalte> { [KonditionierungGroesse.Kuehlen] = kuehlen }) { Fassung = 1 };
        }
        // Reads Kuehl_Sollwert from the named table by building name. The table name is put into
        // the SQL text, while the building name goes in as a parameter.
        double Spalte(string tabelle, string name) => Convert.ToDouble(DataRepository.ExecuteScalar(
            "SELECT \"Kuehl_Sollwert\" FROM \"" + tabelle + "\" WHERE \"Gebaeudename\" = ?", new DbParam("?", name)));

        // Der Reiter Nutzung setzt im Katalog Kühlen am Tag auf 24 °C: Katalog und Projektkopie tragen ihn.
        var satz = BueroNord("Gekuehlt");
        satz.KuehlungAktiv = true;
        satz.Konditionierung = Nutzung(24);
        GebaeudeProjektZeile zeile = Aufnehmen(seite, satz);
        // The day cooling value reaches both the catalog table and the project copy when the
        // building is taken into the project.
        Assert.Equal((24.0, 24.0), (Spalte("Tab_Gebaeude_STAMM", "Gekuehlt"), Spalte("Tab_Gebaeude", "Gekuehlt")));

        // Im Projekteditor zeigt die Zelle ihn, 26 °C dort gehen in die Projektkopie und kommen zurück.
        IReadOnlyDictionary<string, object> Editor() => ((Func<GebaeudeProjektZeile, IReadOnlyDictionary<string, object>?>)seite[nameof(GebaeudeDialog.ProjektGaben)])(zeile)!;
        var editor = Editor();
        var daten = (GebaeudeKatalogDaten)editor[nameof(GebaeudeKatalogDialog.Daten)];
        Assert.Equal(24.0, daten.Konditionierung!.Spalte(KonditionierungGroesse.Kuehlen)!.Tag.Wert);
        daten.Konditionierung = Nutzung(26);
        // Saving from the project editor passes the record's own name.
        Assert.True(((Func<GebaeudeKatalogDaten, bool, string, GebaeudeKatalogErgebnis>)editor[nameof(GebaeudeKatalogDialog.Speichern)])(daten, false, daten.Name!).Erfolg);
        // Only the project copy is checked for 26 °C.
        Assert.Equal(26.0, Spalte("Tab_Gebaeude", "Gekuehlt"));
        Assert.Equal(26.0, ((GebaeudeKatalogDaten)Editor()[nameof(GebaeudeKatalogDialog.Daten)]).Konditionierung!.Spalte(KonditionierungGroesse.Kuehlen)!.Tag.Wert);
    }

    [Fact]
    public void Ohne_Nachtfenster_senkt_der_Nachtwert_von_22_bis_6_Uhr()
    {
        using var db = new TestDatenbank();
        var seite = Seite();
        // Each call saves a new record under its own name and takes it into the project, so names
        // must not repeat.
        double Mwh(string name, int? von, int? bis)
        {
            var satz = BueroNord(name);
            var heizen = new KonditionierungSpalte();
            heizen.Tag.Wert = 20;
            heizen.Nacht.Wert = 16;
            heizen.Nacht.Von = von;
            heizen.Nacht.Bis = bis;
            satz.Konditionierung = new KonditionierungDaten(new Dictionary<KonditionierungGroesse, KonditionierungSpalte> { [KonditionierungGroesse.Heizen] = heizen }) { Fassung = 1 };
            return Bedarf(seite, Aufnehmen(seite, satz)).HeizwaermeMwh;
        }

        // Das leere Fenster zeigt der Reiter Nutzung als 22–6: der Lauf senkt wie mit diesem Fenster, unter 20 °C rund um die Uhr.
        double leer = Mwh("Leer", null, null);
        // An empty night window must give the same demand as 22 to 6 o'clock, to six places.
        Assert.Equal(Mwh("Fenster", 22, 6), leer, 6);
        // The limit is 97 % of the demand at a constant 20 °C, 642.3·20·8760/1e6 ≈ 112.5 MWh.
        Assert.True(leer < 642.3 * 20 * 8760 / 1e6 * 0.97);
    }

    [Fact]
    public void Die_Grundflaeche_rechnet_am_Keller_gegen_die_Kellertemperatur_und_am_Erdreich_mit_dem_wirksamen_U_Wert()
    {
        using var db = new TestDatenbank();
        var seite = Seite();
        // Ohne Speicher stationär bei 0 °C außen und 21 °C: Q = H_ges·21 K − U·A_Boden·θ_K; Wand, Dach und Boden hängen
        // am selben Speicherknoten θ_m = (21 + UA·θ_K/(152 + UA))/2, der Boden bucht 2·UA·(θ_m − θ_K). Anderer Rand: θ_K wie außen.
        // Am Erdreich (auch ohne Rand) gilt der wirksame U-Wert 0,15 statt 0,35 (UA 30 statt 70 W/K), am Keller nicht.
        foreach (var (rand, keller, thetaK, uWirksam, ua) in new[] { ("KELLER", (double?)8, 8.0, (double?)0.15, 70.0),
                     ("KELLER", null, 10.0, null, 70.0), ("ERDREICH", 8, 0.0, null, 70.0), (null, null, 0.0, 0.15, 30.0) })
        {
            // Joining the three values into the name makes each case's record unique; null adds
            // nothing.
            var satz = BueroNord(rand + keller + uWirksam);
            (satz.GrundflaecheRandbedingung, satz.Kellertemperatur, satz.ErdreichUWirksam, satz.SollTag) = (rand, keller, uWirksam, 21);
            var daten = Bedarf(seite, Aufnehmen(seite, satz));
            // Case one: ((572.3 + 70)·21 − 70·8)·8760/1e6 = 12928.3·0.00876 ≈ 113.25 MWh.
            Assert.Equal(((572.3 + ua) * 21 - ua * thetaK) * 8760 / 1e6, daten.HeizwaermeMwh, 3);
            // Case one: θ_m = (21 + 560/222)/2 ≈ 11.76 °C, so 2·70·(11.76 − 8)·8.76 ≈ 4613 kWh.
            // The factor 8.76 turns W over 8760 h into kWh.
            Assert.Equal(2 * ua * ((21 + ua * thetaK / (152 + ua)) / 2 - thetaK) * 8.76,
                daten.Bilanz.Single(p => p.Schluessel == GebaeudeBilanzschluessel.TRANSMISSION_BODEN).Kwh!.Value, 1);
        }
    }

    [Fact]
    public void Die_Bilanz_bucht_die_Fenster_als_Fenster_und_nicht_als_Lueftung()
    {
        using var db = new TestDatenbank();
        var seite = Seite();
        var bilanz = Bedarf(seite, Aufnehmen(seite, BueroNord("Buero Nord"))).Bilanz;
        double Kwh(string schluessel) => bilanz.Single(p => p.Schluessel == schluessel).Kwh!.Value;

        // Fenster und Lüftung hängen am selben äußeren Leitwert: ihr Verhältnis ist 99 W/K zu H_V 321,3 W/K.
        Assert.True(Kwh(GebaeudeBilanzschluessel.TRANSMISSION_FENSTER) > 0);
        // Both conductances see the same temperature difference, so windows 90·1.1 = 99 W/K
        // against H_V 321.3 W/K fixes the ratio of their energies.
        Assert.Equal(99.0 / 321.3, Kwh(GebaeudeBilanzschluessel.TRANSMISSION_FENSTER) / Kwh(GebaeudeBilanzschluessel.LUEFTUNG), 6);
    }

    [Fact]
    public async Task Die_gbXML_Datei_traegt_die_Beschreibung_des_Katalogsatzes()
    {
        using var db = new TestDatenbank();
        var seite = Seite();
        GebaeudeProjektZeile zeile = Aufnehmen(seite, BueroNord("Buero Nord"));
        string aus = Path.Combine(Directory.CreateTempSubdirectory("gebaeude-").FullName, "aus.xml");
        var vorher = Dienste.Datei;
        // This Dateiwahl returns the same fixed path for every dialog, so the gbXML file lands at
        // aus.xml.
        Dienste.Datei = new Dateiwahl(aus);
        try
        {
            var gaben = ((Func<GebaeudeProjektZeile, bool, IReadOnlyDictionary<string, object>?>)seite[nameof(GebaeudeDialog.ExportGaben)])(zeile, false)!;
            Assert.True((await ((Func<GebaeudeExportEingabe, Task<GebaeudeExportErgebnis>>)gaben[nameof(GebaeudeExportDialog.Speichern)])(new GebaeudeExportEingabe("34117", "GBXML"))).Gespeichert);
        }
        finally { Dienste.Datei = vorher; }
        // Elements are matched by local name, so the gbXML namespace does not matter; the single
        // Building must have exactly one Description.
        Assert.Equal("Bürohaus am Nordring", XDocument.Load(aus).Descendants().Single(e => e.Name.LocalName == "Building")
            .Elements().Single(e => e.Name.LocalName == "Description").Value);
    }

    /// <summary>
    /// Every method returns the same path, so both open and save dialogs resolve to the one file
    /// given.
    /// </summary>
    private sealed class Dateiwahl(string pfad) : IDateidienst
    {
        public string DateiOeffnen(string titel, string filter, string startordner) => pfad;
        public Task<string> Oeffnen(string titel, string filter) => Task.FromResult(pfad);
        public Task<string> Speichern(string titel, string filter, string vorschlag) => Task.FromResult(pfad);
        public Task<string> OrdnerWaehlen(string titel) => Task.FromResult(pfad);
    }
}
