/*
 * Sets, changes and removes room-use assignments by kind and key, and checks that read-only rows
 * and bad input are refused.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

[Collection("Datenbank")]
public class RaumnutzungCtrlTests
{
    [Fact]
    public void Zuordnung_wird_angelegt_umgesetzt_entfernt_und_schuetzt_ausgelieferte_Zeilen()
    {
        using var db = new TestDatenbank();
        var ctrl = new RaumnutzungCtrl();
        Assert.False(RaumnutzungCtrl.Lesbar());
        // Before the schema exists, nothing is readable and setting fails.
        Assert.False(ctrl.ZuordnungSetzen("GBXML_RAUMTYP", "Office", 1).Ok);

        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Raumnutzungsprofil\" (\"ID_Katalog\", \"Bezeichner\") VALUES (1, 'Büro'), (1, 'Flur'), (2, 'Labor')");
        // 'WC' is read-only and 'Lager' is not.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Raumnutzungszuordnung\" (\"Art\", \"Schluessel\", \"ID_Profil\", \"ReadOnly\") "
            + "VALUES ('HOTTCAD_RAUMTYP', 'WC', 2, 1), ('HOTTCAD_RAUMTYP', 'Lager', 2, 0)");
        Assert.True(RaumnutzungCtrl.Lesbar());
        // Profiles are filtered by catalogue, and null lists all three.
        Assert.Equal(new long[] { 1, 2 }, ctrl.Profile(1).Select(p => p.Id));
        Assert.Equal(3, ctrl.Profile(null).Count);

        var neu = ctrl.ZuordnungSetzen("GBXML_RAUMTYP", " Office ", 1);
        Assert.True(neu.Ok);
        // The key is trimmed and matched without regard to case, so the second call changes the
        // same row. That row keeps the first spelling.
        var um = ctrl.ZuordnungSetzen("GBXML_RAUMTYP", "OFFICE", 3);
        Assert.Equal(neu.Id, um.Id);
        var z = ctrl.Zuordnungen("GBXML_RAUMTYP").Single();
        // The base schema carries no Herkunft (schema step 250 adds it), so no row is learned.
        Assert.Equal(("Office", 3L, "", false), (z.Schluessel, z.IdProfil.Value, z.Herkunft, z.Gelernt));
        Assert.Equal(3, ctrl.Zuordnungen(null).Count);

        // These calls are refused: an unknown profile, the read-only WC row (left at profile 2),
        // an empty kind and a key of 81 characters.
        Assert.False(ctrl.ZuordnungSetzen("GBXML_RAUMTYP", "Office", 99).Ok);
        Assert.False(ctrl.ZuordnungSetzen("HOTTCAD_RAUMTYP", "WC", 1).Ok);
        Assert.False(ctrl.ZuordnungSetzen("", "WC", 1).Ok);
        Assert.False(ctrl.ZuordnungSetzen("GBXML_RAUMTYP", new string('x', 81), 1).Ok);
        Assert.Equal(2L, ctrl.Zuordnungen("HOTTCAD_RAUMTYP").Single(x => x.Schluessel == "WC").IdProfil);

        // A null profile removes the assignment.
        Assert.True(ctrl.ZuordnungSetzen("GBXML_RAUMTYP", "office", null).Ok);
        Assert.Empty(ctrl.Zuordnungen("GBXML_RAUMTYP"));
    }
}
