/*
 * Holds the data read for one building envelope surface: its geometry and physics values, its
 * construction key and its references to rooms. A surface's interior room is derived from those
 * references.
 */
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

internal sealed record SqprojBezug(string RaumUuid, int? Rolle, int Rang)
{
    internal double? Fx { get; init; }

    internal double? Bu { get; init; }

    internal double? Nachbartemperatur { get; init; }
}

internal sealed class SqprojHuellflaeche
{
    internal required string Gid { get; init; }

    internal string Uuid { get; init; } = "";

    internal int? Elementtyp { get; init; }

    internal int? Nachbarart { get; init; }

    internal required string? AufbauKennung { get; init; }

    internal double? UWert { get; init; }

    internal double? NettoM2 { get; init; }

    internal double? BruttoM2 { get; set; }

    /// <summary>'CalculationPhPlusConstruction.Orientation' in Grad.</summary>
    internal double? OrientierungGrad { get; set; }

    /// <summary>'CalculationPhPlusConstruction.Inclination' in Grad.</summary>
    internal double? NeigungGrad { get; set; }

    internal string? Eltern { get; set; }

    internal string? CadObjekt { get; set; }

    internal double? GWert { get; set; }

    /// <summary>'CalculationPhPlusConstruction.Framefactor' (Rahmenfaktor fF).</summary>
    internal double? Rahmenanteil { get; set; }

    /// <summary>'CalculationPhPlusConstruction.Shadingfactor'.</summary>
    internal double? Verschattungsfaktor { get; set; }

    internal double? UmfangM { get; set; }

    internal List<SqprojBezug> Bezuege { get; } = new();

    /// <summary>
    /// The reference with role 8 wins; otherwise the one with the lowest Rang is used. With no
    /// references at all, the result is null.
    /// </summary>
    internal string? InnenRaum =>
        (Bezuege.FirstOrDefault(b => b.Rolle == 8) ?? Bezuege.OrderBy(b => b.Rang).FirstOrDefault())?.RaumUuid;
}
