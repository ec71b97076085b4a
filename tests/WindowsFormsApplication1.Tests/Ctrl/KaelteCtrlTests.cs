/*
 * Checks the cooling-side controllers against a throwaway TestDatenbank: cooling-machine plants
 * and their catalogue, cooling sequence ranks, the order in which Kaeltefolge reads producers,
 * coupling targets, the per-project settings set and catalogue display texts. Most tests first
 * call a controller before SchemaMigration.BasisschemaAnlegen to pin down how it behaves without
 * tables. They then create the schema, insert rows by raw SQL and assert what is read back. The
 * expected ID lists rely on row IDs counting up from 1 in insertion order.
 */
using WindowsFormsApplication1.MyResource;
using Xunit;

namespace WindowsFormsApplication1.Tests;

[Collection("Datenbank")]
public class KaelteCtrlTests
{
    /// <summary>
    /// Reads Kaelte_Rang straight from the table, so writes can be checked without the controller.
    /// IFNULL turns a NULL rank into 0, and any scalar that is not a long becomes -1.
    /// </summary>
    private static long Rang(int id) =>
        DataRepository.ExecuteScalar("SELECT IFNULL(\"Kaelte_Rang\", 0) FROM \"Tab_Energieanlagen\" WHERE \"ID\" = ?", new DbParam("?", id)) is long r ? r : -1;

    [Fact]
    public void Kaeltemaschinenanlagen_und_Geraete_werden_je_Projekt_gelesen_und_der_Katalog_kennt_Sperre_und_Namen()
    {
        using var db = new TestDatenbank();
        // Before the schema exists, the quiet variants return empty lists instead of failing.
        Assert.Empty(KaeltemaschineAnlageCtrl.ListeStill(1));
        Assert.Empty(KaeltemaschineCtrl.IdsImProjektStill(1));
        SchemaMigration.BasisschemaAnlegen();
        // Plants 1 and 4 are the type 13 plants of project 1. Plant 2 is type 1 and plant 3
        // belongs to project 2, so neither may show up in project 1's list. Plant 4 is stored with
        // Anzahl 0.
        DataRepository.ExecuteNonQuery(
            "INSERT INTO \"Tab_Energieanlagen\" (\"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"Anzahl\", \"ID_Kaeltemaschine\", \"Kuehl_EigenerZaehler\", \"Kuehl_Vorlauf\", \"Rueckkuehlart\") VALUES " +
            "(1, 13, 'KM 2', 2, 5, 1, 6.5, 'LUFT'), (1, 1, 'WP', 1, NULL, NULL, NULL, NULL), (2, 13, 'Fremd', 1, 6, NULL, NULL, NULL), (1, 13, 'KM leer', 0, NULL, NULL, NULL, NULL)");
        // The machines get IDs 1 'B', 2 'C' and 3 'A'. Project 1 owns 1 and 3, and the expected
        // order 1, 3 shows they come back by ID, not by name.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Kaeltemaschine\" (\"ID_Projekt\", \"Bezeichner\") VALUES (1, 'B'), (2, 'C'), (1, 'A')");
        // Catalogue row 1 is read-only. Row 2's name ends in a blank, so the name check must trim.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Kaeltemaschine_STAMM\" (\"Bezeichner\", \"ReadOnly\") VALUES ('Schrank', 1), ('Turbo ', 0)");

        var liste = KaeltemaschineAnlageCtrl.Liste(1);
        KaeltemaschineAnlageModel km = KaeltemaschineAnlageCtrl.Laden(1);

        Assert.Equal(new[] { 1, 4 }, liste.Select(a => a.AnlagenId));
        // EigenerZaehler 1 reads as true. No coupling columns are filled, so KopplungAktiv is
        // false.
        Assert.Equal((2, 5, true, 6.5, "LUFT", false), (km.Anzahl, km.IdKaeltemaschine, km.KuehlEigenerZaehler, km.KuehlVorlauf, km.Rueckkuehlart, km.KopplungAktiv));
        // Plant 4 was stored with Anzahl 0 yet reads 1, and its NULL columns stay null.
        Assert.Equal((1, (int?)null, (bool?)null), (liste[1].Anzahl, liste[1].IdKaeltemaschine, liste[1].KuehlEigenerZaehler));
        // ID 2 is in project 1 but has type 1, so it is not loaded as a cooling plant.
        Assert.Null(KaeltemaschineAnlageCtrl.Laden(2));
        Assert.Equal(new[] { 1, 3 }, KaeltemaschineCtrl.IdsImProjektStill(1));
        Assert.True(KaeltemaschineStammCtrl.Gesperrt(1));
        Assert.False(KaeltemaschineStammCtrl.Gesperrt(2));
        // Both names trim to 'Turbo', so the name counts as taken. The next call passes the row's
        // own ID 2 and gets false.
        Assert.True(KaeltemaschineStammCtrl.NameBelegt(" Turbo", 0));
        Assert.False(KaeltemaschineStammCtrl.NameBelegt("Turbo", 2));
        // Zahl parses with a decimal point, Ganz narrows a long to int, and Text maps DBNull to
        // null.
        Assert.Equal((2.5, 3, (string?)null), (KaeltemaschineStammCtrl.Zahl("2.5"), KaeltemaschineStammCtrl.Ganz(3L), KaeltemaschineStammCtrl.Text(DBNull.Value)));
    }

    [Fact]
    public void Kaeltefolge_haengt_ohne_Rang_hinten_an_schliesst_Luecken_und_lehnt_fremde_Anlagen_ab()
    {
        using var db = new TestDatenbank();
        // Without tables, the method returns the schema error text rather than throwing. Null
        // means success throughout.
        Assert.Equal(Resource.KAELTEFOLGE_FEHLER_SCHEMA, KaeltefolgeCtrl.RangAnhaengen(1, new[] { 1 }));
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID_Projekt\", \"ID_Type\") VALUES (1, 13), (1, 13), (1, 1), (2, 13)");

        // Appending [2, 1, 2] gives plant 2 rank 1 and plant 1 rank 2, and the repeated 2 is
        // skipped. Then [1, 3] leaves 1 at rank 2 and gives 3 rank 3, so a type 1 plant of the
        // project is accepted.
        Assert.Null(KaeltefolgeCtrl.RangAnhaengen(1, new[] { 2, 1, 2 }));
        Assert.Null(KaeltefolgeCtrl.RangAnhaengen(1, new[] { 1, 3 }));
        Assert.Equal((2L, 1L, 3L), (Rang(1), Rang(2), Rang(3)));

        // Removing 2 resets it to 0 and moves 1 and 3 up from ranks 2 and 3 to 1 and 2, leaving no
        // gap.
        Assert.Null(KaeltefolgeCtrl.RangEntfernen(1, new[] { 2 }));
        Assert.Equal((1L, 0L, 2L), (Rang(1), Rang(2), Rang(3)));

        // Plant 4 is from project 2, so the whole call is refused, and plant 2 stays at 0 although
        // it is valid.
        Assert.Equal(Resource.KAELTEFOLGE_FEHLER_KEIN_KAELTEERZEUGER, KaeltefolgeCtrl.RangAnhaengen(1, new[] { 2, 4 }));
        Assert.Equal((0L, 0L), (Rang(2), Rang(4)));
        Assert.Equal(Resource.KAELTEFOLGE_FEHLER_KEIN_PROJEKT, KaeltefolgeCtrl.RangEntfernen(0, new[] { 1 }));
    }

    [Fact]
    public void Kaeltefolge_liest_Erzeuger_mit_Rang_zuerst_dann_nach_Stufe_und_ID_und_Lader_nur_im_Kuehlbetrieb()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        // Heat pump 7 can cool with 12 kW at 8 °C flow. Heat pump 8 cannot.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_WP\" (\"ID\", \"Bezeichner\", \"Kuehlbetrieb\", \"Kuehlleistung\", \"Kuehl_Vorlauf\") VALUES (7, 'WP-Gerät', 1, 12, 8), (8, 'WP heiß', 0, NULL, NULL)");
        // Plant 1 is an unranked cooling machine. Plant 2 runs on heat pump 7 with free cooling,
        // an empty name and buffer 3 as source. Plant 3 is a cooling machine at rank 2, plant 4
        // runs on heat pump 8 at rank 1, and plant 5 is in project 2.
        DataRepository.ExecuteNonQuery(
            "INSERT INTO \"Tab_Energieanlagen\" (\"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_WP\", \"Kaelte_Rang\", \"Kuehl_Frei\", \"WQ_Typ\", \"WQ_ID_Puffer\") VALUES " +
            "(1, 13, 'KM ohne Rang', NULL, NULL, NULL, NULL, NULL), (1, 1, '', 7, NULL, 1, 'Pufferspeicher', 3), (1, 13, 'KM Rang 2', NULL, 2, NULL, NULL, NULL), " +
            "(1, 1, 'WP aus', 8, 1, NULL, NULL, NULL), (2, 13, 'Fremd', NULL, 1, NULL, NULL, NULL)");
        // Both buffers are marked for cooling, but only buffer 3 is named by a plant.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Pufferspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Verwendung\") VALUES (3, 1, 'KS', 'Kaelte'), (4, 1, 'KS2', 'Kaelte')");

        KaeltefolgeStand s = Kaeltefolge.Lesen(1);

        // Ranked plants come first by rank, 4 then 3. The unranked 2 precedes 1 despite its higher
        // ID, and plant 5 of project 2 is absent. Platz numbers the result from 1.
        Assert.Equal(new[] { 4, 3, 2, 1 }, s.Erzeuger.Select(e => e.AnlagenId));
        Assert.Equal(new[] { 1, 2, 3, 4 }, s.Erzeuger.Select(e => e.Platz));
        Assert.True(s.Gepflegt && s.Kuehlbetrieb);
        var wp = s.Erzeuger[2];
        // Plant 2's empty name is replaced by its heat pump's name, and output and flow come from
        // pump 7's cooling values.
        Assert.Equal(("WP-Gerät", 12.0, 8.0, true, true), (wp.Bezeichner, wp.NennleistungKw, wp.KuehlVorlaufC, wp.Kuehlbetrieb, wp.InWaermekaskade));
        Assert.Equal(2, Assert.Single(s.FreieKuehlung).AnlagenId);
        // Plant 4 drops out because its heat pump 8 has Kuehlbetrieb 0, and the remaining order is
        // kept.
        Assert.Equal(new[] { 3, 2, 1 }, Kaeltefolge.KaeltespeicherLader(s).Select(e => e.AnlagenId));
        // Of project 1's cooling machines 1 and 3, the ranked 3 goes first.
        Assert.Equal(new[] { 3, 1 }, Kaeltefolge.KaeltemaschinenOrdnen(KaeltemaschineAnlageCtrl.Liste(1)).Select(a => a.AnlagenId));
        // Buffer 3 is a cold source because plant 2 names it. Buffer 4 is also marked Kaelte but
        // is not one.
        Assert.True(Kaeltefolge.IstKaeltequelle(1, 3));
        Assert.False(Kaeltefolge.IstKaeltequelle(1, 4));
    }

    [Fact]
    public void Kopplungsziele_brauchen_beide_Seiten_aus_ihren_Listen()
    {
        // No heat target and a blank cold target means no coupling, which passes. Both sides are
        // trimmed before the list check.
        Assert.Null(KaeltemaschineAnlageCtrl.KopplungszielePruefen(null, "Heizung", " "));
        Assert.Null(KaeltemaschineAnlageCtrl.KopplungszielePruefen(" Heizkreis", "Heizung", "Raumkuehlung "));
        Assert.Equal(Resource.KWN_MSG_ZIELE_UNVOLLSTAENDIG, KaeltemaschineAnlageCtrl.KopplungszielePruefen("Heizkreis", null, ""));
        // Matching is case-sensitive, so lowercase 'heizkreis' fails.
        Assert.Equal(Resource.KWN_MSG_WAERMEZIEL_UNGUELTIG, KaeltemaschineAnlageCtrl.KopplungszielePruefen("heizkreis", null, "Raumkuehlung"));
        Assert.Equal(Resource.KWN_MSG_KAELTEZIEL_UNGUELTIG, KaeltemaschineAnlageCtrl.KopplungszielePruefen("Prozesswaerme", null, "Kaltwasser"));
    }

    [Fact]
    public void Einstellungssatz_wird_einmal_je_Projekt_angelegt_und_liefert_Kaskade_und_Kopplungsstufe()
    {
        using var db = new TestDatenbank();
        // Without tables, the settings set cannot be secured and false comes back.
        Assert.False(KonfigurationCtrl.EinstellungssatzSichern(1));
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\") VALUES (1)");

        Assert.True(KonfigurationCtrl.EinstellungssatzSichern(1));
        // A repeat call for the same project still returns true and adds no row. Project 2 is not
        // in Tab_Projekt and gets false.
        Assert.True(KonfigurationCtrl.EinstellungssatzSichern(1));
        Assert.False(KonfigurationCtrl.EinstellungssatzSichern(2));
        Assert.Empty(KonfigurationCtrl.KaskadeLesen(1));
        Assert.Null(KonfigurationCtrl.AnlagenkopplungLesen(1));

        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Einstellungen\" SET \"Kaskade_1\" = ' BHKW', \"Kaskade_2\" = '', \"Kaskade_3\" = 'Wärmepumpe', \"Anlagenkopplung\" = 'AK2'");
        Assert.Equal(1L, DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Einstellungen\""));
        // Kaskade entries are trimmed, and blank ones are dropped while the order is kept.
        Assert.Equal(new[] { "BHKW", "Wärmepumpe" }, KonfigurationCtrl.KaskadeLesen(1));
        Assert.Equal("AK2", KonfigurationCtrl.AnlagenkopplungLesen(1));
    }
    [Fact]
    public void Herkunft_aus_einem_Typkennfeld_geht_der_Auslieferung_vor_und_unbekannte_Rueckkuehlart_bleibt_stehen()
    {
        // A description starting with 'Typkennfeld' wins over the delivered flag. Without it, true
        // gives the delivery text and false the own-entry text.
        Assert.Equal(Resource.KM_HERKUNFT_TYPKENNFELD, KaeltemaschineStammCtrl.HerkunftText("Typkennfeld, Nennpunkt B", true));
        Assert.Equal(Resource.KM_HERKUNFT_AUSLIEFERUNG, KaeltemaschineStammCtrl.HerkunftText("Schraube", true));
        Assert.Equal(Resource.KM_HERKUNFT_EIGEN, KaeltemaschineStammCtrl.HerkunftText(null, false));
        // The cooling type is matched after trimming and ignoring case, and an unknown value comes
        // back as given.
        Assert.Equal(Resource.KM_RUECKKUEHLART_LUFT, KaeltemaschineStammCtrl.RueckkuehlartText(" luft"));
        Assert.Equal(Resource.KM_RUECKKUEHLART_KEINE, KaeltemaschineStammCtrl.RueckkuehlartText(null));
        Assert.Equal("ERDSONDE", KaeltemaschineStammCtrl.RueckkuehlartText("ERDSONDE"));
    }
}
