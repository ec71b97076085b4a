/*
 * Plain data holder for one surface of a component; its boundary list starts empty and callers add
 * to it, since it cannot be replaced.
 */
using System.Collections.Generic;

namespace WindowsFormsApplication1;

/// <summary>
/// Eine Einzelfläche des Bauteils.
/// </summary>
internal sealed class Teilflaeche
{
    internal double[] Normale { get; set; }
    internal double BruttoM2 { get; set; }
    internal double AusschnittM2 { get; set; }
    internal double NeigungGrad { get; set; }
    internal double? AzimutGrad { get; set; }
    internal Randbedingung? Rand { get; set; }
    internal List<AbbildGrenze> Grenzen { get; } = new();
}
