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
        /// das Jahr 0 ab. Dazu je Position mit Nutzungsdauer ihr Ersatz in seinen Jahren und ihr
        /// Restwert am Ende des Zeitraums (<see cref="ErsatzUndRestwert"/>); der Restwert steht
        /// abgezinst in <see cref="Zahlungsbild.RestwertBarwert"/>, nicht in den Reihen.
        /// </summary>
        public static Zahlungsbild Rechne(double investition, double zuschuss,
            WirtschaftlichkeitCtrl.BetriebsTopfe betrieb, double energieJahr, WirtschaftlichkeitParameter p,
            IEnumerable<Ersatzposten> ersatzposten = null)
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
            foreach (Ersatzposten posten in ersatzposten ?? Array.Empty<Ersatzposten>())
            {
                ErsatzRestwert e = ErsatzUndRestwert(posten, p);
                for (int t = 1; t <= jahre; t++)
                {
                    bild.ErsatzJeJahr[t] += e.ErsatzJeJahr[t];
                    bild.NominalReihe[t] -= e.ErsatzJeJahr[t];
                    bild.BarwertReihe[t] = bild.NominalReihe[t] / Math.Pow(q, t);
                }
                bild.RestwertBarwert += e.RestwertBarwert;
            }
            return bild;
        }

        /// <summary>Eine Investitionsposition für Ersatz und Restwert: Betrag im Jahr 0, Nutzungsdauer in Jahren (0 = ohne) und ihre Kennzeichen.</summary>
        public sealed record Ersatzposten(double Betrag, int Nutzungsdauer, bool ErsatzFuehren, bool RestwertAnsetzen);

        /// <summary>Ersatz und Restwert einer Position: die Ersatzbeträge je Jahr (nominal) und ihr Barwert, der Restwert im Jahr T und sein Barwert.</summary>
        public sealed class ErsatzRestwert
        {
            public double[] ErsatzJeJahr;
            public double ErsatzBarwert;
            public double Restwert;
            public double RestwertBarwert;
        }

        /// <summary>
        /// Ersatz und Restwert einer Position mit Nutzungsdauer n über den Zeitraum T (nach VDI 2067-1):
        /// mit Ersatzbeschaffung wird sie in den Jahren n, 2n, … vor T neu beschafft, zu ihrem Betrag mit
        /// der Preissteigerung Investition/Ersatz (<see cref="WirtschaftlichkeitParameter.PreisInvestWirksam"/>)
        /// auf das Jahr gesteigert; die zuletzt beschaffte gibt am Ende des Zeitraums den Anteil ihrer
        /// restlichen Nutzungsdauer an ihrem Preis als Restwert zurück (ohne Ersatz die erste, ohne Rest
        /// keiner). Beide werden mit dem Zinssatz auf das Jahr 0 abgezinst.
        /// </summary>
        public static ErsatzRestwert ErsatzUndRestwert(Ersatzposten posten, WirtschaftlichkeitParameter p)
        {
            int jahre = Math.Max(p.Betrachtungszeitraum, 0), n = posten.Nutzungsdauer;
            double q = 1.0 + p.Zinssatz / 100.0, r = 1.0 + p.PreisInvestWirksam / 100.0;
            var e = new ErsatzRestwert { ErsatzJeJahr = new double[jahre + 1] };
            if (n <= 0 || jahre == 0) return e;
            int letzte = 0;
            for (int t = n; posten.ErsatzFuehren && t < jahre; t += n)
            {
                e.ErsatzJeJahr[t] = posten.Betrag * Math.Pow(r, t);
                e.ErsatzBarwert += e.ErsatzJeJahr[t] / Math.Pow(q, t);
                letzte = t;
            }
            int rest = letzte + n - jahre;
            if (posten.RestwertAnsetzen && rest > 0)
            {
                e.Restwert = posten.Betrag * Math.Pow(r, letzte) * rest / n;
                e.RestwertBarwert = e.Restwert / Math.Pow(q, jahre);
            }
            return e;
        }

        /// <summary>Der Kapitalwert (Nettobarwert) eines Zahlungsbilds: die Summe seiner Barwertreihe und der Barwert des Restwerts.</summary>
        public static double Kapitalwert(Zahlungsbild bild)
        {
            double summe = bild?.RestwertBarwert ?? 0.0;
            foreach (double w in bild?.BarwertReihe ?? Array.Empty<double>()) summe += w;
            return summe;
        }

        /// <summary>
        /// Die statische Amortisation einer Zahlungsreihe (Jahr 0 zuerst, nominal): das Jahr, in dem ihre
        /// Summe nicht mehr negativ ist, innerhalb des Jahres linear geteilt (−22 950 € und dann 2 637,83 €
        /// je Jahr geben 8,7 Jahre); 0, wenn sie schon im Jahr 0 nicht negativ ist; <c>null</c>, wenn sie im Zeitraum negativ bleibt.
        /// </summary>
        public static double? Amortisation(IReadOnlyList<double> reihe)
        {
            double summe = 0.0;
            for (int t = 0; t < reihe.Count; t++)
            {
                double vorher = summe;
                summe += reihe[t];
                if (summe >= 0.0) return t == 0 ? 0.0 : t - 1 - vorher / reihe[t];
            }
            return null;
        }

        /// <summary>
        /// Der interne Zinsfuß einer Zahlungsreihe (Jahr 0 zuerst, nominal) als Anteil: der Zins, bei dem ihr
        /// Barwert null ist, gesucht von 0 an aufwärts bis 1000 %, dann abwärts bis −99 % (bei mehreren der
        /// erste so gefundene); <c>null</c>, wenn keiner gefunden wurde (ohne Vorzeichenwechsel nie).
        /// <paramref name="wechsel"/> zählt die Vorzeichenwechsel der Reihe (Beträge unter einem halben Cent
        /// zählen nicht); mehr als einer lässt mehrere Zinsfüße zu.
        /// </summary>
        public static double? InternerZinsfuss(IReadOnlyList<double> reihe, out int wechsel)
        {
            wechsel = 0;
            int vorzeichen = 0;
            foreach (double w in reihe)
            {
                if (Math.Abs(w) < 0.005) continue;
                if (vorzeichen != 0 && Math.Sign(w) != vorzeichen) wechsel++;
                vorzeichen = Math.Sign(w);
            }
            if (wechsel == 0) return null;
            double Barwert(double zins)
            {
                double summe = 0.0;
                for (int t = 0; t < reihe.Count; t++) summe += reihe[t] / Math.Pow(1.0 + zins, t);
                return summe;
            }
            // In Schritten von einem Prozentpunkt bis zum ersten Vorzeichenwechsel des Barwerts, dann halbiert.
            double? Suche(double schritt, int schritte)
            {
                double a = 0.0, fa = Barwert(a);
                for (int i = 1; i <= schritte; i++)
                {
                    double b = i * schritt, fb = Barwert(b);
                    if (fa == 0.0) return a;
                    if (Math.Sign(fa) != Math.Sign(fb))
                    {
                        for (int n = 0; n < 60; n++)
                        {
                            double m = (a + b) / 2.0, fm = Barwert(m);
                            if (Math.Sign(fm) == Math.Sign(fa)) (a, fa) = (m, fm);
                            else b = m;
                        }
                        return (a + b) / 2.0;
                    }
                    (a, fa) = (b, fb);
                }
                return null;
            }
            return Suche(0.01, 1000) ?? Suche(-0.01, 99);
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
