using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 496: der Solarkreis einer Solaranlage an <c>Tab_Energieanlagen</c>, wie ihn die Seite der Solarkollektoren
/// erfragt: Kreisverluste in % (<c>Solar_Kreisverluste</c>), Arbeitstemperatur aus dem Speicher 0/1
/// (<c>Solar_Arbeitstemperatur_Speicher</c>), Grädigkeit und Spreizung in K (<c>Solar_Graedigkeit</c>, <c>Solar_Spreizung</c>).
/// </summary>
public static class SolarkreisSchema
{
    public const int SCHRITT = 496;

    private static readonly (string Spalte, string Typ)[] SPALTEN =
    {
        ("Solar_Kreisverluste", "REAL"), ("Solar_Arbeitstemperatur_Speicher", "INTEGER"), ("Solar_Graedigkeit", "REAL"), ("Solar_Spreizung", "REAL"),
    };

    public static bool Vollstaendig() => !DataRepository.TabelleVorhanden("Tab_Energieanlagen")
        || SPALTEN.All(s => DataRepository.SpalteVorhanden("Tab_Energieanlagen", s.Spalte));

    /// <summary>Legt die fehlenden Spalten an.</summary>
    public static void Ausfuehren(IList<string> bericht)
    {
        foreach (var (spalte, typ) in SPALTEN)
        {
            if (!DataRepository.TabelleVorhanden("Tab_Energieanlagen") || DataRepository.SpalteVorhanden("Tab_Energieanlagen", spalte)) continue;
            DataRepository.ExecuteNonQuery("ALTER TABLE \"Tab_Energieanlagen\" ADD COLUMN \"" + spalte + "\" " + typ);
            bericht?.Add("Tab_Energieanlagen." + spalte + " angelegt");
        }
    }
}
