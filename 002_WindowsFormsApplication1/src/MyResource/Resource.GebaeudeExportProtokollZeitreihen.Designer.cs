namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {

        public static string GEXP_KARTE_ZEITRAUM_ZURUECK {
            get {
                return ResourceManager.GetString("GEXP_KARTE_ZEITRAUM_ZURUECK", resourceCulture);
            }
        }
        
        public static string GEXP_KARTE_ZONE {
            get {
                return ResourceManager.GetString("GEXP_KARTE_ZONE", resourceCulture);
            }
        }
        
        public static string GEXP_KEINE_MELDUNGEN {
            get {
                return ResourceManager.GetString("GEXP_KEINE_MELDUNGEN", resourceCulture);
            }
        }
        
        public static string GEXP_KEINE_REIHE {
            get {
                return ResourceManager.GetString("GEXP_KEINE_REIHE", resourceCulture);
            }
        }
        
        public static string GEXP_KOPF_EXPORT {
            get {
                return ResourceManager.GetString("GEXP_KOPF_EXPORT", resourceCulture);
            }
        }
        
        public static string GEXP_KOPF_GEBAEUDE {
            get {
                return ResourceManager.GetString("GEXP_KOPF_GEBAEUDE", resourceCulture);
            }
        }
        
        public static string GEXP_KOPF_LAUF {
            get {
                return ResourceManager.GetString("GEXP_KOPF_LAUF", resourceCulture);
            }
        }
        
        public static string GEXP_KOPF_PROJEKT {
            get {
                return ResourceManager.GetString("GEXP_KOPF_PROJEKT", resourceCulture);
            }
        }
        
        public static string GEXP_KOPF_RASTER {
            get {
                return ResourceManager.GetString("GEXP_KOPF_RASTER", resourceCulture);
            }
        }
        
        public static string GEXP_LBL_FORMAT {
            get {
                return ResourceManager.GetString("GEXP_LBL_FORMAT", resourceCulture);
            }
        }
        
        public static string GEXP_LBL_PLZ {
            get {
                return ResourceManager.GetString("GEXP_LBL_PLZ", resourceCulture);
            }
        }
        
        public static string GEXP_LBL_STUFE {
            get {
                return ResourceManager.GetString("GEXP_LBL_STUFE", resourceCulture);
            }
        }
        
        public static string GEXP_MSG_FEHLER {
            get {
                return ResourceManager.GetString("GEXP_MSG_FEHLER", resourceCulture);
            }
        }
        
        public static string GEXP_MSG_GESPEICHERT {
            get {
                return ResourceManager.GetString("GEXP_MSG_GESPEICHERT", resourceCulture);
            }
        }
        
        public static string GEXP_MSG_NICHTS_GESCHRIEBEN {
            get {
                return ResourceManager.GetString("GEXP_MSG_NICHTS_GESCHRIEBEN", resourceCulture);
            }
        }
        
        public static string GEXP_MSG_TEILEN_FEHLER {
            get {
                return ResourceManager.GetString("GEXP_MSG_TEILEN_FEHLER", resourceCulture);
            }
        }
        
        public static string GEXP_MSG_VORBEREITUNG_FEHLER {
            get {
                return ResourceManager.GetString("GEXP_MSG_VORBEREITUNG_FEHLER", resourceCulture);
            }
        }
        
        public static string GEXP_MSG_ZUSAGE_FEHLER {
            get {
                return ResourceManager.GetString("GEXP_MSG_ZUSAGE_FEHLER", resourceCulture);
            }
        }
        
        public static string GEXP_MSG_ZUSAGE_FEHLT {
            get {
                return ResourceManager.GetString("GEXP_MSG_ZUSAGE_FEHLT", resourceCulture);
            }
        }
        
        public static string GEXP_PLZ_HINWEIS {
            get {
                return ResourceManager.GetString("GEXP_PLZ_HINWEIS", resourceCulture);
            }
        }
        
        public static string GEXP_PROT_ANR_BEIPACK_FREMDDATEI {
            get {
                return ResourceManager.GetString("GEXP_PROT_ANR_BEIPACK_FREMDDATEI", resourceCulture);
            }
        }
        
        public static string GEXP_PROT_ANR_BILANZ {
            get {
                return ResourceManager.GetString("GEXP_PROT_ANR_BILANZ", resourceCulture);
            }
        }
        
        public static string GEXP_PROT_ANR_ENTITAET_FEHLT {
            get {
                return ResourceManager.GetString("GEXP_PROT_ANR_ENTITAET_FEHLT", resourceCulture);
            }
        }
        
        public static string GEXP_PROT_ANR_ERGEBNIS_GETEILT {
            get {
                return ResourceManager.GetString("GEXP_PROT_ANR_ERGEBNIS_GETEILT", resourceCulture);
            }
        }
        
        public static string GEXP_PROT_ANR_HASH {
            get {
                return ResourceManager.GetString("GEXP_PROT_ANR_HASH", resourceCulture);
            }
        }
        
        public static string GEXP_PROT_ANR_KEINE_QUELLE {
            get {
                return ResourceManager.GetString("GEXP_PROT_ANR_KEINE_QUELLE", resourceCulture);
            }
        }
        
        public static string GEXP_PROT_ANR_KENNUNG_BELEGT {
            get {
                return ResourceManager.GetString("GEXP_PROT_ANR_KENNUNG_BELEGT", resourceCulture);
            }
        }
        
        public static string GEXP_PROT_ANR_LESEFEHLER {
            get {
                return ResourceManager.GetString("GEXP_PROT_ANR_LESEFEHLER", resourceCulture);
            }
        }
        
        public static string GEXP_PROT_ANR_MEHRFACH {
            get {
                return ResourceManager.GetString("GEXP_PROT_ANR_MEHRFACH", resourceCulture);
            }
        }
        
        public static string GEXP_PROT_ANR_NUR_STEP {
            get {
                return ResourceManager.GetString("GEXP_PROT_ANR_NUR_STEP", resourceCulture);
            }
        }
        
        public static string GEXP_PROT_ANR_OHNE_XBIM {
            get {
                return ResourceManager.GetString("GEXP_PROT_ANR_OHNE_XBIM", resourceCulture);
            }
        }
        
        public static string GEXP_PROT_ANR_SCHEMA {
            get {
                return ResourceManager.GetString("GEXP_PROT_ANR_SCHEMA", resourceCulture);
            }
        }
        
        public static string GEXP_PROT_ANR_TYP_FALSCH {
            get {
                return ResourceManager.GetString("GEXP_PROT_ANR_TYP_FALSCH", resourceCulture);
            }
        }
        
        public static string GEXP_PROT_ANR_VERLUST {
            get {
                return ResourceManager.GetString("GEXP_PROT_ANR_VERLUST", resourceCulture);
            }
        }
        
        public static string GEXP_PROT_ANR_VERLUST_LADEN {
            get {
                return ResourceManager.GetString("GEXP_PROT_ANR_VERLUST_LADEN", resourceCulture);
            }
        }
        
        public static string GEXP_PROT_ANR_VERSTOESSE_VORHER {
            get {
                return ResourceManager.GetString("GEXP_PROT_ANR_VERSTOESSE_VORHER", resourceCulture);
            }
        }
        
        public static string GEXP_PROT_ANR_ZEILE_FEHLT {
            get {
                return ResourceManager.GetString("GEXP_PROT_ANR_ZEILE_FEHLT", resourceCulture);
            }
        }
        
        public static string GEXP_PROT_BAUTEIL_UNGESPEICHERT {
            get {
                return ResourceManager.GetString("GEXP_PROT_BAUTEIL_UNGESPEICHERT", resourceCulture);
            }
        }
        
        public static string GEXP_PROT_BAUTEIL_UNGUELTIG {
            get {
                return ResourceManager.GetString("GEXP_PROT_BAUTEIL_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string GEXP_PROT_BEIPACK_IDS {
            get {
                return ResourceManager.GetString("GEXP_PROT_BEIPACK_IDS", resourceCulture);
            }
        }
        
        public static string GEXP_PROT_BEIPACK_KAELTE {
            get {
                return ResourceManager.GetString("GEXP_PROT_BEIPACK_KAELTE", resourceCulture);
            }
        }
        
        public static string GEXP_PROT_BEIPACK_KONDITIONIERUNG {
            get {
                return ResourceManager.GetString("GEXP_PROT_BEIPACK_KONDITIONIERUNG", resourceCulture);
            }
        }
        
        public static string GEXP_PROT_BEIPACK_OHNE_MVD {
            get {
                return ResourceManager.GetString("GEXP_PROT_BEIPACK_OHNE_MVD", resourceCulture);
            }
        }
        
        public static string GEXP_PROT_BEIPACK_RAUMGRENZEN {
            get {
                return ResourceManager.GetString("GEXP_PROT_BEIPACK_RAUMGRENZEN", resourceCulture);
            }
        }
        
        public static string GEXP_PROT_ERSATZSCHICHTUNG {
            get {
                return ResourceManager.GetString("GEXP_PROT_ERSATZSCHICHTUNG", resourceCulture);
            }
        }
        
        public static string GEXP_PROT_FEIERTAGE_EIN_BILD {
            get {
                return ResourceManager.GetString("GEXP_PROT_FEIERTAGE_EIN_BILD", resourceCulture);
            }
        }
        
        public static string GEXP_PROT_FLAECHE_OHNE_POLYGON {
            get {
                return ResourceManager.GetString("GEXP_PROT_FLAECHE_OHNE_POLYGON", resourceCulture);
            }
        }
        
        public static string GEXP_PROT_FLAECHE_TEILPLATTEN {
            get {
                return ResourceManager.GetString("GEXP_PROT_FLAECHE_TEILPLATTEN", resourceCulture);
            }
        }
        
        public static string GEXP_PROT_GEBAEUDEART_UNBEKANNT {
            get {
                return ResourceManager.GetString("GEXP_PROT_GEBAEUDEART_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string GEXP_PROT_GEOMETRIE_ABGELEHNT {
            get {
                return ResourceManager.GetString("GEXP_PROT_GEOMETRIE_ABGELEHNT", resourceCulture);
            }
        }
        
        public static string GEXP_PROT_GEOMETRIE_DATEIKOERPER {
            get {
                return ResourceManager.GetString("GEXP_PROT_GEOMETRIE_DATEIKOERPER", resourceCulture);
            }
        }
        
        public static string GEXP_PROT_GEOMETRIE_OHNE {
            get {
                return ResourceManager.GetString("GEXP_PROT_GEOMETRIE_OHNE", resourceCulture);
            }
        }
        
        public static string GEXP_PROT_GEOMETRIE_SCHEMATISCH {
            get {
                return ResourceManager.GetString("GEXP_PROT_GEOMETRIE_SCHEMATISCH", resourceCulture);
            }
        }
        
        public static string GEXP_PROT_IFC_ABGEBROCHEN {
            get {
                return ResourceManager.GetString("GEXP_PROT_IFC_ABGEBROCHEN", resourceCulture);
            }
        }
        
        public static string GEXP_PROT_IFC_OHNE_ERGEBNIS {
            get {
                return ResourceManager.GetString("GEXP_PROT_IFC_OHNE_ERGEBNIS", resourceCulture);
            }
        }
        
        public static string GEXP_PROT_IFC_OHNE_KOORDINATEN {
            get {
                return ResourceManager.GetString("GEXP_PROT_IFC_OHNE_KOORDINATEN", resourceCulture);
            }
        }
        
        public static string GEXP_PROT_IFC_SCHEMA {
            get {
                return ResourceManager.GetString("GEXP_PROT_IFC_SCHEMA", resourceCulture);
            }
        }
        
        public static string GEXP_PROT_INNENMASSE {
            get {
                return ResourceManager.GetString("GEXP_PROT_INNENMASSE", resourceCulture);
            }
        }
        
        public static string GEXP_PROT_INNEN_HALBZEILE {
            get {
                return ResourceManager.GetString("GEXP_PROT_INNEN_HALBZEILE", resourceCulture);
            }
        }
        
        public static string GEXP_PROT_KEIN_GEBAEUDE {
            get {
                return ResourceManager.GetString("GEXP_PROT_KEIN_GEBAEUDE", resourceCulture);
            }
        }
        
        public static string GEXP_PROT_KLASSENWEG {
            get {
                return ResourceManager.GetString("GEXP_PROT_KLASSENWEG", resourceCulture);
            }
        }
        
        public static string GEXP_PROT_LUFTSCHICHT_ANGEHOBEN {
            get {
                return ResourceManager.GetString("GEXP_PROT_LUFTSCHICHT_ANGEHOBEN", resourceCulture);
            }
        }
        
        public static string GEXP_PROT_MASSELOS {
            get {
                return ResourceManager.GetString("GEXP_PROT_MASSELOS", resourceCulture);
            }
        }
        
        public static string GEXP_PROT_NACHBARZONE_UNBEKANNT {
            get {
                return ResourceManager.GetString("GEXP_PROT_NACHBARZONE_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string GEXP_PROT_NORDWINKEL_ANGENOMMEN {
            get {
                return ResourceManager.GetString("GEXP_PROT_NORDWINKEL_ANGENOMMEN", resourceCulture);
            }
        }
        
        public static string GEXP_PROT_OEFFNUNG_BEGRENZT {
            get {
                return ResourceManager.GetString("GEXP_PROT_OEFFNUNG_BEGRENZT", resourceCulture);
            }
        }
        
        public static string GEXP_PROT_OEFFNUNG_ERSATZWIRT {
            get {
                return ResourceManager.GetString("GEXP_PROT_OEFFNUNG_ERSATZWIRT", resourceCulture);
            }
        }
        
        public static string GEXP_PROT_OEFFNUNG_OHNE_WIRT {
            get {
                return ResourceManager.GetString("GEXP_PROT_OEFFNUNG_OHNE_WIRT", resourceCulture);
            }
        }
        
        public static string GEXP_PROT_OHNE_ORT {
            get {
                return ResourceManager.GetString("GEXP_PROT_OHNE_ORT", resourceCulture);
            }
        }
        
        public static string GEXP_PROT_TESTLIZENZ {
            get {
                return ResourceManager.GetString("GEXP_PROT_TESTLIZENZ", resourceCulture);
            }
        }
        
        public static string GEXP_PROT_UEBERNAHME_ABGELEHNT {
            get {
                return ResourceManager.GetString("GEXP_PROT_UEBERNAHME_ABGELEHNT", resourceCulture);
            }
        }
        
        public static string GEXP_PROT_UEBERNAHME_LAUFZEIT {
            get {
                return ResourceManager.GetString("GEXP_PROT_UEBERNAHME_LAUFZEIT", resourceCulture);
            }
        }
        
        public static string GEXP_PROT_UEBERNAHME_PROTOKOLL {
            get {
                return ResourceManager.GetString("GEXP_PROT_UEBERNAHME_PROTOKOLL", resourceCulture);
            }
        }
        
        public static string GEXP_PROT_UMKEHR_ABLEHNUNG {
            get {
                return ResourceManager.GetString("GEXP_PROT_UMKEHR_ABLEHNUNG", resourceCulture);
            }
        }
        
        public static string GEXP_PROT_U_NEBEN_AUFBAU {
            get {
                return ResourceManager.GetString("GEXP_PROT_U_NEBEN_AUFBAU", resourceCulture);
            }
        }
        
        public static string GEXP_PROT_VERLUSTE {
            get {
                return ResourceManager.GetString("GEXP_PROT_VERLUSTE", resourceCulture);
            }
        }
        
        public static string GEXP_PROT_WECHSEL {
            get {
                return ResourceManager.GetString("GEXP_PROT_WECHSEL", resourceCulture);
            }
        }
        
        public static string GEXP_PROT_ZU_WENIG_FLAECHEN {
            get {
                return ResourceManager.GetString("GEXP_PROT_ZU_WENIG_FLAECHEN", resourceCulture);
            }
        }
        
        public static string GEXP_RASTER_MONAT {
            get {
                return ResourceManager.GetString("GEXP_RASTER_MONAT", resourceCulture);
            }
        }
        
        public static string GEXP_RASTER_STUNDE {
            get {
                return ResourceManager.GetString("GEXP_RASTER_STUNDE", resourceCulture);
            }
        }
        
        public static string GEXP_RASTER_TAG {
            get {
                return ResourceManager.GetString("GEXP_RASTER_TAG", resourceCulture);
            }
        }
        
        public static string GEXP_R_AUSSEN {
            get {
                return ResourceManager.GetString("GEXP_R_AUSSEN", resourceCulture);
            }
        }
        
        public static string GEXP_R_FAHRPLAN {
            get {
                return ResourceManager.GetString("GEXP_R_FAHRPLAN", resourceCulture);
            }
        }
        
        public static string GEXP_R_HEIZ {
            get {
                return ResourceManager.GetString("GEXP_R_HEIZ", resourceCulture);
            }
        }
        
        public static string GEXP_R_HEIZSOLL {
            get {
                return ResourceManager.GetString("GEXP_R_HEIZSOLL", resourceCulture);
            }
        }
        
        public static string GEXP_R_HEIZ_ANF {
            get {
                return ResourceManager.GetString("GEXP_R_HEIZ_ANF", resourceCulture);
            }
        }
        
        public static string GEXP_R_HEIZ_VERF {
            get {
                return ResourceManager.GetString("GEXP_R_HEIZ_VERF", resourceCulture);
            }
        }
        
        public static string GEXP_R_KUEHL {
            get {
                return ResourceManager.GetString("GEXP_R_KUEHL", resourceCulture);
            }
        }
        
        public static string GEXP_R_KUEHLFAHRPLAN {
            get {
                return ResourceManager.GetString("GEXP_R_KUEHLFAHRPLAN", resourceCulture);
            }
        }
        
        public static string GEXP_R_KUEHLRUECKLAUF {
            get {
                return ResourceManager.GetString("GEXP_R_KUEHLRUECKLAUF", resourceCulture);
            }
        }
        
        public static string GEXP_R_KUEHLSOLL {
            get {
                return ResourceManager.GetString("GEXP_R_KUEHLSOLL", resourceCulture);
            }
        }
        
        public static string GEXP_R_KUEHLVORLAUF {
            get {
                return ResourceManager.GetString("GEXP_R_KUEHLVORLAUF", resourceCulture);
            }
        }
        
        public static string GEXP_R_KUEHL_ANF {
            get {
                return ResourceManager.GetString("GEXP_R_KUEHL_ANF", resourceCulture);
            }
        }
        
        public static string GEXP_R_KUEHL_VERF {
            get {
                return ResourceManager.GetString("GEXP_R_KUEHL_VERF", resourceCulture);
            }
        }
        
        public static string GEXP_R_LAST_INTERN {
            get {
                return ResourceManager.GetString("GEXP_R_LAST_INTERN", resourceCulture);
            }
        }
        
        public static string GEXP_R_LAST_LUEFT {
            get {
                return ResourceManager.GetString("GEXP_R_LAST_LUEFT", resourceCulture);
            }
        }
        
        public static string GEXP_R_LAST_SOLAR {
            get {
                return ResourceManager.GetString("GEXP_R_LAST_SOLAR", resourceCulture);
            }
        }
        
        public static string GEXP_R_LAST_SPEICHER {
            get {
                return ResourceManager.GetString("GEXP_R_LAST_SPEICHER", resourceCulture);
            }
        }
        
        public static string GEXP_R_LAST_TRANS {
            get {
                return ResourceManager.GetString("GEXP_R_LAST_TRANS", resourceCulture);
            }
        }
        
        public static string GEXP_R_NUTZUNG {
            get {
                return ResourceManager.GetString("GEXP_R_NUTZUNG", resourceCulture);
            }
        }
        
        public static string GEXP_R_OPERATIV {
            get {
                return ResourceManager.GetString("GEXP_R_OPERATIV", resourceCulture);
            }
        }
        
        public static string GEXP_R_RAMPE {
            get {
                return ResourceManager.GetString("GEXP_R_RAMPE", resourceCulture);
            }
        }
        
        public static string GEXP_R_RAUM {
            get {
                return ResourceManager.GetString("GEXP_R_RAUM", resourceCulture);
            }
        }
        
        public static string GEXP_R_RUECKLAUF {
            get {
                return ResourceManager.GetString("GEXP_R_RUECKLAUF", resourceCulture);
            }
        }
        
        public static string GEXP_R_SOLAR_ORI {
            get {
                return ResourceManager.GetString("GEXP_R_SOLAR_ORI", resourceCulture);
            }
        }
        
        public static string GEXP_R_STRAHLUNG {
            get {
                return ResourceManager.GetString("GEXP_R_STRAHLUNG", resourceCulture);
            }
        }
        
        public static string GEXP_R_VORLAUF {
            get {
                return ResourceManager.GetString("GEXP_R_VORLAUF", resourceCulture);
            }
        }
        
        public static string GEXP_SPERRE_ASSISTENT {
            get {
                return ResourceManager.GetString("GEXP_SPERRE_ASSISTENT", resourceCulture);
            }
        }
        
        public static string GEXP_SPERRE_BESTAETIGEN {
            get {
                return ResourceManager.GetString("GEXP_SPERRE_BESTAETIGEN", resourceCulture);
            }
        }
        
        public static string GEXP_SP_MELDUNG {
            get {
                return ResourceManager.GetString("GEXP_SP_MELDUNG", resourceCulture);
            }
        }
        
        public static string GEXP_SP_MONAT {
            get {
                return ResourceManager.GetString("GEXP_SP_MONAT", resourceCulture);
            }
        }
        
        public static string GEXP_SP_STUFE {
            get {
                return ResourceManager.GetString("GEXP_SP_STUFE", resourceCulture);
            }
        }
        
        public static string GEXP_SP_TAG {
            get {
                return ResourceManager.GetString("GEXP_SP_TAG", resourceCulture);
            }
        }
        
        public static string GEXP_STUFE_DATEN {
            get {
                return ResourceManager.GetString("GEXP_STUFE_DATEN", resourceCulture);
            }
        }
        
        public static string GEXP_STUFE_SCHEMATISCH {
            get {
                return ResourceManager.GetString("GEXP_STUFE_SCHEMATISCH", resourceCulture);
            }
        }
        
        public static string GEXP_TITEL_FORMATWAHL {
            get {
                return ResourceManager.GetString("GEXP_TITEL_FORMATWAHL", resourceCulture);
            }
        }
        
        public static string GEXP_UI_BIS {
            get {
                return ResourceManager.GetString("GEXP_UI_BIS", resourceCulture);
            }
        }
        
        public static string GEXP_UI_DATEIZEILE {
            get {
                return ResourceManager.GetString("GEXP_UI_DATEIZEILE", resourceCulture);
            }
        }
        
        public static string GEXP_UI_EXPORTIEREN {
            get {
                return ResourceManager.GetString("GEXP_UI_EXPORTIEREN", resourceCulture);
            }
        }
        
        public static string GEXP_UI_GRP_LEISTUNG {
            get {
                return ResourceManager.GetString("GEXP_UI_GRP_LEISTUNG", resourceCulture);
            }
        }
        
        public static string GEXP_UI_GRP_TEMP {
            get {
                return ResourceManager.GetString("GEXP_UI_GRP_TEMP", resourceCulture);
            }
        }
        
        public static string GEXP_UI_GRP_ZUSTAND {
            get {
                return ResourceManager.GetString("GEXP_UI_GRP_ZUSTAND", resourceCulture);
            }
        }
        
        public static string GEXP_UI_HERKUNFT {
            get {
                return ResourceManager.GetString("GEXP_UI_HERKUNFT", resourceCulture);
            }
        }
        
        public static string GEXP_UI_HINWEIS {
            get {
                return ResourceManager.GetString("GEXP_UI_HINWEIS", resourceCulture);
            }
        }
        
        public static string GEXP_UI_KEINE_DATEN {
            get {
                return ResourceManager.GetString("GEXP_UI_KEINE_DATEN", resourceCulture);
            }
        }
        
        public static string GEXP_UI_MONATSWAHL {
            get {
                return ResourceManager.GetString("GEXP_UI_MONATSWAHL", resourceCulture);
            }
        }
        
        public static string GEXP_UI_RASTER {
            get {
                return ResourceManager.GetString("GEXP_UI_RASTER", resourceCulture);
            }
        }
        
        public static string GEXP_UI_RASTER_REGEL {
            get {
                return ResourceManager.GetString("GEXP_UI_RASTER_REGEL", resourceCulture);
            }
        }
        
        public static string GEXP_UI_RA_MONAT {
            get {
                return ResourceManager.GetString("GEXP_UI_RA_MONAT", resourceCulture);
            }
        }
        
        public static string GEXP_UI_RA_STUNDE {
            get {
                return ResourceManager.GetString("GEXP_UI_RA_STUNDE", resourceCulture);
            }
        }
        
        public static string GEXP_UI_RA_TAG {
            get {
                return ResourceManager.GetString("GEXP_UI_RA_TAG", resourceCulture);
            }
        }
        
        public static string GEXP_UI_TITEL {
            get {
                return ResourceManager.GetString("GEXP_UI_TITEL", resourceCulture);
            }
        }
        
        public static string GEXP_UI_UNTERZEILE {
            get {
                return ResourceManager.GetString("GEXP_UI_UNTERZEILE", resourceCulture);
            }
        }
        
        public static string GEXP_UI_VON {
            get {
                return ResourceManager.GetString("GEXP_UI_VON", resourceCulture);
            }
        }
        
        public static string GEXP_UI_VORSCHAU {
            get {
                return ResourceManager.GetString("GEXP_UI_VORSCHAU", resourceCulture);
            }
        }
        
        public static string GEXP_UI_ZEITBEZUG_REGEL {
            get {
                return ResourceManager.GetString("GEXP_UI_ZEITBEZUG_REGEL", resourceCulture);
            }
        }
        
        public static string GEXP_UI_ZEITRAUM {
            get {
                return ResourceManager.GetString("GEXP_UI_ZEITRAUM", resourceCulture);
            }
        }
        
        public static string GEXP_UI_ZR_JAHR {
            get {
                return ResourceManager.GetString("GEXP_UI_ZR_JAHR", resourceCulture);
            }
        }
        
        public static string GEXP_UI_ZR_MONAT {
            get {
                return ResourceManager.GetString("GEXP_UI_ZR_MONAT", resourceCulture);
            }
        }
        
        public static string GEXP_UI_ZR_VONBIS {
            get {
                return ResourceManager.GetString("GEXP_UI_ZR_VONBIS", resourceCulture);
            }
        }
        
        public static string GEXP_VORBEREITUNG {
            get {
                return ResourceManager.GetString("GEXP_VORBEREITUNG", resourceCulture);
            }
        }
        
        public static string GEXP_ZR_ACHSE_MITTEL {
            get {
                return ResourceManager.GetString("GEXP_ZR_ACHSE_MITTEL", resourceCulture);
            }
        }
        
        public static string GEXP_ZR_ACHSE_STUNDEN {
            get {
                return ResourceManager.GetString("GEXP_ZR_ACHSE_STUNDEN", resourceCulture);
            }
        }
        
        public static string GEXP_ZR_ALS_LINIEN {
            get {
                return ResourceManager.GetString("GEXP_ZR_ALS_LINIEN", resourceCulture);
            }
        }
        
        public static string GEXP_ZR_AUFGEFAECHERT {
            get {
                return ResourceManager.GetString("GEXP_ZR_AUFGEFAECHERT", resourceCulture);
            }
        }
        
        public static string GEXP_ZR_BEREICH {
            get {
                return ResourceManager.GetString("GEXP_ZR_BEREICH", resourceCulture);
            }
        }
        
        public static string GEXP_ZR_CSV_ANTEIL {
            get {
                return ResourceManager.GetString("GEXP_ZR_CSV_ANTEIL", resourceCulture);
            }
        }
        
        public static string GEXP_ZR_CSV_BEGINN {
            get {
                return ResourceManager.GetString("GEXP_ZR_CSV_BEGINN", resourceCulture);
            }
        }
        
        public static string GEXP_ZR_CSV_MITTEL {
            get {
                return ResourceManager.GetString("GEXP_ZR_CSV_MITTEL", resourceCulture);
            }
        }
        
        public static string GEXP_ZR_CSV_RANG {
            get {
                return ResourceManager.GetString("GEXP_ZR_CSV_RANG", resourceCulture);
            }
        }
        
        public static string GEXP_ZR_CSV_STUNDE {
            get {
                return ResourceManager.GetString("GEXP_ZR_CSV_STUNDE", resourceCulture);
            }
        }
        
        public static string GEXP_ZR_CSV_TIPP {
            get {
                return ResourceManager.GetString("GEXP_ZR_CSV_TIPP", resourceCulture);
            }
        }
        
        public static string GEXP_ZR_DARSTELLUNG {
            get {
                return ResourceManager.GetString("GEXP_ZR_DARSTELLUNG", resourceCulture);
            }
        }
        
        public static string GEXP_ZR_DARSTELLUNG_KLAPPE {
            get {
                return ResourceManager.GetString("GEXP_ZR_DARSTELLUNG_KLAPPE", resourceCulture);
            }
        }
        
        public static string GEXP_ZR_EINHEIT {
            get {
                return ResourceManager.GetString("GEXP_ZR_EINHEIT", resourceCulture);
            }
        }
        
        public static string GEXP_ZR_ENERGIEEINHEIT {
            get {
                return ResourceManager.GetString("GEXP_ZR_ENERGIEEINHEIT", resourceCulture);
            }
        }
        
        public static string GEXP_ZR_GEMEINJAHR_CSV {
            get {
                return ResourceManager.GetString("GEXP_ZR_GEMEINJAHR_CSV", resourceCulture);
            }
        }
        
        public static string GEXP_ZR_GEMITTELT_TIPP {
            get {
                return ResourceManager.GetString("GEXP_ZR_GEMITTELT_TIPP", resourceCulture);
            }
        }
        
        public static string GEXP_ZR_GEMITTELT_TIPP_ROH {
            get {
                return ResourceManager.GetString("GEXP_ZR_GEMITTELT_TIPP_ROH", resourceCulture);
            }
        }
        
        public static string GEXP_ZR_GESTAPELT {
            get {
                return ResourceManager.GetString("GEXP_ZR_GESTAPELT", resourceCulture);
            }
        }
        
        public static string GEXP_ZR_GRUND_LASTEN {
            get {
                return ResourceManager.GetString("GEXP_ZR_GRUND_LASTEN", resourceCulture);
            }
        }
        
        public static string GEXP_ZR_GRUND_ORTE {
            get {
                return ResourceManager.GetString("GEXP_ZR_GRUND_ORTE", resourceCulture);
            }
        }
        
        public static string GEXP_ZR_GRUND_ORT_LETZTER {
            get {
                return ResourceManager.GetString("GEXP_ZR_GRUND_ORT_LETZTER", resourceCulture);
            }
        }
        
        public static string GEXP_ZR_GRUND_TAGESMITTEL {
            get {
                return ResourceManager.GetString("GEXP_ZR_GRUND_TAGESMITTEL", resourceCulture);
            }
        }
        
        public static string GEXP_ZR_GR_HK {
            get {
                return ResourceManager.GetString("GEXP_ZR_GR_HK", resourceCulture);
            }
        }
        
        public static string GEXP_ZR_GR_LASTEN {
            get {
                return ResourceManager.GetString("GEXP_ZR_GR_LASTEN", resourceCulture);
            }
        }
        
        public static string GEXP_ZR_GR_TEMP {
            get {
                return ResourceManager.GetString("GEXP_ZR_GR_TEMP", resourceCulture);
            }
        }
        
        public static string GEXP_ZR_HK_NACHSATZ {
            get {
                return ResourceManager.GetString("GEXP_ZR_HK_NACHSATZ", resourceCulture);
            }
        }
        
        public static string GEXP_ZR_JAHRESARBEIT {
            get {
                return ResourceManager.GetString("GEXP_ZR_JAHRESARBEIT", resourceCulture);
            }
        }
        
        public static string GEXP_ZR_KAELTESTER {
            get {
                return ResourceManager.GetString("GEXP_ZR_KAELTESTER", resourceCulture);
            }
        }
        
        public static string GEXP_ZR_LASTEN_NACHSATZ {
            get {
                return ResourceManager.GetString("GEXP_ZR_LASTEN_NACHSATZ", resourceCulture);
            }
        }
        
        public static string GEXP_ZR_NORMALER {
            get {
                return ResourceManager.GetString("GEXP_ZR_NORMALER", resourceCulture);
            }
        }
        
        public static string GEXP_ZR_ORT {
            get {
                return ResourceManager.GetString("GEXP_ZR_ORT", resourceCulture);
            }
        }
        
        public static string GEXP_ZR_ORTE {
            get {
                return ResourceManager.GetString("GEXP_ZR_ORTE", resourceCulture);
            }
        }
    }
}
