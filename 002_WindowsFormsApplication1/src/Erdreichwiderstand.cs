using System;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Kenngrößen erdberührter Bodenplatten nach DIN EN ISO 13370: der exponierte Umfang und
    /// das charakteristische Bodenplattenmaß B'.
    /// </summary>
    public static class Erdreichwiderstand
    {
        /// <summary>
        /// Der exponierte Umfang in m: der angegebene, wenn er positiv und endlich ist; sonst der
        /// Umfang einer quadratischen Platte gleicher Fläche (4·√A), dann ist <paramref name="geschaetzt"/>
        /// gesetzt. Ohne positive Fläche NaN.
        /// </summary>
        public static double Umfang(double grundflaecheM2, double umfangFeldM, out bool geschaetzt)
        {
            geschaetzt = false;
            if (umfangFeldM > 0 && !double.IsInfinity(umfangFeldM)) return umfangFeldM;
            if (!(grundflaecheM2 > 0) || double.IsInfinity(grundflaecheM2)) return double.NaN;
            geschaetzt = true;
            return 4.0 * Math.Sqrt(grundflaecheM2);
        }

        /// <summary>Das charakteristische Bodenplattenmaß B' = A / (0,5·P) in m; NaN ohne positiven Umfang.</summary>
        public static double BStrich(double grundflaecheM2, double umfangM)
            => umfangM > 0 ? grundflaecheM2 / (0.5 * umfangM) : double.NaN;
    }
}
