using System.Collections.Generic;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 421: die Nennleistung einer PV-Ganglinie des Katalogs (<c>Tab_PvGanglinie_STAMM.Nennleistung_kWp</c>,
/// in kWp), die ihre Werte [kW] erzeugt; das Einlesen schlägt sie aus der Spitze der Reihe vor.
/// </summary>
public static class PvGanglinieNennleistungSchema
{
    public const int SCHRITT = 421;

    private const string TABELLE = "Tab_PvGanglinie_STAMM";

    public const string SPALTE = "Nennleistung_kWp";

    public static bool Vollstaendig() => !DataRepository.TabelleVorhanden(TABELLE) || DataRepository.SpalteVorhanden(TABELLE, SPALTE);

    /// <summary>Legt die fehlende Spalte an.</summary>
    public static void Ausfuehren(IList<string> bericht)
    {
        if (Vollstaendig()) return;
        DataRepository.ExecuteNonQuery("ALTER TABLE \"" + TABELLE + "\" ADD COLUMN \"" + SPALTE + "\" REAL");
        bericht?.Add(TABELLE + "." + SPALTE + " angelegt");
    }
}
