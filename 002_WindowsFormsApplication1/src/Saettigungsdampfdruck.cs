/*
 * Computes saturation vapour pressure with the Magnus formula, using ice constants below 0 °C;
 * Taupunkt inverts it and Teildruck scales it by relative humidity phi.
 */
using System;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Saettigungsdampfdruck ueber Wasser und Eis nach Magnus.
    /// </summary>
    public static class Saettigungsdampfdruck
    {
        public const double P0_PA = 610.5;
        public const double A_WASSER = 17.269;
        public const double B_WASSER = 237.3;
        public const double A_EIS = 21.875;
        public const double B_EIS = 265.5;

        public static double Pa(double thetaC)
            => thetaC >= 0
                ? P0_PA * Math.Exp(A_WASSER * thetaC / (B_WASSER + thetaC))
                : P0_PA * Math.Exp(A_EIS * thetaC / (B_EIS + thetaC));

        public static double Taupunkt(double pPa)
        {
            // The negated test also rejects NaN, not just zero or negative values.
            if (!(pPa > 0)) throw new ArgumentOutOfRangeException(nameof(pPa));
            var l = Math.Log(pPa / P0_PA);
            // Pa(0) equals P0_PA, so this threshold picks the same branch as Pa; pPa = P0_PA gives
            // l = 0, hence 0 °C.
            return pPa >= P0_PA
                ? B_WASSER * l / (A_WASSER - l)
                : B_EIS * l / (A_EIS - l);
        }

        public static double Teildruck(double thetaC, double phi)
            => phi * Pa(thetaC);
    }
}
