using System.Collections.Generic;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 505: der Kühlsollwert nachts des Gebäudes (<c>Kuehl_Sollwert_Nacht</c>, Zelle Nacht der Größe Kühlen
/// im Reiter Nutzung) in Projektkopie und Katalog, wie ihn die Zonen schon tragen.
/// </summary>
public static class GebaeudeKuehlsollwertNachtSchema
{
    public const int SCHRITT = 505;

    internal const string SPALTE = "Kuehl_Sollwert_Nacht";

    private static readonly string[] TABELLEN = { "Tab_Gebaeude", "Tab_Gebaeude_STAMM" };

    public static bool Vollstaendig() => TABELLEN.All(t => !DataRepository.TabelleVorhanden(t) || DataRepository.SpalteVorhanden(t, SPALTE));

    /// <summary>Legt die fehlenden Spalten an.</summary>
    public static void Ausfuehren(IList<string> bericht)
    {
        foreach (string t in TABELLEN)
        {
            if (!DataRepository.TabelleVorhanden(t) || DataRepository.SpalteVorhanden(t, SPALTE)) continue;
            DataRepository.ExecuteNonQuery("ALTER TABLE \"" + t + "\" ADD COLUMN \"" + SPALTE + "\" REAL");
            bericht?.Add(t + "." + SPALTE + " angelegt");
        }
    }
}
