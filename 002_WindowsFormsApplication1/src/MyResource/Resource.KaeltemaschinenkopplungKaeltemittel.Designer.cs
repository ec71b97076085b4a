namespace WindowsFormsApplication1.MyResource {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    public partial class Resource {
        
        public static string KMK_RKW_HINWEIS_KEINS {
            get {
                return ResourceManager.GetString("KMK_RKW_HINWEIS_KEINS", resourceCulture);
            }
        }
        
        public static string KMK_RKW_HINWEIS_LUFT {
            get {
                return ResourceManager.GetString("KMK_RKW_HINWEIS_LUFT", resourceCulture);
            }
        }
        
        public static string KMK_RKW_HINWEIS_R744_ADIABAT {
            get {
                return ResourceManager.GetString("KMK_RKW_HINWEIS_R744_ADIABAT", resourceCulture);
            }
        }
        
        public static string KMK_RKW_HINWEIS_R744_KEINS {
            get {
                return ResourceManager.GetString("KMK_RKW_HINWEIS_R744_KEINS", resourceCulture);
            }
        }
        
        public static string KMK_RKW_HINWEIS_R744_KUEHLTURM {
            get {
                return ResourceManager.GetString("KMK_RKW_HINWEIS_R744_KUEHLTURM", resourceCulture);
            }
        }
        
        public static string KMK_RKW_HINWEIS_R744_TROCKEN {
            get {
                return ResourceManager.GetString("KMK_RKW_HINWEIS_R744_TROCKEN", resourceCulture);
            }
        }
        
        public static string KMK_RKW_HINWEIS_VENTILATOR {
            get {
                return ResourceManager.GetString("KMK_RKW_HINWEIS_VENTILATOR", resourceCulture);
            }
        }
        
        public static string KMK_RKW_HINWEIS_WAHL {
            get {
                return ResourceManager.GetString("KMK_RKW_HINWEIS_WAHL", resourceCulture);
            }
        }
        
        public static string KMK_RKW_KATALOG_LEER {
            get {
                return ResourceManager.GetString("KMK_RKW_KATALOG_LEER", resourceCulture);
            }
        }
        
        public static string KMK_RKW_KEINS {
            get {
                return ResourceManager.GetString("KMK_RKW_KEINS", resourceCulture);
            }
        }
        
        public static string KMK_RKW_KNOPF_NEU {
            get {
                return ResourceManager.GetString("KMK_RKW_KNOPF_NEU", resourceCulture);
            }
        }
        
        public static string KMK_RKW_LABEL {
            get {
                return ResourceManager.GetString("KMK_RKW_LABEL", resourceCulture);
            }
        }
        
        public static string KMK_RKW_MSG_UNGESPEICHERT {
            get {
                return ResourceManager.GetString("KMK_RKW_MSG_UNGESPEICHERT", resourceCulture);
            }
        }
        
        public static string KMK_RKW_MSG_VERWALTUNG_NICHT {
            get {
                return ResourceManager.GetString("KMK_RKW_MSG_VERWALTUNG_NICHT", resourceCulture);
            }
        }
        
        public static string KMK_RKW_PROJEKTKOPIE {
            get {
                return ResourceManager.GetString("KMK_RKW_PROJEKTKOPIE", resourceCulture);
            }
        }
        
        public static string KMK_WRG_ART_ANGEHOBEN {
            get {
                return ResourceManager.GetString("KMK_WRG_ART_ANGEHOBEN", resourceCulture);
            }
        }
        
        public static string KMK_WRG_ART_DECKEL {
            get {
                return ResourceManager.GetString("KMK_WRG_ART_DECKEL", resourceCulture);
            }
        }
        
        public static string KMK_WRG_ART_FREI {
            get {
                return ResourceManager.GetString("KMK_WRG_ART_FREI", resourceCulture);
            }
        }
        
        public static string KMK_WRG_ART_OHNE {
            get {
                return ResourceManager.GetString("KMK_WRG_ART_OHNE", resourceCulture);
            }
        }
        
        public static string KMK_WRG_EINLEITUNG {
            get {
                return ResourceManager.GetString("KMK_WRG_EINLEITUNG", resourceCulture);
            }
        }
        
        public static string KMK_WRG_GRENZLEISTUNGSZAHL {
            get {
                return ResourceManager.GetString("KMK_WRG_GRENZLEISTUNGSZAHL", resourceCulture);
            }
        }
        
        public static string KMK_WRG_GRENZLEISTUNGSZAHL_ERL {
            get {
                return ResourceManager.GetString("KMK_WRG_GRENZLEISTUNGSZAHL_ERL", resourceCulture);
            }
        }
        
        public static string KMK_WRG_HINWEIS_SYSTEMVARIANTE {
            get {
                return ResourceManager.GetString("KMK_WRG_HINWEIS_SYSTEMVARIANTE", resourceCulture);
            }
        }
        
        public static string KMK_WRG_HOCHDRUCK {
            get {
                return ResourceManager.GetString("KMK_WRG_HOCHDRUCK", resourceCulture);
            }
        }
        
        public static string KMK_WRG_HOCHDRUCK_ERL {
            get {
                return ResourceManager.GetString("KMK_WRG_HOCHDRUCK_ERL", resourceCulture);
            }
        }
        
        public static string KMK_WRG_LEISTUNG {
            get {
                return ResourceManager.GetString("KMK_WRG_LEISTUNG", resourceCulture);
            }
        }
        
        public static string KMK_WRG_LEISTUNG_ERL {
            get {
                return ResourceManager.GetString("KMK_WRG_LEISTUNG_ERL", resourceCulture);
            }
        }
        
        public static string KMK_WRG_SPALTE_ART {
            get {
                return ResourceManager.GetString("KMK_WRG_SPALTE_ART", resourceCulture);
            }
        }
        
        public static string KMK_WRG_SPALTE_EER {
            get {
                return ResourceManager.GetString("KMK_WRG_SPALTE_EER", resourceCulture);
            }
        }
        
        public static string KMK_WRG_SPALTE_HOCHDRUCK {
            get {
                return ResourceManager.GetString("KMK_WRG_SPALTE_HOCHDRUCK", resourceCulture);
            }
        }
        
        public static string KMK_WRG_SPALTE_LUFT {
            get {
                return ResourceManager.GetString("KMK_WRG_SPALTE_LUFT", resourceCulture);
            }
        }
        
        public static string KMK_WRG_SPALTE_WAERME {
            get {
                return ResourceManager.GetString("KMK_WRG_SPALTE_WAERME", resourceCulture);
            }
        }
        
        public static string KMK_WRG_TITEL {
            get {
                return ResourceManager.GetString("KMK_WRG_TITEL", resourceCulture);
            }
        }
        
        public static string KMK_WRG_UEBERSCHUSS {
            get {
                return ResourceManager.GetString("KMK_WRG_UEBERSCHUSS", resourceCulture);
            }
        }
        
        public static string KMK_WRG_UEBERSCHUSS_LUFT {
            get {
                return ResourceManager.GetString("KMK_WRG_UEBERSCHUSS_LUFT", resourceCulture);
            }
        }
        
        public static string KMK_WRG_UEBERSCHUSS_LUFT_ERL {
            get {
                return ResourceManager.GetString("KMK_WRG_UEBERSCHUSS_LUFT_ERL", resourceCulture);
            }
        }
        
        public static string KMK_WRG_UEBERSCHUSS_SPEICHER {
            get {
                return ResourceManager.GetString("KMK_WRG_UEBERSCHUSS_SPEICHER", resourceCulture);
            }
        }
        
        public static string KMK_WRG_UEBERSCHUSS_SPEICHER_ERL {
            get {
                return ResourceManager.GetString("KMK_WRG_UEBERSCHUSS_SPEICHER_ERL", resourceCulture);
            }
        }
        
        public static string KMK_WRG_VORGABE_HOCHDRUCK {
            get {
                return ResourceManager.GetString("KMK_WRG_VORGABE_HOCHDRUCK", resourceCulture);
            }
        }
        
        public static string KMK_WRG_VORGABE_LEISTUNG {
            get {
                return ResourceManager.GetString("KMK_WRG_VORGABE_LEISTUNG", resourceCulture);
            }
        }
        
        public static string KMK_WRG_VORSCHAU {
            get {
                return ResourceManager.GetString("KMK_WRG_VORSCHAU", resourceCulture);
            }
        }
        
        public static string KMK_WRG_VORSCHAU_ERL {
            get {
                return ResourceManager.GetString("KMK_WRG_VORSCHAU_ERL", resourceCulture);
            }
        }
        
        public static string KMK_WRG_VORSCHAU_OHNE_SENKE {
            get {
                return ResourceManager.GetString("KMK_WRG_VORSCHAU_OHNE_SENKE", resourceCulture);
            }
        }
        
        public static string KMK_WRG_VORSCHLAG {
            get {
                return ResourceManager.GetString("KMK_WRG_VORSCHLAG", resourceCulture);
            }
        }
        
        public static string KMK_WRG_VORSCHLAG_ART_BHKW {
            get {
                return ResourceManager.GetString("KMK_WRG_VORSCHLAG_ART_BHKW", resourceCulture);
            }
        }
        
        public static string KMK_WRG_VORSCHLAG_ART_ELEKTRO {
            get {
                return ResourceManager.GetString("KMK_WRG_VORSCHLAG_ART_ELEKTRO", resourceCulture);
            }
        }
        
        public static string KMK_WRG_VORSCHLAG_ART_FERNWAERME {
            get {
                return ResourceManager.GetString("KMK_WRG_VORSCHLAG_ART_FERNWAERME", resourceCulture);
            }
        }
        
        public static string KMK_WRG_VORSCHLAG_ART_KESSEL {
            get {
                return ResourceManager.GetString("KMK_WRG_VORSCHLAG_ART_KESSEL", resourceCulture);
            }
        }
        
        public static string KMK_WRG_VORSCHLAG_ART_WP {
            get {
                return ResourceManager.GetString("KMK_WRG_VORSCHLAG_ART_WP", resourceCulture);
            }
        }
        
        public static string KMK_WRG_VORSCHLAG_BHKW {
            get {
                return ResourceManager.GetString("KMK_WRG_VORSCHLAG_BHKW", resourceCulture);
            }
        }
        
        public static string KMK_WRG_VORSCHLAG_ELEKTRO {
            get {
                return ResourceManager.GetString("KMK_WRG_VORSCHLAG_ELEKTRO", resourceCulture);
            }
        }
        
        public static string KMK_WRG_VORSCHLAG_FERNWAERME {
            get {
                return ResourceManager.GetString("KMK_WRG_VORSCHLAG_FERNWAERME", resourceCulture);
            }
        }
        
        public static string KMK_WRG_VORSCHLAG_GEKLEMMT {
            get {
                return ResourceManager.GetString("KMK_WRG_VORSCHLAG_GEKLEMMT", resourceCulture);
            }
        }
        
        public static string KMK_WRG_VORSCHLAG_JAZ {
            get {
                return ResourceManager.GetString("KMK_WRG_VORSCHLAG_JAZ", resourceCulture);
            }
        }
        
        public static string KMK_WRG_VORSCHLAG_KEINER {
            get {
                return ResourceManager.GetString("KMK_WRG_VORSCHLAG_KEINER", resourceCulture);
            }
        }
        
        public static string KMK_WRG_VORSCHLAG_KESSEL {
            get {
                return ResourceManager.GetString("KMK_WRG_VORSCHLAG_KESSEL", resourceCulture);
            }
        }
        
        public static string KMK_WRG_VORSCHLAG_KOPF {
            get {
                return ResourceManager.GetString("KMK_WRG_VORSCHLAG_KOPF", resourceCulture);
            }
        }
        
        public static string KMK_WRG_VORSCHLAG_OHNE_ERZEUGER {
            get {
                return ResourceManager.GetString("KMK_WRG_VORSCHLAG_OHNE_ERZEUGER", resourceCulture);
            }
        }
        
        public static string KMK_WRG_VORSCHLAG_OHNE_NUTZUNGSGRAD {
            get {
                return ResourceManager.GetString("KMK_WRG_VORSCHLAG_OHNE_NUTZUNGSGRAD", resourceCulture);
            }
        }
        
        public static string KMK_WRG_VORSCHLAG_OHNE_PREIS {
            get {
                return ResourceManager.GetString("KMK_WRG_VORSCHLAG_OHNE_PREIS", resourceCulture);
            }
        }
        
        public static string KMK_WRG_VORSCHLAG_OHNE_SIMULATION {
            get {
                return ResourceManager.GetString("KMK_WRG_VORSCHLAG_OHNE_SIMULATION", resourceCulture);
            }
        }
        
        public static string KMK_WRG_VORSCHLAG_OHNE_STROMPREIS {
            get {
                return ResourceManager.GetString("KMK_WRG_VORSCHLAG_OHNE_STROMPREIS", resourceCulture);
            }
        }
        
        public static string KMK_WRG_VORSCHLAG_OHNE_TRAEGER {
            get {
                return ResourceManager.GetString("KMK_WRG_VORSCHLAG_OHNE_TRAEGER", resourceCulture);
            }
        }
        
        public static string KMK_WRG_VORSCHLAG_RUECKFALL {
            get {
                return ResourceManager.GetString("KMK_WRG_VORSCHLAG_RUECKFALL", resourceCulture);
            }
        }
        
        public static string KMK_WRG_VORSCHLAG_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("KMK_WRG_VORSCHLAG_UEBERNEHMEN", resourceCulture);
            }
        }
        
        public static string KMT_EINLEITUNG {
            get {
                return ResourceManager.GetString("KMT_EINLEITUNG", resourceCulture);
            }
        }
        
        public static string KMT_FRAGE_LOESCHEN {
            get {
                return ResourceManager.GetString("KMT_FRAGE_LOESCHEN", resourceCulture);
            }
        }
        
        public static string KMT_FUNDSTELLEN {
            get {
                return ResourceManager.GetString("KMT_FUNDSTELLEN", resourceCulture);
            }
        }
        
        public static string KMT_GELOESCHT {
            get {
                return ResourceManager.GetString("KMT_GELOESCHT", resourceCulture);
            }
        }
        
        public static string KMT_GRUPPE_GEMISCH {
            get {
                return ResourceManager.GetString("KMT_GRUPPE_GEMISCH", resourceCulture);
            }
        }
        
        public static string KMT_GRUPPE_HFCKW {
            get {
                return ResourceManager.GetString("KMT_GRUPPE_HFCKW", resourceCulture);
            }
        }
        
        public static string KMT_GRUPPE_HFKW {
            get {
                return ResourceManager.GetString("KMT_GRUPPE_HFKW", resourceCulture);
            }
        }
        
        public static string KMT_GRUPPE_HFO {
            get {
                return ResourceManager.GetString("KMT_GRUPPE_HFO", resourceCulture);
            }
        }
        
        public static string KMT_GRUPPE_NATUERLICH {
            get {
                return ResourceManager.GetString("KMT_GRUPPE_NATUERLICH", resourceCulture);
            }
        }
        
        public static string KMT_GRUPPE_SONSTIGE {
            get {
                return ResourceManager.GetString("KMT_GRUPPE_SONSTIGE", resourceCulture);
            }
        }
        
        public static string KMT_JA {
            get {
                return ResourceManager.GetString("KMT_JA", resourceCulture);
            }
        }
        
        public static string KMT_KEINE_ANGABE {
            get {
                return ResourceManager.GetString("KMT_KEINE_ANGABE", resourceCulture);
            }
        }
        
        public static string KMT_LEER {
            get {
                return ResourceManager.GetString("KMT_LEER", resourceCulture);
            }
        }
        
        public static string KMT_LESEMODUS {
            get {
                return ResourceManager.GetString("KMT_LESEMODUS", resourceCulture);
            }
        }
        
        public static string KMT_LOESCHEN {
            get {
                return ResourceManager.GetString("KMT_LOESCHEN", resourceCulture);
            }
        }
        
        public static string KMT_MENUE {
            get {
                return ResourceManager.GetString("KMT_MENUE", resourceCulture);
            }
        }
        
        public static string KMT_MSG_CODE_BELEGT {
            get {
                return ResourceManager.GetString("KMT_MSG_CODE_BELEGT", resourceCulture);
            }
        }
        
        public static string KMT_MSG_CODE_UNGUELTIG {
            get {
                return ResourceManager.GetString("KMT_MSG_CODE_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string KMT_MSG_CODE_VERWENDET {
            get {
                return ResourceManager.GetString("KMT_MSG_CODE_VERWENDET", resourceCulture);
            }
        }
        
        public static string KMT_MSG_GWP_UNGUELTIG {
            get {
                return ResourceManager.GetString("KMT_MSG_GWP_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string KMT_MSG_SATZ_FEHLT {
            get {
                return ResourceManager.GetString("KMT_MSG_SATZ_FEHLT", resourceCulture);
            }
        }
        
        public static string KMT_MSG_TABELLE_FEHLT {
            get {
                return ResourceManager.GetString("KMT_MSG_TABELLE_FEHLT", resourceCulture);
            }
        }
        
        public static string KMT_MSG_TEXT_ZU_LANG {
            get {
                return ResourceManager.GetString("KMT_MSG_TEXT_ZU_LANG", resourceCulture);
            }
        }
        
        public static string KMT_MSG_VERWENDET {
            get {
                return ResourceManager.GetString("KMT_MSG_VERWENDET", resourceCulture);
            }
        }
        
        public static string KMT_MSG_WERTEMENGE {
            get {
                return ResourceManager.GetString("KMT_MSG_WERTEMENGE", resourceCulture);
            }
        }
        
        public static string KMT_NEIN {
            get {
                return ResourceManager.GetString("KMT_NEIN", resourceCulture);
            }
        }
        
        public static string KMT_NEU {
            get {
                return ResourceManager.GetString("KMT_NEU", resourceCulture);
            }
        }
        
        public static string KMT_NICHT_VERFUEGBAR {
            get {
                return ResourceManager.GetString("KMT_NICHT_VERFUEGBAR", resourceCulture);
            }
        }
        
        public static string KMT_PFAS_BESTANDTEIL {
            get {
                return ResourceManager.GetString("KMT_PFAS_BESTANDTEIL", resourceCulture);
            }
        }
        
        public static string KMT_PFAS_KEIN {
            get {
                return ResourceManager.GetString("KMT_PFAS_KEIN", resourceCulture);
            }
        }
        
        public static string KMT_PFAS_PFAS {
            get {
                return ResourceManager.GetString("KMT_PFAS_PFAS", resourceCulture);
            }
        }
        
        public static string KMT_SATZ_NEU {
            get {
                return ResourceManager.GetString("KMT_SATZ_NEU", resourceCulture);
            }
        }
        
        public static string KMT_SCHLIESSEN {
            get {
                return ResourceManager.GetString("KMT_SCHLIESSEN", resourceCulture);
            }
        }
        
        public static string KMT_SP_BEZEICHNUNG {
            get {
                return ResourceManager.GetString("KMT_SP_BEZEICHNUNG", resourceCulture);
            }
        }
        
        public static string KMT_SP_CODE {
            get {
                return ResourceManager.GetString("KMT_SP_CODE", resourceCulture);
            }
        }
        
        public static string KMT_SP_FGAS {
            get {
                return ResourceManager.GetString("KMT_SP_FGAS", resourceCulture);
            }
        }
        
        public static string KMT_SP_GRUPPE {
            get {
                return ResourceManager.GetString("KMT_SP_GRUPPE", resourceCulture);
            }
        }
        
        public static string KMT_SP_GWP {
            get {
                return ResourceManager.GetString("KMT_SP_GWP", resourceCulture);
            }
        }
        
        public static string KMT_SP_GWP_QUELLE {
            get {
                return ResourceManager.GetString("KMT_SP_GWP_QUELLE", resourceCulture);
            }
        }
        
        public static string KMT_SP_NATUERLICH {
            get {
                return ResourceManager.GetString("KMT_SP_NATUERLICH", resourceCulture);
            }
        }
        
        public static string KMT_SP_PFAS {
            get {
                return ResourceManager.GetString("KMT_SP_PFAS", resourceCulture);
            }
        }
        
        public static string KMT_SP_QUELLE {
            get {
                return ResourceManager.GetString("KMT_SP_QUELLE", resourceCulture);
            }
        }
        
        public static string KMT_SP_SICHERHEIT {
            get {
                return ResourceManager.GetString("KMT_SP_SICHERHEIT", resourceCulture);
            }
        }
        
        public static string KMT_SP_SORTIERUNG {
            get {
                return ResourceManager.GetString("KMT_SP_SORTIERUNG", resourceCulture);
            }
        }
        
        public static string KMT_SP_STATUS {
            get {
                return ResourceManager.GetString("KMT_SP_STATUS", resourceCulture);
            }
        }
        
        public static string KMT_STATUS_ABGEKUENDIGT {
            get {
                return ResourceManager.GetString("KMT_STATUS_ABGEKUENDIGT", resourceCulture);
            }
        }
        
        public static string KMT_STATUS_GESICHERT {
            get {
                return ResourceManager.GetString("KMT_STATUS_GESICHERT", resourceCulture);
            }
        }
        
        public static string KMT_STATUS_PROGNOSE {
            get {
                return ResourceManager.GetString("KMT_STATUS_PROGNOSE", resourceCulture);
            }
        }
        
        public static string KMT_STATUS_VORLAEUFIG {
            get {
                return ResourceManager.GetString("KMT_STATUS_VORLAEUFIG", resourceCulture);
            }
        }
        
        public static string KMT_TITEL {
            get {
                return ResourceManager.GetString("KMT_TITEL", resourceCulture);
            }
        }
        
        public static string KMT_UNBEKANNT {
            get {
                return ResourceManager.GetString("KMT_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string KMT_UNBENUTZT {
            get {
                return ResourceManager.GetString("KMT_UNBENUTZT", resourceCulture);
            }
        }
        
        public static string KMT_VERWENDUNG {
            get {
                return ResourceManager.GetString("KMT_VERWENDUNG", resourceCulture);
            }
        }
        
        public static string KM_ANLAGE_ANZAHL_UNGUELTIG {
            get {
                return ResourceManager.GetString("KM_ANLAGE_ANZAHL_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string KM_ANLAGE_FEHLT {
            get {
                return ResourceManager.GetString("KM_ANLAGE_FEHLT", resourceCulture);
            }
        }
        
        public static string KM_ANLAGE_HILFSSTROM_UNGUELTIG {
            get {
                return ResourceManager.GetString("KM_ANLAGE_HILFSSTROM_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string KM_ANLAGE_NAME_LEER {
            get {
                return ResourceManager.GetString("KM_ANLAGE_NAME_LEER", resourceCulture);
            }
        }
        
        public static string KM_ANLAGE_VORLAUF_UNGUELTIG {
            get {
                return ResourceManager.GetString("KM_ANLAGE_VORLAUF_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string KM_ANL_BTN_VERWALTUNG {
            get {
                return ResourceManager.GetString("KM_ANL_BTN_VERWALTUNG", resourceCulture);
            }
        }
        
        public static string KM_ANL_MSG_UNGESPEICHERT {
            get {
                return ResourceManager.GetString("KM_ANL_MSG_UNGESPEICHERT", resourceCulture);
            }
        }
        
        public static string KM_ANL_MSG_VERWALTUNG_NICHT {
            get {
                return ResourceManager.GetString("KM_ANL_MSG_VERWALTUNG_NICHT", resourceCulture);
            }
        }
        
        public static string KM_ANL_TYPKENNFELDER_ALLE {
            get {
                return ResourceManager.GetString("KM_ANL_TYPKENNFELDER_ALLE", resourceCulture);
            }
        }
        
        public static string KM_ANL_TYPKENNFELDER_STATUS {
            get {
                return ResourceManager.GetString("KM_ANL_TYPKENNFELDER_STATUS", resourceCulture);
            }
        }
        
        public static string KM_AUSK_AUSSEN {
            get {
                return ResourceManager.GetString("KM_AUSK_AUSSEN", resourceCulture);
            }
        }
        
        public static string KM_AUSK_HINWEIS {
            get {
                return ResourceManager.GetString("KM_AUSK_HINWEIS", resourceCulture);
            }
        }
        
        public static string KM_AUSK_LASTGRAD {
            get {
                return ResourceManager.GetString("KM_AUSK_LASTGRAD", resourceCulture);
            }
        }
        
        public static string KM_AUSK_PUNKT {
            get {
                return ResourceManager.GetString("KM_AUSK_PUNKT", resourceCulture);
            }
        }
        
        public static string KM_AUSK_RAND {
            get {
                return ResourceManager.GetString("KM_AUSK_RAND", resourceCulture);
            }
        }
        
        public static string KM_AUSK_RECHNEN {
            get {
                return ResourceManager.GetString("KM_AUSK_RECHNEN", resourceCulture);
            }
        }
        
        public static string KM_AUSK_SP_KAELTE {
            get {
                return ResourceManager.GetString("KM_AUSK_SP_KAELTE", resourceCulture);
            }
        }
        
        public static string KM_AUSK_SP_LASTGRAD_MASCHINE {
            get {
                return ResourceManager.GetString("KM_AUSK_SP_LASTGRAD_MASCHINE", resourceCulture);
            }
        }
        
        public static string KM_AUSK_SP_LEISTUNGSAUFNAHME {
            get {
                return ResourceManager.GetString("KM_AUSK_SP_LEISTUNGSAUFNAHME", resourceCulture);
            }
        }
        
        public static string KM_AUSK_SP_RUECKKUEHL {
            get {
                return ResourceManager.GetString("KM_AUSK_SP_RUECKKUEHL", resourceCulture);
            }
        }
        
        public static string KM_AUSK_TAKT {
            get {
                return ResourceManager.GetString("KM_AUSK_TAKT", resourceCulture);
            }
        }
        
        public static string KM_BILD_ACHSE_G {
            get {
                return ResourceManager.GetString("KM_BILD_ACHSE_G", resourceCulture);
            }
        }
        
        public static string KM_BILD_ACHSE_LASTGRAD {
            get {
                return ResourceManager.GetString("KM_BILD_ACHSE_LASTGRAD", resourceCulture);
            }
        }
        
        public static string KM_BILD_TEILLAST {
            get {
                return ResourceManager.GetString("KM_BILD_TEILLAST", resourceCulture);
            }
        }
        
        public static string KM_BTN_KURVE_TYPKENNFELD {
            get {
                return ResourceManager.GetString("KM_BTN_KURVE_TYPKENNFELD", resourceCulture);
            }
        }
        
        public static string KM_BTN_SKALIEREN {
            get {
                return ResourceManager.GetString("KM_BTN_SKALIEREN", resourceCulture);
            }
        }
        
        public static string KM_BTN_TEILLASTPUNKTE {
            get {
                return ResourceManager.GetString("KM_BTN_TEILLASTPUNKTE", resourceCulture);
            }
        }
        
        public static string KM_BTN_TYPKENNFELDER {
            get {
                return ResourceManager.GetString("KM_BTN_TYPKENNFELDER", resourceCulture);
            }
        }
        
        public static string KM_CHK_OHNE_TYPKENNFELDER {
            get {
                return ResourceManager.GetString("KM_CHK_OHNE_TYPKENNFELDER", resourceCulture);
            }
        }
        
        public static string KM_EINHEIT_KG {
            get {
                return ResourceManager.GetString("KM_EINHEIT_KG", resourceCulture);
            }
        }
        
        public static string KM_FK_ERKLAER {
            get {
                return ResourceManager.GetString("KM_FK_ERKLAER", resourceCulture);
            }
        }
        
        public static string KM_FK_GRUPPE {
            get {
                return ResourceManager.GetString("KM_FK_GRUPPE", resourceCulture);
            }
        }
        
        public static string KM_FK_HERKUNFT_DATENBLATT {
            get {
                return ResourceManager.GetString("KM_FK_HERKUNFT_DATENBLATT", resourceCulture);
            }
        }
        
        public static string KM_FK_HERKUNFT_VORGABE {
            get {
                return ResourceManager.GetString("KM_FK_HERKUNFT_VORGABE", resourceCulture);
            }
        }
        
        public static string KM_FK_VORSCHAU {
            get {
                return ResourceManager.GetString("KM_FK_VORSCHAU", resourceCulture);
            }
        }
        
        public static string KM_FK_VORSCHAU_OHNE {
            get {
                return ResourceManager.GetString("KM_FK_VORSCHAU_OHNE", resourceCulture);
            }
        }
        
        public static string KM_FK_VORSCHAU_ZEILE {
            get {
                return ResourceManager.GetString("KM_FK_VORSCHAU_ZEILE", resourceCulture);
            }
        }
        
        public static string KM_FRAGE_LOESCHEN {
            get {
                return ResourceManager.GetString("KM_FRAGE_LOESCHEN", resourceCulture);
            }
        }
        
        public static string KM_FRAGE_TYPKENNFELDER {
            get {
                return ResourceManager.GetString("KM_FRAGE_TYPKENNFELDER", resourceCulture);
            }
        }
        
        public static string KM_GERAETEART_ABSORPTION {
            get {
                return ResourceManager.GetString("KM_GERAETEART_ABSORPTION", resourceCulture);
            }
        }
        
        public static string KM_GERAETEART_AUS_RUECKKUEHLUNG {
            get {
                return ResourceManager.GetString("KM_GERAETEART_AUS_RUECKKUEHLUNG", resourceCulture);
            }
        }
        
        public static string KM_GERAETEART_KWS_FREIKUEHLUNG {
            get {
                return ResourceManager.GetString("KM_GERAETEART_KWS_FREIKUEHLUNG", resourceCulture);
            }
        }
        
        public static string KM_GERAETEART_KWS_LUFT {
            get {
                return ResourceManager.GetString("KM_GERAETEART_KWS_LUFT", resourceCulture);
            }
        }
        
        public static string KM_GERAETEART_KWS_WASSER {
            get {
                return ResourceManager.GetString("KM_GERAETEART_KWS_WASSER", resourceCulture);
            }
        }
        
        public static string KM_GERAETEART_MULTISPLIT {
            get {
                return ResourceManager.GetString("KM_GERAETEART_MULTISPLIT", resourceCulture);
            }
        }
        
        public static string KM_GERAETEART_SPLIT {
            get {
                return ResourceManager.GetString("KM_GERAETEART_SPLIT", resourceCulture);
            }
        }
        
        public static string KM_GERAETEART_VRF {
            get {
                return ResourceManager.GetString("KM_GERAETEART_VRF", resourceCulture);
            }
        }
        
        public static string KM_GRUPPE_KENNLINIE {
            get {
                return ResourceManager.GetString("KM_GRUPPE_KENNLINIE", resourceCulture);
            }
        }
        
        public static string KM_HERKUNFT_AUSLIEFERUNG {
            get {
                return ResourceManager.GetString("KM_HERKUNFT_AUSLIEFERUNG", resourceCulture);
            }
        }
        
        public static string KM_HERKUNFT_EIGEN {
            get {
                return ResourceManager.GetString("KM_HERKUNFT_EIGEN", resourceCulture);
            }
        }
        
        public static string KM_HERKUNFT_TYPKENNFELD {
            get {
                return ResourceManager.GetString("KM_HERKUNFT_TYPKENNFELD", resourceCulture);
            }
        }
        
        public static string KM_HILFSSTROM_LEER {
            get {
                return ResourceManager.GetString("KM_HILFSSTROM_LEER", resourceCulture);
            }
        }
        
        public static string KM_IMP_ANGABE_UNGUELTIG {
            get {
                return ResourceManager.GetString("KM_IMP_ANGABE_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string KM_IMP_BEZUG_NENNPUNKT {
            get {
                return ResourceManager.GetString("KM_IMP_BEZUG_NENNPUNKT", resourceCulture);
            }
        }
        
        public static string KM_IMP_BEZUG_PUNKT {
            get {
                return ResourceManager.GetString("KM_IMP_BEZUG_PUNKT", resourceCulture);
            }
        }
        
        public static string KM_IMP_COPPER_BESCHREIBUNG {
            get {
                return ResourceManager.GetString("KM_IMP_COPPER_BESCHREIBUNG", resourceCulture);
            }
        }
        
        public static string KM_IMP_COPPER_KEIN_OBJEKT {
            get {
                return ResourceManager.GetString("KM_IMP_COPPER_KEIN_OBJEKT", resourceCulture);
            }
        }
        
        public static string KM_IMP_COPPER_MODELL {
            get {
                return ResourceManager.GetString("KM_IMP_COPPER_MODELL", resourceCulture);
            }
        }
    }
}
