using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 341: der Ort der Tagesgänge, die der Tagesgangeditor einer TWW-Nutzungsart
/// schreibt — die Tabelle <c>Tab_TwwTagesgangAnteil_STAMM</c> (je Tagesgangsatz, Tagtyp 0–3 und
/// Stunde 0–23 ein Anteil) und die Wochenfaktoren Montag bis Sonntag der Nutzungsart
/// (<c>Wochenfaktor_1</c> … <c>_7</c> in <c>Tab_TwwNutzungsart_STAMM</c>, als Anteile).
/// </summary>
public static class TwwTagesgangAnteilSchema
{
    public const int SCHRITT = 341;

    public const string TABELLE = "Tab_TwwTagesgangAnteil_STAMM";
    private const string NUTZUNGSART = "Tab_TwwNutzungsart_STAMM";

    /// <summary>Die Spalten der Wochenfaktoren, Montag zuerst.</summary>
    public static readonly string[] WOCHENSPALTEN = Enumerable.Range(1, 7).Select(t => "Wochenfaktor_" + t.ToString(CultureInfo.InvariantCulture)).ToArray();

    public static bool Vollstaendig() => DataRepository.TabelleVorhanden(TABELLE)
        && WOCHENSPALTEN.All(s => DataRepository.SpalteVorhanden(NUTZUNGSART, s));

    /// <summary>Legt Tabelle und Spalten an, wo sie fehlen.</summary>
    public static void Ausfuehren(IList<string> bericht)
    {
        if (!DataRepository.TabelleVorhanden(NUTZUNGSART) || Vollstaendig()) return;
        if (!DataRepository.TabelleVorhanden(TABELLE))
        {
            DataRepository.ExecuteNonQuery("CREATE TABLE \"" + TABELLE + "\" (\"ID\" INTEGER PRIMARY KEY AUTOINCREMENT, \"ID_Tagesgang\" INTEGER, "
                                           + "\"Tagtyp\" INTEGER, \"Stunde\" INTEGER, \"Anteil\" REAL) STRICT");
            bericht?.Add(TABELLE + " angelegt");
        }
        foreach (string s in WOCHENSPALTEN.Where(s => !DataRepository.SpalteVorhanden(NUTZUNGSART, s)))
        {
            DataRepository.ExecuteNonQuery("ALTER TABLE \"" + NUTZUNGSART + "\" ADD COLUMN \"" + s + "\" REAL");
            bericht?.Add(NUTZUNGSART + "." + s + " angelegt");
        }
    }
}
