using System.Collections.Generic;
using System.Globalization;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die plausiblen Bereiche der Gerätegrenzen: die Arbeitsbereiche einer Wärmepumpe (Spreizung,
    /// Mindestvolumenstrom, Rücklauf) und der höchste Rücklauf eines BHKW. Ein Wert außerhalb ist ein
    /// Hinweis, kein Fehler des Geräts; ein fehlender Wert liegt immer im Bereich.
    /// </summary>
    public static class GeraetegrenzWerte
    {
        /// <summary>Ein Bereich von <see cref="Von"/> bis <see cref="Bis"/> einschließlich der Grenzen.</summary>
        public readonly record struct Bereich(double Von, double Bis)
        {
            /// <summary>true, wenn der Wert fehlt oder in den Grenzen liegt.</summary>
            public bool Enthaelt(double? wert) => wert == null || (wert >= Von && wert <= Bis);
        }

        /// <summary>
        /// Die Bereiche der WP-Gerätegrenzen in der Reihenfolge Spreizung Auslegung, Spreizung max.,
        /// Spreizung min. [K], Mindestvolumenstrom [%], Rücklauf max., Bezugsrücklauf [°C],
        /// Abwertung [%/K].
        /// </summary>
        public static readonly IReadOnlyList<Bereich> WP_BEREICHE = new[]
        {
            new Bereich(2, 15),
            new Bereich(2, 20),
            new Bereich(1, 15),
            new Bereich(0, 100),
            new Bereich(20, 85),
            new Bereich(15, 75),
            new Bereich(0, 10),
        };

        /// <summary>Der Bereich des höchsten BHKW-Rücklaufs (Abschaltgrenze) [°C].</summary>
        public static readonly Bereich BHKW_RUECKLAUF_MAX = new(30, 95);

        /// <summary>
        /// Der Verstoß des höchsten BHKW-Rücklaufs gegen seinen Bereich als Meldung; <c>null</c>,
        /// wenn er fehlt (keine Grenze) oder im Bereich liegt.
        /// </summary>
        public static string BhkwVerstoss(double? ruecklaufMax)
        {
            if (BHKW_RUECKLAUF_MAX.Enthaelt(ruecklaufMax)) return null;
            CultureInfo kultur = CultureInfo.CurrentCulture;
            return string.Format(kultur, Resource.WPS_HINT_GRENZE_BEREICH, Resource.BHKWK_LBL_RUECKLAUF_MAX,
                BHKW_RUECKLAUF_MAX.Von.ToString(kultur), BHKW_RUECKLAUF_MAX.Bis.ToString(kultur));
        }

        /// <summary>
        /// Der Auslegungsrücklauf erreicht die Abschaltgrenze: bei diesem Rücklauf liefert das BHKW
        /// nichts. Fehlt einer der Werte, gibt es keinen Hinweis.
        /// </summary>
        public static bool BhkwAuslegungHinweis(double? ruecklauf, double? ruecklaufMax)
            => ruecklauf != null && ruecklaufMax != null && ruecklauf.Value >= ruecklaufMax.Value;
    }
}
