using System;

namespace SpeicherEngine
{
    /// <summary>Die Energien eines Intervalls vor dem Speicher (kWh): direkt genutzte Erzeugung,
    /// ungedeckte Last und überschüssige Erzeugung.</summary>
    public readonly record struct Intervallenergien(double EDirektKwh, double EDefizitKwh, double EUeberschussKwh);

    /// <summary>
    /// Die Vorverarbeitung eines Intervalls: Last und Erzeugung (kW) werden über die Intervalllänge
    /// zu Energien und gegeneinander verrechnet, bevor ein Speicher lädt oder entlädt.
    /// </summary>
    public static class Vorverarbeitung
    {
        /// <summary>
        /// Verrechnet Last (mit dem Hilfsverbrauch) und PV-Erzeugung eines Intervalls.
        /// </summary>
        /// <param name="lastKw">Die Last in kW.</param>
        /// <param name="pvKw">Die PV-Erzeugung in kW.</param>
        /// <param name="hilfsverbrauchKw">Ein Hilfsverbrauch, der zur Last kommt, in kW.</param>
        /// <param name="dtH">Die Intervalllänge in Stunden.</param>
        /// <param name="negativeKappen">Negative Last- und Erzeugungswerte zählen als 0.</param>
        /// <param name="volleinspeisung">Die Erzeugung geht ganz ins Netz; nichts wird direkt genutzt.</param>
        public static Intervallenergien Berechne(double lastKw, double pvKw, double hilfsverbrauchKw, double dtH,
            bool negativeKappen, bool volleinspeisung)
        {
            if (!(dtH > 0d)) return new Intervallenergien(0d, 0d, 0d);
            double last = lastKw + hilfsverbrauchKw;
            double pv = pvKw;
            if (negativeKappen)
            {
                last = Math.Max(0d, last);
                pv = Math.Max(0d, pv);
            }
            double lastKwh = last * dtH;
            double pvKwh = pv * dtH;
            if (volleinspeisung)
                return new Intervallenergien(0d, lastKwh, pvKwh);
            double direkt = Math.Max(0d, Math.Min(lastKwh, pvKwh));
            return new Intervallenergien(direkt, lastKwh - direkt, pvKwh - direkt);
        }
    }
}
