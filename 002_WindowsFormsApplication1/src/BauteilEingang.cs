namespace WindowsFormsApplication1;

/// <summary>Die Eingangsgrößen eines Bauteils für die Rechnung.</summary>
internal sealed class BauteilEingang
{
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
