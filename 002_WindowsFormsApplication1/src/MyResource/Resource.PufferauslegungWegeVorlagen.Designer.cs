namespace WindowsFormsApplication1.MyResource {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    public partial class Resource {
        
        public static string PAUS_T_OBEN {
            get {
                return ResourceManager.GetString("PAUS_T_OBEN", resourceCulture);
            }
        }
        
        public static string PAUS_UEBERGABEART {
            get {
                return ResourceManager.GetString("PAUS_UEBERGABEART", resourceCulture);
            }
        }
        
        public static string PAUS_UEBERGABE_FLAECHE {
            get {
                return ResourceManager.GetString("PAUS_UEBERGABE_FLAECHE", resourceCulture);
            }
        }
        
        public static string PAUS_UEBERGABE_IDEAL {
            get {
                return ResourceManager.GetString("PAUS_UEBERGABE_IDEAL", resourceCulture);
            }
        }
        
        public static string PAUS_UEBERGABE_KONVEKTOR {
            get {
                return ResourceManager.GetString("PAUS_UEBERGABE_KONVEKTOR", resourceCulture);
            }
        }
        
        public static string PAUS_UEBERGABE_LUEFTER {
            get {
                return ResourceManager.GetString("PAUS_UEBERGABE_LUEFTER", resourceCulture);
            }
        }
        
        public static string PAUS_UEBERGABE_NICHT_MOEGLICH {
            get {
                return ResourceManager.GetString("PAUS_UEBERGABE_NICHT_MOEGLICH", resourceCulture);
            }
        }
        
        public static string PAUS_UEBERGABE_RADIATOR {
            get {
                return ResourceManager.GetString("PAUS_UEBERGABE_RADIATOR", resourceCulture);
            }
        }
        
        public static string PAUS_UEBERNAHME_BLEIBT {
            get {
                return ResourceManager.GetString("PAUS_UEBERNAHME_BLEIBT", resourceCulture);
            }
        }
        
        public static string PAUS_UEBER_LISTENENDE {
            get {
                return ResourceManager.GetString("PAUS_UEBER_LISTENENDE", resourceCulture);
            }
        }
        
        public static string PAUS_UEB_ALLE {
            get {
                return ResourceManager.GetString("PAUS_UEB_ALLE", resourceCulture);
            }
        }
        
        public static string PAUS_UEB_AUSLEGEN {
            get {
                return ResourceManager.GetString("PAUS_UEB_AUSLEGEN", resourceCulture);
            }
        }
        
        public static string PAUS_UEB_BEMESSEND {
            get {
                return ResourceManager.GetString("PAUS_UEB_BEMESSEND", resourceCulture);
            }
        }
        
        public static string PAUS_UEB_EINSTIEG {
            get {
                return ResourceManager.GetString("PAUS_UEB_EINSTIEG", resourceCulture);
            }
        }
        
        public static string PAUS_UEB_ERKLAERUNG {
            get {
                return ResourceManager.GetString("PAUS_UEB_ERKLAERUNG", resourceCulture);
            }
        }
        
        public static string PAUS_UEB_GRUND_ABWEICHUNG {
            get {
                return ResourceManager.GetString("PAUS_UEB_GRUND_ABWEICHUNG", resourceCulture);
            }
        }
        
        public static string PAUS_UEB_GRUND_KEINE_EMPFEHLUNG {
            get {
                return ResourceManager.GetString("PAUS_UEB_GRUND_KEINE_EMPFEHLUNG", resourceCulture);
            }
        }
        
        public static string PAUS_UEB_KRITERIEN {
            get {
                return ResourceManager.GetString("PAUS_UEB_KRITERIEN", resourceCulture);
            }
        }
        
        public static string PAUS_UEB_LEER {
            get {
                return ResourceManager.GetString("PAUS_UEB_LEER", resourceCulture);
            }
        }
        
        public static string PAUS_UEB_MASSGEBLICH {
            get {
                return ResourceManager.GetString("PAUS_UEB_MASSGEBLICH", resourceCulture);
            }
        }
        
        public static string PAUS_UEB_NEU {
            get {
                return ResourceManager.GetString("PAUS_UEB_NEU", resourceCulture);
            }
        }
        
        public static string PAUS_UEB_SCHLIESSEN {
            get {
                return ResourceManager.GetString("PAUS_UEB_SCHLIESSEN", resourceCulture);
            }
        }
        
        public static string PAUS_UEB_SP_EMPFEHLUNG {
            get {
                return ResourceManager.GetString("PAUS_UEB_SP_EMPFEHLUNG", resourceCulture);
            }
        }
        
        public static string PAUS_UEB_SP_KLASSE {
            get {
                return ResourceManager.GetString("PAUS_UEB_SP_KLASSE", resourceCulture);
            }
        }
        
        public static string PAUS_UEB_SP_KRITERIUM {
            get {
                return ResourceManager.GetString("PAUS_UEB_SP_KRITERIUM", resourceCulture);
            }
        }
        
        public static string PAUS_UEB_SP_LADER {
            get {
                return ResourceManager.GetString("PAUS_UEB_SP_LADER", resourceCulture);
            }
        }
        
        public static string PAUS_UEB_SP_SPEICHER {
            get {
                return ResourceManager.GetString("PAUS_UEB_SP_SPEICHER", resourceCulture);
            }
        }
        
        public static string PAUS_UEB_SP_STATUS {
            get {
                return ResourceManager.GetString("PAUS_UEB_SP_STATUS", resourceCulture);
            }
        }
        
        public static string PAUS_UEB_SP_VOLUMEN {
            get {
                return ResourceManager.GetString("PAUS_UEB_SP_VOLUMEN", resourceCulture);
            }
        }
        
        public static string PAUS_UEB_SP_WERT {
            get {
                return ResourceManager.GetString("PAUS_UEB_SP_WERT", resourceCulture);
            }
        }
        
        public static string PAUS_UEB_STATUS_ABGELEHNT {
            get {
                return ResourceManager.GetString("PAUS_UEB_STATUS_ABGELEHNT", resourceCulture);
            }
        }
        
        public static string PAUS_UEB_STATUS_AUSGELEGT {
            get {
                return ResourceManager.GetString("PAUS_UEB_STATUS_AUSGELEGT", resourceCulture);
            }
        }
        
        public static string PAUS_UEB_STATUS_NICHT_AUSGELEGT {
            get {
                return ResourceManager.GetString("PAUS_UEB_STATUS_NICHT_AUSGELEGT", resourceCulture);
            }
        }
        
        public static string PAUS_UEB_STATUS_UNPLAUSIBEL {
            get {
                return ResourceManager.GetString("PAUS_UEB_STATUS_UNPLAUSIBEL", resourceCulture);
            }
        }
        
        public static string PAUS_UEB_TITEL {
            get {
                return ResourceManager.GetString("PAUS_UEB_TITEL", resourceCulture);
            }
        }
        
        public static string PAUS_VERALTET {
            get {
                return ResourceManager.GetString("PAUS_VERALTET", resourceCulture);
            }
        }
        
        public static string PAUS_VERALTET_HINWEIS {
            get {
                return ResourceManager.GetString("PAUS_VERALTET_HINWEIS", resourceCulture);
            }
        }
        
        public static string PAUS_VORLAGE_BHKW {
            get {
                return ResourceManager.GetString("PAUS_VORLAGE_BHKW", resourceCulture);
            }
        }
        
        public static string PAUS_VORLAGE_BHKW_TEXT {
            get {
                return ResourceManager.GetString("PAUS_VORLAGE_BHKW_TEXT", resourceCulture);
            }
        }
        
        public static string PAUS_VORLAGE_BHKW_UNTER {
            get {
                return ResourceManager.GetString("PAUS_VORLAGE_BHKW_UNTER", resourceCulture);
            }
        }
        
        public static string PAUS_VORLAGE_FESTBRENNSTOFF {
            get {
                return ResourceManager.GetString("PAUS_VORLAGE_FESTBRENNSTOFF", resourceCulture);
            }
        }
        
        public static string PAUS_VORLAGE_FESTBRENNSTOFF_TEXT {
            get {
                return ResourceManager.GetString("PAUS_VORLAGE_FESTBRENNSTOFF_TEXT", resourceCulture);
            }
        }
        
        public static string PAUS_VORLAGE_FESTBRENNSTOFF_UNTER {
            get {
                return ResourceManager.GetString("PAUS_VORLAGE_FESTBRENNSTOFF_UNTER", resourceCulture);
            }
        }
        
        public static string PAUS_VORLAGE_HINWEIS {
            get {
                return ResourceManager.GetString("PAUS_VORLAGE_HINWEIS", resourceCulture);
            }
        }
        
        public static string PAUS_VORLAGE_KESSEL {
            get {
                return ResourceManager.GetString("PAUS_VORLAGE_KESSEL", resourceCulture);
            }
        }
        
        public static string PAUS_VORLAGE_KESSEL_TEXT {
            get {
                return ResourceManager.GetString("PAUS_VORLAGE_KESSEL_TEXT", resourceCulture);
            }
        }
        
        public static string PAUS_VORLAGE_KESSEL_UNTER {
            get {
                return ResourceManager.GetString("PAUS_VORLAGE_KESSEL_UNTER", resourceCulture);
            }
        }
        
        public static string PAUS_VORLAGE_PROZESS {
            get {
                return ResourceManager.GetString("PAUS_VORLAGE_PROZESS", resourceCulture);
            }
        }
        
        public static string PAUS_VORLAGE_PROZESS_TEXT {
            get {
                return ResourceManager.GetString("PAUS_VORLAGE_PROZESS_TEXT", resourceCulture);
            }
        }
        
        public static string PAUS_VORLAGE_PROZESS_UNTER {
            get {
                return ResourceManager.GetString("PAUS_VORLAGE_PROZESS_UNTER", resourceCulture);
            }
        }
        
        public static string PAUS_VORLAGE_SOLAR {
            get {
                return ResourceManager.GetString("PAUS_VORLAGE_SOLAR", resourceCulture);
            }
        }
        
        public static string PAUS_VORLAGE_SOLAR_TEXT {
            get {
                return ResourceManager.GetString("PAUS_VORLAGE_SOLAR_TEXT", resourceCulture);
            }
        }
        
        public static string PAUS_VORLAGE_SOLAR_UNTER {
            get {
                return ResourceManager.GetString("PAUS_VORLAGE_SOLAR_UNTER", resourceCulture);
            }
        }
        
        public static string PAUS_VORLAGE_WP_BIVALENT {
            get {
                return ResourceManager.GetString("PAUS_VORLAGE_WP_BIVALENT", resourceCulture);
            }
        }
        
        public static string PAUS_VORLAGE_WP_BIVALENT_TEXT {
            get {
                return ResourceManager.GetString("PAUS_VORLAGE_WP_BIVALENT_TEXT", resourceCulture);
            }
        }
        
        public static string PAUS_VORLAGE_WP_BIVALENT_UNTER {
            get {
                return ResourceManager.GetString("PAUS_VORLAGE_WP_BIVALENT_UNTER", resourceCulture);
            }
        }
        
        public static string PAUS_VORLAGE_WP_MONO {
            get {
                return ResourceManager.GetString("PAUS_VORLAGE_WP_MONO", resourceCulture);
            }
        }
        
        public static string PAUS_VORLAGE_WP_MONO_TEXT {
            get {
                return ResourceManager.GetString("PAUS_VORLAGE_WP_MONO_TEXT", resourceCulture);
            }
        }
        
        public static string PAUS_VORLAGE_WP_MONO_UNTER {
            get {
                return ResourceManager.GetString("PAUS_VORLAGE_WP_MONO_UNTER", resourceCulture);
            }
        }
        
        public static string PAUS_WARNUNGEN_LEER {
            get {
                return ResourceManager.GetString("PAUS_WARNUNGEN_LEER", resourceCulture);
            }
        }
        
        public static string PAUS_WEG_BRENNSTOFF_HACKSCHNITZEL {
            get {
                return ResourceManager.GetString("PAUS_WEG_BRENNSTOFF_HACKSCHNITZEL", resourceCulture);
            }
        }
        
        public static string PAUS_WEG_BRENNSTOFF_KEINER {
            get {
                return ResourceManager.GetString("PAUS_WEG_BRENNSTOFF_KEINER", resourceCulture);
            }
        }
        
        public static string PAUS_WEG_BRENNSTOFF_PELLETS {
            get {
                return ResourceManager.GetString("PAUS_WEG_BRENNSTOFF_PELLETS", resourceCulture);
            }
        }
        
        public static string PAUS_WEG_BRENNSTOFF_SCHEITHOLZ {
            get {
                return ResourceManager.GetString("PAUS_WEG_BRENNSTOFF_SCHEITHOLZ", resourceCulture);
            }
        }
        
        public static string PAUS_WEG_B_DURCHFLUSS {
            get {
                return ResourceManager.GetString("PAUS_WEG_B_DURCHFLUSS", resourceCulture);
            }
        }
        
        public static string PAUS_WEG_B_FRISCHWASSER {
            get {
                return ResourceManager.GetString("PAUS_WEG_B_FRISCHWASSER", resourceCulture);
            }
        }
        
        public static string PAUS_WEG_B_SPEICHER {
            get {
                return ResourceManager.GetString("PAUS_WEG_B_SPEICHER", resourceCulture);
            }
        }
        
        public static string PAUS_WEG_D1 {
            get {
                return ResourceManager.GetString("PAUS_WEG_D1", resourceCulture);
            }
        }
        
        public static string PAUS_WEG_D2 {
            get {
                return ResourceManager.GetString("PAUS_WEG_D2", resourceCulture);
            }
        }
        
        public static string PAUS_WEG_D2_EINAUS {
            get {
                return ResourceManager.GetString("PAUS_WEG_D2_EINAUS", resourceCulture);
            }
        }
        
        public static string PAUS_WEG_D2_MODULATION {
            get {
                return ResourceManager.GetString("PAUS_WEG_D2_MODULATION", resourceCulture);
            }
        }
        
        public static string PAUS_WEG_FIXED_SPEED {
            get {
                return ResourceManager.GetString("PAUS_WEG_FIXED_SPEED", resourceCulture);
            }
        }
        
        public static string PAUS_WEG_GEREGELT {
            get {
                return ResourceManager.GetString("PAUS_WEG_GEREGELT", resourceCulture);
            }
        }
        
        public static string PAUS_WEG_K1 {
            get {
                return ResourceManager.GetString("PAUS_WEG_K1", resourceCulture);
            }
        }
        
        public static string PAUS_WEG_K10 {
            get {
                return ResourceManager.GetString("PAUS_WEG_K10", resourceCulture);
            }
        }
        
        public static string PAUS_WEG_K10_KEINE {
            get {
                return ResourceManager.GetString("PAUS_WEG_K10_KEINE", resourceCulture);
            }
        }
        
        public static string PAUS_WEG_K12 {
            get {
                return ResourceManager.GetString("PAUS_WEG_K12", resourceCulture);
            }
        }
        
        public static string PAUS_WEG_K12_DAUER_KP3 {
            get {
                return ResourceManager.GetString("PAUS_WEG_K12_DAUER_KP3", resourceCulture);
            }
        }
        
        public static string PAUS_WEG_K12_DAUER_VORGABE {
            get {
                return ResourceManager.GetString("PAUS_WEG_K12_DAUER_VORGABE", resourceCulture);
            }
        }
        
        public static string PAUS_WEG_K12_KEINE {
            get {
                return ResourceManager.GetString("PAUS_WEG_K12_KEINE", resourceCulture);
            }
        }
        
        public static string PAUS_WEG_K1_EINZELRAUM {
            get {
                return ResourceManager.GetString("PAUS_WEG_K1_EINZELRAUM", resourceCulture);
            }
        }
        
        public static string PAUS_WEG_K2 {
            get {
                return ResourceManager.GetString("PAUS_WEG_K2", resourceCulture);
            }
        }
        
        public static string PAUS_WEG_K3 {
            get {
                return ResourceManager.GetString("PAUS_WEG_K3", resourceCulture);
            }
        }
        
        public static string PAUS_WEG_K4 {
            get {
                return ResourceManager.GetString("PAUS_WEG_K4", resourceCulture);
            }
        }
        
        public static string PAUS_WEG_K4E {
            get {
                return ResourceManager.GetString("PAUS_WEG_K4E", resourceCulture);
            }
        }
        
        public static string PAUS_WEG_K4E_ERSATZ {
            get {
                return ResourceManager.GetString("PAUS_WEG_K4E_ERSATZ", resourceCulture);
            }
        }
        
        public static string PAUS_WEG_K4E_MITTEL {
            get {
                return ResourceManager.GetString("PAUS_WEG_K4E_MITTEL", resourceCulture);
            }
        }
        
        public static string PAUS_WEG_K4_NENNER {
            get {
                return ResourceManager.GetString("PAUS_WEG_K4_NENNER", resourceCulture);
            }
        }
        
        public static string PAUS_WEG_K9 {
            get {
                return ResourceManager.GetString("PAUS_WEG_K9", resourceCulture);
            }
        }
        
        public static string PAUS_WEG_K9E {
            get {
                return ResourceManager.GetString("PAUS_WEG_K9E", resourceCulture);
            }
        }
        
        public static string PAUS_WEG_K9E_FEHLT {
            get {
                return ResourceManager.GetString("PAUS_WEG_K9E_FEHLT", resourceCulture);
            }
        }
        
        public static string PAUS_WEG_KK1 {
            get {
                return ResourceManager.GetString("PAUS_WEG_KK1", resourceCulture);
            }
        }
        
        public static string PAUS_WEG_KK1_KEINE {
            get {
                return ResourceManager.GetString("PAUS_WEG_KK1_KEINE", resourceCulture);
            }
        }
        
        public static string PAUS_WEG_KK1_R744 {
            get {
                return ResourceManager.GetString("PAUS_WEG_KK1_R744", resourceCulture);
            }
        }
        
        public static string PAUS_WEG_KK2 {
            get {
                return ResourceManager.GetString("PAUS_WEG_KK2", resourceCulture);
            }
        }
        
        public static string PAUS_WEG_KK2_KEINE {
            get {
                return ResourceManager.GetString("PAUS_WEG_KK2_KEINE", resourceCulture);
            }
        }
        
        public static string PAUS_WEG_KK2_KEINE_LAST {
            get {
                return ResourceManager.GetString("PAUS_WEG_KK2_KEINE_LAST", resourceCulture);
            }
        }
        
        public static string PAUS_WEG_KK2_KEINE_LAST_SPERRE {
            get {
                return ResourceManager.GetString("PAUS_WEG_KK2_KEINE_LAST_SPERRE", resourceCulture);
            }
        }
        
        public static string PAUS_WEG_KK3 {
            get {
                return ResourceManager.GetString("PAUS_WEG_KK3", resourceCulture);
            }
        }
        
        public static string PAUS_WEG_KK3_DECKT {
            get {
                return ResourceManager.GetString("PAUS_WEG_KK3_DECKT", resourceCulture);
            }
        }
        
        public static string PAUS_WEG_KK3_FENSTER {
            get {
                return ResourceManager.GetString("PAUS_WEG_KK3_FENSTER", resourceCulture);
            }
        }
        
        public static string PAUS_WEG_KK3_KEINE_LAST {
            get {
                return ResourceManager.GetString("PAUS_WEG_KK3_KEINE_LAST", resourceCulture);
            }
        }
        
        public static string PAUS_WEG_KK3_KEINE_LEISTUNG {
            get {
                return ResourceManager.GetString("PAUS_WEG_KK3_KEINE_LEISTUNG", resourceCulture);
            }
        }
        
        public static string PAUS_WEG_KK3_KEIN_DEFIZIT {
            get {
                return ResourceManager.GetString("PAUS_WEG_KK3_KEIN_DEFIZIT", resourceCulture);
            }
        }
        
        public static string PAUS_WEG_KK3_WAECHST {
            get {
                return ResourceManager.GetString("PAUS_WEG_KK3_WAECHST", resourceCulture);
            }
        }
        
        public static string PAUS_WEG_KOLLEKTOR_FLACH {
            get {
                return ResourceManager.GetString("PAUS_WEG_KOLLEKTOR_FLACH", resourceCulture);
            }
        }
        
        public static string PAUS_WEG_KOLLEKTOR_ROEHRE {
            get {
                return ResourceManager.GetString("PAUS_WEG_KOLLEKTOR_ROEHRE", resourceCulture);
            }
        }
        
        public static string PAUS_WEG_KV {
            get {
                return ResourceManager.GetString("PAUS_WEG_KV", resourceCulture);
            }
        }
        
        public static string PAUS_WEG_PS {
            get {
                return ResourceManager.GetString("PAUS_WEG_PS", resourceCulture);
            }
        }
        
        public static string PAUS_WEG_PS_EINGABE {
            get {
                return ResourceManager.GetString("PAUS_WEG_PS_EINGABE", resourceCulture);
            }
        }
        
        public static string PAUS_WEG_PS_MITTEL {
            get {
                return ResourceManager.GetString("PAUS_WEG_PS_MITTEL", resourceCulture);
            }
        }
        
        public static string PAUS_WEG_SV {
            get {
                return ResourceManager.GetString("PAUS_WEG_SV", resourceCulture);
            }
        }
        
        public static string PAUS_WEG_SV_KEINE {
            get {
                return ResourceManager.GetString("PAUS_WEG_SV_KEINE", resourceCulture);
            }
        }
        
        public static string PAUS_WEG_ZIRK_ANTEIL {
            get {
                return ResourceManager.GetString("PAUS_WEG_ZIRK_ANTEIL", resourceCulture);
            }
        }
        
        public static string PAUS_WEG_ZIRK_OHNE {
            get {
                return ResourceManager.GetString("PAUS_WEG_ZIRK_OHNE", resourceCulture);
            }
        }
        
        public static string PAUS_WEG_ZIRK_TAG {
            get {
                return ResourceManager.GetString("PAUS_WEG_ZIRK_TAG", resourceCulture);
            }
        }
        
        public static string PAUS_WEG_ZIRK_ZAPFPROFIL {
            get {
                return ResourceManager.GetString("PAUS_WEG_ZIRK_ZAPFPROFIL", resourceCulture);
            }
        }
        
        public static string PAUS_WEITER {
            get {
                return ResourceManager.GetString("PAUS_WEITER", resourceCulture);
            }
        }
        
        public static string PAUS_WOHNEINHEITEN {
            get {
                return ResourceManager.GetString("PAUS_WOHNEINHEITEN", resourceCulture);
            }
        }
        
        public static string PAUS_ZAPF_DMAX {
            get {
                return ResourceManager.GetString("PAUS_ZAPF_DMAX", resourceCulture);
            }
        }
        
        public static string PAUS_ZAPF_KEIN {
            get {
                return ResourceManager.GetString("PAUS_ZAPF_KEIN", resourceCulture);
            }
        }
        
        public static string PAUS_ZAPF_PERSONEN {
            get {
                return ResourceManager.GetString("PAUS_ZAPF_PERSONEN", resourceCulture);
            }
        }
        
        public static string PAUS_ZAPF_TAGESBEDARF {
            get {
                return ResourceManager.GetString("PAUS_ZAPF_TAGESBEDARF", resourceCulture);
            }
        }
        
        public static string PAUS_ZAPF_TOPOLOGIE {
            get {
                return ResourceManager.GetString("PAUS_ZAPF_TOPOLOGIE", resourceCulture);
            }
        }
        
        public static string PAUS_ZAPF_UEBERGEBEN {
            get {
                return ResourceManager.GetString("PAUS_ZAPF_UEBERGEBEN", resourceCulture);
            }
        }
        
        public static string PAUS_ZIEL {
            get {
                return ResourceManager.GetString("PAUS_ZIEL", resourceCulture);
            }
        }
        
        public static string PAUS_ZIEL_AENDERN {
            get {
                return ResourceManager.GetString("PAUS_ZIEL_AENDERN", resourceCulture);
            }
        }
        
        public static string PAUS_ZIEL_NEU {
            get {
                return ResourceManager.GetString("PAUS_ZIEL_NEU", resourceCulture);
            }
        }
        
        public static string PAUS_ZIRKULATION {
            get {
                return ResourceManager.GetString("PAUS_ZIRKULATION", resourceCulture);
            }
        }
        
        public static string PAUS_ZIRK_ANTEIL {
            get {
                return ResourceManager.GetString("PAUS_ZIRK_ANTEIL", resourceCulture);
            }
        }
        
        public static string PAUS_ZIRK_AUTOMATIK {
            get {
                return ResourceManager.GetString("PAUS_ZIRK_AUTOMATIK", resourceCulture);
            }
        }
        
        public static string PAUS_ZIRK_JE_WE {
            get {
                return ResourceManager.GetString("PAUS_ZIRK_JE_WE", resourceCulture);
            }
        }
        
        public static string PAUS_ZIRK_PROJEKT {
            get {
                return ResourceManager.GetString("PAUS_ZIRK_PROJEKT", resourceCulture);
            }
        }
        
        public static string PAUS_ZIRK_ZAPFPROFIL {
            get {
                return ResourceManager.GetString("PAUS_ZIRK_ZAPFPROFIL", resourceCulture);
            }
        }
        
        public static string PAUS_ZONE_BRAUCHWASSER {
            get {
                return ResourceManager.GetString("PAUS_ZONE_BRAUCHWASSER", resourceCulture);
            }
        }
        
        public static string PAUS_ZONE_HEIZUNG {
            get {
                return ResourceManager.GetString("PAUS_ZONE_HEIZUNG", resourceCulture);
            }
        }
        
        public static string PAUS_ZONE_PROZESS {
            get {
                return ResourceManager.GetString("PAUS_ZONE_PROZESS", resourceCulture);
            }
        }
        
        public static string PAUS_ZONE_SOLAR {
            get {
                return ResourceManager.GetString("PAUS_ZONE_SOLAR", resourceCulture);
            }
        }
        
        public static string PAUS_ZURUECK {
            get {
                return ResourceManager.GetString("PAUS_ZURUECK", resourceCulture);
            }
        }
        
        public static string PAUS_ZURUECKSETZEN {
            get {
                return ResourceManager.GetString("PAUS_ZURUECKSETZEN", resourceCulture);
            }
        }
        
        public static string PAUS_ZURUECK_SCHRITT {
            get {
                return ResourceManager.GetString("PAUS_ZURUECK_SCHRITT", resourceCulture);
            }
        }
        
        public static string PAUS_ZWEITERZEUGER {
            get {
                return ResourceManager.GetString("PAUS_ZWEITERZEUGER", resourceCulture);
            }
        }
        
        public static string PAUS_ZWEIT_FREI {
            get {
                return ResourceManager.GetString("PAUS_ZWEIT_FREI", resourceCulture);
            }
        }
        
        public static string PAUS_ZWEIT_HEIZSTAB {
            get {
                return ResourceManager.GetString("PAUS_ZWEIT_HEIZSTAB", resourceCulture);
            }
        }
        
        public static string PA_ABTAU_VORRANG {
            get {
                return ResourceManager.GetString("PA_ABTAU_VORRANG", resourceCulture);
            }
        }
        
        public static string PA_ABTAU_VORRANG_TEXT {
            get {
                return ResourceManager.GetString("PA_ABTAU_VORRANG_TEXT", resourceCulture);
            }
        }
        
        public static string PA_AUFHEIZ_KEINE_BEMESSUNG {
            get {
                return ResourceManager.GetString("PA_AUFHEIZ_KEINE_BEMESSUNG", resourceCulture);
            }
        }
        
        public static string PA_AUFHEIZ_KEINE_BEMESSUNG_TEXT {
            get {
                return ResourceManager.GetString("PA_AUFHEIZ_KEINE_BEMESSUNG_TEXT", resourceCulture);
            }
        }
        
        public static string PA_AUSGEWAEHLT {
            get {
                return ResourceManager.GetString("PA_AUSGEWAEHLT", resourceCulture);
            }
        }
        
        public static string PA_BAND_UEBER {
            get {
                return ResourceManager.GetString("PA_BAND_UEBER", resourceCulture);
            }
        }
        
        public static string PA_BAND_UEBER_BEHAELTER_TEXT {
            get {
                return ResourceManager.GetString("PA_BAND_UEBER_BEHAELTER_TEXT", resourceCulture);
            }
        }
        
        public static string PA_BAND_UEBER_TEXT {
            get {
                return ResourceManager.GetString("PA_BAND_UEBER_TEXT", resourceCulture);
            }
        }
        
        public static string PA_BAND_UNTER {
            get {
                return ResourceManager.GetString("PA_BAND_UNTER", resourceCulture);
            }
        }
        
        public static string PA_BAND_UNTER_BEHAELTER_TEXT {
            get {
                return ResourceManager.GetString("PA_BAND_UNTER_BEHAELTER_TEXT", resourceCulture);
            }
        }
        
        public static string PA_BAND_UNTER_TEXT {
            get {
                return ResourceManager.GetString("PA_BAND_UNTER_TEXT", resourceCulture);
            }
        }
        
        public static string PA_BW_UEBERDIMENSIONIERT {
            get {
                return ResourceManager.GetString("PA_BW_UEBERDIMENSIONIERT", resourceCulture);
            }
        }
        
        public static string PA_BW_UEBERDIMENSIONIERT_TEXT {
            get {
                return ResourceManager.GetString("PA_BW_UEBERDIMENSIONIERT_TEXT", resourceCulture);
            }
        }
        
        public static string PA_EXTRAPOLATION {
            get {
                return ResourceManager.GetString("PA_EXTRAPOLATION", resourceCulture);
            }
        }
        
        public static string PA_EXTRAPOLATION_TEXT {
            get {
                return ResourceManager.GetString("PA_EXTRAPOLATION_TEXT", resourceCulture);
            }
        }
        
        public static string PA_HEIZSTAB_GESPERRT {
            get {
                return ResourceManager.GetString("PA_HEIZSTAB_GESPERRT", resourceCulture);
            }
        }
        
        public static string PA_HEIZSTAB_GESPERRT_TEXT {
            get {
                return ResourceManager.GetString("PA_HEIZSTAB_GESPERRT_TEXT", resourceCulture);
            }
        }
        
        public static string PA_HYGIENE_TEMPERATUR {
            get {
                return ResourceManager.GetString("PA_HYGIENE_TEMPERATUR", resourceCulture);
            }
        }
        
        public static string PA_HYGIENE_TEMPERATUR_TEXT {
            get {
                return ResourceManager.GetString("PA_HYGIENE_TEMPERATUR_TEXT", resourceCulture);
            }
        }
        
        public static string PA_HYGIENE_W551 {
            get {
                return ResourceManager.GetString("PA_HYGIENE_W551", resourceCulture);
            }
        }
        
        public static string PA_HYGIENE_W551_TEXT {
            get {
                return ResourceManager.GetString("PA_HYGIENE_W551_TEXT", resourceCulture);
            }
        }
        
        public static string PA_KEINE_REIHE {
            get {
                return ResourceManager.GetString("PA_KEINE_REIHE", resourceCulture);
            }
        }
        
        public static string PA_KEINE_REIHE_BW_TEXT {
            get {
                return ResourceManager.GetString("PA_KEINE_REIHE_BW_TEXT", resourceCulture);
            }
        }
        
        public static string PA_KEINE_REIHE_PROZESS_TEXT {
            get {
                return ResourceManager.GetString("PA_KEINE_REIHE_PROZESS_TEXT", resourceCulture);
            }
        }
        
        public static string PA_KEINE_REIHE_TEXT {
            get {
                return ResourceManager.GetString("PA_KEINE_REIHE_TEXT", resourceCulture);
            }
        }
        
        public static string PA_KEIN_PUFFER {
            get {
                return ResourceManager.GetString("PA_KEIN_PUFFER", resourceCulture);
            }
        }
        
        public static string PA_KEIN_PUFFER_TEXT {
            get {
                return ResourceManager.GetString("PA_KEIN_PUFFER_TEXT", resourceCulture);
            }
        }
        
        public static string PA_K_VORLAUF_OBEN {
            get {
                return ResourceManager.GetString("PA_K_VORLAUF_OBEN", resourceCulture);
            }
        }
        
        public static string PA_K_VORLAUF_OBEN_STATION {
            get {
                return ResourceManager.GetString("PA_K_VORLAUF_OBEN_STATION", resourceCulture);
            }
        }
        
        public static string PA_K_VORLAUF_OBEN_TEXT {
            get {
                return ResourceManager.GetString("PA_K_VORLAUF_OBEN_TEXT", resourceCulture);
            }
        }
        
        public static string PA_OHNE_PUFFER_GEREGELT {
            get {
                return ResourceManager.GetString("PA_OHNE_PUFFER_GEREGELT", resourceCulture);
            }
        }
        
        public static string PA_OHNE_PUFFER_GEREGELT_TEXT {
            get {
                return ResourceManager.GetString("PA_OHNE_PUFFER_GEREGELT_TEXT", resourceCulture);
            }
        }
        
        public static string PA_PRAXISGRENZE {
            get {
                return ResourceManager.GetString("PA_PRAXISGRENZE", resourceCulture);
            }
        }
    }
}
