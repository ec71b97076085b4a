using Xunit;

namespace WindowsFormsApplication1.Tests;

public class HeizzoneRechnerTests
{
    [Fact]
    public void Bereitschaftsverlust_folgt_der_Grenze_der_Klasse_C()
    {
        // 16,66 + 8,33 · 100^0,4 W ≈ 69,2 W; über 24 h 1,66 kWh.
        double w = HeizzoneRechner.KlasseCGrenzeW(100);
        Assert.Equal(16.66 + 8.33 * System.Math.Pow(100, 0.4), w, 9);
        Assert.Equal(System.Math.Round(w * 24 / 1000, 2), Bereitschaftsverlustvorgabe.Gerundet(100));
        Assert.Null(Bereitschaftsverlustvorgabe.KwhJe24h(0));
    }
}
