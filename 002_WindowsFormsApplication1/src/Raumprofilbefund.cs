using System.Collections.Generic;

namespace WindowsFormsApplication1;

/// <summary>
/// Befund der Profilliste je Raum: Raumart, Namensstamm, vorgeschlagene Nutzung, Stand, Kandidaten und Begründung
/// der Zuordnung.
/// </summary>
internal sealed class Raumprofilbefund
{
    internal AbbildRaum? Raum { get; init; }

    internal string Raumart { get; init; } = "";

    /// <summary>Der bereinigte Namensstamm.</summary>
    internal string Namensstamm { get; init; } = "";

    internal string? Vorschlag { get; init; }

    /// <summary>
    /// Stand feeds both the grouping and the ToString label.
    /// </summary>
    internal Raumprofilstand Stand { get; init; }

    internal bool EigeneAngabe { get; init; }

    /// <summary>Die Raumart-Quelle; <see langword="null"/>, wenn keine Raumart ermittelt wurde.</summary>
    internal string? Raumartquelle { get; init; }

    /// <summary>
    /// True only when a Raumart source was recorded, regardless of whether Raumart itself is still
    /// the empty default.
    /// </summary>
    internal bool MitRaumart => Raumartquelle is not null;

    /// <summary>Der Namensstamm trifft mindestens einen Kandidaten der <see cref="Raumnamentafel"/>.</summary>
    internal bool Namenstreffer => Raumnamentafel.Kandidaten(Namensstamm).Count > 0;

    internal bool Aehnlich { get; init; }

    internal bool Gemerkt { get; init; }

    internal bool Voreinstellung { get; init; }

    /// <summary>
    /// Lernart and Lernschluessel are the only settable members; every other value is fixed at
    /// construction.
    /// </summary>
    internal string? Lernart { get; set; }

    internal string? Lernschluessel { get; set; }

    /// <summary>Es liegt ein Vorschlag vor.</summary>
    internal bool MitProfil => Vorschlag is not null;

    /// <summary>Der Vorschlag oder — ohne Vorschlag — die Kandidaten mit vorangestelltem <c>?</c>, sonst <c>-</c>.</summary>
    internal string Gruppenschluessel => Vorschlag
        ?? (Kandidaten.Count > 0 ? "?" + string.Join("/", Kandidaten) : "-");

    /// <summary>Die Begründung als lesbare Kurzform.</summary>
    internal string Begruendungstext => Raumprofilzuordnung.Begruendungstext(Begruendung);

    /// <summary>
    /// Defaults to empty, so Gruppenschluessel yields "-" when neither a Vorschlag nor candidates
    /// exist.
    /// </summary>
    internal IReadOnlyList<string> Kandidaten { get; init; } = [];

    /// <summary>Die Gründe der Zuordnung.</summary>
    internal IReadOnlyList<Raumprofilgrund> Begruendung { get; init; } = [];
    /// <summary>
    /// Label falls back from name to Kennung to an empty string, so a missing room still yields a
    /// line ending in group key and state.
    /// </summary>
    public override string ToString() => $"{(Raum?.Name ?? Raum?.Kennung ?? "")} → {Gruppenschluessel} ({Stand})";
}
