using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Ordnet ein Baujahr der Baualtersklasse A (älter) bis M (jünger) der deutschen
    /// Gebäudetypologie zu.
    /// </summary>
    public static class Baujahrregel
    {
        /// <summary>
        /// Das letzte Baujahr je Klasse A bis L; alles danach ist Klasse M.
        /// </summary>
        public static readonly IReadOnlyList<(char Klasse, int BisJahr)> GRENZEN = new[]
        {
            ('A', 1859), ('B', 1918), ('C', 1948), ('D', 1957), ('E', 1968), ('F', 1978),
            ('G', 1983), ('H', 1994), ('I', 2001), ('J', 2009), ('K', 2015), ('L', 2020),
        };

        /// <summary>Die jüngste Klasse.</summary>
        public const char JUENGSTE = 'M';

        /// <summary>Das erste Baujahr, das noch als Baujahr gilt.</summary>
        public const int JAHR_MIN = 1500;

        /// <summary>Das letzte Baujahr, das noch als Baujahr gilt.</summary>
        public const int JAHR_MAX = 2100;

        /// <summary>
        /// Die Baualtersklasse des Jahres; null für ein Jahr außerhalb 1500 bis 2100.
        /// </summary>
        public static char? Klasse(int jahr)
        {
            if (jahr < JAHR_MIN || jahr > JAHR_MAX) return null;
            foreach (var (klasse, bis) in GRENZEN)
                if (jahr <= bis) return klasse;
            return JUENGSTE;
        }
    }
}
