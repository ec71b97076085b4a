using System.Collections.Generic;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 441: die Nachheizstunden des Frischwassermoduls eines Pufferspeichers im Ergebnis
/// (<c>Tab_ErgebnisPufferspeicher</c>): die Stunden, in denen der Puffer den Brauchwasserbedarf über der
/// Mindesttemperatur des Moduls nicht ganz geben konnte; leer ohne Modul.
/// </summary>
public static class FrischwassermodulSchema
{
    public const int SCHRITT = 441;

    private const string TABELLE = "Tab_ErgebnisPufferspeicher";

    public const string SPALTE = "FWM_Nachheizstunden";

    public static bool Vollstaendig() => DataRepository.SpalteVorhanden(TABELLE, SPALTE);

    /// <summary>Legt die Spalte an.</summary>
    public static void Ausfuehren(IList<string> bericht)
    {
        if (!DataRepository.TabelleVorhanden(TABELLE) || Vollstaendig()) return;
        DataRepository.ExecuteNonQuery("ALTER TABLE \"" + TABELLE + "\" ADD COLUMN \"" + SPALTE + "\" INTEGER");
        bericht?.Add(TABELLE + "." + SPALTE + " angelegt");
    }
}
