using System;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Komfortwoche: sucht auf Stundenreihen eines Jahres die Woche, in der die
    /// Raumtemperatur innerhalb der aktiven Stunden der Maske am staerksten
    /// unter dem Sollwert liegt.
    /// </summary>
    public static class Komfortwoche
    {
        /// <summary>7 Tage · 24 h – die einzige Fensterbreite, die gebraucht wird.</summary>
        public const int WOCHE = 168;

        /// <summary>
        /// Beginn der Woche mit der groessten Unterschreitung der Solltemperatur,
        /// gerechnet als <c>max(soll − luft, 0)</c> ueber die aktiven Stunden der Maske.
        /// </summary>
        /// <remarks>
        /// Die Fenster werden in Schritten von 24 h verschoben. Liefert <c>-1</c>,
        /// wenn eine Reihe fehlt, kuerzer als eine Woche ist, die Maske keine
        /// aktive Stunde hat oder keine Woche eine positive Summe ergibt.
        /// </remarks>
        public static int GroessteUnterschreitung(double[] soll, double[] luft, bool[] maske)
        {
            // A missing series, a series shorter than one week, or a mask with no active hour all
            // give -1 before any window is summed.
            if (soll == null || luft == null || maske == null) return -1;
            // Only the first n hours of each series are used, so a longer series or mask has its
            // extra entries ignored.
            int n = Math.Min(soll.Length, Math.Min(luft.Length, maske.Length));
            if (n < WOCHE) return -1;

            // Jede aktive Stunde zaehlt mit einem kleinen Zuschlag, auch ohne Unterschreitung.
            double[] unterschreitung = new double[n];
            bool vergleich = false;
            for (int i = 0; i < n; i++)
            {
                if (!maske[i]) continue;
                double d = soll[i] - luft[i];
                // A non-finite difference counts as 0 and gets no bonus. Every other active hour
                // gets 1e-9 on top, so any window with such an hour sums above 0 and -1 is not
                // returned. Among otherwise equal windows, the one with more active hours wins.
                unterschreitung[i] = double.IsNaN(d) || double.IsInfinity(d)
                    ? 0
                    : Math.Max(d, 0) + 1e-9;
                vergleich = true;
            }
            if (!vergleich) return -1;

            // Gefensterte Summen in Schritten von 24 h.
            int besterStart = -1;
            double beste = double.NegativeInfinity;
            // For n = 8760 the last start is 8760 - 168 = 8592 = 24 * 358, giving 359 windows. The
            // windows overlap, so each sum is rebuilt from scratch.
            for (int start = 0; start + WOCHE <= n; start += 24)
            {
                double summe = 0;
                for (int i = start; i < start + WOCHE; i++) summe += unterschreitung[i];
                // A later window must beat the best by more than 1e-12, so on near ties the
                // earliest start is kept.
                if (summe > beste + 1e-12) { beste = summe; besterStart = start; }
            }
            // Ohne positive Summe gibt es keine nennenswerte Woche.
            return beste > 0 ? besterStart : -1;
        }

        /// <summary>Ausschnitt einer Reihe ab Stundenindex; <c>null</c>, falls er nicht passt.</summary>
        public static double[] Ausschnitt(double[] reihe, int start)
        {
            if (reihe == null || start < 0 || start + WOCHE > reihe.Length) return null;
            var r = new double[WOCHE];
            Array.Copy(reihe, start, r, 0, WOCHE);
            return r;
        }

        /// <summary>Ausschnitt einer Maske ab Stundenindex; <c>null</c>, falls er nicht passt.</summary>
        public static bool[] Ausschnitt(bool[] maske, int start)
        {
            if (maske == null || start < 0 || start + WOCHE > maske.Length) return null;
            var m = new bool[WOCHE];
            Array.Copy(maske, start, m, 0, WOCHE);
            return m;
        }
    }
}
