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
                var (hoch, ost, nord) = Richtung(i, phi, laenge);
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

        /// <summary>
        /// Die Richtung zur Sonne in Stunde <paramref name="i"/> (UTC, in ihrer Mitte) als Einheitsvektor: nach oben,
        /// nach Osten, nach Norden; <paramref name="phi"/> die Breite im Bogenmaß, <paramref name="laenge"/> in Grad.
        /// </summary>
        private static (double Hoch, double Ost, double Nord) Richtung(int i, double phi, double laenge)
        {
            int tag = i / 24 % SolarZeitbasis.TAGE_JAHR + 1;
            // Deklination und Zeitgleichung (in Minuten) des Tages.
            double delta = 23.45 * GRAD * Math.Sin(2 * Math.PI * (284 + tag) / 365.0);
            double b = 2 * Math.PI * (tag - 81) / 364.0;
            double zeitgleichung = 9.87 * Math.Sin(2 * b) - 7.53 * Math.Cos(b) - 1.5 * Math.Sin(b);
            double sonnenzeit = i % 24 + 0.5 + laenge / 15 + zeitgleichung / 60;
            double omega = (sonnenzeit - 12) * 15 * GRAD;
            return (Math.Clamp(Math.Sin(phi) * Math.Sin(delta) + Math.Cos(phi) * Math.Cos(delta) * Math.Cos(omega), -1, 1),
                -Math.Cos(delta) * Math.Sin(omega), Math.Sin(delta) * Math.Cos(phi) - Math.Cos(delta) * Math.Sin(phi) * Math.Cos(omega));
        }

        /// <summary>
        /// Die Einstrahlung je Stunde [W/m²] auf eine Fläche der Neigung <paramref name="neigung"/> (0 waagerecht, 90 senkrecht)
        /// und des Azimuts <paramref name="azimut"/> (0 Süden, 90 Westen, −90 oder 270 Osten, 180 Norden) am Ort
        /// <paramref name="breite"/>/<paramref name="laenge"/>: die Direktstrahlung der Waagerechten (Global − Diffus) auf die
        /// Sonnenrichtung umgerechnet mal Kosinus des Einfallswinkels (unter <see cref="SONNENHOEHE_MIN_GRAD"/> als diffus),
        /// die Diffusstrahlung mal (1 + cos Neigung)/2 und die vom Boden reflektierte Globalstrahlung mal Albedo mal
        /// (1 − cos Neigung)/2. Ohne Lage (NaN) bleibt es die Globalstrahlung.
        /// </summary>
        public static double[] Flaeche(IReadOnlyList<SolardatenModel> klima, double breite, double laenge, double neigung, double azimut, double albedo)
        {
            var e = new double[klima?.Count ?? 0];
            double beta = neigung * GRAD, gamma = azimut * GRAD;
            for (int i = 0; i < e.Length; i++)
            {
                double g = klima[i].Globalstrahlung, d = Math.Min(g, klima[i].Diffusstrahlung);
                if (!(g > 0)) continue;
                if (double.IsNaN(breite) || double.IsNaN(laenge)) { e[i] = g; continue; }
                var (hoch, ost, nord) = Richtung(i, breite * GRAD, laenge);
                double direkt = 0, diffus = d;
                if (Math.Asin(hoch) / GRAD >= SONNENHOEHE_MIN_GRAD)
                    direkt = (g - d) / hoch * Math.Max(0, hoch * Math.Cos(beta) - Math.Sin(beta) * (ost * Math.Sin(gamma) + nord * Math.Cos(gamma)));
                else diffus = g;
                e[i] = direkt + diffus * (1 + Math.Cos(beta)) / 2 + g * albedo * (1 - Math.Cos(beta)) / 2;
            }
            return e;
        }
    }
}
