using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>Die Zahlungsreihen der Kapitalwertrechnung einer Variante.</summary>
    public static partial class KapitalwertRechner
    {
        /// <summary>
        /// Eine benannte Erlös- oder Kostenreihe je Jahr (Index = Jahr, 0 = Investitionsjahr);
        /// Erlöse positiv, Kosten negativ.
        /// </summary>
        public sealed class ErloesReihe
        {
            public ErloesReihe(string name, double[] werte)
            {
                Name = name ?? "";
                Werte = werte ?? Array.Empty<double>();
            }

            public string Name { get; }
            public double[] Werte { get; }

            /// <summary>Der Wert im Jahr <paramref name="jahr"/>; außerhalb der Reihe 0.</summary>
            public double Wert(int jahr) => jahr >= 0 && jahr < Werte.Length ? Werte[jahr] : 0.0;
        }

        /// <summary>
        /// Das Zahlungsbild einer Variante über den Betrachtungszeitraum: Investition, die
        /// Kostenreihen je Jahr (als positive Beträge), die benannten Erlösreihen sowie die
        /// Netto- und Barwertreihe (Index = Jahr, Länge = Jahre + 1).
        /// </summary>
        public sealed class Zahlungsbild
        {
            public double Investition;
            public double[] ErsatzJeJahr;
            public double[] BetriebJeJahr;
            public double[] EnergieJeJahr;
            public double[] BehgJeJahr;
            public double[] EinspeiseerloesJeJahr;
            /// <summary>Die Risikokosten je Jahr; <c>null</c> ohne Risikobetrachtung.</summary>
            public double[] RisikoJeJahr;
            public double[] NominalReihe;
            public double[] BarwertReihe;
            /// <summary>Der Barwert der Restwerte am Ende des Zeitraums (nicht in den Reihen).</summary>
            public double RestwertBarwert;
            /// <summary>Die benannten Erlös- und Kostenreihen.</summary>
            public List<ErloesReihe> Reihen = new List<ErloesReihe>();

            /// <summary>Ob eine Reihe dieses Namens vorliegt.</summary>
            public bool HatReihe(string name) => Reihen.Any(r => r != null && r.Name == name);

            /// <summary>Die Summe der Reihen dieses Namens im Jahr <paramref name="jahr"/>.</summary>
            public double ReihenWert(string name, int jahr) =>
                Reihen.Where(r => r != null && r.Name == name).Sum(r => r.Wert(jahr));
        }
    }
}
