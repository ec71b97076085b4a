/*
 * Runs the schema step that adds Herkunft to room-use assignments. It throws without the base
 * schema, and a second run writes no further report line.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

[Collection("Datenbank")]
public class RaumnutzungszuordnungLernenSchemaTests
{
    [Fact]
    public void Schritt_legt_die_Herkunft_an_und_steht_danach()
    {
        using var db = new TestDatenbank();
        Assert.Throws<InvalidOperationException>(() => RaumnutzungszuordnungLernenSchema.Ausfuehren(new List<string>()));

        SchemaMigration.BasisschemaAnlegen();
        Assert.False(RaumnutzungszuordnungLernenSchema.Vollstaendig());
        var bericht = new List<string>();
        RaumnutzungszuordnungLernenSchema.Ausfuehren(bericht);
        Assert.True(RaumnutzungszuordnungLernenSchema.Lesbar());
        Assert.Single(bericht);

        RaumnutzungszuordnungLernenSchema.Ausfuehren(bericht);
        Assert.Single(bericht);
    }
}
