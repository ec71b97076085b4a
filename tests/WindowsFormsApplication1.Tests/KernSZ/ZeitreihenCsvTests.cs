/*
 * Checks how ZeitreihenCsv makes cell text safe for a chosen separator, and how it derives a file
 * stem from a name.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests
{
    public class ZeitreihenCsvTests
    {
        /// <summary>
        /// Quoting happens only when the cell holds the active separator or a quote, and inner
        /// quotes are doubled. A leading = or - gets an apostrophe so spreadsheets do not evaluate
        /// it.
        /// </summary>
        [Theory]
        [InlineData("Halle 1", ";", "Halle 1")]
        [InlineData("a;b", ";", "\"a;b\"")]
        [InlineData("a;b", ",", "a;b")]
        [InlineData("Zone \"Nord\"", ";", "\"Zone \"\"Nord\"\"\"")]
        [InlineData("=SUMME(A1)", ";", "'=SUMME(A1)")]
        [InlineData("-1+2", ";", "'-1+2")]
        public void Zelle_wird_gegen_Trennzeichen_Anfuehrung_und_Formel_entschaerft(string text, string trenn, string erwartet)
            => Assert.Equal(erwartet, ZeitreihenCsv.Entschaerft(text, trenn));

        /// <summary>
        /// Blanks and characters not allowed in file names become single underscores, and the ends
        /// are trimmed. A name with nothing usable left, or null, gets STAMM_LEER.
        /// </summary>
        [Theory]
        [InlineData("Schule Nord", "Schule_Nord")]
        [InlineData("  Halle: 1/2  ", "Halle_1_2")]
        [InlineData("???", ZeitreihenCsv.STAMM_LEER)]
        [InlineData(null, ZeitreihenCsv.STAMM_LEER)]
        public void Dateistamm_ersetzt_ungueltige_Zeichen_und_hat_einen_Ersatz(string? name, string erwartet)
            => Assert.Equal(erwartet, ZeitreihenCsv.Dateistamm(name));
    }
}
