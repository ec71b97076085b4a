/*
 * Tests run Konditionierungdatenweg against a throwaway TestDatenbank. They set up the schema,
 * insert rows with plain SQL or through RaumnutzungCtrl, then build the weg for a project id and
 * check what it reads and writes. The weg reaches KonditionierungBearbeitung as a factory, so the
 * editor touches the database only through it. The Datenbank collection stops these tests from
 * running in parallel with each other, since they all go through the static DataRepository.
 */
using System.Collections.Generic;
using Xunit;

namespace WindowsFormsApplication1.Tests;

[Collection("Datenbank")]
public class KonditionierungdatenwegTests
{
    [Fact]
    public void Weg_nimmt_Bezugsjahr_und_Profil_der_Gebaeudeart_aus_der_Datenbank()
    {
        // The using declaration disposes the test database when the method ends.
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Klimaregion\" (\"ID\", \"Bezugsjahr\") VALUES (4, 2023)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"ID_Klimaregion\") VALUES (7, 4)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Raumnutzungsprofil\" (\"ID\", \"Nummer\", \"Bezeichner\") VALUES (3, '1', 'Einzelbüro')");
        // Assigns building kind BUERO to profile 3, which lets the building type Verwaltung
        // resolve to that profile below.
        Assert.True(new RaumnutzungCtrl().ZuordnungSetzen(Raumnutzungsvorbelegung.ART_KENNUNG, "BUERO", 3).Ok);

        // Project 7 links to climate region 4, and the reference year 2023 is read from there.
        var weg = Konditionierungdatenweg.Weg(7);

        // 1 January 2023 is a Sunday.
        Assert.Equal((2023, 6), (weg.Bezugsjahr, weg.WochentagJan1));
        Assert.Equal(3L, weg.ProfilDerGebaeudeart!("Verwaltung"));
        // A building type without a room type, or whose room type has no catalogue profile, has none.
        Assert.Null(weg.ProfilDerGebaeudeart("Lager"));
        Assert.Null(weg.ProfilDerGebaeudeart("Schule"));
        // Project 0 has no row, so the default reference year is used.
        Assert.Equal(Konditionierungdatenweg.BEZUGSJAHR_VORGABE, Konditionierungdatenweg.Weg(0).Bezugsjahr);
    }

    [Fact]
    public void Weg_zeichnet_die_Woche_und_nimmt_das_Wochenende_aus_dem_Nutzungsprofil()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        // The usage days are a Monday-first string with Monday to Friday used, from 7 to 18, with
        // a heating setpoint of 21.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Raumnutzungsprofil\" (\"ID\", \"Nummer\", \"Bezeichner\", \"Nutzungstage_Woche\", \"Nutzung_Von\", \"Nutzung_Bis\", \"Heiz_Soll\") "
            + "VALUES (3, '1', 'Einzelbüro', '1111100', 7, 18, 21)");
        var weg = Konditionierungdatenweg.Weg(0);
        var kb = new EPOS.UI.Dialoge.Bedarf.KonditionierungBearbeitung(new EPOS.UI.Dialoge.Bedarf.GebaeudeArbeitsstand(), () => weg,
            () => new EPOS.UI.Dialoge.Bedarf.KonditionierungTexte());

        // Samstag und Sonntag tragen keine Nutzungsstunde; Montag 7 bis 18 Uhr ist genutzt.
        Assert.True(kb.MitProfilWochenende);
        Assert.Equal(new[] { 5, 6 }, kb.ProfilWochenendtage(3));
        // The profile week holds a 0 or 1 for each hour: 6 is 0, 7 and 17 are 1, and 18 is 0. Use
        // therefore ends before 18, and 11 hours on five days give 55.
        double[] woche = weg.Profilwoche!(3)!;
        Assert.Equal((0.0, 1.0, 1.0, 0.0, 11.0 * 5), (woche[6], woche[7], woche[17], woche[18], woche.Sum()));
        // Die Woche einer Größe zeichnet der Weg als Stundenprofil, die Karte bekommt ihr Bild.
        kb.Anlegen(EPOS.UI.Dialoge.Bedarf.KonditionierungGroesse.Heizen);
        // Maps the 0/1 week to 17 when unused and 21 when used, and sets it as the calendar's week
        // so the preview has something to draw.
        var kalender = kb.Kalender(EPOS.UI.Dialoge.Bedarf.KonditionierungGroesse.Heizen)!;
        (kalender.Angabe, kalender.Woche) = (EPOS.UI.Dialoge.Bedarf.KonditionierungAngabe.Woche, woche.Select(w => 17 + 4 * w).ToArray());
        Assert.NotEmpty(kb.Vorschau(EPOS.UI.Dialoge.Bedarf.KonditionierungGroesse.Heizen)!.Befehle);
    }

    [Fact]
    public void Vorlage_wird_gespeichert_gezeichnet_verwaltet_in_einen_Kalender_kopiert_und_geloescht()
    {
        using var db = new TestDatenbank();
        // Migrieren builds the full schema, including the template table used here.
        TestDatenbank.Migrieren();
        var weg = Konditionierungdatenweg.Weg(0);
        var arbeit = new EPOS.UI.Dialoge.Bedarf.GebaeudeArbeitsstand();
        var kb = new EPOS.UI.Dialoge.Bedarf.KonditionierungBearbeitung(arbeit, () => weg, () => new EPOS.UI.Dialoge.Bedarf.KonditionierungTexte());
        var heizen = EPOS.UI.Dialoge.Bedarf.KonditionierungGroesse.Heizen;
        var kuehlen = EPOS.UI.Dialoge.Bedarf.KonditionierungGroesse.Kuehlen;
        kb.Anlegen(heizen);
        kb.Kalender(heizen)!.Wert = 21;

        Assert.True(kb.MitVerwaltung && kb.Bietet(EPOS.UI.Dialoge.Bedarf.KonditionierungHandlung.AlsVorlageSpeichern));
        var gespeichert = kb.AlsVorlageSpeichern(heizen, new EPOS.UI.Dialoge.Bedarf.KonditionierungVorlageEingabe("Büro", "Mo–Fr", "BUERO"));
        Assert.True(gespeichert.Ok, gespeichert.Meldung);
        // Names are compared ignoring case, so büro clashes with the stored Büro.
        Assert.True(kb.AlsVorlageSpeichern(heizen, new EPOS.UI.Dialoge.Bedarf.KonditionierungVorlageEingabe("büro", "", null)).AmNamen);
        long id = gespeichert.Vorlage!.Id;
        // Die Verwaltung zeichnet die Woche der Vorlage auch aus ihrem Grundwert.
        Assert.NotEmpty(kb.Vorschau(heizen, id)!.Befehle);
        Assert.True(kb.VorlageUmbenennen(id, "Büro Nord").Ok);
        // The duplicate gets the next free name with the suffix (2).
        Assert.True(kb.VorlageDuplizieren(id).Ok);
        Assert.Equal(new[] { "Büro Nord", "Büro Nord (2)" }, kb.Vorlagen(heizen).Select(v => v.Name));

        // Heizen wird zu Kühlen umgeformt: der genutzte Heizwert wird der Komfortsollwert.
        Assert.True(kb.VorlageKopieren(kb.Vorlagen(heizen)[0], kuehlen, "Büro kühl", 26, double.NaN).Ok);
        // The copy into cooling took 26 as its comfort value, with NaN as the last argument.
        var kuehlVorlage = Assert.Single(kb.Vorlagen(kuehlen));
        var zone = new EPOS.UI.Dialoge.Bedarf.ZoneDaten { Id = 4 };
        arbeit.Zonen.Add(zone);
        var inZone = new EPOS.UI.Dialoge.Bedarf.KonditionierungBearbeitung(arbeit, zone, () => weg, () => new EPOS.UI.Dialoge.Bedarf.KonditionierungTexte());
        inZone.VorlageWaehlen(kuehlen, kuehlVorlage.Id);
        // Choosing the cooling template in a zone creates the zone's calendar with the value 26.
        Assert.Equal((true, 26.0), (inZone.Angelegt(kuehlen), inZone.Kalender(kuehlen)!.Wert!.Value));

        Assert.True(kb.VorlageLoeschen(id).Ok);
        Assert.Equal(new[] { "Büro Nord (2)" }, kb.Vorlagen(heizen).Select(v => v.Name));
        // Two rows remain: the duplicate and the cooling copy.
        Assert.Equal(2L, DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Konditionierungsvorlage\""));
    }

    [Fact]
    public void Lasten_nehmen_Flaeche_und_Flaeche_je_Nutzer_aus_dem_Stand_und_mitteln_die_Geraete_ueber_das_Jahr()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        var weg = Konditionierungdatenweg.Weg(0);
        // The device column is rated 600 W, runs at 50 % by day, and is 0 at night from 22 to 6.
        var geraete = new EPOS.UI.Dialoge.Bedarf.KonditionierungSpalte();
        (geraete.Nennwert.Wert, geraete.Tag.Wert, geraete.Nacht.Wert, geraete.Nacht.Von, geraete.Nacht.Bis) = (600, 50, 0, 22, 6);
        var arbeit = new EPOS.UI.Dialoge.Bedarf.GebaeudeArbeitsstand
        {
            Stand = new EPOS.UI.Dialoge.Bedarf.GebaeudeKatalogDaten
            {
                WohnflaecheGesamt = 150, FlaecheNutzer = 15,
                Konditionierung = new EPOS.UI.Dialoge.Bedarf.KonditionierungDaten(
                    new Dictionary<EPOS.UI.Dialoge.Bedarf.KonditionierungGroesse, EPOS.UI.Dialoge.Bedarf.KonditionierungSpalte>
                    { [EPOS.UI.Dialoge.Bedarf.KonditionierungGroesse.Geraete] = geraete }),
            },
        };
        var kb = new EPOS.UI.Dialoge.Bedarf.KonditionierungBearbeitung(arbeit, () => weg, () => new EPOS.UI.Dialoge.Bedarf.KonditionierungTexte());

        // 150 m² durch 15 m² je Nutzer sind 10 Personen zu 70 W; Geräte 600 W zu 50 %, werktags außer 22–6 Uhr, am Wochenende
        // (im Bezugsjahr 104 Tage) ganztags: (261 · 16 + 104 · 24) · 0,5 / 8760 · 600 W = 228,49 W.
        var lasten = weg.Lasten!(kb.Eingabestand(), null)!;
        Assert.Equal((10.0, 70.0, 700.0, 150.0), (lasten.Personenzahl!.Value, lasten.LeistungJePersonW, lasten.PersonenNennwertW, lasten.NutzflaecheM2!.Value));
        Assert.Equal(600.0, lasten.GeraeteNennwertW);
        // Worked sum: 261 weekdays · 16 hours = 4176, plus 104 · 24 = 2496, gives 6672 hours,
        // halved to 3336; the result is compared to six decimal places.
        Assert.Equal(3336.0 / 8760 * 600, lasten.GeraeteJahresmittelW, 6);
    }
}
