/*
 * Turns the chosen fleet operating goal into on/off switches.
 */
using SpeicherEngine;

namespace WindowsFormsApplication1
{
    public static class FlottenVorgaben
    {
        public static bool NetzladungFuer(FlottenBetriebsziel ziel) => ziel == FlottenBetriebsziel.Verbrauchsoptimiert;

        /// <summary>
        /// Peak adaptation applies to two goals, while grid charging applies only to
        /// Verbrauchsoptimiert.
        /// </summary>
        public static bool PeakZielAdaptivFuer(FlottenBetriebsziel ziel) =>
            ziel == FlottenBetriebsziel.Verbrauchsoptimiert || ziel == FlottenBetriebsziel.PeakMinimalEnergiegleich;
    }
}
