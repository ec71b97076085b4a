/*
 * Formats a count with a singular or plural pattern.
 */
namespace WindowsFormsApplication1
{
    /// <summary>Mehrzahl-Bildung für Anzahl-Texte.</summary>
    public static class Mehrzahl
    {
        /// <summary>
        /// Only 1 takes einzahl, 0 and 2 take mehrzahl; a null pattern shows just the number.
        /// </summary>
        public static string Text(int anzahl, string einzahl,
                                   string mehrzahl)
            => string.Format(System.Globalization.CultureInfo.CurrentCulture,
                             anzahl == 1 ? einzahl ?? "{0}"
                                         : mehrzahl ?? "{0}",
                             anzahl);
    }
}
