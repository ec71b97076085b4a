namespace WindowsFormsApplication1;

/// <summary>
/// Ein Schritt des Schnelllaufs: das Bauteil, sein Pruefvorschlag sowie
/// U-Wert und Stufe nach dem Schnelllauf.
/// </summary>
internal sealed record Schnellschritt(BauteilModel Bauteil, Pruefvorschlag Vorschlag,
    double? UNachher, char StufeNachher);
