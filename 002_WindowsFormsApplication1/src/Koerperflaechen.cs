using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Rechenhilfen der Körperflächen: Skalarprodukt, Flächennormale, eine Basis in der Ebene einer
    /// Fläche, die Abbildung von Punkten in diese Ebene, der Punkt-im-Polygon-Test und die
    /// überdeckte Fläche zweier Dreiecksmengen in einer Ebene. Längen in m, Flächen in m².
    /// </summary>
    internal static class Koerperflaechen
    {
        private const double EPS = 1e-12;

        /// <summary>Das Skalarprodukt zweier Vektoren gleicher Länge.</summary>
        internal static double Punkt(double[] a, double[] b)
        {
            double s = 0;
            for (int i = 0; i < a.Length; i++) s += a[i] * b[i];
            return s;
        }

        /// <summary>
        /// Die Einheitsnormale des Dreiecks (pa, pb, pc) nach der Rechte-Hand-Regel;
        /// <c>null</c> für ein entartetes Dreieck.
        /// </summary>
        internal static double[] Normale(double[] pa, double[] pb, double[] pc)
        {
            double[] n = Kreuz(Differenz(pb, pa), Differenz(pc, pa));
            double laenge = Math.Sqrt(Punkt(n, n));
            if (laenge < EPS) return null;
            return new[] { n[0] / laenge, n[1] / laenge, n[2] / laenge };
        }

        /// <summary>Zwei zueinander und zur Normale senkrechte Einheitsvektoren, die die Ebene aufspannen.</summary>
        internal static (double[] U, double[] V) Basis(double[] normale)
        {
            // Die Hilfsachse ist die Koordinatenachse, zu der die Normale am wenigsten parallel ist.
            double ax = Math.Abs(normale[0]), ay = Math.Abs(normale[1]), az = Math.Abs(normale[2]);
            double[] hilfe = ax <= ay && ax <= az ? new[] { 1.0, 0, 0 } : ay <= az ? new[] { 0, 1.0, 0 } : new[] { 0, 0, 1.0 };
            double[] u = Kreuz(normale, hilfe);
            double lu = Math.Sqrt(Punkt(u, u));
            u = new[] { u[0] / lu, u[1] / lu, u[2] / lu };
            double[] v = Kreuz(normale, u);
            double lv = Math.Sqrt(Punkt(v, v));
            return (u, new[] { v[0] / lv, v[1] / lv, v[2] / lv });
        }

        /// <summary>Die Punkte eines Polygons in den ebenen Koordinaten der Basis (u, v).</summary>
        internal static double[][] Eben(double[][] polygon, double[] u, double[] v) =>
            polygon.Select(p => new[] { Punkt(p, u), Punkt(p, v) }).ToArray();

        /// <summary>Liegt der ebene Punkt im ebenen Polygon? Punkte auf dem Rand zählen dazu.</summary>
        internal static bool Enthaelt(double[][] flaeche, double[] punkt)
        {
            if (flaeche == null || flaeche.Length < 3 || punkt == null) return false;
            bool innen = false;
            for (int i = 0, j = flaeche.Length - 1; i < flaeche.Length; j = i++)
            {
                double[] a = flaeche[j], b = flaeche[i];
                // Auf der Kante: kollinear und zwischen den Endpunkten.
                double kreuz = (b[0] - a[0]) * (punkt[1] - a[1]) - (b[1] - a[1]) * (punkt[0] - a[0]);
                if (Math.Abs(kreuz) < 1e-9
                    && punkt[0] >= Math.Min(a[0], b[0]) - 1e-9 && punkt[0] <= Math.Max(a[0], b[0]) + 1e-9
                    && punkt[1] >= Math.Min(a[1], b[1]) - 1e-9 && punkt[1] <= Math.Max(a[1], b[1]) + 1e-9)
                    return true;
                if ((b[1] > punkt[1]) != (a[1] > punkt[1])
                    && punkt[0] < (a[0] - b[0]) * (punkt[1] - b[1]) / (a[1] - b[1]) + b[0])
                    innen = !innen;
            }
            return innen;
        }

        /// <summary>
        /// Die Fläche, in der sich die Dreiecke <paramref name="oeffnung"/> und die Dreiecke
        /// <paramref name="flaeche"/> in der Ebene zur <paramref name="normale"/> überdecken;
        /// <paramref name="anteil"/> ist ihr Anteil an der Fläche der Öffnungsdreiecke (0 … 1).
        /// Die Dreiecke einer Menge überlappen einander nicht.
        /// </summary>
        internal static double Ueberdeckung(List<double[][]> oeffnung, List<double[][]> flaeche, double[] normale,
            out double anteil)
        {
            var (u, v) = Basis(normale);
            var a = oeffnung.Select(d => Gegenuhr(Eben(d, u, v))).ToList();
            var b = flaeche.Select(d => Gegenuhr(Eben(d, u, v))).ToList();
            double ueberdeckt = 0;
            foreach (double[][] p in a)
                foreach (double[][] q in b)
                    ueberdeckt += Math.Abs(Inhalt(Schneiden(p, q)));
            double gesamt = a.Sum(p => Math.Abs(Inhalt(p)));
            anteil = gesamt > EPS ? Math.Min(1, ueberdeckt / gesamt) : 0;
            return ueberdeckt;
        }

        /// <summary>Der vorzeichenbehaftete Flächeninhalt eines ebenen Polygons (positiv gegen den Uhrzeigersinn).</summary>
        private static double Inhalt(double[][] p)
        {
            double s = 0;
            for (int i = 0, j = p.Length - 1; i < p.Length; j = i++)
                s += p[j][0] * p[i][1] - p[i][0] * p[j][1];
            return s / 2;
        }

        private static double[][] Gegenuhr(double[][] p) => Inhalt(p) < 0 ? p.Reverse().ToArray() : p;

        /// <summary>Der Schnitt eines ebenen Polygons mit einem konvexen, gegen den Uhrzeigersinn umlaufenden Polygon.</summary>
        private static double[][] Schneiden(double[][] polygon, double[][] konvex)
        {
            var ergebnis = polygon.ToList();
            for (int i = 0, j = konvex.Length - 1; i < konvex.Length && ergebnis.Count > 0; j = i++)
            {
                double[] a = konvex[j], b = konvex[i];
                var eingang = ergebnis;
                ergebnis = new List<double[]>();
                for (int k = 0; k < eingang.Count; k++)
                {
                    double[] p = eingang[k], q = eingang[(k + 1) % eingang.Count];
                    double sp = Seite(a, b, p), sq = Seite(a, b, q);
                    if (sp >= 0) ergebnis.Add(p);
                    if ((sp >= 0) != (sq >= 0))
                    {
                        double t = sp / (sp - sq);
                        ergebnis.Add(new[] { p[0] + t * (q[0] - p[0]), p[1] + t * (q[1] - p[1]) });
                    }
                }
            }
            return ergebnis.Count < 3 ? Array.Empty<double[]>() : ergebnis.ToArray();
        }

        /// <summary>Links der Kante a→b positiv, rechts negativ.</summary>
        private static double Seite(double[] a, double[] b, double[] p) =>
            (b[0] - a[0]) * (p[1] - a[1]) - (b[1] - a[1]) * (p[0] - a[0]);

        private static double[] Differenz(double[] a, double[] b) => new[] { a[0] - b[0], a[1] - b[1], a[2] - b[2] };

        private static double[] Kreuz(double[] a, double[] b) => new[]
        {
            a[1] * b[2] - a[2] * b[1],
            a[2] * b[0] - a[0] * b[2],
            a[0] * b[1] - a[1] * b[0],
        };
    }
}
