/*
 * Immutable result record of a sorption parameter fit, where a non-null Ablehnung marks rejection
 * and makes Ok false.
 */
namespace WindowsFormsApplication1;

public sealed record SorptionsAnpassungsergebnis
{
    public bool Ok => Ablehnung == null;
    public string Ablehnung { get; init; }
    public SorptionsParameter Parameter { get; init; }
    public bool AAngepasst { get; init; }
    public bool EAngepasst { get; init; }
    public double? KaltwasserFestC { get; init; }
    /// <summary>
    /// Stays NaN unless an initializer sets it.
    /// </summary>
    public double GroessteAbweichung { get; init; } = double.NaN;
    public double NennAbweichung { get; init; } = double.NaN;
}
