using Xunit;

namespace WindowsFormsApplication1.Tests;

[Collection("Datenbank")]
public class TechnikPlanwertCtrlTests
{
    [Fact]
    public void Normpunkt_der_Waermepumpe_genau_zwischen_Punkten_und_zwischen_Kurven()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        // Heat pump 1: measured at B0/W35. Heat pump 2: curves at W30 and W40 around the norm
        // point, with B-5 and B5 around the source temperature.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Kenndaten\" (\"ID_WP\", \"Vorlauf\", \"Temperatur\", \"COP\", \"Ptherm\") VALUES "
            + "(1, 35, 0, 4.5, 10), (1, 35, 10, 5.5, 12), "
            + "(2, 30, -5, 4, 8), (2, 30, 5, 5, 10), (2, 40, -5, 3, 7), (2, 40, 5, 4, 9), (3, 35, 5, 5, 11), (3, 35, 10, 6, 12)");

        var genau = TechnikPlanwertCtrl.WaermepumpeNormpunkt(1, "Sole-Wasser");
        Assert.Equal("B0/W35", genau.Name);
        Assert.False(genau.Interpoliert);
        Assert.Equal(10, genau.PthermKw);
        Assert.Equal(4.5, genau.Cop);

        var zwischen = TechnikPlanwertCtrl.WaermepumpeNormpunkt(2, "Erdreich");
        Assert.True(zwischen.Interpoliert);
        Assert.Equal(4.0, zwischen.Cop, 10);
        Assert.Equal(8.5, zwischen.PthermKw, 10);

        Assert.Equal("W10/W35", TechnikPlanwertCtrl.WaermepumpeNormpunkt(1, "Wasser-Wasser").Name);
        // Nothing is extrapolated: heat pump 3 starts at B5. An unknown type has no norm point.
        Assert.Null(TechnikPlanwertCtrl.WaermepumpeNormpunkt(3, "Sole-Wasser"));
        Assert.Null(TechnikPlanwertCtrl.WaermepumpeNormpunkt(1, "Abwasser"));
        Assert.Null(TechnikPlanwertCtrl.WaermepumpeNormpunkt(9, "Sole-Wasser"));
    }
}
