/*
 * Immutable record tying two string keys to an int list, a GebaeudeBauteilzeile and a flag.
 */
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Generated equality compares Dreiecke by list reference, not element by element.
    /// </summary>
    internal sealed record GebaeudeFlaechenzuordnung(
        string Flaechenkennung,
        string Raumkennung,
        IReadOnlyList<int> Dreiecke,
        GebaeudeBauteilzeile Zeile,
        bool Angehaengt);
}
