namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {
        
        public static string R744WP_UI_HINWEIS_VERDAMPFER {
            get {
                return ResourceManager.GetString("R744WP_UI_HINWEIS_VERDAMPFER", resourceCulture);
            }
        }
        
        public static string R744WP_UI_IMP_HINWEISE {
            get {
                return ResourceManager.GetString("R744WP_UI_IMP_HINWEISE", resourceCulture);
            }
        }
        
        public static string R744WP_UI_IMP_LEER {
            get {
                return ResourceManager.GetString("R744WP_UI_IMP_LEER", resourceCulture);
            }
        }
        
        public static string R744WP_UI_IMP_UEBERGANGEN {
            get {
                return ResourceManager.GetString("R744WP_UI_IMP_UEBERGANGEN", resourceCulture);
            }
        }
        
        public static string R744WP_UI_IMP_UEBERSCHREIBEN {
            get {
                return ResourceManager.GetString("R744WP_UI_IMP_UEBERSCHREIBEN", resourceCulture);
            }
        }
        
        public static string R744WP_UI_LEGENDE {
            get {
                return ResourceManager.GetString("R744WP_UI_LEGENDE", resourceCulture);
            }
        }
        
        public static string R744WP_UI_LESEZEILE {
            get {
                return ResourceManager.GetString("R744WP_UI_LESEZEILE", resourceCulture);
            }
        }
        
        public static string R744WP_UI_LESEZEILE_GUETE {
            get {
                return ResourceManager.GetString("R744WP_UI_LESEZEILE_GUETE", resourceCulture);
            }
        }
        
        public static string R744WP_UI_NENNPUNKT {
            get {
                return ResourceManager.GetString("R744WP_UI_NENNPUNKT", resourceCulture);
            }
        }
        
        public static string R744WP_UI_NENN_QUELLE {
            get {
                return ResourceManager.GetString("R744WP_UI_NENN_QUELLE", resourceCulture);
            }
        }
        
        public static string R744WP_UI_NENN_RUECKLAUF {
            get {
                return ResourceManager.GetString("R744WP_UI_NENN_RUECKLAUF", resourceCulture);
            }
        }
        
        public static string R744WP_UI_NENN_VORLAUF {
            get {
                return ResourceManager.GetString("R744WP_UI_NENN_VORLAUF", resourceCulture);
            }
        }
        
        public static string R744WP_UI_NICHT_ERREICHBAR {
            get {
                return ResourceManager.GetString("R744WP_UI_NICHT_ERREICHBAR", resourceCulture);
            }
        }
        
        public static string R744WP_UI_OHNE_DATEN {
            get {
                return ResourceManager.GetString("R744WP_UI_OHNE_DATEN", resourceCulture);
            }
        }
        
        public static string R744WP_UI_PINCH {
            get {
                return ResourceManager.GetString("R744WP_UI_PINCH", resourceCulture);
            }
        }
        
        public static string R744WP_UI_RECHENWEG {
            get {
                return ResourceManager.GetString("R744WP_UI_RECHENWEG", resourceCulture);
            }
        }
        
        public static string R744WP_UI_RECHENWEG_KENNLINIE {
            get {
                return ResourceManager.GetString("R744WP_UI_RECHENWEG_KENNLINIE", resourceCulture);
            }
        }
        
        public static string R744WP_UI_RECHENWEG_KREISPROZESS {
            get {
                return ResourceManager.GetString("R744WP_UI_RECHENWEG_KREISPROZESS", resourceCulture);
            }
        }
        
        public static string R744WP_UI_SCHALTER {
            get {
                return ResourceManager.GetString("R744WP_UI_SCHALTER", resourceCulture);
            }
        }
        
        public static string R744WP_UI_SP_COP {
            get {
                return ResourceManager.GetString("R744WP_UI_SP_COP", resourceCulture);
            }
        }
        
        public static string R744WP_UI_SP_COP_EINSTUFIG {
            get {
                return ResourceManager.GetString("R744WP_UI_SP_COP_EINSTUFIG", resourceCulture);
            }
        }
        
        public static string R744WP_UI_SP_COP_VARIANTE {
            get {
                return ResourceManager.GetString("R744WP_UI_SP_COP_VARIANTE", resourceCulture);
            }
        }
        
        public static string R744WP_UI_SP_HEIZLEISTUNG {
            get {
                return ResourceManager.GetString("R744WP_UI_SP_HEIZLEISTUNG", resourceCulture);
            }
        }
        
        public static string R744WP_UI_SP_QUELLE {
            get {
                return ResourceManager.GetString("R744WP_UI_SP_QUELLE", resourceCulture);
            }
        }
        
        public static string R744WP_UI_SP_SENKE {
            get {
                return ResourceManager.GetString("R744WP_UI_SP_SENKE", resourceCulture);
            }
        }
        
        public static string R744WP_UI_TYPKENNFELD {
            get {
                return ResourceManager.GetString("R744WP_UI_TYPKENNFELD", resourceCulture);
            }
        }
        
        public static string R744WP_UI_TYPKENNFELD_FEHLEN {
            get {
                return ResourceManager.GetString("R744WP_UI_TYPKENNFELD_FEHLEN", resourceCulture);
            }
        }
        
        public static string R744WP_UI_TYPKENNFELD_GELADEN {
            get {
                return ResourceManager.GetString("R744WP_UI_TYPKENNFELD_GELADEN", resourceCulture);
            }
        }
        
        public static string R744WP_UI_TYPKENNFELD_VOLL {
            get {
                return ResourceManager.GetString("R744WP_UI_TYPKENNFELD_VOLL", resourceCulture);
            }
        }
        
        public static string R744WP_UI_VORSCHAU {
            get {
                return ResourceManager.GetString("R744WP_UI_VORSCHAU", resourceCulture);
            }
        }
        
        public static string R744WP_UI_VORSCHAU_AUS {
            get {
                return ResourceManager.GetString("R744WP_UI_VORSCHAU_AUS", resourceCulture);
            }
        }
        
        public static string R744WP_UI_VORSCHAU_OHNE {
            get {
                return ResourceManager.GetString("R744WP_UI_VORSCHAU_OHNE", resourceCulture);
            }
        }
        
        public static string R744_ANP_ABWEICHUNG_NENNPUNKT {
            get {
                return ResourceManager.GetString("R744_ANP_ABWEICHUNG_NENNPUNKT", resourceCulture);
            }
        }
        
        public static string R744_ANP_ABWEICHUNG_PUNKT {
            get {
                return ResourceManager.GetString("R744_ANP_ABWEICHUNG_PUNKT", resourceCulture);
            }
        }
        
        public static string R744_ANP_ETAIS {
            get {
                return ResourceManager.GetString("R744_ANP_ETAIS", resourceCulture);
            }
        }
        
        public static string R744_ANP_GERAET {
            get {
                return ResourceManager.GetString("R744_ANP_GERAET", resourceCulture);
            }
        }
        
        public static string R744_ANP_KEINE_PUNKTE {
            get {
                return ResourceManager.GetString("R744_ANP_KEINE_PUNKTE", resourceCulture);
            }
        }
        
        public static string R744_ANP_PUNKT_BEREICH {
            get {
                return ResourceManager.GetString("R744_ANP_PUNKT_BEREICH", resourceCulture);
            }
        }
        
        public static string R744_ANP_PUNKT_CARNOT {
            get {
                return ResourceManager.GetString("R744_ANP_PUNKT_CARNOT", resourceCulture);
            }
        }
        
        public static string R744_ANP_PUNKT_DOPPELT {
            get {
                return ResourceManager.GetString("R744_ANP_PUNKT_DOPPELT", resourceCulture);
            }
        }
        
        public static string R744_ANP_PUNKT_UNVOLLSTAENDIG {
            get {
                return ResourceManager.GetString("R744_ANP_PUNKT_UNVOLLSTAENDIG", resourceCulture);
            }
        }
        
        public static string R744_FELD_APPROACH {
            get {
                return ResourceManager.GetString("R744_FELD_APPROACH", resourceCulture);
            }
        }
        
        public static string R744_FELD_EJEKTOR_WIRKUNGSGRAD {
            get {
                return ResourceManager.GetString("R744_FELD_EJEKTOR_WIRKUNGSGRAD", resourceCulture);
            }
        }
        
        public static string R744_FELD_ETAIS_A {
            get {
                return ResourceManager.GetString("R744_FELD_ETAIS_A", resourceCulture);
            }
        }
        
        public static string R744_FELD_ETAIS_B {
            get {
                return ResourceManager.GetString("R744_FELD_ETAIS_B", resourceCulture);
            }
        }
        
        public static string R744_FELD_GUETE {
            get {
                return ResourceManager.GetString("R744_FELD_GUETE", resourceCulture);
            }
        }
        
        public static string R744_FELD_HOCHDRUCK {
            get {
                return ResourceManager.GetString("R744_FELD_HOCHDRUCK", resourceCulture);
            }
        }
        
        public static string R744_FELD_LAMBDAV_A {
            get {
                return ResourceManager.GetString("R744_FELD_LAMBDAV_A", resourceCulture);
            }
        }
        
        public static string R744_FELD_LAMBDAV_B {
            get {
                return ResourceManager.GetString("R744_FELD_LAMBDAV_B", resourceCulture);
            }
        }
        
        public static string R744_FELD_MITTELDRUCK {
            get {
                return ResourceManager.GetString("R744_FELD_MITTELDRUCK", resourceCulture);
            }
        }
        
        public static string R744_FELD_MITTELDRUCK_MAX {
            get {
                return ResourceManager.GetString("R744_FELD_MITTELDRUCK_MAX", resourceCulture);
            }
        }
        
        public static string R744_FELD_UEBERHITZUNG {
            get {
                return ResourceManager.GetString("R744_FELD_UEBERHITZUNG", resourceCulture);
            }
        }
        
        public static string R744_FELD_UMSCHALT {
            get {
                return ResourceManager.GetString("R744_FELD_UMSCHALT", resourceCulture);
            }
        }
        
        public static string R744_FELD_UNTERKUEHLUNG {
            get {
                return ResourceManager.GetString("R744_FELD_UNTERKUEHLUNG", resourceCulture);
            }
        }
        
        public static string R744_FELD_VARIANTENFAKTOR {
            get {
                return ResourceManager.GetString("R744_FELD_VARIANTENFAKTOR", resourceCulture);
            }
        }
        
        public static string R744_FELD_VERDAMPFER_GRAEDIGKEIT {
            get {
                return ResourceManager.GetString("R744_FELD_VERDAMPFER_GRAEDIGKEIT", resourceCulture);
            }
        }
        
        public static string R744_FELD_VERFLUESSIGER_GRAEDIGKEIT {
            get {
                return ResourceManager.GetString("R744_FELD_VERFLUESSIGER_GRAEDIGKEIT", resourceCulture);
            }
        }
        
        public static string R744_FELD_VERFLUESSIGUNG_MIN {
            get {
                return ResourceManager.GetString("R744_FELD_VERFLUESSIGUNG_MIN", resourceCulture);
            }
        }
        
        public static string R744_IMP_ANGABE_OHNE_FORM {
            get {
                return ResourceManager.GetString("R744_IMP_ANGABE_OHNE_FORM", resourceCulture);
            }
        }
        
        public static string R744_IMP_ANGABE_UNGUELTIG {
            get {
                return ResourceManager.GetString("R744_IMP_ANGABE_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string R744_IMP_BESCHREIBUNG {
            get {
                return ResourceManager.GetString("R744_IMP_BESCHREIBUNG", resourceCulture);
            }
        }
        
        public static string R744_IMP_HINWEIS_ANPASSUNG {
            get {
                return ResourceManager.GetString("R744_IMP_HINWEIS_ANPASSUNG", resourceCulture);
            }
        }
        
        public static string R744_IMP_HINWEIS_KAELTEMITTEL {
            get {
                return ResourceManager.GetString("R744_IMP_HINWEIS_KAELTEMITTEL", resourceCulture);
            }
        }
        
        public static string R744_IMP_HINWEIS_VORGABEN {
            get {
                return ResourceManager.GetString("R744_IMP_HINWEIS_VORGABEN", resourceCulture);
            }
        }
        
        public static string R744_MSG_BEREICH {
            get {
                return ResourceManager.GetString("R744_MSG_BEREICH", resourceCulture);
            }
        }
        
        public static string R744_MSG_GRAEDIGKEIT {
            get {
                return ResourceManager.GetString("R744_MSG_GRAEDIGKEIT", resourceCulture);
            }
        }
        
        public static string R744_MSG_HERKUNFT_UNBEKANNT {
            get {
                return ResourceManager.GetString("R744_MSG_HERKUNFT_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string R744_MSG_HOCHDRUCK_KRITISCH {
            get {
                return ResourceManager.GetString("R744_MSG_HOCHDRUCK_KRITISCH", resourceCulture);
            }
        }
        
        public static string R744_MSG_KAELTEMITTEL {
            get {
                return ResourceManager.GetString("R744_MSG_KAELTEMITTEL", resourceCulture);
            }
        }
        
        public static string R744_MSG_MITTELDRUCK_MAX {
            get {
                return ResourceManager.GetString("R744_MSG_MITTELDRUCK_MAX", resourceCulture);
            }
        }
        
        public static string R744_MSG_NENNLEISTUNG {
            get {
                return ResourceManager.GetString("R744_MSG_NENNLEISTUNG", resourceCulture);
            }
        }
        
        public static string R744_MSG_SCHEMA_FEHLT {
            get {
                return ResourceManager.GetString("R744_MSG_SCHEMA_FEHLT", resourceCulture);
            }
        }
        
        public static string R744_MSG_SORPTION {
            get {
                return ResourceManager.GetString("R744_MSG_SORPTION", resourceCulture);
            }
        }
        
        public static string R744_MSG_SYSTEMVARIANTE_UNBEKANNT {
            get {
                return ResourceManager.GetString("R744_MSG_SYSTEMVARIANTE_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string R744_MSG_UMSCHALT_KRITISCH {
            get {
                return ResourceManager.GetString("R744_MSG_UMSCHALT_KRITISCH", resourceCulture);
            }
        }
        
        public static string R744_MSG_VERFLUESSIGUNG_UMSCHALT {
            get {
                return ResourceManager.GetString("R744_MSG_VERFLUESSIGUNG_UMSCHALT", resourceCulture);
            }
        }
        
        public static string R744_MSG_WEG_UNBEKANNT {
            get {
                return ResourceManager.GetString("R744_MSG_WEG_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string R744_UI_ANPASSEN {
            get {
                return ResourceManager.GetString("R744_UI_ANPASSEN", resourceCulture);
            }
        }
        
        public static string R744_UI_ANPASSEN_OHNE_PUNKTE {
            get {
                return ResourceManager.GetString("R744_UI_ANPASSEN_OHNE_PUNKTE", resourceCulture);
            }
        }
        
        public static string R744_UI_ANPASSEN_OHNE_WEG {
            get {
                return ResourceManager.GetString("R744_UI_ANPASSEN_OHNE_WEG", resourceCulture);
            }
        }
        
        public static string R744_UI_ANPASSEN_OK {
            get {
                return ResourceManager.GetString("R744_UI_ANPASSEN_OK", resourceCulture);
            }
        }
        
        public static string R744_UI_APPROACH {
            get {
                return ResourceManager.GetString("R744_UI_APPROACH", resourceCulture);
            }
        }
        
        public static string R744_UI_EJEKTOR_NUR_TRANSKRITISCH {
            get {
                return ResourceManager.GetString("R744_UI_EJEKTOR_NUR_TRANSKRITISCH", resourceCulture);
            }
        }
        
        public static string R744_UI_EJEKTOR_WIRKUNGSGRAD {
            get {
                return ResourceManager.GetString("R744_UI_EJEKTOR_WIRKUNGSGRAD", resourceCulture);
            }
        }
        
        public static string R744_UI_ENTFERNEN {
            get {
                return ResourceManager.GetString("R744_UI_ENTFERNEN", resourceCulture);
            }
        }
        
        public static string R744_UI_ERFASSEN {
            get {
                return ResourceManager.GetString("R744_UI_ERFASSEN", resourceCulture);
            }
        }
        
        public static string R744_UI_ETAIS_A {
            get {
                return ResourceManager.GetString("R744_UI_ETAIS_A", resourceCulture);
            }
        }
        
        public static string R744_UI_ETAIS_B {
            get {
                return ResourceManager.GetString("R744_UI_ETAIS_B", resourceCulture);
            }
        }
        
        public static string R744_UI_GRAEDIGKEIT {
            get {
                return ResourceManager.GetString("R744_UI_GRAEDIGKEIT", resourceCulture);
            }
        }
        
        public static string R744_UI_GRUPPE {
            get {
                return ResourceManager.GetString("R744_UI_GRUPPE", resourceCulture);
            }
        }
        
        public static string R744_UI_GUETE {
            get {
                return ResourceManager.GetString("R744_UI_GUETE", resourceCulture);
            }
        }
        
        public static string R744_UI_HERKUNFT {
            get {
                return ResourceManager.GetString("R744_UI_HERKUNFT", resourceCulture);
            }
        }
        
        public static string R744_UI_HERKUNFT_DATENBLATT {
            get {
                return ResourceManager.GetString("R744_UI_HERKUNFT_DATENBLATT", resourceCulture);
            }
        }
        
        public static string R744_UI_HERKUNFT_TYPKENNFELD {
            get {
                return ResourceManager.GetString("R744_UI_HERKUNFT_TYPKENNFELD", resourceCulture);
            }
        }
        
        public static string R744_UI_HERKUNFT_VORGABE {
            get {
                return ResourceManager.GetString("R744_UI_HERKUNFT_VORGABE", resourceCulture);
            }
        }
        
        public static string R744_UI_HINWEIS_EJEKTOR_VORGABE {
            get {
                return ResourceManager.GetString("R744_UI_HINWEIS_EJEKTOR_VORGABE", resourceCulture);
            }
        }
        
        public static string R744_UI_HINWEIS_KAELTEMITTEL {
            get {
                return ResourceManager.GetString("R744_UI_HINWEIS_KAELTEMITTEL", resourceCulture);
            }
        }
        
        public static string R744_UI_HINWEIS_MITTELDRUCK {
            get {
                return ResourceManager.GetString("R744_UI_HINWEIS_MITTELDRUCK", resourceCulture);
            }
        }
        
        public static string R744_UI_HINWEIS_PUNKTE {
            get {
                return ResourceManager.GetString("R744_UI_HINWEIS_PUNKTE", resourceCulture);
            }
        }
        
        public static string R744_UI_HINWEIS_VARIANTE {
            get {
                return ResourceManager.GetString("R744_UI_HINWEIS_VARIANTE", resourceCulture);
            }
        }
        
        public static string R744_UI_HINWEIS_VORGABE {
            get {
                return ResourceManager.GetString("R744_UI_HINWEIS_VORGABE", resourceCulture);
            }
        }
        
        public static string R744_UI_HOCHDRUCK {
            get {
                return ResourceManager.GetString("R744_UI_HOCHDRUCK", resourceCulture);
            }
        }
        
        public static string R744_UI_LAMBDAV {
            get {
                return ResourceManager.GetString("R744_UI_LAMBDAV", resourceCulture);
            }
        }
        
        public static string R744_UI_MITTELDRUCK {
            get {
                return ResourceManager.GetString("R744_UI_MITTELDRUCK", resourceCulture);
            }
        }
        
        public static string R744_UI_MITTELDRUCK_MAX {
            get {
                return ResourceManager.GetString("R744_UI_MITTELDRUCK_MAX", resourceCulture);
            }
        }
        
        public static string R744_UI_OHNE_DATEN {
            get {
                return ResourceManager.GetString("R744_UI_OHNE_DATEN", resourceCulture);
            }
        }
        
        public static string R744_UI_PLATZHALTER_OPTIMUM {
            get {
                return ResourceManager.GetString("R744_UI_PLATZHALTER_OPTIMUM", resourceCulture);
            }
        }
        
        public static string R744_UI_RECHENWEG {
            get {
                return ResourceManager.GetString("R744_UI_RECHENWEG", resourceCulture);
            }
        }
        
        public static string R744_UI_RECHENWEG_KENNLINIE {
            get {
                return ResourceManager.GetString("R744_UI_RECHENWEG_KENNLINIE", resourceCulture);
            }
        }
        
        public static string R744_UI_RECHENWEG_KREISPROZESS {
            get {
                return ResourceManager.GetString("R744_UI_RECHENWEG_KREISPROZESS", resourceCulture);
            }
        }
        
        public static string R744_UI_RECHENWEG_MIT_VARIANTE {
            get {
                return ResourceManager.GetString("R744_UI_RECHENWEG_MIT_VARIANTE", resourceCulture);
            }
        }
        
        public static string R744_UI_SCHALTER {
            get {
                return ResourceManager.GetString("R744_UI_SCHALTER", resourceCulture);
            }
        }
        
        public static string R744_UI_SP_BETRIEB {
            get {
                return ResourceManager.GetString("R744_UI_SP_BETRIEB", resourceCulture);
            }
        }
        
        public static string R744_UI_SP_EER {
            get {
                return ResourceManager.GetString("R744_UI_SP_EER", resourceCulture);
            }
        }
        
        public static string R744_UI_SP_EINSTUFIG {
            get {
                return ResourceManager.GetString("R744_UI_SP_EINSTUFIG", resourceCulture);
            }
        }
        
        public static string R744_UI_SP_HOCHDRUCK {
            get {
                return ResourceManager.GetString("R744_UI_SP_HOCHDRUCK", resourceCulture);
            }
        }
        
        public static string R744_UI_SP_KAELTE {
            get {
                return ResourceManager.GetString("R744_UI_SP_KAELTE", resourceCulture);
            }
        }
        
        public static string R744_UI_SP_LUFT {
            get {
                return ResourceManager.GetString("R744_UI_SP_LUFT", resourceCulture);
            }
        }
        
        public static string R744_UI_SP_VARIANTE {
            get {
                return ResourceManager.GetString("R744_UI_SP_VARIANTE", resourceCulture);
            }
        }
        
        public static string R744_UI_SUBKRITISCH {
            get {
                return ResourceManager.GetString("R744_UI_SUBKRITISCH", resourceCulture);
            }
        }
        
        public static string R744_UI_SYSTEMVARIANTE {
            get {
                return ResourceManager.GetString("R744_UI_SYSTEMVARIANTE", resourceCulture);
            }
        }
        
        public static string R744_UI_SYS_EINSTUFIG {
            get {
                return ResourceManager.GetString("R744_UI_SYS_EINSTUFIG", resourceCulture);
            }
        }
        
        public static string R744_UI_SYS_EJEKTOR {
            get {
                return ResourceManager.GetString("R744_UI_SYS_EJEKTOR", resourceCulture);
            }
        }
        
        public static string R744_UI_SYS_PARALLEL {
            get {
                return ResourceManager.GetString("R744_UI_SYS_PARALLEL", resourceCulture);
            }
        }
        
        public static string R744_UI_SYS_PARALLEL_EJEKTOR {
            get {
                return ResourceManager.GetString("R744_UI_SYS_PARALLEL_EJEKTOR", resourceCulture);
            }
        }
        
        public static string R744_UI_TRANSKRITISCH {
            get {
                return ResourceManager.GetString("R744_UI_TRANSKRITISCH", resourceCulture);
            }
        }
        
        public static string R744_UI_TYPKENNFELD {
            get {
                return ResourceManager.GetString("R744_UI_TYPKENNFELD", resourceCulture);
            }
        }
        
        public static string R744_UI_TYPKENNFELD_OHNE {
            get {
                return ResourceManager.GetString("R744_UI_TYPKENNFELD_OHNE", resourceCulture);
            }
        }
        
        public static string R744_UI_TYPKENNFELD_UEBERNOMMEN {
            get {
                return ResourceManager.GetString("R744_UI_TYPKENNFELD_UEBERNOMMEN", resourceCulture);
            }
        }
        
        public static string R744_UI_TYPKENNFELD_ZEILE {
            get {
                return ResourceManager.GetString("R744_UI_TYPKENNFELD_ZEILE", resourceCulture);
            }
        }
        
        public static string R744_UI_UEBERHITZUNG {
            get {
                return ResourceManager.GetString("R744_UI_UEBERHITZUNG", resourceCulture);
            }
        }
        
        public static string R744_UI_UMSCHALT {
            get {
                return ResourceManager.GetString("R744_UI_UMSCHALT", resourceCulture);
            }
        }
        
        public static string R744_UI_UNTERKUEHLUNG {
            get {
                return ResourceManager.GetString("R744_UI_UNTERKUEHLUNG", resourceCulture);
            }
        }
        
        public static string R744_UI_VARIANTENFAKTOR {
            get {
                return ResourceManager.GetString("R744_UI_VARIANTENFAKTOR", resourceCulture);
            }
        }
        
        public static string R744_UI_VERDAMPFER {
            get {
                return ResourceManager.GetString("R744_UI_VERDAMPFER", resourceCulture);
            }
        }
        
        public static string R744_UI_VERFLUESSIGUNG_MIN {
            get {
                return ResourceManager.GetString("R744_UI_VERFLUESSIGUNG_MIN", resourceCulture);
            }
        }
        
        public static string R744_UI_VORSCHAU {
            get {
                return ResourceManager.GetString("R744_UI_VORSCHAU", resourceCulture);
            }
        }
        
        public static string R744_UI_VORSCHAU_AUS {
            get {
                return ResourceManager.GetString("R744_UI_VORSCHAU_AUS", resourceCulture);
            }
        }
        
        public static string R744_UI_VORSCHAU_OHNE {
            get {
                return ResourceManager.GetString("R744_UI_VORSCHAU_OHNE", resourceCulture);
            }
        }
        
        public static string R744_UI_VORSCHAU_VARIANTE_OHNE {
            get {
                return ResourceManager.GetString("R744_UI_VORSCHAU_VARIANTE_OHNE", resourceCulture);
            }
        }
        
        public static string RAUMNUTZUNG_MSG_AUSGELIEFERT {
            get {
                return ResourceManager.GetString("RAUMNUTZUNG_MSG_AUSGELIEFERT", resourceCulture);
            }
        }
        
        public static string RAUMNUTZUNG_MSG_KATEGORIE_FEHLT {
            get {
                return ResourceManager.GetString("RAUMNUTZUNG_MSG_KATEGORIE_FEHLT", resourceCulture);
            }
        }
        
        public static string RAUMNUTZUNG_MSG_KENNWERT {
            get {
                return ResourceManager.GetString("RAUMNUTZUNG_MSG_KENNWERT", resourceCulture);
            }
        }
        
        public static string RAUMNUTZUNG_MSG_NAME_DOPPELT {
            get {
                return ResourceManager.GetString("RAUMNUTZUNG_MSG_NAME_DOPPELT", resourceCulture);
            }
        }
        
        public static string RAUMNUTZUNG_MSG_NAME_LAENGE {
            get {
                return ResourceManager.GetString("RAUMNUTZUNG_MSG_NAME_LAENGE", resourceCulture);
            }
        }
        
        public static string RAUMNUTZUNG_MSG_NUMMER_DOPPELT {
            get {
                return ResourceManager.GetString("RAUMNUTZUNG_MSG_NUMMER_DOPPELT", resourceCulture);
            }
        }
        
        public static string RAUMNUTZUNG_MSG_NUMMER_LAENGE {
            get {
                return ResourceManager.GetString("RAUMNUTZUNG_MSG_NUMMER_LAENGE", resourceCulture);
            }
        }
        
        public static string RAUMNUTZUNG_MSG_PROFIL_FEHLT {
            get {
                return ResourceManager.GetString("RAUMNUTZUNG_MSG_PROFIL_FEHLT", resourceCulture);
            }
        }
        
        public static string RAUMNUTZUNG_MSG_SCHEMA_FEHLT {
            get {
                return ResourceManager.GetString("RAUMNUTZUNG_MSG_SCHEMA_FEHLT", resourceCulture);
            }
        }
        
        public static string RAUMNUTZUNG_MSG_SCHLUESSEL_LAENGE {
            get {
                return ResourceManager.GetString("RAUMNUTZUNG_MSG_SCHLUESSEL_LAENGE", resourceCulture);
            }
        }
        
        public static string RAUMNUTZUNG_MSG_STUNDEN {
            get {
                return ResourceManager.GetString("RAUMNUTZUNG_MSG_STUNDEN", resourceCulture);
            }
        }
        
        public static string RAUMNUTZUNG_MSG_TEXT_LAENGE {
            get {
                return ResourceManager.GetString("RAUMNUTZUNG_MSG_TEXT_LAENGE", resourceCulture);
            }
        }
        
        public static string RAUMNUTZUNG_MSG_ZEILE {
            get {
                return ResourceManager.GetString("RAUMNUTZUNG_MSG_ZEILE", resourceCulture);
            }
        }
        
        public static string RAUMNUTZUNG_MSG_ZONE_FEHLT {
            get {
                return ResourceManager.GetString("RAUMNUTZUNG_MSG_ZONE_FEHLT", resourceCulture);
            }
        }
        
        public static string RAUMNUTZUNG_MSG_ZUORDNUNG_ART {
            get {
                return ResourceManager.GetString("RAUMNUTZUNG_MSG_ZUORDNUNG_ART", resourceCulture);
            }
        }
        
        public static string RAUMNUTZUNG_MSG_ZUORDNUNG_FEHLT {
            get {
                return ResourceManager.GetString("RAUMNUTZUNG_MSG_ZUORDNUNG_FEHLT", resourceCulture);
            }
        }
        
        public static string RBZ_GRUND_FLAECHE {
            get {
                return ResourceManager.GetString("RBZ_GRUND_FLAECHE", resourceCulture);
            }
        }
        
        public static string RBZ_GRUND_MEHRDEUTIG {
            get {
                return ResourceManager.GetString("RBZ_GRUND_MEHRDEUTIG", resourceCulture);
            }
        }
        
        public static string RBZ_GRUND_OHNE {
            get {
                return ResourceManager.GetString("RBZ_GRUND_OHNE", resourceCulture);
            }
        }
        
        public static string RBZ_GRUND_SCHREIBWEISE {
            get {
                return ResourceManager.GetString("RBZ_GRUND_SCHREIBWEISE", resourceCulture);
            }
        }
        
        public static string RBZ_GRUND_STICHWORT {
            get {
                return ResourceManager.GetString("RBZ_GRUND_STICHWORT", resourceCulture);
            }
        }
        
        public static string RBZ_GRUND_SYNONYM {
            get {
                return ResourceManager.GetString("RBZ_GRUND_SYNONYM", resourceCulture);
            }
        }
        
        public static string RBZ_ZIEL_AUFENTHALT {
            get {
                return ResourceManager.GetString("RBZ_ZIEL_AUFENTHALT", resourceCulture);
            }
        }
        
        public static string RBZ_ZIEL_BESPRECHUNG {
            get {
                return ResourceManager.GetString("RBZ_ZIEL_BESPRECHUNG", resourceCulture);
            }
        }
        
        public static string RBZ_ZIEL_BUERO {
            get {
                return ResourceManager.GetString("RBZ_ZIEL_BUERO", resourceCulture);
            }
        }
        
        public static string RBZ_ZIEL_EINZELBUERO {
            get {
                return ResourceManager.GetString("RBZ_ZIEL_EINZELBUERO", resourceCulture);
            }
        }
        
        public static string RBZ_ZIEL_GROSSRAUMBUERO {
            get {
                return ResourceManager.GetString("RBZ_ZIEL_GROSSRAUMBUERO", resourceCulture);
            }
        }
        
        public static string RBZ_ZIEL_GRUPPENBUERO {
            get {
                return ResourceManager.GetString("RBZ_ZIEL_GRUPPENBUERO", resourceCulture);
            }
        }
        
        public static string RBZ_ZIEL_HANDEL {
            get {
                return ResourceManager.GetString("RBZ_ZIEL_HANDEL", resourceCulture);
            }
        }
        
        public static string RBZ_ZIEL_LAGER {
            get {
                return ResourceManager.GetString("RBZ_ZIEL_LAGER", resourceCulture);
            }
        }
        
        public static string RBZ_ZIEL_NEBEN {
            get {
                return ResourceManager.GetString("RBZ_ZIEL_NEBEN", resourceCulture);
            }
        }
        
        public static string RBZ_ZIEL_PRAXIS {
            get {
                return ResourceManager.GetString("RBZ_ZIEL_PRAXIS", resourceCulture);
            }
        }
        
        public static string RBZ_ZIEL_SANITAER {
            get {
                return ResourceManager.GetString("RBZ_ZIEL_SANITAER", resourceCulture);
            }
        }
    }
}
