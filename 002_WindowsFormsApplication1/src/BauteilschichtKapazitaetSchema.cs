using System.Collections.Generic;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 431: die spezifische Wärmekapazität einer Schicht eines Projektaufbaus
/// (<c>Tab_Bauteilschicht.cp</c>, in J/(kg·K)), wie sie die Katalogschicht schon führt. Eine Schicht
/// ohne Baustoff behält so die Wärmekapazität, die der Aufbaueditor ihr gibt; mit Rohdichte und Dicke
/// geht sie in den Speicher der Zone im Gebäudelauf.
/// </summary>
public static class BauteilschichtKapazitaetSchema
{
    public const int SCHRITT = 431;

    private const string TABELLE = "Tab_Bauteilschicht";

    private const string SPALTE = "cp";

    public static bool Vollstaendig() => DataRepository.SpalteVorhanden(TABELLE, SPALTE);

    /// <summary>Legt die fehlende Spalte an.</summary>
    public static void Ausfuehren(IList<string> bericht)
    {
        if (!DataRepository.TabelleVorhanden(TABELLE) || Vollstaendig()) return;
        DataRepository.ExecuteNonQuery("ALTER TABLE \"" + TABELLE + "\" ADD COLUMN \"" + SPALTE + "\" REAL");
        bericht?.Add(TABELLE + "." + SPALTE + " angelegt");
    }
}
