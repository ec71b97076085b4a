using System.Collections.Generic;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 366: das Importdatum einer Klimaregion (<c>Tab_Klimaregion_STAMM.Importdatum</c>,
/// Text <c>yyyy-MM-dd</c>), das die Einfuhr schreibt und die Klimaliste zeigt. Regionen, die vor dem
/// Schritt eingeführt wurden, bleiben ohne Datum.
/// </summary>
public static class KlimaregionImportdatumSchema
{
    public const int SCHRITT = 366;

    private const string TABELLE = "Tab_Klimaregion_STAMM";

    /// <summary>Die Spalte des Importdatums.</summary>
    public const string SPALTE = "Importdatum";

    public static bool Vollstaendig() => !DataRepository.TabelleVorhanden(TABELLE) || DataRepository.SpalteVorhanden(TABELLE, SPALTE);

    /// <summary>Legt die Spalte an, wenn sie fehlt.</summary>
    public static void Ausfuehren(IList<string> bericht)
    {
        if (Vollstaendig()) return;
        DataRepository.ExecuteNonQuery("ALTER TABLE \"" + TABELLE + "\" ADD COLUMN \"" + SPALTE + "\" TEXT");
        bericht?.Add(TABELLE + "." + SPALTE + " angelegt");
    }
}
