using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 383: die Folgen der Simulationskonfiguration im Einstellungssatz
/// (<c>Tab_Einstellungen</c>): ob die Wärmekaskade von Hand gepflegt ist (<c>Kaskade_Gepflegt</c>,
/// 1 von Hand, 0 Automatik, leer wie vor dem Schritt) und die belegten Plätze der Stromfolge
/// (<c>Stromplaetze</c>, die Plätze aus <see cref="Deckungsfolge.STROM"/> mit „;“ getrennt; leer alle).
/// </summary>
public static class SimulationFolgenSchema
{
    public const int SCHRITT = 383;

    private const string TABELLE = "Tab_Einstellungen";

    /// <summary>Die Spalten mit ihrem Typ.</summary>
    public static readonly (string Name, string Typ)[] SPALTEN =
    {
        ("Kaskade_Gepflegt", "INTEGER"), ("Stromplaetze", "TEXT"),
    };

    public static bool Vollstaendig() => SPALTEN.All(s => DataRepository.SpalteVorhanden(TABELLE, s.Name));

    /// <summary>Legt die fehlenden Spalten an.</summary>
    public static void Ausfuehren(IList<string> bericht)
    {
        if (!DataRepository.TabelleVorhanden(TABELLE)) return;
        foreach (var (name, typ) in SPALTEN.Where(s => !DataRepository.SpalteVorhanden(TABELLE, s.Name)))
        {
            DataRepository.ExecuteNonQuery("ALTER TABLE \"" + TABELLE + "\" ADD COLUMN \"" + name + "\" " + typ);
            bericht?.Add(TABELLE + "." + name + " angelegt");
        }
    }
}
