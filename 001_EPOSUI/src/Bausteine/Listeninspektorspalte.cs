using Microsoft.AspNetCore.Components;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Eine Spalte des Listeninspektors: das Tabellenkopf-Element, die Zelle zu
/// jedem Datensatz, die Ausrichtung, die gewünschte Breite und ob die Spalte
/// auf schmalen Schirmen ausgeblendet wird.
/// </summary>
public sealed record Listeninspektorspalte<TItem>(
    string Schluessel,
    string Kopf,
    RenderFragment<TItem> Zelle)
{
    /// <summary>
    /// Left unset, the alignment takes the default value of Spaltenausrichtung, so every column has
    /// an alignment even when none is given.
    /// </summary>
    public Spaltenausrichtung Ausrichtung { get; init; }

    /// <summary>
    /// Gewünschte Breite als CSS-Länge in Textform, etwa `"8rem"`, `"14%"`
    /// oder `"min-content"`.
    /// </summary>
    public string? Breite { get; init; }

    /// <summary>
    /// Blendet die Spalte auf schmalen Schirmen aus.
    /// </summary>
    public bool SchmalAusblenden { get; init; }

    /// <summary>
    /// Optionale Fußzeilenzelle der Spalte.
    /// </summary>
    public RenderFragment? Summe { get; init; }
}
