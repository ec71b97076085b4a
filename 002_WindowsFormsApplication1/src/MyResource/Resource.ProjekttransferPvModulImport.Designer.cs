#pragma warning disable 1591

namespace WindowsFormsApplication1.MyResource {
    
    
    public partial class Resource {
        public static string PTR_LBL_PROJEKTE {
            get {
                return ResourceManager.GetString("PTR_LBL_PROJEKTE", resourceCulture);
            }
        }
        
        public static string PTR_LBL_VARIANTEN {
            get {
                return ResourceManager.GetString("PTR_LBL_VARIANTEN", resourceCulture);
            }
        }
        
        public static string PTR_LBL_ZIELNAME {
            get {
                return ResourceManager.GetString("PTR_LBL_ZIELNAME", resourceCulture);
            }
        }
        
        public static string PTR_LBL_ZIELORDNER {
            get {
                return ResourceManager.GetString("PTR_LBL_ZIELORDNER", resourceCulture);
            }
        }
        
        public static string PTR_MSG_DATEI_WAEHLEN {
            get {
                return ResourceManager.GetString("PTR_MSG_DATEI_WAEHLEN", resourceCulture);
            }
        }
        
        public static string PTR_MSG_EXPORT_OK {
            get {
                return ResourceManager.GetString("PTR_MSG_EXPORT_OK", resourceCulture);
            }
        }
        
        public static string PTR_MSG_EXPORT_TITEL {
            get {
                return ResourceManager.GetString("PTR_MSG_EXPORT_TITEL", resourceCulture);
            }
        }
        
        public static string PTR_MSG_EXPORT_VARIANTEN {
            get {
                return ResourceManager.GetString("PTR_MSG_EXPORT_VARIANTEN", resourceCulture);
            }
        }
        
        public static string PTR_MSG_IMPORT_FEHLER {
            get {
                return ResourceManager.GetString("PTR_MSG_IMPORT_FEHLER", resourceCulture);
            }
        }
        
        public static string PTR_MSG_IMPORT_OK_TITEL {
            get {
                return ResourceManager.GetString("PTR_MSG_IMPORT_OK_TITEL", resourceCulture);
            }
        }
        
        public static string PTR_MSG_IMPORT_TITEL {
            get {
                return ResourceManager.GetString("PTR_MSG_IMPORT_TITEL", resourceCulture);
            }
        }
        
        public static string PTR_MSG_KEINE_WAHL {
            get {
                return ResourceManager.GetString("PTR_MSG_KEINE_WAHL", resourceCulture);
            }
        }
        
        public static string PTR_MSG_KEIN_ORDNER {
            get {
                return ResourceManager.GetString("PTR_MSG_KEIN_ORDNER", resourceCulture);
            }
        }
        
        public static string PTR_MSG_KEIN_PAKET {
            get {
                return ResourceManager.GetString("PTR_MSG_KEIN_PAKET", resourceCulture);
            }
        }
        
        public static string PTR_MSG_PAKET_FEHLER {
            get {
                return ResourceManager.GetString("PTR_MSG_PAKET_FEHLER", resourceCulture);
            }
        }
        
        public static string PTR_MSG_PROJEKT_WAEHLEN {
            get {
                return ResourceManager.GetString("PTR_MSG_PROJEKT_WAEHLEN", resourceCulture);
            }
        }
        
        public static string PTR_MSG_UNBEKANNT {
            get {
                return ResourceManager.GetString("PTR_MSG_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string PTR_MSG_ZIELNAME_MEHRERE {
            get {
                return ResourceManager.GetString("PTR_MSG_ZIELNAME_MEHRERE", resourceCulture);
            }
        }
        
        public static string PTR_OPT_ABBRECHEN {
            get {
                return ResourceManager.GetString("PTR_OPT_ABBRECHEN", resourceCulture);
            }
        }
        
        public static string PTR_OPT_NEUERNAME {
            get {
                return ResourceManager.GetString("PTR_OPT_NEUERNAME", resourceCulture);
            }
        }
        
        public static string PTR_OPT_UEBERSCHREIBEN {
            get {
                return ResourceManager.GetString("PTR_OPT_UEBERSCHREIBEN", resourceCulture);
            }
        }
        
        public static string PTR_PAKET_DUBLETTE {
            get {
                return ResourceManager.GetString("PTR_PAKET_DUBLETTE", resourceCulture);
            }
        }
        
        public static string PTR_PAKET_SCHEMA_ALT {
            get {
                return ResourceManager.GetString("PTR_PAKET_SCHEMA_ALT", resourceCulture);
            }
        }
        
        public static string PTR_PAKET_SCHEMA_NEUER {
            get {
                return ResourceManager.GetString("PTR_PAKET_SCHEMA_NEUER", resourceCulture);
            }
        }
        
        public static string PTR_PAKET_SCHEMA_OK {
            get {
                return ResourceManager.GetString("PTR_PAKET_SCHEMA_OK", resourceCulture);
            }
        }
        
        public static string PTR_PAKET_STAMM_AUS {
            get {
                return ResourceManager.GetString("PTR_PAKET_STAMM_AUS", resourceCulture);
            }
        }
        
        public static string PTR_SP_ART {
            get {
                return ResourceManager.GetString("PTR_SP_ART", resourceCulture);
            }
        }
        
        public static string PTR_SP_GEAENDERT {
            get {
                return ResourceManager.GetString("PTR_SP_GEAENDERT", resourceCulture);
            }
        }
        
        public static string PTR_SP_KUNDE {
            get {
                return ResourceManager.GetString("PTR_SP_KUNDE", resourceCulture);
            }
        }
        
        public static string PTR_SP_MITGENOMMEN {
            get {
                return ResourceManager.GetString("PTR_SP_MITGENOMMEN", resourceCulture);
            }
        }
        
        public static string PTR_SP_PAKET_DATEI {
            get {
                return ResourceManager.GetString("PTR_SP_PAKET_DATEI", resourceCulture);
            }
        }
        
        public static string PTR_SP_PAKET_HINWEIS {
            get {
                return ResourceManager.GetString("PTR_SP_PAKET_HINWEIS", resourceCulture);
            }
        }
        
        public static string PTR_SP_PAKET_PROJEKT {
            get {
                return ResourceManager.GetString("PTR_SP_PAKET_PROJEKT", resourceCulture);
            }
        }
        
        public static string PTR_SP_PAKET_SCHEMA {
            get {
                return ResourceManager.GetString("PTR_SP_PAKET_SCHEMA", resourceCulture);
            }
        }
        
        public static string PTR_SP_PAKET_VARIANTEN {
            get {
                return ResourceManager.GetString("PTR_SP_PAKET_VARIANTEN", resourceCulture);
            }
        }
        
        public static string PTR_SP_PROJEKT {
            get {
                return ResourceManager.GetString("PTR_SP_PROJEKT", resourceCulture);
            }
        }
        
        public static string PTR_SP_VARIANTEN {
            get {
                return ResourceManager.GetString("PTR_SP_VARIANTEN", resourceCulture);
            }
        }
        
        public static string PTR_STATUS_BERICHT {
            get {
                return ResourceManager.GetString("PTR_STATUS_BERICHT", resourceCulture);
            }
        }
        
        public static string PTR_STATUS_EXPORT_FEHLER {
            get {
                return ResourceManager.GetString("PTR_STATUS_EXPORT_FEHLER", resourceCulture);
            }
        }
        
        public static string PTR_STATUS_EXPORT_LAEUFT {
            get {
                return ResourceManager.GetString("PTR_STATUS_EXPORT_LAEUFT", resourceCulture);
            }
        }
        
        public static string PTR_STATUS_EXPORT_OK {
            get {
                return ResourceManager.GetString("PTR_STATUS_EXPORT_OK", resourceCulture);
            }
        }
        
        public static string PTR_STATUS_IMPORT_LAEUFT {
            get {
                return ResourceManager.GetString("PTR_STATUS_IMPORT_LAEUFT", resourceCulture);
            }
        }
        
        public static string PTR_STATUS_IMPORT_OK {
            get {
                return ResourceManager.GetString("PTR_STATUS_IMPORT_OK", resourceCulture);
            }
        }
        
        public static string PTR_STATUS_SICHERUNG {
            get {
                return ResourceManager.GetString("PTR_STATUS_SICHERUNG", resourceCulture);
            }
        }
        
        public static string PTR_STATUS_TABELLE {
            get {
                return ResourceManager.GetString("PTR_STATUS_TABELLE", resourceCulture);
            }
        }
        
        public static string PTR_TAB_EXPORT {
            get {
                return ResourceManager.GetString("PTR_TAB_EXPORT", resourceCulture);
            }
        }
        
        public static string PTR_TAB_IMPORT {
            get {
                return ResourceManager.GetString("PTR_TAB_IMPORT", resourceCulture);
            }
        }
        
        public static string PTR_TITEL {
            get {
                return ResourceManager.GetString("PTR_TITEL", resourceCulture);
            }
        }
        
        public static string PV3_SIM_PV_LADUNG_AUS_DEM_NETZ {
            get {
                return ResourceManager.GetString("PV3_SIM_PV_LADUNG_AUS_DEM_NETZ", resourceCulture);
            }
        }
        
        public static string PVD_BTN_BEARBEITEN {
            get {
                return ResourceManager.GetString("PVD_BTN_BEARBEITEN", resourceCulture);
            }
        }
        
        public static string PVD_BTN_LOESCHEN {
            get {
                return ResourceManager.GetString("PVD_BTN_LOESCHEN", resourceCulture);
            }
        }
        
        public static string PVD_BTN_STRAENGE {
            get {
                return ResourceManager.GetString("PVD_BTN_STRAENGE", resourceCulture);
            }
        }
        
        public static string PVD_FRAGE_LOESCHEN {
            get {
                return ResourceManager.GetString("PVD_FRAGE_LOESCHEN", resourceCulture);
            }
        }
        
        public static string PVD_GRP_ANLAGE {
            get {
                return ResourceManager.GetString("PVD_GRP_ANLAGE", resourceCulture);
            }
        }
        
        public static string PVD_GRP_MODUL {
            get {
                return ResourceManager.GetString("PVD_GRP_MODUL", resourceCulture);
            }
        }
        
        public static string PVD_KOPFBAND {
            get {
                return ResourceManager.GetString("PVD_KOPFBAND", resourceCulture);
            }
        }
        
        public static string PVD_LBL_ANZAHL {
            get {
                return ResourceManager.GetString("PVD_LBL_ANZAHL", resourceCulture);
            }
        }
        
        public static string PVD_LBL_AZIMUT {
            get {
                return ResourceManager.GetString("PVD_LBL_AZIMUT", resourceCulture);
            }
        }
        
        public static string PVD_LBL_GESAMTLEISTUNG {
            get {
                return ResourceManager.GetString("PVD_LBL_GESAMTLEISTUNG", resourceCulture);
            }
        }
        
        public static string PVD_LBL_HERSTELLER {
            get {
                return ResourceManager.GetString("PVD_LBL_HERSTELLER", resourceCulture);
            }
        }
        
        public static string PVD_LBL_KATALOGLISTE {
            get {
                return ResourceManager.GetString("PVD_LBL_KATALOGLISTE", resourceCulture);
            }
        }
        
        public static string PVD_LBL_LEISTUNG {
            get {
                return ResourceManager.GetString("PVD_LBL_LEISTUNG", resourceCulture);
            }
        }
        
        public static string PVD_LBL_NEIGUNG {
            get {
                return ResourceManager.GetString("PVD_LBL_NEIGUNG", resourceCulture);
            }
        }
        
        public static string PVD_LBL_PROJEKTLISTE {
            get {
                return ResourceManager.GetString("PVD_LBL_PROJEKTLISTE", resourceCulture);
            }
        }
        
        public static string PVD_LBL_SUMME {
            get {
                return ResourceManager.GetString("PVD_LBL_SUMME", resourceCulture);
            }
        }
        
        public static string PVD_MSG_NICHT_GEFUNDEN {
            get {
                return ResourceManager.GetString("PVD_MSG_NICHT_GEFUNDEN", resourceCulture);
            }
        }
        
        public static string PVD_RUECK_BLEIBT {
            get {
                return ResourceManager.GetString("PVD_RUECK_BLEIBT", resourceCulture);
            }
        }
        
        public static string PVD_STRAENGE_STAND {
            get {
                return ResourceManager.GetString("PVD_STRAENGE_STAND", resourceCulture);
            }
        }
        
        public static string PVD_TITEL {
            get {
                return ResourceManager.GetString("PVD_TITEL", resourceCulture);
            }
        }
        
        public static string PVD_TITEL_STRAENGE {
            get {
                return ResourceManager.GetString("PVD_TITEL_STRAENGE", resourceCulture);
            }
        }
        
        public static string PVE_HERL_AUSFALL_GEMESSEN {
            get {
                return ResourceManager.GetString("PVE_HERL_AUSFALL_GEMESSEN", resourceCulture);
            }
        }
        
        public static string PVE_HERL_AUSFALL_PAUSCHALE {
            get {
                return ResourceManager.GetString("PVE_HERL_AUSFALL_PAUSCHALE", resourceCulture);
            }
        }
        
        public static string PVE_HERL_DEGRADATION {
            get {
                return ResourceManager.GetString("PVE_HERL_DEGRADATION", resourceCulture);
            }
        }
        
        public static string PVE_HERL_EV_MIX {
            get {
                return ResourceManager.GetString("PVE_HERL_EV_MIX", resourceCulture);
            }
        }
        
        public static string PVE_HERL_KEINE_VERGUETUNG {
            get {
                return ResourceManager.GetString("PVE_HERL_KEINE_VERGUETUNG", resourceCulture);
            }
        }
        
        public static string PVE_HERL_MEHRBEZUG {
            get {
                return ResourceManager.GetString("PVE_HERL_MEHRBEZUG", resourceCulture);
            }
        }
        
        public static string PVE_HERL_PAR51_ANGEWENDET {
            get {
                return ResourceManager.GetString("PVE_HERL_PAR51_ANGEWENDET", resourceCulture);
            }
        }
        
        public static string PVE_HERL_PAR51_NICHT_ANGEWENDET {
            get {
                return ResourceManager.GetString("PVE_HERL_PAR51_NICHT_ANGEWENDET", resourceCulture);
            }
        }
        
        public static string PVE_HERL_VERGUETUNG {
            get {
                return ResourceManager.GetString("PVE_HERL_VERGUETUNG", resourceCulture);
            }
        }
        
        public static string PVG_ABW_JAHRESSUMME {
            get {
                return ResourceManager.GetString("PVG_ABW_JAHRESSUMME", resourceCulture);
            }
        }
        
        public static string PVG_ABW_NENNLEISTUNG {
            get {
                return ResourceManager.GetString("PVG_ABW_NENNLEISTUNG", resourceCulture);
            }
        }
        
        public static string PVG_ABW_RASTER {
            get {
                return ResourceManager.GetString("PVG_ABW_RASTER", resourceCulture);
            }
        }
        
        public static string PVG_ABW_REIHE {
            get {
                return ResourceManager.GetString("PVG_ABW_REIHE", resourceCulture);
            }
        }
        
        public static string PVG_ABW_TEXT {
            get {
                return ResourceManager.GetString("PVG_ABW_TEXT", resourceCulture);
            }
        }
        
        public static string PVG_ABW_UNGESPEICHERT {
            get {
                return ResourceManager.GetString("PVG_ABW_UNGESPEICHERT", resourceCulture);
            }
        }
        
        public static string PVG_AUSWEIS_ENTFAELLT {
            get {
                return ResourceManager.GetString("PVG_AUSWEIS_ENTFAELLT", resourceCulture);
            }
        }
        
        public static string PVG_AUSWEIS_MERKMAL_QUELLE {
            get {
                return ResourceManager.GetString("PVG_AUSWEIS_MERKMAL_QUELLE", resourceCulture);
            }
        }
        
        public static string PVG_AUSWEIS_MODULMODELL {
            get {
                return ResourceManager.GetString("PVG_AUSWEIS_MODULMODELL", resourceCulture);
            }
        }
        
        public static string PVG_AUSWEIS_QUELLE {
            get {
                return ResourceManager.GetString("PVG_AUSWEIS_QUELLE", resourceCulture);
            }
        }
        
        public static string PVG_AUSWEIS_QUELLE_SPITZE {
            get {
                return ResourceManager.GetString("PVG_AUSWEIS_QUELLE_SPITZE", resourceCulture);
            }
        }
        
        public static string PVG_AUSWEIS_STUNDE {
            get {
                return ResourceManager.GetString("PVG_AUSWEIS_STUNDE", resourceCulture);
            }
        }
        
        public static string PVG_AUSWEIS_VIERTEL {
            get {
                return ResourceManager.GetString("PVG_AUSWEIS_VIERTEL", resourceCulture);
            }
        }
        
        public static string PVG_BILD_TITEL {
            get {
                return ResourceManager.GetString("PVG_BILD_TITEL", resourceCulture);
            }
        }
        
        public static string PVG_BTN_ERNEUERN {
            get {
                return ResourceManager.GetString("PVG_BTN_ERNEUERN", resourceCulture);
            }
        }
        
        public static string PVG_BTN_NENNLEISTUNG {
            get {
                return ResourceManager.GetString("PVG_BTN_NENNLEISTUNG", resourceCulture);
            }
        }
        
        public static string PVG_ERNEUERN_FRAGE {
            get {
                return ResourceManager.GetString("PVG_ERNEUERN_FRAGE", resourceCulture);
            }
        }
        
        public static string PVG_ERNEUERN_SIMULATION {
            get {
                return ResourceManager.GetString("PVG_ERNEUERN_SIMULATION", resourceCulture);
            }
        }
        
        public static string PVG_HINWEIS_WEICHE {
            get {
                return ResourceManager.GetString("PVG_HINWEIS_WEICHE", resourceCulture);
            }
        }
        
        public static string PVG_IMP_HINWEIS_SPITZE {
            get {
                return ResourceManager.GetString("PVG_IMP_HINWEIS_SPITZE", resourceCulture);
            }
        }
        
        public static string PVG_IMP_NENN_AUS_KOPF {
            get {
                return ResourceManager.GetString("PVG_IMP_NENN_AUS_KOPF", resourceCulture);
            }
        }
        
        public static string PVG_IMP_NENN_AUS_SPITZE {
            get {
                return ResourceManager.GetString("PVG_IMP_NENN_AUS_SPITZE", resourceCulture);
            }
        }
        
        public static string PVG_IMP_NICHT_VERFUEGBAR {
            get {
                return ResourceManager.GetString("PVG_IMP_NICHT_VERFUEGBAR", resourceCulture);
            }
        }
        
        public static string PVG_LBL_JAHRESARBEIT {
            get {
                return ResourceManager.GetString("PVG_LBL_JAHRESARBEIT", resourceCulture);
            }
        }
        
        public static string PVG_LBL_KATALOGLISTE {
            get {
                return ResourceManager.GetString("PVG_LBL_KATALOGLISTE", resourceCulture);
            }
        }
        
        public static string PVG_LBL_NENNLEISTUNG {
            get {
                return ResourceManager.GetString("PVG_LBL_NENNLEISTUNG", resourceCulture);
            }
        }
        
        public static string PVG_LBL_PROJEKTLISTE {
            get {
                return ResourceManager.GetString("PVG_LBL_PROJEKTLISTE", resourceCulture);
            }
        }
        
        public static string PVG_LBL_RASTER {
            get {
                return ResourceManager.GetString("PVG_LBL_RASTER", resourceCulture);
            }
        }
        
        public static string PVG_MSG_ERNEUERN_GLEICH {
            get {
                return ResourceManager.GetString("PVG_MSG_ERNEUERN_GLEICH", resourceCulture);
            }
        }
        
        public static string PVG_MSG_ERNEUERN_KEINE_KOPIE {
            get {
                return ResourceManager.GetString("PVG_MSG_ERNEUERN_KEINE_KOPIE", resourceCulture);
            }
        }
        
        public static string PVG_MSG_ERNEUERN_KEIN_KATALOG {
            get {
                return ResourceManager.GetString("PVG_MSG_ERNEUERN_KEIN_KATALOG", resourceCulture);
            }
        }
        
        public static string PVG_MSG_ERNEUERT {
            get {
                return ResourceManager.GetString("PVG_MSG_ERNEUERT", resourceCulture);
            }
        }
        
        public static string PVG_MSG_NENN_GESPEICHERT {
            get {
                return ResourceManager.GetString("PVG_MSG_NENN_GESPEICHERT", resourceCulture);
            }
        }
        
        public static string PVG_MSG_NENN_SCHREIBGESCHUETZT {
            get {
                return ResourceManager.GetString("PVG_MSG_NENN_SCHREIBGESCHUETZT", resourceCulture);
            }
        }
        
        public static string PVG_MSG_NENN_UNBEKANNT {
            get {
                return ResourceManager.GetString("PVG_MSG_NENN_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string PVG_MSG_NENN_UNGUELTIG {
            get {
                return ResourceManager.GetString("PVG_MSG_NENN_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string PVG_MSG_SCHREIBFEHLER {
            get {
                return ResourceManager.GetString("PVG_MSG_SCHREIBFEHLER", resourceCulture);
            }
        }
        
        public static string PVG_MSG_SCHREIBGESCHUETZT {
            get {
                return ResourceManager.GetString("PVG_MSG_SCHREIBGESCHUETZT", resourceCulture);
            }
        }
        
        public static string PVG_MSG_VORHANDEN {
            get {
                return ResourceManager.GetString("PVG_MSG_VORHANDEN", resourceCulture);
            }
        }
        
        public static string PVG_NENN_LEER_HINWEIS {
            get {
                return ResourceManager.GetString("PVG_NENN_LEER_HINWEIS", resourceCulture);
            }
        }
        
        public static string PVG_NENN_NICHT_GEPFLEGT {
            get {
                return ResourceManager.GetString("PVG_NENN_NICHT_GEPFLEGT", resourceCulture);
            }
        }
        
        public static string PVG_NENN_PROJEKTKOPIEN {
            get {
                return ResourceManager.GetString("PVG_NENN_PROJEKTKOPIEN", resourceCulture);
            }
        }
        
        public static string PVG_RASTER_STUNDE {
            get {
                return ResourceManager.GetString("PVG_RASTER_STUNDE", resourceCulture);
            }
        }
        
        public static string PVG_RASTER_VIERTEL {
            get {
                return ResourceManager.GetString("PVG_RASTER_VIERTEL", resourceCulture);
            }
        }
        
        public static string PVG_SP_NENNLEISTUNG {
            get {
                return ResourceManager.GetString("PVG_SP_NENNLEISTUNG", resourceCulture);
            }
        }
        
        public static string PVG_TITEL {
            get {
                return ResourceManager.GetString("PVG_TITEL", resourceCulture);
            }
        }
        
        public static string PVG_TITEL_ERNEUERN {
            get {
                return ResourceManager.GetString("PVG_TITEL_ERNEUERN", resourceCulture);
            }
        }
        
        public static string PVG_TITEL_KATALOG {
            get {
                return ResourceManager.GetString("PVG_TITEL_KATALOG", resourceCulture);
            }
        }
        
        public static string PVG_TITEL_NENNLEISTUNG {
            get {
                return ResourceManager.GetString("PVG_TITEL_NENNLEISTUNG", resourceCulture);
            }
        }
        
        public static string PVG_XLS_KENNDATEN {
            get {
                return ResourceManager.GetString("PVG_XLS_KENNDATEN", resourceCulture);
            }
        }
        
        public static string PVIMP_ALLE {
            get {
                return ResourceManager.GetString("PVIMP_ALLE", resourceCulture);
            }
        }
        
        public static string PVIMP_BTN_BEENDEN {
            get {
                return ResourceManager.GetString("PVIMP_BTN_BEENDEN", resourceCulture);
            }
        }
        
        public static string PVIMP_BTN_CEC {
            get {
                return ResourceManager.GetString("PVIMP_BTN_CEC", resourceCulture);
            }
        }
        
        public static string PVIMP_BTN_PAN {
            get {
                return ResourceManager.GetString("PVIMP_BTN_PAN", resourceCulture);
            }
        }
        
        public static string PVIMP_BTN_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("PVIMP_BTN_UEBERNEHMEN", resourceCulture);
            }
        }
        
        public static string PVIMP_BTN_ZURUECKSETZEN {
            get {
                return ResourceManager.GetString("PVIMP_BTN_ZURUECKSETZEN", resourceCulture);
            }
        }
        
        public static string PVIMP_EINH_W {
            get {
                return ResourceManager.GetString("PVIMP_EINH_W", resourceCulture);
            }
        }
        
        public static string PVIMP_HINWEIS_PAN {
            get {
                return ResourceManager.GetString("PVIMP_HINWEIS_PAN", resourceCulture);
            }
        }
        
        public static string PVIMP_KOPFBAND {
            get {
                return ResourceManager.GetString("PVIMP_KOPFBAND", resourceCulture);
            }
        }
        
        public static string PVIMP_LBL_ALPHA_ISC {
            get {
                return ResourceManager.GetString("PVIMP_LBL_ALPHA_ISC", resourceCulture);
            }
        }
        
        public static string PVIMP_LBL_BAUJAHR {
            get {
                return ResourceManager.GetString("PVIMP_LBL_BAUJAHR", resourceCulture);
            }
        }
        
        public static string PVIMP_LBL_BETA_VOC {
            get {
                return ResourceManager.GetString("PVIMP_LBL_BETA_VOC", resourceCulture);
            }
        }
        
        public static string PVIMP_LBL_BIFAZIAL {
            get {
                return ResourceManager.GetString("PVIMP_LBL_BIFAZIAL", resourceCulture);
            }
        }
        
        public static string PVIMP_LBL_BREITE {
            get {
                return ResourceManager.GetString("PVIMP_LBL_BREITE", resourceCulture);
            }
        }
        
        public static string PVIMP_LBL_EFFIZIENZ {
            get {
                return ResourceManager.GetString("PVIMP_LBL_EFFIZIENZ", resourceCulture);
            }
        }
        
        public static string PVIMP_LBL_EFFIZIENZ_VON {
            get {
                return ResourceManager.GetString("PVIMP_LBL_EFFIZIENZ_VON", resourceCulture);
            }
        }
        
        public static string PVIMP_LBL_FLAECHE {
            get {
                return ResourceManager.GetString("PVIMP_LBL_FLAECHE", resourceCulture);
            }
        }
        
        public static string PVIMP_LBL_GAMMA_PMP {
            get {
                return ResourceManager.GetString("PVIMP_LBL_GAMMA_PMP", resourceCulture);
            }
        }
        
        public static string PVIMP_LBL_HERSTELLER {
            get {
                return ResourceManager.GetString("PVIMP_LBL_HERSTELLER", resourceCulture);
            }
        }
        
        public static string PVIMP_LBL_IMP {
            get {
                return ResourceManager.GetString("PVIMP_LBL_IMP", resourceCulture);
            }
        }
        
        public static string PVIMP_LBL_ISC {
            get {
                return ResourceManager.GetString("PVIMP_LBL_ISC", resourceCulture);
            }
        }
        
        public static string PVIMP_LBL_LAENGE {
            get {
                return ResourceManager.GetString("PVIMP_LBL_LAENGE", resourceCulture);
            }
        }
        
        public static string PVIMP_LBL_LEISTUNG {
            get {
                return ResourceManager.GetString("PVIMP_LBL_LEISTUNG", resourceCulture);
            }
        }
        
        public static string PVIMP_LBL_LEISTUNG_VON {
            get {
                return ResourceManager.GetString("PVIMP_LBL_LEISTUNG_VON", resourceCulture);
            }
        }
        
        public static string PVIMP_LBL_MODULNAME {
            get {
                return ResourceManager.GetString("PVIMP_LBL_MODULNAME", resourceCulture);
            }
        }
        
        public static string PVIMP_LBL_PMP {
            get {
                return ResourceManager.GetString("PVIMP_LBL_PMP", resourceCulture);
            }
        }
        
        public static string PVIMP_LBL_PTC {
            get {
                return ResourceManager.GetString("PVIMP_LBL_PTC", resourceCulture);
            }
        }
        
        public static string PVIMP_LBL_STC {
            get {
                return ResourceManager.GetString("PVIMP_LBL_STC", resourceCulture);
            }
        }
        
        public static string PVIMP_LBL_SUCHE {
            get {
                return ResourceManager.GetString("PVIMP_LBL_SUCHE", resourceCulture);
            }
        }
        
        public static string PVIMP_LBL_TECHNOLOGIE {
            get {
                return ResourceManager.GetString("PVIMP_LBL_TECHNOLOGIE", resourceCulture);
            }
        }
        
        public static string PVIMP_LBL_TNOCT {
            get {
                return ResourceManager.GetString("PVIMP_LBL_TNOCT", resourceCulture);
            }
        }
        
        public static string PVIMP_LBL_VMP {
            get {
                return ResourceManager.GetString("PVIMP_LBL_VMP", resourceCulture);
            }
        }
        
        public static string PVIMP_LBL_VOC {
            get {
                return ResourceManager.GetString("PVIMP_LBL_VOC", resourceCulture);
            }
        }
        
        public static string PVIMP_MSG_AKTUALISIERT {
            get {
                return ResourceManager.GetString("PVIMP_MSG_AKTUALISIERT", resourceCulture);
            }
        }
        
        public static string PVIMP_MSG_GESPEICHERT {
            get {
                return ResourceManager.GetString("PVIMP_MSG_GESPEICHERT", resourceCulture);
            }
        }
        
        public static string PVIMP_MSG_KEINE_AUSWAHL {
            get {
                return ResourceManager.GetString("PVIMP_MSG_KEINE_AUSWAHL", resourceCulture);
            }
        }
        
        public static string PVIMP_MSG_MEHRERE_DATEIEN {
            get {
                return ResourceManager.GetString("PVIMP_MSG_MEHRERE_DATEIEN", resourceCulture);
            }
        }
        
        public static string PVIMP_MSG_NAME_VERGEBEN {
            get {
                return ResourceManager.GetString("PVIMP_MSG_NAME_VERGEBEN", resourceCulture);
            }
        }
        
        public static string PVIMP_MSG_SCHREIBFEHLER {
            get {
                return ResourceManager.GetString("PVIMP_MSG_SCHREIBFEHLER", resourceCulture);
            }
        }
        
        public static string PVIMP_PLATZHALTER_SUCHE {
            get {
                return ResourceManager.GetString("PVIMP_PLATZHALTER_SUCHE", resourceCulture);
            }
        }
        
        public static string PVIMP_PLAUSI_BUENDEL {
            get {
                return ResourceManager.GetString("PVIMP_PLAUSI_BUENDEL", resourceCulture);
            }
        }
        
        public static string PVIMP_PLAUSI_FRAGE {
            get {
                return ResourceManager.GetString("PVIMP_PLAUSI_FRAGE", resourceCulture);
            }
        }
        
        public static string PVIMP_PLAUSI_TITEL {
            get {
                return ResourceManager.GetString("PVIMP_PLAUSI_TITEL", resourceCulture);
            }
        }
        
        public static string PVIMP_PLAUSI_WEITERE {
            get {
                return ResourceManager.GetString("PVIMP_PLAUSI_WEITERE", resourceCulture);
            }
        }
        
        public static string PVIMP_REITER_ELEKTRISCH {
            get {
                return ResourceManager.GetString("PVIMP_REITER_ELEKTRISCH", resourceCulture);
            }
        }
        
        public static string PVIMP_REITER_THERMISCH {
            get {
                return ResourceManager.GetString("PVIMP_REITER_THERMISCH", resourceCulture);
            }
        }
        
        public static string PVIMP_REITER_UEBERSICHT {
            get {
                return ResourceManager.GetString("PVIMP_REITER_UEBERSICHT", resourceCulture);
            }
        }
        
        public static string PVIMP_SP_BIFAZIAL {
            get {
                return ResourceManager.GetString("PVIMP_SP_BIFAZIAL", resourceCulture);
            }
        }
        
        public static string PVIMP_SP_EFFIZIENZ {
            get {
                return ResourceManager.GetString("PVIMP_SP_EFFIZIENZ", resourceCulture);
            }
        }
        
        public static string PVIMP_SP_HERSTELLER {
            get {
                return ResourceManager.GetString("PVIMP_SP_HERSTELLER", resourceCulture);
            }
        }
        
        public static string PVIMP_SP_ISC {
            get {
                return ResourceManager.GetString("PVIMP_SP_ISC", resourceCulture);
            }
        }
        
        public static string PVIMP_SP_JAHR {
            get {
                return ResourceManager.GetString("PVIMP_SP_JAHR", resourceCulture);
            }
        }
        
        public static string PVIMP_SP_MODULNAME {
            get {
                return ResourceManager.GetString("PVIMP_SP_MODULNAME", resourceCulture);
            }
        }
    }
}
