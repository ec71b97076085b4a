namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {
        
        public static string SP_PARAM_LABEL_BETRIEBSART {
            get {
                return ResourceManager.GetString("SP_PARAM_LABEL_BETRIEBSART", resourceCulture);
            }
        }

        public static string SP_PARAM_LABEL_KAPAZITAET {
            get {
                return ResourceManager.GetString("SP_PARAM_LABEL_KAPAZITAET", resourceCulture);
            }
        }

        public static string SP_PARAM_LABEL_KAPITALZINS {
            get {
                return ResourceManager.GetString("SP_PARAM_LABEL_KAPITALZINS", resourceCulture);
            }
        }

        public static string SP_PARAM_LABEL_KOMPATIBILITAET {
            get {
                return ResourceManager.GetString("SP_PARAM_LABEL_KOMPATIBILITAET", resourceCulture);
            }
        }
        
        public static string SP_PARAM_LABEL_LADELEISTUNG {
            get {
                return ResourceManager.GetString("SP_PARAM_LABEL_LADELEISTUNG", resourceCulture);
            }
        }

        public static string SP_PARAM_LABEL_LADESCHWELLE {
            get {
                return ResourceManager.GetString("SP_PARAM_LABEL_LADESCHWELLE", resourceCulture);
            }
        }

        public static string SP_PARAM_LABEL_LEISTUNGSPREIS {
            get {
                return ResourceManager.GetString("SP_PARAM_LABEL_LEISTUNGSPREIS", resourceCulture);
            }
        }

        public static string SP_PARAM_LABEL_NETZLADEAUFSCHLAG {
            get {
                return ResourceManager.GetString("SP_PARAM_LABEL_NETZLADEAUFSCHLAG", resourceCulture);
            }
        }
        
        public static string SP_PARAM_LABEL_NUTZUNGSDAUER {
            get {
                return ResourceManager.GetString("SP_PARAM_LABEL_NUTZUNGSDAUER", resourceCulture);
            }
        }

        public static string SP_PARAM_LABEL_PEAKZIEL {
            get {
                return ResourceManager.GetString("SP_PARAM_LABEL_PEAKZIEL", resourceCulture);
            }
        }
        
        public static string SP_PARAM_LABEL_PEAKZIEL_ADAPTIV {
            get {
                return ResourceManager.GetString("SP_PARAM_LABEL_PEAKZIEL_ADAPTIV", resourceCulture);
            }
        }

        public static string SP_PARAM_LABEL_SOC_MAX {
            get {
                return ResourceManager.GetString("SP_PARAM_LABEL_SOC_MAX", resourceCulture);
            }
        }
        
        public static string SP_PARAM_LABEL_SOC_MIN {
            get {
                return ResourceManager.GetString("SP_PARAM_LABEL_SOC_MIN", resourceCulture);
            }
        }
        
        public static string SP_PARAM_MSG_FEHLER {
            get {
                return ResourceManager.GetString("SP_PARAM_MSG_FEHLER", resourceCulture);
            }
        }
        
        public static string SP_PARAM_MSG_GERAET_POSITIV {
            get {
                return ResourceManager.GetString("SP_PARAM_MSG_GERAET_POSITIV", resourceCulture);
            }
        }
        
        public static string SP_PARAM_MSG_GESPEICHERT {
            get {
                return ResourceManager.GetString("SP_PARAM_MSG_GESPEICHERT", resourceCulture);
            }
        }
        
        public static string SP_PARAM_MSG_KEINE_VARIANTE {
            get {
                return ResourceManager.GetString("SP_PARAM_MSG_KEINE_VARIANTE", resourceCulture);
            }
        }
        
        public static string SP_PARAM_MSG_NEGATIV {
            get {
                return ResourceManager.GetString("SP_PARAM_MSG_NEGATIV", resourceCulture);
            }
        }
        
        public static string SP_PARAM_MSG_SOC_BAND {
            get {
                return ResourceManager.GetString("SP_PARAM_MSG_SOC_BAND", resourceCulture);
            }
        }
        
        public static string SP_PARAM_SOC_KWH {
            get {
                return ResourceManager.GetString("SP_PARAM_SOC_KWH", resourceCulture);
            }
        }
        
        public static string SP_PARAM_STATUS_KEINE_VARIANTE {
            get {
                return ResourceManager.GetString("SP_PARAM_STATUS_KEINE_VARIANTE", resourceCulture);
            }
        }
        
        public static string SP_PARAM_STATUS_VARIANTE {
            get {
                return ResourceManager.GetString("SP_PARAM_STATUS_VARIANTE", resourceCulture);
            }
        }
        
        public static string SP_SPALTE_AMORTISATION {
            get {
                return ResourceManager.GetString("SP_SPALTE_AMORTISATION", resourceCulture);
            }
        }
        
        public static string SP_SPALTE_ERTRAG {
            get {
                return ResourceManager.GetString("SP_SPALTE_ERTRAG", resourceCulture);
            }
        }
        
        public static string SP_TOOLTIP_CSV {
            get {
                return ResourceManager.GetString("SP_TOOLTIP_CSV", resourceCulture);
            }
        }
        
        public static string SSIM_FLOTTE_GRENZEN {
            get {
                return ResourceManager.GetString("SSIM_FLOTTE_GRENZEN", resourceCulture);
            }
        }
        
        public static string SSIM_FLOTTE_KAPAZITAET_LEISTUNG {
            get {
                return ResourceManager.GetString("SSIM_FLOTTE_KAPAZITAET_LEISTUNG", resourceCulture);
            }
        }
        
        public static string SSIM_FLOTTE_OHNE_SPEICHER {
            get {
                return ResourceManager.GetString("SSIM_FLOTTE_OHNE_SPEICHER", resourceCulture);
            }
        }
        
        public static string SSIM_STROMBEDARF_NICHT_GERECHNET {
            get {
                return ResourceManager.GetString("SSIM_STROMBEDARF_NICHT_GERECHNET", resourceCulture);
            }
        }
        
        public static string SSOL_ARBEITSTEMPERATUR_FEST {
            get {
                return ResourceManager.GetString("SSOL_ARBEITSTEMPERATUR_FEST", resourceCulture);
            }
        }
        
        public static string SSOL_BEZUGSFLAECHE {
            get {
                return ResourceManager.GetString("SSOL_BEZUGSFLAECHE", resourceCulture);
            }
        }
        
        public static string SSOL_GANGLINIE_MEHRERE {
            get {
                return ResourceManager.GetString("SSOL_GANGLINIE_MEHRERE", resourceCulture);
            }
        }
        
        public static string SSOL_GANGLINIE_OHNE_ANLAGE {
            get {
                return ResourceManager.GetString("SSOL_GANGLINIE_OHNE_ANLAGE", resourceCulture);
            }
        }
        
        public static string SSOL_GANGLINIE_OHNE_FELD {
            get {
                return ResourceManager.GetString("SSOL_GANGLINIE_OHNE_FELD", resourceCulture);
            }
        }
        
        public static string SSOL_GANGLINIE_TRAEGER {
            get {
                return ResourceManager.GetString("SSOL_GANGLINIE_TRAEGER", resourceCulture);
            }
        }
        
        public static string SSOL_GANGLINIE_UNVOLLSTAENDIG {
            get {
                return ResourceManager.GetString("SSOL_GANGLINIE_UNVOLLSTAENDIG", resourceCulture);
            }
        }
        
        public static string SSOL_GANGLINIE_WEITERE_FELDER {
            get {
                return ResourceManager.GetString("SSOL_GANGLINIE_WEITERE_FELDER", resourceCulture);
            }
        }
        
        public static string SSOL_KLIMAREGION_FEHLT {
            get {
                return ResourceManager.GetString("SSOL_KLIMAREGION_FEHLT", resourceCulture);
            }
        }
        
        public static string SSP_STAMM_FEHLT {
            get {
                return ResourceManager.GetString("SSP_STAMM_FEHLT", resourceCulture);
            }
        }
        
        public static string SST_GRP_LASTGANG {
            get {
                return ResourceManager.GetString("SST_GRP_LASTGANG", resourceCulture);
            }
        }
        
        public static string SST_GRP_PROJEKT {
            get {
                return ResourceManager.GetString("SST_GRP_PROJEKT", resourceCulture);
            }
        }
        
        public static string SST_LBL_HERKUNFT {
            get {
                return ResourceManager.GetString("SST_LBL_HERKUNFT", resourceCulture);
            }
        }
        
        public static string SSV_CSV_ERGEBNIS {
            get {
                return ResourceManager.GetString("SSV_CSV_ERGEBNIS", resourceCulture);
            }
        }
        
        public static string SSV_CSV_KEIN_TREFFER {
            get {
                return ResourceManager.GetString("SSV_CSV_KEIN_TREFFER", resourceCulture);
            }
        }
        
        public static string SSV_CSV_LEER {
            get {
                return ResourceManager.GetString("SSV_CSV_LEER", resourceCulture);
            }
        }
        
        public static string SSV_CSV_SPALTE_FEHLT {
            get {
                return ResourceManager.GetString("SSV_CSV_SPALTE_FEHLT", resourceCulture);
            }
        }
        
        public static string SSV_CSV_SPALTE_IGNORIERT {
            get {
                return ResourceManager.GetString("SSV_CSV_SPALTE_IGNORIERT", resourceCulture);
            }
        }
        
        public static string SSV_CSV_ZEILE_DOPPELT {
            get {
                return ResourceManager.GetString("SSV_CSV_ZEILE_DOPPELT", resourceCulture);
            }
        }
        
        public static string SSV_CSV_ZEILE_OHNE_WERT {
            get {
                return ResourceManager.GetString("SSV_CSV_ZEILE_OHNE_WERT", resourceCulture);
            }
        }
        
        public static string SSV_CSV_ZEILE_UNBEKANNT {
            get {
                return ResourceManager.GetString("SSV_CSV_ZEILE_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string SSV_CSV_ZEILE_WERT {
            get {
                return ResourceManager.GetString("SSV_CSV_ZEILE_WERT", resourceCulture);
            }
        }
        
        public static string SSV_FEHLER_DATEI {
            get {
                return ResourceManager.GetString("SSV_FEHLER_DATEI", resourceCulture);
            }
        }
        
        public static string SSV_FILTER_ALLE {
            get {
                return ResourceManager.GetString("SSV_FILTER_ALLE", resourceCulture);
            }
        }
        
        public static string SSV_FILTER_LAGE {
            get {
                return ResourceManager.GetString("SSV_FILTER_LAGE", resourceCulture);
            }
        }
        
        public static string SSV_GKLASSE_BIS_040 {
            get {
                return ResourceManager.GetString("SSV_GKLASSE_BIS_040", resourceCulture);
            }
        }
        
        public static string SSV_GKLASSE_UEBER_040 {
            get {
                return ResourceManager.GetString("SSV_GKLASSE_UEBER_040", resourceCulture);
            }
        }
        
        public static string SSV_GLAS_DREIFACH {
            get {
                return ResourceManager.GetString("SSV_GLAS_DREIFACH", resourceCulture);
            }
        }
        
        public static string SSV_GLAS_ZWEIFACH {
            get {
                return ResourceManager.GetString("SSV_GLAS_ZWEIFACH", resourceCulture);
            }
        }
        
        public static string SSV_HINWEIS {
            get {
                return ResourceManager.GetString("SSV_HINWEIS", resourceCulture);
            }
        }
        
        public static string SSV_HINWEIS_GESPERRT {
            get {
                return ResourceManager.GetString("SSV_HINWEIS_GESPERRT", resourceCulture);
            }
        }
        
        public static string SSV_IMPORT_DATEI {
            get {
                return ResourceManager.GetString("SSV_IMPORT_DATEI", resourceCulture);
            }
        }
        
        public static string SSV_IMPORT_FORMAT {
            get {
                return ResourceManager.GetString("SSV_IMPORT_FORMAT", resourceCulture);
            }
        }
        
        public static string SSV_IMPORT_MELDUNGEN {
            get {
                return ResourceManager.GetString("SSV_IMPORT_MELDUNGEN", resourceCulture);
            }
        }
        
        public static string SSV_IMPORT_SPERRE {
            get {
                return ResourceManager.GetString("SSV_IMPORT_SPERRE", resourceCulture);
            }
        }
        
        public static string SSV_IMPORT_UEBERSCHREIBEN {
            get {
                return ResourceManager.GetString("SSV_IMPORT_UEBERSCHREIBEN", resourceCulture);
            }
        }
        
        public static string SSV_IMPORT_ZAEHLUNG {
            get {
                return ResourceManager.GetString("SSV_IMPORT_ZAEHLUNG", resourceCulture);
            }
        }
        
        public static string SSV_KEINE_ANSICHT {
            get {
                return ResourceManager.GetString("SSV_KEINE_ANSICHT", resourceCulture);
            }
        }
        
        public static string SSV_KNOPF_IMPORT {
            get {
                return ResourceManager.GetString("SSV_KNOPF_IMPORT", resourceCulture);
            }
        }
        
        public static string SSV_KNOPF_IMPORT_SCHLIESSEN {
            get {
                return ResourceManager.GetString("SSV_KNOPF_IMPORT_SCHLIESSEN", resourceCulture);
            }
        }
        
        public static string SSV_KNOPF_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("SSV_KNOPF_UEBERNEHMEN", resourceCulture);
            }
        }
        
        public static string SSV_KNOPF_VORLAGE {
            get {
                return ResourceManager.GetString("SSV_KNOPF_VORLAGE", resourceCulture);
            }
        }
        
        public static string SSV_LAGE_AUSSEN {
            get {
                return ResourceManager.GetString("SSV_LAGE_AUSSEN", resourceCulture);
            }
        }
        
        public static string SSV_LAGE_INNEN {
            get {
                return ResourceManager.GetString("SSV_LAGE_INNEN", resourceCulture);
            }
        }
        
        public static string SSV_LAGE_SZR_ISOLIERGLAS {
            get {
                return ResourceManager.GetString("SSV_LAGE_SZR_ISOLIERGLAS", resourceCulture);
            }
        }
        
        public static string SSV_LAGE_SZR_MEHRSCHALIG {
            get {
                return ResourceManager.GetString("SSV_LAGE_SZR_MEHRSCHALIG", resourceCulture);
            }
        }
        
        public static string SSV_LICHT_HOCH {
            get {
                return ResourceManager.GetString("SSV_LICHT_HOCH", resourceCulture);
            }
        }
        
        public static string SSV_LICHT_MITTEL {
            get {
                return ResourceManager.GetString("SSV_LICHT_MITTEL", resourceCulture);
            }
        }
        
        public static string SSV_LICHT_NIEDRIG {
            get {
                return ResourceManager.GetString("SSV_LICHT_NIEDRIG", resourceCulture);
            }
        }
        
        public static string SSV_MSG_ENTFERNT {
            get {
                return ResourceManager.GetString("SSV_MSG_ENTFERNT", resourceCulture);
            }
        }
        
        public static string SSV_MSG_FC_BEREICH {
            get {
                return ResourceManager.GetString("SSV_MSG_FC_BEREICH", resourceCulture);
            }
        }
        
        public static string SSV_MSG_GESPEICHERT {
            get {
                return ResourceManager.GetString("SSV_MSG_GESPEICHERT", resourceCulture);
            }
        }
        
        public static string SSV_MSG_QUELLE_LANG {
            get {
                return ResourceManager.GetString("SSV_MSG_QUELLE_LANG", resourceCulture);
            }
        }
        
        public static string SSV_MSG_SCHEMA_FEHLT {
            get {
                return ResourceManager.GetString("SSV_MSG_SCHEMA_FEHLT", resourceCulture);
            }
        }
        
        public static string SSV_MSG_UNBEKANNT_ID {
            get {
                return ResourceManager.GetString("SSV_MSG_UNBEKANNT_ID", resourceCulture);
            }
        }
        
        public static string SSV_SP_FC {
            get {
                return ResourceManager.GetString("SSV_SP_FC", resourceCulture);
            }
        }
        
        public static string SSV_SP_GKLASSE {
            get {
                return ResourceManager.GetString("SSV_SP_GKLASSE", resourceCulture);
            }
        }
        
        public static string SSV_SP_GLAS {
            get {
                return ResourceManager.GetString("SSV_SP_GLAS", resourceCulture);
            }
        }
        
        public static string SSV_SP_GRUND {
            get {
                return ResourceManager.GetString("SSV_SP_GRUND", resourceCulture);
            }
        }
        
        public static string SSV_SP_LAGE {
            get {
                return ResourceManager.GetString("SSV_SP_LAGE", resourceCulture);
            }
        }
        
        public static string SSV_SP_LICHT {
            get {
                return ResourceManager.GetString("SSV_SP_LICHT", resourceCulture);
            }
        }
        
        public static string SSV_SP_QUELLE {
            get {
                return ResourceManager.GetString("SSV_SP_QUELLE", resourceCulture);
            }
        }
        
        public static string SSV_SP_VORRICHTUNG {
            get {
                return ResourceManager.GetString("SSV_SP_VORRICHTUNG", resourceCulture);
            }
        }
        
        public static string SSV_SP_ZEILE {
            get {
                return ResourceManager.GetString("SSV_SP_ZEILE", resourceCulture);
            }
        }
        
        public static string SSV_TITEL {
            get {
                return ResourceManager.GetString("SSV_TITEL", resourceCulture);
            }
        }
        
        public static string SSV_TITEL_IMPORT {
            get {
                return ResourceManager.GetString("SSV_TITEL_IMPORT", resourceCulture);
            }
        }
        
        public static string SSV_VORLAGE_DATEINAME {
            get {
                return ResourceManager.GetString("SSV_VORLAGE_DATEINAME", resourceCulture);
            }
        }
        
        public static string SSV_VORLAGE_GESPEICHERT {
            get {
                return ResourceManager.GetString("SSV_VORLAGE_GESPEICHERT", resourceCulture);
            }
        }
        
        public static string SSV_VORRICHTUNG_FENSTERLADEN {
            get {
                return ResourceManager.GetString("SSV_VORRICHTUNG_FENSTERLADEN", resourceCulture);
            }
        }
        
        public static string SSV_VORRICHTUNG_FOLIE {
            get {
                return ResourceManager.GetString("SSV_VORRICHTUNG_FOLIE", resourceCulture);
            }
        }
        
        public static string SSV_VORRICHTUNG_JALOUSIE {
            get {
                return ResourceManager.GetString("SSV_VORRICHTUNG_JALOUSIE", resourceCulture);
            }
        }
        
        public static string SSV_VORRICHTUNG_MARKISE {
            get {
                return ResourceManager.GetString("SSV_VORRICHTUNG_MARKISE", resourceCulture);
            }
        }
        
        public static string SSV_VORRICHTUNG_ROLLLADEN {
            get {
                return ResourceManager.GetString("SSV_VORRICHTUNG_ROLLLADEN", resourceCulture);
            }
        }
        
        public static string SSV_VORRICHTUNG_TEXTILBEHANG {
            get {
                return ResourceManager.GetString("SSV_VORRICHTUNG_TEXTILBEHANG", resourceCulture);
            }
        }
        
        public static string SSV_ZAEHLUNG {
            get {
                return ResourceManager.GetString("SSV_ZAEHLUNG", resourceCulture);
            }
        }
        
        public static string START_BTN_VARIANTE_ANLEGEN {
            get {
                return ResourceManager.GetString("START_BTN_VARIANTE_ANLEGEN", resourceCulture);
            }
        }
        
        public static string START_BTN_VARIANTE_UMBENENNEN {
            get {
                return ResourceManager.GetString("START_BTN_VARIANTE_UMBENENNEN", resourceCulture);
            }
        }
        
        public static string START_BTN_WEITER {
            get {
                return ResourceManager.GetString("START_BTN_WEITER", resourceCulture);
            }
        }
        
        public static string START_BTN_ZURUECK {
            get {
                return ResourceManager.GetString("START_BTN_ZURUECK", resourceCulture);
            }
        }
        
        public static string START_DB_FEHLT {
            get {
                return ResourceManager.GetString("START_DB_FEHLT", resourceCulture);
            }
        }
        
        public static string START_DB_FEHLT_TITEL {
            get {
                return ResourceManager.GetString("START_DB_FEHLT_TITEL", resourceCulture);
            }
        }
        
        public static string START_EINSTIEG {
            get {
                return ResourceManager.GetString("START_EINSTIEG", resourceCulture);
            }
        }
        
        public static string START_E_GANGLINIE {
            get {
                return ResourceManager.GetString("START_E_GANGLINIE", resourceCulture);
            }
        }
        
        public static string START_E_KOPF {
            get {
                return ResourceManager.GetString("START_E_KOPF", resourceCulture);
            }
        }
        
        public static string START_E_KUEHL_KM_NICHT_PRUEFBAR {
            get {
                return ResourceManager.GetString("START_E_KUEHL_KM_NICHT_PRUEFBAR", resourceCulture);
            }
        }
        
        public static string START_E_KUEHL_KM_STATUS {
            get {
                return ResourceManager.GetString("START_E_KUEHL_KM_STATUS", resourceCulture);
            }
        }
        
        public static string START_E_KUEHL_KM_WARNUNG {
            get {
                return ResourceManager.GetString("START_E_KUEHL_KM_WARNUNG", resourceCulture);
            }
        }
        
        public static string START_E_KUEHL_TEXT {
            get {
                return ResourceManager.GetString("START_E_KUEHL_TEXT", resourceCulture);
            }
        }
        
        public static string START_E_KUEHL_TITEL {
            get {
                return ResourceManager.GetString("START_E_KUEHL_TITEL", resourceCulture);
            }
        }
        
        public static string START_E_PROFIL {
            get {
                return ResourceManager.GetString("START_E_PROFIL", resourceCulture);
            }
        }
        
        public static string START_E_TEXT {
            get {
                return ResourceManager.GetString("START_E_TEXT", resourceCulture);
            }
        }
        
        public static string START_E_TIPP {
            get {
                return ResourceManager.GetString("START_E_TIPP", resourceCulture);
            }
        }
        
        public static string START_E_TIPP_TITEL {
            get {
                return ResourceManager.GetString("START_E_TIPP_TITEL", resourceCulture);
            }
        }
        
        public static string START_GATTUNG {
            get {
                return ResourceManager.GetString("START_GATTUNG", resourceCulture);
            }
        }
        
        public static string START_KB_KOPF {
            get {
                return ResourceManager.GetString("START_KB_KOPF", resourceCulture);
            }
        }
        
        public static string START_KB_OHNE_KUEHLBETRIEB {
            get {
                return ResourceManager.GetString("START_KB_OHNE_KUEHLBETRIEB", resourceCulture);
            }
        }
        
        public static string START_KB_TEXT {
            get {
                return ResourceManager.GetString("START_KB_TEXT", resourceCulture);
            }
        }
        
        public static string START_KB_TIPP {
            get {
                return ResourceManager.GetString("START_KB_TIPP", resourceCulture);
            }
        }
        
        public static string START_KB_TIPP_TITEL {
            get {
                return ResourceManager.GetString("START_KB_TIPP_TITEL", resourceCulture);
            }
        }
        
        public static string START_KB_ZUR_KONFIG {
            get {
                return ResourceManager.GetString("START_KB_ZUR_KONFIG", resourceCulture);
            }
        }
        
        public static string START_KLIMA_EINTRAG {
            get {
                return ResourceManager.GetString("START_KLIMA_EINTRAG", resourceCulture);
            }
        }
        
        public static string START_KLIMA_HERKUNFT {
            get {
                return ResourceManager.GetString("START_KLIMA_HERKUNFT", resourceCulture);
            }
        }
        
        public static string START_KLIMA_HERKUNFT_KURZ {
            get {
                return ResourceManager.GetString("START_KLIMA_HERKUNFT_KURZ", resourceCulture);
            }
        }
        
        public static string START_KLIMA_HINWEIS {
            get {
                return ResourceManager.GetString("START_KLIMA_HINWEIS", resourceCulture);
            }
        }
        
        public static string START_KLIMA_PLATZHALTER {
            get {
                return ResourceManager.GetString("START_KLIMA_PLATZHALTER", resourceCulture);
            }
        }
        
        public static string START_KLIMA_REGION {
            get {
                return ResourceManager.GetString("START_KLIMA_REGION", resourceCulture);
            }
        }
        
        public static string START_K_BHKW_B {
            get {
                return ResourceManager.GetString("START_K_BHKW_B", resourceCulture);
            }
        }
        
        public static string START_K_BHKW_T {
            get {
                return ResourceManager.GetString("START_K_BHKW_T", resourceCulture);
            }
        }
        
        public static string START_K_BRAUCHWASSER_B {
            get {
                return ResourceManager.GetString("START_K_BRAUCHWASSER_B", resourceCulture);
            }
        }
        
        public static string START_K_BRAUCHWASSER_T {
            get {
                return ResourceManager.GetString("START_K_BRAUCHWASSER_T", resourceCulture);
            }
        }
        
        public static string START_K_DETAILSIM_B {
            get {
                return ResourceManager.GetString("START_K_DETAILSIM_B", resourceCulture);
            }
        }
        
        public static string START_K_DETAILSIM_T {
            get {
                return ResourceManager.GetString("START_K_DETAILSIM_T", resourceCulture);
            }
        }
        
        public static string START_K_EIGENESPROFIL_B {
            get {
                return ResourceManager.GetString("START_K_EIGENESPROFIL_B", resourceCulture);
            }
        }
        
        public static string START_K_EIGENESPROFIL_T {
            get {
                return ResourceManager.GetString("START_K_EIGENESPROFIL_T", resourceCulture);
            }
        }
        
        public static string START_K_GEBAEUDE_B {
            get {
                return ResourceManager.GetString("START_K_GEBAEUDE_B", resourceCulture);
            }
        }
        
        public static string START_K_GEBAEUDE_T {
            get {
                return ResourceManager.GetString("START_K_GEBAEUDE_T", resourceCulture);
            }
        }
        
        public static string START_K_GEBKUEHL_AUS {
            get {
                return ResourceManager.GetString("START_K_GEBKUEHL_AUS", resourceCulture);
            }
        }
        
        public static string START_K_GEBKUEHL_B {
            get {
                return ResourceManager.GetString("START_K_GEBKUEHL_B", resourceCulture);
            }
        }
        
        public static string START_K_GEBKUEHL_STAND {
            get {
                return ResourceManager.GetString("START_K_GEBKUEHL_STAND", resourceCulture);
            }
        }
        
        public static string START_K_GEBKUEHL_T {
            get {
                return ResourceManager.GetString("START_K_GEBKUEHL_T", resourceCulture);
            }
        }
        
        public static string START_K_HEIZKESSEL_B {
            get {
                return ResourceManager.GetString("START_K_HEIZKESSEL_B", resourceCulture);
            }
        }
        
        public static string START_K_HEIZKESSEL_T {
            get {
                return ResourceManager.GetString("START_K_HEIZKESSEL_T", resourceCulture);
            }
        }
        
        public static string START_K_KBEXTERN_B {
            get {
                return ResourceManager.GetString("START_K_KBEXTERN_B", resourceCulture);
            }
        }
        
        public static string START_K_KBEXTERN_T {
            get {
                return ResourceManager.GetString("START_K_KBEXTERN_T", resourceCulture);
            }
        }
        
        public static string START_K_KBPROFIL_B {
            get {
                return ResourceManager.GetString("START_K_KBPROFIL_B", resourceCulture);
            }
        }
        
        public static string START_K_KBPROFIL_T {
            get {
                return ResourceManager.GetString("START_K_KBPROFIL_T", resourceCulture);
            }
        }
        
        public static string START_K_LADEPROFIL_B {
            get {
                return ResourceManager.GetString("START_K_LADEPROFIL_B", resourceCulture);
            }
        }
        
        public static string START_K_LADEPROFIL_T {
            get {
                return ResourceManager.GetString("START_K_LADEPROFIL_T", resourceCulture);
            }
        }
        
        public static string START_K_LOESCHEN_B {
            get {
                return ResourceManager.GetString("START_K_LOESCHEN_B", resourceCulture);
            }
        }
        
        public static string START_K_LOESCHEN_T {
            get {
                return ResourceManager.GetString("START_K_LOESCHEN_T", resourceCulture);
            }
        }
        
        public static string START_K_MESSDATEN_B {
            get {
                return ResourceManager.GetString("START_K_MESSDATEN_B", resourceCulture);
            }
        }
        
        public static string START_K_MESSDATEN_T {
            get {
                return ResourceManager.GetString("START_K_MESSDATEN_T", resourceCulture);
            }
        }
        
        public static string START_K_NEU_B {
            get {
                return ResourceManager.GetString("START_K_NEU_B", resourceCulture);
            }
        }
        
        public static string START_K_NEU_T {
            get {
                return ResourceManager.GetString("START_K_NEU_T", resourceCulture);
            }
        }
        
        public static string START_K_OEFFNEN_B {
            get {
                return ResourceManager.GetString("START_K_OEFFNEN_B", resourceCulture);
            }
        }
        
        public static string START_K_OEFFNEN_T {
            get {
                return ResourceManager.GetString("START_K_OEFFNEN_T", resourceCulture);
            }
        }
        
        public static string START_K_PROZESS_B {
            get {
                return ResourceManager.GetString("START_K_PROZESS_B", resourceCulture);
            }
        }
        
        public static string START_K_PROZESS_T {
            get {
                return ResourceManager.GetString("START_K_PROZESS_T", resourceCulture);
            }
        }
        
        public static string START_K_PUFFER_B {
            get {
                return ResourceManager.GetString("START_K_PUFFER_B", resourceCulture);
            }
        }
        
        public static string START_K_PUFFER_T {
            get {
                return ResourceManager.GetString("START_K_PUFFER_T", resourceCulture);
            }
        }
        
        public static string START_K_PV_B {
            get {
                return ResourceManager.GetString("START_K_PV_B", resourceCulture);
            }
        }
        
        public static string START_K_PV_T {
            get {
                return ResourceManager.GetString("START_K_PV_T", resourceCulture);
            }
        }
        
        public static string START_K_SOLAR_B {
            get {
                return ResourceManager.GetString("START_K_SOLAR_B", resourceCulture);
            }
        }
        
        public static string START_K_SOLAR_T {
            get {
                return ResourceManager.GetString("START_K_SOLAR_T", resourceCulture);
            }
        }
        
        public static string START_K_SPEICHERNUNTER_B {
            get {
                return ResourceManager.GetString("START_K_SPEICHERNUNTER_B", resourceCulture);
            }
        }
        
        public static string START_K_SPEICHERNUNTER_T {
            get {
                return ResourceManager.GetString("START_K_SPEICHERNUNTER_T", resourceCulture);
            }
        }
        
        public static string START_K_STDLAST_B {
            get {
                return ResourceManager.GetString("START_K_STDLAST_B", resourceCulture);
            }
        }
        
        public static string START_K_STDLAST_T {
            get {
                return ResourceManager.GetString("START_K_STDLAST_T", resourceCulture);
            }
        }
        
        public static string START_K_STROMSPEICHER_B {
            get {
                return ResourceManager.GetString("START_K_STROMSPEICHER_B", resourceCulture);
            }
        }
        
        public static string START_K_STROMSPEICHER_T {
            get {
                return ResourceManager.GetString("START_K_STROMSPEICHER_T", resourceCulture);
            }
        }
        
        public static string START_K_WBDATEN_B {
            get {
                return ResourceManager.GetString("START_K_WBDATEN_B", resourceCulture);
            }
        }
        
        public static string START_K_WBDATEN_T {
            get {
                return ResourceManager.GetString("START_K_WBDATEN_T", resourceCulture);
            }
        }
        
        public static string START_K_WP_B {
            get {
                return ResourceManager.GetString("START_K_WP_B", resourceCulture);
            }
        }
        
        public static string START_K_WP_T {
            get {
                return ResourceManager.GetString("START_K_WP_T", resourceCulture);
            }
        }
        
        public static string START_K_ZULETZT_B {
            get {
                return ResourceManager.GetString("START_K_ZULETZT_B", resourceCulture);
            }
        }
        
        public static string START_K_ZULETZT_T {
            get {
                return ResourceManager.GetString("START_K_ZULETZT_T", resourceCulture);
            }
        }
        
        public static string START_LBL_KLIMA {
            get {
                return ResourceManager.GetString("START_LBL_KLIMA", resourceCulture);
            }
        }
        
        public static string START_LBL_PROJEKT {
            get {
                return ResourceManager.GetString("START_LBL_PROJEKT", resourceCulture);
            }
        }
        
        public static string START_PRUEFDB_ENDE {
            get {
                return ResourceManager.GetString("START_PRUEFDB_ENDE", resourceCulture);
            }
        }
        
        public static string START_PRUEFDB_FEHLT {
            get {
                return ResourceManager.GetString("START_PRUEFDB_FEHLT", resourceCulture);
            }
        }
    }
}
