namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {
        
        public static string BHW_S_STANTEIL_INAKTIV {
            get {
                return ResourceManager.GetString("BHW_S_STANTEIL_INAKTIV", resourceCulture);
            }
        }
        
        public static string BHW_S_STANTEIL_KEINER {
            get {
                return ResourceManager.GetString("BHW_S_STANTEIL_KEINER", resourceCulture);
            }
        }
        
        public static string BHW_S_STANTEIL_KEIN_TRAEGER {
            get {
                return ResourceManager.GetString("BHW_S_STANTEIL_KEIN_TRAEGER", resourceCulture);
            }
        }
        
        public static string BHW_S_STANTEIL_NICHT_LESBAR {
            get {
                return ResourceManager.GetString("BHW_S_STANTEIL_NICHT_LESBAR", resourceCulture);
            }
        }
        
        public static string BHW_S_STANTEIL_PASST {
            get {
                return ResourceManager.GetString("BHW_S_STANTEIL_PASST", resourceCulture);
            }
        }
        
        public static string BHW_S_STANTEIL_PFLEGE {
            get {
                return ResourceManager.GetString("BHW_S_STANTEIL_PFLEGE", resourceCulture);
            }
        }
        
        public static string BHW_S_STANTEIL_REDUZIERT {
            get {
                return ResourceManager.GetString("BHW_S_STANTEIL_REDUZIERT", resourceCulture);
            }
        }
        
        public static string BHW_S_STANTEIL_REGEL {
            get {
                return ResourceManager.GetString("BHW_S_STANTEIL_REGEL", resourceCulture);
            }
        }
        
        public static string BHW_S_STANTEIL_SATZ_REDUZIERT {
            get {
                return ResourceManager.GetString("BHW_S_STANTEIL_SATZ_REDUZIERT", resourceCulture);
            }
        }
        
        public static string BHW_S_STANTEIL_SATZ_REGEL {
            get {
                return ResourceManager.GetString("BHW_S_STANTEIL_SATZ_REGEL", resourceCulture);
            }
        }
        
        public static string BHW_S_STANTEIL_VORSCHLAG {
            get {
                return ResourceManager.GetString("BHW_S_STANTEIL_VORSCHLAG", resourceCulture);
            }
        }
        
        public static string BHW_S_UNTERNEHMENSART {
            get {
                return ResourceManager.GetString("BHW_S_UNTERNEHMENSART", resourceCulture);
            }
        }
        
        public static string BHW_TITEL {
            get {
                return ResourceManager.GetString("BHW_TITEL", resourceCulture);
            }
        }
        
        public static string BHW_UEB_ART {
            get {
                return ResourceManager.GetString("BHW_UEB_ART", resourceCulture);
            }
        }
        
        public static string BHW_UEB_ART_HINWEIS {
            get {
                return ResourceManager.GetString("BHW_UEB_ART_HINWEIS", resourceCulture);
            }
        }
        
        public static string BHW_UEB_AUF_ENERGETISCH {
            get {
                return ResourceManager.GetString("BHW_UEB_AUF_ENERGETISCH", resourceCulture);
            }
        }
        
        public static string BHW_UEB_AUF_VOLL {
            get {
                return ResourceManager.GetString("BHW_UEB_AUF_VOLL", resourceCulture);
            }
        }
        
        public static string BHW_UEB_AUF_VORSCHAU_ENERGETISCH {
            get {
                return ResourceManager.GetString("BHW_UEB_AUF_VORSCHAU_ENERGETISCH", resourceCulture);
            }
        }
        
        public static string BHW_UEB_AUF_VORSCHAU_VOLL {
            get {
                return ResourceManager.GetString("BHW_UEB_AUF_VORSCHAU_VOLL", resourceCulture);
            }
        }
        
        public static string BHW_UEB_BEFREIUNG {
            get {
                return ResourceManager.GetString("BHW_UEB_BEFREIUNG", resourceCulture);
            }
        }
        
        public static string BHW_UEB_CT_KWH {
            get {
                return ResourceManager.GetString("BHW_UEB_CT_KWH", resourceCulture);
            }
        }
        
        public static string BHW_UEB_EIGENFALL {
            get {
                return ResourceManager.GetString("BHW_UEB_EIGENFALL", resourceCulture);
            }
        }
        
        public static string BHW_UEB_ES_53 {
            get {
                return ResourceManager.GetString("BHW_UEB_ES_53", resourceCulture);
            }
        }
        
        public static string BHW_UEB_ES_53A {
            get {
                return ResourceManager.GetString("BHW_UEB_ES_53A", resourceCulture);
            }
        }
        
        public static string BHW_UEB_ES_54 {
            get {
                return ResourceManager.GetString("BHW_UEB_ES_54", resourceCulture);
            }
        }
        
        public static string BHW_UEB_ES_AUFTEILUNG {
            get {
                return ResourceManager.GetString("BHW_UEB_ES_AUFTEILUNG", resourceCulture);
            }
        }
        
        public static string BHW_UEB_ES_GEBUCHT {
            get {
                return ResourceManager.GetString("BHW_UEB_ES_GEBUCHT", resourceCulture);
            }
        }
        
        public static string BHW_UEB_ES_KEINE {
            get {
                return ResourceManager.GetString("BHW_UEB_ES_KEINE", resourceCulture);
            }
        }
        
        public static string BHW_UEB_ES_OHNE {
            get {
                return ResourceManager.GetString("BHW_UEB_ES_OHNE", resourceCulture);
            }
        }
        
        public static string BHW_UEB_ES_VORSCHAU {
            get {
                return ResourceManager.GetString("BHW_UEB_ES_VORSCHAU", resourceCulture);
            }
        }
        
        public static string BHW_UEB_ES_VORSCHAU_54 {
            get {
                return ResourceManager.GetString("BHW_UEB_ES_VORSCHAU_54", resourceCulture);
            }
        }
        
        public static string BHW_UEB_ES_VORSCHAU_GRUND {
            get {
                return ResourceManager.GetString("BHW_UEB_ES_VORSCHAU_GRUND", resourceCulture);
            }
        }
        
        public static string BHW_UEB_ES_VORSCHAU_OHNE {
            get {
                return ResourceManager.GetString("BHW_UEB_ES_VORSCHAU_OHNE", resourceCulture);
            }
        }
        
        public static string BHW_UEB_ES_VORSCHAU_OHNE_SATZ {
            get {
                return ResourceManager.GetString("BHW_UEB_ES_VORSCHAU_OHNE_SATZ", resourceCulture);
            }
        }
        
        public static string BHW_UEB_ES_WAHL {
            get {
                return ResourceManager.GetString("BHW_UEB_ES_WAHL", resourceCulture);
            }
        }
        
        public static string BHW_UEB_FALL1_MENGE {
            get {
                return ResourceManager.GetString("BHW_UEB_FALL1_MENGE", resourceCulture);
            }
        }
        
        public static string BHW_UEB_FALL1_OHNE_LAUF {
            get {
                return ResourceManager.GetString("BHW_UEB_FALL1_OHNE_LAUF", resourceCulture);
            }
        }
        
        public static string BHW_UEB_FALL2_FORMEL {
            get {
                return ResourceManager.GetString("BHW_UEB_FALL2_FORMEL", resourceCulture);
            }
        }
        
        public static string BHW_UEB_FUSS {
            get {
                return ResourceManager.GetString("BHW_UEB_FUSS", resourceCulture);
            }
        }
        
        public static string BHW_UEB_GILT_EIGEN {
            get {
                return ResourceManager.GetString("BHW_UEB_GILT_EIGEN", resourceCulture);
            }
        }
        
        public static string BHW_UEB_GILT_EIGEN_OHNE {
            get {
                return ResourceManager.GetString("BHW_UEB_GILT_EIGEN_OHNE", resourceCulture);
            }
        }
        
        public static string BHW_UEB_GILT_FALL1 {
            get {
                return ResourceManager.GetString("BHW_UEB_GILT_FALL1", resourceCulture);
            }
        }
        
        public static string BHW_UEB_GILT_KEINE {
            get {
                return ResourceManager.GetString("BHW_UEB_GILT_KEINE", resourceCulture);
            }
        }
        
        public static string BHW_UEB_GILT_OHNE {
            get {
                return ResourceManager.GetString("BHW_UEB_GILT_OHNE", resourceCulture);
            }
        }
        
        public static string BHW_UEB_GILT_STAFFEL {
            get {
                return ResourceManager.GetString("BHW_UEB_GILT_STAFFEL", resourceCulture);
            }
        }
        
        public static string BHW_UEB_GILT_VORSCHLAG {
            get {
                return ResourceManager.GetString("BHW_UEB_GILT_VORSCHLAG", resourceCulture);
            }
        }
        
        public static string BHW_UEB_G_ENERGIEST {
            get {
                return ResourceManager.GetString("BHW_UEB_G_ENERGIEST", resourceCulture);
            }
        }
        
        public static string BHW_UEB_G_KWKG {
            get {
                return ResourceManager.GetString("BHW_UEB_G_KWKG", resourceCulture);
            }
        }
        
        public static string BHW_UEB_G_STROMST {
            get {
                return ResourceManager.GetString("BHW_UEB_G_STROMST", resourceCulture);
            }
        }
        
        public static string BHW_UEB_INFO_SAETZE {
            get {
                return ResourceManager.GetString("BHW_UEB_INFO_SAETZE", resourceCulture);
            }
        }
        
        public static string BHW_UEB_INFO_SIGMA {
            get {
                return ResourceManager.GetString("BHW_UEB_INFO_SIGMA", resourceCulture);
            }
        }
        
        public static string BHW_UEB_KNOPF_ANLAGE {
            get {
                return ResourceManager.GetString("BHW_UEB_KNOPF_ANLAGE", resourceCulture);
            }
        }
        
        public static string BHW_UEB_KNOPF_STEUERN {
            get {
                return ResourceManager.GetString("BHW_UEB_KNOPF_STEUERN", resourceCulture);
            }
        }
        
        public static string BHW_UEB_KWK_STROM {
            get {
                return ResourceManager.GetString("BHW_UEB_KWK_STROM", resourceCulture);
            }
        }
        
        public static string BHW_UEB_LEER_VORSCHLAG {
            get {
                return ResourceManager.GetString("BHW_UEB_LEER_VORSCHLAG", resourceCulture);
            }
        }
        
        public static string BHW_UEB_MODUS {
            get {
                return ResourceManager.GetString("BHW_UEB_MODUS", resourceCulture);
            }
        }
        
        public static string BHW_UEB_MODUS_AUSWEIS {
            get {
                return ResourceManager.GetString("BHW_UEB_MODUS_AUSWEIS", resourceCulture);
            }
        }
        
        public static string BHW_UEB_MODUS_ERLOES {
            get {
                return ResourceManager.GetString("BHW_UEB_MODUS_ERLOES", resourceCulture);
            }
        }
        
        public static string BHW_UEB_SCOPE {
            get {
                return ResourceManager.GetString("BHW_UEB_SCOPE", resourceCulture);
            }
        }
        
        public static string BHW_UEB_SCOPE_ANLAGE {
            get {
                return ResourceManager.GetString("BHW_UEB_SCOPE_ANLAGE", resourceCulture);
            }
        }
        
        public static string BHW_UEB_SCOPE_PROJEKT {
            get {
                return ResourceManager.GetString("BHW_UEB_SCOPE_PROJEKT", resourceCulture);
            }
        }
        
        public static string BHW_UEB_SP_EIGEN {
            get {
                return ResourceManager.GetString("BHW_UEB_SP_EIGEN", resourceCulture);
            }
        }
        
        public static string BHW_UEB_SP_GILT {
            get {
                return ResourceManager.GetString("BHW_UEB_SP_GILT", resourceCulture);
            }
        }
        
        public static string BHW_UEB_SP_GROESSE {
            get {
                return ResourceManager.GetString("BHW_UEB_SP_GROESSE", resourceCulture);
            }
        }
        
        public static string BHW_UEB_SP_HERKUNFT {
            get {
                return ResourceManager.GetString("BHW_UEB_SP_HERKUNFT", resourceCulture);
            }
        }
        
        public static string BHW_UEB_SP_VORSCHLAG {
            get {
                return ResourceManager.GetString("BHW_UEB_SP_VORSCHLAG", resourceCulture);
            }
        }
        
        public static string BHW_UEB_STAFFEL {
            get {
                return ResourceManager.GetString("BHW_UEB_STAFFEL", resourceCulture);
            }
        }
        
        public static string BHW_UEB_ST_GEBUCHT {
            get {
                return ResourceManager.GetString("BHW_UEB_ST_GEBUCHT", resourceCulture);
            }
        }
        
        public static string BHW_UEB_TITEL {
            get {
                return ResourceManager.GetString("BHW_UEB_TITEL", resourceCulture);
            }
        }
        
        public static string BHW_UEB_UA {
            get {
                return ResourceManager.GetString("BHW_UEB_UA", resourceCulture);
            }
        }
        
        public static string BHW_UEB_UA_KEIN {
            get {
                return ResourceManager.GetString("BHW_UEB_UA_KEIN", resourceCulture);
            }
        }
        
        public static string BHW_UEB_UA_LAND {
            get {
                return ResourceManager.GetString("BHW_UEB_UA_LAND", resourceCulture);
            }
        }
        
        public static string BHW_UEB_UA_PROD {
            get {
                return ResourceManager.GetString("BHW_UEB_UA_PROD", resourceCulture);
            }
        }
        
        public static string BHW_UEB_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("BHW_UEB_UEBERNEHMEN", resourceCulture);
            }
        }
        
        public static string BHW_UEB_VBH {
            get {
                return ResourceManager.GetString("BHW_UEB_VBH", resourceCulture);
            }
        }
        
        public static string BHW_UEB_WIRKUNG {
            get {
                return ResourceManager.GetString("BHW_UEB_WIRKUNG", resourceCulture);
            }
        }
        
        public static string BHW_UEB_WIRKUNG_JAHR1 {
            get {
                return ResourceManager.GetString("BHW_UEB_WIRKUNG_JAHR1", resourceCulture);
            }
        }
        
        public static string BHW_UEB_WIRKUNG_KWKG {
            get {
                return ResourceManager.GetString("BHW_UEB_WIRKUNG_KWKG", resourceCulture);
            }
        }
        
        public static string BHW_UEB_WIRKUNG_KWKG_FORMEL {
            get {
                return ResourceManager.GetString("BHW_UEB_WIRKUNG_KWKG_FORMEL", resourceCulture);
            }
        }
        
        public static string BHW_UEB_WIRKUNG_OHNE_LAUF {
            get {
                return ResourceManager.GetString("BHW_UEB_WIRKUNG_OHNE_LAUF", resourceCulture);
            }
        }
        
        public static string BHW_UEB_Z_DECKEL {
            get {
                return ResourceManager.GetString("BHW_UEB_Z_DECKEL", resourceCulture);
            }
        }
        
        public static string BHW_UEB_Z_EIGEN {
            get {
                return ResourceManager.GetString("BHW_UEB_Z_EIGEN", resourceCulture);
            }
        }
        
        public static string BHW_UEB_Z_EINSP {
            get {
                return ResourceManager.GetString("BHW_UEB_Z_EINSP", resourceCulture);
            }
        }
        
        public static string BHW_UEB_Z_KONTINGENT {
            get {
                return ResourceManager.GetString("BHW_UEB_Z_KONTINGENT", resourceCulture);
            }
        }
        
        public static string BHW_V_EINSPEISUNG {
            get {
                return ResourceManager.GetString("BHW_V_EINSPEISUNG", resourceCulture);
            }
        }
        
        public static string BHW_V_ENERGIESTEUER {
            get {
                return ResourceManager.GetString("BHW_V_ENERGIESTEUER", resourceCulture);
            }
        }
        
        public static string BHW_V_OHNE_LAUF {
            get {
                return ResourceManager.GetString("BHW_V_OHNE_LAUF", resourceCulture);
            }
        }
        
        public static string BHW_V_STAND {
            get {
                return ResourceManager.GetString("BHW_V_STAND", resourceCulture);
            }
        }
        
        public static string BHW_V_STROMSTEUER {
            get {
                return ResourceManager.GetString("BHW_V_STROMSTEUER", resourceCulture);
            }
        }
        
        public static string BHW_V_VERMIEDEN {
            get {
                return ResourceManager.GetString("BHW_V_VERMIEDEN", resourceCulture);
            }
        }
        
        public static string BHW_V_ZUSCHLAG {
            get {
                return ResourceManager.GetString("BHW_V_ZUSCHLAG", resourceCulture);
            }
        }
        
        public static string BHW_W_ART_LEER {
            get {
                return ResourceManager.GetString("BHW_W_ART_LEER", resourceCulture);
            }
        }
        
        public static string BHW_W_ART_MOD {
            get {
                return ResourceManager.GetString("BHW_W_ART_MOD", resourceCulture);
            }
        }
        
        public static string BHW_W_ART_NACH {
            get {
                return ResourceManager.GetString("BHW_W_ART_NACH", resourceCulture);
            }
        }
        
        public static string BHW_W_ART_NEU {
            get {
                return ResourceManager.GetString("BHW_W_ART_NEU", resourceCulture);
            }
        }
        
        public static string BHW_W_AUF_ENERGETISCH {
            get {
                return ResourceManager.GetString("BHW_W_AUF_ENERGETISCH", resourceCulture);
            }
        }
        
        public static string BHW_W_AUF_VOLL {
            get {
                return ResourceManager.GetString("BHW_W_AUF_VOLL", resourceCulture);
            }
        }
        
        public static string BHW_W_AUSSCHREIBUNG {
            get {
                return ResourceManager.GetString("BHW_W_AUSSCHREIBUNG", resourceCulture);
            }
        }
        
        public static string BHW_W_ES_53 {
            get {
                return ResourceManager.GetString("BHW_W_ES_53", resourceCulture);
            }
        }
        
        public static string BHW_W_ES_53A {
            get {
                return ResourceManager.GetString("BHW_W_ES_53A", resourceCulture);
            }
        }
        
        public static string BHW_W_ES_54 {
            get {
                return ResourceManager.GetString("BHW_W_ES_54", resourceCulture);
            }
        }
        
        public static string BHW_W_ES_KEINE {
            get {
                return ResourceManager.GetString("BHW_W_ES_KEINE", resourceCulture);
            }
        }
        
        public static string BHW_W_FALL_KEINER {
            get {
                return ResourceManager.GetString("BHW_W_FALL_KEINER", resourceCulture);
            }
        }
        
        public static string BHW_W_FALL_NR1 {
            get {
                return ResourceManager.GetString("BHW_W_FALL_NR1", resourceCulture);
            }
        }
        
        public static string BHW_W_FALL_NR2 {
            get {
                return ResourceManager.GetString("BHW_W_FALL_NR2", resourceCulture);
            }
        }
        
        public static string BHW_W_FALL_NR3 {
            get {
                return ResourceManager.GetString("BHW_W_FALL_NR3", resourceCulture);
            }
        }
        
        public static string BHW_W_HEIZOEL {
            get {
                return ResourceManager.GetString("BHW_W_HEIZOEL", resourceCulture);
            }
        }
        
        public static string BHW_W_MODUS_AUSWEIS {
            get {
                return ResourceManager.GetString("BHW_W_MODUS_AUSWEIS", resourceCulture);
            }
        }
        
        public static string BHW_W_MODUS_ERLOES {
            get {
                return ResourceManager.GetString("BHW_W_MODUS_ERLOES", resourceCulture);
            }
        }
        
        public static string BHW_W_OFFEN {
            get {
                return ResourceManager.GetString("BHW_W_OFFEN", resourceCulture);
            }
        }
        
        public static string BHW_W_PROJEKTWERT {
            get {
                return ResourceManager.GetString("BHW_W_PROJEKTWERT", resourceCulture);
            }
        }
        
        public static string BHW_W_STROMSTEUER {
            get {
                return ResourceManager.GetString("BHW_W_STROMSTEUER", resourceCulture);
            }
        }
        
        public static string BHW_W_UA_KEIN {
            get {
                return ResourceManager.GetString("BHW_W_UA_KEIN", resourceCulture);
            }
        }
        
        public static string BHW_W_UA_LAND {
            get {
                return ResourceManager.GetString("BHW_W_UA_LAND", resourceCulture);
            }
        }
        
        public static string BHW_W_UA_PROD {
            get {
                return ResourceManager.GetString("BHW_W_UA_PROD", resourceCulture);
            }
        }
        
        public static string BILANZ_ABREGELUNG_PV {
            get {
                return ResourceManager.GetString("BILANZ_ABREGELUNG_PV", resourceCulture);
            }
        }
        
        public static string BILANZ_AUSWEIS {
            get {
                return ResourceManager.GetString("BILANZ_AUSWEIS", resourceCulture);
            }
        }
        
        public static string BILANZ_BEDARF {
            get {
                return ResourceManager.GetString("BILANZ_BEDARF", resourceCulture);
            }
        }
        
        public static string BILANZ_BEDARFSANTEIL {
            get {
                return ResourceManager.GetString("BILANZ_BEDARFSANTEIL", resourceCulture);
            }
        }
        
        public static string BILANZ_BEDARF_NETZLADUNG_SPEICHER {
            get {
                return ResourceManager.GetString("BILANZ_BEDARF_NETZLADUNG_SPEICHER", resourceCulture);
            }
        }
        
        public static string BILANZ_BEDARF_STANDBY_SPEICHER {
            get {
                return ResourceManager.GetString("BILANZ_BEDARF_STANDBY_SPEICHER", resourceCulture);
            }
        }
        
        public static string BILANZ_BIOMASSE_NULL {
            get {
                return ResourceManager.GetString("BILANZ_BIOMASSE_NULL", resourceCulture);
            }
        }
        
        public static string BILANZ_BIOMASSE_VERBRENNUNG {
            get {
                return ResourceManager.GetString("BILANZ_BIOMASSE_VERBRENNUNG", resourceCulture);
            }
        }
        
        public static string BILANZ_DLG_BIOMASSE {
            get {
                return ResourceManager.GetString("BILANZ_DLG_BIOMASSE", resourceCulture);
            }
        }
        
        public static string BILANZ_DLG_BIOMASSE_NULL {
            get {
                return ResourceManager.GetString("BILANZ_DLG_BIOMASSE_NULL", resourceCulture);
            }
        }
        
        public static string BILANZ_DLG_BIOMASSE_VERBRENNUNG {
            get {
                return ResourceManager.GetString("BILANZ_DLG_BIOMASSE_VERBRENNUNG", resourceCulture);
            }
        }
        
        public static string BILANZ_DLG_GRUPPE {
            get {
                return ResourceManager.GetString("BILANZ_DLG_GRUPPE", resourceCulture);
            }
        }
        
        public static string BILANZ_DLG_HINWEIS {
            get {
                return ResourceManager.GetString("BILANZ_DLG_HINWEIS", resourceCulture);
            }
        }
        
        public static string BILANZ_DLG_JAHR {
            get {
                return ResourceManager.GetString("BILANZ_DLG_JAHR", resourceCulture);
            }
        }
        
        public static string BILANZ_DLG_METHODE {
            get {
                return ResourceManager.GetString("BILANZ_DLG_METHODE", resourceCulture);
            }
        }
        
        public static string BILANZ_DLG_METHODE_GUTSCHRIFT {
            get {
                return ResourceManager.GetString("BILANZ_DLG_METHODE_GUTSCHRIFT", resourceCulture);
            }
        }
        
        public static string BILANZ_DLG_METHODE_KATALOG {
            get {
                return ResourceManager.GetString("BILANZ_DLG_METHODE_KATALOG", resourceCulture);
            }
        }
        
        public static string BILANZ_DLG_METHODE_OHNE {
            get {
                return ResourceManager.GetString("BILANZ_DLG_METHODE_OHNE", resourceCulture);
            }
        }
        
        public static string BILANZ_DLG_METHODE_SUBSTITUTION {
            get {
                return ResourceManager.GetString("BILANZ_DLG_METHODE_SUBSTITUTION", resourceCulture);
            }
        }
        
        public static string BILANZ_DLG_NACHWEIS {
            get {
                return ResourceManager.GetString("BILANZ_DLG_NACHWEIS", resourceCulture);
            }
        }
        
        public static string BILANZ_HERKUNFT_KATALOG {
            get {
                return ResourceManager.GetString("BILANZ_HERKUNFT_KATALOG", resourceCulture);
            }
        }
        
        public static string BILANZ_HERKUNFT_KATALOG_LEER {
            get {
                return ResourceManager.GetString("BILANZ_HERKUNFT_KATALOG_LEER", resourceCulture);
            }
        }
        
        public static string BILANZ_HERKUNFT_WAHL {
            get {
                return ResourceManager.GetString("BILANZ_HERKUNFT_WAHL", resourceCulture);
            }
        }
        
        public static string BILANZ_HINWEIS_BIOMASSE {
            get {
                return ResourceManager.GetString("BILANZ_HINWEIS_BIOMASSE", resourceCulture);
            }
        }
        
        public static string BILANZ_HINWEIS_DIN {
            get {
                return ResourceManager.GetString("BILANZ_HINWEIS_DIN", resourceCulture);
            }
        }
        
        public static string BILANZ_HINWEIS_SUBSTITUTION {
            get {
                return ResourceManager.GetString("BILANZ_HINWEIS_SUBSTITUTION", resourceCulture);
            }
        }
        
        public static string BILANZ_JAHR_RUECKFALL {
            get {
                return ResourceManager.GetString("BILANZ_JAHR_RUECKFALL", resourceCulture);
            }
        }
        
        public static string BILANZ_METHODE_OHNE_GUTSCHRIFT {
            get {
                return ResourceManager.GetString("BILANZ_METHODE_OHNE_GUTSCHRIFT", resourceCulture);
            }
        }
        
        public static string BILANZ_METHODE_STROMGUTSCHRIFT {
            get {
                return ResourceManager.GetString("BILANZ_METHODE_STROMGUTSCHRIFT", resourceCulture);
            }
        }
        
        public static string BILANZ_METHODE_SUBSTITUTION {
            get {
                return ResourceManager.GetString("BILANZ_METHODE_SUBSTITUTION", resourceCulture);
            }
        }
        
        public static string BILANZ_NACHWEIS_JA {
            get {
                return ResourceManager.GetString("BILANZ_NACHWEIS_JA", resourceCulture);
            }
        }
        
        public static string BILANZ_NACHWEIS_NEIN {
            get {
                return ResourceManager.GetString("BILANZ_NACHWEIS_NEIN", resourceCulture);
            }
        }
        
        public static string BILANZ_OHNE_WERT {
            get {
                return ResourceManager.GetString("BILANZ_OHNE_WERT", resourceCulture);
            }
        }
        
        public static string BILANZ_UEBERSCHUSS {
            get {
                return ResourceManager.GetString("BILANZ_UEBERSCHUSS", resourceCulture);
            }
        }
        
        public static string BILANZ_UEBERSCHUSS_BHKW {
            get {
                return ResourceManager.GetString("BILANZ_UEBERSCHUSS_BHKW", resourceCulture);
            }
        }
        
        public static string BILANZ_UEBERSCHUSS_KOPPLUNG {
            get {
                return ResourceManager.GetString("BILANZ_UEBERSCHUSS_KOPPLUNG", resourceCulture);
            }
        }
        
        public static string BILANZ_UEBERSCHUSS_PV {
            get {
                return ResourceManager.GetString("BILANZ_UEBERSCHUSS_PV", resourceCulture);
            }
        }
        
        public static string BILANZ_ZEILE {
            get {
                return ResourceManager.GetString("BILANZ_ZEILE", resourceCulture);
            }
        }
        
        public static string BILANZ_ZEILE_BIOGEN {
            get {
                return ResourceManager.GetString("BILANZ_ZEILE_BIOGEN", resourceCulture);
            }
        }
        
        public static string BILANZ_ZEILE_GUTSCHRIFT {
            get {
                return ResourceManager.GetString("BILANZ_ZEILE_GUTSCHRIFT", resourceCulture);
            }
        }
        
        public static string BKAL_BTN_AUS_GEBAEUDE {
            get {
                return ResourceManager.GetString("BKAL_BTN_AUS_GEBAEUDE", resourceCulture);
            }
        }
        
        public static string BKAL_BTN_LOESCHEN {
            get {
                return ResourceManager.GetString("BKAL_BTN_LOESCHEN", resourceCulture);
            }
        }
        
        public static string BKAL_BTN_NEU {
            get {
                return ResourceManager.GetString("BKAL_BTN_NEU", resourceCulture);
            }
        }
        
        public static string BKAL_BTN_ZEILE_ENTFERNEN {
            get {
                return ResourceManager.GetString("BKAL_BTN_ZEILE_ENTFERNEN", resourceCulture);
            }
        }
        
        public static string BKAL_BTN_ZEILE_HINZU {
            get {
                return ResourceManager.GetString("BKAL_BTN_ZEILE_HINZU", resourceCulture);
            }
        }
        
        public static string BKAL_BUNDESLAND_KEINES {
            get {
                return ResourceManager.GetString("BKAL_BUNDESLAND_KEINES", resourceCulture);
            }
        }
        
        public static string BKAL_FRAGE_LOESCHEN {
            get {
                return ResourceManager.GetString("BKAL_FRAGE_LOESCHEN", resourceCulture);
            }
        }
        
        public static string BKAL_GEBAEUDE_ZEILE {
            get {
                return ResourceManager.GetString("BKAL_GEBAEUDE_ZEILE", resourceCulture);
            }
        }
        
        public static string BKAL_HINW_AUS_GEBAEUDE {
            get {
                return ResourceManager.GetString("BKAL_HINW_AUS_GEBAEUDE", resourceCulture);
            }
        }
        
        public static string BKAL_HRL_FAKTOR {
            get {
                return ResourceManager.GetString("BKAL_HRL_FAKTOR", resourceCulture);
            }
        }
        
        public static string BKAL_HRL_FAKTOR_GESPERRT {
            get {
                return ResourceManager.GetString("BKAL_HRL_FAKTOR_GESPERRT", resourceCulture);
            }
        }
        
        public static string BKAL_HRL_FEIERTAG {
            get {
                return ResourceManager.GetString("BKAL_HRL_FEIERTAG", resourceCulture);
            }
        }
        
        public static string BKAL_HRL_FERIENLISTE {
            get {
                return ResourceManager.GetString("BKAL_HRL_FERIENLISTE", resourceCulture);
            }
        }
        
        public static string BKAL_HRL_FERIEN_SONNTAG {
            get {
                return ResourceManager.GetString("BKAL_HRL_FERIEN_SONNTAG", resourceCulture);
            }
        }
        
        public static string BKAL_HRL_JAHR {
            get {
                return ResourceManager.GetString("BKAL_HRL_JAHR", resourceCulture);
            }
        }
        
        public static string BKAL_HRL_KUERZEN {
            get {
                return ResourceManager.GetString("BKAL_HRL_KUERZEN", resourceCulture);
            }
        }
        
        public static string BKAL_KEINE_ANSICHT {
            get {
                return ResourceManager.GetString("BKAL_KEINE_ANSICHT", resourceCulture);
            }
        }
        
        public static string BKAL_KONTEXT {
            get {
                return ResourceManager.GetString("BKAL_KONTEXT", resourceCulture);
            }
        }
        
        public static string BKAL_LAND_BB {
            get {
                return ResourceManager.GetString("BKAL_LAND_BB", resourceCulture);
            }
        }
        
        public static string BKAL_LAND_BE {
            get {
                return ResourceManager.GetString("BKAL_LAND_BE", resourceCulture);
            }
        }
        
        public static string BKAL_LAND_BW {
            get {
                return ResourceManager.GetString("BKAL_LAND_BW", resourceCulture);
            }
        }
        
        public static string BKAL_LAND_BY {
            get {
                return ResourceManager.GetString("BKAL_LAND_BY", resourceCulture);
            }
        }
        
        public static string BKAL_LAND_HB {
            get {
                return ResourceManager.GetString("BKAL_LAND_HB", resourceCulture);
            }
        }
        
        public static string BKAL_LAND_HE {
            get {
                return ResourceManager.GetString("BKAL_LAND_HE", resourceCulture);
            }
        }
        
        public static string BKAL_LAND_HH {
            get {
                return ResourceManager.GetString("BKAL_LAND_HH", resourceCulture);
            }
        }
        
        public static string BKAL_LAND_MV {
            get {
                return ResourceManager.GetString("BKAL_LAND_MV", resourceCulture);
            }
        }
        
        public static string BKAL_LAND_NI {
            get {
                return ResourceManager.GetString("BKAL_LAND_NI", resourceCulture);
            }
        }
        
        public static string BKAL_LAND_NW {
            get {
                return ResourceManager.GetString("BKAL_LAND_NW", resourceCulture);
            }
        }
    }
}
