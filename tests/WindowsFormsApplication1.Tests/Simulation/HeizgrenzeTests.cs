/*
 * Checks SimulationSPK.HeizgrenzePlausibel: an empty limit and values from 0 to 30 °C pass.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class HeizgrenzeTests
{
    /// <summary>
    /// Both limits pass; 0.1 beyond either fails.
    /// </summary>
    [Theory]
    [InlineData(null, true)]
    [InlineData(0d, true)]
    [InlineData(30d, true)]
    [InlineData(-0.1, false)]
    [InlineData(30.1, false)]
    public void Die_Heizgrenze_ist_leer_oder_von_0_bis_30_Grad_plausibel(double? heizgrenze, bool plausibel)
    {
        Assert.Equal(plausibel, SimulationSPK.HeizgrenzePlausibel(heizgrenze));
    }
}
