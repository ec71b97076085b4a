/*
 * Holds per-interval grid power series in kW and derives energy totals in kWh from them. Each kWh
 * property sums its array and multiplies by 0.25, treating every entry as a quarter-hour.
 * MitZusatzbezug returns a new balance with extra draw added to the import series.
 */
using System;
using System.Linq;

namespace WindowsFormsApplication1;

public sealed class SpeicherFlottenNetzbilanz
{
    public double[] NetzbezugKw { get; init; } = Array.Empty<double>();
    public double[] NetzeinspeisungKw { get; init; } = Array.Empty<double>();
    public double[] PvNetzeinspeisungKw { get; init; } = Array.Empty<double>();
    public double[] BhkwNetzeinspeisungKw { get; init; } = Array.Empty<double>();
    public double[] BatterieNetzeinspeisungKw { get; init; } = Array.Empty<double>();
    public double[] PvAbregelungKw { get; init; } = Array.Empty<double>();

    /// <summary>
    /// Example: four intervals of 4 kW sum to 16, times 0.25 gives 4 kWh.
    /// </summary>
    public double NetzbezugKwh => NetzbezugKw.Sum() * 0.25d;
    public double NetzeinspeisungKwh => NetzeinspeisungKw.Sum() * 0.25d;
    public double PvNetzeinspeisungKwh => PvNetzeinspeisungKw.Sum() * 0.25d;
    public double BhkwNetzeinspeisungKwh => BhkwNetzeinspeisungKw.Sum() * 0.25d;
    public double BatterieNetzeinspeisungKwh => BatterieNetzeinspeisungKw.Sum() * 0.25d;
    public double PvAbregelungKwh => PvAbregelungKw.Sum() * 0.25d;

    public SpeicherFlottenNetzbilanz MitZusatzbezug(double[]? zusatzKw)
    {
        // A null addition returns this same instance, not a copy.
        if (zusatzKw == null) return this;
        // The addition must have exactly as many intervals as the import series; a mismatch throws
        // instead of truncating.
        if (zusatzKw.Length != NetzbezugKw.Length)
            throw new InvalidOperationException($"Der Zusatzbezug hat {zusatzKw.Length} statt {NetzbezugKw.Length} Intervalle.");

        var neuBezug = new double[NetzbezugKw.Length];
        for (var i = 0; i < neuBezug.Length; i++)
            neuBezug[i] = NetzbezugKw[i] + Math.Max(0d, zusatzKw[i]);

        // Only the import array is new; the other arrays are the same references as in this
        // instance.
        return new SpeicherFlottenNetzbilanz
        {
            NetzbezugKw = neuBezug,
            NetzeinspeisungKw = NetzeinspeisungKw,
            PvNetzeinspeisungKw = PvNetzeinspeisungKw,
            BhkwNetzeinspeisungKw = BhkwNetzeinspeisungKw,
            BatterieNetzeinspeisungKw = BatterieNetzeinspeisungKw,
            PvAbregelungKw = PvAbregelungKw
        };
    }
}
