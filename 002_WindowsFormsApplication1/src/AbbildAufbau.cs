/*
 * Mutable data holder for a build-up: optional thermal and surface values, an owned list of
 * layers, a list of sections, and a status that starts at OhneAufbau.
 */
using System.Collections.Generic;

namespace WindowsFormsApplication1;

internal sealed class AbbildAufbau
{
    public Schichtrichtung Richtung { get; set; }

    public string Name { get; set; }
    public string Kennung { get; set; } = "";
    public double? UWertWm2K { get; set; }

    public double? AbsorptionsgradSolar { get; set; }
    public double? Emissionsgrad { get; set; }

    public string Beschreibung { get; set; }
    public bool IstErsatz { get; set; }

    public List<AbbildSchicht> Schichten { get; } = new();

    public List<(int Schichten, double Flaeche)> Abschnitte { get; } = new();

    public Aufbaustatus Status { get; set; } = Aufbaustatus.OhneAufbau;

    /// <summary>
    /// This starts true, so a direction counts as assumed until a caller sets it to false.
    /// </summary>
    public bool RichtungAngenommen { get; set; } = true;
}
