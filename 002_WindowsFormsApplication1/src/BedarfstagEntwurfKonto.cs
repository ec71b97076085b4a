/*
 * Two immutable records describe a demand-day template: a full form with identity, catalog and
 * status data, and a draft form with only the content fields and rows.
 */
#nullable enable

using System.Collections.Concurrent;
using System.Collections.Generic;
using Microsoft.Data.Sqlite;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Record equality compares every field; Zeilen is compared through the list's own Equals,
    /// which for ordinary lists means reference equality.
    /// </summary>
    internal sealed record BedarfstagVorlage(
        int Id,
        string Bezeichner,
        string Katalogversion,
        string Kategorie,
        ZapfBezugsart Bezugsart,
        double Bezugsmenge,
        double? ZielsummeKwh,
        string ZielsummeQuelle,
        string Quelle,
        string Herkunftsart,
        string Status,
        bool ReadOnly,
        IReadOnlyList<BedarfstagVorlagenzeile> Zeilen);

    /// <summary>
    /// Has no Id, Katalogversion, Quelle, Herkunftsart, Status or ReadOnly field.
    /// </summary>
    internal sealed record BedarfstagVorlageEntwurf(
        string Bezeichner,
        string Kategorie,
        ZapfBezugsart Bezugsart,
        double Bezugsmenge,
        double? ZielsummeKwh,
        string ZielsummeQuelle,
        IReadOnlyList<BedarfstagVorlagenzeile> Zeilen);
}
