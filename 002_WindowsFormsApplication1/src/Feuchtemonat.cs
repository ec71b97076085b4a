/*
 * Holds one month's exterior and interior temperature and vapour pressure, with boundary points
 * and two mass arrays that the creator must set.
 */
namespace WindowsFormsApplication1;

public sealed class Feuchtemonat
{
    public int Monat { get; init; }
    public double ThetaE_C { get; init; }
    public double PE_Pa { get; init; }
    public double ThetaI_C { get; init; }
    public double PI_Pa { get; init; }
    public IReadOnlyList<Grenzpunkt> Grenzpunkte { get; init; } = null!;
    public double[] Menge_KgM2 { get; init; } = null!;
    public double[] Ma_KgM2 { get; init; } = null!;
}
