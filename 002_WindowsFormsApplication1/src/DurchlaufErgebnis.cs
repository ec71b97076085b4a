namespace WindowsFormsApplication1;

/// <summary>
/// Ergebnis des Durchlaufs im Kern.
/// </summary>
public sealed record DurchlaufErgebnis(
    double   KapazitaetKwh,
    double   UnterdeckungKwh,
    int      UnterdeckungH,
    double   Deckungsgrad,
    double[] Fuellstand)
{
    /// <summary>Ob der Deckungsgrad das Ziel (mit kleiner Toleranz) erreicht.</summary>
    public bool Erreicht(double ziel) => Deckungsgrad >= ziel - 1e-09;
}

/// <summary>
/// Ergebnis des Zweipunktbetriebs im Kern.
/// </summary>
public sealed record ZweipunktErgebnis(
    double   KapazitaetKwh,
    double[] Fuellstand,
    double[] Leistung,
    double[] Unterdeckung,
    bool[]   Laden,
    bool[]   Start,
    int      Starts,
    double   UnterdeckungKwh,
    int      UnterdeckungH,
    double   Deckungsgrad);
