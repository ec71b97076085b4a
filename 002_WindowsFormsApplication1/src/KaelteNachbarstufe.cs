namespace WindowsFormsApplication1
{
    /// <summary>
    /// Eine Prüfstufe der Thermodynamik-Nachbar­schaft: der auf den 0,5-kWh-
    /// Raster genormte Ladernachweis in einem gewählten Speicher­volumen
    /// (<see cref="WindowsFormsApplication1.KaelteThermodynamik"/>,
    /// <see cref="WindowsFormsApplication1.KaelteThermodynamik.Auslegen"/>).
    /// </summary>
    public sealed record KaelteNachbarstufe
    {
        /// <summary>Geprüftes Speichervolumen in l.</summary>
        public double VolumenL { get; init; }

        /// <summary>Wirksame Kapazität Cw des normierten Laders, in kWh.</summary>
        public double KapazitaetKwh { get; init; }

        /// <summary>
        /// Länge der Wärmehaltung im gemittelten Satz in Stunden, aus dem
        /// Tagesverlust des Satzmittels; <c>null</c> bei überhitztem Ausgangs­
        /// zustand.
        /// </summary>
        public double? StundenMittlererLast { get; init; }

        /// <summary>
        /// Wärmeeintrag aus der Wärmehaltung bei gemittelter Belastung, in
        /// kWh/Tag (Verlustrate × 24 h/Tag).
        /// </summary>
        public double WaermeeintragKwhJeTag { get; init; }

        /// <summary>Gemessener Betrieb im detaillierten Thermodynamikmodell.</summary>
        public KaelteBetriebsbild? Betrieb { get; init; }

        /// <summary>
        /// <c>true</c> bei der Stufe, die der Nachweis nach der
        /// Kleinerwerdens-Regel wählt — der kleinsten geprüften Stufe, für die
        /// alle Nachweisregeln erfüllt sind.
        /// </summary>
        public bool Empfohlen { get; init; }
    }
}
