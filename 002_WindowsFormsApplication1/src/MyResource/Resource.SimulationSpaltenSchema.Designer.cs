namespace WindowsFormsApplication1.MyResource {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    public partial class Resource {

        public static string SIM_PV_EINSPEISEGRENZE_OHNE_KWP {
            get {
                return ResourceManager.GetString("SIM_PV_EINSPEISEGRENZE_OHNE_KWP", resourceCulture);
            }
        }

        public static string SIM_PV_GANGLINIE_MANGEL {
            get {
                return ResourceManager.GetString("SIM_PV_GANGLINIE_MANGEL", resourceCulture);
            }
        }

        public static string SIM_PV_V1_BHKW_GETRENNT {
            get {
                return ResourceManager.GetString("SIM_PV_V1_BHKW_GETRENNT", resourceCulture);
            }
        }

        public static string SIM_QUELLE_BETEILIGT {
            get {
                return ResourceManager.GetString("SIM_QUELLE_BETEILIGT", resourceCulture);
            }
        }

        public static string SIM_QUELLE_GLEICH_EIGENE_SENKE {
            get {
                return ResourceManager.GetString("SIM_QUELLE_GLEICH_EIGENE_SENKE", resourceCulture);
            }
        }

        public static string SIM_QUELLE_IM_EIGENEN_VERBUND {
            get {
                return ResourceManager.GetString("SIM_QUELLE_IM_EIGENEN_VERBUND", resourceCulture);
            }
        }

        public static string SIM_QUELLE_KASKADE_RING {
            get {
                return ResourceManager.GetString("SIM_QUELLE_KASKADE_RING", resourceCulture);
            }
        }

        public static string SIM_RB_HEIZKREIS {
            get {
                return ResourceManager.GetString("SIM_RB_HEIZKREIS", resourceCulture);
            }
        }

        public static string SIM_RB_PUFFER_KOMBI {
            get {
                return ResourceManager.GetString("SIM_RB_PUFFER_KOMBI", resourceCulture);
            }
        }

        public static string SIM_REIHE_QUELLTEMPERATUR {
            get {
                return ResourceManager.GetString("SIM_REIHE_QUELLTEMPERATUR", resourceCulture);
            }
        }

        public static string SIM_REIHE_T_OBEN {
            get {
                return ResourceManager.GetString("SIM_REIHE_T_OBEN", resourceCulture);
            }
        }

        public static string SIM_REIHE_T_UNTEN {
            get {
                return ResourceManager.GetString("SIM_REIHE_T_UNTEN", resourceCulture);
            }
        }

        public static string SIM_ROLLE_RANG {
            get {
                return ResourceManager.GetString("SIM_ROLLE_RANG", resourceCulture);
            }
        }

        public static string SIM_ROLLE_ZWEITSENKE {
            get {
                return ResourceManager.GetString("SIM_ROLLE_ZWEITSENKE", resourceCulture);
            }
        }

        public static string SIM_SCHEMA_ABNEHMER_KAELTE_DEZENTRAL {
            get {
                return ResourceManager.GetString("SIM_SCHEMA_ABNEHMER_KAELTE_DEZENTRAL", resourceCulture);
            }
        }

        public static string SIM_SCHEMA_ABNEHMER_WARMWASSER {
            get {
                return ResourceManager.GetString("SIM_SCHEMA_ABNEHMER_WARMWASSER", resourceCulture);
            }
        }

        public static string SIM_SCHEMA_DK_KAELTEMASCHINE {
            get {
                return ResourceManager.GetString("SIM_SCHEMA_DK_KAELTEMASCHINE", resourceCulture);
            }
        }

        public static string SIM_SCHEMA_DK_PUFFER {
            get {
                return ResourceManager.GetString("SIM_SCHEMA_DK_PUFFER", resourceCulture);
            }
        }

        public static string SIM_SCHEMA_DK_QUELLE {
            get {
                return ResourceManager.GetString("SIM_SCHEMA_DK_QUELLE", resourceCulture);
            }
        }

        public static string SIM_SCHEMA_DK_RUECKKUEHLUNG {
            get {
                return ResourceManager.GetString("SIM_SCHEMA_DK_RUECKKUEHLUNG", resourceCulture);
            }
        }

        public static string SIM_SCHEMA_DK_SENKE {
            get {
                return ResourceManager.GetString("SIM_SCHEMA_DK_SENKE", resourceCulture);
            }
        }

        public static string SIM_SCHEMA_KEINE_KETTE {
            get {
                return ResourceManager.GetString("SIM_SCHEMA_KEINE_KETTE", resourceCulture);
            }
        }

        public static string SIM_SCHEMA_KETTE_KOPF {
            get {
                return ResourceManager.GetString("SIM_SCHEMA_KETTE_KOPF", resourceCulture);
            }
        }

        public static string SIM_SCHEMA_LEER {
            get {
                return ResourceManager.GetString("SIM_SCHEMA_LEER", resourceCulture);
            }
        }

        public static string SIM_SCHEMA_LEGENDE_KASKADE {
            get {
                return ResourceManager.GetString("SIM_SCHEMA_LEGENDE_KASKADE", resourceCulture);
            }
        }

        public static string SIM_SCHEMA_LEGENDE_LADUNG {
            get {
                return ResourceManager.GetString("SIM_SCHEMA_LEGENDE_LADUNG", resourceCulture);
            }
        }

        public static string SIM_SCHEMA_LEGENDE_PROZESS {
            get {
                return ResourceManager.GetString("SIM_SCHEMA_LEGENDE_PROZESS", resourceCulture);
            }
        }

        public static string SIM_SCHEMA_LEGENDE_QUELLE {
            get {
                return ResourceManager.GetString("SIM_SCHEMA_LEGENDE_QUELLE", resourceCulture);
            }
        }

        public static string SIM_SCHEMA_LEGENDE_VERSORGUNG {
            get {
                return ResourceManager.GetString("SIM_SCHEMA_LEGENDE_VERSORGUNG", resourceCulture);
            }
        }

        public static string SIM_SCHEMA_QUELLE_BRENNSTOFF {
            get {
                return ResourceManager.GetString("SIM_SCHEMA_QUELLE_BRENNSTOFF", resourceCulture);
            }
        }

        public static string SIM_SCHEMA_QUELLE_SOLARSTRAHLUNG {
            get {
                return ResourceManager.GetString("SIM_SCHEMA_QUELLE_SOLARSTRAHLUNG", resourceCulture);
            }
        }

        public static string SIM_SCHEMA_SPALTE_ABNEHMER {
            get {
                return ResourceManager.GetString("SIM_SCHEMA_SPALTE_ABNEHMER", resourceCulture);
            }
        }

        public static string SIM_SCHEMA_SPALTE_ERZEUGER {
            get {
                return ResourceManager.GetString("SIM_SCHEMA_SPALTE_ERZEUGER", resourceCulture);
            }
        }

        public static string SIM_SCHEMA_SPALTE_QUELLE {
            get {
                return ResourceManager.GetString("SIM_SCHEMA_SPALTE_QUELLE", resourceCulture);
            }
        }

        public static string SIM_SCHEMA_SPALTE_SPEICHER {
            get {
                return ResourceManager.GetString("SIM_SCHEMA_SPALTE_SPEICHER", resourceCulture);
            }
        }

        public static string SIM_SCHEMA_TIP_ABNEHMER {
            get {
                return ResourceManager.GetString("SIM_SCHEMA_TIP_ABNEHMER", resourceCulture);
            }
        }

        public static string SIM_SCHEMA_TIP_VERBUND {
            get {
                return ResourceManager.GetString("SIM_SCHEMA_TIP_VERBUND", resourceCulture);
            }
        }

        public static string SIM_SCHEMA_TIP_VERBUND_NICHT {
            get {
                return ResourceManager.GetString("SIM_SCHEMA_TIP_VERBUND_NICHT", resourceCulture);
            }
        }

        public static string SIM_SCHEMA_TWS_TEMPERATUREN {
            get {
                return ResourceManager.GetString("SIM_SCHEMA_TWS_TEMPERATUREN", resourceCulture);
            }
        }

        public static string SIM_SCHEMA_TWS_TEMPERATUREN_VORGABE {
            get {
                return ResourceManager.GetString("SIM_SCHEMA_TWS_TEMPERATUREN_VORGABE", resourceCulture);
            }
        }

        public static string SIM_SCHEMA_VERBUND {
            get {
                return ResourceManager.GetString("SIM_SCHEMA_VERBUND", resourceCulture);
            }
        }

        public static string SIM_SCHEMA_WARNUNG {
            get {
                return ResourceManager.GetString("SIM_SCHEMA_WARNUNG", resourceCulture);
            }
        }

        public static string SIM_SCHEMA_WARNUNG_OHNE_VERSORGER {
            get {
                return ResourceManager.GetString("SIM_SCHEMA_WARNUNG_OHNE_VERSORGER", resourceCulture);
            }
        }

        public static string SIM_SENKE_TITEL {
            get {
                return ResourceManager.GetString("SIM_SENKE_TITEL", resourceCulture);
            }
        }

        public static string SIM_SENKE_TITEL_ANLAGE {
            get {
                return ResourceManager.GetString("SIM_SENKE_TITEL_ANLAGE", resourceCulture);
            }
        }

        public static string SIM_SOLARGANGLINIE_FELDNAME {
            get {
                return ResourceManager.GetString("SIM_SOLARGANGLINIE_FELDNAME", resourceCulture);
            }
        }

        public static string SIM_SOLARTHERMIE_ANLAGE {
            get {
                return ResourceManager.GetString("SIM_SOLARTHERMIE_ANLAGE", resourceCulture);
            }
        }

        public static string SIM_SPALTE_ANFAHRVERLUST {
            get {
                return ResourceManager.GetString("SIM_SPALTE_ANFAHRVERLUST", resourceCulture);
            }
        }

        public static string SIM_SPALTE_ANLAGE {
            get {
                return ResourceManager.GetString("SIM_SPALTE_ANLAGE", resourceCulture);
            }
        }

        public static string SIM_SPALTE_ANZAHL {
            get {
                return ResourceManager.GetString("SIM_SPALTE_ANZAHL", resourceCulture);
            }
        }

        public static string SIM_SPALTE_BEDARFSART {
            get {
                return ResourceManager.GetString("SIM_SPALTE_BEDARFSART", resourceCulture);
            }
        }

        public static string SIM_SPALTE_BETRIEBSSTUNDEN {
            get {
                return ResourceManager.GetString("SIM_SPALTE_BETRIEBSSTUNDEN", resourceCulture);
            }
        }

        public static string SIM_SPALTE_BRENNSTOFFE {
            get {
                return ResourceManager.GetString("SIM_SPALTE_BRENNSTOFFE", resourceCulture);
            }
        }

        public static string SIM_SPALTE_BRENNWERTANTEIL {
            get {
                return ResourceManager.GetString("SIM_SPALTE_BRENNWERTANTEIL", resourceCulture);
            }
        }

        public static string SIM_SPALTE_EINSPEISEHOEHE {
            get {
                return ResourceManager.GetString("SIM_SPALTE_EINSPEISEHOEHE", resourceCulture);
            }
        }

        public static string SIM_SPALTE_ETA30 {
            get {
                return ResourceManager.GetString("SIM_SPALTE_ETA30", resourceCulture);
            }
        }

        public static string SIM_SPALTE_FLAECHE {
            get {
                return ResourceManager.GetString("SIM_SPALTE_FLAECHE", resourceCulture);
            }
        }

        public static string SIM_SPALTE_HEIZSTAB {
            get {
                return ResourceManager.GetString("SIM_SPALTE_HEIZSTAB", resourceCulture);
            }
        }

        public static string SIM_SPALTE_JAHRESNUTZUNGSGRAD {
            get {
                return ResourceManager.GetString("SIM_SPALTE_JAHRESNUTZUNGSGRAD", resourceCulture);
            }
        }

        public static string SIM_SPALTE_LADEN {
            get {
                return ResourceManager.GetString("SIM_SPALTE_LADEN", resourceCulture);
            }
        }

        public static string SIM_SPALTE_LASTSTUFE {
            get {
                return ResourceManager.GetString("SIM_SPALTE_LASTSTUFE", resourceCulture);
            }
        }

        public static string SIM_SPALTE_LEISTUNG {
            get {
                return ResourceManager.GetString("SIM_SPALTE_LEISTUNG", resourceCulture);
            }
        }

        public static string SIM_SPALTE_MODUL {
            get {
                return ResourceManager.GetString("SIM_SPALTE_MODUL", resourceCulture);
            }
        }

        public static string SIM_SPALTE_MODUS {
            get {
                return ResourceManager.GetString("SIM_SPALTE_MODUS", resourceCulture);
            }
        }

        public static string SIM_SPALTE_NAME {
            get {
                return ResourceManager.GetString("SIM_SPALTE_NAME", resourceCulture);
            }
        }

        public static string SIM_SPALTE_OEL {
            get {
                return ResourceManager.GetString("SIM_SPALTE_OEL", resourceCulture);
            }
        }

        public static string SIM_SPALTE_PRIO {
            get {
                return ResourceManager.GetString("SIM_SPALTE_PRIO", resourceCulture);
            }
        }

        public static string SIM_SPALTE_RANG {
            get {
                return ResourceManager.GetString("SIM_SPALTE_RANG", resourceCulture);
            }
        }

        public static string SIM_SPALTE_RUECKLAUF_MITTEL {
            get {
                return ResourceManager.GetString("SIM_SPALTE_RUECKLAUF_MITTEL", resourceCulture);
            }
        }

        public static string SIM_SPALTE_SENKE {
            get {
                return ResourceManager.GetString("SIM_SPALTE_SENKE", resourceCulture);
            }
        }

        public static string SIM_SPALTE_SOLARKOLLEKTOR {
            get {
                return ResourceManager.GetString("SIM_SPALTE_SOLARKOLLEKTOR", resourceCulture);
            }
        }

        public static string SIM_SPALTE_SOLAR_BRUTTO {
            get {
                return ResourceManager.GetString("SIM_SPALTE_SOLAR_BRUTTO", resourceCulture);
            }
        }

        public static string SIM_SPALTE_SOLAR_GENUTZT {
            get {
                return ResourceManager.GetString("SIM_SPALTE_SOLAR_GENUTZT", resourceCulture);
            }
        }

        public static string SIM_SPALTE_SPEICHER {
            get {
                return ResourceManager.GetString("SIM_SPALTE_SPEICHER", resourceCulture);
            }
        }

        public static string SIM_SPALTE_STARTS {
            get {
                return ResourceManager.GetString("SIM_SPALTE_STARTS", resourceCulture);
            }
        }

        public static string SIM_SPALTE_STROMPRODUKTION {
            get {
                return ResourceManager.GetString("SIM_SPALTE_STROMPRODUKTION", resourceCulture);
            }
        }

        public static string SIM_SPALTE_STROMVERBRAUCH {
            get {
                return ResourceManager.GetString("SIM_SPALTE_STROMVERBRAUCH", resourceCulture);
            }
        }

        public static string SIM_SPALTE_TAKTSTROM {
            get {
                return ResourceManager.GetString("SIM_SPALTE_TAKTSTROM", resourceCulture);
            }
        }

        public static string SIM_SPALTE_TEILLAST_MEHRBRENNSTOFF {
            get {
                return ResourceManager.GetString("SIM_SPALTE_TEILLAST_MEHRBRENNSTOFF", resourceCulture);
            }
        }

        public static string SIM_SPALTE_UEBERSCHUSS {
            get {
                return ResourceManager.GetString("SIM_SPALTE_UEBERSCHUSS", resourceCulture);
            }
        }

        public static string SIM_SPALTE_WAERMEPRODUKTION {
            get {
                return ResourceManager.GetString("SIM_SPALTE_WAERMEPRODUKTION", resourceCulture);
            }
        }

        public static string SIM_SPALTE_WIRKUNGSGRAD_BETRIEB {
            get {
                return ResourceManager.GetString("SIM_SPALTE_WIRKUNGSGRAD_BETRIEB", resourceCulture);
            }
        }

        public static string SIM_SPALTE_WPPRIO {
            get {
                return ResourceManager.GetString("SIM_SPALTE_WPPRIO", resourceCulture);
            }
        }

        public static string SIM_SPALTE_ZIEL {
            get {
                return ResourceManager.GetString("SIM_SPALTE_ZIEL", resourceCulture);
            }
        }

        public static string SIM_SPALTE_ZWEITSENKE {
            get {
                return ResourceManager.GetString("SIM_SPALTE_ZWEITSENKE", resourceCulture);
            }
        }

        public static string SIM_SP_AUSLEGUNG_LEER {
            get {
                return ResourceManager.GetString("SIM_SP_AUSLEGUNG_LEER", resourceCulture);
            }
        }

        public static string SIM_SP_HERKUNFT {
            get {
                return ResourceManager.GetString("SIM_SP_HERKUNFT", resourceCulture);
            }
        }

        public static string SIM_SP_HERKUNFT_PEAK {
            get {
                return ResourceManager.GetString("SIM_SP_HERKUNFT_PEAK", resourceCulture);
            }
        }

        public static string SIM_SP_KONFIG_VERWEIS {
            get {
                return ResourceManager.GetString("SIM_SP_KONFIG_VERWEIS", resourceCulture);
            }
        }

        public static string SIM_SP_KONFIG_VERWEIS_TIP {
            get {
                return ResourceManager.GetString("SIM_SP_KONFIG_VERWEIS_TIP", resourceCulture);
            }
        }

        public static string SIM_SP_STAND_AKTIV {
            get {
                return ResourceManager.GetString("SIM_SP_STAND_AKTIV", resourceCulture);
            }
        }

        public static string SIM_SP_STAND_AUS {
            get {
                return ResourceManager.GetString("SIM_SP_STAND_AUS", resourceCulture);
            }
        }

        public static string SIM_SP_STAND_FLOTTE {
            get {
                return ResourceManager.GetString("SIM_SP_STAND_FLOTTE", resourceCulture);
            }
        }

        public static string SIM_SP_STAND_OHNE {
            get {
                return ResourceManager.GetString("SIM_SP_STAND_OHNE", resourceCulture);
            }
        }

        public static string SIM_STATUS_EINSTELLUNG_FEHLER {
            get {
                return ResourceManager.GetString("SIM_STATUS_EINSTELLUNG_FEHLER", resourceCulture);
            }
        }

        public static string SIM_STATUS_EXTRAPOLATION_AUS {
            get {
                return ResourceManager.GetString("SIM_STATUS_EXTRAPOLATION_AUS", resourceCulture);
            }
        }

        public static string SIM_STATUS_EXTRAPOLATION_EIN {
            get {
                return ResourceManager.GetString("SIM_STATUS_EXTRAPOLATION_EIN", resourceCulture);
            }
        }

        public static string SIM_STATUS_KONFIG_GESPEICHERT {
            get {
                return ResourceManager.GetString("SIM_STATUS_KONFIG_GESPEICHERT", resourceCulture);
            }
        }

        public static string SIM_STATUS_LESEPUNKT_DANACH {
            get {
                return ResourceManager.GetString("SIM_STATUS_LESEPUNKT_DANACH", resourceCulture);
            }
        }

        public static string SIM_STATUS_LESEPUNKT_DAVOR {
            get {
                return ResourceManager.GetString("SIM_STATUS_LESEPUNKT_DAVOR", resourceCulture);
            }
        }

        public static string SIM_STATUS_SENKE_FEHLER {
            get {
                return ResourceManager.GetString("SIM_STATUS_SENKE_FEHLER", resourceCulture);
            }
        }

        public static string SIM_STATUS_SENKE_GESPEICHERT {
            get {
                return ResourceManager.GetString("SIM_STATUS_SENKE_GESPEICHERT", resourceCulture);
            }
        }

        public static string SIM_STROMSPEICHER {
            get {
                return ResourceManager.GetString("SIM_STROMSPEICHER", resourceCulture);
            }
        }

        public static string SIM_TABELLE_HEIZKESSEL {
            get {
                return ResourceManager.GetString("SIM_TABELLE_HEIZKESSEL", resourceCulture);
            }
        }

        public static string SIM_TIP_BEREICH_WERT {
            get {
                return ResourceManager.GetString("SIM_TIP_BEREICH_WERT", resourceCulture);
            }
        }

        public static string SIM_TIP_BETRIEBSMODUS {
            get {
                return ResourceManager.GetString("SIM_TIP_BETRIEBSMODUS", resourceCulture);
            }
        }

        public static string SIM_TIP_BETRIEBSMODUS_NICHT_WP {
            get {
                return ResourceManager.GetString("SIM_TIP_BETRIEBSMODUS_NICHT_WP", resourceCulture);
            }
        }

        public static string SIM_TIP_EINSPEISEHOEHE {
            get {
                return ResourceManager.GetString("SIM_TIP_EINSPEISEHOEHE", resourceCulture);
            }
        }

        public static string SIM_TIP_IN_KONFIGURATION_AUFNEHMEN {
            get {
                return ResourceManager.GetString("SIM_TIP_IN_KONFIGURATION_AUFNEHMEN", resourceCulture);
            }
        }

        public static string SIM_TIP_SENKE {
            get {
                return ResourceManager.GetString("SIM_TIP_SENKE", resourceCulture);
            }
        }

        public static string SIM_TIP_UEBERSICHT_STANDARD {
            get {
                return ResourceManager.GetString("SIM_TIP_UEBERSICHT_STANDARD", resourceCulture);
            }
        }

        public static string SIM_TIP_VERBUND {
            get {
                return ResourceManager.GetString("SIM_TIP_VERBUND", resourceCulture);
            }
        }

        public static string SIM_TIP_WPPRIO {
            get {
                return ResourceManager.GetString("SIM_TIP_WPPRIO", resourceCulture);
            }
        }

        public static string SIM_TIP_WPPRIO_NICHT_WP {
            get {
                return ResourceManager.GetString("SIM_TIP_WPPRIO_NICHT_WP", resourceCulture);
            }
        }

        public static string SIM_TIP_ZWEITSENKE {
            get {
                return ResourceManager.GetString("SIM_TIP_ZWEITSENKE", resourceCulture);
            }
        }

        public static string SIM_TITEL_BETRIEBSMODUS {
            get {
                return ResourceManager.GetString("SIM_TITEL_BETRIEBSMODUS", resourceCulture);
            }
        }

        public static string SIM_TITEL_BETRIEBSMODUS_PV {
            get {
                return ResourceManager.GetString("SIM_TITEL_BETRIEBSMODUS_PV", resourceCulture);
            }
        }

        public static string SIM_TITEL_ERGEBNIS_SPEICHERN {
            get {
                return ResourceManager.GetString("SIM_TITEL_ERGEBNIS_SPEICHERN", resourceCulture);
            }
        }

        public static string SIM_TITEL_FEHLER {
            get {
                return ResourceManager.GetString("SIM_TITEL_FEHLER", resourceCulture);
            }
        }

        public static string SIM_TITEL_HINWEIS {
            get {
                return ResourceManager.GetString("SIM_TITEL_HINWEIS", resourceCulture);
            }
        }

        public static string SIM_TITEL_LEIT_ZIEL {
            get {
                return ResourceManager.GetString("SIM_TITEL_LEIT_ZIEL", resourceCulture);
            }
        }

        public static string SIM_TITEL_MELDUNGEN_LAUF {
            get {
                return ResourceManager.GetString("SIM_TITEL_MELDUNGEN_LAUF", resourceCulture);
            }
        }

        public static string SIM_TITEL_SENKE_PUFFER_FEHLT {
            get {
                return ResourceManager.GetString("SIM_TITEL_SENKE_PUFFER_FEHLT", resourceCulture);
            }
        }

        public static string SIM_TITEL_SIMULATION_ABGEBROCHEN {
            get {
                return ResourceManager.GetString("SIM_TITEL_SIMULATION_ABGEBROCHEN", resourceCulture);
            }
        }

        public static string SIM_TITEL_SIMULATION_NICHT_VERFUEGBAR {
            get {
                return ResourceManager.GetString("SIM_TITEL_SIMULATION_NICHT_VERFUEGBAR", resourceCulture);
            }
        }

        public static string SIM_TITEL_WPPRIO {
            get {
                return ResourceManager.GetString("SIM_TITEL_WPPRIO", resourceCulture);
            }
        }

        public static string SIM_TOOLTIP_CSV_BEDARF {
            get {
                return ResourceManager.GetString("SIM_TOOLTIP_CSV_BEDARF", resourceCulture);
            }
        }

        public static string SIM_TOOLTIP_CSV_HEIZKESSEL {
            get {
                return ResourceManager.GetString("SIM_TOOLTIP_CSV_HEIZKESSEL", resourceCulture);
            }
        }

        public static string SIM_TOOLTIP_CSV_KAELTE {
            get {
                return ResourceManager.GetString("SIM_TOOLTIP_CSV_KAELTE", resourceCulture);
            }
        }

        public static string SIM_TOOLTIP_CSV_WAERMEPUMPE {
            get {
                return ResourceManager.GetString("SIM_TOOLTIP_CSV_WAERMEPUMPE", resourceCulture);
            }
        }

        public static string SIM_UEBERSICHT_TITEL {
            get {
                return ResourceManager.GetString("SIM_UEBERSICHT_TITEL", resourceCulture);
            }
        }

        public static string SIM_VERBUND_GRUND_BAUFORM {
            get {
                return ResourceManager.GetString("SIM_VERBUND_GRUND_BAUFORM", resourceCulture);
            }
        }

        public static string SIM_VERBUND_GRUND_NUTZUNG {
            get {
                return ResourceManager.GetString("SIM_VERBUND_GRUND_NUTZUNG", resourceCulture);
            }
        }

        public static string SIM_VERBUND_GRUND_PROJEKT {
            get {
                return ResourceManager.GetString("SIM_VERBUND_GRUND_PROJEKT", resourceCulture);
            }
        }

        public static string SIM_VERBUND_GRUND_QUELLE {
            get {
                return ResourceManager.GetString("SIM_VERBUND_GRUND_QUELLE", resourceCulture);
            }
        }

        public static string SIM_VERBUND_KEIN_VERBUND {
            get {
                return ResourceManager.GetString("SIM_VERBUND_KEIN_VERBUND", resourceCulture);
            }
        }

        public static string SIM_VERBUND_KONFLIKT_ERKLAERUNG {
            get {
                return ResourceManager.GetString("SIM_VERBUND_KONFLIKT_ERKLAERUNG", resourceCulture);
            }
        }

        public static string SIM_VERBUND_KONFLIKT_FREMDVERBUND {
            get {
                return ResourceManager.GetString("SIM_VERBUND_KONFLIKT_FREMDVERBUND", resourceCulture);
            }
        }

        public static string SIM_VERBUND_KONFLIKT_LEIT_GESCHICHTET {
            get {
                return ResourceManager.GetString("SIM_VERBUND_KONFLIKT_LEIT_GESCHICHTET", resourceCulture);
            }
        }

        public static string SIM_VERBUND_KONFLIKT_LEIT_IST_MITGLIED {
            get {
                return ResourceManager.GetString("SIM_VERBUND_KONFLIKT_LEIT_IST_MITGLIED", resourceCulture);
            }
        }

        public static string SIM_VERBUND_KONFLIKT_MISCHVERBUND {
            get {
                return ResourceManager.GetString("SIM_VERBUND_KONFLIKT_MISCHVERBUND", resourceCulture);
            }
        }

        public static string SIM_VERBUND_KONFLIKT_PASST_NICHT {
            get {
                return ResourceManager.GetString("SIM_VERBUND_KONFLIKT_PASST_NICHT", resourceCulture);
            }
        }

        public static string SIM_VERBUND_KONFLIKT_QUELLE {
            get {
                return ResourceManager.GetString("SIM_VERBUND_KONFLIKT_QUELLE", resourceCulture);
            }
        }

        public static string SIM_VERBUND_KONFLIKT_SENKE {
            get {
                return ResourceManager.GetString("SIM_VERBUND_KONFLIKT_SENKE", resourceCulture);
            }
        }

        public static string SIM_VERBUND_MITGLIEDER_ENTFERNT {
            get {
                return ResourceManager.GetString("SIM_VERBUND_MITGLIEDER_ENTFERNT", resourceCulture);
            }
        }

        public static string SIM_VERBUND_MITGLIED_GRUND {
            get {
                return ResourceManager.GetString("SIM_VERBUND_MITGLIED_GRUND", resourceCulture);
            }
        }

        public static string SIM_VERBUND_NICHT_MITGERECHNET {
            get {
                return ResourceManager.GetString("SIM_VERBUND_NICHT_MITGERECHNET", resourceCulture);
            }
        }

        public static string SIM_VERBUND_NICHT_MITGERECHNET_QUELLE {
            get {
                return ResourceManager.GetString("SIM_VERBUND_NICHT_MITGERECHNET_QUELLE", resourceCulture);
            }
        }

        public static string SIM_VERBUND_SUMME {
            get {
                return ResourceManager.GetString("SIM_VERBUND_SUMME", resourceCulture);
            }
        }

        public static string SIM_WPPRIO_DIALOG_TEXT {
            get {
                return ResourceManager.GetString("SIM_WPPRIO_DIALOG_TEXT", resourceCulture);
            }
        }

        public static string SIM_WPPRIO_DIALOG_TITEL {
            get {
                return ResourceManager.GetString("SIM_WPPRIO_DIALOG_TITEL", resourceCulture);
            }
        }

        public static string SIM_W_ERZEUGER_OHNE_KASKADENPLATZ {
            get {
                return ResourceManager.GetString("SIM_W_ERZEUGER_OHNE_KASKADENPLATZ", resourceCulture);
            }
        }

        public static string SIM_W_ERZEUGER_OHNE_STROMPLATZ {
            get {
                return ResourceManager.GetString("SIM_W_ERZEUGER_OHNE_STROMPLATZ", resourceCulture);
            }
        }

        public static string SIM_W_KASKADE_VOLL {
            get {
                return ResourceManager.GetString("SIM_W_KASKADE_VOLL", resourceCulture);
            }
        }

        public static string SIM_W_PVGANGLINIE_OHNE_STROMPLATZ {
            get {
                return ResourceManager.GetString("SIM_W_PVGANGLINIE_OHNE_STROMPLATZ", resourceCulture);
            }
        }

        public static string SIM_W_SOLARGANGLINIE_OHNE_KASKADENPLATZ {
            get {
                return ResourceManager.GetString("SIM_W_SOLARGANGLINIE_OHNE_KASKADENPLATZ", resourceCulture);
            }
        }

        public static string SIM_W_STROMPLATZ_BELEGT {
            get {
                return ResourceManager.GetString("SIM_W_STROMPLATZ_BELEGT", resourceCulture);
            }
        }

        public static string SIM_ZIEL_KAELTEKREIS {
            get {
                return ResourceManager.GetString("SIM_ZIEL_KAELTEKREIS", resourceCulture);
            }
        }

        public static string SIM_ZIEL_PUFFERSPEICHER_BRAUCHWASSER {
            get {
                return ResourceManager.GetString("SIM_ZIEL_PUFFERSPEICHER_BRAUCHWASSER", resourceCulture);
            }
        }

        public static string SIM_ZIEL_PUFFERSPEICHER_HEIZUNG {
            get {
                return ResourceManager.GetString("SIM_ZIEL_PUFFERSPEICHER_HEIZUNG", resourceCulture);
            }
        }

        public static string SIM_ZIEL_PUFFERSPEICHER_KOMBI {
            get {
                return ResourceManager.GetString("SIM_ZIEL_PUFFERSPEICHER_KOMBI", resourceCulture);
            }
        }

        public static string SIM_ZIEL_PUFFERSPEICHER_PROZESS {
            get {
                return ResourceManager.GetString("SIM_ZIEL_PUFFERSPEICHER_PROZESS", resourceCulture);
            }
        }

        public static string SIM_ZIEL_PUFFER_SORPTION {
            get {
                return ResourceManager.GetString("SIM_ZIEL_PUFFER_SORPTION", resourceCulture);
            }
        }

        public static string SIM_ZIEL_SORPTIONSANTRIEB {
            get {
                return ResourceManager.GetString("SIM_ZIEL_SORPTIONSANTRIEB", resourceCulture);
            }
        }
    }
}
