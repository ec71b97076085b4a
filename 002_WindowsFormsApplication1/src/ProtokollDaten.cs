/*
 * Describes cooling type days and how the months of a year map to them. Each Kaeltetyptag carries
 * a number, a label, 24 hourly values and a daily quantity. KaeltetyptagEingabe collects these
 * days and holds a 12 by 3 matrix whose cells point to day numbers, with 0 as an empty cell. Leer
 * tells whether anything was supplied at all, and Pruefen validates the whole input and returns
 * the first error text or null.
 */
namespace WindowsFormsApplication1
{
    // Eine Kaeltetyptag-Stundenzeile im Strang "Kaelte laden".
    public sealed class Kaeltetyptag
    {
        public int Nr { get; set; }
        public string Bezeichner { get; set; } = "";
        public double[] Stunden { get; set; } = new double[24];
        public double Tagesmenge { get; set; } = 1.0;

        /// <summary>
        /// Adds up the hourly values and returns 0 when Stunden is null; 24 values of 0.5 give 12.
        /// The array length is not checked here.
        /// </summary>
        public double Formsumme()
        {
            double summe = 0.0;
            if (Stunden != null)
                foreach (double wert in Stunden) summe += wert;
            return summe;
        }
    }

    // Lieferung eines Typtag-Anbieters. Eine Zeile ist ein Tag; die Stunden
    // gehoeren zum Formfaktor, die Tagesmenge zu Exergie und Wasser. Die Matrix
    // laesst Zellen leer und mappt sonst auf Typtag.Nr.
    public sealed class KaeltetyptagEingabe
    {
        public System.Collections.Generic.List<Kaeltetyptag> Typtage { get; } =
            new System.Collections.Generic.List<Kaeltetyptag>();

        /// <summary>
        /// Rows are months 0 to 11 and columns index KaeltetyptagSchema.TAGESARTEN; a new instance
        /// is all zeros, so every cell starts empty.
        /// </summary>
        public int[,] Matrix { get; } = new int[12, 3];

        /// <summary>
        /// Linear search that returns the first day with the number, or null; with duplicates the
        /// first one wins.
        /// </summary>
        public Kaeltetyptag Typtag(int nr)
        {
            foreach (Kaeltetyptag tag in Typtage)
                if (tag.Nr == nr) return tag;
            return null;
        }

        // Leer, wenn keine Typtage vorliegen und die Matrix nur Nullen enthaelt.
        public bool Leer
        {
            get
            {
                if (Typtage.Count > 0) return false;
                int[,] matrix = Matrix;
                int obereZeile = matrix.GetUpperBound(0);
                int oberesFeld = matrix.GetUpperBound(1);
                for (int zeile = matrix.GetLowerBound(0); zeile <= obereZeile; zeile++)
                    for (int feld = matrix.GetLowerBound(1); feld <= oberesFeld; feld++)
                        if (matrix[zeile, feld] != 0) return false;
                return true;
            }
        }

        // Prueft die Typtage und dass die Matrix nur auf vorhandene Tage
        // verweist; null, wenn alles zulaessig ist.
        public string Pruefen()
        {
            // Checks run in order and return at the first failure, so only one message is reported
            // at a time.
            if (Typtage.Count > 6)
                return "Hoechstens 6 Typtage";
            System.Collections.Generic.HashSet<int> vorhanden = new System.Collections.Generic.HashSet<int>();
            foreach (Kaeltetyptag tag in Typtage)
            {
                if (tag == null) return "Leerer Typtag";
                if (tag.Nr < 1 || tag.Nr > 6)
                    return $"Typtag-Nummer {tag.Nr} ausserhalb 1 ... 6";
                // Add returns false for a number seen before, which flags duplicates and also
                // collects the valid numbers for the matrix check below.
                if (!vorhanden.Add(tag.Nr)) return $"Typtag-Nummer {tag.Nr} doppelt";
                if (string.IsNullOrWhiteSpace(tag.Bezeichner)) return $"Typtag {tag.Nr} ohne Bezeichner";
                if (tag.Stunden == null || tag.Stunden.Length != 24)
                    return $"Typtag {tag.Nr} ohne 24 Stundenwerte";
                // Zero is allowed, but negative, NaN or infinite hours reject the whole input.
                foreach (double stunde in tag.Stunden)
                    if (double.IsNaN(stunde) || double.IsInfinity(stunde) || stunde < 0)
                        return $"Typtag {tag.Nr} mit unzulaessigem Stundenwert";
                if (double.IsNaN(tag.Tagesmenge) || double.IsInfinity(tag.Tagesmenge) || tag.Tagesmenge < 0)
                    return $"Typtag {tag.Nr} mit unzulaessiger Tagesmenge";
            }
            for (int monat = 0; monat < 12; monat++)
                for (int art = 0; art < 3; art++)
                {
                    int nr = Matrix[monat, art];
                    // Zero cells are skipped as empty. The month in the message is 1-based, so
                    // Matrix[2,1] = 4 with no day 4 reports month 3 and TAGESARTEN[1].
                    if (nr != 0 && !vorhanden.Contains(nr))
                        return $"Matrixzelle Monat {monat + 1}/{KaeltetyptagSchema.TAGESARTEN[art]} zeigt auf fehlenden Typtag {nr}";
                }
            return null;
        }
    }
}
