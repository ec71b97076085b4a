namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {
        
        public static string SIMKONF_AUFH_LBL_GENAUIGKEIT_WERT {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_LBL_GENAUIGKEIT_WERT", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_LBL_HEIZKREIS {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_LBL_HEIZKREIS", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_LBL_RESERVE {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_LBL_RESERVE", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_LBL_SCHALTER {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_LBL_SCHALTER", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_LBL_SCHNELL {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_LBL_SCHNELL", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_LBL_TOLERANZ {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_LBL_TOLERANZ", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_LBL_TOLERANZ_EINHEIT {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_LBL_TOLERANZ_EINHEIT", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_LBL_UEBERHOEHUNG {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_LBL_UEBERHOEHUNG", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_LBL_VERFAHREN {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_LBL_VERFAHREN", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_LBL_VORHEIZZEIT {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_LBL_VORHEIZZEIT", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_LESEN_JA {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_LESEN_JA", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_LESEN_NEIN {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_LESEN_NEIN", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_MSG_FEHLER {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_MSG_FEHLER", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_QUELLE_GEMISCHT {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_QUELLE_GEMISCHT", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_QUELLE_GRENZE {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_QUELLE_GRENZE", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_QUELLE_ZIEL {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_QUELLE_ZIEL", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_TOLERANZ_KW {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_TOLERANZ_KW", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_TOLERANZ_PROZENT {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_TOLERANZ_PROZENT", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_TOLERANZ_VORGABE {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_TOLERANZ_VORGABE", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_VERFAHREN_BERECHNET {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_VERFAHREN_BERECHNET", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_VERFAHREN_RAMPE {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_VERFAHREN_RAMPE", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_VERFAHREN_VORGABE {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_VERFAHREN_VORGABE", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_VORGABE {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_VORGABE", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_VORGABE_RESERVE {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_VORGABE_RESERVE", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_VORHEIZZEIT_LEER {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_VORHEIZZEIT_LEER", resourceCulture);
            }
        }
        
        public static string SIMKONF_BTN_KONFIGURATION {
            get {
                return ResourceManager.GetString("SIMKONF_BTN_KONFIGURATION", resourceCulture);
            }
        }
        
        public static string SIMKONF_BTN_PUFFER_AUSLEGEN_BW {
            get {
                return ResourceManager.GetString("SIMKONF_BTN_PUFFER_AUSLEGEN_BW", resourceCulture);
            }
        }
        
        public static string SIMKONF_BW_BTN_BLATT {
            get {
                return ResourceManager.GetString("SIMKONF_BW_BTN_BLATT", resourceCulture);
            }
        }
        
        public static string SIMKONF_BW_CHIP_MONATSPROFIL {
            get {
                return ResourceManager.GetString("SIMKONF_BW_CHIP_MONATSPROFIL", resourceCulture);
            }
        }
        
        public static string SIMKONF_BW_CHIP_PROFIL {
            get {
                return ResourceManager.GetString("SIMKONF_BW_CHIP_PROFIL", resourceCulture);
            }
        }
        
        public static string SIMKONF_BW_CHIP_SUMME {
            get {
                return ResourceManager.GetString("SIMKONF_BW_CHIP_SUMME", resourceCulture);
            }
        }
        
        public static string SIMKONF_BW_CHIP_ZAPFPROFIL {
            get {
                return ResourceManager.GetString("SIMKONF_BW_CHIP_ZAPFPROFIL", resourceCulture);
            }
        }
        
        public static string SIMKONF_BW_CHIP_ZIRK {
            get {
                return ResourceManager.GetString("SIMKONF_BW_CHIP_ZIRK", resourceCulture);
            }
        }
        
        public static string SIMKONF_BW_CHIP_ZIRK_ZAPF {
            get {
                return ResourceManager.GetString("SIMKONF_BW_CHIP_ZIRK_ZAPF", resourceCulture);
            }
        }
        
        public static string SIMKONF_BW_LEER {
            get {
                return ResourceManager.GetString("SIMKONF_BW_LEER", resourceCulture);
            }
        }
        
        public static string SIMKONF_DESINFEKTION_FEHLER {
            get {
                return ResourceManager.GetString("SIMKONF_DESINFEKTION_FEHLER", resourceCulture);
            }
        }
        
        public static string SIMKONF_DESINF_VOLUMEN_LEER {
            get {
                return ResourceManager.GetString("SIMKONF_DESINF_VOLUMEN_LEER", resourceCulture);
            }
        }
        
        public static string SIMKONF_EINSPEISEGRENZE_EINHEIT_KW {
            get {
                return ResourceManager.GetString("SIMKONF_EINSPEISEGRENZE_EINHEIT_KW", resourceCulture);
            }
        }
        
        public static string SIMKONF_EINSPEISEGRENZE_EINHEIT_PROZENT {
            get {
                return ResourceManager.GetString("SIMKONF_EINSPEISEGRENZE_EINHEIT_PROZENT", resourceCulture);
            }
        }
        
        public static string SIMKONF_EINSPEISEGRENZE_FEHLER {
            get {
                return ResourceManager.GetString("SIMKONF_EINSPEISEGRENZE_FEHLER", resourceCulture);
            }
        }
        
        public static string SIMKONF_EINSPEISEGRENZE_LEER {
            get {
                return ResourceManager.GetString("SIMKONF_EINSPEISEGRENZE_LEER", resourceCulture);
            }
        }
        
        public static string SIMKONF_ERZ_KURZ_WARNCHIP_TIP {
            get {
                return ResourceManager.GetString("SIMKONF_ERZ_KURZ_WARNCHIP_TIP", resourceCulture);
            }
        }
        
        public static string SIMKONF_GEB_ANL_OHNE_DIALOG {
            get {
                return ResourceManager.GetString("SIMKONF_GEB_ANL_OHNE_DIALOG", resourceCulture);
            }
        }
        
        public static string SIMKONF_GEB_AUFH_AN {
            get {
                return ResourceManager.GetString("SIMKONF_GEB_AUFH_AN", resourceCulture);
            }
        }
        
        public static string SIMKONF_GEB_AUFH_AUS {
            get {
                return ResourceManager.GetString("SIMKONF_GEB_AUFH_AUS", resourceCulture);
            }
        }
        
        public static string SIMKONF_GEB_BLATT_WIRT {
            get {
                return ResourceManager.GetString("SIMKONF_GEB_BLATT_WIRT", resourceCulture);
            }
        }
        
        public static string SIMKONF_GEB_BTN_ANLAGE {
            get {
                return ResourceManager.GetString("SIMKONF_GEB_BTN_ANLAGE", resourceCulture);
            }
        }
        
        public static string SIMKONF_GEB_BTN_AUSWAHL {
            get {
                return ResourceManager.GetString("SIMKONF_GEB_BTN_AUSWAHL", resourceCulture);
            }
        }
        
        public static string SIMKONF_GEB_BTN_DIALOG {
            get {
                return ResourceManager.GetString("SIMKONF_GEB_BTN_DIALOG", resourceCulture);
            }
        }
        
        public static string SIMKONF_GEB_DIALOG_NICHT {
            get {
                return ResourceManager.GetString("SIMKONF_GEB_DIALOG_NICHT", resourceCulture);
            }
        }
        
        public static string SIMKONF_GEB_KUEHL_AN {
            get {
                return ResourceManager.GetString("SIMKONF_GEB_KUEHL_AN", resourceCulture);
            }
        }
        
        public static string SIMKONF_GEB_KUEHL_AN_OHNE {
            get {
                return ResourceManager.GetString("SIMKONF_GEB_KUEHL_AN_OHNE", resourceCulture);
            }
        }
        
        public static string SIMKONF_GEB_KUEHL_AUS {
            get {
                return ResourceManager.GetString("SIMKONF_GEB_KUEHL_AUS", resourceCulture);
            }
        }
        
        public static string SIMKONF_GEB_KUEHL_WIRKUNG {
            get {
                return ResourceManager.GetString("SIMKONF_GEB_KUEHL_WIRKUNG", resourceCulture);
            }
        }
        
        public static string SIMKONF_GEB_KURZZEILE {
            get {
                return ResourceManager.GetString("SIMKONF_GEB_KURZZEILE", resourceCulture);
            }
        }
        
        public static string SIMKONF_GEB_KURZZEILE_HRL {
            get {
                return ResourceManager.GetString("SIMKONF_GEB_KURZZEILE_HRL", resourceCulture);
            }
        }
        
        public static string SIMKONF_GEB_KURZZEILE_WIRKT_NICHT {
            get {
                return ResourceManager.GetString("SIMKONF_GEB_KURZZEILE_WIRKT_NICHT", resourceCulture);
            }
        }
        
        public static string SIMKONF_GEB_LEER {
            get {
                return ResourceManager.GetString("SIMKONF_GEB_LEER", resourceCulture);
            }
        }
        
        public static string SIMKONF_GEB_OHNE_KOPIE {
            get {
                return ResourceManager.GetString("SIMKONF_GEB_OHNE_KOPIE", resourceCulture);
            }
        }
        
        public static string SIMKONF_GEB_SP_AKTION {
            get {
                return ResourceManager.GetString("SIMKONF_GEB_SP_AKTION", resourceCulture);
            }
        }
        
        public static string SIMKONF_GEB_SP_FLAECHE {
            get {
                return ResourceManager.GetString("SIMKONF_GEB_SP_FLAECHE", resourceCulture);
            }
        }
        
        public static string SIMKONF_GEB_SP_KUEHLUNG {
            get {
                return ResourceManager.GetString("SIMKONF_GEB_SP_KUEHLUNG", resourceCulture);
            }
        }
        
        public static string SIMKONF_GEB_SP_NAME {
            get {
                return ResourceManager.GetString("SIMKONF_GEB_SP_NAME", resourceCulture);
            }
        }
        
        public static string SIMKONF_GEB_SP_RECHENWEG {
            get {
                return ResourceManager.GetString("SIMKONF_GEB_SP_RECHENWEG", resourceCulture);
            }
        }
        
        public static string SIMKONF_GEB_SP_STAND {
            get {
                return ResourceManager.GetString("SIMKONF_GEB_SP_STAND", resourceCulture);
            }
        }
        
        public static string SIMKONF_GEB_SP_UEBERGABE {
            get {
                return ResourceManager.GetString("SIMKONF_GEB_SP_UEBERGABE", resourceCulture);
            }
        }
        
        public static string SIMKONF_GEB_SP_ZONEN {
            get {
                return ResourceManager.GetString("SIMKONF_GEB_SP_ZONEN", resourceCulture);
            }
        }
        
        public static string SIMKONF_GEB_TITEL_DIALOG {
            get {
                return ResourceManager.GetString("SIMKONF_GEB_TITEL_DIALOG", resourceCulture);
            }
        }
        
        public static string SIMKONF_GEB_UEB_EIGENE {
            get {
                return ResourceManager.GetString("SIMKONF_GEB_UEB_EIGENE", resourceCulture);
            }
        }
        
        public static string SIMKONF_GEB_UEB_KUEHLUNG {
            get {
                return ResourceManager.GetString("SIMKONF_GEB_UEB_KUEHLUNG", resourceCulture);
            }
        }
        
        public static string SIMKONF_GEB_UEB_TAGESBILANZ {
            get {
                return ResourceManager.GetString("SIMKONF_GEB_UEB_TAGESBILANZ", resourceCulture);
            }
        }
        
        public static string SIMKONF_GEB_ZAEHLER {
            get {
                return ResourceManager.GetString("SIMKONF_GEB_ZAEHLER", resourceCulture);
            }
        }
        
        public static string SIMKONF_GEB_ZAEHLER_EINS {
            get {
                return ResourceManager.GetString("SIMKONF_GEB_ZAEHLER_EINS", resourceCulture);
            }
        }
        
        public static string SIMKONF_GEB_ZAEHLER_FLAECHE {
            get {
                return ResourceManager.GetString("SIMKONF_GEB_ZAEHLER_FLAECHE", resourceCulture);
            }
        }
        
        public static string SIMKONF_GRP_ANLAGENKOPPLUNG {
            get {
                return ResourceManager.GetString("SIMKONF_GRP_ANLAGENKOPPLUNG", resourceCulture);
            }
        }
        
        public static string SIMKONF_GRP_BRAUCHWASSER {
            get {
                return ResourceManager.GetString("SIMKONF_GRP_BRAUCHWASSER", resourceCulture);
            }
        }
        
        public static string SIMKONF_GRP_EINSPEISEGRENZE {
            get {
                return ResourceManager.GetString("SIMKONF_GRP_EINSPEISEGRENZE", resourceCulture);
            }
        }
        
        public static string SIMKONF_GRP_GEBAEUDE {
            get {
                return ResourceManager.GetString("SIMKONF_GRP_GEBAEUDE", resourceCulture);
            }
        }
        
        public static string SIMKONF_GRP_KAELTE {
            get {
                return ResourceManager.GetString("SIMKONF_GRP_KAELTE", resourceCulture);
            }
        }
        
        public static string SIMKONF_GRP_KOMPONENTEN {
            get {
                return ResourceManager.GetString("SIMKONF_GRP_KOMPONENTEN", resourceCulture);
            }
        }
        
        public static string SIMKONF_GRP_KUEHLUNG {
            get {
                return ResourceManager.GetString("SIMKONF_GRP_KUEHLUNG", resourceCulture);
            }
        }
        
        public static string SIMKONF_GRP_NETZE {
            get {
                return ResourceManager.GetString("SIMKONF_GRP_NETZE", resourceCulture);
            }
        }
        
        public static string SIMKONF_GRP_NV_KANAL {
            get {
                return ResourceManager.GetString("SIMKONF_GRP_NV_KANAL", resourceCulture);
            }
        }
        
        public static string SIMKONF_GRP_WAERMEBEDARF {
            get {
                return ResourceManager.GetString("SIMKONF_GRP_WAERMEBEDARF", resourceCulture);
            }
        }
        
        public static string SIMKONF_HRL_ANLAGENKOPPLUNG_AK1 {
            get {
                return ResourceManager.GetString("SIMKONF_HRL_ANLAGENKOPPLUNG_AK1", resourceCulture);
            }
        }
        
        public static string SIMKONF_HRL_ANLAGENKOPPLUNG_AK2 {
            get {
                return ResourceManager.GetString("SIMKONF_HRL_ANLAGENKOPPLUNG_AK2", resourceCulture);
            }
        }
        
        public static string SIMKONF_HRL_ANLAGENKOPPLUNG_AUS {
            get {
                return ResourceManager.GetString("SIMKONF_HRL_ANLAGENKOPPLUNG_AUS", resourceCulture);
            }
        }
        
        public static string SIMKONF_HRL_ANLAGENKOPPLUNG_NICHT_GEBAUT {
            get {
                return ResourceManager.GetString("SIMKONF_HRL_ANLAGENKOPPLUNG_NICHT_GEBAUT", resourceCulture);
            }
        }
        
        public static string SIMKONF_HRL_DESINFEKTION {
            get {
                return ResourceManager.GetString("SIMKONF_HRL_DESINFEKTION", resourceCulture);
            }
        }
        
        public static string SIMKONF_HRL_EINSPEISEGRENZE {
            get {
                return ResourceManager.GetString("SIMKONF_HRL_EINSPEISEGRENZE", resourceCulture);
            }
        }
        
        public static string SIMKONF_HRL_KESSEL_HEIZGRENZE {
            get {
                return ResourceManager.GetString("SIMKONF_HRL_KESSEL_HEIZGRENZE", resourceCulture);
            }
        }
        
        public static string SIMKONF_HRL_KUEHLBETRIEB {
            get {
                return ResourceManager.GetString("SIMKONF_HRL_KUEHLBETRIEB", resourceCulture);
            }
        }
        
        public static string SIMKONF_HRL_NETZVERLUSTE {
            get {
                return ResourceManager.GetString("SIMKONF_HRL_NETZVERLUSTE", resourceCulture);
            }
        }
        
        public static string SIMKONF_HRL_NV_KANAL_AN {
            get {
                return ResourceManager.GetString("SIMKONF_HRL_NV_KANAL_AN", resourceCulture);
            }
        }
        
        public static string SIMKONF_HRL_NV_KANAL_AUS {
            get {
                return ResourceManager.GetString("SIMKONF_HRL_NV_KANAL_AUS", resourceCulture);
            }
        }
        
        public static string SIMKONF_HRL_PROJEKTWEIT {
            get {
                return ResourceManager.GetString("SIMKONF_HRL_PROJEKTWEIT", resourceCulture);
            }
        }
        
        public static string SIMKONF_HRL_PUFFER_AUSLEGEN_BW {
            get {
                return ResourceManager.GetString("SIMKONF_HRL_PUFFER_AUSLEGEN_BW", resourceCulture);
            }
        }
        
        public static string SIMKONF_KAELTE_AN {
            get {
                return ResourceManager.GetString("SIMKONF_KAELTE_AN", resourceCulture);
            }
        }
        
        public static string SIMKONF_KAELTE_AUS {
            get {
                return ResourceManager.GetString("SIMKONF_KAELTE_AUS", resourceCulture);
            }
        }
        
        public static string SIMKONF_KAELTE_AUS_LEER {
            get {
                return ResourceManager.GetString("SIMKONF_KAELTE_AUS_LEER", resourceCulture);
            }
        }
        
        public static string SIMKONF_KAELTE_BTN_VORGABE {
            get {
                return ResourceManager.GetString("SIMKONF_KAELTE_BTN_VORGABE", resourceCulture);
            }
        }
        
        public static string SIMKONF_KAELTE_DEZENTRAL {
            get {
                return ResourceManager.GetString("SIMKONF_KAELTE_DEZENTRAL", resourceCulture);
            }
        }
        
        public static string SIMKONF_KAELTE_DEZ_EER_FEST {
            get {
                return ResourceManager.GetString("SIMKONF_KAELTE_DEZ_EER_FEST", resourceCulture);
            }
        }
        
        public static string SIMKONF_KAELTE_DEZ_EER_LINEAR {
            get {
                return ResourceManager.GetString("SIMKONF_KAELTE_DEZ_EER_LINEAR", resourceCulture);
            }
        }
        
        public static string SIMKONF_KAELTE_DEZ_HRL {
            get {
                return ResourceManager.GetString("SIMKONF_KAELTE_DEZ_HRL", resourceCulture);
            }
        }
        
        public static string SIMKONF_KAELTE_DEZ_MSG_FEHLER {
            get {
                return ResourceManager.GetString("SIMKONF_KAELTE_DEZ_MSG_FEHLER", resourceCulture);
            }
        }
        
        public static string SIMKONF_KAELTE_DEZ_QUELLE_LASTGANG {
            get {
                return ResourceManager.GetString("SIMKONF_KAELTE_DEZ_QUELLE_LASTGANG", resourceCulture);
            }
        }
        
        public static string SIMKONF_KAELTE_DEZ_QUELLE_PROFIL {
            get {
                return ResourceManager.GetString("SIMKONF_KAELTE_DEZ_QUELLE_PROFIL", resourceCulture);
            }
        }
        
        public static string SIMKONF_KAELTE_DEZ_SP_EER {
            get {
                return ResourceManager.GetString("SIMKONF_KAELTE_DEZ_SP_EER", resourceCulture);
            }
        }
        
        public static string SIMKONF_KAELTE_DEZ_SP_QUELLE {
            get {
                return ResourceManager.GetString("SIMKONF_KAELTE_DEZ_SP_QUELLE", resourceCulture);
            }
        }
        
        public static string SIMKONF_KAELTE_DEZ_SP_SUMME {
            get {
                return ResourceManager.GetString("SIMKONF_KAELTE_DEZ_SP_SUMME", resourceCulture);
            }
        }
        
        public static string SIMKONF_KAELTE_DEZ_SP_TRAEGER {
            get {
                return ResourceManager.GetString("SIMKONF_KAELTE_DEZ_SP_TRAEGER", resourceCulture);
            }
        }
        
        public static string SIMKONF_KAELTE_DEZ_SP_ZAEHLER {
            get {
                return ResourceManager.GetString("SIMKONF_KAELTE_DEZ_SP_ZAEHLER", resourceCulture);
            }
        }
        
        public static string SIMKONF_KAELTE_DEZ_SP_ZEILE {
            get {
                return ResourceManager.GetString("SIMKONF_KAELTE_DEZ_SP_ZEILE", resourceCulture);
            }
        }
        
        public static string SIMKONF_KAELTE_DEZ_SUMME {
            get {
                return ResourceManager.GetString("SIMKONF_KAELTE_DEZ_SUMME", resourceCulture);
            }
        }
        
        public static string SIMKONF_KAELTE_DEZ_TIP_BEARBEITEN {
            get {
                return ResourceManager.GetString("SIMKONF_KAELTE_DEZ_TIP_BEARBEITEN", resourceCulture);
            }
        }
        
        public static string SIMKONF_KAELTE_DEZ_ZAEHLER_ANTEILIG {
            get {
                return ResourceManager.GetString("SIMKONF_KAELTE_DEZ_ZAEHLER_ANTEILIG", resourceCulture);
            }
        }
        
        public static string SIMKONF_KAELTE_DEZ_ZAEHLER_EIGEN {
            get {
                return ResourceManager.GetString("SIMKONF_KAELTE_DEZ_ZAEHLER_EIGEN", resourceCulture);
            }
        }
        
        public static string SIMKONF_KAELTE_DEZ_ZENTRAL {
            get {
                return ResourceManager.GetString("SIMKONF_KAELTE_DEZ_ZENTRAL", resourceCulture);
            }
        }
        
        public static string SIMKONF_KAELTE_ERZEUGER {
            get {
                return ResourceManager.GetString("SIMKONF_KAELTE_ERZEUGER", resourceCulture);
            }
        }
        
        public static string SIMKONF_KAELTE_FOLGE {
            get {
                return ResourceManager.GetString("SIMKONF_KAELTE_FOLGE", resourceCulture);
            }
        }
        
        public static string SIMKONF_KAELTE_FREI {
            get {
                return ResourceManager.GetString("SIMKONF_KAELTE_FREI", resourceCulture);
            }
        }
        
        public static string SIMKONF_KAELTE_FREI_PLATZ {
            get {
                return ResourceManager.GetString("SIMKONF_KAELTE_FREI_PLATZ", resourceCulture);
            }
        }
        
        public static string SIMKONF_KAELTE_FREI_VORN {
            get {
                return ResourceManager.GetString("SIMKONF_KAELTE_FREI_VORN", resourceCulture);
            }
        }
        
        public static string SIMKONF_KAELTE_GILT_FUER {
            get {
                return ResourceManager.GetString("SIMKONF_KAELTE_GILT_FUER", resourceCulture);
            }
        }
        
        public static string SIMKONF_KAELTE_KM_FEHLT {
            get {
                return ResourceManager.GetString("SIMKONF_KAELTE_KM_FEHLT", resourceCulture);
            }
        }
        
        public static string SIMKONF_KAELTE_KM_TITEL {
            get {
                return ResourceManager.GetString("SIMKONF_KAELTE_KM_TITEL", resourceCulture);
            }
        }
        
        public static string SIMKONF_KAELTE_LEER {
            get {
                return ResourceManager.GetString("SIMKONF_KAELTE_LEER", resourceCulture);
            }
        }
        
        public static string SIMKONF_KAELTE_NICHT_KASKADE {
            get {
                return ResourceManager.GetString("SIMKONF_KAELTE_NICHT_KASKADE", resourceCulture);
            }
        }
        
        public static string SIMKONF_KAELTE_SPEICHER {
            get {
                return ResourceManager.GetString("SIMKONF_KAELTE_SPEICHER", resourceCulture);
            }
        }
        
        public static string SIMKONF_KAELTE_SPEICHER_LEER {
            get {
                return ResourceManager.GetString("SIMKONF_KAELTE_SPEICHER_LEER", resourceCulture);
            }
        }
        
        public static string SIMKONF_KAELTE_STUFE_FREI {
            get {
                return ResourceManager.GetString("SIMKONF_KAELTE_STUFE_FREI", resourceCulture);
            }
        }
        
        public static string SIMKONF_KAELTE_STUFE_KM {
            get {
                return ResourceManager.GetString("SIMKONF_KAELTE_STUFE_KM", resourceCulture);
            }
        }
        
        public static string SIMKONF_KAELTE_STUFE_SPEICHER {
            get {
                return ResourceManager.GetString("SIMKONF_KAELTE_STUFE_SPEICHER", resourceCulture);
            }
        }
        
        public static string SIMKONF_KAELTE_STUFE_WP {
            get {
                return ResourceManager.GetString("SIMKONF_KAELTE_STUFE_WP", resourceCulture);
            }
        }
        
        public static string SIMKONF_KAELTE_TIP_AN {
            get {
                return ResourceManager.GetString("SIMKONF_KAELTE_TIP_AN", resourceCulture);
            }
        }
        
        public static string SIMKONF_KAELTE_TIP_AUS {
            get {
                return ResourceManager.GetString("SIMKONF_KAELTE_TIP_AUS", resourceCulture);
            }
        }
        
        public static string SIMKONF_KAELTE_TIP_KONFIG {
            get {
                return ResourceManager.GetString("SIMKONF_KAELTE_TIP_KONFIG", resourceCulture);
            }
        }
        
        public static string SIMKONF_KAELTE_TIP_VOR {
            get {
                return ResourceManager.GetString("SIMKONF_KAELTE_TIP_VOR", resourceCulture);
            }
        }
        
        public static string SIMKONF_KAELTE_TIP_VORGABE {
            get {
                return ResourceManager.GetString("SIMKONF_KAELTE_TIP_VORGABE", resourceCulture);
            }
        }
        
        public static string SIMKONF_KAELTE_TIP_ZURUECK {
            get {
                return ResourceManager.GetString("SIMKONF_KAELTE_TIP_ZURUECK", resourceCulture);
            }
        }
        
        public static string SIMKONF_KAELTE_VORGABE_GILT {
            get {
                return ResourceManager.GetString("SIMKONF_KAELTE_VORGABE_GILT", resourceCulture);
            }
        }
        
        public static string SIMKONF_KAELTE_WP_FEHLER {
            get {
                return ResourceManager.GetString("SIMKONF_KAELTE_WP_FEHLER", resourceCulture);
            }
        }
        
        public static string SIMKONF_KAELTE_WP_TITEL {
            get {
                return ResourceManager.GetString("SIMKONF_KAELTE_WP_TITEL", resourceCulture);
            }
        }
        
        public static string SIMKONF_KASKADE_AUTOMATIK {
            get {
                return ResourceManager.GetString("SIMKONF_KASKADE_AUTOMATIK", resourceCulture);
            }
        }
        
        public static string SIMKONF_KASKADE_GEPFLEGT {
            get {
                return ResourceManager.GetString("SIMKONF_KASKADE_GEPFLEGT", resourceCulture);
            }
        }
        
        public static string SIMKONF_KLIMA_BTN {
            get {
                return ResourceManager.GetString("SIMKONF_KLIMA_BTN", resourceCulture);
            }
        }
        
        public static string SIMKONF_KLIMA_KEINE {
            get {
                return ResourceManager.GetString("SIMKONF_KLIMA_KEINE", resourceCulture);
            }
        }
        
        public static string SIMKONF_KLIMA_ZEILE {
            get {
                return ResourceManager.GetString("SIMKONF_KLIMA_ZEILE", resourceCulture);
            }
        }
        
        public static string SIMKONF_LBL_ANLAGENKOPPLUNG {
            get {
                return ResourceManager.GetString("SIMKONF_LBL_ANLAGENKOPPLUNG", resourceCulture);
            }
        }
        
        public static string SIMKONF_LBL_DESINFEKTION {
            get {
                return ResourceManager.GetString("SIMKONF_LBL_DESINFEKTION", resourceCulture);
            }
        }
        
        public static string SIMKONF_LBL_DESINF_INTERVALL {
            get {
                return ResourceManager.GetString("SIMKONF_LBL_DESINF_INTERVALL", resourceCulture);
            }
        }
        
        public static string SIMKONF_LBL_DESINF_STUNDE {
            get {
                return ResourceManager.GetString("SIMKONF_LBL_DESINF_STUNDE", resourceCulture);
            }
        }
        
        public static string SIMKONF_LBL_DESINF_VOLUMEN {
            get {
                return ResourceManager.GetString("SIMKONF_LBL_DESINF_VOLUMEN", resourceCulture);
            }
        }
        
        public static string SIMKONF_LBL_DESINF_ZIEL {
            get {
                return ResourceManager.GetString("SIMKONF_LBL_DESINF_ZIEL", resourceCulture);
            }
        }
        
        public static string SIMKONF_LBL_EINSPEISEGRENZE {
            get {
                return ResourceManager.GetString("SIMKONF_LBL_EINSPEISEGRENZE", resourceCulture);
            }
        }
        
        public static string SIMKONF_LBL_EINSPEISEGRENZE_EINHEIT {
            get {
                return ResourceManager.GetString("SIMKONF_LBL_EINSPEISEGRENZE_EINHEIT", resourceCulture);
            }
        }
        
        public static string SIMKONF_LBL_KESSEL_HEIZGRENZE {
            get {
                return ResourceManager.GetString("SIMKONF_LBL_KESSEL_HEIZGRENZE", resourceCulture);
            }
        }
    }
}
