namespace WindowsFormsApplication1;

/// <summary>Die Spalte des globalen Kaltwasserparameters an <c>Tab_Einstellungen</c>.</summary>
public static class BrauchwasserKaltwasserSchema
{
    public const string TABELLE = "Tab_Einstellungen";

    public const string SPALTE = "Brauchwasser_Kaltwasser_C";

    /// <summary>Ob die Spalte an der Tabelle steht; ein Fehler beim Nachsehen gilt als nein.</summary>
    public static bool SpalteVorhanden() => DataRepository.SpalteVorhanden(TABELLE, SPALTE);
}
