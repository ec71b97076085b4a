/*
 * Aggregates hourly series from a ZeitreihenSatz into annual MWh totals and peak profiles. Baue
 * looks up each series by name and walks the 8760 hours of a fixed 365-day year. It marks each
 * hour as winter or summer through IstWinter, using the month range from the TarifParameter. It
 * then feeds Lastbild.Nimm for grid draw and, when present, for demand. Optional series that are
 * missing or shorter stop contributing for the hours they lack.
 */
using System;

namespace WindowsFormsApplication1
{
    public class StromMatrix
    {
        public const string ZEILE_JAHR = "Jahr";

        public double BezugGesamtMWh;
        public double EinspeisungPvGesamtMWh;
        public double KwkEigenGesamtMWh;
        public double KwkEinspeisungGesamtMWh;
        public double BedarfGesamtMWh;
        public double PvEigenGesamtMWh;

        public double MaxBezugKW;
        public bool StrombedarfFehlt;

        /// <summary>
        /// Keeps running maxima for the year, for the winter and summer halves, and for each month.
        /// All of them start at zero, so values at or below zero never register as a peak.
        /// </summary>
        public class Lastbild
        {
            public double MaxJahr;
            public double MaxSommer;
            public double MaxWinter;
            public double[] MaxMonat = new double[12];

            /// <summary>
            /// A value updates either the winter or the summer maximum, never both. A month index
            /// outside 0..11 still updates the yearly and seasonal maxima.
            /// </summary>
            public void Nimm(double kw, int monatIndex, bool winter)
            {
                if (kw > MaxJahr) { MaxJahr = kw; }
                if (winter) { if (kw > MaxWinter) { MaxWinter = kw; } }
                else if (kw > MaxSommer) { MaxSommer = kw; }
                if (monatIndex >= 0 && monatIndex < 12 && kw > MaxMonat[monatIndex]) { MaxMonat[monatIndex] = kw; }
            }

            /// <summary>
            /// Adds up the twelve monthly peaks; a month that saw no positive value adds zero.
            /// </summary>
            public double SummeMonatsmaxima
            {
                get
                {
                    double s = 0;
                    for (int i = 0; i < 12; i++) { s += MaxMonat[i]; }
                    return s;
                }
            }
        }

        public Lastbild LastBedarf = new Lastbild();
        public Lastbild LastBezug = new Lastbild();

        public static StromMatrix Baue(ZeitreihenSatz zeitreihen, TarifParameter tarif)
        {
            if (zeitreihen == null || tarif == null) { return null; }
            double[] bezug = zeitreihen.Hole("Netzbezug");
            // Grid draw is mandatory and must cover a full year, otherwise callers get null.
            if (bezug == null || bezug.Length < 8760) { return null; }
            double[] einspPv = zeitreihen.Hole("PV_Ueberschuss");
            double[] kwk = zeitreihen.Hole("BHKW_Strom");
            double[] kwkEinsp = zeitreihen.Hole("BHKW_Ueberschuss");
            // Prefers the total demand series and falls back to the plain one; StrombedarfFehlt
            // records when neither exists.
            double[] bedarf = zeitreihen.Hole("Strombedarf_Gesamt") ?? zeitreihen.Hole("Strombedarf");
            double[] pvGen = zeitreihen.Hole("PV_Genutzt");
            StromMatrix m = new StromMatrix();
            m.StrombedarfFehlt = bedarf == null;
            DateTime basis = new DateTime(2026, 1, 1);
            int anzahl = 8760;
            for (int s = 0; s < anzahl; s++)
            {
                DateTime d = basis.AddHours(s);
                bool winter = IstWinter(d.Month, tarif.WinterVonMonat, tarif.WinterBisMonat);
                int mIdx = d.Month - 1;
                // Each value is divided by 1000 before summing into the MWh totals, while
                // MaxBezugKW multiplies back and so keeps the raw hourly peak.
                double bezugKw = bezug[s] / 1000d;
                m.BezugGesamtMWh += bezugKw; if (bezugKw * 1000d > m.MaxBezugKW) { m.MaxBezugKW = bezugKw * 1000d; }
                m.LastBezug.Nimm(bezug[s], mIdx, winter);
                if (einspPv != null && s < einspPv.Length) { m.EinspeisungPvGesamtMWh += einspPv[s] / 1000d; }
                double bedarfKex = 0;
                if (bedarf != null && s < bedarf.Length)
                {
                    // Gross demand is clamped at zero for totals and peaks, and the net value
                    // subtracts used PV and is floored at zero. For example, demand 50 with PV
                    // used 80 gives net 0, and 50 counts as PV self-use.
                    double brutto = bedarf[s] > 0 ? bedarf[s] : 0;
                    bedarfKex = bedarf[s];
                    if (pvGen != null && s < pvGen.Length) { bedarfKex -= pvGen[s]; }
                    if (bedarfKex < 0) { bedarfKex = 0; }
                    m.BedarfGesamtMWh += brutto / 1000d;
                    m.PvEigenGesamtMWh += Math.Max(0, brutto - bedarfKex) / 1000d;
                    m.LastBedarf.Nimm(brutto, mIdx, winter);
                }
                if (kwk != null && s < kwk.Length)
                {
                    double kw = kwk[s];
                    // The feed-in share is split off only when a demand series exists; otherwise
                    // all generation counts as own use. For example, 100 generated with 30 fed in
                    // gives 70 own use and 30 feed-in.
                    double einspErsatz = bedarf != null && kwkEinsp != null && s < kwkEinsp.Length ? Math.Max(0, kwkEinsp[s]) : 0;
                    double eigen = Math.Max(0, kw - einspErsatz);
                    m.KwkEigenGesamtMWh += eigen / 1000d;
                    m.KwkEinspeisungGesamtMWh += einspErsatz / 1000d;
                }
            }
            return m;
        }

        /// <summary>
        /// When von exceeds bis the range wraps past year end, so von 10 and bis 3 covers months 10
        /// to 12 and 1 to 3; equal bounds select one month.
        /// </summary>
        public static bool IstWinter(int monat, int von, int bis)
        {
            if (von <= bis) { return monat >= von && monat <= bis; }
            return monat >= von || monat <= bis;
        }
    }
}
