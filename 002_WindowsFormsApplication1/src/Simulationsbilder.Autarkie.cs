using System;
using System.Linq;
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    public static partial class Simulationsbilder
    {
        /// <summary>Der Name der Säule für den Antrieb der Sorptionsanlage.</summary>
        public static string AntriebSorptionName(Simulationsbildsprache s) => s.T("SIMERG_SEGMENT_ANTRIEB_SORPTION");

        /// <summary>Die Stundenwerte eines Erzeugers ohne den darin enthaltenen Antrieb.</summary>
        public static double[] OhneAntrieb(double[] stunden, double[] antrieb)
        {
            if (stunden == null || antrieb == null) return stunden;
            var ohne = new double[stunden.Length];
            for (int i = 0; i < ohne.Length; i++)
                ohne[i] = stunden[i] - (i < antrieb.Length ? antrieb[i] : 0);
            return ohne;
        }

        /// <summary>Zwei Antriebsreihen stundenweise addiert; die Eingaben bleiben unverändert.</summary>
        public static double[] AntriebAddieren(double[] a, double[] b)
        {
            if (b == null) return a;
            if (a == null) return (double[])b.Clone();
            var summe = (double[])a.Clone();
            for (int i = 0; i < Math.Min(summe.Length, b.Length); i++) summe[i] += b[i];
            return summe;
        }

        /// <summary>Der Antrieb aller übrigen Wärmeerzeuger – ohne den mit dem genannten Schlüssel.</summary>
        public static double[] AndereAntrieb(IEnumerable<Erzeugerreihe> erzeuger, string schluessel)
        {
            double[] antrieb = null;
            foreach (var e in erzeuger ?? Enumerable.Empty<Erzeugerreihe>())
            {
                if (e != null && e.Schluessel != schluessel && ROLLEN_WAERMEERZEUGER.ContainsKey(e.Schluessel))
                    antrieb = AntriebAddieren(antrieb, e.Antrieb);
            }
            return antrieb;
        }
    }
}
