using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 486: was der Kältelauf je Kältemaschine und Wärmepumpe im Kühlbetrieb zusätzlich zählt
/// (<c>Tab_ErgebnisKaeltemaschine</c>): Kälte und Stunden der teilweisen Freikühlung (Freikühlung und Verdichter
/// in derselben Stunde), die Überlaststunden des eigenen Rückkühlwerks, den Teil des Kältestroms aus dem Netz und die Kälte
/// der Kopplung in ihren Zielkältespeicher.
/// </summary>
public static class KaelteReiterErgebnisSchema
{
    public const int SCHRITT = 486;

    private const string TABELLE = "Tab_ErgebnisKaeltemaschine";

    private static readonly (string Spalte, string Typ)[] SPALTEN =
    {
        ("FreieKuehlung_Teil_MWh", "REAL"), ("FreieKuehlung_Teil_Stunden", "INTEGER"), ("Stunden_Ueberlast", "INTEGER"),
        ("Kaeltestrom_Netzbezug_MWh", "REAL"), ("Kopplung_Speicher_Kaelte_MWh", "REAL"),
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
    /// Schreibt in die eben angelegte Zeile der Anlage die teilweise Freikühlung [kWh] mit ihren Stunden, die
    /// Überlaststunden ihres Rückkühlwerks und ihren Netzbezug [kWh].
    /// </summary>
    internal static void Schreiben(DbVorgang v, double teilFreiKwh, int teilFreiStunden, int ueberlast, double netzKwh)
    {
        if (!Vollstaendig()) return;
        v.Ausfuehren(
            "UPDATE \"" + TABELLE + "\" SET \"FreieKuehlung_Teil_MWh\" = ?, \"FreieKuehlung_Teil_Stunden\" = ?, \"Stunden_Ueberlast\" = ?, "
            + "\"Kaeltestrom_Netzbezug_MWh\" = ? WHERE rowid = last_insert_rowid()",
            new DbParam("@f", teilFreiKwh / 1000.0), new DbParam("@fs", teilFreiStunden), new DbParam("@u", ueberlast),
            new DbParam("@n", netzKwh / 1000.0));
    }
}
