using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 382: die Zapfkategorien einer Trinkwarmwasser-Nutzungsart als Zeilen von
/// <c>Tab_TwwZapfkategorie_STAMM</c> (Nutzungsart, Reihenfolge, Volumenstrom und Streuung [l/min],
/// Dauer [min], Anteil, Kappung [l/min]); geschrieben vom Kategorien-Editor des Zapfprofils.
/// </summary>
public static class TwwZapfkategorieSchema
{
    public const int SCHRITT = 382;

    internal const string TABELLE = "Tab_TwwZapfkategorie_STAMM";

    /// <summary>Die Spalten mit ihrem Typ.</summary>
    public static readonly (string Name, string Typ)[] SPALTEN =
    {
        ("ID_Nutzungsart", "INTEGER"), ("Reihenfolge", "INTEGER"), ("Volumenstrom", "REAL"), ("Dauer", "REAL"),
        ("Anteil", "REAL"), ("Streuung", "REAL"), ("Kappung", "REAL"),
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
