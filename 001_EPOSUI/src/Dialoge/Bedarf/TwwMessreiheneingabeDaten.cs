namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Eingaben zum Einlesen einer Messreihe: Bezeichnung, Quelle, gemessene Größe, Lückenschwelle
/// und Zeitrechnung der Zeitstempel.
/// </summary>
public sealed class TwwMessreiheneingabeDaten
{
    /// <summary>Bezeichnung der Reihe; leer = die aus der Datei.</summary>
    public string Bezeichnung { get; set; } = "";
    public string Quelle { get; set; } = "";
    /// <summary>Die gemessene Größe; 0 = aus dem Dateikopf.</summary>
    public int? GroesseId { get; set; }
    /// <summary>Anteil fehlender Werte, ab dem abgelehnt wird; null = die Vorgabe.</summary>
    public double? LueckenschwelleAnteil { get; set; }
    /// <summary>Die Zeitrechnung der Zeitstempel.</summary>
    public int ZeitstempelId { get; set; }

    /// <summary>Eine unabhängige Kopie, etwa für eine Prüfung, die im Hintergrund läuft.</summary>
    public TwwMessreiheneingabeDaten Kopie() => (TwwMessreiheneingabeDaten)MemberwiseClone();
}
