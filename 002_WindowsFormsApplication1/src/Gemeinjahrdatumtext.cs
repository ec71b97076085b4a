using System.Text.RegularExpressions;
using WindowsFormsApplication1;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Text wie <c>19.02.</c> zum Gemeinjahrestag und zurueck.
    /// <para>
    /// Die Zahl ist ein Kalendertag des Gemeinjahres (<c>19.02.</c> = Tag 50,
    /// Tag 365 = 31.12.), der Text nur dessen Schreibweise. Der 29.02. gehoert
    /// zu keinem Gemeinjahr; Tage ausserhalb 1..365 ergeben einen leeren Text.
    /// </para>
    /// </summary>
    public static class Gemeinjahrdatumtext
    {
        /// <summary>Muster <c>TT.MM.</c> mit optionalem vierstelligem Jahr.</summary>
        private static readonly Regex MUSTER = new(
            @"^\s*(?<tag>[0-9]{1,2})\s*[.,]\s*(?<monat>[0-9]{1,2})\s*(?:[.,]\s*(?<jahr>[0-9]{4})?)?\s*$",
            RegexOptions.CultureInvariant);

        /// <summary>
        /// Gemeinjahrestag aus einem Text wie <c>19.02.</c>, auch mit vierstelligem
        /// Jahr; der 29.02. gehoert zu keinem Gemeinjahr.
        /// </summary>
        public static bool Lesen(string text, out int jahrestag)
            => Lesen(text, out jahrestag, out _);

        /// <summary>
        /// Wie <see cref="Lesen(string,out int)"/>, meldet aber zusaetzlich, dass die
        /// angegebene Jahreszahl verworfen wurde.
        /// </summary>
        public static bool Lesen(string text, out int jahrestag, out bool jahrVerworfen)
        {
            jahrestag = 0;
            jahrVerworfen = false;
            // Separators may be '.' or ',', with whitespace around them, and the trailing
            // separator is optional. A year is accepted only after the second separator. "5,3"
            // parses as day 5, month 3.
            Match m = MUSTER.Match(text ?? "");
            if (!m.Success) return false;
            // Gemeinjahrestag takes the month first and the day second; "5,3" gives 5 + 31 + 28 =
            // 64.
            int tag = Feiertage.Gemeinjahrestag(
                int.Parse(m.Groups["monat"].Value, System.Globalization.CultureInfo.InvariantCulture),
                int.Parse(m.Groups["tag"].Value, System.Globalization.CultureInfo.InvariantCulture));
            // Dates such as 29.02., 31.04. or 00.05. are rejected here, and jahrestag stays 0.
            if (tag < 1) return false;
            jahrestag = tag;
            // Ein angegebenes Jahr bleibt ohne Bedeutung.
            jahrVerworfen = m.Groups["jahr"].Success;
            return true;
        }

        /// <summary>Schreibweise <c>TT.MM.</c> zum Gemeinjahrestag; leer sonst.</summary>
        public static string Anzeigetext(int? jahrestag)
        {
            // Null, or any day outside 1..365, gives an empty string.
            if (jahrestag is not int t || !Feiertage.Datum(t, out int monat, out int tag)) return "";
            // Day 50 gives "19.02.": both parts are zero-padded to two digits, each followed by a
            // dot.
            return tag.ToString("00", System.Globalization.CultureInfo.InvariantCulture) + "."
                 + monat.ToString("00", System.Globalization.CultureInfo.InvariantCulture) + ".";
        }
    }
}
