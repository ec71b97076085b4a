using System.Collections.Generic;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 498: die Tarifstruktur eines Projekts (<c>Tab_ProjektTarif</c>, der <see cref="TarifParameter"/> als JSON),
/// geschrieben vom Tarifstrukturdialog der PV- und der BHKW-Wirtschaftlichkeit, gelesen von den Energiekosten.
/// </summary>
public static class TarifstrukturSchema
{
    public const int SCHRITT = 498;

    public const string TABELLE = "Tab_ProjektTarif";

    public static bool Vollstaendig() => DataRepository.TabelleVorhanden(TABELLE);

    /// <summary>Legt die Tabelle an.</summary>
    public static void Ausfuehren(IList<string> bericht)
    {
        if (Vollstaendig()) return;
        DataRepository.ExecuteNonQuery("CREATE TABLE \"" + TABELLE + "\" (\"ID\" INTEGER PRIMARY KEY AUTOINCREMENT, \"ID_Projekt\" INTEGER, \"Tarif\" TEXT)");
        bericht?.Add(TABELLE + " angelegt");
    }
}
