namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die thermische Desinfektion des Brauchwassers im Simulationslauf: an oder aus, Intervall in
    /// Tagen, Startstunde, Zieltemperatur und Volumen (die Felder der Simulationsmaske); leere
    /// Werte heißen: die Vorgabe gilt.
    /// </summary>
    public sealed record Desinfektionsvorgabe(bool An, int? IntervallTage, int? Stunde, double? ZielC, double? VolumenL)
    {
        /// <summary>Keine Desinfektion.</summary>
        public static Desinfektionsvorgabe Aus { get; } = new Desinfektionsvorgabe(false, null, null, null, null);
    }
}
