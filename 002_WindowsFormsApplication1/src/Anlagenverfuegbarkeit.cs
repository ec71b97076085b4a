/*
 * Holds an immutable plant availability of power, flow temperature and reason, and splits a bound
 * across entries in proportion to their keys. The availability struct is changed only by making
 * copies through MitLeistung and MitGrund. Verteilen orders the entries by id, sums their usable
 * keys, hands out proportional shares and gives any rounding remainder to the largest share. The
 * exception carries a profile finding and a position next to its message.
 */
using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    internal readonly struct Anlagenverfuegbarkeit
    {
        internal Anlagenverfuegbarkeit(
            double leistungKw,
            double vorlaufC,
            Verfuegbarkeitsgrund grund)
        {
            LeistungKw = leistungKw;
            VorlaufC = vorlaufC;
            Grund = grund;
        }

        internal double LeistungKw { get; }
        internal double VorlaufC { get; }
        internal Verfuegbarkeitsgrund Grund { get; }

        /// <summary>
        /// Returns a copy with only the power replaced; the reason and flow temperature carry over.
        /// </summary>
        internal Anlagenverfuegbarkeit MitLeistung(double leistungKw)
            => new Anlagenverfuegbarkeit(leistungKw, VorlaufC, Grund);

        internal Anlagenverfuegbarkeit MitGrund(Verfuegbarkeitsgrund grund)
            => new Anlagenverfuegbarkeit(LeistungKw, VorlaufC, grund);
    }

    internal static class Verfuegbarkeitsverteilung
    {
        /// <summary>
        /// Returns one share per input position, in the input order; the sort only fixes the order
        /// of summing and of tie-breaking.
        /// </summary>
        internal static double[] Verteilen(
            double schranke,
            IReadOnlyList<long> ids,
            IReadOnlyList<double> schluessel)
        {
            if (ids == null) throw new ArgumentNullException(nameof(ids));
            if (schluessel == null) throw new ArgumentNullException(nameof(schluessel));
            if (ids.Count != schluessel.Count)
                throw new ArgumentException(
                    "Ids und Schlüssel passen nicht zusammen.",
                    nameof(schluessel));

            int n = ids.Count;
            double[] ausgabe = new double[n];
            if (n == 0)
                return ausgabe;
            if (n == 1)
            {
                // Auch ohne verwertbaren Schlüssel erhält die einzige Anlage die ganze Schranke.
                ausgabe[0] = schranke;
                return ausgabe;
            }

            int[] reihenfolge = new int[n];
            for (int i = 0; i < n; i++)
                reihenfolge[i] = i;
            // Sorts by id, and equal ids by original index, so the floating-point sum does not
            // depend on the order of the input.
            Array.Sort(reihenfolge, (x, y) =>
            {
                if (ids[x] == ids[y])
                    return x.CompareTo(y);
                return ids[x].CompareTo(ids[y]);
            });

            double gesamt = 0d;
            foreach (int kennung in reihenfolge)
                gesamt += Gueltig(schluessel[kennung]);
            // If no key is usable, each entry gets the whole bound, not a share of it.
            if (!(gesamt > 0d))
            {
                for (int i = 0; i < n; i++)
                    ausgabe[i] = schranke;
                return ausgabe;
            }

            double summe = 0d;
            int letzteMitInhalt = -1;
            foreach (int kennung in reihenfolge)
            {
                ausgabe[kennung] = schranke * (Gueltig(schluessel[kennung]) / gesamt);
                summe += ausgabe[kennung];
                // Finds the largest share; on a tie the smaller id wins, and for equal ids the
                // earlier index in sorted order stays.
                if (letzteMitInhalt < 0
                    || ausgabe[kennung] > ausgabe[letzteMitInhalt]
                    || ausgabe[kennung] == ausgabe[letzteMitInhalt] && ids[kennung] < ids[letzteMitInhalt])
                    letzteMitInhalt = kennung;
            }

            // Adds the floating-point remainder to the largest share so the shares sum to the
            // bound. Example: bound 10, ids [2,1], keys [1,3] gives shares [2.5, 7.5] and
            // remainder 0 on index 1.
            ausgabe[letzteMitInhalt] += schranke - summe;
            return ausgabe;
        }

        /// <summary>
        /// Keys that are zero, negative, infinite or NaN count as 0.
        /// </summary>
        private static double Gueltig(double x)
            => x > 0d && !double.IsInfinity(x) ? x : 0d;
    }

    public sealed class AnlagenzeitprogrammFehler : FormatException
    {
        internal AnlagenzeitprogrammFehler(
            AnlagenkopplungSchema.WochenprofilBefund befund,
            int stelle,
            string meldung)
            : base(meldung)
        {
            Befund = befund;
            Stelle = stelle;
        }

        public AnlagenkopplungSchema.WochenprofilBefund Befund { get; }

        public int Stelle { get; }

        public bool AusserhalbBereich
            => Befund == AnlagenkopplungSchema.WochenprofilBefund.Gelesen;
    }
}
