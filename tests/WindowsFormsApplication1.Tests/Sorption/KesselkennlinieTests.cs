using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Starts im Taktbetrieb: je Start die Energie einer Mindestlaufzeit bei Mindestleistung.</summary>
public class KesselkennlinieTests
{
    [Theory]
    [InlineData(0.0, 0)]   // keine Energie, kein Start
    [InlineData(1.0, 1)]   // 3 kW · 30 min = 1,5 kWh je Start
    [InlineData(2.0, 2)]
    [InlineData(10.0, 2)]  // höchstens 60 / 30 = 2 Starts
    public void StartsImTakt_nach_Mindestlaufzeit(double energie, int starts)
    {
        Assert.Equal(starts, Kesselkennlinie.StartsImTakt(energie, 3.0, 30));
        Assert.Equal(2, Kesselkennlinie.StartsHoechstens(30));
    }
}
