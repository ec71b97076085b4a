using SpeicherEngine;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Ob die Betriebsziele einer Speicherflotte planen, d. h. ihren Fahrplan je Planungsschritt
    /// aus dem Planungshorizont bilden, und ob der Planer dafür bereitsteht.
    /// </summary>
    public static class FlottenPlanerLage
    {
        /// <summary>Die Flottensimulation rechnet die planenden Betriebsziele selbst.</summary>
        public static bool Verfuegbar => true;

        /// <summary>Plant das Betriebsziel über den Planungshorizont?</summary>
        public static bool IstPlanend(FlottenBetriebsziel ziel) => ziel switch
        {
            FlottenBetriebsziel.PvPlanung => true,
            FlottenBetriebsziel.WetterSolarVorausschauend => true,
            FlottenBetriebsziel.NetzOptimal => true,
            FlottenBetriebsziel.PreisgebundenVorausschauend => true,
            FlottenBetriebsziel.PeakMinimalEnergiegleich => true,
            _ => false,
        };
    }
}
