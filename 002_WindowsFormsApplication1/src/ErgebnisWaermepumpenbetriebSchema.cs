using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 492: der Betrieb jeder Wärmepumpe im Ergebnis (<c>Tab_ErgebnisWaermepumpeModul</c>): Starts und Taktstrom
/// [MWh/a] unter ihrer Mindestleistung, NULL ohne Mindestleistung (<see cref="SimulationControl"/>, Wärmepumpentakt), und die
/// Quellwärme, die sie einem Wärmespeicher als Quelle entzog [MWh/a], NULL ohne ihn (Wärmequelle).
/// </summary>
public static class ErgebnisWaermepumpenbetriebSchema
{
    public const int SCHRITT = 492;

    /// <summary>Die Spalten mit ihrem Typ.</summary>
    public static readonly (string Name, string Typ)[] SPALTEN = { ("Starts", "INTEGER"), ("Taktstrom_MWh", "REAL"), ("Quellwaerme_Kaskade_MWh", "REAL") };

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
