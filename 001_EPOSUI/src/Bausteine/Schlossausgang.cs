namespace EPOS.UI.Bausteine;

/// <summary>Ergebnis der Übergabe an das Schloss: ob geschrieben wurde, mit Status und Fehler.</summary>
public sealed record Schlossausgang(bool Geschrieben, string Status, string Fehler)
{
    /// <summary>
    /// Shared value for "nothing written": not written, with empty status and error text.
    /// </summary>
    public static readonly Schlossausgang Nichts = new(false, "", "");
}
