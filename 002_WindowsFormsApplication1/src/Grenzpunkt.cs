namespace WindowsFormsApplication1;

/// <summary>Schichtgrenze im Bauteil mit Sd-Lage, Temperatur,
/// Sättigungsdampfdruck und Dampfdruck.</summary>
public sealed record Grenzpunkt(
    int Index, double Sd_M, double Theta_C, double PSat_Pa, double P_Pa)
{
    /// <summary>
    /// -1 means no layer on that side, i.e. a surface boundary.
    /// </summary>
    public int SchichtInnen { get; init; } = -1;
    public int SchichtAussen { get; init; } = -1;
    public bool Teilgrenze { get; init; }
}
