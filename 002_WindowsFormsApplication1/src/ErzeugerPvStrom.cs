/*
 * Describes one electricity-using generator by its annual power use and PV share, and derives its
 * electricity cost and CO2 with and without PV. Both PV variants use the PV amount returned by
 * WaermegestehungPvStrom.Klemme for PvMWh and StromMWh.
 */
namespace WindowsFormsApplication1
{
    public class ErzeugerPvStrom
    {
        public string Anlage = "";
        public string Art = "";
        
        /// <summary>
        /// Erzeugerart Wärmepumpe.
        /// </summary>
        public const string ART_WAERMEPUMPE = "Waermepumpe";

        /// <summary>
        /// Erzeugerart Elektrokessel.
        /// </summary>
        public const string ART_ELEKTROKESSEL = "Elektrokessel";

        /// <summary>
        /// Erzeugerart Wärmepumpe-in-Kälte.
        /// </summary>
        public const string ART_WAERMEPUMPE_KAELTE =
            "WaermepumpeKaelte";

        /// <summary>
        /// Erzeugerart Kältemaschine.
        /// </summary>
        public const string ART_KAELTEMASCHINE = "Kaeltemaschine";

        public bool Waerme;

        public double StromMWh;

        public double PvMWh;

        public double? PreisJeKwh;

        public double Co2GJeKwh;

        public double KopplungStromMWh;

        public double KopplungPvMWh;

        public double PvWirksamMWh()
        {
            return WaermegestehungPvStrom.Klemme(
                PvMWh, StromMWh);
        }

        public double? KostenOhnePvEur()
        {
            // A missing price yields null instead of a cost.
            if (!PreisJeKwh.HasValue)
                return null;
            // MWh times 1000 gives kWh; 2 MWh at 0.30 per kWh gives 600 Eur.
            return StromMWh * 1000 * PreisJeKwh.Value;
        }

        public double? KostenMitPvEur(
            double einspeisepreisJeKwh)
        {
            if (!PreisJeKwh.HasValue)
                return null;

            double pv = PvWirksamMWh();

            // Grid power is priced at PreisJeKwh and the PV share at the feed-in price: 10 MWh
            // with 4 MWh PV at 0.30 and 0.08 gives 1800 + 320 = 2120 Eur.
            return (StromMWh - pv) *
                1000 * PreisJeKwh.Value
                + pv * 1000 * einspeisepreisJeKwh;
        }

        public double Co2OhnePvT()
        {
            // MWh times g/kWh equals kg, so dividing by 1000 gives tonnes: 10 MWh at 400 g/kWh
            // gives 4 t.
            return StromMWh * Co2GJeKwh / 1000;
        }

        public double Co2MitPvT()
        {
            // Only power not covered by PV adds to the emissions.
            return (StromMWh - PvWirksamMWh())
                * Co2GJeKwh / 1000;
        }
    }
}
