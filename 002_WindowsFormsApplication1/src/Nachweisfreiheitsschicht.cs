using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Eine Schicht im Rechenformat der Nachweisfreiheit.
    ///
    /// Anders als ``SchichtModel`` kennt diese Klasse keine Datenbank: die
    /// Stoffwerte sind bereits zusammengefuehrt. Damit bleibt der Normweg
    /// reine Fachlogik und ist ohne Projekt testbar.
    /// </summary>
    public sealed class Nachweisfreiheitsschicht
    {
        /// <summary>Position im Aufbau (1 = raumseitig). Nur zur Meldung.</summary>
        public int Nummer { get; init; }

        /// <summary>
        /// Display text only; it is never read by the Sd bounds.
        /// </summary>
        public string? Bezeichnung { get; init; }

        /// <summary>Stoffgruppe. Fuer die Nebeneinanderregel.</summary>
        public string? Gruppe { get; init; }

        /// <summary>Baustoffklasse (KlasseCode des Baustoffs).</summary>
        public string? Klasse { get; init; }

        /// <summary>Dicke in m.</summary>
        public double? Dicke_M { get; init; }

        /// <summary>Waermedurchlasswiderstand in (m²·K)/W.</summary>
        public double? R_M2KW { get; init; }

        /// <summary>mue-Mindestwert aus Schicht oder Baustoff.</summary>
        public double? MueMin { get; init; }
        /// <summary>
        /// mue upper bound; when only one bound is set, the other is used for it.
        /// </summary>
        public double? MueMax { get; init; }

        /// <summary>Dampfdicht (Sd >= 1500 m) nach Tabelle A.2.</summary>
        public bool Dampfdicht { get; init; }

        /// <summary>Luftschicht (ruhende Luft) - zaehlt ohne Mindestwert als mue = 1.</summary>
        public bool Luftschicht { get; init; }

        /// <summary>Rohdichte in kg/m³.</summary>
        public double? Rho { get; init; }

        /// <summary>Flaechenanteil des Abschnitts, wenn die Ebene mehrere Schichten hat.</summary>
        public double? Abschnittsanteil { get; init; }

        /// <summary>
        /// Sd-Mindestwert in m: ohne mue-Mindestwert gilt der Hoechstwert,
        /// eine Luftschicht ohne beide zaehlt mit mue = 1; ohne Dicke nur dampfdicht.
        /// </summary>
        public double? SdMin_M
        {
            get
            {
                // The lower bound falls back to the upper mue, then to 1 for an air layer, so a
                // single known mue serves both bounds.
                double? mue = MueMin
                    ?? MueMax
                    ?? (Luftschicht ? 1.0 : null);
                // Without a thickness there is no Sd; a vapour-tight layer still reports 1500 m
                // through the floor below.
                double? sdMin = mue is not null && Dicke_M is not null
                    ? mue.Value * Dicke_M.Value
                    : null;
                // Dampfdicht: Sd >= 1500 m ist der Mindestwert (Norm Tab. A.2).
                return Dampfdicht ? Math.Max(sdMin ?? 0.0, 1500.0) : sdMin;
            }
        }

        /// <summary>
        /// Sd-Hoechstwert in m: <c>null</c> = keine Aussage. Dampfdicht ist
        /// unbegrenzt. Ohne mue-Hoechstwert gilt der Mindestwert, eine Luftschicht
        /// ohne beide zaehlt mit mue = 1.
        /// </summary>
        public double? SdMax_M
        {
            get
            {
                // Vapour-tight has no upper bound, so infinity is returned before any mue or
                // thickness is looked at.
                if (Dampfdicht) return double.PositiveInfinity;
                // Mirror of the lower bound: upper mue first, then lower mue, then 1 for an air
                // layer; e.g. mue 20 and 0.1 m give 2 m.
                double? mue = MueMax
                    ?? MueMin
                    ?? (Luftschicht ? 1.0 : null);
                return mue is not null && Dicke_M is not null
                    ? mue.Value * Dicke_M.Value
                    : null;
            }
        }

        /// <summary>Gehoert die Schicht zu einer weiteren Stoffgruppe?</summary>
        public bool HatNebengruppe(string gruppe) =>
            Nebengruppen is not null && Nebengruppen.Contains(gruppe);

        /// <summary>Weitere Stoffgruppen derselben Ebene.</summary>
        public IReadOnlyList<string> Nebengruppen { get; init; } = Array.Empty<string>();
    }
}
