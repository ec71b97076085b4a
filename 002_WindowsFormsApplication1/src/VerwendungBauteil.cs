namespace WindowsFormsApplication1;

/// <summary>
/// Ein Bauteil, in dem ein Baustoff-Aufbau mit der gesuchten Material-Baustoff-Zuordnung verwendet wird.
/// </summary>
/// <param name="IdBauteil">Bauteil-ID.</param>
/// <param name="IdZone">Zugehörige Zonen-ID.</param>
/// <param name="Zone">Name der zugehörigen Zone.</param>
/// <param name="Bauteil">Bauteilname.</param>
/// <param name="Bauteilart">Bauteilart-Name (z. B. „AD").</param>
/// <param name="Flaeche">Fläche in m².</param>
public sealed record VerwendungBauteil(
    int IdBauteil,
    int IdZone,
    string Zone,
    string Bauteil,
    string Bauteilart,
    double Flaeche)
{
}
