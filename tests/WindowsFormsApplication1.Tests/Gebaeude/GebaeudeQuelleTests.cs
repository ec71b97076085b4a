/*
 * Checks that NurName strips the directory for both backslash and slash separators, keeps a bare
 * name as it is, and turns null into an empty string.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class GebaeudeQuelleTests
{
    [Theory]
    [InlineData(@"C:\Projekte\Haus\modell.ifc", "modell.ifc")]
    [InlineData("/home/plan/haus.gbxml", "haus.gbxml")]
    [InlineData("haus.ifc", "haus.ifc")]
    [InlineData(null, "")]
    public void NurName_schneidet_Verzeichnis_beider_Trenner_ab(string? pfad, string name) =>
        Assert.Equal(name, GebaeudeQuelle.NurName(pfad!));
}
