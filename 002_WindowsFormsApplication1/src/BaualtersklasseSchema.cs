using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 374: die Baualtersklasse des Gebäudes (<c>Tab_Gebaeude</c> und
/// <c>Tab_Gebaeude_STAMM</c>), als Buchstabe A bis M nach <see cref="Baujahrregel"/>, unter dem
/// Namen, unter dem Modellprüfung und Katalogliste sie lesen.
/// </summary>
public static class BaualtersklasseSchema
{
    public const int SCHRITT = 374;

    private const string SPALTE = "Baualtersklasse";

    private static readonly string[] TABELLEN = { "Tab_Gebaeude", "Tab_Gebaeude_STAMM" };

    public static bool Vollstaendig() =>
        TABELLEN.All(t => !DataRepository.TabelleVorhanden(t) || DataRepository.SpalteVorhanden(t, SPALTE));

    /// <summary>Legt die fehlende Spalte an.</summary>
    public static void Ausfuehren(IList<string> bericht)
    {
        foreach (string tabelle in TABELLEN.Where(t => DataRepository.TabelleVorhanden(t) && !DataRepository.SpalteVorhanden(t, SPALTE)))
        {
            DataRepository.ExecuteNonQuery("ALTER TABLE \"" + tabelle + "\" ADD COLUMN \"" + SPALTE + "\" TEXT");
            bericht?.Add(tabelle + "." + SPALTE + " angelegt");
        }
    }
}
