/*
 * Checks that Zitiert wraps each name in the same quote marks that surround {0} in the template,
 * both German and plain.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class WirtschaftlichkeitCtrlTests
{
    [Fact]
    public void Verwender_werden_in_den_Anfuehrungszeichen_der_Vorlage_zitiert()
    {
        // Expects the leading space trimmed and the empty entry dropped.
        Assert.Equal("„Schule“, „Halle“", WirtschaftlichkeitCtrl.Zitiert(new[] { " Schule", "", "Halle" }, "Im Stand „{0}“ mit {1}"));
        Assert.Equal("\"School\"", WirtschaftlichkeitCtrl.Zitiert(new[] { "School" }, "In stand \"{0}\" with {1}"));
        Assert.Equal("", WirtschaftlichkeitCtrl.Zitiert(null, "„{0}“"));
    }
}
