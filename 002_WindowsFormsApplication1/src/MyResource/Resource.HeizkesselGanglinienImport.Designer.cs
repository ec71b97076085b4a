namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {

        public static string HZKK_MSG_SCHUTZ_LOESCHEN {
            get {
                return ResourceManager.GetString("HZKK_MSG_SCHUTZ_LOESCHEN", resourceCulture);
            }
        }
        
        public static string HZKK_MSG_SCHUTZ_SPEICHERN {
            get {
                return ResourceManager.GetString("HZKK_MSG_SCHUTZ_SPEICHERN", resourceCulture);
            }
        }
        
        public static string HZKK_MSG_ZAHL {
            get {
                return ResourceManager.GetString("HZKK_MSG_ZAHL", resourceCulture);
            }
        }
        
        public static string HZKK_PLATZHALTER_VORGABE {
            get {
                return ResourceManager.GetString("HZKK_PLATZHALTER_VORGABE", resourceCulture);
            }
        }
        
        public static string HZKK_TITEL {
            get {
                return ResourceManager.GetString("HZKK_TITEL", resourceCulture);
            }
        }
        
        public static string HZKK_TITEL_NAME_MEHRDEUTIG {
            get {
                return ResourceManager.GetString("HZKK_TITEL_NAME_MEHRDEUTIG", resourceCulture);
            }
        }
        
        public static string HZKK_TITEL_NAME_VERGEBEN {
            get {
                return ResourceManager.GetString("HZKK_TITEL_NAME_VERGEBEN", resourceCulture);
            }
        }
        
        public static string HZKK_TITEL_NICHT_GEFUNDEN {
            get {
                return ResourceManager.GetString("HZKK_TITEL_NICHT_GEFUNDEN", resourceCulture);
            }
        }
        
        public static string HZKK_TITEL_SCHREIBGESCHUETZT {
            get {
                return ResourceManager.GetString("HZKK_TITEL_SCHREIBGESCHUETZT", resourceCulture);
            }
        }
        
        public static string HZKK_TITEL_SPEICHERN_NICHT {
            get {
                return ResourceManager.GetString("HZKK_TITEL_SPEICHERN_NICHT", resourceCulture);
            }
        }
        
        public static string HZKP_STAMM_FEHLT {
            get {
                return ResourceManager.GetString("HZKP_STAMM_FEHLT", resourceCulture);
            }
        }
        
        public static string HZK_BTN_ADMIN {
            get {
                return ResourceManager.GetString("HZK_BTN_ADMIN", resourceCulture);
            }
        }
        
        public static string HZK_BTN_BEARBEITEN {
            get {
                return ResourceManager.GetString("HZK_BTN_BEARBEITEN", resourceCulture);
            }
        }
        
        public static string HZK_BTN_LOESCHEN {
            get {
                return ResourceManager.GetString("HZK_BTN_LOESCHEN", resourceCulture);
            }
        }
        
        public static string HZK_FRAGE_LOESCHEN {
            get {
                return ResourceManager.GetString("HZK_FRAGE_LOESCHEN", resourceCulture);
            }
        }
        
        public static string HZK_GRP_AUSLEGUNG {
            get {
                return ResourceManager.GetString("HZK_GRP_AUSLEGUNG", resourceCulture);
            }
        }
        
        public static string HZK_GRP_MODUL {
            get {
                return ResourceManager.GetString("HZK_GRP_MODUL", resourceCulture);
            }
        }
        
        public static string HZK_KOPFBAND {
            get {
                return ResourceManager.GetString("HZK_KOPFBAND", resourceCulture);
            }
        }
        
        public static string HZK_LBL_ALLE_DATEN {
            get {
                return ResourceManager.GetString("HZK_LBL_ALLE_DATEN", resourceCulture);
            }
        }
        
        public static string HZK_LBL_BRENNSTOFFTYP {
            get {
                return ResourceManager.GetString("HZK_LBL_BRENNSTOFFTYP", resourceCulture);
            }
        }
        
        public static string HZK_LBL_FILTER_BRENNSTOFF {
            get {
                return ResourceManager.GetString("HZK_LBL_FILTER_BRENNSTOFF", resourceCulture);
            }
        }
        
        public static string HZK_LBL_FILTER_LEISTUNG {
            get {
                return ResourceManager.GetString("HZK_LBL_FILTER_LEISTUNG", resourceCulture);
            }
        }
        
        public static string HZK_LBL_INVEST {
            get {
                return ResourceManager.GetString("HZK_LBL_INVEST", resourceCulture);
            }
        }
        
        public static string HZK_LBL_KATALOGLISTE {
            get {
                return ResourceManager.GetString("HZK_LBL_KATALOGLISTE", resourceCulture);
            }
        }
        
        public static string HZK_LBL_LEISTUNG {
            get {
                return ResourceManager.GetString("HZK_LBL_LEISTUNG", resourceCulture);
            }
        }
        
        public static string HZK_LBL_NAME {
            get {
                return ResourceManager.GetString("HZK_LBL_NAME", resourceCulture);
            }
        }
        
        public static string HZK_LBL_PROJEKTLISTE {
            get {
                return ResourceManager.GetString("HZK_LBL_PROJEKTLISTE", resourceCulture);
            }
        }
        
        public static string HZK_LBL_SUMME {
            get {
                return ResourceManager.GetString("HZK_LBL_SUMME", resourceCulture);
            }
        }
        
        public static string HZK_LBL_TRAEGER {
            get {
                return ResourceManager.GetString("HZK_LBL_TRAEGER", resourceCulture);
            }
        }
        
        public static string HZK_MSG_KOPIE_FEHLER {
            get {
                return ResourceManager.GetString("HZK_MSG_KOPIE_FEHLER", resourceCulture);
            }
        }
        
        public static string HZK_MSG_LOESCHFEHLER {
            get {
                return ResourceManager.GetString("HZK_MSG_LOESCHFEHLER", resourceCulture);
            }
        }
        
        public static string HZK_MSG_NICHT_GEFUNDEN {
            get {
                return ResourceManager.GetString("HZK_MSG_NICHT_GEFUNDEN", resourceCulture);
            }
        }
        
        public static string HZK_RUECK_BLEIBT {
            get {
                return ResourceManager.GetString("HZK_RUECK_BLEIBT", resourceCulture);
            }
        }
        
        public static string HZK_STUFE_200_500 {
            get {
                return ResourceManager.GetString("HZK_STUFE_200_500", resourceCulture);
            }
        }
        
        public static string HZK_STUFE_500_1000 {
            get {
                return ResourceManager.GetString("HZK_STUFE_500_1000", resourceCulture);
            }
        }
        
        public static string HZK_STUFE_50_200 {
            get {
                return ResourceManager.GetString("HZK_STUFE_50_200", resourceCulture);
            }
        }
        
        public static string HZK_STUFE_ALLE {
            get {
                return ResourceManager.GetString("HZK_STUFE_ALLE", resourceCulture);
            }
        }
        
        public static string HZK_STUFE_BIS50 {
            get {
                return ResourceManager.GetString("HZK_STUFE_BIS50", resourceCulture);
            }
        }
        
        public static string HZK_STUFE_UEBER1000 {
            get {
                return ResourceManager.GetString("HZK_STUFE_UEBER1000", resourceCulture);
            }
        }
        
        public static string HZK_TIP_ENTFERNEN {
            get {
                return ResourceManager.GetString("HZK_TIP_ENTFERNEN", resourceCulture);
            }
        }
        
        public static string HZK_TIP_HINZU {
            get {
                return ResourceManager.GetString("HZK_TIP_HINZU", resourceCulture);
            }
        }
        
        public static string HZK_TITEL {
            get {
                return ResourceManager.GetString("HZK_TITEL", resourceCulture);
            }
        }
        
        public static string HZK_TITEL_LOESCHEN {
            get {
                return ResourceManager.GetString("HZK_TITEL_LOESCHEN", resourceCulture);
            }
        }
        
        public static string IMPORT_ACHSE_SPOTPREIS {
            get {
                return ResourceManager.GetString("IMPORT_ACHSE_SPOTPREIS", resourceCulture);
            }
        }
        
        public static string IMPORT_ACHSE_TAGESSTUNDE {
            get {
                return ResourceManager.GetString("IMPORT_ACHSE_TAGESSTUNDE", resourceCulture);
            }
        }
        
        public static string IMPORT_ACHSE_TAG_DER_REIHE {
            get {
                return ResourceManager.GetString("IMPORT_ACHSE_TAG_DER_REIHE", resourceCulture);
            }
        }
        
        public static string IMPORT_ACHSE_TWW_ENERGIE {
            get {
                return ResourceManager.GetString("IMPORT_ACHSE_TWW_ENERGIE", resourceCulture);
            }
        }
        
        public static string IMPORT_ACHSE_TWW_VOLUMEN {
            get {
                return ResourceManager.GetString("IMPORT_ACHSE_TWW_VOLUMEN", resourceCulture);
            }
        }
        
        public static string IMPORT_BILD_TITEL {
            get {
                return ResourceManager.GetString("IMPORT_BILD_TITEL", resourceCulture);
            }
        }
        
        public static string IMPORT_BTN_ABBRECHEN {
            get {
                return ResourceManager.GetString("IMPORT_BTN_ABBRECHEN", resourceCulture);
            }
        }
        
        public static string IMPORT_BTN_AKTUALISIEREN {
            get {
                return ResourceManager.GetString("IMPORT_BTN_AKTUALISIEREN", resourceCulture);
            }
        }
        
        public static string IMPORT_BTN_EINLESEN {
            get {
                return ResourceManager.GetString("IMPORT_BTN_EINLESEN", resourceCulture);
            }
        }
        
        public static string IMPORT_BTN_LOESCHEN {
            get {
                return ResourceManager.GetString("IMPORT_BTN_LOESCHEN", resourceCulture);
            }
        }
        
        public static string IMPORT_BTN_OK {
            get {
                return ResourceManager.GetString("IMPORT_BTN_OK", resourceCulture);
            }
        }
        
        public static string IMPORT_BTN_SCHLIESSEN {
            get {
                return ResourceManager.GetString("IMPORT_BTN_SCHLIESSEN", resourceCulture);
            }
        }
        
        public static string IMPORT_BTN_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("IMPORT_BTN_UEBERNEHMEN", resourceCulture);
            }
        }
        
        public static string IMPORT_DATEIFILTER {
            get {
                return ResourceManager.GetString("IMPORT_DATEIFILTER", resourceCulture);
            }
        }
        
        public static string IMPORT_DEZ_KOMMA {
            get {
                return ResourceManager.GetString("IMPORT_DEZ_KOMMA", resourceCulture);
            }
        }
        
        public static string IMPORT_DEZ_PUNKT {
            get {
                return ResourceManager.GetString("IMPORT_DEZ_PUNKT", resourceCulture);
            }
        }
        
        public static string IMPORT_EINHEIT_KW {
            get {
                return ResourceManager.GetString("IMPORT_EINHEIT_KW", resourceCulture);
            }
        }
        
        public static string IMPORT_EINHEIT_KWH {
            get {
                return ResourceManager.GetString("IMPORT_EINHEIT_KWH", resourceCulture);
            }
        }
        
        public static string IMPORT_FRAGE_LOESCHEN {
            get {
                return ResourceManager.GetString("IMPORT_FRAGE_LOESCHEN", resourceCulture);
            }
        }
        
        public static string IMPORT_GANGLINIE_RASTER_PASST_NICHT {
            get {
                return ResourceManager.GetString("IMPORT_GANGLINIE_RASTER_PASST_NICHT", resourceCulture);
            }
        }
        
        public static string IMPORT_GRP_EINLESEN {
            get {
                return ResourceManager.GetString("IMPORT_GRP_EINLESEN", resourceCulture);
            }
        }
        
        public static string IMPORT_GRP_GRAFIK {
            get {
                return ResourceManager.GetString("IMPORT_GRP_GRAFIK", resourceCulture);
            }
        }
        
        public static string IMPORT_GRP_OPTIONEN {
            get {
                return ResourceManager.GetString("IMPORT_GRP_OPTIONEN", resourceCulture);
            }
        }
        
        public static string IMPORT_GRP_VORSCHAU {
            get {
                return ResourceManager.GetString("IMPORT_GRP_VORSCHAU", resourceCulture);
            }
        }
        
        public static string IMPORT_HINWEIS_OPTIONEN {
            get {
                return ResourceManager.GetString("IMPORT_HINWEIS_OPTIONEN", resourceCulture);
            }
        }
        
        public static string IMPORT_KONV_ANFANG {
            get {
                return ResourceManager.GetString("IMPORT_KONV_ANFANG", resourceCulture);
            }
        }
        
        public static string IMPORT_KONV_AUTO {
            get {
                return ResourceManager.GetString("IMPORT_KONV_AUTO", resourceCulture);
            }
        }
        
        public static string IMPORT_KONV_ENDE {
            get {
                return ResourceManager.GetString("IMPORT_KONV_ENDE", resourceCulture);
            }
        }
        
        public static string IMPORT_KOPF_EINGRIFF {
            get {
                return ResourceManager.GetString("IMPORT_KOPF_EINGRIFF", resourceCulture);
            }
        }
        
        public static string IMPORT_KOPF_FEHLER {
            get {
                return ResourceManager.GetString("IMPORT_KOPF_FEHLER", resourceCulture);
            }
        }
        
        public static string IMPORT_KOPF_OK {
            get {
                return ResourceManager.GetString("IMPORT_KOPF_OK", resourceCulture);
            }
        }
        
        public static string IMPORT_LBL_BLATT {
            get {
                return ResourceManager.GetString("IMPORT_LBL_BLATT", resourceCulture);
            }
        }
        
        public static string IMPORT_LBL_DATEI {
            get {
                return ResourceManager.GetString("IMPORT_LBL_DATEI", resourceCulture);
            }
        }
        
        public static string IMPORT_LBL_DEZIMALTRENNER {
            get {
                return ResourceManager.GetString("IMPORT_LBL_DEZIMALTRENNER", resourceCulture);
            }
        }
        
        public static string IMPORT_LBL_EINHEIT {
            get {
                return ResourceManager.GetString("IMPORT_LBL_EINHEIT", resourceCulture);
            }
        }
        
        public static string IMPORT_LBL_ERSTE_DATENZEILE {
            get {
                return ResourceManager.GetString("IMPORT_LBL_ERSTE_DATENZEILE", resourceCulture);
            }
        }
        
        public static string IMPORT_LBL_JAHR {
            get {
                return ResourceManager.GetString("IMPORT_LBL_JAHR", resourceCulture);
            }
        }
        
        public static string IMPORT_LBL_JAHRESWERTE {
            get {
                return ResourceManager.GetString("IMPORT_LBL_JAHRESWERTE", resourceCulture);
            }
        }
        
        public static string IMPORT_LBL_KATALOG {
            get {
                return ResourceManager.GetString("IMPORT_LBL_KATALOG", resourceCulture);
            }
        }
        
        public static string IMPORT_LBL_KONVENTION {
            get {
                return ResourceManager.GetString("IMPORT_LBL_KONVENTION", resourceCulture);
            }
        }
        
        public static string IMPORT_LBL_KOPFZEILE {
            get {
                return ResourceManager.GetString("IMPORT_LBL_KOPFZEILE", resourceCulture);
            }
        }
        
        public static string IMPORT_LBL_RASTER {
            get {
                return ResourceManager.GetString("IMPORT_LBL_RASTER", resourceCulture);
            }
        }
        
        public static string IMPORT_LBL_TRENNZEICHEN {
            get {
                return ResourceManager.GetString("IMPORT_LBL_TRENNZEICHEN", resourceCulture);
            }
        }
        
        public static string IMPORT_LBL_WERTSPALTE {
            get {
                return ResourceManager.GetString("IMPORT_LBL_WERTSPALTE", resourceCulture);
            }
        }
        
        public static string IMPORT_LBL_ZEILENZAHL {
            get {
                return ResourceManager.GetString("IMPORT_LBL_ZEILENZAHL", resourceCulture);
            }
        }
        
        public static string IMPORT_LBL_ZEITINTERVAL {
            get {
                return ResourceManager.GetString("IMPORT_LBL_ZEITINTERVAL", resourceCulture);
            }
        }
        
        public static string IMPORT_LBL_ZEITSPALTE {
            get {
                return ResourceManager.GetString("IMPORT_LBL_ZEITSPALTE", resourceCulture);
            }
        }
        
        public static string IMPORT_MSG_BEREITS_VORHANDEN {
            get {
                return ResourceManager.GetString("IMPORT_MSG_BEREITS_VORHANDEN", resourceCulture);
            }
        }
        
        public static string IMPORT_MSG_ERFOLG {
            get {
                return ResourceManager.GetString("IMPORT_MSG_ERFOLG", resourceCulture);
            }
        }
        
        public static string IMPORT_MSG_FEHLER_SPEICHERN {
            get {
                return ResourceManager.GetString("IMPORT_MSG_FEHLER_SPEICHERN", resourceCulture);
            }
        }
        
        public static string IMPORT_MSG_FORMAT_ABGELEHNT {
            get {
                return ResourceManager.GetString("IMPORT_MSG_FORMAT_ABGELEHNT", resourceCulture);
            }
        }
        
        public static string IMPORT_MSG_GELOESCHT {
            get {
                return ResourceManager.GetString("IMPORT_MSG_GELOESCHT", resourceCulture);
            }
        }
        
        public static string IMPORT_MSG_HINWEIS {
            get {
                return ResourceManager.GetString("IMPORT_MSG_HINWEIS", resourceCulture);
            }
        }
        
        public static string IMPORT_MSG_SCHREIBGESCHUETZT {
            get {
                return ResourceManager.GetString("IMPORT_MSG_SCHREIBGESCHUETZT", resourceCulture);
            }
        }
        
        public static string IMPORT_MSG_TITEL {
            get {
                return ResourceManager.GetString("IMPORT_MSG_TITEL", resourceCulture);
            }
        }
        
        public static string IMPORT_MSG_VORSCHAU_UNLESBAR {
            get {
                return ResourceManager.GetString("IMPORT_MSG_VORSCHAU_UNLESBAR", resourceCulture);
            }
        }
        
        public static string IMPORT_PROBE_ABGELEHNT {
            get {
                return ResourceManager.GetString("IMPORT_PROBE_ABGELEHNT", resourceCulture);
            }
        }
        
        public static string IMPORT_PROBE_KEIN_RASTER {
            get {
                return ResourceManager.GetString("IMPORT_PROBE_KEIN_RASTER", resourceCulture);
            }
        }
        
        public static string IMPORT_PROBE_NENNLEISTUNG {
            get {
                return ResourceManager.GetString("IMPORT_PROBE_NENNLEISTUNG", resourceCulture);
            }
        }
        
        public static string IMPORT_PROBE_RASTER {
            get {
                return ResourceManager.GetString("IMPORT_PROBE_RASTER", resourceCulture);
            }
        }
        
        public static string IMPORT_PROBE_SPOTPREIS {
            get {
                return ResourceManager.GetString("IMPORT_PROBE_SPOTPREIS", resourceCulture);
            }
        }
        
        public static string IMPORT_PROBE_STUNDE {
            get {
                return ResourceManager.GetString("IMPORT_PROBE_STUNDE", resourceCulture);
            }
        }
        
        public static string IMPORT_PROBE_SUMME {
            get {
                return ResourceManager.GetString("IMPORT_PROBE_SUMME", resourceCulture);
            }
        }
        
        public static string IMPORT_PROBE_TAGE {
            get {
                return ResourceManager.GetString("IMPORT_PROBE_TAGE", resourceCulture);
            }
        }
        
        public static string IMPORT_PROBE_TAGE_TAGESREIHE {
            get {
                return ResourceManager.GetString("IMPORT_PROBE_TAGE_TAGESREIHE", resourceCulture);
            }
        }
        
        public static string IMPORT_PROBE_VIERTEL {
            get {
                return ResourceManager.GetString("IMPORT_PROBE_VIERTEL", resourceCulture);
            }
        }
        
        public static string IMPORT_PROBE_WERTE {
            get {
                return ResourceManager.GetString("IMPORT_PROBE_WERTE", resourceCulture);
            }
        }
        
        public static string IMPORT_PROBE_WERTEANZAHL {
            get {
                return ResourceManager.GetString("IMPORT_PROBE_WERTEANZAHL", resourceCulture);
            }
        }
        
        public static string IMPORT_PROT_ALLE_NULL {
            get {
                return ResourceManager.GetString("IMPORT_PROT_ALLE_NULL", resourceCulture);
            }
        }
        
        public static string IMPORT_PROT_AUSREISSER {
            get {
                return ResourceManager.GetString("IMPORT_PROT_AUSREISSER", resourceCulture);
            }
        }
        
        public static string IMPORT_PROT_DATEI_FEHLT {
            get {
                return ResourceManager.GetString("IMPORT_PROT_DATEI_FEHLT", resourceCulture);
            }
        }
        
        public static string IMPORT_PROT_DATEI_LEER {
            get {
                return ResourceManager.GetString("IMPORT_PROT_DATEI_LEER", resourceCulture);
            }
        }
        
        public static string IMPORT_PROT_DUBLETTE {
            get {
                return ResourceManager.GetString("IMPORT_PROT_DUBLETTE", resourceCulture);
            }
        }
        
        public static string IMPORT_PROT_EINHEIT_UMGERECHNET {
            get {
                return ResourceManager.GetString("IMPORT_PROT_EINHEIT_UMGERECHNET", resourceCulture);
            }
        }
        
        public static string IMPORT_PROT_ERGEBNIS {
            get {
                return ResourceManager.GetString("IMPORT_PROT_ERGEBNIS", resourceCulture);
            }
        }
        
        public static string IMPORT_PROT_EXCEL_BLATT {
            get {
                return ResourceManager.GetString("IMPORT_PROT_EXCEL_BLATT", resourceCulture);
            }
        }
        
        public static string IMPORT_PROT_EXCEL_FEHLT {
            get {
                return ResourceManager.GetString("IMPORT_PROT_EXCEL_FEHLT", resourceCulture);
            }
        }
        
        public static string IMPORT_PROT_FORMAT_ERKANNT {
            get {
                return ResourceManager.GetString("IMPORT_PROT_FORMAT_ERKANNT", resourceCulture);
            }
        }
        
        public static string IMPORT_PROT_GELESEN {
            get {
                return ResourceManager.GetString("IMPORT_PROT_GELESEN", resourceCulture);
            }
        }
        
        public static string IMPORT_PROT_JAHRESANFANG {
            get {
                return ResourceManager.GetString("IMPORT_PROT_JAHRESANFANG", resourceCulture);
            }
        }
        
        public static string IMPORT_PROT_KEINE_WERTE {
            get {
                return ResourceManager.GetString("IMPORT_PROT_KEINE_WERTE", resourceCulture);
            }
        }
        
        public static string IMPORT_PROT_KEIN_TEXT {
            get {
                return ResourceManager.GetString("IMPORT_PROT_KEIN_TEXT", resourceCulture);
            }
        }
        
        public static string IMPORT_PROT_KONVENTION_ANFANG {
            get {
                return ResourceManager.GetString("IMPORT_PROT_KONVENTION_ANFANG", resourceCulture);
            }
        }
        
        public static string IMPORT_PROT_KONVENTION_ENDE {
            get {
                return ResourceManager.GetString("IMPORT_PROT_KONVENTION_ENDE", resourceCulture);
            }
        }
        
        public static string IMPORT_PROT_LAENGE_FALSCH {
            get {
                return ResourceManager.GetString("IMPORT_PROT_LAENGE_FALSCH", resourceCulture);
            }
        }
        
        public static string IMPORT_PROT_LESEFEHLER {
            get {
                return ResourceManager.GetString("IMPORT_PROT_LESEFEHLER", resourceCulture);
            }
        }
        
        public static string IMPORT_PROT_LUECKE {
            get {
                return ResourceManager.GetString("IMPORT_PROT_LUECKE", resourceCulture);
            }
        }
        
        public static string IMPORT_PROT_MINUTEN_GEMITTELT {
            get {
                return ResourceManager.GetString("IMPORT_PROT_MINUTEN_GEMITTELT", resourceCulture);
            }
        }
        
        public static string IMPORT_PROT_MINUTEN_REST {
            get {
                return ResourceManager.GetString("IMPORT_PROT_MINUTEN_REST", resourceCulture);
            }
        }
        
        public static string IMPORT_PROT_NEGATIVE_WERTE {
            get {
                return ResourceManager.GetString("IMPORT_PROT_NEGATIVE_WERTE", resourceCulture);
            }
        }
        
        public static string IMPORT_PROT_NICHT_MONOTON {
            get {
                return ResourceManager.GetString("IMPORT_PROT_NICHT_MONOTON", resourceCulture);
            }
        }
        
        public static string IMPORT_PROT_NULLSERIE {
            get {
                return ResourceManager.GetString("IMPORT_PROT_NULLSERIE", resourceCulture);
            }
        }
        
        public static string IMPORT_PROT_RASTER_ABWEICHEND {
            get {
                return ResourceManager.GetString("IMPORT_PROT_RASTER_ABWEICHEND", resourceCulture);
            }
        }
        
        public static string IMPORT_PROT_RASTER_AUS_ZEIT {
            get {
                return ResourceManager.GetString("IMPORT_PROT_RASTER_AUS_ZEIT", resourceCulture);
            }
        }
        
        public static string IMPORT_PROT_RASTER_ERKANNT {
            get {
                return ResourceManager.GetString("IMPORT_PROT_RASTER_ERKANNT", resourceCulture);
            }
        }
        
        public static string IMPORT_PROT_RASTER_UNBEKANNT {
            get {
                return ResourceManager.GetString("IMPORT_PROT_RASTER_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string IMPORT_PROT_RASTER_WIDERSPRUCH {
            get {
                return ResourceManager.GetString("IMPORT_PROT_RASTER_WIDERSPRUCH", resourceCulture);
            }
        }
        
        public static string IMPORT_PROT_SCHALTJAHR {
            get {
                return ResourceManager.GetString("IMPORT_PROT_SCHALTJAHR", resourceCulture);
            }
        }
        
        public static string IMPORT_PROT_SCHALTJAHR_POSITION {
            get {
                return ResourceManager.GetString("IMPORT_PROT_SCHALTJAHR_POSITION", resourceCulture);
            }
        }
        
        public static string IMPORT_PROT_SOMMERZEIT_DUBLETTE {
            get {
                return ResourceManager.GetString("IMPORT_PROT_SOMMERZEIT_DUBLETTE", resourceCulture);
            }
        }
        
        public static string IMPORT_PROT_SOMMERZEIT_LUECKE {
            get {
                return ResourceManager.GetString("IMPORT_PROT_SOMMERZEIT_LUECKE", resourceCulture);
            }
        }
        
        public static string IMPORT_PROT_SPALTENWAHL {
            get {
                return ResourceManager.GetString("IMPORT_PROT_SPALTENWAHL", resourceCulture);
            }
        }
        
        public static string IMPORT_PROT_SPALTE_FEHLT {
            get {
                return ResourceManager.GetString("IMPORT_PROT_SPALTE_FEHLT", resourceCulture);
            }
        }
        
        public static string IMPORT_PROT_UNGUELTIGER_WERT {
            get {
                return ResourceManager.GetString("IMPORT_PROT_UNGUELTIGER_WERT", resourceCulture);
            }
        }
        
        public static string IMPORT_PROT_WEITERE_FEHLER {
            get {
                return ResourceManager.GetString("IMPORT_PROT_WEITERE_FEHLER", resourceCulture);
            }
        }
        
        public static string IMPORT_PROT_ZAHL_UNLESBAR {
            get {
                return ResourceManager.GetString("IMPORT_PROT_ZAHL_UNLESBAR", resourceCulture);
            }
        }
        
        public static string IMPORT_PROT_ZEILEN_FEHLEN {
            get {
                return ResourceManager.GetString("IMPORT_PROT_ZEILEN_FEHLEN", resourceCulture);
            }
        }
        
        public static string IMPORT_PROT_ZEILEN_UEBRIG {
            get {
                return ResourceManager.GetString("IMPORT_PROT_ZEILEN_UEBRIG", resourceCulture);
            }
        }
        
        public static string IMPORT_PROT_ZEITSCHRITT_UNBEKANNT {
            get {
                return ResourceManager.GetString("IMPORT_PROT_ZEITSCHRITT_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string IMPORT_PROT_ZEITSTEMPEL_ANZAHL {
            get {
                return ResourceManager.GetString("IMPORT_PROT_ZEITSTEMPEL_ANZAHL", resourceCulture);
            }
        }
        
        public static string IMPORT_PROT_ZEIT_UNLESBAR {
            get {
                return ResourceManager.GetString("IMPORT_PROT_ZEIT_UNLESBAR", resourceCulture);
            }
        }
        
        public static string IMPORT_RASTER_AUTO {
            get {
                return ResourceManager.GetString("IMPORT_RASTER_AUTO", resourceCulture);
            }
        }
        
        public static string IMPORT_RASTER_MINUTE {
            get {
                return ResourceManager.GetString("IMPORT_RASTER_MINUTE", resourceCulture);
            }
        }
        
        public static string IMPORT_RASTER_STUNDE {
            get {
                return ResourceManager.GetString("IMPORT_RASTER_STUNDE", resourceCulture);
            }
        }
        
        public static string IMPORT_RASTER_VIERTEL {
            get {
                return ResourceManager.GetString("IMPORT_RASTER_VIERTEL", resourceCulture);
            }
        }
        
        public static string IMPORT_SPALTE_KEINE {
            get {
                return ResourceManager.GetString("IMPORT_SPALTE_KEINE", resourceCulture);
            }
        }
        
        public static string IMPORT_SPALTE_MELDUNG {
            get {
                return ResourceManager.GetString("IMPORT_SPALTE_MELDUNG", resourceCulture);
            }
        }
        
        public static string IMPORT_SPALTE_N {
            get {
                return ResourceManager.GetString("IMPORT_SPALTE_N", resourceCulture);
            }
        }
        
        public static string IMPORT_SPALTE_STUFE {
            get {
                return ResourceManager.GetString("IMPORT_SPALTE_STUFE", resourceCulture);
            }
        }
        
        public static string IMPORT_SPALTE_ZEILE {
            get {
                return ResourceManager.GetString("IMPORT_SPALTE_ZEILE", resourceCulture);
            }
        }
        
        public static string IMPORT_STUFE_FEHLER {
            get {
                return ResourceManager.GetString("IMPORT_STUFE_FEHLER", resourceCulture);
            }
        }
        
        public static string IMPORT_STUFE_INFO {
            get {
                return ResourceManager.GetString("IMPORT_STUFE_INFO", resourceCulture);
            }
        }
        
        public static string IMPORT_STUFE_WARNUNG {
            get {
                return ResourceManager.GetString("IMPORT_STUFE_WARNUNG", resourceCulture);
            }
        }
        
        public static string IMPORT_TITEL_ADMIN {
            get {
                return ResourceManager.GetString("IMPORT_TITEL_ADMIN", resourceCulture);
            }
        }
        
        public static string IMPORT_TITEL_OPTIONEN {
            get {
                return ResourceManager.GetString("IMPORT_TITEL_OPTIONEN", resourceCulture);
            }
        }
        
        public static string IMPORT_TITEL_PROTOKOLL {
            get {
                return ResourceManager.GetString("IMPORT_TITEL_PROTOKOLL", resourceCulture);
            }
        }
        
        public static string IMPORT_TITEL_QUELLPROFIL {
            get {
                return ResourceManager.GetString("IMPORT_TITEL_QUELLPROFIL", resourceCulture);
            }
        }
        
        public static string IMPORT_TITEL_SPOTPREIS {
            get {
                return ResourceManager.GetString("IMPORT_TITEL_SPOTPREIS", resourceCulture);
            }
        }
        
        public static string IMPORT_TITEL_TWW_MESSREIHE {
            get {
                return ResourceManager.GetString("IMPORT_TITEL_TWW_MESSREIHE", resourceCulture);
            }
        }
        
        public static string IMPORT_TRENN_KEINES {
            get {
                return ResourceManager.GetString("IMPORT_TRENN_KEINES", resourceCulture);
            }
        }
        
        public static string IMPORT_TRENN_KOMMA {
            get {
                return ResourceManager.GetString("IMPORT_TRENN_KOMMA", resourceCulture);
            }
        }
        
        public static string IMPORT_TRENN_PIPE {
            get {
                return ResourceManager.GetString("IMPORT_TRENN_PIPE", resourceCulture);
            }
        }
        
        public static string IMPORT_TRENN_SEMIKOLON {
            get {
                return ResourceManager.GetString("IMPORT_TRENN_SEMIKOLON", resourceCulture);
            }
        }
    }
}
