namespace WindowsFormsApplication1;

/// <summary>
/// Transparente Fläche für den Sonneneintrag: Flächeninhalt, Gesamtenergiedurchlassgrad G,
/// optionaler Faktor Fc,Direkt, Neigung, Azimut und optionaler Rahmenanteil.
/// </summary>
/// <param name="Flaeche">Transparente Fläche in m²</param>
/// <param name="G">Gesamtenergiedurchlassgrad bei senkrechtem Strahlungseinfall [-]</param>
/// <param name="FcDirekt">Faktor Fc,Direkt [-] (null ⇒ wirksamer Gesamtenergiedurchlassgrad G·Fc,Direkt = G)</param>
public sealed record Sonneneintragsfenster(double Flaeche, double G, double? FcDirekt, double NeigungGrad, double? AzimutGrad, double? Rahmenanteil = null)
{
    /// <summary>
    /// Wirksamer Gesamtenergiedurchlassgrad (G·Fc,Direkt).
    /// </summary>
    public double GTot => G * (FcDirekt ?? 1.0);
}
