using System.Collections.Generic;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 399: die eingespielten Typtage des Trinkwarmwassers in <c>Tab_TwwTyptag_STAMM</c>, je
/// Zeile ein Typtag einer Klimazone (Zahl) und Gebäudeart (Text) mit seiner Auflösung in Minuten und
/// seinem Tagesgang (Werte je Zeitschritt als Text, Zahlen mit Punkt durch Semikolon getrennt; beide
/// leer ohne Tagesgang), dazu Quelle, Ausgabe und Importdatum des Pakets; gelesen vom Zapfprofil.
/// </summary>
public static class TwwTyptagSchema
{
    public const int SCHRITT = 399;

    internal const string TABELLE = "Tab_TwwTyptag_STAMM";

    public static bool Vollstaendig() => DataRepository.TabelleVorhanden(TABELLE);

    /// <summary>Legt die Tabelle an, wenn sie fehlt.</summary>
    public static void Ausfuehren(IList<string> bericht)
    {
        if (DataRepository.TabelleVorhanden(TABELLE)) return;
        DataRepository.ExecuteNonQuery("CREATE TABLE IF NOT EXISTS \"" + TABELLE + "\" (\"ID\" INTEGER PRIMARY KEY AUTOINCREMENT, "
            + "\"Klimazone\" INTEGER NOT NULL, \"Gebaeudeart\" TEXT NOT NULL, \"Typtag\" TEXT NOT NULL, \"AufloesungMin\" INTEGER, \"Werte\" TEXT, "
            + "\"Quelle\" TEXT, \"Ausgabe\" TEXT, \"DatumImport\" TEXT) STRICT");
        bericht?.Add(TABELLE + " angelegt");
    }
}
