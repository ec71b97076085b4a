namespace WindowsFormsApplication1.MyResource {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    public partial class Resource {
        
        public static string DGF_ROLLE_WAERME_SOLAR {
            get {
                return ResourceManager.GetString("DGF_ROLLE_WAERME_SOLAR", resourceCulture);
            }
        }
        
        public static string DGF_ROLLE_WAERME_WP {
            get {
                return ResourceManager.GetString("DGF_ROLLE_WAERME_WP", resourceCulture);
            }
        }
        
        public static string DGF_ROLLE_WARMWASSER {
            get {
                return ResourceManager.GetString("DGF_ROLLE_WARMWASSER", resourceCulture);
            }
        }
        
        public static string DGF_ROLLE_ZAHLUNG_BEHG {
            get {
                return ResourceManager.GetString("DGF_ROLLE_ZAHLUNG_BEHG", resourceCulture);
            }
        }
        
        public static string DGF_ROLLE_ZAHLUNG_STROMSTEUER_ENTLASTUNG {
            get {
                return ResourceManager.GetString("DGF_ROLLE_ZAHLUNG_STROMSTEUER_ENTLASTUNG", resourceCulture);
            }
        }
        
        public static string DIAGRAMM_BTN_CSV {
            get {
                return ResourceManager.GetString("DIAGRAMM_BTN_CSV", resourceCulture);
            }
        }
        
        public static string DIAGRAMM_BTN_DATUM {
            get {
                return ResourceManager.GetString("DIAGRAMM_BTN_DATUM", resourceCulture);
            }
        }
        
        public static string DIAGRAMM_BTN_JAHR {
            get {
                return ResourceManager.GetString("DIAGRAMM_BTN_JAHR", resourceCulture);
            }
        }
        
        public static string DIAGRAMM_BTN_MONAT {
            get {
                return ResourceManager.GetString("DIAGRAMM_BTN_MONAT", resourceCulture);
            }
        }
        
        public static string DIAGRAMM_BTN_STUNDE_IM_JAHR {
            get {
                return ResourceManager.GetString("DIAGRAMM_BTN_STUNDE_IM_JAHR", resourceCulture);
            }
        }
        
        public static string DIAGRAMM_FARBE_NICHT_GESPEICHERT {
            get {
                return ResourceManager.GetString("DIAGRAMM_FARBE_NICHT_GESPEICHERT", resourceCulture);
            }
        }
        
        public static string DIAGRAMM_GRUND_SORTIERT_MONAT {
            get {
                return ResourceManager.GetString("DIAGRAMM_GRUND_SORTIERT_MONAT", resourceCulture);
            }
        }
        
        public static string DIAGRAMM_HAUSFARBE {
            get {
                return ResourceManager.GetString("DIAGRAMM_HAUSFARBE", resourceCulture);
            }
        }
        
        public static string DIAGRAMM_LBL_REIHEN {
            get {
                return ResourceManager.GetString("DIAGRAMM_LBL_REIHEN", resourceCulture);
            }
        }
        
        public static string DIAGRAMM_TIP_ANSICHT {
            get {
                return ResourceManager.GetString("DIAGRAMM_TIP_ANSICHT", resourceCulture);
            }
        }
        
        public static string DIAGRAMM_TIP_CSV {
            get {
                return ResourceManager.GetString("DIAGRAMM_TIP_CSV", resourceCulture);
            }
        }
        
        public static string DIAGRAMM_TIP_EINHEIT {
            get {
                return ResourceManager.GetString("DIAGRAMM_TIP_EINHEIT", resourceCulture);
            }
        }
        
        public static string DIAGRAMM_TIP_GROESSE {
            get {
                return ResourceManager.GetString("DIAGRAMM_TIP_GROESSE", resourceCulture);
            }
        }
        
        public static string DIAGRAMM_TIP_SORTIERT_JAHR {
            get {
                return ResourceManager.GetString("DIAGRAMM_TIP_SORTIERT_JAHR", resourceCulture);
            }
        }
        
        public static string DIAG_DATENBANKPFAD {
            get {
                return ResourceManager.GetString("DIAG_DATENBANKPFAD", resourceCulture);
            }
        }
        
        public static string DIAG_ENTWICKLERMODUS {
            get {
                return ResourceManager.GetString("DIAG_ENTWICKLERMODUS", resourceCulture);
            }
        }
        
        public static string DIAG_FIRMA {
            get {
                return ResourceManager.GetString("DIAG_FIRMA", resourceCulture);
            }
        }
        
        public static string DIAG_GERAETEKENNUNG {
            get {
                return ResourceManager.GetString("DIAG_GERAETEKENNUNG", resourceCulture);
            }
        }
        
        public static string DIAG_GUELTIG_BIS {
            get {
                return ResourceManager.GetString("DIAG_GUELTIG_BIS", resourceCulture);
            }
        }
        
        public static string DIAG_KATALOGFASSUNG {
            get {
                return ResourceManager.GetString("DIAG_KATALOGFASSUNG", resourceCulture);
            }
        }
        
        public static string DIAG_KATALOG_NIE {
            get {
                return ResourceManager.GetString("DIAG_KATALOG_NIE", resourceCulture);
            }
        }
        
        public static string DIAG_KEINE_DATENBANK {
            get {
                return ResourceManager.GetString("DIAG_KEINE_DATENBANK", resourceCulture);
            }
        }
        
        public static string DIAG_KEINE_LIZENZ {
            get {
                return ResourceManager.GetString("DIAG_KEINE_LIZENZ", resourceCulture);
            }
        }
        
        public static string DIAG_LIZENZNUMMER {
            get {
                return ResourceManager.GetString("DIAG_LIZENZNUMMER", resourceCulture);
            }
        }
        
        public static string DIAG_LIZENZSTATUS {
            get {
                return ResourceManager.GetString("DIAG_LIZENZSTATUS", resourceCulture);
            }
        }
        
        public static string DIAG_LIZENZTYP {
            get {
                return ResourceManager.GetString("DIAG_LIZENZTYP", resourceCulture);
            }
        }
        
        public static string DIAG_NICHT_ERMITTELBAR {
            get {
                return ResourceManager.GetString("DIAG_NICHT_ERMITTELBAR", resourceCulture);
            }
        }
        
        public static string DIAG_PLATTFORM {
            get {
                return ResourceManager.GetString("DIAG_PLATTFORM", resourceCulture);
            }
        }
        
        public static string DIAG_PROGRAMMVERSION {
            get {
                return ResourceManager.GetString("DIAG_PROGRAMMVERSION", resourceCulture);
            }
        }
        
        public static string DIAG_PROTOKOLLORDNER {
            get {
                return ResourceManager.GetString("DIAG_PROTOKOLLORDNER", resourceCulture);
            }
        }
        
        public static string DIAG_SCHEMASTAND {
            get {
                return ResourceManager.GetString("DIAG_SCHEMASTAND", resourceCulture);
            }
        }
        
        public static string DIAG_SCHEMA_FORMAT {
            get {
                return ResourceManager.GetString("DIAG_SCHEMA_FORMAT", resourceCulture);
            }
        }
        
        public static string DIAG_SPRACHE {
            get {
                return ResourceManager.GetString("DIAG_SPRACHE", resourceCulture);
            }
        }
        
        public static string DIAG_UNBEFRISTET {
            get {
                return ResourceManager.GetString("DIAG_UNBEFRISTET", resourceCulture);
            }
        }
        
        public static string EEG_HERL_AUSSCHREIBUNG {
            get {
                return ResourceManager.GetString("EEG_HERL_AUSSCHREIBUNG", resourceCulture);
            }
        }
        
        public static string EEG_HERL_AW_MIX {
            get {
                return ResourceManager.GetString("EEG_HERL_AW_MIX", resourceCulture);
            }
        }
        
        public static string EEG_HERL_DEGRESSION {
            get {
                return ResourceManager.GetString("EEG_HERL_DEGRESSION", resourceCulture);
            }
        }
        
        public static string EEG_HERL_KLASSE {
            get {
                return ResourceManager.GetString("EEG_HERL_KLASSE", resourceCulture);
            }
        }
        
        public static string EEG_HERL_OHNE_LEISTUNG {
            get {
                return ResourceManager.GetString("EEG_HERL_OHNE_LEISTUNG", resourceCulture);
            }
        }
        
        public static string EEG_HERL_UEBERSCHUSS {
            get {
                return ResourceManager.GetString("EEG_HERL_UEBERSCHUSS", resourceCulture);
            }
        }
        
        public static string EEG_HERL_VOLLEINSPEISUNG {
            get {
                return ResourceManager.GetString("EEG_HERL_VOLLEINSPEISUNG", resourceCulture);
            }
        }
        
        public static string EEP_HEIZWERT_FEHLT {
            get {
                return ResourceManager.GetString("EEP_HEIZWERT_FEHLT", resourceCulture);
            }
        }
        
        public static string EEP_KWH_UNERREICHBAR {
            get {
                return ResourceManager.GetString("EEP_KWH_UNERREICHBAR", resourceCulture);
            }
        }
        
        public static string EEP_MIGRATION_AUSSTEHEND {
            get {
                return ResourceManager.GetString("EEP_MIGRATION_AUSSTEHEND", resourceCulture);
            }
        }
        
        public static string EEP_TRAEGER {
            get {
                return ResourceManager.GetString("EEP_TRAEGER", resourceCulture);
            }
        }
        
        public static string EF_BER_BESCHRIFTUNG {
            get {
                return ResourceManager.GetString("EF_BER_BESCHRIFTUNG", resourceCulture);
            }
        }
        
        public static string EF_BER_OHNE_BILD {
            get {
                return ResourceManager.GetString("EF_BER_OHNE_BILD", resourceCulture);
            }
        }
        
        public static string EF_DARSTELLUNG_KETTE {
            get {
                return ResourceManager.GetString("EF_DARSTELLUNG_KETTE", resourceCulture);
            }
        }
        
        public static string EF_DARSTELLUNG_STUFEN {
            get {
                return ResourceManager.GetString("EF_DARSTELLUNG_STUFEN", resourceCulture);
            }
        }
        
        public static string EF_DARSTELLUNG_ZUORDNUNG {
            get {
                return ResourceManager.GetString("EF_DARSTELLUNG_ZUORDNUNG", resourceCulture);
            }
        }
        
        public static string EF_FILTER_ALLE {
            get {
                return ResourceManager.GetString("EF_FILTER_ALLE", resourceCulture);
            }
        }
        
        public static string EF_FILTER_LEER {
            get {
                return ResourceManager.GetString("EF_FILTER_LEER", resourceCulture);
            }
        }
        
        public static string EF_FORMEL_DECKUNG {
            get {
                return ResourceManager.GetString("EF_FORMEL_DECKUNG", resourceCulture);
            }
        }
        
        public static string EF_FORMEL_DIREKT {
            get {
                return ResourceManager.GetString("EF_FORMEL_DIREKT", resourceCulture);
            }
        }
        
        public static string EF_FORMEL_EINSPEISUNG_BHKW {
            get {
                return ResourceManager.GetString("EF_FORMEL_EINSPEISUNG_BHKW", resourceCulture);
            }
        }
        
        public static string EF_FORMEL_FUELLSTAND {
            get {
                return ResourceManager.GetString("EF_FORMEL_FUELLSTAND", resourceCulture);
            }
        }
        
        public static string EF_FORMEL_KONDENSATION {
            get {
                return ResourceManager.GetString("EF_FORMEL_KONDENSATION", resourceCulture);
            }
        }
        
        public static string EF_FORMEL_KOPPLUNG_QUELLE {
            get {
                return ResourceManager.GetString("EF_FORMEL_KOPPLUNG_QUELLE", resourceCulture);
            }
        }
        
        public static string EF_FORMEL_KOPPLUNG_UEBERSCHUSS_KM {
            get {
                return ResourceManager.GetString("EF_FORMEL_KOPPLUNG_UEBERSCHUSS_KM", resourceCulture);
            }
        }
        
        public static string EF_FORMEL_KOPPLUNG_UEBERSCHUSS_WP {
            get {
                return ResourceManager.GetString("EF_FORMEL_KOPPLUNG_UEBERSCHUSS_WP", resourceCulture);
            }
        }
        
        public static string EF_FORMEL_SORPTION_ANTRIEB {
            get {
                return ResourceManager.GetString("EF_FORMEL_SORPTION_ANTRIEB", resourceCulture);
            }
        }
        
        public static string EF_FORMEL_SORPTION_RUECKKUEHLUNG {
            get {
                return ResourceManager.GetString("EF_FORMEL_SORPTION_RUECKKUEHLUNG", resourceCulture);
            }
        }
        
        public static string EF_FORMEL_SPEICHERVERLUST {
            get {
                return ResourceManager.GetString("EF_FORMEL_SPEICHERVERLUST", resourceCulture);
            }
        }
        
        public static string EF_FORMEL_UMWELT_KAELTE {
            get {
                return ResourceManager.GetString("EF_FORMEL_UMWELT_KAELTE", resourceCulture);
            }
        }
        
        public static string EF_FORMEL_UMWELT_WAERME {
            get {
                return ResourceManager.GetString("EF_FORMEL_UMWELT_WAERME", resourceCulture);
            }
        }
        
        public static string EF_FORMEL_UNGEDECKT {
            get {
                return ResourceManager.GetString("EF_FORMEL_UNGEDECKT", resourceCulture);
            }
        }
        
        public static string EF_FORMEL_VERLUST {
            get {
                return ResourceManager.GetString("EF_FORMEL_VERLUST", resourceCulture);
            }
        }
        
        public static string EF_HERKUNFT_ABGELEITET {
            get {
                return ResourceManager.GetString("EF_HERKUNFT_ABGELEITET", resourceCulture);
            }
        }
        
        public static string EF_HERKUNFT_BILANZIERT {
            get {
                return ResourceManager.GetString("EF_HERKUNFT_BILANZIERT", resourceCulture);
            }
        }
        
        public static string EF_HERKUNFT_DIREKT {
            get {
                return ResourceManager.GetString("EF_HERKUNFT_DIREKT", resourceCulture);
            }
        }
        
        public static string EF_HINWEIS_BILANZ {
            get {
                return ResourceManager.GetString("EF_HINWEIS_BILANZ", resourceCulture);
            }
        }
        
        public static string EF_KI_KOPF {
            get {
                return ResourceManager.GetString("EF_KI_KOPF", resourceCulture);
            }
        }
        
        public static string EF_KK_ABREGELUNG {
            get {
                return ResourceManager.GetString("EF_KK_ABREGELUNG", resourceCulture);
            }
        }
        
        public static string EF_KK_BHKW {
            get {
                return ResourceManager.GetString("EF_KK_BHKW", resourceCulture);
            }
        }
        
        public static string EF_KK_BRENNSTOFF {
            get {
                return ResourceManager.GetString("EF_KK_BRENNSTOFF", resourceCulture);
            }
        }
        
        public static string EF_KK_EINSPEISUNG_BHKW {
            get {
                return ResourceManager.GetString("EF_KK_EINSPEISUNG_BHKW", resourceCulture);
            }
        }
        
        public static string EF_KK_EINSPEISUNG_PV {
            get {
                return ResourceManager.GetString("EF_KK_EINSPEISUNG_PV", resourceCulture);
            }
        }
        
        public static string EF_KK_ELEKTROKESSEL {
            get {
                return ResourceManager.GetString("EF_KK_ELEKTROKESSEL", resourceCulture);
            }
        }
        
        public static string EF_KK_FREIE_KUEHLUNG {
            get {
                return ResourceManager.GetString("EF_KK_FREIE_KUEHLUNG", resourceCulture);
            }
        }
        
        public static string EF_KK_FUELLSTAND {
            get {
                return ResourceManager.GetString("EF_KK_FUELLSTAND", resourceCulture);
            }
        }
        
        public static string EF_KK_HEIZKESSEL {
            get {
                return ResourceManager.GetString("EF_KK_HEIZKESSEL", resourceCulture);
            }
        }
        
        public static string EF_KK_HEIZSTAB {
            get {
                return ResourceManager.GetString("EF_KK_HEIZSTAB", resourceCulture);
            }
        }
        
        public static string EF_KK_HEIZUNG {
            get {
                return ResourceManager.GetString("EF_KK_HEIZUNG", resourceCulture);
            }
        }
        
        public static string EF_KK_KAELTE {
            get {
                return ResourceManager.GetString("EF_KK_KAELTE", resourceCulture);
            }
        }
        
        public static string EF_KK_KAELTEMASCHINE {
            get {
                return ResourceManager.GetString("EF_KK_KAELTEMASCHINE", resourceCulture);
            }
        }
        
        public static string EF_KK_KAELTESPEICHER {
            get {
                return ResourceManager.GetString("EF_KK_KAELTESPEICHER", resourceCulture);
            }
        }
        
        public static string EF_KK_KONDENSATION {
            get {
                return ResourceManager.GetString("EF_KK_KONDENSATION", resourceCulture);
            }
        }
        
        public static string EF_KK_KOPPLUNG_AUSSENLUFT {
            get {
                return ResourceManager.GetString("EF_KK_KOPPLUNG_AUSSENLUFT", resourceCulture);
            }
        }
        
        public static string EF_KK_KOPPLUNG_QUELLE {
            get {
                return ResourceManager.GetString("EF_KK_KOPPLUNG_QUELLE", resourceCulture);
            }
        }
        
        public static string EF_KK_KOPPLUNG_UEBERSCHUSS {
            get {
                return ResourceManager.GetString("EF_KK_KOPPLUNG_UEBERSCHUSS", resourceCulture);
            }
        }
        
        public static string EF_KK_KOPPLUNG_WAERMEQUELLE {
            get {
                return ResourceManager.GetString("EF_KK_KOPPLUNG_WAERMEQUELLE", resourceCulture);
            }
        }
        
        public static string EF_KK_KUEHLSTROM_EIGEN {
            get {
                return ResourceManager.GetString("EF_KK_KUEHLSTROM_EIGEN", resourceCulture);
            }
        }
        
        public static string EF_KK_KUEHLUNG {
            get {
                return ResourceManager.GetString("EF_KK_KUEHLUNG", resourceCulture);
            }
        }
        
        public static string EF_KK_NETZBEZUG {
            get {
                return ResourceManager.GetString("EF_KK_NETZBEZUG", resourceCulture);
            }
        }
        
        public static string EF_KK_NICHT_ZUGEORDNET {
            get {
                return ResourceManager.GetString("EF_KK_NICHT_ZUGEORDNET", resourceCulture);
            }
        }
        
        public static string EF_KK_PHOTOVOLTAIK {
            get {
                return ResourceManager.GetString("EF_KK_PHOTOVOLTAIK", resourceCulture);
            }
        }
        
        public static string EF_KK_PROZESSWAERME {
            get {
                return ResourceManager.GetString("EF_KK_PROZESSWAERME", resourceCulture);
            }
        }
        
        public static string EF_KK_PUFFERSPEICHER {
            get {
                return ResourceManager.GetString("EF_KK_PUFFERSPEICHER", resourceCulture);
            }
        }
        
        public static string EF_KK_SOLARTHERMIE {
            get {
                return ResourceManager.GetString("EF_KK_SOLARTHERMIE", resourceCulture);
            }
        }
        
        public static string EF_KK_SORPTION {
            get {
                return ResourceManager.GetString("EF_KK_SORPTION", resourceCulture);
            }
        }
        
        public static string EF_KK_SORPTION_RUECKKUEHLUNG {
            get {
                return ResourceManager.GetString("EF_KK_SORPTION_RUECKKUEHLUNG", resourceCulture);
            }
        }
        
        public static string EF_KK_SPEICHERVERLUST {
            get {
                return ResourceManager.GetString("EF_KK_SPEICHERVERLUST", resourceCulture);
            }
        }
        
        public static string EF_KK_SPLIT {
            get {
                return ResourceManager.GetString("EF_KK_SPLIT", resourceCulture);
            }
        }
        
        public static string EF_KK_STANDBY {
            get {
                return ResourceManager.GetString("EF_KK_STANDBY", resourceCulture);
            }
        }
        
        public static string EF_KK_STROM {
            get {
                return ResourceManager.GetString("EF_KK_STROM", resourceCulture);
            }
        }
        
        public static string EF_KK_STROMBEDARF {
            get {
                return ResourceManager.GetString("EF_KK_STROMBEDARF", resourceCulture);
            }
        }
        
        public static string EF_KK_STROMSPEICHER {
            get {
                return ResourceManager.GetString("EF_KK_STROMSPEICHER", resourceCulture);
            }
        }
        
        public static string EF_KK_UMWELTKAELTE {
            get {
                return ResourceManager.GetString("EF_KK_UMWELTKAELTE", resourceCulture);
            }
        }
        
        public static string EF_KK_UMWELTWAERME {
            get {
                return ResourceManager.GetString("EF_KK_UMWELTWAERME", resourceCulture);
            }
        }
        
        public static string EF_KK_UNGEDECKT {
            get {
                return ResourceManager.GetString("EF_KK_UNGEDECKT", resourceCulture);
            }
        }
        
        public static string EF_KK_VERLUST {
            get {
                return ResourceManager.GetString("EF_KK_VERLUST", resourceCulture);
            }
        }
        
        public static string EF_KK_WAERME {
            get {
                return ResourceManager.GetString("EF_KK_WAERME", resourceCulture);
            }
        }
        
        public static string EF_KK_WAERMEPUMPE {
            get {
                return ResourceManager.GetString("EF_KK_WAERMEPUMPE", resourceCulture);
            }
        }
        
        public static string EF_KK_WARMWASSER {
            get {
                return ResourceManager.GetString("EF_KK_WARMWASSER", resourceCulture);
            }
        }
        
        public static string EF_KK_WEITERE {
            get {
                return ResourceManager.GetString("EF_KK_WEITERE", resourceCulture);
            }
        }
        
        public static string EF_KK_WP_HEIZEN {
            get {
                return ResourceManager.GetString("EF_KK_WP_HEIZEN", resourceCulture);
            }
        }
        
        public static string EF_KK_WP_KUEHLEN {
            get {
                return ResourceManager.GetString("EF_KK_WP_KUEHLEN", resourceCulture);
            }
        }
        
        public static string EF_KN_ABREGELUNG {
            get {
                return ResourceManager.GetString("EF_KN_ABREGELUNG", resourceCulture);
            }
        }
        
        public static string EF_KN_BHKW {
            get {
                return ResourceManager.GetString("EF_KN_BHKW", resourceCulture);
            }
        }
        
        public static string EF_KN_BRENNSTOFF {
            get {
                return ResourceManager.GetString("EF_KN_BRENNSTOFF", resourceCulture);
            }
        }
        
        public static string EF_KN_EINSPEISUNG_BHKW {
            get {
                return ResourceManager.GetString("EF_KN_EINSPEISUNG_BHKW", resourceCulture);
            }
        }
        
        public static string EF_KN_EINSPEISUNG_PV {
            get {
                return ResourceManager.GetString("EF_KN_EINSPEISUNG_PV", resourceCulture);
            }
        }
        
        public static string EF_KN_ELEKTROKESSEL {
            get {
                return ResourceManager.GetString("EF_KN_ELEKTROKESSEL", resourceCulture);
            }
        }
        
        public static string EF_KN_FREIE_KUEHLUNG {
            get {
                return ResourceManager.GetString("EF_KN_FREIE_KUEHLUNG", resourceCulture);
            }
        }
        
        public static string EF_KN_FUELLSTAND {
            get {
                return ResourceManager.GetString("EF_KN_FUELLSTAND", resourceCulture);
            }
        }
        
        public static string EF_KN_HEIZKESSEL {
            get {
                return ResourceManager.GetString("EF_KN_HEIZKESSEL", resourceCulture);
            }
        }
        
        public static string EF_KN_HEIZSTAB {
            get {
                return ResourceManager.GetString("EF_KN_HEIZSTAB", resourceCulture);
            }
        }
        
        public static string EF_KN_HEIZUNG {
            get {
                return ResourceManager.GetString("EF_KN_HEIZUNG", resourceCulture);
            }
        }
        
        public static string EF_KN_KAELTE {
            get {
                return ResourceManager.GetString("EF_KN_KAELTE", resourceCulture);
            }
        }
        
        public static string EF_KN_KAELTEMASCHINE {
            get {
                return ResourceManager.GetString("EF_KN_KAELTEMASCHINE", resourceCulture);
            }
        }
        
        public static string EF_KN_KAELTESPEICHER {
            get {
                return ResourceManager.GetString("EF_KN_KAELTESPEICHER", resourceCulture);
            }
        }
        
        public static string EF_KN_KONDENSATION {
            get {
                return ResourceManager.GetString("EF_KN_KONDENSATION", resourceCulture);
            }
        }
        
        public static string EF_KN_KOPPLUNG_AUSSENLUFT {
            get {
                return ResourceManager.GetString("EF_KN_KOPPLUNG_AUSSENLUFT", resourceCulture);
            }
        }
        
        public static string EF_KN_KOPPLUNG_QUELLE {
            get {
                return ResourceManager.GetString("EF_KN_KOPPLUNG_QUELLE", resourceCulture);
            }
        }
        
        public static string EF_KN_KOPPLUNG_UEBERSCHUSS {
            get {
                return ResourceManager.GetString("EF_KN_KOPPLUNG_UEBERSCHUSS", resourceCulture);
            }
        }
        
        public static string EF_KN_KOPPLUNG_WAERMEQUELLE {
            get {
                return ResourceManager.GetString("EF_KN_KOPPLUNG_WAERMEQUELLE", resourceCulture);
            }
        }
        
        public static string EF_KN_KUEHLSTROM_EIGEN {
            get {
                return ResourceManager.GetString("EF_KN_KUEHLSTROM_EIGEN", resourceCulture);
            }
        }
        
        public static string EF_KN_KUEHLUNG {
            get {
                return ResourceManager.GetString("EF_KN_KUEHLUNG", resourceCulture);
            }
        }
        
        public static string EF_KN_NETZBEZUG {
            get {
                return ResourceManager.GetString("EF_KN_NETZBEZUG", resourceCulture);
            }
        }
        
        public static string EF_KN_NICHT_ZUGEORDNET {
            get {
                return ResourceManager.GetString("EF_KN_NICHT_ZUGEORDNET", resourceCulture);
            }
        }
        
        public static string EF_KN_PHOTOVOLTAIK {
            get {
                return ResourceManager.GetString("EF_KN_PHOTOVOLTAIK", resourceCulture);
            }
        }
        
        public static string EF_KN_PROZESSWAERME {
            get {
                return ResourceManager.GetString("EF_KN_PROZESSWAERME", resourceCulture);
            }
        }
        
        public static string EF_KN_PUFFERSPEICHER {
            get {
                return ResourceManager.GetString("EF_KN_PUFFERSPEICHER", resourceCulture);
            }
        }
        
        public static string EF_KN_SOLARTHERMIE {
            get {
                return ResourceManager.GetString("EF_KN_SOLARTHERMIE", resourceCulture);
            }
        }
        
        public static string EF_KN_SORPTION {
            get {
                return ResourceManager.GetString("EF_KN_SORPTION", resourceCulture);
            }
        }
        
        public static string EF_KN_SORPTION_RUECKKUEHLUNG {
            get {
                return ResourceManager.GetString("EF_KN_SORPTION_RUECKKUEHLUNG", resourceCulture);
            }
        }
        
        public static string EF_KN_SORPTION_TRAEGER {
            get {
                return ResourceManager.GetString("EF_KN_SORPTION_TRAEGER", resourceCulture);
            }
        }
        
        public static string EF_KN_SPEICHERVERLUST {
            get {
                return ResourceManager.GetString("EF_KN_SPEICHERVERLUST", resourceCulture);
            }
        }
        
        public static string EF_KN_SPLIT {
            get {
                return ResourceManager.GetString("EF_KN_SPLIT", resourceCulture);
            }
        }
        
        public static string EF_KN_STANDBY {
            get {
                return ResourceManager.GetString("EF_KN_STANDBY", resourceCulture);
            }
        }
        
        public static string EF_KN_STROM {
            get {
                return ResourceManager.GetString("EF_KN_STROM", resourceCulture);
            }
        }
        
        public static string EF_KN_STROMBEDARF {
            get {
                return ResourceManager.GetString("EF_KN_STROMBEDARF", resourceCulture);
            }
        }
        
        public static string EF_KN_STROMSPEICHER {
            get {
                return ResourceManager.GetString("EF_KN_STROMSPEICHER", resourceCulture);
            }
        }
        
        public static string EF_KN_UMWELTKAELTE {
            get {
                return ResourceManager.GetString("EF_KN_UMWELTKAELTE", resourceCulture);
            }
        }
        
        public static string EF_KN_UMWELTWAERME {
            get {
                return ResourceManager.GetString("EF_KN_UMWELTWAERME", resourceCulture);
            }
        }
        
        public static string EF_KN_UNGEDECKT {
            get {
                return ResourceManager.GetString("EF_KN_UNGEDECKT", resourceCulture);
            }
        }
        
        public static string EF_KN_VERLUST {
            get {
                return ResourceManager.GetString("EF_KN_VERLUST", resourceCulture);
            }
        }
        
        public static string EF_KN_WAERME {
            get {
                return ResourceManager.GetString("EF_KN_WAERME", resourceCulture);
            }
        }
        
        public static string EF_KN_WAERMEPUMPE {
            get {
                return ResourceManager.GetString("EF_KN_WAERMEPUMPE", resourceCulture);
            }
        }
        
        public static string EF_KN_WARMWASSER {
            get {
                return ResourceManager.GetString("EF_KN_WARMWASSER", resourceCulture);
            }
        }
        
        public static string EF_KN_WEITERE {
            get {
                return ResourceManager.GetString("EF_KN_WEITERE", resourceCulture);
            }
        }
        
        public static string EF_KN_WP_HEIZEN {
            get {
                return ResourceManager.GetString("EF_KN_WP_HEIZEN", resourceCulture);
            }
        }
        
        public static string EF_KN_WP_KUEHLEN {
            get {
                return ResourceManager.GetString("EF_KN_WP_KUEHLEN", resourceCulture);
            }
        }
        
        public static string EF_LEER {
            get {
                return ResourceManager.GetString("EF_LEER", resourceCulture);
            }
        }
        
        public static string EF_LEG_BRENNSTOFF {
            get {
                return ResourceManager.GetString("EF_LEG_BRENNSTOFF", resourceCulture);
            }
        }
        
        public static string EF_LEG_KAELTE {
            get {
                return ResourceManager.GetString("EF_LEG_KAELTE", resourceCulture);
            }
        }
        
        public static string EF_LEG_REST {
            get {
                return ResourceManager.GetString("EF_LEG_REST", resourceCulture);
            }
        }
        
        public static string EF_LEG_STROM {
            get {
                return ResourceManager.GetString("EF_LEG_STROM", resourceCulture);
            }
        }
        
        public static string EF_LEG_UMWELT {
            get {
                return ResourceManager.GetString("EF_LEG_UMWELT", resourceCulture);
            }
        }
        
        public static string EF_LEG_VERLUST {
            get {
                return ResourceManager.GetString("EF_LEG_VERLUST", resourceCulture);
            }
        }
        
        public static string EF_LEG_WAERME {
            get {
                return ResourceManager.GetString("EF_LEG_WAERME", resourceCulture);
            }
        }
        
        public static string EF_NICHT_SIMULIERT {
            get {
                return ResourceManager.GetString("EF_NICHT_SIMULIERT", resourceCulture);
            }
        }
        
        public static string EF_SP_SPEICHER {
            get {
                return ResourceManager.GetString("EF_SP_SPEICHER", resourceCulture);
            }
        }
        
        public static string EF_ST_ANLAGEN {
            get {
                return ResourceManager.GetString("EF_ST_ANLAGEN", resourceCulture);
            }
        }
        
        public static string EF_ST_EINSATZ {
            get {
                return ResourceManager.GetString("EF_ST_EINSATZ", resourceCulture);
            }
        }
        
        public static string EF_ST_ENERGIEFORM {
            get {
                return ResourceManager.GetString("EF_ST_ENERGIEFORM", resourceCulture);
            }
        }
        
        public static string EF_ST_NUTZEN {
            get {
                return ResourceManager.GetString("EF_ST_NUTZEN", resourceCulture);
            }
        }
        
        public static string EF_ZEIGER_ABGELEITET {
            get {
                return ResourceManager.GetString("EF_ZEIGER_ABGELEITET", resourceCulture);
            }
        }
        
        public static string EF_ZEIGER_BILANZIERT {
            get {
                return ResourceManager.GetString("EF_ZEIGER_BILANZIERT", resourceCulture);
            }
        }
        
        public static string EF_ZEIGER_FLUSS {
            get {
                return ResourceManager.GetString("EF_ZEIGER_FLUSS", resourceCulture);
            }
        }
        
        public static string EF_ZEIGER_GEBUENDELT {
            get {
                return ResourceManager.GetString("EF_ZEIGER_GEBUENDELT", resourceCulture);
            }
        }
    }
}
