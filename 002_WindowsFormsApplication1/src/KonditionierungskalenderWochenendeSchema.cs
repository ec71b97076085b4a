using System.Collections.Generic;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 480: die Wochenendtage des Eigners (Gebäude oder Zone) an seinen Kalendern
/// (<c>Tab_Konditionierungskalender.Wochenendtage</c>, 0 = Montag … 6 = Sonntag, durch Komma getrennt, leer ohne
/// Wochenende, NULL ohne eigene Angabe), wie sie der Reiter Nutzung setzt, etwa „Wochenende aus Nutzungsprofil“.
/// </summary>
public static class KonditionierungskalenderWochenendeSchema
{
    public const int SCHRITT = 480;

    internal const string TABELLE = "Tab_Konditionierungskalender";

    internal const string SPALTE = "Wochenendtage";

    public static bool Vollstaendig() => DataRepository.SpalteVorhanden(TABELLE, SPALTE);

    /// <summary>Legt die fehlende Spalte an.</summary>
    public static void Ausfuehren(IList<string> bericht)
    {
        if (!DataRepository.TabelleVorhanden(TABELLE) || Vollstaendig()) return;
        DataRepository.ExecuteNonQuery("ALTER TABLE \"" + TABELLE + "\" ADD COLUMN \"" + SPALTE + "\" TEXT");
        bericht?.Add(TABELLE + "." + SPALTE + " angelegt");
    }
}
