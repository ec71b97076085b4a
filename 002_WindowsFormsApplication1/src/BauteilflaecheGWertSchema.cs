using System.Collections.Generic;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 464: der g-Wert des Fenstertyps einer eingeführten Fläche (<c>Tab_Bauteilflaeche.g_Wert</c>),
/// wie ihn die Datei nennt (gbXML <c>WindowType/SolarHeatGainCoeff</c>). Der Weg „fehlende Bauteile“ gibt ihn
/// dem Fenster mit, das er aus der Fläche anlegt (<c>Tab_Bauteil.g_Wert</c>).
/// </summary>
public static class BauteilflaecheGWertSchema
{
    public const int SCHRITT = 464;

    private const string TABELLE = "Tab_Bauteilflaeche";

    private const string SPALTE = "g_Wert";

    public static bool Vollstaendig() => DataRepository.SpalteVorhanden(TABELLE, SPALTE);

    /// <summary>Legt die fehlende Spalte an.</summary>
    public static void Ausfuehren(IList<string> bericht)
    {
        if (!DataRepository.TabelleVorhanden(TABELLE) || Vollstaendig()) return;
        DataRepository.ExecuteNonQuery("ALTER TABLE \"" + TABELLE + "\" ADD COLUMN \"" + SPALTE + "\" REAL");
        bericht?.Add(TABELLE + "." + SPALTE + " angelegt");
    }
}
