
namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Eine Schicht der Arbeitsfläche, kontextrein: Stoffdaten schon aufgelöst; aus
///   einem Baustoffmodul aufgenommene tragen Herkunft und Kennung, von Hand erfasste eine
///   <see cref="Projekt"/>kennung.</summary>
/// <param name="HerkunftSchluessel">Herkunftsschlüssel der Schicht.</param>
public sealed record ArbeitsflaecheSchicht(
    int Index,
    string Baustoff,
    string BaustoffHerkunftSchluessel,
    double DickeMm,
    double? Lambda,
    double? Rohdichte,
    double? Cp,
    string HerkunftSchluessel)
{
    /// <summary>
    /// Origin key for hand-entered layers; layers taken from a building-material module carry their
    /// module origin and identifier instead.
    /// </summary>
    public const string Projekt = "projekt";

    /// <summary>
    /// Null when the layer is assigned to no section.
    /// </summary>
    public int? Abschnitt { get; init; }

    /// <summary>
    /// Null when no share is set for this layer.
    /// </summary>
    public double? Anteil { get; init; }

    /// <summary>
    /// Like the other init-only flags, this defaults to false, so a record that leaves the flags
    /// unset is a present, unventilated, non-air layer.
    /// </summary>
    public bool Luftschicht { get; init; }

    public bool Belueftet { get; init; }

    public bool Entfaellt { get; init; }

    public bool VonHand { get; init; }

    /// <summary>
    /// Optional resistance; null when none is given.
    /// </summary>
    public double? R { get; init; }

    public int? IdBaustoff { get; init; }
}

/// <summary>Die Herleitung des U-Werts, kontextrein: Übergangswiderstände, Widerstände,
///   Ergebnis und Grund.</summary>
public sealed record ArbeitsflaecheUHerleitung(
    double RSi,
    double RSe,
    double? R,
    double? RTOben,
    double? RTUnten,
    double? RT,
    double? U,
    bool Hinterlueftet,
    bool Inhomogen,
    string Grund);

/// <summary>Der Verwurf einer Schicht, kontextrein: Index und Grund.</summary>
public sealed record ArbeitsflaecheVerwurf(int Index, string Grund);

/// <summary>Was zur Bearbeitung aus dem Kern übernommen wird, kontextrein.</summary>
public sealed record ArbeitsflaecheBearbeitung(
    ArbeitsflaecheAuswahl Bauteil,
    ArbeitsflaecheInspektorDaten Inspektor,
    Aufbaugeltung Geltung);
