using System.Collections.Generic;

namespace WindowsFormsApplication1;

/// <summary>Rechenhilfen für Polygone im Raum (Punkte x, y, z in m).</summary>
internal static class Polygonnetz
{
    /// <summary>
    /// Die Normale eines geschlossenen Polygonzugs nach Newell; ihre Länge ist die doppelte
    /// umschlossene Fläche. Weniger als drei Punkte ergeben den Nullvektor.
    /// </summary>
    internal static double[] Newell(IReadOnlyList<double[]> punkte)
    {
        var n = new double[3];
        if (punkte is null || punkte.Count < 3) return n;
        for (var i = 0; i < punkte.Count; i++)
        {
            var p = punkte[i]; var q = punkte[(i + 1) % punkte.Count];
            n[0] += (p[1] - q[1]) * (p[2] + q[2]);
            n[1] += (p[2] - q[2]) * (p[0] + q[0]);
            n[2] += (p[0] - q[0]) * (p[1] + q[1]);
        }
        return n;
    }

    /// <summary>Das Skalarprodukt zweier Vektoren.</summary>
    internal static double Punkt(double[] a, double[] b) => Koerperflaechen.Punkt(a, b);
}
