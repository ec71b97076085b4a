namespace EPOS.UI.Dialoge.Import;

/// <summary>
/// Ausgewähltes Beispiel einer Bauteilart: die zu vergleichenden Werte
/// beider Dateien.
/// </summary>
/// <param name="Bauteil">Name des Bauteils in der geöffneten Datei</param>
/// <param name="Art">Schlüssel der Bauteilart</param>
/// <param name="FlaecheM2">Fläche des Bauteils in m²</param>
/// <param name="UDatei">U-Wert des Bauteils in der geöffneten Datei</param>
/// <param name="UProjektdatei">U-Wert in der Projektdatei</param>
/// <param name="AufbauDatei">Aufbau in der geöffneten Datei</param>
/// <param name="AufbauProjektdatei">Aufbau in der Projektdatei</param>
public sealed record GebaeudeStandpruefungBeispielDaten(
    string Bauteil, string Art, double FlaecheM2,
    double UDatei, double UProjektdatei,
    string AufbauDatei, string AufbauProjektdatei);
