using System;

namespace WindowsFormsApplication1
{
    /// <summary>Angaben des Solarkreises eines Kollektorsatzes.</summary>
    public static class Solarkreis
    {
        public const string APERTUR = "apertur";
        public const string BRUTTO = "brutto";

        /// <summary>
        /// Die Bezugsfläche der Kennwerte in Normalform: „brutto“ (Groß-/Kleinschreibung egal), sonst „apertur“.
        /// </summary>
        public static string Bezugsflaeche(string wert)
            => string.Equals((wert ?? "").Trim(), BRUTTO, StringComparison.OrdinalIgnoreCase) ? BRUTTO : APERTUR;
    }
}
