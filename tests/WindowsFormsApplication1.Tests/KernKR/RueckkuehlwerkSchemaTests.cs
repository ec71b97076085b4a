/*
 * Checks the recooling unit catalogue. The CSV import validates control values against their
 * allowed sets and upper-cases them. Opening a new database seeds three read-only templates only
 * while the catalogue is empty. Import order puts a base project before its variants.
 */
using System.Linq;
using System.Text;
using EPOS.UI.Dialoge.Erzeuger;
using Xunit;

namespace WindowsFormsApplication1.Tests;

[Collection("Datenbank")]
public class RueckkuehlwerkSchemaTests
{
    [Fact]
    public void Csv_Import_prueft_Steuerwerte_gegen_die_Wertemengen()
    {
        using var db = new TestDatenbank();
        // The plant columns exist only once the base schema has been created.
        Assert.False(RueckkuehlwerkSchema.AnlagenspaltenVorhanden());
        SchemaMigration.BasisschemaAnlegen();
        Assert.True(RueckkuehlwerkSchema.AnlagenspaltenVorhanden());
        Assert.DoesNotContain("Modulkosten", RueckkuehlwerkCsvCtrl.Spalten);

        // Row A's lower-case values pass after upper-casing. "VERDUNSTER" in row B and
        // "SCHWANKEND" in row C each give one message, and only A is kept.
        string csv = "Bezeichner;Bauart;Annaeherung_Weg;Ventilator_Regelung;Freikuehlung_Schaltung\n"
            + "A;trocken;fest;drehzahl;reihe\n"
            + "B;VERDUNSTER;;;\n"
            + "C;;SCHWANKEND;;\n";
        var v = RueckkuehlwerkCsvCtrl.Pruefen(Encoding.UTF8.GetBytes(csv), "rkw.csv");
        Assert.True(v.Ok);
        var a = Assert.Single(v.Saetze);
        Assert.Equal(("TROCKEN", "FEST", "DREHZAHL", "REIHE"), (a.Bauart, a.Annaeherung_Weg, a.Ventilator_Regelung, a.Freikuehlung_Schaltung));
        Assert.Equal(new[] { "Bauart", "Annaeherung_Weg" }, v.Meldungen.Select(m => m.Feld));
    }

    [Fact]
    public void Eine_neue_Datenbank_fuehrt_die_drei_Vorlagen_im_Rueckkuehlwerkskatalog()
    {
        using var db = new TestDatenbank();
        SchemaMigration.Oeffnen();
        // The "Lies" entry is a function from a row ID to the recooling unit data.
        var lies = (Func<int, RueckkuehlwerkDaten>)new ProjektDatenquelle().RueckkuehlwerkGaben()!["Lies"]!;
        var saetze = DataRepository.GetDataTable("SELECT \"ID\", \"ReadOnly\" FROM \"Tab_Rueckkuehlwerk_STAMM\" ORDER BY \"ID\"").Rows.Cast<System.Data.DataRow>()
            .Select(r => (Daten: lies(Convert.ToInt32(r[0])), ReadOnly: Convert.ToInt32(r[1]))).ToList();
        Assert.Equal(new[] { RueckkuehlwerkVorlagen.NAME_NASSKUEHLTURM, RueckkuehlwerkVorlagen.NAME_TROCKENKUEHLER, RueckkuehlwerkVorlagen.NAME_HYBRIDKUEHLER },
            saetze.Select(s => s.Daten.Bezeichner));
        Assert.Equal(new double?[] { 500, 200, 300 }, saetze.Select(s => s.Daten.NennleistungKw));
        Assert.All(saetze, s => Assert.Equal(1, s.ReadOnly));

        // A catalogue that already holds sets is left as it is on the next start.
        DataRepository.ExecuteNonQuery("DELETE FROM \"Tab_Rueckkuehlwerk_STAMM\" WHERE \"ID\" > " + saetze[0].Daten.Id);
        // The catalogue now holds one set, so opening again adds nothing.
        SchemaMigration.Oeffnen();
        Assert.Equal(1, Convert.ToInt32(DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Rueckkuehlwerk_STAMM\"")));
    }

    [Fact]
    public void Importfolge_stellt_den_Stamm_vor_seine_Varianten()
    {
        // The second argument is the project name and the seventh its base project.
        Paketkopf P(string projekt, string stamm) => new("x", projekt, "", 0, 0, new string[0], stamm, "");
        var v2 = P("V2", "V1");
        var v1 = P("V1", "S");
        var s = P("S", "");
        var fremd = P("F", "Nirgends");
        // The base comes first, then V1, then V2. F names a base that is not in the list, and it
        // ends up last.
        Assert.Equal(new[] { s, v1, v2, fremd }, ProjektExportImportCtrl.Reihenfolge(new[] { v2, v1, fremd, s }));
    }
}
