using System.Collections.Generic;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 429: die übernommene Auslegung eines Pufferspeichers (<c>Tab_Pufferspeicher.Auslegung_Eingabe</c>,
/// die Eingabe der Pufferauslegung als JSON), geschrieben mit „Speichern“ und „Übernehmen“. Die Übersicht
/// der Auslegung rechnet den Puffer damit und nennt ihn ausgelegt; ohne sie rechnet sie mit den Startdaten.
/// </summary>
public static class PufferAuslegungsstandSchema
{
    public const int SCHRITT = 429;

    private const string TABELLE = "Tab_Pufferspeicher";

    public const string SPALTE = "Auslegung_Eingabe";

    public static bool Vollstaendig() => DataRepository.SpalteVorhanden(TABELLE, SPALTE);

    /// <summary>Legt die fehlende Spalte an.</summary>
    public static void Ausfuehren(IList<string> bericht)
    {
        if (!DataRepository.TabelleVorhanden(TABELLE) || Vollstaendig()) return;
        DataRepository.ExecuteNonQuery("ALTER TABLE \"" + TABELLE + "\" ADD COLUMN \"" + SPALTE + "\" TEXT");
        bericht?.Add(TABELLE + "." + SPALTE + " angelegt");
    }
}
