namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {
        
        public static string PAUS_HERK_NENNINHALTE_VORGABE {
            get {
                return ResourceManager.GetString("PAUS_HERK_NENNINHALTE_VORGABE", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_NP_KONDITIONIERUNG {
            get {
                return ResourceManager.GetString("PAUS_HERK_NP_KONDITIONIERUNG", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_NP_PROZESS {
            get {
                return ResourceManager.GetString("PAUS_HERK_NP_PROZESS", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_NP_VORGABE {
            get {
                return ResourceManager.GetString("PAUS_HERK_NP_VORGABE", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_NP_ZAPF {
            get {
                return ResourceManager.GetString("PAUS_HERK_NP_ZAPF", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_PARAMETER_EINGEBAUT {
            get {
                return ResourceManager.GetString("PAUS_HERK_PARAMETER_EINGEBAUT", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_PARAMETER_KOPIE {
            get {
                return ResourceManager.GetString("PAUS_HERK_PARAMETER_KOPIE", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_PARAMETER_TABELLE {
            get {
                return ResourceManager.GetString("PAUS_HERK_PARAMETER_TABELLE", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_PROZESS_PROJEKTREIHE {
            get {
                return ResourceManager.GetString("PAUS_HERK_PROZESS_PROJEKTREIHE", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_PROZESS_TEMPERATUR {
            get {
                return ResourceManager.GetString("PAUS_HERK_PROZESS_TEMPERATUR", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_PROZESS_TEMPERATUR_KEINE {
            get {
                return ResourceManager.GetString("PAUS_HERK_PROZESS_TEMPERATUR_KEINE", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_PS {
            get {
                return ResourceManager.GetString("PAUS_HERK_PS", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_Q_812 {
            get {
                return ResourceManager.GetString("PAUS_HERK_Q_812", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_Q_BACOGA {
            get {
                return ResourceManager.GetString("PAUS_HERK_Q_BACOGA", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_Q_BHKW {
            get {
                return ResourceManager.GetString("PAUS_HERK_Q_BHKW", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_Q_BIMSCHV {
            get {
                return ResourceManager.GetString("PAUS_HERK_Q_BIMSCHV", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_Q_ECOSIZER {
            get {
                return ResourceManager.GetString("PAUS_HERK_Q_ECOSIZER", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_Q_EN15316 {
            get {
                return ResourceManager.GetString("PAUS_HERK_Q_EN15316", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_Q_EN15332 {
            get {
                return ResourceManager.GetString("PAUS_HERK_Q_EN15332", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_Q_EN15450 {
            get {
                return ResourceManager.GetString("PAUS_HERK_Q_EN15450", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_Q_EN303 {
            get {
                return ResourceManager.GetString("PAUS_HERK_Q_EN303", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_Q_IEA {
            get {
                return ResourceManager.GetString("PAUS_HERK_Q_IEA", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_Q_KERN {
            get {
                return ResourceManager.GetString("PAUS_HERK_Q_KERN", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_Q_PLANUNGSWERT_BIOMASSE {
            get {
                return ResourceManager.GetString("PAUS_HERK_Q_PLANUNGSWERT_BIOMASSE", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_Q_PUFFER {
            get {
                return ResourceManager.GetString("PAUS_HERK_Q_PUFFER", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_Q_RUNDE2 {
            get {
                return ResourceManager.GetString("PAUS_HERK_Q_RUNDE2", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_Q_SEKUNDAER_TAKT {
            get {
                return ResourceManager.GetString("PAUS_HERK_Q_SEKUNDAER_TAKT", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_Q_SOLAR {
            get {
                return ResourceManager.GetString("PAUS_HERK_Q_SOLAR", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_Q_TOOL {
            get {
                return ResourceManager.GetString("PAUS_HERK_Q_TOOL", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_Q_V30 {
            get {
                return ResourceManager.GetString("PAUS_HERK_Q_V30", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_Q_V39 {
            get {
                return ResourceManager.GetString("PAUS_HERK_Q_V39", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_Q_VDI_783 {
            get {
                return ResourceManager.GetString("PAUS_HERK_Q_VDI_783", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_Q_VDI_784 {
            get {
                return ResourceManager.GetString("PAUS_HERK_Q_VDI_784", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_Q_VDI_88 {
            get {
                return ResourceManager.GetString("PAUS_HERK_Q_VDI_88", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_Q_VDI_ANH_I {
            get {
                return ResourceManager.GetString("PAUS_HERK_Q_VDI_ANH_I", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_Q_VDI_GL23 {
            get {
                return ResourceManager.GetString("PAUS_HERK_Q_VDI_GL23", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_Q_VDI_T14 {
            get {
                return ResourceManager.GetString("PAUS_HERK_Q_VDI_T14", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_Q_VDI_T15 {
            get {
                return ResourceManager.GetString("PAUS_HERK_Q_VDI_T15", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_Q_VDZ {
            get {
                return ResourceManager.GetString("PAUS_HERK_Q_VDZ", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_Q_VORLAGE {
            get {
                return ResourceManager.GetString("PAUS_HERK_Q_VORLAGE", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_Q_WHITEPAPER {
            get {
                return ResourceManager.GetString("PAUS_HERK_Q_WHITEPAPER", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_Q_WPQS {
            get {
                return ResourceManager.GetString("PAUS_HERK_Q_WPQS", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_Q_ZIRK {
            get {
                return ResourceManager.GetString("PAUS_HERK_Q_ZIRK", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_RANG1_KASKADE {
            get {
                return ResourceManager.GetString("PAUS_HERK_RANG1_KASKADE", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_RANG1_KEINER {
            get {
                return ResourceManager.GetString("PAUS_HERK_RANG1_KEINER", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_RANG1_RUECKFALL {
            get {
                return ResourceManager.GetString("PAUS_HERK_RANG1_RUECKFALL", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_REIHEN {
            get {
                return ResourceManager.GetString("PAUS_HERK_REIHEN", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_REIHEN_KEINE {
            get {
                return ResourceManager.GetString("PAUS_HERK_REIHEN_KEINE", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_SCHWELLE_AUS_PUFFER {
            get {
                return ResourceManager.GetString("PAUS_HERK_SCHWELLE_AUS_PUFFER", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_SCHWELLE_EIN_PUFFER {
            get {
                return ResourceManager.GetString("PAUS_HERK_SCHWELLE_EIN_PUFFER", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_SCHWELLE_VORGABE {
            get {
                return ResourceManager.GetString("PAUS_HERK_SCHWELLE_VORGABE", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_SOLAR_FLAECHE_LADER {
            get {
                return ResourceManager.GetString("PAUS_HERK_SOLAR_FLAECHE_LADER", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_SOLAR_FLAECHE_PROJEKT {
            get {
                return ResourceManager.GetString("PAUS_HERK_SOLAR_FLAECHE_PROJEKT", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_SPERRE_ANLAGE {
            get {
                return ResourceManager.GetString("PAUS_HERK_SPERRE_ANLAGE", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_SPERRE_KEINE {
            get {
                return ResourceManager.GetString("PAUS_HERK_SPERRE_KEINE", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_SV {
            get {
                return ResourceManager.GetString("PAUS_HERK_SV", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_S_BAND {
            get {
                return ResourceManager.GetString("PAUS_HERK_S_BAND", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_TEILLAST_BHKW_LAUFZEIT {
            get {
                return ResourceManager.GetString("PAUS_HERK_TEILLAST_BHKW_LAUFZEIT", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_TEILLAST_WP_MINDEST {
            get {
                return ResourceManager.GetString("PAUS_HERK_TEILLAST_WP_MINDEST", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_TEMPERATUR_KASKADE {
            get {
                return ResourceManager.GetString("PAUS_HERK_TEMPERATUR_KASKADE", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_TEMPERATUR_PUFFER {
            get {
                return ResourceManager.GetString("PAUS_HERK_TEMPERATUR_PUFFER", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_TEMPERATUR_RUECKFALL {
            get {
                return ResourceManager.GetString("PAUS_HERK_TEMPERATUR_RUECKFALL", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_TWS_FESTWERTE {
            get {
                return ResourceManager.GetString("PAUS_HERK_TWS_FESTWERTE", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_TWS_WP {
            get {
                return ResourceManager.GetString("PAUS_HERK_TWS_WP", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_TYP_BHKW {
            get {
                return ResourceManager.GetString("PAUS_HERK_TYP_BHKW", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_TYP_KESSEL {
            get {
                return ResourceManager.GetString("PAUS_HERK_TYP_KESSEL", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_TYP_SOLAR {
            get {
                return ResourceManager.GetString("PAUS_HERK_TYP_SOLAR", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_TYP_WP {
            get {
                return ResourceManager.GetString("PAUS_HERK_TYP_WP", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_UEBERGABE_GEBAEUDE {
            get {
                return ResourceManager.GetString("PAUS_HERK_UEBERGABE_GEBAEUDE", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_UEBERGABE_KEINE {
            get {
                return ResourceManager.GetString("PAUS_HERK_UEBERGABE_KEINE", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_VDI_782 {
            get {
                return ResourceManager.GetString("PAUS_HERK_VDI_782", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_VDI_88 {
            get {
                return ResourceManager.GetString("PAUS_HERK_VDI_88", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_VDI_ANHANG_F {
            get {
                return ResourceManager.GetString("PAUS_HERK_VDI_ANHANG_F", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_VORLAGE_BHKW {
            get {
                return ResourceManager.GetString("PAUS_HERK_VORLAGE_BHKW", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_VORLAGE_FESTBRENNSTOFF {
            get {
                return ResourceManager.GetString("PAUS_HERK_VORLAGE_FESTBRENNSTOFF", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_VORLAGE_KEIN_ERZEUGER {
            get {
                return ResourceManager.GetString("PAUS_HERK_VORLAGE_KEIN_ERZEUGER", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_VORLAGE_KESSEL {
            get {
                return ResourceManager.GetString("PAUS_HERK_VORLAGE_KESSEL", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_VORLAGE_PROZESS {
            get {
                return ResourceManager.GetString("PAUS_HERK_VORLAGE_PROZESS", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_VORLAGE_PROZESS_ALT {
            get {
                return ResourceManager.GetString("PAUS_HERK_VORLAGE_PROZESS_ALT", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_VORLAGE_SOLAR {
            get {
                return ResourceManager.GetString("PAUS_HERK_VORLAGE_SOLAR", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_VORLAGE_WP_BIVALENT {
            get {
                return ResourceManager.GetString("PAUS_HERK_VORLAGE_WP_BIVALENT", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_VORLAGE_WP_MONO {
            get {
                return ResourceManager.GetString("PAUS_HERK_VORLAGE_WP_MONO", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_W551 {
            get {
                return ResourceManager.GetString("PAUS_HERK_W551", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_WHITEPAPER {
            get {
                return ResourceManager.GetString("PAUS_HERK_WHITEPAPER", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_ZAPFTEMP_KOMBI_LEER {
            get {
                return ResourceManager.GetString("PAUS_HERK_ZAPFTEMP_KOMBI_LEER", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_ZAPFTEMP_PUFFER {
            get {
                return ResourceManager.GetString("PAUS_HERK_ZAPFTEMP_PUFFER", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_ZAPFTEMP_VORGABE {
            get {
                return ResourceManager.GetString("PAUS_HERK_ZAPFTEMP_VORGABE", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_ZAPF_AUSLEGUNG {
            get {
                return ResourceManager.GetString("PAUS_HERK_ZAPF_AUSLEGUNG", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_ZAPF_BESTANDSWEG {
            get {
                return ResourceManager.GetString("PAUS_HERK_ZAPF_BESTANDSWEG", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_ZAPF_GRUPPE {
            get {
                return ResourceManager.GetString("PAUS_HERK_ZAPF_GRUPPE", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_ZAPF_GRUPPEN {
            get {
                return ResourceManager.GetString("PAUS_HERK_ZAPF_GRUPPEN", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_ZAPF_NENNINHALT {
            get {
                return ResourceManager.GetString("PAUS_HERK_ZAPF_NENNINHALT", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_ZAPF_NICHT_RECHENBAR {
            get {
                return ResourceManager.GetString("PAUS_HERK_ZAPF_NICHT_RECHENBAR", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_ZAPF_OHNE_REIHE {
            get {
                return ResourceManager.GetString("PAUS_HERK_ZAPF_OHNE_REIHE", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_ZAPF_REIHE {
            get {
                return ResourceManager.GetString("PAUS_HERK_ZAPF_REIHE", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_ZAPF_SPEICHER {
            get {
                return ResourceManager.GetString("PAUS_HERK_ZAPF_SPEICHER", resourceCulture);
            }
        }
        
        public static string PAUS_HERK_ZAPF_WEG_FEHLT {
            get {
                return ResourceManager.GetString("PAUS_HERK_ZAPF_WEG_FEHLT", resourceCulture);
            }
        }
        
        public static string PAUS_JAZ_EMPFEHLUNG {
            get {
                return ResourceManager.GetString("PAUS_JAZ_EMPFEHLUNG", resourceCulture);
            }
        }
        
        public static string PAUS_JAZ_GROESSER {
            get {
                return ResourceManager.GetString("PAUS_JAZ_GROESSER", resourceCulture);
            }
        }
        
        public static string PAUS_JAZ_GROESSER_OHNE_WP {
            get {
                return ResourceManager.GetString("PAUS_JAZ_GROESSER_OHNE_WP", resourceCulture);
            }
        }
        
        public static string PAUS_JAZ_KLEINER {
            get {
                return ResourceManager.GetString("PAUS_JAZ_KLEINER", resourceCulture);
            }
        }
        
        public static string PAUS_JAZ_KLEINER_OHNE_WP {
            get {
                return ResourceManager.GetString("PAUS_JAZ_KLEINER_OHNE_WP", resourceCulture);
            }
        }
        
        public static string PAUS_K12_SCHALTER_VORLAGE {
            get {
                return ResourceManager.GetString("PAUS_K12_SCHALTER_VORLAGE", resourceCulture);
            }
        }
        
        public static string PAUS_KAE_AK3 {
            get {
                return ResourceManager.GetString("PAUS_KAE_AK3", resourceCulture);
            }
        }
        
        public static string PAUS_KAE_BETRIEBSFELDER {
            get {
                return ResourceManager.GetString("PAUS_KAE_BETRIEBSFELDER", resourceCulture);
            }
        }
        
        public static string PAUS_KAE_KATALOG {
            get {
                return ResourceManager.GetString("PAUS_KAE_KATALOG", resourceCulture);
            }
        }
        
        public static string PAUS_KAE_KATALOG_KEINER {
            get {
                return ResourceManager.GetString("PAUS_KAE_KATALOG_KEINER", resourceCulture);
            }
        }
        
        public static string PAUS_KAE_KEIN_LADER {
            get {
                return ResourceManager.GetString("PAUS_KAE_KEIN_LADER", resourceCulture);
            }
        }
        
        public static string PAUS_KAE_KK1_EINZELN {
            get {
                return ResourceManager.GetString("PAUS_KAE_KK1_EINZELN", resourceCulture);
            }
        }
        
        public static string PAUS_KAE_KK1_GRUPPE {
            get {
                return ResourceManager.GetString("PAUS_KAE_KK1_GRUPPE", resourceCulture);
            }
        }
        
        public static string PAUS_KAE_KK2_ENTLADEGRENZE {
            get {
                return ResourceManager.GetString("PAUS_KAE_KK2_ENTLADEGRENZE", resourceCulture);
            }
        }
        
        public static string PAUS_KAE_KK2_ZEITPROGRAMM {
            get {
                return ResourceManager.GetString("PAUS_KAE_KK2_ZEITPROGRAMM", resourceCulture);
            }
        }
        
        public static string PAUS_KAE_KK3_WAECHST {
            get {
                return ResourceManager.GetString("PAUS_KAE_KK3_WAECHST", resourceCulture);
            }
        }
        
        public static string PAUS_KAE_KK4_BAND {
            get {
                return ResourceManager.GetString("PAUS_KAE_KK4_BAND", resourceCulture);
            }
        }
        
        public static string PAUS_KAE_KK4_UEBERGABE {
            get {
                return ResourceManager.GetString("PAUS_KAE_KK4_UEBERGABE", resourceCulture);
            }
        }
        
        public static string PAUS_KAE_KK5_TAUPUNKT {
            get {
                return ResourceManager.GetString("PAUS_KAE_KK5_TAUPUNKT", resourceCulture);
            }
        }
        
        public static string PAUS_KAE_KK6_ENTLADUNG {
            get {
                return ResourceManager.GetString("PAUS_KAE_KK6_ENTLADUNG", resourceCulture);
            }
        }
        
        public static string PAUS_KAE_KK6_KUEHLTAGE {
            get {
                return ResourceManager.GetString("PAUS_KAE_KK6_KUEHLTAGE", resourceCulture);
            }
        }
        
        public static string PAUS_KAE_KK6_LADUNG {
            get {
                return ResourceManager.GetString("PAUS_KAE_KK6_LADUNG", resourceCulture);
            }
        }
        
        public static string PAUS_KAE_KK7_FREIKUEHLUNG {
            get {
                return ResourceManager.GetString("PAUS_KAE_KK7_FREIKUEHLUNG", resourceCulture);
            }
        }
        
        public static string PAUS_KAE_KK7_VOLL {
            get {
                return ResourceManager.GetString("PAUS_KAE_KK7_VOLL", resourceCulture);
            }
        }
        
        public static string PAUS_KAE_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("PAUS_KAE_UEBERNEHMEN", resourceCulture);
            }
        }
        
        public static string PAUS_KAE_ZEILE_BEMESSEND {
            get {
                return ResourceManager.GetString("PAUS_KAE_ZEILE_BEMESSEND", resourceCulture);
            }
        }
        
        public static string PAUS_KAE_ZEILE_BETRIEB {
            get {
                return ResourceManager.GetString("PAUS_KAE_ZEILE_BETRIEB", resourceCulture);
            }
        }
        
        public static string PAUS_KAE_ZEILE_EMPFEHLUNG {
            get {
                return ResourceManager.GetString("PAUS_KAE_ZEILE_EMPFEHLUNG", resourceCulture);
            }
        }
        
        public static string PAUS_KAE_ZEILE_EMPFOHLEN {
            get {
                return ResourceManager.GetString("PAUS_KAE_ZEILE_EMPFOHLEN", resourceCulture);
            }
        }
        
        public static string PAUS_KAE_ZEILE_KEINE {
            get {
                return ResourceManager.GetString("PAUS_KAE_ZEILE_KEINE", resourceCulture);
            }
        }
        
        public static string PAUS_KAE_ZEILE_KK2_STANDARD {
            get {
                return ResourceManager.GetString("PAUS_KAE_ZEILE_KK2_STANDARD", resourceCulture);
            }
        }
        
        public static string PAUS_KAE_ZEILE_KURVE {
            get {
                return ResourceManager.GetString("PAUS_KAE_ZEILE_KURVE", resourceCulture);
            }
        }
        
        public static string PAUS_KAE_ZEILE_LADER {
            get {
                return ResourceManager.GetString("PAUS_KAE_ZEILE_LADER", resourceCulture);
            }
        }
        
        public static string PAUS_KAE_ZEILE_LEISTUNG {
            get {
                return ResourceManager.GetString("PAUS_KAE_ZEILE_LEISTUNG", resourceCulture);
            }
        }
        
        public static string PAUS_KAE_ZEILE_SPREIZUNG {
            get {
                return ResourceManager.GetString("PAUS_KAE_ZEILE_SPREIZUNG", resourceCulture);
            }
        }
        
        public static string PAUS_KAE_ZEILE_STUFE {
            get {
                return ResourceManager.GetString("PAUS_KAE_ZEILE_STUFE", resourceCulture);
            }
        }
        
        public static string PAUS_KAE_ZEILE_VORGABE {
            get {
                return ResourceManager.GetString("PAUS_KAE_ZEILE_VORGABE", resourceCulture);
            }
        }
        
        public static string PAUS_KAE_ZEILE_WAERMEEINTRAG {
            get {
                return ResourceManager.GetString("PAUS_KAE_ZEILE_WAERMEEINTRAG", resourceCulture);
            }
        }
        
        public static string PAUS_KAE_ZEITPROGRAMM_FEHLER {
            get {
                return ResourceManager.GetString("PAUS_KAE_ZEITPROGRAMM_FEHLER", resourceCulture);
            }
        }
        
        public static string PAUS_KANDIDATEN {
            get {
                return ResourceManager.GetString("PAUS_KANDIDATEN", resourceCulture);
            }
        }
        
        public static string PAUS_KANDIDATEN_KLASSEN {
            get {
                return ResourceManager.GetString("PAUS_KANDIDATEN_KLASSEN", resourceCulture);
            }
        }
        
        public static string PAUS_KANDIDAT_OHNE {
            get {
                return ResourceManager.GetString("PAUS_KANDIDAT_OHNE", resourceCulture);
            }
        }
        
        public static string PAUS_KANDIDAT_OHNE_BESCHR {
            get {
                return ResourceManager.GetString("PAUS_KANDIDAT_OHNE_BESCHR", resourceCulture);
            }
        }
        
        public static string PAUS_KANDIDAT_VERKNUEPFT {
            get {
                return ResourceManager.GetString("PAUS_KANDIDAT_VERKNUEPFT", resourceCulture);
            }
        }
        
        public static string PAUS_KANDIDAT_VERKNUEPFT_AUSSERHALB {
            get {
                return ResourceManager.GetString("PAUS_KANDIDAT_VERKNUEPFT_AUSSERHALB", resourceCulture);
            }
        }
        
        public static string PAUS_KANDIDAT_VERLUST {
            get {
                return ResourceManager.GetString("PAUS_KANDIDAT_VERLUST", resourceCulture);
            }
        }
        
        public static string PAUS_KANDIDAT_VORSCHLAG {
            get {
                return ResourceManager.GetString("PAUS_KANDIDAT_VORSCHLAG", resourceCulture);
            }
        }
        
        public static string PAUS_KATALOGVORSCHLAG {
            get {
                return ResourceManager.GetString("PAUS_KATALOGVORSCHLAG", resourceCulture);
            }
        }
        
        public static string PAUS_KATALOG_KEINER {
            get {
                return ResourceManager.GetString("PAUS_KATALOG_KEINER", resourceCulture);
            }
        }
        
        public static string PAUS_KEINE_ANSICHT {
            get {
                return ResourceManager.GetString("PAUS_KEINE_ANSICHT", resourceCulture);
            }
        }
        
        public static string PAUS_KEIN_PUFFER {
            get {
                return ResourceManager.GetString("PAUS_KEIN_PUFFER", resourceCulture);
            }
        }
        
        public static string PAUS_KERN_BEZEICHNER_VORGABE {
            get {
                return ResourceManager.GetString("PAUS_KERN_BEZEICHNER_VORGABE", resourceCulture);
            }
        }
        
        public static string PAUS_KERN_KEINE_TOPOLOGIEGRUPPE {
            get {
                return ResourceManager.GetString("PAUS_KERN_KEINE_TOPOLOGIEGRUPPE", resourceCulture);
            }
        }
        
        public static string PAUS_KERN_KEIN_KLIMAKALENDER {
            get {
                return ResourceManager.GetString("PAUS_KERN_KEIN_KLIMAKALENDER", resourceCulture);
            }
        }
        
        public static string PAUS_KERN_KEIN_PROJEKT {
            get {
                return ResourceManager.GetString("PAUS_KERN_KEIN_PROJEKT", resourceCulture);
            }
        }
        
        public static string PAUS_KERN_PUFFER_FREMD {
            get {
                return ResourceManager.GetString("PAUS_KERN_PUFFER_FREMD", resourceCulture);
            }
        }
        
        public static string PAUS_KLASSENNAME_HEIZUNG {
            get {
                return ResourceManager.GetString("PAUS_KLASSENNAME_HEIZUNG", resourceCulture);
            }
        }
        
        public static string PAUS_KLASSENNAME_KAELTE {
            get {
                return ResourceManager.GetString("PAUS_KLASSENNAME_KAELTE", resourceCulture);
            }
        }
        
        public static string PAUS_KLASSENNAME_KOMBI {
            get {
                return ResourceManager.GetString("PAUS_KLASSENNAME_KOMBI", resourceCulture);
            }
        }
        
        public static string PAUS_KLASSENNAME_PROZESS {
            get {
                return ResourceManager.GetString("PAUS_KLASSENNAME_PROZESS", resourceCulture);
            }
        }
        
        public static string PAUS_KLASSENNAME_TRINKWASSER {
            get {
                return ResourceManager.GetString("PAUS_KLASSENNAME_TRINKWASSER", resourceCulture);
            }
        }
        
        public static string PAUS_KLASSE_ANZEIGE {
            get {
                return ResourceManager.GetString("PAUS_KLASSE_ANZEIGE", resourceCulture);
            }
        }
        
        public static string PAUS_KLASSE_BRAUCHWASSER {
            get {
                return ResourceManager.GetString("PAUS_KLASSE_BRAUCHWASSER", resourceCulture);
            }
        }
        
        public static string PAUS_KLASSE_HEIZUNG {
            get {
                return ResourceManager.GetString("PAUS_KLASSE_HEIZUNG", resourceCulture);
            }
        }
        
        public static string PAUS_KLASSE_HERK_KAELTE {
            get {
                return ResourceManager.GetString("PAUS_KLASSE_HERK_KAELTE", resourceCulture);
            }
        }
        
        public static string PAUS_KLASSE_HERK_KAELTE_FEST {
            get {
                return ResourceManager.GetString("PAUS_KLASSE_HERK_KAELTE_FEST", resourceCulture);
            }
        }
        
        public static string PAUS_KLASSE_HERK_SET {
            get {
                return ResourceManager.GetString("PAUS_KLASSE_HERK_SET", resourceCulture);
            }
        }
        
        public static string PAUS_KLASSE_HERK_SET_WIDERSPRUCH {
            get {
                return ResourceManager.GetString("PAUS_KLASSE_HERK_SET_WIDERSPRUCH", resourceCulture);
            }
        }
        
        public static string PAUS_KLASSE_HERK_SOLAR_LADER {
            get {
                return ResourceManager.GetString("PAUS_KLASSE_HERK_SOLAR_LADER", resourceCulture);
            }
        }
        
        public static string PAUS_KLASSE_HERK_SOLAR_TYP {
            get {
                return ResourceManager.GetString("PAUS_KLASSE_HERK_SOLAR_TYP", resourceCulture);
            }
        }
    }
}
