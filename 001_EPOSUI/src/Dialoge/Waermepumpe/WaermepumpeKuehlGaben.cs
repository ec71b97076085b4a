namespace EPOS.UI.Dialoge.Waermepumpe;

/// <summary>
/// Was der Kühlbetrieb einer Wärmepumpe vom Projekt braucht: je Gerät den Sperrgrund des
/// Kühlbetriebs und der freien Kühlung, die Stromträger zur Wahl des Kühlträgers und den
/// Stromträger des Projekts. Ein fehlender Weg heißt: kein Grund bzw. leere Liste.
/// </summary>
public sealed partial class WaermepumpeKuehlGaben
{
    /// <summary>Warum das Gerät (Id der Wärmepumpe) nicht kühlen kann; leer oder null, wenn es kann.</summary>
    public Func<int, string?>? Sperrgrund { get; init; }

    /// <summary>Warum das Gerät nicht frei kühlen kann; leer oder null, wenn es kann.</summary>
    public Func<int, string?>? FreiSperrgrund { get; init; }

    /// <summary>Die wählbaren Stromträger (Id, Text) für den Kühlträger.</summary>
    public IReadOnlyList<(int, string)> Stromtraeger { get; init; } = Array.Empty<(int, string)>();

    /// <summary>Id des Stromträgers des Projekts.</summary>
    public int ProjektStromtraeger { get; init; }
}
