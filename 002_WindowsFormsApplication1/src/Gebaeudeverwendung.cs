namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Verwendung eines Gebäudes (Wohn- oder Nichtwohngebäude) in der gespeicherten Schreibweise
    /// und die Raumanteile, aus denen sie sich ableiten lässt.
    /// </summary>
    internal static partial class Gebaeudeverwendung
    {
        /// <summary>Ein Raum als Anteil an der Verwendung: seine Bezeichnung, Fläche und schon bekannte Klasse.</summary>
        internal sealed record Raumanteil(string Bezeichnung, double? FlaecheM2, Nutzungsklasse Klasse);

        /// <summary>Der gespeicherte Wert der Verwendung: Wohngebäude oder Nichtwohngebäude.</summary>
        internal static string Wert(bool wohngebaeude) =>
            wohngebaeude ? GebaeudeStammCtrl.VERWENDUNG_WOHN : GebaeudeStammCtrl.VERWENDUNG_NICHTWOHN;
    }
}
