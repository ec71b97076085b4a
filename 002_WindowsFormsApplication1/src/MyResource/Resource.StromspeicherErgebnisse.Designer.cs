namespace WindowsFormsApplication1.MyResource {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    public partial class Resource {
        
        public static string SPAUS_VORSCHAU_TITEL_BEZUG {
            get {
                return ResourceManager.GetString("SPAUS_VORSCHAU_TITEL_BEZUG", resourceCulture);
            }
        }
        
        public static string SPAUS_VORSCHAU_TITEL_LAST {
            get {
                return ResourceManager.GetString("SPAUS_VORSCHAU_TITEL_LAST", resourceCulture);
            }
        }
        
        public static string SPAUS_VORSCHAU_TITEL_PV {
            get {
                return ResourceManager.GetString("SPAUS_VORSCHAU_TITEL_PV", resourceCulture);
            }
        }
        
        public static string SPD_KOPFBAND {
            get {
                return ResourceManager.GetString("SPD_KOPFBAND", resourceCulture);
            }
        }
        
        public static string SPD_LBL_DEGRADATION {
            get {
                return ResourceManager.GetString("SPD_LBL_DEGRADATION", resourceCulture);
            }
        }
        
        public static string SPD_LBL_KATALOGLISTE {
            get {
                return ResourceManager.GetString("SPD_LBL_KATALOGLISTE", resourceCulture);
            }
        }
        
        public static string SPD_LBL_LADEZUSTAND {
            get {
                return ResourceManager.GetString("SPD_LBL_LADEZUSTAND", resourceCulture);
            }
        }
        
        public static string SPD_LBL_LEISTUNG {
            get {
                return ResourceManager.GetString("SPD_LBL_LEISTUNG", resourceCulture);
            }
        }
        
        public static string SPD_LBL_PROJEKTLISTE {
            get {
                return ResourceManager.GetString("SPD_LBL_PROJEKTLISTE", resourceCulture);
            }
        }
        
        public static string SPD_LBL_SUMME {
            get {
                return ResourceManager.GetString("SPD_LBL_SUMME", resourceCulture);
            }
        }
        
        public static string SPD_LBL_TYP {
            get {
                return ResourceManager.GetString("SPD_LBL_TYP", resourceCulture);
            }
        }
        
        public static string SPD_MSG_NICHT_GEFUNDEN {
            get {
                return ResourceManager.GetString("SPD_MSG_NICHT_GEFUNDEN", resourceCulture);
            }
        }
        
        public static string SPD_RUECK_BLEIBT {
            get {
                return ResourceManager.GetString("SPD_RUECK_BLEIBT", resourceCulture);
            }
        }
        
        public static string SPD_TITEL {
            get {
                return ResourceManager.GetString("SPD_TITEL", resourceCulture);
            }
        }
        
        public static string SPFN_GRUND_BEGINN {
            get {
                return ResourceManager.GetString("SPFN_GRUND_BEGINN", resourceCulture);
            }
        }
        
        public static string SPFN_GRUND_DAUER {
            get {
                return ResourceManager.GetString("SPFN_GRUND_DAUER", resourceCulture);
            }
        }
        
        public static string SPFN_GRUND_LEER {
            get {
                return ResourceManager.GetString("SPFN_GRUND_LEER", resourceCulture);
            }
        }
        
        public static string SPFN_GRUND_WOCHENTAG {
            get {
                return ResourceManager.GetString("SPFN_GRUND_WOCHENTAG", resourceCulture);
            }
        }
        
        public static string SPIMP_MSG_CEC_ALT {
            get {
                return ResourceManager.GetString("SPIMP_MSG_CEC_ALT", resourceCulture);
            }
        }
        
        public static string SPIMP_MSG_CEC_CACHE {
            get {
                return ResourceManager.GetString("SPIMP_MSG_CEC_CACHE", resourceCulture);
            }
        }
        
        public static string SPIMP_MSG_CEC_FEHLER {
            get {
                return ResourceManager.GetString("SPIMP_MSG_CEC_FEHLER", resourceCulture);
            }
        }
        
        public static string SPIMP_MSG_CEC_GEHOLT {
            get {
                return ResourceManager.GetString("SPIMP_MSG_CEC_GEHOLT", resourceCulture);
            }
        }
        
        public static string SPIMP_MSG_CEC_KEINE_QUELLE {
            get {
                return ResourceManager.GetString("SPIMP_MSG_CEC_KEINE_QUELLE", resourceCulture);
            }
        }
        
        public static string SPIMP_MSG_CEC_LEER {
            get {
                return ResourceManager.GetString("SPIMP_MSG_CEC_LEER", resourceCulture);
            }
        }
        
        public static string SPIMP_MSG_CEC_SUCHEN {
            get {
                return ResourceManager.GetString("SPIMP_MSG_CEC_SUCHEN", resourceCulture);
            }
        }
        
        public static string SPIMP_MSG_CEC_VERBINDEN {
            get {
                return ResourceManager.GetString("SPIMP_MSG_CEC_VERBINDEN", resourceCulture);
            }
        }
        
        public static string SPIMP_MSG_DATEI_FEHLT {
            get {
                return ResourceManager.GetString("SPIMP_MSG_DATEI_FEHLT", resourceCulture);
            }
        }
        
        public static string SPIMP_MSG_FEHLER {
            get {
                return ResourceManager.GetString("SPIMP_MSG_FEHLER", resourceCulture);
            }
        }
        
        public static string SPIMP_MSG_FORMAT_ALT {
            get {
                return ResourceManager.GetString("SPIMP_MSG_FORMAT_ALT", resourceCulture);
            }
        }
        
        public static string SPIMP_MSG_GELADEN {
            get {
                return ResourceManager.GetString("SPIMP_MSG_GELADEN", resourceCulture);
            }
        }
        
        public static string SPIMP_MSG_KEINE_SAETZE {
            get {
                return ResourceManager.GetString("SPIMP_MSG_KEINE_SAETZE", resourceCulture);
            }
        }
        
        public static string SPIMP_MSG_KOPFZEILE {
            get {
                return ResourceManager.GetString("SPIMP_MSG_KOPFZEILE", resourceCulture);
            }
        }
        
        public static string SPIMP_MSG_LEER {
            get {
                return ResourceManager.GetString("SPIMP_MSG_LEER", resourceCulture);
            }
        }
        
        public static string SPIMP_MSG_STAND {
            get {
                return ResourceManager.GetString("SPIMP_MSG_STAND", resourceCulture);
            }
        }
        
        public static string SPIMP_MSG_UEBERGANGEN {
            get {
                return ResourceManager.GetString("SPIMP_MSG_UEBERGANGEN", resourceCulture);
            }
        }
        
        public static string SPLITTER_GRUND {
            get {
                return ResourceManager.GetString("SPLITTER_GRUND", resourceCulture);
            }
        }
        
        public static string SPOT_STATUS_PRUEFT {
            get {
                return ResourceManager.GetString("SPOT_STATUS_PRUEFT", resourceCulture);
            }
        }
        
        public static string SP_ALTSTAND_BERECHNUNGSART {
            get {
                return ResourceManager.GetString("SP_ALTSTAND_BERECHNUNGSART", resourceCulture);
            }
        }
        
        public static string SP_BERECHNUNG_ANZEIGE_ALTSTAND {
            get {
                return ResourceManager.GetString("SP_BERECHNUNG_ANZEIGE_ALTSTAND", resourceCulture);
            }
        }
        
        public static string SP_BERECHNUNG_ANZEIGE_ARBITRAGE {
            get {
                return ResourceManager.GetString("SP_BERECHNUNG_ANZEIGE_ARBITRAGE", resourceCulture);
            }
        }
        
        public static string SP_BERECHNUNG_ANZEIGE_DAUERNUTZUNG {
            get {
                return ResourceManager.GetString("SP_BERECHNUNG_ANZEIGE_DAUERNUTZUNG", resourceCulture);
            }
        }
        
        public static string SP_BERECHNUNG_ANZEIGE_LASTSPITZENKAPPUNG {
            get {
                return ResourceManager.GetString("SP_BERECHNUNG_ANZEIGE_LASTSPITZENKAPPUNG", resourceCulture);
            }
        }
        
        public static string SP_BERECHNUNG_ANZEIGE_PEAKSHAVING {
            get {
                return ResourceManager.GetString("SP_BERECHNUNG_ANZEIGE_PEAKSHAVING", resourceCulture);
            }
        }
        
        public static string SP_BETRIEBSART_ANZEIGE_GRAUSTROM {
            get {
                return ResourceManager.GetString("SP_BETRIEBSART_ANZEIGE_GRAUSTROM", resourceCulture);
            }
        }
        
        public static string SP_BETRIEBSART_ANZEIGE_GRUENSTROM {
            get {
                return ResourceManager.GetString("SP_BETRIEBSART_ANZEIGE_GRUENSTROM", resourceCulture);
            }
        }
        
        public static string SP_CHART_ACHSE_SOC {
            get {
                return ResourceManager.GetString("SP_CHART_ACHSE_SOC", resourceCulture);
            }
        }
        
        public static string SP_CHART_TITEL_SOC {
            get {
                return ResourceManager.GetString("SP_CHART_TITEL_SOC", resourceCulture);
            }
        }
        
        public static string SP_CSV_ENTLADUNG {
            get {
                return ResourceManager.GetString("SP_CSV_ENTLADUNG", resourceCulture);
            }
        }
        
        public static string SP_CSV_GELDWERT {
            get {
                return ResourceManager.GetString("SP_CSV_GELDWERT", resourceCulture);
            }
        }
        
        public static string SP_CSV_LADUNG {
            get {
                return ResourceManager.GetString("SP_CSV_LADUNG", resourceCulture);
            }
        }
        
        public static string SP_CSV_SOC {
            get {
                return ResourceManager.GetString("SP_CSV_SOC", resourceCulture);
            }
        }
        
        public static string SP_CSV_STANDBY {
            get {
                return ResourceManager.GetString("SP_CSV_STANDBY", resourceCulture);
            }
        }

        public static string SP_DATEI_STROMSPEICHER {
            get {
                return ResourceManager.GetString("SP_DATEI_STROMSPEICHER", resourceCulture);
            }
        }

        public static string SP_EINHEITEN_N {
            get {
                return ResourceManager.GetString("SP_EINHEITEN_N", resourceCulture);
            }
        }
        
        public static string SP_EINHEIT_EINS {
            get {
                return ResourceManager.GetString("SP_EINHEIT_EINS", resourceCulture);
            }
        }
        
        public static string SP_ERG_AMORT_DYNAMISCH {
            get {
                return ResourceManager.GetString("SP_ERG_AMORT_DYNAMISCH", resourceCulture);
            }
        }
        
        public static string SP_ERG_AMORT_STATISCH {
            get {
                return ResourceManager.GetString("SP_ERG_AMORT_STATISCH", resourceCulture);
            }
        }
        
        public static string SP_ERG_AMPEL_KNAPP {
            get {
                return ResourceManager.GetString("SP_ERG_AMPEL_KNAPP", resourceCulture);
            }
        }
        
        public static string SP_ERG_AMPEL_OHNE_ANGABE {
            get {
                return ResourceManager.GetString("SP_ERG_AMPEL_OHNE_ANGABE", resourceCulture);
            }
        }
        
        public static string SP_ERG_AMPEL_OK {
            get {
                return ResourceManager.GetString("SP_ERG_AMPEL_OK", resourceCulture);
            }
        }
        
        public static string SP_ERG_AMPEL_UEBERSCHRITTEN {
            get {
                return ResourceManager.GetString("SP_ERG_AMPEL_UEBERSCHRITTEN", resourceCulture);
            }
        }
        
        public static string SP_ERG_ANNUITAET {
            get {
                return ResourceManager.GetString("SP_ERG_ANNUITAET", resourceCulture);
            }
        }
        
        public static string SP_ERG_AUTARKIE {
            get {
                return ResourceManager.GetString("SP_ERG_AUTARKIE", resourceCulture);
            }
        }
        
        public static string SP_ERG_DIREKTVERBRAUCH {
            get {
                return ResourceManager.GetString("SP_ERG_DIREKTVERBRAUCH", resourceCulture);
            }
        }
        
        public static string SP_ERG_EIGENVERBRAUCH {
            get {
                return ResourceManager.GetString("SP_ERG_EIGENVERBRAUCH", resourceCulture);
            }
        }
        
        public static string SP_ERG_EIGENVERBRAUCH_SYSTEM {
            get {
                return ResourceManager.GetString("SP_ERG_EIGENVERBRAUCH_SYSTEM", resourceCulture);
            }
        }
        
        public static string SP_ERG_EIGENVERBRAUCH_SYSTEM_NETZ {
            get {
                return ResourceManager.GetString("SP_ERG_EIGENVERBRAUCH_SYSTEM_NETZ", resourceCulture);
            }
        }
        
        public static string SP_ERG_EINSPEISUNG_MIT {
            get {
                return ResourceManager.GetString("SP_ERG_EINSPEISUNG_MIT", resourceCulture);
            }
        }
        
        public static string SP_ERG_EINSPEISUNG_OHNE {
            get {
                return ResourceManager.GetString("SP_ERG_EINSPEISUNG_OHNE", resourceCulture);
            }
        }
        
        public static string SP_ERG_ENTLADUNG {
            get {
                return ResourceManager.GetString("SP_ERG_ENTLADUNG", resourceCulture);
            }
        }
        
        public static string SP_ERG_ERTRAG_AEQUIVALENT {
            get {
                return ResourceManager.GetString("SP_ERG_ERTRAG_AEQUIVALENT", resourceCulture);
            }
        }
        
        public static string SP_ERG_ERTRAG_BEZUG {
            get {
                return ResourceManager.GetString("SP_ERG_ERTRAG_BEZUG", resourceCulture);
            }
        }
        
        public static string SP_ERG_ERTRAG_JAHR1 {
            get {
                return ResourceManager.GetString("SP_ERG_ERTRAG_JAHR1", resourceCulture);
            }
        }
        
        public static string SP_ERG_ERTRAG_LEISTUNGSPREIS {
            get {
                return ResourceManager.GetString("SP_ERG_ERTRAG_LEISTUNGSPREIS", resourceCulture);
            }
        }
        
        public static string SP_ERG_ERTRAG_NETZ {
            get {
                return ResourceManager.GetString("SP_ERG_ERTRAG_NETZ", resourceCulture);
            }
        }
        
        public static string SP_ERG_ERTRAG_VERGUETUNG {
            get {
                return ResourceManager.GetString("SP_ERG_ERTRAG_VERGUETUNG", resourceCulture);
            }
        }
        
        public static string SP_ERG_ERZEUGUNG_BHKW {
            get {
                return ResourceManager.GetString("SP_ERG_ERZEUGUNG_BHKW", resourceCulture);
            }
        }
        
        public static string SP_ERG_ERZEUGUNG_PV {
            get {
                return ResourceManager.GetString("SP_ERG_ERZEUGUNG_PV", resourceCulture);
            }
        }
        
        public static string SP_ERG_GRUPPE_ENERGIE {
            get {
                return ResourceManager.GetString("SP_ERG_GRUPPE_ENERGIE", resourceCulture);
            }
        }
        
        public static string SP_ERG_GRUPPE_SPEICHER {
            get {
                return ResourceManager.GetString("SP_ERG_GRUPPE_SPEICHER", resourceCulture);
            }
        }
        
        public static string SP_ERG_GRUPPE_WIRTSCHAFT {
            get {
                return ResourceManager.GetString("SP_ERG_GRUPPE_WIRTSCHAFT", resourceCulture);
            }
        }
        
        public static string SP_ERG_INVESTITION {
            get {
                return ResourceManager.GetString("SP_ERG_INVESTITION", resourceCulture);
            }
        }
        
        public static string SP_ERG_JAHRESUEBERSCHUSS {
            get {
                return ResourceManager.GetString("SP_ERG_JAHRESUEBERSCHUSS", resourceCulture);
            }
        }
        
        public static string SP_ERG_KAPITALWERT {
            get {
                return ResourceManager.GetString("SP_ERG_KAPITALWERT", resourceCulture);
            }
        }
        
        public static string SP_ERG_KEIN_LAUF {
            get {
                return ResourceManager.GetString("SP_ERG_KEIN_LAUF", resourceCulture);
            }
        }
        
        public static string SP_ERG_KERN_AMORTISATION {
            get {
                return ResourceManager.GetString("SP_ERG_KERN_AMORTISATION", resourceCulture);
            }
        }
        
        public static string SP_ERG_KERN_AUTARKIE {
            get {
                return ResourceManager.GetString("SP_ERG_KERN_AUTARKIE", resourceCulture);
            }
        }
        
        public static string SP_ERG_KERN_BERECHNUNGSART {
            get {
                return ResourceManager.GetString("SP_ERG_KERN_BERECHNUNGSART", resourceCulture);
            }
        }
        
        public static string SP_ERG_KERN_BEREICH {
            get {
                return ResourceManager.GetString("SP_ERG_KERN_BEREICH", resourceCulture);
            }
        }
        
        public static string SP_ERG_KERN_BETRIEBSART {
            get {
                return ResourceManager.GetString("SP_ERG_KERN_BETRIEBSART", resourceCulture);
            }
        }
        
        public static string SP_ERG_KERN_EIGENVERBRAUCH {
            get {
                return ResourceManager.GetString("SP_ERG_KERN_EIGENVERBRAUCH", resourceCulture);
            }
        }
        
        public static string SP_ERG_KERN_ERTRAG {
            get {
                return ResourceManager.GetString("SP_ERG_KERN_ERTRAG", resourceCulture);
            }
        }
        
        public static string SP_ERG_KERN_GRUPPE_ANLAGE {
            get {
                return ResourceManager.GetString("SP_ERG_KERN_GRUPPE_ANLAGE", resourceCulture);
            }
        }
        
        public static string SP_ERG_KERN_GRUPPE_ERGEBNIS {
            get {
                return ResourceManager.GetString("SP_ERG_KERN_GRUPPE_ERGEBNIS", resourceCulture);
            }
        }
        
        public static string SP_ERG_KERN_KAPAZITAET {
            get {
                return ResourceManager.GetString("SP_ERG_KERN_KAPAZITAET", resourceCulture);
            }
        }
        
        public static string SP_ERG_KERN_LEISTUNG {
            get {
                return ResourceManager.GetString("SP_ERG_KERN_LEISTUNG", resourceCulture);
            }
        }
        
        public static string SP_ERG_KERN_SOC_KWH {
            get {
                return ResourceManager.GetString("SP_ERG_KERN_SOC_KWH", resourceCulture);
            }
        }
        
        public static string SP_ERG_KERN_SOC_PROZENT {
            get {
                return ResourceManager.GetString("SP_ERG_KERN_SOC_PROZENT", resourceCulture);
            }
        }
        
        public static string SP_ERG_KERN_UEBERSCHUSS {
            get {
                return ResourceManager.GetString("SP_ERG_KERN_UEBERSCHUSS", resourceCulture);
            }
        }
        
        public static string SP_ERG_KERN_VOLLZYKLEN {
            get {
                return ResourceManager.GetString("SP_ERG_KERN_VOLLZYKLEN", resourceCulture);
            }
        }
        
        public static string SP_ERG_KOMPATIBILITAET_AKTIV {
            get {
                return ResourceManager.GetString("SP_ERG_KOMPATIBILITAET_AKTIV", resourceCulture);
            }
        }
        
        public static string SP_ERG_KOPF_VARIANTE {
            get {
                return ResourceManager.GetString("SP_ERG_KOPF_VARIANTE", resourceCulture);
            }
        }
        
        public static string SP_ERG_KOSTEN_LADUNG {
            get {
                return ResourceManager.GetString("SP_ERG_KOSTEN_LADUNG", resourceCulture);
            }
        }
        
        public static string SP_ERG_LADUNG_BHKW {
            get {
                return ResourceManager.GetString("SP_ERG_LADUNG_BHKW", resourceCulture);
            }
        }
        
        public static string SP_ERG_LADUNG_GESAMT {
            get {
                return ResourceManager.GetString("SP_ERG_LADUNG_GESAMT", resourceCulture);
            }
        }
        
        public static string SP_ERG_LADUNG_NETZ {
            get {
                return ResourceManager.GetString("SP_ERG_LADUNG_NETZ", resourceCulture);
            }
        }
        
        public static string SP_ERG_LADUNG_PV {
            get {
                return ResourceManager.GetString("SP_ERG_LADUNG_PV", resourceCulture);
            }
        }
        
        public static string SP_ERG_LAST {
            get {
                return ResourceManager.GetString("SP_ERG_LAST", resourceCulture);
            }
        }
        
        public static string SP_ERG_NETZBEZUG_MIT {
            get {
                return ResourceManager.GetString("SP_ERG_NETZBEZUG_MIT", resourceCulture);
            }
        }
        
        public static string SP_ERG_NETZBEZUG_OHNE {
            get {
                return ResourceManager.GetString("SP_ERG_NETZBEZUG_OHNE", resourceCulture);
            }
        }
        
        public static string SP_ERG_NICHT_AMORTISIERBAR {
            get {
                return ResourceManager.GetString("SP_ERG_NICHT_AMORTISIERBAR", resourceCulture);
            }
        }
        
        public static string SP_ERG_OHNE_ERZEUGUNG {
            get {
                return ResourceManager.GetString("SP_ERG_OHNE_ERZEUGUNG", resourceCulture);
            }
        }
        
        public static string SP_ERG_SELBSTENTLADUNG {
            get {
                return ResourceManager.GetString("SP_ERG_SELBSTENTLADUNG", resourceCulture);
            }
        }
        
        public static string SP_ERG_SOC_MAX {
            get {
                return ResourceManager.GetString("SP_ERG_SOC_MAX", resourceCulture);
            }
        }
        
        public static string SP_ERG_SOC_MIN {
            get {
                return ResourceManager.GetString("SP_ERG_SOC_MIN", resourceCulture);
            }
        }
        
        public static string SP_ERG_SOC_MITTEL {
            get {
                return ResourceManager.GetString("SP_ERG_SOC_MITTEL", resourceCulture);
            }
        }
        
        public static string SP_ERG_SPALTE_EINHEIT {
            get {
                return ResourceManager.GetString("SP_ERG_SPALTE_EINHEIT", resourceCulture);
            }
        }
        
        public static string SP_ERG_SPALTE_KENNZAHL {
            get {
                return ResourceManager.GetString("SP_ERG_SPALTE_KENNZAHL", resourceCulture);
            }
        }
        
        public static string SP_ERG_SPALTE_WERT {
            get {
                return ResourceManager.GetString("SP_ERG_SPALTE_WERT", resourceCulture);
            }
        }
        
        public static string SP_ERG_TIP_AMORT_OHNE_INVEST {
            get {
                return ResourceManager.GetString("SP_ERG_TIP_AMORT_OHNE_INVEST", resourceCulture);
            }
        }
        
        public static string SP_ERG_TIP_DELTA_J {
            get {
                return ResourceManager.GetString("SP_ERG_TIP_DELTA_J", resourceCulture);
            }
        }
        
        public static string SP_ERG_TIP_EIGENVERBRAUCH_SYSTEM {
            get {
                return ResourceManager.GetString("SP_ERG_TIP_EIGENVERBRAUCH_SYSTEM", resourceCulture);
            }
        }
        
        public static string SP_ERG_TIP_E_A1 {
            get {
                return ResourceManager.GetString("SP_ERG_TIP_E_A1", resourceCulture);
            }
        }
        
        public static string SP_ERG_TIP_E_AEQ {
            get {
                return ResourceManager.GetString("SP_ERG_TIP_E_AEQ", resourceCulture);
            }
        }
        
        public static string SP_ERG_TIP_K_VER {
            get {
                return ResourceManager.GetString("SP_ERG_TIP_K_VER", resourceCulture);
            }
        }
        
        public static string SP_ERG_TIP_NPV {
            get {
                return ResourceManager.GetString("SP_ERG_TIP_NPV", resourceCulture);
            }
        }
        
        public static string SP_ERG_TIP_N_ZYK {
            get {
                return ResourceManager.GetString("SP_ERG_TIP_N_ZYK", resourceCulture);
            }
        }
        
        public static string SP_ERG_TIP_N_ZYK_AEQ {
            get {
                return ResourceManager.GetString("SP_ERG_TIP_N_ZYK_AEQ", resourceCulture);
            }
        }
        
        public static string SP_ERG_TITEL {
            get {
                return ResourceManager.GetString("SP_ERG_TITEL", resourceCulture);
            }
        }
        
        public static string SP_ERG_UEBER_NUTZUNGSDAUER {
            get {
                return ResourceManager.GetString("SP_ERG_UEBER_NUTZUNGSDAUER", resourceCulture);
            }
        }
        
        public static string SP_ERG_UG_NACHRICHTLICH {
            get {
                return ResourceManager.GetString("SP_ERG_UG_NACHRICHTLICH", resourceCulture);
            }
        }
        
        public static string SP_ERG_UG_NUTZUNGSDAUER {
            get {
                return ResourceManager.GetString("SP_ERG_UG_NUTZUNGSDAUER", resourceCulture);
            }
        }
        
        public static string SP_ERG_UG_REFERENZJAHR {
            get {
                return ResourceManager.GetString("SP_ERG_UG_REFERENZJAHR", resourceCulture);
            }
        }
        
        public static string SP_ERG_VERLUSTE {
            get {
                return ResourceManager.GetString("SP_ERG_VERLUSTE", resourceCulture);
            }
        }
        
        public static string SP_ERG_VERSCHLEISS {
            get {
                return ResourceManager.GetString("SP_ERG_VERSCHLEISS", resourceCulture);
            }
        }
        
        public static string SP_ERG_VOLLZYKLEN {
            get {
                return ResourceManager.GetString("SP_ERG_VOLLZYKLEN", resourceCulture);
            }
        }
        
        public static string SP_ERG_ZEITANTEIL_OBEN {
            get {
                return ResourceManager.GetString("SP_ERG_ZEITANTEIL_OBEN", resourceCulture);
            }
        }
        
        public static string SP_ERG_ZEITANTEIL_UNTEN {
            get {
                return ResourceManager.GetString("SP_ERG_ZEITANTEIL_UNTEN", resourceCulture);
            }
        }
        
        public static string SP_ERG_ZYKLEN_HOCHRECHNUNG {
            get {
                return ResourceManager.GetString("SP_ERG_ZYKLEN_HOCHRECHNUNG", resourceCulture);
            }
        }
        
        public static string SP_ERG_ZYKLEN_ZUGESICHERT {
            get {
                return ResourceManager.GetString("SP_ERG_ZYKLEN_ZUGESICHERT", resourceCulture);
            }
        }
        
        public static string SP_GRP_EINZELANLAGE {
            get {
                return ResourceManager.GetString("SP_GRP_EINZELANLAGE", resourceCulture);
            }
        }
        
        public static string SP_GRUPPE_GERAETETECHNIK {
            get {
                return ResourceManager.GetString("SP_GRUPPE_GERAETETECHNIK", resourceCulture);
            }
        }
        
        public static string SP_HINWEIS_SELBSTENTLADUNG {
            get {
                return ResourceManager.GetString("SP_HINWEIS_SELBSTENTLADUNG", resourceCulture);
            }
        }
        
        public static string SP_HINWEIS_STANDBY {
            get {
                return ResourceManager.GetString("SP_HINWEIS_STANDBY", resourceCulture);
            }
        }
        
        public static string SP_KONTEXT_EINZEL {
            get {
                return ResourceManager.GetString("SP_KONTEXT_EINZEL", resourceCulture);
            }
        }
        
        public static string SP_KONTEXT_EINZEL_PEAKSHAVING {
            get {
                return ResourceManager.GetString("SP_KONTEXT_EINZEL_PEAKSHAVING", resourceCulture);
            }
        }
        
        public static string SP_KONTEXT_FLOTTE {
            get {
                return ResourceManager.GetString("SP_KONTEXT_FLOTTE", resourceCulture);
            }
        }
        
        public static string SP_KONTEXT_OHNE {
            get {
                return ResourceManager.GetString("SP_KONTEXT_OHNE", resourceCulture);
            }
        }
        
        public static string SP_KONTEXT_PEAK_ADAPTIV {
            get {
                return ResourceManager.GetString("SP_KONTEXT_PEAK_ADAPTIV", resourceCulture);
            }
        }
        
        public static string SP_LABEL_ENERGIE {
            get {
                return ResourceManager.GetString("SP_LABEL_ENERGIE", resourceCulture);
            }
        }
        
        public static string SP_LABEL_ENERGIE_KURZ {
            get {
                return ResourceManager.GetString("SP_LABEL_ENERGIE_KURZ", resourceCulture);
            }
        }
        
        public static string SP_LABEL_KOSTENSATZ {
            get {
                return ResourceManager.GetString("SP_LABEL_KOSTENSATZ", resourceCulture);
            }
        }
        
        public static string SP_LABEL_SELBSTENTLADUNG {
            get {
                return ResourceManager.GetString("SP_LABEL_SELBSTENTLADUNG", resourceCulture);
            }
        }
        
        public static string SP_LABEL_STANDBY {
            get {
                return ResourceManager.GetString("SP_LABEL_STANDBY", resourceCulture);
            }
        }
        
        public static string SP_LABEL_WIRKUNGSGRAD_RT {
            get {
                return ResourceManager.GetString("SP_LABEL_WIRKUNGSGRAD_RT", resourceCulture);
            }
        }
        
        public static string SP_LABEL_ZYKLEN {
            get {
                return ResourceManager.GetString("SP_LABEL_ZYKLEN", resourceCulture);
            }
        }
        
        public static string SP_MARKER_AKTIVE_VARIANTE {
            get {
                return ResourceManager.GetString("SP_MARKER_AKTIVE_VARIANTE", resourceCulture);
            }
        }
        
        public static string SP_PARAM_CHK_BHKW {
            get {
                return ResourceManager.GetString("SP_PARAM_CHK_BHKW", resourceCulture);
            }
        }
        
        public static string SP_PARAM_CHK_BHKW_STROMGEFUEHRT {
            get {
                return ResourceManager.GetString("SP_PARAM_CHK_BHKW_STROMGEFUEHRT", resourceCulture);
            }
        }
        
        public static string SP_PARAM_CHK_NETZENTLADUNG {
            get {
                return ResourceManager.GetString("SP_PARAM_CHK_NETZENTLADUNG", resourceCulture);
            }
        }
        
        public static string SP_PARAM_CHK_PV {
            get {
                return ResourceManager.GetString("SP_PARAM_CHK_PV", resourceCulture);
            }
        }
        
        public static string SP_PARAM_GRUPPE_BETRIEBSFUEHRUNG {
            get {
                return ResourceManager.GetString("SP_PARAM_GRUPPE_BETRIEBSFUEHRUNG", resourceCulture);
            }
        }
        
        public static string SP_PARAM_GRUPPE_QUELLEN {
            get {
                return ResourceManager.GetString("SP_PARAM_GRUPPE_QUELLEN", resourceCulture);
            }
        }
        
        public static string SP_PARAM_GRUPPE_WIRTSCHAFT {
            get {
                return ResourceManager.GetString("SP_PARAM_GRUPPE_WIRTSCHAFT", resourceCulture);
            }
        }
        
        public static string SP_PARAM_HINWEIS_AUSBAUSTUFE {
            get {
                return ResourceManager.GetString("SP_PARAM_HINWEIS_AUSBAUSTUFE", resourceCulture);
            }
        }
        
        public static string SP_PARAM_HINWEIS_KAPAZITAET {
            get {
                return ResourceManager.GetString("SP_PARAM_HINWEIS_KAPAZITAET", resourceCulture);
            }
        }
        
        public static string SP_PARAM_HINWEIS_KOMPATIBILITAET {
            get {
                return ResourceManager.GetString("SP_PARAM_HINWEIS_KOMPATIBILITAET", resourceCulture);
            }
        }
        
        public static string SP_PARAM_HINWEIS_LADELEISTUNG {
            get {
                return ResourceManager.GetString("SP_PARAM_HINWEIS_LADELEISTUNG", resourceCulture);
            }
        }
        
        public static string SP_PARAM_HINWEIS_PEAKZIEL {
            get {
                return ResourceManager.GetString("SP_PARAM_HINWEIS_PEAKZIEL", resourceCulture);
            }
        }

        public static string SP_PARAM_HINWEIS_SOC_EINHEIT {
            get {
                return ResourceManager.GetString("SP_PARAM_HINWEIS_SOC_EINHEIT", resourceCulture);
            }
        }

        public static string SP_PARAM_HINWEIS_SOC_KWH {
            get {
                return ResourceManager.GetString("SP_PARAM_HINWEIS_SOC_KWH", resourceCulture);
            }
        }

        public static string SP_PARAM_LABEL_BERECHNUNGSART {
            get {
                return ResourceManager.GetString("SP_PARAM_LABEL_BERECHNUNGSART", resourceCulture);
            }
        }
    }
}
