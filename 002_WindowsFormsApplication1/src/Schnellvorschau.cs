namespace WindowsFormsApplication1;

/// <summary>
/// Vorschau des Schnelllaufs: Anzahl Bauteile, Flaeche, Anzahl der Wechsel
/// C nach A, B nach A und C nach B, optionale U-Werte vorher und nachher,
/// offene Gruppen und Abweichungen.
/// </summary>
public sealed record Schnellvorschau(int Bauteile, double Flaeche, int CnachA,
    int BnachA, int CnachB, double? UVorher, double? UNachher, int OffeneGruppen,
    int Abweichend);
