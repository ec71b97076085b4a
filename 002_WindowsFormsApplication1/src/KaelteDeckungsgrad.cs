namespace WindowsFormsApplication1
{
    /// <summary>
    /// Deckungsgrade des K&#xE4;ltebedarfs samt dezentralem und gekoppeltem Anteil.
    /// </summary>
    public static class KaelteDeckungsgrad
    {
        /// <summary>
        /// Deckung in Prozent des gesamten Bedarfs samt dezentralem und gekoppeltem Anteil; <c>null</c>
        /// ohne diese Posten oder ohne Bedarf.
        /// </summary>
        public static double? Hauptzahl(double kaeltefolgeMwh, double dezentralMwh, double gesamtMwh, double kopplungMwh = 0.0, double sorptionMwh = 0.0)
        {
            // Null unless a decentral or coupled share is positive and the total is positive. A
            // NaN total also gives null.
            if (!MitPosten(dezentralMwh, kopplungMwh) || !(gesamtMwh > 0.0))
                return null;
            return SimulationRunner.DeckungProzent(
                SimulationRunner.KaeltedeckungMwh(kaeltefolgeMwh, sorptionMwh) + Posten(dezentralMwh) + Posten(kopplungMwh),
                gesamtMwh);
        }

        /// <summary>
        /// Deckung in Prozent des Bedarfs ohne dezentralen und gekoppelten Anteil; <c>null</c> ohne
        /// diese Posten oder ohne verbleibenden Bedarf.
        /// </summary>
        public static double? DavonKaeltefolge(double kaeltefolgeMwh, double dezentralMwh, double gesamtMwh, double kopplungMwh = 0.0, double sorptionMwh = 0.0)
        {
            if (!MitPosten(dezentralMwh, kopplungMwh))
                return null;
            // Demand left after removing the positive decentral and coupled shares. Example: 100 −
            // 20 − 10 = 70 MWh.
            double folge = gesamtMwh - Posten(dezentralMwh) - Posten(kopplungMwh);
            if (!(folge > 0.0))
                return null;
            return SimulationRunner.DeckungProzent(SimulationRunner.KaeltedeckungMwh(kaeltefolgeMwh, sorptionMwh), folge);
        }

        /// <summary>Wenigstens ein dezentraler oder gekoppelter Posten ist gr&#xF6;&#xDF;er als 0.</summary>
        public static bool MitPosten(double dezentralMwh, double kopplungMwh)
            => dezentralMwh > 0.0 || kopplungMwh > 0.0;

        /// <summary>
        /// Negative and NaN shares count as 0.
        /// </summary>
        private static double Posten(double mwh) => mwh > 0.0 ? mwh : 0.0;

        /// <summary>K&#xE4;lte je Strom; <c>null</c> ohne Strom.</summary>
        public static double? Jahresarbeitszahl(double kaelteMwh, double stromMwh)
            => !(stromMwh > 0.0) ? null : kaelteMwh / stromMwh;
    }
}
