using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Sonnenwinkel und Einstrahlung auf die vier senkrechten Fassaden der Stunden einer Klimaregion,
    /// nach dem Einlesen aus Breite, Länge und Stunde gerechnet. Stunde i ist die UTC-Stunde i des
    /// Jahres ohne Schalttag (<see cref="SolarZeitbasis"/>), gerechnet in ihrer Mitte. Die
    /// Direktstrahlung der Waagerechten (Global- minus Diffusstrahlung) wird auf die Sonnenrichtung
    /// umgerechnet und trifft eine Fassade mit dem Kosinus des Einfallswinkels; die Diffusstrahlung
    /// fällt zur Hälfte (halber Himmel) auf jede Fassade. Bei sehr flachem Sonnenstand (unter
    /// <see cref="SONNENHOEHE_MIN_GRAD"/>) geht die Direktstrahlung in den Diffusanteil, so bleibt
    /// die Globalstrahlung jeder Stunde erhalten.
    /// </summary>
    public static class Sonnenstand
    {
        /// <summary>Die Sonnenhöhe in Grad, unter der die Direktstrahlung als diffus zählt.</summary>
        public const double SONNENHOEHE_MIN_GRAD = 5;

        private const double GRAD = Math.PI / 180;

        /// <summary>
        /// Setzt je Stunde <see cref="TmyHourlyData.Sonnenwinkel"/> (Sonnenhöhe in Grad, nachts
        /// negativ) und <c>Sol_nord</c>, <c>Sol_ost</c>, <c>Sol_sued</c>, <c>Sol_west</c> in W/m².
        /// </summary>
        public static void Ergaenzen(IList<TmyHourlyData> stunden, double breite, double laenge)
        {
            if (stunden == null) return;
            double phi = breite * GRAD;
            for (int i = 0; i < stunden.Count; i++)
            {
                TmyHourlyData s = stunden[i];
                int tag = i / 24 % SolarZeitbasis.TAGE_JAHR + 1;
                // Deklination und Zeitgleichung (in Minuten) des Tages.
                double delta = 23.45 * GRAD * Math.Sin(2 * Math.PI * (284 + tag) / 365.0);
                double b = 2 * Math.PI * (tag - 81) / 364.0;
                double zeitgleichung = 9.87 * Math.Sin(2 * b) - 7.53 * Math.Cos(b) - 1.5 * Math.Sin(b);
                double sonnenzeit = i % 24 + 0.5 + laenge / 15 + zeitgleichung / 60;
                double omega = (sonnenzeit - 12) * 15 * GRAD;
                // Die Richtung zur Sonne: nach oben, nach Osten, nach Norden.
                double hoch = Math.Clamp(Math.Sin(phi) * Math.Sin(delta) + Math.Cos(phi) * Math.Cos(delta) * Math.Cos(omega), -1, 1);
                double ost = -Math.Cos(delta) * Math.Sin(omega);
                double nord = Math.Sin(delta) * Math.Cos(phi) - Math.Cos(delta) * Math.Sin(phi) * Math.Cos(omega);
                s.Sonnenwinkel = Math.Asin(hoch) / GRAD;

                double direktWaagerecht = Math.Max(0, s.GlobalIrradiance - s.DiffuseIrradiance);
                double diffus = s.DiffuseIrradiance / 2, direkt = 0;
                if (s.Sonnenwinkel >= SONNENHOEHE_MIN_GRAD) direkt = direktWaagerecht / hoch;
                else diffus += direktWaagerecht / 2;
                s.Sol_nord = diffus + direkt * Math.Max(0, nord);
                s.Sol_sued = diffus + direkt * Math.Max(0, -nord);
                s.Sol_ost = diffus + direkt * Math.Max(0, ost);
                s.Sol_west = diffus + direkt * Math.Max(0, -ost);
            }
        }
    }
}
