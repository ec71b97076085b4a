using System.Collections.Generic;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 439: der Zahlenwert der Katalogparameter des Trinkwarmwassers
/// (<c>Tab_TwwParameter_STAMM.Wert</c>); je Katalogversion trägt die Zeile unter ihrem Bezeichner den Wert
/// des Parameterschlüssels (<see cref="TwwParameterkatalog"/>), den <see cref="Parametersatz.Aktuell"/> liest.
/// </summary>
public static class TwwParameterWertSchema
{
    public const int SCHRITT = 439;

    private const string TABELLE = "Tab_TwwParameter_STAMM";

    public static bool Vollstaendig() => DataRepository.SpalteVorhanden(TABELLE, "Wert");

    /// <summary>Legt die Spalte an, wenn die Tabelle steht und sie fehlt.</summary>
    public static void Ausfuehren(IList<string> bericht)
    {
        if (!DataRepository.TabelleVorhanden(TABELLE) || Vollstaendig()) return;
        DataRepository.ExecuteNonQuery("ALTER TABLE \"" + TABELLE + "\" ADD COLUMN \"Wert\" REAL");
        bericht?.Add(TABELLE + ".Wert angelegt");
    }
}
