/*
 * Records the choice of build-up for an envelope surface, with U-values from the project file and
 * from IFC and flags; UAbweichend is derived from them.
 */
namespace WindowsFormsApplication1;

/// <summary>Entscheid über den Aufbau einer Hüllfläche.</summary>
internal sealed class SqprojAufbauentscheid
{
    internal SqprojHuellflaeche Flaeche { get; init; }
    internal Aufbaurang Rang { get; init; }
    internal SqprojAufbau Aufbau { get; init; }
    internal double? UProjektdatei { get; init; }
    internal double? UIfc { get; init; }
    internal bool Umgekehrt { get; init; }
    internal bool RichtungAngenommen { get; init; }
    internal bool KatalogMehrdeutig { get; init; }
    internal bool UeberGuid { get; init; }
    /// <summary>
    /// True only when both U-values are present and positive and Passt rejects the pair; a missing
    /// or zero value never counts as deviating.
    /// </summary>
    internal bool UAbweichend { get => UProjektdatei.HasValue && UIfc.HasValue && UProjektdatei.Value > 0 && UIfc.Value > 0 && !SqprojAufbauwahl.Passt(UProjektdatei.Value, UIfc.Value); }
}
