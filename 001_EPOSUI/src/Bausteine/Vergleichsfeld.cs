namespace EPOS.UI.Bausteine;

/// <summary>
/// Ein vom Besucher markiertes Feld beim Vergleich: welches Datum und wo es
/// steht.
///
/// Die Markierung ist ein flüchtiger Besuchereingriff — Auswahl, was in den
/// Vergleich kommt, Sitzungszustand. Die Werte selbst ändert sie nie.
/// </summary>
public sealed record Vergleichsfeld(
    string Schluessel,   // Registerschlüssel der Kennzahl
    string Name,         // sichtbare Bezeichnung der Zeile
    string Wert);        // der ausgewiesene Anzeigewert
