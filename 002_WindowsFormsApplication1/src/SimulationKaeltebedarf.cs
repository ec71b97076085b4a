namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Kältebedarf eines Simulationslaufs: der stündliche Bedarf des Jahres, ob er gerechnet
    /// ist, ob dezentral versorgte Zonen dazugehören, und die Kaskade, die ihn deckt.
    /// </summary>
    public sealed class SimulationKaeltebedarf
    {
        /// <summary>Ob der Teilschritt gerechnet hat; vorher gilt keiner der Werte.</summary>
        public bool Gerechnet;

        /// <summary>Der stündliche Kältebedarf des Jahres [kWh je Stunde]; <c>null</c> ohne Bedarf.</summary>
        public double[] Kaeltebedarf;

        /// <summary>Dezentral versorgte Zonen gehören zum Bedarf.</summary>
        public bool MitDezentral;

        /// <summary>Die Kältekaskade des Laufs; <c>null</c> ohne Kälteerzeuger.</summary>
        public Kaeltekaskade Kaskade;

        /// <summary>
        /// Der Jahresbedarf [MWh]: die Summe der Stundenwerte in kWh geteilt durch 1000. Negative
        /// und NaN-Stunden zählen 0; ohne Reihe 0.
        /// </summary>
        public double Kaeltebedarf_Gesamt
        {
            get
            {
                if (Kaeltebedarf == null) return 0.0;
                double summe = 0.0;
                foreach (double w in Kaeltebedarf)
                    if (w > 0.0) summe += w;
                return summe / 1000.0;
            }
        }
    }
}
