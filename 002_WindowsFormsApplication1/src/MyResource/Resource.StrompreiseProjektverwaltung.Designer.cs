namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {
        
        public static string PEAK_SP_KAPPUNG {
            get {
                return ResourceManager.GetString("PEAK_SP_KAPPUNG", resourceCulture);
            }
        }
        
        public static string PEAK_SP_MONAT {
            get {
                return ResourceManager.GetString("PEAK_SP_MONAT", resourceCulture);
            }
        }
        
        public static string PEAK_SP_NEU {
            get {
                return ResourceManager.GetString("PEAK_SP_NEU", resourceCulture);
            }
        }
        
        public static string PEAK_SP_WERT {
            get {
                return ResourceManager.GetString("PEAK_SP_WERT", resourceCulture);
            }
        }
        
        public static string PEAK_TAB_CHART {
            get {
                return ResourceManager.GetString("PEAK_TAB_CHART", resourceCulture);
            }
        }
        
        public static string PEAK_TAB_KENNZAHLEN {
            get {
                return ResourceManager.GetString("PEAK_TAB_KENNZAHLEN", resourceCulture);
            }
        }
        
        public static string PEAK_TAB_MONATE {
            get {
                return ResourceManager.GetString("PEAK_TAB_MONATE", resourceCulture);
            }
        }
        
        public static string PEAK_TITEL {
            get {
                return ResourceManager.GetString("PEAK_TITEL", resourceCulture);
            }
        }
        
        public static string PEAK_TITEL_DATEI {
            get {
                return ResourceManager.GetString("PEAK_TITEL_DATEI", resourceCulture);
            }
        }
        
        public static string PGW_RASTER_UNBEKANNT {
            get {
                return ResourceManager.GetString("PGW_RASTER_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string PGW_WERT_KEINE_ZAHL {
            get {
                return ResourceManager.GetString("PGW_WERT_KEINE_ZAHL", resourceCulture);
            }
        }
        
        public static string PGW_WERT_LEER {
            get {
                return ResourceManager.GetString("PGW_WERT_LEER", resourceCulture);
            }
        }
        
        public static string PGW_WERT_NEGATIV {
            get {
                return ResourceManager.GetString("PGW_WERT_NEGATIV", resourceCulture);
            }
        }
        
        public static string PKOPF_HINWEIS {
            get {
                return ResourceManager.GetString("PKOPF_HINWEIS", resourceCulture);
            }
        }
        
        public static string PKOPF_KOPF {
            get {
                return ResourceManager.GetString("PKOPF_KOPF", resourceCulture);
            }
        }
        
        public static string PKOPF_LBL_AENDERUNG {
            get {
                return ResourceManager.GetString("PKOPF_LBL_AENDERUNG", resourceCulture);
            }
        }
        
        public static string PKOPF_LBL_BEARBEITER {
            get {
                return ResourceManager.GetString("PKOPF_LBL_BEARBEITER", resourceCulture);
            }
        }
        
        public static string PKOPF_LBL_BESCHREIBUNG {
            get {
                return ResourceManager.GetString("PKOPF_LBL_BESCHREIBUNG", resourceCulture);
            }
        }
        
        public static string PKOPF_LBL_ERSTELLT {
            get {
                return ResourceManager.GetString("PKOPF_LBL_ERSTELLT", resourceCulture);
            }
        }
        
        public static string PKOPF_LBL_KLIMA {
            get {
                return ResourceManager.GetString("PKOPF_LBL_KLIMA", resourceCulture);
            }
        }
        
        public static string PKOPF_LBL_KUNDE {
            get {
                return ResourceManager.GetString("PKOPF_LBL_KUNDE", resourceCulture);
            }
        }
        
        public static string PKOPF_LBL_NAME {
            get {
                return ResourceManager.GetString("PKOPF_LBL_NAME", resourceCulture);
            }
        }
        
        public static string PKOPF_TITEL {
            get {
                return ResourceManager.GetString("PKOPF_TITEL", resourceCulture);
            }
        }
        
        public static string PREIS_BTN_IN_ARBEITSPREIS {
            get {
                return ResourceManager.GetString("PREIS_BTN_IN_ARBEITSPREIS", resourceCulture);
            }
        }
        
        public static string PREIS_BTN_REST {
            get {
                return ResourceManager.GetString("PREIS_BTN_REST", resourceCulture);
            }
        }
        
        public static string PREIS_CHART_ACHSE_PREIS {
            get {
                return ResourceManager.GetString("PREIS_CHART_ACHSE_PREIS", resourceCulture);
            }
        }
        
        public static string PREIS_CHART_SERIE_KOSTENPROFIL {
            get {
                return ResourceManager.GetString("PREIS_CHART_SERIE_KOSTENPROFIL", resourceCulture);
            }
        }
        
        public static string PREIS_GRUPPE_BESCHAFFUNG {
            get {
                return ResourceManager.GetString("PREIS_GRUPPE_BESCHAFFUNG", resourceCulture);
            }
        }
        
        public static string PREIS_GRUPPE_DETAILS {
            get {
                return ResourceManager.GetString("PREIS_GRUPPE_DETAILS", resourceCulture);
            }
        }
        
        public static string PREIS_GRUPPE_NETZ {
            get {
                return ResourceManager.GetString("PREIS_GRUPPE_NETZ", resourceCulture);
            }
        }
        
        public static string PREIS_GRUPPE_STEUERN {
            get {
                return ResourceManager.GetString("PREIS_GRUPPE_STEUERN", resourceCulture);
            }
        }
        
        public static string PREIS_HINWEIS_ARBEITSPREIS_NULL {
            get {
                return ResourceManager.GetString("PREIS_HINWEIS_ARBEITSPREIS_NULL", resourceCulture);
            }
        }
        
        public static string PREIS_HINWEIS_KATALOGPREIS {
            get {
                return ResourceManager.GetString("PREIS_HINWEIS_KATALOGPREIS", resourceCulture);
            }
        }
        
        public static string PREIS_HINWEIS_KEINE_SPOTREIHE {
            get {
                return ResourceManager.GetString("PREIS_HINWEIS_KEINE_SPOTREIHE", resourceCulture);
            }
        }
        
        public static string PREIS_HINWEIS_KEINE_VERGUETUNG_BHKW {
            get {
                return ResourceManager.GetString("PREIS_HINWEIS_KEINE_VERGUETUNG_BHKW", resourceCulture);
            }
        }
        
        public static string PREIS_HINWEIS_KEINE_VERGUETUNG_PV {
            get {
                return ResourceManager.GetString("PREIS_HINWEIS_KEINE_VERGUETUNG_PV", resourceCulture);
            }
        }
        
        public static string PREIS_HINWEIS_KEIN_PROFIL {
            get {
                return ResourceManager.GetString("PREIS_HINWEIS_KEIN_PROFIL", resourceCulture);
            }
        }
        
        public static string PREIS_HINWEIS_KEIN_STROMTRAEGER {
            get {
                return ResourceManager.GetString("PREIS_HINWEIS_KEIN_STROMTRAEGER", resourceCulture);
            }
        }
        
        public static string PREIS_HINWEIS_OHNE_HISTORIE {
            get {
                return ResourceManager.GetString("PREIS_HINWEIS_OHNE_HISTORIE", resourceCulture);
            }
        }
        
        public static string PREIS_HINWEIS_PROFIL_UNBRAUCHBAR {
            get {
                return ResourceManager.GetString("PREIS_HINWEIS_PROFIL_UNBRAUCHBAR", resourceCulture);
            }
        }
        
        public static string PREIS_HINWEIS_PV_DIALOG_FUEHRT {
            get {
                return ResourceManager.GetString("PREIS_HINWEIS_PV_DIALOG_FUEHRT", resourceCulture);
            }
        }
        
        public static string PREIS_HINWEIS_RUECKFALL_FIXPREIS {
            get {
                return ResourceManager.GetString("PREIS_HINWEIS_RUECKFALL_FIXPREIS", resourceCulture);
            }
        }
        
        public static string PREIS_HINWEIS_SPOTREIHE_LAENGE {
            get {
                return ResourceManager.GetString("PREIS_HINWEIS_SPOTREIHE_LAENGE", resourceCulture);
            }
        }
        
        public static string PREIS_HINWEIS_VERSION_SPAETER {
            get {
                return ResourceManager.GetString("PREIS_HINWEIS_VERSION_SPAETER", resourceCulture);
            }
        }
        
        public static string PREIS_IMPORT_BTN_DATEI {
            get {
                return ResourceManager.GetString("PREIS_IMPORT_BTN_DATEI", resourceCulture);
            }
        }
        
        public static string PREIS_IMPORT_BTN_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("PREIS_IMPORT_BTN_UEBERNEHMEN", resourceCulture);
            }
        }
        
        public static string PREIS_IMPORT_CHK_STAMM {
            get {
                return ResourceManager.GetString("PREIS_IMPORT_CHK_STAMM", resourceCulture);
            }
        }
        
        public static string PREIS_IMPORT_DATEIFILTER {
            get {
                return ResourceManager.GetString("PREIS_IMPORT_DATEIFILTER", resourceCulture);
            }
        }
        
        public static string PREIS_IMPORT_DOPPELSTUNDE {
            get {
                return ResourceManager.GetString("PREIS_IMPORT_DOPPELSTUNDE", resourceCulture);
            }
        }
        
        public static string PREIS_IMPORT_ERGEBNIS {
            get {
                return ResourceManager.GetString("PREIS_IMPORT_ERGEBNIS", resourceCulture);
            }
        }
        
        public static string PREIS_IMPORT_FEHLSTUNDE {
            get {
                return ResourceManager.GetString("PREIS_IMPORT_FEHLSTUNDE", resourceCulture);
            }
        }
        
        public static string PREIS_IMPORT_FREMDES_JAHR {
            get {
                return ResourceManager.GetString("PREIS_IMPORT_FREMDES_JAHR", resourceCulture);
            }
        }
        
        public static string PREIS_IMPORT_INFO {
            get {
                return ResourceManager.GetString("PREIS_IMPORT_INFO", resourceCulture);
            }
        }
        
        public static string PREIS_IMPORT_KEINE_DATEN {
            get {
                return ResourceManager.GetString("PREIS_IMPORT_KEINE_DATEN", resourceCulture);
            }
        }
        
        public static string PREIS_IMPORT_KOPF {
            get {
                return ResourceManager.GetString("PREIS_IMPORT_KOPF", resourceCulture);
            }
        }
        
        public static string PREIS_IMPORT_LABEL_BEZEICHNER {
            get {
                return ResourceManager.GetString("PREIS_IMPORT_LABEL_BEZEICHNER", resourceCulture);
            }
        }
        
        public static string PREIS_IMPORT_LABEL_DATEI {
            get {
                return ResourceManager.GetString("PREIS_IMPORT_LABEL_DATEI", resourceCulture);
            }
        }
        
        public static string PREIS_IMPORT_LABEL_PROTOKOLL {
            get {
                return ResourceManager.GetString("PREIS_IMPORT_LABEL_PROTOKOLL", resourceCulture);
            }
        }
        
        public static string PREIS_IMPORT_LUECKE {
            get {
                return ResourceManager.GetString("PREIS_IMPORT_LUECKE", resourceCulture);
            }
        }
        
        public static string PREIS_IMPORT_MEHRFACH {
            get {
                return ResourceManager.GetString("PREIS_IMPORT_MEHRFACH", resourceCulture);
            }
        }
        
        public static string PREIS_IMPORT_NEGATIV {
            get {
                return ResourceManager.GetString("PREIS_IMPORT_NEGATIV", resourceCulture);
            }
        }
        
        public static string PREIS_IMPORT_SCHALTJAHR {
            get {
                return ResourceManager.GetString("PREIS_IMPORT_SCHALTJAHR", resourceCulture);
            }
        }
        
        public static string PREIS_IMPORT_STATUS_BEREIT {
            get {
                return ResourceManager.GetString("PREIS_IMPORT_STATUS_BEREIT", resourceCulture);
            }
        }
        
        public static string PREIS_IMPORT_STATUS_GESPEICHERT {
            get {
                return ResourceManager.GetString("PREIS_IMPORT_STATUS_GESPEICHERT", resourceCulture);
            }
        }
        
        public static string PREIS_IMPORT_STATUS_NICHT_GESPEICHERT {
            get {
                return ResourceManager.GetString("PREIS_IMPORT_STATUS_NICHT_GESPEICHERT", resourceCulture);
            }
        }
        
        public static string PREIS_IMPORT_STATUS_SCHREIBT {
            get {
                return ResourceManager.GetString("PREIS_IMPORT_STATUS_SCHREIBT", resourceCulture);
            }
        }
        
        public static string PREIS_IMPORT_STATUS_UNBRAUCHBAR {
            get {
                return ResourceManager.GetString("PREIS_IMPORT_STATUS_UNBRAUCHBAR", resourceCulture);
            }
        }
        
        public static string PREIS_IMPORT_TITEL {
            get {
                return ResourceManager.GetString("PREIS_IMPORT_TITEL", resourceCulture);
            }
        }
        
        public static string PREIS_IMPORT_UNLESBAR {
            get {
                return ResourceManager.GetString("PREIS_IMPORT_UNLESBAR", resourceCulture);
            }
        }
        
        public static string PREIS_IMPORT_UNVOLLSTAENDIG {
            get {
                return ResourceManager.GetString("PREIS_IMPORT_UNVOLLSTAENDIG", resourceCulture);
            }
        }
        
        public static string PREIS_IMPORT_VOLLSTAENDIG {
            get {
                return ResourceManager.GetString("PREIS_IMPORT_VOLLSTAENDIG", resourceCulture);
            }
        }
        
        public static string PREIS_KOMP_BESCHAFFUNG {
            get {
                return ResourceManager.GetString("PREIS_KOMP_BESCHAFFUNG", resourceCulture);
            }
        }
        
        public static string PREIS_KOMP_KONZESSION {
            get {
                return ResourceManager.GetString("PREIS_KOMP_KONZESSION", resourceCulture);
            }
        }
        
        public static string PREIS_KOMP_KWKG {
            get {
                return ResourceManager.GetString("PREIS_KOMP_KWKG", resourceCulture);
            }
        }
        
        public static string PREIS_KOMP_NETZENTGELT {
            get {
                return ResourceManager.GetString("PREIS_KOMP_NETZENTGELT", resourceCulture);
            }
        }
        
        public static string PREIS_KOMP_OFFSHORE {
            get {
                return ResourceManager.GetString("PREIS_KOMP_OFFSHORE", resourceCulture);
            }
        }
        
        public static string PREIS_KOMP_STROMNEV19 {
            get {
                return ResourceManager.GetString("PREIS_KOMP_STROMNEV19", resourceCulture);
            }
        }
        
        public static string PREIS_KOMP_STROMSTEUER {
            get {
                return ResourceManager.GetString("PREIS_KOMP_STROMSTEUER", resourceCulture);
            }
        }
        
        public static string PREIS_KOMP_UMLAGEN {
            get {
                return ResourceManager.GetString("PREIS_KOMP_UMLAGEN", resourceCulture);
            }
        }
        
        public static string PREIS_KOMP_VERTRIEB {
            get {
                return ResourceManager.GetString("PREIS_KOMP_VERTRIEB", resourceCulture);
            }
        }
        
        public static string PREIS_LABEL_ARBEITSPREIS {
            get {
                return ResourceManager.GetString("PREIS_LABEL_ARBEITSPREIS", resourceCulture);
            }
        }
        
        public static string PREIS_PARAM_CHK_AUFSCHLAG {
            get {
                return ResourceManager.GetString("PREIS_PARAM_CHK_AUFSCHLAG", resourceCulture);
            }
        }
        
        public static string PREIS_PARAM_GRUPPE_PREISQUELLE {
            get {
                return ResourceManager.GetString("PREIS_PARAM_GRUPPE_PREISQUELLE", resourceCulture);
            }
        }
        
        public static string PREIS_PARAM_INFO {
            get {
                return ResourceManager.GetString("PREIS_PARAM_INFO", resourceCulture);
            }
        }
        
        public static string PREIS_PARAM_LABEL_PREISQUELLE {
            get {
                return ResourceManager.GetString("PREIS_PARAM_LABEL_PREISQUELLE", resourceCulture);
            }
        }
        
        public static string PREIS_PARAM_LABEL_PROFIL {
            get {
                return ResourceManager.GetString("PREIS_PARAM_LABEL_PROFIL", resourceCulture);
            }
        }
        
        public static string PREIS_PARAM_LABEL_REIHE {
            get {
                return ResourceManager.GetString("PREIS_PARAM_LABEL_REIHE", resourceCulture);
            }
        }
        
        public static string PREIS_PARAM_REIHE_EINTRAG {
            get {
                return ResourceManager.GetString("PREIS_PARAM_REIHE_EINTRAG", resourceCulture);
            }
        }
        
        public static string PREIS_PROFIL_BTN_ALLE_MONATE {
            get {
                return ResourceManager.GetString("PREIS_PROFIL_BTN_ALLE_MONATE", resourceCulture);
            }
        }
        
        public static string PREIS_PROFIL_BTN_ALLE_TAGE {
            get {
                return ResourceManager.GetString("PREIS_PROFIL_BTN_ALLE_TAGE", resourceCulture);
            }
        }
        
        public static string PREIS_PROFIL_BTN_TAG_EINFUEGEN {
            get {
                return ResourceManager.GetString("PREIS_PROFIL_BTN_TAG_EINFUEGEN", resourceCulture);
            }
        }
        
        public static string PREIS_PROFIL_BTN_TAG_KOPIEREN {
            get {
                return ResourceManager.GetString("PREIS_PROFIL_BTN_TAG_KOPIEREN", resourceCulture);
            }
        }
        
        public static string PREIS_PROFIL_BTN_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("PREIS_PROFIL_BTN_UEBERNEHMEN", resourceCulture);
            }
        }
        
        public static string PREIS_PROFIL_HINWEIS_ABWEICHUNG {
            get {
                return ResourceManager.GetString("PREIS_PROFIL_HINWEIS_ABWEICHUNG", resourceCulture);
            }
        }
        
        public static string PREIS_PROFIL_INFO {
            get {
                return ResourceManager.GetString("PREIS_PROFIL_INFO", resourceCulture);
            }
        }
        
        public static string PREIS_PROFIL_KOPF_MONAT {
            get {
                return ResourceManager.GetString("PREIS_PROFIL_KOPF_MONAT", resourceCulture);
            }
        }
        
        public static string PREIS_PROFIL_KOPF_WOCHE {
            get {
                return ResourceManager.GetString("PREIS_PROFIL_KOPF_WOCHE", resourceCulture);
            }
        }
        
        public static string PREIS_PROFIL_LABEL_BEZEICHNER {
            get {
                return ResourceManager.GetString("PREIS_PROFIL_LABEL_BEZEICHNER", resourceCulture);
            }
        }
        
        public static string PREIS_PROFIL_LBL_WOCHENTAG {
            get {
                return ResourceManager.GetString("PREIS_PROFIL_LBL_WOCHENTAG", resourceCulture);
            }
        }
        
        public static string PREIS_PROFIL_MSG_ALLE_TAGE {
            get {
                return ResourceManager.GetString("PREIS_PROFIL_MSG_ALLE_TAGE", resourceCulture);
            }
        }
        
        public static string PREIS_PROFIL_MSG_ERST_KOPIEREN {
            get {
                return ResourceManager.GetString("PREIS_PROFIL_MSG_ERST_KOPIEREN", resourceCulture);
            }
        }
        
        public static string PREIS_PROFIL_MSG_JANUAR {
            get {
                return ResourceManager.GetString("PREIS_PROFIL_MSG_JANUAR", resourceCulture);
            }
        }
        
        public static string PREIS_PROFIL_MSG_MONAT_UNGUELTIG {
            get {
                return ResourceManager.GetString("PREIS_PROFIL_MSG_MONAT_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string PREIS_PROFIL_MSG_NICHT_GESPEICHERT {
            get {
                return ResourceManager.GetString("PREIS_PROFIL_MSG_NICHT_GESPEICHERT", resourceCulture);
            }
        }
        
        public static string PREIS_PROFIL_MSG_STUNDE_UNGUELTIG {
            get {
                return ResourceManager.GetString("PREIS_PROFIL_MSG_STUNDE_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string PREIS_PROFIL_NEU {
            get {
                return ResourceManager.GetString("PREIS_PROFIL_NEU", resourceCulture);
            }
        }
        
        public static string PREIS_PROFIL_TAB_GRAFIK {
            get {
                return ResourceManager.GetString("PREIS_PROFIL_TAB_GRAFIK", resourceCulture);
            }
        }
        
        public static string PREIS_PROFIL_TAB_MONATSWERTE {
            get {
                return ResourceManager.GetString("PREIS_PROFIL_TAB_MONATSWERTE", resourceCulture);
            }
        }
        
        public static string PREIS_PROFIL_TAB_WOCHENWERTE {
            get {
                return ResourceManager.GetString("PREIS_PROFIL_TAB_WOCHENWERTE", resourceCulture);
            }
        }
        
        public static string PREIS_PROFIL_TITEL {
            get {
                return ResourceManager.GetString("PREIS_PROFIL_TITEL", resourceCulture);
            }
        }
        
        public static string PREIS_QUELLE_ANZEIGE_FIXPREIS {
            get {
                return ResourceManager.GetString("PREIS_QUELLE_ANZEIGE_FIXPREIS", resourceCulture);
            }
        }
        
        public static string PREIS_QUELLE_ANZEIGE_PROFIL {
            get {
                return ResourceManager.GetString("PREIS_QUELLE_ANZEIGE_PROFIL", resourceCulture);
            }
        }
        
        public static string PREIS_QUELLE_ANZEIGE_SPOTMARKT {
            get {
                return ResourceManager.GetString("PREIS_QUELLE_ANZEIGE_SPOTMARKT", resourceCulture);
            }
        }
        
        public static string PREIS_REIHE_FEHLER_SPEICHERN {
            get {
                return ResourceManager.GetString("PREIS_REIHE_FEHLER_SPEICHERN", resourceCulture);
            }
        }
        
        public static string PREIS_REIHE_OHNE_WERTE {
            get {
                return ResourceManager.GetString("PREIS_REIHE_OHNE_WERTE", resourceCulture);
            }
        }
        
        public static string PREIS_REST {
            get {
                return ResourceManager.GetString("PREIS_REST", resourceCulture);
            }
        }
        
        public static string PREIS_ST_ART_KEIN_PROD_GEWERBE {
            get {
                return ResourceManager.GetString("PREIS_ST_ART_KEIN_PROD_GEWERBE", resourceCulture);
            }
        }
        
        public static string PREIS_ST_ART_LAND_FORST {
            get {
                return ResourceManager.GetString("PREIS_ST_ART_LAND_FORST", resourceCulture);
            }
        }
        
        public static string PREIS_ST_ART_PROD_GEWERBE {
            get {
                return ResourceManager.GetString("PREIS_ST_ART_PROD_GEWERBE", resourceCulture);
            }
        }
        
        public static string PREIS_ST_EMPFOHLEN {
            get {
                return ResourceManager.GetString("PREIS_ST_EMPFOHLEN", resourceCulture);
            }
        }
        
        public static string PREIS_ST_GRUND_KEIN_JAHR {
            get {
                return ResourceManager.GetString("PREIS_ST_GRUND_KEIN_JAHR", resourceCulture);
            }
        }
        
        public static string PREIS_ST_QUELLE {
            get {
                return ResourceManager.GetString("PREIS_ST_QUELLE", resourceCulture);
            }
        }
        
        public static string PREIS_ST_QUELLE_RUECKFALL {
            get {
                return ResourceManager.GetString("PREIS_ST_QUELLE_RUECKFALL", resourceCulture);
            }
        }
        
        public static string PREIS_ST_ZWECK_REDUZIERT {
            get {
                return ResourceManager.GetString("PREIS_ST_ZWECK_REDUZIERT", resourceCulture);
            }
        }
        
        public static string PREIS_ST_ZWECK_REGELFALL {
            get {
                return ResourceManager.GetString("PREIS_ST_ZWECK_REGELFALL", resourceCulture);
            }
        }
        
        public static string PREIS_SUMME_AKTIV {
            get {
                return ResourceManager.GetString("PREIS_SUMME_AKTIV", resourceCulture);
            }
        }
        
        public static string PREIS_UMLAGEN_EINZELN {
            get {
                return ResourceManager.GetString("PREIS_UMLAGEN_EINZELN", resourceCulture);
            }
        }
        
        public static string PREIS_VERSION_KATALOG {
            get {
                return ResourceManager.GetString("PREIS_VERSION_KATALOG", resourceCulture);
            }
        }
        
        public static string PREIS_VERSION_PROJEKTEINSTELLUNG {
            get {
                return ResourceManager.GetString("PREIS_VERSION_PROJEKTEINSTELLUNG", resourceCulture);
            }
        }
        
        public static string PRJDUP_FEHLER_DUPLIZIEREN {
            get {
                return ResourceManager.GetString("PRJDUP_FEHLER_DUPLIZIEREN", resourceCulture);
            }
        }
        
        public static string PRJDUP_FEHLER_NAMEN_LEER {
            get {
                return ResourceManager.GetString("PRJDUP_FEHLER_NAMEN_LEER", resourceCulture);
            }
        }
        
        public static string PRJDUP_FEHLER_PROJEKT_LESEN {
            get {
                return ResourceManager.GetString("PRJDUP_FEHLER_PROJEKT_LESEN", resourceCulture);
            }
        }
        
        public static string PRJDUP_FEHLER_QUELLE_FEHLT {
            get {
                return ResourceManager.GetString("PRJDUP_FEHLER_QUELLE_FEHLT", resourceCulture);
            }
        }
        
        public static string PRJDUP_FEHLER_ZIEL_EXISTIERT {
            get {
                return ResourceManager.GetString("PRJDUP_FEHLER_ZIEL_EXISTIERT", resourceCulture);
            }
        }
        
        public static string PRJ_DEL_BTN_LOESCHEN {
            get {
                return ResourceManager.GetString("PRJ_DEL_BTN_LOESCHEN", resourceCulture);
            }
        }
        
        public static string PRJ_DEL_FRAGE {
            get {
                return ResourceManager.GetString("PRJ_DEL_FRAGE", resourceCulture);
            }
        }
        
        public static string PRJ_DEL_FRAGE_TITEL {
            get {
                return ResourceManager.GetString("PRJ_DEL_FRAGE_TITEL", resourceCulture);
            }
        }
        
        public static string PRJ_DEL_LBL_PROJEKT {
            get {
                return ResourceManager.GetString("PRJ_DEL_LBL_PROJEKT", resourceCulture);
            }
        }
        
        public static string PRJ_DEL_MSG_APPFEHLER {
            get {
                return ResourceManager.GetString("PRJ_DEL_MSG_APPFEHLER", resourceCulture);
            }
        }
        
        public static string PRJ_DEL_MSG_ERFOLG {
            get {
                return ResourceManager.GetString("PRJ_DEL_MSG_ERFOLG", resourceCulture);
            }
        }
        
        public static string PRJ_DEL_MSG_ERFOLG_TITEL {
            get {
                return ResourceManager.GetString("PRJ_DEL_MSG_ERFOLG_TITEL", resourceCulture);
            }
        }
        
        public static string PRJ_DEL_TITEL {
            get {
                return ResourceManager.GetString("PRJ_DEL_TITEL", resourceCulture);
            }
        }
        
        public static string PRJ_KOPIE_FERTIG {
            get {
                return ResourceManager.GetString("PRJ_KOPIE_FERTIG", resourceCulture);
            }
        }
        
        public static string PRJ_KOPIE_FERTIGSTELLEN {
            get {
                return ResourceManager.GetString("PRJ_KOPIE_FERTIGSTELLEN", resourceCulture);
            }
        }
        
        public static string PRJ_KOPIE_FORTSCHRITT {
            get {
                return ResourceManager.GetString("PRJ_KOPIE_FORTSCHRITT", resourceCulture);
            }
        }
        
        public static string PRJ_KOPIE_LBL_AUSWAHL {
            get {
                return ResourceManager.GetString("PRJ_KOPIE_LBL_AUSWAHL", resourceCulture);
            }
        }
        
        public static string PRJ_KOPIE_LBL_BEARBEITER {
            get {
                return ResourceManager.GetString("PRJ_KOPIE_LBL_BEARBEITER", resourceCulture);
            }
        }
        
        public static string PRJ_KOPIE_LBL_BESCHREIBUNG {
            get {
                return ResourceManager.GetString("PRJ_KOPIE_LBL_BESCHREIBUNG", resourceCulture);
            }
        }
        
        public static string PRJ_KOPIE_LBL_KUNDE {
            get {
                return ResourceManager.GetString("PRJ_KOPIE_LBL_KUNDE", resourceCulture);
            }
        }
        
        public static string PRJ_KOPIE_LBL_NEUERNAME {
            get {
                return ResourceManager.GetString("PRJ_KOPIE_LBL_NEUERNAME", resourceCulture);
            }
        }
        
        public static string PRJ_KOPIE_MSG_FEHLER {
            get {
                return ResourceManager.GetString("PRJ_KOPIE_MSG_FEHLER", resourceCulture);
            }
        }
        
        public static string PRJ_KOPIE_MSG_FELDER_FEHLER {
            get {
                return ResourceManager.GetString("PRJ_KOPIE_MSG_FELDER_FEHLER", resourceCulture);
            }
        }
        
        public static string PRJ_KOPIE_MSG_FELDER_NICHT {
            get {
                return ResourceManager.GetString("PRJ_KOPIE_MSG_FELDER_NICHT", resourceCulture);
            }
        }
        
        public static string PRJ_KOPIE_MSG_KOPIE_FEHLT {
            get {
                return ResourceManager.GetString("PRJ_KOPIE_MSG_KOPIE_FEHLT", resourceCulture);
            }
        }
        
        public static string PRJ_KOPIE_MSG_NAME_BELEGT {
            get {
                return ResourceManager.GetString("PRJ_KOPIE_MSG_NAME_BELEGT", resourceCulture);
            }
        }
        
        public static string PRJ_KOPIE_MSG_NAME_LEER {
            get {
                return ResourceManager.GetString("PRJ_KOPIE_MSG_NAME_LEER", resourceCulture);
            }
        }
        
        public static string PRJ_KOPIE_MSG_QUELLE_FEHLT {
            get {
                return ResourceManager.GetString("PRJ_KOPIE_MSG_QUELLE_FEHLT", resourceCulture);
            }
        }
        
        public static string PRJ_KOPIE_TITEL {
            get {
                return ResourceManager.GetString("PRJ_KOPIE_TITEL", resourceCulture);
            }
        }
        
        public static string PRJ_LIST_ANZAHL {
            get {
                return ResourceManager.GetString("PRJ_LIST_ANZAHL", resourceCulture);
            }
        }
        
        public static string PRJ_LIST_ART_STAMM {
            get {
                return ResourceManager.GetString("PRJ_LIST_ART_STAMM", resourceCulture);
            }
        }
        
        public static string PRJ_LIST_ART_VARIANTE {
            get {
                return ResourceManager.GetString("PRJ_LIST_ART_VARIANTE", resourceCulture);
            }
        }
        
        public static string PRJ_LIST_LBL_SUCHE {
            get {
                return ResourceManager.GetString("PRJ_LIST_LBL_SUCHE", resourceCulture);
            }
        }
        
        public static string PRJ_LIST_LEER {
            get {
                return ResourceManager.GetString("PRJ_LIST_LEER", resourceCulture);
            }
        }
        
        public static string PRJ_LIST_SP_ART {
            get {
                return ResourceManager.GetString("PRJ_LIST_SP_ART", resourceCulture);
            }
        }
        
        public static string PRJ_LIST_SP_GEAENDERT {
            get {
                return ResourceManager.GetString("PRJ_LIST_SP_GEAENDERT", resourceCulture);
            }
        }
        
        public static string PRJ_LIST_SP_KUNDE {
            get {
                return ResourceManager.GetString("PRJ_LIST_SP_KUNDE", resourceCulture);
            }
        }
        
        public static string PRJ_LIST_SP_NAME {
            get {
                return ResourceManager.GetString("PRJ_LIST_SP_NAME", resourceCulture);
            }
        }
        
        public static string PRJ_LIST_VARIANTE_VON {
            get {
                return ResourceManager.GetString("PRJ_LIST_VARIANTE_VON", resourceCulture);
            }
        }
        
        public static string PRJ_MENUE_OEFFNEN {
            get {
                return ResourceManager.GetString("PRJ_MENUE_OEFFNEN", resourceCulture);
            }
        }
    }
}
