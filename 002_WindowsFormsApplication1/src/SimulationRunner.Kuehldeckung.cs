namespace WindowsFormsApplication1
{
    public static partial class SimulationRunner
    {
        /// <summary>
        /// Der Deckungsgrad des Kühlkanals in Prozent: die von der Kaskade gedeckte Kälte je Bedarf,
        /// der der Kaskade bleibt (<see cref="SimulationKaeltebedarf.BedarfDerKaskade"/>); 0 ohne
        /// Kaskade oder ohne Bedarf.
        /// </summary>
        public static double DeckungKuehlkanalProzent(SimulationKaeltebedarf kaelte)
        {
            if (kaelte?.Kaskade == null) return 0.0;
            double bedarf = 0.0;
            foreach (double w in kaelte.BedarfDerKaskade()) bedarf += w;
            return DeckungProzent(kaelte.Kaskade.DeckungGesamtKwh, bedarf);
        }
    }
}
