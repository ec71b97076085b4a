using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 435: die Preisbestandteile eines Energieträgers, wie die Karte des Energieträgerdialogs sie
/// führt, je Träger und Projekt (0 = Katalog), Werte in ct/kWh mit dem Schalter, ob der Bestandteil zählt:
/// die eines Brennstoffs (<c>Tab_BrennstoffBestandteil</c>, <see cref="BrennstoffBestandteilModel"/>) und die
/// Zerlegung eines Strompreises (<c>Tab_StrompreisZerlegung</c>, <see cref="StrompreisZerlegungModel"/>).
/// Dazu die Steuerwahlen der BHKW-Wirtschaftlichkeit (<see cref="STEUERWAHL"/>): am Projekt Unternehmensart,
/// Energiesteuerwahl, Aufteilung, Jahresnutzungsgrad, Hocheffizienz, räumlicher Zusammenhang und Buchung der
/// Stromsteuerbefreiung, am BHKW die eigene Energiesteuerwahl und Aufteilung (leer: wie im Projekt).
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

    /// <summary>Die Spalten der Steuerwahlen je Tabelle mit ihrem SQLite-Typ.</summary>
    public static readonly (string Tabelle, string Name, string Typ)[] STEUERWAHL =
    {
        (WirtschaftlichkeitVorgabenSchema.PROJEKT, "Unternehmensart", "TEXT"),
        (WirtschaftlichkeitVorgabenSchema.PROJEKT, "Energiesteuer_Wahl", "TEXT"),
        (WirtschaftlichkeitVorgabenSchema.PROJEKT, "Aufteilung_Methode", "TEXT"),
        (WirtschaftlichkeitVorgabenSchema.PROJEKT, "Jahresnutzungsgrad", "REAL"),
        (WirtschaftlichkeitVorgabenSchema.PROJEKT, "Hocheffizienz_Nachweis", "INTEGER"),
        (WirtschaftlichkeitVorgabenSchema.PROJEKT, "Raeumlicher_Zusammenhang", "INTEGER"),
        (WirtschaftlichkeitVorgabenSchema.PROJEKT, "Stromsteuer_Befreiung_Modus", "TEXT"),
        (WirtschaftlichkeitVorgabenSchema.BHKW, "Energiesteuer_Wahl", "TEXT"),
        (WirtschaftlichkeitVorgabenSchema.BHKW, "Aufteilung_Methode", "TEXT"),
    };

    /// <summary>Ob alle Spalten der Steuerwahlen einer Tabelle stehen.</summary>
    public static bool SteuerwahlVorhanden(string tabelle) =>
        STEUERWAHL.Where(s => s.Tabelle == tabelle).All(s => DataRepository.SpalteVorhanden(s.Tabelle, s.Name));

    private static IEnumerable<(string Tabelle, string Name, string Typ)> SteuerwahlFehlend() =>
        STEUERWAHL.Where(s => DataRepository.TabelleVorhanden(s.Tabelle) && !DataRepository.SpalteVorhanden(s.Tabelle, s.Name));

    public static bool Vollstaendig() => TABELLEN.All(t => DataRepository.TabelleVorhanden(t.Name)) && !SteuerwahlFehlend().Any();

    /// <summary>Legt die fehlenden Tabellen und Spalten an.</summary>
    public static void Ausfuehren(IList<string> bericht)
    {
        foreach (var (name, rumpf) in TABELLEN.Where(t => !DataRepository.TabelleVorhanden(t.Name)))
        {
            DataRepository.ExecuteNonQuery("CREATE TABLE \"" + name + "\" (" + rumpf + ")");
            bericht?.Add(name + " angelegt");
        }
        foreach (var (tabelle, name, typ) in SteuerwahlFehlend().ToList())
        {
            DataRepository.ExecuteNonQuery("ALTER TABLE \"" + tabelle + "\" ADD COLUMN \"" + name + "\" " + typ);
            bericht?.Add(tabelle + "." + name + " angelegt (" + typ + ", leer)");
        }
    }
}
