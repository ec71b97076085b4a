namespace EPOS.UI.Seiten.Strom;

/// <summary>
/// Die Schritte des geführten Ablaufs <em>Speicherdimensionierung · Stromsystem</em>
/// (Batteriebedarf) in ihrer festen Reihenfolge.
/// </summary>
public static class AuslegungSchritt
{
    /// <summary>Speicherart und verbundene Projektabschnitte.</summary>
    public const string Speicher = "SPEICHER";

    /// <summary>Vergleichende Prüfung und Festlegung der Rechengrundlage vor dem ersten Rechenlauf.</summary>
    public const string Daten = "DATEN";

    /// <summary>Bedarfsbeitrag und Stützkette.</summary>
    public const string Betrieb = "BETRIEB";

    /// <summary>Optimierung nach den Verlustkriterien.</summary>
    public const string Optimierung = "OPTIMIERUNG";

    /// <summary>Vergleich und Projektübernahme.</summary>
    public const string Ergebnis = "ERGEBNIS";

    /// <summary>Alle Schritte in fester Reihenfolge.</summary>
    public static readonly IReadOnlyList<string> Alle = [Speicher, Daten, Betrieb, Optimierung, Ergebnis];
}
