namespace WindowsFormsApplication1
{
    /// <summary>DB-Modell zu den Ergebnissen der Photovoltaik.</summary>
    public class ErgebnisPhotovoltaikModel
    {
        /// <summary>Erzeugter Strom [MWh].</summary>
        public double Stromproduktion;
        /// <summary>Nicht selbst genutzter Strom [MWh].</summary>
        public double Ueberschuss;
        /// <summary>Abgeregelter Strom [MWh]; null, wenn nicht ermittelt.</summary>
        public double? AbregelungMwh;
        /// <summary>Strombedarf im Bilanzraum [MWh].</summary>
        public double Strombedarf;
        /// <summary>Anteil des Strombedarfs, den die Photovoltaik deckt [%].</summary>
        public double Strombedarfsdeckung;
    }
}
