namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {
        
        public static string WIRT_BER_SZENARIO_WORTBERICHT {
            get {
                return ResourceManager.GetString("WIRT_BER_SZENARIO_WORTBERICHT", resourceCulture);
            }
        }
        
        public static string WIRT_BER_VALERI_MAPPE {
            get {
                return ResourceManager.GetString("WIRT_BER_VALERI_MAPPE", resourceCulture);
            }
        }
        
        public static string WIRT_BER_VALERI_RUECKFALL {
            get {
                return ResourceManager.GetString("WIRT_BER_VALERI_RUECKFALL", resourceCulture);
            }
        }
        
        public static string WIRT_BER_VALERI_WORTBERICHT {
            get {
                return ResourceManager.GetString("WIRT_BER_VALERI_WORTBERICHT", resourceCulture);
            }
        }
        
        public static string WIRT_BK_ABWEICHUNG {
            get {
                return ResourceManager.GetString("WIRT_BK_ABWEICHUNG", resourceCulture);
            }
        }
        
        public static string WIRT_BK_AB_JAHR {
            get {
                return ResourceManager.GetString("WIRT_BK_AB_JAHR", resourceCulture);
            }
        }
        
        public static string WIRT_BK_ALLE_N_JAHRE {
            get {
                return ResourceManager.GetString("WIRT_BK_ALLE_N_JAHRE", resourceCulture);
            }
        }
        
        public static string WIRT_BK_HINWEIS {
            get {
                return ResourceManager.GetString("WIRT_BK_HINWEIS", resourceCulture);
            }
        }
        
        public static string WIRT_BK_OHNE_SPALTEN {
            get {
                return ResourceManager.GetString("WIRT_BK_OHNE_SPALTEN", resourceCulture);
            }
        }
        
        public static string WIRT_BK_SPEICHERVERSCHLEISS {
            get {
                return ResourceManager.GetString("WIRT_BK_SPEICHERVERSCHLEISS", resourceCulture);
            }
        }
        
        public static string WIRT_BK_SP_BEMESSUNG {
            get {
                return ResourceManager.GetString("WIRT_BK_SP_BEMESSUNG", resourceCulture);
            }
        }
        
        public static string WIRT_BK_SP_BETRAG {
            get {
                return ResourceManager.GetString("WIRT_BK_SP_BETRAG", resourceCulture);
            }
        }
        
        public static string WIRT_BK_SP_GRUPPE {
            get {
                return ResourceManager.GetString("WIRT_BK_SP_GRUPPE", resourceCulture);
            }
        }
        
        public static string WIRT_BK_SP_HERLEITUNG {
            get {
                return ResourceManager.GetString("WIRT_BK_SP_HERLEITUNG", resourceCulture);
            }
        }
        
        public static string WIRT_BK_SP_POSITION {
            get {
                return ResourceManager.GetString("WIRT_BK_SP_POSITION", resourceCulture);
            }
        }
        
        public static string WIRT_BK_SUMME {
            get {
                return ResourceManager.GetString("WIRT_BK_SUMME", resourceCulture);
            }
        }
        
        public static string WIRT_BK_SZENARIOWERT {
            get {
                return ResourceManager.GetString("WIRT_BK_SZENARIOWERT", resourceCulture);
            }
        }
        
        public static string WIRT_BK_TITEL {
            get {
                return ResourceManager.GetString("WIRT_BK_TITEL", resourceCulture);
            }
        }
        
        public static string WIRT_BK_WASSER_RKW {
            get {
                return ResourceManager.GetString("WIRT_BK_WASSER_RKW", resourceCulture);
            }
        }
        
        public static string WIRT_BR_ERGEBNIS {
            get {
                return ResourceManager.GetString("WIRT_BR_ERGEBNIS", resourceCulture);
            }
        }
        
        public static string WIRT_BR_FUSS {
            get {
                return ResourceManager.GetString("WIRT_BR_FUSS", resourceCulture);
            }
        }
        
        public static string WIRT_BR_LEER {
            get {
                return ResourceManager.GetString("WIRT_BR_LEER", resourceCulture);
            }
        }
        
        public static string WIRT_BR_LEG_ERGEBNIS {
            get {
                return ResourceManager.GetString("WIRT_BR_LEG_ERGEBNIS", resourceCulture);
            }
        }
        
        public static string WIRT_BR_LEG_MEHRT {
            get {
                return ResourceManager.GetString("WIRT_BR_LEG_MEHRT", resourceCulture);
            }
        }
        
        public static string WIRT_BR_LEG_MINDERT {
            get {
                return ResourceManager.GetString("WIRT_BR_LEG_MINDERT", resourceCulture);
            }
        }
        
        public static string WIRT_BR_TITEL {
            get {
                return ResourceManager.GetString("WIRT_BR_TITEL", resourceCulture);
            }
        }
        
        public static string WIRT_BR_UNTER {
            get {
                return ResourceManager.GetString("WIRT_BR_UNTER", resourceCulture);
            }
        }
        
        public static string WIRT_BTN_BERECHNEN {
            get {
                return ResourceManager.GetString("WIRT_BTN_BERECHNEN", resourceCulture);
            }
        }
        
        public static string WIRT_BTN_BHKW_TARIF {
            get {
                return ResourceManager.GetString("WIRT_BTN_BHKW_TARIF", resourceCulture);
            }
        }
        
        public static string WIRT_BTN_NEU_BERECHNEN {
            get {
                return ResourceManager.GetString("WIRT_BTN_NEU_BERECHNEN", resourceCulture);
            }
        }
        
        public static string WIRT_BTN_PARAMETER {
            get {
                return ResourceManager.GetString("WIRT_BTN_PARAMETER", resourceCulture);
            }
        }
        
        public static string WIRT_BTN_VERLAUF_EXCEL {
            get {
                return ResourceManager.GetString("WIRT_BTN_VERLAUF_EXCEL", resourceCulture);
            }
        }
        
        public static string WIRT_BTN_ZUM_BERICHT {
            get {
                return ResourceManager.GetString("WIRT_BTN_ZUM_BERICHT", resourceCulture);
            }
        }
        
        public static string WIRT_CO2_KONSTANT {
            get {
                return ResourceManager.GetString("WIRT_CO2_KONSTANT", resourceCulture);
            }
        }
        
        public static string WIRT_CO2_PFAD {
            get {
                return ResourceManager.GetString("WIRT_CO2_PFAD", resourceCulture);
            }
        }
        
        public static string WIRT_CO2_PFAD_LUECKE {
            get {
                return ResourceManager.GetString("WIRT_CO2_PFAD_LUECKE", resourceCulture);
            }
        }
        
        public static string WIRT_CO2_TRAEGER_RUECKFALL {
            get {
                return ResourceManager.GetString("WIRT_CO2_TRAEGER_RUECKFALL", resourceCulture);
            }
        }
        
        public static string WIRT_DEKL_NOMINAL {
            get {
                return ResourceManager.GetString("WIRT_DEKL_NOMINAL", resourceCulture);
            }
        }
        
        public static string WIRT_DEKL_RESTWERT {
            get {
                return ResourceManager.GetString("WIRT_DEKL_RESTWERT", resourceCulture);
            }
        }
        
        public static string WIRT_DEKL_RISIKO {
            get {
                return ResourceManager.GetString("WIRT_DEKL_RISIKO", resourceCulture);
            }
        }
        
        public static string WIRT_DEKL_RISIKO_ANGESETZT {
            get {
                return ResourceManager.GetString("WIRT_DEKL_RISIKO_ANGESETZT", resourceCulture);
            }
        }
        
        public static string WIRT_DEKL_RISIKO_ANGESETZT_OHNE_NM {
            get {
                return ResourceManager.GetString("WIRT_DEKL_RISIKO_ANGESETZT_OHNE_NM", resourceCulture);
            }
        }
        
        public static string WIRT_DEKL_RISIKO_OHNE_NM {
            get {
                return ResourceManager.GetString("WIRT_DEKL_RISIKO_OHNE_NM", resourceCulture);
            }
        }
        
        public static string WIRT_DEKL_STEUERN {
            get {
                return ResourceManager.GetString("WIRT_DEKL_STEUERN", resourceCulture);
            }
        }
        
        public static string WIRT_DLG_CO2 {
            get {
                return ResourceManager.GetString("WIRT_DLG_CO2", resourceCulture);
            }
        }
        
        public static string WIRT_DLG_CO2_KATALOG {
            get {
                return ResourceManager.GetString("WIRT_DLG_CO2_KATALOG", resourceCulture);
            }
        }
        
        public static string WIRT_DLG_CO2_KONSTANT_ZEILE {
            get {
                return ResourceManager.GetString("WIRT_DLG_CO2_KONSTANT_ZEILE", resourceCulture);
            }
        }
        
        public static string WIRT_DLG_CO2_PFAD_ZEILE {
            get {
                return ResourceManager.GetString("WIRT_DLG_CO2_PFAD_ZEILE", resourceCulture);
            }
        }
        
        public static string WIRT_DLG_ENERGIESTEUER_54 {
            get {
                return ResourceManager.GetString("WIRT_DLG_ENERGIESTEUER_54", resourceCulture);
            }
        }
        
        public static string WIRT_DLG_KWKG_ANLAGENART {
            get {
                return ResourceManager.GetString("WIRT_DLG_KWKG_ANLAGENART", resourceCulture);
            }
        }
        
        public static string WIRT_DLG_KWKG_ART_MOD {
            get {
                return ResourceManager.GetString("WIRT_DLG_KWKG_ART_MOD", resourceCulture);
            }
        }
        
        public static string WIRT_DLG_KWKG_ART_NACH {
            get {
                return ResourceManager.GetString("WIRT_DLG_KWKG_ART_NACH", resourceCulture);
            }
        }
        
        public static string WIRT_DLG_KWKG_ART_NEU {
            get {
                return ResourceManager.GetString("WIRT_DLG_KWKG_ART_NEU", resourceCulture);
            }
        }
        
        public static string WIRT_DLG_KWKG_HINWEIS {
            get {
                return ResourceManager.GetString("WIRT_DLG_KWKG_HINWEIS", resourceCulture);
            }
        }
        
        public static string WIRT_DLG_KWKG_KONTINGENT {
            get {
                return ResourceManager.GetString("WIRT_DLG_KWKG_KONTINGENT", resourceCulture);
            }
        }
        
        public static string WIRT_DLG_KWKG_KOSTENANTEIL {
            get {
                return ResourceManager.GetString("WIRT_DLG_KWKG_KOSTENANTEIL", resourceCulture);
            }
        }
        
        public static string WIRT_DLG_KWKG_OFFEN {
            get {
                return ResourceManager.GetString("WIRT_DLG_KWKG_OFFEN", resourceCulture);
            }
        }
        
        public static string WIRT_DLG_KWKG_PAUSCHAL {
            get {
                return ResourceManager.GetString("WIRT_DLG_KWKG_PAUSCHAL", resourceCulture);
            }
        }
        
        public static string WIRT_DLG_KWKG_TATBESTAND {
            get {
                return ResourceManager.GetString("WIRT_DLG_KWKG_TATBESTAND", resourceCulture);
            }
        }
        
        public static string WIRT_DLG_KWKG_TATBESTAND_KEINER {
            get {
                return ResourceManager.GetString("WIRT_DLG_KWKG_TATBESTAND_KEINER", resourceCulture);
            }
        }
        
        public static string WIRT_DLG_KWKG_TATBESTAND_NR1 {
            get {
                return ResourceManager.GetString("WIRT_DLG_KWKG_TATBESTAND_NR1", resourceCulture);
            }
        }
        
        public static string WIRT_DLG_KWKG_TATBESTAND_NR2 {
            get {
                return ResourceManager.GetString("WIRT_DLG_KWKG_TATBESTAND_NR2", resourceCulture);
            }
        }
        
        public static string WIRT_DLG_KWKG_TATBESTAND_NR3 {
            get {
                return ResourceManager.GetString("WIRT_DLG_KWKG_TATBESTAND_NR3", resourceCulture);
            }
        }
        
        public static string WIRT_DLG_STEUER_FORMULARE {
            get {
                return ResourceManager.GetString("WIRT_DLG_STEUER_FORMULARE", resourceCulture);
            }
        }
        
        public static string WIRT_EMPF_ALLE_POSITIV {
            get {
                return ResourceManager.GetString("WIRT_EMPF_ALLE_POSITIV", resourceCulture);
            }
        }
        
        public static string WIRT_EMPF_KARTE_UNTER {
            get {
                return ResourceManager.GetString("WIRT_EMPF_KARTE_UNTER", resourceCulture);
            }
        }
        
        public static string WIRT_EMPF_KEINE {
            get {
                return ResourceManager.GetString("WIRT_EMPF_KEINE", resourceCulture);
            }
        }
        
        public static string WIRT_EMPF_NUR_ERWARTET {
            get {
                return ResourceManager.GetString("WIRT_EMPF_NUR_ERWARTET", resourceCulture);
            }
        }
        
        public static string WIRT_EMPF_OHNE_BANDBREITE {
            get {
                return ResourceManager.GetString("WIRT_EMPF_OHNE_BANDBREITE", resourceCulture);
            }
        }
        
        public static string WIRT_EMPF_REFERENZ_UNBENANNT {
            get {
                return ResourceManager.GetString("WIRT_EMPF_REFERENZ_UNBENANNT", resourceCulture);
            }
        }
        
        public static string WIRT_EMPF_REGEL {
            get {
                return ResourceManager.GetString("WIRT_EMPF_REGEL", resourceCulture);
            }
        }
        
        public static string WIRT_EMPF_SATZ {
            get {
                return ResourceManager.GetString("WIRT_EMPF_SATZ", resourceCulture);
            }
        }
        
        public static string WIRT_EMPF_SATZ_STAMM {
            get {
                return ResourceManager.GetString("WIRT_EMPF_SATZ_STAMM", resourceCulture);
            }
        }
        
        public static string WIRT_EMPF_SPALTE {
            get {
                return ResourceManager.GetString("WIRT_EMPF_SPALTE", resourceCulture);
            }
        }
        
        public static string WIRT_EMPF_STUFE_BEDINGT {
            get {
                return ResourceManager.GetString("WIRT_EMPF_STUFE_BEDINGT", resourceCulture);
            }
        }
        
        public static string WIRT_EMPF_STUFE_JA {
            get {
                return ResourceManager.GetString("WIRT_EMPF_STUFE_JA", resourceCulture);
            }
        }
        
        public static string WIRT_EMPF_STUFE_NEIN {
            get {
                return ResourceManager.GetString("WIRT_EMPF_STUFE_NEIN", resourceCulture);
            }
        }
        
        public static string WIRT_ENK_ANLAGE {
            get {
                return ResourceManager.GetString("WIRT_ENK_ANLAGE", resourceCulture);
            }
        }
        
        public static string WIRT_ENK_KAELTESTROM {
            get {
                return ResourceManager.GetString("WIRT_ENK_KAELTESTROM", resourceCulture);
            }
        }
        
        public static string WIRT_ENK_KAELTESTROM_ZAEHLER {
            get {
                return ResourceManager.GetString("WIRT_ENK_KAELTESTROM_ZAEHLER", resourceCulture);
            }
        }
        
        public static string WIRT_ENK_KAELTESTROM_ZAEHLER_GRUND {
            get {
                return ResourceManager.GetString("WIRT_ENK_KAELTESTROM_ZAEHLER_GRUND", resourceCulture);
            }
        }
        
        public static string WIRT_ENK_KAELTESTROM_ZAEHLER_LEISTUNG {
            get {
                return ResourceManager.GetString("WIRT_ENK_KAELTESTROM_ZAEHLER_LEISTUNG", resourceCulture);
            }
        }
        
        public static string WIRT_ENK_NETZBEZUG {
            get {
                return ResourceManager.GetString("WIRT_ENK_NETZBEZUG", resourceCulture);
            }
        }
        
        public static string WIRT_ENK_TRAEGER_ARBEIT {
            get {
                return ResourceManager.GetString("WIRT_ENK_TRAEGER_ARBEIT", resourceCulture);
            }
        }
        
        public static string WIRT_ENK_TRAEGER_CO2 {
            get {
                return ResourceManager.GetString("WIRT_ENK_TRAEGER_CO2", resourceCulture);
            }
        }
        
        public static string WIRT_ENK_TRAEGER_FEHLT {
            get {
                return ResourceManager.GetString("WIRT_ENK_TRAEGER_FEHLT", resourceCulture);
            }
        }
        
        public static string WIRT_ENK_TRAEGER_GRUND {
            get {
                return ResourceManager.GetString("WIRT_ENK_TRAEGER_GRUND", resourceCulture);
            }
        }
        
        public static string WIRT_ENK_TRAEGER_LEISTUNG {
            get {
                return ResourceManager.GetString("WIRT_ENK_TRAEGER_LEISTUNG", resourceCulture);
            }
        }
        
        public static string WIRT_ENK_TRAEGER_ZEILE {
            get {
                return ResourceManager.GetString("WIRT_ENK_TRAEGER_ZEILE", resourceCulture);
            }
        }
        
        public static string WIRT_ENK_TRAEGER_ZEILE_ALLE {
            get {
                return ResourceManager.GetString("WIRT_ENK_TRAEGER_ZEILE_ALLE", resourceCulture);
            }
        }
        
        public static string WIRT_ENK_ZEILE {
            get {
                return ResourceManager.GetString("WIRT_ENK_ZEILE", resourceCulture);
            }
        }
        
        public static string WIRT_ERGEBNIS_VERALTET {
            get {
                return ResourceManager.GetString("WIRT_ERGEBNIS_VERALTET", resourceCulture);
            }
        }
        
        public static string WIRT_ERL_A1_EINSPEISUNG {
            get {
                return ResourceManager.GetString("WIRT_ERL_A1_EINSPEISUNG", resourceCulture);
            }
        }
        
        public static string WIRT_ERL_A1_SATZ {
            get {
                return ResourceManager.GetString("WIRT_ERL_A1_SATZ", resourceCulture);
            }
        }
        
        public static string WIRT_ERL_A2_EIGEN {
            get {
                return ResourceManager.GetString("WIRT_ERL_A2_EIGEN", resourceCulture);
            }
        }
        
        public static string WIRT_ERL_A2_SATZ {
            get {
                return ResourceManager.GetString("WIRT_ERL_A2_SATZ", resourceCulture);
            }
        }
        
        public static string WIRT_ERL_A_EINSPEISUNG {
            get {
                return ResourceManager.GetString("WIRT_ERL_A_EINSPEISUNG", resourceCulture);
            }
        }
        
        public static string WIRT_ERL_A_ENERGIESTEUER {
            get {
                return ResourceManager.GetString("WIRT_ERL_A_ENERGIESTEUER", resourceCulture);
            }
        }
        
        public static string WIRT_ERL_A_KWKG {
            get {
                return ResourceManager.GetString("WIRT_ERL_A_KWKG", resourceCulture);
            }
        }
        
        public static string WIRT_ERL_A_KWKG_PAUSCHALE {
            get {
                return ResourceManager.GetString("WIRT_ERL_A_KWKG_PAUSCHALE", resourceCulture);
            }
        }
        
        public static string WIRT_ERL_A_STROMST_BEFREIUNG {
            get {
                return ResourceManager.GetString("WIRT_ERL_A_STROMST_BEFREIUNG", resourceCulture);
            }
        }
        
        public static string WIRT_ERL_A_STROMST_ENTLASTUNG {
            get {
                return ResourceManager.GetString("WIRT_ERL_A_STROMST_ENTLASTUNG", resourceCulture);
            }
        }
        
        public static string WIRT_ERL_A_SUMME {
            get {
                return ResourceManager.GetString("WIRT_ERL_A_SUMME", resourceCulture);
            }
        }
        
        public static string WIRT_ERL_B1_ABZUG_9B {
            get {
                return ResourceManager.GetString("WIRT_ERL_B1_ABZUG_9B", resourceCulture);
            }
        }
        
        public static string WIRT_ERL_B1_ANTEIL {
            get {
                return ResourceManager.GetString("WIRT_ERL_B1_ANTEIL", resourceCulture);
            }
        }
        
        public static string WIRT_ERL_B1_BRUTTO {
            get {
                return ResourceManager.GetString("WIRT_ERL_B1_BRUTTO", resourceCulture);
            }
        }
        
        public static string WIRT_ERL_B1_EFFEKTIV {
            get {
                return ResourceManager.GetString("WIRT_ERL_B1_EFFEKTIV", resourceCulture);
            }
        }
        
        public static string WIRT_ERL_B1_NAEHERUNG {
            get {
                return ResourceManager.GetString("WIRT_ERL_B1_NAEHERUNG", resourceCulture);
            }
        }
        
        public static string WIRT_ERL_B1_WIRKSAM {
            get {
                return ResourceManager.GetString("WIRT_ERL_B1_WIRKSAM", resourceCulture);
            }
        }
        
        public static string WIRT_ERL_ENERGIEST_54 {
            get {
                return ResourceManager.GetString("WIRT_ERL_ENERGIEST_54", resourceCulture);
            }
        }
        
        public static string WIRT_ERL_ENERGIEST_GESAMT {
            get {
                return ResourceManager.GetString("WIRT_ERL_ENERGIEST_GESAMT", resourceCulture);
            }
        }
        
        public static string WIRT_ERL_ENERGIEST_HERLEITUNG {
            get {
                return ResourceManager.GetString("WIRT_ERL_ENERGIEST_HERLEITUNG", resourceCulture);
            }
        }
        
        public static string WIRT_ERL_ENERGIEST_SOCKEL {
            get {
                return ResourceManager.GetString("WIRT_ERL_ENERGIEST_SOCKEL", resourceCulture);
            }
        }
        
        public static string WIRT_ERL_GRUND_KEINE_BEZUGSSPITZE {
            get {
                return ResourceManager.GetString("WIRT_ERL_GRUND_KEINE_BEZUGSSPITZE", resourceCulture);
            }
        }
        
        public static string WIRT_ERL_GRUND_KEINE_EINSPEISUNG {
            get {
                return ResourceManager.GetString("WIRT_ERL_GRUND_KEINE_EINSPEISUNG", resourceCulture);
            }
        }
        
        public static string WIRT_ERL_GRUND_KEIN_BHKW_BRENNSTOFF {
            get {
                return ResourceManager.GetString("WIRT_ERL_GRUND_KEIN_BHKW_BRENNSTOFF", resourceCulture);
            }
        }
        
        public static string WIRT_ERL_GRUND_KEIN_KESSELBRENNSTOFF {
            get {
                return ResourceManager.GetString("WIRT_ERL_GRUND_KEIN_KESSELBRENNSTOFF", resourceCulture);
            }
        }
        
        public static string WIRT_ERL_GRUND_KWKG_KONTINGENT {
            get {
                return ResourceManager.GetString("WIRT_ERL_GRUND_KWKG_KONTINGENT", resourceCulture);
            }
        }
        
        public static string WIRT_ERL_GRUND_KWKG_MENGE {
            get {
                return ResourceManager.GetString("WIRT_ERL_GRUND_KWKG_MENGE", resourceCulture);
            }
        }
        
        public static string WIRT_ERL_GRUND_KWKG_SATZ {
            get {
                return ResourceManager.GetString("WIRT_ERL_GRUND_KWKG_SATZ", resourceCulture);
            }
        }
        
        public static string WIRT_ERL_GRUND_OHNE_VERGUETUNG {
            get {
                return ResourceManager.GetString("WIRT_ERL_GRUND_OHNE_VERGUETUNG", resourceCulture);
            }
        }
        
        public static string WIRT_ERL_HERKUNFT_EIGEN {
            get {
                return ResourceManager.GetString("WIRT_ERL_HERKUNFT_EIGEN", resourceCulture);
            }
        }
        
        public static string WIRT_ERL_HERKUNFT_VORSCHLAG {
            get {
                return ResourceManager.GetString("WIRT_ERL_HERKUNFT_VORSCHLAG", resourceCulture);
            }
        }
        
        public static string WIRT_ERL_HERLEITUNG {
            get {
                return ResourceManager.GetString("WIRT_ERL_HERLEITUNG", resourceCulture);
            }
        }
        
        public static string WIRT_ERL_KOMPONENTE {
            get {
                return ResourceManager.GetString("WIRT_ERL_KOMPONENTE", resourceCulture);
            }
        }
        
        public static string WIRT_ERL_KOPF_A {
            get {
                return ResourceManager.GetString("WIRT_ERL_KOPF_A", resourceCulture);
            }
        }
        
        public static string WIRT_ERL_KOPF_B {
            get {
                return ResourceManager.GetString("WIRT_ERL_KOPF_B", resourceCulture);
            }
        }
        
        public static string WIRT_ERL_K_BHKW {
            get {
                return ResourceManager.GetString("WIRT_ERL_K_BHKW", resourceCulture);
            }
        }
        
        public static string WIRT_ERL_K_KESSEL {
            get {
                return ResourceManager.GetString("WIRT_ERL_K_KESSEL", resourceCulture);
            }
        }
        
        public static string WIRT_ERL_K_PV {
            get {
                return ResourceManager.GetString("WIRT_ERL_K_PV", resourceCulture);
            }
        }
        
        public static string WIRT_ERL_PROJEKTWEIT {
            get {
                return ResourceManager.GetString("WIRT_ERL_PROJEKTWEIT", resourceCulture);
            }
        }
        
        public static string WIRT_ERL_TEILSUMME {
            get {
                return ResourceManager.GetString("WIRT_ERL_TEILSUMME", resourceCulture);
            }
        }
        
        public static string WIRT_FM_BK_MENGE {
            get {
                return ResourceManager.GetString("WIRT_FM_BK_MENGE", resourceCulture);
            }
        }
        
        public static string WIRT_FM_BK_SATZ {
            get {
                return ResourceManager.GetString("WIRT_FM_BK_SATZ", resourceCulture);
            }
        }
        
        public static string WIRT_FM_GRENZE {
            get {
                return ResourceManager.GetString("WIRT_FM_GRENZE", resourceCulture);
            }
        }
        
        public static string WIRT_FM_IZF_NICHT_EINDEUTIG {
            get {
                return ResourceManager.GetString("WIRT_FM_IZF_NICHT_EINDEUTIG", resourceCulture);
            }
        }
        
        public static string WIRT_FM_MJ_AMORT_HILFE {
            get {
                return ResourceManager.GetString("WIRT_FM_MJ_AMORT_HILFE", resourceCulture);
            }
        }
        
        public static string WIRT_FM_MJ_BASIS_PB {
            get {
                return ResourceManager.GetString("WIRT_FM_MJ_BASIS_PB", resourceCulture);
            }
        }
        
        public static string WIRT_FM_MJ_BASIS_PE {
            get {
                return ResourceManager.GetString("WIRT_FM_MJ_BASIS_PE", resourceCulture);
            }
        }
        
        public static string WIRT_FM_MJ_DELTA_BARWERT {
            get {
                return ResourceManager.GetString("WIRT_FM_MJ_DELTA_BARWERT", resourceCulture);
            }
        }
        
        public static string WIRT_FM_MJ_DELTA_KUMULIERT {
            get {
                return ResourceManager.GetString("WIRT_FM_MJ_DELTA_KUMULIERT", resourceCulture);
            }
        }
        
        public static string WIRT_FM_MJ_DELTA_NOMINAL {
            get {
                return ResourceManager.GetString("WIRT_FM_MJ_DELTA_NOMINAL", resourceCulture);
            }
        }
        
        public static string WIRT_FM_MJ_SZENARIO_HINWEIS {
            get {
                return ResourceManager.GetString("WIRT_FM_MJ_SZENARIO_HINWEIS", resourceCulture);
            }
        }
        
        public static string WIRT_FM_MJ_SZENARIO_TITEL {
            get {
                return ResourceManager.GetString("WIRT_FM_MJ_SZENARIO_TITEL", resourceCulture);
            }
        }
        
        public static string WIRT_FM_MJ_VORZEICHEN {
            get {
                return ResourceManager.GetString("WIRT_FM_MJ_VORZEICHEN", resourceCulture);
            }
        }
        
        public static string WIRT_FM_MJ_WDH_PB {
            get {
                return ResourceManager.GetString("WIRT_FM_MJ_WDH_PB", resourceCulture);
            }
        }
        
        public static string WIRT_FM_MJ_WDH_PE {
            get {
                return ResourceManager.GetString("WIRT_FM_MJ_WDH_PE", resourceCulture);
            }
        }
        
        public static string WIRT_FM_MJ_WECHSEL {
            get {
                return ResourceManager.GetString("WIRT_FM_MJ_WECHSEL", resourceCulture);
            }
        }
        
        public static string WIRT_FM_PARAM_DAUER {
            get {
                return ResourceManager.GetString("WIRT_FM_PARAM_DAUER", resourceCulture);
            }
        }
        
        public static string WIRT_FM_PARAM_ERTRAG {
            get {
                return ResourceManager.GetString("WIRT_FM_PARAM_ERTRAG", resourceCulture);
            }
        }
        
        public static string WIRT_FM_PARAM_HINWEIS {
            get {
                return ResourceManager.GetString("WIRT_FM_PARAM_HINWEIS", resourceCulture);
            }
        }
        
        public static string WIRT_FM_PARAM_INVEST {
            get {
                return ResourceManager.GetString("WIRT_FM_PARAM_INVEST", resourceCulture);
            }
        }
        
        public static string WIRT_FM_PARAM_MENGE {
            get {
                return ResourceManager.GetString("WIRT_FM_PARAM_MENGE", resourceCulture);
            }
        }
        
        public static string WIRT_FM_PARAM_NAME {
            get {
                return ResourceManager.GetString("WIRT_FM_PARAM_NAME", resourceCulture);
            }
        }
        
        public static string WIRT_FM_PARAM_PREIS_B {
            get {
                return ResourceManager.GetString("WIRT_FM_PARAM_PREIS_B", resourceCulture);
            }
        }
        
        public static string WIRT_FM_PARAM_PREIS_E {
            get {
                return ResourceManager.GetString("WIRT_FM_PARAM_PREIS_E", resourceCulture);
            }
        }
        
        public static string WIRT_FM_PARAM_PREIS_I {
            get {
                return ResourceManager.GetString("WIRT_FM_PARAM_PREIS_I", resourceCulture);
            }
        }
        
        public static string WIRT_FM_PARAM_RISIKO_ABZUG {
            get {
                return ResourceManager.GetString("WIRT_FM_PARAM_RISIKO_ABZUG", resourceCulture);
            }
        }
        
        public static string WIRT_FM_PARAM_RISIKO_P {
            get {
                return ResourceManager.GetString("WIRT_FM_PARAM_RISIKO_P", resourceCulture);
            }
        }
        
        public static string WIRT_FM_PARAM_RISIKO_VERLUST {
            get {
                return ResourceManager.GetString("WIRT_FM_PARAM_RISIKO_VERLUST", resourceCulture);
            }
        }
        
        public static string WIRT_FM_PARAM_RISIKO_ZUSCHLAG {
            get {
                return ResourceManager.GetString("WIRT_FM_PARAM_RISIKO_ZUSCHLAG", resourceCulture);
            }
        }
        
        public static string WIRT_FM_PARAM_TITEL {
            get {
                return ResourceManager.GetString("WIRT_FM_PARAM_TITEL", resourceCulture);
            }
        }
        
        public static string WIRT_FM_PARAM_TP_ARBEIT {
            get {
                return ResourceManager.GetString("WIRT_FM_PARAM_TP_ARBEIT", resourceCulture);
            }
        }
        
        public static string WIRT_FM_PARAM_TP_GRUND {
            get {
                return ResourceManager.GetString("WIRT_FM_PARAM_TP_GRUND", resourceCulture);
            }
        }
        
        public static string WIRT_FM_PARAM_TP_LEISTUNG {
            get {
                return ResourceManager.GetString("WIRT_FM_PARAM_TP_LEISTUNG", resourceCulture);
            }
        }
        
        public static string WIRT_FM_PARAM_VERGUETUNG {
            get {
                return ResourceManager.GetString("WIRT_FM_PARAM_VERGUETUNG", resourceCulture);
            }
        }
        
        public static string WIRT_FM_PARAM_VERGUETUNG_KWK {
            get {
                return ResourceManager.GetString("WIRT_FM_PARAM_VERGUETUNG_KWK", resourceCulture);
            }
        }
        
        public static string WIRT_FM_PARAM_ZEITRAUM {
            get {
                return ResourceManager.GetString("WIRT_FM_PARAM_ZEITRAUM", resourceCulture);
            }
        }
        
        public static string WIRT_FM_PARAM_ZINS {
            get {
                return ResourceManager.GetString("WIRT_FM_PARAM_ZINS", resourceCulture);
            }
        }
    }
}
