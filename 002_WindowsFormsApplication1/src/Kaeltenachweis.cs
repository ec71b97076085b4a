/*
 * Decides whether the cooling-demand step is computed: it is when there is positive demand, a
 * chiller, a generator row, or the decentral flag.
 */
namespace WindowsFormsApplication1
{
    /// <summary>
    /// Ob im Teilschritt für den Kältebedarf gerechnet wird.
    /// </summary>
    public static class Kaeltenachweis
    {
        public static bool RechnetKaelte(double kaeltebedarfMwh,
            bool mitKaelteerzeuger, int erzeugerZeilen, bool mitDezentral)
            => (kaeltebedarfMwh > 0 || mitKaelteerzeuger || erzeugerZeilen > 0)
               || mitDezentral;

        /// <summary>
        /// A null or uncomputed result yields false, and a missing cascade or chiller list counts
        /// as zero chillers.
        /// </summary>
        public static bool RechnetKaelte(SimulationKaeltebedarf k)
            => k != null && k.Gerechnet && RechnetKaelte(
                k.Kaeltebedarf_Gesamt, (k.Kaskade?.Erzeuger?.Count ?? 0) > 0,
                k.Kaskade?.Erzeuger?.Count ?? 0, k.MitDezentral);
    }
}
