/*
 * Supplies indoor temperature and indoor vapour pressure per month in one of three modes: humidity
 * class 1 to 5, constant relative humidity, or twelve monthly value pairs. The factory methods
 * check their input and fill twelve-entry arrays, so Fuer can read any month index 0 to 11 the
 * same way. In class mode, Fuer adds the DeltaP excess to the outdoor vapour pressure and caps the
 * sum at saturation. In the other modes, it uses the stored relative humidity.
 */
namespace WindowsFormsApplication1;

public sealed class Innenklima13788
{
    private enum Art
    {
        Klasse,
        Konstant,
        Monatswerte
    }

    /// <summary>
    /// Entry k−1 belongs to class k; DeltaP interpolates between the two lists over outdoor
    /// temperature.
    /// </summary>
    public static readonly IReadOnlyList<double> DELTA_P_0 = [270, 540, 810, 1080, 1350];
    public static readonly IReadOnlyList<double> DELTA_P_20 = [100, 100, 100, 100, 200];

    public const double THETA_I_VORGABE_C = 20;

    private readonly Art _art;
    private readonly int _klasse;
    private readonly double[] _thetaI;
    /// <summary>
    /// Null only in class mode; Fuer dereferences it only in the other modes.
    /// </summary>
    private readonly double[]? _phiI;

    private Innenklima13788(Art art, int klasse, double[] thetaI, double[]? phiI)
    {
        _art = art;
        _klasse = klasse;
        _thetaI = thetaI;
        _phiI = phiI;
    }

    public static Innenklima13788 Feuchteklasse(int klasse, double thetaI_C = 20)
    {
        if (klasse < 1 || klasse > 5) throw new ArgumentOutOfRangeException(nameof(klasse));

        return new Innenklima13788(Art.Klasse, klasse, Enumerable.Repeat(thetaI_C, 12).ToArray(), null);
    }

    public static Innenklima13788 KonstantesPhi(double phiI, double thetaI_C = 20)
    {
        // The negated comparisons reject NaN as well as values outside (0, 1].
        if (!(phiI > 0) || !(phiI <= 1)) throw new ArgumentOutOfRangeException(nameof(phiI));

        return new Innenklima13788(Art.Konstant, 0, Enumerable.Repeat(thetaI_C, 12).ToArray(),
                                   Enumerable.Repeat(phiI, 12).ToArray());
    }

    public static Innenklima13788 Monatswerte(IReadOnlyList<double> thetaI_C, IReadOnlyList<double> phiI)
    {
        if (thetaI_C == null || thetaI_C.Count != 12 || phiI == null || phiI.Count != 12)
            throw new ArgumentException("zwölf Monatswerte");

        return new Innenklima13788(Art.Monatswerte, 0, thetaI_C.ToArray(), phiI.ToArray());
    }

    public int Klasse => _klasse;

    /// <summary>Differenz p i − p e nach DIN EN ISO 13788:2013-05 Tabelle 2.</summary>
    public static double DeltaP(int klasse, double thetaE_C)
    {
        // klasse must lie in 1 to 5, the index range of both five-entry lists.
        var a = DELTA_P_0[klasse - 1];
        var b = DELTA_P_20[klasse - 1];
        if (thetaE_C <= 0) return a;
        if (thetaE_C >= THETA_I_VORGABE_C) return b;
        // Example: class 3 at 10 °C gives 810 + (100 − 810)·10/20 = 455.
        return a + ((b - a) * thetaE_C) / THETA_I_VORGABE_C;
    }

    /// <summary>Liefert θ i und p i für den Monat m mit gegebenen Außenwerten.</summary>
    public (double thetaI, double pI) Fuer(int monatIndex, double thetaE_C, double pE_Pa)
    {
        var thetaI = _thetaI[monatIndex];
        return _art == Art.Klasse
            ? (thetaI, Math.Min(pE_Pa + DeltaP(_klasse, thetaE_C), Saettigungsdampfdruck.Pa(thetaI)))
            : (thetaI, Saettigungsdampfdruck.Teildruck(thetaI, _phiI![monatIndex]));
    }
}
