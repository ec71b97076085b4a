namespace WindowsFormsApplication1;

public sealed class Monatsbilanzoptionen
{
    /// <summary>
    /// When set, overrides the component's own inner surface resistance.
    /// </summary>
    public double? RSi_M2KW { get; init; }
    /// <summary>
    /// When set, overrides both the fixed 0.04 and the rear-ventilated rule.
    /// </summary>
    public double? RSe_M2KW { get; init; }

    /// <summary>Feine Rechenschicht nach DIN 4108-3:2024-03 Bild A.5 / DIN EN ISO 13788:2013-05 6.4.2.4.</summary>
    public bool Teilschichten { get; init; } = true;

    /// <summary>Monat an den Austrocknungszeitpunkten der Tauwasserebenen unterteilen (6.4.2.6).</summary>
    public bool MonatTeilen { get; init; } = true;
}
