using System;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Gebäudekatalog (<c>Tab_Gebaeude_STAMM</c>) und die Projektkopien der Gebäude
    /// (<c>Tab_Gebaeude</c>).
    /// </summary>
    public static partial class GebaeudeStammCtrl
    {
        public const string TABLE = "Tab_Gebaeude_STAMM";
        public const string TABLE_PROJ = "Tab_Gebaeude";

        /// <summary>Die gespeicherten Werte der Verwendung eines Gebäudes.</summary>
        public const string VERWENDUNG_WOHN = "Wohngebaeude";
        public const string VERWENDUNG_NICHTWOHN = "Nicht Wohngebaeude";

        /// <summary>Der angezeigte Text einer gespeicherten Verwendung; ein unbekannter Wert bleibt stehen.</summary>
        public static string Verwendungstext(string verwendung)
        {
            string wert = (verwendung ?? "").Trim();
            if (string.Equals(wert, VERWENDUNG_WOHN, StringComparison.Ordinal)) return Resource.GEBK_VERWENDUNG_WOHN;
            if (string.Equals(wert, VERWENDUNG_NICHTWOHN, StringComparison.Ordinal)) return Resource.GEBK_VERWENDUNG_NICHTWOHN;
            return wert;
        }
    }
}
