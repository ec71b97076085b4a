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
    }
}
