namespace EPOS.UI.Dialoge.Import;

/// <summary>
/// Vergleich einer Bauteilart: Anzahl verglichener sowie abweichender
/// Bauteile und die mittleren U-Werte.
/// </summary>
/// <param name="Art">Schlüssel der Bauteilart</param>
/// <param name="Verglichen">Anzahl verglichener Bauteile dieser Art</param>
/// <param name="Abweichend">Anzahl abweichender Bauteile dieser Art</param>
/// <param name="MedianUDatei">Mittlerer U-Wert der geöffneten Datei</param>
/// <param name="MedianUProjektdatei">Mittlerer U-Wert der Projektdatei</param>
public sealed record GebaeudeStandpruefungArtDaten(
    string Art, int Verglichen, int Abweichend,
    double MedianUDatei, double MedianUProjektdatei);
