namespace WindowsFormsApplication1;

/// <summary>
/// Sicht der Ergebnisse im Simulationsbericht (WirtschaftBerechnungSpec §2.3): Kosten und CO2 je
/// Anlage und Träger (<c>BerichtsDaten.Sicht</c>).
/// </summary>
public class Vergleichssicht
{
}
