/*
 * Reads projects by name and by ID, resolves a project's climate zone name, and copies a plant's
 * drive carrier into the project's energy settings.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

[Collection("Datenbank")]
public class ProjektCtrlTests
{
    [Fact]
    public void Projekt_nach_ID_und_Name_Klimazone_und_Antriebstraeger_im_Projekt()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Klimaregion\" (\"Bezeichner\") VALUES (' Potsdam ')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"Projektname\", \"ID_Klimaregion\") VALUES ('Schule', 1), ('Schule', NULL), ('Halle', 7)");

        var p = new ProjektCtrl();
        // Two projects share the name. The first one, ID 1, is read and rows is 1.
        p.ReadSingle("Schule");
        Assert.Equal((1, 1, "Schule"), (p.rows, p.m_ID, p.m_szProjektname));
        p.ReadSingle(3);
        Assert.Equal("Halle", p.m_szProjektname);
        // An unknown name resets rows and ID to 0.
        p.ReadSingle("Fehlt");
        Assert.Equal((0, 0), (p.rows, p.m_ID));

        Assert.Equal("Potsdam", StartseiteCtrl.ProjektKlimazone(1));
        // Project 3 points at region 7, which does not exist, so the result is an empty string.
        Assert.Equal("", StartseiteCtrl.ProjektKlimazone(3));

        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID_Projekt\", \"ID_Type\", \"Antrieb_ID_Carrier\") VALUES (1, 13, 5), (1, 13, NULL)");
        // Carrier 5 is taken once and the NULL carrier row adds nothing. A repeat returns false,
        // and project 2 has no carrier to take.
        Assert.True(ProjektEnergietraegerCtrl.TraegerDerAnlageAufnehmen(1));
        Assert.False(ProjektEnergietraegerCtrl.TraegerDerAnlageAufnehmen(1));
        Assert.False(ProjektEnergietraegerCtrl.TraegerDerAnlageAufnehmen(2));
        Assert.Equal(1L, DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"energy_project_settings\" WHERE \"ID_Projekt\" = 1 AND \"ID_Energieträger\" = 5"));
    }
}
