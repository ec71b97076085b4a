namespace WindowsFormsApplication1.MyResource {
    
    
    public partial class Resource {

        /// <summary>
        /// Each property here returns the text stored under a key that matches its own name
        /// exactly. If you rename the property or the key without the other, nothing fails at
        /// compile time. GetString returns null at run time when no resource set in the fallback
        /// chain holds the key, so the caller gets null instead of an exception.
        /// </summary>
        public static string BK_BER_VORLAGE_NEU_MUSTER_STANDARD {
            get {
                // The lookup runs on every read and is never cached here, so a change of UI
                // culture shows up on the next access. If resourceCulture is null, ResourceManager
                // uses the thread's current UI culture, then falls back through the parent
                // cultures to the neutral resources.
                return ResourceManager.GetString("BK_BER_VORLAGE_NEU_MUSTER_STANDARD", resourceCulture);
            }
        }
        
        /// <summary>
        /// Key matching in ResourceManager is case-sensitive unless IgnoreCase is set on it. Keep
        /// the key string in the same casing as the entry in the resource file.
        /// </summary>
        public static string BK_BER_VORLAGE_NEU_TITEL {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_NEU_TITEL", resourceCulture);
            }
        }
        
        public static string BK_BER_VORLAGE_NICHT_ENTHALTEN {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_NICHT_ENTHALTEN", resourceCulture);
            }
        }
        
        public static string BK_BER_VORLAGE_NICHT_WAEHLBAR {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_NICHT_WAEHLBAR", resourceCulture);
            }
        }
        
        public static string BK_BER_VORLAGE_ORIGINAL_FRAGE {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_ORIGINAL_FRAGE", resourceCulture);
            }
        }
        
        public static string BK_BER_VORLAGE_ORIGINAL_NICHT_HIER {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_ORIGINAL_NICHT_HIER", resourceCulture);
            }
        }
        
        public static string BK_BER_VORLAGE_TIP_BEHALTEN {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_TIP_BEHALTEN", resourceCulture);
            }
        }
        
        public static string BK_BER_VORLAGE_TIP_ENTFERNEN {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_TIP_ENTFERNEN", resourceCulture);
            }
        }
        
        public static string BK_BER_VORLAGE_TIP_ERSETZEN {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_TIP_ERSETZEN", resourceCulture);
            }
        }
        
        /// <summary>
        /// Both this key and BK_BER_VORLAGE_TIP_NEU_EXCEL below contain "EXCEL", but they are
        /// separate entries. Each must exist in the resource file on its own. Sharing a prefix
        /// gives no fallback from one to the other.
        /// </summary>
        public static string BK_BER_VORLAGE_TIP_EXCEL {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_TIP_EXCEL", resourceCulture);
            }
        }
        
        public static string BK_BER_VORLAGE_TIP_EXPORT {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_TIP_EXPORT", resourceCulture);
            }
        }
        
        public static string BK_BER_VORLAGE_TIP_HINZUFUEGEN {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_TIP_HINZUFUEGEN", resourceCulture);
            }
        }
        
        public static string BK_BER_VORLAGE_TIP_NEU {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_TIP_NEU", resourceCulture);
            }
        }
        
        public static string BK_BER_VORLAGE_TIP_NEU_EXCEL {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_TIP_NEU_EXCEL", resourceCulture);
            }
        }
        
        public static string BK_BER_VORLAGE_TIP_ORDNER {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_TIP_ORDNER", resourceCulture);
            }
        }
        
        public static string BK_BER_VORLAGE_TIP_PLATZHALTER {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_TIP_PLATZHALTER", resourceCulture);
            }
        }
        
        public static string BK_BER_VORLAGE_TIP_PRUEFEN {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_TIP_PRUEFEN", resourceCulture);
            }
        }
        
        public static string BK_BER_VORLAGE_TIP_SCHREIBGESCHUETZT {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_TIP_SCHREIBGESCHUETZT", resourceCulture);
            }
        }
        
        /// <summary>
        /// This differs from BK_BER_VORLAGE_TIP_SCHREIBGESCHUETZT only by the suffix. A typo that
        /// drops the suffix would still compile and would quietly show the other text.
        /// </summary>
        public static string BK_BER_VORLAGE_TIP_SCHREIBGESCHUETZT_EXCEL {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_TIP_SCHREIBGESCHUETZT_EXCEL", resourceCulture);
            }
        }
        
        public static string BK_BER_VORLAGE_TIP_TEILEN {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_TIP_TEILEN", resourceCulture);
            }
        }
        
        public static string BK_BER_VORLAGE_TIP_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_TIP_UEBERNEHMEN", resourceCulture);
            }
        }
        
        public static string BK_BER_VORLAGE_TIP_WORD {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_TIP_WORD", resourceCulture);
            }
        }
        
        public static string BK_BER_VORLAGE_WEG_ABBRECHEN {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_WEG_ABBRECHEN", resourceCulture);
            }
        }
        
        public static string BK_BER_VORLAGE_WEG_EIGENE {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_WEG_EIGENE", resourceCulture);
            }
        }
        
        public static string BK_BER_VORLAGE_WEG_STANDARD {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_WEG_STANDARD", resourceCulture);
            }
        }
        
        public static string BK_BTN_ANLEGEN {
            get {
                return ResourceManager.GetString("BK_BTN_ANLEGEN", resourceCulture);
            }
        }
        
        /// <summary>
        /// The _DLG variants are looked up independently of their base keys. A missing _DLG entry
        /// yields null even when the base key is present.
        /// </summary>
        public static string BK_BTN_ANLEGEN_DLG {
            get {
                return ResourceManager.GetString("BK_BTN_ANLEGEN_DLG", resourceCulture);
            }
        }
        
        public static string BK_BTN_LOESCHEN {
            get {
                return ResourceManager.GetString("BK_BTN_LOESCHEN", resourceCulture);
            }
        }
        
        public static string BK_BTN_LOESCHEN_DLG {
            get {
                return ResourceManager.GetString("BK_BTN_LOESCHEN_DLG", resourceCulture);
            }
        }
        
        public static string BK_BTN_SIMULIEREN {
            get {
                return ResourceManager.GetString("BK_BTN_SIMULIEREN", resourceCulture);
            }
        }
        
        public static string BK_BTN_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("BK_BTN_UEBERNEHMEN", resourceCulture);
            }
        }
        
        public static string BK_BTN_UMBENENNEN_DLG {
            get {
                return ResourceManager.GetString("BK_BTN_UMBENENNEN_DLG", resourceCulture);
            }
        }
        
        public static string BK_BTN_ZURUECK {
            get {
                return ResourceManager.GetString("BK_BTN_ZURUECK", resourceCulture);
            }
        }
        
        public static string BK_CHK_NURSTAEMME {
            get {
                return ResourceManager.GetString("BK_CHK_NURSTAEMME", resourceCulture);
            }
        }
        
        public static string BK_DLG_ANLEGEN_HINWEIS {
            get {
                return ResourceManager.GetString("BK_DLG_ANLEGEN_HINWEIS", resourceCulture);
            }
        }
        
        public static string BK_DLG_LOESCHEN_HINWEIS {
            get {
                return ResourceManager.GetString("BK_DLG_LOESCHEN_HINWEIS", resourceCulture);
            }
        }
        
        public static string BK_ENERGIE_KACHEL_QUELLE {
            get {
                return ResourceManager.GetString("BK_ENERGIE_KACHEL_QUELLE", resourceCulture);
            }
        }
        
        public static string BK_ENERGIE_TIPP_ABWEICHUNG {
            get {
                return ResourceManager.GetString("BK_ENERGIE_TIPP_ABWEICHUNG", resourceCulture);
            }
        }
        
        public static string BK_ENERGIE_TIPP_NICHT_SIMULIERT {
            get {
                return ResourceManager.GetString("BK_ENERGIE_TIPP_NICHT_SIMULIERT", resourceCulture);
            }
        }
        
        public static string BK_ENERGIE_TITEL {
            get {
                return ResourceManager.GetString("BK_ENERGIE_TITEL", resourceCulture);
            }
        }
        
        public static string BK_ERG_ABSCHNITT_ERGEBNISSE {
            get {
                return ResourceManager.GetString("BK_ERG_ABSCHNITT_ERGEBNISSE", resourceCulture);
            }
        }
        
        public static string BK_ERG_ABSCHNITT_KOMPONENTEN {
            get {
                return ResourceManager.GetString("BK_ERG_ABSCHNITT_KOMPONENTEN", resourceCulture);
            }
        }
        
        public static string BK_ERG_ANP_AUSGEBLENDET {
            get {
                return ResourceManager.GetString("BK_ERG_ANP_AUSGEBLENDET", resourceCulture);
            }
        }
        
        public static string BK_ERG_ANP_HINWEIS {
            get {
                return ResourceManager.GetString("BK_ERG_ANP_HINWEIS", resourceCulture);
            }
        }
        
        public static string BK_ERG_ANP_KENNZAHLEN {
            get {
                return ResourceManager.GetString("BK_ERG_ANP_KENNZAHLEN", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key and BK_ERG_ANZAHL_KENNZAHLEN further down are distinct. So are
        /// BK_ERG_ANZAHL_KENNZAHL_EINS and BK_ERG_ANP_OHNE_WERT_HINWEIS_EINS. Each one needs its
        /// own entry, and the code does not pick between them.
        /// </summary>
        public static string BK_ERG_ANP_KENNZAHLEN_ANZAHL {
            get {
                return ResourceManager.GetString("BK_ERG_ANP_KENNZAHLEN_ANZAHL", resourceCulture);
            }
        }
        
        public static string BK_ERG_ANP_KNOPF {
            get {
                return ResourceManager.GetString("BK_ERG_ANP_KNOPF", resourceCulture);
            }
        }
        
        public static string BK_ERG_ANP_OFFEN {
            get {
                return ResourceManager.GetString("BK_ERG_ANP_OFFEN", resourceCulture);
            }
        }
        
        public static string BK_ERG_ANP_OHNE_WERT {
            get {
                return ResourceManager.GetString("BK_ERG_ANP_OHNE_WERT", resourceCulture);
            }
        }
        
        public static string BK_ERG_ANP_OHNE_WERT_ERKL {
            get {
                return ResourceManager.GetString("BK_ERG_ANP_OHNE_WERT_ERKL", resourceCulture);
            }
        }
        
        public static string BK_ERG_ANP_OHNE_WERT_HINWEIS {
            get {
                return ResourceManager.GetString("BK_ERG_ANP_OHNE_WERT_HINWEIS", resourceCulture);
            }
        }
        
        /// <summary>
        /// If this entry contains format placeholders, every language's resource file must keep the
        /// same placeholder indices. Otherwise string.Format at the call site throws a
        /// FormatException for that culture only.
        /// </summary>
        public static string BK_ERG_ANP_OHNE_WERT_HINWEIS_EINS {
            get {
                return ResourceManager.GetString("BK_ERG_ANP_OHNE_WERT_HINWEIS_EINS", resourceCulture);
            }
        }
        
        public static string BK_ERG_ANP_STANDARD {
            get {
                return ResourceManager.GetString("BK_ERG_ANP_STANDARD", resourceCulture);
            }
        }
        
        public static string BK_ERG_ANP_TITEL {
            get {
                return ResourceManager.GetString("BK_ERG_ANP_TITEL", resourceCulture);
            }
        }
        
        public static string BK_ERG_ANP_ZUGEKLAPPT {
            get {
                return ResourceManager.GetString("BK_ERG_ANP_ZUGEKLAPPT", resourceCulture);
            }
        }
        
        public static string BK_ERG_ANSICHT {
            get {
                return ResourceManager.GetString("BK_ERG_ANSICHT", resourceCulture);
            }
        }
        
        public static string BK_ERG_ANSICHT_BILANZ {
            get {
                return ResourceManager.GetString("BK_ERG_ANSICHT_BILANZ", resourceCulture);
            }
        }
        
        public static string BK_ERG_ANSICHT_FLUSS {
            get {
                return ResourceManager.GetString("BK_ERG_ANSICHT_FLUSS", resourceCulture);
            }
        }
        
        public static string BK_ERG_ANSICHT_GRAFIK {
            get {
                return ResourceManager.GetString("BK_ERG_ANSICHT_GRAFIK", resourceCulture);
            }
        }
        
        public static string BK_ERG_ANSICHT_TABELLE {
            get {
                return ResourceManager.GetString("BK_ERG_ANSICHT_TABELLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Same placeholder rule as above applies. A translation that drops or adds an index will
        /// only fail when that culture is active.
        /// </summary>
        public static string BK_ERG_ANZAHL_KENNZAHLEN {
            get {
                return ResourceManager.GetString("BK_ERG_ANZAHL_KENNZAHLEN", resourceCulture);
            }
        }
        
        public static string BK_ERG_ANZAHL_KENNZAHL_EINS {
            get {
                return ResourceManager.GetString("BK_ERG_ANZAHL_KENNZAHL_EINS", resourceCulture);
            }
        }
        
        public static string BK_ERG_BILANZ_ALLE {
            get {
                return ResourceManager.GetString("BK_ERG_BILANZ_ALLE", resourceCulture);
            }
        }
        
        public static string BK_ERG_BILANZ_BILD {
            get {
                return ResourceManager.GetString("BK_ERG_BILANZ_BILD", resourceCulture);
            }
        }
        
        public static string BK_ERG_BILANZ_EINE {
            get {
                return ResourceManager.GetString("BK_ERG_BILANZ_EINE", resourceCulture);
            }
        }
        
        public static string BK_ERG_BILANZ_HINWEIS {
            get {
                return ResourceManager.GetString("BK_ERG_BILANZ_HINWEIS", resourceCulture);
            }
        }
        
        public static string BK_ERG_BILANZ_LEER {
            get {
                return ResourceManager.GetString("BK_ERG_BILANZ_LEER", resourceCulture);
            }
        }
        
        /// <summary>
        /// The text comes back as stored, with no trimming or escaping. Any markup or line breaks
        /// in the resource entry reach the UI unchanged.
        /// </summary>
        public static string BK_ERG_BILANZ_UMFANG {
            get {
                return ResourceManager.GetString("BK_ERG_BILANZ_UMFANG", resourceCulture);
            }
        }
        
        public static string BK_ERG_ENDENERGIE_KAELTESTROM {
            get {
                return ResourceManager.GetString("BK_ERG_ENDENERGIE_KAELTESTROM", resourceCulture);
            }
        }
        
        public static string BK_ERG_ENDENERGIE_TRAEGER {
            get {
                return ResourceManager.GetString("BK_ERG_ENDENERGIE_TRAEGER", resourceCulture);
            }
        }
        
        public static string BK_ERG_FLUSS_BILD {
            get {
                return ResourceManager.GetString("BK_ERG_FLUSS_BILD", resourceCulture);
            }
        }
        
        public static string BK_ERG_FLUSS_DARSTELLUNG {
            get {
                return ResourceManager.GetString("BK_ERG_FLUSS_DARSTELLUNG", resourceCulture);
            }
        }
        
        public static string BK_ERG_FLUSS_FILTER {
            get {
                return ResourceManager.GetString("BK_ERG_FLUSS_FILTER", resourceCulture);
            }
        }
        
        public static string BK_ERG_FLUSS_HINWEIS_GEBUENDELT {
            get {
                return ResourceManager.GetString("BK_ERG_FLUSS_HINWEIS_GEBUENDELT", resourceCulture);
            }
        }
        
        public static string BK_ERG_FLUSS_HINWEIS_UMWELT {
            get {
                return ResourceManager.GetString("BK_ERG_FLUSS_HINWEIS_UMWELT", resourceCulture);
            }
        }
        
        public static string BK_ERG_FLUSS_KNOTEN {
            get {
                return ResourceManager.GetString("BK_ERG_FLUSS_KNOTEN", resourceCulture);
            }
        }
        
        public static string BK_ERG_FLUSS_NICHT_SIMULIERT {
            get {
                return ResourceManager.GetString("BK_ERG_FLUSS_NICHT_SIMULIERT", resourceCulture);
            }
        }
        
        public static string BK_ERG_FLUSS_TEXT_FLUESSE {
            get {
                return ResourceManager.GetString("BK_ERG_FLUSS_TEXT_FLUESSE", resourceCulture);
            }
        }
        
        public static string BK_ERG_FLUSS_TEXT_KNOTEN {
            get {
                return ResourceManager.GetString("BK_ERG_FLUSS_TEXT_KNOTEN", resourceCulture);
            }
        }
        
        /// <summary>
        /// A null result from a missing key passes straight through to the caller. Callers that
        /// concatenate the text get an empty contribution, while callers that call members on it
        /// get a NullReferenceException.
        /// </summary>
        public static string BK_ERG_FLUSS_VERSION {
            get {
                return ResourceManager.GetString("BK_ERG_FLUSS_VERSION", resourceCulture);
            }
        }
        
        public static string BK_ERG_FLUSS_ZEIGER {
            get {
                return ResourceManager.GetString("BK_ERG_FLUSS_ZEIGER", resourceCulture);
            }
        }
        
        public static string BK_ERG_FLUSS_ZEILE {
            get {
                return ResourceManager.GetString("BK_ERG_FLUSS_ZEILE", resourceCulture);
            }
        }
        
        public static string BK_ERG_GRAFIK_HINWEIS {
            get {
                return ResourceManager.GetString("BK_ERG_GRAFIK_HINWEIS", resourceCulture);
            }
        }
        
        public static string BK_ERG_GRAFIK_LEGENDE {
            get {
                return ResourceManager.GetString("BK_ERG_GRAFIK_LEGENDE", resourceCulture);
            }
        }
        
        public static string BK_ERG_GR_BEDARF {
            get {
                return ResourceManager.GetString("BK_ERG_GR_BEDARF", resourceCulture);
            }
        }
        
        public static string BK_ERG_GR_DECKUNG {
            get {
                return ResourceManager.GetString("BK_ERG_GR_DECKUNG", resourceCulture);
            }
        }
        
        public static string BK_ERG_GR_EFFIZIENZ {
            get {
                return ResourceManager.GetString("BK_ERG_GR_EFFIZIENZ", resourceCulture);
            }
        }
        
        public static string BK_ERG_GR_EFFIZIENZ_WEITERE {
            get {
                return ResourceManager.GetString("BK_ERG_GR_EFFIZIENZ_WEITERE", resourceCulture);
            }
        }
        
        public static string BK_ERG_GR_EMISSIONEN {
            get {
                return ResourceManager.GetString("BK_ERG_GR_EMISSIONEN", resourceCulture);
            }
        }
        
        public static string BK_ERG_GR_ENDENERGIE {
            get {
                return ResourceManager.GetString("BK_ERG_GR_ENDENERGIE", resourceCulture);
            }
        }
        
        public static string BK_ERG_GR_ERZEUGUNG {
            get {
                return ResourceManager.GetString("BK_ERG_GR_ERZEUGUNG", resourceCulture);
            }
        }
        
        public static string BK_ERG_GR_GEBAEUDE {
            get {
                return ResourceManager.GetString("BK_ERG_GR_GEBAEUDE", resourceCulture);
            }
        }
        
        public static string BK_ERG_GR_KAELTE {
            get {
                return ResourceManager.GetString("BK_ERG_GR_KAELTE", resourceCulture);
            }
        }
        
        public static string BK_ERG_GR_STROM {
            get {
                return ResourceManager.GetString("BK_ERG_GR_STROM", resourceCulture);
            }
        }
        
        public static string BK_ERG_HINWEIS_QUELLE {
            get {
                return ResourceManager.GetString("BK_ERG_HINWEIS_QUELLE", resourceCulture);
            }
        }
        
        public static string BK_ERG_KEINE_SIMULATION {
            get {
                return ResourceManager.GetString("BK_ERG_KEINE_SIMULATION", resourceCulture);
            }
        }
        
        public static string BK_ERG_KEINE_UNTERSCHIEDE {
            get {
                return ResourceManager.GetString("BK_ERG_KEINE_UNTERSCHIEDE", resourceCulture);
            }
        }
        
        public static string BK_ERG_LEGENDE_PROZENT {
            get {
                return ResourceManager.GetString("BK_ERG_LEGENDE_PROZENT", resourceCulture);
            }
        }
        
        public static string BK_ERG_SP_KENNZAHL {
            get {
                return ResourceManager.GetString("BK_ERG_SP_KENNZAHL", resourceCulture);
            }
        }
        
        public static string BK_KOMP_HINW_KAELTEBINDUNG {
            get {
                return ResourceManager.GetString("BK_KOMP_HINW_KAELTEBINDUNG", resourceCulture);
            }
        }
        
        public static string BK_KOMP_HINW_KAELTESEITE {
            get {
                return ResourceManager.GetString("BK_KOMP_HINW_KAELTESEITE", resourceCulture);
            }
        }
        
        public static string BK_KOMP_HINW_KINDBEZUG {
            get {
                return ResourceManager.GetString("BK_KOMP_HINW_KINDBEZUG", resourceCulture);
            }
        }
        
        public static string BK_KOMP_HINW_KINDTABELLE {
            get {
                return ResourceManager.GetString("BK_KOMP_HINW_KINDTABELLE", resourceCulture);
            }
        }
        
        public static string BK_KOMP_HINW_KINDZEILEN {
            get {
                return ResourceManager.GetString("BK_KOMP_HINW_KINDZEILEN", resourceCulture);
            }
        }
        
        public static string BK_KOMP_HINW_KOSTEN {
            get {
                return ResourceManager.GetString("BK_KOMP_HINW_KOSTEN", resourceCulture);
            }
        }
        
        public static string BK_KOMP_HINW_KOSTEN_LOSE {
            get {
                return ResourceManager.GetString("BK_KOMP_HINW_KOSTEN_LOSE", resourceCulture);
            }
        }
        
        public static string BK_KOMP_HINW_PROJEKTBEZUG {
            get {
                return ResourceManager.GetString("BK_KOMP_HINW_PROJEKTBEZUG", resourceCulture);
            }
        }
        
        public static string BK_KOMP_HINW_PROJEKTKOPIE {
            get {
                return ResourceManager.GetString("BK_KOMP_HINW_PROJEKTKOPIE", resourceCulture);
            }
        }
        
        public static string BK_KOMP_HINW_PUFFERVERWEIS {
            get {
                return ResourceManager.GetString("BK_KOMP_HINW_PUFFERVERWEIS", resourceCulture);
            }
        }
        
        public static string BK_KOMP_HINW_SENKEN {
            get {
                return ResourceManager.GetString("BK_KOMP_HINW_SENKEN", resourceCulture);
            }
        }
        
        public static string BK_KOMP_HINW_VARIANTE {
            get {
                return ResourceManager.GetString("BK_KOMP_HINW_VARIANTE", resourceCulture);
            }
        }
        
        public static string BK_KOMP_ZUS_ANLEGEN {
            get {
                return ResourceManager.GetString("BK_KOMP_ZUS_ANLEGEN", resourceCulture);
            }
        }
        
        public static string BK_KOMP_ZUS_ENTFERNEN {
            get {
                return ResourceManager.GetString("BK_KOMP_ZUS_ENTFERNEN", resourceCulture);
            }
        }
        
        public static string BK_KOMP_ZUS_ERSETZEN {
            get {
                return ResourceManager.GetString("BK_KOMP_ZUS_ERSETZEN", resourceCulture);
            }
        }
        
        public static string BK_KOMP_ZUS_KETTE {
            get {
                return ResourceManager.GetString("BK_KOMP_ZUS_KETTE", resourceCulture);
            }
        }
        
        public static string BK_KOMP_ZUS_KOPF {
            get {
                return ResourceManager.GetString("BK_KOMP_ZUS_KOPF", resourceCulture);
            }
        }
        
        public static string BK_KOPF_UEBERSICHT {
            get {
                return ResourceManager.GetString("BK_KOPF_UEBERSICHT", resourceCulture);
            }
        }
        
        public static string BK_KOSTEN_ABGLEICH_KURZTEXT {
            get {
                return ResourceManager.GetString("BK_KOSTEN_ABGLEICH_KURZTEXT", resourceCulture);
            }
        }
        
        public static string BK_KOSTEN_ANLAGE_OHNE_POSITIONEN {
            get {
                return ResourceManager.GetString("BK_KOSTEN_ANLAGE_OHNE_POSITIONEN", resourceCulture);
            }
        }
        
        public static string BK_KOSTEN_BETRIEB {
            get {
                return ResourceManager.GetString("BK_KOSTEN_BETRIEB", resourceCulture);
            }
        }
        
        public static string BK_KOSTEN_BETRIEB_HINT {
            get {
                return ResourceManager.GetString("BK_KOSTEN_BETRIEB_HINT", resourceCulture);
            }
        }
        
        public static string BK_KOSTEN_BTN_TRAEGER {
            get {
                return ResourceManager.GetString("BK_KOSTEN_BTN_TRAEGER", resourceCulture);
            }
        }
        
        public static string BK_KOSTEN_BTN_VERWALTUNG {
            get {
                return ResourceManager.GetString("BK_KOSTEN_BTN_VERWALTUNG", resourceCulture);
            }
        }
        
        /// <summary>
        /// This unit text and BK_KOSTEN_EINHEIT_EUR_A are separate lookups. A culture that lacks
        /// one of them falls back for that key only, so the two units can end up in different
        /// languages.
        /// </summary>
        public static string BK_KOSTEN_EINHEIT_EUR {
            get {
                return ResourceManager.GetString("BK_KOSTEN_EINHEIT_EUR", resourceCulture);
            }
        }
        
        public static string BK_KOSTEN_EINHEIT_EUR_A {
            get {
                return ResourceManager.GetString("BK_KOSTEN_EINHEIT_EUR_A", resourceCulture);
            }
        }
        
        public static string BK_KOSTEN_EMISSION_CO2 {
            get {
                return ResourceManager.GetString("BK_KOSTEN_EMISSION_CO2", resourceCulture);
            }
        }
        
        public static string BK_KOSTEN_EMISSION_HINT {
            get {
                return ResourceManager.GetString("BK_KOSTEN_EMISSION_HINT", resourceCulture);
            }
        }
        
        public static string BK_KOSTEN_EMISSION_IST_CO2E {
            get {
                return ResourceManager.GetString("BK_KOSTEN_EMISSION_IST_CO2E", resourceCulture);
            }
        }
        
        public static string BK_KOSTEN_EMISSION_NUR_CO2 {
            get {
                return ResourceManager.GetString("BK_KOSTEN_EMISSION_NUR_CO2", resourceCulture);
            }
        }
        
        public static string BK_KOSTEN_EMISSION_OHNE_KATALOG {
            get {
                return ResourceManager.GetString("BK_KOSTEN_EMISSION_OHNE_KATALOG", resourceCulture);
            }
        }
        
        public static string BK_KOSTEN_EMISSION_REGEL {
            get {
                return ResourceManager.GetString("BK_KOSTEN_EMISSION_REGEL", resourceCulture);
            }
        }
        
        public static string BK_KOSTEN_ENERGIE {
            get {
                return ResourceManager.GetString("BK_KOSTEN_ENERGIE", resourceCulture);
            }
        }
        
        public static string BK_KOSTEN_ENERGIE_FEHLT {
            get {
                return ResourceManager.GetString("BK_KOSTEN_ENERGIE_FEHLT", resourceCulture);
            }
        }
        
        public static string BK_KOSTEN_ENERGIE_HINT {
            get {
                return ResourceManager.GetString("BK_KOSTEN_ENERGIE_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key name is used exactly as written. Keep the "0" suffix in the resource file,
        /// because the key string must match character for character.
        /// </summary>
        public static string BK_KOSTEN_ENERGIE_PREIS0 {
            get {
                return ResourceManager.GetString("BK_KOSTEN_ENERGIE_PREIS0", resourceCulture);
            }
        }
        
        public static string BK_KOSTEN_ERFASSUNGSGRUPPE {
            get {
                return ResourceManager.GetString("BK_KOSTEN_ERFASSUNGSGRUPPE", resourceCulture);
            }
        }
        
        public static string BK_KOSTEN_ERFASSUNGSGRUPPE_HINT {
            get {
                return ResourceManager.GetString("BK_KOSTEN_ERFASSUNGSGRUPPE_HINT", resourceCulture);
            }
        }
        
        public static string BK_KOSTEN_INVEST {
            get {
                return ResourceManager.GetString("BK_KOSTEN_INVEST", resourceCulture);
            }
        }
        
        public static string BK_KOSTEN_INVEST_HINT {
            get {
                return ResourceManager.GetString("BK_KOSTEN_INVEST_HINT", resourceCulture);
            }
        }
        
        public static string BK_KOSTEN_JE_KOMPONENTE {
            get {
                return ResourceManager.GetString("BK_KOSTEN_JE_KOMPONENTE", resourceCulture);
            }
        }
        
        public static string BK_KOSTEN_KATALOGKOSTEN {
            get {
                return ResourceManager.GetString("BK_KOSTEN_KATALOGKOSTEN", resourceCulture);
            }
        }
        
        public static string BK_KOSTEN_KATALOGKOSTEN_HINT {
            get {
                return ResourceManager.GetString("BK_KOSTEN_KATALOGKOSTEN_HINT", resourceCulture);
            }
        }
        
        public static string BK_KOSTEN_KEIN_PROJEKT {
            get {
                return ResourceManager.GetString("BK_KOSTEN_KEIN_PROJEKT", resourceCulture);
            }
        }
        
        public static string BK_KOSTEN_LBL_KOMPONENTEN {
            get {
                return ResourceManager.GetString("BK_KOSTEN_LBL_KOMPONENTEN", resourceCulture);
            }
        }
        
        public static string BK_KOSTEN_LBL_TRAEGER {
            get {
                return ResourceManager.GetString("BK_KOSTEN_LBL_TRAEGER", resourceCulture);
            }
        }
        
        public static string BK_KOSTEN_LBL_VERGLEICH {
            get {
                return ResourceManager.GetString("BK_KOSTEN_LBL_VERGLEICH", resourceCulture);
            }
        }
        
        public static string BK_KOSTEN_LOSE_GELOESCHT {
            get {
                return ResourceManager.GetString("BK_KOSTEN_LOSE_GELOESCHT", resourceCulture);
            }
        }
        
        public static string BK_KOSTEN_LOSE_KEINE {
            get {
                return ResourceManager.GetString("BK_KOSTEN_LOSE_KEINE", resourceCulture);
            }
        }
        
        /// <summary>
        /// If this text is used as a format string with a summed amount, number formatting follows
        /// the culture passed to string.Format, not resourceCulture. The two can differ.
        /// </summary>
        public static string BK_KOSTEN_LOSE_LOESCHEN_SUMME {
            get {
                return ResourceManager.GetString("BK_KOSTEN_LOSE_LOESCHEN_SUMME", resourceCulture);
            }
        }
        
        public static string BK_KOSTEN_LOSE_TITEL {
            get {
                return ResourceManager.GetString("BK_KOSTEN_LOSE_TITEL", resourceCulture);
            }
        }
        
        public static string BK_KOSTEN_NEU_BERECHNEN_TIPP {
            get {
                return ResourceManager.GetString("BK_KOSTEN_NEU_BERECHNEN_TIPP", resourceCulture);
            }
        }
        
        public static string BK_KOSTEN_NICHT_VERBAUT {
            get {
                return ResourceManager.GetString("BK_KOSTEN_NICHT_VERBAUT", resourceCulture);
            }
        }
        
        public static string BK_KOSTEN_NICHT_VERBAUT_HINT {
            get {
                return ResourceManager.GetString("BK_KOSTEN_NICHT_VERBAUT_HINT", resourceCulture);
            }
        }
        
        public static string BK_KOSTEN_OHNE_POSITION {
            get {
                return ResourceManager.GetString("BK_KOSTEN_OHNE_POSITION", resourceCulture);
            }
        }
        
        public static string BK_KOSTEN_OHNE_POSITION_HINT {
            get {
                return ResourceManager.GetString("BK_KOSTEN_OHNE_POSITION_HINT", resourceCulture);
            }
        }
        
        public static string BK_KOSTEN_PROJEKT {
            get {
                return ResourceManager.GetString("BK_KOSTEN_PROJEKT", resourceCulture);
            }
        }
        
        public static string BK_KOSTEN_SP_ABRECHNUNG {
            get {
                return ResourceManager.GetString("BK_KOSTEN_SP_ABRECHNUNG", resourceCulture);
            }
        }
        
        public static string BK_KOSTEN_SP_AKTIONEN {
            get {
                return ResourceManager.GetString("BK_KOSTEN_SP_AKTIONEN", resourceCulture);
            }
        }
        
        public static string BK_KOSTEN_SP_ANLAGE {
            get {
                return ResourceManager.GetString("BK_KOSTEN_SP_ANLAGE", resourceCulture);
            }
        }
        
        public static string BK_KOSTEN_SP_ARBEITSPREIS {
            get {
                return ResourceManager.GetString("BK_KOSTEN_SP_ARBEITSPREIS", resourceCulture);
            }
        }
        
        /// <summary>
        /// This label and BK_KOSTEN_SP_ARBEITSPREIS are independent entries. Changing one in the
        /// resource file leaves the other as it was.
        /// </summary>
        public static string BK_KOSTEN_SP_ARBEITSPREIS_KWH {
            get {
                return ResourceManager.GetString("BK_KOSTEN_SP_ARBEITSPREIS_KWH", resourceCulture);
            }
        }
        
        public static string BK_KOSTEN_SP_BETRIEB {
            get {
                return ResourceManager.GetString("BK_KOSTEN_SP_BETRIEB", resourceCulture);
            }
        }
        
        public static string BK_KOSTEN_SP_CO2 {
            get {
                return ResourceManager.GetString("BK_KOSTEN_SP_CO2", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the last accessor in this part of the class. New keys added to the resource file
        /// need a matching property with the same name and the same key string, or they stay
        /// unreachable through this class.
        /// </summary>
        public static string BK_KOSTEN_SP_CO2E {
            get {
                return ResourceManager.GetString("BK_KOSTEN_SP_CO2E", resourceCulture);
            }
        }
    }
}
