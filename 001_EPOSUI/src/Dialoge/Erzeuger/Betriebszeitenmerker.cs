/*
 * Snapshots a Betriebszeiten set's values into an immutable record, copying each Sperrfenster row
 * via Kopie, and later restores them. Von takes the snapshot; Zurueckschreiben checks Gleich first
 * and leaves an unchanged set alone.
 */
using EPOS.UI.Dialoge.Waermepumpe;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Schnappschuss der Betriebszeiten eines Satzes. Die Sperrfenster werden beim Merken
/// und Zurückschreiben tief kopiert; zurückgeschrieben wird nur, wenn sich etwas unterscheidet.
/// </summary>
public sealed record Betriebszeitenmerker(
    string? Zeitprogramm,
    double? VorlaufMax,
    bool Sperrung,
    int? SperrzeitVon,
    int? SperrzeitBis,
    IReadOnlyList<SperrfensterZeile>? Sperrfenster)
{
    public static Betriebszeitenmerker Von(IBetriebszeitenSatz z) => new(
        z.Zeitprogramm,
        z.VorlaufMax,
        z.Sperrung,
        z.SperrzeitVon,
        z.SperrzeitBis,
        z.Sperrfenster?.Select(f => f.Kopie()).ToList());

    /// <summary>true, wenn sich etwas änderte.</summary>
    public bool Zurueckschreiben(IBetriebszeitenSatz z)
    {
        if (Gleich(z)) return false;
        z.Zeitprogramm = Zeitprogramm;
        z.VorlaufMax = VorlaufMax;
        z.Sperrung = Sperrung;
        z.SperrzeitVon = SperrzeitVon;
        z.SperrzeitBis = SperrzeitBis;
        // Rows are copied again on restore, so the set never holds the snapshot's own rows and the
        // snapshot can be written back repeatedly.
        z.Sperrfenster = Sperrfenster?.Select(f => f.Kopie()).ToList();
        return true;
    }

    public bool Gleich(IBetriebszeitenSatz z)
    {
        if (z.Zeitprogramm != Zeitprogramm || z.VorlaufMax != VorlaufMax
            || z.Sperrung != Sperrung || z.SperrzeitVon != SperrzeitVon
            || z.SperrzeitBis != SperrzeitBis)
            return false;
        var a = z.Sperrfenster;
        var b = Sperrfenster;
        // Both null counts as equal; null against an empty list counts as different.
        if (a is null || b is null)
            return a is null && b is null;
        if (a.Count != b.Count) return false;
        for (int i = 0; i < a.Count; i++)
        {
            SperrfensterZeile f = a[i], g = b[i];
            // Rows are compared by position on four fields, so identical rows in another order are
            // different.
            if (f.VonH != g.VonH || f.DauerH != g.DauerH
                || f.Wochentage != g.Wochentage || f.HeizstabGesperrt != g.HeizstabGesperrt)
                return false;
        }
        return true;
    }
}
