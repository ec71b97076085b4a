using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 497: was der Parameterdialog der Wirtschaftlichkeit und die BHKW-Wirtschaftlichkeit außer Zins,
/// Zeitraum, Preissteigerungen und Vorgaben (Schritt 335) am Projekt führen (<c>Tab_ProjektWirtschaftlichkeit</c>):
/// Risiko (Art, Zinszuschlag, Verlust, Wahrscheinlichkeit), CO₂-Preis, Kraftwerkspark, Bilanzjahr, Emissionsmethode,
/// Biomassekonvention, Nachhaltigkeitsnachweis und den KWKG-Abschlag für Stunden mit negativem Preis.
/// </summary>
public static class WirtschaftlichkeitParameterSchema
{
    public const int SCHRITT = 497;

    /// <summary>Die Spalten mit ihrem Typ.</summary>
    public static readonly (string Name, string Typ)[] SPALTEN =
    {
        ("Risiko_Art", "TEXT"), ("Risiko_Zinszuschlag", "REAL"), ("Risiko_Verlust", "REAL"), ("Risiko_Wahrscheinlichkeit", "REAL"),
        ("CO2_Preis", "REAL"), ("ID_Kraftwerkspark", "INTEGER"), ("Bilanzjahr", "INTEGER"), ("Emissionsmethode", "TEXT"),
        ("Biomasse_Konvention", "TEXT"), ("Nachhaltigkeitsnachweis", "INTEGER"), ("KWKG_Abschlag_Negativ", "REAL"),
    };

    public static bool Vollstaendig() => SPALTEN.All(s => DataRepository.SpalteVorhanden("Tab_ProjektWirtschaftlichkeit", s.Name));

    /// <summary>Legt die fehlenden Spalten an.</summary>
    public static void Ausfuehren(IList<string> bericht)
    {
        if (!DataRepository.TabelleVorhanden("Tab_ProjektWirtschaftlichkeit")) return;
        foreach (var (name, typ) in SPALTEN.Where(s => !DataRepository.SpalteVorhanden("Tab_ProjektWirtschaftlichkeit", s.Name)))
        {
            DataRepository.ExecuteNonQuery("ALTER TABLE \"Tab_ProjektWirtschaftlichkeit\" ADD COLUMN \"" + name + "\" " + typ);
            bericht?.Add("Tab_ProjektWirtschaftlichkeit." + name + " angelegt");
        }
    }
}
