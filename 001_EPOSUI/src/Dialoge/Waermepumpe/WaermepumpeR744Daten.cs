/*
 * Holds the adopted values of an R744 compressor, with nullable properties where null means no
 * value was given. Gleich compares two instances property by property, and Kopie yields an
 * independent duplicate.
 */
namespace EPOS.UI.Dialoge.Waermepumpe
{
    /// <summary>
    /// WaermepumpeR744Daten (D11.2, Soll-Nr. 6.6a‑6.6h). Die Werte eines R744-Kompressors
    /// für die W1-Leisteninhalte <c>:K_Kreisprozess</c>, <c>:K_Approach</c>, <c>:K_Pinch</c>,
    /// <c>:K_Verdampfer_Graedigkeit</c>, <c>:K_Ueberhitzung</c>, <c>:K_Unterkuehlung</c>,
    /// <c>:K_Hochdruck_max</c>, <c>:K_EtaIs_A</c>, <c>:K_EtaIs_B</c>, <c>:K_Druckverhltnis_Max</c>,
    /// <c>:K_nenn_quelle</c>, <c>:K_nenn_Vorlauf</c>, <c>:K_nenn_Ruecklauf</c>, <c>:K_Guetegrad_Max</c>,
    /// <c>:K_Variantenfaktor</c>, <c>:K_Systemvariante</c>, <c>:K_EjektorWirkungsgrad</c>,
    /// <c>:K_MitteldruckBar</c>, <c>:K_MitteldruckMaxBar</c>, <c>:K_EjektorNurTranskritisch</c>,
    /// <c>:K_LambdaV_A</c>, <c>:K_LambdaV_B</c>, <c>:K_guete</c> und <c>:K_Herkunft</c>.
    /// </summary>
    public sealed class WaermepumpeR744Daten
    {
        /// <summary>
        /// Kreisprozess is the only non-nullable property, so it always carries a value and is
        /// never "unset".
        /// </summary>
        public bool Kreisprozess { get; set; }
        public double? Approach { get; set; }
        public double? Pinch { get; set; }
        public double? VerdampferGraedigkeit { get; set; }
        public double? Ueberhitzung { get; set; }
        public double? Unterkuehlung { get; set; }
        public double? HochdruckMax { get; set; }
        public double? EtaIsA { get; set; }
        public double? EtaIsB { get; set; }
        public double? DruckverhaeltnisMax { get; set; }
        public double? NennQuelle { get; set; }
        public double? NennVorlauf { get; set; }
        public double? NennRuecklauf { get; set; }
        public double? GuetegradMax { get; set; }
        public double? Variantenfaktor { get; set; }
        /// <summary>
        /// SystemvarianteIndex and HerkunftIndex are stored as integer indices; null means no
        /// choice was made.
        /// </summary>
        public int? SystemvarianteIndex { get; set; }
        public double? EjektorWirkungsgrad { get; set; }
        public double? MitteldruckBar { get; set; }
        public double? MitteldruckMaxBar { get; set; }
        /// <summary>
        /// A nullable bool here distinguishes "not given" from an explicit false.
        /// </summary>
        public bool? EjektorNurTranskritisch { get; set; }
        public double? LambdaVA { get; set; }
        public double? LambdaVB { get; set; }
        public double? Guete { get; set; }
        public int? HerkunftIndex { get; set; }

        /// <summary>
        /// Gleichheit der angenommenen Werte; zwei fehlende Angaben gelten als gleich.
        /// </summary>
        public static bool Gleich(WaermepumpeR744Daten a, WaermepumpeR744Daten b)
        {
            // Two null instances are equal. If exactly one is null, the result is false.
            if (a == null || b == null) { return a == null && b == null; }
            // Lifted == on nullables treats two nulls as equal and null against a value as
            // unequal. Doubles are compared exactly, so 0.1 + 0.2 and 0.3 count as different.
            return a.Kreisprozess == b.Kreisprozess
                && a.Approach == b.Approach && a.Pinch == b.Pinch
                && a.VerdampferGraedigkeit == b.VerdampferGraedigkeit
                && a.Ueberhitzung == b.Ueberhitzung && a.Unterkuehlung == b.Unterkuehlung
                && a.HochdruckMax == b.HochdruckMax && a.EtaIsA == b.EtaIsA && a.EtaIsB == b.EtaIsB
                && a.DruckverhaeltnisMax == b.DruckverhaeltnisMax
                && a.NennQuelle == b.NennQuelle && a.NennVorlauf == b.NennVorlauf
                && a.NennRuecklauf == b.NennRuecklauf && a.GuetegradMax == b.GuetegradMax
                && a.Variantenfaktor == b.Variantenfaktor && a.SystemvarianteIndex == b.SystemvarianteIndex
                && a.EjektorWirkungsgrad == b.EjektorWirkungsgrad
                && a.MitteldruckBar == b.MitteldruckBar && a.MitteldruckMaxBar == b.MitteldruckMaxBar
                && a.EjektorNurTranskritisch == b.EjektorNurTranskritisch
                && a.LambdaVA == b.LambdaVA && a.LambdaVB == b.LambdaVB
                && a.Guete == b.Guete && a.HerkunftIndex == b.HerkunftIndex;
        }

        /// <summary>Tiefe Kopie (die Werte der Klasse sind alle Wertetypen).</summary>
        public WaermepumpeR744Daten Kopie()
        {
            // Every property is a bool, int?, double? or bool?, so MemberwiseClone shares no
            // mutable state, and changing the copy leaves the original untouched.
            return (WaermepumpeR744Daten)MemberwiseClone();
        }
    }
}
