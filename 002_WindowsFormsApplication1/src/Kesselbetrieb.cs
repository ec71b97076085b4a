namespace WindowsFormsApplication1;

/// <summary>
/// Auslegung eines Kessels: Jahresnutzungsgrad, optionale Brennwertkennlinie mit Stunden- und
/// Wärmeanteil sowie die Anzahl der Anlagenstarts. Ist <see cref="MitBrennwertkennlinie"/>
/// false, wird die Brennwertkennlinie nicht verwendet.
/// </summary>
public sealed record Kesselbetrieb(
    string Name,
    double JahresnutzungsgradProzent,
    bool MitBrennwertkennlinie,
    double BrennwertStundenProzent,
    double BrennwertWaermeProzent,
    /// <summary>Anzahl Anlagenstarts im Auslegungszeitraum (Eingabe „Anzahl Anlagenstarts“).</summary>
    int Starts);
