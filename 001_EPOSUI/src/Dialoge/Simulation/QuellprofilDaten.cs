namespace EPOS.UI.Dialoge.Simulation;

/// <summary>
/// Die Ausgangsdaten des Dialogs Quellprofil: das vorbelegte Profil der Wärmequelle, ihre Monats-
/// und Wochenwerte und der Name der Wärmepumpe für den Titel.
/// </summary>
public sealed class QuellprofilDaten
{
    /// <summary>Id des vorbelegten Quellprofils; 0 heißt: neues Profil.</summary>
    public int IdQuellprofil { get; set; }

    /// <summary>Name der Wärmepumpe; leer ohne Namen.</summary>
    public string WPName { get; set; } = "";

    /// <summary>Die zwölf Monatswerte der Quelltemperatur [°C]; <c>null</c> ohne Werte.</summary>
    public double[]? Monatswerte { get; set; }

    /// <summary>Die Wochenwerte (7 × 24, Montag 0 Uhr zuerst); <c>null</c> ohne Wochengang.</summary>
    public double[]? Wochenwerte { get; set; }
}

/// <summary>Ein Quellprofil der Auswahl: seine Id und der angezeigte Text.</summary>
public sealed record QuellprofilZeile(int Id, string Anzeige);
