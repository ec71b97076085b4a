namespace WindowsFormsApplication1.MyResource {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse. Medien nachschlagen, Zeichenfolgen usw.
    /// </summary>
    public partial class Resource {

        public static string BTE_AMPEL_ROT {
            get {
                return ResourceManager.GetString("BTE_AMPEL_ROT", resourceCulture);
            }
        }
        public static string BTE_AUFBAU_KATALOG {
            get {
                return ResourceManager.GetString("BTE_AUFBAU_KATALOG", resourceCulture);
            }
        }
        public static string BTE_AUFBAU_KEINER {
            get {
                return ResourceManager.GetString("BTE_AUFBAU_KEINER", resourceCulture);
            }
        }
        public static string BTE_AUFBAU_PROJEKT {
            get {
                return ResourceManager.GetString("BTE_AUFBAU_PROJEKT", resourceCulture);
            }
        }
        public static string BTE_AUSSEN {
            get {
                return ResourceManager.GetString("BTE_AUSSEN", resourceCulture);
            }
        }
        public static string BTE_AZIMUT_OHNE {
            get {
                return ResourceManager.GetString("BTE_AZIMUT_OHNE", resourceCulture);
            }
        }
        public static string BTE_BAUSTOFF_FREI_SCHICHT {
            get {
                return ResourceManager.GetString("BTE_BAUSTOFF_FREI_SCHICHT", resourceCulture);
            }
        }
        public static string BTE_BAUSTOFF_KEINER {
            get {
                return ResourceManager.GetString("BTE_BAUSTOFF_KEINER", resourceCulture);
            }
        }
        public static string BTE_BAUSTOFF_PRUEFUNG_OK {
            get {
                return ResourceManager.GetString("BTE_BAUSTOFF_PRUEFUNG_OK", resourceCulture);
            }
        }
        public static string BTE_BAUSTOFF_SCHICHT {
            get {
                return ResourceManager.GetString("BTE_BAUSTOFF_SCHICHT", resourceCulture);
            }
        }
        public static string BTE_BAUSTOFF_SCHLOSS {
            get {
                return ResourceManager.GetString("BTE_BAUSTOFF_SCHLOSS", resourceCulture);
            }
        }
        public static string BTE_BAUSTOFF_WAHL {
            get {
                return ResourceManager.GetString("BTE_BAUSTOFF_WAHL", resourceCulture);
            }
        }
        public static string BTE_BTN_ALS_KATALOG {
            get {
                return ResourceManager.GetString("BTE_BTN_ALS_KATALOG", resourceCulture);
            }
        }
        public static string BTE_BTN_ALS_KATALOGBAUSTOFF {
            get {
                return ResourceManager.GetString("BTE_BTN_ALS_KATALOGBAUSTOFF", resourceCulture);
            }
        }
        public static string BTE_BTN_ALS_PROJEKT {
            get {
                return ResourceManager.GetString("BTE_BTN_ALS_PROJEKT", resourceCulture);
            }
        }
        public static string BTE_BTN_AUFBAU_SPEICHERN {
            get {
                return ResourceManager.GetString("BTE_BTN_AUFBAU_SPEICHERN", resourceCulture);
            }
        }
        public static string BTE_BTN_AUFBAU_VERWERFEN {
            get {
                return ResourceManager.GetString("BTE_BTN_AUFBAU_VERWERFEN", resourceCulture);
            }
        }
        public static string BTE_BTN_BAUSTOFF_SPEICHERN {
            get {
                return ResourceManager.GetString("BTE_BTN_BAUSTOFF_SPEICHERN", resourceCulture);
            }
        }
        public static string BTE_BTN_BAUTEIL_SPEICHERN {
            get {
                return ResourceManager.GetString("BTE_BTN_BAUTEIL_SPEICHERN", resourceCulture);
            }
        }
        public static string BTE_BTN_BLATT_ZURUECK {
            get {
                return ResourceManager.GetString("BTE_BTN_BLATT_ZURUECK", resourceCulture);
            }
        }
        public static string BTE_BTN_DUBLETTE {
            get {
                return ResourceManager.GetString("BTE_BTN_DUBLETTE", resourceCulture);
            }
        }
        public static string BTE_BTN_DUBLETTE_VERWENDEN {
            get {
                return ResourceManager.GetString("BTE_BTN_DUBLETTE_VERWENDEN", resourceCulture);
            }
        }
        public static string BTE_BTN_KATALOG_ABBRECHEN {
            get {
                return ResourceManager.GetString("BTE_BTN_KATALOG_ABBRECHEN", resourceCulture);
            }
        }
        public static string BTE_BTN_KATALOG_ANLEGEN {
            get {
                return ResourceManager.GetString("BTE_BTN_KATALOG_ANLEGEN", resourceCulture);
            }
        }
        public static string BTE_BTN_LETZTE_ZURUECK {
            get {
                return ResourceManager.GetString("BTE_BTN_LETZTE_ZURUECK", resourceCulture);
            }
        }
        public static string BTE_BTN_MUE_NACHZIEHEN {
            get {
                return ResourceManager.GetString("BTE_BTN_MUE_NACHZIEHEN", resourceCulture);
            }
        }
        public static string BTE_BTN_OEFFNEN {
            get {
                return ResourceManager.GetString("BTE_BTN_OEFFNEN", resourceCulture);
            }
        }
        public static string BTE_BTN_SCHLIESSEN {
            get {
                return ResourceManager.GetString("BTE_BTN_SCHLIESSEN", resourceCulture);
            }
        }
        public static string BTE_BTN_SYNONYM_ENTFERNEN {
            get {
                return ResourceManager.GetString("BTE_BTN_SYNONYM_ENTFERNEN", resourceCulture);
            }
        }
        public static string BTE_BTN_SYNONYM_HINZU {
            get {
                return ResourceManager.GetString("BTE_BTN_SYNONYM_HINZU", resourceCulture);
            }
        }
        public static string BTE_BTN_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("BTE_BTN_UEBERNEHMEN", resourceCulture);
            }
        }
        public static string BTE_BTN_VERWERFEN {
            get {
                return ResourceManager.GetString("BTE_BTN_VERWERFEN", resourceCulture);
            }
        }
        public static string BTE_BTN_ZUM_AUFBAU {
            get {
                return ResourceManager.GetString("BTE_BTN_ZUM_AUFBAU", resourceCulture);
            }
        }
        public static string BTE_BTN_ZUM_BAUSTOFF {
            get {
                return ResourceManager.GetString("BTE_BTN_ZUM_BAUSTOFF", resourceCulture);
            }
        }
        public static string BTE_BTN_ZURUECK {
            get {
                return ResourceManager.GetString("BTE_BTN_ZURUECK", resourceCulture);
            }
        }
        public static string BTE_BTN_ZUWEISEN {
            get {
                return ResourceManager.GetString("BTE_BTN_ZUWEISEN", resourceCulture);
            }
        }
        public static string BTE_DAEMMLAGE_AUSSEN {
            get {
                return ResourceManager.GetString("BTE_DAEMMLAGE_AUSSEN", resourceCulture);
            }
        }
        public static string BTE_DAEMMLAGE_INNEN {
            get {
                return ResourceManager.GetString("BTE_DAEMMLAGE_INNEN", resourceCulture);
            }
        }
        public static string BTE_DAEMMLAGE_KEINE {
            get {
                return ResourceManager.GetString("BTE_DAEMMLAGE_KEINE", resourceCulture);
            }
        }
        public static string BTE_DAEMMLAGE_KERN {
            get {
                return ResourceManager.GetString("BTE_DAEMMLAGE_KERN", resourceCulture);
            }
        }
        public static string BTE_DAEMMLAGE_UNBESTIMMT {
            get {
                return ResourceManager.GetString("BTE_DAEMMLAGE_UNBESTIMMT", resourceCulture);
            }
        }
        public static string BTE_DUBLETTE_KEINE {
            get {
                return ResourceManager.GetString("BTE_DUBLETTE_KEINE", resourceCulture);
            }
        }
        public static string BTE_DUBLETTE_SPERRE {
            get {
                return ResourceManager.GetString("BTE_DUBLETTE_SPERRE", resourceCulture);
            }
        }
        public static string BTE_ERDREICH_ZEILE {
            get {
                return ResourceManager.GetString("BTE_ERDREICH_ZEILE", resourceCulture);
            }
        }
        public static string BTE_FENSTER_KEIN_AUFBAU {
            get {
                return ResourceManager.GetString("BTE_FENSTER_KEIN_AUFBAU", resourceCulture);
            }
        }
        public static string BTE_FENSTER_ZUSATZ {
            get {
                return ResourceManager.GetString("BTE_FENSTER_ZUSATZ", resourceCulture);
            }
        }
        public static string BTE_FEUCHTE_OHNE_WEGE {
            get {
                return ResourceManager.GetString("BTE_FEUCHTE_OHNE_WEGE", resourceCulture);
            }
        }
        public static string BTE_FRAGE_LETZTE_ZURUECK {
            get {
                return ResourceManager.GetString("BTE_FRAGE_LETZTE_ZURUECK", resourceCulture);
            }
        }
        public static string BTE_FRAGE_VERWERFEN {
            get {
                return ResourceManager.GetString("BTE_FRAGE_VERWERFEN", resourceCulture);
            }
        }
        public static string BTE_GELTUNG_ALLE {
            get {
                return ResourceManager.GetString("BTE_GELTUNG_ALLE", resourceCulture);
            }
        }
        public static string BTE_GELTUNG_HINWEIS {
            get {
                return ResourceManager.GetString("BTE_GELTUNG_HINWEIS", resourceCulture);
            }
        }
        public static string BTE_GELTUNG_NUR {
            get {
                return ResourceManager.GetString("BTE_GELTUNG_NUR", resourceCulture);
            }
        }
        public static string BTE_GELTUNG_TITEL {
            get {
                return ResourceManager.GetString("BTE_GELTUNG_TITEL", resourceCulture);
            }
        }
        public static string BTE_GRP_FENSTER {
            get {
                return ResourceManager.GetString("BTE_GRP_FENSTER", resourceCulture);
            }
        }
        public static string BTE_GRP_FENSTERWERTE {
            get {
                return ResourceManager.GetString("BTE_GRP_FENSTERWERTE", resourceCulture);
            }
        }
        public static string BTE_GRP_HERLEITUNG {
            get {
                return ResourceManager.GetString("BTE_GRP_HERLEITUNG", resourceCulture);
            }
        }
        public static string BTE_GRP_KENNWERTE {
            get {
                return ResourceManager.GetString("BTE_GRP_KENNWERTE", resourceCulture);
            }
        }
        public static string BTE_GRP_PRUEFUNG {
            get {
                return ResourceManager.GetString("BTE_GRP_PRUEFUNG", resourceCulture);
            }
        }
        public static string BTE_GRP_SCHICHTBILD {
            get {
                return ResourceManager.GetString("BTE_GRP_SCHICHTBILD", resourceCulture);
            }
        }
        public static string BTE_GRP_SCHICHTEN {
            get {
                return ResourceManager.GetString("BTE_GRP_SCHICHTEN", resourceCulture);
            }
        }
        public static string BTE_GRP_SYNONYME {
            get {
                return ResourceManager.GetString("BTE_GRP_SYNONYME", resourceCulture);
            }
        }
        public static string BTE_GRP_VERWENDUNG {
            get {
                return ResourceManager.GetString("BTE_GRP_VERWENDUNG", resourceCulture);
            }
        }
        public static string BTE_GRP_WEITERE {
            get {
                return ResourceManager.GetString("BTE_GRP_WEITERE", resourceCulture);
            }
        }
        public static string BTE_GRUND_SCHICHT_ENTFALLEN {
            get {
                return ResourceManager.GetString("BTE_GRUND_SCHICHT_ENTFALLEN", resourceCulture);
            }
        }
        public static string BTE_GRUND_SCHICHT_OHNE_KENNWERT {
            get {
                return ResourceManager.GetString("BTE_GRUND_SCHICHT_OHNE_KENNWERT", resourceCulture);
            }
        }
        public static string BTE_HERKUNFT_DL {
            get {
                return ResourceManager.GetString("BTE_HERKUNFT_DL", resourceCulture);
            }
        }
        public static string BTE_HERKUNFT_ENTFALLEN {
            get {
                return ResourceManager.GetString("BTE_HERKUNFT_ENTFALLEN", resourceCulture);
            }
        }
        public static string BTE_HERKUNFT_LUFT {
            get {
                return ResourceManager.GetString("BTE_HERKUNFT_LUFT", resourceCulture);
            }
        }
        public static string BTE_HERKUNFT_OFFEN {
            get {
                return ResourceManager.GetString("BTE_HERKUNFT_OFFEN", resourceCulture);
            }
        }
        public static string BTE_HERKUNFT_RQUELLE {
            get {
                return ResourceManager.GetString("BTE_HERKUNFT_RQUELLE", resourceCulture);
            }
        }
        public static string BTE_HINWEIS_BAUSTOFF {
            get {
                return ResourceManager.GetString("BTE_HINWEIS_BAUSTOFF", resourceCulture);
            }
        }
        public static string BTE_HINWEIS_ENTWURF {
            get {
                return ResourceManager.GetString("BTE_HINWEIS_ENTWURF", resourceCulture);
            }
        }
        public static string BTE_HINWEIS_FLAECHE_WEICHT {
            get {
                return ResourceManager.GetString("BTE_HINWEIS_FLAECHE_WEICHT", resourceCulture);
            }
        }
        public static string BTE_HINWEIS_SOFORT {
            get {
                return ResourceManager.GetString("BTE_HINWEIS_SOFORT", resourceCulture);
            }
        }
        public static string BTE_INNEN {
            get {
                return ResourceManager.GetString("BTE_INNEN", resourceCulture);
            }
        }
        public static string BTE_KATALOGBAUSTOFF_TITEL {
            get {
                return ResourceManager.GetString("BTE_KATALOGBAUSTOFF_TITEL", resourceCulture);
            }
        }
        public static string BTE_KATALOG_NAME {
            get {
                return ResourceManager.GetString("BTE_KATALOG_NAME", resourceCulture);
            }
        }
        public static string BTE_KATALOG_NAME_VORSCHLAG {
            get {
                return ResourceManager.GetString("BTE_KATALOG_NAME_VORSCHLAG", resourceCulture);
            }
        }
        public static string BTE_KATALOG_TITEL {
            get {
                return ResourceManager.GetString("BTE_KATALOG_TITEL", resourceCulture);
            }
        }
        public static string BTE_KEIN_AUFBAU {
            get {
                return ResourceManager.GetString("BTE_KEIN_AUFBAU", resourceCulture);
            }
        }
        public static string BTE_KOPF_HERKUNFT {
            get {
                return ResourceManager.GetString("BTE_KOPF_HERKUNFT", resourceCulture);
            }
        }
        public static string BTE_KOPIE_NAME {
            get {
                return ResourceManager.GetString("BTE_KOPIE_NAME", resourceCulture);
            }
        }
        public static string BTE_LBL_ABGLEICH {
            get {
                return ResourceManager.GetString("BTE_LBL_ABGLEICH", resourceCulture);
            }
        }
        public static string BTE_LBL_ABLAGE {
            get {
                return ResourceManager.GetString("BTE_LBL_ABLAGE", resourceCulture);
            }
        }
        public static string BTE_LBL_AMPEL {
            get {
                return ResourceManager.GetString("BTE_LBL_AMPEL", resourceCulture);
            }
        }
        public static string BTE_LBL_AUFBAU {
            get {
                return ResourceManager.GetString("BTE_LBL_AUFBAU", resourceCulture);
            }
        }
        public static string BTE_LBL_CP {
            get {
                return ResourceManager.GetString("BTE_LBL_CP", resourceCulture);
            }
        }
        public static string BTE_LBL_DAEMMLAGE {
            get {
                return ResourceManager.GetString("BTE_LBL_DAEMMLAGE", resourceCulture);
            }
        }
        public static string BTE_LBL_FENSTERAUFBAU {
            get {
                return ResourceManager.GetString("BTE_LBL_FENSTERAUFBAU", resourceCulture);
            }
        }
        public static string BTE_LBL_GRUPPE {
            get {
                return ResourceManager.GetString("BTE_LBL_GRUPPE", resourceCulture);
            }
        }
        public static string BTE_LBL_GWERT {
            get {
                return ResourceManager.GetString("BTE_LBL_GWERT", resourceCulture);
            }
        }
        public static string BTE_LBL_HERKUNFT {
            get {
                return ResourceManager.GetString("BTE_LBL_HERKUNFT", resourceCulture);
            }
        }
        public static string BTE_LBL_KAPAZITAET {
            get {
                return ResourceManager.GetString("BTE_LBL_KAPAZITAET", resourceCulture);
            }
        }
        public static string BTE_LBL_KAPAZITAET_RAUM {
            get {
                return ResourceManager.GetString("BTE_LBL_KAPAZITAET_RAUM", resourceCulture);
            }
        }
        public static string BTE_LBL_KLASSE {
            get {
                return ResourceManager.GetString("BTE_LBL_KLASSE", resourceCulture);
            }
        }
        public static string BTE_LBL_LAMBDA {
            get {
                return ResourceManager.GetString("BTE_LBL_LAMBDA", resourceCulture);
            }
        }
        public static string BTE_LBL_MUE {
            get {
                return ResourceManager.GetString("BTE_LBL_MUE", resourceCulture);
            }
        }
        public static string BTE_LBL_MUE_MAX {
            get {
                return ResourceManager.GetString("BTE_LBL_MUE_MAX", resourceCulture);
            }
        }
        public static string BTE_LBL_MUE_MIN {
            get {
                return ResourceManager.GetString("BTE_LBL_MUE_MIN", resourceCulture);
            }
        }
        public static string BTE_LBL_NAME {
            get {
                return ResourceManager.GetString("BTE_LBL_NAME", resourceCulture);
            }
        }
        public static string BTE_LBL_PERIMETERDAEMMUNG {
            get {
                return ResourceManager.GetString("BTE_LBL_PERIMETERDAEMMUNG", resourceCulture);
            }
        }
        public static string BTE_LBL_PSI_GLASRAND {
            get {
                return ResourceManager.GetString("BTE_LBL_PSI_GLASRAND", resourceCulture);
            }
        }
        public static string BTE_LBL_QUELLE {
            get {
                return ResourceManager.GetString("BTE_LBL_QUELLE", resourceCulture);
            }
        }
        public static string BTE_LBL_QUELLKENNUNG {
            get {
                return ResourceManager.GetString("BTE_LBL_QUELLKENNUNG", resourceCulture);
            }
        }
        public static string BTE_LBL_RAHMENANTEIL {
            get {
                return ResourceManager.GetString("BTE_LBL_RAHMENANTEIL", resourceCulture);
            }
        }
        public static string BTE_LBL_RAND {
            get {
                return ResourceManager.GetString("BTE_LBL_RAND", resourceCulture);
            }
        }
        public static string BTE_LBL_RHO {
            get {
                return ResourceManager.GetString("BTE_LBL_RHO", resourceCulture);
            }
        }
        public static string BTE_LBL_SPRACHE {
            get {
                return ResourceManager.GetString("BTE_LBL_SPRACHE", resourceCulture);
            }
        }
        public static string BTE_LBL_SYNONYM_NEU {
            get {
                return ResourceManager.GetString("BTE_LBL_SYNONYM_NEU", resourceCulture);
            }
        }
        public static string BTE_LBL_TEMPERATURFAKTOR {
            get {
                return ResourceManager.GetString("BTE_LBL_TEMPERATURFAKTOR", resourceCulture);
            }
        }
        public static string BTE_LBL_UERGEBNIS {
            get {
                return ResourceManager.GetString("BTE_LBL_UERGEBNIS", resourceCulture);
            }
        }
        public static string BTE_LBL_UF {
            get {
                return ResourceManager.GetString("BTE_LBL_UF", resourceCulture);
            }
        }
        public static string BTE_LBL_UG {
            get {
                return ResourceManager.GetString("BTE_LBL_UG", resourceCulture);
            }
        }
        public static string BTE_LBL_UNBEHEIZT_ART {
            get {
                return ResourceManager.GetString("BTE_LBL_UNBEHEIZT_ART", resourceCulture);
            }
        }
        public static string BTE_LBL_UW {
            get {
                return ResourceManager.GetString("BTE_LBL_UW", resourceCulture);
            }
        }
        public static string BTE_LBL_UWERT {
            get {
                return ResourceManager.GetString("BTE_LBL_UWERT", resourceCulture);
            }
        }
        public static string BTE_LBL_ZONE {
            get {
                return ResourceManager.GetString("BTE_LBL_ZONE", resourceCulture);
            }
        }
        public static string BTE_MARKE_AUS_FLAECHE {
            get {
                return ResourceManager.GetString("BTE_MARKE_AUS_FLAECHE", resourceCulture);
            }
        }
        public static string BTE_MARKE_AUS_FLAECHE_ZEILE {
            get {
                return ResourceManager.GetString("BTE_MARKE_AUS_FLAECHE_ZEILE", resourceCulture);
            }
        }
        public static string BTE_MSG_BAUTEIL_FEHLT {
            get {
                return ResourceManager.GetString("BTE_MSG_BAUTEIL_FEHLT", resourceCulture);
            }
        }
        public static string BTE_MSG_BAUTEIL_GESPEICHERT {
            get {
                return ResourceManager.GetString("BTE_MSG_BAUTEIL_GESPEICHERT", resourceCulture);
            }
        }
        public static string BTE_MSG_DUBLETTE_VERWENDET {
            get {
                return ResourceManager.GetString("BTE_MSG_DUBLETTE_VERWENDET", resourceCulture);
            }
        }
        public static string BTE_MSG_ENTWURF {
            get {
                return ResourceManager.GetString("BTE_MSG_ENTWURF", resourceCulture);
            }
        }
        public static string BTE_MSG_FEHLER {
            get {
                return ResourceManager.GetString("BTE_MSG_FEHLER", resourceCulture);
            }
        }
        public static string BTE_MSG_FENSTER {
            get {
                return ResourceManager.GetString("BTE_MSG_FENSTER", resourceCulture);
            }
        }
        public static string BTE_MSG_FLAECHE {
            get {
                return ResourceManager.GetString("BTE_MSG_FLAECHE", resourceCulture);
            }
        }
        public static string BTE_MSG_FLAECHE_FEHLT {
            get {
                return ResourceManager.GetString("BTE_MSG_FLAECHE_FEHLT", resourceCulture);
            }
        }
        public static string BTE_MSG_GESPEICHERT {
            get {
                return ResourceManager.GetString("BTE_MSG_GESPEICHERT", resourceCulture);
            }
        }
        public static string BTE_MSG_KATALOGAUFBAU_GESPEICHERT {
            get {
                return ResourceManager.GetString("BTE_MSG_KATALOGAUFBAU_GESPEICHERT", resourceCulture);
            }
        }
        public static string BTE_MSG_KATALOGBAUSTOFF {
            get {
                return ResourceManager.GetString("BTE_MSG_KATALOGBAUSTOFF", resourceCulture);
            }
        }
        public static string BTE_MSG_KEINE_RUECKNAHME {
            get {
                return ResourceManager.GetString("BTE_MSG_KEINE_RUECKNAHME", resourceCulture);
            }
        }
        public static string BTE_MSG_KOPIE {
            get {
                return ResourceManager.GetString("BTE_MSG_KOPIE", resourceCulture);
            }
        }
        public static string BTE_MSG_MUE_ALLE {
            get {
                return ResourceManager.GetString("BTE_MSG_MUE_ALLE", resourceCulture);
            }
        }
        public static string BTE_MSG_MUE_NACHGEZOGEN {
            get {
                return ResourceManager.GetString("BTE_MSG_MUE_NACHGEZOGEN", resourceCulture);
            }
        }
        public static string BTE_MSG_NEIGUNG {
            get {
                return ResourceManager.GetString("BTE_MSG_NEIGUNG", resourceCulture);
            }
        }
        public static string BTE_MSG_RAND_ZONE {
            get {
                return ResourceManager.GetString("BTE_MSG_RAND_ZONE", resourceCulture);
            }
        }
        public static string BTE_MSG_SONNENSCHUTZ {
            get {
                return ResourceManager.GetString("BTE_MSG_SONNENSCHUTZ", resourceCulture);
            }
        }
        public static string BTE_MSG_STAMM_MIT_OK {
            get {
                return ResourceManager.GetString("BTE_MSG_STAMM_MIT_OK", resourceCulture);
            }
        }
        public static string BTE_MSG_TEMPERATURFAKTOR {
            get {
                return ResourceManager.GetString("BTE_MSG_TEMPERATURFAKTOR", resourceCulture);
            }
        }
        public static string BTE_MSG_U {
            get {
                return ResourceManager.GetString("BTE_MSG_U", resourceCulture);
            }
        }
        public static string BTE_MSG_ZUGEWIESEN {
            get {
                return ResourceManager.GetString("BTE_MSG_ZUGEWIESEN", resourceCulture);
            }
        }
        public static string BTE_MSG_ZURUECK {
            get {
                return ResourceManager.GetString("BTE_MSG_ZURUECK", resourceCulture);
            }
        }
        public static string BTE_MSG_ZURUECKGENOMMEN {
            get {
                return ResourceManager.GetString("BTE_MSG_ZURUECKGENOMMEN", resourceCulture);
            }
        }
        public static string BTE_MUE_SPERRE_GLEICH {
            get {
                return ResourceManager.GetString("BTE_MUE_SPERRE_GLEICH", resourceCulture);
            }
        }
        public static string BTE_MUE_SPERRE_KATALOG {
            get {
                return ResourceManager.GetString("BTE_MUE_SPERRE_KATALOG", resourceCulture);
            }
        }
        public static string BTE_MUE_SPERRE_KEINER {
            get {
                return ResourceManager.GetString("BTE_MUE_SPERRE_KEINER", resourceCulture);
            }
        }
        public static string BTE_MUE_SPERRE_WEG {
            get {
                return ResourceManager.GetString("BTE_MUE_SPERRE_WEG", resourceCulture);
            }
        }
        public static string BTE_MUE_VORSCHLAG {
            get {
                return ResourceManager.GetString("BTE_MUE_VORSCHLAG", resourceCulture);
            }
        }
        public static string BTE_PLATZHALTER_AUS_AUFBAU {
            get {
                return ResourceManager.GetString("BTE_PLATZHALTER_AUS_AUFBAU", resourceCulture);
            }
        }
        public static string BTE_PLATZHALTER_U {
            get {
                return ResourceManager.GetString("BTE_PLATZHALTER_U", resourceCulture);
            }
        }
        public static string BTE_REITER_AUFBAU {
            get {
                return ResourceManager.GetString("BTE_REITER_AUFBAU", resourceCulture);
            }
        }
        public static string BTE_REITER_BAUSTOFF {
            get {
                return ResourceManager.GetString("BTE_REITER_BAUSTOFF", resourceCulture);
            }
        }
        public static string BTE_REITER_BAUTEIL {
            get {
                return ResourceManager.GetString("BTE_REITER_BAUTEIL", resourceCulture);
            }
        }
        public static string BTE_SCHICHTBILD_ARIA {
            get {
                return ResourceManager.GetString("BTE_SCHICHTBILD_ARIA", resourceCulture);
            }
        }
        public static string BTE_SCHICHTBILD_LEGENDE {
            get {
                return ResourceManager.GetString("BTE_SCHICHTBILD_LEGENDE", resourceCulture);
            }
        }
        public static string BTE_SCHICHTBILD_NICHT_MASSSTAEBLICH {
            get {
                return ResourceManager.GetString("BTE_SCHICHTBILD_NICHT_MASSSTAEBLICH", resourceCulture);
            }
        }
        public static string BTE_SCHLOSS_KATALOG {
            get {
                return ResourceManager.GetString("BTE_SCHLOSS_KATALOG", resourceCulture);
            }
        }
        public static string BTE_SL_ABSCHNITT {
            get {
                return ResourceManager.GetString("BTE_SL_ABSCHNITT", resourceCulture);
            }
        }
        public static string BTE_SL_ABSCHNITT_NEU {
            get {
                return ResourceManager.GetString("BTE_SL_ABSCHNITT_NEU", resourceCulture);
            }
        }
        public static string BTE_SL_ANTEIL {
            get {
                return ResourceManager.GetString("BTE_SL_ANTEIL", resourceCulture);
            }
        }
        public static string BTE_SL_FREI {
            get {
                return ResourceManager.GetString("BTE_SL_FREI", resourceCulture);
            }
        }
        public static string BTE_SL_FREI_WAHL {
            get {
                return ResourceManager.GetString("BTE_SL_FREI_WAHL", resourceCulture);
            }
        }
        public static string BTE_SL_GEWAEHLT {
            get {
                return ResourceManager.GetString("BTE_SL_GEWAEHLT", resourceCulture);
            }
        }
        public static string BTE_SL_HOMOGEN {
            get {
                return ResourceManager.GetString("BTE_SL_HOMOGEN", resourceCulture);
            }
        }
        public static string BTE_SL_INHOMOGEN {
            get {
                return ResourceManager.GetString("BTE_SL_INHOMOGEN", resourceCulture);
            }
        }
        public static string BTE_SL_KATALOG {
            get {
                return ResourceManager.GetString("BTE_SL_KATALOG", resourceCulture);
            }
        }
        public static string BTE_SL_KEINE_WAHL {
            get {
                return ResourceManager.GetString("BTE_SL_KEINE_WAHL", resourceCulture);
            }
        }
        public static string BTE_SL_LUFTSCHICHT_NEU {
            get {
                return ResourceManager.GetString("BTE_SL_LUFTSCHICHT_NEU", resourceCulture);
            }
        }
        public static string BTE_SL_LUFTSCHICHT_TITEL {
            get {
                return ResourceManager.GetString("BTE_SL_LUFTSCHICHT_TITEL", resourceCulture);
            }
        }
        public static string BTE_SL_NAME_DATEI {
            get {
                return ResourceManager.GetString("BTE_SL_NAME_DATEI", resourceCulture);
            }
        }
        public static string BTE_SL_PROJEKT {
            get {
                return ResourceManager.GetString("BTE_SL_PROJEKT", resourceCulture);
            }
        }
        public static string BTE_SL_SPALTE_BAUSTOFF {
            get {
                return ResourceManager.GetString("BTE_SL_SPALTE_BAUSTOFF", resourceCulture);
            }
        }
        public static string BTE_SL_SUMME {
            get {
                return ResourceManager.GetString("BTE_SL_SUMME", resourceCulture);
            }
        }
        public static string BTE_SL_TEILEN {
            get {
                return ResourceManager.GetString("BTE_SL_TEILEN", resourceCulture);
            }
        }
        public static string BTE_SL_TEILEN_ZUSATZ {
            get {
                return ResourceManager.GetString("BTE_SL_TEILEN_ZUSATZ", resourceCulture);
            }
        }
        public static string BTE_SL_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("BTE_SL_UEBERNEHMEN", resourceCulture);
            }
        }
        public static string BTE_SL_UEBERNEHMEN_NICHTS {
            get {
                return ResourceManager.GetString("BTE_SL_UEBERNEHMEN_NICHTS", resourceCulture);
            }
        }
        public static string BTE_SL_UEBERNEHMEN_SUMME {
            get {
                return ResourceManager.GetString("BTE_SL_UEBERNEHMEN_SUMME", resourceCulture);
            }
        }
        public static string BTE_SL_UZUSATZ {
            get {
                return ResourceManager.GetString("BTE_SL_UZUSATZ", resourceCulture);
            }
        }
        public static string BTE_SL_VORSCHAU {
            get {
                return ResourceManager.GetString("BTE_SL_VORSCHAU", resourceCulture);
            }
        }
        public static string BTE_SL_ZEILENLEISTE {
            get {
                return ResourceManager.GetString("BTE_SL_ZEILENLEISTE", resourceCulture);
            }
        }
        public static string BTE_SP_BAUTEIL {
            get {
                return ResourceManager.GetString("BTE_SP_BAUTEIL", resourceCulture);
            }
        }
    }
}
