/*
 * Immutable value record for a computed R744 result: EER, a performance factor, high pressure,
 * operating mode and limits, plus optional variant values that stay null unless set.
 */
using EPOS;

namespace WindowsFormsApplication1
{
    public readonly record struct R744Kennwert(
        double Eer,
        double Leistungsfaktor,
        double HochdruckBar,
        R744Betriebsart Betriebsart,
        R744Grenze Grenzen)
    {
        /// <summary>
        /// Defaults to Keine, so a result built only from the constructor reports no variant
        /// effect.
        /// </summary>
        public R744Variantenwirkung Wirkung { get; init; } = R744Variantenwirkung.Keine;

        public double? MitteldruckBar { get; init; }

        public double? Flashgasanteil { get; init; }

        public double? EjektorhubBar { get; init; }
    }
}
