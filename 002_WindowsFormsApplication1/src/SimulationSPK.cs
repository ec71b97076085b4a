using System;

namespace WindowsFormsApplication1
{
    /// <summary>Rechenregeln der Simulation, die Ergebnis und Auswertung teilen.</summary>
    public static partial class SimulationSPK
    {
        /// <summary>
        /// Der Stromeinsatz eines Elektrokessels [MWh]: seine Wärme (als Gas- oder Ölwärme
        /// gebucht) durch den Jahresnutzungsgrad (Anteil); ohne brauchbaren Nutzungsgrad gilt 1.
        /// </summary>
        public static double StromeinsatzElektrokesselMwh(double waermeGasMwh, double waermeOelMwh, double jahresnutzungsgrad)
        {
            double waerme = (double.IsNaN(waermeGasMwh) ? 0d : waermeGasMwh) + (double.IsNaN(waermeOelMwh) ? 0d : waermeOelMwh);
            double eta = jahresnutzungsgrad > 0d && !double.IsInfinity(jahresnutzungsgrad) ? jahresnutzungsgrad : 1d;
            return waerme / eta;
        }

        /// <summary>Kleinste zulässige Heizgrenze des Kessels [°C].</summary>
        public const double HEIZGRENZE_MIN = 0d;

        /// <summary>Größte zulässige Heizgrenze des Kessels [°C].</summary>
        public const double HEIZGRENZE_MAX = 30d;

        /// <summary>
        /// Die Heizgrenze des Kessels ist plausibel: leer (es gilt die Voreinstellung 15 °C) oder
        /// eine Zahl von <see cref="HEIZGRENZE_MIN"/> bis <see cref="HEIZGRENZE_MAX"/>, beide eingeschlossen.
        /// </summary>
        public static bool HeizgrenzePlausibel(double? heizgrenze) =>
            heizgrenze is not double g || (g >= HEIZGRENZE_MIN && g <= HEIZGRENZE_MAX);

        /// <summary>Ob ein Kessel dieses Brennstoffs ein Elektrokessel ist (Brennstoffart Strom).</summary>
        public static bool IstStromkesselBrennstoff(int brennstoff) => brennstoff == KesselBereitschaft.BRENNSTOFF_STROM;
    }
}
