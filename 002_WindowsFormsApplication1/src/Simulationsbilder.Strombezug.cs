/*
 * Builds the annual chart of energy purchase, fuel names by kind number, and the combined heat and
 * power plant electricity charts. The electricity charts stack self-use, rest and feed-in, with
 * demand as the line. Self-use is production minus feed-in per hour, and Postensumme adds the
 * hourly item series for the total lines.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using ChartRenderer = WindowsFormsApplication1.Zeichnung.ChartRenderer;

namespace WindowsFormsApplication1
{
    public static partial class Simulationsbilder
    {
        /// <summary>Der Energiebezug im Jahresgang, je Posten eine Reihe, die Summe als Linie.</summary>
        public static Zeichnung.Zeichenmodell EnergiebezugJahr(Simulationsbildsprache s, IReadOnlyList<Jahresreihe> posten, bool sortiert = false, Jahreszusatz zusatz = null) =>
            StrombezugJahr(s, posten, sortiert, zusatz, s.T("SIMERG_BILD_JAHR_ENERGIEBEZUG"), s.T("SIMERG_REIHE_ENERGIEBEZUG_GESAMT"));

        /// <summary>Der Anzeigename eines Brennstoffs nach seiner Art.</summary>
        public static string BrennstoffName(Simulationsbildsprache s, int art)
        {
            // Kind numbers in the first two ranges map to the gas and oil texts, a few single
            // numbers to their own texts, and every other number to the other-fuels text.
            if (art >= 1 && art <= 5 || art == 14) return s.T("SIMERG_BRENNSTOFF_GAS");
            if (art >= 6 && art <= 9 || art >= 18 && art <= 22) return s.T("SIMERG_BRENNSTOFF_OEL");
            return art switch
            {
                10 => s.T("SIMERG_BRENNSTOFF_KOKS"),
                11 => s.T("SIMERG_BRENNSTOFF_KOHLE"),
                12 => s.T("SIMERG_BRENNSTOFF_HOLZ"),
                13 => s.T("SIMERG_BRENNSTOFF_STROM"),
                15 => s.T("SIMERG_BRENNSTOFF_PELLETS"),
                16 => s.T("SIMERG_BRENNSTOFF_RAPSOEL"),
                17 => s.T("SIMERG_BRENNSTOFF_TIERFETTE"),
                _ => s.T("SIMERG_BRENNSTOFF_SONSTIGE"),
            };
        }

        /// <summary>Der BHKW-Strom je Monat: Eigenverbrauch, Reststrom und Einspeisung, der Strombedarf als Linie.</summary>
        public static Zeichnung.Zeichenmodell BhkwStromMonate(Simulationsbildsprache s, double[] stromproduktion, double[] einspeisung, double[] reststrom, double[] strombedarf)
        {
            // Self-use comes from Genutzt and is never negative per hour.
            var reihen = new List<ChartRenderer.Reihe>();
            Monatsreihe(reihen, s.T("SIMERG_SEGMENT_EIGENVERBRAUCH"), Genutzt(stromproduktion, einspeisung), Zeichnung.Farbrolle.STROM_BHKW);
            Monatsreihe(reihen, s.T("SIMDET_BHKW_SERIE_RESTSTROM"), reststrom, Zeichnung.Farbrolle.REST);
            Monatsreihe(reihen, s.T("SIMDET_BHKW_SERIE_EINSPEISUNG"), einspeisung, Zeichnung.Farbrolle.UEBERSCHUSS);
            return Monatsbild(s, reihen, s.T("SIMDET_BHKW_SERIE_STROMBEDARF"), strombedarf);
        }

        /// <summary>Der BHKW-Strom im Jahresgang; die Einspeisung steht nur ohne Zusatz im Bild.</summary>
        public static Zeichnung.Zeichenmodell BhkwStromJahr(Simulationsbildsprache s, double[] stromproduktion, double[] einspeisung, double[] reststrom, double[] strombedarf, bool sortiert = false, Jahreszusatz zusatz = null)
        {
            var stapel = new List<Jahresreihe>();
            if (zusatz?.Steht(REIHE_ERZEUGER) ?? true) stapel.Add(new Jahresreihe(s.T("SIMERG_SEGMENT_EIGENVERBRAUCH"), Genutzt(stromproduktion, einspeisung), Zeichnung.Farbrolle.STROM_BHKW));
            if (zusatz?.Steht(REIHE_REST) ?? true) stapel.Add(new Jahresreihe(s.T("SIMDET_BHKW_SERIE_RESTSTROM"), reststrom, Zeichnung.Farbrolle.REST));
            // Feed-in is added only when no Jahreszusatz is given, since it has no selection key.
            if (zusatz == null) stapel.Add(new Jahresreihe(s.T("SIMDET_BHKW_SERIE_EINSPEISUNG"), einspeisung, Zeichnung.Farbrolle.UEBERSCHUSS));
            Jahresreihe bedarf = zusatz?.Steht(REIHE_SUMME) ?? true ? new Jahresreihe(s.T("SIMDET_BHKW_SERIE_STROMBEDARF"), strombedarf, Zeichnung.Farbrolle.BEDARF) : null;
            return Jahresbild(s, stapel, bedarf, null, sortiert, zusatz);
        }

        /// <summary>Die Produktion abzüglich der Einspeisung, je Stunde nicht unter null.</summary>
        private static double[] Genutzt(double[] produktion, double[] einspeisung)
        {
            // The length follows production, and missing feed-in hours count as zero. Production 5
            // with feed-in 7 gives 0.
            if (produktion == null) return null;
            var genutzt = new double[produktion.Length];
            for (int i = 0; i < genutzt.Length; i++)
                genutzt[i] = Math.Max(0, produktion[i] - (einspeisung != null && i < einspeisung.Length ? einspeisung[i] : 0));
            return genutzt;
        }

        /// <summary>Die stundenweise Summe aller Posten mit Werten.</summary>
        private static double[] Postensumme(IEnumerable<Jahresreihe> posten)
        {
            // Empty items are skipped. The sum takes the longest item's length and counts missing
            // hours as zero.
            double[] summe = null;
            foreach (var p in posten ?? Enumerable.Empty<Jahresreihe>())
                if (p?.Werte is { Length: > 0 }) summe = Stundensumme(summe, p.Werte);
            return summe;
        }
    }
}
