namespace WindowsFormsApplication1;

/// <summary>
/// Engstelle im Gaskuehler: Anteil, CO2-Temperatur und Temperaturabstand.
/// </summary>
public readonly record struct WaermepumpeR744Engstelle(double Anteil, double TemperaturCo2C, double AbstandK);
