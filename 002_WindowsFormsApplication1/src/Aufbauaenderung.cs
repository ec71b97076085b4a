/*
 * Holds one change request for a build-up as an immutable record; Kennung, Geltung and Art are
 * required, and the other details are set optionally through init.
 */
namespace WindowsFormsApplication1;

/// <summary>ein Auftrag zur Aenderung eines Aufbaus</summary>
internal sealed record Aufbauaenderung(string Kennung, Aufbauaenderungsgeltung Geltung, Aufbauaenderungsart Art)
{
    internal string Seite { get; init; }
    /// <summary>
    /// Defaults to -1 unless set, as does Ziel.
    /// </summary>
    internal int Schicht { get; init; } = -1;
    internal int Ziel { get; init; } = -1;
    internal Baustoffquellart Quelle { get; init; }
    internal int IdBaustoff { get; init; }
    internal int IdAufbau { get; init; }
    internal double? Wert { get; init; }
    internal bool Schalter { get; init; }
    internal int? Abschnitt { get; init; }
    internal bool Luftschicht { get; init; }
}
