using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 483: der Betrieb jedes BHKW nach seiner Kennlinie im Ergebnis (<c>Tab_ErgebnisBHKWModul</c>):
/// ob es Teillastwirkungsgrade bzw. Taktangaben hat, Teillast-Mehrbrennstoff [kWh/a], Starts im Takt und
/// Anfahrverlust [kWh/a], dazu die Überschusswärme der Stromführung [MWh/a] (<see cref="SimulationControl"/>, BHKW-Betrieb).
/// </summary>
public static class ErgebnisBhkwbetriebSchema
{
    public const int SCHRITT = 483;

    /// <summary>Die Spalten mit ihrem Typ.</summary>
    public static readonly (string Name, string Typ)[] SPALTEN =
    {
        ("Kennlinie", "INTEGER"), ("Teillast_Mehrbrennstoff", "REAL"), ("Takten", "INTEGER"), ("Starts", "INTEGER"),
        ("Anfahrverlust", "REAL"), ("Waermeueberschuss", "REAL"),
    };

    public static bool Vollstaendig() => SPALTEN.All(s => DataRepository.SpalteVorhanden("Tab_ErgebnisBHKWModul", s.Name));

    /// <summary>Legt die fehlenden Spalten an.</summary>
    public static void Ausfuehren(IList<string> bericht)
    {
        if (!DataRepository.TabelleVorhanden("Tab_ErgebnisBHKWModul")) return;
        foreach (var (name, typ) in SPALTEN.Where(s => !DataRepository.SpalteVorhanden("Tab_ErgebnisBHKWModul", s.Name)))
        {
            DataRepository.ExecuteNonQuery("ALTER TABLE \"Tab_ErgebnisBHKWModul\" ADD COLUMN \"" + name + "\" " + typ);
            bericht?.Add("Tab_ErgebnisBHKWModul." + name + " angelegt");
        }
    }
}
