namespace WindowsFormsApplication1
{
    /// <summary>
    /// Nachweis der Energiekosten eines Energieträgers in der Wirtschaftlichkeit: der Träger,
    /// seine bezogene Menge und der Wärmeanteil daran.
    /// </summary>
    public class EnergieTraegerNachweis
    {
        /// <summary>Id des Energieträgers.</summary>
        public int CarrierId;
        /// <summary>Name des Energieträgers.</summary>
        public string Traeger = "";
        /// <summary>Der Träger ist der Netzstrom.</summary>
        public bool Netzstrom;
        /// <summary>Bezogene Menge [MWh].</summary>
        public double MengeMWh;
        /// <summary>Davon für Wärme eingesetzt [MWh]; 0 bei reinem Kältestrom.</summary>
        public double WaermeMengeMWh;
    }
}
