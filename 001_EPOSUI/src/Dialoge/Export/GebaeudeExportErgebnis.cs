using System.Collections.Generic;

namespace EPOS.UI.Dialoge.Export;

/// <summary>
/// Ergebnis des Ablaufs: Abbruch oder gespeichert, jeweils mit Antworttext
/// und Meldungen.
/// </summary>
public sealed record GebaeudeExportErgebnis(
    bool Gespeichert,
    bool Abgebrochen,
    string? Text,
    IReadOnlyList<GebaeudeExportMeldung>? Meldungen = null)
{
    /// <summary>
    /// One shared instance: not saved, cancelled, empty text, and Meldungen left null.
    /// </summary>
    public static GebaeudeExportErgebnis Abbruch { get; } =
        new(false, true, "");
}
