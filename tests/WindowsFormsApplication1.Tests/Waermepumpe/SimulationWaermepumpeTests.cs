/*
 * Checks the heat-pump characteristic curves. Kennlinienwahl finds either one curve or the pair
 * around a flow temperature, together with the mixing fraction. The evaluation then interpolates
 * COP and heat output linearly along a curve and between two curves.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class SimulationWaermepumpeTests
{
    /// <summary>
    /// Builds one curve at a flow temperature; each point is (source temperature, COP, thermal
    /// output).
    /// </summary>
    private static SimulationWaermepumpe._Kenndaten Kurve(double vorlauf, params (double T, double Cop, double P)[] punkte) => new()
    {
        Vorlauf = vorlauf,
        anz = punkte.Length,
        dat = System.Array.ConvertAll(punkte, p => new SimulationWaermepumpe._Punkt { Temperatur = p.T, Cop = p.Cop, Ptherm = p.P }),
    };

    private static readonly SimulationWaermepumpe.Kennlinienwahl Wahl = new()
    {
        Kurven = new[]
        {
            Kurve(35, (-10, 3.0, 8), (0, 4.0, 10), (10, 5.0, 12)),
            Kurve(55, (-10, 2.0, 7), (0, 3.0, 9), (10, 4.0, 11)),
        },
    };

    [Fact]
    public void Kennlinienwahl_trifft_Kurve_Paar_oder_Rand()
    {
        Assert.Equal(SimulationWaermepumpe.WaehlAbruf.Geboten, Wahl.Abfragen(55, false, out int iA, out int iB, out _));
        Assert.Equal((1, -1), (iA, iB));

        // 45 °C lies between the 35 and 55 curves. iA is -1 and iB is the lower index 0, with
        // fraction (45 − 35) / (55 − 35) = 0.5.
        Assert.Equal(SimulationWaermepumpe.WaehlAbruf.Geboten, Wahl.Abfragen(45, false, out iA, out iB, out double q));
        Assert.Equal((-1, 0), (iA, iB));
        Assert.Equal(0.5, q, 9);

        // Unter der untersten Kurve gilt sie, über der obersten nur beim Extrapolieren.
        Assert.Equal(SimulationWaermepumpe.WaehlAbruf.Geboten, Wahl.Abfragen(30, false, out iA, out iB, out _));
        Assert.Equal((0, -1), (iA, iB));
        Assert.Equal(SimulationWaermepumpe.WaehlAbruf.Ausserhalb, Wahl.Abfragen(65, false, out _, out _, out _));
        Assert.Equal(SimulationWaermepumpe.WaehlAbruf.Geboten, Wahl.Abfragen(65, true, out iA, out _, out _));
        Assert.Equal(1, iA);
        Assert.Equal(SimulationWaermepumpe.WaehlAbruf.Leer,
            new SimulationWaermepumpe.Kennlinienwahl().Abfragen(35, true, out _, out _, out _));
    }

    [Fact]
    public void Auswertung_linear_auf_der_Kurve_und_zwischen_den_Vorlaeufen()
    {
        var wp = new SimulationWaermepumpe();
        // At 5 °C, halfway between the 0 and 10 °C points of the 35 curve, the result is COP 4.5
        // and output 11; the first element is 1.
        double[] auf = wp.berechne_wptherm(5, null, Wahl.Kurven[0], -1);
        Assert.Equal(new[] { 1, 4.5, 11 }, auf);

        // At 0 °C the two curves give COP 4 and 3 and output 10 and 9; fraction 0.5 yields 3.5 and
        // 9.5.
        double[] mitte = wp.KennlinieInterpoliertAuswerten(0, null, Wahl.Kurven[0], Wahl.Kurven[1], 0.5, -1);
        Assert.Equal(new[] { 1, 3.5, 9.5 }, mitte);

        // An empty curve yields 0 in the first element.
        Assert.Equal(0, wp.berechne_wptherm(0, null, new SimulationWaermepumpe._Kenndaten(), -1)[0]);
    }

    [Fact]
    public void Arbeitspunkt_am_Normpunkt_nur_innerhalb_der_Kurven()
    {
        // B0/W45: zwischen den Kurven 35 und 55 gemischt.
        var p = Kennlinienarbeitspunkt.Auswerten(Wahl, 45, 'B', 0);
        Assert.NotNull(p);
        // The norm point text joins the source letter and temperature with the flow temperature.
        Assert.Equal("B0/W45", p.Normpunkt);
        Assert.Equal(3.5, p.Cop, 9);
        Assert.Equal(9.5, p.Heizleistung, 9);

        // A-15 liegt unter den Kurven: nichts wird extrapoliert.
        Assert.Null(Kennlinienarbeitspunkt.Auswerten(Wahl, 35, 'A', -15));
    }
}
