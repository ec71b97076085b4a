using System.Collections.Generic;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 370: die nicht-monetären Wirkungen eines Projekts nach DIN EN 17463
/// (<c>Tab_ProjektWirtschaftlichkeit.Wirkungen</c>, die Zeilen der Bewertung als JSON).
/// </summary>
public static class ProjektWirkungenSchema
{
    public const int SCHRITT = 370;

    private const string TABELLE = "Tab_ProjektWirtschaftlichkeit";

    /// <summary>Die Spalte der Wirkungen.</summary>
    public const string SPALTE = "Wirkungen";

    public static bool Vollstaendig() => DataRepository.SpalteVorhanden(TABELLE, SPALTE);

    /// <summary>Legt die fehlende Spalte an.</summary>
    public static void Ausfuehren(IList<string> bericht)
    {
        if (!DataRepository.TabelleVorhanden(TABELLE) || Vollstaendig()) return;
        DataRepository.ExecuteNonQuery("ALTER TABLE \"" + TABELLE + "\" ADD COLUMN \"" + SPALTE + "\" TEXT");
        bericht?.Add(TABELLE + "." + SPALTE + " angelegt");
    }
}
