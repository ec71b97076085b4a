using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 359: die Bivalenz und die Einbindung einer Wärmepumpen-Anlage, die ihre
/// Konfiguration einträgt (<c>Tab_Energieanlagen</c>: bivalent an/aus, Betriebsart,
/// Abschaltpunkt [°C], Vorwärmbetrieb, Einbindung <c>DIREKT</c>/<c>PUFFER</c>/<c>WEICHE</c>).
/// </summary>
public static class WaermepumpeBivalenzSchema
{
    public const int SCHRITT = 359;

    private const string TABELLE = "Tab_Energieanlagen";

    /// <summary>Die Spalten mit ihrem Typ.</summary>
    public static readonly (string Name, string Typ)[] SPALTEN =
    {
        ("Bivalent", "INTEGER"), ("Betriebsart", "TEXT"), ("Abschaltpunkt", "REAL"), ("Vorwaermbetrieb", "INTEGER"), ("Einbindung", "TEXT"),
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
