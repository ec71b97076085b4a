using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    public static partial class KapitalwertRechner
    {
        /// <summary>
        /// Das Zahlungsbild einer Variante über den Betrachtungszeitraum der Parameter: im Jahr 0
        /// die Investition abzüglich der Zuschüsse, in jedem Jahr t = 1…T die Betriebskosten
        /// (<see cref="WirtschaftlichkeitCtrl.BetriebsTopfe"/>: sofort ab Jahr 1, die übrigen ab
        /// ihrem Startjahr) mit der Preissteigerung Betrieb und die Energiekosten mit der
        /// Preissteigerung Energie, je auf t Jahre gesteigert (Preise des Anfangsjahres); die
        /// Nettoreihe trägt die Kosten negativ, die Barwertreihe zinst sie mit dem Zinssatz auf
        /// das Jahr 0 ab. Ersatz und Restwert bleiben leer.
        /// </summary>
        public static Zahlungsbild Rechne(double investition, double zuschuss,
            WirtschaftlichkeitCtrl.BetriebsTopfe betrieb, double energieJahr, WirtschaftlichkeitParameter p)
        {
            int jahre = Math.Max(p.Betrachtungszeitraum, 0);
            double q = 1.0 + p.Zinssatz / 100.0;
            var bild = new Zahlungsbild
            {
                Investition = investition - zuschuss,
                ErsatzJeJahr = new double[jahre + 1],
                BetriebJeJahr = new double[jahre + 1],
                EnergieJeJahr = new double[jahre + 1],
                BehgJeJahr = new double[jahre + 1],
                EinspeiseerloesJeJahr = new double[jahre + 1],
                NominalReihe = new double[jahre + 1],
                BarwertReihe = new double[jahre + 1],
            };
            bild.NominalReihe[0] = -bild.Investition;
            bild.BarwertReihe[0] = -bild.Investition;
            for (int t = 1; t <= jahre; t++)
            {
                double basis = betrieb?.BetriebSofort ?? 0.0;
                foreach (KeyValuePair<double, int> ab in betrieb?.BetriebAbJahr ?? new List<KeyValuePair<double, int>>())
                    if (t >= ab.Value) basis += ab.Key;
                bild.BetriebJeJahr[t] = basis * Math.Pow(1.0 + p.PreissteigerungBetrieb / 100.0, t);
                bild.EnergieJeJahr[t] = energieJahr * Math.Pow(1.0 + p.PreissteigerungEnergie / 100.0, t);
                bild.NominalReihe[t] = -(bild.BetriebJeJahr[t] + bild.EnergieJeJahr[t]);
                bild.BarwertReihe[t] = bild.NominalReihe[t] / Math.Pow(q, t);
            }
            return bild;
        }

        /// <summary>Der Kapitalwert (Nettobarwert) eines Zahlungsbilds: die Summe seiner Barwertreihe.</summary>
        public static double Kapitalwert(Zahlungsbild bild)
        {
            double summe = 0.0;
            foreach (double w in bild?.BarwertReihe ?? Array.Empty<double>()) summe += w;
            return summe;
        }

        /// <summary>
        /// Der Annuitätenfaktor (q − 1)·qᵀ / (qᵀ − 1) mit q = 1 + Zinssatz/100; ohne Zins 1/T,
        /// ohne Zeitraum 0.
        /// </summary>
        public static double Annuitaetsfaktor(double zinssatzProzent, int jahre)
        {
            if (jahre <= 0) return 0.0;
            double q = 1.0 + zinssatzProzent / 100.0;
            if (Math.Abs(q - 1.0) < 1e-12) return 1.0 / jahre;
            double qt = Math.Pow(q, jahre);
            return (q - 1.0) * qt / (qt - 1.0);
        }
    }
}
