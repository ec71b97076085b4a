/*
 * Covers two small display records of the building dialog: a simulation list entry whose reason
 * text survives only when no input data came along, and an import source line that joins format
 * and file name.
 */
using EPOS.UI.Dialoge.Bedarf;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Die Einträge der Simulationsliste und die Quellzeile einer Importdatei.</summary>
public class GebaeudeDialogErgebnisseTests
{
    [Fact]
    public void Simulationseintrag_traegt_den_Grund_nur_ohne_Gaben()
    {
        var gaben = new Dictionary<string, object> { ["Id"] = 1 };
        // With data present the reason is dropped. Without data and without a reason it becomes an
        // empty string, not null.
        Assert.Equal("", GebaeudeSimulationseintrag.Aus("A", gaben, "alt").Grund);
        Assert.Equal("fehlt", GebaeudeSimulationseintrag.Aus("B", null, "fehlt").Grund);
        Assert.Equal("", GebaeudeSimulationseintrag.Aus("C", null, null).Grund);
    }

    [Fact]
    public void Quellzeile_nennt_den_Zeitpunkt_nur_wenn_bekannt()
    {
        Assert.Equal("IFC · haus.ifc", new GebaeudeImportquelleAngabe("haus.ifc", "IFC", null).Quellzeile);
        // With a timestamp a third part is appended; only the prefix is compared, so the timestamp
        // format is not fixed by this test.
        Assert.StartsWith("IFC · haus.ifc · ", new GebaeudeImportquelleAngabe("haus.ifc", "IFC", new DateTime(2024, 5, 1, 8, 0, 0)).Quellzeile);
    }
}
