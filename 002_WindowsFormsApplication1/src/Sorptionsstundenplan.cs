namespace WindowsFormsApplication1;

/// <summary>
/// Die Vorgabe der Kältebetriebsphasen einer Stunde: je Sorptionsvorstufe ihr Plan
/// (<see cref="Sorptionsplanstunde"/>) in der Reihenfolge der Vorstufen.
/// </summary>
internal sealed class Sorptionsstundenplan
{
    /// <summary>Die Pläne der Vorstufen.</summary>
    internal IReadOnlyList<Sorptionsplanstunde> Stufen { get; init; } = Array.Empty<Sorptionsplanstunde>();
}
