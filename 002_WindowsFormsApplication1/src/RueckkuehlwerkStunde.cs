#nullable disable
namespace WindowsFormsApplication1;

/// <summary>
/// Eine Stunde des eigenen Rückkühlwerks einer Kältemaschine: Ventilatorstrom, Wasserverbrauch,
/// Nassbetrieb und die erreichte Rückkühltemperatur.
/// </summary>
public readonly record struct RueckkuehlwerkStunde(double VentilatorKwh, double WasserM3, bool Nass, double RueckkuehlC);
