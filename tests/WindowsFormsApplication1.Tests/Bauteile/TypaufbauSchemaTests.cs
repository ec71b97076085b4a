/*
 * Tests the CHECK clause that limits Typaufbau codes and the seeding of type build-ups into the
 * catalogue table. Klausel skips null and empty codes and doubles single quotes, so O'K becomes
 * 'O''K'. With no codes the clause allows only NULL, and the base schema and the unheated-schema
 * variant use exactly that form.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

[Collection("Datenbank")]
public class TypaufbauSchemaTests
{
    [Fact]
    public void Pruefklausel_nennt_die_Codes_ohne_Saat_nur_NULL_wie_im_Basisschema()
    {
        Assert.Equal("CHECK (\"Typaufbau\" IS NULL OR \"Typaufbau\" IN ('AW','O''K'))",
            TypaufbauSchema.Klausel(new[] { "AW", null, "", "O'K" }));
        Assert.Equal("CHECK (\"Typaufbau\" IS NULL OR \"Typaufbau\" IN ())", TypaufbauSchema.Pruefklausel);
        Assert.Equal(TypaufbauSchema.Pruefklausel, TypaufbauUnbeheiztSchema.KlauselNeu);
        Assert.Contains("\"Typaufbau\" TEXT " + TypaufbauSchema.Pruefklausel + ",", SchemaMigration.Basisschema());
    }

    [Fact]
    public void Saat_legt_fehlende_Codes_schreibgeschuetzt_an_und_laesst_vorhandene_stehen()
    {
        using var db = new TestDatenbank();
        DataRepository.ExecuteNonQuery("CREATE TABLE \"Tab_Bauteilaufbau_STAMM\" (\"ID\" INTEGER PRIMARY KEY, \"Bezeichner\" TEXT, "
            + "\"Bauteilart\" TEXT, \"Typaufbau\" TEXT, \"Beschreibung\" TEXT, \"ReadOnly\" INTEGER, \"Herkunft\" TEXT)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Bauteilaufbau_STAMM\" (\"Typaufbau\", \"ReadOnly\") VALUES ('AW', 1), ('IW', 0)");
        // Local builder for a seed with the given code; the other fields are fixed.
        TypaufbauSaat Typ(string code) => new(code, "INNENWAND", "Typ " + code, null, Typabgleich.Daemmdicke, 0, Array.Empty<TypaufbauSchicht>());

        int n;
        using (var v = DataRepository.Vorgang())
        {
            // AW already exists read-only and is skipped. IW exists only as an editable row and is
            // written once despite being listed twice. The null code is skipped.
            n = TypaufbauSchema.SaatSchreiben(v, new[] { Typ("AW"), Typ("IW"), Typ("IW"), Typ(null) });
            v.Commit();
        }

        // AW steht schreibgeschützt; IW nur als bearbeitbare Zeile, also einmal gesät; ohne Code nichts.
        Assert.Equal(1, n);
        // The seeded row is read-only with Herkunft VORGABE. The table now holds the two original
        // rows plus this one.
        var t = DataRepository.GetDataTable("SELECT \"Bezeichner\", \"Herkunft\" FROM \"Tab_Bauteilaufbau_STAMM\" WHERE \"Typaufbau\" = 'IW' AND \"ReadOnly\" = 1");
        Assert.Single(t.Rows);
        Assert.Equal("Typ IW", t.Rows[0]["Bezeichner"]);
        Assert.Equal("VORGABE", t.Rows[0]["Herkunft"]);
        Assert.Equal(3L, DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Bauteilaufbau_STAMM\""));
    }
}
