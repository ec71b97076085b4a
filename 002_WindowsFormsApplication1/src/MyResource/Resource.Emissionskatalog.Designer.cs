namespace WindowsFormsApplication1.MyResource {
    
    
    public partial class Resource {
        
        public static string EF_ZEIGER_KLEINVERLUST {
            get {
                return ResourceManager.GetString("EF_ZEIGER_KLEINVERLUST", resourceCulture);
            }
        }
        
        public static string EF_ZEIGER_KNOTEN {
            get {
                return ResourceManager.GetString("EF_ZEIGER_KNOTEN", resourceCulture);
            }
        }
        
        public static string EF_ZEIGER_KOPPLUNG_QUELLE {
            get {
                return ResourceManager.GetString("EF_ZEIGER_KOPPLUNG_QUELLE", resourceCulture);
            }
        }
        
        public static string EF_ZEIGER_MENGE {
            get {
                return ResourceManager.GetString("EF_ZEIGER_MENGE", resourceCulture);
            }
        }
        
        public static string EF_ZEIGER_NICHT_ZUGEORDNET {
            get {
                return ResourceManager.GetString("EF_ZEIGER_NICHT_ZUGEORDNET", resourceCulture);
            }
        }
        
        public static string EF_ZEIGER_SOLARUEBERSCHUSS {
            get {
                return ResourceManager.GetString("EF_ZEIGER_SOLARUEBERSCHUSS", resourceCulture);
            }
        }
        
        public static string EF_ZEIGER_SORPTION {
            get {
                return ResourceManager.GetString("EF_ZEIGER_SORPTION", resourceCulture);
            }
        }
        
        public static string EF_ZEIGER_SPEICHER_AM_BUS {
            get {
                return ResourceManager.GetString("EF_ZEIGER_SPEICHER_AM_BUS", resourceCulture);
            }
        }
        
        public static string EF_ZEIGER_SPEICHER_VERLUST {
            get {
                return ResourceManager.GetString("EF_ZEIGER_SPEICHER_VERLUST", resourceCulture);
            }
        }
        
        public static string EF_ZEIGER_STROMSPEICHER {
            get {
                return ResourceManager.GetString("EF_ZEIGER_STROMSPEICHER", resourceCulture);
            }
        }
        
        public static string EF_ZEIGER_UEBER_SPEICHER {
            get {
                return ResourceManager.GetString("EF_ZEIGER_UEBER_SPEICHER", resourceCulture);
            }
        }
        
        public static string EF_ZEIGER_UMWELT {
            get {
                return ResourceManager.GetString("EF_ZEIGER_UMWELT", resourceCulture);
            }
        }
        
        public static string EGH_GRUPPE_ZEILE {
            get {
                return ResourceManager.GetString("EGH_GRUPPE_ZEILE", resourceCulture);
            }
        }

        public static string EIN_BERICHT_BTN_LOGO_ENTFERNEN {
            get {
                return ResourceManager.GetString("EIN_BERICHT_BTN_LOGO_ENTFERNEN", resourceCulture);
            }
        }

        public static string EIN_BERICHT_DLG_LOGO {
            get {
                return ResourceManager.GetString("EIN_BERICHT_DLG_LOGO", resourceCulture);
            }
        }

        public static string EIN_BERICHT_HINT_FIRMA {
            get {
                return ResourceManager.GetString("EIN_BERICHT_HINT_FIRMA", resourceCulture);
            }
        }

        public static string EIN_BERICHT_HINT_GEMEINSAM {
            get {
                return ResourceManager.GetString("EIN_BERICHT_HINT_GEMEINSAM", resourceCulture);
            }
        }

        public static string EIN_BERICHT_HINT_LOGO {
            get {
                return ResourceManager.GetString("EIN_BERICHT_HINT_LOGO", resourceCulture);
            }
        }

        public static string EIN_BERICHT_HINT_VORGABE {
            get {
                return ResourceManager.GetString("EIN_BERICHT_HINT_VORGABE", resourceCulture);
            }
        }

        public static string EIN_BERICHT_HINT_VORLAGENORDNER {
            get {
                return ResourceManager.GetString("EIN_BERICHT_HINT_VORLAGENORDNER", resourceCulture);
            }
        }

        public static string EIN_BERICHT_HINWEIS {
            get {
                return ResourceManager.GetString("EIN_BERICHT_HINWEIS", resourceCulture);
            }
        }

        public static string EIN_BERICHT_LBL_FIRMA {
            get {
                return ResourceManager.GetString("EIN_BERICHT_LBL_FIRMA", resourceCulture);
            }
        }

        public static string EIN_BERICHT_LBL_LOGO {
            get {
                return ResourceManager.GetString("EIN_BERICHT_LBL_LOGO", resourceCulture);
            }
        }

        public static string EIN_BERICHT_LBL_VORGABE_EXCEL {
            get {
                return ResourceManager.GetString("EIN_BERICHT_LBL_VORGABE_EXCEL", resourceCulture);
            }
        }

        public static string EIN_BERICHT_LBL_VORGABE_WORD {
            get {
                return ResourceManager.GetString("EIN_BERICHT_LBL_VORGABE_WORD", resourceCulture);
            }
        }

        public static string EIN_BERICHT_LBL_VORLAGENORDNER {
            get {
                return ResourceManager.GetString("EIN_BERICHT_LBL_VORLAGENORDNER", resourceCulture);
            }
        }

        public static string EIN_BERICHT_LOGO_FEHLT {
            get {
                return ResourceManager.GetString("EIN_BERICHT_LOGO_FEHLT", resourceCulture);
            }
        }

        public static string EIN_BERICHT_LOGO_FILTER {
            get {
                return ResourceManager.GetString("EIN_BERICHT_LOGO_FILTER", resourceCulture);
            }
        }

        public static string EIN_BERICHT_NICHT_VERFUEGBAR {
            get {
                return ResourceManager.GetString("EIN_BERICHT_NICHT_VERFUEGBAR", resourceCulture);
            }
        }

        public static string EIN_BERICHT_ORDNER_FEST {
            get {
                return ResourceManager.GetString("EIN_BERICHT_ORDNER_FEST", resourceCulture);
            }
        }

        public static string EIN_BERICHT_RUBRIK {
            get {
                return ResourceManager.GetString("EIN_BERICHT_RUBRIK", resourceCulture);
            }
        }

        public static string EMB_HINWEIS_AEQUIVALENT {
            get {
                return ResourceManager.GetString("EMB_HINWEIS_AEQUIVALENT", resourceCulture);
            }
        }
        
        public static string EMB_HINWEIS_FAKTOREN_UNVOLLSTAENDIG {
            get {
                return ResourceManager.GetString("EMB_HINWEIS_FAKTOREN_UNVOLLSTAENDIG", resourceCulture);
            }
        }
        
        public static string EMB_HINWEIS_KEINE_ERZEUGER {
            get {
                return ResourceManager.GetString("EMB_HINWEIS_KEINE_ERZEUGER", resourceCulture);
            }
        }
        
        public static string EMB_HINWEIS_REFKESSEL_OHNE_CO2 {
            get {
                return ResourceManager.GetString("EMB_HINWEIS_REFKESSEL_OHNE_CO2", resourceCulture);
            }
        }
        
        public static string EMB_HINWEIS_SUBSTITUTION_NUR_CO2 {
            get {
                return ResourceManager.GetString("EMB_HINWEIS_SUBSTITUTION_NUR_CO2", resourceCulture);
            }
        }
        
        public static string EMB_STUFE_BIOGEN {
            get {
                return ResourceManager.GetString("EMB_STUFE_BIOGEN", resourceCulture);
            }
        }
        
        public static string EMB_STUFE_ERGEBNIS {
            get {
                return ResourceManager.GetString("EMB_STUFE_ERGEBNIS", resourceCulture);
            }
        }
        
        public static string EMB_STUFE_KATALOG {
            get {
                return ResourceManager.GetString("EMB_STUFE_KATALOG", resourceCulture);
            }
        }
        
        public static string EMB_STUFE_NICHT_AUSFUEHRBAR {
            get {
                return ResourceManager.GetString("EMB_STUFE_NICHT_AUSFUEHRBAR", resourceCulture);
            }
        }
        
        public static string EMB_STUFE_REFKESSEL {
            get {
                return ResourceManager.GetString("EMB_STUFE_REFKESSEL", resourceCulture);
            }
        }
        
        public static string EMK_AKTIV {
            get {
                return ResourceManager.GetString("EMK_AKTIV", resourceCulture);
            }
        }
        
        public static string EMK_ART_ABWAEHLEN_FRAGE {
            get {
                return ResourceManager.GetString("EMK_ART_ABWAEHLEN_FRAGE", resourceCulture);
            }
        }
        
        public static string EMK_ART_BEARBEITEN {
            get {
                return ResourceManager.GetString("EMK_ART_BEARBEITEN", resourceCulture);
            }
        }
        
        public static string EMK_ART_DLG_BEARB {
            get {
                return ResourceManager.GetString("EMK_ART_DLG_BEARB", resourceCulture);
            }
        }
        
        public static string EMK_ART_DLG_NEU {
            get {
                return ResourceManager.GetString("EMK_ART_DLG_NEU", resourceCulture);
            }
        }
        
        public static string EMK_ART_F_EINHEIT {
            get {
                return ResourceManager.GetString("EMK_ART_F_EINHEIT", resourceCulture);
            }
        }
        
        public static string EMK_ART_F_GWP {
            get {
                return ResourceManager.GetString("EMK_ART_F_GWP", resourceCulture);
            }
        }
        
        public static string EMK_ART_F_KUERZEL {
            get {
                return ResourceManager.GetString("EMK_ART_F_KUERZEL", resourceCulture);
            }
        }
        
        public static string EMK_ART_F_NAME {
            get {
                return ResourceManager.GetString("EMK_ART_F_NAME", resourceCulture);
            }
        }
        
        public static string EMK_ART_F_QUELLE {
            get {
                return ResourceManager.GetString("EMK_ART_F_QUELLE", resourceCulture);
            }
        }
        
        public static string EMK_ART_GWP_UNGUELTIG {
            get {
                return ResourceManager.GetString("EMK_ART_GWP_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string EMK_ART_KUERZEL_LEER {
            get {
                return ResourceManager.GetString("EMK_ART_KUERZEL_LEER", resourceCulture);
            }
        }
        
        public static string EMK_ART_LOESCHEN {
            get {
                return ResourceManager.GetString("EMK_ART_LOESCHEN", resourceCulture);
            }
        }
        
        public static string EMK_ART_LOESCHEN_FRAGE {
            get {
                return ResourceManager.GetString("EMK_ART_LOESCHEN_FRAGE", resourceCulture);
            }
        }
        
        public static string EMK_ART_NEU {
            get {
                return ResourceManager.GetString("EMK_ART_NEU", resourceCulture);
            }
        }
        
        public static string EMK_ART_PFLICHT_HINWEIS {
            get {
                return ResourceManager.GetString("EMK_ART_PFLICHT_HINWEIS", resourceCulture);
            }
        }
        
        public static string EMK_GRP_ARTEN {
            get {
                return ResourceManager.GetString("EMK_GRP_ARTEN", resourceCulture);
            }
        }
        
        public static string EMK_GRP_WERTE {
            get {
                return ResourceManager.GetString("EMK_GRP_WERTE", resourceCulture);
            }
        }
        
        public static string EMK_GRP_WERTE_ART {
            get {
                return ResourceManager.GetString("EMK_GRP_WERTE_ART", resourceCulture);
            }
        }
        
        public static string EMK_GRUND_AENDERUNG_FEHLER {
            get {
                return ResourceManager.GetString("EMK_GRUND_AENDERUNG_FEHLER", resourceCulture);
            }
        }
        
        public static string EMK_GRUND_ART_FEHLT {
            get {
                return ResourceManager.GetString("EMK_GRUND_ART_FEHLT", resourceCulture);
            }
        }
        
        public static string EMK_GRUND_ART_NICHT_ANGELEGT {
            get {
                return ResourceManager.GetString("EMK_GRUND_ART_NICHT_ANGELEGT", resourceCulture);
            }
        }
        
        public static string EMK_GRUND_ART_NICHT_GELOESCHT {
            get {
                return ResourceManager.GetString("EMK_GRUND_ART_NICHT_GELOESCHT", resourceCulture);
            }
        }
        
        public static string EMK_GRUND_AUSGELIEFERT {
            get {
                return ResourceManager.GetString("EMK_GRUND_AUSGELIEFERT", resourceCulture);
            }
        }
        
        public static string EMK_GRUND_AUSLIEFERUNG {
            get {
                return ResourceManager.GetString("EMK_GRUND_AUSLIEFERUNG", resourceCulture);
            }
        }
        
        public static string EMK_GRUND_AUSLIEFERUNG_KATALOG {
            get {
                return ResourceManager.GetString("EMK_GRUND_AUSLIEFERUNG_KATALOG", resourceCulture);
            }
        }
        
        public static string EMK_GRUND_AUSWAHL_FEHLER {
            get {
                return ResourceManager.GetString("EMK_GRUND_AUSWAHL_FEHLER", resourceCulture);
            }
        }
        
        public static string EMK_GRUND_CO2_PFLICHT_AUSWAHL {
            get {
                return ResourceManager.GetString("EMK_GRUND_CO2_PFLICHT_AUSWAHL", resourceCulture);
            }
        }
        
        public static string EMK_GRUND_CO2_PFLICHT_LOESCHEN {
            get {
                return ResourceManager.GetString("EMK_GRUND_CO2_PFLICHT_LOESCHEN", resourceCulture);
            }
        }
        
        public static string EMK_GRUND_EINTRAG_OHNE_ZAHL {
            get {
                return ResourceManager.GetString("EMK_GRUND_EINTRAG_OHNE_ZAHL", resourceCulture);
            }
        }
        
        public static string EMK_GRUND_KEINE_ART {
            get {
                return ResourceManager.GetString("EMK_GRUND_KEINE_ART", resourceCulture);
            }
        }
        
        public static string EMK_GRUND_KEIN_WERT {
            get {
                return ResourceManager.GetString("EMK_GRUND_KEIN_WERT", resourceCulture);
            }
        }
        
        public static string EMK_GRUND_KUERZEL_LEER {
            get {
                return ResourceManager.GetString("EMK_GRUND_KUERZEL_LEER", resourceCulture);
            }
        }
        
        public static string EMK_GRUND_KUERZEL_VERGEBEN {
            get {
                return ResourceManager.GetString("EMK_GRUND_KUERZEL_VERGEBEN", resourceCulture);
            }
        }
        
        public static string EMK_GRUND_OHNE_TRAEGER {
            get {
                return ResourceManager.GetString("EMK_GRUND_OHNE_TRAEGER", resourceCulture);
            }
        }
        
        public static string EMK_GRUND_OHNE_ZAHL {
            get {
                return ResourceManager.GetString("EMK_GRUND_OHNE_ZAHL", resourceCulture);
            }
        }
        
        public static string EMK_GRUND_UEBERNAHME_FEHLER {
            get {
                return ResourceManager.GetString("EMK_GRUND_UEBERNAHME_FEHLER", resourceCulture);
            }
        }
        
        public static string EMK_GRUND_WERTE_HAENGEN {
            get {
                return ResourceManager.GetString("EMK_GRUND_WERTE_HAENGEN", resourceCulture);
            }
        }
        
        public static string EMK_GRUND_WERT_FEHLT {
            get {
                return ResourceManager.GetString("EMK_GRUND_WERT_FEHLT", resourceCulture);
            }
        }
        
        public static string EMK_GRUND_WERT_NICHT_ANGELEGT {
            get {
                return ResourceManager.GetString("EMK_GRUND_WERT_NICHT_ANGELEGT", resourceCulture);
            }
        }
        
        public static string EMK_GRUND_WERT_NICHT_GELOESCHT {
            get {
                return ResourceManager.GetString("EMK_GRUND_WERT_NICHT_GELOESCHT", resourceCulture);
            }
        }
        
        public static string EMK_HINWEIS_TRAEGER {
            get {
                return ResourceManager.GetString("EMK_HINWEIS_TRAEGER", resourceCulture);
            }
        }
        
        public static string EMK_HINWEIS_VERWALTUNG {
            get {
                return ResourceManager.GetString("EMK_HINWEIS_VERWALTUNG", resourceCulture);
            }
        }
        
        public static string EMK_JA {
            get {
                return ResourceManager.GetString("EMK_JA", resourceCulture);
            }
        }
        
        public static string EMK_KONTEXT_TRAEGER {
            get {
                return ResourceManager.GetString("EMK_KONTEXT_TRAEGER", resourceCulture);
            }
        }
        
        public static string EMK_KONTEXT_VERWALTUNG {
            get {
                return ResourceManager.GetString("EMK_KONTEXT_VERWALTUNG", resourceCulture);
            }
        }
        
        public static string EMK_MODUS {
            get {
                return ResourceManager.GetString("EMK_MODUS", resourceCulture);
            }
        }
        
        public static string EMK_MODUS_CO2 {
            get {
                return ResourceManager.GetString("EMK_MODUS_CO2", resourceCulture);
            }
        }
        
        public static string EMK_MODUS_CO2E {
            get {
                return ResourceManager.GetString("EMK_MODUS_CO2E", resourceCulture);
            }
        }
        
        public static string EMK_MODUS_ORT {
            get {
                return ResourceManager.GetString("EMK_MODUS_ORT", resourceCulture);
            }
        }
        
        public static string EMK_NEIN {
            get {
                return ResourceManager.GetString("EMK_NEIN", resourceCulture);
            }
        }
        
        public static string EMK_QUELLE_PROJEKTWERT {
            get {
                return ResourceManager.GetString("EMK_QUELLE_PROJEKTWERT", resourceCulture);
            }
        }
        
        public static string EMK_QUELLE_TRAEGERSPALTE {
            get {
                return ResourceManager.GetString("EMK_QUELLE_TRAEGERSPALTE", resourceCulture);
            }
        }
        
        public static string EMK_SP_AKTIV {
            get {
                return ResourceManager.GetString("EMK_SP_AKTIV", resourceCulture);
            }
        }
        
        public static string EMK_SP_AUSWAHL {
            get {
                return ResourceManager.GetString("EMK_SP_AUSWAHL", resourceCulture);
            }
        }
        
        public static string EMK_SP_AUSWAHL_KOPF {
            get {
                return ResourceManager.GetString("EMK_SP_AUSWAHL_KOPF", resourceCulture);
            }
        }
        
        public static string EMK_SP_CO2E {
            get {
                return ResourceManager.GetString("EMK_SP_CO2E", resourceCulture);
            }
        }
        
        public static string EMK_SP_EINHEIT {
            get {
                return ResourceManager.GetString("EMK_SP_EINHEIT", resourceCulture);
            }
        }
        
        public static string EMK_SP_GWP {
            get {
                return ResourceManager.GetString("EMK_SP_GWP", resourceCulture);
            }
        }
        
        public static string EMK_SP_KUERZEL {
            get {
                return ResourceManager.GetString("EMK_SP_KUERZEL", resourceCulture);
            }
        }
        
        public static string EMK_SP_NAME {
            get {
                return ResourceManager.GetString("EMK_SP_NAME", resourceCulture);
            }
        }
        
        public static string EMK_SP_QUELLE {
            get {
                return ResourceManager.GetString("EMK_SP_QUELLE", resourceCulture);
            }
        }
        
        public static string EMK_SP_WAHL {
            get {
                return ResourceManager.GetString("EMK_SP_WAHL", resourceCulture);
            }
        }
        
        public static string EMK_SP_WERT {
            get {
                return ResourceManager.GetString("EMK_SP_WERT", resourceCulture);
            }
        }
        
        public static string EMK_TIP_AUSLIEFERUNG {
            get {
                return ResourceManager.GetString("EMK_TIP_AUSLIEFERUNG", resourceCulture);
            }
        }
        
        public static string EMK_TIP_PFLICHT {
            get {
                return ResourceManager.GetString("EMK_TIP_PFLICHT", resourceCulture);
            }
        }
        
        public static string EMK_TIP_UNVERAENDERLICH {
            get {
                return ResourceManager.GetString("EMK_TIP_UNVERAENDERLICH", resourceCulture);
            }
        }
        
        public static string EMK_TITEL {
            get {
                return ResourceManager.GetString("EMK_TITEL", resourceCulture);
            }
        }
        
        public static string EMK_TRAEGER {
            get {
                return ResourceManager.GetString("EMK_TRAEGER", resourceCulture);
            }
        }
        
        public static string EMK_UEBERNAHME_LEER {
            get {
                return ResourceManager.GetString("EMK_UEBERNAHME_LEER", resourceCulture);
            }
        }
        
        public static string EMK_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("EMK_UEBERNEHMEN", resourceCulture);
            }
        }
        
        public static string EMK_VORLAGE {
            get {
                return ResourceManager.GetString("EMK_VORLAGE", resourceCulture);
            }
        }
        
        public static string EMK_WERT_BEARBEITEN {
            get {
                return ResourceManager.GetString("EMK_WERT_BEARBEITEN", resourceCulture);
            }
        }
        
        public static string EMK_WERT_CO2E {
            get {
                return ResourceManager.GetString("EMK_WERT_CO2E", resourceCulture);
            }
        }
        
        public static string EMK_WERT_DLG_BEARB {
            get {
                return ResourceManager.GetString("EMK_WERT_DLG_BEARB", resourceCulture);
            }
        }
        
        public static string EMK_WERT_DLG_NEU {
            get {
                return ResourceManager.GetString("EMK_WERT_DLG_NEU", resourceCulture);
            }
        }
        
        public static string EMK_WERT_F_TEXT {
            get {
                return ResourceManager.GetString("EMK_WERT_F_TEXT", resourceCulture);
            }
        }
        
        public static string EMK_WERT_F_WERT {
            get {
                return ResourceManager.GetString("EMK_WERT_F_WERT", resourceCulture);
            }
        }
        
        public static string EMK_WERT_LOESCHEN {
            get {
                return ResourceManager.GetString("EMK_WERT_LOESCHEN", resourceCulture);
            }
        }
        
        public static string EMK_WERT_LOESCHEN_FRAGE {
            get {
                return ResourceManager.GetString("EMK_WERT_LOESCHEN_FRAGE", resourceCulture);
            }
        }
        
        public static string EMK_WERT_NEU {
            get {
                return ResourceManager.GetString("EMK_WERT_NEU", resourceCulture);
            }
        }
        
        public static string EMK_WERT_UNGUELTIG {
            get {
                return ResourceManager.GetString("EMK_WERT_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string EMK_WERT_UNVERAENDERLICH {
            get {
                return ResourceManager.GetString("EMK_WERT_UNVERAENDERLICH", resourceCulture);
            }
        }
        
        public static string EMK_WERT_VORLAGE {
            get {
                return ResourceManager.GetString("EMK_WERT_VORLAGE", resourceCulture);
            }
        }
        
        public static string EMQ_HERKUNFT_BRENNSTOFFKATALOG {
            get {
                return ResourceManager.GetString("EMQ_HERKUNFT_BRENNSTOFFKATALOG", resourceCulture);
            }
        }
        
        public static string EMQ_HERKUNFT_KEIN_FAKTOR {
            get {
                return ResourceManager.GetString("EMQ_HERKUNFT_KEIN_FAKTOR", resourceCulture);
            }
        }
        
        public static string EMQ_HERKUNFT_OHNE_STROMTRAEGER {
            get {
                return ResourceManager.GetString("EMQ_HERKUNFT_OHNE_STROMTRAEGER", resourceCulture);
            }
        }
        
        public static string EMQ_HERKUNFT_TRAEGER {
            get {
                return ResourceManager.GetString("EMQ_HERKUNFT_TRAEGER", resourceCulture);
            }
        }
        
        public static string EMQ_HERKUNFT_VORGABE_STROMMIX {
            get {
                return ResourceManager.GetString("EMQ_HERKUNFT_VORGABE_STROMMIX", resourceCulture);
            }
        }
        
        public static string EMQ_HERKUNFT_VORGABE_WAERME {
            get {
                return ResourceManager.GetString("EMQ_HERKUNFT_VORGABE_WAERME", resourceCulture);
            }
        }
        
        public static string EMQ_NICHT_LESBAR {
            get {
                return ResourceManager.GetString("EMQ_NICHT_LESBAR", resourceCulture);
            }
        }
        
        public static string EMQ_QUELLE_BRENNSTOFFKATALOG {
            get {
                return ResourceManager.GetString("EMQ_QUELLE_BRENNSTOFFKATALOG", resourceCulture);
            }
        }
        
        public static string EMQ_QUELLE_EMISSIONSKATALOG {
            get {
                return ResourceManager.GetString("EMQ_QUELLE_EMISSIONSKATALOG", resourceCulture);
            }
        }
        
        public static string EMQ_QUELLE_PROJEKTWERT {
            get {
                return ResourceManager.GetString("EMQ_QUELLE_PROJEKTWERT", resourceCulture);
            }
        }
        
        public static string EMQ_QUELLE_TRAEGERSPALTE {
            get {
                return ResourceManager.GetString("EMQ_QUELLE_TRAEGERSPALTE", resourceCulture);
            }
        }
        
        public static string EMQ_WAS_BRENNSTOFF {
            get {
                return ResourceManager.GetString("EMQ_WAS_BRENNSTOFF", resourceCulture);
            }
        }
        
        public static string EMQ_WAS_FAKTOR {
            get {
                return ResourceManager.GetString("EMQ_WAS_FAKTOR", resourceCulture);
            }
        }
        
        public static string EMQ_WAS_FAKTOR_WAERME {
            get {
                return ResourceManager.GetString("EMQ_WAS_FAKTOR_WAERME", resourceCulture);
            }
        }
        
        public static string EMQ_WAS_KATALOGTRAEGER {
            get {
                return ResourceManager.GetString("EMQ_WAS_KATALOGTRAEGER", resourceCulture);
            }
        }
        
        public static string EMQ_WAS_STROMTRAEGER {
            get {
                return ResourceManager.GetString("EMQ_WAS_STROMTRAEGER", resourceCulture);
            }
        }
        
        public static string EMQ_WAS_WAERMETRAEGER {
            get {
                return ResourceManager.GetString("EMQ_WAS_WAERMETRAEGER", resourceCulture);
            }
        }
        
        public static string ENERGIEBILANZ_TEILER {
            get {
                return ResourceManager.GetString("ENERGIEBILANZ_TEILER", resourceCulture);
            }
        }
        
        public static string ENERGIEBILANZ_TEILER_HINWEIS {
            get {
                return ResourceManager.GetString("ENERGIEBILANZ_TEILER_HINWEIS", resourceCulture);
            }
        }
        
        public static string ENTW_AUSNAHMEN_FEHLT {
            get {
                return ResourceManager.GetString("ENTW_AUSNAHMEN_FEHLT", resourceCulture);
            }
        }
        
        public static string ENTW_AUS_NICHT_AKTIV {
            get {
                return ResourceManager.GetString("ENTW_AUS_NICHT_AKTIV", resourceCulture);
            }
        }
        
        public static string ENTW_AUS_STARTARGUMENT {
            get {
                return ResourceManager.GetString("ENTW_AUS_STARTARGUMENT", resourceCulture);
            }
        }
        
        public static string ENTW_AUS_UMGEBUNG {
            get {
                return ResourceManager.GetString("ENTW_AUS_UMGEBUNG", resourceCulture);
            }
        }
        
        public static string ENTW_DIAGNOSE_KOPIERT {
            get {
                return ResourceManager.GetString("ENTW_DIAGNOSE_KOPIERT", resourceCulture);
            }
        }
        
        public static string ENTW_EIN_FRAGE {
            get {
                return ResourceManager.GetString("ENTW_EIN_FRAGE", resourceCulture);
            }
        }
        
        public static string ENTW_EIN_GESPERRT {
            get {
                return ResourceManager.GetString("ENTW_EIN_GESPERRT", resourceCulture);
            }
        }
        
        public static string ENTW_MARKE {
            get {
                return ResourceManager.GetString("ENTW_MARKE", resourceCulture);
            }
        }
        
        public static string ENTW_OEFFNEN_FEHLER {
            get {
                return ResourceManager.GetString("ENTW_OEFFNEN_FEHLER", resourceCulture);
            }
        }
        
        public static string ENTW_ORDNER_FEHLT {
            get {
                return ResourceManager.GetString("ENTW_ORDNER_FEHLT", resourceCulture);
            }
        }
        
        public static string ENTW_QUELLE_EINSTELLUNG {
            get {
                return ResourceManager.GetString("ENTW_QUELLE_EINSTELLUNG", resourceCulture);
            }
        }
        
        public static string ENTW_QUELLE_GESPERRT {
            get {
                return ResourceManager.GetString("ENTW_QUELLE_GESPERRT", resourceCulture);
            }
        }
        
        public static string ENTW_QUELLE_KEINE {
            get {
                return ResourceManager.GetString("ENTW_QUELLE_KEINE", resourceCulture);
            }
        }
        
        public static string ENTW_QUELLE_STARTARGUMENT {
            get {
                return ResourceManager.GetString("ENTW_QUELLE_STARTARGUMENT", resourceCulture);
            }
        }
        
        public static string ENTW_QUELLE_UMGEBUNG {
            get {
                return ResourceManager.GetString("ENTW_QUELLE_UMGEBUNG", resourceCulture);
            }
        }
        
        public static string ENTW_STUFE_ANWENDER {
            get {
                return ResourceManager.GetString("ENTW_STUFE_ANWENDER", resourceCulture);
            }
        }
        
        public static string ENTW_STUFE_ENTWICKLER {
            get {
                return ResourceManager.GetString("ENTW_STUFE_ENTWICKLER", resourceCulture);
            }
        }
        
        public static string ENTW_TITEL {
            get {
                return ResourceManager.GetString("ENTW_TITEL", resourceCulture);
            }
        }
        
        public static string ENTW_TITELZUSATZ {
            get {
                return ResourceManager.GetString("ENTW_TITELZUSATZ", resourceCulture);
            }
        }
        
        public static string ENTW_WEBWERKZEUGE_NICHT {
            get {
                return ResourceManager.GetString("ENTW_WEBWERKZEUGE_NICHT", resourceCulture);
            }
        }
        
        public static string ERA_AUSWERTUNG_FEHLGESCHLAGEN {
            get {
                return ResourceManager.GetString("ERA_AUSWERTUNG_FEHLGESCHLAGEN", resourceCulture);
            }
        }
        
        public static string ERGC_FEHLER_LOESCHEN {
            get {
                return ResourceManager.GetString("ERGC_FEHLER_LOESCHEN", resourceCulture);
            }
        }
        
        public static string ERGC_FEHLER_SPEICHERN {
            get {
                return ResourceManager.GetString("ERGC_FEHLER_SPEICHERN", resourceCulture);
            }
        }
        
        public static string ERK_HERLEITUNG {
            get {
                return ResourceManager.GetString("ERK_HERLEITUNG", resourceCulture);
            }
        }
        
        public static string ERK_INFO {
            get {
                return ResourceManager.GetString("ERK_INFO", resourceCulture);
            }
        }
        
        public static string ERK_JA {
            get {
                return ResourceManager.GetString("ERK_JA", resourceCulture);
            }
        }
        
        public static string ERK_LBL_ERSATZ {
            get {
                return ResourceManager.GetString("ERK_LBL_ERSATZ", resourceCulture);
            }
        }
        
        public static string ERK_LBL_RESTWERT {
            get {
                return ResourceManager.GetString("ERK_LBL_RESTWERT", resourceCulture);
            }
        }
        
        public static string ERK_LEER {
            get {
                return ResourceManager.GetString("ERK_LEER", resourceCulture);
            }
        }
        
        public static string ERK_NEIN {
            get {
                return ResourceManager.GetString("ERK_NEIN", resourceCulture);
            }
        }
        
        public static string ERK_WIE_BISHER {
            get {
                return ResourceManager.GetString("ERK_WIE_BISHER", resourceCulture);
            }
        }
        
        public static string ERP_A_AW_OPAK_NICHT_POSITIV {
            get {
                return ResourceManager.GetString("ERP_A_AW_OPAK_NICHT_POSITIV", resourceCulture);
            }
        }
        
        public static string ERP_A_IW_NICHT_POSITIV {
            get {
                return ResourceManager.GetString("ERP_A_IW_NICHT_POSITIV", resourceCulture);
            }
        }
        
        public static string ERP_BAUTEILFLAECHE {
            get {
                return ResourceManager.GetString("ERP_BAUTEILFLAECHE", resourceCulture);
            }
        }
        
        public static string ERP_FENSTERWIDERSTAND {
            get {
                return ResourceManager.GetString("ERP_FENSTERWIDERSTAND", resourceCulture);
            }
        }
    }
}
