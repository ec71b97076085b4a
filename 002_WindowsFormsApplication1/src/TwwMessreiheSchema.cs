using System.Collections.Generic;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 387: die eingespielten Trinkwasser-Messreihen eines Projekts in
/// <c>Tab_TwwMessreihe</c> (Bezeichnung, Größe ENERGIE oder VOLUMEN, Auflösung in Minuten, Beginn
/// <c>yyyy-MM-dd HH:mm</c>, Quelle, Importdatum und die Menge je Schritt als Text, Zahlen mit Punkt
/// durch Semikolon getrennt, in kWh oder m³); gelesen vom Messvergleich des Zapfprofils.
/// </summary>
public static class TwwMessreiheSchema
{
    public const int SCHRITT = 387;

    internal const string TABELLE = "Tab_TwwMessreihe";

    public static bool Vollstaendig() => DataRepository.TabelleVorhanden(TABELLE);

    /// <summary>Legt die Tabelle an, wenn sie fehlt.</summary>
    public static void Ausfuehren(IList<string> bericht)
    {
        if (DataRepository.TabelleVorhanden(TABELLE)) return;
        DataRepository.ExecuteNonQuery("CREATE TABLE IF NOT EXISTS \"" + TABELLE + "\" (\"ID\" INTEGER PRIMARY KEY AUTOINCREMENT, "
            + "\"ID_Projekt\" INTEGER, \"Bezeichnung\" TEXT, \"Groesse\" TEXT, \"AufloesungMin\" INTEGER, \"Beginn\" TEXT, "
            + "\"Quelle\" TEXT, \"DatumImport\" TEXT, \"Werte\" TEXT) STRICT");
        bericht?.Add(TABELLE + " angelegt");
    }
}
