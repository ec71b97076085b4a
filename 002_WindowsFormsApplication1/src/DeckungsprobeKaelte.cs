/*
 * Holds the violation counters of a coverage check and the largest deviation found.
 */
namespace WindowsFormsApplication1
{
    /// <summary>
    /// Deckungsprobe der Trägerkaskade.
    /// </summary>
    public sealed class DeckungsprobeKaelte
    {
        public int WaermeImKuehlkanal;
        public int KuehlkanalVeraendert;
        public int WaermekanalVeraendert;
        public int BilanzVerletzt;
        public double MaxAbweichung;

        /// <summary>
        /// MaxAbweichung plays no part here; any nonzero counter fails the check.
        /// </summary>
        public bool Ok => WaermeImKuehlkanal == 0
            && KuehlkanalVeraendert == 0
            && WaermekanalVeraendert == 0
            && BilanzVerletzt == 0;
    }
}
