/*
 * Reads, stores and checks the optional ejector and intermediate-pressure values of an R744 system
 * variant. Lesen takes them from a DataRow. Anhaengen adds them as quoted column names and "?"
 * parameters to lists the caller supplies. Pruefen returns the first user message for a value out
 * of range, or null when every check passes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

namespace WindowsFormsApplication1 {
    /// <summary>Ejektor- und Mitteldruck-Felder der R744-Systemvarianten.</summary>
    internal static class R744SystemvariantenFelder {
        internal static void Lesen(
            DataRow r,
            out double? ejektorWirkungsgrad,
            out double? mitteldruckBar,
            out double? mitteldruckMaxBar,
            out bool? ejektorNurTranskritisch) {
            var c = r.Table.Columns;
            // A column missing from the table reads as DBNull instead of making the row indexer
            // throw, so older tables give nulls.
            object Wert(string s) => c.Contains(s) ? r[s] : DBNull.Value;
            ejektorWirkungsgrad = KaeltemaschineStammCtrl.Zahl(Wert("Ejektor_Wirkungsgrad"));
            mitteldruckBar = KaeltemaschineStammCtrl.Zahl(Wert("Mitteldruck_bar"));
            mitteldruckMaxBar = KaeltemaschineStammCtrl.Zahl(Wert("Mitteldruck_Max_bar"));
            object v = Wert("Ejektor_Nur_Transkritisch");
            // Null or DBNull gives null. Any other value is converted to Int64 and counts as true
            // when nonzero, so 1 gives true and 0 gives false.
            ejektorNurTranskritisch = v == null || v == DBNull.Value
                ? null
                : Convert.ToInt64(v, CultureInfo.InvariantCulture) != 0;
        }

        internal static void Anhaengen(
            string tabelle,
            List<string> spalten,
            List<DbParam> werte,
            double? ejektorWirkungsgrad,
            double? mitteldruckBar,
            double? mitteldruckMaxBar,
            bool? ejektorNurTranskritisch) {
            object W(object o) => o ?? DBNull.Value;
            // If the table lacks these columns, nothing is added and both lists stay as they were.
            if (!R744SystemvariantenSchema.SpaltenVorhanden(tabelle)) return;
            var namen = R744SystemvariantenSchema.Spalten;
            // The order here must match R744SystemvariantenSchema.Spalten, because the loop below
            // pairs names and values by index. The flag is stored as 1L or 0L, which Lesen reads
            // back.
            object[] insWerte = {
                W(ejektorWirkungsgrad),
                W(mitteldruckBar),
                W(mitteldruckMaxBar),
                ejektorNurTranskritisch.HasValue
                    ? (ejektorNurTranskritisch.Value ? 1L : 0L)
                    : (object)DBNull.Value
            };
            for (int i = 0; i < namen.Length; i++) {
                spalten.Add("\"" + namen[i] + "\"");
                werte.Add(new DbParam("?", insWerte[i]));
            }
        }

        /// <returns>Hinweis wenn ein Wert ausserhalb des Geraetebereichs liegt, sonst null</returns>
        internal static string Pruefen(
            string systemvariante,
            double? ejektorWirkungsgrad,
            double? mitteldruckBar,
            double? mitteldruckMaxBar,
            Func<double> saugdruckNennBar) {
            // Efficiency is checked before the variant, so it applies to every variant. NaN also
            // fails. For example, 0.6 reports the range 0.05 to 0.5 with the value 0.6.
            if (ejektorWirkungsgrad.HasValue
                && (double.IsNaN(ejektorWirkungsgrad.Value)
                    || ejektorWirkungsgrad.Value < 0.05
                    || ejektorWirkungsgrad.Value > 0.5)) {
                return Bereich(MyResource.Resource.R744_FELD_EJEKTOR_WIRKUNGSGRAD,
                    0.05,
                    0.5,
                    ejektorWirkungsgrad.Value);
            }

            var sv = R744SystemvarianteText.AusText(systemvariante);
            // A variant text that cannot be parsed, or a single-stage variant, gets no further
            // checks.
            if (sv == null || sv == R744Systemvariante.Einstufig) return null;

            // The nominal suction pressure is only requested for variants with a parallel
            // compressor. Otherwise it is 0.
            double wSaug = R744SystemvarianteText.MitParallelverdichter(sv.Value)
                ? saugdruckNennBar()
                : 0;
            string regel = R744SystemvarianteText.PruefenFelder(
                sv.Value, ejektorWirkungsgrad ?? 0.25, mitteldruckBar, mitteldruckMaxBar, wSaug);
            if (regel != null) {
                // The lower bound is suction pressure plus 1 bar, but at least 10. Suction 26
                // gives 27, and suction 0 gives 10.
                double wAnnahme = System.Math.Max(10d, wSaug + 1d);
                double wPkMax = 73.77;
                // The rule's prefix chooses which field's range message to show. If that field has
                // no value, the general message below is used.
                if (regel.StartsWith("MitteldruckMaxBar", StringComparison.Ordinal)
                    && mitteldruckMaxBar.HasValue) {
                    return Bereich(MyResource.Resource.R744_FELD_MITTELDRUCK_MAX,
                        wAnnahme, wPkMax, mitteldruckMaxBar.Value);
                }
                if (regel.StartsWith("MitteldruckBar", StringComparison.Ordinal)
                    && mitteldruckBar.HasValue) {
                    return Bereich(MyResource.Resource.R744_FELD_MITTELDRUCK,
                        wAnnahme, wPkMax, mitteldruckBar.Value);
                }
                if (regel.StartsWith("EjektorWirkungsgrad", StringComparison.Ordinal)) {
                    return Bereich(MyResource.Resource.R744_FELD_EJEKTOR_WIRKUNGSGRAD,
                        0.05,
                        0.5,
                        ejektorWirkungsgrad ?? 0.25);
                }
                return string.Format(CultureInfo.CurrentCulture,
                    MyResource.Resource.R744_ANP_GERAET, regel);
            }

            // This check runs only when the rules pass. For example, a mean pressure of 40 with a
            // maximum of 35 is reported.
            if (R744SystemvarianteText.MitParallelverdichter(sv.Value) && mitteldruckBar.HasValue) {
                double mi = mitteldruckBar.Value;
                if (mitteldruckMaxBar.HasValue) {
                    double mx = mitteldruckMaxBar.Value;
                    if (mi > mx) {
                        return string.Format(CultureInfo.CurrentCulture,
                            MyResource.Resource.R744_MSG_MITTELDRUCK_MAX, Zahl(mi), Zahl(mx));
                    }
                }
            }
            return null;
        }

        private static string Bereich(string feld, double von, double bis, double wert) =>
            string.Format(CultureInfo.CurrentCulture, MyResource.Resource.R744_MSG_BEREICH,
                feld, Zahl(von), Zahl(bis), Zahl(wert));

        /// <summary>
        /// Shows up to four decimals with trailing zeros dropped, so 10 prints as "10".
        /// </summary>
        private static string Zahl(double w) =>
            w.ToString("0.####", CultureInfo.CurrentCulture);
    }
}
