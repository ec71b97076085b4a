using System.Collections.Generic;
using System.Data.Common;

namespace WindowsFormsApplication1;

/// Einzelnes Ähnlichkeitsmerkmal: Merkmal-Nr, Bezeichnung, Punkte.
public sealed record Aehnlichkeitsmerkmal(string Merkmal, string Text, int Punkte);

/// <summary>
/// Ein Zuschlag-Vorschlag des Ähnlichkeitsvergleichs. Mitgeliefert
/// wird die Merkmalliste des Vorbilds mit den Punkten der Merkmale.
/// </summary>
public sealed record Aehnlichkeitsvorschlag(
    int? IdVorbild,
    string Vorbild,
    int Punkte,
    Aehnlichkeitsstufe Stufe,
    IReadOnlyList<Aehnlichkeitsmerkmal> Merkmale,
    Annahmeart Annahme,
    int? IdZuschlag,
    string Begruendung)
{
    /// <summary>Hinweis, falls der Vorschlag unplausibel ist.</summary>
    public string Unplausibel { get; init; }

    /// <summary>Lesbare Merkmalzeile für die Auswahlliste.</summary>
    public string Merkmalzeile { get; init; } = "";
}
