using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 398: die Mengen eines Stromspeichers im Ergebnis unter den Namen des
/// <see cref="ErgebnisStromspeicherModel"/> (<c>Tab_ErgebnisStromspeicher</c>, in kWh): Ladung aus
/// PV, aus BHKW und gesamt, Entladung, Verluste, Einspeisung mit und ohne Speicher, dazu der
/// Bezeichner der Anlage.
/// </summary>
public static class ErgebnisStromspeicherMengenSchema
{
    public const int SCHRITT = 398;

    private const string TABELLE = "Tab_ErgebnisStromspeicher";

    /// <summary>Die Spalten mit ihrem Typ.</summary>
    public static readonly (string Name, string Typ)[] SPALTEN =
    {
        ("Bezeichner", "TEXT"), ("Ladung_PV", "REAL"), ("Ladung_BHKW", "REAL"), ("Ladung_Gesamt", "REAL"), ("Entladung_Gesamt", "REAL"),
        ("Verluste_Gesamt", "REAL"), ("Einspeisung_Mit", "REAL"), ("Einspeisung_Ohne", "REAL"),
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
