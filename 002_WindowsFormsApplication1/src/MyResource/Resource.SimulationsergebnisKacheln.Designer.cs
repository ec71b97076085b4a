namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {
        
        public static string SIMERG_GROESSE_STROMBEDARF_VERBRAUCHER {
            get {
                return ResourceManager.GetString("SIMERG_GROESSE_STROMBEDARF_VERBRAUCHER", resourceCulture);
            }
        }
        
        public static string SIMERG_GROESSE_WAERMEBEDARFSDECKUNG {
            get {
                return ResourceManager.GetString("SIMERG_GROESSE_WAERMEBEDARFSDECKUNG", resourceCulture);
            }
        }
        
        public static string SIMERG_GRP_AUSLEGUNG {
            get {
                return ResourceManager.GetString("SIMERG_GRP_AUSLEGUNG", resourceCulture);
            }
        }
        
        public static string SIMERG_GRP_BEDARF_DECKUNG {
            get {
                return ResourceManager.GetString("SIMERG_GRP_BEDARF_DECKUNG", resourceCulture);
            }
        }
        
        public static string SIMERG_GRP_BETRIEB {
            get {
                return ResourceManager.GetString("SIMERG_GRP_BETRIEB", resourceCulture);
            }
        }
        
        public static string SIMERG_GRP_BETRIEBSART {
            get {
                return ResourceManager.GetString("SIMERG_GRP_BETRIEBSART", resourceCulture);
            }
        }
        
        public static string SIMERG_GRP_BETRIEBSBEREICHE_SPEICHER {
            get {
                return ResourceManager.GetString("SIMERG_GRP_BETRIEBSBEREICHE_SPEICHER", resourceCulture);
            }
        }
        
        public static string SIMERG_GRP_BIVALENZ {
            get {
                return ResourceManager.GetString("SIMERG_GRP_BIVALENZ", resourceCulture);
            }
        }
        
        public static string SIMERG_GRP_BRENNSTOFF {
            get {
                return ResourceManager.GetString("SIMERG_GRP_BRENNSTOFF", resourceCulture);
            }
        }
        
        public static string SIMERG_GRP_BRENNSTOFF_SPK {
            get {
                return ResourceManager.GetString("SIMERG_GRP_BRENNSTOFF_SPK", resourceCulture);
            }
        }
        
        public static string SIMERG_GRP_DETAILS_STROM {
            get {
                return ResourceManager.GetString("SIMERG_GRP_DETAILS_STROM", resourceCulture);
            }
        }
        
        public static string SIMERG_GRP_DETAILS_WAERME {
            get {
                return ResourceManager.GetString("SIMERG_GRP_DETAILS_WAERME", resourceCulture);
            }
        }
        
        public static string SIMERG_GRP_EINSTRAHLUNG {
            get {
                return ResourceManager.GetString("SIMERG_GRP_EINSTRAHLUNG", resourceCulture);
            }
        }
        
        public static string SIMERG_GRP_ENERGIEBILANZ {
            get {
                return ResourceManager.GetString("SIMERG_GRP_ENERGIEBILANZ", resourceCulture);
            }
        }
        
        public static string SIMERG_GRP_ENERGIEFLUSS {
            get {
                return ResourceManager.GetString("SIMERG_GRP_ENERGIEFLUSS", resourceCulture);
            }
        }
        
        public static string SIMERG_GRP_ERZEUGER_STROM {
            get {
                return ResourceManager.GetString("SIMERG_GRP_ERZEUGER_STROM", resourceCulture);
            }
        }
        
        public static string SIMERG_GRP_ERZEUGER_WAERME {
            get {
                return ResourceManager.GetString("SIMERG_GRP_ERZEUGER_WAERME", resourceCulture);
            }
        }
        
        public static string SIMERG_GRP_ERZEUGUNG {
            get {
                return ResourceManager.GetString("SIMERG_GRP_ERZEUGUNG", resourceCulture);
            }
        }
        
        public static string SIMERG_GRP_FLOTTE {
            get {
                return ResourceManager.GetString("SIMERG_GRP_FLOTTE", resourceCulture);
            }
        }
        
        public static string SIMERG_GRP_GANGLINIE {
            get {
                return ResourceManager.GetString("SIMERG_GRP_GANGLINIE", resourceCulture);
            }
        }
        
        public static string SIMERG_GRP_HERLEITUNG_NUTZWAERME {
            get {
                return ResourceManager.GetString("SIMERG_GRP_HERLEITUNG_NUTZWAERME", resourceCulture);
            }
        }
        
        public static string SIMERG_GRP_KAELTE {
            get {
                return ResourceManager.GetString("SIMERG_GRP_KAELTE", resourceCulture);
            }
        }
        
        public static string SIMERG_GRP_KAELTELIEFERUNG {
            get {
                return ResourceManager.GetString("SIMERG_GRP_KAELTELIEFERUNG", resourceCulture);
            }
        }
        
        public static string SIMERG_GRP_KAELTESPEICHER {
            get {
                return ResourceManager.GetString("SIMERG_GRP_KAELTESPEICHER", resourceCulture);
            }
        }
        
        public static string SIMERG_GRP_KAELTE_DEZENTRAL {
            get {
                return ResourceManager.GetString("SIMERG_GRP_KAELTE_DEZENTRAL", resourceCulture);
            }
        }
        
        public static string SIMERG_GRP_KENNWERTE_LAUF {
            get {
                return ResourceManager.GetString("SIMERG_GRP_KENNWERTE_LAUF", resourceCulture);
            }
        }
        
        public static string SIMERG_GRP_KOPPLUNG {
            get {
                return ResourceManager.GetString("SIMERG_GRP_KOPPLUNG", resourceCulture);
            }
        }
        
        public static string SIMERG_GRP_KUEHLBETRIEB_WP {
            get {
                return ResourceManager.GetString("SIMERG_GRP_KUEHLBETRIEB_WP", resourceCulture);
            }
        }
        
        public static string SIMERG_GRP_MODULE {
            get {
                return ResourceManager.GetString("SIMERG_GRP_MODULE", resourceCulture);
            }
        }
        
        public static string SIMERG_GRP_MODULE_SPK {
            get {
                return ResourceManager.GetString("SIMERG_GRP_MODULE_SPK", resourceCulture);
            }
        }
        
        public static string SIMERG_GRP_RUECKKUEHLUNG {
            get {
                return ResourceManager.GetString("SIMERG_GRP_RUECKKUEHLUNG", resourceCulture);
            }
        }
        
        public static string SIMERG_GRP_STROM {
            get {
                return ResourceManager.GetString("SIMERG_GRP_STROM", resourceCulture);
            }
        }
        
        public static string SIMERG_GRP_VARIANTEN_PARAMETER {
            get {
                return ResourceManager.GetString("SIMERG_GRP_VARIANTEN_PARAMETER", resourceCulture);
            }
        }
        
        public static string SIMERG_GRP_WAERME {
            get {
                return ResourceManager.GetString("SIMERG_GRP_WAERME", resourceCulture);
            }
        }
        
        public static string SIMERG_HERKUNFT_ZAPFPROFIL {
            get {
                return ResourceManager.GetString("SIMERG_HERKUNFT_ZAPFPROFIL", resourceCulture);
            }
        }
        
        public static string SIMERG_HINWEIS_KESSEL_NUTZUNGSGRAD_PLATZHALTER {
            get {
                return ResourceManager.GetString("SIMERG_HINWEIS_KESSEL_NUTZUNGSGRAD_PLATZHALTER", resourceCulture);
            }
        }
        
        public static string SIMERG_HINWEIS_WP_KUEHLBETRIEB {
            get {
                return ResourceManager.GetString("SIMERG_HINWEIS_WP_KUEHLBETRIEB", resourceCulture);
            }
        }
        
        public static string SIMERG_HRL_KAELTE_DEZENTRAL {
            get {
                return ResourceManager.GetString("SIMERG_HRL_KAELTE_DEZENTRAL", resourceCulture);
            }
        }
        
        public static string SIMERG_HRL_KAELTE_GEDECKT {
            get {
                return ResourceManager.GetString("SIMERG_HRL_KAELTE_GEDECKT", resourceCulture);
            }
        }
        
        public static string SIMERG_HRL_KAELTE_LEER {
            get {
                return ResourceManager.GetString("SIMERG_HRL_KAELTE_LEER", resourceCulture);
            }
        }
        
        public static string SIMERG_HRL_KAELTE_UNGEDECKT {
            get {
                return ResourceManager.GetString("SIMERG_HRL_KAELTE_UNGEDECKT", resourceCulture);
            }
        }
        
        public static string SIMERG_HRL_UNTERE_LEISTUNGSGRENZE {
            get {
                return ResourceManager.GetString("SIMERG_HRL_UNTERE_LEISTUNGSGRENZE", resourceCulture);
            }
        }
        
        public static string SIMERG_INFO_BHKW {
            get {
                return ResourceManager.GetString("SIMERG_INFO_BHKW", resourceCulture);
            }
        }
        
        public static string SIMERG_KACHELN_ANTEILE {
            get {
                return ResourceManager.GetString("SIMERG_KACHELN_ANTEILE", resourceCulture);
            }
        }
        
        public static string SIMERG_KACHELN_EIGENERZEUGUNG {
            get {
                return ResourceManager.GetString("SIMERG_KACHELN_EIGENERZEUGUNG", resourceCulture);
            }
        }
        
        public static string SIMERG_KACHEL_ABREGELUNG {
            get {
                return ResourceManager.GetString("SIMERG_KACHEL_ABREGELUNG", resourceCulture);
            }
        }
        
        public static string SIMERG_KACHEL_AUTARKIEGEWINN {
            get {
                return ResourceManager.GetString("SIMERG_KACHEL_AUTARKIEGEWINN", resourceCulture);
            }
        }
        
        public static string SIMERG_KACHEL_AUTARKIEQUOTE {
            get {
                return ResourceManager.GetString("SIMERG_KACHEL_AUTARKIEQUOTE", resourceCulture);
            }
        }
        
        public static string SIMERG_KACHEL_BETRIEBSSTUNDEN {
            get {
                return ResourceManager.GetString("SIMERG_KACHEL_BETRIEBSSTUNDEN", resourceCulture);
            }
        }
        
        public static string SIMERG_KACHEL_BIVALENZPUNKT {
            get {
                return ResourceManager.GetString("SIMERG_KACHEL_BIVALENZPUNKT", resourceCulture);
            }
        }
        
        public static string SIMERG_KACHEL_BRENNSTOFF_SPITZE {
            get {
                return ResourceManager.GetString("SIMERG_KACHEL_BRENNSTOFF_SPITZE", resourceCulture);
            }
        }
        
        public static string SIMERG_KACHEL_DECKUNGSANTEIL {
            get {
                return ResourceManager.GetString("SIMERG_KACHEL_DECKUNGSANTEIL", resourceCulture);
            }
        }
        
        public static string SIMERG_KACHEL_EIGENVERBRAUCHSANTEIL {
            get {
                return ResourceManager.GetString("SIMERG_KACHEL_EIGENVERBRAUCHSANTEIL", resourceCulture);
            }
        }
        
        public static string SIMERG_KACHEL_EIGENVERBRAUCHSQUOTE {
            get {
                return ResourceManager.GetString("SIMERG_KACHEL_EIGENVERBRAUCHSQUOTE", resourceCulture);
            }
        }
        
        public static string SIMERG_KACHEL_EINSPEISUNG {
            get {
                return ResourceManager.GetString("SIMERG_KACHEL_EINSPEISUNG", resourceCulture);
            }
        }
        
        public static string SIMERG_KACHEL_ENTLADUNG {
            get {
                return ResourceManager.GetString("SIMERG_KACHEL_ENTLADUNG", resourceCulture);
            }
        }
        
        public static string SIMERG_KACHEL_HEIZLEISTUNG_MODULE {
            get {
                return ResourceManager.GetString("SIMERG_KACHEL_HEIZLEISTUNG_MODULE", resourceCulture);
            }
        }
        
        public static string SIMERG_KACHEL_JAZ {
            get {
                return ResourceManager.GetString("SIMERG_KACHEL_JAZ", resourceCulture);
            }
        }
        
        public static string SIMERG_KACHEL_KAELTEDECKUNG {
            get {
                return ResourceManager.GetString("SIMERG_KACHEL_KAELTEDECKUNG", resourceCulture);
            }
        }
        
        public static string SIMERG_KACHEL_KAELTEERZEUGUNG {
            get {
                return ResourceManager.GetString("SIMERG_KACHEL_KAELTEERZEUGUNG", resourceCulture);
            }
        }
        
        public static string SIMERG_KACHEL_KAPAZITAET {
            get {
                return ResourceManager.GetString("SIMERG_KACHEL_KAPAZITAET", resourceCulture);
            }
        }
        
        public static string SIMERG_KACHEL_KOLLEKTORFLAECHE {
            get {
                return ResourceManager.GetString("SIMERG_KACHEL_KOLLEKTORFLAECHE", resourceCulture);
            }
        }
        
        public static string SIMERG_KACHEL_LADUNG {
            get {
                return ResourceManager.GetString("SIMERG_KACHEL_LADUNG", resourceCulture);
            }
        }
        
        public static string SIMERG_KACHEL_LEISTUNG_ELEKTRISCH {
            get {
                return ResourceManager.GetString("SIMERG_KACHEL_LEISTUNG_ELEKTRISCH", resourceCulture);
            }
        }
        
        public static string SIMERG_KACHEL_LEISTUNG_THERMISCH {
            get {
                return ResourceManager.GetString("SIMERG_KACHEL_LEISTUNG_THERMISCH", resourceCulture);
            }
        }
        
        public static string SIMERG_KACHEL_MAX_KAELTELAST {
            get {
                return ResourceManager.GetString("SIMERG_KACHEL_MAX_KAELTELAST", resourceCulture);
            }
        }
        
        public static string SIMERG_KACHEL_MAX_STROMBEDARF {
            get {
                return ResourceManager.GetString("SIMERG_KACHEL_MAX_STROMBEDARF", resourceCulture);
            }
        }
        
        public static string SIMERG_KACHEL_MAX_WAERMELAST {
            get {
                return ResourceManager.GetString("SIMERG_KACHEL_MAX_WAERMELAST", resourceCulture);
            }
        }
        
        public static string SIMERG_KACHEL_MODULLEISTUNG {
            get {
                return ResourceManager.GetString("SIMERG_KACHEL_MODULLEISTUNG", resourceCulture);
            }
        }
        
        public static string SIMERG_KACHEL_NENNKAELTELEISTUNG {
            get {
                return ResourceManager.GetString("SIMERG_KACHEL_NENNKAELTELEISTUNG", resourceCulture);
            }
        }
        
        public static string SIMERG_KACHEL_NICHT_AKTIV {
            get {
                return ResourceManager.GetString("SIMERG_KACHEL_NICHT_AKTIV", resourceCulture);
            }
        }
        
        public static string SIMERG_KACHEL_NUTZUNGSGRAD_TH {
            get {
                return ResourceManager.GetString("SIMERG_KACHEL_NUTZUNGSGRAD_TH", resourceCulture);
            }
        }
        
        public static string SIMERG_KACHEL_OHNE_EIGENERZEUGUNG {
            get {
                return ResourceManager.GetString("SIMERG_KACHEL_OHNE_EIGENERZEUGUNG", resourceCulture);
            }
        }
        
        public static string SIMERG_KACHEL_OHNE_STROMBEDARF {
            get {
                return ResourceManager.GetString("SIMERG_KACHEL_OHNE_STROMBEDARF", resourceCulture);
            }
        }
        
        public static string SIMERG_KACHEL_PUMPENSTROM {
            get {
                return ResourceManager.GetString("SIMERG_KACHEL_PUMPENSTROM", resourceCulture);
            }
        }
        
        public static string SIMERG_KACHEL_PV_ERTRAG {
            get {
                return ResourceManager.GetString("SIMERG_KACHEL_PV_ERTRAG", resourceCulture);
            }
        }
        
        public static string SIMERG_KACHEL_RESTSTROM {
            get {
                return ResourceManager.GetString("SIMERG_KACHEL_RESTSTROM", resourceCulture);
            }
        }
        
        public static string SIMERG_KACHEL_RESTWAERME {
            get {
                return ResourceManager.GetString("SIMERG_KACHEL_RESTWAERME", resourceCulture);
            }
        }
        
        public static string SIMERG_KACHEL_STROMBEDARFSDECKUNG {
            get {
                return ResourceManager.GetString("SIMERG_KACHEL_STROMBEDARFSDECKUNG", resourceCulture);
            }
        }
        
        public static string SIMERG_KACHEL_STROMDECKUNG {
            get {
                return ResourceManager.GetString("SIMERG_KACHEL_STROMDECKUNG", resourceCulture);
            }
        }
        
        public static string SIMERG_KACHEL_STROMPRODUKTION {
            get {
                return ResourceManager.GetString("SIMERG_KACHEL_STROMPRODUKTION", resourceCulture);
            }
        }
        
        public static string SIMERG_KACHEL_UEBERSCHUSS {
            get {
                return ResourceManager.GetString("SIMERG_KACHEL_UEBERSCHUSS", resourceCulture);
            }
        }
        
        public static string SIMERG_KACHEL_UEBER_PUFFER {
            get {
                return ResourceManager.GetString("SIMERG_KACHEL_UEBER_PUFFER", resourceCulture);
            }
        }
        
        public static string SIMERG_KACHEL_VBH_ELEKTRISCH {
            get {
                return ResourceManager.GetString("SIMERG_KACHEL_VBH_ELEKTRISCH", resourceCulture);
            }
        }
        
        public static string SIMERG_KACHEL_VBH_THERMISCH {
            get {
                return ResourceManager.GetString("SIMERG_KACHEL_VBH_THERMISCH", resourceCulture);
            }
        }
        
        public static string SIMERG_KACHEL_VERLUSTE {
            get {
                return ResourceManager.GetString("SIMERG_KACHEL_VERLUSTE", resourceCulture);
            }
        }
        
        public static string SIMERG_KACHEL_VOLLBENUTZUNGSSTUNDEN {
            get {
                return ResourceManager.GetString("SIMERG_KACHEL_VOLLBENUTZUNGSSTUNDEN", resourceCulture);
            }
        }
        
        public static string SIMERG_KACHEL_VOLLBENUTZUNG_WAERME {
            get {
                return ResourceManager.GetString("SIMERG_KACHEL_VOLLBENUTZUNG_WAERME", resourceCulture);
            }
        }
        
        public static string SIMERG_KACHEL_VOLLZYKLEN {
            get {
                return ResourceManager.GetString("SIMERG_KACHEL_VOLLZYKLEN", resourceCulture);
            }
        }
        
        public static string SIMERG_KACHEL_WAERMEDECKUNG {
            get {
                return ResourceManager.GetString("SIMERG_KACHEL_WAERMEDECKUNG", resourceCulture);
            }
        }
        
        public static string SIMERG_KACHEL_WAERMEERTRAG {
            get {
                return ResourceManager.GetString("SIMERG_KACHEL_WAERMEERTRAG", resourceCulture);
            }
        }
        
        public static string SIMERG_KACHEL_WAERMELEISTUNG {
            get {
                return ResourceManager.GetString("SIMERG_KACHEL_WAERMELEISTUNG", resourceCulture);
            }
        }
        
        public static string SIMERG_KACHEL_WAERMEPRODUKTION {
            get {
                return ResourceManager.GetString("SIMERG_KACHEL_WAERMEPRODUKTION", resourceCulture);
            }
        }
        
        public static string SIMERG_KACHEL_WIRKUNGSGRAD {
            get {
                return ResourceManager.GetString("SIMERG_KACHEL_WIRKUNGSGRAD", resourceCulture);
            }
        }
        
        public static string SIMERG_KACHEL_WR_AC {
            get {
                return ResourceManager.GetString("SIMERG_KACHEL_WR_AC", resourceCulture);
            }
        }
        
        public static string SIMERG_KAELTE_ART_KM {
            get {
                return ResourceManager.GetString("SIMERG_KAELTE_ART_KM", resourceCulture);
            }
        }
        
        public static string SIMERG_KAELTE_ART_SORPTION {
            get {
                return ResourceManager.GetString("SIMERG_KAELTE_ART_SORPTION", resourceCulture);
            }
        }
        
        public static string SIMERG_KAELTE_ART_ZIELE {
            get {
                return ResourceManager.GetString("SIMERG_KAELTE_ART_ZIELE", resourceCulture);
            }
        }
        
        public static string SIMERG_LAUF_LAEUFT {
            get {
                return ResourceManager.GetString("SIMERG_LAUF_LAEUFT", resourceCulture);
            }
        }
        
        public static string SIMERG_LBL_ABZUEGLICH_QUELLWAERME_KASKADE {
            get {
                return ResourceManager.GetString("SIMERG_LBL_ABZUEGLICH_QUELLWAERME_KASKADE", resourceCulture);
            }
        }
        
        public static string SIMERG_LBL_ABZUEGLICH_SPEICHERVERLUSTE {
            get {
                return ResourceManager.GetString("SIMERG_LBL_ABZUEGLICH_SPEICHERVERLUSTE", resourceCulture);
            }
        }
        
        public static string SIMERG_LBL_ANFAHRVERLUST {
            get {
                return ResourceManager.GetString("SIMERG_LBL_ANFAHRVERLUST", resourceCulture);
            }
        }
        
        public static string SIMERG_LBL_BEREITSCHAFT {
            get {
                return ResourceManager.GetString("SIMERG_LBL_BEREITSCHAFT", resourceCulture);
            }
        }
        
        public static string SIMERG_LBL_BEREITSCHAFTSSTUNDEN {
            get {
                return ResourceManager.GetString("SIMERG_LBL_BEREITSCHAFTSSTUNDEN", resourceCulture);
            }
        }
        
        public static string SIMERG_LBL_BEREITSCHAFTSVERLUST {
            get {
                return ResourceManager.GetString("SIMERG_LBL_BEREITSCHAFTSVERLUST", resourceCulture);
            }
        }
        
        public static string SIMERG_LBL_BETRIEBSSTUNDEN {
            get {
                return ResourceManager.GetString("SIMERG_LBL_BETRIEBSSTUNDEN", resourceCulture);
            }
        }
        
        public static string SIMERG_LBL_BETRIEBSSTUNDEN_MITTEL {
            get {
                return ResourceManager.GetString("SIMERG_LBL_BETRIEBSSTUNDEN_MITTEL", resourceCulture);
            }
        }
        
        public static string SIMERG_LBL_BHKW_EINSPEISUNG {
            get {
                return ResourceManager.GetString("SIMERG_LBL_BHKW_EINSPEISUNG", resourceCulture);
            }
        }
        
        public static string SIMERG_LBL_BIVALENZPUNKT {
            get {
                return ResourceManager.GetString("SIMERG_LBL_BIVALENZPUNKT", resourceCulture);
            }
        }
        
        public static string SIMERG_LBL_BRENNSTOFFVERBRAUCH {
            get {
                return ResourceManager.GetString("SIMERG_LBL_BRENNSTOFFVERBRAUCH", resourceCulture);
            }
        }
        
        public static string SIMERG_LBL_BRENNSTOFFVERBRAUCH_SPK {
            get {
                return ResourceManager.GetString("SIMERG_LBL_BRENNSTOFFVERBRAUCH_SPK", resourceCulture);
            }
        }
        
        public static string SIMERG_LBL_BRENNWERT_MEHRBRENNSTOFF {
            get {
                return ResourceManager.GetString("SIMERG_LBL_BRENNWERT_MEHRBRENNSTOFF", resourceCulture);
            }
        }
        
        public static string SIMERG_LBL_BRENNWERT_STUNDENANTEIL {
            get {
                return ResourceManager.GetString("SIMERG_LBL_BRENNWERT_STUNDENANTEIL", resourceCulture);
            }
        }
        
        public static string SIMERG_LBL_BRENNWERT_WAERMEANTEIL {
            get {
                return ResourceManager.GetString("SIMERG_LBL_BRENNWERT_WAERMEANTEIL", resourceCulture);
            }
        }
        
        public static string SIMERG_LBL_DAVON_AUS_PUFFER_WP {
            get {
                return ResourceManager.GetString("SIMERG_LBL_DAVON_AUS_PUFFER_WP", resourceCulture);
            }
        }
        
        public static string SIMERG_LBL_DAVON_HEIZUNG {
            get {
                return ResourceManager.GetString("SIMERG_LBL_DAVON_HEIZUNG", resourceCulture);
            }
        }
        
        public static string SIMERG_LBL_DAVON_PROZESS {
            get {
                return ResourceManager.GetString("SIMERG_LBL_DAVON_PROZESS", resourceCulture);
            }
        }
        
        public static string SIMERG_LBL_DAVON_PUFFER_ANDERE {
            get {
                return ResourceManager.GetString("SIMERG_LBL_DAVON_PUFFER_ANDERE", resourceCulture);
            }
        }
        
        public static string SIMERG_LBL_DAVON_WARMWASSER {
            get {
                return ResourceManager.GetString("SIMERG_LBL_DAVON_WARMWASSER", resourceCulture);
            }
        }
        
        public static string SIMERG_LBL_EER_DEZENTRAL {
            get {
                return ResourceManager.GetString("SIMERG_LBL_EER_DEZENTRAL", resourceCulture);
            }
        }
        
        public static string SIMERG_LBL_ENERGIEBEDARF {
            get {
                return ResourceManager.GetString("SIMERG_LBL_ENERGIEBEDARF", resourceCulture);
            }
        }
        
        public static string SIMERG_LBL_ERGEBNISSE {
            get {
                return ResourceManager.GetString("SIMERG_LBL_ERGEBNISSE", resourceCulture);
            }
        }
        
        public static string SIMERG_LBL_ERZEUGERAUSWAHL {
            get {
                return ResourceManager.GetString("SIMERG_LBL_ERZEUGERAUSWAHL", resourceCulture);
            }
        }
        
        public static string SIMERG_LBL_GEDECKT {
            get {
                return ResourceManager.GetString("SIMERG_LBL_GEDECKT", resourceCulture);
            }
        }
        
        public static string SIMERG_LBL_GESAMTLEISTUNGSZAHL {
            get {
                return ResourceManager.GetString("SIMERG_LBL_GESAMTLEISTUNGSZAHL", resourceCulture);
            }
        }
        
        public static string SIMERG_LBL_GESAMTLEISTUNG_KESSEL {
            get {
                return ResourceManager.GetString("SIMERG_LBL_GESAMTLEISTUNG_KESSEL", resourceCulture);
            }
        }
        
        public static string SIMERG_LBL_GESAMTLEISTUNG_MODULE {
            get {
                return ResourceManager.GetString("SIMERG_LBL_GESAMTLEISTUNG_MODULE", resourceCulture);
            }
        }
        
        public static string SIMERG_LBL_GESAMTWAERMEBEDARF {
            get {
                return ResourceManager.GetString("SIMERG_LBL_GESAMTWAERMEBEDARF", resourceCulture);
            }
        }
        
        public static string SIMERG_LBL_GESAMT_KAELTEBEDARF {
            get {
                return ResourceManager.GetString("SIMERG_LBL_GESAMT_KAELTEBEDARF", resourceCulture);
            }
        }
        
        public static string SIMERG_LBL_GESAMT_STROMBEDARF {
            get {
                return ResourceManager.GetString("SIMERG_LBL_GESAMT_STROMBEDARF", resourceCulture);
            }
        }
        
        public static string SIMERG_LBL_GESAMT_WAERMEBEDARF {
            get {
                return ResourceManager.GetString("SIMERG_LBL_GESAMT_WAERMEBEDARF", resourceCulture);
            }
        }
        
        public static string SIMERG_LBL_JAZ_SYSTEM {
            get {
                return ResourceManager.GetString("SIMERG_LBL_JAZ_SYSTEM", resourceCulture);
            }
        }
        
        public static string SIMERG_LBL_JAZ_WP {
            get {
                return ResourceManager.GetString("SIMERG_LBL_JAZ_WP", resourceCulture);
            }
        }
        
        public static string SIMERG_LBL_KAELTEBEDARF {
            get {
                return ResourceManager.GetString("SIMERG_LBL_KAELTEBEDARF", resourceCulture);
            }
        }
        
        public static string SIMERG_LBL_KAELTEUEBERLAUF {
            get {
                return ResourceManager.GetString("SIMERG_LBL_KAELTEUEBERLAUF", resourceCulture);
            }
        }
        
        public static string SIMERG_LBL_KAELTE_DAVON_DEZENTRAL {
            get {
                return ResourceManager.GetString("SIMERG_LBL_KAELTE_DAVON_DEZENTRAL", resourceCulture);
            }
        }
        
        public static string SIMERG_LBL_KAELTE_DAVON_GEBAEUDE {
            get {
                return ResourceManager.GetString("SIMERG_LBL_KAELTE_DAVON_GEBAEUDE", resourceCulture);
            }
        }
        
        public static string SIMERG_LBL_KAELTE_DAVON_LASTGANG {
            get {
                return ResourceManager.GetString("SIMERG_LBL_KAELTE_DAVON_LASTGANG", resourceCulture);
            }
        }
        
        public static string SIMERG_LBL_KAELTE_DAVON_PROFIL {
            get {
                return ResourceManager.GetString("SIMERG_LBL_KAELTE_DAVON_PROFIL", resourceCulture);
            }
        }
        
        public static string SIMERG_LBL_KAELTE_DAVON_PROZESS {
            get {
                return ResourceManager.GetString("SIMERG_LBL_KAELTE_DAVON_PROZESS", resourceCulture);
            }
        }
        
        public static string SIMERG_LBL_KAELTE_DAVON_RAUM {
            get {
                return ResourceManager.GetString("SIMERG_LBL_KAELTE_DAVON_RAUM", resourceCulture);
            }
        }
        
        public static string SIMERG_LBL_KAELTE_DEZENTRAL {
            get {
                return ResourceManager.GetString("SIMERG_LBL_KAELTE_DEZENTRAL", resourceCulture);
            }
        }
        
        public static string SIMERG_LBL_KAELTE_JE_HERKUNFT {
            get {
                return ResourceManager.GetString("SIMERG_LBL_KAELTE_JE_HERKUNFT", resourceCulture);
            }
        }
        
        public static string SIMERG_LBL_KAPAZITAET {
            get {
                return ResourceManager.GetString("SIMERG_LBL_KAPAZITAET", resourceCulture);
            }
        }
        
        public static string SIMERG_LBL_KAPAZITAET_HINWEIS {
            get {
                return ResourceManager.GetString("SIMERG_LBL_KAPAZITAET_HINWEIS", resourceCulture);
            }
        }
        
        public static string SIMERG_LBL_KM_TAKTSTUNDEN {
            get {
                return ResourceManager.GetString("SIMERG_LBL_KM_TAKTSTUNDEN", resourceCulture);
            }
        }
        
        public static string SIMERG_LBL_KM_TEILLASTSTUNDEN {
            get {
                return ResourceManager.GetString("SIMERG_LBL_KM_TEILLASTSTUNDEN", resourceCulture);
            }
        }
        
        public static string SIMERG_LBL_KOPPLUNGSSTUNDEN {
            get {
                return ResourceManager.GetString("SIMERG_LBL_KOPPLUNGSSTUNDEN", resourceCulture);
            }
        }
        
        public static string SIMERG_LBL_KOPPLUNG_KAELTE {
            get {
                return ResourceManager.GetString("SIMERG_LBL_KOPPLUNG_KAELTE", resourceCulture);
            }
        }
        
        public static string SIMERG_LBL_KOPPLUNG_SPEICHER_KAELTE {
            get {
                return ResourceManager.GetString("SIMERG_LBL_KOPPLUNG_SPEICHER_KAELTE", resourceCulture);
            }
        }
        
        public static string SIMERG_LBL_KOPPLUNG_SPEICHER_WAERME {
            get {
                return ResourceManager.GetString("SIMERG_LBL_KOPPLUNG_SPEICHER_WAERME", resourceCulture);
            }
        }
        
        public static string SIMERG_LBL_KOPPLUNG_STROM {
            get {
                return ResourceManager.GetString("SIMERG_LBL_KOPPLUNG_STROM", resourceCulture);
            }
        }
        
        public static string SIMERG_LBL_KOPPLUNG_WAERME {
            get {
                return ResourceManager.GetString("SIMERG_LBL_KOPPLUNG_WAERME", resourceCulture);
            }
        }
        
        public static string SIMERG_LBL_KUEHLTRAEGER {
            get {
                return ResourceManager.GetString("SIMERG_LBL_KUEHLTRAEGER", resourceCulture);
            }
        }
        
        public static string SIMERG_LBL_LADER {
            get {
                return ResourceManager.GetString("SIMERG_LBL_LADER", resourceCulture);
            }
        }
    }
}
