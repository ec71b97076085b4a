/*
 * Immutable record bundling two Stammblattwert lists, column names with row strings, two
 * Zeichenmodell instances, two further strings and an optional Hinweis.
 */
using EPOS.UI.Bausteine;
using WindowsFormsApplication1.Zeichnung;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Each inner Zeilen list is one row, and nothing checks its length against Spalten.
/// </summary>
public sealed record KaeltemaschineTypkennfeldAnsicht(
    string Bezeichner,
    IReadOnlyList<Stammblattwert> Nennwerte, IReadOnlyList<Stammblattwert> Teillast,
    IReadOnlyList<string> Spalten, IReadOnlyList<IReadOnlyList<string>> Zeilen,
    Zeichenmodell Bild1, Zeichenmodell Bild2,
    string Reiter1, string Reiter2, string? Hinweis);
