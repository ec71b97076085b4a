namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {
        
        public static string LAD_SP_NR {
            get {
                return ResourceManager.GetString("LAD_SP_NR", resourceCulture);
            }
        }
        
        public static string LAD_SP_PRUEFUNG {
            get {
                return ResourceManager.GetString("LAD_SP_PRUEFUNG", resourceCulture);
            }
        }
        
        public static string LAD_SP_STUNDE_BIS {
            get {
                return ResourceManager.GetString("LAD_SP_STUNDE_BIS", resourceCulture);
            }
        }
        
        public static string LAD_SP_STUNDE_VON {
            get {
                return ResourceManager.GetString("LAD_SP_STUNDE_VON", resourceCulture);
            }
        }
        
        public static string LAD_SP_TAG_BIS {
            get {
                return ResourceManager.GetString("LAD_SP_TAG_BIS", resourceCulture);
            }
        }
        
        public static string LAD_SP_TAG_VON {
            get {
                return ResourceManager.GetString("LAD_SP_TAG_VON", resourceCulture);
            }
        }
        
        public static string LAD_STAND_MAX {
            get {
                return ResourceManager.GetString("LAD_STAND_MAX", resourceCulture);
            }
        }
        
        public static string LAD_STAND_MAX_HILFE {
            get {
                return ResourceManager.GetString("LAD_STAND_MAX_HILFE", resourceCulture);
            }
        }
        
        public static string LAD_STAND_NUR_RESERVE_MAX {
            get {
                return ResourceManager.GetString("LAD_STAND_NUR_RESERVE_MAX", resourceCulture);
            }
        }
        
        public static string LAD_STAND_RESERVE {
            get {
                return ResourceManager.GetString("LAD_STAND_RESERVE", resourceCulture);
            }
        }
        
        public static string LAD_STAND_RESERVE_HILFE {
            get {
                return ResourceManager.GetString("LAD_STAND_RESERVE_HILFE", resourceCulture);
            }
        }
        
        public static string LAD_STAND_SOFORT {
            get {
                return ResourceManager.GetString("LAD_STAND_SOFORT", resourceCulture);
            }
        }
        
        public static string LAD_STAND_SOFORT_HILFE {
            get {
                return ResourceManager.GetString("LAD_STAND_SOFORT_HILFE", resourceCulture);
            }
        }
        
        public static string LAD_STAND_ZIEL {
            get {
                return ResourceManager.GetString("LAD_STAND_ZIEL", resourceCulture);
            }
        }
        
        public static string LAD_STAND_ZIEL_HILFE {
            get {
                return ResourceManager.GetString("LAD_STAND_ZIEL_HILFE", resourceCulture);
            }
        }
        
        public static string LAD_SUMME_ABGELEITET {
            get {
                return ResourceManager.GetString("LAD_SUMME_ABGELEITET", resourceCulture);
            }
        }
        
        public static string LAD_TAGE_KURZ {
            get {
                return ResourceManager.GetString("LAD_TAGE_KURZ", resourceCulture);
            }
        }
        
        public static string LAD_TITEL {
            get {
                return ResourceManager.GetString("LAD_TITEL", resourceCulture);
            }
        }
        
        public static string LAD_VERBRAUCH {
            get {
                return ResourceManager.GetString("LAD_VERBRAUCH", resourceCulture);
            }
        }
        
        public static string LAD_VERBRAUCH_HILFE {
            get {
                return ResourceManager.GetString("LAD_VERBRAUCH_HILFE", resourceCulture);
            }
        }
        
        public static string LAD_VORSCHAU_FEHLT {
            get {
                return ResourceManager.GetString("LAD_VORSCHAU_FEHLT", resourceCulture);
            }
        }
        
        public static string LAD_WINTER_HILFE {
            get {
                return ResourceManager.GetString("LAD_WINTER_HILFE", resourceCulture);
            }
        }
        
        public static string LAD_WIRKUNGSGRAD {
            get {
                return ResourceManager.GetString("LAD_WIRKUNGSGRAD", resourceCulture);
            }
        }
        
        public static string LAD_WOCHENGANG_BEZEICHNUNG {
            get {
                return ResourceManager.GetString("LAD_WOCHENGANG_BEZEICHNUNG", resourceCulture);
            }
        }
        
        public static string LAD_WOCHENGANG_HILFE {
            get {
                return ResourceManager.GetString("LAD_WOCHENGANG_HILFE", resourceCulture);
            }
        }
        
        public static string LAD_WOCHE_BEZEICHNUNG {
            get {
                return ResourceManager.GetString("LAD_WOCHE_BEZEICHNUNG", resourceCulture);
            }
        }
        
        public static string LAD_WOCHE_LEGENDE_ANKUNFT {
            get {
                return ResourceManager.GetString("LAD_WOCHE_LEGENDE_ANKUNFT", resourceCulture);
            }
        }
        
        public static string LAD_WOCHE_LEGENDE_HINWEIS {
            get {
                return ResourceManager.GetString("LAD_WOCHE_LEGENDE_HINWEIS", resourceCulture);
            }
        }
        
        public static string LAD_WOCHE_LEGENDE_STEHT {
            get {
                return ResourceManager.GetString("LAD_WOCHE_LEGENDE_STEHT", resourceCulture);
            }
        }
        
        public static string LGV_BEIDE {
            get {
                return ResourceManager.GetString("LGV_BEIDE", resourceCulture);
            }
        }
        
        public static string LGV_HRL_VERWENDUNG {
            get {
                return ResourceManager.GetString("LGV_HRL_VERWENDUNG", resourceCulture);
            }
        }
        
        public static string LGV_KAELTE {
            get {
                return ResourceManager.GetString("LGV_KAELTE", resourceCulture);
            }
        }
        
        public static string LGV_LBL_VERWENDUNG {
            get {
                return ResourceManager.GetString("LGV_LBL_VERWENDUNG", resourceCulture);
            }
        }
        
        public static string LGV_LT_VERWENDUNG {
            get {
                return ResourceManager.GetString("LGV_LT_VERWENDUNG", resourceCulture);
            }
        }
        
        public static string LGV_SP_VERWENDUNG {
            get {
                return ResourceManager.GetString("LGV_SP_VERWENDUNG", resourceCulture);
            }
        }
        
        public static string LGV_WAERME {
            get {
                return ResourceManager.GetString("LGV_WAERME", resourceCulture);
            }
        }
        
        public static string LIZN_KEINE_LIZENZ {
            get {
                return ResourceManager.GetString("LIZN_KEINE_LIZENZ", resourceCulture);
            }
        }
        
        public static string LIZN_SERVER_ANTWORT {
            get {
                return ResourceManager.GetString("LIZN_SERVER_ANTWORT", resourceCulture);
            }
        }
        
        public static string LIZN_SERVER_NICHT_ERREICHBAR {
            get {
                return ResourceManager.GetString("LIZN_SERVER_NICHT_ERREICHBAR", resourceCulture);
            }
        }
        
        public static string LIZN_TOKEN_FORMAT {
            get {
                return ResourceManager.GetString("LIZN_TOKEN_FORMAT", resourceCulture);
            }
        }
        
        public static string LIZN_TOKEN_NUTZDATEN {
            get {
                return ResourceManager.GetString("LIZN_TOKEN_NUTZDATEN", resourceCulture);
            }
        }
        
        public static string LIZN_TOKEN_SIGNATUR {
            get {
                return ResourceManager.GetString("LIZN_TOKEN_SIGNATUR", resourceCulture);
            }
        }
        
        public static string LIZN_TOKEN_UNLESBAR {
            get {
                return ResourceManager.GetString("LIZN_TOKEN_UNLESBAR", resourceCulture);
            }
        }
        
        public static string LIZR_BTN_ABLEHNEN {
            get {
                return ResourceManager.GetString("LIZR_BTN_ABLEHNEN", resourceCulture);
            }
        }
        
        public static string LIZR_BTN_AKTIVIEREN {
            get {
                return ResourceManager.GetString("LIZR_BTN_AKTIVIEREN", resourceCulture);
            }
        }
        
        public static string LIZR_BTN_DATEI {
            get {
                return ResourceManager.GetString("LIZR_BTN_DATEI", resourceCulture);
            }
        }
        
        public static string LIZR_BTN_DRUCKEN {
            get {
                return ResourceManager.GetString("LIZR_BTN_DRUCKEN", resourceCulture);
            }
        }
        
        public static string LIZR_BTN_SCHLIESSEN {
            get {
                return ResourceManager.GetString("LIZR_BTN_SCHLIESSEN", resourceCulture);
            }
        }
        
        public static string LIZR_BTN_SPEICHERN {
            get {
                return ResourceManager.GetString("LIZR_BTN_SPEICHERN", resourceCulture);
            }
        }
        
        public static string LIZR_BTN_ZUSTIMMEN {
            get {
                return ResourceManager.GetString("LIZR_BTN_ZUSTIMMEN", resourceCulture);
            }
        }
        
        public static string LIZR_DATEI_HINWEISE {
            get {
                return ResourceManager.GetString("LIZR_DATEI_HINWEISE", resourceCulture);
            }
        }
        
        public static string LIZR_DATEI_KOMPONENTEN {
            get {
                return ResourceManager.GetString("LIZR_DATEI_KOMPONENTEN", resourceCulture);
            }
        }
        
        public static string LIZR_DATEI_VERTRAG {
            get {
                return ResourceManager.GetString("LIZR_DATEI_VERTRAG", resourceCulture);
            }
        }
        
        public static string LIZR_DLG_SPEICHERN_TEXT_FILTER {
            get {
                return ResourceManager.GetString("LIZR_DLG_SPEICHERN_TEXT_FILTER", resourceCulture);
            }
        }
        
        public static string LIZR_DLG_SPEICHERN_TEXT_TITEL {
            get {
                return ResourceManager.GetString("LIZR_DLG_SPEICHERN_TEXT_TITEL", resourceCulture);
            }
        }
        
        public static string LIZR_DLG_SPEICHERN_VERTRAG_FILTER {
            get {
                return ResourceManager.GetString("LIZR_DLG_SPEICHERN_VERTRAG_FILTER", resourceCulture);
            }
        }
        
        public static string LIZR_DLG_SPEICHERN_VERTRAG_TITEL {
            get {
                return ResourceManager.GetString("LIZR_DLG_SPEICHERN_VERTRAG_TITEL", resourceCulture);
            }
        }
        
        public static string LIZR_DLG_WAEHLEN_FILTER {
            get {
                return ResourceManager.GetString("LIZR_DLG_WAEHLEN_FILTER", resourceCulture);
            }
        }
        
        public static string LIZR_DLG_WAEHLEN_TITEL {
            get {
                return ResourceManager.GetString("LIZR_DLG_WAEHLEN_TITEL", resourceCulture);
            }
        }
        
        public static string LIZR_FUSS_LIZENZ {
            get {
                return ResourceManager.GetString("LIZR_FUSS_LIZENZ", resourceCulture);
            }
        }
        
        public static string LIZR_FUSS_QUELLE {
            get {
                return ResourceManager.GetString("LIZR_FUSS_QUELLE", resourceCulture);
            }
        }
        
        public static string LIZR_FUSS_STAND {
            get {
                return ResourceManager.GetString("LIZR_FUSS_STAND", resourceCulture);
            }
        }
        
        public static string LIZR_HINWEIS_SPRACHE {
            get {
                return ResourceManager.GetString("LIZR_HINWEIS_SPRACHE", resourceCulture);
            }
        }
        
        public static string LIZR_KOPF_TITEL {
            get {
                return ResourceManager.GetString("LIZR_KOPF_TITEL", resourceCulture);
            }
        }
        
        public static string LIZR_KOPF_UNTERTITEL {
            get {
                return ResourceManager.GetString("LIZR_KOPF_UNTERTITEL", resourceCulture);
            }
        }
        
        public static string LIZR_KO_A1 {
            get {
                return ResourceManager.GetString("LIZR_KO_A1", resourceCulture);
            }
        }
        
        public static string LIZR_KO_A2 {
            get {
                return ResourceManager.GetString("LIZR_KO_A2", resourceCulture);
            }
        }
        
        public static string LIZR_KO_A3 {
            get {
                return ResourceManager.GetString("LIZR_KO_A3", resourceCulture);
            }
        }
        
        public static string LIZR_KO_A4 {
            get {
                return ResourceManager.GetString("LIZR_KO_A4", resourceCulture);
            }
        }
        
        public static string LIZR_KO_A5 {
            get {
                return ResourceManager.GetString("LIZR_KO_A5", resourceCulture);
            }
        }
        
        public static string LIZR_KO_A6 {
            get {
                return ResourceManager.GetString("LIZR_KO_A6", resourceCulture);
            }
        }
        
        public static string LIZR_KO_U1 {
            get {
                return ResourceManager.GetString("LIZR_KO_U1", resourceCulture);
            }
        }
        
        public static string LIZR_KO_U2 {
            get {
                return ResourceManager.GetString("LIZR_KO_U2", resourceCulture);
            }
        }
        
        public static string LIZR_KO_U3 {
            get {
                return ResourceManager.GetString("LIZR_KO_U3", resourceCulture);
            }
        }
        
        public static string LIZR_KO_U4 {
            get {
                return ResourceManager.GetString("LIZR_KO_U4", resourceCulture);
            }
        }
        
        public static string LIZR_KO_U5 {
            get {
                return ResourceManager.GetString("LIZR_KO_U5", resourceCulture);
            }
        }
        
        public static string LIZR_KO_U6 {
            get {
                return ResourceManager.GetString("LIZR_KO_U6", resourceCulture);
            }
        }
        
        public static string LIZR_MSG_GESPEICHERT {
            get {
                return ResourceManager.GetString("LIZR_MSG_GESPEICHERT", resourceCulture);
            }
        }
        
        public static string LIZR_MSG_GESPEICHERT_VERTRAG {
            get {
                return ResourceManager.GetString("LIZR_MSG_GESPEICHERT_VERTRAG", resourceCulture);
            }
        }
        
        public static string LIZR_MSG_SPEICHERN_FEHLER {
            get {
                return ResourceManager.GetString("LIZR_MSG_SPEICHERN_FEHLER", resourceCulture);
            }
        }
        
        public static string LIZR_MSG_VERWALTUNG_FEHLER {
            get {
                return ResourceManager.GetString("LIZR_MSG_VERWALTUNG_FEHLER", resourceCulture);
            }
        }
        
        public static string LIZR_REITER_HINWEISE {
            get {
                return ResourceManager.GetString("LIZR_REITER_HINWEISE", resourceCulture);
            }
        }
        
        public static string LIZR_REITER_KOMPONENTEN {
            get {
                return ResourceManager.GetString("LIZR_REITER_KOMPONENTEN", resourceCulture);
            }
        }
        
        public static string LIZR_REITER_STATUS {
            get {
                return ResourceManager.GetString("LIZR_REITER_STATUS", resourceCulture);
            }
        }
        
        public static string LIZR_REITER_VERTRAG {
            get {
                return ResourceManager.GetString("LIZR_REITER_VERTRAG", resourceCulture);
            }
        }
        
        public static string LIZR_RH_A1 {
            get {
                return ResourceManager.GetString("LIZR_RH_A1", resourceCulture);
            }
        }
        
        public static string LIZR_RH_A2 {
            get {
                return ResourceManager.GetString("LIZR_RH_A2", resourceCulture);
            }
        }
        
        public static string LIZR_RH_A3 {
            get {
                return ResourceManager.GetString("LIZR_RH_A3", resourceCulture);
            }
        }
        
        public static string LIZR_RH_A4 {
            get {
                return ResourceManager.GetString("LIZR_RH_A4", resourceCulture);
            }
        }
        
        public static string LIZR_RH_A5 {
            get {
                return ResourceManager.GetString("LIZR_RH_A5", resourceCulture);
            }
        }
        
        public static string LIZR_RH_A6 {
            get {
                return ResourceManager.GetString("LIZR_RH_A6", resourceCulture);
            }
        }
        
        public static string LIZR_RH_A7 {
            get {
                return ResourceManager.GetString("LIZR_RH_A7", resourceCulture);
            }
        }
        
        public static string LIZR_RH_A8 {
            get {
                return ResourceManager.GetString("LIZR_RH_A8", resourceCulture);
            }
        }
        
        public static string LIZR_RH_U1 {
            get {
                return ResourceManager.GetString("LIZR_RH_U1", resourceCulture);
            }
        }
        
        public static string LIZR_RH_U2 {
            get {
                return ResourceManager.GetString("LIZR_RH_U2", resourceCulture);
            }
        }
        
        public static string LIZR_RH_U3 {
            get {
                return ResourceManager.GetString("LIZR_RH_U3", resourceCulture);
            }
        }
        
        public static string LIZR_RH_U4 {
            get {
                return ResourceManager.GetString("LIZR_RH_U4", resourceCulture);
            }
        }
        
        public static string LIZR_RH_U5 {
            get {
                return ResourceManager.GetString("LIZR_RH_U5", resourceCulture);
            }
        }
        
        public static string LIZR_RH_U6 {
            get {
                return ResourceManager.GetString("LIZR_RH_U6", resourceCulture);
            }
        }
        
        public static string LIZR_RH_U7 {
            get {
                return ResourceManager.GetString("LIZR_RH_U7", resourceCulture);
            }
        }
        
        public static string LIZR_STATUS_UNBEKANNT {
            get {
                return ResourceManager.GetString("LIZR_STATUS_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string LIZR_TEXT_DATEI {
            get {
                return ResourceManager.GetString("LIZR_TEXT_DATEI", resourceCulture);
            }
        }
        
        public static string LIZR_TEXT_LESEFEHLER {
            get {
                return ResourceManager.GetString("LIZR_TEXT_LESEFEHLER", resourceCulture);
            }
        }
        
        public static string LIZR_TEXT_ONLINE_LAEDT {
            get {
                return ResourceManager.GetString("LIZR_TEXT_ONLINE_LAEDT", resourceCulture);
            }
        }
        
        public static string LIZR_TITEL {
            get {
                return ResourceManager.GetString("LIZR_TITEL", resourceCulture);
            }
        }
        
        public static string LIZR_TITEL_ZUSTIMMUNG {
            get {
                return ResourceManager.GetString("LIZR_TITEL_ZUSTIMMUNG", resourceCulture);
            }
        }
        
        public static string LIZR_ZUSTIMMUNG_HINWEIS {
            get {
                return ResourceManager.GetString("LIZR_ZUSTIMMUNG_HINWEIS", resourceCulture);
            }
        }
        
        public static string LIZ_BANNER_ABLAUF {
            get {
                return ResourceManager.GetString("LIZ_BANNER_ABLAUF", resourceCulture);
            }
        }
        
        public static string LIZ_BANNER_ABLAUF_EIN {
            get {
                return ResourceManager.GetString("LIZ_BANNER_ABLAUF_EIN", resourceCulture);
            }
        }
        
        public static string LIZ_BANNER_ABLAUF_HEUTE {
            get {
                return ResourceManager.GetString("LIZ_BANNER_ABLAUF_HEUTE", resourceCulture);
            }
        }
        
        public static string LIZ_BANNER_LESEMODUS {
            get {
                return ResourceManager.GetString("LIZ_BANNER_LESEMODUS", resourceCulture);
            }
        }
        
        public static string LIZ_BTN_AKTIVIEREN {
            get {
                return ResourceManager.GetString("LIZ_BTN_AKTIVIEREN", resourceCulture);
            }
        }
        
        public static string LIZ_BTN_FREIGEBEN {
            get {
                return ResourceManager.GetString("LIZ_BTN_FREIGEBEN", resourceCulture);
            }
        }
        
        public static string LIZ_BTN_LIC {
            get {
                return ResourceManager.GetString("LIZ_BTN_LIC", resourceCulture);
            }
        }
        
        public static string LIZ_BTN_SCHLIESSEN {
            get {
                return ResourceManager.GetString("LIZ_BTN_SCHLIESSEN", resourceCulture);
            }
        }
        
        public static string LIZ_BTN_TRIAL {
            get {
                return ResourceManager.GetString("LIZ_BTN_TRIAL", resourceCulture);
            }
        }
        
        public static string LIZ_DETAIL {
            get {
                return ResourceManager.GetString("LIZ_DETAIL", resourceCulture);
            }
        }
        
        public static string LIZ_DETAIL_KEINE {
            get {
                return ResourceManager.GetString("LIZ_DETAIL_KEINE", resourceCulture);
            }
        }
        
        public static string LIZ_DLG_LIC_FILTER {
            get {
                return ResourceManager.GetString("LIZ_DLG_LIC_FILTER", resourceCulture);
            }
        }
        
        public static string LIZ_DLG_LIC_TITEL {
            get {
                return ResourceManager.GetString("LIZ_DLG_LIC_TITEL", resourceCulture);
            }
        }
        
        public static string LIZ_GRP_AKTIONEN {
            get {
                return ResourceManager.GetString("LIZ_GRP_AKTIONEN", resourceCulture);
            }
        }
        
        public static string LIZ_GRP_AKTIVIEREN {
            get {
                return ResourceManager.GetString("LIZ_GRP_AKTIVIEREN", resourceCulture);
            }
        }
        
        public static string LIZ_GRP_STATUS {
            get {
                return ResourceManager.GetString("LIZ_GRP_STATUS", resourceCulture);
            }
        }
        
        public static string LIZ_HINWEIS_AKTIVIERUNG {
            get {
                return ResourceManager.GetString("LIZ_HINWEIS_AKTIVIERUNG", resourceCulture);
            }
        }
        
        public static string LIZ_HINWEIS_LIC_GELADEN {
            get {
                return ResourceManager.GetString("LIZ_HINWEIS_LIC_GELADEN", resourceCulture);
            }
        }
        
        public static string LIZ_HINWEIS_UEBERTRAGUNG {
            get {
                return ResourceManager.GetString("LIZ_HINWEIS_UEBERTRAGUNG", resourceCulture);
            }
        }
        
        public static string LIZ_LBL_EMAIL {
            get {
                return ResourceManager.GetString("LIZ_LBL_EMAIL", resourceCulture);
            }
        }
        
        public static string LIZ_LBL_SCHLUESSEL {
            get {
                return ResourceManager.GetString("LIZ_LBL_SCHLUESSEL", resourceCulture);
            }
        }
        
        public static string LIZ_LESEMODUS_SPERRE {
            get {
                return ResourceManager.GetString("LIZ_LESEMODUS_SPERRE", resourceCulture);
            }
        }
        
        public static string LIZ_LINK_DATENVERARBEITUNG {
            get {
                return ResourceManager.GetString("LIZ_LINK_DATENVERARBEITUNG", resourceCulture);
            }
        }
        
        public static string LIZ_LINK_PORTAL {
            get {
                return ResourceManager.GetString("LIZ_LINK_PORTAL", resourceCulture);
            }
        }
        
        public static string LIZ_LINK_VEREINBARUNG {
            get {
                return ResourceManager.GetString("LIZ_LINK_VEREINBARUNG", resourceCulture);
            }
        }
        
        public static string LIZ_MSG_AKTIVIERT {
            get {
                return ResourceManager.GetString("LIZ_MSG_AKTIVIERT", resourceCulture);
            }
        }
        
        public static string LIZ_MSG_AKTIVIERUNG_FEHLER {
            get {
                return ResourceManager.GetString("LIZ_MSG_AKTIVIERUNG_FEHLER", resourceCulture);
            }
        }
        
        public static string LIZ_MSG_EINGABE_FEHLT {
            get {
                return ResourceManager.GetString("LIZ_MSG_EINGABE_FEHLT", resourceCulture);
            }
        }
        
        public static string LIZ_MSG_EMAIL_UNGUELTIG {
            get {
                return ResourceManager.GetString("LIZ_MSG_EMAIL_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string LIZ_MSG_FREIGEBEN_FRAGE {
            get {
                return ResourceManager.GetString("LIZ_MSG_FREIGEBEN_FRAGE", resourceCulture);
            }
        }
        
        public static string LIZ_MSG_LIC_OHNE_SCHLUESSEL {
            get {
                return ResourceManager.GetString("LIZ_MSG_LIC_OHNE_SCHLUESSEL", resourceCulture);
            }
        }
        
        public static string LIZ_MSG_SERVER_NICHT_ERREICHBAR {
            get {
                return ResourceManager.GetString("LIZ_MSG_SERVER_NICHT_ERREICHBAR", resourceCulture);
            }
        }
        
        public static string LIZ_MSG_TRIAL_EMAIL {
            get {
                return ResourceManager.GetString("LIZ_MSG_TRIAL_EMAIL", resourceCulture);
            }
        }
        
        public static string LIZ_MSG_TRIAL_FEHLER {
            get {
                return ResourceManager.GetString("LIZ_MSG_TRIAL_FEHLER", resourceCulture);
            }
        }
        
        public static string LIZ_MSG_TRIAL_OK {
            get {
                return ResourceManager.GetString("LIZ_MSG_TRIAL_OK", resourceCulture);
            }
        }
        
        public static string LIZ_STATUS_AKTIVIERUNG {
            get {
                return ResourceManager.GetString("LIZ_STATUS_AKTIVIERUNG", resourceCulture);
            }
        }
        
        public static string LIZ_STATUS_FREIGABE {
            get {
                return ResourceManager.GetString("LIZ_STATUS_FREIGABE", resourceCulture);
            }
        }
        
        public static string LIZ_STATUS_TRIAL {
            get {
                return ResourceManager.GetString("LIZ_STATUS_TRIAL", resourceCulture);
            }
        }
        
        public static string LIZ_ST_GUELTIG {
            get {
                return ResourceManager.GetString("LIZ_ST_GUELTIG", resourceCulture);
            }
        }
        
        public static string LIZ_ST_KULANZ {
            get {
                return ResourceManager.GetString("LIZ_ST_KULANZ", resourceCulture);
            }
        }
        
        public static string LIZ_ST_LESEMODUS {
            get {
                return ResourceManager.GetString("LIZ_ST_LESEMODUS", resourceCulture);
            }
        }
        
        public static string LIZ_ST_NACHPRUEFUNG {
            get {
                return ResourceManager.GetString("LIZ_ST_NACHPRUEFUNG", resourceCulture);
            }
        }
        
        public static string LIZ_ST_NICHTAKTIVIERT {
            get {
                return ResourceManager.GetString("LIZ_ST_NICHTAKTIVIERT", resourceCulture);
            }
        }
        
        public static string LIZ_ST_UHR {
            get {
                return ResourceManager.GetString("LIZ_ST_UHR", resourceCulture);
            }
        }
        
        public static string LIZ_TITEL {
            get {
                return ResourceManager.GetString("LIZ_TITEL", resourceCulture);
            }
        }
        
        public static string LIZ_TYP_DEMO {
            get {
                return ResourceManager.GetString("LIZ_TYP_DEMO", resourceCulture);
            }
        }
        
        public static string LIZ_TYP_FIRMA {
            get {
                return ResourceManager.GetString("LIZ_TYP_FIRMA", resourceCulture);
            }
        }
        
        public static string LIZ_TYP_PERSON {
            get {
                return ResourceManager.GetString("LIZ_TYP_PERSON", resourceCulture);
            }
        }
        
        public static string LPR_KOPF_MONATE {
            get {
                return ResourceManager.GetString("LPR_KOPF_MONATE", resourceCulture);
            }
        }
        
        public static string LPR_MSG_LOESCHFEHLER {
            get {
                return ResourceManager.GetString("LPR_MSG_LOESCHFEHLER", resourceCulture);
            }
        }
        
        public static string LPR_MSG_SPEICHERFEHLER {
            get {
                return ResourceManager.GetString("LPR_MSG_SPEICHERFEHLER", resourceCulture);
            }
        }
        
        public static string LUECKE_GRUPPEN_ZAHL {
            get {
                return ResourceManager.GetString("LUECKE_GRUPPEN_ZAHL", resourceCulture);
            }
        }
        
        public static string LUECKE_NAECHSTE {
            get {
                return ResourceManager.GetString("LUECKE_NAECHSTE", resourceCulture);
            }
        }
        
        public static string LUECKE_NUR_FEHLENDE {
            get {
                return ResourceManager.GetString("LUECKE_NUR_FEHLENDE", resourceCulture);
            }
        }
        
        public static string LUECKE_WAS_FEHLT {
            get {
                return ResourceManager.GetString("LUECKE_WAS_FEHLT", resourceCulture);
            }
        }
        
        public static string LUECKE_WEITER_HINWEIS {
            get {
                return ResourceManager.GetString("LUECKE_WEITER_HINWEIS", resourceCulture);
            }
        }
        
        public static string MENU_ADMINISTRATION {
            get {
                return ResourceManager.GetString("MENU_ADMINISTRATION", resourceCulture);
            }
        }
        
        public static string MENU_BAUSTOFFE {
            get {
                return ResourceManager.GetString("MENU_BAUSTOFFE", resourceCulture);
            }
        }
        
        public static string MENU_BAUTEILAUFBAUTEN {
            get {
                return ResourceManager.GetString("MENU_BAUTEILAUFBAUTEN", resourceCulture);
            }
        }
        
        public static string MENU_BAUTEILKATALOG_EINLESEN {
            get {
                return ResourceManager.GetString("MENU_BAUTEILKATALOG_EINLESEN", resourceCulture);
            }
        }
        
        public static string MENU_BETRIEBSKALENDER {
            get {
                return ResourceManager.GetString("MENU_BETRIEBSKALENDER", resourceCulture);
            }
        }
        
        public static string MENU_BHKW {
            get {
                return ResourceManager.GetString("MENU_BHKW", resourceCulture);
            }
        }
        
        public static string MENU_BRAUCHWASSER {
            get {
                return ResourceManager.GetString("MENU_BRAUCHWASSER", resourceCulture);
            }
        }
        
        public static string MENU_BRAUCHWASSERPROFILE {
            get {
                return ResourceManager.GetString("MENU_BRAUCHWASSERPROFILE", resourceCulture);
            }
        }
        
        public static string MENU_BRAUCHWASSER_NUTZUNGSARTEN {
            get {
                return ResourceManager.GetString("MENU_BRAUCHWASSER_NUTZUNGSARTEN", resourceCulture);
            }
        }
        
        public static string MENU_DAT_IMPORT {
            get {
                return ResourceManager.GetString("MENU_DAT_IMPORT", resourceCulture);
            }
        }
        
        public static string MENU_DEUTSCH {
            get {
                return ResourceManager.GetString("MENU_DEUTSCH", resourceCulture);
            }
        }
        
        public static string MENU_DOKUMENTATION {
            get {
                return ResourceManager.GetString("MENU_DOKUMENTATION", resourceCulture);
            }
        }
        
        public static string MENU_EINSTELLUNGEN {
            get {
                return ResourceManager.GetString("MENU_EINSTELLUNGEN", resourceCulture);
            }
        }
        
        public static string MENU_ENERGIESYSTEME {
            get {
                return ResourceManager.GetString("MENU_ENERGIESYSTEME", resourceCulture);
            }
        }
        
        public static string MENU_ENGLISCH {
            get {
                return ResourceManager.GetString("MENU_ENGLISCH", resourceCulture);
            }
        }
        
        public static string MENU_ENTWICKLUNG {
            get {
                return ResourceManager.GetString("MENU_ENTWICKLUNG", resourceCulture);
            }
        }
        
        public static string MENU_ENTW_AUS {
            get {
                return ResourceManager.GetString("MENU_ENTW_AUS", resourceCulture);
            }
        }
        
        public static string MENU_ENTW_AUSLIEFERUNG {
            get {
                return ResourceManager.GetString("MENU_ENTW_AUSLIEFERUNG", resourceCulture);
            }
        }
        
        public static string MENU_ENTW_AUSNAHMEN {
            get {
                return ResourceManager.GetString("MENU_ENTW_AUSNAHMEN", resourceCulture);
            }
        }
        
        public static string MENU_ENTW_DATENBANKORDNER {
            get {
                return ResourceManager.GetString("MENU_ENTW_DATENBANKORDNER", resourceCulture);
            }
        }
        
        public static string MENU_ENTW_DIAGNOSE {
            get {
                return ResourceManager.GetString("MENU_ENTW_DIAGNOSE", resourceCulture);
            }
        }
        
        public static string MENU_ENTW_PROTOKOLLORDNER {
            get {
                return ResourceManager.GetString("MENU_ENTW_PROTOKOLLORDNER", resourceCulture);
            }
        }
        
        public static string MENU_ENTW_WEBWERKZEUGE {
            get {
                return ResourceManager.GetString("MENU_ENTW_WEBWERKZEUGE", resourceCulture);
            }
        }
        
        public static string MENU_ENTW_WIEDERHERSTELLEN {
            get {
                return ResourceManager.GetString("MENU_ENTW_WIEDERHERSTELLEN", resourceCulture);
            }
        }
    }
}
