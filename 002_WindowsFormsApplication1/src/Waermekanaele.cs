/*
 * Holds hourly heating and hot-water arrays for one year, and can re-split a remaining total
 * between them using the earlier heating-to-hot-water ratio.
 */
using System;

namespace WindowsFormsApplication1
{
    public class Waermekanaele
    {
        public const int STUNDEN_JAHR = 8760;

        public double[] Heiz = new double[STUNDEN_JAHR];

        public double[] WW = new double[STUNDEN_JAHR];

        public double[] Summe()
        {
            double[] s = new double[STUNDEN_JAHR];
            for (int h = 0; h < STUNDEN_JAHR; h++)
            {
                s[h] = Heiz[h] + WW[h];
            }
            return s;
        }

        /// <summary>
        /// Each hour keeps the earlier hot-water share. For example, earlier heating 8, hot water 2
        /// and a remainder of 5 give hot water 1 and heating 4. When the earlier sum is zero,
        /// everything goes to heating. Longer arrays are accepted, but only the first 8760 values
        /// are used.
        /// </summary>
        public void Uebernehmen(double[] restSumme, double[] vorherHeiz, double[] vorherWW)
        {
            if (restSumme == null)
            {
                throw new ArgumentNullException("restSumme");
            }
            if (vorherHeiz == null)
            {
                throw new ArgumentNullException("vorherHeiz");
            }
            if (vorherWW == null)
            {
                throw new ArgumentNullException("vorherWW");
            }
            if (restSumme.Length < STUNDEN_JAHR || vorherHeiz.Length < STUNDEN_JAHR || vorherWW.Length < STUNDEN_JAHR)
            {
                throw new ArgumentException("Waermekanaele.Uebernehmen erwartet Vektoren mit mindestens " + STUNDEN_JAHR + " Stundenwerten.");
            }
            for (int h = 0; h < STUNDEN_JAHR; h++)
            {
                double ziel = restSumme[h];
                double voll = vorherHeiz[h] + vorherWW[h];
                if (voll > 0.0)
                {
                    double anteil = ziel * (vorherWW[h] / voll);
                    WW[h] = anteil;
                    Heiz[h] = ziel - anteil;
                }
                else
                {
                    Heiz[h] = ziel;
                    WW[h] = 0.0;
                }
            }
        }

        /// <summary>
        /// Copies both arrays into fresh ones, so changes to the clone do not reach the original.
        /// </summary>
        public Waermekanaele Clone()
        {
            Waermekanaele c = new Waermekanaele();
            Array.Copy(Heiz, c.Heiz, STUNDEN_JAHR);
            Array.Copy(WW, c.WW, STUNDEN_JAHR);
            return c;
        }
    }
}
