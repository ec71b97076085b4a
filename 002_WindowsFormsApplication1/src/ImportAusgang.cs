namespace WindowsFormsApplication1;

/// <summary>
/// Wie ein Import ausging.
/// </summary>
public enum ImportAusgang
{
    /// <summary>Vom Anwender abgebrochen oder nie ausgeführt.</summary>
    Abgebrochen,
    /// <summary>Eingelesen und übernommen.</summary>
    Erfolg,
    /// <summary>An einem Fehler gescheitert.</summary>
    Fehlgeschlagen,
}
