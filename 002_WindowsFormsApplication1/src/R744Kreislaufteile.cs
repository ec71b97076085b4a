/*
 * Small immutable value types for the R744 cycle: the evaporator outlet state, the saturation
 * state at intermediate pressure, the result of a high-pressure search, and a compressor whose
 * isentropic and volumetric efficiencies fall linearly with a clamped pressure ratio.
 */
using System;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>Zustand am Verdampferaustritt.</summary>
    internal readonly struct R744Verdampferzustand
    {
        public readonly double TEv;                 // °C
        public readonly double PEv;                 // bar
        public readonly double H1;                  // kJ/kg
        public readonly double S1;                  // kJ/(kg·K)
        public readonly double Rho1;                // kg/m³
        public R744Verdampferzustand(double tEv, double pEv,
                                     double h1, double s1, double rho1)
        {
            TEv = tEv; PEv = pEv; H1 = h1; S1 = s1; Rho1 = rho1;
        }
    }

    /// <summary>Verdichtermodell: isentroper und volumetrischer Wirkungsgrad
    /// linear im geklemmten Druckverhältnis.</summary>
    internal readonly struct R744Verdichter
    {
        /// <summary>
        /// Each A/B pair is the intercept and slope of an efficiency against the pressure ratio,
        /// and a positive slope lowers the efficiency as the ratio rises. Example: EtaIsA 0.9 and
        /// EtaIsB 0.05 at a clamped ratio of 3 give 0.75.
        /// </summary>
        public readonly double EtaIsA;
        public readonly double EtaIsB;
        public readonly double LambdaVA;
        public readonly double LambdaVB;
        /// <summary>
        /// Geklemmt and AmRand use this range; AmRand tolerates 1e-12 beyond either end.
        /// </summary>
        public readonly double DruckverhaeltnisMin;
        public readonly double DruckverhaeltnisMax;

        public R744Verdichter(double etaIsA, double etaIsB,
                              double lambdaVA, double lambdaVB,
                              double rpMin, double rpMax)
        {
            EtaIsA = etaIsA; EtaIsB = etaIsB; LambdaVA = lambdaVA; LambdaVB = lambdaVB;
            DruckverhaeltnisMin = rpMin; DruckverhaeltnisMax = rpMax;
        }

        /// <summary>Druckverhältnis in den zulässigen Bereich geklemmt.</summary>
        public double Geklemmt(double rp)
            => Math.Max(DruckverhaeltnisMin, Math.Min(DruckverhaeltnisMax, rp));

        /// <summary>True, wenn das Druckverhältnis außerhalb des Bereichs liegt.</summary>
        public bool AmRand(double rp) => rp < DruckverhaeltnisMin - 1e-12
                                      || rp > DruckverhaeltnisMax + 1e-12;

        /// <summary>Isentroper Wirkungsgrad.</summary>
        public double EtaIs(double rpGeklemmt) => EtaIsA - EtaIsB * rpGeklemmt;

        /// <summary>Volumetrischer Wirkungsgrad.</summary>
        public double LambdaV(double rpGeklemmt) => LambdaVA - LambdaVB * rpGeklemmt;
    }

    /// <summary>Ergebnis der Hochdrucksuche.</summary>
    internal readonly record struct R744Suchergebnis(double HochdruckBar, bool AmDeckel);

    /// <summary>Sättigungszustand auf Mitteldruck.</summary>
    internal readonly struct R744Mitteldruckzustand
    {
        public readonly double P;            // bar
        public readonly double HFluessig;    // kJ/kg
        public readonly double HDampf;       // kJ/kg
        public readonly double SDampf;       // kJ/(kg·K)
        public readonly double RhoDampf;     // kg/m³
        public readonly double SFluessig;    // kJ/(kg·K)
        /// <summary>
        /// Vapour density and liquid entropy are optional and stay NaN unless they are supplied.
        /// </summary>
        public R744Mitteldruckzustand(double p, double hFluessig,
                                      double hDampf, double sDampf,
                                      double rhoDampf = double.NaN,
                                      double sFluessig = double.NaN)
        {
            P = p; HFluessig = hFluessig; HDampf = hDampf; SDampf = sDampf;
            RhoDampf = rhoDampf; SFluessig = sFluessig;
        }
        /// <summary>
        /// Gives the vapour quality by linear enthalpy interpolation between saturated liquid and
        /// vapour. Example: hFluessig 200, hDampf 400 and h 250 give 0.25. Results below 0 or above
        /// 1 lie outside the two-phase range.
        /// </summary>
        public double Dampfanteil(double h) => (h - HFluessig) / (HDampf - HFluessig);
    }
}
