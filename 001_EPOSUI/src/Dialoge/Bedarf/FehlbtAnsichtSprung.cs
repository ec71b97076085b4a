/*
 * Immutable record pairing a string identifier with a read-only list of integers.
 */
using System.Collections.Generic;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Generated equality compares Dreiecke by reference, not element by element.
/// </summary>
public sealed record FehlbtAnsichtSprung(
    string Raumkennung,
    IReadOnlyList<int> Dreiecke);
