using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 435: die Preisbestandteile eines Energieträgers, wie die Karte des Energieträgerdialogs sie
/// führt, je Träger und Projekt (0 = Katalog), Werte in ct/kWh mit dem Schalter, ob der Bestandteil zählt:
/// die eines Brennstoffs (<c>Tab_BrennstoffBestandteil</c>, <see cref="BrennstoffBestandteilModel"/>) und die
/// Zerlegung eines Strompreises (<c>Tab_StrompreisZerlegung</c>, <see cref="StrompreisZerlegungModel"/>).
/// </summary>
public static class PreisbestandteilSchema
{
    public const int SCHRITT = 435;

    public const string TAB_BRENNSTOFF = "Tab_BrennstoffBestandteil";
    public const string TAB_STROM = "Tab_StrompreisZerlegung";

    /// <summary>Die Bestandteile eines Brennstoffs.</summary>
    public static readonly string[] BRENNSTOFF = { "Energiesteuer", "CO2", "Netzentgelt", "Vertrieb" };

    /// <summary>Die Bestandteile eines Strompreises.</summary>
    public static readonly string[] STROM =
    {
        "Beschaffung", "Vertrieb", "Netzentgelt", "Stromsteuer", "Konzession", "Umlagen", "Umlage_KWKG", "Umlage_Offshore", "Umlage_StromNEV19",
    };

    /// <summary>Die neuen Tabellen mit ihrem Rumpf.</summary>
    public static readonly (string Name, string Rumpf)[] TABELLEN =
    {
        (TAB_BRENNSTOFF, Rumpf(BRENNSTOFF, "")),
        (TAB_STROM, Rumpf(STROM, ", \"Umlagen_Einzeln\" INTEGER")),
    };

    private static string Rumpf(IEnumerable<string> teile, string zusatz) =>
        "\"ID\" INTEGER PRIMARY KEY AUTOINCREMENT, \"ID_Projekt\" INTEGER, \"ID_Energietraeger\" INTEGER, "
        + string.Join(", ", teile.Select(t => "\"" + t + "\" REAL, \"" + t + "_Aktiv\" INTEGER")) + zusatz;

    public static bool Vollstaendig() => TABELLEN.All(t => DataRepository.TabelleVorhanden(t.Name));

    /// <summary>Legt die fehlenden Tabellen an.</summary>
    public static void Ausfuehren(IList<string> bericht)
    {
        foreach (var (name, rumpf) in TABELLEN.Where(t => !DataRepository.TabelleVorhanden(t.Name)))
        {
            DataRepository.ExecuteNonQuery("CREATE TABLE \"" + name + "\" (" + rumpf + ")");
            bericht?.Add(name + " angelegt");
        }
    }
}
