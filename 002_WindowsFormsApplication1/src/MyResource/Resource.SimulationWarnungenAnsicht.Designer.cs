namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {

        public static string SIMUEB_RING_GEDECKT {
            get {
                return ResourceManager.GetString("SIMUEB_RING_GEDECKT", resourceCulture);
            }
        }

        public static string SIMUEB_RING_KAELTE_TITEL {
            get {
                return ResourceManager.GetString("SIMUEB_RING_KAELTE_TITEL", resourceCulture);
            }
        }

        public static string SIMUEB_RING_NETZBEZUG {
            get {
                return ResourceManager.GetString("SIMUEB_RING_NETZBEZUG", resourceCulture);
            }
        }

        public static string SIMUEB_SCHALTER_AUSBLENDEN {
            get {
                return ResourceManager.GetString("SIMUEB_SCHALTER_AUSBLENDEN", resourceCulture);
            }
        }

        public static string SIMUEB_SCHALTER_EINBLENDEN {
            get {
                return ResourceManager.GetString("SIMUEB_SCHALTER_EINBLENDEN", resourceCulture);
            }
        }

        public static string SIMUEB_SPALTE_ANTEIL {
            get {
                return ResourceManager.GetString("SIMUEB_SPALTE_ANTEIL", resourceCulture);
            }
        }

        public static string SIMUEB_SPALTE_ERZEUGER {
            get {
                return ResourceManager.GetString("SIMUEB_SPALTE_ERZEUGER", resourceCulture);
            }
        }

        public static string SIMUEB_SPALTE_ERZEUGUNG {
            get {
                return ResourceManager.GetString("SIMUEB_SPALTE_ERZEUGUNG", resourceCulture);
            }
        }

        public static string SIMUEB_TABELLE_OHNE_STROMERZEUGER {
            get {
                return ResourceManager.GetString("SIMUEB_TABELLE_OHNE_STROMERZEUGER", resourceCulture);
            }
        }

        public static string SIMUEB_TABELLE_OHNE_WAERMEERZEUGER {
            get {
                return ResourceManager.GetString("SIMUEB_TABELLE_OHNE_WAERMEERZEUGER", resourceCulture);
            }
        }

        public static string SIMUEB_ZEILE_SUMME {
            get {
                return ResourceManager.GetString("SIMUEB_ZEILE_SUMME", resourceCulture);
            }
        }
        
        public static string SIMWARN_DIALOG_KOPF {
            get {
                return ResourceManager.GetString("SIMWARN_DIALOG_KOPF", resourceCulture);
            }
        }
        
        public static string SIMWARN_HART_LEERES_SET {
            get {
                return ResourceManager.GetString("SIMWARN_HART_LEERES_SET", resourceCulture);
            }
        }
        
        public static string SIMWARN_HART_LEIT_ZIEL {
            get {
                return ResourceManager.GetString("SIMWARN_HART_LEIT_ZIEL", resourceCulture);
            }
        }
        
        public static string SIMWARN_HART_RING {
            get {
                return ResourceManager.GetString("SIMWARN_HART_RING", resourceCulture);
            }
        }
        
        public static string SIMWARN_KACHEL_SPEICHER_TIP {
            get {
                return ResourceManager.GetString("SIMWARN_KACHEL_SPEICHER_TIP", resourceCulture);
            }
        }
        
        public static string SIMWARN_KAELTEMITTEL_FEHLT_FGAS {
            get {
                return ResourceManager.GetString("SIMWARN_KAELTEMITTEL_FEHLT_FGAS", resourceCulture);
            }
        }
        
        public static string SIMWARN_KAELTEMITTEL_FEHLT_GERAETEKLASSE {
            get {
                return ResourceManager.GetString("SIMWARN_KAELTEMITTEL_FEHLT_GERAETEKLASSE", resourceCulture);
            }
        }
        
        public static string SIMWARN_KAELTEMITTEL_FEHLT_GWP {
            get {
                return ResourceManager.GetString("SIMWARN_KAELTEMITTEL_FEHLT_GWP", resourceCulture);
            }
        }
        
        public static string SIMWARN_KAELTEMITTEL_FEHLT_KAELTEMITTEL {
            get {
                return ResourceManager.GetString("SIMWARN_KAELTEMITTEL_FEHLT_KAELTEMITTEL", resourceCulture);
            }
        }
        
        public static string SIMWARN_KAELTEMITTEL_FEHLT_LEISTUNG {
            get {
                return ResourceManager.GetString("SIMWARN_KAELTEMITTEL_FEHLT_LEISTUNG", resourceCulture);
            }
        }
        
        public static string SIMWARN_KAELTEMITTEL_FEHLT_STOFFKLASSE {
            get {
                return ResourceManager.GetString("SIMWARN_KAELTEMITTEL_FEHLT_STOFFKLASSE", resourceCulture);
            }
        }
        
        public static string SIMWARN_KAELTEMITTEL_KRIT_FGAS {
            get {
                return ResourceManager.GetString("SIMWARN_KAELTEMITTEL_KRIT_FGAS", resourceCulture);
            }
        }
        
        public static string SIMWARN_KAELTEMITTEL_KRIT_GWP {
            get {
                return ResourceManager.GetString("SIMWARN_KAELTEMITTEL_KRIT_GWP", resourceCulture);
            }
        }
        
        public static string SIMWARN_KAELTEMITTEL_KRIT_HFKW {
            get {
                return ResourceManager.GetString("SIMWARN_KAELTEMITTEL_KRIT_HFKW", resourceCulture);
            }
        }
        
        public static string SIMWARN_KAELTEMITTEL_NICHT_PRUEFBAR {
            get {
                return ResourceManager.GetString("SIMWARN_KAELTEMITTEL_NICHT_PRUEFBAR", resourceCulture);
            }
        }
        
        public static string SIMWARN_KAELTEMITTEL_STICHTAG {
            get {
                return ResourceManager.GetString("SIMWARN_KAELTEMITTEL_STICHTAG", resourceCulture);
            }
        }
        
        public static string SIMWARN_KAELTESPEICHER_OHNE_ERZEUGER {
            get {
                return ResourceManager.GetString("SIMWARN_KAELTESPEICHER_OHNE_ERZEUGER", resourceCulture);
            }
        }
        
        public static string SIMWARN_KAELTESPEICHER_OHNE_KUEHLUNG {
            get {
                return ResourceManager.GetString("SIMWARN_KAELTESPEICHER_OHNE_KUEHLUNG", resourceCulture);
            }
        }
        
        public static string SIMWARN_KAELTE_KM_GERAETEART_DX {
            get {
                return ResourceManager.GetString("SIMWARN_KAELTE_KM_GERAETEART_DX", resourceCulture);
            }
        }
        
        public static string SIMWARN_KAELTE_KM_SORPTION_ABGELEHNT {
            get {
                return ResourceManager.GetString("SIMWARN_KAELTE_KM_SORPTION_ABGELEHNT", resourceCulture);
            }
        }
        
        public static string SIMWARN_KAELTE_KM_SORPTION_ELEKTRISCH {
            get {
                return ResourceManager.GetString("SIMWARN_KAELTE_KM_SORPTION_ELEKTRISCH", resourceCulture);
            }
        }
        
        public static string SIMWARN_KAELTE_KM_SORPTION_KESSEL {
            get {
                return ResourceManager.GetString("SIMWARN_KAELTE_KM_SORPTION_KESSEL", resourceCulture);
            }
        }
        
        public static string SIMWARN_KAELTE_KM_SORPTION_NICHT_IM_LAUF {
            get {
                return ResourceManager.GetString("SIMWARN_KAELTE_KM_SORPTION_NICHT_IM_LAUF", resourceCulture);
            }
        }
        
        public static string SIMWARN_KAELTE_SPLIT_OHNE_EER {
            get {
                return ResourceManager.GetString("SIMWARN_KAELTE_SPLIT_OHNE_EER", resourceCulture);
            }
        }
        
        public static string SIMWARN_KAELTE_SPLIT_ZAEHLER_OHNE_TRAEGER {
            get {
                return ResourceManager.GetString("SIMWARN_KAELTE_SPLIT_ZAEHLER_OHNE_TRAEGER", resourceCulture);
            }
        }
        
        public static string SIMWARN_KANAL_OHNE_VERSORGER {
            get {
                return ResourceManager.GetString("SIMWARN_KANAL_OHNE_VERSORGER", resourceCulture);
            }
        }
        
        public static string SIMWARN_KANAL_OHNE_VERSORGER_OHNE_MENGE {
            get {
                return ResourceManager.GetString("SIMWARN_KANAL_OHNE_VERSORGER_OHNE_MENGE", resourceCulture);
            }
        }
        
        public static string SIMWARN_KARTE_CHIP {
            get {
                return ResourceManager.GetString("SIMWARN_KARTE_CHIP", resourceCulture);
            }
        }
        
        public static string SIMWARN_KARTE_CHIP_TIP {
            get {
                return ResourceManager.GetString("SIMWARN_KARTE_CHIP_TIP", resourceCulture);
            }
        }
        
        public static string SIMWARN_KESSEL_TEMPERATURPAAR {
            get {
                return ResourceManager.GetString("SIMWARN_KESSEL_TEMPERATURPAAR", resourceCulture);
            }
        }
        
        public static string SIMWARN_KWN_PROZESS_KALTWASSER {
            get {
                return ResourceManager.GetString("SIMWARN_KWN_PROZESS_KALTWASSER", resourceCulture);
            }
        }
        
        public static string SIMWARN_PUFFER_OHNE_TEMPERATURPAAR {
            get {
                return ResourceManager.GetString("SIMWARN_PUFFER_OHNE_TEMPERATURPAAR", resourceCulture);
            }
        }
        
        public static string SIMWARN_QUELLE_FEHLT {
            get {
                return ResourceManager.GetString("SIMWARN_QUELLE_FEHLT", resourceCulture);
            }
        }
        
        public static string SIMWARN_QUELLE_UNBEGRENZT {
            get {
                return ResourceManager.GetString("SIMWARN_QUELLE_UNBEGRENZT", resourceCulture);
            }
        }
        
        public static string SIMWARN_SOLAR_DIREKT_OHNE_PUFFER {
            get {
                return ResourceManager.GetString("SIMWARN_SOLAR_DIREKT_OHNE_PUFFER", resourceCulture);
            }
        }
        
        public static string SIMWARN_SOLAR_HEIZKREIS_OHNE_PUFFER {
            get {
                return ResourceManager.GetString("SIMWARN_SOLAR_HEIZKREIS_OHNE_PUFFER", resourceCulture);
            }
        }
        
        public static string SIMWARN_SOLAR_NACHRANG_HOCH {
            get {
                return ResourceManager.GetString("SIMWARN_SOLAR_NACHRANG_HOCH", resourceCulture);
            }
        }
        
        public static string SIMWARN_SPEICHER_OHNE_BEREITSCHAFTSVERLUST {
            get {
                return ResourceManager.GetString("SIMWARN_SPEICHER_OHNE_BEREITSCHAFTSVERLUST", resourceCulture);
            }
        }
        
        public static string SIMWARN_TRENNER {
            get {
                return ResourceManager.GetString("SIMWARN_TRENNER", resourceCulture);
            }
        }
        
        public static string SIMWARN_TWS_OHNE_TEMPERATURPAAR {
            get {
                return ResourceManager.GetString("SIMWARN_TWS_OHNE_TEMPERATURPAAR", resourceCulture);
            }
        }
        
        public static string SIMWARN_TWS_SPREIZUNG {
            get {
                return ResourceManager.GetString("SIMWARN_TWS_SPREIZUNG", resourceCulture);
            }
        }
        
        public static string SIMWARN_TWS_VERBUND_LEIT {
            get {
                return ResourceManager.GetString("SIMWARN_TWS_VERBUND_LEIT", resourceCulture);
            }
        }
        
        public static string SIMWARN_TWS_VERBUND_MITGLIED {
            get {
                return ResourceManager.GetString("SIMWARN_TWS_VERBUND_MITGLIED", resourceCulture);
            }
        }
        
        public static string SIMWARN_TWS_VORLAUF_UNTER_ZAPF {
            get {
                return ResourceManager.GetString("SIMWARN_TWS_VORLAUF_UNTER_ZAPF", resourceCulture);
            }
        }
        
        public static string SIMWARN_W1_ZIEL_AUSSERHALB_SET {
            get {
                return ResourceManager.GetString("SIMWARN_W1_ZIEL_AUSSERHALB_SET", resourceCulture);
            }
        }
        
        public static string SIMWARN_W2_BAUFORM_WIDERSPRUCH {
            get {
                return ResourceManager.GetString("SIMWARN_W2_BAUFORM_WIDERSPRUCH", resourceCulture);
            }
        }
        
        public static string SIMWARN_W3_UNTER_PROZESS {
            get {
                return ResourceManager.GetString("SIMWARN_W3_UNTER_PROZESS", resourceCulture);
            }
        }
        
        public static string SIMWARN_W3_UNTER_TNUTZ {
            get {
                return ResourceManager.GetString("SIMWARN_W3_UNTER_TNUTZ", resourceCulture);
            }
        }
        
        public static string SIMWARN_W3_VORLAUF_ZU_NIEDRIG {
            get {
                return ResourceManager.GetString("SIMWARN_W3_VORLAUF_ZU_NIEDRIG", resourceCulture);
            }
        }
        
        public static string SIMWARN_W4_TNUTZ_UEBER_VLEFF {
            get {
                return ResourceManager.GetString("SIMWARN_W4_TNUTZ_UEBER_VLEFF", resourceCulture);
            }
        }
        
        public static string SIMWARN_W5_QUELLE_OHNE_LADER {
            get {
                return ResourceManager.GetString("SIMWARN_W5_QUELLE_OHNE_LADER", resourceCulture);
            }
        }
        
        public static string SIMWARN_W6_SCHICHTUNG_AM_VERBUND {
            get {
                return ResourceManager.GetString("SIMWARN_W6_SCHICHTUNG_AM_VERBUND", resourceCulture);
            }
        }
        
        public static string SIMWARN_WP_EINBINDUNG_PUFFER_OHNE_PUFFER {
            get {
                return ResourceManager.GetString("SIMWARN_WP_EINBINDUNG_PUFFER_OHNE_PUFFER", resourceCulture);
            }
        }
        
        public static string SIM_ANSICHT_ABLAUF {
            get {
                return ResourceManager.GetString("SIM_ANSICHT_ABLAUF", resourceCulture);
            }
        }
        
        public static string SIM_ANSICHT_BTN_BLEIBEN {
            get {
                return ResourceManager.GetString("SIM_ANSICHT_BTN_BLEIBEN", resourceCulture);
            }
        }
        
        public static string SIM_ANSICHT_BTN_LAUF {
            get {
                return ResourceManager.GetString("SIM_ANSICHT_BTN_LAUF", resourceCulture);
            }
        }
        
        public static string SIM_ANSICHT_BTN_SPEICHERN {
            get {
                return ResourceManager.GetString("SIM_ANSICHT_BTN_SPEICHERN", resourceCulture);
            }
        }
        
        public static string SIM_ANSICHT_BTN_VERWERFEN {
            get {
                return ResourceManager.GetString("SIM_ANSICHT_BTN_VERWERFEN", resourceCulture);
            }
        }
        
        public static string SIM_ANSICHT_ERGEBNIS_FEHLT {
            get {
                return ResourceManager.GetString("SIM_ANSICHT_ERGEBNIS_FEHLT", resourceCulture);
            }
        }
        
        public static string SIM_ANSICHT_ERGEBNIS_GESPERRT {
            get {
                return ResourceManager.GetString("SIM_ANSICHT_ERGEBNIS_GESPERRT", resourceCulture);
            }
        }
        
        public static string SIM_ANSICHT_LABEL {
            get {
                return ResourceManager.GetString("SIM_ANSICHT_LABEL", resourceCulture);
            }
        }
        
        public static string SIM_ANSICHT_LAUF_GESPERRT_KONFIG {
            get {
                return ResourceManager.GetString("SIM_ANSICHT_LAUF_GESPERRT_KONFIG", resourceCulture);
            }
        }
        
        public static string SIM_ANSICHT_LISTE {
            get {
                return ResourceManager.GetString("SIM_ANSICHT_LISTE", resourceCulture);
            }
        }
        
        public static string SIM_ANSICHT_SCHEMA {
            get {
                return ResourceManager.GetString("SIM_ANSICHT_SCHEMA", resourceCulture);
            }
        }
        
        public static string SIM_ANSICHT_SCHRITT1 {
            get {
                return ResourceManager.GetString("SIM_ANSICHT_SCHRITT1", resourceCulture);
            }
        }
        
        public static string SIM_ANSICHT_SCHRITT3 {
            get {
                return ResourceManager.GetString("SIM_ANSICHT_SCHRITT3", resourceCulture);
            }
        }
        
        public static string SIM_ANSICHT_TITEL {
            get {
                return ResourceManager.GetString("SIM_ANSICHT_TITEL", resourceCulture);
            }
        }
        
        public static string SIM_ANSICHT_VERLASSEN_FRAGE {
            get {
                return ResourceManager.GetString("SIM_ANSICHT_VERLASSEN_FRAGE", resourceCulture);
            }
        }
        
        public static string SIM_ANSICHT_VERLASSEN_TITEL {
            get {
                return ResourceManager.GetString("SIM_ANSICHT_VERLASSEN_TITEL", resourceCulture);
            }
        }
        
        public static string SIM_ANZEIGE_CO2_ERSPARNIS {
            get {
                return ResourceManager.GetString("SIM_ANZEIGE_CO2_ERSPARNIS", resourceCulture);
            }
        }
        
        public static string SIM_ANZEIGE_NICHT_BENOETIGT {
            get {
                return ResourceManager.GetString("SIM_ANZEIGE_NICHT_BENOETIGT", resourceCulture);
            }
        }
        
        public static string SIM_ANZEIGE_SPEICHERNUTZEN {
            get {
                return ResourceManager.GetString("SIM_ANZEIGE_SPEICHERNUTZEN", resourceCulture);
            }
        }
        
        public static string SIM_ANZEIGE_SPEICHERNUTZEN_WAERME {
            get {
                return ResourceManager.GetString("SIM_ANZEIGE_SPEICHERNUTZEN_WAERME", resourceCulture);
            }
        }
        
        public static string SIM_ANZEIGE_THERM_NUTZUNGSGRAD {
            get {
                return ResourceManager.GetString("SIM_ANZEIGE_THERM_NUTZUNGSGRAD", resourceCulture);
            }
        }
        
        public static string SIM_ANZEIGE_WAERME_DECKUNG_MONATE {
            get {
                return ResourceManager.GetString("SIM_ANZEIGE_WAERME_DECKUNG_MONATE", resourceCulture);
            }
        }
        
        public static string SIM_BEDARF_BEIDES {
            get {
                return ResourceManager.GetString("SIM_BEDARF_BEIDES", resourceCulture);
            }
        }
        
        public static string SIM_BEDARF_HEIZWAERME {
            get {
                return ResourceManager.GetString("SIM_BEDARF_HEIZWAERME", resourceCulture);
            }
        }
        
        public static string SIM_BEDARF_WARMWASSER {
            get {
                return ResourceManager.GetString("SIM_BEDARF_WARMWASSER", resourceCulture);
            }
        }
        
        public static string SIM_BEREICH_NUR_KESSEL {
            get {
                return ResourceManager.GetString("SIM_BEREICH_NUR_KESSEL", resourceCulture);
            }
        }
        
        public static string SIM_BEREICH_PARALLEL {
            get {
                return ResourceManager.GetString("SIM_BEREICH_PARALLEL", resourceCulture);
            }
        }
        
        public static string SIM_BEREICH_VORWAERMUNG {
            get {
                return ResourceManager.GetString("SIM_BEREICH_VORWAERMUNG", resourceCulture);
            }
        }
        
        public static string SIM_BEREICH_WP_ALLEIN {
            get {
                return ResourceManager.GetString("SIM_BEREICH_WP_ALLEIN", resourceCulture);
            }
        }
        
        public static string SIM_BETRIEBSART_OHNE_EINSPEISUNG {
            get {
                return ResourceManager.GetString("SIM_BETRIEBSART_OHNE_EINSPEISUNG", resourceCulture);
            }
        }
        
        public static string SIM_BETRIEBSART_STROMGEFUEHRT {
            get {
                return ResourceManager.GetString("SIM_BETRIEBSART_STROMGEFUEHRT", resourceCulture);
            }
        }
        
        public static string SIM_BETRIEBSART_WAERMEGEFUEHRT {
            get {
                return ResourceManager.GetString("SIM_BETRIEBSART_WAERMEGEFUEHRT", resourceCulture);
            }
        }
        
        public static string SIM_BETRIEBSMODUS_FENSTERTITEL {
            get {
                return ResourceManager.GetString("SIM_BETRIEBSMODUS_FENSTERTITEL", resourceCulture);
            }
        }
        
        public static string SIM_BETRIEBSMODUS_KOPF {
            get {
                return ResourceManager.GetString("SIM_BETRIEBSMODUS_KOPF", resourceCulture);
            }
        }
        
        public static string SIM_BHKW_MODUL_STANDARD {
            get {
                return ResourceManager.GetString("SIM_BHKW_MODUL_STANDARD", resourceCulture);
            }
        }
        
        public static string SIM_BHKW_VBH_EL {
            get {
                return ResourceManager.GetString("SIM_BHKW_VBH_EL", resourceCulture);
            }
        }
        
        public static string SIM_BHKW_VBH_TH_MITTEL {
            get {
                return ResourceManager.GetString("SIM_BHKW_VBH_TH_MITTEL", resourceCulture);
            }
        }
        
        public static string SIM_BHKW_VBH_TH_SUMME {
            get {
                return ResourceManager.GetString("SIM_BHKW_VBH_TH_SUMME", resourceCulture);
            }
        }
        
        public static string SIM_BM_RB_LAUFZEIT {
            get {
                return ResourceManager.GetString("SIM_BM_RB_LAUFZEIT", resourceCulture);
            }
        }
        
        public static string SIM_BM_RB_LEISTUNG {
            get {
                return ResourceManager.GetString("SIM_BM_RB_LEISTUNG", resourceCulture);
            }
        }
        
        public static string SIM_BM_RB_PV {
            get {
                return ResourceManager.GetString("SIM_BM_RB_PV", resourceCulture);
            }
        }
        
        public static string SIM_BM_TEXT_LAUFZEIT {
            get {
                return ResourceManager.GetString("SIM_BM_TEXT_LAUFZEIT", resourceCulture);
            }
        }
        
        public static string SIM_BM_TEXT_LEISTUNG {
            get {
                return ResourceManager.GetString("SIM_BM_TEXT_LEISTUNG", resourceCulture);
            }
        }
        
        public static string SIM_BM_TEXT_PV {
            get {
                return ResourceManager.GetString("SIM_BM_TEXT_PV", resourceCulture);
            }
        }
        
        public static string SIM_BOOSTER_LESEPUNKT_SCHALTER {
            get {
                return ResourceManager.GetString("SIM_BOOSTER_LESEPUNKT_SCHALTER", resourceCulture);
            }
        }
        
        public static string SIM_BOOSTER_LESEPUNKT_TOOLTIP {
            get {
                return ResourceManager.GetString("SIM_BOOSTER_LESEPUNKT_TOOLTIP", resourceCulture);
            }
        }
        
        public static string SIM_BTN_ABBRECHEN {
            get {
                return ResourceManager.GetString("SIM_BTN_ABBRECHEN", resourceCulture);
            }
        }
        
        public static string SIM_BTN_CSV_EXPORT {
            get {
                return ResourceManager.GetString("SIM_BTN_CSV_EXPORT", resourceCulture);
            }
        }
        
        public static string SIM_BTN_IN_KONFIGURATION_AUFNEHMEN {
            get {
                return ResourceManager.GetString("SIM_BTN_IN_KONFIGURATION_AUFNEHMEN", resourceCulture);
            }
        }
        
        public static string SIM_BTN_OK {
            get {
                return ResourceManager.GetString("SIM_BTN_OK", resourceCulture);
            }
        }
        
        public static string SIM_BTN_SENKE_ENTFERNEN {
            get {
                return ResourceManager.GetString("SIM_BTN_SENKE_ENTFERNEN", resourceCulture);
            }
        }
        
        public static string SIM_BTN_SENKE_HINZU {
            get {
                return ResourceManager.GetString("SIM_BTN_SENKE_HINZU", resourceCulture);
            }
        }
        
        public static string SIM_BTN_SENKE_RAUF {
            get {
                return ResourceManager.GetString("SIM_BTN_SENKE_RAUF", resourceCulture);
            }
        }
        
        public static string SIM_BTN_SENKE_RUNTER {
            get {
                return ResourceManager.GetString("SIM_BTN_SENKE_RUNTER", resourceCulture);
            }
        }
        
        public static string SIM_BTN_SP_AUSLEGUNG {
            get {
                return ResourceManager.GetString("SIM_BTN_SP_AUSLEGUNG", resourceCulture);
            }
        }
        
        public static string SIM_BTN_STROMBEDARF_UEBERSICHT {
            get {
                return ResourceManager.GetString("SIM_BTN_STROMBEDARF_UEBERSICHT", resourceCulture);
            }
        }
        
        public static string SIM_BTN_WAERMEBEDARF_UEBERSICHT {
            get {
                return ResourceManager.GetString("SIM_BTN_WAERMEBEDARF_UEBERSICHT", resourceCulture);
            }
        }
        
        public static string SIM_CHK_EINSPEISEHOEHE {
            get {
                return ResourceManager.GetString("SIM_CHK_EINSPEISEHOEHE", resourceCulture);
            }
        }
        
        public static string SIM_CHK_LADEGRENZE {
            get {
                return ResourceManager.GetString("SIM_CHK_LADEGRENZE", resourceCulture);
            }
        }
        
        public static string SIM_CHK_LADEGRENZE2 {
            get {
                return ResourceManager.GetString("SIM_CHK_LADEGRENZE2", resourceCulture);
            }
        }
        
        public static string SIM_CHK_SORTIERT {
            get {
                return ResourceManager.GetString("SIM_CHK_SORTIERT", resourceCulture);
            }
        }
        
        public static string SIM_CHK_WAERMEBEDARF_EINBLENDEN {
            get {
                return ResourceManager.GetString("SIM_CHK_WAERMEBEDARF_EINBLENDEN", resourceCulture);
            }
        }
        
        public static string SIM_CHK_ZWEITSENKE {
            get {
                return ResourceManager.GetString("SIM_CHK_ZWEITSENKE", resourceCulture);
            }
        }
        
        public static string SIM_DASH_GRUPPE_PV {
            get {
                return ResourceManager.GetString("SIM_DASH_GRUPPE_PV", resourceCulture);
            }
        }
        
        public static string SIM_DASH_GRUPPE_ST {
            get {
                return ResourceManager.GetString("SIM_DASH_GRUPPE_ST", resourceCulture);
            }
        }
        
        public static string SIM_DASH_SPEICHER_INFO {
            get {
                return ResourceManager.GetString("SIM_DASH_SPEICHER_INFO", resourceCulture);
            }
        }
        
        public static string SIM_ENTLADEEINTRAG_AUTOMATISCH {
            get {
                return ResourceManager.GetString("SIM_ENTLADEEINTRAG_AUTOMATISCH", resourceCulture);
            }
        }
        
        public static string SIM_ENTLADEEINTRAG_MANUELL {
            get {
                return ResourceManager.GetString("SIM_ENTLADEEINTRAG_MANUELL", resourceCulture);
            }
        }
        
        public static string SIM_ERGEBNIS {
            get {
                return ResourceManager.GetString("SIM_ERGEBNIS", resourceCulture);
            }
        }
        
        public static string SIM_ERZEUGERNAME_ALLGEMEIN {
            get {
                return ResourceManager.GetString("SIM_ERZEUGERNAME_ALLGEMEIN", resourceCulture);
            }
        }
        
        public static string SIM_ERZEUGERNAME_BHKW {
            get {
                return ResourceManager.GetString("SIM_ERZEUGERNAME_BHKW", resourceCulture);
            }
        }
        
        public static string SIM_ERZEUGERNAME_HEIZKESSEL {
            get {
                return ResourceManager.GetString("SIM_ERZEUGERNAME_HEIZKESSEL", resourceCulture);
            }
        }
        
        public static string SIM_ERZEUGERNAME_KM_ABWAERME {
            get {
                return ResourceManager.GetString("SIM_ERZEUGERNAME_KM_ABWAERME", resourceCulture);
            }
        }
        
        public static string SIM_ERZEUGERNAME_SOLARTHERMIE {
            get {
                return ResourceManager.GetString("SIM_ERZEUGERNAME_SOLARTHERMIE", resourceCulture);
            }
        }
        
        public static string SIM_ERZEUGERNAME_WAERMEPUMPE {
            get {
                return ResourceManager.GetString("SIM_ERZEUGERNAME_WAERMEPUMPE", resourceCulture);
            }
        }
        
        public static string SIM_ERZEUGERNAME_WP_KOPPLUNG {
            get {
                return ResourceManager.GetString("SIM_ERZEUGERNAME_WP_KOPPLUNG", resourceCulture);
            }
        }
        
        public static string SIM_EXTRAPOLATION_SCHALTER {
            get {
                return ResourceManager.GetString("SIM_EXTRAPOLATION_SCHALTER", resourceCulture);
            }
        }
        
        public static string SIM_EXTRAPOLATION_TOOLTIP {
            get {
                return ResourceManager.GetString("SIM_EXTRAPOLATION_TOOLTIP", resourceCulture);
            }
        }
        
        public static string SIM_FRAGE_LEIT_ZIEL {
            get {
                return ResourceManager.GetString("SIM_FRAGE_LEIT_ZIEL", resourceCulture);
            }
        }
        
        public static string SIM_GB_LADEVERHALTEN {
            get {
                return ResourceManager.GetString("SIM_GB_LADEVERHALTEN", resourceCulture);
            }
        }
        
        public static string SIM_GB_VERBUND {
            get {
                return ResourceManager.GetString("SIM_GB_VERBUND", resourceCulture);
            }
        }
        
        public static string SIM_GRUPPE_HAUPTSENKE {
            get {
                return ResourceManager.GetString("SIM_GRUPPE_HAUPTSENKE", resourceCulture);
            }
        }
        
        public static string SIM_GRUPPE_SENKENLISTE {
            get {
                return ResourceManager.GetString("SIM_GRUPPE_SENKENLISTE", resourceCulture);
            }
        }
        
        public static string SIM_GRUPPE_SENKENZEILE {
            get {
                return ResourceManager.GetString("SIM_GRUPPE_SENKENZEILE", resourceCulture);
            }
        }
        
        public static string SIM_HEIZKREIS {
            get {
                return ResourceManager.GetString("SIM_HEIZKREIS", resourceCulture);
            }
        }
        
        public static string SIM_HEIZKREIS_BEIDES {
            get {
                return ResourceManager.GetString("SIM_HEIZKREIS_BEIDES", resourceCulture);
            }
        }
        
        public static string SIM_HEIZKREIS_NUR_HEIZWAERME {
            get {
                return ResourceManager.GetString("SIM_HEIZKREIS_NUR_HEIZWAERME", resourceCulture);
            }
        }
        
        public static string SIM_HEIZKREIS_NUR_WARMWASSER {
            get {
                return ResourceManager.GetString("SIM_HEIZKREIS_NUR_WARMWASSER", resourceCulture);
            }
        }
        
        public static string SIM_HERLEITUNG_DIREKT_REIHENFOLGE {
            get {
                return ResourceManager.GetString("SIM_HERLEITUNG_DIREKT_REIHENFOLGE", resourceCulture);
            }
        }
        
        public static string SIM_HERLEITUNG_SPEICHERLISTE {
            get {
                return ResourceManager.GetString("SIM_HERLEITUNG_SPEICHERLISTE", resourceCulture);
            }
        }
        
        public static string SIM_HERLEITUNG_VERBUNDLISTE {
            get {
                return ResourceManager.GetString("SIM_HERLEITUNG_VERBUNDLISTE", resourceCulture);
            }
        }
        
        public static string SIM_KACHEL_BETRIEBSBEREICHE {
            get {
                return ResourceManager.GetString("SIM_KACHEL_BETRIEBSBEREICHE", resourceCulture);
            }
        }
        
        public static string SIM_KACHEL_KM_TEILLAST {
            get {
                return ResourceManager.GetString("SIM_KACHEL_KM_TEILLAST", resourceCulture);
            }
        }
        
        public static string SIM_KACHEL_RESTSTROMBEDARF {
            get {
                return ResourceManager.GetString("SIM_KACHEL_RESTSTROMBEDARF", resourceCulture);
            }
        }
    }
}
