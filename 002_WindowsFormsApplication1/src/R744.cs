/*
 * Holds one data-sheet operating point and the outcome of fitting an R744Geraet to data-sheet
 * values, where acceptance follows from a null rejection reason.
 */
using System.Collections.Concurrent;
using System.Collections.Immutable;

namespace WindowsFormsApplication1
{
    public readonly record struct R744Datenblattpunkt(double LufteintrittC, double KaltwasserC, double KaelteKw, double Eer);

    /// <summary>
    /// Ergebnis der Datenblatt-Anpassung eines <see cref="R744Geraet"/>.
    /// </summary>
    public sealed record R744Anpassungsergebnis
    {
        /// <summary>Ablehnungsgrund, <c>null</c> bedeutet Anpassung angenommen.</summary>
        public string? Ablehnung { get; init; }

        /// <summary>
        /// Computed on each read, so any result with Ablehnung set is not Ok, whether or not Geraet
        /// is filled.
        /// </summary>
        public bool Ok => Ablehnung == null;

        public R744Geraet? Geraet { get; init; }

        public bool EtaIsAngepasst { get; init; }
        public bool ApproachAngepasst { get; init; }
        public bool LambdaVAngepasst { get; init; }

        /// <summary>
        /// Stays NaN unless an initializer sets it; NaN compares false with every number.
        /// </summary>
        public double GroessteAbweichung { get; init; } = double.NaN;

        public double NennAbweichung { get; init; } = double.NaN;
    }
}
