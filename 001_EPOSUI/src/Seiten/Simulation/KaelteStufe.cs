namespace EPOS.UI.Seiten.Simulation;

/// <summary>Eine Stufe der Kälteversorgung, in der Reihenfolge, in der sie die Kältelast deckt.</summary>
public enum KaelteStufe
{
    /// <summary>Freie Kühlung über die Außenluft oder das Erdreich.</summary>
    FreieKuehlung,

    /// <summary>Der Kältespeicher.</summary>
    Kaeltespeicher,

    /// <summary>Eine Wärmepumpe im Kühlbetrieb.</summary>
    Waermepumpe,

    /// <summary>Eine Kältemaschine.</summary>
    Kaeltemaschine
}
