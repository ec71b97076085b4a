/*
 * Holds one hourly array for a year (8760 values) per channel, indexed by the `Kanal` constants.
 * It sums over the heat or cold group, adds network losses to the heat channels, makes deep copies
 * and checks energy conservation against a relative tolerance. `Stundensumme` folds sub-hourly
 * series into hourly values.
 */
using System;
using System.Collections.Immutable;

namespace WindowsFormsApplication1
{
    public class Kanalsatz
    {
        public const int STUNDEN_JAHR = 8760;

        public readonly double[][] Bedarf;

        /// <summary>
        /// Works out to 2·3−1 = 5 for the heat group and 1 for the cold group.
        /// </summary>
        public static readonly int ERHALTUNG_SCHRITTE_SUMME = 2 * Kanal.KANAELE_WAERME.Length - 1;

        public static readonly int ERHALTUNG_SCHRITTE_SUMME_KAELTE = 2 * Kanal.KANAELE_KAELTE.Length - 1;

        /// <summary>
        /// The input length must be a multiple of 8760, otherwise the result is null. With 35040
        /// values, `raster` is 4 and hour `h` sums indices 4h to 4h+3. With a `raster` of 1, the
        /// input array itself is returned rather than a copy.
        /// </summary>
        public static double[] Stundensumme(double[] intervalle)
        {
            if (intervalle == null || intervalle.Length == 0 || intervalle.Length % STUNDEN_JAHR != 0)
            {
                return null;
            }
            int raster = intervalle.Length / STUNDEN_JAHR;
            if (raster == 1)
            {
                return intervalle;
            }
            double[] stunde = new double[STUNDEN_JAHR];
            for (int h = 0; h < stunde.Length; h++)
            {
                for (int i = 0; i < raster; i++)
                {
                    stunde[h] += intervalle[h * raster + i];
                }
            }
            return stunde;
        }

        public Kanalsatz()
        {
            Bedarf = new double[Kanal.ANZAHL][];
            for (int k = 0; k < Kanal.ANZAHL; k++)
            {
                Bedarf[k] = new double[STUNDEN_JAHR];
            }
        }

        public double[] Heizung => Bedarf[Kanal.HEIZUNG];

        public double[] Brauchwasser => Bedarf[Kanal.BRAUCHWASSER];

        public double[] Prozess => Bedarf[Kanal.PROZESS];

        public double[] Kuehlung => Bedarf[Kanal.KUEHLUNG];

        public double[] Summe()
        {
            return SummeUeber(Kanal.KANAELE_WAERME);
        }

        public double[] SummeKaelte()
        {
            return SummeUeber(Kanal.KANAELE_KAELTE);
        }

        /// <summary>
        /// Starts from the first listed channel and adds the rest, so the list must not be empty.
        /// </summary>
        private double[] SummeUeber(ImmutableArray<int> liste)
        {
            double[] summe = new double[STUNDEN_JAHR];
            double[] erstes = Bedarf[liste[0]];
            for (int i = 0; i < STUNDEN_JAHR; i++)
            {
                double wert = erstes[i];
                for (int j = 1; j < liste.Length; j++)
                {
                    wert += Bedarf[liste[j]][i];
                }
                summe[i] = wert;
            }
            return summe;
        }

        /// <summary>
        /// In hours with heat demand, the non-heating heat channels each get a share of the amount
        /// proportional to their demand, and heating gets the remainder, so the hour grows by
        /// exactly `betragJeStunde`. For example, with heating 6, hot water 3, process 1 and an
        /// amount of 2: hot water gets +0.6, process +0.2 and heating +1.2. In hours without heat
        /// demand, the whole amount goes to heating.
        /// </summary>
        public void NetzverlusteVerteilen(double betragJeStunde)
        {
            double[] heiz = Bedarf[Kanal.HEIZUNG];
            for (int h = 0; h < STUNDEN_JAHR; h++)
            {
                double bedarf = 0.0;
                foreach (int k in Kanal.KANAELE_WAERME)
                {
                    bedarf += Bedarf[k][h];
                }
                if (bedarf > 0.0)
                {
                    double zugeteilt = 0.0;
                    foreach (int k in Kanal.KANAELE_WAERME)
                    {
                        if (k == Kanal.HEIZUNG)
                        {
                            continue;
                        }
                        double anteil = betragJeStunde * (Bedarf[k][h] / bedarf);
                        Bedarf[k][h] += anteil;
                        zugeteilt += anteil;
                    }
                    heiz[h] += betragJeStunde - zugeteilt;
                }
                else
                {
                    heiz[h] += betragJeStunde;
                }
            }
        }

        /// <summary>
        /// Adds a constant to every hour of one heat channel. Cooling or unknown channels and a
        /// zero amount leave everything unchanged.
        /// </summary>
        public void KanalverlustAufschlagen(int kanal, double betragJeStunde)
        {
            if (!Kanal.IstWaerme(kanal) || betragJeStunde == 0.0)
            {
                return;
            }
            double[] feld = Bedarf[kanal];
            for (int h = 0; h < STUNDEN_JAHR; h++)
            {
                feld[h] += betragJeStunde;
            }
        }

        /// <summary>
        /// Copies every channel array, so the clone shares no arrays with the original.
        /// </summary>
        public Kanalsatz Clone()
        {
            Kanalsatz erg = new Kanalsatz();
            for (int k = 0; k < Kanal.ANZAHL; k++)
            {
                Array.Copy(Bedarf[k], erg.Bedarf[k], STUNDEN_JAHR);
            }
            return erg;
        }

        /// <summary>
        /// The tolerance is 1.2e-7 times `|erwartet|` when that is at least 1, and 1e-6 otherwise,
        /// multiplied by `rundungsschritte` when it is above 1. For example, an expected 1,000,000
        /// allows 0.12, or 0.6 with 5 steps.
        /// </summary>
        public static bool ErhaltungOk(double erwartet, double ist, int rundungsschritte = 1)
        {
            double differenz = Math.Abs(ist - erwartet);
            double mass = Math.Abs(erwartet);
            double toleranz = mass >= 1.0 ? mass * 1.2e-7 : 1e-6;
            if (rundungsschritte > 1)
            {
                toleranz *= rundungsschritte;
            }
            return differenz <= toleranz;
        }
    }
}
