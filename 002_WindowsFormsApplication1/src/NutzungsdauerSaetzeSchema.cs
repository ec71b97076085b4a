using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 355: die Sätze einer Nutzungsdauer neben Bezeichnung und Jahren — die steuerliche
/// Abschreibungsdauer (<c>AfaSteuerlich</c>, Jahre) und Instandsetzung und Wartung in Prozent der
/// Investition je Jahr (<c>InstandsetzungProzent</c>, <c>WartungProzent</c>) in <c>Tab_Nutzungsdauer</c>,
/// die der Nutzungsdauerdialog schreibt.
/// </summary>
public static class NutzungsdauerSaetzeSchema
{
    public const int SCHRITT = 355;

    public const string TABELLE = "Tab_Nutzungsdauer";

    /// <summary>Die Spalten der Sätze.</summary>
    public static readonly string[] SPALTEN = { "AfaSteuerlich", "InstandsetzungProzent", "WartungProzent" };

    public static bool Vollstaendig() => SPALTEN.All(s => DataRepository.SpalteVorhanden(TABELLE, s));

    /// <summary>Legt die Spalten an, wo sie fehlen.</summary>
    public static void Ausfuehren(IList<string> bericht)
    {
        if (!DataRepository.TabelleVorhanden(TABELLE) || Vollstaendig()) return;
        foreach (string s in SPALTEN.Where(s => !DataRepository.SpalteVorhanden(TABELLE, s)))
        {
            DataRepository.ExecuteNonQuery("ALTER TABLE \"" + TABELLE + "\" ADD COLUMN \"" + s + "\" REAL");
            bericht?.Add(TABELLE + "." + s + " angelegt");
        }
    }
}
