using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Spaltenköpfe der Fahrplan- und Ergebnisspalten, die die Schemaschritte anlegen:
    /// Stundenzahlen eines Jahres und nicht negative Mengen, jeweils nullbar
    /// (<c>NULL</c> = nicht erhoben).
    /// </summary>
    public static class AnlagenfahrplanSchema
    {
        /// <summary>Die Stunden eines Jahres ohne Schalttag (365 × 24), die größte Stundenzahl eines Jahreslaufs.</summary>
        public const int STUNDEN_JAHR = 8760;

        /// <summary>Eine Stundenzahl: ganzzahlig, <c>NULL</c> oder 0 bis 8760.</summary>
        public static string Stunden(string spalte)
        {
            return "INTEGER CHECK (" + Q(spalte) + " IS NULL OR " + Q(spalte) + " BETWEEN 0 AND "
                + STUNDEN_JAHR.ToString(CultureInfo.InvariantCulture) + ")";
        }

        /// <summary>Eine Menge: reell, <c>NULL</c> oder nicht negativ.</summary>
        public static string NichtNegativ(string spalte)
        {
            return "REAL CHECK (" + Q(spalte) + " IS NULL OR " + Q(spalte) + " >= 0)";
        }

        private static string Q(string s)
        {
            return "\"" + s + "\"";
        }
    }
}
