namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {
        public static string BK_KOSTEN_SP_GRUNDPREIS {
            get {
                return ResourceManager.GetString("BK_KOSTEN_SP_GRUNDPREIS", resourceCulture);
            }
        }
        public static string BK_KOSTEN_SP_HEIZWERT {
            get {
                return ResourceManager.GetString("BK_KOSTEN_SP_HEIZWERT", resourceCulture);
            }
        }
        public static string BK_KOSTEN_SP_KOMPONENTE {
            get {
                return ResourceManager.GetString("BK_KOSTEN_SP_KOMPONENTE", resourceCulture);
            }
        }
        public static string BK_KOSTEN_SP_LEISTUNGSPREIS {
            get {
                return ResourceManager.GetString("BK_KOSTEN_SP_LEISTUNGSPREIS", resourceCulture);
            }
        }
        public static string BK_KOSTEN_SP_NOX {
            get {
                return ResourceManager.GetString("BK_KOSTEN_SP_NOX", resourceCulture);
            }
        }
        public static string BK_KOSTEN_SP_SO2 {
            get {
                return ResourceManager.GetString("BK_KOSTEN_SP_SO2", resourceCulture);
            }
        }
        public static string BK_KOSTEN_SP_SUMME {
            get {
                return ResourceManager.GetString("BK_KOSTEN_SP_SUMME", resourceCulture);
            }
        }
        public static string BK_KOSTEN_SP_TRAEGER {
            get {
                return ResourceManager.GetString("BK_KOSTEN_SP_TRAEGER", resourceCulture);
            }
        }
        public static string BK_KOSTEN_STAND {
            get {
                return ResourceManager.GetString("BK_KOSTEN_STAND", resourceCulture);
            }
        }
        public static string BK_KOSTEN_STATUS {
            get {
                return ResourceManager.GetString("BK_KOSTEN_STATUS", resourceCulture);
            }
        }
        public static string BK_KOSTEN_STATUS_NICHT_VERBAUT {
            get {
                return ResourceManager.GetString("BK_KOSTEN_STATUS_NICHT_VERBAUT", resourceCulture);
            }
        }
        public static string BK_KOSTEN_SUMME {
            get {
                return ResourceManager.GetString("BK_KOSTEN_SUMME", resourceCulture);
            }
        }
        public static string BK_KOSTEN_TRAEGER_FEHLT {
            get {
                return ResourceManager.GetString("BK_KOSTEN_TRAEGER_FEHLT", resourceCulture);
            }
        }
        public static string BK_KOSTEN_TRAEGER_FEHLZEILE {
            get {
                return ResourceManager.GetString("BK_KOSTEN_TRAEGER_FEHLZEILE", resourceCulture);
            }
        }
        public static string BK_KOSTEN_TRAEGER_FEHLZEILE_HINT {
            get {
                return ResourceManager.GetString("BK_KOSTEN_TRAEGER_FEHLZEILE_HINT", resourceCulture);
            }
        }
        public static string BK_KOSTEN_TRAEGER_HI0 {
            get {
                return ResourceManager.GetString("BK_KOSTEN_TRAEGER_HI0", resourceCulture);
            }
        }
        public static string BK_KOSTEN_TRAEGER_HINT {
            get {
                return ResourceManager.GetString("BK_KOSTEN_TRAEGER_HINT", resourceCulture);
            }
        }
        public static string BK_KOSTEN_TRAEGER_KEINE {
            get {
                return ResourceManager.GetString("BK_KOSTEN_TRAEGER_KEINE", resourceCulture);
            }
        }
        public static string BK_KOSTEN_TRAEGER_UNGEPFLEGT {
            get {
                return ResourceManager.GetString("BK_KOSTEN_TRAEGER_UNGEPFLEGT", resourceCulture);
            }
        }
        public static string BK_KOSTEN_ZUSCHUSS {
            get {
                return ResourceManager.GetString("BK_KOSTEN_ZUSCHUSS", resourceCulture);
            }
        }
        public static string BK_LBL_BEZEICHNER {
            get {
                return ResourceManager.GetString("BK_LBL_BEZEICHNER", resourceCulture);
            }
        }
        public static string BK_LBL_DETAILVARIANTE_KEINE {
            get {
                return ResourceManager.GetString("BK_LBL_DETAILVARIANTE_KEINE", resourceCulture);
            }
        }
        public static string BK_LBL_DETAILVARIANTE_ZURUECK {
            get {
                return ResourceManager.GetString("BK_LBL_DETAILVARIANTE_ZURUECK", resourceCulture);
            }
        }
        public static string BK_LBL_KEINE_UNTERSCHIEDE {
            get {
                return ResourceManager.GetString("BK_LBL_KEINE_UNTERSCHIEDE", resourceCulture);
            }
        }
        public static string BK_LBL_KOMPONENTEN_DIFF {
            get {
                return ResourceManager.GetString("BK_LBL_KOMPONENTEN_DIFF", resourceCulture);
            }
        }
        public static string BK_LBL_KOMPONENTEN_STAMM {
            get {
                return ResourceManager.GetString("BK_LBL_KOMPONENTEN_STAMM", resourceCulture);
            }
        }
        public static string BK_LBL_KOMPONENTEN_VERGLEICH {
            get {
                return ResourceManager.GetString("BK_LBL_KOMPONENTEN_VERGLEICH", resourceCulture);
            }
        }
        public static string BK_LBL_LEGENDE_ABWEICHUNG {
            get {
                return ResourceManager.GetString("BK_LBL_LEGENDE_ABWEICHUNG", resourceCulture);
            }
        }
        public static string BK_LBL_NICHT_SIMULIERT {
            get {
                return ResourceManager.GetString("BK_LBL_NICHT_SIMULIERT", resourceCulture);
            }
        }
        public static string BK_LBL_NUR_UNTERSCHIEDE {
            get {
                return ResourceManager.GetString("BK_LBL_NUR_UNTERSCHIEDE", resourceCulture);
            }
        }
        public static string BK_LBL_PROJEKTWAHL {
            get {
                return ResourceManager.GetString("BK_LBL_PROJEKTWAHL", resourceCulture);
            }
        }
        public static string BK_LBL_SIMULIERT_AM {
            get {
                return ResourceManager.GetString("BK_LBL_SIMULIERT_AM", resourceCulture);
            }
        }
        public static string BK_LBL_STAMM {
            get {
                return ResourceManager.GetString("BK_LBL_STAMM", resourceCulture);
            }
        }
        public static string BK_LBL_STAMM_KURZ {
            get {
                return ResourceManager.GetString("BK_LBL_STAMM_KURZ", resourceCulture);
            }
        }
        public static string BK_LBL_VARIANTEN_GEKAPPT {
            get {
                return ResourceManager.GetString("BK_LBL_VARIANTEN_GEKAPPT", resourceCulture);
            }
        }
        public static string BK_LBL_VARIANTE_VERWALTEN {
            get {
                return ResourceManager.GetString("BK_LBL_VARIANTE_VERWALTEN", resourceCulture);
            }
        }
        public static string BK_LBL_VARIANTE_WAHL {
            get {
                return ResourceManager.GetString("BK_LBL_VARIANTE_WAHL", resourceCulture);
            }
        }
        public static string BK_LBL_VERGLEICHSWAHL {
            get {
                return ResourceManager.GetString("BK_LBL_VERGLEICHSWAHL", resourceCulture);
            }
        }
        public static string BK_LBL_WEICHT_AB {
            get {
                return ResourceManager.GetString("BK_LBL_WEICHT_AB", resourceCulture);
            }
        }
        public static string BK_MSG_ANLEGEFEHLER {
            get {
                return ResourceManager.GetString("BK_MSG_ANLEGEFEHLER", resourceCulture);
            }
        }
        public static string BK_MSG_ANLEGEN_FEHLGESCHLAGEN {
            get {
                return ResourceManager.GetString("BK_MSG_ANLEGEN_FEHLGESCHLAGEN", resourceCulture);
            }
        }
        public static string BK_MSG_ANZAHL_UNTERSCHIEDE_EINS {
            get {
                return ResourceManager.GetString("BK_MSG_ANZAHL_UNTERSCHIEDE_EINS", resourceCulture);
            }
        }
        public static string BK_MSG_ANZAHL_UNTERSCHIEDE_N {
            get {
                return ResourceManager.GetString("BK_MSG_ANZAHL_UNTERSCHIEDE_N", resourceCulture);
            }
        }
        public static string BK_MSG_BITTE_WAEHLEN {
            get {
                return ResourceManager.GetString("BK_MSG_BITTE_WAEHLEN", resourceCulture);
            }
        }
        public static string BK_MSG_GEWERKE_EINS {
            get {
                return ResourceManager.GetString("BK_MSG_GEWERKE_EINS", resourceCulture);
            }
        }
        public static string BK_MSG_GEWERKE_N {
            get {
                return ResourceManager.GetString("BK_MSG_GEWERKE_N", resourceCulture);
            }
        }
        public static string BK_MSG_KEINE_ABWEICHUNG {
            get {
                return ResourceManager.GetString("BK_MSG_KEINE_ABWEICHUNG", resourceCulture);
            }
        }
        public static string BK_MSG_KEINE_KOMPONENTEN {
            get {
                return ResourceManager.GetString("BK_MSG_KEINE_KOMPONENTEN", resourceCulture);
            }
        }
        public static string BK_MSG_KEIN_STAMM {
            get {
                return ResourceManager.GetString("BK_MSG_KEIN_STAMM", resourceCulture);
            }
        }
        public static string BK_MSG_KOMP_FEHLER {
            get {
                return ResourceManager.GetString("BK_MSG_KOMP_FEHLER", resourceCulture);
            }
        }
        public static string BK_MSG_KOMP_GEWERK_UNBEKANNT {
            get {
                return ResourceManager.GetString("BK_MSG_KOMP_GEWERK_UNBEKANNT", resourceCulture);
            }
        }
        public static string BK_MSG_KOMP_NICHTS_ZU_TUN {
            get {
                return ResourceManager.GetString("BK_MSG_KOMP_NICHTS_ZU_TUN", resourceCulture);
            }
        }
        public static string BK_MSG_KOMP_OK {
            get {
                return ResourceManager.GetString("BK_MSG_KOMP_OK", resourceCulture);
            }
        }
        public static string BK_MSG_LADEFEHLER {
            get {
                return ResourceManager.GetString("BK_MSG_LADEFEHLER", resourceCulture);
            }
        }
        public static string BK_MSG_LOESCHEN_FEHLGESCHLAGEN {
            get {
                return ResourceManager.GetString("BK_MSG_LOESCHEN_FEHLGESCHLAGEN", resourceCulture);
            }
        }
        public static string BK_MSG_LOESCHEN_FRAGE {
            get {
                return ResourceManager.GetString("BK_MSG_LOESCHEN_FRAGE", resourceCulture);
            }
        }
        public static string BK_MSG_LOESCHFEHLER {
            get {
                return ResourceManager.GetString("BK_MSG_LOESCHFEHLER", resourceCulture);
            }
        }
        public static string BK_MSG_NUR_VARIANTE {
            get {
                return ResourceManager.GetString("BK_MSG_NUR_VARIANTE", resourceCulture);
            }
        }
        public static string BK_MSG_SIMFEHLER {
            get {
                return ResourceManager.GetString("BK_MSG_SIMFEHLER", resourceCulture);
            }
        }
        public static string BK_MSG_SIM_FEHLER {
            get {
                return ResourceManager.GetString("BK_MSG_SIM_FEHLER", resourceCulture);
            }
        }
        public static string BK_MSG_SIM_FERTIG {
            get {
                return ResourceManager.GetString("BK_MSG_SIM_FERTIG", resourceCulture);
            }
        }
        public static string BK_MSG_SIM_OK {
            get {
                return ResourceManager.GetString("BK_MSG_SIM_OK", resourceCulture);
            }
        }
        public static string BK_MSG_UEB_ERGEBNIS_VERALTET {
            get {
                return ResourceManager.GetString("BK_MSG_UEB_ERGEBNIS_VERALTET", resourceCulture);
            }
        }
        public static string BK_MSG_UEB_FEHLER {
            get {
                return ResourceManager.GetString("BK_MSG_UEB_FEHLER", resourceCulture);
            }
        }
        public static string BK_MSG_UEB_GLEICH {
            get {
                return ResourceManager.GetString("BK_MSG_UEB_GLEICH", resourceCulture);
            }
        }
        public static string BK_MSG_UEB_KEINE_QUELLE {
            get {
                return ResourceManager.GetString("BK_MSG_UEB_KEINE_QUELLE", resourceCulture);
            }
        }
        public static string BK_MSG_UEB_KEINE_QUELLZEILE {
            get {
                return ResourceManager.GetString("BK_MSG_UEB_KEINE_QUELLZEILE", resourceCulture);
            }
        }
        public static string BK_MSG_UEB_KEINE_ZIELZEILE {
            get {
                return ResourceManager.GetString("BK_MSG_UEB_KEINE_ZIELZEILE", resourceCulture);
            }
        }
        public static string BK_MSG_UEB_KEIN_FELD {
            get {
                return ResourceManager.GetString("BK_MSG_UEB_KEIN_FELD", resourceCulture);
            }
        }
        public static string BK_MSG_UEB_NICHT_EINDEUTIG {
            get {
                return ResourceManager.GetString("BK_MSG_UEB_NICHT_EINDEUTIG", resourceCulture);
            }
        }
        public static string BK_MSG_UEB_OK {
            get {
                return ResourceManager.GetString("BK_MSG_UEB_OK", resourceCulture);
            }
        }
        public static string BK_MSG_UEB_SCHLUESSEL {
            get {
                return ResourceManager.GetString("BK_MSG_UEB_SCHLUESSEL", resourceCulture);
            }
        }
        public static string BK_MSG_UEB_SCHREIBFEHLER {
            get {
                return ResourceManager.GetString("BK_MSG_UEB_SCHREIBFEHLER", resourceCulture);
            }
        }
        public static string BK_MSG_UMFANG_NUR_STAMM {
            get {
                return ResourceManager.GetString("BK_MSG_UMFANG_NUR_STAMM", resourceCulture);
            }
        }
        public static string BK_MSG_UMFANG_VARIANTE_EINS {
            get {
                return ResourceManager.GetString("BK_MSG_UMFANG_VARIANTE_EINS", resourceCulture);
            }
        }
        public static string BK_MSG_UMFANG_VARIANTE_N {
            get {
                return ResourceManager.GetString("BK_MSG_UMFANG_VARIANTE_N", resourceCulture);
            }
        }
        public static string BK_MSG_UNTERSCHIEDE_EINS {
            get {
                return ResourceManager.GetString("BK_MSG_UNTERSCHIEDE_EINS", resourceCulture);
            }
        }
        public static string BK_MSG_UNTERSCHIEDE_KEINE {
            get {
                return ResourceManager.GetString("BK_MSG_UNTERSCHIEDE_KEINE", resourceCulture);
            }
        }
        public static string BK_MSG_UNTERSCHIEDE_N {
            get {
                return ResourceManager.GetString("BK_MSG_UNTERSCHIEDE_N", resourceCulture);
            }
        }
        public static string BK_MSG_VARIANTE_ANGELEGT {
            get {
                return ResourceManager.GetString("BK_MSG_VARIANTE_ANGELEGT", resourceCulture);
            }
        }
        public static string BK_MSG_VARIANTE_GELOESCHT {
            get {
                return ResourceManager.GetString("BK_MSG_VARIANTE_GELOESCHT", resourceCulture);
            }
        }
        public static string BK_NAV_BERICHT {
            get {
                return ResourceManager.GetString("BK_NAV_BERICHT", resourceCulture);
            }
        }
        public static string BK_NAV_ENERGIE {
            get {
                return ResourceManager.GetString("BK_NAV_ENERGIE", resourceCulture);
            }
        }
        public static string BK_NAV_KOSTEN {
            get {
                return ResourceManager.GetString("BK_NAV_KOSTEN", resourceCulture);
            }
        }
        public static string BK_NAV_UEBERSICHT {
            get {
                return ResourceManager.GetString("BK_NAV_UEBERSICHT", resourceCulture);
            }
        }
        public static string BK_NAV_WIRTSCHAFT {
            get {
                return ResourceManager.GetString("BK_NAV_WIRTSCHAFT", resourceCulture);
            }
        }
        public static string BK_PRAEFIX_STAMM {
            get {
                return ResourceManager.GetString("BK_PRAEFIX_STAMM", resourceCulture);
            }
        }
        public static string BK_PRAEFIX_VARIANTE {
            get {
                return ResourceManager.GetString("BK_PRAEFIX_VARIANTE", resourceCulture);
            }
        }
        public static string BK_SP_AKTION {
            get {
                return ResourceManager.GetString("BK_SP_AKTION", resourceCulture);
            }
        }
        public static string BK_SP_ART {
            get {
                return ResourceManager.GetString("BK_SP_ART", resourceCulture);
            }
        }
        public static string BK_SP_BEZEICHNER {
            get {
                return ResourceManager.GetString("BK_SP_BEZEICHNER", resourceCulture);
            }
        }
        public static string BK_SP_GEWERK {
            get {
                return ResourceManager.GetString("BK_SP_GEWERK", resourceCulture);
            }
        }
        public static string BK_SP_KOMPONENTE {
            get {
                return ResourceManager.GetString("BK_SP_KOMPONENTE", resourceCulture);
            }
        }
        public static string BK_SP_KOMPONENTE_N {
            get {
                return ResourceManager.GetString("BK_SP_KOMPONENTE_N", resourceCulture);
            }
        }
        public static string BK_SP_MERKMAL {
            get {
                return ResourceManager.GetString("BK_SP_MERKMAL", resourceCulture);
            }
        }
        public static string BK_SP_PROJEKTNAME {
            get {
                return ResourceManager.GetString("BK_SP_PROJEKTNAME", resourceCulture);
            }
        }
        public static string BK_SP_SIMSTAND {
            get {
                return ResourceManager.GetString("BK_SP_SIMSTAND", resourceCulture);
            }
        }
        public static string BK_SP_WERT {
            get {
                return ResourceManager.GetString("BK_SP_WERT", resourceCulture);
            }
        }
        public static string BK_SP_WERT_STAMM {
            get {
                return ResourceManager.GetString("BK_SP_WERT_STAMM", resourceCulture);
            }
        }
        public static string BK_SP_WERT_VARIANTE {
            get {
                return ResourceManager.GetString("BK_SP_WERT_VARIANTE", resourceCulture);
            }
        }
        public static string BK_STATUS_BERICHT_KEINER {
            get {
                return ResourceManager.GetString("BK_STATUS_BERICHT_KEINER", resourceCulture);
            }
        }
        public static string BK_STATUS_BERICHT_KURZ {
            get {
                return ResourceManager.GetString("BK_STATUS_BERICHT_KURZ", resourceCulture);
            }
        }
        public static string BK_STATUS_BERICHT_ZULETZT {
            get {
                return ResourceManager.GetString("BK_STATUS_BERICHT_ZULETZT", resourceCulture);
            }
        }
        public static string BK_STATUS_BESTE {
            get {
                return ResourceManager.GetString("BK_STATUS_BESTE", resourceCulture);
            }
        }
        public static string BK_STATUS_KOSTEN_OFFEN {
            get {
                return ResourceManager.GetString("BK_STATUS_KOSTEN_OFFEN", resourceCulture);
            }
        }
        public static string BK_STATUS_NICHT_AKTUELL {
            get {
                return ResourceManager.GetString("BK_STATUS_NICHT_AKTUELL", resourceCulture);
            }
        }
        public static string BK_STATUS_NICHT_BERECHNET {
            get {
                return ResourceManager.GetString("BK_STATUS_NICHT_BERECHNET", resourceCulture);
            }
        }
        public static string BK_STATUS_SIMULIERT {
            get {
                return ResourceManager.GetString("BK_STATUS_SIMULIERT", resourceCulture);
            }
        }
        public static string BK_STATUS_STAMM_KW {
            get {
                return ResourceManager.GetString("BK_STATUS_STAMM_KW", resourceCulture);
            }
        }
        public static string BK_STATUS_TRAEGER {
            get {
                return ResourceManager.GetString("BK_STATUS_TRAEGER", resourceCulture);
            }
        }
        public static string BK_STATUS_TRAEGER_1 {
            get {
                return ResourceManager.GetString("BK_STATUS_TRAEGER_1", resourceCulture);
            }
        }
        public static string BK_STATUS_VERALTET {
            get {
                return ResourceManager.GetString("BK_STATUS_VERALTET", resourceCulture);
            }
        }
        public static string BK_STATUS_VERSION {
            get {
                return ResourceManager.GetString("BK_STATUS_VERSION", resourceCulture);
            }
        }
        public static string BK_STATUS_VERSIONEN {
            get {
                return ResourceManager.GetString("BK_STATUS_VERSIONEN", resourceCulture);
            }
        }
        public static string BK_STATUS_WARNUNG {
            get {
                return ResourceManager.GetString("BK_STATUS_WARNUNG", resourceCulture);
            }
        }
        public static string BK_STATUS_WARNUNGEN {
            get {
                return ResourceManager.GetString("BK_STATUS_WARNUNGEN", resourceCulture);
            }
        }
        public static string BK_TIP_ANLEGEN_KEIN_STAMM {
            get {
                return ResourceManager.GetString("BK_TIP_ANLEGEN_KEIN_STAMM", resourceCulture);
            }
        }
        public static string BK_TIP_DETAILVARIANTE_LEER {
            get {
                return ResourceManager.GetString("BK_TIP_DETAILVARIANTE_LEER", resourceCulture);
            }
        }
        public static string BK_TIP_KEINE_VARIANTE {
            get {
                return ResourceManager.GetString("BK_TIP_KEINE_VARIANTE", resourceCulture);
            }
        }
        public static string BK_TIP_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("BK_TIP_UEBERNEHMEN", resourceCulture);
            }
        }
        public static string BK_TIP_UEBERNEHMEN_FELD {
            get {
                return ResourceManager.GetString("BK_TIP_UEBERNEHMEN_FELD", resourceCulture);
            }
        }
        public static string BK_TIP_UEBERNEHMEN_GESPERRT_SCHLUESSEL {
            get {
                return ResourceManager.GetString("BK_TIP_UEBERNEHMEN_GESPERRT_SCHLUESSEL", resourceCulture);
            }
        }
        public static string BK_TIP_UEBERNEHMEN_KOMP {
            get {
                return ResourceManager.GetString("BK_TIP_UEBERNEHMEN_KOMP", resourceCulture);
            }
        }
        public static string BK_TIP_VERWALTUNG_LAEUFT {
            get {
                return ResourceManager.GetString("BK_TIP_VERWALTUNG_LAEUFT", resourceCulture);
            }
        }
        public static string BK_TITEL_SIMULATION {
            get {
                return ResourceManager.GetString("BK_TITEL_SIMULATION", resourceCulture);
            }
        }
        public static string BK_UEB_BTN_ABBRUCH {
            get {
                return ResourceManager.GetString("BK_UEB_BTN_ABBRUCH", resourceCulture);
            }
        }
        public static string BK_UEB_BTN_OK {
            get {
                return ResourceManager.GetString("BK_UEB_BTN_OK", resourceCulture);
            }
        }
        public static string BK_UEB_KOMPONENTEN {
            get {
                return ResourceManager.GetString("BK_UEB_KOMPONENTEN", resourceCulture);
            }
        }
        public static string BK_UEB_LBL_QUELLE {
            get {
                return ResourceManager.GetString("BK_UEB_LBL_QUELLE", resourceCulture);
            }
        }
        public static string BK_UEB_LBL_WERT_QUELLE {
            get {
                return ResourceManager.GetString("BK_UEB_LBL_WERT_QUELLE", resourceCulture);
            }
        }
        public static string BK_UEB_LBL_WERT_ZIEL {
            get {
                return ResourceManager.GetString("BK_UEB_LBL_WERT_ZIEL", resourceCulture);
            }
        }
        public static string BK_UEB_LBL_ZIEL {
            get {
                return ResourceManager.GetString("BK_UEB_LBL_ZIEL", resourceCulture);
            }
        }
        public static string BK_UEB_QUELLE_STAMM {
            get {
                return ResourceManager.GetString("BK_UEB_QUELLE_STAMM", resourceCulture);
            }
        }
        public static string BK_UEB_QUELLE_VARIANTE {
            get {
                return ResourceManager.GetString("BK_UEB_QUELLE_VARIANTE", resourceCulture);
            }
        }
        public static string BK_UEB_TITEL_FELD {
            get {
                return ResourceManager.GetString("BK_UEB_TITEL_FELD", resourceCulture);
            }
        }
        public static string BK_UEB_TITEL_KOMP {
            get {
                return ResourceManager.GetString("BK_UEB_TITEL_KOMP", resourceCulture);
            }
        }
        public static string BLATT_ZURUECK {
            get {
                return ResourceManager.GetString("BLATT_ZURUECK", resourceCulture);
            }
        }
        public static string BM_BETRAG {
            get {
                return ResourceManager.GetString("BM_BETRAG", resourceCulture);
            }
        }
        public static string BM_JAHRESBETRAG {
            get {
                return ResourceManager.GetString("BM_JAHRESBETRAG", resourceCulture);
            }
        }
        public static string BM_KWH {
            get {
                return ResourceManager.GetString("BM_KWH", resourceCulture);
            }
        }
        public static string BM_KWH_ELEKTRISCH {
            get {
                return ResourceManager.GetString("BM_KWH_ELEKTRISCH", resourceCulture);
            }
        }
        public static string BM_KWH_KAPAZITAET {
            get {
                return ResourceManager.GetString("BM_KWH_KAPAZITAET", resourceCulture);
            }
        }
        public static string BM_KWH_THERMISCH {
            get {
                return ResourceManager.GetString("BM_KWH_THERMISCH", resourceCulture);
            }
        }
        public static string BM_KWP {
            get {
                return ResourceManager.GetString("BM_KWP", resourceCulture);
            }
        }
        public static string BM_KW_ELEKTRISCH {
            get {
                return ResourceManager.GetString("BM_KW_ELEKTRISCH", resourceCulture);
            }
        }
        public static string BM_KW_HEIZLEISTUNG {
            get {
                return ResourceManager.GetString("BM_KW_HEIZLEISTUNG", resourceCulture);
            }
        }
        public static string BM_KW_LEISTUNG {
            get {
                return ResourceManager.GetString("BM_KW_LEISTUNG", resourceCulture);
            }
        }
        public static string BM_KW_LEISTUNG_BHKW {
            get {
                return ResourceManager.GetString("BM_KW_LEISTUNG_BHKW", resourceCulture);
            }
        }
        public static string BM_LITER {
            get {
                return ResourceManager.GetString("BM_LITER", resourceCulture);
            }
        }
        public static string BM_M2_KOLLEKTOR {
            get {
                return ResourceManager.GetString("BM_M2_KOLLEKTOR", resourceCulture);
            }
        }
        public static string BM_P_BRENNSTOFF {
            get {
                return ResourceManager.GetString("BM_P_BRENNSTOFF", resourceCulture);
            }
        }
        public static string BM_P_ENDENERGIEBEDARF {
            get {
                return ResourceManager.GetString("BM_P_ENDENERGIEBEDARF", resourceCulture);
            }
        }
        public static string BM_P_ENDENERGIEKOSTEN {
            get {
                return ResourceManager.GetString("BM_P_ENDENERGIEKOSTEN", resourceCulture);
            }
        }
        public static string BM_P_ERZEUGER {
            get {
                return ResourceManager.GetString("BM_P_ERZEUGER", resourceCulture);
            }
        }
        public static string BM_P_INVESTITION {
            get {
                return ResourceManager.GetString("BM_P_INVESTITION", resourceCulture);
            }
        }
        public static string BM_P_STROM {
            get {
                return ResourceManager.GetString("BM_P_STROM", resourceCulture);
            }
        }
        public static string BM_STUNDE {
            get {
                return ResourceManager.GetString("BM_STUNDE", resourceCulture);
            }
        }
        public static string BPD_UEBERGABE_FRAGE {
            get {
                return ResourceManager.GetString("BPD_UEBERGABE_FRAGE", resourceCulture);
            }
        }
        public static string BPF_BTN_DB_AENDERN_BW {
            get {
                return ResourceManager.GetString("BPF_BTN_DB_AENDERN_BW", resourceCulture);
            }
        }
        public static string BPF_BTN_DB_AENDERN_KAELTE {
            get {
                return ResourceManager.GetString("BPF_BTN_DB_AENDERN_KAELTE", resourceCulture);
            }
        }
        public static string BPF_BTN_DB_AENDERN_PROZ {
            get {
                return ResourceManager.GetString("BPF_BTN_DB_AENDERN_PROZ", resourceCulture);
            }
        }
        public static string BPF_BTN_DB_AENDERN_STROM {
            get {
                return ResourceManager.GetString("BPF_BTN_DB_AENDERN_STROM", resourceCulture);
            }
        }
        public static string BPF_BTN_DB_LOESCHEN_BW {
            get {
                return ResourceManager.GetString("BPF_BTN_DB_LOESCHEN_BW", resourceCulture);
            }
        }
        public static string BPF_BTN_DB_LOESCHEN_KAELTE {
            get {
                return ResourceManager.GetString("BPF_BTN_DB_LOESCHEN_KAELTE", resourceCulture);
            }
        }
        public static string BPF_BTN_DB_LOESCHEN_PROZ {
            get {
                return ResourceManager.GetString("BPF_BTN_DB_LOESCHEN_PROZ", resourceCulture);
            }
        }
        public static string BPF_BTN_DB_LOESCHEN_STROM {
            get {
                return ResourceManager.GetString("BPF_BTN_DB_LOESCHEN_STROM", resourceCulture);
            }
        }
        public static string BPF_BTN_DB_NEU_BW {
            get {
                return ResourceManager.GetString("BPF_BTN_DB_NEU_BW", resourceCulture);
            }
        }
        public static string BPF_BTN_DB_NEU_KAELTE {
            get {
                return ResourceManager.GetString("BPF_BTN_DB_NEU_KAELTE", resourceCulture);
            }
        }
        public static string BPF_BTN_DB_NEU_PROZ {
            get {
                return ResourceManager.GetString("BPF_BTN_DB_NEU_PROZ", resourceCulture);
            }
        }
        public static string BPF_BTN_DB_NEU_STROM {
            get {
                return ResourceManager.GetString("BPF_BTN_DB_NEU_STROM", resourceCulture);
            }
        }
        public static string BPF_BTN_KAT_DB_AENDERN {
            get {
                return ResourceManager.GetString("BPF_BTN_KAT_DB_AENDERN", resourceCulture);
            }
        }
        public static string BPF_BTN_KAT_LOESCHEN {
            get {
                return ResourceManager.GetString("BPF_BTN_KAT_LOESCHEN", resourceCulture);
            }
        }
        public static string BPF_BTN_KAT_NEU {
            get {
                return ResourceManager.GetString("BPF_BTN_KAT_NEU", resourceCulture);
            }
        }
        public static string BPF_BTN_KAT_TYP_AENDERN {
            get {
                return ResourceManager.GetString("BPF_BTN_KAT_TYP_AENDERN", resourceCulture);
            }
        }
        public static string BPF_BTN_SIMULATION_LEISTE {
            get {
                return ResourceManager.GetString("BPF_BTN_SIMULATION_LEISTE", resourceCulture);
            }
        }
        public static string BPF_BTN_TYP_AENDERN_BW {
            get {
                return ResourceManager.GetString("BPF_BTN_TYP_AENDERN_BW", resourceCulture);
            }
        }
        public static string BPF_BTN_TYP_AENDERN_KAELTE {
            get {
                return ResourceManager.GetString("BPF_BTN_TYP_AENDERN_KAELTE", resourceCulture);
            }
        }
    }
}
