/*
 * Holds the datasheet points of a heat pump at one flow temperature, with source temperatures
 * sorted ascending. Lesen reads COP and heat output at a given source temperature by linear
 * interpolation between neighbouring points and flags readings taken outside the measured range.
 */
using System;
using System.Collections.Generic;
using System.Linq;

#nullable disable

namespace WindowsFormsApplication1
{
public sealed class WaermepumpenKopplungskurve
{
    // Messwerte des Datenblatts bei einer Vorlauftemperatur: Quelle → COP und
    // Heizleistung, aufsteigend geordnet.
    public double VorlaufC { get; }
    public double[] QuelleC { get; }
    public double[] Cop { get; }
    public double[] LeistungKw { get; }
    public WaermepumpenKopplungskurve(double vorlaufC,
        System.Collections.Generic.IReadOnlyList<double> quelleC,
        System.Collections.Generic.IReadOnlyList<double> cop,
        System.Collections.Generic.IReadOnlyList<double> leistungKw)
    {
        // Any of the three lists being null throws, always reported under the name quelleC.
        if (quelleC is null || cop is null || leistungKw is null)
            throw new System.ArgumentNullException(nameof(quelleC));
        // Surplus entries of longer lists are dropped. Example: lists of 5, 4 and 6 entries keep 4
        // points.
        int n = System.Math.Min(quelleC.Count, System.Math.Min(cop.Count, leistungKw.Count));
        // Sorting indices rather than values keeps the three arrays aligned point by point.
        var reihen = System.Linq.Enumerable.Range(0, n).OrderBy(i => quelleC[i]).ToArray();
        VorlaufC = vorlaufC;
        QuelleC = reihen.Select(i => quelleC[i]).ToArray();
        Cop = reihen.Select(i => cop[i]).ToArray();
        LeistungKw = reihen.Select(i => leistungKw[i]).ToArray();
    }
    // COP und Heizleistung an der Quellentemperatur dieser Vorlauftemperatur;
    // linear zwischen den Zeilen, am Rand wie im Gebrauch der Wärmepumpe.
    internal bool Lesen(double quelleC, out double cop, out double leistungKw, out bool rand,
        bool unterVerlaengern = false)
    {
        cop = 0;
        leistungKw = 0;
        rand = false;
        int n = QuelleC.Length;
        if (n == 0 || double.IsNaN(quelleC) || double.IsInfinity(quelleC)) return false;
        if (n == 1)
        {
            cop = Cop[0];
            leistungKw = LeistungKw[0];
            // A single point gives constant values, marked as an edge value unless the source
            // matches exactly.
            rand = quelleC != QuelleC[0];
            return true;
        }
        if (quelleC < QuelleC[0])
        {
            // Below the coldest point, the value is extrapolated along the first two points only
            // on request. Example: COP 2.5 at −5 and 3 at 0 gives 2.0 at −10.
            if (!unterVerlaengern) return false;
            double span = QuelleC[1] - QuelleC[0];
            double t = span > 0 ? (quelleC - QuelleC[0]) / span : 0;
            cop = Cop[0] + t * (Cop[1] - Cop[0]);
            leistungKw = LeistungKw[0] + t * (LeistungKw[1] - LeistungKw[0]);
            rand = true;
            return true;
        }
        // Above the warmest point, the values are held constant and not extrapolated.
        if (quelleC >= QuelleC[n - 1])
        {
            cop = Cop[n - 1];
            leistungKw = LeistungKw[n - 1];
            rand = quelleC > QuelleC[n - 1];
            return true;
        }
        for (int i = 1; i < n; i++)
        {
            if (quelleC > QuelleC[i]) continue;
            double span = QuelleC[i] - QuelleC[i - 1];
            // Equal source temperatures give span 0 and take the lower point. Example: COP 3 at 0
            // and 4 at 10 gives 3.4 at 4 °C.
            double t = span > 0 ? (quelleC - QuelleC[i - 1]) / span : 0;
            cop = Cop[i - 1] + t * (Cop[i] - Cop[i - 1]);
            leistungKw = LeistungKw[i - 1] + t * (LeistungKw[i] - LeistungKw[i - 1]);
            return true;
        }
        return false;
    }
}
}
