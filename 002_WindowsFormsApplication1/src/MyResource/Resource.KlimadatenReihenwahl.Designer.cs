namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {
        
        /// <summary>
        /// Every property in this class follows one pattern: the literal key passed to GetString
        /// must equal the resource name exactly, including case. Renaming a property alone keeps
        /// the lookup working, but changing the literal without the matching resource entry makes
        /// the getter return null instead of throwing.
        /// </summary>
        public static string KLIMA_LBL_HOEHE {
            get {
                // The lookup runs on every read and nothing is cached, so a change to the display
                // culture shows up the next time the property is read. When resourceCulture is
                // null, ResourceManager uses the current UI culture of the calling thread. A
                // missing localized entry falls back to the neutral resources.
                return ResourceManager.GetString("KLIMA_LBL_HOEHE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Callers should treat the value as possibly null: GetString returns null rather than an
        /// empty string when no culture in the fallback chain has the key.
        /// </summary>
        public static string KLIMA_LBL_IMPORT_KOPF {
            get {
                return ResourceManager.GetString("KLIMA_LBL_IMPORT_KOPF", resourceCulture);
            }
        }
        
        public static string KLIMA_LBL_LATITUDE {
            get {
                return ResourceManager.GetString("KLIMA_LBL_LATITUDE", resourceCulture);
            }
        }
        
        public static string KLIMA_LBL_LONGITUDE {
            get {
                return ResourceManager.GetString("KLIMA_LBL_LONGITUDE", resourceCulture);
            }
        }
        
        public static string KLIMA_LBL_ODER {
            get {
                return ResourceManager.GetString("KLIMA_LBL_ODER", resourceCulture);
            }
        }
        
        public static string KLIMA_LBL_ORT {
            get {
                return ResourceManager.GetString("KLIMA_LBL_ORT", resourceCulture);
            }
        }
        
        /// <summary>
        /// Message texts like this one are read at the moment the message is shown, so the wording
        /// always follows the culture active at that moment, not the culture active at startup.
        /// </summary>
        public static string KLIMA_MSG_ABGEBROCHEN {
            get {
                return ResourceManager.GetString("KLIMA_MSG_ABGEBROCHEN", resourceCulture);
            }
        }
        
        public static string KLIMA_MSG_AUSWAEHLEN {
            get {
                return ResourceManager.GetString("KLIMA_MSG_AUSWAEHLEN", resourceCulture);
            }
        }
        
        /// <summary>
        /// If the text contains composite-format placeholders, callers that pass it to
        /// string.Format must supply at least as many arguments as the highest placeholder index.
        /// Otherwise string.Format throws a FormatException.
        /// </summary>
        public static string KLIMA_MSG_DOWNLOAD_FEHLER {
            get {
                return ResourceManager.GetString("KLIMA_MSG_DOWNLOAD_FEHLER", resourceCulture);
            }
        }
        
        public static string KLIMA_MSG_EINGABEN_PRUEFEN {
            get {
                return ResourceManager.GetString("KLIMA_MSG_EINGABEN_PRUEFEN", resourceCulture);
            }
        }
        
        public static string KLIMA_MSG_ID_FEHLT {
            get {
                return ResourceManager.GetString("KLIMA_MSG_ID_FEHLT", resourceCulture);
            }
        }
        
        public static string KLIMA_MSG_IMPORT_FEHLER {
            get {
                return ResourceManager.GetString("KLIMA_MSG_IMPORT_FEHLER", resourceCulture);
            }
        }
        
        public static string KLIMA_MSG_IMPORT_FERTIG {
            get {
                return ResourceManager.GetString("KLIMA_MSG_IMPORT_FERTIG", resourceCulture);
            }
        }
        
        public static string KLIMA_MSG_KEINE_DATEN {
            get {
                return ResourceManager.GetString("KLIMA_MSG_KEINE_DATEN", resourceCulture);
            }
        }
        
        public static string KLIMA_MSG_ORT_UNBEKANNT {
            get {
                return ResourceManager.GetString("KLIMA_MSG_ORT_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string KLIMA_MSG_PVGIS_EINGABE {
            get {
                return ResourceManager.GetString("KLIMA_MSG_PVGIS_EINGABE", resourceCulture);
            }
        }
        
        public static string KLIMA_MSG_READONLY {
            get {
                return ResourceManager.GetString("KLIMA_MSG_READONLY", resourceCulture);
            }
        }
        
        public static string KLIMA_MSG_SCHON_VORHANDEN {
            get {
                return ResourceManager.GetString("KLIMA_MSG_SCHON_VORHANDEN", resourceCulture);
            }
        }
        
        /// <summary>
        /// The KLIMA_NACHLADEN_ group keeps one key per text. Adding a text means adding both a
        /// resource entry and a property with an identical key literal. A property without an entry
        /// compiles but yields null at run time.
        /// </summary>
        public static string KLIMA_NACHLADEN_ABWEICHUNG {
            get {
                return ResourceManager.GetString("KLIMA_NACHLADEN_ABWEICHUNG", resourceCulture);
            }
        }
        
        public static string KLIMA_NACHLADEN_EPW_DATEI {
            get {
                return ResourceManager.GetString("KLIMA_NACHLADEN_EPW_DATEI", resourceCulture);
            }
        }
        
        public static string KLIMA_NACHLADEN_FERTIG {
            get {
                return ResourceManager.GetString("KLIMA_NACHLADEN_FERTIG", resourceCulture);
            }
        }
        
        public static string KLIMA_NACHLADEN_FRAGE {
            get {
                return ResourceManager.GetString("KLIMA_NACHLADEN_FRAGE", resourceCulture);
            }
        }
        
        public static string KLIMA_NACHLADEN_HANDLUNG {
            get {
                return ResourceManager.GetString("KLIMA_NACHLADEN_HANDLUNG", resourceCulture);
            }
        }
        
        public static string KLIMA_NACHLADEN_KEINE_LUECKE {
            get {
                return ResourceManager.GetString("KLIMA_NACHLADEN_KEINE_LUECKE", resourceCulture);
            }
        }
        
        public static string KLIMA_NACHLADEN_KEINE_REIHE {
            get {
                return ResourceManager.GetString("KLIMA_NACHLADEN_KEINE_REIHE", resourceCulture);
            }
        }
        
        public static string KLIMA_NACHLADEN_KOPIE_ABWEICHUNG {
            get {
                return ResourceManager.GetString("KLIMA_NACHLADEN_KOPIE_ABWEICHUNG", resourceCulture);
            }
        }
        
        public static string KLIMA_NACHLADEN_LAEUFT {
            get {
                return ResourceManager.GetString("KLIMA_NACHLADEN_LAEUFT", resourceCulture);
            }
        }
        
        public static string KLIMA_NACHLADEN_OK {
            get {
                return ResourceManager.GetString("KLIMA_NACHLADEN_OK", resourceCulture);
            }
        }
        
        public static string KLIMA_NACHLADEN_QUELLFEHLER {
            get {
                return ResourceManager.GetString("KLIMA_NACHLADEN_QUELLFEHLER", resourceCulture);
            }
        }
        
        /// <summary>
        /// The _Q_ keys sit next to the other reload texts only because of their names. The lookup
        /// itself does not group or order keys, and each key is resolved on its own.
        /// </summary>
        public static string KLIMA_NACHLADEN_Q_PVGIS {
            get {
                return ResourceManager.GetString("KLIMA_NACHLADEN_Q_PVGIS", resourceCulture);
            }
        }
        
        public static string KLIMA_NACHLADEN_Q_TRY {
            get {
                return ResourceManager.GetString("KLIMA_NACHLADEN_Q_TRY", resourceCulture);
            }
        }
        
        public static string KLIMA_NACHLADEN_SCHEMA {
            get {
                return ResourceManager.GetString("KLIMA_NACHLADEN_SCHEMA", resourceCulture);
            }
        }
        
        public static string KLIMA_NACHLADEN_SCHREIBFEHLER {
            get {
                return ResourceManager.GetString("KLIMA_NACHLADEN_SCHREIBFEHLER", resourceCulture);
            }
        }
        
        public static string KLIMA_NACHLADEN_SICHERUNG {
            get {
                return ResourceManager.GetString("KLIMA_NACHLADEN_SICHERUNG", resourceCulture);
            }
        }
        
        public static string KLIMA_NACHLADEN_SICHERUNG_FEHLER {
            get {
                return ResourceManager.GetString("KLIMA_NACHLADEN_SICHERUNG_FEHLER", resourceCulture);
            }
        }
        
        public static string KLIMA_NACHLADEN_TITEL {
            get {
                return ResourceManager.GetString("KLIMA_NACHLADEN_TITEL", resourceCulture);
            }
        }
        
        public static string KLIMA_NACHLADEN_UNBEKANNT {
            get {
                return ResourceManager.GetString("KLIMA_NACHLADEN_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string KLIMA_NACHLADEN_VERSCHOBEN {
            get {
                return ResourceManager.GetString("KLIMA_NACHLADEN_VERSCHOBEN", resourceCulture);
            }
        }
        
        public static string KLIMA_ORT_ABSTAND_HINWEIS {
            get {
                return ResourceManager.GetString("KLIMA_ORT_ABSTAND_HINWEIS", resourceCulture);
            }
        }
        
        /// <summary>
        /// The KLIMA_PAR_ keys and the KLIMA_RW_NAME_ keys are separate resources, even where their
        /// names look alike. Editing one entry never changes the text returned for the other.
        /// </summary>
        public static string KLIMA_PAR_AUSSTRAHLUNG {
            get {
                return ResourceManager.GetString("KLIMA_PAR_AUSSTRAHLUNG", resourceCulture);
            }
        }
        
        public static string KLIMA_PAR_BEDECKUNGSGRAD {
            get {
                return ResourceManager.GetString("KLIMA_PAR_BEDECKUNGSGRAD", resourceCulture);
            }
        }
        
        public static string KLIMA_PAR_DIFFUSSTRAHLUNG {
            get {
                return ResourceManager.GetString("KLIMA_PAR_DIFFUSSTRAHLUNG", resourceCulture);
            }
        }
        
        public static string KLIMA_PAR_DIREKTSTRAHLUNGHORIZONTAL {
            get {
                return ResourceManager.GetString("KLIMA_PAR_DIREKTSTRAHLUNGHORIZONTAL", resourceCulture);
            }
        }
        
        public static string KLIMA_PAR_DIREKTSTRAHLUNGNORMAL {
            get {
                return ResourceManager.GetString("KLIMA_PAR_DIREKTSTRAHLUNGNORMAL", resourceCulture);
            }
        }
        
        public static string KLIMA_PAR_GEGENSTRAHLUNG {
            get {
                return ResourceManager.GetString("KLIMA_PAR_GEGENSTRAHLUNG", resourceCulture);
            }
        }
        
        public static string KLIMA_PAR_GLOBALSTRAHLUNG {
            get {
                return ResourceManager.GetString("KLIMA_PAR_GLOBALSTRAHLUNG", resourceCulture);
            }
        }
        
        public static string KLIMA_PAR_LUFTDRUCK {
            get {
                return ResourceManager.GetString("KLIMA_PAR_LUFTDRUCK", resourceCulture);
            }
        }
        
        public static string KLIMA_PAR_LUFTFEUCHTE {
            get {
                return ResourceManager.GetString("KLIMA_PAR_LUFTFEUCHTE", resourceCulture);
            }
        }
        
        public static string KLIMA_PAR_LUFTTEMPERATUR {
            get {
                return ResourceManager.GetString("KLIMA_PAR_LUFTTEMPERATUR", resourceCulture);
            }
        }
        
        public static string KLIMA_PAR_QUALITAETSTRAHLUNG {
            get {
                return ResourceManager.GetString("KLIMA_PAR_QUALITAETSTRAHLUNG", resourceCulture);
            }
        }
        
        public static string KLIMA_PAR_WASSERDAMPFGEHALT {
            get {
                return ResourceManager.GetString("KLIMA_PAR_WASSERDAMPFGEHALT", resourceCulture);
            }
        }
        
        public static string KLIMA_PAR_WINDGESCHWINDIGKEIT {
            get {
                return ResourceManager.GetString("KLIMA_PAR_WINDGESCHWINDIGKEIT", resourceCulture);
            }
        }
        
        public static string KLIMA_PAR_WINDRICHTUNG {
            get {
                return ResourceManager.GetString("KLIMA_PAR_WINDRICHTUNG", resourceCulture);
            }
        }
        
        public static string KLIMA_PVGIS_AUSSERHALB {
            get {
                return ResourceManager.GetString("KLIMA_PVGIS_AUSSERHALB", resourceCulture);
            }
        }
        
        public static string KLIMA_PVGIS_DATENQUELLE_ALT {
            get {
                return ResourceManager.GetString("KLIMA_PVGIS_DATENQUELLE_ALT", resourceCulture);
            }
        }
        
        public static string KLIMA_PVGIS_DETAILS {
            get {
                return ResourceManager.GetString("KLIMA_PVGIS_DETAILS", resourceCulture);
            }
        }
        
        public static string KLIMA_PVGIS_HOHE_BREITE {
            get {
                return ResourceManager.GetString("KLIMA_PVGIS_HOHE_BREITE", resourceCulture);
            }
        }
        
        public static string KLIMA_PVGIS_KEINE_ABDECKUNG {
            get {
                return ResourceManager.GetString("KLIMA_PVGIS_KEINE_ABDECKUNG", resourceCulture);
            }
        }
        
        public static string KLIMA_PVGIS_LIZENZ {
            get {
                return ResourceManager.GetString("KLIMA_PVGIS_LIZENZ", resourceCulture);
            }
        }
        
        public static string KLIMA_PVGIS_UEBER_MEER {
            get {
                return ResourceManager.GetString("KLIMA_PVGIS_UEBER_MEER", resourceCulture);
            }
        }
        
        public static string KLIMA_QUELLE {
            get {
                return ResourceManager.GetString("KLIMA_QUELLE", resourceCulture);
            }
        }
        
        public static string KLIMA_QUELLE_EPW_DATEI {
            get {
                return ResourceManager.GetString("KLIMA_QUELLE_EPW_DATEI", resourceCulture);
            }
        }
        
        public static string KLIMA_QUELLE_EXPORT_DATEI {
            get {
                return ResourceManager.GetString("KLIMA_QUELLE_EXPORT_DATEI", resourceCulture);
            }
        }
        
        public static string KLIMA_QUELLE_KURZ_EPW {
            get {
                return ResourceManager.GetString("KLIMA_QUELLE_KURZ_EPW", resourceCulture);
            }
        }
        
        public static string KLIMA_QUELLE_KURZ_PVGIS {
            get {
                return ResourceManager.GetString("KLIMA_QUELLE_KURZ_PVGIS", resourceCulture);
            }
        }
        
        public static string KLIMA_QUELLE_KURZ_TRY {
            get {
                return ResourceManager.GetString("KLIMA_QUELLE_KURZ_TRY", resourceCulture);
            }
        }
        
        public static string KLIMA_QUELLE_PVGIS {
            get {
                return ResourceManager.GetString("KLIMA_QUELLE_PVGIS", resourceCulture);
            }
        }
        
        public static string KLIMA_QUELLE_TRY_DATEI {
            get {
                return ResourceManager.GetString("KLIMA_QUELLE_TRY_DATEI", resourceCulture);
            }
        }
        
        public static string KLIMA_QUELLE_TRY_REGIONAL {
            get {
                return ResourceManager.GetString("KLIMA_QUELLE_TRY_REGIONAL", resourceCulture);
            }
        }
        
        public static string KLIMA_REIHE_SONNENWINKEL {
            get {
                return ResourceManager.GetString("KLIMA_REIHE_SONNENWINKEL", resourceCulture);
            }
        }
        
        public static string KLIMA_REIHE_TEMPERATUR {
            get {
                return ResourceManager.GetString("KLIMA_REIHE_TEMPERATUR", resourceCulture);
            }
        }
        
        public static string KLIMA_REITER_SONNENWINKEL {
            get {
                return ResourceManager.GetString("KLIMA_REITER_SONNENWINKEL", resourceCulture);
            }
        }
        
        public static string KLIMA_REITER_TEMPERATUR {
            get {
                return ResourceManager.GetString("KLIMA_REITER_TEMPERATUR", resourceCulture);
            }
        }
        
        public static string KLIMA_RW_ABWAEHLEN {
            get {
                return ResourceManager.GetString("KLIMA_RW_ABWAEHLEN", resourceCulture);
            }
        }
        
        public static string KLIMA_RW_ACHSE {
            get {
                return ResourceManager.GetString("KLIMA_RW_ACHSE", resourceCulture);
            }
        }
        
        public static string KLIMA_RW_ANDERE_EINHEIT {
            get {
                return ResourceManager.GetString("KLIMA_RW_ANDERE_EINHEIT", resourceCulture);
            }
        }
        
        public static string KLIMA_RW_DIA_BEZEICHNUNG {
            get {
                return ResourceManager.GetString("KLIMA_RW_DIA_BEZEICHNUNG", resourceCulture);
            }
        }
        
        public static string KLIMA_RW_DIA_TITEL {
            get {
                return ResourceManager.GetString("KLIMA_RW_DIA_TITEL", resourceCulture);
            }
        }
        
        public static string KLIMA_RW_FASSADE_NORD {
            get {
                return ResourceManager.GetString("KLIMA_RW_FASSADE_NORD", resourceCulture);
            }
        }
        
        public static string KLIMA_RW_FASSADE_OST {
            get {
                return ResourceManager.GetString("KLIMA_RW_FASSADE_OST", resourceCulture);
            }
        }
        
        public static string KLIMA_RW_FASSADE_SUED {
            get {
                return ResourceManager.GetString("KLIMA_RW_FASSADE_SUED", resourceCulture);
            }
        }
        
        public static string KLIMA_RW_FASSADE_WEST {
            get {
                return ResourceManager.GetString("KLIMA_RW_FASSADE_WEST", resourceCulture);
            }
        }
        
        public static string KLIMA_RW_FUEHRT_NICHT {
            get {
                return ResourceManager.GetString("KLIMA_RW_FUEHRT_NICHT", resourceCulture);
            }
        }
        
        public static string KLIMA_RW_GLEICHE_EINHEIT {
            get {
                return ResourceManager.GetString("KLIMA_RW_GLEICHE_EINHEIT", resourceCulture);
            }
        }
        
        public static string KLIMA_RW_GRUPPE_BEWOELKUNG {
            get {
                return ResourceManager.GetString("KLIMA_RW_GRUPPE_BEWOELKUNG", resourceCulture);
            }
        }
        
        public static string KLIMA_RW_GRUPPE_FASSADE {
            get {
                return ResourceManager.GetString("KLIMA_RW_GRUPPE_FASSADE", resourceCulture);
            }
        }
        
        public static string KLIMA_RW_GRUPPE_STRAHLUNG {
            get {
                return ResourceManager.GetString("KLIMA_RW_GRUPPE_STRAHLUNG", resourceCulture);
            }
        }
        
        public static string KLIMA_RW_GRUPPE_TEMPERATUR {
            get {
                return ResourceManager.GetString("KLIMA_RW_GRUPPE_TEMPERATUR", resourceCulture);
            }
        }
        
        public static string KLIMA_RW_HINWEIS_JAHR {
            get {
                return ResourceManager.GetString("KLIMA_RW_HINWEIS_JAHR", resourceCulture);
            }
        }
        
        public static string KLIMA_RW_HINWEIS_VORSCHAU {
            get {
                return ResourceManager.GetString("KLIMA_RW_HINWEIS_VORSCHAU", resourceCulture);
            }
        }
        
        public static string KLIMA_RW_HINZUFUEGEN {
            get {
                return ResourceManager.GetString("KLIMA_RW_HINZUFUEGEN", resourceCulture);
            }
        }
        
        public static string KLIMA_RW_KOPF_JAHR {
            get {
                return ResourceManager.GetString("KLIMA_RW_KOPF_JAHR", resourceCulture);
            }
        }
        
        public static string KLIMA_RW_KOPF_VORSCHAU {
            get {
                return ResourceManager.GetString("KLIMA_RW_KOPF_VORSCHAU", resourceCulture);
            }
        }
        
        /// <summary>
        /// The KLIMA_RW_KURZ_ texts are separate entries from the long names. A culture that
        /// localizes only one of them gets the neutral text for the other through fallback, so a
        /// short label and its long label can appear in different languages.
        /// </summary>
        public static string KLIMA_RW_KURZ_BEDECKUNG {
            get {
                return ResourceManager.GetString("KLIMA_RW_KURZ_BEDECKUNG", resourceCulture);
            }
        }
        
        public static string KLIMA_RW_KURZ_DIFFUS {
            get {
                return ResourceManager.GetString("KLIMA_RW_KURZ_DIFFUS", resourceCulture);
            }
        }
        
        public static string KLIMA_RW_KURZ_DIREKT_NORMAL {
            get {
                return ResourceManager.GetString("KLIMA_RW_KURZ_DIREKT_NORMAL", resourceCulture);
            }
        }
        
        public static string KLIMA_RW_KURZ_FEUCHTE {
            get {
                return ResourceManager.GetString("KLIMA_RW_KURZ_FEUCHTE", resourceCulture);
            }
        }
        
        public static string KLIMA_RW_KURZ_GEGENSTRAHLUNG {
            get {
                return ResourceManager.GetString("KLIMA_RW_KURZ_GEGENSTRAHLUNG", resourceCulture);
            }
        }
        
        public static string KLIMA_RW_KURZ_GLOBAL {
            get {
                return ResourceManager.GetString("KLIMA_RW_KURZ_GLOBAL", resourceCulture);
            }
        }
        
        public static string KLIMA_RW_KURZ_NORD {
            get {
                return ResourceManager.GetString("KLIMA_RW_KURZ_NORD", resourceCulture);
            }
        }
        
        public static string KLIMA_RW_KURZ_OST {
            get {
                return ResourceManager.GetString("KLIMA_RW_KURZ_OST", resourceCulture);
            }
        }
        
        public static string KLIMA_RW_KURZ_SUED {
            get {
                return ResourceManager.GetString("KLIMA_RW_KURZ_SUED", resourceCulture);
            }
        }
        
        public static string KLIMA_RW_KURZ_TEMPERATUR {
            get {
                return ResourceManager.GetString("KLIMA_RW_KURZ_TEMPERATUR", resourceCulture);
            }
        }
        
        public static string KLIMA_RW_KURZ_WEST {
            get {
                return ResourceManager.GetString("KLIMA_RW_KURZ_WEST", resourceCulture);
            }
        }
        
        public static string KLIMA_RW_LETZTE_BLEIBT {
            get {
                return ResourceManager.GetString("KLIMA_RW_LETZTE_BLEIBT", resourceCulture);
            }
        }
        
        public static string KLIMA_RW_NAME_AUSSTRAHLUNG {
            get {
                return ResourceManager.GetString("KLIMA_RW_NAME_AUSSTRAHLUNG", resourceCulture);
            }
        }
        
        public static string KLIMA_RW_NAME_BEDECKUNG {
            get {
                return ResourceManager.GetString("KLIMA_RW_NAME_BEDECKUNG", resourceCulture);
            }
        }
        
        public static string KLIMA_RW_NAME_DIFFUS {
            get {
                return ResourceManager.GetString("KLIMA_RW_NAME_DIFFUS", resourceCulture);
            }
        }
        
        public static string KLIMA_RW_NAME_DIREKT_HORIZONTAL {
            get {
                return ResourceManager.GetString("KLIMA_RW_NAME_DIREKT_HORIZONTAL", resourceCulture);
            }
        }
        
        public static string KLIMA_RW_NAME_DIREKT_NORMAL {
            get {
                return ResourceManager.GetString("KLIMA_RW_NAME_DIREKT_NORMAL", resourceCulture);
            }
        }
        
        public static string KLIMA_RW_NAME_EINHEIT {
            get {
                return ResourceManager.GetString("KLIMA_RW_NAME_EINHEIT", resourceCulture);
            }
        }
        
        public static string KLIMA_RW_NAME_FEUCHTE {
            get {
                return ResourceManager.GetString("KLIMA_RW_NAME_FEUCHTE", resourceCulture);
            }
        }
        
        public static string KLIMA_RW_NAME_GEGENSTRAHLUNG {
            get {
                return ResourceManager.GetString("KLIMA_RW_NAME_GEGENSTRAHLUNG", resourceCulture);
            }
        }
        
        public static string KLIMA_RW_NAME_GLOBAL {
            get {
                return ResourceManager.GetString("KLIMA_RW_NAME_GLOBAL", resourceCulture);
            }
        }
        
        public static string KLIMA_RW_NAME_LUFTDRUCK {
            get {
                return ResourceManager.GetString("KLIMA_RW_NAME_LUFTDRUCK", resourceCulture);
            }
        }
        
        public static string KLIMA_RW_NAME_QUALITAET {
            get {
                return ResourceManager.GetString("KLIMA_RW_NAME_QUALITAET", resourceCulture);
            }
        }
        
        public static string KLIMA_RW_NAME_TEMPERATUR {
            get {
                return ResourceManager.GetString("KLIMA_RW_NAME_TEMPERATUR", resourceCulture);
            }
        }
        
        public static string KLIMA_RW_NAME_WASSERDAMPF {
            get {
                return ResourceManager.GetString("KLIMA_RW_NAME_WASSERDAMPF", resourceCulture);
            }
        }
        
        public static string KLIMA_RW_NAME_WIND {
            get {
                return ResourceManager.GetString("KLIMA_RW_NAME_WIND", resourceCulture);
            }
        }
        
        public static string KLIMA_RW_NAME_WINDRICHTUNG {
            get {
                return ResourceManager.GetString("KLIMA_RW_NAME_WINDRICHTUNG", resourceCulture);
            }
        }
        
        public static string KLIMA_RW_REGION_NICHT_GEFUEHRT {
            get {
                return ResourceManager.GetString("KLIMA_RW_REGION_NICHT_GEFUEHRT", resourceCulture);
            }
        }
        
        public static string KLIMA_RW_REITER {
            get {
                return ResourceManager.GetString("KLIMA_RW_REITER", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each read returns whatever string the resource holds for the active culture. Code that
        /// compares this text with values it stored earlier only matches while the culture stays
        /// the same.
        /// </summary>
        public static string KLIMA_RW_ROHWERT_MARKE {
            get {
                return ResourceManager.GetString("KLIMA_RW_ROHWERT_MARKE", resourceCulture);
            }
        }
        
        public static string KLIMA_RW_TEILFUELLUNG {
            get {
                return ResourceManager.GetString("KLIMA_RW_TEILFUELLUNG", resourceCulture);
            }
        }
        
        public static string KLIMA_RW_VIER_REIHEN {
            get {
                return ResourceManager.GetString("KLIMA_RW_VIER_REIHEN", resourceCulture);
            }
        }
        
        public static string KLIMA_RW_VORGABE {
            get {
                return ResourceManager.GetString("KLIMA_RW_VORGABE", resourceCulture);
            }
        }
        
        public static string KLIMA_RW_WAHL_JAHR {
            get {
                return ResourceManager.GetString("KLIMA_RW_WAHL_JAHR", resourceCulture);
            }
        }
        
        public static string KLIMA_RW_WAHL_VORSCHAU {
            get {
                return ResourceManager.GetString("KLIMA_RW_WAHL_VORSCHAU", resourceCulture);
            }
        }
        
        public static string KLIMA_RW_ZUSCHALTEN {
            get {
                return ResourceManager.GetString("KLIMA_RW_ZUSCHALTEN", resourceCulture);
            }
        }
        
        public static string KLIMA_RW_ZWEI_EINHEITEN {
            get {
                return ResourceManager.GetString("KLIMA_RW_ZWEI_EINHEITEN", resourceCulture);
            }
        }
        
        public static string KLIMA_SB_HINWEIS {
            get {
                return ResourceManager.GetString("KLIMA_SB_HINWEIS", resourceCulture);
            }
        }
        
        public static string KLIMA_SB_LIZENZ {
            get {
                return ResourceManager.GetString("KLIMA_SB_LIZENZ", resourceCulture);
            }
        }
        
        public static string KLIMA_SB_VERMERK {
            get {
                return ResourceManager.GetString("KLIMA_SB_VERMERK", resourceCulture);
            }
        }
        
        public static string KLIMA_SCHRITT_ABRUF {
            get {
                return ResourceManager.GetString("KLIMA_SCHRITT_ABRUF", resourceCulture);
            }
        }
        
        public static string KLIMA_SCHRITT_DATEI {
            get {
                return ResourceManager.GetString("KLIMA_SCHRITT_DATEI", resourceCulture);
            }
        }
        
        public static string KLIMA_SCHRITT_FERTIG {
            get {
                return ResourceManager.GetString("KLIMA_SCHRITT_FERTIG", resourceCulture);
            }
        }
        
        public static string KLIMA_SCHRITT_KOORDINATEN {
            get {
                return ResourceManager.GetString("KLIMA_SCHRITT_KOORDINATEN", resourceCulture);
            }
        }
        
        public static string KLIMA_SCHRITT_PAKET {
            get {
                return ResourceManager.GetString("KLIMA_SCHRITT_PAKET", resourceCulture);
            }
        }
        
        public static string KLIMA_SCHRITT_RECHNEN {
            get {
                return ResourceManager.GetString("KLIMA_SCHRITT_RECHNEN", resourceCulture);
            }
        }
        
        public static string KLIMA_SCHRITT_REGION {
            get {
                return ResourceManager.GetString("KLIMA_SCHRITT_REGION", resourceCulture);
            }
        }
        
        public static string KLIMA_SCHRITT_STUNDEN {
            get {
                return ResourceManager.GetString("KLIMA_SCHRITT_STUNDEN", resourceCulture);
            }
        }
        
        public static string KLIMA_SCHRITT_TAGE {
            get {
                return ResourceManager.GetString("KLIMA_SCHRITT_TAGE", resourceCulture);
            }
        }
        
        public static string KLIMA_SP_IMPORTDATUM {
            get {
                return ResourceManager.GetString("KLIMA_SP_IMPORTDATUM", resourceCulture);
            }
        }
        
        public static string KLIMA_SP_LATITUDE {
            get {
                return ResourceManager.GetString("KLIMA_SP_LATITUDE", resourceCulture);
            }
        }
        
        public static string KLIMA_SP_LONGITUDE {
            get {
                return ResourceManager.GetString("KLIMA_SP_LONGITUDE", resourceCulture);
            }
        }
        
        public static string KLIMA_SP_QUELLE {
            get {
                return ResourceManager.GetString("KLIMA_SP_QUELLE", resourceCulture);
            }
        }
        
        public static string KLIMA_SP_REGION {
            get {
                return ResourceManager.GetString("KLIMA_SP_REGION", resourceCulture);
            }
        }
        
        public static string KLIMA_SP_STANDORT {
            get {
                return ResourceManager.GetString("KLIMA_SP_STANDORT", resourceCulture);
            }
        }
        
        public static string KLIMA_STAMM_FEHLER_KOPIEREN_PROJEKT {
            get {
                return ResourceManager.GetString("KLIMA_STAMM_FEHLER_KOPIEREN_PROJEKT", resourceCulture);
            }
        }
        
        public static string KLIMA_STAMM_MSG_SCHUTZ_SPEICHERN {
            get {
                return ResourceManager.GetString("KLIMA_STAMM_MSG_SCHUTZ_SPEICHERN", resourceCulture);
            }
        }
        
        public static string KLIMA_STAMM_TITEL_SCHREIBGESCHUETZT {
            get {
                return ResourceManager.GetString("KLIMA_STAMM_TITEL_SCHREIBGESCHUETZT", resourceCulture);
            }
        }
        
        public static string KLIMA_TITEL {
            get {
                return ResourceManager.GetString("KLIMA_TITEL", resourceCulture);
            }
        }
        
        public static string KLIMA_TRY_AUSSERHALB {
            get {
                return ResourceManager.GetString("KLIMA_TRY_AUSSERHALB", resourceCulture);
            }
        }
        
        public static string KLIMA_TRY_BEZUGSZEITRAUM {
            get {
                return ResourceManager.GetString("KLIMA_TRY_BEZUGSZEITRAUM", resourceCulture);
            }
        }
        
        public static string KLIMA_TRY_BTN_REGION {
            get {
                return ResourceManager.GetString("KLIMA_TRY_BTN_REGION", resourceCulture);
            }
        }
        
        public static string KLIMA_TRY_BTN_WAEHLEN {
            get {
                return ResourceManager.GetString("KLIMA_TRY_BTN_WAEHLEN", resourceCulture);
            }
        }
        
        public static string KLIMA_TRY_DATEI {
            get {
                return ResourceManager.GetString("KLIMA_TRY_DATEI", resourceCulture);
            }
        }
        
        public static string KLIMA_TRY_DATEI_FEHLT {
            get {
                return ResourceManager.GetString("KLIMA_TRY_DATEI_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        /// If this text is used as a file dialog filter, its pipe-separated description and pattern
        /// pairs must stay balanced in every culture. The dialog rejects an odd count by throwing
        /// an ArgumentException when the filter is set.
        /// </summary>
        public static string KLIMA_TRY_DATEI_FILTER {
            get {
                return ResourceManager.GetString("KLIMA_TRY_DATEI_FILTER", resourceCulture);
            }
        }
        
        public static string KLIMA_TRY_DETAILS_DATEI {
            get {
                return ResourceManager.GetString("KLIMA_TRY_DETAILS_DATEI", resourceCulture);
            }
        }
        
        public static string KLIMA_TRY_DETAILS_REGIONAL {
            get {
                return ResourceManager.GetString("KLIMA_TRY_DETAILS_REGIONAL", resourceCulture);
            }
        }
        
        /// <summary>
        /// Formatting callers depend on the same placeholder count in every localized entry of this
        /// key. The neutral fallback only covers cultures that lack the entry completely, not
        /// entries whose placeholders differ.
        /// </summary>
        public static string KLIMA_TRY_DOPPELTE_STUNDE {
            get {
                return ResourceManager.GetString("KLIMA_TRY_DOPPELTE_STUNDE", resourceCulture);
            }
        }
        
        public static string KLIMA_TRY_FELDWERT {
            get {
                return ResourceManager.GetString("KLIMA_TRY_FELDWERT", resourceCulture);
            }
        }
        
        public static string KLIMA_TRY_FORMATFEHLER {
            get {
                return ResourceManager.GetString("KLIMA_TRY_FORMATFEHLER", resourceCulture);
            }
        }
        
        public static string KLIMA_TRY_JAHR {
            get {
                return ResourceManager.GetString("KLIMA_TRY_JAHR", resourceCulture);
            }
        }
        
        public static string KLIMA_TRY_KEINE_REGION {
            get {
                return ResourceManager.GetString("KLIMA_TRY_KEINE_REGION", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the last accessor of the partial class. The ResourceManager and resourceCulture
        /// used by every getter here are members of the same class, declared in its other part.
        /// </summary>
        public static string KLIMA_TRY_KEIN_BEREICH {
            get {
                return ResourceManager.GetString("KLIMA_TRY_KEIN_BEREICH", resourceCulture);
            }
        }
    }
}
