/*
 * Holds the layout of a recognized multi-year payment-series table: its header, year-0 and closing
 * rows, year counts and the column index of each derived series. A separate block type maps string
 * keys to ints, ints to ints and int pairs to double values.
 */
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>Eine erkannte Mehrjahreszahlungsreihen-Tafel mit eingetragener Spaltenlage.</summary>
    internal sealed class MehrjahresTafel
    {
        internal int IdProjekt;
        internal int KopfZeile;
        internal int Jahr0Zeile;
        internal int Jahre;
        internal int JahreTabelle;
        internal int AbschlussZeile;
        internal int FreieSpalte;
        internal Mehrjahresbild Tabelle;
        internal KapitalwertRechner.Zahlungsbild Bild;
        internal MehrjahresTafel Referenz;
        internal string Szenario = "Erwartet";
        /// <summary>
        /// -1 marks a column not yet assigned; Vollstaendig treats any value of zero or below as
        /// missing.
        /// </summary>
        internal int SpalteNetto = -1;
        internal int SpalteBarwert = -1;
        internal int SpalteKumuliert = -1;
        internal int SpalteDeltaNominal = -1;
        internal int SpalteDeltaBarwert = -1;
        internal int SpalteDeltaKumuliert = -1;
        internal int SpalteAmortHilfe = -1;
        internal int SpalteVorzeichen = -1;
        internal int SpalteWechsel = -1;

        /// <summary>
        /// Counts rows from the year-0 row, so Jahr0Zeile 5 and jahr 3 give row 8; jahr is not
        /// checked against Jahre.
        /// </summary>
        internal int Zeile(int jahr)
        {
            return Jahr0Zeile + jahr;
        }

        internal bool Vollstaendig
        {
            get
            {
                // Only the net, present-value and cumulative columns and at least one year are
                // required; the delta, payback-helper, sign and change columns may stay unset.
                return SpalteNetto > 0 && SpalteBarwert > 0 && SpalteKumuliert > 0 && Jahre >= 1;
            }
        }
    }

    /// <summary>
    /// Kennzahl-Block mit Zeilen-, Spalten- und Wertezuordnung.
    /// </summary>
    internal sealed class KennzahlBlock
    {
        /// <summary>
        /// Ordinal comparison matches keys case-sensitively and without culture rules.
        /// </summary>
        internal readonly Dictionary<string, int> Zeilen =
            new Dictionary<string, int>(System.StringComparer.Ordinal);
        internal readonly Dictionary<int, int> Spalten = new Dictionary<int, int>();
        /// <summary>
        /// Each value is keyed by a pair of ints.
        /// </summary>
        internal readonly Dictionary<System.ValueTuple<int, int>, double> Werte =
            new Dictionary<System.ValueTuple<int, int>, double>();
    }

}
