/*
 * Immutable record of one R744 cycle state point: pressures, temperatures, enthalpies, suction
 * density and EER. Derived properties compute refrigeration effect per kg and per volume, and
 * optional init values override the evaporator-inlet and gas-cooler enthalpies.
 */
using EPOS;

namespace WindowsFormsApplication1
{
    public readonly record struct R744Kreispunkt(
        R744Betriebsart Betriebsart,
        double LufteintrittC,
        double KaltwasserC,
        double VerdampfungC,
        double VerdampfungsdruckBar,
        double HochdruckBar,
        double GaskuehlerAustrittC,
        double Druckverhaeltnis,
        double EtaIs,
        double LambdaV,
        double H1,
        double H2,
        double H3,
        double Dichte1,
        double Eer,
        R744Grenze Grenzen)
    {
        /// <summary>
        /// Uses H3 as the evaporator-inlet enthalpy when none is set; e.g. H1 = 430 and H3 = 280
        /// give 150.
        /// </summary>
        public double KaelteJeKg => H1 - (VerdampfereintrittH ?? H3);
        /// <summary>
        /// Scales the per-kg effect by Dichte1 and LambdaV; e.g. 100 × 0.8 × 150 = 12000.
        /// </summary>
        public double KaelteVolumetrisch => Dichte1 * LambdaV * (H1 - (VerdampfereintrittH ?? H3));
        public double? VerdampfereintrittH { get; init; }
        public double? MitteldruckBar { get; init; }
        public double? Flashgasanteil { get; init; }
        public double? Saugverhaeltnis { get; init; }
        public double? EjektorhubBar { get; init; }
        public double? GaskuehlereintrittH { get; init; }
        public double? KaelteJeKgGaskuehler { get; init; }
        /// <summary>
        /// These fall back to H2 and KaelteJeKg when their optional values are null.
        /// </summary>
        internal double H2Gaskuehler => GaskuehlereintrittH ?? H2;
        internal double KaelteGaskuehler => KaelteJeKgGaskuehler ?? KaelteJeKg;
    }
}
