/*
 * Holds one numbered contour loop with a rule string and its points, and derives the loop's area
 * in square metres.
 */
#nullable disable
#pragma warning disable IDE1006

using System;
using System.Collections.Generic;


namespace WindowsFormsApplication1
{
    internal sealed class SqprojSchleife
    {
        internal int Nummer { get; init; }
        internal string Regel { get; init; } = "";
        // Kontur im Bauteil-lokalen Meter-Format
        internal IReadOnlyList<double[]> PunkteM { get; init; } = Array.Empty<double[]>();

        internal double FlaecheM2
        {
            // Half the square root of Punkt of the Newell result with itself, since a planar
            // polygon's Newell vector is twice its area long.
            get { double[] n = Polygonnetz.Newell(PunkteM); return Math.Sqrt(Polygonnetz.Punkt(n, n)) / 2.0; }
        }
    }
}
