using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 434: die Tabelle <c>Tab_Konditionierungsvorlage</c> der Vorlagen der
/// Konditionierungskalender neben den Kalendertabellen: je Vorlage Name, Beschreibung, Nutzung, die
/// Größe, ob ausgeliefert, und ihre Spalte (Zellen und Kalender) als JSON-Text
/// (<see cref="Konditionierungdatenweg"/>).
/// </summary>
public static class KonditionierungVorlageSchema
{
    public const int SCHRITT = 434;

    public const string TABELLE = "Tab_Konditionierungsvorlage";

    /// <summary>Die Spalten mit ihrem Typ.</summary>
    public static readonly (string Name, string Typ)[] SPALTEN =
    {
        ("Bezeichner", "TEXT"), ("Beschreibung", "TEXT"), ("Nutzung", "TEXT"), ("Groesse", "TEXT"), ("ReadOnly", "INTEGER"), ("Spalte", "TEXT"),
    };

    /// <summary>Der Schritt steht, wenn die Tabelle mit allen Spalten da ist.</summary>
    public static bool Vollstaendig() =>
        DataRepository.TabelleVorhanden(TABELLE) && SPALTEN.All(s => DataRepository.SpalteVorhanden(TABELLE, s.Name));

    /// <summary>Legt die Tabelle an, sonst die Spalten, die ihr fehlen.</summary>
    public static void Ausfuehren(IList<string> bericht)
    {
        if (!DataRepository.TabelleVorhanden(TABELLE))
        {
            DataRepository.ExecuteNonQuery("CREATE TABLE \"" + TABELLE + "\" (\"ID\" INTEGER PRIMARY KEY AUTOINCREMENT, "
                + string.Join(", ", SPALTEN.Select(s => "\"" + s.Name + "\" " + s.Typ)) + ")");
            bericht.Add(TABELLE + " angelegt");
            return;
        }
        foreach (var (name, typ) in SPALTEN.Where(s => !DataRepository.SpalteVorhanden(TABELLE, s.Name)))
        {
            DataRepository.ExecuteNonQuery("ALTER TABLE \"" + TABELLE + "\" ADD COLUMN \"" + name + "\" " + typ);
            bericht.Add(TABELLE + "." + name + " angelegt");
        }
    }
}
