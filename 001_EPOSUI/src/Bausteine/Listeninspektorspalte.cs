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

/// <summary>Wie die Zellen einer Spalte des Listeninspektors ausgerichtet sind.</summary>
public enum Spaltenausrichtung
{
    Links,
    Rechts,
    Mitte,
}

/// <summary>Die Markierung einer Zeile des Listeninspektors.</summary>
public enum Zeilenmarke
{
    /// <summary>Ohne Markierung.</summary>
    Keine,

    /// <summary>Die Zeile hat einen Hinweis.</summary>
    Hinweis,

    /// <summary>Die Zeile hat einen Fehler.</summary>
    Fehler,
}
