namespace WindowsFormsApplication1;

/// <summary>
/// Ob die Datenbank die Quellen und Zuordnungen eines Gebäudeimports führen kann:
/// <c>Tab_Importquelle</c> und <c>Tab_Importzuordnung</c> mit den Spalten, die Lesen und Schreiben
/// der Herkunft brauchen.
/// </summary>
internal static class ImportzuordnungSchema
{
    private static readonly string[] QUELLSPALTEN = { "ID_Gebaeude", "Dateiname", "Format", "Hash", "Groesse" };

    private static readonly string[] ZUORDNUNGSSPALTEN = { "ID_Importquelle", "Quellkennung", "ID_Zone", "ID_Bauteil", "ID_Aufbau" };

    /// <summary>Beide Tabellen stehen mit allen Spalten.</summary>
    internal static bool Vollstaendig() =>
        DataRepository.TabelleVorhanden("Tab_Importquelle")
        && DataRepository.TabelleVorhanden("Tab_Importzuordnung")
        && QUELLSPALTEN.All(s => DataRepository.SpalteVorhanden("Tab_Importquelle", s))
        && ZUORDNUNGSSPALTEN.All(s => DataRepository.SpalteVorhanden("Tab_Importzuordnung", s));
}
