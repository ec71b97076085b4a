namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {
        
        public static string GESETZ_EINHEIT_IHRE_WAHL {
            get {
                return ResourceManager.GetString("GESETZ_EINHEIT_IHRE_WAHL", resourceCulture);
            }
        }
        
        public static string GESETZ_EINHEIT_PFLICHT_BEREICH {
            get {
                return ResourceManager.GetString("GESETZ_EINHEIT_PFLICHT_BEREICH", resourceCulture);
            }
        }
        
        public static string GESETZ_EINHEIT_PFLICHT_OHNE {
            get {
                return ResourceManager.GetString("GESETZ_EINHEIT_PFLICHT_OHNE", resourceCulture);
            }
        }
        
        public static string GESETZ_EINHEIT_PFLICHT_WECHSEL {
            get {
                return ResourceManager.GetString("GESETZ_EINHEIT_PFLICHT_WECHSEL", resourceCulture);
            }
        }
        
        public static string GESETZ_EINHEIT_VORSCHLAG_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("GESETZ_EINHEIT_VORSCHLAG_UEBERNEHMEN", resourceCulture);
            }
        }
        
        public static string GESETZ_FRAGE_LOESCHEN {
            get {
                return ResourceManager.GetString("GESETZ_FRAGE_LOESCHEN", resourceCulture);
            }
        }
        
        public static string GESETZ_FRAGE_NEUE_ZEILE {
            get {
                return ResourceManager.GetString("GESETZ_FRAGE_NEUE_ZEILE", resourceCulture);
            }
        }
        
        public static string GESETZ_FRAGE_TITEL {
            get {
                return ResourceManager.GetString("GESETZ_FRAGE_TITEL", resourceCulture);
            }
        }
        
        
        public static string GESETZ_KLASSE_ANZ_CO2_PREIS {
            get {
                return ResourceManager.GetString("GESETZ_KLASSE_ANZ_CO2_PREIS", resourceCulture);
            }
        }
        
        public static string GESETZ_KLASSE_ANZ_EEG {
            get {
                return ResourceManager.GetString("GESETZ_KLASSE_ANZ_EEG", resourceCulture);
            }
        }
        
        public static string GESETZ_KLASSE_ANZ_EF_BILANZ {
            get {
                return ResourceManager.GetString("GESETZ_KLASSE_ANZ_EF_BILANZ", resourceCulture);
            }
        }
        
        public static string GESETZ_KLASSE_ANZ_EF_NACHWEIS {
            get {
                return ResourceManager.GetString("GESETZ_KLASSE_ANZ_EF_NACHWEIS", resourceCulture);
            }
        }
        
        public static string GESETZ_KLASSE_ANZ_ENERGIESTEUER {
            get {
                return ResourceManager.GetString("GESETZ_KLASSE_ANZ_ENERGIESTEUER", resourceCulture);
            }
        }
        
        public static string GESETZ_KLASSE_ANZ_FGAS {
            get {
                return ResourceManager.GetString("GESETZ_KLASSE_ANZ_FGAS", resourceCulture);
            }
        }
        
        public static string GESETZ_KLASSE_ANZ_KWKG {
            get {
                return ResourceManager.GetString("GESETZ_KLASSE_ANZ_KWKG", resourceCulture);
            }
        }
        
        public static string GESETZ_KLASSE_ANZ_PEF_NACHWEIS {
            get {
                return ResourceManager.GetString("GESETZ_KLASSE_ANZ_PEF_NACHWEIS", resourceCulture);
            }
        }
        
        public static string GESETZ_KLASSE_ANZ_STROMSTEUER {
            get {
                return ResourceManager.GetString("GESETZ_KLASSE_ANZ_STROMSTEUER", resourceCulture);
            }
        }
        
        public static string GESETZ_KLASSE_ANZ_UMLAGEN {
            get {
                return ResourceManager.GetString("GESETZ_KLASSE_ANZ_UMLAGEN", resourceCulture);
            }
        }
        
        public static string GESETZ_KLASSE_ANZ_UMSATZSTEUER {
            get {
                return ResourceManager.GetString("GESETZ_KLASSE_ANZ_UMSATZSTEUER", resourceCulture);
            }
        }
        
        public static string GESETZ_LBL_HINWEIS {
            get {
                return ResourceManager.GetString("GESETZ_LBL_HINWEIS", resourceCulture);
            }
        }
        
        public static string GESETZ_LBL_KLASSE {
            get {
                return ResourceManager.GetString("GESETZ_LBL_KLASSE", resourceCulture);
            }
        }
        
        public static string GESETZ_LBL_WERT_LEER {
            get {
                return ResourceManager.GetString("GESETZ_LBL_WERT_LEER", resourceCulture);
            }
        }
        
        public static string GESETZ_LOESCHEN_TITEL {
            get {
                return ResourceManager.GetString("GESETZ_LOESCHEN_TITEL", resourceCulture);
            }
        }
        
        public static string GESETZ_MENUE {
            get {
                return ResourceManager.GetString("GESETZ_MENUE", resourceCulture);
            }
        }
        
        public static string GESETZ_MSG_DOPPELT {
            get {
                return ResourceManager.GetString("GESETZ_MSG_DOPPELT", resourceCulture);
            }
        }
        
        public static string GESETZ_MSG_JAHR_UNGUELTIG {
            get {
                return ResourceManager.GetString("GESETZ_MSG_JAHR_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string GESETZ_MSG_SCHLUESSEL_FEHLT {
            get {
                return ResourceManager.GetString("GESETZ_MSG_SCHLUESSEL_FEHLT", resourceCulture);
            }
        }
        
        public static string GESETZ_MSG_SPEICHERN_FEHLER {
            get {
                return ResourceManager.GetString("GESETZ_MSG_SPEICHERN_FEHLER", resourceCulture);
            }
        }
        
        public static string GESETZ_MSG_WERT_UNGUELTIG {
            get {
                return ResourceManager.GetString("GESETZ_MSG_WERT_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string GESETZ_PLATZHALTER_WAEHLEN {
            get {
                return ResourceManager.GetString("GESETZ_PLATZHALTER_WAEHLEN", resourceCulture);
            }
        }
        
        public static string GESETZ_SCHLUESSEL_VORHANDEN {
            get {
                return ResourceManager.GetString("GESETZ_SCHLUESSEL_VORHANDEN", resourceCulture);
            }
        }
        
        public static string GESETZ_SPERRE_BEREICH {
            get {
                return ResourceManager.GetString("GESETZ_SPERRE_BEREICH", resourceCulture);
            }
        }
        
        public static string GESETZ_SPERRE_EINHEIT {
            get {
                return ResourceManager.GetString("GESETZ_SPERRE_EINHEIT", resourceCulture);
            }
        }
        
        public static string GESETZ_SP_EINHEIT {
            get {
                return ResourceManager.GetString("GESETZ_SP_EINHEIT", resourceCulture);
            }
        }
        
        public static string GESETZ_SP_JAHRVON {
            get {
                return ResourceManager.GetString("GESETZ_SP_JAHRVON", resourceCulture);
            }
        }
        
        public static string GESETZ_SP_QUELLE {
            get {
                return ResourceManager.GetString("GESETZ_SP_QUELLE", resourceCulture);
            }
        }
        
        public static string GESETZ_SP_SCHLUESSEL {
            get {
                return ResourceManager.GetString("GESETZ_SP_SCHLUESSEL", resourceCulture);
            }
        }
        
        public static string GESETZ_SP_STATUS {
            get {
                return ResourceManager.GetString("GESETZ_SP_STATUS", resourceCulture);
            }
        }
        
        public static string GESETZ_SP_WERT {
            get {
                return ResourceManager.GetString("GESETZ_SP_WERT", resourceCulture);
            }
        }
        
        public static string GESETZ_TITEL {
            get {
                return ResourceManager.GetString("GESETZ_TITEL", resourceCulture);
            }
        }
        
        public static string GEXP_ABGELEHNT {
            get {
                return ResourceManager.GetString("GEXP_ABGELEHNT", resourceCulture);
            }
        }
        
        public static string GEXP_ANR_BESTAETIGEN {
            get {
                return ResourceManager.GetString("GEXP_ANR_BESTAETIGEN", resourceCulture);
            }
        }
        
        public static string GEXP_ANR_BTN_EIGENE {
            get {
                return ResourceManager.GetString("GEXP_ANR_BTN_EIGENE", resourceCulture);
            }
        }
        
        public static string GEXP_ANR_BTN_WAEHLEN {
            get {
                return ResourceManager.GetString("GEXP_ANR_BTN_WAEHLEN", resourceCulture);
            }
        }
        
        public static string GEXP_ANR_DATEIDIALOG_TITEL {
            get {
                return ResourceManager.GetString("GEXP_ANR_DATEIDIALOG_TITEL", resourceCulture);
            }
        }
        
        public static string GEXP_ANR_HINWEIS {
            get {
                return ResourceManager.GetString("GEXP_ANR_HINWEIS", resourceCulture);
            }
        }
        
        public static string GEXP_ANR_KEINE_QUELLE {
            get {
                return ResourceManager.GetString("GEXP_ANR_KEINE_QUELLE", resourceCulture);
            }
        }
        
        public static string GEXP_ANR_LBL_DATEI {
            get {
                return ResourceManager.GetString("GEXP_ANR_LBL_DATEI", resourceCulture);
            }
        }
        
        public static string GEXP_ANR_LBL_QUELLE {
            get {
                return ResourceManager.GetString("GEXP_ANR_LBL_QUELLE", resourceCulture);
            }
        }
        
        public static string GEXP_ANR_LBL_WEG {
            get {
                return ResourceManager.GetString("GEXP_ANR_LBL_WEG", resourceCulture);
            }
        }
        
        public static string GEXP_ANR_MSG_GESPEICHERT {
            get {
                return ResourceManager.GetString("GEXP_ANR_MSG_GESPEICHERT", resourceCulture);
            }
        }
        
        public static string GEXP_ANR_MSG_LESEFEHLER {
            get {
                return ResourceManager.GetString("GEXP_ANR_MSG_LESEFEHLER", resourceCulture);
            }
        }
        
        public static string GEXP_ANR_MSG_NICHTS_GESCHRIEBEN {
            get {
                return ResourceManager.GetString("GEXP_ANR_MSG_NICHTS_GESCHRIEBEN", resourceCulture);
            }
        }
        
        public static string GEXP_ANR_QUELLE {
            get {
                return ResourceManager.GetString("GEXP_ANR_QUELLE", resourceCulture);
            }
        }
        
        public static string GEXP_ANR_SPERRE_BESTAETIGEN {
            get {
                return ResourceManager.GetString("GEXP_ANR_SPERRE_BESTAETIGEN", resourceCulture);
            }
        }
        
        public static string GEXP_ANR_SPERRE_DATEI {
            get {
                return ResourceManager.GetString("GEXP_ANR_SPERRE_DATEI", resourceCulture);
            }
        }
        
        public static string GEXP_ANR_VERWEIGERT {
            get {
                return ResourceManager.GetString("GEXP_ANR_VERWEIGERT", resourceCulture);
            }
        }
        
        public static string GEXP_ANR_WEG_ANREICHERN {
            get {
                return ResourceManager.GetString("GEXP_ANR_WEG_ANREICHERN", resourceCulture);
            }
        }
        
        public static string GEXP_ANR_WEG_EIGEN {
            get {
                return ResourceManager.GetString("GEXP_ANR_WEG_EIGEN", resourceCulture);
            }
        }
        
        public static string GEXP_BESTAETIGEN {
            get {
                return ResourceManager.GetString("GEXP_BESTAETIGEN", resourceCulture);
            }
        }
        
        public static string GEXP_BTN_EXPORT {
            get {
                return ResourceManager.GetString("GEXP_BTN_EXPORT", resourceCulture);
            }
        }
        
        public static string GEXP_BTN_EXPORT_HINWEIS {
            get {
                return ResourceManager.GetString("GEXP_BTN_EXPORT_HINWEIS", resourceCulture);
            }
        }
        
        public static string GEXP_BTN_EXPORT_IOS {
            get {
                return ResourceManager.GetString("GEXP_BTN_EXPORT_IOS", resourceCulture);
            }
        }
        
        public static string GEXP_BTN_SCHLIESSEN {
            get {
                return ResourceManager.GetString("GEXP_BTN_SCHLIESSEN", resourceCulture);
            }
        }
        
        public static string GEXP_BTN_SPEICHERN {
            get {
                return ResourceManager.GetString("GEXP_BTN_SPEICHERN", resourceCulture);
            }
        }
        
        public static string GEXP_BTN_SPEICHERN_IOS {
            get {
                return ResourceManager.GetString("GEXP_BTN_SPEICHERN_IOS", resourceCulture);
            }
        }
        
        public static string GEXP_BTN_ZUSAGE {
            get {
                return ResourceManager.GetString("GEXP_BTN_ZUSAGE", resourceCulture);
            }
        }
        
        public static string GEXP_BTN_ZUSAGE_IOS {
            get {
                return ResourceManager.GetString("GEXP_BTN_ZUSAGE_IOS", resourceCulture);
            }
        }
        
        public static string GEXP_DATEI {
            get {
                return ResourceManager.GetString("GEXP_DATEI", resourceCulture);
            }
        }
        
        public static string GEXP_DATEIDIALOG_TITEL {
            get {
                return ResourceManager.GetString("GEXP_DATEIDIALOG_TITEL", resourceCulture);
            }
        }
        
        public static string GEXP_DATEITYP_GBXML {
            get {
                return ResourceManager.GetString("GEXP_DATEITYP_GBXML", resourceCulture);
            }
        }
        
        public static string GEXP_DATEITYP_IFC {
            get {
                return ResourceManager.GetString("GEXP_DATEITYP_IFC", resourceCulture);
            }
        }
        
        public static string GEXP_DATEI_DATEIKOERPER {
            get {
                return ResourceManager.GetString("GEXP_DATEI_DATEIKOERPER", resourceCulture);
            }
        }
        
        public static string GEXP_DATEI_ERSATZ_AUFBAU {
            get {
                return ResourceManager.GetString("GEXP_DATEI_ERSATZ_AUFBAU", resourceCulture);
            }
        }
        
        public static string GEXP_DATEI_ERSATZ_BESCHREIBUNG {
            get {
                return ResourceManager.GetString("GEXP_DATEI_ERSATZ_BESCHREIBUNG", resourceCulture);
            }
        }
        
        public static string GEXP_DATEI_ERSATZ_MASSELOS {
            get {
                return ResourceManager.GetString("GEXP_DATEI_ERSATZ_MASSELOS", resourceCulture);
            }
        }
        
        public static string GEXP_DATEI_ERSATZ_STOFF {
            get {
                return ResourceManager.GetString("GEXP_DATEI_ERSATZ_STOFF", resourceCulture);
            }
        }
        
        public static string GEXP_DATEI_GEOMETRIE_ABGELEHNT {
            get {
                return ResourceManager.GetString("GEXP_DATEI_GEOMETRIE_ABGELEHNT", resourceCulture);
            }
        }
        
        public static string GEXP_DATEI_GRUNDLAGE_FLAECHE {
            get {
                return ResourceManager.GetString("GEXP_DATEI_GRUNDLAGE_FLAECHE", resourceCulture);
            }
        }
        
        public static string GEXP_DATEI_GRUNDLAGE_VERBRAUCH {
            get {
                return ResourceManager.GetString("GEXP_DATEI_GRUNDLAGE_VERBRAUCH", resourceCulture);
            }
        }
        
        public static string GEXP_DATEI_INNENMASSE {
            get {
                return ResourceManager.GetString("GEXP_DATEI_INNENMASSE", resourceCulture);
            }
        }
        
        public static string GEXP_DATEI_KAELTE_SENSIBEL {
            get {
                return ResourceManager.GetString("GEXP_DATEI_KAELTE_SENSIBEL", resourceCulture);
            }
        }
        
        public static string GEXP_DATEI_KLASSENWEG {
            get {
                return ResourceManager.GetString("GEXP_DATEI_KLASSENWEG", resourceCulture);
            }
        }
        
        public static string GEXP_DATEI_KLIMAREGION {
            get {
                return ResourceManager.GetString("GEXP_DATEI_KLIMAREGION", resourceCulture);
            }
        }
        
        public static string GEXP_DATEI_LUFTSCHICHT {
            get {
                return ResourceManager.GetString("GEXP_DATEI_LUFTSCHICHT", resourceCulture);
            }
        }
        
        public static string GEXP_DATEI_MITTELWERT {
            get {
                return ResourceManager.GetString("GEXP_DATEI_MITTELWERT", resourceCulture);
            }
        }
        
        public static string GEXP_DATEI_OHNE_GEOMETRIE {
            get {
                return ResourceManager.GetString("GEXP_DATEI_OHNE_GEOMETRIE", resourceCulture);
            }
        }
        
        public static string GEXP_DATEI_OHNE_ORT {
            get {
                return ResourceManager.GetString("GEXP_DATEI_OHNE_ORT", resourceCulture);
            }
        }
        
        public static string GEXP_DATEI_SCHEMATISCH {
            get {
                return ResourceManager.GetString("GEXP_DATEI_SCHEMATISCH", resourceCulture);
            }
        }
        
        public static string GEXP_DATEI_SCHICHT {
            get {
                return ResourceManager.GetString("GEXP_DATEI_SCHICHT", resourceCulture);
            }
        }
        
        public static string GEXP_DATEI_STUFE {
            get {
                return ResourceManager.GetString("GEXP_DATEI_STUFE", resourceCulture);
            }
        }
        
        public static string GEXP_DATEI_TESTVERSION {
            get {
                return ResourceManager.GetString("GEXP_DATEI_TESTVERSION", resourceCulture);
            }
        }
        
        public static string GEXP_DATEI_UNBEHEIZT {
            get {
                return ResourceManager.GetString("GEXP_DATEI_UNBEHEIZT", resourceCulture);
            }
        }
        
        public static string GEXP_DATEI_VORBEHALT {
            get {
                return ResourceManager.GetString("GEXP_DATEI_VORBEHALT", resourceCulture);
            }
        }
        
        public static string GEXP_FORMAT_GBXML {
            get {
                return ResourceManager.GetString("GEXP_FORMAT_GBXML", resourceCulture);
            }
        }
        
        public static string GEXP_FORMAT_IFC {
            get {
                return ResourceManager.GetString("GEXP_FORMAT_IFC", resourceCulture);
            }
        }
        
        public static string GEXP_GESPEICHERTER_STAND {
            get {
                return ResourceManager.GetString("GEXP_GESPEICHERTER_STAND", resourceCulture);
            }
        }
        
        public static string GEXP_GRP_MELDUNGEN {
            get {
                return ResourceManager.GetString("GEXP_GRP_MELDUNGEN", resourceCulture);
            }
        }
        
        public static string GEXP_GRUND_AUSSENWAND_UNBEHEIZT_ALS_INNENWAND {
            get {
                return ResourceManager.GetString("GEXP_GRUND_AUSSENWAND_UNBEHEIZT_ALS_INNENWAND", resourceCulture);
            }
        }
        
        public static string GEXP_GRUND_BAENDER_OHNE_SCHNITT {
            get {
                return ResourceManager.GetString("GEXP_GRUND_BAENDER_OHNE_SCHNITT", resourceCulture);
            }
        }
        
        public static string GEXP_GRUND_BODENPLATTE_UNBEHEIZT_ALS_DECKE {
            get {
                return ResourceManager.GetString("GEXP_GRUND_BODENPLATTE_UNBEHEIZT_ALS_DECKE", resourceCulture);
            }
        }
        
        public static string GEXP_GRUND_DACH_ALS_DECKE {
            get {
                return ResourceManager.GetString("GEXP_GRUND_DACH_ALS_DECKE", resourceCulture);
            }
        }
        
        public static string GEXP_GRUND_DECKE_ALS_DACH {
            get {
                return ResourceManager.GetString("GEXP_GRUND_DECKE_ALS_DACH", resourceCulture);
            }
        }
        
        public static string GEXP_GRUND_FENSTER_ERDREICH_ALS_AUSSENLUFT {
            get {
                return ResourceManager.GetString("GEXP_GRUND_FENSTER_ERDREICH_ALS_AUSSENLUFT", resourceCulture);
            }
        }
        
        public static string GEXP_GRUND_GEMISCHTE_GRUPPE {
            get {
                return ResourceManager.GetString("GEXP_GRUND_GEMISCHTE_GRUPPE", resourceCulture);
            }
        }
        
        public static string GEXP_GRUND_INNENWAND_ALS_AUSSENWAND {
            get {
                return ResourceManager.GetString("GEXP_GRUND_INNENWAND_ALS_AUSSENWAND", resourceCulture);
            }
        }
        
        public static string GEXP_GRUND_KEINE_KAPAZITAET {
            get {
                return ResourceManager.GetString("GEXP_GRUND_KEINE_KAPAZITAET", resourceCulture);
            }
        }
        
        public static string GEXP_GRUND_OEFFNUNG_ZUR_NACHBARZONE {
            get {
                return ResourceManager.GetString("GEXP_GRUND_OEFFNUNG_ZUR_NACHBARZONE", resourceCulture);
            }
        }
        
        public static string GEXP_GRUND_R_NICHT_POSITIV {
            get {
                return ResourceManager.GetString("GEXP_GRUND_R_NICHT_POSITIV", resourceCulture);
            }
        }
        
        public static string GEXP_GRUND_SONSTIGES_NACH_NEIGUNG {
            get {
                return ResourceManager.GetString("GEXP_GRUND_SONSTIGES_NACH_NEIGUNG", resourceCulture);
            }
        }
        
        public static string GEXP_GRUND_TRENNFLAECHE {
            get {
                return ResourceManager.GetString("GEXP_GRUND_TRENNFLAECHE", resourceCulture);
            }
        }
        
        public static string GEXP_GRUND_VORHANGFASSADE_ALS_FENSTER {
            get {
                return ResourceManager.GetString("GEXP_GRUND_VORHANGFASSADE_ALS_FENSTER", resourceCulture);
            }
        }
        
        public static string GEXP_GRUND_ZONE_ALS_INNERE_MASSE {
            get {
                return ResourceManager.GetString("GEXP_GRUND_ZONE_ALS_INNERE_MASSE", resourceCulture);
            }
        }
        
        public static string GEXP_GRUND_ZONE_OHNE_NACHBARZONE {
            get {
                return ResourceManager.GetString("GEXP_GRUND_ZONE_OHNE_NACHBARZONE", resourceCulture);
            }
        }
        
        public static string GEXP_IFC_ANR_MATERIALHERKUNFT {
            get {
                return ResourceManager.GetString("GEXP_IFC_ANR_MATERIALHERKUNFT", resourceCulture);
            }
        }
        
        public static string GEXP_IFC_ANR_VERMERK {
            get {
                return ResourceManager.GetString("GEXP_IFC_ANR_VERMERK", resourceCulture);
            }
        }
        
        public static string GEXP_IFC_AZIMUT_BEZUG {
            get {
                return ResourceManager.GetString("GEXP_IFC_AZIMUT_BEZUG", resourceCulture);
            }
        }
        
        public static string GEXP_IFC_DATEI_ABGELEHNT {
            get {
                return ResourceManager.GetString("GEXP_IFC_DATEI_ABGELEHNT", resourceCulture);
            }
        }
        
        public static string GEXP_IFC_DATEI_STUFE {
            get {
                return ResourceManager.GetString("GEXP_IFC_DATEI_STUFE", resourceCulture);
            }
        }
        
        public static string GEXP_IFC_DATEI_STUFE_S3 {
            get {
                return ResourceManager.GetString("GEXP_IFC_DATEI_STUFE_S3", resourceCulture);
            }
        }
        
        public static string GEXP_IFC_DATEI_STUFE_S3_GRUNDRISS {
            get {
                return ResourceManager.GetString("GEXP_IFC_DATEI_STUFE_S3_GRUNDRISS", resourceCulture);
            }
        }
        
        public static string GEXP_IFC_ELEMENT_GRUNDRISS {
            get {
                return ResourceManager.GetString("GEXP_IFC_ELEMENT_GRUNDRISS", resourceCulture);
            }
        }
        
        public static string GEXP_IFC_ELEMENT_PLATTE {
            get {
                return ResourceManager.GetString("GEXP_IFC_ELEMENT_PLATTE", resourceCulture);
            }
        }
        
        public static string GEXP_IFC_ELEMENT_SCHEMATISCH {
            get {
                return ResourceManager.GetString("GEXP_IFC_ELEMENT_SCHEMATISCH", resourceCulture);
            }
        }
        
        public static string GEXP_IFC_FLAECHENBEZOGEN {
            get {
                return ResourceManager.GetString("GEXP_IFC_FLAECHENBEZOGEN", resourceCulture);
            }
        }
        
        public static string GEXP_IFC_GEOMETRIE_ABGELEHNT {
            get {
                return ResourceManager.GetString("GEXP_IFC_GEOMETRIE_ABGELEHNT", resourceCulture);
            }
        }
        
        public static string GEXP_IFC_KALENDER_GRUNDWERT {
            get {
                return ResourceManager.GetString("GEXP_IFC_KALENDER_GRUNDWERT", resourceCulture);
            }
        }
        
        public static string GEXP_IFC_KALENDER_WOCHE {
            get {
                return ResourceManager.GetString("GEXP_IFC_KALENDER_WOCHE", resourceCulture);
            }
        }
        
        public static string GEXP_IFC_KENNZEICHNUNG_SCHEMATISCH {
            get {
                return ResourceManager.GetString("GEXP_IFC_KENNZEICHNUNG_SCHEMATISCH", resourceCulture);
            }
        }
        
        public static string GEXP_IFC_LUFTWECHSEL {
            get {
                return ResourceManager.GetString("GEXP_IFC_LUFTWECHSEL", resourceCulture);
            }
        }
        
        public static string GEXP_IFC_LUFTWECHSEL_NUTZER {
            get {
                return ResourceManager.GetString("GEXP_IFC_LUFTWECHSEL_NUTZER", resourceCulture);
            }
        }
        
        public static string GEXP_IFC_NEIGUNG_BEZUG {
            get {
                return ResourceManager.GetString("GEXP_IFC_NEIGUNG_BEZUG", resourceCulture);
            }
        }
        
        public static string GEXP_IFC_PROJEKT_SCHEMATISCH {
            get {
                return ResourceManager.GetString("GEXP_IFC_PROJEKT_SCHEMATISCH", resourceCulture);
            }
        }
        
        public static string GEXP_IFC_RAUMGRENZE {
            get {
                return ResourceManager.GetString("GEXP_IFC_RAUMGRENZE", resourceCulture);
            }
        }
        
        public static string GEXP_IFC_RECHENMODELL_EINZONE {
            get {
                return ResourceManager.GetString("GEXP_IFC_RECHENMODELL_EINZONE", resourceCulture);
            }
        }
        
        public static string GEXP_IFC_RECHENMODELL_MEHRZONE {
            get {
                return ResourceManager.GetString("GEXP_IFC_RECHENMODELL_MEHRZONE", resourceCulture);
            }
        }
        
        public static string GEXP_IFC_SCHICHTRICHTUNG {
            get {
                return ResourceManager.GetString("GEXP_IFC_SCHICHTRICHTUNG", resourceCulture);
            }
        }
        
        public static string GEXP_IFC_WAERMEBRUECKE {
            get {
                return ResourceManager.GetString("GEXP_IFC_WAERMEBRUECKE", resourceCulture);
            }
        }
        
        public static string GEXP_IFC_ZUSAMMEN_AUSSENWAND {
            get {
                return ResourceManager.GetString("GEXP_IFC_ZUSAMMEN_AUSSENWAND", resourceCulture);
            }
        }
        
        public static string GEXP_IFC_ZUSAMMEN_BODENPLATTE {
            get {
                return ResourceManager.GetString("GEXP_IFC_ZUSAMMEN_BODENPLATTE", resourceCulture);
            }
        }
        
        public static string GEXP_IFC_ZUSAMMEN_DACH {
            get {
                return ResourceManager.GetString("GEXP_IFC_ZUSAMMEN_DACH", resourceCulture);
            }
        }
        
        public static string GEXP_IFC_ZUSAMMEN_DECKE {
            get {
                return ResourceManager.GetString("GEXP_IFC_ZUSAMMEN_DECKE", resourceCulture);
            }
        }
        
        public static string GEXP_IFC_ZUSAMMEN_FENSTER {
            get {
                return ResourceManager.GetString("GEXP_IFC_ZUSAMMEN_FENSTER", resourceCulture);
            }
        }
        
        public static string GEXP_IFC_ZUSAMMEN_INNENWAND {
            get {
                return ResourceManager.GetString("GEXP_IFC_ZUSAMMEN_INNENWAND", resourceCulture);
            }
        }
        
        public static string GEXP_IFC_ZUSAMMEN_SONSTIGES {
            get {
                return ResourceManager.GetString("GEXP_IFC_ZUSAMMEN_SONSTIGES", resourceCulture);
            }
        }
        
        public static string GEXP_IFC_ZUSAMMEN_TUER {
            get {
                return ResourceManager.GetString("GEXP_IFC_ZUSAMMEN_TUER", resourceCulture);
            }
        }
        
        public static string GEXP_IFC_ZUSAMMEN_VORHANGFASSADE {
            get {
                return ResourceManager.GetString("GEXP_IFC_ZUSAMMEN_VORHANGFASSADE", resourceCulture);
            }
        }
        
        public static string GEXP_KARTE_ANSICHT {
            get {
                return ResourceManager.GetString("GEXP_KARTE_ANSICHT", resourceCulture);
            }
        }
        
        public static string GEXP_KARTE_BEZUG {
            get {
                return ResourceManager.GetString("GEXP_KARTE_BEZUG", resourceCulture);
            }
        }
        
        public static string GEXP_KARTE_EXPORT {
            get {
                return ResourceManager.GetString("GEXP_KARTE_EXPORT", resourceCulture);
            }
        }
        
        public static string GEXP_KARTE_EXPORT_TIPP {
            get {
                return ResourceManager.GetString("GEXP_KARTE_EXPORT_TIPP", resourceCulture);
            }
        }
        
        public static string GEXP_KARTE_FARBE {
            get {
                return ResourceManager.GetString("GEXP_KARTE_FARBE", resourceCulture);
            }
        }
        
        public static string GEXP_KARTE_GEBAEUDE {
            get {
                return ResourceManager.GetString("GEXP_KARTE_GEBAEUDE", resourceCulture);
            }
        }
        
        public static string GEXP_KARTE_GEMEINJAHR {
            get {
                return ResourceManager.GetString("GEXP_KARTE_GEMEINJAHR", resourceCulture);
            }
        }
        
        public static string GEXP_KARTE_GRUND_FLAECHE {
            get {
                return ResourceManager.GetString("GEXP_KARTE_GRUND_FLAECHE", resourceCulture);
            }
        }
        
        public static string GEXP_KARTE_GRUND_KUEHL_ZONE {
            get {
                return ResourceManager.GetString("GEXP_KARTE_GRUND_KUEHL_ZONE", resourceCulture);
            }
        }
        
        public static string GEXP_KARTE_GRUND_SORTIERT {
            get {
                return ResourceManager.GetString("GEXP_KARTE_GRUND_SORTIERT", resourceCulture);
            }
        }
        
        public static string GEXP_KARTE_LEER {
            get {
                return ResourceManager.GetString("GEXP_KARTE_LEER", resourceCulture);
            }
        }
        
        public static string GEXP_KARTE_LEISTUNG {
            get {
                return ResourceManager.GetString("GEXP_KARTE_LEISTUNG", resourceCulture);
            }
        }
        
        public static string GEXP_KARTE_MITTL {
            get {
                return ResourceManager.GetString("GEXP_KARTE_MITTL", resourceCulture);
            }
        }
        
        public static string GEXP_KARTE_REIHEN {
            get {
                return ResourceManager.GetString("GEXP_KARTE_REIHEN", resourceCulture);
            }
        }
        
        public static string GEXP_KARTE_TITEL {
            get {
                return ResourceManager.GetString("GEXP_KARTE_TITEL", resourceCulture);
            }
        }
        
        public static string GEXP_KARTE_WAHL {
            get {
                return ResourceManager.GetString("GEXP_KARTE_WAHL", resourceCulture);
            }
        }
        
        public static string GEXP_KARTE_ZEITRAUM {
            get {
                return ResourceManager.GetString("GEXP_KARTE_ZEITRAUM", resourceCulture);
            }
        }
        
        public static string GEXP_KARTE_ZEITRAUM_VOR {
            get {
                return ResourceManager.GetString("GEXP_KARTE_ZEITRAUM_VOR", resourceCulture);
            }
        }
    }
}
