using Xunit;

namespace WindowsFormsApplication1.Tests;

[Collection("Datenbank")]
public class KonditionierungdatenwegTests
{
    [Fact]
    public void Weg_nimmt_Bezugsjahr_und_Profil_der_Gebaeudeart_aus_der_Datenbank()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Klimaregion\" (\"ID\", \"Bezugsjahr\") VALUES (4, 2023)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"ID_Klimaregion\") VALUES (7, 4)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Raumnutzungsprofil\" (\"ID\", \"Nummer\", \"Bezeichner\") VALUES (3, '1', 'Einzelbüro')");
        Assert.True(new RaumnutzungCtrl().ZuordnungSetzen(Raumnutzungsvorbelegung.ART_KENNUNG, "BUERO", 3).Ok);

        var weg = Konditionierungdatenweg.Weg(7);

        // 1 January 2023 is a Sunday.
        Assert.Equal((2023, 6), (weg.Bezugsjahr, weg.WochentagJan1));
        Assert.Equal(3L, weg.ProfilDerGebaeudeart!("Verwaltung"));
        // A building type without a room type, or whose room type has no catalogue profile, has none.
        Assert.Null(weg.ProfilDerGebaeudeart("Lager"));
        Assert.Null(weg.ProfilDerGebaeudeart("Schule"));
        Assert.Equal(Konditionierungdatenweg.BEZUGSJAHR_VORGABE, Konditionierungdatenweg.Weg(0).Bezugsjahr);
    }
}
