using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 444: die integrierte Freikühlung und das eigene Rückkühlwerk einer Kältemaschine im Ergebnis
/// (<c>Tab_ErgebnisKaeltemaschine</c>): Kälte und Stunden der Freikühlung, Ventilatorstrom, Wasser, Nassstunden,
/// Betriebsstunden und die mittlere Rückkühltemperatur des Werks; die Werte des Werks leer ohne Werk.
/// </summary>
public static class KaelteFreikuehlungErgebnisSchema
{
    public const int SCHRITT = 444;

    private const string TABELLE = "Tab_ErgebnisKaeltemaschine";

    private static readonly (string Spalte, string Typ)[] SPALTEN =
    {
        ("FreieKuehlung_MWh", "REAL"), ("FreieKuehlung_Stunden", "INTEGER"), ("Ventilatorstrom_MWh", "REAL"),
        ("Wasser_m3", "REAL"), ("Stunden_Nass", "INTEGER"), ("Rueckkuehltemperatur_Mittel", "REAL"),
        ("Stunden_Rueckkuehlwerk", "INTEGER"),
    };

    public static bool Vollstaendig() => SPALTEN.All(s => DataRepository.SpalteVorhanden(TABELLE, s.Spalte));

    /// <summary>Legt die fehlenden Spalten an.</summary>
    public static void Ausfuehren(IList<string> bericht)
    {
        if (!DataRepository.TabelleVorhanden(TABELLE)) return;
        foreach (var (spalte, typ) in SPALTEN)
        {
            if (DataRepository.SpalteVorhanden(TABELLE, spalte)) continue;
            DataRepository.ExecuteNonQuery("ALTER TABLE \"" + TABELLE + "\" ADD COLUMN \"" + spalte + "\" " + typ);
            bericht?.Add(TABELLE + "." + spalte + " angelegt");
        }
    }

    /// <summary>
    /// Schreibt in die eben angelegte Zeile der Maschine die Kälte der Freikühlung [kWh] und ihre Stunden und, mit
    /// Rückkühlwerk, dessen Stunden als Summen und Mittel und ihre Zahl (die Stunden, in denen es lief).
    /// </summary>
    internal static void Schreiben(DbVorgang v, double freiKwh, int freiStunden, IReadOnlyList<RueckkuehlwerkStunde> werk)
    {
        if (!Vollstaendig()) return;
        bool mitWerk = werk.Count > 0;
        v.Ausfuehren(
            "UPDATE \"" + TABELLE + "\" SET \"FreieKuehlung_MWh\" = ?, \"FreieKuehlung_Stunden\" = ?, \"Ventilatorstrom_MWh\" = ?, "
            + "\"Wasser_m3\" = ?, \"Stunden_Nass\" = ?, \"Rueckkuehltemperatur_Mittel\" = ?, \"Stunden_Rueckkuehlwerk\" = ? WHERE rowid = last_insert_rowid()",
            new DbParam("@f", freiKwh / 1000.0), new DbParam("@fs", freiStunden),
            new DbParam("@v", mitWerk ? werk.Sum(s => s.VentilatorKwh) / 1000.0 : DBNull.Value),
            new DbParam("@w", mitWerk ? werk.Sum(s => s.WasserM3) : DBNull.Value),
            new DbParam("@n", mitWerk ? werk.Count(s => s.Nass) : DBNull.Value),
            new DbParam("@t", mitWerk ? werk.Average(s => s.RueckkuehlC) : DBNull.Value),
            new DbParam("@s", mitWerk ? werk.Count : DBNull.Value));
    }
}
