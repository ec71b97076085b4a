namespace WindowsFormsApplication1;

/// <summary>
/// Ergebnis einer CO2-Berechnung: Druecke, Temperaturen und Leistungskennzahlen.
/// </summary>
public readonly record struct WaermepumpeR744Kreispunkt(R744Betriebsart Betriebsart, double QuelleC, double VorlaufC,
    double RuecklaufC, double VerdampfungC, double VerdampfungsdruckBar, double HochdruckBar, double HochdruckMinBar,
    double HeissgasC, double GaskuehlerAustrittC, double Druckverhaeltnis, double EtaIs, double LambdaV, double H1,
    double H2, double H3, double Dichte1, double Cop, double CopLorenz, double Leistungsfaktor, double HeizleistungKw,
    double VorlaufErreichbarC, double VorlaufHoechstC, R744Grenze Grenzen)
{
    /// <summary>
    /// Heizleistung je kg Kaeltemittel (Enthalpiedifferenz H2 - H3).
    /// </summary>
    public double HeizJeKg => H2 - H3;

    /// <summary>
    /// Volumetrische Heizleistung: Dichte mal Liefergrad mal Enthalpiedifferenz,
    /// bezogen auf die Verdampfermasse oder, falls nicht gesetzt, auf den Flashgasanteil.
    /// </summary>
    public double HeizVolumetrisch => Verdampfermasse is { } masse ? (Dichte1 * LambdaV * (H2 - H3)) / masse : Flashgasanteil is { } flash ? (Dichte1 * LambdaV * (H2 - H3)) / (1 - flash) : (Dichte1 * LambdaV * (H2 - H3));

    /// <summary>
    /// Mitteldruck des Kreisprozesses.
    /// </summary>
    public double? MitteldruckBar { get; init; }

    /// <summary>
    /// Optionaler Flashgasanteil.
    /// </summary>
    public double? Flashgasanteil { get; init; }

    /// <summary>
    /// Optionale Verdampfermasse.
    /// </summary>
    public double? Verdampfermasse { get; init; }

    /// <summary>
    /// Optionales Saugverhaeltnis.
    /// </summary>
    public double? Saugverhaeltnis { get; init; }

    /// <summary>
    /// Optionaler Druckhub des Ejektors.
    /// </summary>
    public double? EjektorhubBar { get; init; }
};
