using System;

namespace WindowsFormsApplication1
{
    /// <summary>Die Zuordnung einer Bezeichnung zu Komponente, Positionsart und Satzart.</summary>
    public sealed class BetriebssatzZuordnung
    {
        /// <summary>
        /// The values are stored without validation. A null komponentenId means the entry has no
        /// component.
        /// </summary>
        public BetriebssatzZuordnung(string bezeichnung, int? komponentenId, string positionsart, Satzart art)
        { Bezeichnung = bezeichnung; KomponentenId = komponentenId; Positionsart = positionsart; Art = art; }
        public string Bezeichnung { get; }
        /// <summary>Die Komponente des Eintrags; <c>null</c> ohne Komponentenbezug.</summary>
        public int? KomponentenId { get; }
        public string Positionsart { get; }
        public Satzart Art { get; }
    }

    /// <summary>
    /// Ein Saatsatz je Komponente und Satzart aus dem Vorlagenkatalog. Der Satz ist die
    /// auf vier Stellen gerundete Mitte von Von und Bis; Quellposition und Quellvorlage
    /// nennen die Herkunft.
    /// </summary>
    public sealed class BetriebssatzSaat
    {
        /// <summary>
        /// Only code in this assembly creates seeds. Satz is fixed here and does not follow later
        /// changes.
        /// </summary>
        internal BetriebssatzSaat(int komponentenId, Satzart art, double von, double bis,
            string quellposition, string quellvorlage)
        {
            KomponentenId = komponentenId; Art = art; Von = von; Bis = bis;
            // Satz is the midpoint rounded with the default MidpointRounding.ToEven. For example,
            // von 0.3 and bis 0.45 give 0.375. The order of von and bis is not checked; swapping
            // them gives the same Satz.
            Satz = System.Math.Round((von + bis) / 2d, 4);
            Quellposition = quellposition;
            Quellvorlage = quellvorlage;
        }
        public int KomponentenId { get; }
        public Satzart Art { get; }
        public double Satz { get; }
        public double Von { get; }
        public double Bis { get; }
        public string Quellposition { get; }
        public string Quellvorlage { get; }
    }
}
