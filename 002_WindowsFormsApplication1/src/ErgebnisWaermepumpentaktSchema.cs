using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 492: der Takt jeder Wärmepumpe unter ihrer Mindestleistung im Ergebnis (<c>Tab_ErgebnisWaermepumpeModul</c>):
/// Starts und Taktstrom [MWh/a], NULL ohne Mindestleistung (<see cref="SimulationControl"/>, Wärmepumpentakt).
/// </summary>
public static class ErgebnisWaermepumpentaktSchema
{
    public const int SCHRITT = 492;

    /// <summary>Die Spalten mit ihrem Typ.</summary>
    public static readonly (string Name, string Typ)[] SPALTEN = { ("Starts", "INTEGER"), ("Taktstrom_MWh", "REAL") };

    public static bool Vollstaendig() => SPALTEN.All(s => DataRepository.SpalteVorhanden("Tab_ErgebnisWaermepumpeModul", s.Name));

    /// <summary>Legt die fehlenden Spalten an.</summary>
    public static void Ausfuehren(IList<string> bericht)
    {
        if (!DataRepository.TabelleVorhanden("Tab_ErgebnisWaermepumpeModul")) return;
        foreach (var (name, typ) in SPALTEN.Where(s => !DataRepository.SpalteVorhanden("Tab_ErgebnisWaermepumpeModul", s.Name)))
        {
            DataRepository.ExecuteNonQuery("ALTER TABLE \"Tab_ErgebnisWaermepumpeModul\" ADD COLUMN \"" + name + "\" " + typ);
            bericht?.Add("Tab_ErgebnisWaermepumpeModul." + name + " angelegt");
        }
    }
}
