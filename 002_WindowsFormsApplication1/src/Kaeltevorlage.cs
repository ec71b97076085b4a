/*
 * Holds one immutable cooling-demand template: identifiers, flow and return values, base load, a
 * weekly series, twelve monthly factors and a note text. Monatswerte turns the monthly factors
 * into twelve month values that add up to 100.
 */
using System;

namespace WindowsFormsApplication1
{
    public sealed class Kaeltevorlage
    {
        internal Kaeltevorlage(int id, string name, string kurz, string art, double vorlauf, double ruecklauf,
            double grundlast, double[] woche, double[] monatsfaktoren, string quelle,
            string vermerk = null, string saatName = null, string saatKurz = null)
        {
            Vermerk = vermerk ?? "Formmodell mit Richtwerten, keine Messung; nur sensible Kaelte; Jahresmenge 100 MWh, im Projekt über die Jahressumme skalieren.";
            Id = id;
            Name = name;
            Kurz = kurz;
            // SaatName and SaatKurz fall back to Name and Kurz, so Umbenannt is false unless a
            // different seed name was passed.
            SaatName = saatName ?? name;
            SaatKurz = saatKurz ?? kurz;
            Art = art;
            Vorlauf = vorlauf;
            Ruecklauf = ruecklauf;
            Grundlast = grundlast;
            Woche = woche;
            Monatsfaktoren = monatsfaktoren;
            Quelle = quelle;
        }

        public int Id { get; }
        public string Name { get; }
        public string Kurz { get; }
        public string Art { get; }
        public double Vorlauf { get; }
        public double Ruecklauf { get; }
        public double Grundlast { get; }
        public double[] Woche { get; }
        public double[] Monatsfaktoren { get; }
        public string Quelle { get; }
        public string Vermerk { get; }
        /// <summary>
        /// The schema step compares this text with the Beschreibung column and writes it there.
        /// </summary>
        public string Beschreibung => Kurz + " " + Vermerk;
        public string SaatName { get; }
        public string SaatKurz { get; }
        public string SaatBeschreibung => SaatKurz + " " + Vermerk;
        public bool Umbenannt => !string.Equals(SaatName, Name, StringComparison.Ordinal);

        /// <summary>Die Monatswerte, skaliert auf eine Jahresmenge von 100.</summary>
        public double[] Monatswerte()
        {
            double rohMenge = 0d;
            for (int m = 0; m < 12; m++)
            {
                // Each factor is weighted by KaeltetypSaat.TAGE for its month, and this sum is the
                // divisor below, so the twelve results add up to 100; with equal factors, month m
                // gets 100 times TAGE[m] over the sum of all TAGE.
                rohMenge += Monatsfaktoren[m] * KaeltetypSaat.TAGE[m];
            }
            var ausgabe = new double[12];
            for (int m = 0; m < 12; m++)
            {
                ausgabe[m] = 100d * Monatsfaktoren[m] * KaeltetypSaat.TAGE[m] / rohMenge;
            }
            return ausgabe;
        }

        public override string ToString() => Name;
    }
}
