using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Dampfdruckverlauf durch ein Bauteil: der Druck folgt über sd der konvexen Hülle zwischen Innen- und Außendruck und den
    /// Sättigungsdrücken nasser Elemente; an den Knicken der Hülle ergibt sich eine Rate.
    /// </summary>
    public static class Dampfdruckpolygon
    {
        /// <summary>Wasserdampf-Diffusionsleitkoeffizient der Luft, kg/(m·s·Pa).</summary>
        public const double DELTA0 = 2.0e-10;

        /// <summary>Toleranz, m, unter der zwei sd-Werte als gleich gelten.</summary>
        private const double GLEICH_M = 1e-12;

        /// <summary>Dampfdruck, Rate und Knicke je Element.</summary>
        public sealed class Verlauf
        {
            public double[] P_Pa { get; init; }
            public double[] Rate_KgM2S { get; init; }
            /// <summary>Ob das Element an einem Knick der Hülle liegt.</summary>
            public bool[] Ecke { get; init; }
            public bool HatEcken { get; init; }
        }

        /// <summary>
        /// Dampfdruck je Element von der Innenluft (Element 0) zur Außenluft (letztes Element) aus sd und Sättigungsdruck je Element.
        /// </summary>
        /// <param name="nass">
        /// Je Element, ob es nass ist; nur nasse innere Elemente können Knicke der Hülle bilden.
        /// </param>
        public static Verlauf Rechnen(IReadOnlyList<double> sd, IReadOnlyList<double> pSat, double pI, double pE, IReadOnlyList<bool> nass = null)
        {
            // At least the inner and outer air are needed, and sd and pSat must pair up element by
            // element.
            if (sd == null || pSat == null || sd.Count != pSat.Count || sd.Count < 2)
            {
                throw new ArgumentException("sd und pSat");
            }
            int n = sd.Count - 1;
            // Blöcke gleicher sd-Werte; je Block das maßgebende Element: das erste nasse, sonst das mit dem kleinsten Sättigungsdruck
            var sdBl = new List<(int Ab, int Bis, int Lok, double Sd)>();
            int i = 0;
            while (i <= n)
            {
                int j = i;
                // Elements with sd equal to the block start within tolerance share one pressure;
                // comparing to sd[i] rather than the neighbour keeps a slow drift from chaining
                // into one block.
                while (j < n && Math.Abs(sd[j + 1] - sd[i]) <= GLEICH_M)
                {
                    j++;
                }
                int lok = i;
                bool nassInBlock = false;
                for (int t = i; t <= j; t++)
                {
                    // The first and last elements are the air and are never treated as wet,
                    // whatever nass says for them.
                    bool nasstr = nass != null && t > 0 && t < n && nass[t];
                    if (nasstr && !nassInBlock)
                    {
                        lok = t; nassInBlock = true;
                    }
                    else if (nasstr == nassInBlock && pSat[t] < pSat[lok])
                    {
                        lok = t;
                    }
                }
                // Die Randblöcke liegen auf dem ersten und dem letzten Element
                if (i == 0)
                {
                    lok = 0;
                }
                if (j == n)
                {
                    lok = n;
                }
                sdBl.Add((i, j, lok, sd[i]));
                i = j + 1;
            }
            int b = sdBl.Count;
            var sdBlP = new double[b];
            var sdBlKnick = new bool[b];
            for (int bd = 0; bd < b; bd++)
            {
                var (ab, bi, mi, _) = sdBl[bd];
                if (ab == 0)
                {
                    sdBlP[bd] = pI; sdBlKnick[bd] = true;
                }
                else if (bi == n)
                {
                    sdBlP[bd] = pE; sdBlKnick[bd] = true;
                }
                else
                {
                    // An inner block is fixed at the saturation pressure of its governing element,
                    // which bounds the curve from above.
                    sdBlP[bd] = pSat[mi];
                    // Knickkandidat ist ein innerer Block nur, wenn sein maßgebendes Element nass ist
                    sdBlKnick[bd] = nass != null && nass[mi];
                }
            }
            // Konvexe Hülle über sd zwischen aufeinanderfolgenden Knickkandidaten
            var hu = new List<int> { 0 };
            int letzt = 0;
            for (int bd = 1; bd < b; bd++)
            {
                if (sdBlKnick[bd])
                {
                    // Each hull segment runs from the previous kink candidate to this one; dry
                    // blocks in between only act as upper bounds and drop out unless they cut the
                    // line.
                    var topp = new List<int> { letzt };
                    for (int j = letzt + 1; j <= bd; j++)
                    {
                        while (topp.Count >= 2)
                        {
                            int n1 = topp[topp.Count - 2];
                            int n2 = topp[topp.Count - 1];
                            double kreuz = (sdBl[n2].Sd - sdBl[n1].Sd) * (sdBlP[j] - sdBlP[n1]) - (sdBlP[n2] - sdBlP[n1]) * (sdBl[j].Sd - sdBl[n1].Sd);
                            // A non-positive cross product means the middle point lies on or above
                            // the chord to j, so it cannot bound the lower hull and is removed;
                            // collinear points are removed too.
                            if (kreuz <= 0.0)
                            {
                                topp.RemoveAt(topp.Count - 1);
                            }
                            else
                            {
                                break;
                            }
                        }
                        topp.Add(j);
                    }
                    for (int k = 1; k < topp.Count; k++)
                    {
                        hu.Add(topp[k]);
                    }
                    // The last candidate is the outer air block, always flagged, so the hull
                    // always ends there.
                    letzt = bd;
                }
            }
            // Druck je Element linear über sd zwischen den Hüllpunkten
            var p = new double[n + 1];   // Dampfdruck je Element
            var rate = new double[n + 1];   // Rate am Knick
            var ecke = new bool[n + 1];  // Knick der Hülle
            for (int r = 0; r < hu.Count - 1; r++)
            {
                int a0 = hu[r]; int a1 = hu[r + 1];
                double w0 = sdBl[a0].Sd; double w1 = sdBl[a1].Sd;
                for (int bd = a0; bd <= a1; bd++)
                {
                    // A segment with no sd extent within tolerance gets the start pressure,
                    // avoiding division by zero.
                    double theta = w1 - w0 > GLEICH_M ? (sdBl[bd].Sd - w0) / (w1 - w0) : 0.0;
                    double pw = sdBlP[a0] + theta * (sdBlP[a1] - sdBlP[a0]);
                    // Every element of a block gets the block pressure, so equal-sd layers show no
                    // pressure step.
                    for (int e = sdBl[bd].Ab; e <= sdBl[bd].Bis; e++)
                    {
                        p[e] = pw;
                    }
                }
            }
            bool hatEcken = false;
            for (int e = 1; e < hu.Count - 1; e++)
            {
                int v0 = hu[e - 1]; int v1 = hu[e]; int v2 = hu[e + 1];
                // The gradients in and out are pressure drop per sd metre; the denominator is
                // floored at the tolerance to stay finite.
                double hi = (sdBlP[v0] - sdBlP[v1]) / Math.Max(sdBl[v1].Sd - sdBl[v0].Sd, GLEICH_M);
                double ho = (sdBlP[v1] - sdBlP[v2]) / Math.Max(sdBl[v2].Sd - sdBl[v1].Sd, GLEICH_M);
                int bdv = sdBl[v1].Lok;
                // Rate am inneren Hüllpunkt aus dem Gefällesprung
                rate[bdv] = DELTA0 * (hi - ho);
                ecke[bdv] = true;
                hatEcken = true;
            }
            return new Verlauf { P_Pa = p, Rate_KgM2S = rate, Ecke = ecke, HatEcken = hatEcken };
        }
    }
}
