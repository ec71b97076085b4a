/*
 * Turns load and PV power series, together with the storage charge and discharge energies of a
 * finished simulation, into per-step power series for demand, self-use, grid import, feed-in and
 * storage. Each step takes the direct-use, deficit and surplus energies from
 * Vorverarbeitung.Berechne, offsets them against the storage energies, and divides the result by
 * the step length to get kW.
 */
using System;
using SpeicherEngine;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Netz- und Eigenverbrauchslastgänge einer bereits simulierten Speicherbilanz.
    /// </summary>
    public sealed class AutarkieLastgang
    {
        public double[] StrombedarfKw { get; private set; } = Array.Empty<double>();
        public double[] PvKw { get; private set; } = Array.Empty<double>();
        public double[] EigenverbrauchKw { get; private set; } = Array.Empty<double>();
        public double[] NetzbezugKw { get; private set; } = Array.Empty<double>();
        public double[] EinspeisungKw { get; private set; } = Array.Empty<double>();
        public double[] LadungKw { get; private set; } = Array.Empty<double>();
        public double[] EntladungKw { get; private set; } = Array.Empty<double>();
        public double DtH { get; private set; }
        public bool HatSpeicher { get; private set; }

        public static AutarkieLastgang Rechnen(
            double[] lastKw, double[] pvKw, SpeicherErgebnis speicher, double dtH)
        {
            // The longer input sets the length; Wert reads missing or shorter series as 0.
            int n = Math.Max(lastKw?.Length ?? 0, pvKw?.Length ?? 0);
            var ausgabe = new AutarkieLastgang
            {
                DtH = dtH,
                StrombedarfKw = new double[n],
                PvKw = new double[n],
                EigenverbrauchKw = new double[n],
                NetzbezugKw = new double[n],
                EinspeisungKw = new double[n],
                LadungKw = new double[n],
                EntladungKw = new double[n],
            };
            // If the length is zero or the step length is not positive, or is NaN, the result is
            // all-zero arrays and HatSpeicher stays false.
            if (n == 0 || !(dtH > 0d))
                return ausgabe;

            double[] ladung = speicher?.LadungAcKwh;
            double[] entladen = speicher?.EntladungAcKwh;
            for (int i = 0; i < n; i++)
            {
                double l = Wert(lastKw, i);
                double pv = Wert(pvKw, i);
                var energien = Vorverarbeitung.Berechne(l, pv, 0d, dtH, true, false);
                double lade = Wert(ladung, i);
                double entlade = Wert(entladen, i);
                ausgabe.StrombedarfKw[i] = l;
                ausgabe.PvKw[i] = pv;
                ausgabe.LadungKw[i] = lade / dtH;
                ausgabe.EntladungKw[i] = entlade / dtH;
                // Discharge covers the deficit before the grid does. Example: deficit 3 kWh,
                // discharge 1 kWh and dtH 0.5 give 4 kW of import. Charge in the same way absorbs
                // surplus before feed-in.
                ausgabe.EigenverbrauchKw[i] = (energien.EDirektKwh + entlade) / dtH;
                ausgabe.NetzbezugKw[i] = Math.Max(0d, energien.EDefizitKwh - entlade) / dtH;
                ausgabe.EinspeisungKw[i] = Math.Max(0d, energien.EUeberschussKwh - lade) / dtH;
                // Set as soon as any step charges or discharges, so an empty or null storage
                // result leaves it false.
                if (lade > 0d || entlade > 0d)
                    ausgabe.HatSpeicher = true;
            }
            return ausgabe;
        }

        private static double Wert(double[] reihe, int i)
            => reihe == null || i >= reihe.Length ? 0d : reihe[i];
    }
}
