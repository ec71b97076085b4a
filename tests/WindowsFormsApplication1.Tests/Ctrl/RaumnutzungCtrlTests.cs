using Xunit;

namespace WindowsFormsApplication1.Tests;

[Collection("Datenbank")]
public class RaumnutzungCtrlTests
{
    [Fact]
    public void Zuordnung_wird_angelegt_umgesetzt_entfernt_und_schuetzt_ausgelieferte_Zeilen()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        var ctrl = new RaumnutzungCtrl();
        Assert.False(RaumnutzungCtrl.Lesbar());
        Assert.True(LzPruefhilfe.Abgelehnt(() => ctrl.ZuordnungSetzen("GBXML_RAUMTYP", "Office", 1).Ok));

        // The columns the assignment callers name (Art, Schluessel, ReadOnly, Herkunft); the base
        // schema does not carry them yet.
        foreach (string spalte in new[] { "\"Art\" TEXT", "\"Schluessel\" TEXT", "\"ReadOnly\" INTEGER", "\"Herkunft\" TEXT" })
            DataRepository.ExecuteNonQuery("ALTER TABLE \"Tab_Raumnutzungszuordnung\" ADD COLUMN " + spalte);
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Raumnutzungsprofil\" (\"ID_Katalog\", \"Bezeichner\") VALUES (1, 'Büro'), (1, 'Flur'), (2, 'Labor')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Raumnutzungszuordnung\" (\"Art\", \"Schluessel\", \"ID_Profil\", \"ReadOnly\", \"Herkunft\") "
            + "VALUES ('HOTTCAD_RAUMTYP', 'WC', 2, 1, 'KATALOG'), ('HOTTCAD_RAUMTYP', 'Lager', 2, 0, 'GELERNT')");
        Assert.True(RaumnutzungCtrl.Lesbar());
        Assert.Equal(new long[] { 1, 2 }, ctrl.Profile(1).Select(p => p.Id));
        Assert.Equal(3, ctrl.Profile(null).Count);

        var neu = ctrl.ZuordnungSetzen("GBXML_RAUMTYP", " Office ", 1);
        Assert.True(neu.Ok);
        var um = ctrl.ZuordnungSetzen("GBXML_RAUMTYP", "OFFICE", 3);
        Assert.Equal(neu.Id, um.Id);
        var z = ctrl.Zuordnungen("GBXML_RAUMTYP").Single();
        Assert.Equal(("Office", 3L, "EINTRAG", false), (z.Schluessel, z.IdProfil.Value, z.Herkunft, z.Gelernt));
        Assert.True(ctrl.Zuordnungen(null).Single(x => x.Schluessel == "Lager").Gelernt);

        Assert.True(LzPruefhilfe.Abgelehnt(() => ctrl.ZuordnungSetzen("GBXML_RAUMTYP", "Office", 99).Ok));
        Assert.True(LzPruefhilfe.Abgelehnt(() => ctrl.ZuordnungSetzen("HOTTCAD_RAUMTYP", "WC", 1).Ok));
        Assert.True(LzPruefhilfe.Abgelehnt(() => ctrl.ZuordnungSetzen("", "WC", 1).Ok));
        Assert.True(LzPruefhilfe.Abgelehnt(() => ctrl.ZuordnungSetzen("GBXML_RAUMTYP", new string('x', 81), 1).Ok));
        Assert.Equal(2L, ctrl.Zuordnungen("HOTTCAD_RAUMTYP").Single(x => x.Schluessel == "WC").IdProfil);

        Assert.True(ctrl.ZuordnungSetzen("GBXML_RAUMTYP", "office", null).Ok);
        Assert.Empty(ctrl.Zuordnungen("GBXML_RAUMTYP"));
    }
}
