/*
 * Immutable record bundling the values, per-part figures, verdict, waiver and notes of a
 * solar-entry check; Ueberschritten merges verdict and waiver into one flag.
 */
namespace WindowsFormsApplication1
{
    /// <summary>
    /// Fwg, SVorh, SZul and Bauart are nullable, so readers must handle absent values.
    /// </summary>
    public sealed record Sonneneintragsergebnis(
        double? Fwg,
        double? SVorh,
        double? SZul,
        System.Collections.Generic.IReadOnlyDictionary<Sonneneintragsanteil, double> Anteile,
        Bauart4108? Bauart,
        string Nachtlueftung,
        Sonneneintragsurteil Urteil,
        Sonneneintragsgrund Grund,
        Sonneneintragsverzicht Verzicht,
        Sonneneintragsgrund VerzichtGrund,
        System.Collections.Generic.IReadOnlyList<string> Hinweise)
    {
        /// <summary>
        /// Wahr, wenn das Urteil "Ueberschritten" lautet und kein Verzicht greift.
        /// </summary>
        public bool Ueberschritten => Urteil == Sonneneintragsurteil.Ueberschritten && Verzicht != Sonneneintragsverzicht.Verzicht;
    }
}
