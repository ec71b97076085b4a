namespace WindowsFormsApplication1
{
    /// <summary>
    /// DB-Modell zu den Ergebnissen der Wärmepumpen (<c>Tab_ErgebnisWaermepumpe</c>) mit den Modulen
    /// (<c>Tab_ErgebnisWaermepumpeModul</c>).
    /// </summary>
    public class ErgebnisWaermepumpeModel
    {
        public double Waermebedarf;
        public double Restwaermebedarf;
        public double Waermeproduktion_WP;
        /// <summary>Nutzwärme der WP ohne Heizstab [MWh]: ihre Wärme an den Bedarf, direkt und ihr Teil an der Entladung der Puffer.</summary>
        public double Nutzwaerme_WP;
        public double Stromverbrauch_WP;
        public double Stromverbrauch_Heizstab;
        public double Kapazitaet_Pufferspeicher;
        public double Min_Spitzenkesselleistung;
        public double Waermebedarfsdeckung;
        public double Vollbenutzungsstunden;
        public double? Bivalenzpunkt;
        /// <summary>Kälteleistung der WP [MWh].</summary>
        public double? Kaelteproduktion_WP;
        /// <summary>Strom für den Kühlbetrieb der WP [MWh].</summary>
        public double? Stromverbrauch_Kuehlung;

        /// <summary>
        /// Four coverage channels are fixed here, one more than the three heat channels of the
        /// coupling stage.
        /// </summary>
        public double[] Deckung_Kanal = new double[4];

        public System.Collections.Generic.List<ErgebnisWaermepumpeModulModel> Module = new System.Collections.Generic.List<ErgebnisWaermepumpeModulModel>();

        public Bereichskennzahlen Bereiche;

        /// <summary>
        /// Freie Kühlung: MWh und Stunden [h].
        /// </summary>
        public double? FreieKuehlung_MWh;
        public int? FreieKuehlung_Stunden;
    }
}
