/*
 * Checks the extra electricity from cycling: consumption divided by the part-load factor, counted
 * only when the demanded output is below the minimum output.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class WaermepumpentaktTests
{
    [Fact]
    public void Mehrstrom_nach_dem_Teillastfaktor_nur_unter_der_Mindestleistung()
    {
        // CR = 2/4, Cd 0,9: PLF = 0,55; 0,5 kWh Strom werden 0,5/0,55.
        Assert.Equal(0.5 / 0.55 - 0.5, Waermepumpentakt.Mehrstrom(0.5, 2, 4, 0.9), 9);
        Assert.Equal(0, Waermepumpentakt.Mehrstrom(1, 5, 4, 0.9));
        Assert.False(Waermepumpentakt.Taktet(0, 4));
    }
}
