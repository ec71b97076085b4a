/*
 * Holds one refrigeration plant's configuration as plain settable properties, with defaults only
 * for the label, the count and the R744 pressure limit. Nullable types keep an unset value
 * distinct from zero or false.
 */
namespace WindowsFormsApplication1
{
    /// <summary>
    /// Modell für eine Kältemaschinen-Anlage.
    /// </summary>
    public sealed class KaeltemaschineAnlageModel
    {
        public int AnlagenId { get; set; }
        public int IdProjekt { get; set; }
        /// <summary>
        /// Starts as an empty string rather than null, unlike the other string properties.
        /// </summary>
        public string Bezeichner { get; set; } = "";
        /// <summary>
        /// A new plant counts as one unit until this is set.
        /// </summary>
        public int Anzahl { get; set; } = 1;
        public int? IdKaeltemaschine { get; set; }
        public int? KuehlIdCarrier { get; set; }
        public bool? KuehlEigenerZaehler { get; set; }
        public double? KuehlVorlauf { get; set; }
        public double? KuehlHilfsstromanteil { get; set; }
        public int? IdRueckkuehlwerk { get; set; }
        public string Rueckkuehlart { get; set; }
        public bool KopplungAktiv { get; set; }
        public string KopplungFuehrung { get; set; }
        public double? KopplungKondVorlaufMax { get; set; }
        public double? KopplungGraedigkeitK { get; set; }
        public string KopplungWaermeUeberschuss { get; set; }
        public double? KopplungGrenzleistungszahl { get; set; }
        public bool KreisprozessR744 { get; set; }
        /// <summary>
        /// This is the raw value read by R744HochdruckGrenzeBar: 95 gives a limit of 95, and 0
        /// stays 0, because only null falls back.
        /// </summary>
        public double? R744HochdruckMaxBar { get; set; }
        // Maximaler Hochdruck im R744-Kreis [bar]; NULL => 120.
        public double R744HochdruckGrenzeBar => R744HochdruckMaxBar ?? 120.0;
        public double? KopplungHochdruckMaxBar { get; set; }
        public double? KopplungWrgLeistungMaxKw { get; set; }
        public bool WrgFelderFuehren { get; set; }
    }
}
