using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 384: die Meldungen eines Simulationslaufs (<c>Tab_Ergebnis.Laufmeldungen</c>, eine
/// Meldung je Zeile) und die Bereitschaft der Kessel im Ergebnis (<c>Tab_ErgebnisHeizkesselModul</c>:
/// Bereitschaftsstunden [h/a] und Bereitschaftsverlust [kWh/a]).
/// </summary>
public static class ErgebnisLaufmeldungSchema
{
    public const int SCHRITT = 384;

    /// <summary>Die Spalten mit Tabelle und Typ.</summary>
    public static readonly (string Tabelle, string Name, string Typ)[] SPALTEN =
    {
        ("Tab_Ergebnis", "Laufmeldungen", "TEXT"),
        ("Tab_ErgebnisHeizkesselModul", "Bereitschaftsstunden", "INTEGER"),
        ("Tab_ErgebnisHeizkesselModul", "Bereitschaftsverlust", "REAL"),
    };

    public static bool Vollstaendig() => SPALTEN.All(s => DataRepository.SpalteVorhanden(s.Tabelle, s.Name));

    /// <summary>Legt die fehlenden Spalten an.</summary>
    public static void Ausfuehren(IList<string> bericht)
    {
        foreach (var (tabelle, name, typ) in SPALTEN.Where(s => DataRepository.TabelleVorhanden(s.Tabelle) && !DataRepository.SpalteVorhanden(s.Tabelle, s.Name)))
        {
            DataRepository.ExecuteNonQuery("ALTER TABLE \"" + tabelle + "\" ADD COLUMN \"" + name + "\" " + typ);
            bericht?.Add(tabelle + "." + name + " angelegt");
        }
    }
}
