/*
 * Tests catalogue cleanup in three parts: listing former names per catalogue record, deciding when
 * two materials count as equal, and merging a user build-up into a delivered one with the same
 * layer sequence. Vorschau only proposes merges per group, each with a source Id and a target
 * ZielId. Ausfuehren carries the merges out and records the removed record's name as a former name
 * of the target, so Altnamen also shows the merge.
 */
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
        // Before the former-name table exists, Altnamen returns an empty result.
        Assert.Empty(Bauteilkatalogbereinigung.Altnamen(Katalogsatzart.Aufbau));

        // Creates the register of former build-up names.
        DataRepository.ExecuteNonQuery(BauteilkatalogRueckverweisSchema.SQL_AUFBAU_ALTNAME);
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Bauteilaufbau_STAMM\" (\"ID\", \"Bezeichner\") VALUES (4, 'Wand'), (9, 'Dach')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Bauteilaufbaualtname_STAMM\" (\"ID\", \"ID_Aufbau\", \"Bezeichner\") VALUES " +
            "(1, 9, 'Sparrendach'), (2, 4, 'AW alt'), (3, 4, ' Aussenwand 24 ')");

        // Names are grouped per ID_Aufbau, trimmed, and joined with " · " into one string.
        IReadOnlyDictionary<int, string> altnamen = Bauteilkatalogbereinigung.Altnamen(Katalogsatzart.Aufbau);
        Assert.Equal(new Dictionary<int, string> { [4] = "AW alt · Aussenwand 24", [9] = "Sparrendach" }, altnamen);
        // The material catalogue has no former names, because only build-up names were inserted.
        Assert.Empty(Bauteilkatalogbereinigung.Altnamen(Katalogsatzart.Baustoff));
    }

    [Fact]
    public void Stoffe_gleichen_sich_nur_in_allen_Stoffwerten()
    {
        // Local builder for a material with fixed Rho and Cp, a given lambda and Mue_Min, and an
        // empty Dampfdicht flag.
        BaustoffModel Stoff(double? lambda, double? mue = null) => new BaustoffModel
        {
            Lambda = lambda, Rho = 1200, Cp = 1000,
            Zusatz = new Dictionary<string, object?> { ["Mue_Min"] = mue, ["Dampfdicht"] = null },
        };

        // A lambda of 0.4500000001 still counts as equal to 0.45, while 0.46 does not. Mue_Min
        // missing on one side makes the materials differ. Two null lambdas never count as equal.
        Assert.True(Bauteilkatalogbereinigung.StoffGleich(Stoff(0.45, 5), Stoff(0.4500000001, 5)));
        Assert.False(Bauteilkatalogbereinigung.StoffGleich(Stoff(0.45, 5), Stoff(0.46, 5)));
        Assert.False(Bauteilkatalogbereinigung.StoffGleich(Stoff(0.45, 5), Stoff(0.45)));
        Assert.False(Bauteilkatalogbereinigung.StoffGleich(Stoff(null), Stoff(null)));
        var dicht = Stoff(0.45);
        // A differing Dampfdicht flag alone makes two materials differ.
        dicht.Zusatz["Dampfdicht"] = 1L;
        Assert.False(Bauteilkatalogbereinigung.StoffGleich(dicht, Stoff(0.45)));
    }

    [Fact]
    public void Gleiche_Schichtfolge_geht_in_den_ausgelieferten_Aufbau_auf_mit_Bauteilen_und_Projektkopien()
    {
        using var db = new TestDatenbank();
        // Uses the full migration rather than only the base schema.
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Baustoff_STAMM\" (\"ID\", \"Bezeichner\", \"Lambda\", \"Rho\", \"cp\", \"ReadOnly\") VALUES (90001, 'Probeziegel', 0.4411, 1411, 1011, 0)");
        // 90010 is a user record and 90011 a read-only delivered one, both with 0.24 m of the same
        // material. 90012 uses 0.30 m of that material and must not match.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Bauteilaufbau_STAMM\" (\"ID\", \"Bezeichner\", \"Bauteilart\", \"ReadOnly\") VALUES "
            + "(90010, 'Wand eigen', 'AUSSENWAND', 0), (90011, 'Wand geliefert', 'AUSSENWAND', 1), (90012, 'Wand dicker', 'AUSSENWAND', 0)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Bauteilschicht_STAMM\" (\"ID_Aufbau\", \"Reihenfolge\", \"ID_Baustoff\", \"Dicke\") VALUES "
            + "(90010, 1, 90001, 0.24), (90011, 1, 90001, 0.24), (90012, 1, 90001, 0.30)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Bauteil_STAMM\" (\"ID_Aufbau\", \"Bezeichner\") VALUES (90010, 'Nordwand')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Bauteilaufbau\" (\"ID_Projekt\", \"Bezeichner\", \"ID_Stamm\") VALUES (7, 'Wand eigen', 90010)");

        // Es bleibt der ausgelieferte Aufbau, auch wenn der eigene älter ist; der dickere ist ein anderer.
        var posten = Bauteilkatalogbereinigung.Vorschau(new[] { Bereinigungsgruppe.AufbauSchichtfolge })[Bereinigungsgruppe.AufbauSchichtfolge];
        // Exactly one proposal concerns these ids, and it merges 90010 into 90011.
        var satz = Assert.Single(posten.Saetze, s => s.Id is >= 90010 and <= 90012);
        Assert.Equal((90010, 90011), (satz.Id, satz.ZielId));

        // After the merge, 90010 and its layers are gone. The catalogue component and project 7's
        // copy point at 90011, and "Wand eigen" is now a former name of 90011.
        Assert.True(Bauteilkatalogbereinigung.Ausfuehren(new[] { Bereinigungsgruppe.AufbauSchichtfolge }).Ok);
        Assert.Equal(0L, DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Bauteilaufbau_STAMM\" WHERE \"ID\" = 90010"));
        Assert.Equal(0L, DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Bauteilschicht_STAMM\" WHERE \"ID_Aufbau\" = 90010"));
        Assert.Equal(90011L, DataRepository.ExecuteScalar("SELECT \"ID_Aufbau\" FROM \"Tab_Bauteil_STAMM\" WHERE \"Bezeichner\" = 'Nordwand'"));
        Assert.Equal(90011L, DataRepository.ExecuteScalar("SELECT \"ID_Stamm\" FROM \"Tab_Bauteilaufbau\" WHERE \"ID_Projekt\" = 7"));
        Assert.Equal("Wand eigen", Bauteilkatalogbereinigung.Altnamen(Katalogsatzart.Aufbau)[90011]);
    }
}
