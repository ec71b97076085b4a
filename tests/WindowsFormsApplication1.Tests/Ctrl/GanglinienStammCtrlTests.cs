/*
 * Tests import, replacement and lookup of catalogue load profiles. ImportGanglinie creates a
 * profile under its trimmed name, and ErsetzeGanglinie overwrites the values of an existing,
 * editable one. GetStammId and StammId look up ids by name, each in its own profile table.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

[Collection("Datenbank")]
public class GanglinienStammCtrlTests
{
    [Fact]
    public void Stromganglinie_wird_angelegt_ersetzt_und_ueber_den_Bezeichner_gefunden()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        var ctrl = new StromganglinieStammCtrl();

        // The name is trimmed, so the profile is found as "Büro".
        Assert.True(ctrl.ImportGanglinie(" Büro ", 60, new[] { 1.5, 2.5, 3.5 }));
        int id = ctrl.GetStammId("Büro");
        Assert.True(id > 0);
        // A name that already exists and an empty value array are both refused.
        Assert.False(ctrl.ImportGanglinie("Büro", 60, new[] { 1.0 }));
        Assert.False(ctrl.ImportGanglinie("Leer", 60, new double[0]));
        Assert.Equal(new[] { 1.5, 2.5, 3.5 }, Werte("Tab_StromganglinieDaten_STAMM", id));

        // Replacing also changes the number of values, here from 3 to 2.
        Assert.True(ctrl.ErsetzeGanglinie("Büro", 15, new[] { 9.0, 8.0 }));
        Assert.Equal(new[] { 9.0, 8.0 }, Werte("Tab_StromganglinieDaten_STAMM", id));
        Assert.False(ctrl.ErsetzeGanglinie("Fehlt", 15, new[] { 1.0 }));

        // A delivered (read-only) series keeps its values.
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Stromganglinie_STAMM\" SET \"ReadOnly\" = 1 WHERE \"ID\" = ?", new DbParam("?", id));
        Assert.False(ctrl.ErsetzeGanglinie("Büro", 15, new[] { 0.0 }));
        Assert.Equal(new[] { 9.0, 8.0 }, Werte("Tab_StromganglinieDaten_STAMM", id));

        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_PvGanglinie_STAMM\" (\"Bezeichner\") VALUES ('Dach Süd')");
        // The PV profile is found with id 1, while the solar lookup does not see it and returns 0.
        Assert.Equal(1, PvGanglinieStammCtrl.StammId("Dach Süd"));
        Assert.Equal(0, new SolarganglinieStammCtrl().GetStammId("Dach Süd"));
    }

    /// <summary>
    /// Values are read in Stunde order for comparison.
    /// </summary>
    private static double[] Werte(string tabelle, int id) =>
        DataRepository.GetDataTable("SELECT \"Wert\" FROM \"" + tabelle + "\" WHERE \"ID_Ganglinie\" = ? ORDER BY \"Stunde\"", new DbParam("?", id))
            .Rows.Cast<System.Data.DataRow>().Select(r => Convert.ToDouble(r[0])).ToArray();
}
