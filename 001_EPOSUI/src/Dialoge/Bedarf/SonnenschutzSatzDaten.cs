/*
 * Immutable record of one Sonnenschutz set, holding codes with their display texts, an optional Fc
 * value, the source and a delivery flag.
 */
namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Daten eines Sonnenschutzsatzes.
/// </summary>
public sealed record SonnenschutzSatzDaten(
    long Id,
    string Lage,
    string LageText,
    string VorrichtungText,
    string LichtText,
    string Glas,
    string GlasText,
    string GKlasse,
    string GKlasseText,
    double? Fc,
    string Quelle,
    bool Ausgeliefert)
{
    /// <summary>
    /// Joins only the five text fields with " · ", so an empty text still leaves its separators,
    /// giving "A ·  · C · D · E".
    /// </summary>
    public string Anzeige =>
        string.Join(" · ", LageText, VorrichtungText, LichtText, GlasText, GKlasseText);
}
