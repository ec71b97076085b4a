using System;

namespace WindowsFormsApplication1.Altweg
{
    /// <summary>Rechenfunktionen des Altwegs mit der Rundung der Plattform.</summary>
    internal static class Plattformrundung
    {
        /// <summary>e hoch x, so gerundet, wie die Plattform es rechnet (Math.Exp).</summary>
        internal static double Exp(double x) => Math.Exp(x);
    }
}
