namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Anzeigedaten für eine Zeile des U-Wert-Schichtbildes.</summary>
public sealed record SchichtbildDaten(int Schicht, int Ebene, double Breite, double Hoehe,
                                      double DickeMm, string? Stoffgruppe, bool Luftschicht,
                                      bool Inhomogen, int? Abschnitt, bool Entfallen,
                                      string? Text);
