namespace WindowsFormsApplication1
{
    /// <summary>DB-Modell zu den Ergebnissen der Solarthermie.</summary>
    public class ErgebnisSolarthermieModel
    {
        /// <summary>Erzeugte Wärme [MWh].</summary>
        public double Waermeproduktion;
        /// <summary>Nicht nutzbare Wärme [MWh].</summary>
        public double Ueberschuss;
        /// <summary>Anteil je Deckungskanal.</summary>
        public double[] Deckung_Kanal = new double[4];
        /// <summary>Direkt genutzte Wärme [MWh].</summary>
        public double? DirektMwh;
        /// <summary>In den Puffer geladene Wärme [MWh].</summary>
        public double? PufferladungMwh;
        /// <summary>Aus dem Puffer genutzte Wärme [MWh].</summary>
        public double? AusPufferMwh;
    }
}
