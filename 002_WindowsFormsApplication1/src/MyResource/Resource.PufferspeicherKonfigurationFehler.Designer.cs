namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {
        
        public static string PRJ_WAHL_MSG_KEINE_WAHL {
            get {
                return ResourceManager.GetString("PRJ_WAHL_MSG_KEINE_WAHL", resourceCulture);
            }
        }
        
        public static string PRJ_WAHL_TITEL {
            get {
                return ResourceManager.GetString("PRJ_WAHL_TITEL", resourceCulture);
            }
        }
        
        public static string PROJ_MSG_NAME_MEHRDEUTIG {
            get {
                return ResourceManager.GetString("PROJ_MSG_NAME_MEHRDEUTIG", resourceCulture);
            }
        }
        
        public static string PROJ_MSG_NAME_MEHRDEUTIG_TITEL {
            get {
                return ResourceManager.GetString("PROJ_MSG_NAME_MEHRDEUTIG_TITEL", resourceCulture);
            }
        }
        
        public static string PSPD_BESCHREIBUNG_HINWEIS {
            get {
                return ResourceManager.GetString("PSPD_BESCHREIBUNG_HINWEIS", resourceCulture);
            }
        }
        
        public static string PSPD_BTN_EIGENSCHAFTEN {
            get {
                return ResourceManager.GetString("PSPD_BTN_EIGENSCHAFTEN", resourceCulture);
            }
        }
        
        public static string PSPD_BTN_NEU {
            get {
                return ResourceManager.GetString("PSPD_BTN_NEU", resourceCulture);
            }
        }
        
        public static string PSPD_EIGENSCHAFTEN_HINWEIS {
            get {
                return ResourceManager.GetString("PSPD_EIGENSCHAFTEN_HINWEIS", resourceCulture);
            }
        }
        
        public static string PSPD_KOPFBAND {
            get {
                return ResourceManager.GetString("PSPD_KOPFBAND", resourceCulture);
            }
        }
        
        public static string PSPD_LBL_FILTER_HERSTELLER {
            get {
                return ResourceManager.GetString("PSPD_LBL_FILTER_HERSTELLER", resourceCulture);
            }
        }
        
        public static string PSPD_LBL_FILTER_VOLUMEN {
            get {
                return ResourceManager.GetString("PSPD_LBL_FILTER_VOLUMEN", resourceCulture);
            }
        }
        
        public static string PSPD_LBL_HERSTELLER {
            get {
                return ResourceManager.GetString("PSPD_LBL_HERSTELLER", resourceCulture);
            }
        }
        
        public static string PSPD_LBL_INVEST {
            get {
                return ResourceManager.GetString("PSPD_LBL_INVEST", resourceCulture);
            }
        }
        
        public static string PSPD_LBL_KATALOGLISTE {
            get {
                return ResourceManager.GetString("PSPD_LBL_KATALOGLISTE", resourceCulture);
            }
        }
        
        public static string PSPD_LBL_PROJEKTLISTE {
            get {
                return ResourceManager.GetString("PSPD_LBL_PROJEKTLISTE", resourceCulture);
            }
        }
        
        public static string PSPD_LBL_SUMME {
            get {
                return ResourceManager.GetString("PSPD_LBL_SUMME", resourceCulture);
            }
        }
        
        public static string PSPD_LBL_TYP {
            get {
                return ResourceManager.GetString("PSPD_LBL_TYP", resourceCulture);
            }
        }
        
        public static string PSPD_LBL_VERLUSTE {
            get {
                return ResourceManager.GetString("PSPD_LBL_VERLUSTE", resourceCulture);
            }
        }
        
        public static string PSPD_LBL_VOLUMEN {
            get {
                return ResourceManager.GetString("PSPD_LBL_VOLUMEN", resourceCulture);
            }
        }
        
        public static string PSPD_MSG_BESCHREIBUNG_OHNE_KOPIE {
            get {
                return ResourceManager.GetString("PSPD_MSG_BESCHREIBUNG_OHNE_KOPIE", resourceCulture);
            }
        }
        
        public static string PSPD_MSG_NICHT_GEFUNDEN {
            get {
                return ResourceManager.GetString("PSPD_MSG_NICHT_GEFUNDEN", resourceCulture);
            }
        }
        
        public static string PSPD_NEU_HINWEIS {
            get {
                return ResourceManager.GetString("PSPD_NEU_HINWEIS", resourceCulture);
            }
        }
        
        public static string PSPD_SPALTE_TYP {
            get {
                return ResourceManager.GetString("PSPD_SPALTE_TYP", resourceCulture);
            }
        }
        
        public static string PSPD_TITEL {
            get {
                return ResourceManager.GetString("PSPD_TITEL", resourceCulture);
            }
        }
        
        public static string PSPK_FELD_VERLUSTE {
            get {
                return ResourceManager.GetString("PSPK_FELD_VERLUSTE", resourceCulture);
            }
        }
        
        public static string PSPK_FELD_VOLUMEN {
            get {
                return ResourceManager.GetString("PSPK_FELD_VOLUMEN", resourceCulture);
            }
        }
        
        public static string PSPK_GRP_BEZEICHNUNG {
            get {
                return ResourceManager.GetString("PSPK_GRP_BEZEICHNUNG", resourceCulture);
            }
        }
        
        public static string PSPK_GRP_TECHNIK {
            get {
                return ResourceManager.GetString("PSPK_GRP_TECHNIK", resourceCulture);
            }
        }
        
        public static string PSPK_GRP_WAERMETAUSCHER {
            get {
                return ResourceManager.GetString("PSPK_GRP_WAERMETAUSCHER", resourceCulture);
            }
        }
        
        public static string PSPK_HINWEIS_WAERMETAUSCHER {
            get {
                return ResourceManager.GetString("PSPK_HINWEIS_WAERMETAUSCHER", resourceCulture);
            }
        }
        
        public static string PSPK_LBL_BESCHREIBUNG {
            get {
                return ResourceManager.GetString("PSPK_LBL_BESCHREIBUNG", resourceCulture);
            }
        }
        
        public static string PSPK_LBL_HERSTELLER {
            get {
                return ResourceManager.GetString("PSPK_LBL_HERSTELLER", resourceCulture);
            }
        }
        
        public static string PSPK_LBL_INVEST {
            get {
                return ResourceManager.GetString("PSPK_LBL_INVEST", resourceCulture);
            }
        }
        
        public static string PSPK_LBL_NAME {
            get {
                return ResourceManager.GetString("PSPK_LBL_NAME", resourceCulture);
            }
        }
        
        public static string PSPK_LBL_SPEICHERTYP {
            get {
                return ResourceManager.GetString("PSPK_LBL_SPEICHERTYP", resourceCulture);
            }
        }
        
        public static string PSPK_LBL_VERLUSTE {
            get {
                return ResourceManager.GetString("PSPK_LBL_VERLUSTE", resourceCulture);
            }
        }
        
        public static string PSPK_LBL_VOLUMEN {
            get {
                return ResourceManager.GetString("PSPK_LBL_VOLUMEN", resourceCulture);
            }
        }
        
        public static string PSPK_LBL_WT_LEISTUNG {
            get {
                return ResourceManager.GetString("PSPK_LBL_WT_LEISTUNG", resourceCulture);
            }
        }
        
        public static string PSPK_LBL_WT_VORLAUF {
            get {
                return ResourceManager.GetString("PSPK_LBL_WT_VORLAUF", resourceCulture);
            }
        }
        
        public static string PSPK_LBL_WT_WARMWASSER {
            get {
                return ResourceManager.GetString("PSPK_LBL_WT_WARMWASSER", resourceCulture);
            }
        }
        
        public static string PSPK_MSG_BESCHREIBUNG_LANG {
            get {
                return ResourceManager.GetString("PSPK_MSG_BESCHREIBUNG_LANG", resourceCulture);
            }
        }
        
        public static string PSPK_MSG_SCHUTZ {
            get {
                return ResourceManager.GetString("PSPK_MSG_SCHUTZ", resourceCulture);
            }
        }
        
        public static string PSPK_MSG_SCHUTZ_LOESCHEN {
            get {
                return ResourceManager.GetString("PSPK_MSG_SCHUTZ_LOESCHEN", resourceCulture);
            }
        }
        
        public static string PSPK_TITEL {
            get {
                return ResourceManager.GetString("PSPK_TITEL", resourceCulture);
            }
        }
        
        public static string PSPK_TITEL_SCHREIBGESCHUETZT {
            get {
                return ResourceManager.GetString("PSPK_TITEL_SCHREIBGESCHUETZT", resourceCulture);
            }
        }
        
        public static string PSPK_TYP_KOMBI {
            get {
                return ResourceManager.GetString("PSPK_TYP_KOMBI", resourceCulture);
            }
        }
        
        public static string PSPK_TYP_PROZESS {
            get {
                return ResourceManager.GetString("PSPK_TYP_PROZESS", resourceCulture);
            }
        }
        
        public static string PSPK_TYP_PUFFER {
            get {
                return ResourceManager.GetString("PSPK_TYP_PUFFER", resourceCulture);
            }
        }
        
        public static string PSPK_TYP_SOLAR {
            get {
                return ResourceManager.GetString("PSPK_TYP_SOLAR", resourceCulture);
            }
        }
        
        public static string PSPK_TYP_TRINKWASSER {
            get {
                return ResourceManager.GetString("PSPK_TYP_TRINKWASSER", resourceCulture);
            }
        }
        
        public static string PSPVW_ALLE_DATEN_EIGENSCHAFT {
            get {
                return ResourceManager.GetString("PSPVW_ALLE_DATEN_EIGENSCHAFT", resourceCulture);
            }
        }
        
        public static string PSPVW_ALLE_DATEN_SPEICHERTYP {
            get {
                return ResourceManager.GetString("PSPVW_ALLE_DATEN_SPEICHERTYP", resourceCulture);
            }
        }
        
        public static string PSPVW_ENTFERNEN_LEIT_GESPERRT {
            get {
                return ResourceManager.GetString("PSPVW_ENTFERNEN_LEIT_GESPERRT", resourceCulture);
            }
        }
        
        public static string PSPVW_ENTFERNEN_QUELLE {
            get {
                return ResourceManager.GetString("PSPVW_ENTFERNEN_QUELLE", resourceCulture);
            }
        }
        
        public static string PSPVW_ENTFERNEN_RUECKFRAGE {
            get {
                return ResourceManager.GetString("PSPVW_ENTFERNEN_RUECKFRAGE", resourceCulture);
            }
        }
        
        public static string PSPVW_ENTFERNEN_VERBUND {
            get {
                return ResourceManager.GetString("PSPVW_ENTFERNEN_VERBUND", resourceCulture);
            }
        }
        
        public static string PSPVW_IN_DEN_EIGENSCHAFTEN {
            get {
                return ResourceManager.GetString("PSPVW_IN_DEN_EIGENSCHAFTEN", resourceCulture);
            }
        }
        
        public static string PSPVW_OHNE_PLATTFORMWEG {
            get {
                return ResourceManager.GetString("PSPVW_OHNE_PLATTFORMWEG", resourceCulture);
            }
        }
        
        public static string PSPVW_SCHRITT_ANLEGEN {
            get {
                return ResourceManager.GetString("PSPVW_SCHRITT_ANLEGEN", resourceCulture);
            }
        }
        
        public static string PSPVW_SCHRITT_AUFNAHME {
            get {
                return ResourceManager.GetString("PSPVW_SCHRITT_AUFNAHME", resourceCulture);
            }
        }
        
        public static string PSPVW_SCHRITT_EIGENSCHAFTEN {
            get {
                return ResourceManager.GetString("PSPVW_SCHRITT_EIGENSCHAFTEN", resourceCulture);
            }
        }
        
        public static string PSPVW_SCHRITT_ENTFERNEN {
            get {
                return ResourceManager.GetString("PSPVW_SCHRITT_ENTFERNEN", resourceCulture);
            }
        }
        
        public static string PSPVW_SCHRITT_UMBENENNEN {
            get {
                return ResourceManager.GetString("PSPVW_SCHRITT_UMBENENNEN", resourceCulture);
            }
        }
        
        public static string PSP_ANTEILE_ANZAHL {
            get {
                return ResourceManager.GetString("PSP_ANTEILE_ANZAHL", resourceCulture);
            }
        }
        
        public static string PSP_ANTEILE_BEREICH {
            get {
                return ResourceManager.GetString("PSP_ANTEILE_BEREICH", resourceCulture);
            }
        }
        
        public static string PSP_ANTEILE_SUMME {
            get {
                return ResourceManager.GetString("PSP_ANTEILE_SUMME", resourceCulture);
            }
        }
        
        public static string PSP_ANTEILE_ZAHL {
            get {
                return ResourceManager.GetString("PSP_ANTEILE_ZAHL", resourceCulture);
            }
        }
        
        public static string PSP_ANZEIGE_NACHRANG_AUTOMATIK {
            get {
                return ResourceManager.GetString("PSP_ANZEIGE_NACHRANG_AUTOMATIK", resourceCulture);
            }
        }
        
        public static string PSP_ANZEIGE_NICHT_MITGERECHNET {
            get {
                return ResourceManager.GetString("PSP_ANZEIGE_NICHT_MITGERECHNET", resourceCulture);
            }
        }
        
        public static string PSP_ANZEIGE_QMAX {
            get {
                return ResourceManager.GetString("PSP_ANZEIGE_QMAX", resourceCulture);
            }
        }
        
        public static string PSP_ANZEIGE_QMAX_VERBUND {
            get {
                return ResourceManager.GetString("PSP_ANZEIGE_QMAX_VERBUND", resourceCulture);
            }
        }
        
        public static string PSP_AUSWAHL_ALLE_SPEICHER {
            get {
                return ResourceManager.GetString("PSP_AUSWAHL_ALLE_SPEICHER", resourceCulture);
            }
        }
        
        public static string PSP_BEREITSCHAFT_TAG {
            get {
                return ResourceManager.GetString("PSP_BEREITSCHAFT_TAG", resourceCulture);
            }
        }
        
        public static string PSP_BEREITSCHAFT_TEMPERATUR {
            get {
                return ResourceManager.GetString("PSP_BEREITSCHAFT_TEMPERATUR", resourceCulture);
            }
        }
        
        public static string PSP_BEZEICHNER_ERSATZ {
            get {
                return ResourceManager.GetString("PSP_BEZEICHNER_ERSATZ", resourceCulture);
            }
        }
        
        public static string PSP_BTN_BEREITSCHAFT_VORGABE {
            get {
                return ResourceManager.GetString("PSP_BTN_BEREITSCHAFT_VORGABE", resourceCulture);
            }
        }
        
        public static string PSP_BTN_NEUER_PUFFERSPEICHER {
            get {
                return ResourceManager.GetString("PSP_BTN_NEUER_PUFFERSPEICHER", resourceCulture);
            }
        }
        
        public static string PSP_BTN_PUFFER_ANLEGEN {
            get {
                return ResourceManager.GetString("PSP_BTN_PUFFER_ANLEGEN", resourceCulture);
            }
        }
        
        public static string PSP_BTN_PUFFER_VERWALTEN {
            get {
                return ResourceManager.GetString("PSP_BTN_PUFFER_VERWALTEN", resourceCulture);
            }
        }
        
        public static string PSP_BTN_VORSCHLAG_KOMBI {
            get {
                return ResourceManager.GetString("PSP_BTN_VORSCHLAG_KOMBI", resourceCulture);
            }
        }
        
        public static string PSP_CHECKBOX_SPEICHERFUELLSTAND {
            get {
                return ResourceManager.GetString("PSP_CHECKBOX_SPEICHERFUELLSTAND", resourceCulture);
            }
        }
        
        public static string PSP_ENTLADE_POSITION {
            get {
                return ResourceManager.GetString("PSP_ENTLADE_POSITION", resourceCulture);
            }
        }
        
        public static string PSP_ENTLADE_POSITION_KANAL_HEIZUNG {
            get {
                return ResourceManager.GetString("PSP_ENTLADE_POSITION_KANAL_HEIZUNG", resourceCulture);
            }
        }
        
        public static string PSP_ENTLADE_POSITION_KANAL_WARMWASSER {
            get {
                return ResourceManager.GetString("PSP_ENTLADE_POSITION_KANAL_WARMWASSER", resourceCulture);
            }
        }
        
        public static string PSP_ERG_BEREITSCHAFT_TEMPERATUR {
            get {
                return ResourceManager.GetString("PSP_ERG_BEREITSCHAFT_TEMPERATUR", resourceCulture);
            }
        }
        
        public static string PSP_ERG_FWM_STUNDEN {
            get {
                return ResourceManager.GetString("PSP_ERG_FWM_STUNDEN", resourceCulture);
            }
        }
        
        public static string PSP_ERG_TWS_LADEGRENZE {
            get {
                return ResourceManager.GetString("PSP_ERG_TWS_LADEGRENZE", resourceCulture);
            }
        }
        
        public static string PSP_ERG_TWS_SPERRE {
            get {
                return ResourceManager.GetString("PSP_ERG_TWS_SPERRE", resourceCulture);
            }
        }
        
        public static string PSP_FEHLER_ANTEILE {
            get {
                return ResourceManager.GetString("PSP_FEHLER_ANTEILE", resourceCulture);
            }
        }
        
        public static string PSP_FEHLER_AUFSTELLRAUM {
            get {
                return ResourceManager.GetString("PSP_FEHLER_AUFSTELLRAUM", resourceCulture);
            }
        }
        
        public static string PSP_FEHLER_BEZEICHNER_FEHLT {
            get {
                return ResourceManager.GetString("PSP_FEHLER_BEZEICHNER_FEHLT", resourceCulture);
            }
        }
        
        public static string PSP_FEHLER_EIN_KLEINER_AUS {
            get {
                return ResourceManager.GetString("PSP_FEHLER_EIN_KLEINER_AUS", resourceCulture);
            }
        }
        
        public static string PSP_FEHLER_ENTNAHMEHOEHE {
            get {
                return ResourceManager.GetString("PSP_FEHLER_ENTNAHMEHOEHE", resourceCulture);
            }
        }
        
        public static string PSP_FEHLER_FWM_GRAEDIGKEIT {
            get {
                return ResourceManager.GetString("PSP_FEHLER_FWM_GRAEDIGKEIT", resourceCulture);
            }
        }
        
        public static string PSP_FEHLER_HOEHE {
            get {
                return ResourceManager.GetString("PSP_FEHLER_HOEHE", resourceCulture);
            }
        }
        
        public static string PSP_FEHLER_KAELTEPAAR {
            get {
                return ResourceManager.GetString("PSP_FEHLER_KAELTEPAAR", resourceCulture);
            }
        }
        
        public static string PSP_FEHLER_KLASSENSET_LEER {
            get {
                return ResourceManager.GetString("PSP_FEHLER_KLASSENSET_LEER", resourceCulture);
            }
        }
        
        public static string PSP_FEHLER_LAMBDA_EFF {
            get {
                return ResourceManager.GetString("PSP_FEHLER_LAMBDA_EFF", resourceCulture);
            }
        }
        
        public static string PSP_FEHLER_LEISTUNG {
            get {
                return ResourceManager.GetString("PSP_FEHLER_LEISTUNG", resourceCulture);
            }
        }
        
        public static string PSP_FEHLER_LEIT_VERBUND {
            get {
                return ResourceManager.GetString("PSP_FEHLER_LEIT_VERBUND", resourceCulture);
            }
        }
        
        public static string PSP_FEHLER_LEIT_ZIEL {
            get {
                return ResourceManager.GetString("PSP_FEHLER_LEIT_ZIEL", resourceCulture);
            }
        }
        
        public static string PSP_FEHLER_MISCHVERBUND {
            get {
                return ResourceManager.GetString("PSP_FEHLER_MISCHVERBUND", resourceCulture);
            }
        }
        
        public static string PSP_FEHLER_NACHRANG_UEBER_AUS {
            get {
                return ResourceManager.GetString("PSP_FEHLER_NACHRANG_UEBER_AUS", resourceCulture);
            }
        }
        
        public static string PSP_FEHLER_NACHRANG_UNTER_EIN {
            get {
                return ResourceManager.GetString("PSP_FEHLER_NACHRANG_UNTER_EIN", resourceCulture);
            }
        }
        
        public static string PSP_FEHLER_RESERVE_UEBER_AUS {
            get {
                return ResourceManager.GetString("PSP_FEHLER_RESERVE_UEBER_AUS", resourceCulture);
            }
        }
        
        public static string PSP_FEHLER_SCHICHTUNG_AM_VERBUND {
            get {
                return ResourceManager.GetString("PSP_FEHLER_SCHICHTUNG_AM_VERBUND", resourceCulture);
            }
        }
        
        public static string PSP_FEHLER_SCHWELLE_BEREICH {
            get {
                return ResourceManager.GetString("PSP_FEHLER_SCHWELLE_BEREICH", resourceCulture);
            }
        }
        
        public static string PSP_FEHLER_SCHWELLE_ZAHL {
            get {
                return ResourceManager.GetString("PSP_FEHLER_SCHWELLE_ZAHL", resourceCulture);
            }
        }
        
        public static string PSP_FEHLER_T_NUTZ_BW {
            get {
                return ResourceManager.GetString("PSP_FEHLER_T_NUTZ_BW", resourceCulture);
            }
        }
        
        public static string PSP_FEHLER_VERLUSTE {
            get {
                return ResourceManager.GetString("PSP_FEHLER_VERLUSTE", resourceCulture);
            }
        }
        
        public static string PSP_FEHLER_VERWENDUNG_IM_VERBUND {
            get {
                return ResourceManager.GetString("PSP_FEHLER_VERWENDUNG_IM_VERBUND", resourceCulture);
            }
        }
        
        public static string PSP_FEHLER_VOLUMEN {
            get {
                return ResourceManager.GetString("PSP_FEHLER_VOLUMEN", resourceCulture);
            }
        }
        
        public static string PSP_FILTER_100_BIS_200L {
            get {
                return ResourceManager.GetString("PSP_FILTER_100_BIS_200L", resourceCulture);
            }
        }
        
        public static string PSP_FILTER_200_BIS_500L {
            get {
                return ResourceManager.GetString("PSP_FILTER_200_BIS_500L", resourceCulture);
            }
        }
        
        public static string PSP_FILTER_500_BIS_1000L {
            get {
                return ResourceManager.GetString("PSP_FILTER_500_BIS_1000L", resourceCulture);
            }
        }
        
        public static string PSP_FILTER_ALLE {
            get {
                return ResourceManager.GetString("PSP_FILTER_ALLE", resourceCulture);
            }
        }
        
        public static string PSP_FILTER_BIS_100L {
            get {
                return ResourceManager.GetString("PSP_FILTER_BIS_100L", resourceCulture);
            }
        }
        
        public static string PSP_FILTER_UEBER_1000L {
            get {
                return ResourceManager.GetString("PSP_FILTER_UEBER_1000L", resourceCulture);
            }
        }
        
        public static string PSP_FUSSZEILE_KEINER {
            get {
                return ResourceManager.GetString("PSP_FUSSZEILE_KEINER", resourceCulture);
            }
        }
        
        public static string PSP_FUSSZEILE_LISTE {
            get {
                return ResourceManager.GetString("PSP_FUSSZEILE_LISTE", resourceCulture);
            }
        }
        
        public static string PSP_FUSSZEILE_OHNE_PROJEKT {
            get {
                return ResourceManager.GetString("PSP_FUSSZEILE_OHNE_PROJEKT", resourceCulture);
            }
        }
        
        public static string PSP_GRUPPE_EIGENSCHAFTEN {
            get {
                return ResourceManager.GetString("PSP_GRUPPE_EIGENSCHAFTEN", resourceCulture);
            }
        }
        
        public static string PSP_GRUPPE_LADEREIHENFOLGE {
            get {
                return ResourceManager.GetString("PSP_GRUPPE_LADEREIHENFOLGE", resourceCulture);
            }
        }
        
        public static string PSP_GRUPPE_LEISTUNGSGRENZEN {
            get {
                return ResourceManager.GetString("PSP_GRUPPE_LEISTUNGSGRENZEN", resourceCulture);
            }
        }
        
        public static string PSP_GRUPPE_OPTIONEN {
            get {
                return ResourceManager.GetString("PSP_GRUPPE_OPTIONEN", resourceCulture);
            }
        }
        
        public static string PSP_GRUPPE_SCHICHTMODELL {
            get {
                return ResourceManager.GetString("PSP_GRUPPE_SCHICHTMODELL", resourceCulture);
            }
        }
        
        public static string PSP_GRUPPE_SCHICHTUNG {
            get {
                return ResourceManager.GetString("PSP_GRUPPE_SCHICHTUNG", resourceCulture);
            }
        }
        
        public static string PSP_GRUPPE_SCHWELLEN {
            get {
                return ResourceManager.GetString("PSP_GRUPPE_SCHWELLEN", resourceCulture);
            }
        }
        
        public static string PSP_GRUPPE_TEMPERATUREN {
            get {
                return ResourceManager.GetString("PSP_GRUPPE_TEMPERATUREN", resourceCulture);
            }
        }
        
        public static string PSP_GRUPPE_VOLUMEN {
            get {
                return ResourceManager.GetString("PSP_GRUPPE_VOLUMEN", resourceCulture);
            }
        }
        
        public static string PSP_HERKUNFT_KATALOG {
            get {
                return ResourceManager.GetString("PSP_HERKUNFT_KATALOG", resourceCulture);
            }
        }
        
        public static string PSP_HERLEITUNG_VERWENDUNG {
            get {
                return ResourceManager.GetString("PSP_HERLEITUNG_VERWENDUNG", resourceCulture);
            }
        }
        
        public static string PSP_HINWEIS_ANTEILE {
            get {
                return ResourceManager.GetString("PSP_HINWEIS_ANTEILE", resourceCulture);
            }
        }
        
        public static string PSP_HINWEIS_AUFSTELLRAUM {
            get {
                return ResourceManager.GetString("PSP_HINWEIS_AUFSTELLRAUM", resourceCulture);
            }
        }
        
        public static string PSP_HINWEIS_BEREITSCHAFT_FEHLT {
            get {
                return ResourceManager.GetString("PSP_HINWEIS_BEREITSCHAFT_FEHLT", resourceCulture);
            }
        }
        
        public static string PSP_HINWEIS_FWM {
            get {
                return ResourceManager.GetString("PSP_HINWEIS_FWM", resourceCulture);
            }
        }
        
        public static string PSP_HINWEIS_HOEHE {
            get {
                return ResourceManager.GetString("PSP_HINWEIS_HOEHE", resourceCulture);
            }
        }
        
        public static string PSP_HINWEIS_KAELTESPEICHER {
            get {
                return ResourceManager.GetString("PSP_HINWEIS_KAELTESPEICHER", resourceCulture);
            }
        }
        
        public static string PSP_HINWEIS_KLASSENSET_OHNE_ALTWERT {
            get {
                return ResourceManager.GetString("PSP_HINWEIS_KLASSENSET_OHNE_ALTWERT", resourceCulture);
            }
        }
        
        public static string PSP_HINWEIS_LAMBDA_EFF {
            get {
                return ResourceManager.GetString("PSP_HINWEIS_LAMBDA_EFF", resourceCulture);
            }
        }
        
        public static string PSP_HINWEIS_LEISTUNG_UNBEGRENZT {
            get {
                return ResourceManager.GetString("PSP_HINWEIS_LEISTUNG_UNBEGRENZT", resourceCulture);
            }
        }
        
        public static string PSP_HINWEIS_SCHICHTEN {
            get {
                return ResourceManager.GetString("PSP_HINWEIS_SCHICHTEN", resourceCulture);
            }
        }
        
        public static string PSP_HINWEIS_T_NUTZ_BW {
            get {
                return ResourceManager.GetString("PSP_HINWEIS_T_NUTZ_BW", resourceCulture);
            }
        }
        
        public static string PSP_HINWEIS_UEBERTRAGER {
            get {
                return ResourceManager.GetString("PSP_HINWEIS_UEBERTRAGER", resourceCulture);
            }
        }
        
        public static string PSP_KAELTEBINDUNG_LASTGANG {
            get {
                return ResourceManager.GetString("PSP_KAELTEBINDUNG_LASTGANG", resourceCulture);
            }
        }
        
        public static string PSP_KAELTEBINDUNG_PROFIL {
            get {
                return ResourceManager.GetString("PSP_KAELTEBINDUNG_PROFIL", resourceCulture);
            }
        }
        
        public static string PSP_KANALWORT_BRAUCHWASSERSPEICHER {
            get {
                return ResourceManager.GetString("PSP_KANALWORT_BRAUCHWASSERSPEICHER", resourceCulture);
            }
        }
        
        public static string PSP_KANALWORT_BRAUCHWASSERSPEICHER_PLURAL {
            get {
                return ResourceManager.GetString("PSP_KANALWORT_BRAUCHWASSERSPEICHER_PLURAL", resourceCulture);
            }
        }
        
        public static string PSP_KANALWORT_HEIZUNGSSPEICHER {
            get {
                return ResourceManager.GetString("PSP_KANALWORT_HEIZUNGSSPEICHER", resourceCulture);
            }
        }
        
        public static string PSP_KANALWORT_HEIZUNGSSPEICHER_PLURAL {
            get {
                return ResourceManager.GetString("PSP_KANALWORT_HEIZUNGSSPEICHER_PLURAL", resourceCulture);
            }
        }
        
        public static string PSP_KARTEN_KOPF_SPEICHER {
            get {
                return ResourceManager.GetString("PSP_KARTEN_KOPF_SPEICHER", resourceCulture);
            }
        }
        
        public static string PSP_KARTE_BILANZ {
            get {
                return ResourceManager.GetString("PSP_KARTE_BILANZ", resourceCulture);
            }
        }
        
        public static string PSP_KARTE_ENTLADEPRIO {
            get {
                return ResourceManager.GetString("PSP_KARTE_ENTLADEPRIO", resourceCulture);
            }
        }
        
        public static string PSP_KARTE_IM_VERBUND {
            get {
                return ResourceManager.GetString("PSP_KARTE_IM_VERBUND", resourceCulture);
            }
        }
        
        public static string PSP_KARTE_KASKADE {
            get {
                return ResourceManager.GetString("PSP_KARTE_KASKADE", resourceCulture);
            }
        }
        
        public static string PSP_KARTE_KEIN_SPEICHER {
            get {
                return ResourceManager.GetString("PSP_KARTE_KEIN_SPEICHER", resourceCulture);
            }
        }
        
        public static string PSP_KARTE_LADEGRENZE_EIGEN {
            get {
                return ResourceManager.GetString("PSP_KARTE_LADEGRENZE_EIGEN", resourceCulture);
            }
        }
        
        public static string PSP_KARTE_LADEPRIO_KAELTE {
            get {
                return ResourceManager.GetString("PSP_KARTE_LADEPRIO_KAELTE", resourceCulture);
            }
        }
        
        public static string PSP_KARTE_LADER {
            get {
                return ResourceManager.GetString("PSP_KARTE_LADER", resourceCulture);
            }
        }
        
        public static string PSP_KARTE_LADER_KAELTE_VORGABE {
            get {
                return ResourceManager.GetString("PSP_KARTE_LADER_KAELTE_VORGABE", resourceCulture);
            }
        }
        
        public static string PSP_KARTE_LADER_KAELTE_ZUGEORDNET {
            get {
                return ResourceManager.GetString("PSP_KARTE_LADER_KAELTE_ZUGEORDNET", resourceCulture);
            }
        }
        
        public static string PSP_KARTE_LADER_KEINE {
            get {
                return ResourceManager.GetString("PSP_KARTE_LADER_KEINE", resourceCulture);
            }
        }
        
        public static string PSP_KARTE_LADER_VERBUND {
            get {
                return ResourceManager.GetString("PSP_KARTE_LADER_VERBUND", resourceCulture);
            }
        }
        
        public static string PSP_KARTE_NACHRANG_SOLAR_VORGABE {
            get {
                return ResourceManager.GetString("PSP_KARTE_NACHRANG_SOLAR_VORGABE", resourceCulture);
            }
        }
        
        public static string PSP_KARTE_PV_RANG {
            get {
                return ResourceManager.GetString("PSP_KARTE_PV_RANG", resourceCulture);
            }
        }
        
        public static string PSP_KARTE_QUELLE_FUER {
            get {
                return ResourceManager.GetString("PSP_KARTE_QUELLE_FUER", resourceCulture);
            }
        }
        
        public static string PSP_KARTE_SCHICHTEN {
            get {
                return ResourceManager.GetString("PSP_KARTE_SCHICHTEN", resourceCulture);
            }
        }
        
        public static string PSP_KARTE_SCHWELLEN {
            get {
                return ResourceManager.GetString("PSP_KARTE_SCHWELLEN", resourceCulture);
            }
        }
    }
}
