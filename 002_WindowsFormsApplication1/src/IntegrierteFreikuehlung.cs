using System;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die integrierte Freikühlung einer Kältemaschine, beschrieben durch
    /// einen optionalen Datenblattpunkt (Leistung, Außentemperatur,
    /// Rücklauf) und einen optionalen Hilfsstrom.
    /// </summary>
    public sealed class IntegrierteFreikuehlung
    {
        public double? LeistungKw;
        public double? AussenC;
        public double? RuecklaufC;
        public double? HilfsstromKw;

        /// <summary>Ob der Datenblattpunkt vollständig ist und sein Rücklauf
        /// über der Außentemperatur liegt.
        /// </summary>
        public bool DatenblattpunktWirksam(double vorlaufC, double spreizungK)
        {
            if (!LeistungKw.HasValue || !AussenC.HasValue) return false;
            double l = LeistungKw.Value, a = AussenC.Value;
            if (!Endlich(l) || !Endlich(a) || !(l > 0)) return false;
            double r = RuecklaufBezug(vorlaufC, spreizungK);
            // The reference return must be strictly above the outside temperature, otherwise the
            // quotient in KJeMaschine would be zero or negative.
            return Endlich(r) && r - a > 1e-9;
        }

        public double RuecklaufBezug(double vorlaufC, double spreizungK)
        {
            if (RuecklaufC.HasValue)
            {
                double r = RuecklaufC.Value;
                if (Endlich(r)) return r;
            }
            // Without a finite datasheet return, the reference is supply plus spread.
            return vorlaufC + spreizungK;
        }

        /// <summary>Freikühlungsfähigkeit einer einzelnen Maschine in kW/K:
        /// aus dem Datenblattpunkt, sonst aus der Nennleistung.
        /// </summary>
        public double KJeMaschine(double nennKw, double vorlaufC, double spreizungK)
        {
            if (DatenblattpunktWirksam(vorlaufC, spreizungK))
                return LeistungKw.Value / (RuecklaufBezug(vorlaufC, spreizungK) - AussenC.Value);
            // Without a datasheet point, spread plus 8 K serves as the temperature difference: 400
            // kW at 6 K spread gives 400/14 ≈ 28.6 kW/K.
            double ist = spreizungK + 8.0;
            if (!(nennKw > 0) || !(ist > 0) || !Endlich(nennKw) || !Endlich(ist))
                return 0;
            return nennKw / ist;
        }

        /// <summary>
        /// Rücklauf im Kühlbetrieb nach dem Lastanteil der Stunde, nie unter
        /// dem Vorlauf.
        /// </summary>
        public static double RuecklaufDerStunde(double vorlaufC, double spreizungK,
            double lastKwh, double nennKw, double ruecklaufC)
        {
            double ik;
            if (Endlich(ruecklaufC)) ik = ruecklaufC;
            else
            {
                // Without a rated output, full load is assumed; the share is limited to 0 to 1.
                double anteil = nennKw > 0 ? lastKwh / nennKw : 1.0;
                if (!(anteil > 0)) anteil = 0;
                if (anteil > 1) anteil = 1;
                ik = vorlaufC + spreizungK * anteil;
            }
            // A given return below the supply is raised to the supply.
            return ik < vorlaufC ? vorlaufC : ik;
        }

        /// <summary>
        /// Höchste Freikühlleistung aller Maschinen beim gegebenen Abstand
        /// zwischen Rücklauf und Außentemperatur.
        /// </summary>
        public static double LeistungMax(double kJeMaschine, int anzahl,
            double ruecklaufC, double aussenC)
        {
            if (!(kJeMaschine > 0) || !Endlich(ruecklaufC) || !Endlich(aussenC)) return 0;
            double ik = ruecklaufC - aussenC;
            // No free cooling when the return is not noticeably above the outside temperature.
            if (Rechenrand.SchwelleErreicht(0, ik)) return 0;
            // At least one machine always counts, even when the count is zero or negative.
            return kJeMaschine * Math.Max(1, anzahl) * ik;
        }

        /// <summary>
        /// Außentemperatur, unterhalb derer die Freikühlung die Last einer
        /// Stunde voll deckt.
        /// </summary>
        public static double GrenzeVollFrei(double vorlaufC, double spreizungK,
            double lastgrad, double nennKw, double kJeMaschine)
        {
            if (!(kJeMaschine > 0)) return double.NaN;
            // Example: 6 °C supply, 6 K spread, load factor 0.5, 400 kW, 20 kW/K gives 6+3−10 = −1
            // °C.
            return vorlaufC + spreizungK * lastgrad - lastgrad * nennKw / kJeMaschine;
        }

        /// <summary>
        /// Hilfsstrom je Maschine im Freikühlbetrieb: aus dem Datenblatt,
        /// sonst der Hilfsstrom der Rückkühlung.
        /// </summary>
        public double LeistungStromJeMaschineKw(double hilfsstromRueckkuehlungKw)
        {
            if (HilfsstromKw.HasValue)
            {
                double l = HilfsstromKw.Value;
                // Only a finite, positive datasheet auxiliary power counts; otherwise the
                // heat-rejection value applies, or 0.
                if (Endlich(l) && l > 0) return l;
            }
            return Endlich(hilfsstromRueckkuehlungKw) && hilfsstromRueckkuehlungKw > 0
                ? hilfsstromRueckkuehlungKw : 0;
        }

        private static bool Endlich(double d) => !double.IsNaN(d) && !double.IsInfinity(d);
    }
}
