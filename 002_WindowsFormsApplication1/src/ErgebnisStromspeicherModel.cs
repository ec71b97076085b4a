namespace WindowsFormsApplication1
{
    /// <summary>DB-Modell zu den Ergebnissen eines Stromspeichers; Mengen in kWh.</summary>
    public class ErgebnisStromspeicherModel
    {
        public int ID_Energieanlage;
        public string Bezeichner;
        public double Ladung_PV;
        public double Ladung_BHKW;
        public double Ladung_Gesamt;
        public double Entladung_Gesamt;
        public double Verluste_Gesamt;
        /// <summary>Eingespeister Strom mit Speicher.</summary>
        public double Einspeisung_Mit;
        /// <summary>Eingespeister Strom ohne Speicher (Vergleichslauf).</summary>
        public double Einspeisung_Ohne;
        /// <summary>Eigenverbrauch des Speichersystems; null, wenn nicht ermittelt.</summary>
        public double? EigenverbrauchSystemKwh;
        /// <summary>Äquivalente Vollzyklen im Jahr.</summary>
        public double Vollzyklen;
        /// <summary>Verschleißkosten im Jahr [EUR].</summary>
        public double Verschleisskosten;
    }
}
