using System.Collections.Generic;

namespace EPOS.UI.Dialoge.Export;

/// <summary>Wahl einer Anreicherungsdatei: Dateiname, Quelle, Meldungen und
/// der Grund für den Fall, dass sie verweigert wird.</summary>
public sealed record GebaeudeAnreicherungWahl(
    string? Dateiname,
    string? Quelle,
    IReadOnlyList<GebaeudeExportMeldung>? Meldungen,
    string? Grund)
{
    /// <summary>
    /// Refusal depends only on Grund: any non-null reason, even an empty one, refuses the file.
    /// </summary>
    public bool Verweigert => Grund != null;
}
