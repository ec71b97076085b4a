using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Was ein Konditionierungskalender für einen Zeitraum angibt: abgeschaltet, ein fester Wert,
    /// eine Woche aus 168 Stundenwerten oder der Verlauf eines Wochentags der Standardwoche.
    /// </summary>
    public sealed partial class Kalenderangabe
    {
        private Kalenderangabe(Angabeart art, double wert, IReadOnlyList<double> woche, int wieWochentag)
        {
            Art = art;
            Wert = wert;
            Woche = woche;
            WieWochentag = wieWochentag;
        }

        public Angabeart Art { get; }

        /// <summary>Der feste Wert; NaN bei jeder anderen Art.</summary>
        public double Wert { get; }

        /// <summary>Die 168 Stundenwerte der Woche; <c>null</c> bei jeder anderen Art.</summary>
        public IReadOnlyList<double> Woche { get; }

        /// <summary>Der Wochentag (1 = Montag … 7 = Sonntag), dessen Verlauf gilt; 0 bei jeder anderen Art.</summary>
        public int WieWochentag { get; }

        /// <summary>Keine Konditionierung: keine Stunde trägt einen Wert.</summary>
        public static Kalenderangabe Abgeschaltet { get; } = new Kalenderangabe(Angabeart.Aus, double.NaN, null, 0);

        /// <summary>Ein fester Wert für jede Stunde; er muss endlich sein.</summary>
        public static Kalenderangabe AusWert(double wert)
        {
            if (!double.IsFinite(wert)) throw new ArgumentException("Der Wert ist keine endliche Zahl.", nameof(wert));
            return new Kalenderangabe(Angabeart.Wert, wert, null, 0);
        }

        /// <summary>Eine Woche aus genau 168 Stundenwerten (NaN: die Stunde ist abgeschaltet).</summary>
        public static Kalenderangabe AusWoche(IReadOnlyList<double> woche)
        {
            if (woche == null || woche.Count != Kalenderwoche.LAENGE)
                throw new ArgumentException("Eine Woche hat " + Kalenderwoche.LAENGE + " Stundenwerte.", nameof(woche));
            return new Kalenderangabe(Angabeart.Woche, double.NaN, woche.ToArray(), 0);
        }

        /// <summary>
        /// Trägt die Angabe Werte, gemessen an der Standardwoche? Abgeschaltet nie; der Verlauf eines
        /// Wochentags nur mit einer vollständigen Standardwoche.
        /// </summary>
        public bool Greift(IReadOnlyList<double> standard) => Art switch
        {
            Angabeart.Aus => false,
            Angabeart.WieWochentag => standard != null && standard.Count == Kalenderwoche.LAENGE,
            _ => true,
        };

        /// <summary>
        /// Der Wert der Stunde <paramref name="stunde"/> am Tag <paramref name="tag"/> (0 = Montag);
        /// NaN, wo die Angabe keinen Wert trägt.
        /// </summary>
        public double Stundenwert(int tag, int stunde, IReadOnlyList<double> standard)
        {
            int stelle = Kalenderwoche.Stelle(tag, stunde);
            switch (Art)
            {
                case Angabeart.Wert:
                    return Wert;
                case Angabeart.Woche:
                    return Woche[stelle];
                case Angabeart.WieWochentag:
                    return Greift(standard) ? standard[Kalenderwoche.Stelle(WieWochentag - 1, stunde)] : double.NaN;
                default:
                    return double.NaN;
            }
        }
    }
}
