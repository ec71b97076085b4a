/*
 * Immutable value record of three strings: a code, its text and a Normstelle.
 */
namespace EPOS.UI.Dialoge.Bedarf
{
    public sealed record FeuchtegrundDaten(
    string Code,
    string Text,
    string Normstelle);
}
