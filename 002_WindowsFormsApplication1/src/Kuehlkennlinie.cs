using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>Wo ein ausgewerteter Punkt zur Kennlinie liegt.</summary>
    public enum KennlinienLage
    {
        /// <summary>Zwischen den Stützstellen.</summary>
        Innerhalb,
        /// <summary>Unter der kleinsten Stützstelle.</summary>
        Unterhalb,
        /// <summary>Über der größten Stützstelle.</summary>
        Oberhalb,
    }

    /// <summary>Befund eines Blocks von Kühlstützstellen (ein Vorlauf, ein Kreis).</summary>
    public enum KuehlblockBefund
    {
        Gueltig,
        /// <summary>Weniger als zwei verschiedene Stützstellen.</summary>
        ZuWenigStuetzstellen,
        /// <summary>Eine Stützstelle steht mehrfach im Block.</summary>
        DoppelteStuetzstelle,
    }

    /// <summary>
    /// Die Kühlkennlinie einer Wärmepumpe bei einem Kaltwasservorlauf: Kälteleistung und EER
    /// über der Quellen- bzw. Außentemperatur, zwischen den Stützstellen linear.
    /// Stützstellen mit Teillastangabe zählen nur mit ihrer größten Last (Volllast).
    /// </summary>
    public sealed class Kuehlkennlinie
    {
        private readonly double[] _t;
        private readonly double[] _p;
        private readonly double[] _eer;

        private Kuehlkennlinie(int vorlauf, double[] t, double[] p, double[] eer)
        {
            Vorlauf = vorlauf;
            _t = t;
            _p = p;
            _eer = eer;
        }

        /// <summary>Der Kaltwasservorlauf der Kennlinie in °C.</summary>
        public int Vorlauf { get; }

        /// <summary>Die Stützstellen (Temperaturen) aufsteigend.</summary>
        public IReadOnlyList<double> Temperaturen => _t;

        /// <summary>Ohne Stützstelle.</summary>
        public bool Leer => _t.Length == 0;

        /// <summary>Mindestens eine Stützstelle mit positiver Leistung und positivem EER.</summary>
        public bool Rechenbar
        {
            get
            {
                for (int i = 0; i < _t.Length; i++)
                    if (_p[i] > 0 && _eer[i] > 0) return true;
                return false;
            }
        }

        /// <summary>
        /// Die Kennlinie zum Vorlauf aus den Kenndaten. Ohne Vorlauf gilt der kleinste vorhandene;
        /// fehlt der verlangte, gilt mit <paramref name="naechster"/> der nächstliegende (bei
        /// Gleichstand der kleinere), sonst ist die Kennlinie leer.
        /// </summary>
        public static Kuehlkennlinie Bilden(IReadOnlyList<KuehlkennlinienZeile> zeilen, int? vorlauf, bool naechster = false)
        {
            var z = (zeilen ?? Array.Empty<KuehlkennlinienZeile>()).ToList();
            var stufen = z.Select(r => r.Vorlauf).Distinct().OrderBy(v => v).ToList();
            if (stufen.Count == 0) return Ohne(vorlauf ?? 0);
            int gewaehlt;
            if (vorlauf is not int v) gewaehlt = stufen[0];
            else if (stufen.Contains(v)) gewaehlt = v;
            else if (naechster) gewaehlt = stufen.OrderBy(s => Math.Abs(s - v)).ThenBy(s => s).First();
            else return Ohne(v);
            return BlockAusZeilen(z, stufen, gewaehlt);
        }

        /// <summary>Der Block eines Vorlaufs aus den Zeilen (Volllast, je Temperatur die letzte Zeile nach ID).</summary>
        public static Kuehlkennlinie BlockAusZeilen(IReadOnlyList<KuehlkennlinienZeile> zeilen, IReadOnlyList<int> stuetzstellen, int vorlauf)
        {
            var block = (zeilen ?? Array.Empty<KuehlkennlinienZeile>()).Where(r => r.Vorlauf == vorlauf).ToList();
            if (block.Any(r => r.Last.HasValue))
            {
                int voll = block.Where(r => r.Last.HasValue).Max(r => r.Last.Value);
                block = block.Where(r => !r.Last.HasValue || r.Last.Value == voll).ToList();
            }
            var punkte = block
                .Where(r => !double.IsNaN(r.Pkuehl) && !double.IsNaN(r.Eer))
                .GroupBy(r => r.Temperatur)
                .Select(g => g.OrderBy(r => r.ID).Last())
                .OrderBy(r => r.Temperatur)
                .ToList();
            return new Kuehlkennlinie(vorlauf,
                punkte.Select(r => (double)r.Temperatur).ToArray(),
                punkte.Select(r => r.Pkuehl).ToArray(),
                punkte.Select(r => r.Eer).ToArray());
        }

        /// <summary>
        /// Prüft einen Block von Stützstellen vor dem Import: mindestens zwei verschiedene
        /// Stützstellen, keine doppelt.
        /// </summary>
        public static KuehlblockBefund BlockBefund(int vorlauf, IEnumerable<int> stuetzstellen)
        {
            var liste = (stuetzstellen ?? Enumerable.Empty<int>()).ToList();
            if (liste.Distinct().Count() < 2) return KuehlblockBefund.ZuWenigStuetzstellen;
            if (liste.Distinct().Count() != liste.Count) return KuehlblockBefund.DoppelteStuetzstelle;
            return KuehlblockBefund.Gueltig;
        }

        /// <summary>
        /// Mischt zwei Blöcke: an jeder Stützstelle beider Blöcke
        /// (1 − <paramref name="gewicht"/>)·a + <paramref name="gewicht"/>·b. Ohne <paramref name="b"/>
        /// eine Kopie von <paramref name="a"/>. Der Vorlauf ist <paramref name="vorlauf"/>, sonst
        /// der gewichtete, gerundete.
        /// </summary>
        public static Kuehlkennlinie Gewichtet(Kuehlkennlinie a, Kuehlkennlinie b, double gewicht, int? vorlauf)
        {
            if (a == null) throw new ArgumentNullException(nameof(a));
            if (b == null)
                return new Kuehlkennlinie(vorlauf ?? a.Vorlauf, (double[])a._t.Clone(), (double[])a._p.Clone(), (double[])a._eer.Clone());
            double g = Math.Clamp(gewicht, 0.0, 1.0);
            var t = a._t.Concat(b._t).Distinct().OrderBy(x => x).ToArray();
            var p = new double[t.Length];
            var e = new double[t.Length];
            for (int i = 0; i < t.Length; i++)
            {
                var pa = a.Auswerten(t[i], false);
                var pb = b.Auswerten(t[i], false);
                p[i] = (1 - g) * pa.Pkuehl + g * pb.Pkuehl;
                e[i] = (1 - g) * pa.Eer + g * pb.Eer;
            }
            int v = vorlauf ?? (int)Math.Round((1 - g) * a.Vorlauf + g * b.Vorlauf, MidpointRounding.AwayFromZero);
            return new Kuehlkennlinie(v, t, p, e);
        }

        /// <summary>
        /// Der Arbeitspunkt bei der Temperatur: linear zwischen den Stützstellen; außerhalb mit
        /// <paramref name="extrapolationErlaubt"/> linear über die beiden äußeren Stützstellen
        /// (Leistung und EER nicht unter 0), sonst der Wert der äußeren Stützstelle. Ohne
        /// Stützstelle 0.
        /// </summary>
        public KennlinienPunkt Auswerten(double temperatur, bool extrapolationErlaubt = false)
        {
            int n = _t.Length;
            if (n == 0) return new KennlinienPunkt(0, 0, KennlinienLage.Innerhalb);
            var lage = temperatur < _t[0] ? KennlinienLage.Unterhalb
                     : temperatur > _t[n - 1] ? KennlinienLage.Oberhalb
                     : KennlinienLage.Innerhalb;
            if (n == 1) return new KennlinienPunkt(_p[0], _eer[0], lage);
            if (lage != KennlinienLage.Innerhalb && !extrapolationErlaubt)
            {
                int r = lage == KennlinienLage.Unterhalb ? 0 : n - 1;
                return new KennlinienPunkt(_p[r], _eer[r], lage);
            }
            int i = lage == KennlinienLage.Unterhalb ? 0
                  : lage == KennlinienLage.Oberhalb ? n - 2
                  : Math.Max(0, Math.Min(n - 2, Array.FindLastIndex(_t, x => x <= temperatur)));
            double u = (temperatur - _t[i]) / (_t[i + 1] - _t[i]);
            double p = _p[i] + u * (_p[i + 1] - _p[i]);
            double e = _eer[i] + u * (_eer[i + 1] - _eer[i]);
            return new KennlinienPunkt(Math.Max(0, p), Math.Max(0, e), lage);
        }

        private static Kuehlkennlinie Ohne(int vorlauf) =>
            new Kuehlkennlinie(vorlauf, Array.Empty<double>(), Array.Empty<double>(), Array.Empty<double>());
    }
}
