/*
 * Holds a fixed catalogue of lump-sum U-values, one value per building-age class A–M, read from
 * two published tables. Each table lists one value per column, and a column can span several
 * classes; AufKlassen spreads each column's value over its classes and turns NaN into null. Zu
 * finds a band by its exact identifier, Wert reads one class's value from it, and Spanne finds the
 * class range where a measured value fits. Static readonly fields are set in the order they
 * appear, so Alle must stay below KLASSEN_TABELLE2 and KLASSEN_TABELLE3, or AufKlassen would
 * receive null lists.
 */
using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Standardisierte Novellendatenbänder (U-Werte je Baualtersklasse) nach der 2020er Gebäude-Typologie
    /// (BAnz AT 04.12.2020 B1, Tabelle 2 = Außenbauteile/U-Werte, Tabelle 3 = Fenster).
    ///
    /// Die Klassen A bis M entsprechen in Tabelle 2 den Spalten ≤1860 bis ≥2002.
    /// </summary>
    public static class Baualterbaender
    {
        /// <summary>Alle Baualtersklassen A–M.</summary>
        public const string KLASSEN = "ABCDEFGHIJKLM";

        /// <summary>Spalten der Tabelle 2 (Außenbauteile) der Bekanntmachung.</summary>
        public static readonly IReadOnlyList<(char Von, char Bis)> KLASSEN_TABELLE2 = new[]
        {
            ('A','B'), ('C','C'), ('D','D'), ('E','E'), ('F','F'),
            ('G','G'), ('H','H'), ('I','I'), ('J','M')
        };

        /// <summary>Spalten der Tabelle 3 (Fenster) der Bekanntmachung.</summary>
        public static readonly IReadOnlyList<(char Von, char Bis)> KLASSEN_TABELLE3 = new[]
        {
            ('A','F'), ('G','G'), ('H','H'), ('I','I'), ('J','M')
        };

        public const string HERKUNFT = "BAnz AT 04.12.2020 B1 (Bekanntmachung der Regeln zur Datenaufnahme und Datenverwendung im Wohngebäudebestand vom 8. Oktober 2020; aufgehoben, Werte als typische Pauschalwerte je Baualter)";

        /// <summary>
        /// Put in front of each band's source text, so every source names the table its values come
        /// from.
        /// </summary>
        private const string T2 = "BAnz AT 04.12.2020 B1, Tabelle 2, ";
        private const string T3 = "BAnz AT 04.12.2020 B1, Tabelle 3, ";
        /// <summary>
        /// Category strings passed as the art of a band; windows always get FE through F.
        /// </summary>
        private const string AW = "AUSSENWAND";
        private const string DA = "DACH";
        private const string DE = "DECKE";
        private const string BO = "BODENPLATTE";
        private const string TU = "TUER";
        private const string FE = "FENSTER";
        private const string SO = "SONSTIGES";
        /// <summary>
        /// Construction types passed as bauweise; a few bands pass null where the row is not tied
        /// to one type.
        /// </summary>
        private const string M = "MASSIV";
        private const string L = "LEICHT";
        /// <summary>
        /// Marks a table cell as not permitted; AufKlassen stores such a cell as null, which Wert
        /// and Spanne treat as "no value".
        /// </summary>
        private const double N = double.NaN; // Kreuz = nicht zulässig

        /// <summary>Übersetzt Novellen-Spalten (z. B. A,B,C) in das interne Klassen-Alphabet (A–M).</summary>
        internal static double?[] AufKlassen(IReadOnlyList<(char Von, char Bis)> spalten, params double[] werte)
        {
            // The values must match the columns one to one: table 2 has 9 columns and table 3 has
            // 5, so O takes nine values and F takes five.
            if (werte.Length != spalten.Count)
                throw new ArgumentException("Je Spalte der Bekanntmachung ein Wert erwartet.", nameof(werte));
            // Holds one slot per class, indexed k - 'A'; a class no column covers would stay null,
            // but both tables as given cover A through M.
            var ergebnis = new double?[KLASSEN.Length];
            // A column spanning several classes writes its value into each of them; for example
            // ('J','M') with 0.2 fills indices 9 to 12.
            for (int i = 0; i < spalten.Count; i++)
                for (char k = spalten[i].Von; k <= spalten[i].Bis; k++)
                    ergebnis[k - 'A'] = double.IsNaN(werte[i]) ? null : werte[i];
            return ergebnis;
        }

        /// <summary>
        /// Builds a table 2 band with size "U".
        /// </summary>
        private static Baualterband O(string kennung, string art, string? bauweise, string fundstelle, params double[] w)
            => new Baualterband(kennung, art, bauweise, "U", T2 + fundstelle, AufKlassen(KLASSEN_TABELLE2, w));
        /// <summary>
        /// Builds a table 3 band whose art is always window and whose bauweise is null; the size
        /// ("UW" or "UG") comes from the caller.
        /// </summary>
        private static Baualterband F(string kennung, string groesse, string fundstelle, params double[] w)
            => new Baualterband(kennung, FE, null, groesse, T3 + fundstelle, AufKlassen(KLASSEN_TABELLE3, w));

        /// <summary>Sucht das Band zur Kennung (z. B. "AW_VOLL_20").</summary>
        public static Baualterband? Zu(string kennung)
            => System.Linq.Enumerable.FirstOrDefault(Alle, b => string.Equals(b.Kennung, kennung, StringComparison.Ordinal));

        /// <summary>Pauschalwert einer Kennung für eine Baualtersklasse; null, wenn nicht zulässig.</summary>
        public static double? Wert(Baualterband? band, char klasse)
        {
            // A band that Zu did not find arrives as null and yields null rather than throwing.
            if (band is null) return null;
            // Lower-case letters are accepted; any character outside A–M gives -1 and therefore
            // null.
            int i = KLASSEN.IndexOf(char.ToUpperInvariant(klasse));
            // The result is also null when the class is not permitted for this band.
            return i >= 0 ? band.Werte[i] : null;
        }

        /// <summary>
        /// Spanne der Baualtersklassen, in der der Pauschalwert <paramref name="u"/> auftritt
        /// (zum Eintrag in der Erfassungs-Checkliste in der herkömmlichen Form, z. B. „G – J”).
        /// Es zählen nur die zulässigen Klassen der Kennung.
        /// </summary>
        public static (char Von, char Bis)? Spanne(Baualterband? band, double u)
        {
            // Rejects values that cannot be a U-value, so the bounds below only ever meet a
            // positive u.
            if (band is null || double.IsNaN(u) || u <= 0) return null;
            // zusammenhängende Teilbänder gleichen Wertes
            var teile = new List<(int Von, int Bis, double Wert)>();
            // Merges adjacent classes of equal value into runs; DACH_MASSIV becomes A–D 2.1, E–F
            // 1.3, G 0.6, H 0.4, I 0.3 and J–M 0.2.
            for (int i = 0; i < KLASSEN.Length; i++)
            {
                // Skips classes that are not permitted; such a gap also breaks adjacency, so equal
                // values on both sides of it form separate runs.
                if (band.Werte[i] is not { } w) continue;
                // Values are compared exactly, so two runs merge only when they hold the very same
                // double.
                if (teile.Count > 0 && teile[^1].Bis == i - 1 && teile[^1].Wert.Equals(w))
                    teile[^1] = (teile[^1].Von, i, w);
                else
                    teile.Add((i, i, w));
            }
            // Teilbänder, deren Bereich zu den Nachbarwerten u einschließt; vom ersten bis zum letzten
            int? von = null, bis = null;
            // A run accepts u between its own value and the value of each neighbouring run. The
            // first run has no upper limit and the last run has a lower limit of 0, so any
            // positive u matches at least one run of a non-empty band.
            for (int t = 0; t < teile.Count; t++)
            {
                double ab = teile[t].Wert;
                // The lower limit is the smaller of this run's value and the next run's value, so
                // u may fall halfway towards the next class.
                double unten = t + 1 < teile.Count ? Math.Min(ab, teile[t + 1].Wert) : 0.0;
                // The upper limit is the larger of this run's value and the previous run's value.
                double oben = t > 0 ? Math.Max(ab, teile[t - 1].Wert) : double.PositiveInfinity;
                // For DACH_MASSIV and u = 0.5, run G (0.4 to 1.3) and run H (0.3 to 0.6) match,
                // but run I (upper limit 0.4) does not.
                if (u < unten || u > oben) continue;
                // The start is fixed by the first match and the end moves to each later match, so
                // the span covers everything from the first to the last matching run.
                von ??= teile[t].Von;
                bis = teile[t].Bis;
            }
            // Turns the run indices back into class letters, giving ('G','H') in the example
            // above; a band with no permitted class has no runs and yields null.
            return von is not null && bis is not null ? (KLASSEN[von.Value], KLASSEN[bis.Value]) : null;
        }

        /// <summary>
        /// Alle Bänder der Tabellen 2 (Außenbauteile) und 3 (Fenster).
        /// </summary>
        public static readonly IReadOnlyList<Baualterband> Alle = new[]
        {
            O("DACH_MASSIV", DA, M, "Dach, massive Konstruktion",
                2.1, 2.1, 2.1, 1.3, 1.3, 0.6, 0.4, 0.3, 0.2),
            O("DACH_HOLZ", DA, L, "Dach, Holzkonstruktion",
                2.6, 1.4, 1.4, 1.4, 0.8, 0.7, 0.5, 0.3, 0.2),
            O("OGD_MASSIV", DE, M, "Oberste Geschossdecke, massive Decke",
                2.1, 2.1, 2.1, 2.1, 0.6, 0.6, 0.3, 0.3, 0.2),
            O("OGD_HOLZBALKEN", DE, L, "Oberste Geschossdecke, Holzbalkendecke",
                1.0, 1.0, 0.8, 0.7, 0.6, 0.4, 0.3, 0.3, 0.2),
            O("AW_ZWEISCHALIG_OHNE_DAEMMUNG", AW, M, "Außenwand massiv, zweischalig ohne Dämmschicht",
                1.3, 1.3, 1.3, 1.4, 1.0, 0.8, 0.6, 0.5, 0.4),
            O("AW_ZWEISCHALIG_MIT_DAEMMUNG", AW, M, "Außenwand massiv, zweischalig mit Dämmschicht",
                N, N, 1.0, 0.9, 0.9, 0.7, 0.5, 0.5, 0.4),
            O("AW_VOLL_BIS_20", AW, M, "Außenwand massiv, Vollziegel/Naturstein/Kalksandstein bis 20 cm",
                2.8, 2.8, 2.8, N, N, N, N, N, N),
            O("AW_VOLL_20_30", AW, M, "Außenwand massiv, wie vorstehend 20 bis 30 cm",
                1.8, 1.8, 1.8, N, N, N, N, N, N),
            O("AW_VOLL_UEBER_30", AW, M, "Außenwand massiv, wie vorstehend über 30 cm",
                1.5, 1.5, 1.5, N, N, N, N, N, N),
            O("AW_HOCHLOCH", AW, M, "Außenwand massiv, Hochlochziegel/Bimsbeton-Hohlsteine",
                1.4, 1.4, 1.4, 1.4, 1.0, 0.8, 0.6, 0.5, 0.4),
            O("AW_SONSTIGE_BIS_20", AW, M, "Außenwand massiv, sonstige bis 20 cm",
                3.0, 3.0, 3.0, 1.4, 1.0, 0.8, 0.7, 0.7, 0.4),
            O("AW_SONSTIGE_UEBER_20", AW, M, "Außenwand massiv, sonstige über 20 cm (Wert ab 2002 im Kopf der Seite 6)",
                2.2, 2.2, 2.2, 1.4, 1.0, 0.8, 0.6, 0.5, 0.4),
            O("AW_HOLZ_RAHMEN", AW, L, "Außenwand Holz, Massivholz/Holzrahmen/Holztafel mit dämmender Füllung",
                0.5, 0.5, 0.5, 0.5, 0.5, 0.5, 0.4, 0.4, 0.3),
            O("AW_FACHWERK_LEHM", AW, L, "Außenwand Holz, Fachwerk mit Lehmausfachung bis 25 cm",
                1.5, 1.5, 1.5, N, N, N, N, N, N),
            O("AW_FACHWERK_ZIEGEL", AW, L, "Außenwand Holz, Fachwerk mit Vollziegel-/Natursteinausfachung bis 25 cm",
                2.0, 2.0, 2.0, N, N, N, N, N, N),
            O("AW_HOLZ_SONSTIGE", AW, L, "Außenwand Holz, sonstige Holzkonstruktion",
                2.0, 2.0, 1.5, 1.4, 0.6, 0.5, 0.4, 0.4, 0.3),
            O("KD_STAHLBETON", DE, M, "Kellerdecke, Stahlbeton massiv",
                1.6, 1.6, 2.3, 1.0, 1.0, 0.8, 0.6, 0.6, 0.5),
            O("KD_HOLZBALKEN", DE, L, "Kellerdecke als Holzbalkendecke",
                1.0, 1.0, 1.0, 0.8, 0.6, 0.6, 0.4, 0.4, 0.4),
            O("KD_ZIEGEL", DE, M, "Kellerdecke als Ziegel- oder Hohlsteinkonstruktion",
                1.2, 1.2, 1.5, 1.0, 1.0, 0.8, 0.6, 0.6, 0.5),
            O("BO_STAHLBETON", BO, M, "Boden gegen Erdreich, Stahlbeton massiv",
                1.6, 1.6, 2.3, 1.2, 1.2, 0.8, 0.6, 0.6, 0.5),
            O("BO_ZIEGEL_HOLZ", BO, null, "Boden gegen Erdreich als Ziegel- oder Holzkonstruktion",
                1.2, 1.2, 1.5, 1.0, 1.0, 0.8, 0.6, 0.6, N),
            O("BO_HOHLRAUM_HOLZ", BO, L, "Boden gegen Erdreich/Hohlraum als Holzkonstruktion",
                1.8, 1.8, 1.0, 0.8, 0.6, 0.6, 0.4, 0.4, N),
            O("ROLLLADEN_UNGEDAEMMT", SO, null, "Rollladenkasten, ungedämmt",
                3.6, 3.6, 3.6, 3.6, 3.6, 3.6, 3.6, N, N),
            O("ROLLLADEN_GEDAEMMT", SO, null, "Rollladenkasten, gedämmt",
                2.2, 2.2, 2.2, 1.8, 1.8, 1.8, 1.5, 1.4, 0.85),
            O("TUER_METALL", TU, null, "Türen, im Wesentlichen aus Metall",
                4.0, 4.0, 4.0, 4.0, 4.0, 4.0, 4.0, 4.0, 4.0),
            O("TUER_HOLZ", TU, null, "Türen, im Wesentlichen aus Holz, Holzwerkstoffen oder Kunststoff",
                2.9, 2.9, 2.9, 2.9, 2.9, 2.9, 2.9, 2.9, 2.9),
            F("FE_HOLZ_EINFACH_UW", "UW", "Holzfenster, einfach verglast, U_W",
                5.0, N, N, N, N),
            F("FE_HOLZ_EINFACH_UG", "UG", "Holzfenster, einfach verglast, U_g",
                5.8, N, N, N, N),
            F("FE_HOLZ_ZWEI_UW", "UW", "Holzfenster, zwei Scheiben, U_W",
                2.7, 2.7, 2.7, 1.6, 1.5),
            F("FE_HOLZ_ZWEI_UG", "UG", "Holzfenster, zwei Scheiben, U_g",
                2.9, 2.9, 2.9, 1.4, 1.2),
            F("FE_KUNSTSTOFF_UW", "UW", "Kunststofffenster, Isolierverglasung, U_W",
                3.0, 3.0, 3.0, 1.9, 1.5),
            F("FE_KUNSTSTOFF_UG", "UG", "Kunststofffenster, Isolierverglasung, U_g",
                2.9, 2.9, 2.9, 1.4, 1.2),
            F("FE_METALL_UW", "UW", "Aluminium- oder Stahlfenster, Isolierverglasung, U_W",
                4.3, 4.3, 3.2, 1.9, 1.5),
            F("FE_METALL_UG", "UG", "Aluminium- oder Stahlfenster, Isolierverglasung, U_g",
                2.9, 2.9, 2.9, 1.4, 1.2),
        };
    }
}
