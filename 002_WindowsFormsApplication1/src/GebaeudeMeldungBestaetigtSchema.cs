using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 284: die Tabelle <c>Tab_GebaeudeMeldungBestaetigt</c> der bestätigten Meldungen je
/// Gebäude (<see cref="GebaeudeMeldungBestaetigtCtrl"/>).
/// </summary>
public static class GebaeudeMeldungBestaetigtSchema
{
    public const int SCHRITT = 284;

    public const string TABELLE = "Tab_GebaeudeMeldungBestaetigt";

    /// <summary>Die Spalten, die <see cref="GebaeudeMeldungBestaetigtCtrl"/> liest und schreibt.</summary>
    public static readonly IReadOnlyList<string> SPALTEN = new[] { "ID_Gebaeude", "Kennung", "Sachstand", "Zeitpunkt" };

    /// <summary>Der Schritt steht, wenn die Tabelle mit allen Spalten da ist.</summary>
    public static bool Vollstaendig() =>
        DataRepository.TabelleVorhanden(TABELLE) && SPALTEN.All(s => DataRepository.SpalteVorhanden(TABELLE, s));

    /// <summary>Legt die Tabelle an, sonst die Spalten, die ihr fehlen.</summary>
    public static void Ausfuehren(IList<string> bericht)
    {
        if (!DataRepository.TabelleVorhanden(TABELLE))
        {
            DataRepository.ExecuteNonQuery("CREATE TABLE \"" + TABELLE + "\" (\"ID\" INTEGER PRIMARY KEY AUTOINCREMENT, "
                + string.Join(", ", SPALTEN.Select(s => "\"" + s + "\" " + (s == "ID_Gebaeude" ? "INTEGER" : "TEXT"))) + ")");
            bericht.Add(TABELLE + " angelegt");
            return;
        }
        foreach (var s in SPALTEN.Where(s => !DataRepository.SpalteVorhanden(TABELLE, s)))
        {
            DataRepository.ExecuteNonQuery("ALTER TABLE \"" + TABELLE + "\" ADD COLUMN \"" + s + "\" "
                + (s == "ID_Gebaeude" ? "INTEGER" : "TEXT"));
            bericht.Add(TABELLE + "." + s + " angelegt");
        }
    }
}
