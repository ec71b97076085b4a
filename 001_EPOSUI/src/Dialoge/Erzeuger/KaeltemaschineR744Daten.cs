/*
 * Holds the R744 parameters of a chiller, with most values nullable so that an unset field differs
 * from zero. Gleich compares two instances field by field. Kopie clones them. Every property is a
 * value type (bool, nullable double, int or bool), so the flat copy from MemberwiseClone shares no
 * state with its source.
 */
namespace EPOS.UI.Dialoge.Erzeuger
{
    /// <summary>
    /// Erfassung der R744-(CO2-)Parameter einer Kaeltemaschine.
    /// </summary>
    public sealed class KaeltemaschineR744Daten
    {
        /// <summary>
        /// This is the only non-nullable field. It defaults to false and cannot express "not set".
        /// </summary>
        public bool Kreisprozess { get; set; }

        public double? Approach { get; set; }
        public double? Graedigkeit { get; set; }
        public double? VerfluessigungMin { get; set; }
        public double? Unterkuehlung { get; set; }
        public double? Umschalt { get; set; }
        public double? VerdampferGraedigkeit { get; set; }
        public double? Ueberhitzung { get; set; }
        public double? HochdruckMax { get; set; }

        public double? EtaIsA { get; set; }
        public double? EtaIsB { get; set; }
        public double? Variantenfaktor { get; set; }
        public int? SystemvarianteIndex { get; set; }

        public double? EjektorWirkungsgrad { get; set; }
        public double? MitteldruckBar { get; set; }
        public double? MitteldruckMaxBar { get; set; }
        /// <summary>
        /// This nullable bool has three states: null, true and false. Gleich treats null as equal
        /// only to null.
        /// </summary>
        public bool? EjektorNurTranskritisch { get; set; }

        public double? LambdaVA { get; set; }
        public double? LambdaVB { get; set; }
        public double? Guete { get; set; }
        public int? HerkunftIndex { get; set; }

        /// <summary>
        /// Wertgleichheit aller R744-Parameter.
        /// </summary>
        public static bool Gleich(KaeltemaschineR744Daten? a, KaeltemaschineR744Daten? b)
        {
            // Two nulls count as equal, and exactly one null counts as unequal. For example,
            // Gleich(null, x) is false for any instance x.
            if (a is null || b is null)
            {
                return a is null && b is null;
            }
            // Lifted == on nullables is true for null == null and false for null against a value,
            // e.g. Approach null vs 5.0. Doubles must match exactly, so 0.1 + 0.2 differs from
            // 0.3. A NaN field makes an instance unequal even to its own copy.
            return a.Kreisprozess == b.Kreisprozess
                && a.Approach == b.Approach
                && a.Graedigkeit == b.Graedigkeit
                && a.VerfluessigungMin == b.VerfluessigungMin
                && a.Unterkuehlung == b.Unterkuehlung
                && a.Umschalt == b.Umschalt
                && a.VerdampferGraedigkeit == b.VerdampferGraedigkeit
                && a.Ueberhitzung == b.Ueberhitzung
                && a.HochdruckMax == b.HochdruckMax
                && a.EtaIsA == b.EtaIsA
                && a.EtaIsB == b.EtaIsB
                && a.Variantenfaktor == b.Variantenfaktor
                && a.SystemvarianteIndex == b.SystemvarianteIndex
                && a.EjektorWirkungsgrad == b.EjektorWirkungsgrad
                && a.MitteldruckBar == b.MitteldruckBar
                && a.MitteldruckMaxBar == b.MitteldruckMaxBar
                && a.EjektorNurTranskritisch == b.EjektorNurTranskritisch
                && a.LambdaVA == b.LambdaVA
                && a.LambdaVB == b.LambdaVB
                && a.Guete == b.Guete
                && a.HerkunftIndex == b.HerkunftIndex;
        }

        /// <summary>Flache Kopie.</summary>
        public KaeltemaschineR744Daten Kopie() => (KaeltemaschineR744Daten)MemberwiseClone();
    }
}
