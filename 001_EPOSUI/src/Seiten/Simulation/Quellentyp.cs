namespace EPOS.UI.Seiten.Simulation;

/// <summary>Eine Quellenart einer Wahlzeile - der Wert der Spalte Strom/Wärme und der Text der Schaltflaeche.</summary>
public sealed record Quellentyp(string Wert, string Text);
