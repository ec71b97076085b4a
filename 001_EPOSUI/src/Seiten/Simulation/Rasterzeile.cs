using System.Collections.Generic;

namespace EPOS.UI.Seiten.Simulation;

/// <summary>Eine Zeile des Raster-Kopfblocks: alle Zellen als fertiger Text.</summary>
public sealed record Rasterzeile(IReadOnlyList<string> Zellen, string Hinweis = "");
