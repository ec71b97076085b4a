using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 373: die Eigenschaften eines Pufferspeichers im Projekt, die sein Eigenschaftenblatt
/// schreibt (<c>Tab_Pufferspeicher</c>): Abschaltschwelle der nachrangigen Erzeuger und Mindestfüllstand
/// [%], Entladepriorität (0 = automatisch) und die Schichtdaten nach den Namen von <see cref="PufferSpModel"/>
/// (Schichtzahl, Höhe [m], λ effektiv, Entnahmehöhen, Entladeleistung [kW], Weg der Bereitschaftsverluste,
/// Aufstellraum [°C], Zonenanteile, Frischwassermodul mit Grädigkeit [K]).
/// </summary>
public static class PufferEigenschaftenSchema
{
    public const int SCHRITT = 373;

    public const string TABELLE = "Tab_Pufferspeicher";

    /// <summary>Die Spalten mit ihrem Typ.</summary>
    public static readonly (string Name, string Typ)[] SPALTEN =
    {
        ("Schwelle_Aus_Nachrang", "REAL"), ("Schwelle_Reserve", "REAL"), ("Entladeprio", "INTEGER"),
        ("Schichten_Anzahl", "INTEGER"), ("Hoehe", "REAL"), ("Lambda_Eff", "REAL"),
        ("Entnahme_Heizung", "REAL"), ("Entnahme_BW", "REAL"), ("Entnahme_Prozess", "REAL"),
        ("Entladeleistung_Max", "REAL"), ("Bereitschaft_Weg", "TEXT"), ("Aufstellraum_Temperatur_C", "REAL"),
        ("Schicht_Anteile", "TEXT"), ("Frischwassermodul", "INTEGER"), ("FWM_Graedigkeit_K", "REAL"),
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
