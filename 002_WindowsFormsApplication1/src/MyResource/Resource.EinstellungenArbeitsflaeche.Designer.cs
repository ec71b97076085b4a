namespace WindowsFormsApplication1.MyResource {
    
    
    public partial class Resource {
        
        public static string ADM_SB_KEINE_GANGLINIE {
            get {
                return ResourceManager.GetString("ADM_SB_KEINE_GANGLINIE", resourceCulture);
            }
        }
        
        public static string ADM_SB_KENNDATEN {
            get {
                return ResourceManager.GetString("ADM_SB_KENNDATEN", resourceCulture);
            }
        }
        
        public static string ADM_SB_KENNLINIE {
            get {
                return ResourceManager.GetString("ADM_SB_KENNLINIE", resourceCulture);
            }
        }
        
        public static string ADM_SB_KOSTEN {
            get {
                return ResourceManager.GetString("ADM_SB_KOSTEN", resourceCulture);
            }
        }
        
        public static string ADM_SB_LEER {
            get {
                return ResourceManager.GetString("ADM_SB_LEER", resourceCulture);
            }
        }
        
        public static string ADM_SB_LISTE {
            get {
                return ResourceManager.GetString("ADM_SB_LISTE", resourceCulture);
            }
        }
        
        public static string ADM_SB_NUR_LESEN {
            get {
                return ResourceManager.GetString("ADM_SB_NUR_LESEN", resourceCulture);
            }
        }
        
        public static string ADM_SB_NUR_LESEN_OHNE_KOPIE {
            get {
                return ResourceManager.GetString("ADM_SB_NUR_LESEN_OHNE_KOPIE", resourceCulture);
            }
        }
        
        public static string ADM_SB_SATZ {
            get {
                return ResourceManager.GetString("ADM_SB_SATZ", resourceCulture);
            }
        }
        
        public static string ADM_SB_TITEL {
            get {
                return ResourceManager.GetString("ADM_SB_TITEL", resourceCulture);
            }
        }
        
        public static string ADM_SB_VERWENDET {
            get {
                return ResourceManager.GetString("ADM_SB_VERWENDET", resourceCulture);
            }
        }
        
        public static string ADM_SB_VOLLLAST {
            get {
                return ResourceManager.GetString("ADM_SB_VOLLLAST", resourceCulture);
            }
        }
        
        public static string ADM_SB_WOCHENPROFIL {
            get {
                return ResourceManager.GetString("ADM_SB_WOCHENPROFIL", resourceCulture);
            }
        }
        
        public static string ADM_SB_WOCHENPROFIL_TYP {
            get {
                return ResourceManager.GetString("ADM_SB_WOCHENPROFIL_TYP", resourceCulture);
            }
        }
        
        public static string ADM_SCHLOSS {
            get {
                return ResourceManager.GetString("ADM_SCHLOSS", resourceCulture);
            }
        }
        
        public static string ADM_SCHLOSS_AUFHEBEN_FRAGE {
            get {
                return ResourceManager.GetString("ADM_SCHLOSS_AUFHEBEN_FRAGE", resourceCulture);
            }
        }
        
        public static string ADM_SCHLOSS_AUFHEBEN_FRAGE_MEHR {
            get {
                return ResourceManager.GetString("ADM_SCHLOSS_AUFHEBEN_FRAGE_MEHR", resourceCulture);
            }
        }
        
        public static string ADM_SCHLOSS_AUFHEBEN_TITEL {
            get {
                return ResourceManager.GetString("ADM_SCHLOSS_AUFHEBEN_TITEL", resourceCulture);
            }
        }
        
        public static string ADM_SCHLOSS_DUPLIZIEREN {
            get {
                return ResourceManager.GetString("ADM_SCHLOSS_DUPLIZIEREN", resourceCulture);
            }
        }
        
        public static string ADM_SCHLOSS_ERST_AUFHEBEN {
            get {
                return ResourceManager.GetString("ADM_SCHLOSS_ERST_AUFHEBEN", resourceCulture);
            }
        }
        
        public static string ADM_SCHLOSS_FEHLER {
            get {
                return ResourceManager.GetString("ADM_SCHLOSS_FEHLER", resourceCulture);
            }
        }
        
        public static string ADM_SCHLOSS_KATALOG_UNBEKANNT {
            get {
                return ResourceManager.GetString("ADM_SCHLOSS_KATALOG_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string ADM_SCHLOSS_OHNE_KENNZEICHEN {
            get {
                return ResourceManager.GetString("ADM_SCHLOSS_OHNE_KENNZEICHEN", resourceCulture);
            }
        }
        
        public static string ADM_SCHLOSS_SATZ_FEHLT {
            get {
                return ResourceManager.GetString("ADM_SCHLOSS_SATZ_FEHLT", resourceCulture);
            }
        }
        
        public static string ADM_SCHLOSS_SETZEN_FRAGE {
            get {
                return ResourceManager.GetString("ADM_SCHLOSS_SETZEN_FRAGE", resourceCulture);
            }
        }
        
        public static string ADM_SCHLOSS_SETZEN_FRAGE_MEHR {
            get {
                return ResourceManager.GetString("ADM_SCHLOSS_SETZEN_FRAGE_MEHR", resourceCulture);
            }
        }
        
        public static string ADM_SCHLOSS_SETZEN_TITEL {
            get {
                return ResourceManager.GetString("ADM_SCHLOSS_SETZEN_TITEL", resourceCulture);
            }
        }
        
        public static string ADM_SCHLOSS_STATUS {
            get {
                return ResourceManager.GetString("ADM_SCHLOSS_STATUS", resourceCulture);
            }
        }
        
        public static string ADM_SCHLOSS_TYP_BLEIBT {
            get {
                return ResourceManager.GetString("ADM_SCHLOSS_TYP_BLEIBT", resourceCulture);
            }
        }
        
        public static string ADM_SCHLOSS_TYP_BLEIBT_MEHR {
            get {
                return ResourceManager.GetString("ADM_SCHLOSS_TYP_BLEIBT_MEHR", resourceCulture);
            }
        }
        
        public static string ADM_SCHLOSS_UNVERAENDERT {
            get {
                return ResourceManager.GetString("ADM_SCHLOSS_UNVERAENDERT", resourceCulture);
            }
        }
        
        public static string ADM_SET_BTN_DURCHSUCHEN {
            get {
                return ResourceManager.GetString("ADM_SET_BTN_DURCHSUCHEN", resourceCulture);
            }
        }
        
        public static string ADM_SET_BTN_HAUSFARBEN {
            get {
                return ResourceManager.GetString("ADM_SET_BTN_HAUSFARBEN", resourceCulture);
            }
        }
        
        public static string ADM_SET_BTN_STANDARDWERTE {
            get {
                return ResourceManager.GetString("ADM_SET_BTN_STANDARDWERTE", resourceCulture);
            }
        }
        
        public static string ADM_SET_FRAGE_STANDARDWERTE {
            get {
                return ResourceManager.GetString("ADM_SET_FRAGE_STANDARDWERTE", resourceCulture);
            }
        }
        
        public static string ADM_SET_FRAGE_STANDARDWERTE_TITEL {
            get {
                return ResourceManager.GetString("ADM_SET_FRAGE_STANDARDWERTE_TITEL", resourceCulture);
            }
        }
        
        public static string ADM_SET_GRUPPE_GEBAEUDEIMPORT {
            get {
                return ResourceManager.GetString("ADM_SET_GRUPPE_GEBAEUDEIMPORT", resourceCulture);
            }
        }
        
        public static string ADM_SET_GRUPPE_NEUE_PROJEKTE {
            get {
                return ResourceManager.GetString("ADM_SET_GRUPPE_NEUE_PROJEKTE", resourceCulture);
            }
        }
        
        public static string ADM_SET_HINT_AUFBAUWAHL_IMMER {
            get {
                return ResourceManager.GetString("ADM_SET_HINT_AUFBAUWAHL_IMMER", resourceCulture);
            }
        }
        
        public static string ADM_SET_HINT_DIAGRAMMFARBEN {
            get {
                return ResourceManager.GetString("ADM_SET_HINT_DIAGRAMMFARBEN", resourceCulture);
            }
        }
        
        public static string ADM_SET_HINT_NEUE_PROJEKTE_KUEHLUNG {
            get {
                return ResourceManager.GetString("ADM_SET_HINT_NEUE_PROJEKTE_KUEHLUNG", resourceCulture);
            }
        }
        
        public static string ADM_SET_HINT_NEUE_PROJEKTE_VORHEIZ {
            get {
                return ResourceManager.GetString("ADM_SET_HINT_NEUE_PROJEKTE_VORHEIZ", resourceCulture);
            }
        }
        
        public static string ADM_SET_HINT_PFADE_FEST {
            get {
                return ResourceManager.GetString("ADM_SET_HINT_PFADE_FEST", resourceCulture);
            }
        }
        
        public static string ADM_SET_HINT_ZAPFPROFIL {
            get {
                return ResourceManager.GetString("ADM_SET_HINT_ZAPFPROFIL", resourceCulture);
            }
        }
        
        public static string ADM_SET_HINT_ZAPF_ANZEIGETEMPERATUR {
            get {
                return ResourceManager.GetString("ADM_SET_HINT_ZAPF_ANZEIGETEMPERATUR", resourceCulture);
            }
        }
        
        public static string ADM_SET_HINT_ZAPF_IMPORTORDNER {
            get {
                return ResourceManager.GetString("ADM_SET_HINT_ZAPF_IMPORTORDNER", resourceCulture);
            }
        }
        
        public static string ADM_SET_HINT_ZAPF_KATALOGORDNER {
            get {
                return ResourceManager.GetString("ADM_SET_HINT_ZAPF_KATALOGORDNER", resourceCulture);
            }
        }
        
        public static string ADM_SET_HINT_ZAPF_NENNINHALTE {
            get {
                return ResourceManager.GetString("ADM_SET_HINT_ZAPF_NENNINHALTE", resourceCulture);
            }
        }
        
        public static string ADM_SET_HINT_ZAPF_STUNDENSCHWELLE {
            get {
                return ResourceManager.GetString("ADM_SET_HINT_ZAPF_STUNDENSCHWELLE", resourceCulture);
            }
        }
        
        public static string ADM_SET_LBL_ALLGEMEIN {
            get {
                return ResourceManager.GetString("ADM_SET_LBL_ALLGEMEIN", resourceCulture);
            }
        }
        
        public static string ADM_SET_LBL_AUFBAUWAHL_IMMER {
            get {
                return ResourceManager.GetString("ADM_SET_LBL_AUFBAUWAHL_IMMER", resourceCulture);
            }
        }
        
        public static string ADM_SET_LBL_DB_EXPORT {
            get {
                return ResourceManager.GetString("ADM_SET_LBL_DB_EXPORT", resourceCulture);
            }
        }
        
        public static string ADM_SET_LBL_DB_IMPORT {
            get {
                return ResourceManager.GetString("ADM_SET_LBL_DB_IMPORT", resourceCulture);
            }
        }
        
        public static string ADM_SET_LBL_DB_NAME {
            get {
                return ResourceManager.GetString("ADM_SET_LBL_DB_NAME", resourceCulture);
            }
        }
        
        public static string ADM_SET_LBL_DB_PFAD {
            get {
                return ResourceManager.GetString("ADM_SET_LBL_DB_PFAD", resourceCulture);
            }
        }
        
        public static string ADM_SET_LBL_GEOKODIERUNG {
            get {
                return ResourceManager.GetString("ADM_SET_LBL_GEOKODIERUNG", resourceCulture);
            }
        }
        
        public static string ADM_SET_LBL_NEUE_PROJEKTE_KUEHLUNG {
            get {
                return ResourceManager.GetString("ADM_SET_LBL_NEUE_PROJEKTE_KUEHLUNG", resourceCulture);
            }
        }
        
        public static string ADM_SET_LBL_NEUE_PROJEKTE_VORHEIZ_ART {
            get {
                return ResourceManager.GetString("ADM_SET_LBL_NEUE_PROJEKTE_VORHEIZ_ART", resourceCulture);
            }
        }
        
        public static string ADM_SET_LBL_NEUE_PROJEKTE_VORHEIZ_WERT {
            get {
                return ResourceManager.GetString("ADM_SET_LBL_NEUE_PROJEKTE_VORHEIZ_WERT", resourceCulture);
            }
        }
        
        public static string ADM_SET_LBL_PVGIS {
            get {
                return ResourceManager.GetString("ADM_SET_LBL_PVGIS", resourceCulture);
            }
        }
        
        public static string ADM_SET_LBL_TRY_PORTAL {
            get {
                return ResourceManager.GetString("ADM_SET_LBL_TRY_PORTAL", resourceCulture);
            }
        }
        
        public static string ADM_SET_LBL_TRY_REGIONAL {
            get {
                return ResourceManager.GetString("ADM_SET_LBL_TRY_REGIONAL", resourceCulture);
            }
        }
        
        public static string ADM_SET_LBL_VDI_PFAD {
            get {
                return ResourceManager.GetString("ADM_SET_LBL_VDI_PFAD", resourceCulture);
            }
        }
        
        public static string ADM_SET_LBL_WORDPRESS {
            get {
                return ResourceManager.GetString("ADM_SET_LBL_WORDPRESS", resourceCulture);
            }
        }
        
        public static string ADM_SET_LBL_ZAPF_ANZEIGETEMPERATUR {
            get {
                return ResourceManager.GetString("ADM_SET_LBL_ZAPF_ANZEIGETEMPERATUR", resourceCulture);
            }
        }
        
        public static string ADM_SET_LBL_ZAPF_IMPORTORDNER {
            get {
                return ResourceManager.GetString("ADM_SET_LBL_ZAPF_IMPORTORDNER", resourceCulture);
            }
        }
        
        public static string ADM_SET_LBL_ZAPF_KATALOGORDNER {
            get {
                return ResourceManager.GetString("ADM_SET_LBL_ZAPF_KATALOGORDNER", resourceCulture);
            }
        }
        
        public static string ADM_SET_LBL_ZAPF_NENNINHALTE {
            get {
                return ResourceManager.GetString("ADM_SET_LBL_ZAPF_NENNINHALTE", resourceCulture);
            }
        }
        
        public static string ADM_SET_LBL_ZAPF_STUNDENSCHWELLE {
            get {
                return ResourceManager.GetString("ADM_SET_LBL_ZAPF_STUNDENSCHWELLE", resourceCulture);
            }
        }
        
        public static string ADM_SET_MSG_FARBE_UNGUELTIG {
            get {
                return ResourceManager.GetString("ADM_SET_MSG_FARBE_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string ADM_SET_MSG_GESPEICHERT {
            get {
                return ResourceManager.GetString("ADM_SET_MSG_GESPEICHERT", resourceCulture);
            }
        }
        
        public static string ADM_SET_MSG_HAUSFARBEN {
            get {
                return ResourceManager.GetString("ADM_SET_MSG_HAUSFARBEN", resourceCulture);
            }
        }
        
        public static string ADM_SET_MSG_KI_FEHLER {
            get {
                return ResourceManager.GetString("ADM_SET_MSG_KI_FEHLER", resourceCulture);
            }
        }
        
        public static string ADM_SET_MSG_KUEHLUNG_FEHLER {
            get {
                return ResourceManager.GetString("ADM_SET_MSG_KUEHLUNG_FEHLER", resourceCulture);
            }
        }
        
        public static string ADM_SET_MSG_NEUSTART {
            get {
                return ResourceManager.GetString("ADM_SET_MSG_NEUSTART", resourceCulture);
            }
        }
        
        public static string ADM_SET_MSG_ORDNER_FEHLER {
            get {
                return ResourceManager.GetString("ADM_SET_MSG_ORDNER_FEHLER", resourceCulture);
            }
        }
        
        public static string ADM_SET_MSG_STANDARDWERTE {
            get {
                return ResourceManager.GetString("ADM_SET_MSG_STANDARDWERTE", resourceCulture);
            }
        }
        
        public static string ADM_SET_MSG_ZAPF_FEHLER {
            get {
                return ResourceManager.GetString("ADM_SET_MSG_ZAPF_FEHLER", resourceCulture);
            }
        }
        
        public static string ADM_SET_RUBRIK_ANWENDUNG {
            get {
                return ResourceManager.GetString("ADM_SET_RUBRIK_ANWENDUNG", resourceCulture);
            }
        }
        
        public static string ADM_SET_RUBRIK_DATENBANK {
            get {
                return ResourceManager.GetString("ADM_SET_RUBRIK_DATENBANK", resourceCulture);
            }
        }
        
        public static string ADM_SET_RUBRIK_DIAGRAMME {
            get {
                return ResourceManager.GetString("ADM_SET_RUBRIK_DIAGRAMME", resourceCulture);
            }
        }
        
        public static string ADM_SET_RUBRIK_KLIMA {
            get {
                return ResourceManager.GetString("ADM_SET_RUBRIK_KLIMA", resourceCulture);
            }
        }
        
        public static string ADM_SET_RUBRIK_VDI {
            get {
                return ResourceManager.GetString("ADM_SET_RUBRIK_VDI", resourceCulture);
            }
        }
        
        public static string ADM_SET_RUBRIK_WEB {
            get {
                return ResourceManager.GetString("ADM_SET_RUBRIK_WEB", resourceCulture);
            }
        }
        
        public static string ADM_SET_RUBRIK_ZAPFPROFIL {
            get {
                return ResourceManager.GetString("ADM_SET_RUBRIK_ZAPFPROFIL", resourceCulture);
            }
        }
        
        public static string ADM_SET_TITEL {
            get {
                return ResourceManager.GetString("ADM_SET_TITEL", resourceCulture);
            }
        }
        
        public static string ADM_SPEICHERN_GESPERRT {
            get {
                return ResourceManager.GetString("ADM_SPEICHERN_GESPERRT", resourceCulture);
            }
        }
        
        public static string ADM_STATUS_FEHLER {
            get {
                return ResourceManager.GetString("ADM_STATUS_FEHLER", resourceCulture);
            }
        }
        
        public static string ADM_STATUS_GESPEICHERT {
            get {
                return ResourceManager.GetString("ADM_STATUS_GESPEICHERT", resourceCulture);
            }
        }
        
        public static string ADM_TIP_SPEICHERN {
            get {
                return ResourceManager.GetString("ADM_TIP_SPEICHERN", resourceCulture);
            }
        }
        
        public static string ADM_TIP_SPEICHERN_LEER {
            get {
                return ResourceManager.GetString("ADM_TIP_SPEICHERN_LEER", resourceCulture);
            }
        }
        
        public static string ADM_TIP_SPEICHERN_UNVERAENDERT {
            get {
                return ResourceManager.GetString("ADM_TIP_SPEICHERN_UNVERAENDERT", resourceCulture);
            }
        }
        
        public static string ADM_VG_HERKUNFT {
            get {
                return ResourceManager.GetString("ADM_VG_HERKUNFT", resourceCulture);
            }
        }
        
        public static string ADM_VG_KEINE_ABWEICHUNG {
            get {
                return ResourceManager.GetString("ADM_VG_KEINE_ABWEICHUNG", resourceCulture);
            }
        }
        
        public static string ADM_VG_NUR_ABWEICHENDE {
            get {
                return ResourceManager.GetString("ADM_VG_NUR_ABWEICHENDE", resourceCulture);
            }
        }
        
        public static string ADM_VG_NUR_LESEN {
            get {
                return ResourceManager.GetString("ADM_VG_NUR_LESEN", resourceCulture);
            }
        }
        
        public static string ADM_VG_SAETZE {
            get {
                return ResourceManager.GetString("ADM_VG_SAETZE", resourceCulture);
            }
        }
        
        public static string ADM_VG_ZURUECK {
            get {
                return ResourceManager.GetString("ADM_VG_ZURUECK", resourceCulture);
            }
        }
        
        public static string AEHN_AUFBAU {
            get {
                return ResourceManager.GetString("AEHN_AUFBAU", resourceCulture);
            }
        }
        
        public static string AEHN_AUFBAUKETTE {
            get {
                return ResourceManager.GetString("AEHN_AUFBAUKETTE", resourceCulture);
            }
        }
        
        public static string AEHN_BEGRUENDUNG {
            get {
                return ResourceManager.GetString("AEHN_BEGRUENDUNG", resourceCulture);
            }
        }
        
        public static string AEHN_KEIN_VORBILD {
            get {
                return ResourceManager.GetString("AEHN_KEIN_VORBILD", resourceCulture);
            }
        }
        
        public static string AEHN_NEIGUNG_GENEIGT {
            get {
                return ResourceManager.GetString("AEHN_NEIGUNG_GENEIGT", resourceCulture);
            }
        }
        
        public static string AEHN_NEIGUNG_OBEN {
            get {
                return ResourceManager.GetString("AEHN_NEIGUNG_OBEN", resourceCulture);
            }
        }
        
        public static string AEHN_NEIGUNG_UNTEN {
            get {
                return ResourceManager.GetString("AEHN_NEIGUNG_UNTEN", resourceCulture);
            }
        }
        
        public static string AEHN_NEIGUNG_WAND {
            get {
                return ResourceManager.GetString("AEHN_NEIGUNG_WAND", resourceCulture);
            }
        }
        
        public static string AEHN_PUNKT_EINS {
            get {
                return ResourceManager.GetString("AEHN_PUNKT_EINS", resourceCulture);
            }
        }
        
        public static string AEHN_PUNKT_MEHR {
            get {
                return ResourceManager.GetString("AEHN_PUNKT_MEHR", resourceCulture);
            }
        }
        
        public static string AEHN_SEKTOR {
            get {
                return ResourceManager.GetString("AEHN_SEKTOR", resourceCulture);
            }
        }
        
        public static string AEHN_SEKTOREN {
            get {
                return ResourceManager.GetString("AEHN_SEKTOREN", resourceCulture);
            }
        }
        
        public static string AEHN_SEKTOR_NACHBAR {
            get {
                return ResourceManager.GetString("AEHN_SEKTOR_NACHBAR", resourceCulture);
            }
        }
        
        public static string AEHN_STAMM {
            get {
                return ResourceManager.GetString("AEHN_STAMM", resourceCulture);
            }
        }
        
        public static string AEHN_STAMM_NAME {
            get {
                return ResourceManager.GetString("AEHN_STAMM_NAME", resourceCulture);
            }
        }
        
        public static string AEHN_STAMM_TYP {
            get {
                return ResourceManager.GetString("AEHN_STAMM_TYP", resourceCulture);
            }
        }
        
        public static string AEHN_STUFE_KEINE {
            get {
                return ResourceManager.GetString("AEHN_STUFE_KEINE", resourceCulture);
            }
        }
        
        public static string AEHN_STUFE_MOEGLICH {
            get {
                return ResourceManager.GetString("AEHN_STUFE_MOEGLICH", resourceCulture);
            }
        }
        
        public static string AEHN_STUFE_SICHER {
            get {
                return ResourceManager.GetString("AEHN_STUFE_SICHER", resourceCulture);
            }
        }
        
        public static string AEHN_UNPLAUSIBEL_AUFBAU {
            get {
                return ResourceManager.GetString("AEHN_UNPLAUSIBEL_AUFBAU", resourceCulture);
            }
        }
        
        public static string AEHN_UNPLAUSIBEL_RAND {
            get {
                return ResourceManager.GetString("AEHN_UNPLAUSIBEL_RAND", resourceCulture);
            }
        }
        
        public static string AEHN_ZUSCHLAG {
            get {
                return ResourceManager.GetString("AEHN_ZUSCHLAG", resourceCulture);
            }
        }
        
        public static string AFB_ABWEICHUNG {
            get {
                return ResourceManager.GetString("AFB_ABWEICHUNG", resourceCulture);
            }
        }
        
        public static string AFB_ART {
            get {
                return ResourceManager.GetString("AFB_ART", resourceCulture);
            }
        }
        
        public static string AFB_AUFBAU {
            get {
                return ResourceManager.GetString("AFB_AUFBAU", resourceCulture);
            }
        }
        
        public static string AFB_AUFKLAPPEN {
            get {
                return ResourceManager.GetString("AFB_AUFKLAPPEN", resourceCulture);
            }
        }
        
        public static string AFB_BTN_BEARBEITEN {
            get {
                return ResourceManager.GetString("AFB_BTN_BEARBEITEN", resourceCulture);
            }
        }
        
        public static string AFB_BTN_WAEHLEN {
            get {
                return ResourceManager.GetString("AFB_BTN_WAEHLEN", resourceCulture);
            }
        }
        
        public static string AFB_DLG_ALLE {
            get {
                return ResourceManager.GetString("AFB_DLG_ALLE", resourceCulture);
            }
        }
        
        public static string AFB_DLG_BELUEFTET {
            get {
                return ResourceManager.GetString("AFB_DLG_BELUEFTET", resourceCulture);
            }
        }
        
        public static string AFB_DLG_ENTFERNEN {
            get {
                return ResourceManager.GetString("AFB_DLG_ENTFERNEN", resourceCulture);
            }
        }
        
        public static string AFB_DLG_FUSS {
            get {
                return ResourceManager.GetString("AFB_DLG_FUSS", resourceCulture);
            }
        }
        
        public static string AFB_DLG_GRUPPE_PROJEKT {
            get {
                return ResourceManager.GetString("AFB_DLG_GRUPPE_PROJEKT", resourceCulture);
            }
        }
        
        public static string AFB_DLG_HERLEITUNG {
            get {
                return ResourceManager.GetString("AFB_DLG_HERLEITUNG", resourceCulture);
            }
        }
        
        public static string AFB_DLG_NACH_AUSSEN {
            get {
                return ResourceManager.GetString("AFB_DLG_NACH_AUSSEN", resourceCulture);
            }
        }
        
        public static string AFB_DLG_NACH_INNEN {
            get {
                return ResourceManager.GetString("AFB_DLG_NACH_INNEN", resourceCulture);
            }
        }
        
        public static string AFB_DLG_SP_AKTIONEN {
            get {
                return ResourceManager.GetString("AFB_DLG_SP_AKTIONEN", resourceCulture);
            }
        }
        
        public static string AFB_DLG_SP_ANTEIL {
            get {
                return ResourceManager.GetString("AFB_DLG_SP_ANTEIL", resourceCulture);
            }
        }
        
        public static string AFB_DLG_SUCHE {
            get {
                return ResourceManager.GetString("AFB_DLG_SUCHE", resourceCulture);
            }
        }
        
        public static string AFB_DLG_SUMME {
            get {
                return ResourceManager.GetString("AFB_DLG_SUMME", resourceCulture);
            }
        }
        
        public static string AFB_DLG_TITEL {
            get {
                return ResourceManager.GetString("AFB_DLG_TITEL", resourceCulture);
            }
        }
        
        public static string AFB_DLG_UQ_DATEI {
            get {
                return ResourceManager.GetString("AFB_DLG_UQ_DATEI", resourceCulture);
            }
        }
        
        public static string AFB_DLG_UWERT {
            get {
                return ResourceManager.GetString("AFB_DLG_UWERT", resourceCulture);
            }
        }
        
        public static string AFB_DLG_VERWORFEN {
            get {
                return ResourceManager.GetString("AFB_DLG_VERWORFEN", resourceCulture);
            }
        }
        
        public static string AFB_EINHEITEN {
            get {
                return ResourceManager.GetString("AFB_EINHEITEN", resourceCulture);
            }
        }
        
        public static string AFB_ENTFAELLT {
            get {
                return ResourceManager.GetString("AFB_ENTFAELLT", resourceCulture);
            }
        }
        
        public static string AFB_FLAECHE {
            get {
                return ResourceManager.GetString("AFB_FLAECHE", resourceCulture);
            }
        }
        
        public static string AFB_GELTUNG {
            get {
                return ResourceManager.GetString("AFB_GELTUNG", resourceCulture);
            }
        }
        
        public static string AFB_GELTUNG_ALLE {
            get {
                return ResourceManager.GetString("AFB_GELTUNG_ALLE", resourceCulture);
            }
        }
        
        public static string AFB_GELTUNG_NUR {
            get {
                return ResourceManager.GetString("AFB_GELTUNG_NUR", resourceCulture);
            }
        }
        
        public static string AFB_GRUND_ABSCHNITT {
            get {
                return ResourceManager.GetString("AFB_GRUND_ABSCHNITT", resourceCulture);
            }
        }
        
        public static string AFB_GRUND_AUFBAU {
            get {
                return ResourceManager.GetString("AFB_GRUND_AUFBAU", resourceCulture);
            }
        }
        
        public static string AFB_GRUND_BAUSTOFF {
            get {
                return ResourceManager.GetString("AFB_GRUND_BAUSTOFF", resourceCulture);
            }
        }
        
        public static string AFB_GRUND_BAUTEIL {
            get {
                return ResourceManager.GetString("AFB_GRUND_BAUTEIL", resourceCulture);
            }
        }
        
        public static string AFB_GRUND_OHNE_AUFBAU {
            get {
                return ResourceManager.GetString("AFB_GRUND_OHNE_AUFBAU", resourceCulture);
            }
        }
        
        public static string AFB_GRUND_SCHICHT {
            get {
                return ResourceManager.GetString("AFB_GRUND_SCHICHT", resourceCulture);
            }
        }
        
        public static string AFB_GRUND_TRANSPARENT {
            get {
                return ResourceManager.GetString("AFB_GRUND_TRANSPARENT", resourceCulture);
            }
        }
        
        public static string AFB_GRUND_WERT {
            get {
                return ResourceManager.GetString("AFB_GRUND_WERT", resourceCulture);
            }
        }
        
        public static string AFB_HK_PROJEKT {
            get {
                return ResourceManager.GetString("AFB_HK_PROJEKT", resourceCulture);
            }
        }
        
        public static string AFB_INSP_LEER {
            get {
                return ResourceManager.GetString("AFB_INSP_LEER", resourceCulture);
            }
        }
        
        public static string AFB_INSP_OHNE_AUFBAU {
            get {
                return ResourceManager.GetString("AFB_INSP_OHNE_AUFBAU", resourceCulture);
            }
        }
        
        public static string AFB_INSP_TRANSPARENT {
            get {
                return ResourceManager.GetString("AFB_INSP_TRANSPARENT", resourceCulture);
            }
        }
        
        public static string AFB_INSP_VERSCHIEDEN {
            get {
                return ResourceManager.GetString("AFB_INSP_VERSCHIEDEN", resourceCulture);
            }
        }
        
        public static string AFB_INSP_ZAHL {
            get {
                return ResourceManager.GetString("AFB_INSP_ZAHL", resourceCulture);
            }
        }
        
        public static string AFB_KOPF {
            get {
                return ResourceManager.GetString("AFB_KOPF", resourceCulture);
            }
        }
        
        public static string AFB_LEER {
            get {
                return ResourceManager.GetString("AFB_LEER", resourceCulture);
            }
        }
        
        public static string AFB_MEHRFACH {
            get {
                return ResourceManager.GetString("AFB_MEHRFACH", resourceCulture);
            }
        }
        
        public static string AFB_NEIGUNG_AZIMUT {
            get {
                return ResourceManager.GetString("AFB_NEIGUNG_AZIMUT", resourceCulture);
            }
        }
        
        public static string AFB_NUR_UNVOLLSTAENDIG {
            get {
                return ResourceManager.GetString("AFB_NUR_UNVOLLSTAENDIG", resourceCulture);
            }
        }
        
        public static string AFB_OHNE_AUFBAU {
            get {
                return ResourceManager.GetString("AFB_OHNE_AUFBAU", resourceCulture);
            }
        }
        
        public static string AFB_RAND {
            get {
                return ResourceManager.GetString("AFB_RAND", resourceCulture);
            }
        }
        
        public static string AFB_SP_ANZAHL {
            get {
                return ResourceManager.GetString("AFB_SP_ANZAHL", resourceCulture);
            }
        }
        
        public static string AFB_SP_ANZAHL_KURZ {
            get {
                return ResourceManager.GetString("AFB_SP_ANZAHL_KURZ", resourceCulture);
            }
        }
        
        public static string AFB_SP_ART {
            get {
                return ResourceManager.GetString("AFB_SP_ART", resourceCulture);
            }
        }
        
        public static string AFB_SP_BAUSTOFF {
            get {
                return ResourceManager.GetString("AFB_SP_BAUSTOFF", resourceCulture);
            }
        }
        
        public static string AFB_SP_DICKE {
            get {
                return ResourceManager.GetString("AFB_SP_DICKE", resourceCulture);
            }
        }
        
        public static string AFB_SP_FLAECHE {
            get {
                return ResourceManager.GetString("AFB_SP_FLAECHE", resourceCulture);
            }
        }
        
        public static string AFB_SP_FLAECHE_KURZ {
            get {
                return ResourceManager.GetString("AFB_SP_FLAECHE_KURZ", resourceCulture);
            }
        }
        
        public static string AFB_SP_HERKUNFT {
            get {
                return ResourceManager.GetString("AFB_SP_HERKUNFT", resourceCulture);
            }
        }
    }
}
