/*
 * Holds the data of one pair of neighbouring bodies in init-only properties, set once in an object
 * initializer and read afterwards without any checks.
 */
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// Nachbarschaft zweier thermischer Hüllflächen.
    internal sealed class Koerperpaar
    {
        internal int RaumA { get; init; }
        internal int RaumB { get; init; }
        internal bool Decke { get; init; }
        internal double FlaecheM2 { get; init; }
        internal double AbstandM { get; init; }
        /// <summary>
        /// Defaults to -1 whenever an initializer leaves it unset.
        /// </summary>
        internal int Oben { get; init; } = -1;
        /// <summary>
        /// No array length or list size is enforced here.
        /// </summary>
        internal double[] NormaleA { get; init; }
        internal double[] SchwerpunktA { get; init; }
        internal double[] SchwerpunktB { get; init; }
        /// Berührkontur von A und B entlang ihrer gemeinsamen Grenze.
        internal IReadOnlyList<double[]> RandA { get; init; }
        internal IReadOnlyList<double[]> RandB { get; init; }
    }
}
