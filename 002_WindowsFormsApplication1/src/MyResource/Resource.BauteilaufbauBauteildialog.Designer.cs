namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {

        public static string BTA_BTN_ENTFERNEN {
            get {
                return ResourceManager.GetString("BTA_BTN_ENTFERNEN", resourceCulture);
            }
        }
        
        public static string BTA_BTN_INNEN {
            get {
                return ResourceManager.GetString("BTA_BTN_INNEN", resourceCulture);
            }
        }
        
        public static string BTA_BTN_LOESCHEN {
            get {
                return ResourceManager.GetString("BTA_BTN_LOESCHEN", resourceCulture);
            }
        }
        
        public static string BTA_BTN_NEUE_SCHICHT {
            get {
                return ResourceManager.GetString("BTA_BTN_NEUE_SCHICHT", resourceCulture);
            }
        }
        
        public static string BTA_EINHEIT_KAPAZITAET {
            get {
                return ResourceManager.GetString("BTA_EINHEIT_KAPAZITAET", resourceCulture);
            }
        }
        
        public static string BTA_EINHEIT_MM {
            get {
                return ResourceManager.GetString("BTA_EINHEIT_MM", resourceCulture);
            }
        }
        
        public static string BTA_EINHEIT_R {
            get {
                return ResourceManager.GetString("BTA_EINHEIT_R", resourceCulture);
            }
        }
        
        public static string BTA_EINHEIT_U {
            get {
                return ResourceManager.GetString("BTA_EINHEIT_U", resourceCulture);
            }
        }
        
        public static string BTA_FENSTER_HINWEIS {
            get {
                return ResourceManager.GetString("BTA_FENSTER_HINWEIS", resourceCulture);
            }
        }
        
        public static string BTA_FRAGE_LOESCHEN {
            get {
                return ResourceManager.GetString("BTA_FRAGE_LOESCHEN", resourceCulture);
            }
        }
        
        public static string BTA_FREIE_EINGABE {
            get {
                return ResourceManager.GetString("BTA_FREIE_EINGABE", resourceCulture);
            }
        }
        
        public static string BTA_GRP_SCHICHTEN {
            get {
                return ResourceManager.GetString("BTA_GRP_SCHICHTEN", resourceCulture);
            }
        }
        
        public static string BTA_GRUPPE_FENSTER {
            get {
                return ResourceManager.GetString("BTA_GRUPPE_FENSTER", resourceCulture);
            }
        }
        
        public static string BTA_GRUPPE_STRAHLUNG {
            get {
                return ResourceManager.GetString("BTA_GRUPPE_STRAHLUNG", resourceCulture);
            }
        }
        
        public static string BTA_HERLEITUNG_TBT {
            get {
                return ResourceManager.GetString("BTA_HERLEITUNG_TBT", resourceCulture);
            }
        }
        
        public static string BTA_HERLEITUNG_U {
            get {
                return ResourceManager.GetString("BTA_HERLEITUNG_U", resourceCulture);
            }
        }
        
        public static string BTA_HINWEIS_FEHLERSCHRANKE {
            get {
                return ResourceManager.GetString("BTA_HINWEIS_FEHLERSCHRANKE", resourceCulture);
            }
        }
        
        public static string BTA_HINWEIS_LUFTSCHICHT {
            get {
                return ResourceManager.GetString("BTA_HINWEIS_LUFTSCHICHT", resourceCulture);
            }
        }
        
        public static string BTA_KEINE_ANSICHT {
            get {
                return ResourceManager.GetString("BTA_KEINE_ANSICHT", resourceCulture);
            }
        }
        
        public static string BTA_KZ_C {
            get {
                return ResourceManager.GetString("BTA_KZ_C", resourceCulture);
            }
        }
        
        public static string BTA_KZ_R {
            get {
                return ResourceManager.GetString("BTA_KZ_R", resourceCulture);
            }
        }
        
        public static string BTA_KZ_U {
            get {
                return ResourceManager.GetString("BTA_KZ_U", resourceCulture);
            }
        }
        
        public static string BTA_LBL_ABSORPTION {
            get {
                return ResourceManager.GetString("BTA_LBL_ABSORPTION", resourceCulture);
            }
        }
        
        public static string BTA_LBL_BAUSTOFF {
            get {
                return ResourceManager.GetString("BTA_LBL_BAUSTOFF", resourceCulture);
            }
        }
        
        public static string BTA_LBL_BAUTEILART {
            get {
                return ResourceManager.GetString("BTA_LBL_BAUTEILART", resourceCulture);
            }
        }
        
        public static string BTA_LBL_BESCHREIBUNG {
            get {
                return ResourceManager.GetString("BTA_LBL_BESCHREIBUNG", resourceCulture);
            }
        }
        
        public static string BTA_LBL_BEZEICHNER {
            get {
                return ResourceManager.GetString("BTA_LBL_BEZEICHNER", resourceCulture);
            }
        }
        
        public static string BTA_LBL_EMISSION {
            get {
                return ResourceManager.GetString("BTA_LBL_EMISSION", resourceCulture);
            }
        }
        
        public static string BTA_LBL_GWERT {
            get {
                return ResourceManager.GetString("BTA_LBL_GWERT", resourceCulture);
            }
        }
        
        public static string BTA_LBL_HERKUNFT {
            get {
                return ResourceManager.GetString("BTA_LBL_HERKUNFT", resourceCulture);
            }
        }
        
        public static string BTA_LBL_LUFTSCHICHT {
            get {
                return ResourceManager.GetString("BTA_LBL_LUFTSCHICHT", resourceCulture);
            }
        }
        
        public static string BTA_LBL_PSI_GLASRAND {
            get {
                return ResourceManager.GetString("BTA_LBL_PSI_GLASRAND", resourceCulture);
            }
        }
        
        public static string BTA_LBL_QUELLE {
            get {
                return ResourceManager.GetString("BTA_LBL_QUELLE", resourceCulture);
            }
        }
        
        public static string BTA_LBL_QUELLKENNUNG {
            get {
                return ResourceManager.GetString("BTA_LBL_QUELLKENNUNG", resourceCulture);
            }
        }
        
        public static string BTA_LBL_RAHMENANTEIL {
            get {
                return ResourceManager.GetString("BTA_LBL_RAHMENANTEIL", resourceCulture);
            }
        }
        
        public static string BTA_LBL_SCHICHT {
            get {
                return ResourceManager.GetString("BTA_LBL_SCHICHT", resourceCulture);
            }
        }
        
        public static string BTA_LBL_UF {
            get {
                return ResourceManager.GetString("BTA_LBL_UF", resourceCulture);
            }
        }
        
        public static string BTA_LBL_UG {
            get {
                return ResourceManager.GetString("BTA_LBL_UG", resourceCulture);
            }
        }
        
        public static string BTA_LEER {
            get {
                return ResourceManager.GetString("BTA_LEER", resourceCulture);
            }
        }
        
        public static string BTA_LEER_SCHICHTEN {
            get {
                return ResourceManager.GetString("BTA_LEER_SCHICHTEN", resourceCulture);
            }
        }
        
        public static string BTA_MSG_ANGELEGT {
            get {
                return ResourceManager.GetString("BTA_MSG_ANGELEGT", resourceCulture);
            }
        }
        
        public static string BTA_MSG_FEHLER {
            get {
                return ResourceManager.GetString("BTA_MSG_FEHLER", resourceCulture);
            }
        }
        
        public static string BTA_MSG_GELOESCHT {
            get {
                return ResourceManager.GetString("BTA_MSG_GELOESCHT", resourceCulture);
            }
        }
        
        public static string BTA_MSG_NAME_BELEGT {
            get {
                return ResourceManager.GetString("BTA_MSG_NAME_BELEGT", resourceCulture);
            }
        }
        
        public static string BTA_PLATZHALTER_STRAHLUNG {
            get {
                return ResourceManager.GetString("BTA_PLATZHALTER_STRAHLUNG", resourceCulture);
            }
        }
        
        public static string BTA_RASTER {
            get {
                return ResourceManager.GetString("BTA_RASTER", resourceCulture);
            }
        }
        
        public static string BTA_RICHTUNG {
            get {
                return ResourceManager.GetString("BTA_RICHTUNG", resourceCulture);
            }
        }
        
        public static string BTA_R_OFFEN {
            get {
                return ResourceManager.GetString("BTA_R_OFFEN", resourceCulture);
            }
        }
        
        public static string BTA_R_SCHICHT {
            get {
                return ResourceManager.GetString("BTA_R_SCHICHT", resourceCulture);
            }
        }
        
        public static string BTA_SCHICHTEN_EINS {
            get {
                return ResourceManager.GetString("BTA_SCHICHTEN_EINS", resourceCulture);
            }
        }
        
        public static string BTA_SCHICHTEN_ZAHL {
            get {
                return ResourceManager.GetString("BTA_SCHICHTEN_ZAHL", resourceCulture);
            }
        }
        
        public static string BTA_SP_ABSCHNITT {
            get {
                return ResourceManager.GetString("BTA_SP_ABSCHNITT", resourceCulture);
            }
        }
        
        public static string BTA_SP_CP {
            get {
                return ResourceManager.GetString("BTA_SP_CP", resourceCulture);
            }
        }
        
        public static string BTA_SP_DICKE {
            get {
                return ResourceManager.GetString("BTA_SP_DICKE", resourceCulture);
            }
        }
        
        public static string BTA_SP_FLAECHENANTEIL {
            get {
                return ResourceManager.GetString("BTA_SP_FLAECHENANTEIL", resourceCulture);
            }
        }
        
        public static string BTA_SP_LAMBDA {
            get {
                return ResourceManager.GetString("BTA_SP_LAMBDA", resourceCulture);
            }
        }
        
        public static string BTA_SP_RHO {
            get {
                return ResourceManager.GetString("BTA_SP_RHO", resourceCulture);
            }
        }
        
        public static string BTA_STAFFEL_BAUWEISE_LEICHT {
            get {
                return ResourceManager.GetString("BTA_STAFFEL_BAUWEISE_LEICHT", resourceCulture);
            }
        }
        
        public static string BTA_STAFFEL_BAUWEISE_MASSIV {
            get {
                return ResourceManager.GetString("BTA_STAFFEL_BAUWEISE_MASSIV", resourceCulture);
            }
        }
        
        public static string BTA_STAFFEL_HERK_MANUELL {
            get {
                return ResourceManager.GetString("BTA_STAFFEL_HERK_MANUELL", resourceCulture);
            }
        }
        
        public static string BTA_STAFFEL_HERK_QUELLE {
            get {
                return ResourceManager.GetString("BTA_STAFFEL_HERK_QUELLE", resourceCulture);
            }
        }
        
        public static string BTA_STAFFEL_HERK_TEILKATALOG {
            get {
                return ResourceManager.GetString("BTA_STAFFEL_HERK_TEILKATALOG", resourceCulture);
            }
        }
        
        public static string BTA_STAFFEL_HERK_U_BAND {
            get {
                return ResourceManager.GetString("BTA_STAFFEL_HERK_U_BAND", resourceCulture);
            }
        }
        
        public static string BTA_STAFFEL_JEDER_RAND {
            get {
                return ResourceManager.GetString("BTA_STAFFEL_JEDER_RAND", resourceCulture);
            }
        }
        
        public static string BTA_STAFFEL_JEDE_BAUWEISE {
            get {
                return ResourceManager.GetString("BTA_STAFFEL_JEDE_BAUWEISE", resourceCulture);
            }
        }
        
        public static string BTA_STAFFEL_JEDE_KLASSE {
            get {
                return ResourceManager.GetString("BTA_STAFFEL_JEDE_KLASSE", resourceCulture);
            }
        }
        
        public static string BTA_STAFFEL_KLASSE_EINE {
            get {
                return ResourceManager.GetString("BTA_STAFFEL_KLASSE_EINE", resourceCulture);
            }
        }
        
        public static string BTA_STAFFEL_KLASSE_OFFEN {
            get {
                return ResourceManager.GetString("BTA_STAFFEL_KLASSE_OFFEN", resourceCulture);
            }
        }
        
        public static string BTA_STAFFEL_KLASSE_SPANNE {
            get {
                return ResourceManager.GetString("BTA_STAFFEL_KLASSE_SPANNE", resourceCulture);
            }
        }
        
        public static string BTA_STAFFEL_LBL_BAUWEISE {
            get {
                return ResourceManager.GetString("BTA_STAFFEL_LBL_BAUWEISE", resourceCulture);
            }
        }
        
        public static string BTA_STAFFEL_LBL_GILT {
            get {
                return ResourceManager.GetString("BTA_STAFFEL_LBL_GILT", resourceCulture);
            }
        }
        
        public static string BTA_STAFFEL_LBL_HERKUNFT {
            get {
                return ResourceManager.GetString("BTA_STAFFEL_LBL_HERKUNFT", resourceCulture);
            }
        }
        
        public static string BTA_STAFFEL_LBL_KLASSE_BIS {
            get {
                return ResourceManager.GetString("BTA_STAFFEL_LBL_KLASSE_BIS", resourceCulture);
            }
        }
        
        public static string BTA_STAFFEL_LBL_KLASSE_VON {
            get {
                return ResourceManager.GetString("BTA_STAFFEL_LBL_KLASSE_VON", resourceCulture);
            }
        }
        
        public static string BTA_STAFFEL_LBL_RAND {
            get {
                return ResourceManager.GetString("BTA_STAFFEL_LBL_RAND", resourceCulture);
            }
        }
        
        public static string BTA_STRAHLUNG_HINWEIS {
            get {
                return ResourceManager.GetString("BTA_STRAHLUNG_HINWEIS", resourceCulture);
            }
        }
        
        public static string BTA_SUMME_C {
            get {
                return ResourceManager.GetString("BTA_SUMME_C", resourceCulture);
            }
        }
        
        public static string BTA_SUMME_FEHLERSCHRANKE {
            get {
                return ResourceManager.GetString("BTA_SUMME_FEHLERSCHRANKE", resourceCulture);
            }
        }
        
        public static string BTA_SUMME_OFFEN {
            get {
                return ResourceManager.GetString("BTA_SUMME_OFFEN", resourceCulture);
            }
        }
        
        public static string BTA_SUMME_R {
            get {
                return ResourceManager.GetString("BTA_SUMME_R", resourceCulture);
            }
        }
        
        public static string BTA_SUMME_RSE {
            get {
                return ResourceManager.GetString("BTA_SUMME_RSE", resourceCulture);
            }
        }
        
        public static string BTA_SUMME_RSI {
            get {
                return ResourceManager.GetString("BTA_SUMME_RSI", resourceCulture);
            }
        }
        
        public static string BTA_SUMME_RT {
            get {
                return ResourceManager.GetString("BTA_SUMME_RT", resourceCulture);
            }
        }
        
        public static string BTA_SUMME_RT_MITTEL {
            get {
                return ResourceManager.GetString("BTA_SUMME_RT_MITTEL", resourceCulture);
            }
        }
        
        public static string BTA_SUMME_RT_OBEN {
            get {
                return ResourceManager.GetString("BTA_SUMME_RT_OBEN", resourceCulture);
            }
        }
        
        public static string BTA_SUMME_RT_UNTEN {
            get {
                return ResourceManager.GetString("BTA_SUMME_RT_UNTEN", resourceCulture);
            }
        }
        
        public static string BTA_SUMME_TBT {
            get {
                return ResourceManager.GetString("BTA_SUMME_TBT", resourceCulture);
            }
        }
        
        public static string BTA_SUMME_TBT_OFFEN {
            get {
                return ResourceManager.GetString("BTA_SUMME_TBT_OFFEN", resourceCulture);
            }
        }
        
        public static string BTA_SUMME_U {
            get {
                return ResourceManager.GetString("BTA_SUMME_U", resourceCulture);
            }
        }
        
        public static string BTA_TITEL {
            get {
                return ResourceManager.GetString("BTA_TITEL", resourceCulture);
            }
        }
        
        public static string BTA_TITEL_NEU {
            get {
                return ResourceManager.GetString("BTA_TITEL_NEU", resourceCulture);
            }
        }
        
        public static string BTA_WER_AUFBAU {
            get {
                return ResourceManager.GetString("BTA_WER_AUFBAU", resourceCulture);
            }
        }
        
        public static string BTDLG_GRP_AUFBAU {
            get {
                return ResourceManager.GetString("BTDLG_GRP_AUFBAU", resourceCulture);
            }
        }
        
        public static string BTDLG_HINWEIS_KATALOG {
            get {
                return ResourceManager.GetString("BTDLG_HINWEIS_KATALOG", resourceCulture);
            }
        }
        
        public static string BTDLG_KATALOG_WAHL {
            get {
                return ResourceManager.GetString("BTDLG_KATALOG_WAHL", resourceCulture);
            }
        }
        
        public static string BTDLG_LBL_ABSORPTION {
            get {
                return ResourceManager.GetString("BTDLG_LBL_ABSORPTION", resourceCulture);
            }
        }
        
        public static string BTDLG_LBL_ART {
            get {
                return ResourceManager.GetString("BTDLG_LBL_ART", resourceCulture);
            }
        }
        
        public static string BTDLG_LBL_AUFBAU_PROJEKT {
            get {
                return ResourceManager.GetString("BTDLG_LBL_AUFBAU_PROJEKT", resourceCulture);
            }
        }
        
        public static string BTDLG_LBL_AZIMUT {
            get {
                return ResourceManager.GetString("BTDLG_LBL_AZIMUT", resourceCulture);
            }
        }
        
        public static string BTDLG_LBL_BEZEICHNUNG {
            get {
                return ResourceManager.GetString("BTDLG_LBL_BEZEICHNUNG", resourceCulture);
            }
        }
        
        public static string BTDLG_LBL_EMISSION {
            get {
                return ResourceManager.GetString("BTDLG_LBL_EMISSION", resourceCulture);
            }
        }
        
        public static string BTDLG_LBL_FLAECHE {
            get {
                return ResourceManager.GetString("BTDLG_LBL_FLAECHE", resourceCulture);
            }
        }
        
        public static string BTDLG_LBL_GWERT {
            get {
                return ResourceManager.GetString("BTDLG_LBL_GWERT", resourceCulture);
            }
        }
        
        public static string BTDLG_LBL_KAPAZITAET {
            get {
                return ResourceManager.GetString("BTDLG_LBL_KAPAZITAET", resourceCulture);
            }
        }
        
        public static string BTDLG_LBL_NACHBARZONE {
            get {
                return ResourceManager.GetString("BTDLG_LBL_NACHBARZONE", resourceCulture);
            }
        }
        
        public static string BTDLG_LBL_NEIGUNG {
            get {
                return ResourceManager.GetString("BTDLG_LBL_NEIGUNG", resourceCulture);
            }
        }
        
        public static string BTDLG_LBL_PSIL {
            get {
                return ResourceManager.GetString("BTDLG_LBL_PSIL", resourceCulture);
            }
        }
        
        public static string BTDLG_LBL_RAHMEN {
            get {
                return ResourceManager.GetString("BTDLG_LBL_RAHMEN", resourceCulture);
            }
        }
        
        public static string BTDLG_LBL_RAND {
            get {
                return ResourceManager.GetString("BTDLG_LBL_RAND", resourceCulture);
            }
        }
        
        public static string BTDLG_LBL_SS_AUTOMATIK {
            get {
                return ResourceManager.GetString("BTDLG_LBL_SS_AUTOMATIK", resourceCulture);
            }
        }
        
        public static string BTDLG_LBL_SS_FC_DIFFUS {
            get {
                return ResourceManager.GetString("BTDLG_LBL_SS_FC_DIFFUS", resourceCulture);
            }
        }
        
        public static string BTDLG_LBL_SS_FC_DIREKT {
            get {
                return ResourceManager.GetString("BTDLG_LBL_SS_FC_DIREKT", resourceCulture);
            }
        }
        
        public static string BTDLG_LBL_SS_HEIZTAG {
            get {
                return ResourceManager.GetString("BTDLG_LBL_SS_HEIZTAG", resourceCulture);
            }
        }
        
        public static string BTDLG_LBL_SS_SCHWELLE {
            get {
                return ResourceManager.GetString("BTDLG_LBL_SS_SCHWELLE", resourceCulture);
            }
        }
        
        public static string BTDLG_LBL_SS_STEUERUNG {
            get {
                return ResourceManager.GetString("BTDLG_LBL_SS_STEUERUNG", resourceCulture);
            }
        }
        
        public static string BTDLG_LBL_TEMPERATURFAKTOR {
            get {
                return ResourceManager.GetString("BTDLG_LBL_TEMPERATURFAKTOR", resourceCulture);
            }
        }
        
        public static string BTDLG_LBL_UWERT {
            get {
                return ResourceManager.GetString("BTDLG_LBL_UWERT", resourceCulture);
            }
        }
        
        public static string BTDLG_LBL_VERSCHATTUNG {
            get {
                return ResourceManager.GetString("BTDLG_LBL_VERSCHATTUNG", resourceCulture);
            }
        }
        
        public static string BTDLG_LBL_ZUORDNUNG {
            get {
                return ResourceManager.GetString("BTDLG_LBL_ZUORDNUNG", resourceCulture);
            }
        }
        
        public static string BTDLG_OHNE_AUFBAU {
            get {
                return ResourceManager.GetString("BTDLG_OHNE_AUFBAU", resourceCulture);
            }
        }
        
        public static string BTDLG_PLATZHALTER_SS_FC_DIFFUS {
            get {
                return ResourceManager.GetString("BTDLG_PLATZHALTER_SS_FC_DIFFUS", resourceCulture);
            }
        }
        
        public static string BTDLG_PLATZHALTER_SS_FC_DIREKT {
            get {
                return ResourceManager.GetString("BTDLG_PLATZHALTER_SS_FC_DIREKT", resourceCulture);
            }
        }
        
        public static string BTDLG_PLATZHALTER_SS_SCHWELLE {
            get {
                return ResourceManager.GetString("BTDLG_PLATZHALTER_SS_SCHWELLE", resourceCulture);
            }
        }
        
        public static string BTDLG_PLATZHALTER_STRAHLUNG {
            get {
                return ResourceManager.GetString("BTDLG_PLATZHALTER_STRAHLUNG", resourceCulture);
            }
        }
        
        public static string BTDLG_RAND_AUSSENLUFT {
            get {
                return ResourceManager.GetString("BTDLG_RAND_AUSSENLUFT", resourceCulture);
            }
        }
        
        public static string BTDLG_RAND_ERDREICH {
            get {
                return ResourceManager.GetString("BTDLG_RAND_ERDREICH", resourceCulture);
            }
        }
        
        public static string BTDLG_RAND_UNBEHEIZT {
            get {
                return ResourceManager.GetString("BTDLG_RAND_UNBEHEIZT", resourceCulture);
            }
        }
        
        public static string BTDLG_RAND_VORGABE_AUSSEN {
            get {
                return ResourceManager.GetString("BTDLG_RAND_VORGABE_AUSSEN", resourceCulture);
            }
        }
        
        public static string BTDLG_RAND_VORGABE_INNEN {
            get {
                return ResourceManager.GetString("BTDLG_RAND_VORGABE_INNEN", resourceCulture);
            }
        }
        
        public static string BTDLG_RAND_ZONE {
            get {
                return ResourceManager.GetString("BTDLG_RAND_ZONE", resourceCulture);
            }
        }
        
        public static string BTDLG_SONNENSCHUTZ_GESPERRT {
            get {
                return ResourceManager.GetString("BTDLG_SONNENSCHUTZ_GESPERRT", resourceCulture);
            }
        }
        
        public static string BTDLG_SONNENSCHUTZ_HERKUNFT {
            get {
                return ResourceManager.GetString("BTDLG_SONNENSCHUTZ_HERKUNFT", resourceCulture);
            }
        }
        
        public static string BTDLG_SONNENSCHUTZ_OHNE {
            get {
                return ResourceManager.GetString("BTDLG_SONNENSCHUTZ_OHNE", resourceCulture);
            }
        }
        
        public static string BTDLG_SS_AUS_KATALOG {
            get {
                return ResourceManager.GetString("BTDLG_SS_AUS_KATALOG", resourceCulture);
            }
        }
        
        public static string BTDLG_SS_AUTOMATIK_JA {
            get {
                return ResourceManager.GetString("BTDLG_SS_AUTOMATIK_JA", resourceCulture);
            }
        }
        
        public static string BTDLG_SS_AUTOMATIK_NEIN {
            get {
                return ResourceManager.GetString("BTDLG_SS_AUTOMATIK_NEIN", resourceCulture);
            }
        }
        
        public static string BTDLG_SS_AUTOMATIK_VORGABE {
            get {
                return ResourceManager.GetString("BTDLG_SS_AUTOMATIK_VORGABE", resourceCulture);
            }
        }
        
        public static string BTDLG_SS_GEBAEUDE_NICHTWOHN {
            get {
                return ResourceManager.GetString("BTDLG_SS_GEBAEUDE_NICHTWOHN", resourceCulture);
            }
        }
        
        public static string BTDLG_SS_GEBAEUDE_WOHN {
            get {
                return ResourceManager.GetString("BTDLG_SS_GEBAEUDE_WOHN", resourceCulture);
            }
        }
        
        public static string BTDLG_SS_HEIZTAG_GEBAEUDE {
            get {
                return ResourceManager.GetString("BTDLG_SS_HEIZTAG_GEBAEUDE", resourceCulture);
            }
        }
        
        public static string BTDLG_SS_HEIZTAG_JA {
            get {
                return ResourceManager.GetString("BTDLG_SS_HEIZTAG_JA", resourceCulture);
            }
        }
        
        public static string BTDLG_SS_HEIZTAG_NEIN {
            get {
                return ResourceManager.GetString("BTDLG_SS_HEIZTAG_NEIN", resourceCulture);
            }
        }
        
        public static string BTDLG_SS_HEIZTAG_OFFEN_ZEILE {
            get {
                return ResourceManager.GetString("BTDLG_SS_HEIZTAG_OFFEN_ZEILE", resourceCulture);
            }
        }
        
        public static string BTDLG_SS_HEIZTAG_STRAHLUNG_ZEILE {
            get {
                return ResourceManager.GetString("BTDLG_SS_HEIZTAG_STRAHLUNG_ZEILE", resourceCulture);
            }
        }
        
        public static string BTDLG_SS_KATALOG_ABBRECHEN {
            get {
                return ResourceManager.GetString("BTDLG_SS_KATALOG_ABBRECHEN", resourceCulture);
            }
        }
        
        public static string BTDLG_SS_KATALOG_HINWEIS {
            get {
                return ResourceManager.GetString("BTDLG_SS_KATALOG_HINWEIS", resourceCulture);
            }
        }
        
        public static string BTDLG_SS_KATALOG_LEER {
            get {
                return ResourceManager.GetString("BTDLG_SS_KATALOG_LEER", resourceCulture);
            }
        }
        
        public static string BTDLG_SS_KATALOG_NICHT_BEDIENBAR {
            get {
                return ResourceManager.GetString("BTDLG_SS_KATALOG_NICHT_BEDIENBAR", resourceCulture);
            }
        }
        
        public static string BTDLG_SS_KATALOG_TITEL {
            get {
                return ResourceManager.GetString("BTDLG_SS_KATALOG_TITEL", resourceCulture);
            }
        }
        
        public static string BTDLG_SS_KATALOG_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("BTDLG_SS_KATALOG_UEBERNEHMEN", resourceCulture);
            }
        }
        
        public static string BTDLG_SS_KATALOG_WAHL {
            get {
                return ResourceManager.GetString("BTDLG_SS_KATALOG_WAHL", resourceCulture);
            }
        }
        
        public static string BTDLG_SS_QUELLE_GEBAEUDE {
            get {
                return ResourceManager.GetString("BTDLG_SS_QUELLE_GEBAEUDE", resourceCulture);
            }
        }
        
        public static string BTDLG_SS_QUELLE_GESETZT {
            get {
                return ResourceManager.GetString("BTDLG_SS_QUELLE_GESETZT", resourceCulture);
            }
        }
        
        public static string BTDLG_SS_SCHWELLE_GESETZT {
            get {
                return ResourceManager.GetString("BTDLG_SS_SCHWELLE_GESETZT", resourceCulture);
            }
        }
        
        public static string BTDLG_SS_SCHWELLE_NORM {
            get {
                return ResourceManager.GetString("BTDLG_SS_SCHWELLE_NORM", resourceCulture);
            }
        }
        
        public static string BTDLG_SS_SCHWELLE_OHNE_AZIMUT {
            get {
                return ResourceManager.GetString("BTDLG_SS_SCHWELLE_OHNE_AZIMUT", resourceCulture);
            }
        }
        
        public static string BTDLG_SS_SEKTOREN {
            get {
                return ResourceManager.GetString("BTDLG_SS_SEKTOREN", resourceCulture);
            }
        }
        
        public static string BTDLG_SS_STEUERUNG_DAUERND {
            get {
                return ResourceManager.GetString("BTDLG_SS_STEUERUNG_DAUERND", resourceCulture);
            }
        }
        
        public static string BTDLG_SS_STEUERUNG_STRAHLUNG {
            get {
                return ResourceManager.GetString("BTDLG_SS_STEUERUNG_STRAHLUNG", resourceCulture);
            }
        }
        
        public static string BTDLG_SS_VON_HAND_WOCHENENDE_ZEILE {
            get {
                return ResourceManager.GetString("BTDLG_SS_VON_HAND_WOCHENENDE_ZEILE", resourceCulture);
            }
        }
        
        public static string BTDLG_SS_VON_HAND_ZEILE {
            get {
                return ResourceManager.GetString("BTDLG_SS_VON_HAND_ZEILE", resourceCulture);
            }
        }
        
        public static string BTDLG_TEMPERATURFAKTOR_GESPERRT {
            get {
                return ResourceManager.GetString("BTDLG_TEMPERATURFAKTOR_GESPERRT", resourceCulture);
            }
        }
        
        public static string BTDLG_TEMPERATURFAKTOR_HERKUNFT {
            get {
                return ResourceManager.GetString("BTDLG_TEMPERATURFAKTOR_HERKUNFT", resourceCulture);
            }
        }
        
        public static string BTDLG_TEMPERATURFAKTOR_LEER {
            get {
                return ResourceManager.GetString("BTDLG_TEMPERATURFAKTOR_LEER", resourceCulture);
            }
        }
        
        public static string BTDLG_TITEL {
            get {
                return ResourceManager.GetString("BTDLG_TITEL", resourceCulture);
            }
        }
        
        public static string BTDLG_TITEL_NEU {
            get {
                return ResourceManager.GetString("BTDLG_TITEL_NEU", resourceCulture);
            }
        }
        
        public static string BTDLG_UHK_GBXML {
            get {
                return ResourceManager.GetString("BTDLG_UHK_GBXML", resourceCulture);
            }
        }
        
        public static string BTDLG_UHK_IFC {
            get {
                return ResourceManager.GetString("BTDLG_UHK_IFC", resourceCulture);
            }
        }
        
        public static string BTDLG_UHK_KATALOG {
            get {
                return ResourceManager.GetString("BTDLG_UHK_KATALOG", resourceCulture);
            }
        }
        
        public static string BTDLG_UHK_MANUELL {
            get {
                return ResourceManager.GetString("BTDLG_UHK_MANUELL", resourceCulture);
            }
        }
        
        public static string BTDLG_UHK_SQPROJ {
            get {
                return ResourceManager.GetString("BTDLG_UHK_SQPROJ", resourceCulture);
            }
        }
        
        public static string BTDLG_UHK_VORGABE {
            get {
                return ResourceManager.GetString("BTDLG_UHK_VORGABE", resourceCulture);
            }
        }
        
        public static string BTDLG_ZEILE_FENSTER {
            get {
                return ResourceManager.GetString("BTDLG_ZEILE_FENSTER", resourceCulture);
            }
        }
        
        public static string BTDLG_ZEILE_ZONE {
            get {
                return ResourceManager.GetString("BTDLG_ZEILE_ZONE", resourceCulture);
            }
        }
        
        public static string BTDLG_ZUORDNUNG_AUTO {
            get {
                return ResourceManager.GetString("BTDLG_ZUORDNUNG_AUTO", resourceCulture);
            }
        }
        
        public static string BTDLG_ZUORDNUNG_AW {
            get {
                return ResourceManager.GetString("BTDLG_ZUORDNUNG_AW", resourceCulture);
            }
        }
        
        public static string BTDLG_ZUORDNUNG_IW {
            get {
                return ResourceManager.GetString("BTDLG_ZUORDNUNG_IW", resourceCulture);
            }
        }
        
        public static string BTE_ABGLEICH_QUELLE {
            get {
                return ResourceManager.GetString("BTE_ABGLEICH_QUELLE", resourceCulture);
            }
        }
        
        public static string BTE_AMPEL_GRUEN {
            get {
                return ResourceManager.GetString("BTE_AMPEL_GRUEN", resourceCulture);
            }
        }
    }
}
