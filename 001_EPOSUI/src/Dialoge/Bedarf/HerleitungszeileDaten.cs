/*
 * A single immutable record carries nullable text, thickness, lambda, value and unit fields;
 * Schicht defaults to null.
 */
namespace EPOS.UI.Dialoge.Bedarf
{
    public sealed record HerleitungszeileDaten(string? Art, string? Text,
                                               string? Herkunft, double? DickeMm,
                                               double? Lambda, double? Wert,
                                               string? Einheit, string? Grund, int? Schicht = null);
}
