namespace WindowsFormsApplication1;

/// <summary>
/// Prüfung der Zoneneigenschaften auf Lücken.
/// </summary>
public static class ZonenLuecken
{
    /// <summary>
    /// Kein Nutzungsprofil, keine Kalendernutzung, kein Vorgabeprofil und keine eigenen
    /// Konditionierungswerte.
    /// </summary>
    public static bool OhneKonditionierung(
        string? nutzungsprofil,
        string? kalendernutzung,
        string? vorgabeprofil,
        bool eigeneKonditionierung)
        => string.IsNullOrWhiteSpace(nutzungsprofil)
            && string.IsNullOrWhiteSpace(kalendernutzung)
            && string.IsNullOrWhiteSpace(vorgabeprofil)
            && !eigeneKonditionierung;
}
