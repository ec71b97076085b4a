using System.Collections.Generic;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 393: der Lesepunkt der Booster-Wärmepumpe im Einstellungssatz
/// (<c>Tab_Einstellungen.Booster_Lesepunkt</c>): „Davor“, wenn sie den Speicherzustand vom
/// Stundenanfang liest, „Danach“, wenn nach der vorrangigen Anlage; leer ohne Booster
/// (<see cref="Kaskadenkontext.BoosterLesepunkt"/>).
/// </summary>
public static class BoosterLesepunktSchema
{
    public const int SCHRITT = 393;

    private const string TABELLE = "Tab_Einstellungen";

    /// <summary>Die Spalte des Lesepunkts.</summary>
    public const string SPALTE = "Booster_Lesepunkt";

    public static bool Vollstaendig() => DataRepository.SpalteVorhanden(TABELLE, SPALTE);

    /// <summary>Legt die fehlende Spalte an.</summary>
    public static void Ausfuehren(IList<string> bericht)
    {
        if (!DataRepository.TabelleVorhanden(TABELLE) || Vollstaendig()) return;
        DataRepository.ExecuteNonQuery("ALTER TABLE \"" + TABELLE + "\" ADD COLUMN \"" + SPALTE + "\" TEXT");
        bericht?.Add(TABELLE + "." + SPALTE + " angelegt");
    }
}
