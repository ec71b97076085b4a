/*
 * Stores one result per integer index, kept sorted by index, so Alle lists them in ascending index
 * order.
 */
namespace WindowsFormsApplication1;

/// <summary>
/// Traegt die von den Gebaeude-Modellen erzeugten Ergebnisse, nach
/// Gebaeude-Index sortiert.
/// </summary>
internal sealed class GebaeudeErgebnistraeger
{
    internal void Setzen(int index, GebaeudeModellErgebnis ergebnis)
    {
        ArgumentNullException.ThrowIfNull(ergebnis);
        // Setting an index again replaces its earlier result instead of throwing.
        _ergebnisse[index] = ergebnis;
    }

    /// <summary>
    /// Yields null for an index that was never set or was cleared.
    /// </summary>
    internal GebaeudeModellErgebnis? Ergebnis(int index) =>
        _ergebnisse.TryGetValue(index, out GebaeudeModellErgebnis? ergebnis) ? ergebnis : null;

    internal IReadOnlyList<GebaeudeModellErgebnis> Alle => [.. _ergebnisse.Values];

    internal int Anzahl => _ergebnisse.Count;

    internal void Leeren() => _ergebnisse.Clear();

    private readonly SortedDictionary<int, GebaeudeModellErgebnis> _ergebnisse = [];
}
