/*
 * Immutable record grouping string keys, a triangle index list and a Flaechengruppe.
 */
using System.Collections.Generic;

namespace WindowsFormsApplication1;

/// <summary>
/// Record equality compares Dreiecksindizes by list reference, not by element contents.
/// </summary>
internal sealed record Flaechengruppenzeile(
    string Raumkennung,
    IReadOnlyList<int> Dreiecksindizes,
    Flaechengruppe Gruppe,
    string Bauteilkennung,
    string Beleg);
