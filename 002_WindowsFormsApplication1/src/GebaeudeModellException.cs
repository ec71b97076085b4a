namespace WindowsFormsApplication1;

/// <summary>
/// Ausnahme einer Gebaeude-Berechnung. Traegt den Fehlergrund und einen
/// Klartext.
/// </summary>
internal sealed class GebaeudeModellException(GebaeudeModellFehler grund, string meldung)
    : Exception(meldung)
{
    /// <summary>
    /// Lets callers branch on the failure reason without parsing the message.
    /// </summary>
    internal GebaeudeModellFehler Grund { get; } = grund;
}
