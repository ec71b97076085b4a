namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {

        public static string FLOTTE_SEITE_LEISTUNGSPREIS_HINWEIS {
            get {
                return ResourceManager.GetString("FLOTTE_SEITE_LEISTUNGSPREIS_HINWEIS", resourceCulture);
            }
        }

        public static string FLOTTE_SEITE_PROGNOSEN_TITEL {
            get {
                return ResourceManager.GetString("FLOTTE_SEITE_PROGNOSEN_TITEL", resourceCulture);
            }
        }

        public static string FLOTTE_SEITE_PROJEKT {
            get {
                return ResourceManager.GetString("FLOTTE_SEITE_PROJEKT", resourceCulture);
            }
        }

        public static string FLOTTE_SEITE_SCHRITT1 {
            get {
                return ResourceManager.GetString("FLOTTE_SEITE_SCHRITT1", resourceCulture);
            }
        }

        public static string FLOTTE_SEITE_SCHRITT2 {
            get {
                return ResourceManager.GetString("FLOTTE_SEITE_SCHRITT2", resourceCulture);
            }
        }

        public static string FLOTTE_SEITE_SCHRITT3 {
            get {
                return ResourceManager.GetString("FLOTTE_SEITE_SCHRITT3", resourceCulture);
            }
        }

        public static string FLOTTE_SEITE_SCHRITT4 {
            get {
                return ResourceManager.GetString("FLOTTE_SEITE_SCHRITT4", resourceCulture);
            }
        }

        public static string FLOTTE_SEITE_SCHRITT5 {
            get {
                return ResourceManager.GetString("FLOTTE_SEITE_SCHRITT5", resourceCulture);
            }
        }

        public static string FLOTTE_SEITE_TITEL {
            get {
                return ResourceManager.GetString("FLOTTE_SEITE_TITEL", resourceCulture);
            }
        }

        public static string FLOTTE_SEITE_VERALTET {
            get {
                return ResourceManager.GetString("FLOTTE_SEITE_VERALTET", resourceCulture);
            }
        }

        public static string FLOTTE_SEITE_VERLASSEN_FRAGE {
            get {
                return ResourceManager.GetString("FLOTTE_SEITE_VERLASSEN_FRAGE", resourceCulture);
            }
        }

        public static string FLOTTE_SEITE_VERLASSEN_TITEL {
            get {
                return ResourceManager.GetString("FLOTTE_SEITE_VERLASSEN_TITEL", resourceCulture);
            }
        }

        public static string FLOTTE_SEITE_ZURUECK {
            get {
                return ResourceManager.GetString("FLOTTE_SEITE_ZURUECK", resourceCulture);
            }
        }

        public static string FLOTTE_STATUS_ERREICHT {
            get {
                return ResourceManager.GetString("FLOTTE_STATUS_ERREICHT", resourceCulture);
            }
        }

        public static string FLOTTE_STATUS_NICHT_ERREICHT {
            get {
                return ResourceManager.GetString("FLOTTE_STATUS_NICHT_ERREICHT", resourceCulture);
            }
        }

        public static string FLOTTE_STUECK_ACHSE {
            get {
                return ResourceManager.GetString("FLOTTE_STUECK_ACHSE", resourceCulture);
            }
        }

        public static string FLOTTE_STUECK_ACHSE_EINHEIT {
            get {
                return ResourceManager.GetString("FLOTTE_STUECK_ACHSE_EINHEIT", resourceCulture);
            }
        }

        public static string FLOTTE_STUECK_BILD_ALT {
            get {
                return ResourceManager.GetString("FLOTTE_STUECK_BILD_ALT", resourceCulture);
            }
        }

        public static string FLOTTE_STUECK_RASTER_ALT {
            get {
                return ResourceManager.GetString("FLOTTE_STUECK_RASTER_ALT", resourceCulture);
            }
        }

        public static string FLOTTE_STUECK_RASTER_TITEL {
            get {
                return ResourceManager.GetString("FLOTTE_STUECK_RASTER_TITEL", resourceCulture);
            }
        }

        public static string FLOTTE_STUECK_TITEL {
            get {
                return ResourceManager.GetString("FLOTTE_STUECK_TITEL", resourceCulture);
            }
        }

        public static string FLOTTE_UEBERNAHME_FEHLER {
            get {
                return ResourceManager.GetString("FLOTTE_UEBERNAHME_FEHLER", resourceCulture);
            }
        }

        public static string FLOTTE_UEBERNAHME_HINW_BAND {
            get {
                return ResourceManager.GetString("FLOTTE_UEBERNAHME_HINW_BAND", resourceCulture);
            }
        }

        public static string FLOTTE_UEBERNAHME_HINW_BAND_AKTIV {
            get {
                return ResourceManager.GetString("FLOTTE_UEBERNAHME_HINW_BAND_AKTIV", resourceCulture);
            }
        }

        public static string FLOTTE_UEBERNAHME_HINW_BAND_ANGELEGT {
            get {
                return ResourceManager.GetString("FLOTTE_UEBERNAHME_HINW_BAND_ANGELEGT", resourceCulture);
            }
        }

        public static string FLOTTE_UEBERNAHME_HINW_BAND_NICHT_AKTIV {
            get {
                return ResourceManager.GetString("FLOTTE_UEBERNAHME_HINW_BAND_NICHT_AKTIV", resourceCulture);
            }
        }

        public static string FLOTTE_UEBERNAHME_HINW_KOSTEN {
            get {
                return ResourceManager.GetString("FLOTTE_UEBERNAHME_HINW_KOSTEN", resourceCulture);
            }
        }

        public static string FLOTTE_UEBERNAHME_HINW_KOSTEN_OHNE_KAPAZITAET {
            get {
                return ResourceManager.GetString("FLOTTE_UEBERNAHME_HINW_KOSTEN_OHNE_KAPAZITAET", resourceCulture);
            }
        }

        public static string FLOTTE_UEBERNAHME_HINW_SELBSTENTLADUNG {
            get {
                return ResourceManager.GetString("FLOTTE_UEBERNAHME_HINW_SELBSTENTLADUNG", resourceCulture);
            }
        }

        public static string FLOTTE_UEBERNAHME_HINW_VERSCHLEISS {
            get {
                return ResourceManager.GetString("FLOTTE_UEBERNAHME_HINW_VERSCHLEISS", resourceCulture);
            }
        }

        public static string FLOTTE_UEBERNAHME_HINW_VERSCHLEISS_VORGABE_BAND {
            get {
                return ResourceManager.GetString("FLOTTE_UEBERNAHME_HINW_VERSCHLEISS_VORGABE_BAND", resourceCulture);
            }
        }

        public static string FLOTTE_UEBERNAHME_HINW_VERSCHLEISS_VORGABE_ETA {
            get {
                return ResourceManager.GetString("FLOTTE_UEBERNAHME_HINW_VERSCHLEISS_VORGABE_ETA", resourceCulture);
            }
        }

        public static string FLOTTE_UEBERNAHME_KEINE_EINHEIT {
            get {
                return ResourceManager.GetString("FLOTTE_UEBERNAHME_KEINE_EINHEIT", resourceCulture);
            }
        }

        public static string FLOTTE_UEBERNAHME_KEIN_PROJEKT {
            get {
                return ResourceManager.GetString("FLOTTE_UEBERNAHME_KEIN_PROJEKT", resourceCulture);
            }
        }

        public static string FLOTTE_VERT_GRENZKOSTEN {
            get {
                return ResourceManager.GetString("FLOTTE_VERT_GRENZKOSTEN", resourceCulture);
            }
        }

        public static string FLOTTE_VERT_KAPAZITAET {
            get {
                return ResourceManager.GetString("FLOTTE_VERT_KAPAZITAET", resourceCulture);
            }
        }

        public static string FLOTTE_VERT_KASKADE {
            get {
                return ResourceManager.GetString("FLOTTE_VERT_KASKADE", resourceCulture);
            }
        }

        public static string FLOTTE_VGL_ABREGELUNG {
            get {
                return ResourceManager.GetString("FLOTTE_VGL_ABREGELUNG", resourceCulture);
            }
        }

        public static string FLOTTE_VGL_EINSPEISUNG {
            get {
                return ResourceManager.GetString("FLOTTE_VGL_EINSPEISUNG", resourceCulture);
            }
        }

        public static string FLOTTE_VGL_EINSPEISUNG_BATTERIE {
            get {
                return ResourceManager.GetString("FLOTTE_VGL_EINSPEISUNG_BATTERIE", resourceCulture);
            }
        }

        public static string FLOTTE_VGL_EINSPEISUNG_BHKW {
            get {
                return ResourceManager.GetString("FLOTTE_VGL_EINSPEISUNG_BHKW", resourceCulture);
            }
        }

        public static string FLOTTE_VGL_EINSPEISUNG_PV {
            get {
                return ResourceManager.GetString("FLOTTE_VGL_EINSPEISUNG_PV", resourceCulture);
            }
        }

        public static string FLOTTE_VGL_ENERGIEKOSTEN {
            get {
                return ResourceManager.GetString("FLOTTE_VGL_ENERGIEKOSTEN", resourceCulture);
            }
        }

        public static string FLOTTE_VGL_LEISTUNGSKOSTEN {
            get {
                return ResourceManager.GetString("FLOTTE_VGL_LEISTUNGSKOSTEN", resourceCulture);
            }
        }

        public static string FLOTTE_VGL_NETZBEZUG {
            get {
                return ResourceManager.GetString("FLOTTE_VGL_NETZBEZUG", resourceCulture);
            }
        }

        public static string FLOTTE_VGL_NULLZEILEN {
            get {
                return ResourceManager.GetString("FLOTTE_VGL_NULLZEILEN", resourceCulture);
            }
        }

        public static string FLOTTE_VGL_SPITZE {
            get {
                return ResourceManager.GetString("FLOTTE_VGL_SPITZE", resourceCulture);
            }
        }

        public static string FLOTTE_VGL_SP_DELTA {
            get {
                return ResourceManager.GetString("FLOTTE_VGL_SP_DELTA", resourceCulture);
            }
        }

        public static string FLOTTE_VGL_SP_EINHEIT {
            get {
                return ResourceManager.GetString("FLOTTE_VGL_SP_EINHEIT", resourceCulture);
            }
        }

        public static string FLOTTE_VGL_SP_KENNZAHL {
            get {
                return ResourceManager.GetString("FLOTTE_VGL_SP_KENNZAHL", resourceCulture);
            }
        }

        public static string FLOTTE_VGL_SP_MIT {
            get {
                return ResourceManager.GetString("FLOTTE_VGL_SP_MIT", resourceCulture);
            }
        }

        public static string FLOTTE_VGL_SP_OHNE {
            get {
                return ResourceManager.GetString("FLOTTE_VGL_SP_OHNE", resourceCulture);
            }
        }

        public static string FLOTTE_VGL_STROMRECHNUNG {
            get {
                return ResourceManager.GetString("FLOTTE_VGL_STROMRECHNUNG", resourceCulture);
            }
        }

        public static string FLOTTE_VGL_TITEL {
            get {
                return ResourceManager.GetString("FLOTTE_VGL_TITEL", resourceCulture);
            }
        }

        public static string FLOTTE_VGL_VERLUSTE {
            get {
                return ResourceManager.GetString("FLOTTE_VGL_VERLUSTE", resourceCulture);
            }
        }

        public static string FLOTTE_ZIEL_ARBITRAGE {
            get {
                return ResourceManager.GetString("FLOTTE_ZIEL_ARBITRAGE", resourceCulture);
            }
        }

        public static string FLOTTE_ZIEL_MULTIUSE {
            get {
                return ResourceManager.GetString("FLOTTE_ZIEL_MULTIUSE", resourceCulture);
            }
        }

        public static string FLOTTE_ZIEL_PEAKSHAVING {
            get {
                return ResourceManager.GetString("FLOTTE_ZIEL_PEAKSHAVING", resourceCulture);
            }
        }

        public static string FLOTTE_ZIEL_PVGREEDY {
            get {
                return ResourceManager.GetString("FLOTTE_ZIEL_PVGREEDY", resourceCulture);
            }
        }

        public static string FLOTTE_ZIEL_PVPLANUNG {
            get {
                return ResourceManager.GetString("FLOTTE_ZIEL_PVPLANUNG", resourceCulture);
            }
        }

        public static string FORTSCHRITT_ABBRECHEN {
            get {
                return ResourceManager.GetString("FORTSCHRITT_ABBRECHEN", resourceCulture);
            }
        }

        public static string FORTSCHRITT_LAEUFT {
            get {
                return ResourceManager.GetString("FORTSCHRITT_LAEUFT", resourceCulture);
            }
        }

        public static string FORTSCHRITT_PROZENT {
            get {
                return ResourceManager.GetString("FORTSCHRITT_PROZENT", resourceCulture);
            }
        }

        public static string FW_ANGABEN_HINWEIS {
            get {
                return ResourceManager.GetString("FW_ANGABEN_HINWEIS", resourceCulture);
            }
        }

        public static string FW_KOPIEREN {
            get {
                return ResourceManager.GetString("FW_KOPIEREN", resourceCulture);
            }
        }

        public static string FW_KOPIERT {
            get {
                return ResourceManager.GetString("FW_KOPIERT", resourceCulture);
            }
        }

        public static string FW_MAIL {
            get {
                return ResourceManager.GetString("FW_MAIL", resourceCulture);
            }
        }

        public static string FW_QA_ERKLAERUNG {
            get {
                return ResourceManager.GetString("FW_QA_ERKLAERUNG", resourceCulture);
            }
        }

        public static string FW_QA_FEHLER {
            get {
                return ResourceManager.GetString("FW_QA_FEHLER", resourceCulture);
            }
        }

        public static string FW_QA_NUR_WINDOWS {
            get {
                return ResourceManager.GetString("FW_QA_NUR_WINDOWS", resourceCulture);
            }
        }

        public static string FW_QA_SCHRITT_1 {
            get {
                return ResourceManager.GetString("FW_QA_SCHRITT_1", resourceCulture);
            }
        }

        public static string FW_QA_SCHRITT_2 {
            get {
                return ResourceManager.GetString("FW_QA_SCHRITT_2", resourceCulture);
            }
        }

        public static string FW_QA_SCHRITT_3 {
            get {
                return ResourceManager.GetString("FW_QA_SCHRITT_3", resourceCulture);
            }
        }

        public static string FW_QA_STARTEN {
            get {
                return ResourceManager.GetString("FW_QA_STARTEN", resourceCulture);
            }
        }

        public static string FW_SCHLIESSEN {
            get {
                return ResourceManager.GetString("FW_SCHLIESSEN", resourceCulture);
            }
        }

        public static string FW_SEITE_FEHLER {
            get {
                return ResourceManager.GetString("FW_SEITE_FEHLER", resourceCulture);
            }
        }

        public static string FW_SEITE_OEFFNEN {
            get {
                return ResourceManager.GetString("FW_SEITE_OEFFNEN", resourceCulture);
            }
        }

        public static string FW_SPERRE_LIZENZ {
            get {
                return ResourceManager.GetString("FW_SPERRE_LIZENZ", resourceCulture);
            }
        }

        public static string FW_SPERRE_TEST {
            get {
                return ResourceManager.GetString("FW_SPERRE_TEST", resourceCulture);
            }
        }

        public static string FW_TELEFON {
            get {
                return ResourceManager.GetString("FW_TELEFON", resourceCulture);
            }
        }

        public static string FW_TITEL {
            get {
                return ResourceManager.GetString("FW_TITEL", resourceCulture);
            }
        }

        public static string FW_ZEITEN {
            get {
                return ResourceManager.GetString("FW_ZEITEN", resourceCulture);
            }
        }

        public static string FW_ZONE_ANGABEN {
            get {
                return ResourceManager.GetString("FW_ZONE_ANGABEN", resourceCulture);
            }
        }

        public static string FW_ZONE_FERNWARTUNG {
            get {
                return ResourceManager.GetString("FW_ZONE_FERNWARTUNG", resourceCulture);
            }
        }

        public static string FW_ZONE_KONTAKT {
            get {
                return ResourceManager.GetString("FW_ZONE_KONTAKT", resourceCulture);
            }
        }

        public static string GANGLINIE_KEIN_DIAGRAMM {
            get {
                return ResourceManager.GetString("GANGLINIE_KEIN_DIAGRAMM", resourceCulture);
            }
        }

        public static string GANGL_UEBERSPRUNGEN_ZUGEORDNET {
            get {
                return ResourceManager.GetString("GANGL_UEBERSPRUNGEN_ZUGEORDNET", resourceCulture);
            }
        }

        public static string GANS_ALLE_ZEIGEN {
            get {
                return ResourceManager.GetString("GANS_ALLE_ZEIGEN", resourceCulture);
            }
        }

        public static string GANS_AUFBAU_AUSSEN {
            get {
                return ResourceManager.GetString("GANS_AUFBAU_AUSSEN", resourceCulture);
            }
        }

        public static string GANS_AUFBAU_INNEN {
            get {
                return ResourceManager.GetString("GANS_AUFBAU_INNEN", resourceCulture);
            }
        }

        public static string GANS_AUFBAU_LEGENDE {
            get {
                return ResourceManager.GetString("GANS_AUFBAU_LEGENDE", resourceCulture);
            }
        }

        public static string GANS_AUFBAU_OHNE_STUFEN {
            get {
                return ResourceManager.GetString("GANS_AUFBAU_OHNE_STUFEN", resourceCulture);
            }
        }

        public static string GANS_AUFBAU_OHNE_VORSCHLAG {
            get {
                return ResourceManager.GetString("GANS_AUFBAU_OHNE_VORSCHLAG", resourceCulture);
            }
        }

        public static string GANS_AUFBAU_SCHALTER {
            get {
                return ResourceManager.GetString("GANS_AUFBAU_SCHALTER", resourceCulture);
            }
        }

        public static string GANS_AUFBAU_TREFFER {
            get {
                return ResourceManager.GetString("GANS_AUFBAU_TREFFER", resourceCulture);
            }
        }

        public static string GANS_AUFBAU_ZAHL {
            get {
                return ResourceManager.GetString("GANS_AUFBAU_ZAHL", resourceCulture);
            }
        }

        public static string GANS_AUSBLENDEN {
            get {
                return ResourceManager.GetString("GANS_AUSBLENDEN", resourceCulture);
            }
        }

        public static string GANS_AUSKUNFT_U {
            get {
                return ResourceManager.GetString("GANS_AUSKUNFT_U", resourceCulture);
            }
        }

        public static string GANS_AUSKUNFT_ZONE {
            get {
                return ResourceManager.GetString("GANS_AUSKUNFT_ZONE", resourceCulture);
            }
        }

        public static string GANS_BAUTEILGRUPPEN {
            get {
                return ResourceManager.GetString("GANS_BAUTEILGRUPPEN", resourceCulture);
            }
        }

        public static string GANS_BAUTEILGRUPPE_ZAHL {
            get {
                return ResourceManager.GetString("GANS_BAUTEILGRUPPE_ZAHL", resourceCulture);
            }
        }

        public static string GANS_BEFUND_OHNE {
            get {
                return ResourceManager.GetString("GANS_BEFUND_OHNE", resourceCulture);
            }
        }

        public static string GANS_BEFUND_OHNE_VORSCHLAG {
            get {
                return ResourceManager.GetString("GANS_BEFUND_OHNE_VORSCHLAG", resourceCulture);
            }
        }

        public static string GANS_DATEIKOERPER {
            get {
                return ResourceManager.GetString("GANS_DATEIKOERPER", resourceCulture);
            }
        }

        public static string GANS_EINBLENDEN {
            get {
                return ResourceManager.GetString("GANS_EINBLENDEN", resourceCulture);
            }
        }

        public static string GANS_EXPORTMODELL {
            get {
                return ResourceManager.GetString("GANS_EXPORTMODELL", resourceCulture);
            }
        }

        public static string GANS_FARBMODUS {
            get {
                return ResourceManager.GetString("GANS_FARBMODUS", resourceCulture);
            }
        }

        public static string GANS_FARBMODUS_AUFBAU {
            get {
                return ResourceManager.GetString("GANS_FARBMODUS_AUFBAU", resourceCulture);
            }
        }

        public static string GANS_FARBMODUS_BEFUND {
            get {
                return ResourceManager.GetString("GANS_FARBMODUS_BEFUND", resourceCulture);
            }
        }

        public static string GANS_FARBMODUS_NUTZUNG {
            get {
                return ResourceManager.GetString("GANS_FARBMODUS_NUTZUNG", resourceCulture);
            }
        }

        public static string GANS_FARBMODUS_RAND {
            get {
                return ResourceManager.GetString("GANS_FARBMODUS_RAND", resourceCulture);
            }
        }

        public static string GANS_FARBMODUS_ZONEN {
            get {
                return ResourceManager.GetString("GANS_FARBMODUS_ZONEN", resourceCulture);
            }
        }

        public static string GANS_GVERMERK_DACHSCHRAEGE {
            get {
                return ResourceManager.GetString("GANS_GVERMERK_DACHSCHRAEGE", resourceCulture);
            }
        }

        public static string GANS_GVERMERK_FLAECHE {
            get {
                return ResourceManager.GetString("GANS_GVERMERK_FLAECHE", resourceCulture);
            }
        }

        public static string GANS_GVERMERK_GESCHOSSLAGE {
            get {
                return ResourceManager.GetString("GANS_GVERMERK_GESCHOSSLAGE", resourceCulture);
            }
        }

        public static string GANS_GVERMERK_KONVEX {
            get {
                return ResourceManager.GetString("GANS_GVERMERK_KONVEX", resourceCulture);
            }
        }

        public static string GANS_GVERMERK_SPLITTER {
            get {
                return ResourceManager.GetString("GANS_GVERMERK_SPLITTER", resourceCulture);
            }
        }

        public static string GANS_GVERMERK_STUFEN {
            get {
                return ResourceManager.GetString("GANS_GVERMERK_STUFEN", resourceCulture);
            }
        }

        public static string GANS_GVERMERK_UEBERLAPPUNG {
            get {
                return ResourceManager.GetString("GANS_GVERMERK_UEBERLAPPUNG", resourceCulture);
            }
        }

        public static string GANS_HERKUNFT_ABGELEITET {
            get {
                return ResourceManager.GetString("GANS_HERKUNFT_ABGELEITET", resourceCulture);
            }
        }

        public static string GANS_HERKUNFT_DATEI {
            get {
                return ResourceManager.GetString("GANS_HERKUNFT_DATEI", resourceCulture);
            }
        }

        public static string GANS_HERKUNFT_GRUNDRISS {
            get {
                return ResourceManager.GetString("GANS_HERKUNFT_GRUNDRISS", resourceCulture);
            }
        }

        public static string GANS_HERKUNFT_SCHEMATISCH {
            get {
                return ResourceManager.GetString("GANS_HERKUNFT_SCHEMATISCH", resourceCulture);
            }
        }

        public static string GANS_HERKUNFT_UMRISS {
            get {
                return ResourceManager.GetString("GANS_HERKUNFT_UMRISS", resourceCulture);
            }
        }

        public static string GANS_KENNZEICHEN {
            get {
                return ResourceManager.GetString("GANS_KENNZEICHEN", resourceCulture);
            }
        }

        public static string GANS_KENNZEICHEN_ABGELEITET {
            get {
                return ResourceManager.GetString("GANS_KENNZEICHEN_ABGELEITET", resourceCulture);
            }
        }

        public static string GANS_KENNZEICHEN_EXPORT {
            get {
                return ResourceManager.GetString("GANS_KENNZEICHEN_EXPORT", resourceCulture);
            }
        }

        public static string GANS_MARKE_TITEL {
            get {
                return ResourceManager.GetString("GANS_MARKE_TITEL", resourceCulture);
            }
        }

        public static string GANS_MODUS {
            get {
                return ResourceManager.GetString("GANS_MODUS", resourceCulture);
            }
        }

        public static string GANS_NUTZUNG_FEHLT {
            get {
                return ResourceManager.GetString("GANS_NUTZUNG_FEHLT", resourceCulture);
            }
        }

        public static string GANS_NUTZUNG_LEGENDE {
            get {
                return ResourceManager.GetString("GANS_NUTZUNG_LEGENDE", resourceCulture);
            }
        }

        public static string GANS_NUTZUNG_ZONEN {
            get {
                return ResourceManager.GetString("GANS_NUTZUNG_ZONEN", resourceCulture);
            }
        }

        public static string GANS_NUTZUNG_ZONEN_KOPF {
            get {
                return ResourceManager.GetString("GANS_NUTZUNG_ZONEN_KOPF", resourceCulture);
            }
        }

        public static string GANS_OHNE_BAUTEILBEZUG {
            get {
                return ResourceManager.GetString("GANS_OHNE_BAUTEILBEZUG", resourceCulture);
            }
        }

        public static string GANS_PRUEF_HERVOR {
            get {
                return ResourceManager.GetString("GANS_PRUEF_HERVOR", resourceCulture);
            }
        }

        public static string GANS_PRUEF_OHNE {
            get {
                return ResourceManager.GetString("GANS_PRUEF_OHNE", resourceCulture);
            }
        }

        public static string GANS_PRUEF_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("GANS_PRUEF_UEBERNEHMEN", resourceCulture);
            }
        }

        public static string GANS_PRUEF_UEBERNEHMEN_HINWEIS {
            get {
                return ResourceManager.GetString("GANS_PRUEF_UEBERNEHMEN_HINWEIS", resourceCulture);
            }
        }

        public static string GANS_PRUEF_VERWERFEN {
            get {
                return ResourceManager.GetString("GANS_PRUEF_VERWERFEN", resourceCulture);
            }
        }

        public static string GANS_PRUEF_VERWERFEN_HINWEIS {
            get {
                return ResourceManager.GetString("GANS_PRUEF_VERWERFEN_HINWEIS", resourceCulture);
            }
        }

        public static string GANS_PRUEF_VORSCHLAEGE {
            get {
                return ResourceManager.GetString("GANS_PRUEF_VORSCHLAEGE", resourceCulture);
            }
        }

        public static string GANS_PRUEF_ZAHL {
            get {
                return ResourceManager.GetString("GANS_PRUEF_ZAHL", resourceCulture);
            }
        }

        public static string GANS_RAEUME {
            get {
                return ResourceManager.GetString("GANS_RAEUME", resourceCulture);
            }
        }

        public static string GANS_RAND_BAUTEILKOERPER {
            get {
                return ResourceManager.GetString("GANS_RAND_BAUTEILKOERPER", resourceCulture);
            }
        }

        public static string GANS_RAND_FLAECHE {
            get {
                return ResourceManager.GetString("GANS_RAND_FLAECHE", resourceCulture);
            }
        }

        public static string GANS_RAND_KEINE {
            get {
                return ResourceManager.GetString("GANS_RAND_KEINE", resourceCulture);
            }
        }

        public static string GANS_RAND_LEGENDE {
            get {
                return ResourceManager.GetString("GANS_RAND_LEGENDE", resourceCulture);
            }
        }

        public static string GANS_RAND_NUR_LEGENDE {
            get {
                return ResourceManager.GetString("GANS_RAND_NUR_LEGENDE", resourceCulture);
            }
        }

        public static string GANS_RAND_OHNE_KLASSIFIKATION {
            get {
                return ResourceManager.GetString("GANS_RAND_OHNE_KLASSIFIKATION", resourceCulture);
            }
        }

        public static string GANS_RAND_R0 {
            get {
                return ResourceManager.GetString("GANS_RAND_R0", resourceCulture);
            }
        }

        public static string GANS_RAND_R1 {
            get {
                return ResourceManager.GetString("GANS_RAND_R1", resourceCulture);
            }
        }

        public static string GANS_RAND_R2 {
            get {
                return ResourceManager.GetString("GANS_RAND_R2", resourceCulture);
            }
        }

        public static string GANS_RAND_R3 {
            get {
                return ResourceManager.GetString("GANS_RAND_R3", resourceCulture);
            }
        }

        public static string GANS_RAND_R4 {
            get {
                return ResourceManager.GetString("GANS_RAND_R4", resourceCulture);
            }
        }

        public static string GANS_RAND_R5 {
            get {
                return ResourceManager.GetString("GANS_RAND_R5", resourceCulture);
            }
        }

        public static string GANS_RAND_R6 {
            get {
                return ResourceManager.GetString("GANS_RAND_R6", resourceCulture);
            }
        }

        public static string GANS_RAND_R7 {
            get {
                return ResourceManager.GetString("GANS_RAND_R7", resourceCulture);
            }
        }

        public static string GANS_RAND_SCHALTER {
            get {
                return ResourceManager.GetString("GANS_RAND_SCHALTER", resourceCulture);
            }
        }

        public static string GANS_RAND_TREFFER_BAUTEIL {
            get {
                return ResourceManager.GetString("GANS_RAND_TREFFER_BAUTEIL", resourceCulture);
            }
        }

        public static string GANS_RAND_TREFFER_RAUM {
            get {
                return ResourceManager.GetString("GANS_RAND_TREFFER_RAUM", resourceCulture);
            }
        }

        public static string GANS_RAND_ZU_GROSS {
            get {
                return ResourceManager.GetString("GANS_RAND_ZU_GROSS", resourceCulture);
            }
        }

        public static string GANS_RAUM_HERKUNFT {
            get {
                return ResourceManager.GetString("GANS_RAUM_HERKUNFT", resourceCulture);
            }
        }

        public static string GANS_STUFE_A {
            get {
                return ResourceManager.GetString("GANS_STUFE_A", resourceCulture);
            }
        }

        public static string GANS_STUFE_B {
            get {
                return ResourceManager.GetString("GANS_STUFE_B", resourceCulture);
            }
        }

        public static string GANS_STUFE_C {
            get {
                return ResourceManager.GetString("GANS_STUFE_C", resourceCulture);
            }
        }

        public static string GANS_STUFE_OHNE {
            get {
                return ResourceManager.GetString("GANS_STUFE_OHNE", resourceCulture);
            }
        }

        public static string GANS_STUFE_TRANSPARENT {
            get {
                return ResourceManager.GetString("GANS_STUFE_TRANSPARENT", resourceCulture);
            }
        }

        public static string GANS_VEREINFACHT {
            get {
                return ResourceManager.GetString("GANS_VEREINFACHT", resourceCulture);
            }
        }

        public static string GANS_VERMERK_BEZUGSEBENE_ANGENOMMEN {
            get {
                return ResourceManager.GetString("GANS_VERMERK_BEZUGSEBENE_ANGENOMMEN", resourceCulture);
            }
        }

        public static string GANS_VERMERK_BOGEN {
            get {
                return ResourceManager.GetString("GANS_VERMERK_BOGEN", resourceCulture);
            }
        }

        public static string GANS_VERMERK_LOCH {
            get {
                return ResourceManager.GetString("GANS_VERMERK_LOCH", resourceCulture);
            }
        }

        public static string GANS_VERMERK_MEHRSCHALE {
            get {
                return ResourceManager.GetString("GANS_VERMERK_MEHRSCHALE", resourceCulture);
            }
        }

        public static string GANS_VERMERK_OFFEN {
            get {
                return ResourceManager.GetString("GANS_VERMERK_OFFEN", resourceCulture);
            }
        }

        public static string GANS_VERMERK_OHNEBESCHNITT {
            get {
                return ResourceManager.GetString("GANS_VERMERK_OHNEBESCHNITT", resourceCulture);
            }
        }

        public static string GANS_VERMERK_UNEBEN {
            get {
                return ResourceManager.GetString("GANS_VERMERK_UNEBEN", resourceCulture);
            }
        }

        public static string GANS_VERMERK_VORGABEDICKE {
            get {
                return ResourceManager.GetString("GANS_VERMERK_VORGABEDICKE", resourceCulture);
            }
        }

        public static string GANS_VOLLST_AKTION_ANLEGEN {
            get {
                return ResourceManager.GetString("GANS_VOLLST_AKTION_ANLEGEN", resourceCulture);
            }
        }

        public static string FLOTTE_ERG_NUR_BEWERTET {
            get {
                return ResourceManager.GetString("FLOTTE_ERG_NUR_BEWERTET", resourceCulture);
            }
        }

        public static string FLOTTE_ERG_SIMULATION {
            get {
                return ResourceManager.GetString("FLOTTE_ERG_SIMULATION", resourceCulture);
            }
        }

        public static string KI_AKTION_FLOTTE_LAEUFT {
            get {
                return ResourceManager.GetString("KI_AKTION_FLOTTE_LAEUFT", resourceCulture);
            }
        }

        public static string KI_AKTION_SIM_FERTIG {
            get {
                return ResourceManager.GetString("KI_AKTION_SIM_FERTIG", resourceCulture);
            }
        }
    }
}
