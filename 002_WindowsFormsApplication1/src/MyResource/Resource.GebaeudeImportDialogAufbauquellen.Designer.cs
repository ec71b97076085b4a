#pragma warning disable 1591

namespace WindowsFormsApplication1.MyResource {
    
    
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    public partial class Resource {
        
        public static string GIMP_BELEG_PERSONEN {
            get {
                return ResourceManager.GetString("GIMP_BELEG_PERSONEN", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_RAEUME {
            get {
                return ResourceManager.GetString("GIMP_BELEG_RAEUME", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_RANDBEDINGUNG {
            get {
                return ResourceManager.GetString("GIMP_BELEG_RANDBEDINGUNG", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_RANDBEDINGUNG_VORGABE {
            get {
                return ResourceManager.GetString("GIMP_BELEG_RANDBEDINGUNG_VORGABE", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_RAUMHOEHE {
            get {
                return ResourceManager.GetString("GIMP_BELEG_RAUMHOEHE", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_RAUMHOEHE_GEWICHTET {
            get {
                return ResourceManager.GetString("GIMP_BELEG_RAUMHOEHE_GEWICHTET", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_RAUMHOEHE_JE_RAUM {
            get {
                return ResourceManager.GetString("GIMP_BELEG_RAUMHOEHE_JE_RAUM", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_RAUMHOEHE_VORGABE {
            get {
                return ResourceManager.GetString("GIMP_BELEG_RAUMHOEHE_VORGABE", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_SOLLWERT {
            get {
                return ResourceManager.GetString("GIMP_BELEG_SOLLWERT", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_SOLLWERT_CAD {
            get {
                return ResourceManager.GetString("GIMP_BELEG_SOLLWERT_CAD", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_SOLLWERT_VORGABE {
            get {
                return ResourceManager.GetString("GIMP_BELEG_SOLLWERT_VORGABE", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_SOLL_NACHT_HOECHSTENS_TAG {
            get {
                return ResourceManager.GetString("GIMP_BELEG_SOLL_NACHT_HOECHSTENS_TAG", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_SONSTIGE_VORGABE {
            get {
                return ResourceManager.GetString("GIMP_BELEG_SONSTIGE_VORGABE", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_SQPROJ {
            get {
                return ResourceManager.GetString("GIMP_BELEG_SQPROJ", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_SQPROJ_RAEUME {
            get {
                return ResourceManager.GetString("GIMP_BELEG_SQPROJ_RAEUME", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_SQPROJ_TAGESART {
            get {
                return ResourceManager.GetString("GIMP_BELEG_SQPROJ_TAGESART", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_SQPROJ_UMFANG {
            get {
                return ResourceManager.GetString("GIMP_BELEG_SQPROJ_UMFANG", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_SQPROJ_ZONE {
            get {
                return ResourceManager.GetString("GIMP_BELEG_SQPROJ_ZONE", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_U_GEWICHTET {
            get {
                return ResourceManager.GetString("GIMP_BELEG_U_GEWICHTET", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_U_UNVOLLSTAENDIG {
            get {
                return ResourceManager.GetString("GIMP_BELEG_U_UNVOLLSTAENDIG", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_VORGABE_FREI {
            get {
                return ResourceManager.GetString("GIMP_BELEG_VORGABE_FREI", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_VORGABE_KLASSE {
            get {
                return ResourceManager.GetString("GIMP_BELEG_VORGABE_KLASSE", resourceCulture);
            }
        }
        
        public static string GIMP_BS_OHNE_GRUPPE {
            get {
                return ResourceManager.GetString("GIMP_BS_OHNE_GRUPPE", resourceCulture);
            }
        }
        
        public static string GIMP_BS_STOFFWERTE {
            get {
                return ResourceManager.GetString("GIMP_BS_STOFFWERTE", resourceCulture);
            }
        }
        
        public static string GIMP_BS_STUFE_LUFTSCHICHT {
            get {
                return ResourceManager.GetString("GIMP_BS_STUFE_LUFTSCHICHT", resourceCulture);
            }
        }
        
        public static string GIMP_BS_STUFE_N3 {
            get {
                return ResourceManager.GetString("GIMP_BS_STUFE_N3", resourceCulture);
            }
        }
        
        public static string GIMP_BS_STUFE_N4 {
            get {
                return ResourceManager.GetString("GIMP_BS_STUFE_N4", resourceCulture);
            }
        }
        
        public static string GIMP_BS_STUFE_N5 {
            get {
                return ResourceManager.GetString("GIMP_BS_STUFE_N5", resourceCulture);
            }
        }
        
        public static string GIMP_BS_STUFE_N7 {
            get {
                return ResourceManager.GetString("GIMP_BS_STUFE_N7", resourceCulture);
            }
        }
        
        public static string GIMP_BS_STUFE_OHNE {
            get {
                return ResourceManager.GetString("GIMP_BS_STUFE_OHNE", resourceCulture);
            }
        }
        
        public static string GIMP_BS_STUFE_VERWORFEN {
            get {
                return ResourceManager.GetString("GIMP_BS_STUFE_VERWORFEN", resourceCulture);
            }
        }
        
        public static string GIMP_BS_WERTE_DATEI {
            get {
                return ResourceManager.GetString("GIMP_BS_WERTE_DATEI", resourceCulture);
            }
        }
        
        public static string GIMP_BS_WERTE_KATALOG {
            get {
                return ResourceManager.GetString("GIMP_BS_WERTE_KATALOG", resourceCulture);
            }
        }
        
        public static string GIMP_BS_WERTE_KEINE {
            get {
                return ResourceManager.GetString("GIMP_BS_WERTE_KEINE", resourceCulture);
            }
        }
        
        public static string GIMP_BS_WERTE_LUFTSCHICHT {
            get {
                return ResourceManager.GetString("GIMP_BS_WERTE_LUFTSCHICHT", resourceCulture);
            }
        }
        
        public static string GIMP_BS_WERTE_TEIL_DATEI {
            get {
                return ResourceManager.GetString("GIMP_BS_WERTE_TEIL_DATEI", resourceCulture);
            }
        }
        
        public static string GIMP_BS_WERTE_TEIL_KATALOG {
            get {
                return ResourceManager.GetString("GIMP_BS_WERTE_TEIL_KATALOG", resourceCulture);
            }
        }
        
        public static string GIMP_BS_WERTE_TEIL_OHNE {
            get {
                return ResourceManager.GetString("GIMP_BS_WERTE_TEIL_OHNE", resourceCulture);
            }
        }
        
        public static string GIMP_BS_WERTE_VERWORFEN {
            get {
                return ResourceManager.GetString("GIMP_BS_WERTE_VERWORFEN", resourceCulture);
            }
        }
        
        public static string GIMP_BS_ZUSAMMENFASSUNG {
            get {
                return ResourceManager.GetString("GIMP_BS_ZUSAMMENFASSUNG", resourceCulture);
            }
        }
        
        public static string GIMP_BS_ZUSAMMENFASSUNG_DATEI {
            get {
                return ResourceManager.GetString("GIMP_BS_ZUSAMMENFASSUNG_DATEI", resourceCulture);
            }
        }
        
        public static string GIMP_BT_AUS_SCHICHTEN {
            get {
                return ResourceManager.GetString("GIMP_BT_AUS_SCHICHTEN", resourceCulture);
            }
        }
        
        public static string GIMP_BT_INNENWEG_BAUTEILE {
            get {
                return ResourceManager.GetString("GIMP_BT_INNENWEG_BAUTEILE", resourceCulture);
            }
        }
        
        public static string GIMP_BT_INNENWEG_FAKTOR {
            get {
                return ResourceManager.GetString("GIMP_BT_INNENWEG_FAKTOR", resourceCulture);
            }
        }
        
        public static string GIMP_BT_INNENWEG_VORGABE {
            get {
                return ResourceManager.GetString("GIMP_BT_INNENWEG_VORGABE", resourceCulture);
            }
        }
        
        public static string GIMP_BT_KOPF {
            get {
                return ResourceManager.GetString("GIMP_BT_KOPF", resourceCulture);
            }
        }
        
        public static string GIMP_BT_KOPF_ZONEN {
            get {
                return ResourceManager.GetString("GIMP_BT_KOPF_ZONEN", resourceCulture);
            }
        }
        
        public static string GIMP_BT_NICHT_MOEGLICH {
            get {
                return ResourceManager.GetString("GIMP_BT_NICHT_MOEGLICH", resourceCulture);
            }
        }
        
        public static string GIMP_BT_RAND_INNEN {
            get {
                return ResourceManager.GetString("GIMP_BT_RAND_INNEN", resourceCulture);
            }
        }
        
        public static string GIMP_BT_RICHTUNGEN {
            get {
                return ResourceManager.GetString("GIMP_BT_RICHTUNGEN", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_ALS_ZONE {
            get {
                return ResourceManager.GetString("GIMP_DLG_ALS_ZONE", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_ALS_ZONEN {
            get {
                return ResourceManager.GetString("GIMP_DLG_ALS_ZONEN", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_ALS_ZONEN_HINWEIS {
            get {
                return ResourceManager.GetString("GIMP_DLG_ALS_ZONEN_HINWEIS", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_ALS_ZONE_HINWEIS {
            get {
                return ResourceManager.GetString("GIMP_DLG_ALS_ZONE_HINWEIS", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_ALS_ZONE_NICHT {
            get {
                return ResourceManager.GetString("GIMP_DLG_ALS_ZONE_NICHT", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_ALS_ZONE_PLAN_HINWEIS {
            get {
                return ResourceManager.GetString("GIMP_DLG_ALS_ZONE_PLAN_HINWEIS", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_AQ_ANZEICHEN {
            get {
                return ResourceManager.GetString("GIMP_DLG_AQ_ANZEICHEN", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_AQ_BEISPIELE {
            get {
                return ResourceManager.GetString("GIMP_DLG_AQ_BEISPIELE", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_AQ_DATEI {
            get {
                return ResourceManager.GetString("GIMP_DLG_AQ_DATEI", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_AQ_GEWAEHLT_DATEI {
            get {
                return ResourceManager.GetString("GIMP_DLG_AQ_GEWAEHLT_DATEI", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_AQ_GEWAEHLT_PROJEKTDATEI {
            get {
                return ResourceManager.GetString("GIMP_DLG_AQ_GEWAEHLT_PROJEKTDATEI", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_AQ_NEU_EXPORT {
            get {
                return ResourceManager.GetString("GIMP_DLG_AQ_NEU_EXPORT", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_AQ_NEU_EXPORT_FRAGE {
            get {
                return ResourceManager.GetString("GIMP_DLG_AQ_NEU_EXPORT_FRAGE", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_AQ_NEU_EXPORT_JA {
            get {
                return ResourceManager.GetString("GIMP_DLG_AQ_NEU_EXPORT_JA", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_AQ_NEU_EXPORT_NEIN {
            get {
                return ResourceManager.GetString("GIMP_DLG_AQ_NEU_EXPORT_NEIN", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_AQ_NEU_EXPORT_TITEL {
            get {
                return ResourceManager.GetString("GIMP_DLG_AQ_NEU_EXPORT_TITEL", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_AQ_PROJEKTDATEI {
            get {
                return ResourceManager.GetString("GIMP_DLG_AQ_PROJEKTDATEI", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_AQ_SATZ {
            get {
                return ResourceManager.GetString("GIMP_DLG_AQ_SATZ", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_AQ_SPALTE_ART {
            get {
                return ResourceManager.GetString("GIMP_DLG_AQ_SPALTE_ART", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_AQ_SPALTE_BAUTEIL {
            get {
                return ResourceManager.GetString("GIMP_DLG_AQ_SPALTE_BAUTEIL", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_AQ_SPALTE_DATEI {
            get {
                return ResourceManager.GetString("GIMP_DLG_AQ_SPALTE_DATEI", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_AQ_SPALTE_FLAECHE {
            get {
                return ResourceManager.GetString("GIMP_DLG_AQ_SPALTE_FLAECHE", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_AQ_SPALTE_PROJEKTDATEI {
            get {
                return ResourceManager.GetString("GIMP_DLG_AQ_SPALTE_PROJEKTDATEI", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_AQ_SPALTE_ZAHL {
            get {
                return ResourceManager.GetString("GIMP_DLG_AQ_SPALTE_ZAHL", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_AQ_TABELLE {
            get {
                return ResourceManager.GetString("GIMP_DLG_AQ_TABELLE", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_AQ_TITEL {
            get {
                return ResourceManager.GetString("GIMP_DLG_AQ_TITEL", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_AQ_U_AUFBAU {
            get {
                return ResourceManager.GetString("GIMP_DLG_AQ_U_AUFBAU", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_AQ_ZAHL_WERT {
            get {
                return ResourceManager.GetString("GIMP_DLG_AQ_ZAHL_WERT", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_AUSWEG {
            get {
                return ResourceManager.GetString("GIMP_DLG_AUSWEG", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_BAUSTOFF_PLATZHALTER {
            get {
                return ResourceManager.GetString("GIMP_DLG_BAUSTOFF_PLATZHALTER", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_BAUSTOFF_VORGEMERKT {
            get {
                return ResourceManager.GetString("GIMP_DLG_BAUSTOFF_VORGEMERKT", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_BAUSTOFF_WAEHLEN {
            get {
                return ResourceManager.GetString("GIMP_DLG_BAUSTOFF_WAEHLEN", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_BEHEIZT {
            get {
                return ResourceManager.GetString("GIMP_DLG_BEHEIZT", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_BILANZ_AUSSEN {
            get {
                return ResourceManager.GetString("GIMP_DLG_BILANZ_AUSSEN", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_BILANZ_FLAECHE {
            get {
                return ResourceManager.GetString("GIMP_DLG_BILANZ_FLAECHE", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_BILANZ_TRENN {
            get {
                return ResourceManager.GetString("GIMP_DLG_BILANZ_TRENN", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_BILANZ_VOLUMEN {
            get {
                return ResourceManager.GetString("GIMP_DLG_BILANZ_VOLUMEN", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_BILANZ_ZONEN {
            get {
                return ResourceManager.GetString("GIMP_DLG_BILANZ_ZONEN", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_CAD_SOLLWERT {
            get {
                return ResourceManager.GetString("GIMP_DLG_CAD_SOLLWERT", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_CAD_SOLLWERT_HINWEIS {
            get {
                return ResourceManager.GetString("GIMP_DLG_CAD_SOLLWERT_HINWEIS", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_DATEI {
            get {
                return ResourceManager.GetString("GIMP_DLG_DATEI", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_DATEIART {
            get {
                return ResourceManager.GetString("GIMP_DLG_DATEIART", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_DATEI_KNOPF {
            get {
                return ResourceManager.GetString("GIMP_DLG_DATEI_KNOPF", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_DATEI_TITEL {
            get {
                return ResourceManager.GetString("GIMP_DLG_DATEI_TITEL", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_EDITOR_BEFUND {
            get {
                return ResourceManager.GetString("GIMP_DLG_EDITOR_BEFUND", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_EDITOR_BEFUND_KLASSE {
            get {
                return ResourceManager.GetString("GIMP_DLG_EDITOR_BEFUND_KLASSE", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_EIGENE_ZONE {
            get {
                return ResourceManager.GetString("GIMP_DLG_EIGENE_ZONE", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_FILTER_BAUTEILBEFUND {
            get {
                return ResourceManager.GetString("GIMP_DLG_FILTER_BAUTEILBEFUND", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_FILTER_BAUTEILBEFUND_HINWEIS {
            get {
                return ResourceManager.GetString("GIMP_DLG_FILTER_BAUTEILBEFUND_HINWEIS", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_FILTER_ERLAEUTERUNG {
            get {
                return ResourceManager.GetString("GIMP_DLG_FILTER_ERLAEUTERUNG", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_FILTER_FEHLER {
            get {
                return ResourceManager.GetString("GIMP_DLG_FILTER_FEHLER", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_FILTER_FEHLER_HINWEIS {
            get {
                return ResourceManager.GetString("GIMP_DLG_FILTER_FEHLER_HINWEIS", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_FILTER_OHNE_GEGENSTUECK {
            get {
                return ResourceManager.GetString("GIMP_DLG_FILTER_OHNE_GEGENSTUECK", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_FILTER_OHNE_GEGENSTUECK_HINWEIS {
            get {
                return ResourceManager.GetString("GIMP_DLG_FILTER_OHNE_GEGENSTUECK_HINWEIS", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_FILTER_OHNE_UWERT {
            get {
                return ResourceManager.GetString("GIMP_DLG_FILTER_OHNE_UWERT", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_FILTER_OHNE_UWERT_HINWEIS {
            get {
                return ResourceManager.GetString("GIMP_DLG_FILTER_OHNE_UWERT_HINWEIS", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_FLAECHEN_HINWEIS {
            get {
                return ResourceManager.GetString("GIMP_DLG_FLAECHEN_HINWEIS", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_GEBAEUDE {
            get {
                return ResourceManager.GetString("GIMP_DLG_GEBAEUDE", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_GESPERRT {
            get {
                return ResourceManager.GetString("GIMP_DLG_GESPERRT", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_GRENZE {
            get {
                return ResourceManager.GetString("GIMP_DLG_GRENZE", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_GROEBERE_REGEL {
            get {
                return ResourceManager.GetString("GIMP_DLG_GROEBERE_REGEL", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_GRP_BAUTEILE {
            get {
                return ResourceManager.GetString("GIMP_DLG_GRP_BAUTEILE", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_GRP_FLAECHEN {
            get {
                return ResourceManager.GetString("GIMP_DLG_GRP_FLAECHEN", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_GRP_GRUNDRISS {
            get {
                return ResourceManager.GetString("GIMP_DLG_GRP_GRUNDRISS", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_GRP_MELDUNGEN {
            get {
                return ResourceManager.GetString("GIMP_DLG_GRP_MELDUNGEN", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_GRP_QUELLE {
            get {
                return ResourceManager.GetString("GIMP_DLG_GRP_QUELLE", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_GRP_RAEUME {
            get {
                return ResourceManager.GetString("GIMP_DLG_GRP_RAEUME", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_GRP_ZEILEN {
            get {
                return ResourceManager.GetString("GIMP_DLG_GRP_ZEILEN", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_GRP_ZONEN {
            get {
                return ResourceManager.GetString("GIMP_DLG_GRP_ZONEN", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_HAKEN {
            get {
                return ResourceManager.GetString("GIMP_DLG_HAKEN", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_IFC_EXPORTHINWEIS {
            get {
                return ResourceManager.GetString("GIMP_DLG_IFC_EXPORTHINWEIS", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_KEINE_BAUTEILE {
            get {
                return ResourceManager.GetString("GIMP_DLG_KEINE_BAUTEILE", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_KEINE_MELDUNGEN {
            get {
                return ResourceManager.GetString("GIMP_DLG_KEINE_MELDUNGEN", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_KLASSE_AUS_BAUJAHR {
            get {
                return ResourceManager.GetString("GIMP_DLG_KLASSE_AUS_BAUJAHR", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_KLASSE_HINWEIS {
            get {
                return ResourceManager.GetString("GIMP_DLG_KLASSE_HINWEIS", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_KLASSE_KEINE {
            get {
                return ResourceManager.GetString("GIMP_DLG_KLASSE_KEINE", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_KLASSE_WIRKUNG {
            get {
                return ResourceManager.GetString("GIMP_DLG_KLASSE_WIRKUNG", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_KOPF_DATEI {
            get {
                return ResourceManager.GetString("GIMP_DLG_KOPF_DATEI", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_KOPF_FORMAT {
            get {
                return ResourceManager.GetString("GIMP_DLG_KOPF_FORMAT", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_KOPF_GROESSE {
            get {
                return ResourceManager.GetString("GIMP_DLG_KOPF_GROESSE", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_KOPF_MVD {
            get {
                return ResourceManager.GetString("GIMP_DLG_KOPF_MVD", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_KOPF_SCHEMA {
            get {
                return ResourceManager.GetString("GIMP_DLG_KOPF_SCHEMA", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_KOPF_ZONENREGEL {
            get {
                return ResourceManager.GetString("GIMP_DLG_KOPF_ZONENREGEL", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_LEER {
            get {
                return ResourceManager.GetString("GIMP_DLG_LEER", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_MARKIERUNG_ENTFERNEN {
            get {
                return ResourceManager.GetString("GIMP_DLG_MARKIERUNG_ENTFERNEN", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_NAME {
            get {
                return ResourceManager.GetString("GIMP_DLG_NAME", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_NAME_DATEI {
            get {
                return ResourceManager.GetString("GIMP_DLG_NAME_DATEI", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_NAME_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("GIMP_DLG_NAME_UEBERNEHMEN", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_NICHT_GELESEN {
            get {
                return ResourceManager.GetString("GIMP_DLG_NICHT_GELESEN", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_OHNE_UMRISS {
            get {
                return ResourceManager.GetString("GIMP_DLG_OHNE_UMRISS", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_OK_OHNE_DATEI {
            get {
                return ResourceManager.GetString("GIMP_DLG_OK_OHNE_DATEI", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_OK_OHNE_WEG {
            get {
                return ResourceManager.GetString("GIMP_DLG_OK_OHNE_WEG", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_PLAN_ANLEGEN {
            get {
                return ResourceManager.GetString("GIMP_DLG_PLAN_ANLEGEN", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_PLAN_ANLEGEN_OK {
            get {
                return ResourceManager.GetString("GIMP_DLG_PLAN_ANLEGEN_OK", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_PLAN_ANLEGEN_VERWERFEN {
            get {
                return ResourceManager.GetString("GIMP_DLG_PLAN_ANLEGEN_VERWERFEN", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_PLAN_AUFHEBEN {
            get {
                return ResourceManager.GetString("GIMP_DLG_PLAN_AUFHEBEN", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_PLAN_AUFHEBEN_FRAGE {
            get {
                return ResourceManager.GetString("GIMP_DLG_PLAN_AUFHEBEN_FRAGE", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_PLAN_AUFHEBEN_TITEL {
            get {
                return ResourceManager.GetString("GIMP_DLG_PLAN_AUFHEBEN_TITEL", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_PLAN_AUSSERHALB {
            get {
                return ResourceManager.GetString("GIMP_DLG_PLAN_AUSSERHALB", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_PLAN_EINZONIG {
            get {
                return ResourceManager.GetString("GIMP_DLG_PLAN_EINZONIG", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_PLAN_GESCHOSS {
            get {
                return ResourceManager.GetString("GIMP_DLG_PLAN_GESCHOSS", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_PLAN_GESCHOSS_KNOPF {
            get {
                return ResourceManager.GetString("GIMP_DLG_PLAN_GESCHOSS_KNOPF", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_PLAN_HINWEIS {
            get {
                return ResourceManager.GetString("GIMP_DLG_PLAN_HINWEIS", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_PLAN_LOESCHEN {
            get {
                return ResourceManager.GetString("GIMP_DLG_PLAN_LOESCHEN", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_PLAN_NAME {
            get {
                return ResourceManager.GetString("GIMP_DLG_PLAN_NAME", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_PLAN_NUTZUNG {
            get {
                return ResourceManager.GetString("GIMP_DLG_PLAN_NUTZUNG", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_PLAN_NUTZUNG_KEINE {
            get {
                return ResourceManager.GetString("GIMP_DLG_PLAN_NUTZUNG_KEINE", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_PLAN_OFFEN_LEER {
            get {
                return ResourceManager.GetString("GIMP_DLG_PLAN_OFFEN_LEER", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_PLAN_OFFEN_TITEL {
            get {
                return ResourceManager.GetString("GIMP_DLG_PLAN_OFFEN_TITEL", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_PLAN_OK_GESPERRT {
            get {
                return ResourceManager.GetString("GIMP_DLG_PLAN_OK_GESPERRT", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_PLAN_PLATZIERT {
            get {
                return ResourceManager.GetString("GIMP_DLG_PLAN_PLATZIERT", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_PLAN_PLATZIERT_GESCHOSS {
            get {
                return ResourceManager.GetString("GIMP_DLG_PLAN_PLATZIERT_GESCHOSS", resourceCulture);
            }
        }
        
        public static string GIMP_DLG_PLAN_PLATZIERT_MARKE {
            get {
                return ResourceManager.GetString("GIMP_DLG_PLAN_PLATZIERT_MARKE", resourceCulture);
            }
        }
    }
}
#pragma warning restore 1591
