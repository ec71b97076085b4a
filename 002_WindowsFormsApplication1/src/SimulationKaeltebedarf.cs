using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Kältebedarf eines Simulationslaufs: der stündliche Bedarf des Jahres, ob er gerechnet
    /// ist, ob dezentral versorgte Zonen dazugehören, und die Kaskade, die ihn deckt.
    /// </summary>
    public sealed partial class SimulationKaeltebedarf
    {
        /// <summary>Ob der Teilschritt gerechnet hat; vorher gilt keiner der Werte.</summary>
        public bool Gerechnet;

        /// <summary>Der stündliche Kältebedarf des Jahres [kWh je Stunde]; <c>null</c> ohne Bedarf.</summary>
        public double[] Kaeltebedarf;

        /// <summary>Dezentral versorgte Zonen gehören zum Bedarf.</summary>
        public bool MitDezentral;

        /// <summary>Die Kältekaskade des Laufs; <c>null</c> ohne Kälteerzeuger.</summary>
        public Kaeltekaskade Kaskade;

        /// <summary>Der stündliche Bedarf der dezentral versorgten Zonen [kWh]; <c>null</c> ohne.</summary>
        public double[] Kaeltebedarf_Dezentral;

        /// <summary>Die stündlich von der Kälte-Wärme-Kopplung gedeckte Kälte [kWh]; <c>null</c> ohne Kopplung.</summary>
        public double[] Kaeltebedarf_Kopplung;

        /// <summary>Die stündlich von den Sorptionsvorstufen gedeckte Kälte [kWh]; <c>null</c> ohne Sorption.</summary>
        public double[] Kaeltebedarf_Sorption;

        /// <summary>Die Sorptionsvorstufen des Laufs; <c>null</c> ohne Sorption.</summary>
        public List<Sorptionsvorstufe> Sorptionsvorstufen;

        /// <summary>
        /// Was der Kaskade je Stunde bleibt [kWh]: der Bedarf ohne den dezentralen Anteil (nur mit
        /// <see cref="MitDezentral"/>) und ohne die Kälte der Vorstufen Sorption und Kopplung, nie
        /// unter 0. Fehlende Reihen und Stunden zählen 0; ohne Bedarf eine leere Reihe.
        /// </summary>
        public double[] BedarfDerKaskade()
        {
            if (Kaeltebedarf == null) return new double[0];
            var rest = new double[Kaeltebedarf.Length];
            for (int h = 0; h < rest.Length; h++)
            {
                double r = Stunde(Kaeltebedarf, h)
                    - (MitDezentral ? Stunde(Kaeltebedarf_Dezentral, h) : 0.0)
                    - Stunde(Kaeltebedarf_Sorption, h)
                    - Stunde(Kaeltebedarf_Kopplung, h);
                rest[h] = r > 0.0 ? r : 0.0;
            }
            return rest;
        }

        /// <summary>Der Wert der Stunde; außerhalb der Reihe, negativ oder NaN 0.</summary>
        private static double Stunde(double[] reihe, int h)
        {
            double w = reihe != null && h < reihe.Length ? reihe[h] : 0.0;
            return w > 0.0 ? w : 0.0;
        }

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
