/*
 * Derives the monthly and annual peak grid draw in kW from one year of hourly or quarter-hourly
 * values; AusReihe walks the series once, month by month, using the day counts in TageJeMonat.
 */
using System.Xml.Serialization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Netzbezugsspitze in kW: Jahres- und Monatsmaximum des Netzbezugs.
    /// </summary>
    public sealed class Netzbezugsspitze
    {
        /// <summary>
        /// Largest value over all twelve months, filled in by AusReihe as each monthly maximum is
        /// found.
        /// </summary>
        public double JahrKW;
        public double[] MonatKW = new double[12];

        /// <summary>
        /// Adds up the twelve monthly peaks; this is not the annual peak. For example, twelve
        /// months of 10 kW give 120.
        /// </summary>
        public double MonatssummeKW
        {
            get
            {
                double sum = 0;
                for (int i = 0; i < MonatKW.Length; i++) sum += MonatKW[i];
                return sum;
            }
        }

        /// <summary>
        /// These day counts add up to 365, so 365 × 24 = 8760 hours and × 4 = 35040 quarter-hours.
        /// Those are exactly the lengths AusReihe accepts, so its index ends precisely at the end
        /// of the series.
        /// </summary>
        public static readonly int[] TageJeMonat = { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };

        /// <summary>
        /// Spitze aus einer Stunden- oder Viertelstunden-Reihe kW →  Netzbezugsspitze.
        /// Gibt null zurück, wenn die Länge keiner erzeugbaren Reihe entspricht.
        /// </summary>
        public static Netzbezugsspitze AusReihe(double[] reihe)
        {
            if (reihe == null) return null;
            int je;
            // je is the number of values per hour.
            if (reihe.Length == 35040) je = 4;
            else if (reihe.Length == 8760) je = 1;
            else return null;
            Netzbezugsspitze spitze = new Netzbezugsspitze();
            int t = 0;
            for (int m = 0; m < 12; m++)
            {
                // For January with quarter-hours this is 31 × 24 × 4 = 2976 values.
                int mt = TageJeMonat[m] * 24 * je;
                // Starting at 0 means that a month with only zero or negative values reports a
                // peak of 0.
                double max = 0;
                for (int n = 0; n < mt; n++)
                {
                    if (reihe[t] > max) max = reihe[t];
                    t++;
                }
                spitze.MonatKW[m] = max;
                if (max > spitze.JahrKW) spitze.JahrKW = max;
            }
            return spitze;
        }
    }
}
