namespace WindowsFormsApplication1;

/// <summary>
/// Nachbarraum eines Bauteils.
/// </summary>
internal sealed class AbbildNachbar
{
    /// <summary>
    /// A null kennung becomes ""; a blank sicht becomes null, otherwise it is trimmed.
    /// </summary>
    public AbbildNachbar(string kennung, string? sicht)
    {
        Kennung = kennung ?? "";
        Sicht = string.IsNullOrWhiteSpace(sicht) ? null : sicht.Trim();
    }

    /// <summary>Backbone-Kennung des Nachbarn.</summary>
    public string Kennung { get; }

    public string? Sicht { get; }
}
