using System.Collections.Generic;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 340: der Katalog der Gebäudetypen <c>Tab_Gebaeudetyp_STAMM</c> (Name, Beschreibung,
/// Zahl der Kurven und ihre Stundenwerte, je Kurve 24, als Text), den der Gebäudetypdialog
/// (Form_EingGebTyp) liest und schreibt, und die Spalte <c>Gebaeudetyp</c> in <c>Tab_Gebaeude_STAMM</c>,
/// die den Typ eines Gebäudes der Gebäudeverwaltung hält.
/// </summary>
public static class GebaeudetypSchema
{
    public const int SCHRITT = 340;

    public const string TABELLE = "Tab_Gebaeudetyp_STAMM";

    public const string SPALTE_TYP = "Gebaeudetyp";

    /// <summary>Der Schritt steht, wenn die Tabelle und die Spalte des Gebäudes da sind.</summary>
    public static bool Vollstaendig() =>
        DataRepository.TabelleVorhanden(TABELLE) && DataRepository.SpalteVorhanden(GebaeudeStammCtrl.TABLE, SPALTE_TYP);

    /// <summary>Legt die Tabelle und die Spalte an, wo sie fehlen.</summary>
    public static void Ausfuehren(IList<string> bericht)
    {
        if (!DataRepository.TabelleVorhanden(TABELLE))
        {
            DataRepository.ExecuteNonQuery("CREATE TABLE \"Tab_Gebaeudetyp_STAMM\" (\"ID\" INTEGER PRIMARY KEY AUTOINCREMENT, "
                + "\"Bezeichner\" TEXT NOT NULL, \"Beschreibung\" TEXT, \"Kurven\" INTEGER NOT NULL DEFAULT 8, \"Werte\" TEXT, "
                + "\"ReadOnly\" INTEGER NOT NULL DEFAULT 0)");
            bericht.Add(TABELLE + " angelegt");
        }
        if (DataRepository.TabelleVorhanden(GebaeudeStammCtrl.TABLE) && !DataRepository.SpalteVorhanden(GebaeudeStammCtrl.TABLE, SPALTE_TYP))
        {
            DataRepository.ExecuteNonQuery("ALTER TABLE \"Tab_Gebaeude_STAMM\" ADD COLUMN \"Gebaeudetyp\" TEXT");
            bericht.Add(GebaeudeStammCtrl.TABLE + "." + SPALTE_TYP + " angelegt");
        }
    }
}
