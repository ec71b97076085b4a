namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {
        
        public static string SOK_MSG_WERT_UNBEKANNT {
            get {
                return ResourceManager.GetString("SOK_MSG_WERT_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string SOK_MSG_ZETA_BAND {
            get {
                return ResourceManager.GetString("SOK_MSG_ZETA_BAND", resourceCulture);
            }
        }
        
        public static string SOK_MSG_ZETA_BAND_PUNKT {
            get {
                return ResourceManager.GetString("SOK_MSG_ZETA_BAND_PUNKT", resourceCulture);
            }
        }
        
        public static string SOK_MSG_ZIEL_DOPPELT {
            get {
                return ResourceManager.GetString("SOK_MSG_ZIEL_DOPPELT", resourceCulture);
            }
        }
        
        public static string SOK_MSG_ZIEL_KEINE_SORPTION {
            get {
                return ResourceManager.GetString("SOK_MSG_ZIEL_KEINE_SORPTION", resourceCulture);
            }
        }
        
        public static string SOK_MSG_ZWEISTUFIG_NUR_EXTERN {
            get {
                return ResourceManager.GetString("SOK_MSG_ZWEISTUFIG_NUR_EXTERN", resourceCulture);
            }
        }
        
        public static string SOK_RK_ABWEICHUNG_NENNPUNKT {
            get {
                return ResourceManager.GetString("SOK_RK_ABWEICHUNG_NENNPUNKT", resourceCulture);
            }
        }
        
        public static string SOK_RK_ABWEICHUNG_PUNKT {
            get {
                return ResourceManager.GetString("SOK_RK_ABWEICHUNG_PUNKT", resourceCulture);
            }
        }
        
        public static string SOK_RK_ADSORPTION_GRENZEN {
            get {
                return ResourceManager.GetString("SOK_RK_ADSORPTION_GRENZEN", resourceCulture);
            }
        }
        
        public static string SOK_RK_ADSORPTION_KALTWASSER_E {
            get {
                return ResourceManager.GetString("SOK_RK_ADSORPTION_KALTWASSER_E", resourceCulture);
            }
        }
        
        public static string SOK_RK_ADSORPTION_TYPKENNFELD {
            get {
                return ResourceManager.GetString("SOK_RK_ADSORPTION_TYPKENNFELD", resourceCulture);
            }
        }
        
        public static string SOK_RK_BRENNER_WIRKUNGSGRAD {
            get {
                return ResourceManager.GetString("SOK_RK_BRENNER_WIRKUNGSGRAD", resourceCulture);
            }
        }
        
        public static string SOK_RK_GRENZEN_ORDNUNG {
            get {
                return ResourceManager.GetString("SOK_RK_GRENZEN_ORDNUNG", resourceCulture);
            }
        }
        
        public static string SOK_RK_KALTWASSER_FEST {
            get {
                return ResourceManager.GetString("SOK_RK_KALTWASSER_FEST", resourceCulture);
            }
        }
        
        public static string SOK_RK_KEINE_PUNKTE {
            get {
                return ResourceManager.GetString("SOK_RK_KEINE_PUNKTE", resourceCulture);
            }
        }
        
        public static string SOK_RK_KEINE_VORGABE_AE {
            get {
                return ResourceManager.GetString("SOK_RK_KEINE_VORGABE_AE", resourceCulture);
            }
        }
        
        public static string SOK_RK_LIBR_MINDESTPUNKTE {
            get {
                return ResourceManager.GetString("SOK_RK_LIBR_MINDESTPUNKTE", resourceCulture);
            }
        }
        
        public static string SOK_RK_MEDIUM {
            get {
                return ResourceManager.GetString("SOK_RK_MEDIUM", resourceCulture);
            }
        }
        
        public static string SOK_RK_MINDESTTEILLAST {
            get {
                return ResourceManager.GetString("SOK_RK_MINDESTTEILLAST", resourceCulture);
            }
        }
        
        public static string SOK_RK_MINDESTTEILLAST_ANTRIEB {
            get {
                return ResourceManager.GetString("SOK_RK_MINDESTTEILLAST_ANTRIEB", resourceCulture);
            }
        }
        
        public static string SOK_RK_NEGATIV {
            get {
                return ResourceManager.GetString("SOK_RK_NEGATIV", resourceCulture);
            }
        }
        
        public static string SOK_RK_NENNLEISTUNG {
            get {
                return ResourceManager.GetString("SOK_RK_NENNLEISTUNG", resourceCulture);
            }
        }
        
        public static string SOK_RK_NENN_ANTRIEB {
            get {
                return ResourceManager.GetString("SOK_RK_NENN_ANTRIEB", resourceCulture);
            }
        }
        
        public static string SOK_RK_NH3_TYPKENNFELD {
            get {
                return ResourceManager.GetString("SOK_RK_NH3_TYPKENNFELD", resourceCulture);
            }
        }
        
        public static string SOK_RK_PARAMETER_UNVOLLSTAENDIG {
            get {
                return ResourceManager.GetString("SOK_RK_PARAMETER_UNVOLLSTAENDIG", resourceCulture);
            }
        }
        
        public static string SOK_RK_PUNKT_UNVOLLSTAENDIG {
            get {
                return ResourceManager.GetString("SOK_RK_PUNKT_UNVOLLSTAENDIG", resourceCulture);
            }
        }
        
        public static string SOK_RK_RANG {
            get {
                return ResourceManager.GetString("SOK_RK_RANG", resourceCulture);
            }
        }
        
        public static string SOK_RK_STEIGUNG {
            get {
                return ResourceManager.GetString("SOK_RK_STEIGUNG", resourceCulture);
            }
        }
        
        public static string SOK_RK_UEBERLAST {
            get {
                return ResourceManager.GetString("SOK_RK_UEBERLAST", resourceCulture);
            }
        }
        
        public static string SOK_RK_ZETA_NENN {
            get {
                return ResourceManager.GetString("SOK_RK_ZETA_NENN", resourceCulture);
            }
        }
        
        public static string SOK_RK_ZETA_PUNKT {
            get {
                return ResourceManager.GetString("SOK_RK_ZETA_PUNKT", resourceCulture);
            }
        }
        
        public static string SOK_RK_ZU_WENIG_PUNKTE {
            get {
                return ResourceManager.GetString("SOK_RK_ZU_WENIG_PUNKTE", resourceCulture);
            }
        }
        
        public static string SOK_SIM_GRUND_OHNE_KAELTE {
            get {
                return ResourceManager.GetString("SOK_SIM_GRUND_OHNE_KAELTE", resourceCulture);
            }
        }
        
        public static string SOK_SIM_KAELTEPFAD_ABGELEHNT {
            get {
                return ResourceManager.GetString("SOK_SIM_KAELTEPFAD_ABGELEHNT", resourceCulture);
            }
        }
        
        public static string SOK_SIM_PUFFER_HINTER_DER_UHR {
            get {
                return ResourceManager.GetString("SOK_SIM_PUFFER_HINTER_DER_UHR", resourceCulture);
            }
        }
        
        public static string SOK_SIM_SPEICHERLADUNG {
            get {
                return ResourceManager.GetString("SOK_SIM_SPEICHERLADUNG", resourceCulture);
            }
        }
        
        public static string SOK_SIM_SPEICHERLADUNG_ABGELEHNT {
            get {
                return ResourceManager.GetString("SOK_SIM_SPEICHERLADUNG_ABGELEHNT", resourceCulture);
            }
        }
        
        public static string SOK_SIM_SPEICHERLADUNG_OHNE_FUELLSTAND {
            get {
                return ResourceManager.GetString("SOK_SIM_SPEICHERLADUNG_OHNE_FUELLSTAND", resourceCulture);
            }
        }
        
        public static string SOK_SIM_SPEICHERLADUNG_RUECKGABE {
            get {
                return ResourceManager.GetString("SOK_SIM_SPEICHERLADUNG_RUECKGABE", resourceCulture);
            }
        }
        
        public static string SOK_UI_ABWAERME_PROFIL {
            get {
                return ResourceManager.GetString("SOK_UI_ABWAERME_PROFIL", resourceCulture);
            }
        }
        
        public static string SOK_UI_ADSORPTION_ZAEHLER {
            get {
                return ResourceManager.GetString("SOK_UI_ADSORPTION_ZAEHLER", resourceCulture);
            }
        }
        
        public static string SOK_UI_ANFAHRVERLUST {
            get {
                return ResourceManager.GetString("SOK_UI_ANFAHRVERLUST", resourceCulture);
            }
        }
        
        public static string SOK_UI_ANTRIEB_MAX {
            get {
                return ResourceManager.GetString("SOK_UI_ANTRIEB_MAX", resourceCulture);
            }
        }
        
        public static string SOK_UI_ANTRIEB_MIN {
            get {
                return ResourceManager.GetString("SOK_UI_ANTRIEB_MIN", resourceCulture);
            }
        }
        
        public static string SOK_UI_AUS_GUE {
            get {
                return ResourceManager.GetString("SOK_UI_AUS_GUE", resourceCulture);
            }
        }
        
        public static string SOK_UI_BAUART {
            get {
                return ResourceManager.GetString("SOK_UI_BAUART", resourceCulture);
            }
        }
        
        public static string SOK_UI_BAUART_ADSORPTION_SILIKAGEL {
            get {
                return ResourceManager.GetString("SOK_UI_BAUART_ADSORPTION_SILIKAGEL", resourceCulture);
            }
        }
        
        public static string SOK_UI_BAUART_ADSORPTION_ZEOLITH {
            get {
                return ResourceManager.GetString("SOK_UI_BAUART_ADSORPTION_ZEOLITH", resourceCulture);
            }
        }
        
        public static string SOK_UI_BAUART_LIBR_EINSTUFIG {
            get {
                return ResourceManager.GetString("SOK_UI_BAUART_LIBR_EINSTUFIG", resourceCulture);
            }
        }
        
        public static string SOK_UI_BAUART_LIBR_ZWEISTUFIG {
            get {
                return ResourceManager.GetString("SOK_UI_BAUART_LIBR_ZWEISTUFIG", resourceCulture);
            }
        }
        
        public static string SOK_UI_BAUART_NH3_WASSER {
            get {
                return ResourceManager.GetString("SOK_UI_BAUART_NH3_WASSER", resourceCulture);
            }
        }
        
        public static string SOK_UI_BINDUNG {
            get {
                return ResourceManager.GetString("SOK_UI_BINDUNG", resourceCulture);
            }
        }
        
        public static string SOK_UI_BINDUNG_BEIDE {
            get {
                return ResourceManager.GetString("SOK_UI_BINDUNG_BEIDE", resourceCulture);
            }
        }
        
        public static string SOK_UI_BINDUNG_PROZESS {
            get {
                return ResourceManager.GetString("SOK_UI_BINDUNG_PROZESS", resourceCulture);
            }
        }
        
        public static string SOK_UI_BINDUNG_RAUM {
            get {
                return ResourceManager.GetString("SOK_UI_BINDUNG_RAUM", resourceCulture);
            }
        }
        
        public static string SOK_UI_BRENNER {
            get {
                return ResourceManager.GetString("SOK_UI_BRENNER", resourceCulture);
            }
        }
        
        public static string SOK_UI_ENTFERNEN {
            get {
                return ResourceManager.GetString("SOK_UI_ENTFERNEN", resourceCulture);
            }
        }
        
        public static string SOK_UI_ERFASSEN {
            get {
                return ResourceManager.GetString("SOK_UI_ERFASSEN", resourceCulture);
            }
        }
        
        public static string SOK_UI_FREIGABE {
            get {
                return ResourceManager.GetString("SOK_UI_FREIGABE", resourceCulture);
            }
        }
        
        public static string SOK_UI_FUEHRUNG {
            get {
                return ResourceManager.GetString("SOK_UI_FUEHRUNG", resourceCulture);
            }
        }
        
        public static string SOK_UI_FUEHRUNG_KAELTE {
            get {
                return ResourceManager.GetString("SOK_UI_FUEHRUNG_KAELTE", resourceCulture);
            }
        }
        
        public static string SOK_UI_FUEHRUNG_WAERME {
            get {
                return ResourceManager.GetString("SOK_UI_FUEHRUNG_WAERME", resourceCulture);
            }
        }
        
        public static string SOK_UI_GERAET {
            get {
                return ResourceManager.GetString("SOK_UI_GERAET", resourceCulture);
            }
        }
        
        public static string SOK_UI_GILT_NICHT_DIREKT {
            get {
                return ResourceManager.GetString("SOK_UI_GILT_NICHT_DIREKT", resourceCulture);
            }
        }
        
        public static string SOK_UI_GRUPPE {
            get {
                return ResourceManager.GetString("SOK_UI_GRUPPE", resourceCulture);
            }
        }
        
        public static string SOK_UI_GRUPPE_ABWAERME {
            get {
                return ResourceManager.GetString("SOK_UI_GRUPPE_ABWAERME", resourceCulture);
            }
        }
        
        public static string SOK_UI_GRUPPE_ANTRIEB {
            get {
                return ResourceManager.GetString("SOK_UI_GRUPPE_ANTRIEB", resourceCulture);
            }
        }
        
        public static string SOK_UI_GRUPPE_PUFFER {
            get {
                return ResourceManager.GetString("SOK_UI_GRUPPE_PUFFER", resourceCulture);
            }
        }
        
        public static string SOK_UI_GUETE {
            get {
                return ResourceManager.GetString("SOK_UI_GUETE", resourceCulture);
            }
        }
        
        public static string SOK_UI_GUE_EINGABE {
            get {
                return ResourceManager.GetString("SOK_UI_GUE_EINGABE", resourceCulture);
            }
        }
        
        public static string SOK_UI_GUE_NENN {
            get {
                return ResourceManager.GetString("SOK_UI_GUE_NENN", resourceCulture);
            }
        }
        
        public static string SOK_UI_GUE_OHNE_ZETA {
            get {
                return ResourceManager.GetString("SOK_UI_GUE_OHNE_ZETA", resourceCulture);
            }
        }
        
        public static string SOK_UI_HERKUNFT {
            get {
                return ResourceManager.GetString("SOK_UI_HERKUNFT", resourceCulture);
            }
        }
        
        public static string SOK_UI_HERKUNFT_DATENBLATT {
            get {
                return ResourceManager.GetString("SOK_UI_HERKUNFT_DATENBLATT", resourceCulture);
            }
        }
        
        public static string SOK_UI_HERKUNFT_KURVEN {
            get {
                return ResourceManager.GetString("SOK_UI_HERKUNFT_KURVEN", resourceCulture);
            }
        }
        
        public static string SOK_UI_HERKUNFT_TABELLE {
            get {
                return ResourceManager.GetString("SOK_UI_HERKUNFT_TABELLE", resourceCulture);
            }
        }
        
        public static string SOK_UI_HERKUNFT_TYPKENNFELD {
            get {
                return ResourceManager.GetString("SOK_UI_HERKUNFT_TYPKENNFELD", resourceCulture);
            }
        }
        
        public static string SOK_UI_HILFSSTROM {
            get {
                return ResourceManager.GetString("SOK_UI_HILFSSTROM", resourceCulture);
            }
        }
        
        public static string SOK_UI_HINWEIS_ABWAERME {
            get {
                return ResourceManager.GetString("SOK_UI_HINWEIS_ABWAERME", resourceCulture);
            }
        }
        
        public static string SOK_UI_HINWEIS_DIREKT_ANTRIEB {
            get {
                return ResourceManager.GetString("SOK_UI_HINWEIS_DIREKT_ANTRIEB", resourceCulture);
            }
        }
        
        public static string SOK_UI_HINWEIS_EER {
            get {
                return ResourceManager.GetString("SOK_UI_HINWEIS_EER", resourceCulture);
            }
        }
        
        public static string SOK_UI_HINWEIS_MITNAHME {
            get {
                return ResourceManager.GetString("SOK_UI_HINWEIS_MITNAHME", resourceCulture);
            }
        }
        
        public static string SOK_UI_HINWEIS_PUFFER {
            get {
                return ResourceManager.GetString("SOK_UI_HINWEIS_PUFFER", resourceCulture);
            }
        }
        
        public static string SOK_UI_HINWEIS_QUELLEN {
            get {
                return ResourceManager.GetString("SOK_UI_HINWEIS_QUELLEN", resourceCulture);
            }
        }
        
        public static string SOK_UI_HINWEIS_ZWEISTUFIG {
            get {
                return ResourceManager.GetString("SOK_UI_HINWEIS_ZWEISTUFIG", resourceCulture);
            }
        }
        
        public static string SOK_UI_IMMER {
            get {
                return ResourceManager.GetString("SOK_UI_IMMER", resourceCulture);
            }
        }
        
        public static string SOK_UI_KUEHLWASSER_MAX {
            get {
                return ResourceManager.GetString("SOK_UI_KUEHLWASSER_MAX", resourceCulture);
            }
        }
        
        public static string SOK_UI_KUEHLWASSER_MIN {
            get {
                return ResourceManager.GetString("SOK_UI_KUEHLWASSER_MIN", resourceCulture);
            }
        }
        
        public static string SOK_UI_LEISTUNG_MAX {
            get {
                return ResourceManager.GetString("SOK_UI_LEISTUNG_MAX", resourceCulture);
            }
        }
        
        public static string SOK_UI_MEDIUM {
            get {
                return ResourceManager.GetString("SOK_UI_MEDIUM", resourceCulture);
            }
        }
        
        public static string SOK_UI_MEDIUM_ABGAS {
            get {
                return ResourceManager.GetString("SOK_UI_MEDIUM_ABGAS", resourceCulture);
            }
        }
        
        public static string SOK_UI_MEDIUM_DAMPF {
            get {
                return ResourceManager.GetString("SOK_UI_MEDIUM_DAMPF", resourceCulture);
            }
        }
        
        public static string SOK_UI_MEDIUM_DIREKT {
            get {
                return ResourceManager.GetString("SOK_UI_MEDIUM_DIREKT", resourceCulture);
            }
        }
        
        public static string SOK_UI_MEDIUM_HEIZWASSER {
            get {
                return ResourceManager.GetString("SOK_UI_MEDIUM_HEIZWASSER", resourceCulture);
            }
        }
        
        public static string SOK_UI_MINDESTLAUFZEIT {
            get {
                return ResourceManager.GetString("SOK_UI_MINDESTLAUFZEIT", resourceCulture);
            }
        }
        
        public static string SOK_UI_MITNAHME {
            get {
                return ResourceManager.GetString("SOK_UI_MITNAHME", resourceCulture);
            }
        }
        
        public static string SOK_UI_NENNPUNKT {
            get {
                return ResourceManager.GetString("SOK_UI_NENNPUNKT", resourceCulture);
            }
        }
        
        public static string SOK_UI_NENN_ANTRIEB {
            get {
                return ResourceManager.GetString("SOK_UI_NENN_ANTRIEB", resourceCulture);
            }
        }
        
        public static string SOK_UI_NENN_ANTRIEB_SPREIZUNG {
            get {
                return ResourceManager.GetString("SOK_UI_NENN_ANTRIEB_SPREIZUNG", resourceCulture);
            }
        }
        
        public static string SOK_UI_NENN_KALTWASSER {
            get {
                return ResourceManager.GetString("SOK_UI_NENN_KALTWASSER", resourceCulture);
            }
        }
        
        public static string SOK_UI_NENN_KALTWASSER_SPREIZUNG {
            get {
                return ResourceManager.GetString("SOK_UI_NENN_KALTWASSER_SPREIZUNG", resourceCulture);
            }
        }
        
        public static string SOK_UI_NENN_KUEHLWASSER {
            get {
                return ResourceManager.GetString("SOK_UI_NENN_KUEHLWASSER", resourceCulture);
            }
        }
        
        public static string SOK_UI_NENN_KUEHLWASSER_SPREIZUNG {
            get {
                return ResourceManager.GetString("SOK_UI_NENN_KUEHLWASSER_SPREIZUNG", resourceCulture);
            }
        }
        
        public static string SOK_UI_NH3_BINDUNG {
            get {
                return ResourceManager.GetString("SOK_UI_NH3_BINDUNG", resourceCulture);
            }
        }
        
        public static string SOK_UI_NH3_MINDESTANTRIEB {
            get {
                return ResourceManager.GetString("SOK_UI_NH3_MINDESTANTRIEB", resourceCulture);
            }
        }
        
        public static string SOK_UI_NH3_OHNE_TYPKENNFELD {
            get {
                return ResourceManager.GetString("SOK_UI_NH3_OHNE_TYPKENNFELD", resourceCulture);
            }
        }
        
        public static string SOK_UI_NH3_SOLEGRENZE {
            get {
                return ResourceManager.GetString("SOK_UI_NH3_SOLEGRENZE", resourceCulture);
            }
        }
        
        public static string SOK_UI_NH3_SOLEGRENZE_VORGABE {
            get {
                return ResourceManager.GetString("SOK_UI_NH3_SOLEGRENZE_VORGABE", resourceCulture);
            }
        }
        
        public static string SOK_UI_NH3_ZAEHLER {
            get {
                return ResourceManager.GetString("SOK_UI_NH3_ZAEHLER", resourceCulture);
            }
        }
        
        public static string SOK_UI_OHNE_DATEN {
            get {
                return ResourceManager.GetString("SOK_UI_OHNE_DATEN", resourceCulture);
            }
        }
        
        public static string SOK_UI_PARAMETER {
            get {
                return ResourceManager.GetString("SOK_UI_PARAMETER", resourceCulture);
            }
        }
        
        public static string SOK_UI_PROFIL_BEARBEITEN {
            get {
                return ResourceManager.GetString("SOK_UI_PROFIL_BEARBEITEN", resourceCulture);
            }
        }
        
        public static string SOK_UI_PROFIL_KEINES_KW {
            get {
                return ResourceManager.GetString("SOK_UI_PROFIL_KEINES_KW", resourceCulture);
            }
        }
        
        public static string SOK_UI_PROFIL_KEINES_TEMP {
            get {
                return ResourceManager.GetString("SOK_UI_PROFIL_KEINES_TEMP", resourceCulture);
            }
        }
        
        public static string SOK_UI_PROFIL_NEU {
            get {
                return ResourceManager.GetString("SOK_UI_PROFIL_NEU", resourceCulture);
            }
        }
        
        public static string SOK_UI_PUFFER {
            get {
                return ResourceManager.GetString("SOK_UI_PUFFER", resourceCulture);
            }
        }
        
        public static string SOK_UI_PUFFER_KEINER {
            get {
                return ResourceManager.GetString("SOK_UI_PUFFER_KEINER", resourceCulture);
            }
        }
        
        public static string SOK_UI_PUFFER_LADER {
            get {
                return ResourceManager.GetString("SOK_UI_PUFFER_LADER", resourceCulture);
            }
        }
        
        public static string SOK_UI_PUFFER_LADER_LEER {
            get {
                return ResourceManager.GetString("SOK_UI_PUFFER_LADER_LEER", resourceCulture);
            }
        }
        
        public static string SOK_UI_PUFFER_VERWENDUNG {
            get {
                return ResourceManager.GetString("SOK_UI_PUFFER_VERWENDUNG", resourceCulture);
            }
        }
        
        public static string SOK_UI_PUFFER_VERWENDUNG_OHNE {
            get {
                return ResourceManager.GetString("SOK_UI_PUFFER_VERWENDUNG_OHNE", resourceCulture);
            }
        }
        
        public static string SOK_UI_PUNKT {
            get {
                return ResourceManager.GetString("SOK_UI_PUNKT", resourceCulture);
            }
        }
        
        public static string SOK_UI_PUNKTE {
            get {
                return ResourceManager.GetString("SOK_UI_PUNKTE", resourceCulture);
            }
        }
        
        public static string SOK_UI_PUNKTE_LEER {
            get {
                return ResourceManager.GetString("SOK_UI_PUNKTE_LEER", resourceCulture);
            }
        }
        
        public static string SOK_UI_PUNKT_ENTFERNEN {
            get {
                return ResourceManager.GetString("SOK_UI_PUNKT_ENTFERNEN", resourceCulture);
            }
        }
        
        public static string SOK_UI_PUNKT_NEU {
            get {
                return ResourceManager.GetString("SOK_UI_PUNKT_NEU", resourceCulture);
            }
        }
        
        public static string SOK_UI_QUELLE {
            get {
                return ResourceManager.GetString("SOK_UI_QUELLE", resourceCulture);
            }
        }
        
        public static string SOK_UI_QUELLEN {
            get {
                return ResourceManager.GetString("SOK_UI_QUELLEN", resourceCulture);
            }
        }
        
        public static string SOK_UI_QUELLEN_LEER {
            get {
                return ResourceManager.GetString("SOK_UI_QUELLEN_LEER", resourceCulture);
            }
        }
        
        public static string SOK_UI_QUELLE_ENTFERNEN {
            get {
                return ResourceManager.GetString("SOK_UI_QUELLE_ENTFERNEN", resourceCulture);
            }
        }
        
        public static string SOK_UI_QUELLE_HINZU {
            get {
                return ResourceManager.GetString("SOK_UI_QUELLE_HINZU", resourceCulture);
            }
        }
        
        public static string SOK_UI_QUELLPROFIL_KW_TITEL {
            get {
                return ResourceManager.GetString("SOK_UI_QUELLPROFIL_KW_TITEL", resourceCulture);
            }
        }
        
        public static string SOK_UI_QUELLPROFIL_TEMP_TITEL {
            get {
                return ResourceManager.GetString("SOK_UI_QUELLPROFIL_TEMP_TITEL", resourceCulture);
            }
        }
        
        public static string SOK_UI_RUECKFALL {
            get {
                return ResourceManager.GetString("SOK_UI_RUECKFALL", resourceCulture);
            }
        }
        
        public static string SOK_UI_SP_ANTRIEB {
            get {
                return ResourceManager.GetString("SOK_UI_SP_ANTRIEB", resourceCulture);
            }
        }
        
        public static string SOK_UI_SP_ANTRIEBSWAERME {
            get {
                return ResourceManager.GetString("SOK_UI_SP_ANTRIEBSWAERME", resourceCulture);
            }
        }
        
        public static string SOK_UI_SP_KAELTE {
            get {
                return ResourceManager.GetString("SOK_UI_SP_KAELTE", resourceCulture);
            }
        }
        
        public static string SOK_UI_SP_KALTWASSER {
            get {
                return ResourceManager.GetString("SOK_UI_SP_KALTWASSER", resourceCulture);
            }
        }
        
        public static string SOK_UI_SP_KUEHLWASSER {
            get {
                return ResourceManager.GetString("SOK_UI_SP_KUEHLWASSER", resourceCulture);
            }
        }
        
        public static string SOK_UI_SP_SOLE {
            get {
                return ResourceManager.GetString("SOK_UI_SP_SOLE", resourceCulture);
            }
        }
        
        public static string SOK_UI_TEMPERATUR_PROFIL {
            get {
                return ResourceManager.GetString("SOK_UI_TEMPERATUR_PROFIL", resourceCulture);
            }
        }
        
        public static string SOK_UI_TRAEGER {
            get {
                return ResourceManager.GetString("SOK_UI_TRAEGER", resourceCulture);
            }
        }
        
        public static string SOK_UI_TRAEGER_KEINER {
            get {
                return ResourceManager.GetString("SOK_UI_TRAEGER_KEINER", resourceCulture);
            }
        }
        
        public static string SOK_UI_UNBEGRENZT {
            get {
                return ResourceManager.GetString("SOK_UI_UNBEGRENZT", resourceCulture);
            }
        }
        
        public static string SOK_UI_VORLAUF {
            get {
                return ResourceManager.GetString("SOK_UI_VORLAUF", resourceCulture);
            }
        }
        
        public static string SOK_UI_WEG {
            get {
                return ResourceManager.GetString("SOK_UI_WEG", resourceCulture);
            }
        }
        
        public static string SOK_UI_WEG_EXTERN {
            get {
                return ResourceManager.GetString("SOK_UI_WEG_EXTERN", resourceCulture);
            }
        }
        
        public static string SOK_UI_WEG_GEKOPPELT {
            get {
                return ResourceManager.GetString("SOK_UI_WEG_GEKOPPELT", resourceCulture);
            }
        }
        
        public static string SOK_UI_WEG_WAEHLEN {
            get {
                return ResourceManager.GetString("SOK_UI_WEG_WAEHLEN", resourceCulture);
            }
        }
        
        public static string SOK_UI_ZETA {
            get {
                return ResourceManager.GetString("SOK_UI_ZETA", resourceCulture);
            }
        }
        
        public static string SOK_UI_ZIELANLAGE {
            get {
                return ResourceManager.GetString("SOK_UI_ZIELANLAGE", resourceCulture);
            }
        }
        
        public static string SOLZB_ZEITBASIS {
            get {
                return ResourceManager.GetString("SOLZB_ZEITBASIS", resourceCulture);
            }
        }
        
        public static string SOLZB_ZEITRASTER_FALSCH {
            get {
                return ResourceManager.GetString("SOLZB_ZEITRASTER_FALSCH", resourceCulture);
            }
        }
        
        public static string SPALTENTRENNER {
            get {
                return ResourceManager.GetString("SPALTENTRENNER", resourceCulture);
            }
        }
        
        public static string SPALTENTRENNER_HINWEIS {
            get {
                return ResourceManager.GetString("SPALTENTRENNER_HINWEIS", resourceCulture);
            }
        }
        
        public static string SPAUS_MSG_PROFILNAME_RESERVIERT {
            get {
                return ResourceManager.GetString("SPAUS_MSG_PROFILNAME_RESERVIERT", resourceCulture);
            }
        }
        
        public static string SPAUS_VORSCHAU_ACHSE_INTERVALL {
            get {
                return ResourceManager.GetString("SPAUS_VORSCHAU_ACHSE_INTERVALL", resourceCulture);
            }
        }
        
        public static string SPAUS_VORSCHAU_ACHSE_LEISTUNG {
            get {
                return ResourceManager.GetString("SPAUS_VORSCHAU_ACHSE_LEISTUNG", resourceCulture);
            }
        }
        
        public static string SPAUS_VORSCHAU_ACHSE_PREIS {
            get {
                return ResourceManager.GetString("SPAUS_VORSCHAU_ACHSE_PREIS", resourceCulture);
            }
        }
        
        public static string SPAUS_VORSCHAU_ACHSE_STUNDE {
            get {
                return ResourceManager.GetString("SPAUS_VORSCHAU_ACHSE_STUNDE", resourceCulture);
            }
        }
        
        public static string SPAUS_VORSCHAU_ACHSE_VIERTELSTUNDE {
            get {
                return ResourceManager.GetString("SPAUS_VORSCHAU_ACHSE_VIERTELSTUNDE", resourceCulture);
            }
        }
        
        public static string SPAUS_VORSCHAU_ANZEIGEN {
            get {
                return ResourceManager.GetString("SPAUS_VORSCHAU_ANZEIGEN", resourceCulture);
            }
        }
        
        public static string SPAUS_VORSCHAU_ANZEIGEN_TITEL {
            get {
                return ResourceManager.GetString("SPAUS_VORSCHAU_ANZEIGEN_TITEL", resourceCulture);
            }
        }
        
        public static string SPAUS_VORSCHAU_GRUND_KEINE_DATEI {
            get {
                return ResourceManager.GetString("SPAUS_VORSCHAU_GRUND_KEINE_DATEI", resourceCulture);
            }
        }
        
        public static string SPAUS_VORSCHAU_GRUND_KEINE_PV {
            get {
                return ResourceManager.GetString("SPAUS_VORSCHAU_GRUND_KEINE_PV", resourceCulture);
            }
        }
        
        public static string SPAUS_VORSCHAU_GRUND_KEIN_LAUF {
            get {
                return ResourceManager.GetString("SPAUS_VORSCHAU_GRUND_KEIN_LAUF", resourceCulture);
            }
        }
        
        public static string SPAUS_VORSCHAU_GRUND_KEIN_STAND {
            get {
                return ResourceManager.GetString("SPAUS_VORSCHAU_GRUND_KEIN_STAND", resourceCulture);
            }
        }
        
        public static string SPAUS_VORSCHAU_GRUND_LEER {
            get {
                return ResourceManager.GetString("SPAUS_VORSCHAU_GRUND_LEER", resourceCulture);
            }
        }
        
        public static string SPAUS_VORSCHAU_KEIN_WEG {
            get {
                return ResourceManager.GetString("SPAUS_VORSCHAU_KEIN_WEG", resourceCulture);
            }
        }
        
        public static string SPAUS_VORSCHAU_SCHLIESSEN {
            get {
                return ResourceManager.GetString("SPAUS_VORSCHAU_SCHLIESSEN", resourceCulture);
            }
        }
    }
}
