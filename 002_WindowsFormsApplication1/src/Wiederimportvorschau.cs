/*
 * Records describe a re-import preview: a success flag, message and element list, where each
 * element or zone has a state, field names, hand-marked names and per-field value pairs; Anzahl
 * filters the list by state and kind.
 */
using System.IO.Compression;
using ClosedXML.Excel;

namespace WindowsFormsApplication1;

internal sealed record Wiederimportelement(
    bool IstZone,
    string Zone,
    string Bezeichner,
    Wiederimportstand Stand,
    IReadOnlyList<string> Felder,
    IReadOnlyList<string> Hand)
{
    /// <summary>
    /// Defaults to an empty list, so elements built without an init value still enumerate safely.
    /// </summary>
    internal IReadOnlyList<Wiederimportwert> Werte { get; init; } = [];
}

/// <summary>
/// Pairs the stored and file value for one field.
/// </summary>
internal sealed record Wiederimportwert(string Feld, string Gespeichert, string Datei, bool Hand);

internal sealed record Wiederimportvorschau(bool Ok, string Meldung, IReadOnlyList<Wiederimportelement> Elemente)
{
    /// <summary>Zahl der Element- beziehungsweise Zonengerueste in einem Stand.</summary>
    internal int Anzahl(Wiederimportstand stand, bool zonen) => Elemente.Count(e => e.Stand == stand && e.IstZone == zonen);
}
