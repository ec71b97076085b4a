namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAMR_OHNE_ZONE {
            get {
                return ResourceManager.GetString("SAMR_OHNE_ZONE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAMR_REGEL {
            get {
                return ResourceManager.GetString("SAMR_REGEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAMR_REGEL_ALLE {
            get {
                return ResourceManager.GetString("SAMR_REGEL_ALLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAMR_REGEL_BEZ {
            get {
                return ResourceManager.GetString("SAMR_REGEL_BEZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAMR_REGEL_LEER {
            get {
                return ResourceManager.GetString("SAMR_REGEL_LEER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAMR_REGEL_STRICH {
            get {
                return ResourceManager.GetString("SAMR_REGEL_STRICH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAMR_REGEL_UNTER {
            get {
                return ResourceManager.GetString("SAMR_REGEL_UNTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAMR_TITEL {
            get {
                return ResourceManager.GetString("SAMR_TITEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAMR_UEBERNOMMEN {
            get {
                return ResourceManager.GetString("SAMR_UEBERNOMMEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAMR_UEBERNOMMEN_EINS {
            get {
                return ResourceManager.GetString("SAMR_UEBERNOMMEN_EINS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAMR_VORSCHAU {
            get {
                return ResourceManager.GetString("SAMR_VORSCHAU", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAMR_WIRKUNG {
            get {
                return ResourceManager.GetString("SAMR_WIRKUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAMR_WIRKUNG_EINS {
            get {
                return ResourceManager.GetString("SAMR_WIRKUNG_EINS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAMR_ZAEHLER {
            get {
                return ResourceManager.GetString("SAMR_ZAEHLER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAMR_ZIEL_EINS {
            get {
                return ResourceManager.GetString("SAMR_ZIEL_EINS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAMR_ZIEL_MEHR {
            get {
                return ResourceManager.GetString("SAMR_ZIEL_MEHR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAMR_ZONE {
            get {
                return ResourceManager.GetString("SAMR_ZONE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAMR_ZURUECKGENOMMEN {
            get {
                return ResourceManager.GetString("SAMR_ZURUECKGENOMMEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAMZ_BAUTEIL_EINS {
            get {
                return ResourceManager.GetString("SAMZ_BAUTEIL_EINS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAMZ_BAUTEIL_MEHR {
            get {
                return ResourceManager.GetString("SAMZ_BAUTEIL_MEHR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAMZ_BTN_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("SAMZ_BTN_UEBERNEHMEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAMZ_BTN_ZURUECK {
            get {
                return ResourceManager.GetString("SAMZ_BTN_ZURUECK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAMZ_EINHEIT_EINS {
            get {
                return ResourceManager.GetString("SAMZ_EINHEIT_EINS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAMZ_EINHEIT_MEHR {
            get {
                return ResourceManager.GetString("SAMZ_EINHEIT_MEHR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAMZ_GRUPPE_EINS {
            get {
                return ResourceManager.GetString("SAMZ_GRUPPE_EINS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAMZ_GRUPPE_MEHR {
            get {
                return ResourceManager.GetString("SAMZ_GRUPPE_MEHR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAMZ_KEIN_VORSCHLAG {
            get {
                return ResourceManager.GetString("SAMZ_KEIN_VORSCHLAG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAMZ_KLAPP_AUF {
            get {
                return ResourceManager.GetString("SAMZ_KLAPP_AUF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAMZ_KLAPP_ZU {
            get {
                return ResourceManager.GetString("SAMZ_KLAPP_ZU", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAMZ_KOPF_ANZAHL {
            get {
                return ResourceManager.GetString("SAMZ_KOPF_ANZAHL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAMZ_KOPF_FLAECHE {
            get {
                return ResourceManager.GetString("SAMZ_KOPF_FLAECHE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAMZ_KOPF_GRUPPE {
            get {
                return ResourceManager.GetString("SAMZ_KOPF_GRUPPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAMZ_KOPF_VORSCHLAG {
            get {
                return ResourceManager.GetString("SAMZ_KOPF_VORSCHLAG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAMZ_KOPF_WAHL {
            get {
                return ResourceManager.GetString("SAMZ_KOPF_WAHL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAMZ_KOPF_WIRKUNG {
            get {
                return ResourceManager.GetString("SAMZ_KOPF_WIRKUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAMZ_LEER {
            get {
                return ResourceManager.GetString("SAMZ_LEER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAMZ_MARKE_PUNKTE {
            get {
                return ResourceManager.GetString("SAMZ_MARKE_PUNKTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAMZ_MARKE_PUNKTE_TITEL {
            get {
                return ResourceManager.GetString("SAMZ_MARKE_PUNKTE_TITEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAMZ_SEG_ALLE {
            get {
                return ResourceManager.GetString("SAMZ_SEG_ALLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAMZ_SEG_AUSWAHL {
            get {
                return ResourceManager.GetString("SAMZ_SEG_AUSWAHL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAMZ_SEG_BESCHRIFTUNG {
            get {
                return ResourceManager.GetString("SAMZ_SEG_BESCHRIFTUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAMZ_SPERRE_NICHTS {
            get {
                return ResourceManager.GetString("SAMZ_SPERRE_NICHTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAMZ_STUFE_KEINE {
            get {
                return ResourceManager.GetString("SAMZ_STUFE_KEINE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAMZ_STUFE_MOEGLICH {
            get {
                return ResourceManager.GetString("SAMZ_STUFE_MOEGLICH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAMZ_STUFE_OHNE_VORBILD {
            get {
                return ResourceManager.GetString("SAMZ_STUFE_OHNE_VORBILD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAMZ_STUFE_SICHER {
            get {
                return ResourceManager.GetString("SAMZ_STUFE_SICHER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAMZ_STUFE_UNPLAUSIBEL {
            get {
                return ResourceManager.GetString("SAMZ_STUFE_UNPLAUSIBEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAMZ_VORSCHAU {
            get {
                return ResourceManager.GetString("SAMZ_VORSCHAU", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAMZ_VORSCHAU_ANNAHME {
            get {
                return ResourceManager.GetString("SAMZ_VORSCHAU_ANNAHME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAMZ_VORSCHAU_BESCHRIFTUNG {
            get {
                return ResourceManager.GetString("SAMZ_VORSCHAU_BESCHRIFTUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAMZ_ZEILE_WAHL {
            get {
                return ResourceManager.GetString("SAMZ_ZEILE_WAHL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAMZ_ZURUECK_GESPERRT {
            get {
                return ResourceManager.GetString("SAMZ_ZURUECK_GESPERRT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAMZ_ZUSCHLAG_EINS {
            get {
                return ResourceManager.GetString("SAMZ_ZUSCHLAG_EINS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAMZ_ZUSCHLAG_MEHR {
            get {
                return ResourceManager.GetString("SAMZ_ZUSCHLAG_MEHR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAN_S_POSITIV {
            get {
                return ResourceManager.GetString("SAN_S_POSITIV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAPROF_HERKUNFT_GERAET {
            get {
                return ResourceManager.GetString("SAPROF_HERKUNFT_GERAET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAPROF_HERKUNFT_KOSTENDIALOG {
            get {
                return ResourceManager.GetString("SAPROF_HERKUNFT_KOSTENDIALOG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAPROF_KEIN_PROJEKT {
            get {
                return ResourceManager.GetString("SAPROF_KEIN_PROJEKT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAPROF_LEER {
            get {
                return ResourceManager.GetString("SAPROF_LEER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAPROF_NAME_PFLICHT {
            get {
                return ResourceManager.GetString("SAPROF_NAME_PFLICHT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAPROF_OHNE_BEMESSUNG {
            get {
                return ResourceManager.GetString("SAPROF_OHNE_BEMESSUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAPROF_POSITION_AUSGELASSEN {
            get {
                return ResourceManager.GetString("SAPROF_POSITION_AUSGELASSEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAPROF_VERSION_UNBEKANNT {
            get {
                return ResourceManager.GetString("SAPROF_VERSION_UNBEKANNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAPROF_ZU_GROSS {
            get {
                return ResourceManager.GetString("SAPROF_ZU_GROSS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SAPROF_ZU_GROSS_SPEICHERN {
            get {
                return ResourceManager.GetString("SAPROF_ZU_GROSS_SPEICHERN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SATZBEARB_BLATT {
            get {
                return ResourceManager.GetString("SATZBEARB_BLATT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SATZBEARB_FUER_ALLE {
            get {
                return ResourceManager.GetString("SATZBEARB_FUER_ALLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SATZBEARB_GEAENDERT {
            get {
                return ResourceManager.GetString("SATZBEARB_GEAENDERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SATZBEARB_KEINE_AENDERUNG {
            get {
                return ResourceManager.GetString("SATZBEARB_KEINE_AENDERUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SATZBEARB_NUR_LESEN {
            get {
                return ResourceManager.GetString("SATZBEARB_NUR_LESEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SATZBEARB_SCHLIESSEN {
            get {
                return ResourceManager.GetString("SATZBEARB_SCHLIESSEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SATZBEARB_TITEL_KATALOG {
            get {
                return ResourceManager.GetString("SATZBEARB_TITEL_KATALOG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SATZBEARB_TITEL_KATALOG_N {
            get {
                return ResourceManager.GetString("SATZBEARB_TITEL_KATALOG_N", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SATZBEARB_TITEL_PROJEKT {
            get {
                return ResourceManager.GetString("SATZBEARB_TITEL_PROJEKT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SATZBEARB_TITEL_PROJEKT_N {
            get {
                return ResourceManager.GetString("SATZBEARB_TITEL_PROJEKT_N", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SATZBEARB_UEBERSPRUNGEN {
            get {
                return ResourceManager.GetString("SATZBEARB_UEBERSPRUNGEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SATZBEARB_VOR {
            get {
                return ResourceManager.GetString("SATZBEARB_VOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SATZBEARB_ZURUECK {
            get {
                return ResourceManager.GetString("SATZBEARB_ZURUECK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SBK_ABWEICHENDE_SENKE {
            get {
                return ResourceManager.GetString("SBK_ABWEICHENDE_SENKE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SBK_EMISSION_OHNE_TRAEGER {
            get {
                return ResourceManager.GetString("SBK_EMISSION_OHNE_TRAEGER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SCHLIESSKREUZ_TOOLTIP {
            get {
                return ResourceManager.GetString("SCHLIESSKREUZ_TOOLTIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SCT_AK3_GEBAEUDEMODELL {
            get {
                return ResourceManager.GetString("SCT_AK3_GEBAEUDEMODELL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SCT_BEZUG_BERECHNET {
            get {
                return ResourceManager.GetString("SCT_BEZUG_BERECHNET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SCT_BEZUG_FEST {
            get {
                return ResourceManager.GetString("SCT_BEZUG_FEST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SCT_BEZUG_PAAR_FEHLT {
            get {
                return ResourceManager.GetString("SCT_BEZUG_PAAR_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SCT_BOOSTER_LESEPUNKT_DANACH {
            get {
                return ResourceManager.GetString("SCT_BOOSTER_LESEPUNKT_DANACH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SCT_BOOSTER_LESEPUNKT_DAVOR {
            get {
                return ResourceManager.GetString("SCT_BOOSTER_LESEPUNKT_DAVOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SCT_ENERGIETRAEGER_OHNE_BEZEICHNER {
            get {
                return ResourceManager.GetString("SCT_ENERGIETRAEGER_OHNE_BEZEICHNER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SCT_ENERGIETRAEGER_OHNE_TRAEGER {
            get {
                return ResourceManager.GetString("SCT_ENERGIETRAEGER_OHNE_TRAEGER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SCT_GEWERK_BHKW {
            get {
                return ResourceManager.GetString("SCT_GEWERK_BHKW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SCT_GEWERK_KESSEL {
            get {
                return ResourceManager.GetString("SCT_GEWERK_KESSEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SCT_HERKUNFT_FEST {
            get {
                return ResourceManager.GetString("SCT_HERKUNFT_FEST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SCT_HERKUNFT_GEPFLEGT {
            get {
                return ResourceManager.GetString("SCT_HERKUNFT_GEPFLEGT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SCT_HERKUNFT_RUECKFALL {
            get {
                return ResourceManager.GetString("SCT_HERKUNFT_RUECKFALL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SCT_HERKUNFT_SENKENSPEICHER {
            get {
                return ResourceManager.GetString("SCT_HERKUNFT_SENKENSPEICHER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SCT_KASKADE_MITGLIED_BHKW {
            get {
                return ResourceManager.GetString("SCT_KASKADE_MITGLIED_BHKW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SCT_KASKADE_MITGLIED_KESSEL {
            get {
                return ResourceManager.GetString("SCT_KASKADE_MITGLIED_KESSEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SCT_KASKADE_MITGLIED_SOLAR {
            get {
                return ResourceManager.GetString("SCT_KASKADE_MITGLIED_SOLAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SCT_KESSEL_BEZUGSPAAR {
            get {
                return ResourceManager.GetString("SCT_KESSEL_BEZUGSPAAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SCT_KESSEL_QUELLE_OHNE_TEMPERATUREN {
            get {
                return ResourceManager.GetString("SCT_KESSEL_QUELLE_OHNE_TEMPERATUREN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SCT_KESSEL_QUELLE_OHNE_WIRKUNG {
            get {
                return ResourceManager.GetString("SCT_KESSEL_QUELLE_OHNE_WIRKUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SCT_KESSEL_QUELLE_TEMPERATUR {
            get {
                return ResourceManager.GetString("SCT_KESSEL_QUELLE_TEMPERATUR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SCT_KESSEL_QUELLE_ZU_KALT {
            get {
                return ResourceManager.GetString("SCT_KESSEL_QUELLE_ZU_KALT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SCT_OHNE_BEZEICHNER {
            get {
                return ResourceManager.GetString("SCT_OHNE_BEZEICHNER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SCT_PENDELSPEICHER_ZWEITSENKE {
            get {
                return ResourceManager.GetString("SCT_PENDELSPEICHER_ZWEITSENKE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SCT_PV_UEBERSCHUSS_VORAB {
            get {
                return ResourceManager.GetString("SCT_PV_UEBERSCHUSS_VORAB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SCT_QUELLE_GLEICH_EIGENE_SENKE {
            get {
                return ResourceManager.GetString("SCT_QUELLE_GLEICH_EIGENE_SENKE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SCT_QUELLE_KASKADE {
            get {
                return ResourceManager.GetString("SCT_QUELLE_KASKADE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SCT_QUELLE_VERBUND {
            get {
                return ResourceManager.GetString("SCT_QUELLE_VERBUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SCT_QUELLE_VERBUND_RUECKFALL {
            get {
                return ResourceManager.GetString("SCT_QUELLE_VERBUND_RUECKFALL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SCT_QUELLPUFFER_ART_OHNE_EBENE {
            get {
                return ResourceManager.GetString("SCT_QUELLPUFFER_ART_OHNE_EBENE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SCT_REGISTRY_OHNE_SENKENREFERENZ {
            get {
                return ResourceManager.GetString("SCT_REGISTRY_OHNE_SENKENREFERENZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SCT_REGISTRY_PUFFER_FEHLT {
            get {
                return ResourceManager.GetString("SCT_REGISTRY_PUFFER_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SCT_REGISTRY_PUFFER_FREMDPROJEKT {
            get {
                return ResourceManager.GetString("SCT_REGISTRY_PUFFER_FREMDPROJEKT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SCT_REGISTRY_QUELLE_SENKE_KURZSCHLUSS {
            get {
                return ResourceManager.GetString("SCT_REGISTRY_QUELLE_SENKE_KURZSCHLUSS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SCT_REGISTRY_RUECKFALL_DELTAT {
            get {
                return ResourceManager.GetString("SCT_REGISTRY_RUECKFALL_DELTAT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SCT_SENKE_OHNE_LADEAUFTRAG_HAUPT {
            get {
                return ResourceManager.GetString("SCT_SENKE_OHNE_LADEAUFTRAG_HAUPT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SCT_SOLAR_ARBEITSTEMPERATUR {
            get {
                return ResourceManager.GetString("SCT_SOLAR_ARBEITSTEMPERATUR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SCT_SPEICHERSTUFE_BHKW_NICHT_LESBAR {
            get {
                return ResourceManager.GetString("SCT_SPEICHERSTUFE_BHKW_NICHT_LESBAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SCT_SPEICHERSTUFE_KESSEL_NICHT_LESBAR {
            get {
                return ResourceManager.GetString("SCT_SPEICHERSTUFE_KESSEL_NICHT_LESBAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SCT_SPEICHERSTUFE_KOLLEKTOR_NICHT_LESBAR {
            get {
                return ResourceManager.GetString("SCT_SPEICHERSTUFE_KOLLEKTOR_NICHT_LESBAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SCT_SPEICHERSTUFE_WP_NICHT_LESBAR {
            get {
                return ResourceManager.GetString("SCT_SPEICHERSTUFE_WP_NICHT_LESBAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SCT_STROMSPEICHERZWEIG_FEHLT {
            get {
                return ResourceManager.GetString("SCT_STROMSPEICHERZWEIG_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SCT_VERBUND_AGGREGIERT {
            get {
                return ResourceManager.GetString("SCT_VERBUND_AGGREGIERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SCT_VERBUND_LEIT_ZIEL {
            get {
                return ResourceManager.GetString("SCT_VERBUND_LEIT_ZIEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SCT_VERBUND_MITGLIED_EIGENES_ZIEL {
            get {
                return ResourceManager.GetString("SCT_VERBUND_MITGLIED_EIGENES_ZIEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SCT_VERBUND_MITGLIED_FEHLT {
            get {
                return ResourceManager.GetString("SCT_VERBUND_MITGLIED_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SCT_VERBUND_MITGLIED_FREMDPROJEKT {
            get {
                return ResourceManager.GetString("SCT_VERBUND_MITGLIED_FREMDPROJEKT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SCT_VERBUND_MITGLIED_IST_QUELLE {
            get {
                return ResourceManager.GetString("SCT_VERBUND_MITGLIED_IST_QUELLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SCT_VERBUND_MITGLIED_MISCHVERBUND {
            get {
                return ResourceManager.GetString("SCT_VERBUND_MITGLIED_MISCHVERBUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SCT_VERBUND_MITGLIED_PASST_NICHT {
            get {
                return ResourceManager.GetString("SCT_VERBUND_MITGLIED_PASST_NICHT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SCT_VERBUND_ZUSCHNITT_ABWEICHEND {
            get {
                return ResourceManager.GetString("SCT_VERBUND_ZUSCHNITT_ABWEICHEND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SCT_WORT_SENKE {
            get {
                return ResourceManager.GetString("SCT_WORT_SENKE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SCT_WORT_WEITERER_EINTRAG {
            get {
                return ResourceManager.GetString("SCT_WORT_WEITERER_EINTRAG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SEA_ART_VERZICHT {
            get {
                return ResourceManager.GetString("SEA_ART_VERZICHT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SEA_AUSWAHL_LEER {
            get {
                return ResourceManager.GetString("SEA_AUSWAHL_LEER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SEA_BAUART_LEICHT {
            get {
                return ResourceManager.GetString("SEA_BAUART_LEICHT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SEA_BAUART_MITTEL {
            get {
                return ResourceManager.GetString("SEA_BAUART_MITTEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SEA_BAUART_SCHWER {
            get {
                return ResourceManager.GetString("SEA_BAUART_SCHWER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SEA_BEDINGUNG_FENSTERFLAECHENANTEIL {
            get {
                return ResourceManager.GetString("SEA_BEDINGUNG_FENSTERFLAECHENANTEIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SEA_BEDINGUNG_FLACH {
            get {
                return ResourceManager.GetString("SEA_BEDINGUNG_FLACH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SEA_BEDINGUNG_GRUNDWERT {
            get {
                return ResourceManager.GetString("SEA_BEDINGUNG_GRUNDWERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SEA_BEDINGUNG_NEIGUNG {
            get {
                return ResourceManager.GetString("SEA_BEDINGUNG_NEIGUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SEA_BEDINGUNG_NORDORIENTIERUNG {
            get {
                return ResourceManager.GetString("SEA_BEDINGUNG_NORDORIENTIERUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SEA_BEDINGUNG_PASSIVE_KUEHLUNG {
            get {
                return ResourceManager.GetString("SEA_BEDINGUNG_PASSIVE_KUEHLUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SEA_BEDINGUNG_SONNENSCHUTZGLAS {
            get {
                return ResourceManager.GetString("SEA_BEDINGUNG_SONNENSCHUTZGLAS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SEA_BEDINGUNG_STEIL_NICHT_NORD {
            get {
                return ResourceManager.GetString("SEA_BEDINGUNG_STEIL_NICHT_NORD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SEA_BEDINGUNG_STEIL_NORD {
            get {
                return ResourceManager.GetString("SEA_BEDINGUNG_STEIL_NORD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SEA_BEDINGUNG_WOHNBAU {
            get {
                return ResourceManager.GetString("SEA_BEDINGUNG_WOHNBAU", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SEA_BEDINGUNG_WOHNBAU_GLAS {
            get {
                return ResourceManager.GetString("SEA_BEDINGUNG_WOHNBAU_GLAS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SEA_BEZUG_FENSTERFLAECHE {
            get {
                return ResourceManager.GetString("SEA_BEZUG_FENSTERFLAECHE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SEA_BEZUG_GRUNDFLAECHE {
            get {
                return ResourceManager.GetString("SEA_BEZUG_GRUNDFLAECHE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SEA_CSV_ZEILE_DOPPELT {
            get {
                return ResourceManager.GetString("SEA_CSV_ZEILE_DOPPELT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SEA_CSV_ZEILE_OHNE_WERT {
            get {
                return ResourceManager.GetString("SEA_CSV_ZEILE_OHNE_WERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SEA_CSV_ZEILE_UNBEKANNT {
            get {
                return ResourceManager.GetString("SEA_CSV_ZEILE_UNBEKANNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SEA_CSV_ZEILE_WERT {
            get {
                return ResourceManager.GetString("SEA_CSV_ZEILE_WERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SEA_FILTER_ART {
            get {
                return ResourceManager.GetString("SEA_FILTER_ART", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SEA_HINWEIS {
            get {
                return ResourceManager.GetString("SEA_HINWEIS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SEA_HINWEIS_GESPERRT {
            get {
                return ResourceManager.GetString("SEA_HINWEIS_GESPERRT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SEA_IMPORT_FORMAT {
            get {
                return ResourceManager.GetString("SEA_IMPORT_FORMAT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SEA_KEINE_ANSICHT {
            get {
                return ResourceManager.GetString("SEA_KEINE_ANSICHT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SEA_MSG_AUSWAHL {
            get {
                return ResourceManager.GetString("SEA_MSG_AUSWAHL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SEA_MSG_BEREICH {
            get {
                return ResourceManager.GetString("SEA_MSG_BEREICH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SEA_MSG_EINGABE {
            get {
                return ResourceManager.GetString("SEA_MSG_EINGABE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SEA_MSG_ENTFERNT {
            get {
                return ResourceManager.GetString("SEA_MSG_ENTFERNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SEA_MSG_GESPEICHERT {
            get {
                return ResourceManager.GetString("SEA_MSG_GESPEICHERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SEA_MSG_NEIGUNG_FOLGE {
            get {
                return ResourceManager.GetString("SEA_MSG_NEIGUNG_FOLGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SEA_MSG_SCHEMA_FEHLT {
            get {
                return ResourceManager.GetString("SEA_MSG_SCHEMA_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SEA_MSG_UNBEKANNT_ID {
            get {
                return ResourceManager.GetString("SEA_MSG_UNBEKANNT_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SEA_NUTZUNG_NICHTWOHNEN {
            get {
                return ResourceManager.GetString("SEA_NUTZUNG_NICHTWOHNEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SEA_NUTZUNG_WOHNEN {
            get {
                return ResourceManager.GetString("SEA_NUTZUNG_WOHNEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SEA_REGION {
            get {
                return ResourceManager.GetString("SEA_REGION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ruft eine lokalisierte Zeichenfolge ab.
        /// </summary>
        public static string SEA_SP_ART {
            get {
                return ResourceManager.GetString("SEA_SP_ART", resourceCulture);
            }
        }
    }
}
