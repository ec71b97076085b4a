namespace WindowsFormsApplication1;

/// <summary>
/// Ursprung des aufgelösten Profils: Art der Auflösung und optional der
/// verwendete Schlüssel.
/// </summary>
internal sealed record Profilquelle(string Art, string? Schluessel = null)
{
    /// <summary>
    /// Gegen den Katalog aufgelöst.
    /// </summary>
    internal const string DATEI = "DATEI";

    /// <summary>
    /// Auflösung über gespeicherte Zuordnungen.
    /// </summary>
    internal const string GESPEICHERT = "GESPEICHERT";

    /// <summary>
    /// Von Hand angegeben.
    /// </summary>
    internal const string HAND = "HAND";

    /// <summary>
    /// A shared instance for hand-entered profiles, with no key. Because these are records, a new
    /// Profilquelle(HAND) compares equal to it.
    /// </summary>
    internal static readonly Profilquelle Hand = new(HAND);
}
