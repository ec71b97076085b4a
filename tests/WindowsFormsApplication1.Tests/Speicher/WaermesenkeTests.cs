/*
 * Tests how WaermesenkeClass reads a project's buffer storages and checks heat sources against
 * them. The first test reads buffers by their effective usage, taken from the usage text or from
 * the usage flags when the text is empty, and checks capacity and thresholds. The second test
 * checks which buffer a plant draws from and the errors QuellePruefen reports. Both tests run on
 * the base schema in a temporary database.
 */
using WindowsFormsApplication1.MyResource;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Die Pufferspeicher als Senken und Quellen: Verwendung, Kapazität, Quellpuffer und Quellprüfung.</summary>
[Collection("Datenbank")]
public class WaermesenkeTests
{
    [Fact]
    public void Projektpuffer_werden_nach_wirksamer_Verwendung_gelesen_und_tragen_ihre_Kapazitaet()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        // 'KS' has ' Kaelte ' padded with spaces, 'HP' has no usage text but the heating flag, and
        // 'Kombi' has an empty text with two flags. 'Fremd' belongs to project 2.
        DataRepository.ExecuteNonQuery(
            "INSERT INTO \"Tab_Pufferspeicher\" (\"ID_Projekt\", \"Bezeichner\", \"Verwendung\", \"Nutzung_Heizung\", \"Nutzung_Brauchwasser\", \"Gesamtvolumen\", \"Vorlauf\", \"Ruecklauf\", \"Schwelle_Ein\") VALUES " +
            "(1, 'KS', ' Kaelte ', 0, 0, 1000, 6, 12, 20), (1, 'HP', NULL, 1, 0, 600, 65, 45, NULL), (1, 'Kombi', '', 1, 1, 500, 60, 40, NULL), (2, 'Fremd', 'Kaelte', 0, 0, 100, 6, 12, NULL)");

        // 'KS' is found despite the padding, and 'Fremd' is left out because it belongs to another
        // project.
        var kaelte = WaermesenkeClass.ProjektPufferListe(1, "Kaelte");
        var heizung = WaermesenkeClass.ProjektPufferListe(1, "Heizung");

        Assert.Equal(new[] { "KS" }, kaelte.Select(p => p.Bezeichner));
        // Only 'HP' counts as heating, because 'Kombi', with heating and hot water set, reads as
        // 'Kombi'.
        Assert.Equal(new[] { "HP" }, heizung.Select(p => p.Bezeichner));
        // Buffer 3 is 'Kombi', whose empty usage text gives way to its two flags.
        Assert.Equal("Kombi", WaermesenkeClass.WirksameVerwendung(WaermesenkeClass.PufferLesen(3)));
        Assert.True(WaermesenkeClass.IstKaelteVerwendung(WaermesenkeClass.WirksameVerwendung(kaelte[0])));
        // 1000 l with 6 K between 6 and 12 °C: 6.96 kWh; the unset threshold keeps its default.
        Assert.Equal((6.96, 20.0, WaermesenkeClass.SCHWELLE_AUS_VORGABE), (Math.Round(kaelte[0].Q_max, 2), kaelte[0].SchwelleEin, kaelte[0].SchwelleAus));
        // 600 l between 65 and 45 °C gives 600 × 20 × 1.16 Wh = 13.92 kWh.
        Assert.Equal(13.92, Math.Round(heizung[0].Q_max, 2));
        // An ID with no row gives null and an empty name, and project 0 gives an empty list.
        Assert.Null(WaermesenkeClass.PufferLesen(9));
        Assert.Equal("", WaermesenkeClass.PufferName(9));
        Assert.Empty(WaermesenkeClass.ProjektPufferListe(0, "Kaelte"));
    }

    [Fact]
    public void Quellpuffer_und_Quellpruefung_lehnen_fremde_Speicher_eigene_Senken_und_den_eigenen_Verbund_ab()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        // Buffers A and B, IDs 1 and 2, belong to project 1, and C, ID 3, belongs to project 2.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Pufferspeicher\" (\"ID_Projekt\", \"Bezeichner\") VALUES (1, 'A'), (1, 'B'), (2, 'C')");
        // Plant 1 draws from buffer 1, while plant 2 has source type 'Luft' but still names buffer
        // 2.
        DataRepository.ExecuteNonQuery(
            "INSERT INTO \"Tab_Energieanlagen\" (\"ID_Projekt\", \"ID_Type\", \"WQ_Typ\", \"WQ_ID_Puffer\") VALUES (1, 1, 'Pufferspeicher', 1), (1, 1, 'Luft', 2)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Z_AnlageSenke\" (\"ID_Anlage\", \"Ziel\", \"ID_Puffer\") VALUES (1, 'PufferKaelte', 2)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Z_AnlagePufferVerbund\" (\"ID_Anlage\", \"ID_Puffer\") VALUES (2, 1)");

        // Only source type 'Pufferspeicher' yields a buffer, so the air plant gives 0 although it
        // names buffer 2.
        Assert.Equal((1, 1, 0, 0), (WaermesenkeClass.QuellPufferDerAnlage(1, 1), WaermesenkeClass.QuellPufferDerAnlage(0, 1),
            WaermesenkeClass.QuellPufferDerAnlage(2, 1), WaermesenkeClass.QuellPufferDerAnlage(1, 2)));
        // Plant 1 of project 1 may draw from buffer 1, which is its configured source.
        Assert.Null(WaermesenkeClass.QuellePruefen(1, 1, 1).Fehler);
        // Buffer 3 belongs to project 2, so it is foreign to project 1.
        Assert.Equal(Resource.SOK_MSG_QUELLE_FREMD, WaermesenkeClass.QuellePruefen(1, 1, 3).Fehler);
        // Buffer 2 is already plant 1's own sink through Z_AnlageSenke.
        Assert.Equal(Resource.SIM_QUELLE_GLEICH_EIGENE_SENKE, WaermesenkeClass.QuellePruefen(1, 1, 2).Fehler);
        // Plant 2's buffer group holds buffer 1, so buffer 1 cannot be its source.
        Assert.Equal(Resource.SIM_QUELLE_IM_EIGENEN_VERBUND, WaermesenkeClass.QuellePruefen(1, 2, 1).Fehler);
    }
}
