using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 424: die Ladevorgaben einer Wärmesenke in <c>Z_AnlageSenke</c>, wie das
/// <see cref="Z_AnlageSenkeModel"/> sie führt: Ladepriorität (0 = nach Vorgabe), Ladepriorität bei
/// PV-Überschuss, Ladeobergrenze [%] und Einspeisehöhe im Puffer (Anteil 0 bis 1; leer ohne Angabe).
/// </summary>
public static class SenkenLadevorgabenSchema
{
    public const int SCHRITT = 424;

    private const string TABELLE = "Z_AnlageSenke";

    /// <summary>Die Spalten mit ihrem Typ.</summary>
    public static readonly (string Name, string Typ)[] SPALTEN =
    {
        ("Ladeprio", "INTEGER"), ("Ladeprio_PV", "INTEGER"), ("Ladegrenze", "REAL"), ("Anschlusshoehe", "REAL"),
    };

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
