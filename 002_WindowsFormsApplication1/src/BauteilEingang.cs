namespace WindowsFormsApplication1;

/// <summary>Die Eingangsgrößen eines Bauteils für die Rechnung.</summary>
internal sealed partial class BauteilEingang
{
    /// <summary>Die Rechenschichten des Aufbaus von außen nach innen; leer ohne Aufbau.</summary>
    internal IReadOnlyList<Schicht> Schichten { get; init; } = Array.Empty<Schicht>();

    /// <summary>Der Rand, an den das Bauteil grenzt.</summary>
    internal Bauteilrand Rand { get; init; }

    /// <summary>
    /// Die Neigung einer Bauteilart ohne eigene Angabe in Grad: Dach und Decke liegen waagerecht
    /// nach oben (0°), die Bodenplatte nach unten (180°), alles andere steht senkrecht (90°).
    /// </summary>
    internal static double VorgabeNeigung(Bauteilart art) => art switch
    {
        Bauteilart.Dach or Bauteilart.Decke => 0.0,
        Bauteilart.Bodenplatte => 180.0,
        _ => 90.0,
    };
}
