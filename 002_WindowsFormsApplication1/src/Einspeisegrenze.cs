using System;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Grenze der Netzeinspeisung: ein Wert in kW oder in Prozent der installierten Leistung;
    /// ohne Wert gibt es keine Grenze.
    /// </summary>
    public sealed record Einspeisegrenze(double? Wert, string Einheit)
    {
        /// <summary>Keine Grenze.</summary>
        public static Einspeisegrenze Keine { get; } = new Einspeisegrenze(null, "kW");

        /// <summary>Die Grenze ist in Prozent angegeben.</summary>
        public bool InProzent => string.Equals((Einheit ?? "").Trim(), "%", StringComparison.Ordinal);
    }
}
