using WindowsFormsApplication1.Zeichnung;

namespace EPOS.UI.Seiten.Simulation;

/// <summary>
/// Ein Posten eines Bedarfsrings und seiner Legende: Name, Menge in MWh und Anteil in Prozent.
/// Mit Rolle kommt die Farbe aus der geltenden Palette, sonst gilt die eigene Farbe (CSS-Farbwert);
/// der Rest (ungedeckter Teil) wird eigens gezeichnet und zählt nicht als Anteil.
/// </summary>
public sealed record Ringanteil(string Name, double Mwh, double Prozent, bool IstRest, Farbrolle? Rolle, string Farbe);
