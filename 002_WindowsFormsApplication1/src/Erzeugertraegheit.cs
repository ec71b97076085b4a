namespace WindowsFormsApplication1;

/// <summary>
/// Thermische Trägheit eines Erzeugers.
/// </summary>
internal sealed record Erzeugertraegheit(
    double WasserKg,
    double MasseKg,
    double WaermekapazitaetKjJeKgK,
    double UmgebungC);
