using System.Collections.Generic;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 494: das Wochenzeitprogramm eines Erzeugers an seiner Anlage (<c>Tab_Energieanlagen.Zeitprogramm</c>,
/// 168 Stundenfaktoren von 0 bis 1 durch Semikolon getrennt, ab Montag 0 Uhr; NULL ohne Programm), wie es die Gruppe
/// Betriebszeiten setzt und der Lauf liest (<see cref="Anlagenzeitprogramm.Lesen"/>).
/// </summary>
public static class ErzeugerZeitprogrammSchema
{
    public const int SCHRITT = 494;

    internal const string TABELLE = "Tab_Energieanlagen";

    internal const string SPALTE = "Zeitprogramm";

    public static bool Vollstaendig() => DataRepository.SpalteVorhanden(TABELLE, SPALTE);

    /// <summary>Legt die fehlende Spalte an.</summary>
    public static void Ausfuehren(IList<string> bericht)
    {
        if (!DataRepository.TabelleVorhanden(TABELLE) || Vollstaendig()) return;
        DataRepository.ExecuteNonQuery("ALTER TABLE \"" + TABELLE + "\" ADD COLUMN \"" + SPALTE + "\" TEXT");
        bericht?.Add(TABELLE + "." + SPALTE + " angelegt");
    }
}
