namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {
        
        /// <summary>
        /// Each property looks its text up by the literal key string, so the key must stay
        /// identical to the entry name in the resource file. A renamed property with an unchanged
        /// key still works, but a changed key with no matching entry makes GetString return null
        /// instead of throwing.
        /// </summary>
        public static string KLIMA_TRY_KEIN_KOPFENDE {
            get {
                // The lookup runs on every get and nothing is cached here, so a change to
                // resourceCulture shows up on the next read. If the entry is missing for that
                // culture, ResourceManager falls back to the neutral resources.
                return ResourceManager.GetString("KLIMA_TRY_KEIN_KOPFENDE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Callers should expect null when this key is absent from every culture, because GetString
        /// does not throw for a missing name.
        /// </summary>
        public static string KLIMA_TRY_KEIN_SZENARIO {
            get {
                return ResourceManager.GetString("KLIMA_TRY_KEIN_SZENARIO", resourceCulture);
            }
        }
        
        /// <summary>
        /// Keys are compared as exact strings, so a spelling or case change in the resource file
        /// breaks this accessor silently rather than at compile time.
        /// </summary>
        public static string KLIMA_TRY_LIZENZ {
            get {
                return ResourceManager.GetString("KLIMA_TRY_LIZENZ", resourceCulture);
            }
        }
        
        public static string KLIMA_TRY_MSG_HERKUNFT {
            get {
                return ResourceManager.GetString("KLIMA_TRY_MSG_HERKUNFT", resourceCulture);
            }
        }
        
        public static string KLIMA_TRY_PAKET {
            get {
                return ResourceManager.GetString("KLIMA_TRY_PAKET", resourceCulture);
            }
        }
        
        public static string KLIMA_TRY_PAKET_FILTER {
            get {
                return ResourceManager.GetString("KLIMA_TRY_PAKET_FILTER", resourceCulture);
            }
        }
        
        /// <summary>
        /// Texts that are formatted by callers keep their placeholders in the resource entry.
        /// Translations must keep the same placeholder indices, or string.Format fails at run time.
        /// </summary>
        public static string KLIMA_TRY_ROHWERTE_GESPEICHERT {
            get {
                return ResourceManager.GetString("KLIMA_TRY_ROHWERTE_GESPEICHERT", resourceCulture);
            }
        }
        
        public static string KLIMA_TRY_SPALTENZAHL {
            get {
                return ResourceManager.GetString("KLIMA_TRY_SPALTENZAHL", resourceCulture);
            }
        }
        
        public static string KLIMA_TRY_STANDORT_ANWENDER {
            get {
                return ResourceManager.GetString("KLIMA_TRY_STANDORT_ANWENDER", resourceCulture);
            }
        }
        
        public static string KLIMA_TRY_STANDORT_FEHLT {
            get {
                return ResourceManager.GetString("KLIMA_TRY_STANDORT_FEHLT", resourceCulture);
            }
        }
        
        public static string KLIMA_TRY_STANDORT_HINWEIS {
            get {
                return ResourceManager.GetString("KLIMA_TRY_STANDORT_HINWEIS", resourceCulture);
            }
        }
        
        public static string KLIMA_TRY_STANDORT_KOPF {
            get {
                return ResourceManager.GetString("KLIMA_TRY_STANDORT_KOPF", resourceCulture);
            }
        }
        
        public static string KLIMA_TRY_STANDORT_UNLESBAR {
            get {
                return ResourceManager.GetString("KLIMA_TRY_STANDORT_UNLESBAR", resourceCulture);
            }
        }
        
        /// <summary>
        /// The scenario names are read one by one. Adding a scenario needs both a new resource
        /// entry and a new property, because nothing enumerates the keys.
        /// </summary>
        public static string KLIMA_TRY_SZENARIO {
            get {
                return ResourceManager.GetString("KLIMA_TRY_SZENARIO", resourceCulture);
            }
        }
        
        public static string KLIMA_TRY_SZ_MITTEL {
            get {
                return ResourceManager.GetString("KLIMA_TRY_SZ_MITTEL", resourceCulture);
            }
        }
        
        public static string KLIMA_TRY_SZ_SOMMERWARM {
            get {
                return ResourceManager.GetString("KLIMA_TRY_SZ_SOMMERWARM", resourceCulture);
            }
        }
        
        public static string KLIMA_TRY_SZ_WINTERKALT {
            get {
                return ResourceManager.GetString("KLIMA_TRY_SZ_WINTERKALT", resourceCulture);
            }
        }
        
        public static string KLIMA_TRY_VERWORFEN {
            get {
                return ResourceManager.GetString("KLIMA_TRY_VERWORFEN", resourceCulture);
            }
        }
        
        public static string KLIMA_TRY_VORSCHAU {
            get {
                return ResourceManager.GetString("KLIMA_TRY_VORSCHAU", resourceCulture);
            }
        }
        
        public static string KLIMA_TRY_VORSCHAU_BESTAND {
            get {
                return ResourceManager.GetString("KLIMA_TRY_VORSCHAU_BESTAND", resourceCulture);
            }
        }
        
        public static string KLIMA_TRY_VORSCHAU_LAEUFT {
            get {
                return ResourceManager.GetString("KLIMA_TRY_VORSCHAU_LAEUFT", resourceCulture);
            }
        }
        
        public static string KLIMA_TRY_ZEILENZAHL {
            get {
                return ResourceManager.GetString("KLIMA_TRY_ZEILENZAHL", resourceCulture);
            }
        }
        
        public static string KLIMA_TRY_ZEITFELD {
            get {
                return ResourceManager.GetString("KLIMA_TRY_ZEITFELD", resourceCulture);
            }
        }
        
        /// <summary>
        /// From here the keys share the KLIMA_VK prefix. The prefix only groups entries in the
        /// resource file, and no lookup depends on it.
        /// </summary>
        public static string KLIMA_VK_AUSFUEHRUNG_DATEI {
            get {
                return ResourceManager.GetString("KLIMA_VK_AUSFUEHRUNG_DATEI", resourceCulture);
            }
        }
        
        public static string KLIMA_VK_AUSFUEHRUNG_PVGIS {
            get {
                return ResourceManager.GetString("KLIMA_VK_AUSFUEHRUNG_PVGIS", resourceCulture);
            }
        }
        
        public static string KLIMA_VK_AUSFUEHRUNG_TRY {
            get {
                return ResourceManager.GetString("KLIMA_VK_AUSFUEHRUNG_TRY", resourceCulture);
            }
        }
        
        public static string KLIMA_VK_BESTAND {
            get {
                return ResourceManager.GetString("KLIMA_VK_BESTAND", resourceCulture);
            }
        }
        
        public static string KLIMA_VK_BEZUG_DATEI {
            get {
                return ResourceManager.GetString("KLIMA_VK_BEZUG_DATEI", resourceCulture);
            }
        }
        
        public static string KLIMA_VK_BEZUG_PVGIS {
            get {
                return ResourceManager.GetString("KLIMA_VK_BEZUG_PVGIS", resourceCulture);
            }
        }
        
        public static string KLIMA_VK_BEZUG_STATION {
            get {
                return ResourceManager.GetString("KLIMA_VK_BEZUG_STATION", resourceCulture);
            }
        }
        
        /// <summary>
        /// The chart labels are fetched separately, so a chart built before a culture change keeps
        /// its old labels until it is drawn again.
        /// </summary>
        public static string KLIMA_VK_BILD_BEZEICHNUNG {
            get {
                return ResourceManager.GetString("KLIMA_VK_BILD_BEZEICHNUNG", resourceCulture);
            }
        }
        
        public static string KLIMA_VK_BILD_MONAT {
            get {
                return ResourceManager.GetString("KLIMA_VK_BILD_MONAT", resourceCulture);
            }
        }
        
        public static string KLIMA_VK_BILD_STRAHLUNG {
            get {
                return ResourceManager.GetString("KLIMA_VK_BILD_STRAHLUNG", resourceCulture);
            }
        }
        
        public static string KLIMA_VK_BILD_TEMPERATUR {
            get {
                return ResourceManager.GetString("KLIMA_VK_BILD_TEMPERATUR", resourceCulture);
            }
        }
        
        public static string KLIMA_VK_BILD_TITEL {
            get {
                return ResourceManager.GetString("KLIMA_VK_BILD_TITEL", resourceCulture);
            }
        }
        
        public static string KLIMA_VK_ENTFERNUNG {
            get {
                return ResourceManager.GetString("KLIMA_VK_ENTFERNUNG", resourceCulture);
            }
        }
        
        public static string KLIMA_VK_ERST_SUCHEN {
            get {
                return ResourceManager.GetString("KLIMA_VK_ERST_SUCHEN", resourceCulture);
            }
        }
        
        public static string KLIMA_VK_FEHLT {
            get {
                return ResourceManager.GetString("KLIMA_VK_FEHLT", resourceCulture);
            }
        }
        
        public static string KLIMA_VK_FELDHERKUNFT {
            get {
                return ResourceManager.GetString("KLIMA_VK_FELDHERKUNFT", resourceCulture);
            }
        }
        
        public static string KLIMA_VK_GEFUEHRT {
            get {
                return ResourceManager.GetString("KLIMA_VK_GEFUEHRT", resourceCulture);
            }
        }
        
        public static string KLIMA_VK_GEFUNDEN {
            get {
                return ResourceManager.GetString("KLIMA_VK_GEFUNDEN", resourceCulture);
            }
        }
        
        public static string KLIMA_VK_GERECHNET {
            get {
                return ResourceManager.GetString("KLIMA_VK_GERECHNET", resourceCulture);
            }
        }
        
        public static string KLIMA_VK_GESPEICHERT {
            get {
                return ResourceManager.GetString("KLIMA_VK_GESPEICHERT", resourceCulture);
            }
        }
        
        public static string KLIMA_VK_HOEHE {
            get {
                return ResourceManager.GetString("KLIMA_VK_HOEHE", resourceCulture);
            }
        }
        
        public static string KLIMA_VK_HOEHENUNTERSCHIED {
            get {
                return ResourceManager.GetString("KLIMA_VK_HOEHENUNTERSCHIED", resourceCulture);
            }
        }
        
        public static string KLIMA_VK_KOORDINATE {
            get {
                return ResourceManager.GetString("KLIMA_VK_KOORDINATE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each key-figure label is a separate entry. Renaming one affects only its own accessor.
        /// </summary>
        public static string KLIMA_VK_KZ_GLOBAL {
            get {
                return ResourceManager.GetString("KLIMA_VK_KZ_GLOBAL", resourceCulture);
            }
        }
        
        public static string KLIMA_VK_KZ_GRADTAG {
            get {
                return ResourceManager.GetString("KLIMA_VK_KZ_GRADTAG", resourceCulture);
            }
        }
        
        public static string KLIMA_VK_KZ_HEIZTAGE {
            get {
                return ResourceManager.GetString("KLIMA_VK_KZ_HEIZTAGE", resourceCulture);
            }
        }
        
        public static string KLIMA_VK_KZ_MINMAX {
            get {
                return ResourceManager.GetString("KLIMA_VK_KZ_MINMAX", resourceCulture);
            }
        }
        
        public static string KLIMA_VK_KZ_MITTEL {
            get {
                return ResourceManager.GetString("KLIMA_VK_KZ_MITTEL", resourceCulture);
            }
        }
        
        public static string KLIMA_VK_NAME {
            get {
                return ResourceManager.GetString("KLIMA_VK_NAME", resourceCulture);
            }
        }
        
        public static string KLIMA_VK_NICHT_GESPEICHERT {
            get {
                return ResourceManager.GetString("KLIMA_VK_NICHT_GESPEICHERT", resourceCulture);
            }
        }
        
        public static string KLIMA_VK_NICHT_IMPORTIERBAR {
            get {
                return ResourceManager.GetString("KLIMA_VK_NICHT_IMPORTIERBAR", resourceCulture);
            }
        }
        
        public static string KLIMA_VK_NICHT_IM_PAKET {
            get {
                return ResourceManager.GetString("KLIMA_VK_NICHT_IM_PAKET", resourceCulture);
            }
        }
        
        public static string KLIMA_VK_ORT {
            get {
                return ResourceManager.GetString("KLIMA_VK_ORT", resourceCulture);
            }
        }
        
        public static string KLIMA_VK_STANDORT {
            get {
                return ResourceManager.GetString("KLIMA_VK_STANDORT", resourceCulture);
            }
        }
        
        public static string KLIMA_VK_SUCHHINWEIS {
            get {
                return ResourceManager.GetString("KLIMA_VK_SUCHHINWEIS", resourceCulture);
            }
        }
        
        public static string KLIMA_VK_TITEL {
            get {
                return ResourceManager.GetString("KLIMA_VK_TITEL", resourceCulture);
            }
        }
        
        public static string KLIMA_VK_UNBEKANNT {
            get {
                return ResourceManager.GetString("KLIMA_VK_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string KLIMA_VK_VERFALLEN {
            get {
                return ResourceManager.GetString("KLIMA_VK_VERFALLEN", resourceCulture);
            }
        }
        
        public static string KLIMA_VK_VORHANDEN {
            get {
                return ResourceManager.GetString("KLIMA_VK_VORHANDEN", resourceCulture);
            }
        }
        
        /// <summary>
        /// These keys have no KLIMA_TRY or KLIMA_VK infix but still live in the same resource file.
        /// Moving them to another file needs a matching ResourceManager.
        /// </summary>
        public static string KLIMA_VORSCHAU_LEER {
            get {
                return ResourceManager.GetString("KLIMA_VORSCHAU_LEER", resourceCulture);
            }
        }
        
        public static string KLIMA_VORSCHAU_NICHT_ORTSTYPISCH {
            get {
                return ResourceManager.GetString("KLIMA_VORSCHAU_NICHT_ORTSTYPISCH", resourceCulture);
            }
        }
        
        public static string KLIMA_VORSCHAU_REPRAESENTANZ {
            get {
                return ResourceManager.GetString("KLIMA_VORSCHAU_REPRAESENTANZ", resourceCulture);
            }
        }
        
        /// <summary>
        /// From here the keys share the KMA prefix. Their order here follows the key names
        /// alphabetically, so the order says nothing about how the texts are used.
        /// </summary>
        public static string KMA_ART_KAELTEMASCHINE {
            get {
                return ResourceManager.GetString("KMA_ART_KAELTEMASCHINE", resourceCulture);
            }
        }
        
        public static string KMA_ART_WAERMEPUMPE {
            get {
                return ResourceManager.GetString("KMA_ART_WAERMEPUMPE", resourceCulture);
            }
        }
        
        public static string KMA_BTN_HINZU {
            get {
                return ResourceManager.GetString("KMA_BTN_HINZU", resourceCulture);
            }
        }
        
        public static string KMA_BTN_LOESCHEN {
            get {
                return ResourceManager.GetString("KMA_BTN_LOESCHEN", resourceCulture);
            }
        }
        
        public static string KMA_BTN_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("KMA_BTN_UEBERNEHMEN", resourceCulture);
            }
        }
        
        public static string KMA_ENERGIEKOSTEN_OHNE_TRAEGER {
            get {
                return ResourceManager.GetString("KMA_ENERGIEKOSTEN_OHNE_TRAEGER", resourceCulture);
            }
        }
        
        public static string KMA_ENERGIEKOSTEN_WP {
            get {
                return ResourceManager.GetString("KMA_ENERGIEKOSTEN_WP", resourceCulture);
            }
        }
        
        /// <summary>
        /// Prompt texts are returned as stored. Any line breaks or placeholders come from the
        /// resource entry itself.
        /// </summary>
        public static string KMA_FRAGE_KATALOG_LOESCHEN {
            get {
                return ResourceManager.GetString("KMA_FRAGE_KATALOG_LOESCHEN", resourceCulture);
            }
        }
        
        public static string KMA_FRAGE_LOESCHEN {
            get {
                return ResourceManager.GetString("KMA_FRAGE_LOESCHEN", resourceCulture);
            }
        }
        
        public static string KMA_GRUPPE_ANLAGEN {
            get {
                return ResourceManager.GetString("KMA_GRUPPE_ANLAGEN", resourceCulture);
            }
        }
        
        public static string KMA_GRUPPE_BETRIEB {
            get {
                return ResourceManager.GetString("KMA_GRUPPE_BETRIEB", resourceCulture);
            }
        }
        
        public static string KMA_GRUPPE_GERAET {
            get {
                return ResourceManager.GetString("KMA_GRUPPE_GERAET", resourceCulture);
            }
        }
        
        public static string KMA_GRUPPE_KENNDATEN {
            get {
                return ResourceManager.GetString("KMA_GRUPPE_KENNDATEN", resourceCulture);
            }
        }
        
        public static string KMA_GRUPPE_STECKBRIEF {
            get {
                return ResourceManager.GetString("KMA_GRUPPE_STECKBRIEF", resourceCulture);
            }
        }
        
        public static string KMA_GRUPPE_WP {
            get {
                return ResourceManager.GetString("KMA_GRUPPE_WP", resourceCulture);
            }
        }
        
        public static string KMA_HINWEIS_FOLGESCHALTUNG {
            get {
                return ResourceManager.GetString("KMA_HINWEIS_FOLGESCHALTUNG", resourceCulture);
            }
        }
        
        public static string KMA_HINWEIS_HILFSSTROM {
            get {
                return ResourceManager.GetString("KMA_HINWEIS_HILFSSTROM", resourceCulture);
            }
        }
        
        public static string KMA_HINWEIS_KATALOG {
            get {
                return ResourceManager.GetString("KMA_HINWEIS_KATALOG", resourceCulture);
            }
        }
        
        public static string KMA_HINWEIS_NEU {
            get {
                return ResourceManager.GetString("KMA_HINWEIS_NEU", resourceCulture);
            }
        }
        
        public static string KMA_HINWEIS_NEU_ART {
            get {
                return ResourceManager.GetString("KMA_HINWEIS_NEU_ART", resourceCulture);
            }
        }
        
        public static string KMA_HINWEIS_REIHENFOLGE {
            get {
                return ResourceManager.GetString("KMA_HINWEIS_REIHENFOLGE", resourceCulture);
            }
        }
        
        public static string KMA_HINWEIS_VORLAUF_MIN {
            get {
                return ResourceManager.GetString("KMA_HINWEIS_VORLAUF_MIN", resourceCulture);
            }
        }
        
        public static string KMA_HINWEIS_ZAEHLER {
            get {
                return ResourceManager.GetString("KMA_HINWEIS_ZAEHLER", resourceCulture);
            }
        }
        
        /// <summary>
        /// This help text and the placeholder below are separate entries, and each can be missing
        /// for a culture on its own.
        /// </summary>
        public static string KMA_INBETRIEBNAHMEJAHR_HILFE {
            get {
                return ResourceManager.GetString("KMA_INBETRIEBNAHMEJAHR_HILFE", resourceCulture);
            }
        }
        
        public static string KMA_INBETRIEBNAHMEJAHR_PLATZHALTER {
            get {
                return ResourceManager.GetString("KMA_INBETRIEBNAHMEJAHR_PLATZHALTER", resourceCulture);
            }
        }
        
        public static string KMA_JAHR_NICHT_GESCHRIEBEN {
            get {
                return ResourceManager.GetString("KMA_JAHR_NICHT_GESCHRIEBEN", resourceCulture);
            }
        }
        
        public static string KMA_KATALOG_KEINE_WAHL {
            get {
                return ResourceManager.GetString("KMA_KATALOG_KEINE_WAHL", resourceCulture);
            }
        }
        
        public static string KMA_KATALOG_LADEN_FEHLER {
            get {
                return ResourceManager.GetString("KMA_KATALOG_LADEN_FEHLER", resourceCulture);
            }
        }
        
        public static string KMA_KATALOG_LEER {
            get {
                return ResourceManager.GetString("KMA_KATALOG_LEER", resourceCulture);
            }
        }
        
        public static string KMA_KATALOG_OHNE_DX {
            get {
                return ResourceManager.GetString("KMA_KATALOG_OHNE_DX", resourceCulture);
            }
        }
        
        public static string KMA_KATALOG_OHNE_DX_HINWEIS {
            get {
                return ResourceManager.GetString("KMA_KATALOG_OHNE_DX_HINWEIS", resourceCulture);
            }
        }
        
        public static string KMA_KEINE_ANSICHT {
            get {
                return ResourceManager.GetString("KMA_KEINE_ANSICHT", resourceCulture);
            }
        }
        
        public static string KMA_KOPFBAND {
            get {
                return ResourceManager.GetString("KMA_KOPFBAND", resourceCulture);
            }
        }
        
        public static string KMA_LADEN_FEHLER {
            get {
                return ResourceManager.GetString("KMA_LADEN_FEHLER", resourceCulture);
            }
        }
        
        /// <summary>
        /// The label entries are independent. An empty string in the resource file is returned as
        /// empty, not null, so callers cannot tell it apart from an intentionally blank label by
        /// checking for null.
        /// </summary>
        public static string KMA_LBL_ANZAHL {
            get {
                return ResourceManager.GetString("KMA_LBL_ANZAHL", resourceCulture);
            }
        }
        
        public static string KMA_LBL_HILFSSTROM {
            get {
                return ResourceManager.GetString("KMA_LBL_HILFSSTROM", resourceCulture);
            }
        }
        
        public static string KMA_LBL_INBETRIEBNAHMEJAHR {
            get {
                return ResourceManager.GetString("KMA_LBL_INBETRIEBNAHMEJAHR", resourceCulture);
            }
        }
        
        public static string KMA_LBL_INVEST_BETRIEB {
            get {
                return ResourceManager.GetString("KMA_LBL_INVEST_BETRIEB", resourceCulture);
            }
        }
        
        public static string KMA_LBL_KUEHLLEISTUNG {
            get {
                return ResourceManager.GetString("KMA_LBL_KUEHLLEISTUNG", resourceCulture);
            }
        }
        
        public static string KMA_LBL_KUEHLVORLAUF {
            get {
                return ResourceManager.GetString("KMA_LBL_KUEHLVORLAUF", resourceCulture);
            }
        }
        
        public static string KMA_LBL_NAME {
            get {
                return ResourceManager.GetString("KMA_LBL_NAME", resourceCulture);
            }
        }
        
        public static string KMA_LBL_QUELLE {
            get {
                return ResourceManager.GetString("KMA_LBL_QUELLE", resourceCulture);
            }
        }
        
        public static string KMA_LBL_RANG {
            get {
                return ResourceManager.GetString("KMA_LBL_RANG", resourceCulture);
            }
        }
        
        public static string KMA_LBL_TRAEGER {
            get {
                return ResourceManager.GetString("KMA_LBL_TRAEGER", resourceCulture);
            }
        }
        
        public static string KMA_LBL_VORLAUF {
            get {
                return ResourceManager.GetString("KMA_LBL_VORLAUF", resourceCulture);
            }
        }
        
        public static string KMA_LBL_ZAEHLER {
            get {
                return ResourceManager.GetString("KMA_LBL_ZAEHLER", resourceCulture);
            }
        }
        
        public static string KMA_LBL_ZULAESSIGKEIT {
            get {
                return ResourceManager.GetString("KMA_LBL_ZULAESSIGKEIT", resourceCulture);
            }
        }
        
        public static string KMA_LEER {
            get {
                return ResourceManager.GetString("KMA_LEER", resourceCulture);
            }
        }
        
        public static string KMA_LISTE_KATALOG {
            get {
                return ResourceManager.GetString("KMA_LISTE_KATALOG", resourceCulture);
            }
        }
        
        public static string KMA_LISTE_PROJEKT {
            get {
                return ResourceManager.GetString("KMA_LISTE_PROJEKT", resourceCulture);
            }
        }
        
        public static string KMA_MSG_ANLEGEN_FEHLT {
            get {
                return ResourceManager.GetString("KMA_MSG_ANLEGEN_FEHLT", resourceCulture);
            }
        }
        
        public static string KMA_MSG_KATALOG_LOESCHFEHLER {
            get {
                return ResourceManager.GetString("KMA_MSG_KATALOG_LOESCHFEHLER", resourceCulture);
            }
        }
        
        public static string KMA_MSG_WP_ABGELEHNT {
            get {
                return ResourceManager.GetString("KMA_MSG_WP_ABGELEHNT", resourceCulture);
            }
        }
        
        public static string KMA_MSG_WP_ENTFERNT {
            get {
                return ResourceManager.GetString("KMA_MSG_WP_ENTFERNT", resourceCulture);
            }
        }
        
        public static string KMA_MSG_WP_FEHLER {
            get {
                return ResourceManager.GetString("KMA_MSG_WP_FEHLER", resourceCulture);
            }
        }
        
        public static string KMA_MSG_WP_OHNE_KASKADE {
            get {
                return ResourceManager.GetString("KMA_MSG_WP_OHNE_KASKADE", resourceCulture);
            }
        }
        
        public static string KMA_MSG_WP_SCHON_IM_PROJEKT {
            get {
                return ResourceManager.GetString("KMA_MSG_WP_SCHON_IM_PROJEKT", resourceCulture);
            }
        }
        
        public static string KMA_MSG_WP_UEBERNOMMEN {
            get {
                return ResourceManager.GetString("KMA_MSG_WP_UEBERNOMMEN", resourceCulture);
            }
        }
        
        public static string KMA_PLATZHALTER_TRAEGER {
            get {
                return ResourceManager.GetString("KMA_PLATZHALTER_TRAEGER", resourceCulture);
            }
        }
        
        public static string KMA_PLATZHALTER_VORLAUF {
            get {
                return ResourceManager.GetString("KMA_PLATZHALTER_VORLAUF", resourceCulture);
            }
        }
        
        public static string KMA_RANG_KEINER {
            get {
                return ResourceManager.GetString("KMA_RANG_KEINER", resourceCulture);
            }
        }
        
        /// <summary>
        /// The column headers are separate entries. A grid that caches them will not pick up a
        /// culture change.
        /// </summary>
        public static string KMA_SP_ANZAHL {
            get {
                return ResourceManager.GetString("KMA_SP_ANZAHL", resourceCulture);
            }
        }
        
        public static string KMA_SP_ART {
            get {
                return ResourceManager.GetString("KMA_SP_ART", resourceCulture);
            }
        }
        
        public static string KMA_SP_EER {
            get {
                return ResourceManager.GetString("KMA_SP_EER", resourceCulture);
            }
        }
        
        public static string KMA_SP_LEISTUNG {
            get {
                return ResourceManager.GetString("KMA_SP_LEISTUNG", resourceCulture);
            }
        }
        
        public static string KMA_SP_NAME {
            get {
                return ResourceManager.GetString("KMA_SP_NAME", resourceCulture);
            }
        }
        
        public static string KMA_SP_RANG {
            get {
                return ResourceManager.GetString("KMA_SP_RANG", resourceCulture);
            }
        }
        
        public static string KMA_SP_WAHL {
            get {
                return ResourceManager.GetString("KMA_SP_WAHL", resourceCulture);
            }
        }
        
        public static string KMA_SUMME {
            get {
                return ResourceManager.GetString("KMA_SUMME", resourceCulture);
            }
        }
        
        public static string KMA_TITEL {
            get {
                return ResourceManager.GetString("KMA_TITEL", resourceCulture);
            }
        }
        
        public static string KMA_TITEL_EDITOR {
            get {
                return ResourceManager.GetString("KMA_TITEL_EDITOR", resourceCulture);
            }
        }
        
        public static string KMA_TITEL_KATALOG {
            get {
                return ResourceManager.GetString("KMA_TITEL_KATALOG", resourceCulture);
            }
        }
        
        public static string KMA_VERGLEICH_EINE_ART {
            get {
                return ResourceManager.GetString("KMA_VERGLEICH_EINE_ART", resourceCulture);
            }
        }
        
        public static string KMA_WP_BEARBEITEN_GESPERRT {
            get {
                return ResourceManager.GetString("KMA_WP_BEARBEITEN_GESPERRT", resourceCulture);
            }
        }
        
        public static string KMA_WP_FEHLER {
            get {
                return ResourceManager.GetString("KMA_WP_FEHLER", resourceCulture);
            }
        }
        
        public static string KMA_WP_HINWEIS {
            get {
                return ResourceManager.GetString("KMA_WP_HINWEIS", resourceCulture);
            }
        }
        
        public static string KMA_WP_KATALOG_NAHT_FEHLT {
            get {
                return ResourceManager.GetString("KMA_WP_KATALOG_NAHT_FEHLT", resourceCulture);
            }
        }
        
        public static string KMA_WP_LADEN_FEHLER {
            get {
                return ResourceManager.GetString("KMA_WP_LADEN_FEHLER", resourceCulture);
            }
        }
        
        public static string KMA_WP_LEER {
            get {
                return ResourceManager.GetString("KMA_WP_LEER", resourceCulture);
            }
        }
        
        public static string KMA_WP_TITEL_BEARBEITEN {
            get {
                return ResourceManager.GetString("KMA_WP_TITEL_BEARBEITEN", resourceCulture);
            }
        }
        
        public static string KMA_ZULAESSIGKEIT_NICHT_GEPRUEFT {
            get {
                return ResourceManager.GetString("KMA_ZULAESSIGKEIT_NICHT_GEPRUEFT", resourceCulture);
            }
        }
        
        /// <summary>
        /// From here the keys share the KMK prefix. They are looked up exactly like the keys above
        /// and through the same ResourceManager.
        /// </summary>
        public static string KMK_GERAET_ZEILE {
            get {
                return ResourceManager.GetString("KMK_GERAET_ZEILE", resourceCulture);
            }
        }
        
        public static string KMK_KWN_AKTIV {
            get {
                return ResourceManager.GetString("KMK_KWN_AKTIV", resourceCulture);
            }
        }
        
        public static string KMK_KWN_FUEHRUNG {
            get {
                return ResourceManager.GetString("KMK_KWN_FUEHRUNG", resourceCulture);
            }
        }
        
        public static string KMK_KWN_GRAEDIGKEIT {
            get {
                return ResourceManager.GetString("KMK_KWN_GRAEDIGKEIT", resourceCulture);
            }
        }
        
        public static string KMK_KWN_GRUPPE {
            get {
                return ResourceManager.GetString("KMK_KWN_GRUPPE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Key names that end in digits or abbreviations are used as they are written. The accessor
        /// name and the key string must change together.
        /// </summary>
        public static string KMK_KWN_HINWEIS_AK3 {
            get {
                return ResourceManager.GetString("KMK_KWN_HINWEIS_AK3", resourceCulture);
            }
        }
        
        public static string KMK_KWN_HINWEIS_AUS {
            get {
                return ResourceManager.GetString("KMK_KWN_HINWEIS_AUS", resourceCulture);
            }
        }
        
        public static string KMK_KWN_HINWEIS_LUFT {
            get {
                return ResourceManager.GetString("KMK_KWN_HINWEIS_LUFT", resourceCulture);
            }
        }
        
        public static string KMK_KWN_HINWEIS_SORPTION {
            get {
                return ResourceManager.GetString("KMK_KWN_HINWEIS_SORPTION", resourceCulture);
            }
        }
        
        public static string KMK_KWN_HINWEIS_SORPTION_AKTIV {
            get {
                return ResourceManager.GetString("KMK_KWN_HINWEIS_SORPTION_AKTIV", resourceCulture);
            }
        }
        
        public static string KMK_KWN_HINWEIS_TEMPERATURPAAR {
            get {
                return ResourceManager.GetString("KMK_KWN_HINWEIS_TEMPERATURPAAR", resourceCulture);
            }
        }
        
        public static string KMK_KWN_HINWEIS_ZIELE {
            get {
                return ResourceManager.GetString("KMK_KWN_HINWEIS_ZIELE", resourceCulture);
            }
        }
        
        public static string KMK_KWN_KAELTEGEFUEHRT {
            get {
                return ResourceManager.GetString("KMK_KWN_KAELTEGEFUEHRT", resourceCulture);
            }
        }
        
        public static string KMK_KWN_KAELTEGEFUEHRT_ERL {
            get {
                return ResourceManager.GetString("KMK_KWN_KAELTEGEFUEHRT_ERL", resourceCulture);
            }
        }
        
        public static string KMK_KWN_KAELTEZIEL {
            get {
                return ResourceManager.GetString("KMK_KWN_KAELTEZIEL", resourceCulture);
            }
        }
        
        public static string KMK_KWN_KEIN_ZIEL {
            get {
                return ResourceManager.GetString("KMK_KWN_KEIN_ZIEL", resourceCulture);
            }
        }
        
        public static string KMK_KWN_KNOPF_ABSCHALTEN {
            get {
                return ResourceManager.GetString("KMK_KWN_KNOPF_ABSCHALTEN", resourceCulture);
            }
        }
        
        public static string KMK_KWN_KOND_VORLAUF {
            get {
                return ResourceManager.GetString("KMK_KWN_KOND_VORLAUF", resourceCulture);
            }
        }
        
        public static string KMK_KWN_SCHNITTMENGE {
            get {
                return ResourceManager.GetString("KMK_KWN_SCHNITTMENGE", resourceCulture);
            }
        }
        
        public static string KMK_KWN_SCHNITTMENGE_ERL {
            get {
                return ResourceManager.GetString("KMK_KWN_SCHNITTMENGE_ERL", resourceCulture);
            }
        }
        
        public static string KMK_KWN_VORGABE_KOND {
            get {
                return ResourceManager.GetString("KMK_KWN_VORGABE_KOND", resourceCulture);
            }
        }
        
        public static string KMK_KWN_WAERMEZIEL {
            get {
                return ResourceManager.GetString("KMK_KWN_WAERMEZIEL", resourceCulture);
            }
        }
        
        /// <summary>
        /// Target options are one entry each. A list built from them must be rebuilt when the
        /// culture changes.
        /// </summary>
        public static string KMK_KWN_ZIEL_HK_BEIDES {
            get {
                return ResourceManager.GetString("KMK_KWN_ZIEL_HK_BEIDES", resourceCulture);
            }
        }
        
        public static string KMK_KWN_ZIEL_HK_HEIZUNG {
            get {
                return ResourceManager.GetString("KMK_KWN_ZIEL_HK_HEIZUNG", resourceCulture);
            }
        }
        
        public static string KMK_KWN_ZIEL_HK_WARMWASSER {
            get {
                return ResourceManager.GetString("KMK_KWN_ZIEL_HK_WARMWASSER", resourceCulture);
            }
        }
        
        public static string KMK_KWN_ZIEL_PROZESSKAELTE {
            get {
                return ResourceManager.GetString("KMK_KWN_ZIEL_PROZESSKAELTE", resourceCulture);
            }
        }
        
        public static string KMK_KWN_ZIEL_PROZESSWAERME {
            get {
                return ResourceManager.GetString("KMK_KWN_ZIEL_PROZESSWAERME", resourceCulture);
            }
        }
        
        public static string KMK_KWN_ZIEL_RAUMKUEHLUNG {
            get {
                return ResourceManager.GetString("KMK_KWN_ZIEL_RAUMKUEHLUNG", resourceCulture);
            }
        }
        
        public static string KMK_RKW_GRUPPE {
            get {
                return ResourceManager.GetString("KMK_RKW_GRUPPE", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the last accessor in the file. New keys added to the resource file need a
        /// matching property, or they can only be reached through ResourceManager directly.
        /// </summary>
        public static string KMK_RKW_HINWEIS_FEUCHTE {
            get {
                return ResourceManager.GetString("KMK_RKW_HINWEIS_FEUCHTE", resourceCulture);
            }
        }
    }
}
