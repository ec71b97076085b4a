using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 427: an den Positionen der Vorlagen (<c>Tab_KostenVorlagePosition</c>) und des
/// Projekts (<c>Tab_ProjektWerte</c>) die Kennzeichen „Ersatzbeschaffung führen“ und „Restwert
/// ansetzen“ (1 ja, 0 nein, leer wie bisher) und der Empfehlungsbereich von/bis, die der
/// Positionseditor schreibt; am Projekt dazu die Positionsart (<c>NutzungsdauerID</c> auf
/// <c>Tab_Nutzungsdauer</c>), aus der Ersatz und Restwert die Nutzungsdauer nehmen.
/// </summary>
public static class KostenpositionKennzeichenSchema
{
    public const int SCHRITT = 427;

    /// <summary>Je Tabelle die Spalten mit ihrem Typ.</summary>
    public static readonly (string Tabelle, string Name, string Typ)[] SPALTEN =
    {
        ("Tab_KostenVorlagePosition", "ErsatzFuehren", "INTEGER"), ("Tab_KostenVorlagePosition", "RestwertAnsetzen", "INTEGER"),
        ("Tab_KostenVorlagePosition", "EmpfehlungVon", "REAL"), ("Tab_KostenVorlagePosition", "EmpfehlungBis", "REAL"),
        ("Tab_ProjektWerte", "ErsatzFuehren", "INTEGER"), ("Tab_ProjektWerte", "RestwertAnsetzen", "INTEGER"),
        ("Tab_ProjektWerte", "EmpfehlungVon", "REAL"), ("Tab_ProjektWerte", "EmpfehlungBis", "REAL"),
        ("Tab_ProjektWerte", "NutzungsdauerID", "INTEGER"),
    };

    public static bool Vollstaendig() => SPALTEN.All(s => !DataRepository.TabelleVorhanden(s.Tabelle) || DataRepository.SpalteVorhanden(s.Tabelle, s.Name));

    /// <summary>Legt die fehlenden Spalten an.</summary>
    public static void Ausfuehren(IList<string> bericht)
    {
        foreach (var (tabelle, name, typ) in SPALTEN.Where(s => DataRepository.TabelleVorhanden(s.Tabelle) && !DataRepository.SpalteVorhanden(s.Tabelle, s.Name)))
        {
            DataRepository.ExecuteNonQuery("ALTER TABLE \"" + tabelle + "\" ADD COLUMN \"" + name + "\" " + typ);
            bericht?.Add(tabelle + "." + name + " angelegt");
        }
    }
}
