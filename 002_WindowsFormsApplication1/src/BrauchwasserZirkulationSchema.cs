using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 377: die Zirkulation des Brauchwassers im Einstellungssatz des Projekts
/// (<c>Tab_Einstellungen</c>), wie das Brauchwasserblatt und die Simulationsansicht sie lesen
/// (<c>ZirkulationLeistungKw</c>, <c>ZirkulationLaufzeitHd</c>). Die Desinfektion steht dort seit
/// Schritt 363 (<see cref="SimulationParameterSchema"/>).
/// </summary>
public static class BrauchwasserZirkulationSchema
{
    public const int SCHRITT = 377;

    private const string TABELLE = "Tab_Einstellungen";

    /// <summary>Leistung der Zirkulation [kW].</summary>
    public const string SPALTE_LEISTUNG = "Zirkulation_Leistung_kW";

    /// <summary>Laufzeit der Zirkulation [h/d].</summary>
    public const string SPALTE_LAUFZEIT = "Zirkulation_Laufzeit_h";

    private static readonly string[] SPALTEN = { SPALTE_LEISTUNG, SPALTE_LAUFZEIT };

    public static bool Vollstaendig() =>
        !DataRepository.TabelleVorhanden(TABELLE) || SPALTEN.All(s => DataRepository.SpalteVorhanden(TABELLE, s));

    /// <summary>Legt die fehlenden Spalten an.</summary>
    public static void Ausfuehren(IList<string> bericht)
    {
        if (!DataRepository.TabelleVorhanden(TABELLE)) return;
        foreach (string spalte in SPALTEN.Where(s => !DataRepository.SpalteVorhanden(TABELLE, s)))
        {
            DataRepository.ExecuteNonQuery("ALTER TABLE \"" + TABELLE + "\" ADD COLUMN \"" + spalte + "\" REAL");
            bericht?.Add(TABELLE + "." + spalte + " angelegt");
        }
    }
}
