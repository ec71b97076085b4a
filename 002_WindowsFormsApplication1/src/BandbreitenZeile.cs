/*
 * Plain data holders for a per-project result band: one row holds worst, expected and best values,
 * payback years, a verdict and display text, and derives its spread; the other row holds only a
 * project id, display text and a marker.
 */
using System;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Bandbreite eines Projekts: schlechtestes, erwartetes und bestes Ergebnis.
    /// </summary>
    public sealed class BandbreitenZeile
    {
        public int IdProjekt;
        public bool IstStamm;
        public double? Worst;
        public double? Erwartet;
        public double? Best;
        public double? AmortisationJahre;
        public VariantenEmpfehlung Urteil;

        /// <summary>Abstand zwischen kleinstem und größtem Wert, null ohne schlechtesten oder besten Wert.</summary>
        public double? Spanne
        {
            get
            {
                if (!Worst.HasValue || !Best.HasValue) return null;
                double niedrig = Math.Min(Worst.Value, Best.Value);
                double hoch = Math.Max(Worst.Value, Best.Value);
                // An expected value outside worst and best widens the range: worst 10, best 20 and
                // expected 25 give 25 - 10 = 15.
                if (Erwartet.HasValue) { niedrig = Math.Min(niedrig, Erwartet.Value); hoch = Math.Max(hoch, Erwartet.Value); }
                return hoch - niedrig;
            }
        }

        public string Anzeige = "";
    }

    public sealed class OhneNachweisStand
    {
        public int IdProjekt;
        public string Anzeige = "";
        public string Kennzeichen = "";
    }
}
