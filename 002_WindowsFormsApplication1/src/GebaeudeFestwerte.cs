using System;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Feste Werte und Abgrenzungen des Gebäudemodells: Nutzung (Wohn- oder Nichtwohngebäude)
    /// und die Vorgaben des Sonnenschutzes nach DIN 4108-2 (Randbedingungen der thermischen
    /// Gebäudesimulation).
    /// </summary>
    public static class GebaeudeFestwerte
    {
        /// <summary>Strahlungsschwelle des Sonnenschutzes im Wohngebäude in W/m².</summary>
        public const double SCHWELLE_WOHNEN_WM2 = 300.0;

        /// <summary>Strahlungsschwelle des Sonnenschutzes im Nichtwohngebäude in W/m².</summary>
        public const double SCHWELLE_NICHTWOHNEN_WM2 = 200.0;

        /// <summary>Strahlungsschwelle nordorientierter Flächen im Wohngebäude in W/m².</summary>
        public const double SCHWELLE_NORD_WOHNEN_WM2 = 100.0;

        /// <summary>Strahlungsschwelle nordorientierter Flächen im Nichtwohngebäude in W/m².</summary>
        public const double SCHWELLE_NORD_NICHTWOHNEN_WM2 = 150.0;

        /// <summary>Halbe Breite des Nordsektors um Nord (Nordwest bis Nordost) in Grad.</summary>
        public const double NORDSEKTOR_HALB_GRAD = 67.5;

        /// <summary>Ab dieser Neigung (Grad gegen die Waagerechte) hat eine Fläche eine Orientierung.</summary>
        public const double NORDSEKTOR_NEIGUNG_MIN_GRAD = 60.0;

        /// <summary>
        /// Bezeichnet die Verwendung ein Nichtwohngebäude? Erkannt werden die gespeicherten Werte
        /// „Nicht Wohngebaeude" und „NICHTWOHNEN" (ohne Rücksicht auf Groß-/Kleinschreibung,
        /// Leerzeichen, Binde- und Unterstriche); alles andere, auch keine Angabe, ist Wohnen.
        /// </summary>
        public static bool Nichtwohngebaeude(string? verwendung)
        {
            if (string.IsNullOrWhiteSpace(verwendung)) return false;
            string t = verwendung.Trim().ToLowerInvariant()
                .Replace(" ", "").Replace("-", "").Replace("_", "");
            return t.StartsWith("nichtwohn", StringComparison.Ordinal)
                || t.StartsWith("nonresid", StringComparison.Ordinal);
        }

        /// <summary>
        /// Liegt die Fläche im Nordsektor (Nordwest über Nord bis Nordost, Azimut 0 = Nord)? Nur
        /// Flächen ab 60° Neigung haben eine Orientierung; ein unbekannter Azimut (NaN) liegt nicht
        /// im Nordsektor.
        /// </summary>
        public static bool SonnenschutzNordsektor(double azimutGrad, double neigungGrad)
        {
            if (double.IsNaN(azimutGrad) || double.IsNaN(neigungGrad)) return false;
            if (neigungGrad < NORDSEKTOR_NEIGUNG_MIN_GRAD) return false;
            double a = (azimutGrad % 360 + 360) % 360;
            return a <= NORDSEKTOR_HALB_GRAD || a >= 360 - NORDSEKTOR_HALB_GRAD;
        }

        /// <summary>
        /// Die Strahlungsschwelle, ab der der Sonnenschutz schließt, in W/m²: 300 im Wohn- und
        /// 200 im Nichtwohngebäude, im Nordsektor 100 bzw. 150.
        /// </summary>
        public static double SonnenschutzSchwelleVorgabe(double azimutGrad, double neigungGrad, bool nichtwohn)
        {
            bool nord = SonnenschutzNordsektor(azimutGrad, neigungGrad);
            if (nichtwohn) return nord ? SCHWELLE_NORD_NICHTWOHNEN_WM2 : SCHWELLE_NICHTWOHNEN_WM2;
            return nord ? SCHWELLE_NORD_WOHNEN_WM2 : SCHWELLE_WOHNEN_WM2;
        }
    }
}
