/*
 * Mutable data for one boundary surface: area, cut-out area, centroid, normal, outline points,
 * orientation and origin, plus an optional counterpart reference and geometry error text.
 */
using System.Collections.Generic;

namespace WindowsFormsApplication1;

internal sealed class AbbildGrenze
{
    public string Kennung { get; set; } = "";

    public string RaumKennung { get; set; }

    public double? UnterGelaendeM { get; set; }

    public bool Virtuell { get; set; }

    public double? FlaecheM2 { get; set; }

    /// <summary>
    /// This is non-nullable, so it reads 0 when never set, unlike FlaecheM2.
    /// </summary>
    public double AusschnittM2 { get; set; }

    public double[]? SchwerpunktM { get; set; }

    public double[]? Normale { get; set; }

    public IReadOnlyList<double[]>? RandpunkteM { get; set; }
    public Grenzherkunft Herkunft { get; set; }

    public string? GegenstueckKennung { get; set; }

    public double? AzimutGrad { get; set; }

    public double? NeigungGrad { get; set; }

    public string? Geometriefehler { get; set; }

    /// <summary>
    /// This starts at Unbekannt until a caller sets a position.
    /// </summary>
    public Randbedingung Lage { get; set; } = Randbedingung.Unbekannt;

    public bool Gegenseite { get; set; }
}
