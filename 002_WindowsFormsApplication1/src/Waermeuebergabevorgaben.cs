using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Übergabearten der Wärme- und der Kälteseite (Spalten <c>Uebergabe_Art</c> und
    /// <c>Kuehl_Uebergabe_Art</c>) mit ihren Vorgabewerten für Exponent und Auslegung
    /// Vorlauf/Rücklauf, dazu die Vorgaben der Heizkurve und des Reglers und die Stufen der
    /// Anlagenkopplung. Ein leeres Feld am Gebäude oder an der Zone rechnet mit diesen Werten.
    /// Die ideale Übergabe (<c>IDEAL</c>) rechnet keinen Kreis und hat daher keine Werte.
    /// </summary>
    public static class Waermeuebergabevorgaben
    {
        /// <summary>Exponent und Auslegung Vorlauf/Rücklauf [°C] einer rechnenden Übergabeart.</summary>
        private sealed record Kennwerte(double Exponent, double Vorlauf, double Ruecklauf);

        /// <summary>
        /// Die Wärmeübergabearten in Listenfolge. Heizkörper 70/55 °C wie der Auslegungsfall der
        /// <see cref="Heizkurve"/>, Exponent 1,3; Flächenheizung 35/28 °C, Exponent 1,1;
        /// Konvektor 70/55 °C, Exponent 1,4.
        /// </summary>
        private static readonly (string Art, Kennwerte Werte)[] WAERME =
        {
            ("IDEAL", null),
            ("RADIATOR", new Kennwerte(1.3, 70d, 55d)),
            ("FLAECHE", new Kennwerte(1.1, 35d, 28d)),
            ("KONVEKTOR", new Kennwerte(1.4, 70d, 55d)),
        };

        /// <summary>
        /// Die Kälteübergabearten in Listenfolge: Kühldecke 16/19 °C und Flächenkühlung 18/21 °C,
        /// Exponent 1,1; Gebläsekonvektor 6/12 °C, Exponent 1,0.
        /// </summary>
        private static readonly (string Art, Kennwerte Werte)[] KAELTE =
        {
            ("IDEAL", null),
            ("KUEHLDECKE", new Kennwerte(1.1, 16d, 19d)),
            ("FLAECHENKUEHLUNG", new Kennwerte(1.1, 18d, 21d)),
            ("GEBLAESEKONVEKTOR", new Kennwerte(1.0, 6d, 12d)),
        };

        /// <summary>Die Schlüssel der Wärmeübergabearten in Listenfolge.</summary>
        public static IReadOnlyList<string> Arten { get; } = WAERME.Select(e => e.Art).ToArray();

        /// <summary>Die Schlüssel der Kälteübergabearten in Listenfolge.</summary>
        public static IReadOnlyList<string> KuehlArten { get; } = KAELTE.Select(e => e.Art).ToArray();

        /// <summary>Niveau der Heizkurve [K]: ohne Verschiebung trifft die Kurve den Auslegungsvorlauf.</summary>
        public const double HeizkurveNiveau = 0d;

        /// <summary>Steilheit der Heizkurve: 1 gibt bei Volllast den Auslegungsvorlauf.</summary>
        public const double HeizkurveSteilheit = 1d;

        /// <summary>Proportionalband des Raumreglers [K].</summary>
        public const double Proportionalband = 2d;

        /// <summary>Rechnet die Wärmeübergabeart einen Kreis? Nein ohne Art, bei IDEAL und bei unbekannter Art.</summary>
        public static bool ArtRechnet(string art) => Werte(WAERME, art) != null;

        /// <summary>Rechnet die Kälteübergabeart einen Kreis? Nein ohne Art, bei IDEAL und bei unbekannter Art.</summary>
        public static bool KuehlArtRechnet(string art) => Werte(KAELTE, art) != null;

        /// <summary>Der Vorgabeexponent der Wärmeübergabeart; null, wenn sie nicht rechnet.</summary>
        public static double? Exponent(string art) => Werte(WAERME, art)?.Exponent;

        /// <summary>Der Vorgabe-Auslegungsvorlauf [°C] der Wärmeübergabeart; null, wenn sie nicht rechnet.</summary>
        public static double? Vorlauf(string art) => Werte(WAERME, art)?.Vorlauf;

        /// <summary>Der Vorgabe-Auslegungsrücklauf [°C] der Wärmeübergabeart; null, wenn sie nicht rechnet.</summary>
        public static double? Ruecklauf(string art) => Werte(WAERME, art)?.Ruecklauf;

        /// <summary>Der Vorgabeexponent der Kälteübergabeart; null, wenn sie nicht rechnet.</summary>
        public static double? KuehlExponent(string art) => Werte(KAELTE, art)?.Exponent;

        /// <summary>Der Vorgabe-Auslegungsvorlauf [°C] der Kälteübergabeart; null, wenn sie nicht rechnet.</summary>
        public static double? KuehlVorlauf(string art) => Werte(KAELTE, art)?.Vorlauf;

        /// <summary>Der Vorgabe-Auslegungsrücklauf [°C] der Kälteübergabeart; null, wenn sie nicht rechnet.</summary>
        public static double? KuehlRuecklauf(string art) => Werte(KAELTE, art)?.Ruecklauf;

        /// <summary>
        /// Der Name einer Kälteübergabeart; ohne Art die ideale Übergabe, eine unbekannte Art
        /// erscheint mit ihrem Schlüssel.
        /// </summary>
        public static string KuehlAnzeigename(string art) => art switch
        {
            null or "" or "IDEAL" => MyResource.Resource.GEBK_KUEHLUEBERGABE_IDEAL,
            "KUEHLDECKE" => MyResource.Resource.GEBK_KUEHLUEBERGABE_KUEHLDECKE,
            "FLAECHENKUEHLUNG" => MyResource.Resource.GEBK_KUEHLUEBERGABE_FLAECHENKUEHLUNG,
            "GEBLAESEKONVEKTOR" => MyResource.Resource.GEBK_KUEHLUEBERGABE_GEBLAESEKONVEKTOR,
            _ => art,
        };

        /// <summary>
        /// Die Stufen der Anlagenkopplung (Spalte <c>Anlagenkopplung</c>, <see cref="KonfigurationCtrl"/>)
        /// in Listenfolge, „AUS“ zuerst.
        /// </summary>
        public static IReadOnlyList<string> Stufen { get; } = new[] { "AUS", "AK1", "AK2", "AK3" };

        /// <summary>
        /// Die Stufen, deren Rechenweg der Kern führt: AK1 (Heizkreis), AK2 (Zeitprogramm),
        /// AK3 (<see cref="Ak3Kernstufe"/>).
        /// </summary>
        private static readonly HashSet<string> GEBAUT = new(StringComparer.Ordinal) { "AUS", "AK1", "AK2", "AK3" };

        /// <summary>Ist die Stufe wählbar? Ohne Stufe gilt „AUS“; eine unbekannte Stufe ist es nicht.</summary>
        public static bool StufeGebaut(string stufe) => GEBAUT.Contains(string.IsNullOrEmpty(stufe) ? "AUS" : stufe);

        /// <summary>Die Kennwerte der Art in der Tafel; null ohne Art, für IDEAL und für unbekannte Arten.</summary>
        private static Kennwerte Werte((string Art, Kennwerte Werte)[] tafel, string art)
        {
            if (string.IsNullOrEmpty(art)) return null;
            foreach (var e in tafel)
                if (string.Equals(e.Art, art, StringComparison.Ordinal)) return e.Werte;
            return null;
        }
    }
}
