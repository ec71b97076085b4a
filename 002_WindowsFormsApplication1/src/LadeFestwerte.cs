namespace WindowsFormsApplication1 {
    /// <summary>
    /// Festwerte und Verfahrensparameter für den Vorgabeladevorgang.
    /// </summary>
    public static class LadeFestwerte {
        /// <summary>Viertelstunden je Tag.</summary>
        public const int VIERTEL_JE_TAG = 96;
        /// <summary>Tage des Jahres.</summary>
        public const int TAGE = 365;
        /// <summary>Viertelstunden des Jahres (365\u00b796).</summary>
        public const int VIERTEL_JE_JAHR = TAGE * VIERTEL_JE_TAG;
        /// <summary>Viertelstunden je Woche (7\u00d796).</summary>
        public const int VIERTEL_JE_WOCHE = 672;
        /// <summary>Zeitschritt in h.</summary>
        public const double DELTA_T_H = 0.25;
        /// <summary>Letzter Wochentag (0 bis 6).</summary>
        public const int SONNTAG = 6;
        /// <summary>
        /// 7 Tage Vorlauf.
        /// </summary>
        public const int VORLAUF_TAGE = 7;
        /// <summary>Erster Viertelindex des Vorlaufs (34368 = (365-7)\u00d796).</summary>
        public const int VORLAUF_BEGINN = VIERTEL_JE_JAHR - VORLAUF_TAGE * VIERTEL_JE_TAG;
        /// <summary>
        /// Toleranz der Energiefüllung bei Abfahrt in kWh.
        /// </summary>
        public const double TOLERANZ_ABFAHRT_KWH = 0.01;

        /// <summary>Höchstzahl der Standzeiten</summary>
        public const int STANDZEITEN_MAX = 21;
        /// <summary>Anzahl der je Standort einstellbaren Leistungsgrenzzeitfenster</summary>
        public const int GRENZFENSTER_MAX = 21;
        /// <summary>Stunden je Tag</summary>
        public const int STUNDEN_JE_TAG = 24;

        /// <summary>
        /// Default values for input fields; the matching permitted ranges follow below.
        /// </summary>
        public const double PROGNOSEABSCHLAG_VORGABE_PROZENT = 20.0;
        public const double SICHERHEITSZEIT_VORGABE_H = 1.0;

        /// <summary>min</summary>
        public const int ANZAHL_MIN = 1;
        /// <summary>max</summary>
        public const int ANZAHL_MAX = 500;
        /// <summary>min</summary>
        public const double WIRKUNGSGRAD_MIN = 0.5;
        /// <summary>max</summary>
        public const double WIRKUNGSGRAD_MAX = 1.0;
        /// <summary>max</summary>
        public const double RESERVE_MAX_PROZENT = 50.0;
        /// <summary>
        /// Bounds are inclusive as given; any checking of them happens where the values are
        /// entered.
        /// </summary>
        public const double PROGNOSEABSCHLAG_MIN_PROZENT = 0.0;
        public const double PROGNOSEABSCHLAG_MAX_PROZENT = 90.0;
        public const double SICHERHEITSZEIT_MIN_H = 0.0;
        public const double SICHERHEITSZEIT_MAX_H = 12.0;
        public const int RANG_MIN = 1;
        public const int RANG_MAX = 99;

        /// <summary>
        /// Default battery and charging values for a newly created group.
        /// </summary>
        public const double KAPAZITAET_VORGABE_KWH = 60.0;
        public const double LEISTUNG_MAX_VORGABE_KW = 11.0;
        public const double LEISTUNG_MIN_VORGABE_KW = 4.1;
        public const double WIRKUNGSGRAD_VORGABE = 0.9;
        public const double VERBRAUCH_VORGABE_KWH_JE_100KM = 18.0;
        public const double RESERVE_VORGABE_PROZENT = 10.0;
        public const double ZIEL_VORGABE_PROZENT = 80.0;
        public const double HOECHST_VORGABE_PROZENT = 100.0;
        public const double LEISTUNG_SCHNELL_VORGABE_KW = 50.0;

        /// <summary>Ladestufen (3,7 / 11 / 22 kW)</summary>
        public static readonly double[] LADESTUFEN_AC_KW = { 3.7, 11.0, 22.0 };
        /// <summary>Mindestleistungen der Stufen</summary>
        public static readonly double[] LEISTUNG_MIN_STUFEN_KW = { 4.1, 1.4, 11.0 };
        /// <summary>
        /// Minimum power for three-phase, single-phase and three-phase 11 kW charging;
        /// LEISTUNG_MIN_STUFEN_KW holds the same three values.
        /// </summary>
        public const double LEISTUNG_MIN_DREIPHASIG_KW = 4.1;
        public const double LEISTUNG_MIN_EINPHASIG_KW = 1.4;
        public const double LEISTUNG_MIN_DREIPHASIG_AC11_KW = 11.0;

        /// <summary>80 Zeichen</summary>
        public const int BEZEICHNUNG_MAX_ZEICHEN = 80;
        /// <summary>500 Zeichen</summary>
        public const int BESCHREIBUNG_MAX_ZEICHEN = 500;
    }
}
