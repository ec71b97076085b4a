using Xunit;

namespace WindowsFormsApplication1.Tests;

[Collection("Datenbank")]
public class BauteilkatalogbereinigungTests
{
    [Fact]
    public void Altnamen_werden_je_Katalogsatz_verbunden_und_fehlen_ohne_Register()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        Assert.Empty(Bauteilkatalogbereinigung.Altnamen(Katalogsatzart.Aufbau));

        DataRepository.ExecuteNonQuery(BauteilkatalogRueckverweisSchema.SQL_AUFBAU_ALTNAME);
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Bauteilaufbau_STAMM\" (\"ID\", \"Bezeichner\") VALUES (4, 'Wand'), (9, 'Dach')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Bauteilaufbaualtname_STAMM\" (\"ID\", \"ID_Aufbau\", \"Bezeichner\") VALUES " +
            "(1, 9, 'Sparrendach'), (2, 4, 'AW alt'), (3, 4, ' Aussenwand 24 ')");

        IReadOnlyDictionary<int, string> altnamen = Bauteilkatalogbereinigung.Altnamen(Katalogsatzart.Aufbau);
        Assert.Equal(new Dictionary<int, string> { [4] = "AW alt · Aussenwand 24", [9] = "Sparrendach" }, altnamen);
        Assert.Empty(Bauteilkatalogbereinigung.Altnamen(Katalogsatzart.Baustoff));
    }

    [Fact]
    public void Stoffe_gleichen_sich_nur_in_allen_Stoffwerten()
    {
        BaustoffModel Stoff(double? lambda, double? mue = null) => new BaustoffModel
        {
            Lambda = lambda, Rho = 1200, Cp = 1000,
            Zusatz = new Dictionary<string, object?> { ["Mue_Min"] = mue, ["Dampfdicht"] = null },
        };

        Assert.True(Bauteilkatalogbereinigung.StoffGleich(Stoff(0.45, 5), Stoff(0.4500000001, 5)));
        Assert.False(Bauteilkatalogbereinigung.StoffGleich(Stoff(0.45, 5), Stoff(0.46, 5)));
        Assert.False(Bauteilkatalogbereinigung.StoffGleich(Stoff(0.45, 5), Stoff(0.45)));
        Assert.False(Bauteilkatalogbereinigung.StoffGleich(Stoff(null), Stoff(null)));
        var dicht = Stoff(0.45);
        dicht.Zusatz["Dampfdicht"] = 1L;
        Assert.False(Bauteilkatalogbereinigung.StoffGleich(dicht, Stoff(0.45)));
    }
}
