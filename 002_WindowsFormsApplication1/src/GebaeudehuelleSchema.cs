using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 351: die Hülle des Einzonenmodells, wie der Gebäudeeditor sie führt und das
/// Gebäudemodell sie liest (<see cref="ProjektGebaeudeModel"/>) — Flächen, U-Werte, Fenster je
/// Richtung, Wärmebrücken (ψ und Länge), g-Wert, Raumhöhe, Baujahr und Energiestandard in
/// <c>Tab_Gebaeude_STAMM</c> und <c>Tab_Gebaeude</c>; dazu die Verwendung im Katalog
/// (<c>Verwendung</c>) und Nutzfläche und Verwendung der Projektkopie unter den Namen, die das
/// Modell liest (<c>Nutzflaeche</c>, <c>Wohngebaeude_Nicht_Wohngebaeude</c>).
/// </summary>
public static class GebaeudehuelleSchema
{
    public const int SCHRITT = 351;

    /// <summary>Die Spalten beider Tabellen mit ihrem Typ.</summary>
    public static readonly (string Spalte, string Typ)[] GEMEINSAM =
    {
        ("Baujahr", "INTEGER"), ("Energiestandard", "TEXT"), ("Raumhoehe", "REAL"), ("Fensterdurchlassgrad", "REAL"),
        ("Fensterflaeche_Nord", "REAL"), ("Fensterflaeche_Ost", "REAL"), ("Fensterflaeche_Sued", "REAL"), ("Fensterflaeche_West", "REAL"),
        ("Flaeche_Außenwand", "REAL"), ("Dachflaeche", "REAL"), ("Grundflaeche", "REAL"), ("Sonstige_Flaechen", "REAL"),
        ("k_Wert_Außenwand", "REAL"), ("k_Wert_Fenster", "REAL"), ("k_Wert_Dachflaeche", "REAL"), ("k_Wert_Grundflaeche", "REAL"),
        ("k_Wert_Sonstiges", "REAL"), ("WBVK_Fenster_Wand", "REAL"), ("WBVK_Außenwand_Kellerdecke", "REAL"), ("WBVK_Wand_Dach", "REAL"),
        ("Abmessung_Anschluß_Fenster_Wand", "REAL"), ("Abmessung_Anschluß_Außenwand_Kellerdecke", "REAL"), ("Abmessung_Anschluß_Wand_Dach", "REAL"),
    };

    private static IEnumerable<(string Tabelle, string Spalte, string Typ)> Alle() =>
        GEMEINSAM.Select(s => (GebaeudeStammCtrl.TABLE, s.Spalte, s.Typ))
            .Concat(GEMEINSAM.Select(s => (GebaeudeStammCtrl.TABLE_PROJ, s.Spalte, s.Typ)))
            .Append((GebaeudeStammCtrl.TABLE, "Verwendung", "TEXT"))
            .Append((GebaeudeStammCtrl.TABLE_PROJ, "Nutzflaeche", "REAL"))
            .Append((GebaeudeStammCtrl.TABLE_PROJ, "Wohngebaeude_Nicht_Wohngebaeude", "TEXT"));

    public static bool Vollstaendig() => Alle().All(s => !DataRepository.TabelleVorhanden(s.Tabelle) || DataRepository.SpalteVorhanden(s.Tabelle, s.Spalte));

    /// <summary>Legt die fehlenden Spalten an.</summary>
    public static void Ausfuehren(IList<string> bericht)
    {
        foreach (var s in Alle().Where(s => DataRepository.TabelleVorhanden(s.Tabelle) && !DataRepository.SpalteVorhanden(s.Tabelle, s.Spalte)))
        {
            DataRepository.ExecuteNonQuery("ALTER TABLE \"" + s.Tabelle + "\" ADD COLUMN \"" + s.Spalte + "\" " + s.Typ);
            bericht?.Add(s.Tabelle + "." + s.Spalte + " angelegt");
        }
    }
}
