/*
 * Sums, in MWh, the electricity of cooling units that run over their own meter: heat-pump modules,
 * chillers and decentral units count only with a positive cooling carrier id and the own-meter
 * flag set. EigeneZaehlerMwh walks these three groups of a result, skipping null lists and
 * entries, and the catalogue in Kennzahl.cs adds the total to final energy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    internal static class KaeltestromAbgrenzung
    {
        /// <summary>
        /// A null carrier id counts as 0 and a null flag as false, so both must be set.
        /// </summary>
        internal static bool EigenerZaehler(int? kuehlCarrierId, bool? eigenerZaehler)
            => (kuehlCarrierId ?? 0) > 0 && (eigenerZaehler ?? false);

        /// <summary>
        /// The modules' positive cooling power is capped at the heat pump's total: modules with 30
        /// and 50 against a total of 60 give 60.
        /// </summary>
        internal static double WaermepumpeEigenerZaehlerMwh(ErgebnisWaermepumpeModel w)
            => w == null ? 0
                : Math.Min((w.Module ?? new List<ErgebnisWaermepumpeModulModel>())
                      .Where(mo => mo != null && EigenerZaehler(mo.Kuehl_CarrierId, mo.Kuehl_EigenerZaehler))
                      .Sum(mo => Math.Max(0, mo.Stromverbrauch_Kuehlung ?? 0)),
                    Math.Max(0, w.Stromverbrauch_Kuehlung ?? 0));

        /// <summary>
        /// A chiller counts with its own power plus its coupling power.
        /// </summary>
        internal static double KaeltemaschineStromMwh(ErgebnisKaeltemaschineModel km)
            => km == null ? 0 : km.Stromverbrauch_MWh + km.KopplungStromGesamtMwh;

        internal static double EigeneZaehlerMwh(ErgebnisModel e)
        {
            if (e == null) return 0;
            var summe = WaermepumpeEigenerZaehlerMwh(e.Waermepumpe);
            foreach (var km in e.Kaeltemaschinen ?? new List<ErgebnisKaeltemaschineModel>())
                if (km != null && EigenerZaehler(km.Kuehl_CarrierId, km.Kuehl_EigenerZaehler))
                    summe += KaeltemaschineStromMwh(km);
            foreach (var dz in e.KaelteDezentral ?? new List<ErgebnisKaelteDezentralModel>())
                if (dz != null && EigenerZaehler(dz.Kuehl_CarrierId, dz.Kuehl_EigenerZaehler))
                    summe += dz.Strom_MWh;
            return summe;
        }
    }
}
