using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Kältekaskade eines Laufs: die Kälteerzeuger in der Reihenfolge der Kältefolge, die den
    /// Kältebedarf nacheinander decken.
    /// </summary>
    public sealed partial class Kaeltekaskade
    {
        /// <summary>Die Kälteerzeuger der Kaskade in ihrer Rangfolge; leer ohne Erzeuger.</summary>
        public List<Kaelteerzeuger> Erzeuger = new List<Kaelteerzeuger>();

        /// <summary>Die stündlich in die Kältespeicher geladene Kälte [kWh]; <c>null</c> ohne Speicher.</summary>
        public double[] Speicherladung_stuendlich;

        /// <summary>Die stündlich aus den Kältespeichern entladene Kälte [kWh]; <c>null</c> ohne Speicher.</summary>
        public double[] Speicherentladung_stuendlich;

        /// <summary>Der stündlich ungedeckte Rest des Kältebedarfs [kWh].</summary>
        public double[] Rest_stuendlich;

        /// <summary>Die Kältelieferungen von den Quellen an die Senken.</summary>
        public Kaeltelieferung Lieferung = new Kaeltelieferung();

        /// <summary>Die Zuordnung der Erzeuger zu Raum- und Prozesskälte; <c>null</c> ohne Kälte-Lieferzeilen.</summary>
        public Kaeltezuordnung Zuordnung;

        /// <summary>Je Kältespeicher der stündliche Prozessbedarf [kWh], an den er gebunden ist; <c>null</c> ohne gebundene Speicher.</summary>
        public double[][] Gebunden_stuendlich;

        /// <summary>Der stündliche Vorlauf der Prozesskälte [°C]; <c>null</c> ohne Prozesskälte.</summary>
        public double[] ProzessVorlauf_stuendlich;
    }
}
