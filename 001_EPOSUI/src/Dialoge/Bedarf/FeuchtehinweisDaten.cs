/*
 * Immutable value record pairing a Code with its Text; equality compares both.
 */
namespace EPOS.UI.Dialoge.Bedarf
{
    public sealed record FeuchtehinweisDaten(
    string Code,
    string Text);
}
