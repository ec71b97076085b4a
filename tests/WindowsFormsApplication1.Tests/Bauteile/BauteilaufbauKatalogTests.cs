using Xunit;

namespace WindowsFormsApplication1.Tests;

[Collection("Datenbank")]
public class BauteilaufbauKatalogTests
{
    [Fact]
    public void Katalogaufbau_wird_geschrieben_gelesen_ins_Projekt_kopiert_und_geloescht()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Baustoff_STAMM\" (\"ID\", \"Bezeichner\", \"Lambda\", \"Rho\", \"cp\") VALUES (7, 'Ziegel', 0.45, 1200, 1000)");
        var muster = new BauteilaufbauModel
        {
            Bezeichner = "Wand 1", Bauteilart = "AUSSENWAND",
            Schichten = new() { new() { Dicke = 0.24, ID_Baustoff = -7 }, new() { Dicke = 0.01, Lambda = 0.7, Rho = 1400 } },
        };

        BauteilaufbauCtrl.Ergebnis e = new BauteilaufbauCtrl().KatalogSpeichern(muster);
        Assert.True(e.Ok, e.Meldung);
        Assert.False(new BauteilaufbauCtrl().KatalogSpeichern(muster).Ok);

        BauteilaufbauModel k = new BauteilaufbauCtrl().LesenKatalogsatz(e.Id);
        Assert.Equal(("Wand 1", 2), (k.Bezeichner, k.Schichten.Count));
        Assert.Equal((-7, 0.45, 1000.0), (k.Schichten[0].ID_Baustoff, k.Schichten[0].Lambda, k.Schichten[0].Cp));
        Assert.Single(new BauteilaufbauCtrl().LesenKatalog("AUSSENWAND"));
        Assert.Empty(new BauteilaufbauCtrl().LesenKatalog("DACH"));

        int id = new BauteilaufbauCtrl().CopyFromStamm(e.Id, 3);
        BauteilaufbauModel p = new BauteilaufbauCtrl().LesenProjektsatz(id);
        Assert.Equal((3, "KATALOG"), (p.ID_Projekt, p.Herkunft));
        Assert.True(p.Schichten[0].ID_Baustoff > 0);
        Assert.Equal(BauteilaufbauCtrl.Kennwerte(k, false).U_WM2K, BauteilaufbauCtrl.Kennwerte(p, false).U_WM2K);
        Assert.Equal(0, new BauteilaufbauCtrl().CopyFromStamm(999, 3));

        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Bauteil\" (\"ID_Aufbau\") VALUES (?)", new DbParam("@a", id));
        Assert.False(new BauteilaufbauCtrl().ProjektLoeschen(id).Ok);
        DataRepository.ExecuteNonQuery("DELETE FROM \"Tab_Bauteil\"");
        Assert.True(new BauteilaufbauCtrl().ProjektLoeschen(id).Ok);
        Assert.Empty(new BauteilaufbauCtrl().LesenJeProjekt(3));
    }
}
