namespace WindowsFormsApplication1
{
    /// <summary>DB-Modell zu den Ergebnissen eines BHKW-Moduls.</summary>
    public class ErgebnisBHKWModulModel
    {
        /// <summary>Brennstoff des Moduls.</summary>
        public string Brennstoff;
        /// <summary>Energieträger des Brennstoffs.</summary>
        public int CarrierId;
        /// <summary>Eingesetzter Brennstoff [MWh].</summary>
        public double Verbrauch;
        /// <summary>Der Betrieb nach der Kennlinie (Schritt 483): ob das BHKW Teillastwerte bzw. Taktangaben hat,
        /// Teillast-Mehrbrennstoff [kWh], Starts im Takt, Anfahrverlust [kWh] und Überschusswärme der Stromführung [MWh].</summary>
        public bool Kennlinie, Takten;
        public double Teillast_Mehrbrennstoff, Anfahrverlust, Waermeueberschuss;
        public int Starts;
    }
}
