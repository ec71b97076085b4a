namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Auswertungsregeln des Simulationslaufs, die seine Kennzahlen teilen: der Deckungsgrad
    /// und die gedeckte Kälte aus Kältefolge und Sorption.
    /// </summary>
    public static partial class SimulationRunner
    {
        /// <summary>
        /// Deckungsgrad in Prozent: <paramref name="deckung"/> je <paramref name="bedarf"/>, auf
        /// 0 bis 100 begrenzt. Ohne positiven Bedarf (auch NaN) oder ohne Deckung 0.
        /// </summary>
        public static double DeckungProzent(double deckung, double bedarf)
        {
            if (!(bedarf > 0.0) || !(deckung > 0.0)) return 0.0;
            double prozent = deckung / bedarf * 100.0;
            return prozent > 100.0 ? 100.0 : prozent;
        }

        /// <summary>
        /// Die gedeckte Kälte [MWh]: die Kältefolge und die Sorptionsvorstufe zusammen; negative
        /// und NaN-Anteile zählen 0.
        /// </summary>
        public static double KaeltedeckungMwh(double kaeltefolgeMwh, double sorptionMwh)
            => (kaeltefolgeMwh > 0.0 ? kaeltefolgeMwh : 0.0) + (sorptionMwh > 0.0 ? sorptionMwh : 0.0);
    }
}
