namespace WindowsFormsApplication1;

/// <summary>
/// Der Schlüssel einer Bedarfszuordnung, die auf einen Betriebskalender zeigt: die Tabelle der
/// Zuordnung (etwa <c>Z_Projekt_Stromverbraucher</c>) und die ID ihrer Zeile.
/// </summary>
public sealed record Zuordnungsschluessel(string Zuordnung, int Id);
