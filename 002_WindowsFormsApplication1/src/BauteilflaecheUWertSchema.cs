using System.Collections.Generic;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 404: der U-Wert des Aufbaus einer eingeführten Fläche (<c>Tab_Bauteilflaeche.U_Wert</c>,
/// in W/(m²·K)), wie ihn die Datei nennt (gbXML <c>Construction/U-value</c>). Der Weg „fehlende Bauteile“
/// gibt ihn dem Bauteil mit, das er aus der Fläche anlegt.
/// </summary>
public static class BauteilflaecheUWertSchema
{
    public const int SCHRITT = 404;

    private const string TABELLE = "Tab_Bauteilflaeche";

    private const string SPALTE = "U_Wert";

    public static bool Vollstaendig() => DataRepository.SpalteVorhanden(TABELLE, SPALTE);

    /// <summary>Legt die fehlende Spalte an.</summary>
    public static void Ausfuehren(IList<string> bericht)
    {
        if (!DataRepository.TabelleVorhanden(TABELLE) || Vollstaendig()) return;
        DataRepository.ExecuteNonQuery("ALTER TABLE \"" + TABELLE + "\" ADD COLUMN \"" + SPALTE + "\" REAL");
        bericht?.Add(TABELLE + "." + SPALTE + " angelegt");
    }
}
