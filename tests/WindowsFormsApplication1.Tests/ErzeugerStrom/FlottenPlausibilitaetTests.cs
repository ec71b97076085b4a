/*
 * Tests FlottenPlausibilitaet. Kurvenbefund reports the 1-based number of the first unusable point
 * on a unit's rainflow curve or null, and Gruende builds reason text only for a fleet marked idle.
 */
using System.Collections.Generic;
using System.Globalization;
using SpeicherEngine;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Der erste unbrauchbare Rainflow-Punkt und die Gründe einer arbeitslosen Flotte.</summary>
public class FlottenPlausibilitaetTests
{
    /// <summary>
    /// Builds a fleet unit whose rainflow curve holds the given depth and cycle pairs in order.
    /// </summary>
    private static FlottenEinheit Einheit(params (double Tiefe, double Zyklen)[] punkte)
    {
        var e = new FlottenEinheit();
        foreach (var (t, z) in punkte) e.RainflowKurve.Add(new FlottenRainflowPunkt { Entladetiefe = t, ZyklenBisEol = z });
        return e;
    }

    [Fact]
    public void Kurvenbefund_nennt_den_ersten_unbrauchbaren_Punkt()
    {
        // An empty curve gives no finding.
        Assert.Null(FlottenPlausibilitaet.Kurvenbefund(Einheit()));
        Assert.Null(FlottenPlausibilitaet.Kurvenbefund(Einheit((0.5, 3000), (1, 1500))));
        // Depth 1.2 above 1 flags point 2, and zero cycles flag point 1 even though point 2 is
        // also bad, so the first bad point wins.
        Assert.Equal(2, FlottenPlausibilitaet.Kurvenbefund(Einheit((0.5, 3000), (1.2, 1500)))!.Punktnummer);
        Assert.Equal(1, FlottenPlausibilitaet.Kurvenbefund(Einheit((0.5, 0), (1.2, 1500)))!.Punktnummer);
        // The third point is in range by itself yet is flagged, so each point is also checked
        // against the points before it.
        Assert.Equal(3, FlottenPlausibilitaet.Kurvenbefund(Einheit((0.5, 3000), (1, 1500), (0.5, 2000)))!.Punktnummer);
    }

    [Fact]
    public void Gruende_nur_fuer_eine_arbeitslose_Flotte()
    {
        var k = CultureInfo.InvariantCulture;
        // A fleet that is not idle gives an empty string, even with a recorded limit violation.
        Assert.Equal("", FlottenPlausibilitaet.Gruende(new FlottenDiagnose { Arbeitslos = false, BezugsgrenzeVerletzt = 3 }, k));
        string ohne = FlottenPlausibilitaet.Gruende(new FlottenDiagnose { Arbeitslos = true }, k);
        string mit = FlottenPlausibilitaet.Gruende(new FlottenDiagnose { Arbeitslos = true, BezugsgrenzeVerletzt = 3 }, k);
        Assert.NotEqual("", ohne);
        // A recorded limit violation changes the text for an idle fleet.
        Assert.NotEqual(ohne, mit);
    }
}
