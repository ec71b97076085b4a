/*
 * Models a sorption chiller with straight-line characteristics: SorptionsParameter turns three
 * temperatures into a characteristic temperature difference (Ddt), maps it to cooling and drive
 * heat, and maps heat back to Ddt. SorptionsEingabe carries one hour's input conditions.
 * SorptionsStunde holds one simulated hour's results, including the derived heat ratio.
 */
using System;
using System.Runtime.CompilerServices;

namespace WindowsFormsApplication1
{
    public readonly record struct SorptionsParameter : IEquatable<SorptionsParameter>
    {
        public double A { get; init; }
        public double E { get; init; }
        public double SE { get; init; }
        public double RE { get; init; }
        public double SG { get; init; }
        public double RG { get; init; }

        public SorptionsParameter(double A, double E,
            double SE, double RE, double SG, double RG)
        {
            this.A = A;
            this.E = E;
            this.SE = SE;
            this.RE = RE;
            this.SG = SG;
            this.RG = RG;
        }

        /// <summary>
        /// Weighted temperature difference: with A=2, E=1, tH=80, tAC=30, tE=15 it gives 80 - 60 +
        /// 15 = 35.
        /// </summary>
        public double Ddt(double tH, double tAC, double tE)
            => tH - A * tAC + E * tE;

        /// <summary>
        /// Linear cooling line; with SE=0.5 and RE=-5, a Ddt of 35 gives 12.5.
        /// </summary>
        public double Kaelte(double ddt) => SE * ddt + RE;

        public double Antrieb(double ddt) => SG * ddt + RG;

        /// <summary>
        /// Inverts Kaelte, so (12.5 + 5) / 0.5 = 35 returns the earlier Ddt; SE=0 divides by zero
        /// and yields an infinity or NaN rather than an exception, and DdtZuAntrieb behaves the
        /// same with SG.
        /// </summary>
        public double DdtZuKaelte(double q) => (q - RE) / SE;

        public double DdtZuAntrieb(double q) => (q - RG) / SG;

        /// <summary>
        /// True only if Sorptionskaeltemaschine.Endlich accepts all six coefficients; the
        /// &amp;&amp; chain stops at the first rejected one.
        /// </summary>
        public bool Endlich => Sorptionskaeltemaschine.Endlich(A) &&
                               Sorptionskaeltemaschine.Endlich(E) && Sorptionskaeltemaschine.Endlich(SE) &&
                               Sorptionskaeltemaschine.Endlich(RE) && Sorptionskaeltemaschine.Endlich(SG) &&
                               Sorptionskaeltemaschine.Endlich(RG);

        /// <summary>
        /// Allows tuple-style deconstruction, such as var (a, e, se, re, sg, rg) = p, in the
        /// constructor's parameter order.
        /// </summary>
        public void Deconstruct(out double A, out double E,
            out double SE, out double RE, out double SG, out double RG)
        {
            A = this.A;
            E = this.E;
            SE = this.SE;
            RE = this.RE;
            SG = this.SG;
            RG = this.RG;
        }
    }

    /// <summary>
    /// Without extra arguments, an input is cooling-led (Kaeltegefuehrt), offers no drive heat,
    /// covers the whole hour (Zeitanteil 1.0) and does not follow a pause.
    /// </summary>
    public readonly struct SorptionsEingabe
    {
        public readonly double AntriebVorlaufC;
        public readonly double KuehlwasserEintrittC;
        public readonly double KaltwasserVorlaufC;
        public readonly double KaeltebedarfKwh;
        public readonly double AntriebAngebotKwh;
        public readonly double Zeitanteil;
        public readonly SorptionsFuehrung Fuehrung;
        public readonly bool NachPause;

        public SorptionsEingabe(double antriebVorlaufC, double kuehlwasserEintrittC,
            double kaltwasserVorlaufC, double kaeltebedarfKwh,
            SorptionsFuehrung fuehrung = SorptionsFuehrung.Kaeltegefuehrt,
            double antriebAngebotKwh = 0.0, double zeitanteil = 1.0, bool nachPause = false)
        {
            NachPause = nachPause;
            AntriebVorlaufC = antriebVorlaufC;
            KuehlwasserEintrittC = kuehlwasserEintrittC;
            KaltwasserVorlaufC = kaltwasserVorlaufC;
            KaeltebedarfKwh = kaeltebedarfKwh;
            Fuehrung = fuehrung;
            AntriebAngebotKwh = antriebAngebotKwh;
            Zeitanteil = zeitanteil;
        }
    }

    /// <summary>Eine simulierte Stunde.</summary>
    public sealed record SorptionsStunde
    {
        /// <summary>Nutzkälte im Kaltwasserkreis der Stunde</summary>
        public double KaelteKwh { get; init; }

        /// <summary>Antriebswärme der Stunde</summary>
        public double AntriebswaermeKwh { get; init; }

        public double AnfahrverlustKwh { get; init; }

        /// <summary>Wärme, die der Trockenrückkühler abgeben muss</summary>
        public double RueckkuehlwaermeKwh { get; init; }

        public double HilfsstromKwh { get; init; }

        /// <summary>
        /// Cooling per unit of drive heat, such as 12 kWh / 20 kWh = 0.6; it returns 0 when there
        /// is no positive drive heat, which avoids a division by zero.
        /// </summary>
        public double Waermeverhaeltnis => AntriebswaermeKwh > 0.0
            ? KaelteKwh / AntriebswaermeKwh
            : 0.0;

        public double KaelteMoeglichKwh { get; init; }

        public double Lastgrad { get; init; }

        /// <summary>Anteil der Stunde, in dem die Maschine läuft.</summary>
        public double Laufanteil { get; init; }

        public bool Takt { get; init; }

        /// <summary>Anzahl der Starts in der Stunde.</summary>
        public int Starts { get; init; }

        /// <summary>
        /// Starts as NaN, so an hour created without setting Ddt can be told apart from a real
        /// difference of 0.
        /// </summary>
        public double Ddt { get; init; } = double.NaN;

        public double AntriebUngenutztKwh { get; init; } = 0.0;

        /// <summary>Betriebsart der Stunde.</summary>
        public SorptionsGrund? Grund { get; init; }

        public bool KuehlwasserAngehoben { get; init; }

        public bool AntriebAbgemischt { get; init; }

        public bool KaltwasserGeklemmt { get; init; }
    }
}
