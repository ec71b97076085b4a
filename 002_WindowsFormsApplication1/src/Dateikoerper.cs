using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Ein aus der Gebäudedatei gelesener Körper als Dreiecksnetz: die Eckpunkte in Metern, je
    /// Dreieck die drei Punktindizes und die Normale.
    /// </summary>
    internal sealed class Dateikoerper
    {
        /// <summary>Die Eckpunkte (x, y, z) in m.</summary>
        internal IReadOnlyList<double[]> PunkteM { get; init; } = Array.Empty<double[]>();

        /// <summary>Je Dreieck die Indizes seiner drei Eckpunkte in <see cref="PunkteM"/>.</summary>
        internal IReadOnlyList<int[]> Dreiecke { get; init; } = Array.Empty<int[]>();

        /// <summary>Je Dreieck die Normale; null, wo die Datei keine nennt.</summary>
        internal IReadOnlyList<double[]?> Normalen { get; init; } = Array.Empty<double[]?>();

        /// <summary>Das Netz wurde beim Lesen vereinfacht.</summary>
        internal bool Vereinfacht { get; init; }

        /// <summary>Die Vermerke am Körper, z. B. dass er nicht beschnitten wurde.</summary>
        internal IReadOnlyList<Koerpervermerk> Vermerke { get; init; } = Array.Empty<Koerpervermerk>();

        /// <summary>Die Zahl der Dreiecke.</summary>
        internal int DreieckZahl => Dreiecke.Count;
    }
}
