using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 495: Grädigkeit [K] und Leistung [kW] der freien Kühlung einer Wärmepumpe an ihrer Anlage
/// (<c>Tab_Energieanlagen.Kuehl_Frei_Graedigkeit</c>, <c>Kuehl_Frei_Leistung</c>), wie sie die Gruppe Kühlbetrieb setzt
/// und der Kältelauf liest; NULL ohne Angabe.
/// </summary>
public static class WaermepumpeFreikuehlungSchema
{
    public const int SCHRITT = 495;

    internal const string TABELLE = "Tab_Energieanlagen";

    internal static readonly string[] SPALTEN = { "Kuehl_Frei_Graedigkeit", "Kuehl_Frei_Leistung" };

    public static bool Vollstaendig() => SPALTEN.All(s => DataRepository.SpalteVorhanden(TABELLE, s));

    /// <summary>Legt die fehlenden Spalten an.</summary>
    public static void Ausfuehren(IList<string> bericht)
    {
        if (!DataRepository.TabelleVorhanden(TABELLE)) return;
        foreach (string spalte in SPALTEN.Where(s => !DataRepository.SpalteVorhanden(TABELLE, s)))
        {
            DataRepository.ExecuteNonQuery("ALTER TABLE \"" + TABELLE + "\" ADD COLUMN \"" + spalte + "\" REAL");
            bericht?.Add(TABELLE + "." + spalte + " angelegt");
        }
    }

    /// <summary>Grädigkeit und Leistung der freien Kühlung der Anlage; <c>null</c> ohne Angabe oder ohne Schritt 495.</summary>
    internal static (double? GraedigkeitK, double? LeistungKw) Lesen(int idAnlage)
    {
        if (!Vollstaendig()) return (null, null);
        var t = DataRepository.GetDataTable("SELECT \"Kuehl_Frei_Graedigkeit\", \"Kuehl_Frei_Leistung\" FROM \"Tab_Energieanlagen\" WHERE \"ID\" = ?",
            new DbParam("?", idAnlage));
        if (t.Rows.Count == 0) return (null, null);
        object g = StilleDb.Feld(t.Rows[0], SPALTEN[0]), l = StilleDb.Feld(t.Rows[0], SPALTEN[1]);
        return (g == null ? null : StilleDb.Kommazahl(g), l == null ? null : StilleDb.Kommazahl(l));
    }

    /// <summary>Schreibt Grädigkeit und Leistung der freien Kühlung in die Anlage.</summary>
    internal static void Schreiben(int idAnlage, double? graedigkeitK, double? leistungKw)
    {
        if (!Vollstaendig()) return;
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Energieanlagen\" SET \"Kuehl_Frei_Graedigkeit\" = ?, \"Kuehl_Frei_Leistung\" = ? WHERE \"ID\" = ?",
            new DbParam("?", (object?)graedigkeitK ?? System.DBNull.Value), new DbParam("?", (object?)leistungKw ?? System.DBNull.Value), new DbParam("?", idAnlage));
    }
}
