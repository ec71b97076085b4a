using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 363: die Laufparameter der Simulationsansicht im Einstellungssatz des Projekts
/// (<c>Tab_Einstellungen</c>): Netzverluste (ein Wert mit Einheit und je Kanal), Betriebsart des
/// BHKW, Bereitschaft und Heizgrenze des Kessels, Einspeisegrenze, Desinfektion des Brauchwassers
/// und die Aufheizvorgabe (ihr Vorheizanteil steht in den Spalten des Schritts 215,
/// <see cref="VorheizenSchema"/>, dazu die Schnellaufheizung).
/// </summary>
public static class SimulationParameterSchema
{
    public const int SCHRITT = 363;

    private const string TABELLE = "Tab_Einstellungen";

    /// <summary>Die Spalten mit ihrem Typ.</summary>
    public static readonly (string Name, string Typ)[] SPALTEN =
    {
        ("Netzverluste", "REAL"), ("Netzverluste_Einheit", "TEXT"),
        ("Netzverluste_Heizung", "REAL"), ("Netzverluste_Heizung_Einheit", "TEXT"),
        ("Netzverluste_Brauchwasser", "REAL"), ("Netzverluste_Brauchwasser_Einheit", "TEXT"),
        ("Netzverluste_Prozess", "REAL"), ("Netzverluste_Prozess_Einheit", "TEXT"),
        ("Bhkw_Betriebsart", "INTEGER"), ("Kessel_Bereitschaft", "REAL"), ("Kessel_Heizgrenze", "REAL"),
        ("Einspeisegrenze", "REAL"), ("Einspeisegrenze_Einheit", "TEXT"),
        ("Desinfektion", "INTEGER"), ("Desinfektion_Intervall_Tage", "INTEGER"), ("Desinfektion_Stunde", "INTEGER"),
        ("Desinfektion_Ziel_C", "REAL"), ("Desinfektion_Volumen_L", "REAL"),
        ("Aufheizung", "INTEGER"), ("Aufheiz_Bemessung", "TEXT"), ("Aufheiz_Abzug_K", "REAL"), ("Aufheiz_Reserve", "REAL"),
        ("Aufheiz_Art", "TEXT"), ("Aufheiz_Aufschlag_H", "INTEGER"), ("Aufheiz_Aufschlag_Prozent", "REAL"),
        ("Aufheiz_Schnell", "INTEGER"), ("Aufheiz_Ueberhoehung_K", "REAL"),
    };

    public static bool Vollstaendig() => SPALTEN.All(s => DataRepository.SpalteVorhanden(TABELLE, s.Name));

    /// <summary>Legt die fehlenden Spalten an.</summary>
    public static void Ausfuehren(IList<string> bericht)
    {
        if (!DataRepository.TabelleVorhanden(TABELLE)) return;
        foreach (var (name, typ) in SPALTEN.Where(s => !DataRepository.SpalteVorhanden(TABELLE, s.Name)))
        {
            DataRepository.ExecuteNonQuery("ALTER TABLE \"" + TABELLE + "\" ADD COLUMN \"" + name + "\" " + typ);
            bericht?.Add(TABELLE + "." + name + " angelegt");
        }
    }
}
