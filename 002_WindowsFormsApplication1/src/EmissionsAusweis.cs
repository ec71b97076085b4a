using System;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Bezugsgröße, in der Emissionen ausgewiesen werden: „CO2" (Kohlendioxid) oder
    /// „CO2e" (CO₂-Äquivalent).
    /// </summary>
    public static partial class EmissionsAusweis
    {
        /// <summary>Ausweis als Kohlendioxid.</summary>
        public const string CO2 = "CO2";

        /// <summary>Ausweis als CO₂-Äquivalent.</summary>
        public const string CO2E = "CO2e";

        /// <summary>Weist der Modus CO₂-Äquivalente aus? Groß-/Kleinschreibung zählt nicht.</summary>
        public static bool IstAequivalent(string? modus)
            => string.Equals((modus ?? "").Trim(), CO2E, StringComparison.OrdinalIgnoreCase);
    }
}
