using System.Data;
using Xunit;

namespace WindowsFormsApplication1.Tests;

[Collection("Datenbank")]
public class BedarfCtrlTests
{
    private static void Kopf(string tabelle, string bez, int? projekt, double monat1, string typ = "Werktag", int? stamm = null)
    {
        string spalten = projekt == null ? "\"Bezeichner\", \"Typ\", \"Monat_1\"" : "\"Bezeichner\", \"Typ\", \"Monat_1\", \"ID_Projekt\", \"ID_Stamm\"";
        var p = new List<DbParam> { new("?", bez), new("?", typ), new("?", monat1) };
        if (projekt != null) { p.Add(new("?", projekt)); p.Add(new("?", (object?)stamm ?? DBNull.Value)); }
        DataRepository.ExecuteNonQuery($"INSERT INTO \"{tabelle}\" ({spalten}) VALUES ({string.Join(", ", p.Select(_ => "?"))})", p.ToArray());
    }

    private static void Kurve(string tabelle, string bezug, int idKopie, int projekt, double stunde1) =>
        DataRepository.ExecuteNonQuery($"INSERT INTO \"{tabelle}\" (\"{bezug}\", \"ID_Projekt\", \"Typname\", \"1\") VALUES (?, ?, 'Werktag', ?)",
            new DbParam("?", idKopie), new DbParam("?", projekt), new DbParam("?", stunde1));

    [Fact]
    public void Prozesswaerme_Kopie_wird_nur_wiederverwendet_wenn_sie_dem_Katalog_gleicht_und_das_Loeschen_bleibt_im_Projekt()
    {
        using var db = new TestDatenbank();
        Basisschema.Anlegen();
        Basisschema.Spalten("Tab_Prozesswaerme_STAMM", "\"Typ\" TEXT", "\"Monat_1\" REAL");
        Basisschema.Spalten("Tab_Prozesswaerme", "\"Typ\" TEXT", "\"Monat_1\" REAL", "\"ID_Stamm\" INTEGER");
        Basisschema.Spalten("Tab_Prozesstyp_STAMM", "\"1\" REAL");
        Basisschema.Spalten("Tab_Prozesstyp", "\"ID_Prozesswaerme\" INTEGER", "\"Typname\" TEXT", "\"1\" REAL");
        Kopf("Tab_Prozesswaerme_STAMM", "Trockner", null, 5.0);
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Prozesstyp_STAMM\" (\"Bezeichner\", \"1\") VALUES ('Werktag', 0.5)");
        Kopf("Tab_Prozesswaerme", "Trockner", 7, 5.5, stamm: 1);   // 1: Monat geändert
        Kopf("Tab_Prozesswaerme", "Trockner", 7, 5.0, stamm: 1);   // 2: gleich, Kurve geändert
        Kurve("Tab_Prozesstyp", "ID_Prozesswaerme", 2, 7, 0.7);
        Kopf("Tab_Prozesswaerme", "Trockner", 7, 5.0, stamm: 9);   // 3: anderer Katalogeintrag
        Kopf("Tab_Prozesswaerme", "Trockner", 8, 5.0, stamm: 1);   // 4: anderes Projekt
        Kurve("Tab_Prozesstyp", "ID_Prozesswaerme", 4, 8, 0.5);

        Assert.Equal(0, BedarfStammCtrl.WiederverwendbareKopie(BedarfsArt.Prozesswaerme, "Trockner", 7));
        Assert.Equal(4, BedarfStammCtrl.WiederverwendbareKopie(BedarfsArt.Prozesswaerme, "Trockner", 8));
        Assert.Equal(0, BedarfStammCtrl.WiederverwendbareKopie(BedarfsArt.Prozesswaerme, "Unbekannt", 8));

        Kopf("Tab_Prozesswaerme", "Trockner", 7, 5.0, stamm: 1);   // 5: gleicht, Kurve passend
        Kurve("Tab_Prozesstyp", "ID_Prozesswaerme", 5, 7, 0.5);
        Assert.Equal(5, BedarfStammCtrl.WiederverwendbareKopie(BedarfsArt.Prozesswaerme, "Trockner", 7));

        using (DbVorgang v = DataRepository.Vorgang())
        {
            BedarfStammCtrl.KopieLoeschen(v, BedarfsArt.Prozesswaerme, 4, 7);   // falsches Projekt: bleibt
            BedarfStammCtrl.KopieLoeschen(v, BedarfsArt.Prozesswaerme, 5, 7);
            v.Commit();
        }
        Assert.Equal(4L, DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Prozesswaerme\""));
        Assert.Equal(2L, DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Prozesstyp\""));
        Assert.Equal(0L, DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Prozesstyp\" WHERE \"ID_Prozesswaerme\" = 5"));
    }

    [Fact]
    public void Kaeltezeile_liefert_ihre_Nutzungstage_gerundet_und_ohne_Spalte_keine()
    {
        using var db = new TestDatenbank();
        Assert.Null(KaeltebedarfStammCtrl.ProjektNutzungstage(1));
        Basisschema.Anlegen();
        Assert.Null(KaeltebedarfStammCtrl.ProjektNutzungstage(1));
        Basisschema.Spalten("Tab_Kaeltebedarf", "\"Nutzungstage_Norm\" INTEGER");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Kaeltebedarf\" (\"ID_Projekt\", \"Bezeichner\", \"Nutzungstage_Norm\") VALUES (1, 'A', 229.6), (1, 'B', NULL)");

        Assert.Equal(230, KaeltebedarfStammCtrl.ProjektNutzungstage(1));
        Assert.Null(KaeltebedarfStammCtrl.ProjektNutzungstage(2));
        Assert.Null(KaeltebedarfStammCtrl.ProjektNutzungstage(99));
    }
}
