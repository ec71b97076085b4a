namespace WindowsFormsApplication1
{
    /// <summary>
    /// Werte und Herkunft der Stromsteueranteile eines Projekts, wie die Wirtschaftlichkeitsmasken
    /// sie mitgegeben bekommen und an ihre Anteilsanzeige weiterreichen.
    /// </summary>
    public sealed class StromsteueranteilStand
    {
        /// <summary>Ließ sich die Strompreiszerlegung lesen?</summary>
        public bool Lesbar = true;

        /// <summary>Führt das Projekt einen Stromträger?</summary>
        public bool HatTraeger;

        /// <summary>Ist der Stromsteueranteil im Strompreis aktiv?</summary>
        public bool Aktiv;

        /// <summary>Der erfasste Stromsteueranteil in ct/kWh; <c>null</c> ohne.</summary>
        public double? SatzCt;
    }
}
