using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>Der Kalender einer Konditionierungsgröße. Dieser Teil wertet ihn über das Jahr aus.</summary>
    public sealed partial class Konditionierungskalender
    {
        /// <summary>
        /// Die Stundenwerte des Jahres (365 Tage zu 24 Stunden, Stelle Tag · 24 + Stunde) im
        /// Raster: an jedem Tag gilt die Angabe der Regel mit dem höchsten Rang, die auf ihn
        /// fällt (ein Feiertag auf seinen Tag, ein Zeitraum von Beginn bis Ende, über den
        /// Jahreswechsel, wo das Ende vor dem Beginn liegt), sonst die Grundangabe. Der erste Tag
        /// hat den Wochentag <see cref="Gemeinjahrkalender.W0"/> (0 = Montag). NaN, wo die Angabe
        /// keinen Wert trägt; der Nennwert geht nicht ein.
        /// </summary>
        public double[] Auswerten(Gemeinjahrkalender raster)
        {
            if (raster == null) throw new System.ArgumentNullException(nameof(raster));
            var angabe = new Kalenderangabe[365];
            foreach (Kalenderregel r in Perioden.OrderBy(r => r.Rang))
            {
                IEnumerable<int> tage;
                if (r.IstFeiertag)
                {
                    int t = Feiertage.Jahrestag(r.Feiertagsregel, raster);
                    tage = t >= 1 && t <= 365 ? new[] { t } : Enumerable.Empty<int>();
                }
                else
                    tage = Enumerable.Range(1, 365).Where(t => Konditionierungdatenweg.ImZeitraum(t, r.Beginn, r.Ende));
                foreach (int t in tage)
                    angabe[t - 1] = r.Angabe;
            }
            IReadOnlyList<double> standard = Standardwoche;
            var werte = new double[365 * 24];
            for (int k = 0; k < 365; k++)
            {
                int wochentag = (raster.W0 + k) % 7;
                Kalenderangabe a = angabe[k] ?? Grundangabe;
                for (int h = 0; h < 24; h++)
                    werte[k * 24 + h] = a.Stundenwert(wochentag, h, standard);
            }
            return werte;
        }
    }
}
