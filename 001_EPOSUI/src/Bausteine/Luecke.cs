namespace EPOS.UI.Bausteine;

/// <summary>
/// Ein Punkt der Vollständigkeitsleiste: eine konkrete Stelle, an der eine
/// Seite Arbeit verlangt. `Anzahl` zählt die Fundstellen, `Aktion` nennt, was
/// der Bearbeiter anfassen soll – oder wohin der Verweis führt.
/// </summary>
public sealed record Luecke(string Art, int Anzahl, string Text, string Aktion, string? Anker = null)
{
    /// <summary>
    /// Values for Art. IstLuecke compares them exactly and case-sensitively, so only FEHLT and
    /// TEILWEISE with Anzahl above zero count as a gap; VOLLSTAENDIG, any other text and zero or
    /// negative counts never do.
    /// </summary>
    public const string FEHLT = "fehlt";
    public const string TEILWEISE = "teilweise";
    public const string VOLLSTAENDIG = "vollstaendig";

    /// <summary>
    /// Optionale Sorte der Lücke; ohne Angabe bleibt sie leer.
    /// </summary>
    public string? Sorte { get; init; }

    /// <summary>Sorte: ohne Bauteil.</summary>
    public const string SORTE_OHNE_BAUTEIL = "ohne_bauteil";

    /// <summary>Sorte: ohne Werte.</summary>
    public const string SORTE_OHNE_WERTE = "ohne_werte";

    /// <summary>Sorte: innen.</summary>
    public const string SORTE_INNEN = "innen";

    /// <summary>Sorte: ohne Aufbau.</summary>
    public const string SORTE_OHNE_AUFBAU = "ohne_aufbau";

    /// <summary>
    /// Steht noch Arbeit aus? Nur „fehlt" und „teilweise" mit mindestens
    /// einer Fundstelle zählen als Lücke.
    /// </summary>
    public bool IstLuecke => Anzahl > 0 && Art is FEHLT or TEILWEISE;
}
