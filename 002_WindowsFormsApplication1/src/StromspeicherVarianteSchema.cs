using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 364: die Einstellungen je Stromspeicheranlage (<see cref="StromspeicherVarianteModel"/>,
/// <c>Tab_StromspeicherVariante</c>, eine Zeile je <c>ID_Energieanlage</c>, <c>Aktiv</c> die Variante,
/// mit der die Simulation rechnet) und die Projektflotte der Stromspeicherauslegung
/// (<c>Tab_StromspeicherProjektflotte</c>: die Flotte als JSON, der Zeitpunkt ihrer Aktivierung).
/// </summary>
public static class StromspeicherVarianteSchema
{
    public const int SCHRITT = 364;

    public const string TABELLE = "Tab_StromspeicherVariante", FLOTTE = "Tab_StromspeicherProjektflotte";

    /// <summary>Die Spalten der Variante mit ihrem Typ (ohne <c>ID</c>).</summary>
    public static readonly (string Name, string Typ)[] SPALTEN =
    {
        ("ID_Energieanlage", "INTEGER"), ("Aktiv", "INTEGER"), ("Betriebsart", "TEXT"), ("Berechnungsart", "TEXT"),
        ("PV_Zulaessig", "INTEGER"), ("BHKW_Ueberschuss_Zulaessig", "INTEGER"), ("BHKW_Stromgefuehrt", "INTEGER"),
        ("Netzentladung", "INTEGER"), ("SoC_Min_Prozent", "REAL"), ("SoC_Max_Prozent", "REAL"), ("Preisquelle", "TEXT"),
        ("Aufschlag_Anwenden", "INTEGER"), ("ID_Preisreihe", "INTEGER"), ("Kapitalzins", "REAL"), ("Nutzungsdauer", "REAL"),
        ("Leistungspreis", "REAL"), ("PeakZiel_kW", "REAL"), ("PeakZiel_Adaptiv", "INTEGER"), ("Kompatibilitaetsmodus", "INTEGER"),
        ("A_Netzlade", "REAL"), ("Ladeschwellwert", "REAL"),
    };

    /// <summary>Die Spalten der Projektflotte mit ihrem Typ (ohne <c>ID</c>).</summary>
    public static readonly (string Name, string Typ)[] FLOTTENSPALTEN =
    {
        ("ID_Projekt", "INTEGER"), ("Konfiguration", "TEXT"), ("Aktiviert", "TEXT"),
    };

    public static bool Vollstaendig() =>
        SPALTEN.All(s => DataRepository.SpalteVorhanden(TABELLE, s.Name)) && FLOTTENSPALTEN.All(s => DataRepository.SpalteVorhanden(FLOTTE, s.Name));

    /// <summary>Legt die fehlenden Tabellen und Spalten an.</summary>
    public static void Ausfuehren(IList<string> bericht)
    {
        Anlegen(TABELLE, SPALTEN, bericht);
        Anlegen(FLOTTE, FLOTTENSPALTEN, bericht);
    }

    private static void Anlegen(string tabelle, (string Name, string Typ)[] spalten, IList<string> bericht)
    {
        if (!DataRepository.TabelleVorhanden(tabelle))
        {
            DataRepository.ExecuteNonQuery("CREATE TABLE \"" + tabelle + "\" (\"ID\" INTEGER PRIMARY KEY AUTOINCREMENT, "
                + string.Join(", ", spalten.Select(s => "\"" + s.Name + "\" " + s.Typ)) + ")");
            bericht?.Add(tabelle + " angelegt");
            return;
        }
        foreach (var (name, typ) in spalten.Where(s => !DataRepository.SpalteVorhanden(tabelle, s.Name)))
        {
            DataRepository.ExecuteNonQuery("ALTER TABLE \"" + tabelle + "\" ADD COLUMN \"" + name + "\" " + typ);
            bericht?.Add(tabelle + "." + name + " angelegt");
        }
    }
}
