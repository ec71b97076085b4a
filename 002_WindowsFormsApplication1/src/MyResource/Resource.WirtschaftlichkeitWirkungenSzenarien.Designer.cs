namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {
        
        public static string WIRT_MJ_ENTFAELLT {
            get {
                return ResourceManager.GetString("WIRT_MJ_ENTFAELLT", resourceCulture);
            }
        }
        
        public static string WIRT_MJ_HINWEIS {
            get {
                return ResourceManager.GetString("WIRT_MJ_HINWEIS", resourceCulture);
            }
        }
        
        public static string WIRT_MJ_INVEST_ERSATZ {
            get {
                return ResourceManager.GetString("WIRT_MJ_INVEST_ERSATZ", resourceCulture);
            }
        }
        
        public static string WIRT_MJ_JAHR {
            get {
                return ResourceManager.GetString("WIRT_MJ_JAHR", resourceCulture);
            }
        }
        
        public static string WIRT_MJ_KUMULIERT {
            get {
                return ResourceManager.GetString("WIRT_MJ_KUMULIERT", resourceCulture);
            }
        }
        
        public static string WIRT_MJ_NACHWEIS_HINWEIS {
            get {
                return ResourceManager.GetString("WIRT_MJ_NACHWEIS_HINWEIS", resourceCulture);
            }
        }
        
        public static string WIRT_MJ_NACHWEIS_TITEL {
            get {
                return ResourceManager.GetString("WIRT_MJ_NACHWEIS_TITEL", resourceCulture);
            }
        }
        
        public static string WIRT_MJ_NETTO {
            get {
                return ResourceManager.GetString("WIRT_MJ_NETTO", resourceCulture);
            }
        }
        
        public static string WIRT_MJ_PROBE {
            get {
                return ResourceManager.GetString("WIRT_MJ_PROBE", resourceCulture);
            }
        }
        
        public static string WIRT_MJ_RESTWERT_T {
            get {
                return ResourceManager.GetString("WIRT_MJ_RESTWERT_T", resourceCulture);
            }
        }
        
        public static string WIRT_MJ_RISIKO {
            get {
                return ResourceManager.GetString("WIRT_MJ_RISIKO", resourceCulture);
            }
        }
        
        public static string WIRT_MJ_TITEL {
            get {
                return ResourceManager.GetString("WIRT_MJ_TITEL", resourceCulture);
            }
        }
        
        public static string WIRT_MSG_NICHT_BERECHNET {
            get {
                return ResourceManager.GetString("WIRT_MSG_NICHT_BERECHNET", resourceCulture);
            }
        }
        
        public static string WIRT_MSG_RECHENFEHLER {
            get {
                return ResourceManager.GetString("WIRT_MSG_RECHENFEHLER", resourceCulture);
            }
        }
        
        public static string WIRT_NACHWEIS_LAUFHINWEISE {
            get {
                return ResourceManager.GetString("WIRT_NACHWEIS_LAUFHINWEISE", resourceCulture);
            }
        }
        
        public static string WIRT_NACHWEIS_NAECHSTE_RECHNUNG {
            get {
                return ResourceManager.GetString("WIRT_NACHWEIS_NAECHSTE_RECHNUNG", resourceCulture);
            }
        }
        
        public static string WIRT_NACHWEIS_TARIF {
            get {
                return ResourceManager.GetString("WIRT_NACHWEIS_TARIF", resourceCulture);
            }
        }
        
        public static string WIRT_NACHWEIS_TITEL {
            get {
                return ResourceManager.GetString("WIRT_NACHWEIS_TITEL", resourceCulture);
            }
        }
        
        public static string WIRT_NACHWEIS_UNLESBAR {
            get {
                return ResourceManager.GetString("WIRT_NACHWEIS_UNLESBAR", resourceCulture);
            }
        }
        
        public static string WIRT_NACHWEIS_ZU_GROSS {
            get {
                return ResourceManager.GetString("WIRT_NACHWEIS_ZU_GROSS", resourceCulture);
            }
        }
        
        public static string WIRT_NM_ALTFELD {
            get {
                return ResourceManager.GetString("WIRT_NM_ALTFELD", resourceCulture);
            }
        }
        
        public static string WIRT_NM_BEURTEILUNG_WERT {
            get {
                return ResourceManager.GetString("WIRT_NM_BEURTEILUNG_WERT", resourceCulture);
            }
        }
        
        public static string WIRT_NM_DAUER_1 {
            get {
                return ResourceManager.GetString("WIRT_NM_DAUER_1", resourceCulture);
            }
        }
        
        public static string WIRT_NM_DAUER_2 {
            get {
                return ResourceManager.GetString("WIRT_NM_DAUER_2", resourceCulture);
            }
        }
        
        public static string WIRT_NM_DAUER_3 {
            get {
                return ResourceManager.GetString("WIRT_NM_DAUER_3", resourceCulture);
            }
        }
        
        public static string WIRT_NM_FEHLER_BESCHREIBUNG {
            get {
                return ResourceManager.GetString("WIRT_NM_FEHLER_BESCHREIBUNG", resourceCulture);
            }
        }
        
        public static string WIRT_NM_FEHLER_DAUER {
            get {
                return ResourceManager.GetString("WIRT_NM_FEHLER_DAUER", resourceCulture);
            }
        }
        
        public static string WIRT_NM_FEHLER_KATEGORIE {
            get {
                return ResourceManager.GetString("WIRT_NM_FEHLER_KATEGORIE", resourceCulture);
            }
        }
        
        public static string WIRT_NM_FEHLER_PROJEKT {
            get {
                return ResourceManager.GetString("WIRT_NM_FEHLER_PROJEKT", resourceCulture);
            }
        }
        
        public static string WIRT_NM_FEHLER_WIRKUNG {
            get {
                return ResourceManager.GetString("WIRT_NM_FEHLER_WIRKUNG", resourceCulture);
            }
        }
        
        public static string WIRT_NM_FELD {
            get {
                return ResourceManager.GetString("WIRT_NM_FELD", resourceCulture);
            }
        }
        
        public static string WIRT_NM_GESPEICHERT {
            get {
                return ResourceManager.GetString("WIRT_NM_GESPEICHERT", resourceCulture);
            }
        }
        
        public static string WIRT_NM_KAT_ENERGIEFLUSS {
            get {
                return ResourceManager.GetString("WIRT_NM_KAT_ENERGIEFLUSS", resourceCulture);
            }
        }
        
        public static string WIRT_NM_KAT_FINANZIELL {
            get {
                return ResourceManager.GetString("WIRT_NM_KAT_FINANZIELL", resourceCulture);
            }
        }
        
        public static string WIRT_NM_KAT_SONSTIG {
            get {
                return ResourceManager.GetString("WIRT_NM_KAT_SONSTIG", resourceCulture);
            }
        }
        
        public static string WIRT_NM_KENNZEICHEN {
            get {
                return ResourceManager.GetString("WIRT_NM_KENNZEICHEN", resourceCulture);
            }
        }
        
        public static string WIRT_NM_LEER {
            get {
                return ResourceManager.GetString("WIRT_NM_LEER", resourceCulture);
            }
        }
        
        public static string WIRT_NM_LISTE_HINWEIS {
            get {
                return ResourceManager.GetString("WIRT_NM_LISTE_HINWEIS", resourceCulture);
            }
        }
        
        public static string WIRT_NM_NICHT_BEURTEILT {
            get {
                return ResourceManager.GetString("WIRT_NM_NICHT_BEURTEILT", resourceCulture);
            }
        }
        
        public static string WIRT_NM_SP_BESCHREIBUNG {
            get {
                return ResourceManager.GetString("WIRT_NM_SP_BESCHREIBUNG", resourceCulture);
            }
        }
        
        public static string WIRT_NM_SP_BEURTEILUNG {
            get {
                return ResourceManager.GetString("WIRT_NM_SP_BEURTEILUNG", resourceCulture);
            }
        }
        
        public static string WIRT_NM_SP_DAUER {
            get {
                return ResourceManager.GetString("WIRT_NM_SP_DAUER", resourceCulture);
            }
        }
        
        public static string WIRT_NM_SP_ENTFERNEN {
            get {
                return ResourceManager.GetString("WIRT_NM_SP_ENTFERNEN", resourceCulture);
            }
        }
        
        public static string WIRT_NM_SP_KATEGORIE {
            get {
                return ResourceManager.GetString("WIRT_NM_SP_KATEGORIE", resourceCulture);
            }
        }
        
        public static string WIRT_NM_SP_MITARBEITER {
            get {
                return ResourceManager.GetString("WIRT_NM_SP_MITARBEITER", resourceCulture);
            }
        }
        
        public static string WIRT_NM_SP_ORGANISATION {
            get {
                return ResourceManager.GetString("WIRT_NM_SP_ORGANISATION", resourceCulture);
            }
        }
        
        public static string WIRT_NM_SP_UMWELT {
            get {
                return ResourceManager.GetString("WIRT_NM_SP_UMWELT", resourceCulture);
            }
        }
        
        public static string WIRT_NM_TABELLE_HINWEIS {
            get {
                return ResourceManager.GetString("WIRT_NM_TABELLE_HINWEIS", resourceCulture);
            }
        }
        
        public static string WIRT_NM_TITEL {
            get {
                return ResourceManager.GetString("WIRT_NM_TITEL", resourceCulture);
            }
        }
        
        public static string WIRT_NM_WIRKUNG_0 {
            get {
                return ResourceManager.GetString("WIRT_NM_WIRKUNG_0", resourceCulture);
            }
        }
        
        public static string WIRT_NM_WIRKUNG_1 {
            get {
                return ResourceManager.GetString("WIRT_NM_WIRKUNG_1", resourceCulture);
            }
        }
        
        public static string WIRT_NM_WIRKUNG_2 {
            get {
                return ResourceManager.GetString("WIRT_NM_WIRKUNG_2", resourceCulture);
            }
        }
        
        public static string WIRT_NM_WIRKUNG_3 {
            get {
                return ResourceManager.GetString("WIRT_NM_WIRKUNG_3", resourceCulture);
            }
        }
        
        public static string WIRT_NM_ZEILE {
            get {
                return ResourceManager.GetString("WIRT_NM_ZEILE", resourceCulture);
            }
        }
        
        public static string WIRT_NM_ZEILE_LOESCHEN {
            get {
                return ResourceManager.GetString("WIRT_NM_ZEILE_LOESCHEN", resourceCulture);
            }
        }
        
        public static string WIRT_NM_ZEILE_NEU {
            get {
                return ResourceManager.GetString("WIRT_NM_ZEILE_NEU", resourceCulture);
            }
        }
        
        public static string WIRT_PARAM_GESPEICHERT {
            get {
                return ResourceManager.GetString("WIRT_PARAM_GESPEICHERT", resourceCulture);
            }
        }
        
        public static string WIRT_PARAM_KOPF {
            get {
                return ResourceManager.GetString("WIRT_PARAM_KOPF", resourceCulture);
            }
        }
        
        public static string WIRT_PARAM_REFERENZ {
            get {
                return ResourceManager.GetString("WIRT_PARAM_REFERENZ", resourceCulture);
            }
        }
        
        public static string WIRT_PV_HERLEITUNG {
            get {
                return ResourceManager.GetString("WIRT_PV_HERLEITUNG", resourceCulture);
            }
        }
        
        public static string WIRT_REIHE_ENERGIESTEUER {
            get {
                return ResourceManager.GetString("WIRT_REIHE_ENERGIESTEUER", resourceCulture);
            }
        }
        
        public static string WIRT_REIHE_KWKG {
            get {
                return ResourceManager.GetString("WIRT_REIHE_KWKG", resourceCulture);
            }
        }
        
        public static string WIRT_REIHE_KWKG_PAUSCHALE {
            get {
                return ResourceManager.GetString("WIRT_REIHE_KWKG_PAUSCHALE", resourceCulture);
            }
        }
        
        public static string WIRT_REIHE_PV {
            get {
                return ResourceManager.GetString("WIRT_REIHE_PV", resourceCulture);
            }
        }
        
        public static string WIRT_REIHE_STROMSTEUER_BEFREIUNG {
            get {
                return ResourceManager.GetString("WIRT_REIHE_STROMSTEUER_BEFREIUNG", resourceCulture);
            }
        }
        
        public static string WIRT_REIHE_STROMSTEUER_ENTLASTUNG {
            get {
                return ResourceManager.GetString("WIRT_REIHE_STROMSTEUER_ENTLASTUNG", resourceCulture);
            }
        }
        
        public static string WIRT_RISIKO_HERLEITUNG_ABZUG {
            get {
                return ResourceManager.GetString("WIRT_RISIKO_HERLEITUNG_ABZUG", resourceCulture);
            }
        }
        
        public static string WIRT_RISIKO_HERLEITUNG_AUS {
            get {
                return ResourceManager.GetString("WIRT_RISIKO_HERLEITUNG_AUS", resourceCulture);
            }
        }
        
        public static string WIRT_RISIKO_HERLEITUNG_ZINS {
            get {
                return ResourceManager.GetString("WIRT_RISIKO_HERLEITUNG_ZINS", resourceCulture);
            }
        }
        
        public static string WIRT_RISIKO_KURZ_ABZUG {
            get {
                return ResourceManager.GetString("WIRT_RISIKO_KURZ_ABZUG", resourceCulture);
            }
        }
        
        public static string WIRT_RISIKO_KURZ_ZINS {
            get {
                return ResourceManager.GetString("WIRT_RISIKO_KURZ_ZINS", resourceCulture);
            }
        }
        
        public static string WIRT_RISIKO_NACHWEIS {
            get {
                return ResourceManager.GetString("WIRT_RISIKO_NACHWEIS", resourceCulture);
            }
        }
        
        public static string WIRT_SENS_EINHEIT_PROZENT {
            get {
                return ResourceManager.GetString("WIRT_SENS_EINHEIT_PROZENT", resourceCulture);
            }
        }
        
        public static string WIRT_SENS_EINHEIT_PUNKT {
            get {
                return ResourceManager.GetString("WIRT_SENS_EINHEIT_PUNKT", resourceCulture);
            }
        }
        
        public static string WIRT_SENS_SP_BASIS {
            get {
                return ResourceManager.GetString("WIRT_SENS_SP_BASIS", resourceCulture);
            }
        }
        
        public static string WIRT_SENS_SP_EINHEIT {
            get {
                return ResourceManager.GetString("WIRT_SENS_SP_EINHEIT", resourceCulture);
            }
        }
        
        public static string WIRT_SENS_SP_MINUS {
            get {
                return ResourceManager.GetString("WIRT_SENS_SP_MINUS", resourceCulture);
            }
        }
        
        public static string WIRT_SENS_SP_PARAMETER {
            get {
                return ResourceManager.GetString("WIRT_SENS_SP_PARAMETER", resourceCulture);
            }
        }
        
        public static string WIRT_SENS_SP_PLUS {
            get {
                return ResourceManager.GetString("WIRT_SENS_SP_PLUS", resourceCulture);
            }
        }
        
        public static string WIRT_SENS_SP_STEIGUNG {
            get {
                return ResourceManager.GetString("WIRT_SENS_SP_STEIGUNG", resourceCulture);
            }
        }
        
        public static string WIRT_SENS_TITEL {
            get {
                return ResourceManager.GetString("WIRT_SENS_TITEL", resourceCulture);
            }
        }
        
        public static string WIRT_SICHT_A {
            get {
                return ResourceManager.GetString("WIRT_SICHT_A", resourceCulture);
            }
        }
        
        public static string WIRT_SICHT_ALLE {
            get {
                return ResourceManager.GetString("WIRT_SICHT_ALLE", resourceCulture);
            }
        }
        
        public static string WIRT_SICHT_B {
            get {
                return ResourceManager.GetString("WIRT_SICHT_B", resourceCulture);
            }
        }
        
        public static string WIRT_SICHT_DEKLARATION {
            get {
                return ResourceManager.GetString("WIRT_SICHT_DEKLARATION", resourceCulture);
            }
        }
        
        public static string WIRT_SICHT_DIFF_ALLE {
            get {
                return ResourceManager.GetString("WIRT_SICHT_DIFF_ALLE", resourceCulture);
            }
        }
        
        public static string WIRT_SICHT_DIFF_PAAR {
            get {
                return ResourceManager.GetString("WIRT_SICHT_DIFF_PAAR", resourceCulture);
            }
        }
        
        public static string WIRT_SICHT_GESPERRT {
            get {
                return ResourceManager.GetString("WIRT_SICHT_GESPERRT", resourceCulture);
            }
        }
        
        public static string WIRT_SICHT_GRUPPE {
            get {
                return ResourceManager.GetString("WIRT_SICHT_GRUPPE", resourceCulture);
            }
        }
        
        public static string WIRT_SICHT_LAUF_NOETIG {
            get {
                return ResourceManager.GetString("WIRT_SICHT_LAUF_NOETIG", resourceCulture);
            }
        }
        
        public static string WIRT_SICHT_PAAR {
            get {
                return ResourceManager.GetString("WIRT_SICHT_PAAR", resourceCulture);
            }
        }
        
        public static string WIRT_SICHT_PAAR_RUECKFALL {
            get {
                return ResourceManager.GetString("WIRT_SICHT_PAAR_RUECKFALL", resourceCulture);
            }
        }
        
        public static string WIRT_SICHT_REFERENZ {
            get {
                return ResourceManager.GetString("WIRT_SICHT_REFERENZ", resourceCulture);
            }
        }
        
        public static string WIRT_SICHT_REF_FEHLT {
            get {
                return ResourceManager.GetString("WIRT_SICHT_REF_FEHLT", resourceCulture);
            }
        }
        
        public static string WIRT_SICHT_REF_SPALTE {
            get {
                return ResourceManager.GetString("WIRT_SICHT_REF_SPALTE", resourceCulture);
            }
        }
        
        public static string WIRT_SICHT_RUECKFALL {
            get {
                return ResourceManager.GetString("WIRT_SICHT_RUECKFALL", resourceCulture);
            }
        }
        
        public static string WIRT_SICHT_SPALTE_DIFF {
            get {
                return ResourceManager.GetString("WIRT_SICHT_SPALTE_DIFF", resourceCulture);
            }
        }
        
        public static string WIRT_SICHT_TAUSCH {
            get {
                return ResourceManager.GetString("WIRT_SICHT_TAUSCH", resourceCulture);
            }
        }
        
        public static string WIRT_SICHT_VALERI {
            get {
                return ResourceManager.GetString("WIRT_SICHT_VALERI", resourceCulture);
            }
        }
        
        public static string WIRT_SPANNE_ACHSE {
            get {
                return ResourceManager.GetString("WIRT_SPANNE_ACHSE", resourceCulture);
            }
        }
        
        public static string WIRT_SPANNE_LEER {
            get {
                return ResourceManager.GetString("WIRT_SPANNE_LEER", resourceCulture);
            }
        }
        
        public static string WIRT_SPANNE_LEG_ERWARTET {
            get {
                return ResourceManager.GetString("WIRT_SPANNE_LEG_ERWARTET", resourceCulture);
            }
        }
        
        public static string WIRT_SPANNE_LEG_SPANNE {
            get {
                return ResourceManager.GetString("WIRT_SPANNE_LEG_SPANNE", resourceCulture);
            }
        }
        
        public static string WIRT_SPANNE_LEG_UNTER {
            get {
                return ResourceManager.GetString("WIRT_SPANNE_LEG_UNTER", resourceCulture);
            }
        }
        
        public static string WIRT_SPANNE_TITEL {
            get {
                return ResourceManager.GetString("WIRT_SPANNE_TITEL", resourceCulture);
            }
        }
        
        public static string WIRT_SPEICHERVERSCHLEISS_HERKUNFT {
            get {
                return ResourceManager.GetString("WIRT_SPEICHERVERSCHLEISS_HERKUNFT", resourceCulture);
            }
        }
        
        public static string WIRT_SPEICHERVERSCHLEISS_HERLEITUNG {
            get {
                return ResourceManager.GetString("WIRT_SPEICHERVERSCHLEISS_HERLEITUNG", resourceCulture);
            }
        }
        
        public static string WIRT_SPEICHERVERSCHLEISS_OHNE_NAME {
            get {
                return ResourceManager.GetString("WIRT_SPEICHERVERSCHLEISS_OHNE_NAME", resourceCulture);
            }
        }
        
        public static string WIRT_SPEICHERVERSCHLEISS_VORGABE {
            get {
                return ResourceManager.GetString("WIRT_SPEICHERVERSCHLEISS_VORGABE", resourceCulture);
            }
        }
        
        public static string WIRT_SP_KENNZAHL {
            get {
                return ResourceManager.GetString("WIRT_SP_KENNZAHL", resourceCulture);
            }
        }
        
        public static string WIRT_STAMM {
            get {
                return ResourceManager.GetString("WIRT_STAMM", resourceCulture);
            }
        }
        
        public static string WIRT_STATUS_BERECHNET {
            get {
                return ResourceManager.GetString("WIRT_STATUS_BERECHNET", resourceCulture);
            }
        }
        
        public static string WIRT_STATUS_FEHLEND {
            get {
                return ResourceManager.GetString("WIRT_STATUS_FEHLEND", resourceCulture);
            }
        }
        
        public static string WIRT_STATUS_KEINE {
            get {
                return ResourceManager.GetString("WIRT_STATUS_KEINE", resourceCulture);
            }
        }
        
        public static string WIRT_STATUS_LADEFEHLER {
            get {
                return ResourceManager.GetString("WIRT_STATUS_LADEFEHLER", resourceCulture);
            }
        }
        
        public static string WIRT_STATUS_SPEICHERFEHLER {
            get {
                return ResourceManager.GetString("WIRT_STATUS_SPEICHERFEHLER", resourceCulture);
            }
        }
        
        public static string WIRT_STATUS_STAND {
            get {
                return ResourceManager.GetString("WIRT_STATUS_STAND", resourceCulture);
            }
        }
        
        public static string WIRT_STATUS_VERALTET {
            get {
                return ResourceManager.GetString("WIRT_STATUS_VERALTET", resourceCulture);
            }
        }
        
        public static string WIRT_STATUS_VERALTET_KATALOG {
            get {
                return ResourceManager.GetString("WIRT_STATUS_VERALTET_KATALOG", resourceCulture);
            }
        }
        
        public static string WIRT_STATUS_VERALTET_KOSTEN {
            get {
                return ResourceManager.GetString("WIRT_STATUS_VERALTET_KOSTEN", resourceCulture);
            }
        }
        
        public static string WIRT_STROMTRAEGER_RUECKFALL {
            get {
                return ResourceManager.GetString("WIRT_STROMTRAEGER_RUECKFALL", resourceCulture);
            }
        }
        
        public static string WIRT_STUFE_ANLAGEN {
            get {
                return ResourceManager.GetString("WIRT_STUFE_ANLAGEN", resourceCulture);
            }
        }
        
        public static string WIRT_STUFE_BETRIEBSKOSTEN {
            get {
                return ResourceManager.GetString("WIRT_STUFE_BETRIEBSKOSTEN", resourceCulture);
            }
        }
        
        public static string WIRT_STUFE_HEIZOEL {
            get {
                return ResourceManager.GetString("WIRT_STUFE_HEIZOEL", resourceCulture);
            }
        }
        
        public static string WIRT_STUFE_KATALOG {
            get {
                return ResourceManager.GetString("WIRT_STUFE_KATALOG", resourceCulture);
            }
        }
        
        public static string WIRT_STUFE_KOHAERENZ {
            get {
                return ResourceManager.GetString("WIRT_STUFE_KOHAERENZ", resourceCulture);
            }
        }
        
        public static string WIRT_STUFE_LADEN {
            get {
                return ResourceManager.GetString("WIRT_STUFE_LADEN", resourceCulture);
            }
        }
        
        public static string WIRT_STUFE_LEISTUNG {
            get {
                return ResourceManager.GetString("WIRT_STUFE_LEISTUNG", resourceCulture);
            }
        }
        
        public static string WIRT_STUFE_NICHT_AUSFUEHRBAR {
            get {
                return ResourceManager.GetString("WIRT_STUFE_NICHT_AUSFUEHRBAR", resourceCulture);
            }
        }
        
        public static string WIRT_STUFE_PARAMETER {
            get {
                return ResourceManager.GetString("WIRT_STUFE_PARAMETER", resourceCulture);
            }
        }
        
        public static string WIRT_STUFE_SATZHERLEITUNG {
            get {
                return ResourceManager.GetString("WIRT_STUFE_SATZHERLEITUNG", resourceCulture);
            }
        }
        
        public static string WIRT_STUFE_SPEICHERN {
            get {
                return ResourceManager.GetString("WIRT_STUFE_SPEICHERN", resourceCulture);
            }
        }
        
        public static string WIRT_STUFE_TARIF {
            get {
                return ResourceManager.GetString("WIRT_STUFE_TARIF", resourceCulture);
            }
        }
        
        public static string WIRT_STUFE_TRAEGER {
            get {
                return ResourceManager.GetString("WIRT_STUFE_TRAEGER", resourceCulture);
            }
        }
        
        public static string WIRT_SZEN_BEST {
            get {
                return ResourceManager.GetString("WIRT_SZEN_BEST", resourceCulture);
            }
        }
        
        public static string WIRT_SZEN_ERWARTET {
            get {
                return ResourceManager.GetString("WIRT_SZEN_ERWARTET", resourceCulture);
            }
        }
        
        public static string WIRT_SZEN_WORST {
            get {
                return ResourceManager.GetString("WIRT_SZEN_WORST", resourceCulture);
            }
        }
        
        public static string WIRT_SZ_ABDECKUNG {
            get {
                return ResourceManager.GetString("WIRT_SZ_ABDECKUNG", resourceCulture);
            }
        }
        
        public static string WIRT_SZ_ABDECKUNG_LISTE {
            get {
                return ResourceManager.GetString("WIRT_SZ_ABDECKUNG_LISTE", resourceCulture);
            }
        }
        
        public static string WIRT_SZ_BANDBREITE_TITEL {
            get {
                return ResourceManager.GetString("WIRT_SZ_BANDBREITE_TITEL", resourceCulture);
            }
        }
        
        public static string WIRT_SZ_DELTA_FUSS {
            get {
                return ResourceManager.GetString("WIRT_SZ_DELTA_FUSS", resourceCulture);
            }
        }
        
        public static string WIRT_SZ_ERWARTET {
            get {
                return ResourceManager.GetString("WIRT_SZ_ERWARTET", resourceCulture);
            }
        }
        
        public static string WIRT_SZ_KOPF {
            get {
                return ResourceManager.GetString("WIRT_SZ_KOPF", resourceCulture);
            }
        }
        
        public static string WIRT_SZ_LEISTUNGSPREIS_OHNE_WIRKUNG {
            get {
                return ResourceManager.GetString("WIRT_SZ_LEISTUNGSPREIS_OHNE_WIRKUNG", resourceCulture);
            }
        }
        
        public static string WIRT_SZ_PV_DIALOG_EINSPEISUNG {
            get {
                return ResourceManager.GetString("WIRT_SZ_PV_DIALOG_EINSPEISUNG", resourceCulture);
            }
        }
        
        public static string WIRT_SZ_QUELLEN {
            get {
                return ResourceManager.GetString("WIRT_SZ_QUELLEN", resourceCulture);
            }
        }
        
        public static string WIRT_SZ_ROLLEN_EINSPEISUNG {
            get {
                return ResourceManager.GetString("WIRT_SZ_ROLLEN_EINSPEISUNG", resourceCulture);
            }
        }
        
        public static string WIRT_SZ_ROLLEN_STROMPREIS {
            get {
                return ResourceManager.GetString("WIRT_SZ_ROLLEN_STROMPREIS", resourceCulture);
            }
        }
        
        public static string WIRT_SZ_SP_AMORT {
            get {
                return ResourceManager.GetString("WIRT_SZ_SP_AMORT", resourceCulture);
            }
        }
        
        public static string WIRT_SZ_SP_BEST {
            get {
                return ResourceManager.GetString("WIRT_SZ_SP_BEST", resourceCulture);
            }
        }
        
        public static string WIRT_SZ_SP_ERWARTET {
            get {
                return ResourceManager.GetString("WIRT_SZ_SP_ERWARTET", resourceCulture);
            }
        }
        
        public static string WIRT_SZ_SP_SPANNE {
            get {
                return ResourceManager.GetString("WIRT_SZ_SP_SPANNE", resourceCulture);
            }
        }
        
        public static string WIRT_SZ_SP_VARIANTE {
            get {
                return ResourceManager.GetString("WIRT_SZ_SP_VARIANTE", resourceCulture);
            }
        }
        
        public static string WIRT_SZ_SP_WORST {
            get {
                return ResourceManager.GetString("WIRT_SZ_SP_WORST", resourceCulture);
            }
        }
        
        public static string WIRT_SZ_TP_ARBEIT {
            get {
                return ResourceManager.GetString("WIRT_SZ_TP_ARBEIT", resourceCulture);
            }
        }
        
        public static string WIRT_SZ_TP_GRUND {
            get {
                return ResourceManager.GetString("WIRT_SZ_TP_GRUND", resourceCulture);
            }
        }
        
        public static string WIRT_SZ_TP_LEISTUNG {
            get {
                return ResourceManager.GetString("WIRT_SZ_TP_LEISTUNG", resourceCulture);
            }
        }
        
        public static string WIRT_SZ_TRAEGERPREISE {
            get {
                return ResourceManager.GetString("WIRT_SZ_TRAEGERPREISE", resourceCulture);
            }
        }
        
        public static string WIRT_SZ_UEBERSCHRIFT {
            get {
                return ResourceManager.GetString("WIRT_SZ_UEBERSCHRIFT", resourceCulture);
            }
        }
        
        public static string WIRT_TARIF_KUEHLTRAEGER {
            get {
                return ResourceManager.GetString("WIRT_TARIF_KUEHLTRAEGER", resourceCulture);
            }
        }
        
        public static string WIRT_TARIF_NACHWEIS_ZONEN {
            get {
                return ResourceManager.GetString("WIRT_TARIF_NACHWEIS_ZONEN", resourceCulture);
            }
        }
        
        public static string WIRT_TITEL {
            get {
                return ResourceManager.GetString("WIRT_TITEL", resourceCulture);
            }
        }
        
        public static string WIRT_T_ERSATZ {
            get {
                return ResourceManager.GetString("WIRT_T_ERSATZ", resourceCulture);
            }
        }
        
        public static string WIRT_T_GLEICH {
            get {
                return ResourceManager.GetString("WIRT_T_GLEICH", resourceCulture);
            }
        }
        
        public static string WIRT_T_KOPF {
            get {
                return ResourceManager.GetString("WIRT_T_KOPF", resourceCulture);
            }
        }
        
        public static string WIRT_T_OHNE_DAUER {
            get {
                return ResourceManager.GetString("WIRT_T_OHNE_DAUER", resourceCulture);
            }
        }
        
        public static string WIRT_T_RESTWERT {
            get {
                return ResourceManager.GetString("WIRT_T_RESTWERT", resourceCulture);
            }
        }
        
        public static string WIRT_UMSCH_KENNZAHLEN {
            get {
                return ResourceManager.GetString("WIRT_UMSCH_KENNZAHLEN", resourceCulture);
            }
        }
        
        public static string WIRT_UMSCH_TITEL {
            get {
                return ResourceManager.GetString("WIRT_UMSCH_TITEL", resourceCulture);
            }
        }
        
        public static string WIRT_UMSCH_VALERI {
            get {
                return ResourceManager.GetString("WIRT_UMSCH_VALERI", resourceCulture);
            }
        }
        
        public static string WIRT_VALERI_BLOCK_1 {
            get {
                return ResourceManager.GetString("WIRT_VALERI_BLOCK_1", resourceCulture);
            }
        }
        
        public static string WIRT_VALERI_BLOCK_2 {
            get {
                return ResourceManager.GetString("WIRT_VALERI_BLOCK_2", resourceCulture);
            }
        }
        
        public static string WIRT_VALERI_BLOCK_2_HINWEIS {
            get {
                return ResourceManager.GetString("WIRT_VALERI_BLOCK_2_HINWEIS", resourceCulture);
            }
        }
        
        public static string WIRT_VALERI_BLOCK_3 {
            get {
                return ResourceManager.GetString("WIRT_VALERI_BLOCK_3", resourceCulture);
            }
        }
        
        public static string WIRT_VALERI_BLOCK_4 {
            get {
                return ResourceManager.GetString("WIRT_VALERI_BLOCK_4", resourceCulture);
            }
        }
        
        public static string WIRT_VALERI_BLOCK_5 {
            get {
                return ResourceManager.GetString("WIRT_VALERI_BLOCK_5", resourceCulture);
            }
        }
        
        public static string WIRT_VALERI_KZ_HINWEIS {
            get {
                return ResourceManager.GetString("WIRT_VALERI_KZ_HINWEIS", resourceCulture);
            }
        }
    }
}
