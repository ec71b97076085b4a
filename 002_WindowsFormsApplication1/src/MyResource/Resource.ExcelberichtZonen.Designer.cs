namespace WindowsFormsApplication1.MyResource {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    public partial class Resource {
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WRK_PLAUSI_KOPF_FEHLER ähnelt.
        /// </summary>
        public static string WRK_PLAUSI_KOPF_FEHLER {
            get {
                return ResourceManager.GetString("WRK_PLAUSI_KOPF_FEHLER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WRK_PLAUSI_KOPF_HINWEIS ähnelt.
        /// </summary>
        public static string WRK_PLAUSI_KOPF_HINWEIS {
            get {
                return ResourceManager.GetString("WRK_PLAUSI_KOPF_HINWEIS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WRK_PLAUSI_MPPT_KLEINER_EINS ähnelt.
        /// </summary>
        public static string WRK_PLAUSI_MPPT_KLEINER_EINS {
            get {
                return ResourceManager.GetString("WRK_PLAUSI_MPPT_KLEINER_EINS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WRK_PLAUSI_MPP_FENSTER ähnelt.
        /// </summary>
        public static string WRK_PLAUSI_MPP_FENSTER {
            get {
                return ResourceManager.GetString("WRK_PLAUSI_MPP_FENSTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WRK_PLAUSI_MPP_UEBER_UDC ähnelt.
        /// </summary>
        public static string WRK_PLAUSI_MPP_UEBER_UDC {
            get {
                return ResourceManager.GetString("WRK_PLAUSI_MPP_UEBER_UDC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WRK_PLAUSI_PACO_UEBER_PDCO ähnelt.
        /// </summary>
        public static string WRK_PLAUSI_PACO_UEBER_PDCO {
            get {
                return ResourceManager.GetString("WRK_PLAUSI_PACO_UEBER_PDCO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WRK_PLAUSI_P_AC_BEREICH ähnelt.
        /// </summary>
        public static string WRK_PLAUSI_P_AC_BEREICH {
            get {
                return ResourceManager.GetString("WRK_PLAUSI_P_AC_BEREICH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WRK_PLAUSI_P_AC_FEHLT ähnelt.
        /// </summary>
        public static string WRK_PLAUSI_P_AC_FEHLT {
            get {
                return ResourceManager.GetString("WRK_PLAUSI_P_AC_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WRK_PLAUSI_P_DC_KLEINER ähnelt.
        /// </summary>
        public static string WRK_PLAUSI_P_DC_KLEINER {
            get {
                return ResourceManager.GetString("WRK_PLAUSI_P_DC_KLEINER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WRK_PLAUSI_SPANNUNG_NEGATIV ähnelt.
        /// </summary>
        public static string WRK_PLAUSI_SPANNUNG_NEGATIV {
            get {
                return ResourceManager.GetString("WRK_PLAUSI_SPANNUNG_NEGATIV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WRK_PLAUSI_STANDBY_NEGATIV ähnelt.
        /// </summary>
        public static string WRK_PLAUSI_STANDBY_NEGATIV {
            get {
                return ResourceManager.GetString("WRK_PLAUSI_STANDBY_NEGATIV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WRK_PLAUSI_START_UEBER_MPP ähnelt.
        /// </summary>
        public static string WRK_PLAUSI_START_UEBER_MPP {
            get {
                return ResourceManager.GetString("WRK_PLAUSI_START_UEBER_MPP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WRK_PLAUSI_STRAENGE_KLEINER_EINS ähnelt.
        /// </summary>
        public static string WRK_PLAUSI_STRAENGE_KLEINER_EINS {
            get {
                return ResourceManager.GetString("WRK_PLAUSI_STRAENGE_KLEINER_EINS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WRK_PLAUSI_S_AC_KLEINER ähnelt.
        /// </summary>
        public static string WRK_PLAUSI_S_AC_KLEINER {
            get {
                return ResourceManager.GetString("WRK_PLAUSI_S_AC_KLEINER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WRK_TITEL_NAME_MEHRDEUTIG ähnelt.
        /// </summary>
        public static string WRK_TITEL_NAME_MEHRDEUTIG {
            get {
                return ResourceManager.GetString("WRK_TITEL_NAME_MEHRDEUTIG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WRK_TITEL_NAME_VERGEBEN ähnelt.
        /// </summary>
        public static string WRK_TITEL_NAME_VERGEBEN {
            get {
                return ResourceManager.GetString("WRK_TITEL_NAME_VERGEBEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WRK_TITEL_NICHT_GEFUNDEN ähnelt.
        /// </summary>
        public static string WRK_TITEL_NICHT_GEFUNDEN {
            get {
                return ResourceManager.GetString("WRK_TITEL_NICHT_GEFUNDEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WRK_TITEL_SCHREIBGESCHUETZT ähnelt.
        /// </summary>
        public static string WRK_TITEL_SCHREIBGESCHUETZT {
            get {
                return ResourceManager.GetString("WRK_TITEL_SCHREIBGESCHUETZT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WRK_TITEL_VERWALTUNG ähnelt.
        /// </summary>
        public static string WRK_TITEL_VERWALTUNG {
            get {
                return ResourceManager.GetString("WRK_TITEL_VERWALTUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WUE_ARBEITSPUNKT ähnelt.
        /// </summary>
        public static string WUE_ARBEITSPUNKT {
            get {
                return ResourceManager.GetString("WUE_ARBEITSPUNKT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WUE_KAPPUNGSTEMPERATUR ähnelt.
        /// </summary>
        public static string WUE_KAPPUNGSTEMPERATUR {
            get {
                return ResourceManager.GetString("WUE_KAPPUNGSTEMPERATUR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WUE_UEBERGABEGLEICHUNG ähnelt.
        /// </summary>
        public static string WUE_UEBERGABEGLEICHUNG {
            get {
                return ResourceManager.GetString("WUE_UEBERGABEGLEICHUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WURZEL_ANSICHT_FEHLER ähnelt.
        /// </summary>
        public static string WURZEL_ANSICHT_FEHLER {
            get {
                return ResourceManager.GetString("WURZEL_ANSICHT_FEHLER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WURZEL_KEINE_OBERFLAECHE ähnelt.
        /// </summary>
        public static string WURZEL_KEINE_OBERFLAECHE {
            get {
                return ResourceManager.GetString("WURZEL_KEINE_OBERFLAECHE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WURZEL_LESEMODUS_FEHLER ähnelt.
        /// </summary>
        public static string WURZEL_LESEMODUS_FEHLER {
            get {
                return ResourceManager.GetString("WURZEL_LESEMODUS_FEHLER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WURZEL_LISTE_FEHLER ähnelt.
        /// </summary>
        public static string WURZEL_LISTE_FEHLER {
            get {
                return ResourceManager.GetString("WURZEL_LISTE_FEHLER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WURZEL_LOESCHEN_FEHLER ähnelt.
        /// </summary>
        public static string WURZEL_LOESCHEN_FEHLER {
            get {
                return ResourceManager.GetString("WURZEL_LOESCHEN_FEHLER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WURZEL_NICHT_GEFUEHRT ähnelt.
        /// </summary>
        public static string WURZEL_NICHT_GEFUEHRT {
            get {
                return ResourceManager.GetString("WURZEL_NICHT_GEFUEHRT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WURZEL_PROJEKTGEBAEUDE_NICHT ähnelt.
        /// </summary>
        public static string WURZEL_PROJEKTGEBAEUDE_NICHT {
            get {
                return ResourceManager.GetString("WURZEL_PROJEKTGEBAEUDE_NICHT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WURZEL_SATZ_FEHLER ähnelt.
        /// </summary>
        public static string WURZEL_SATZ_FEHLER {
            get {
                return ResourceManager.GetString("WURZEL_SATZ_FEHLER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WURZEL_SCHREIBEN_FEHLER ähnelt.
        /// </summary>
        public static string WURZEL_SCHREIBEN_FEHLER {
            get {
                return ResourceManager.GetString("WURZEL_SCHREIBEN_FEHLER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WVERL_BTN_ZEICHNEN ähnelt.
        /// </summary>
        public static string WVERL_BTN_ZEICHNEN {
            get {
                return ResourceManager.GetString("WVERL_BTN_ZEICHNEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WVERL_KEIN_BILD ähnelt.
        /// </summary>
        public static string WVERL_KEIN_BILD {
            get {
                return ResourceManager.GetString("WVERL_KEIN_BILD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WVERL_LBL_ZEITRAUM ähnelt.
        /// </summary>
        public static string WVERL_LBL_ZEITRAUM {
            get {
                return ResourceManager.GetString("WVERL_LBL_ZEITRAUM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WVERL_MSG_FEHLER ähnelt.
        /// </summary>
        public static string WVERL_MSG_FEHLER {
            get {
                return ResourceManager.GetString("WVERL_MSG_FEHLER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WVERL_OHNE_REIHE ähnelt.
        /// </summary>
        public static string WVERL_OHNE_REIHE {
            get {
                return ResourceManager.GetString("WVERL_OHNE_REIHE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WVERL_RESTWERTE ähnelt.
        /// </summary>
        public static string WVERL_RESTWERTE {
            get {
                return ResourceManager.GetString("WVERL_RESTWERTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WVERL_STATUS_ABBRUCH ähnelt.
        /// </summary>
        public static string WVERL_STATUS_ABBRUCH {
            get {
                return ResourceManager.GetString("WVERL_STATUS_ABBRUCH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WVERL_STATUS_ABWEICHEND ähnelt.
        /// </summary>
        public static string WVERL_STATUS_ABWEICHEND {
            get {
                return ResourceManager.GetString("WVERL_STATUS_ABWEICHEND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WVERL_STATUS_JENSEITS ähnelt.
        /// </summary>
        public static string WVERL_STATUS_JENSEITS {
            get {
                return ResourceManager.GetString("WVERL_STATUS_JENSEITS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WVERL_STATUS_LAEUFT ähnelt.
        /// </summary>
        public static string WVERL_STATUS_LAEUFT {
            get {
                return ResourceManager.GetString("WVERL_STATUS_LAEUFT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WZP_BESCHREIBUNG_HINT ähnelt.
        /// </summary>
        public static string WZP_BESCHREIBUNG_HINT {
            get {
                return ResourceManager.GetString("WZP_BESCHREIBUNG_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WZP_JAHR_AUSSERHALB ähnelt.
        /// </summary>
        public static string WZP_JAHR_AUSSERHALB {
            get {
                return ResourceManager.GetString("WZP_JAHR_AUSSERHALB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WZP_KLIMA_LEER ähnelt.
        /// </summary>
        public static string WZP_KLIMA_LEER {
            get {
                return ResourceManager.GetString("WZP_KLIMA_LEER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WZP_NAME_LEER ähnelt.
        /// </summary>
        public static string WZP_NAME_LEER {
            get {
                return ResourceManager.GetString("WZP_NAME_LEER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WZP_NAME_VORHANDEN ähnelt.
        /// </summary>
        public static string WZP_NAME_VORHANDEN {
            get {
                return ResourceManager.GetString("WZP_NAME_VORHANDEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WZP_PFLICHT ähnelt.
        /// </summary>
        public static string WZP_PFLICHT {
            get {
                return ResourceManager.GetString("WZP_PFLICHT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XLS_BER_BATTERIE_EINSPEISUNG ähnelt.
        /// </summary>
        public static string XLS_BER_BATTERIE_EINSPEISUNG {
            get {
                return ResourceManager.GetString("XLS_BER_BATTERIE_EINSPEISUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XLS_BER_BHKW ähnelt.
        /// </summary>
        public static string XLS_BER_BHKW {
            get {
                return ResourceManager.GetString("XLS_BER_BHKW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XLS_BER_BHKW_EINSPEISUNG ähnelt.
        /// </summary>
        public static string XLS_BER_BHKW_EINSPEISUNG {
            get {
                return ResourceManager.GetString("XLS_BER_BHKW_EINSPEISUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XLS_BER_BHKW_RESTSTROM ähnelt.
        /// </summary>
        public static string XLS_BER_BHKW_RESTSTROM {
            get {
                return ResourceManager.GetString("XLS_BER_BHKW_RESTSTROM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XLS_BER_BHKW_STROM ähnelt.
        /// </summary>
        public static string XLS_BER_BHKW_STROM {
            get {
                return ResourceManager.GetString("XLS_BER_BHKW_STROM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XLS_BER_BHKW_WAERME ähnelt.
        /// </summary>
        public static string XLS_BER_BHKW_WAERME {
            get {
                return ResourceManager.GetString("XLS_BER_BHKW_WAERME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XLS_BER_DT_BRENNSTOFFMENGEN ähnelt.
        /// </summary>
        public static string XLS_BER_DT_BRENNSTOFFMENGEN {
            get {
                return ResourceManager.GetString("XLS_BER_DT_BRENNSTOFFMENGEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XLS_BER_DT_MENGE ähnelt.
        /// </summary>
        public static string XLS_BER_DT_MENGE {
            get {
                return ResourceManager.GetString("XLS_BER_DT_MENGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XLS_BER_DT_STAND ähnelt.
        /// </summary>
        public static string XLS_BER_DT_STAND {
            get {
                return ResourceManager.GetString("XLS_BER_DT_STAND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XLS_BER_EIGENVERBRAUCH_SPEICHER ähnelt.
        /// </summary>
        public static string XLS_BER_EIGENVERBRAUCH_SPEICHER {
            get {
                return ResourceManager.GetString("XLS_BER_EIGENVERBRAUCH_SPEICHER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XLS_BER_EINSPEISUNG ähnelt.
        /// </summary>
        public static string XLS_BER_EINSPEISUNG {
            get {
                return ResourceManager.GetString("XLS_BER_EINSPEISUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XLS_BER_ERZEUGER ähnelt.
        /// </summary>
        public static string XLS_BER_ERZEUGER {
            get {
                return ResourceManager.GetString("XLS_BER_ERZEUGER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XLS_BER_KAELTE ähnelt.
        /// </summary>
        public static string XLS_BER_KAELTE {
            get {
                return ResourceManager.GetString("XLS_BER_KAELTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XLS_BER_KAELTE_UNGEDECKT ähnelt.
        /// </summary>
        public static string XLS_BER_KAELTE_UNGEDECKT {
            get {
                return ResourceManager.GetString("XLS_BER_KAELTE_UNGEDECKT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XLS_BER_KW_VERLAUF_ENTFAELLT ähnelt.
        /// </summary>
        public static string XLS_BER_KW_VERLAUF_ENTFAELLT {
            get {
                return ResourceManager.GetString("XLS_BER_KW_VERLAUF_ENTFAELLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XLS_BER_KZ_EINHEIT ähnelt.
        /// </summary>
        public static string XLS_BER_KZ_EINHEIT {
            get {
                return ResourceManager.GetString("XLS_BER_KZ_EINHEIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XLS_BER_KZ_GRUPPE ähnelt.
        /// </summary>
        public static string XLS_BER_KZ_GRUPPE {
            get {
                return ResourceManager.GetString("XLS_BER_KZ_GRUPPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XLS_BER_KZ_KENNZAHL ähnelt.
        /// </summary>
        public static string XLS_BER_KZ_KENNZAHL {
            get {
                return ResourceManager.GetString("XLS_BER_KZ_KENNZAHL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XLS_BER_KZ_WERT ähnelt.
        /// </summary>
        public static string XLS_BER_KZ_WERT {
            get {
                return ResourceManager.GetString("XLS_BER_KZ_WERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XLS_BER_MODUL_TITEL ähnelt.
        /// </summary>
        public static string XLS_BER_MODUL_TITEL {
            get {
                return ResourceManager.GetString("XLS_BER_MODUL_TITEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XLS_BER_MONAT ähnelt.
        /// </summary>
        public static string XLS_BER_MONAT {
            get {
                return ResourceManager.GetString("XLS_BER_MONAT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XLS_BER_MONATSWERTE ähnelt.
        /// </summary>
        public static string XLS_BER_MONATSWERTE {
            get {
                return ResourceManager.GetString("XLS_BER_MONATSWERTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XLS_BER_MONAT_01 ähnelt.
        /// </summary>
        public static string XLS_BER_MONAT_01 {
            get {
                return ResourceManager.GetString("XLS_BER_MONAT_01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XLS_BER_MONAT_02 ähnelt.
        /// </summary>
        public static string XLS_BER_MONAT_02 {
            get {
                return ResourceManager.GetString("XLS_BER_MONAT_02", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XLS_BER_MONAT_03 ähnelt.
        /// </summary>
        public static string XLS_BER_MONAT_03 {
            get {
                return ResourceManager.GetString("XLS_BER_MONAT_03", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XLS_BER_MONAT_04 ähnelt.
        /// </summary>
        public static string XLS_BER_MONAT_04 {
            get {
                return ResourceManager.GetString("XLS_BER_MONAT_04", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XLS_BER_MONAT_05 ähnelt.
        /// </summary>
        public static string XLS_BER_MONAT_05 {
            get {
                return ResourceManager.GetString("XLS_BER_MONAT_05", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XLS_BER_MONAT_06 ähnelt.
        /// </summary>
        public static string XLS_BER_MONAT_06 {
            get {
                return ResourceManager.GetString("XLS_BER_MONAT_06", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XLS_BER_MONAT_07 ähnelt.
        /// </summary>
        public static string XLS_BER_MONAT_07 {
            get {
                return ResourceManager.GetString("XLS_BER_MONAT_07", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XLS_BER_MONAT_08 ähnelt.
        /// </summary>
        public static string XLS_BER_MONAT_08 {
            get {
                return ResourceManager.GetString("XLS_BER_MONAT_08", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XLS_BER_MONAT_09 ähnelt.
        /// </summary>
        public static string XLS_BER_MONAT_09 {
            get {
                return ResourceManager.GetString("XLS_BER_MONAT_09", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XLS_BER_MONAT_10 ähnelt.
        /// </summary>
        public static string XLS_BER_MONAT_10 {
            get {
                return ResourceManager.GetString("XLS_BER_MONAT_10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XLS_BER_MONAT_11 ähnelt.
        /// </summary>
        public static string XLS_BER_MONAT_11 {
            get {
                return ResourceManager.GetString("XLS_BER_MONAT_11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XLS_BER_MONAT_12 ähnelt.
        /// </summary>
        public static string XLS_BER_MONAT_12 {
            get {
                return ResourceManager.GetString("XLS_BER_MONAT_12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XLS_BER_NETZBEZUG ähnelt.
        /// </summary>
        public static string XLS_BER_NETZBEZUG {
            get {
                return ResourceManager.GetString("XLS_BER_NETZBEZUG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XLS_BER_NETZEINSPEISUNG ähnelt.
        /// </summary>
        public static string XLS_BER_NETZEINSPEISUNG {
            get {
                return ResourceManager.GetString("XLS_BER_NETZEINSPEISUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XLS_BER_PHOTOVOLTAIK ähnelt.
        /// </summary>
        public static string XLS_BER_PHOTOVOLTAIK {
            get {
                return ResourceManager.GetString("XLS_BER_PHOTOVOLTAIK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XLS_BER_PV_ABREGELUNG ähnelt.
        /// </summary>
        public static string XLS_BER_PV_ABREGELUNG {
            get {
                return ResourceManager.GetString("XLS_BER_PV_ABREGELUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XLS_BER_PV_EIGENVERBRAUCH ähnelt.
        /// </summary>
        public static string XLS_BER_PV_EIGENVERBRAUCH {
            get {
                return ResourceManager.GetString("XLS_BER_PV_EIGENVERBRAUCH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XLS_BER_PV_EINSPEISUNG ähnelt.
        /// </summary>
        public static string XLS_BER_PV_EINSPEISUNG {
            get {
                return ResourceManager.GetString("XLS_BER_PV_EINSPEISUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XLS_BER_SOLARTHERMIE ähnelt.
        /// </summary>
        public static string XLS_BER_SOLARTHERMIE {
            get {
                return ResourceManager.GetString("XLS_BER_SOLARTHERMIE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XLS_BER_SPITZENKESSEL ähnelt.
        /// </summary>
        public static string XLS_BER_SPITZENKESSEL {
            get {
                return ResourceManager.GetString("XLS_BER_SPITZENKESSEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XLS_BER_STROM ähnelt.
        /// </summary>
        public static string XLS_BER_STROM {
            get {
                return ResourceManager.GetString("XLS_BER_STROM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XLS_BER_STROMBEDARF ähnelt.
        /// </summary>
        public static string XLS_BER_STROMBEDARF {
            get {
                return ResourceManager.GetString("XLS_BER_STROMBEDARF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XLS_BER_STROM_MWH ähnelt.
        /// </summary>
        public static string XLS_BER_STROM_MWH {
            get {
                return ResourceManager.GetString("XLS_BER_STROM_MWH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XLS_BER_ST_FEHLER ähnelt.
        /// </summary>
        public static string XLS_BER_ST_FEHLER {
            get {
                return ResourceManager.GetString("XLS_BER_ST_FEHLER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XLS_BER_ST_NEU ähnelt.
        /// </summary>
        public static string XLS_BER_ST_NEU {
            get {
                return ResourceManager.GetString("XLS_BER_ST_NEU", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XLS_BER_ST_VERALTET ähnelt.
        /// </summary>
        public static string XLS_BER_ST_VERALTET {
            get {
                return ResourceManager.GetString("XLS_BER_ST_VERALTET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XLS_BER_TRAEGER ähnelt.
        /// </summary>
        public static string XLS_BER_TRAEGER {
            get {
                return ResourceManager.GetString("XLS_BER_TRAEGER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XLS_BER_UE_BEZEICHNER ähnelt.
        /// </summary>
        public static string XLS_BER_UE_BEZEICHNER {
            get {
                return ResourceManager.GetString("XLS_BER_UE_BEZEICHNER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XLS_BER_UE_GEWERK ähnelt.
        /// </summary>
        public static string XLS_BER_UE_GEWERK {
            get {
                return ResourceManager.GetString("XLS_BER_UE_GEWERK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XLS_BER_UE_HINWEIS ähnelt.
        /// </summary>
        public static string XLS_BER_UE_HINWEIS {
            get {
                return ResourceManager.GetString("XLS_BER_UE_HINWEIS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XLS_BER_UE_PROJEKTNAME ähnelt.
        /// </summary>
        public static string XLS_BER_UE_PROJEKTNAME {
            get {
                return ResourceManager.GetString("XLS_BER_UE_PROJEKTNAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XLS_BER_UE_ROLLE ähnelt.
        /// </summary>
        public static string XLS_BER_UE_ROLLE {
            get {
                return ResourceManager.GetString("XLS_BER_UE_ROLLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XLS_BER_UE_SIMULATION_VOM ähnelt.
        /// </summary>
        public static string XLS_BER_UE_SIMULATION_VOM {
            get {
                return ResourceManager.GetString("XLS_BER_UE_SIMULATION_VOM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XLS_BER_UE_STAMM ähnelt.
        /// </summary>
        public static string XLS_BER_UE_STAMM {
            get {
                return ResourceManager.GetString("XLS_BER_UE_STAMM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XLS_BER_UE_TITEL ähnelt.
        /// </summary>
        public static string XLS_BER_UE_TITEL {
            get {
                return ResourceManager.GetString("XLS_BER_UE_TITEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XLS_BER_VERBRAUCH_MWH ähnelt.
        /// </summary>
        public static string XLS_BER_VERBRAUCH_MWH {
            get {
                return ResourceManager.GetString("XLS_BER_VERBRAUCH_MWH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XLS_BER_WAERMEBEDARF ähnelt.
        /// </summary>
        public static string XLS_BER_WAERMEBEDARF {
            get {
                return ResourceManager.GetString("XLS_BER_WAERMEBEDARF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XLS_BER_WAERMEPUMPE ähnelt.
        /// </summary>
        public static string XLS_BER_WAERMEPUMPE {
            get {
                return ResourceManager.GetString("XLS_BER_WAERMEPUMPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XLS_BER_WAERME_MWH ähnelt.
        /// </summary>
        public static string XLS_BER_WAERME_MWH {
            get {
                return ResourceManager.GetString("XLS_BER_WAERME_MWH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Z2K_ABSCHNITTSDECKEL ähnelt.
        /// </summary>
        public static string Z2K_ABSCHNITTSDECKEL {
            get {
                return ResourceManager.GetString("Z2K_ABSCHNITTSDECKEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Z2K_ABSCHNITTSREGEL ähnelt.
        /// </summary>
        public static string Z2K_ABSCHNITTSREGEL {
            get {
                return ResourceManager.GetString("Z2K_ABSCHNITTSREGEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Z2K_INNENUMKEHR ähnelt.
        /// </summary>
        public static string Z2K_INNENUMKEHR {
            get {
                return ResourceManager.GetString("Z2K_INNENUMKEHR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Z2K_KNOTENSYSTEM ähnelt.
        /// </summary>
        public static string Z2K_KNOTENSYSTEM {
            get {
                return ResourceManager.GetString("Z2K_KNOTENSYSTEM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Z2K_LAGE_FREI ähnelt.
        /// </summary>
        public static string Z2K_LAGE_FREI {
            get {
                return ResourceManager.GetString("Z2K_LAGE_FREI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Z2K_LAGE_GEREGELT ähnelt.
        /// </summary>
        public static string Z2K_LAGE_GEREGELT {
            get {
                return ResourceManager.GetString("Z2K_LAGE_GEREGELT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Z2K_LEITWERT_FALLSYSTEM ähnelt.
        /// </summary>
        public static string Z2K_LEITWERT_FALLSYSTEM {
            get {
                return ResourceManager.GetString("Z2K_LEITWERT_FALLSYSTEM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Z2K_RANDBEDINGUNG ähnelt.
        /// </summary>
        public static string Z2K_RANDBEDINGUNG {
            get {
                return ResourceManager.GetString("Z2K_RANDBEDINGUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Z2K_STARTZUSTAND ähnelt.
        /// </summary>
        public static string Z2K_STARTZUSTAND {
            get {
                return ResourceManager.GetString("Z2K_STARTZUSTAND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Z2K_UEBERGABE_NICHT_HALTBAR ähnelt.
        /// </summary>
        public static string Z2K_UEBERGABE_NICHT_HALTBAR {
            get {
                return ResourceManager.GetString("Z2K_UEBERGABE_NICHT_HALTBAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZGEO_ANGELEGT ähnelt.
        /// </summary>
        public static string ZGEO_ANGELEGT {
            get {
                return ResourceManager.GetString("ZGEO_ANGELEGT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZGEO_ANORDNUNG_ABGELEHNT ähnelt.
        /// </summary>
        public static string ZGEO_ANORDNUNG_ABGELEHNT {
            get {
                return ResourceManager.GetString("ZGEO_ANORDNUNG_ABGELEHNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZGEO_DATEIKOERPER ähnelt.
        /// </summary>
        public static string ZGEO_DATEIKOERPER {
            get {
                return ResourceManager.GetString("ZGEO_DATEIKOERPER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZGEO_NICHT_ANGELEGT ähnelt.
        /// </summary>
        public static string ZGEO_NICHT_ANGELEGT {
            get {
                return ResourceManager.GetString("ZGEO_NICHT_ANGELEGT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZGEO_NORDWINKEL_ANGENOMMEN ähnelt.
        /// </summary>
        public static string ZGEO_NORDWINKEL_ANGENOMMEN {
            get {
                return ResourceManager.GetString("ZGEO_NORDWINKEL_ANGENOMMEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZGEO_OHNE_FLAECHE ähnelt.
        /// </summary>
        public static string ZGEO_OHNE_FLAECHE {
            get {
                return ResourceManager.GetString("ZGEO_OHNE_FLAECHE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZGEO_QUADRAT ähnelt.
        /// </summary>
        public static string ZGEO_QUADRAT {
            get {
                return ResourceManager.GetString("ZGEO_QUADRAT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZGEO_SCHEMATISCH ähnelt.
        /// </summary>
        public static string ZGEO_SCHEMATISCH {
            get {
                return ResourceManager.GetString("ZGEO_SCHEMATISCH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZGEO_SEITENVERHAELTNIS ähnelt.
        /// </summary>
        public static string ZGEO_SEITENVERHAELTNIS {
            get {
                return ResourceManager.GetString("ZGEO_SEITENVERHAELTNIS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZLF_HEIZKREIS ähnelt.
        /// </summary>
        public static string ZLF_HEIZKREIS {
            get {
                return ResourceManager.GetString("ZLF_HEIZKREIS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZLF_KAELTEKREIS ähnelt.
        /// </summary>
        public static string ZLF_KAELTEKREIS {
            get {
                return ResourceManager.GetString("ZLF_KAELTEKREIS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZLF_KUEHLT_OHNE_KUEHLUNG ähnelt.
        /// </summary>
        public static string ZLF_KUEHLT_OHNE_KUEHLUNG {
            get {
                return ResourceManager.GetString("ZLF_KUEHLT_OHNE_KUEHLUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZLF_UNENDLICH ähnelt.
        /// </summary>
        public static string ZLF_UNENDLICH {
            get {
                return ResourceManager.GetString("ZLF_UNENDLICH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZLUFT_BTN_ENTFERNEN ähnelt.
        /// </summary>
        public static string ZLUFT_BTN_ENTFERNEN {
            get {
                return ResourceManager.GetString("ZLUFT_BTN_ENTFERNEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZLUFT_BTN_NEU ähnelt.
        /// </summary>
        public static string ZLUFT_BTN_NEU {
            get {
                return ResourceManager.GetString("ZLUFT_BTN_NEU", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZLUFT_LEER ähnelt.
        /// </summary>
        public static string ZLUFT_LEER {
            get {
                return ResourceManager.GetString("ZLUFT_LEER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZLUFT_MSG_VOLUMENSTROM ähnelt.
        /// </summary>
        public static string ZLUFT_MSG_VOLUMENSTROM {
            get {
                return ResourceManager.GetString("ZLUFT_MSG_VOLUMENSTROM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZLUFT_MSG_ZONE ähnelt.
        /// </summary>
        public static string ZLUFT_MSG_ZONE {
            get {
                return ResourceManager.GetString("ZLUFT_MSG_ZONE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZLUFT_PFLICHTSATZ ähnelt.
        /// </summary>
        public static string ZLUFT_PFLICHTSATZ {
            get {
                return ResourceManager.GetString("ZLUFT_PFLICHTSATZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZLUFT_RASTER ähnelt.
        /// </summary>
        public static string ZLUFT_RASTER {
            get {
                return ResourceManager.GetString("ZLUFT_RASTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZLUFT_SP_VOLUMENSTROM ähnelt.
        /// </summary>
        public static string ZLUFT_SP_VOLUMENSTROM {
            get {
                return ResourceManager.GetString("ZLUFT_SP_VOLUMENSTROM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZLUFT_SP_ZONE_A ähnelt.
        /// </summary>
        public static string ZLUFT_SP_ZONE_A {
            get {
                return ResourceManager.GetString("ZLUFT_SP_ZONE_A", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZLUFT_SP_ZONE_B ähnelt.
        /// </summary>
        public static string ZLUFT_SP_ZONE_B {
            get {
                return ResourceManager.GetString("ZLUFT_SP_ZONE_B", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZLUFT_TITEL ähnelt.
        /// </summary>
        public static string ZLUFT_TITEL {
            get {
                return ResourceManager.GetString("ZLUFT_TITEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZLUFT_ZEILE ähnelt.
        /// </summary>
        public static string ZLUFT_ZEILE {
            get {
                return ResourceManager.GetString("ZLUFT_ZEILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZLUFT_ZEILE_NR ähnelt.
        /// </summary>
        public static string ZLUFT_ZEILE_NR {
            get {
                return ResourceManager.GetString("ZLUFT_ZEILE_NR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZLUFT_ZONE_WAHL ähnelt.
        /// </summary>
        public static string ZLUFT_ZONE_WAHL {
            get {
                return ResourceManager.GetString("ZLUFT_ZONE_WAHL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZNB_KURZ_GERAETE ähnelt.
        /// </summary>
        public static string ZNB_KURZ_GERAETE {
            get {
                return ResourceManager.GetString("ZNB_KURZ_GERAETE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZNB_KURZ_HEIZSOLL ähnelt.
        /// </summary>
        public static string ZNB_KURZ_HEIZSOLL {
            get {
                return ResourceManager.GetString("ZNB_KURZ_HEIZSOLL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZNB_KURZ_KUEHLSOLL ähnelt.
        /// </summary>
        public static string ZNB_KURZ_KUEHLSOLL {
            get {
                return ResourceManager.GetString("ZNB_KURZ_KUEHLSOLL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZNB_KURZ_LUEFTUNG ähnelt.
        /// </summary>
        public static string ZNB_KURZ_LUEFTUNG {
            get {
                return ResourceManager.GetString("ZNB_KURZ_LUEFTUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZNB_KURZ_PERSONEN ähnelt.
        /// </summary>
        public static string ZNB_KURZ_PERSONEN {
            get {
                return ResourceManager.GetString("ZNB_KURZ_PERSONEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZNB_NAME_GERAETE ähnelt.
        /// </summary>
        public static string ZNB_NAME_GERAETE {
            get {
                return ResourceManager.GetString("ZNB_NAME_GERAETE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZNB_NAME_HEIZSOLL ähnelt.
        /// </summary>
        public static string ZNB_NAME_HEIZSOLL {
            get {
                return ResourceManager.GetString("ZNB_NAME_HEIZSOLL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZNB_NAME_KUEHLSOLL ähnelt.
        /// </summary>
        public static string ZNB_NAME_KUEHLSOLL {
            get {
                return ResourceManager.GetString("ZNB_NAME_KUEHLSOLL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZNB_NAME_LUEFTUNG ähnelt.
        /// </summary>
        public static string ZNB_NAME_LUEFTUNG {
            get {
                return ResourceManager.GetString("ZNB_NAME_LUEFTUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZNB_NAME_PERSONEN ähnelt.
        /// </summary>
        public static string ZNB_NAME_PERSONEN {
            get {
                return ResourceManager.GetString("ZNB_NAME_PERSONEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZN_FERIEN_HERKUNFT_EIGEN ähnelt.
        /// </summary>
        public static string ZN_FERIEN_HERKUNFT_EIGEN {
            get {
                return ResourceManager.GetString("ZN_FERIEN_HERKUNFT_EIGEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZN_FERIEN_HERKUNFT_PROFIL ähnelt.
        /// </summary>
        public static string ZN_FERIEN_HERKUNFT_PROFIL {
            get {
                return ResourceManager.GetString("ZN_FERIEN_HERKUNFT_PROFIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZN_FRAGE_FERIEN ähnelt.
        /// </summary>
        public static string ZN_FRAGE_FERIEN {
            get {
                return ResourceManager.GetString("ZN_FRAGE_FERIEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZN_FRAGE_FERIEN_ZONE ähnelt.
        /// </summary>
        public static string ZN_FRAGE_FERIEN_ZONE {
            get {
                return ResourceManager.GetString("ZN_FRAGE_FERIEN_ZONE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZN_MSG_FEHLER ähnelt.
        /// </summary>
        public static string ZN_MSG_FEHLER {
            get {
                return ResourceManager.GetString("ZN_MSG_FEHLER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZN_MSG_FERIEN_BEHALTEN ähnelt.
        /// </summary>
        public static string ZN_MSG_FERIEN_BEHALTEN {
            get {
                return ResourceManager.GetString("ZN_MSG_FERIEN_BEHALTEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZN_MSG_GEAENDERT ähnelt.
        /// </summary>
        public static string ZN_MSG_GEAENDERT {
            get {
                return ResourceManager.GetString("ZN_MSG_GEAENDERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZN_MSG_KEINE_RUECKNAHME ähnelt.
        /// </summary>
        public static string ZN_MSG_KEINE_RUECKNAHME {
            get {
                return ResourceManager.GetString("ZN_MSG_KEINE_RUECKNAHME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZN_MSG_KEINE_WAHL ähnelt.
        /// </summary>
        public static string ZN_MSG_KEINE_WAHL {
            get {
                return ResourceManager.GetString("ZN_MSG_KEINE_WAHL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZN_MSG_OHNE_KALENDER ähnelt.
        /// </summary>
        public static string ZN_MSG_OHNE_KALENDER {
            get {
                return ResourceManager.GetString("ZN_MSG_OHNE_KALENDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZN_MSG_PROFIL_ABGELEHNT ähnelt.
        /// </summary>
        public static string ZN_MSG_PROFIL_ABGELEHNT {
            get {
                return ResourceManager.GetString("ZN_MSG_PROFIL_ABGELEHNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZN_MSG_PROFIL_FEHLT ähnelt.
        /// </summary>
        public static string ZN_MSG_PROFIL_FEHLT {
            get {
                return ResourceManager.GetString("ZN_MSG_PROFIL_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZN_MSG_QUELLE_FEHLT ähnelt.
        /// </summary>
        public static string ZN_MSG_QUELLE_FEHLT {
            get {
                return ResourceManager.GetString("ZN_MSG_QUELLE_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZN_MSG_SOLLWERT_BEREICH ähnelt.
        /// </summary>
        public static string ZN_MSG_SOLLWERT_BEREICH {
            get {
                return ResourceManager.GetString("ZN_MSG_SOLLWERT_BEREICH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZN_MSG_ZURUECKGENOMMEN ähnelt.
        /// </summary>
        public static string ZN_MSG_ZURUECKGENOMMEN {
            get {
                return ResourceManager.GetString("ZN_MSG_ZURUECKGENOMMEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZONDLG_BTN_ENTFERNEN ähnelt.
        /// </summary>
        public static string ZONDLG_BTN_ENTFERNEN {
            get {
                return ResourceManager.GetString("ZONDLG_BTN_ENTFERNEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZONDLG_BTN_NEU ähnelt.
        /// </summary>
        public static string ZONDLG_BTN_NEU {
            get {
                return ResourceManager.GetString("ZONDLG_BTN_NEU", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZONDLG_BTN_OEFFNEN ähnelt.
        /// </summary>
        public static string ZONDLG_BTN_OEFFNEN {
            get {
                return ResourceManager.GetString("ZONDLG_BTN_OEFFNEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZONDLG_GEFUEHRT_VON ähnelt.
        /// </summary>
        public static string ZONDLG_GEFUEHRT_VON {
            get {
                return ResourceManager.GetString("ZONDLG_GEFUEHRT_VON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZONDLG_GRP_BAUTEILE ähnelt.
        /// </summary>
        public static string ZONDLG_GRP_BAUTEILE {
            get {
                return ResourceManager.GetString("ZONDLG_GRP_BAUTEILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZONDLG_GRP_KUEHLUNG ähnelt.
        /// </summary>
        public static string ZONDLG_GRP_KUEHLUNG {
            get {
                return ResourceManager.GetString("ZONDLG_GRP_KUEHLUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZONDLG_GRP_WERTE ähnelt.
        /// </summary>
        public static string ZONDLG_GRP_WERTE {
            get {
                return ResourceManager.GetString("ZONDLG_GRP_WERTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZONDLG_HRL_VORHEIZZEIT ähnelt.
        /// </summary>
        public static string ZONDLG_HRL_VORHEIZZEIT {
            get {
                return ResourceManager.GetString("ZONDLG_HRL_VORHEIZZEIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZONDLG_KUEHLUEBERGABE_WIE_GEBAEUDE ähnelt.
        /// </summary>
        public static string ZONDLG_KUEHLUEBERGABE_WIE_GEBAEUDE {
            get {
                return ResourceManager.GetString("ZONDLG_KUEHLUEBERGABE_WIE_GEBAEUDE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZONDLG_LBL_BEHEIZT ähnelt.
        /// </summary>
        public static string ZONDLG_LBL_BEHEIZT {
            get {
                return ResourceManager.GetString("ZONDLG_LBL_BEHEIZT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZONDLG_LBL_BEWOHNER ähnelt.
        /// </summary>
        public static string ZONDLG_LBL_BEWOHNER {
            get {
                return ResourceManager.GetString("ZONDLG_LBL_BEWOHNER", resourceCulture);
            }
        }
    }
}
