/*
 * Holds the optional form inputs of a borehole field, and Zulaessig accepts them when every value
 * that is set is in range.
 */
using System;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Formular-Eingaben des Erdsondenfeldes.
    /// </summary>
    public sealed class ErdsondenfeldEingabe
    {
        public double? AbstandM { get; set; }
        public double? BohrlochdurchmesserMm { get; set; }
        public double? Bohrlochwiderstand { get; set; }
        public double? KopfueberdeckungM { get; set; }
        public int? Betrachtungsjahr { get; set; }
        public Sondenanordnung? Anordnung { get; set; }

        public bool Zulaessig()
        {
            // Unset values pass. Spacing 0 fails but cover 0 passes, and NaN or infinity fails.
            return Positiv(AbstandM)
                && Positiv(BohrlochdurchmesserMm)
                && Positiv(Bohrlochwiderstand)
                && (!KopfueberdeckungM.HasValue || double.IsFinite(KopfueberdeckungM.Value) && KopfueberdeckungM.Value >= 0)
                && (Betrachtungsjahr is null || Betrachtungsjahr >= 1)
                && (Anordnung is null || Enum.IsDefined(typeof(Sondenanordnung), Anordnung.Value));
        }

        /// <summary>
        /// Null passes; otherwise the value must be finite and above zero.
        /// </summary>
        private static bool Positiv(double? x) => !x.HasValue || double.IsFinite(x.Value) && x.Value > 0;
    }
}
