namespace WindowsFormsApplication1 {
    /// <summary>
    /// Eine Standzeit in Wochendarstellung: Ankunft und Abfahrt je als Tag (Montag 0 bis
    /// Sonntag 6) und Viertel (0 bis 95), dazu die Fahrstrecke in km. Die Standzeit beginnt am
    /// Ankunftsviertel und endet vor dem Abfahrtsviertel; über das Wochenende hinaus wird
    /// zyklisch gezählt. Gleichheit ist die Feldgleichheit des Satzes.
    /// </summary>
    public sealed record Standzeit(int AnkunftTag, int AnkunftViertel, int AbfahrtTag,
        int AbfahrtViertel, double FahrstreckeKm) {
        /// <summary>
        /// Quarter within the week, 0 to 671: Tuesday (1) at quarter 8 gives 104.
        /// </summary>
        public int AnkunftWoche => AnkunftTag * LadeFestwerte.VIERTEL_JE_TAG + AnkunftViertel;
        public int AbfahrtWoche => AbfahrtTag * LadeFestwerte.VIERTEL_JE_TAG + AbfahrtViertel;
        /// <summary>
        /// The double modulo keeps the duration in 0 to 671 when departure lies before arrival in
        /// the week; for example Sunday 640 to Monday 32 gives 64. Equal arrival and departure give
        /// 0, never a full week.
        /// </summary>
        public int DauerViertel => ((AbfahrtWoche - AnkunftWoche) % LadeFestwerte.VIERTEL_JE_WOCHE
            + LadeFestwerte.VIERTEL_JE_WOCHE) % LadeFestwerte.VIERTEL_JE_WOCHE;
    }
}
