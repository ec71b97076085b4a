using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 481: der Betrieb jedes Kessels nach seiner Kennlinie im Ergebnis (<c>Tab_ErgebnisHeizkesselModul</c>):
/// ob er nach seiner Kennlinie lief (jeder Kessel außer dem Elektrokessel) und eine Brennwertkennlinie hat, sein Wirkungsgrad bei 30 % (ohne ihn der
/// Nennwirkungsgrad als Vorgabe), Wirkungsgrad im Betrieb und mittlere Last (Faktoren), Teillast-Mehrbrennstoff
/// [kWh/a], Taktstunden [h/a], Anfahrverlust [kWh/a], mittlerer Rücklauf [°C], Brennwertanteile der Stunden und
/// der Wärme [%] und Brennwert-Mehrbrennstoff [kWh/a] (<see cref="SimulationControl"/>, Kesselbetrieb).
/// </summary>
public static class ErgebnisKesselbetriebSchema
{
    public const int SCHRITT = 481;

    /// <summary>Die Spalten mit ihrem Typ.</summary>
    public static readonly (string Name, string Typ)[] SPALTEN =
    {
        ("Kennlinie", "INTEGER"), ("Teillastwirkungsgrad", "REAL"), ("Teillastvorgabe", "INTEGER"), ("Wirkungsgrad_Betrieb", "REAL"),
        ("Laststufe", "REAL"), ("Teillast_Mehrbrennstoff", "REAL"), ("Taktstunden", "INTEGER"), ("Anfahrverlust", "REAL"),
        ("Brennwertkennlinie", "INTEGER"), ("Ruecklauf_Mittel", "REAL"), ("Brennwert_Stunden", "REAL"), ("Brennwert_Waerme", "REAL"),
        ("Brennwert_Mehrbrennstoff", "REAL"),
    };

    public static bool Vollstaendig() => SPALTEN.All(s => DataRepository.SpalteVorhanden("Tab_ErgebnisHeizkesselModul", s.Name));

    /// <summary>Legt die fehlenden Spalten an.</summary>
    public static void Ausfuehren(IList<string> bericht)
    {
        if (!DataRepository.TabelleVorhanden("Tab_ErgebnisHeizkesselModul")) return;
        foreach (var (name, typ) in SPALTEN.Where(s => !DataRepository.SpalteVorhanden("Tab_ErgebnisHeizkesselModul", s.Name)))
        {
            DataRepository.ExecuteNonQuery("ALTER TABLE \"Tab_ErgebnisHeizkesselModul\" ADD COLUMN \"" + name + "\" " + typ);
            bericht?.Add("Tab_ErgebnisHeizkesselModul." + name + " angelegt");
        }
    }
}
