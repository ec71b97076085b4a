using System;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Kenngrößen erdberührter Bodenplatten nach DIN EN ISO 13370: der exponierte Umfang, das
    /// charakteristische Bodenplattenmaß B' und der U-Wert U_g der Platte auf dem Erdreich.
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

        /// <summary>Die Wärmeleitfähigkeit des Erdreichs ohne Angabe, in W/(m·K).</summary>
        public const double LAMBDA_ERDREICH = 2.0;

        /// <summary>Die Gesamtdicke der Außenwände am Rand der Platte ohne Angabe, in m.</summary>
        public const double WANDDICKE_M = 0.3;

        /// <summary>Die Wärmeübergangswiderstände innen (Wärmestrom abwärts) und außen, in m²K/W.</summary>
        public const double R_SI_BODEN = 0.17, R_SE_BODEN = 0.04;

        /// <summary>
        /// Der U-Wert U_g der Bodenplatte auf dem Erdreich in W/(m²K) aus B' und dem Widerstand R_f der
        /// Platte (ihrer Schichten): wirksame Dicke d_t = w + λ·(R_si + R_f + R_se); ist d_t kleiner als
        /// B', U = 2λ/(π·B' + d_t)·ln(π·B'/d_t + 1), sonst U = λ/(0,457·B' + d_t). NaN ohne positives B'.
        /// </summary>
        public static double UBodenplatte(double bStrichM, double rBodenM2KW, double wanddickeM = WANDDICKE_M, double lambda = LAMBDA_ERDREICH)
        {
            if (!(bStrichM > 0) || double.IsInfinity(bStrichM)) return double.NaN;
            double dt = wanddickeM + lambda * (R_SI_BODEN + Math.Max(0, rBodenM2KW) + R_SE_BODEN);
            return dt < bStrichM
                ? 2.0 * lambda / (Math.PI * bStrichM + dt) * Math.Log(Math.PI * bStrichM / dt + 1.0)
                : lambda / (0.457 * bStrichM + dt);
        }

        /// <summary>Der Widerstand R_f der Platte aus ihrem U-Wert gegen Außenluft (ohne die Übergänge), in m²K/W; nie negativ.</summary>
        public static double RBodenAusU(double uWM2K) => Math.Max(0, 1.0 / uWM2K - R_SI_BODEN - R_SE_BODEN);
    }
}
