namespace WindowsFormsApplication1.MyResource {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    public partial class Resource {
        
        public static string BV_XL_PRUEF_TABELLE {
            get {
                return ResourceManager.GetString("BV_XL_PRUEF_TABELLE", resourceCulture);
            }
        }
        
        public static string BV_XL_PRUEF_TABELLE_STAND {
            get {
                return ResourceManager.GetString("BV_XL_PRUEF_TABELLE_STAND", resourceCulture);
            }
        }
        
        public static string BV_XL_PRUEF_TABELLE_STAND_TUN {
            get {
                return ResourceManager.GetString("BV_XL_PRUEF_TABELLE_STAND_TUN", resourceCulture);
            }
        }
        
        public static string BV_XL_PRUEF_TABELLE_TUN {
            get {
                return ResourceManager.GetString("BV_XL_PRUEF_TABELLE_TUN", resourceCulture);
            }
        }
        
        public static string BV_XL_PRUEF_UNLESBAR_TUN {
            get {
                return ResourceManager.GetString("BV_XL_PRUEF_UNLESBAR_TUN", resourceCulture);
            }
        }
        
        public static string BV_XL_PRUEF_VERLUST {
            get {
                return ResourceManager.GetString("BV_XL_PRUEF_VERLUST", resourceCulture);
            }
        }
        
        public static string BV_XL_PRUEF_VERLUST_TUN {
            get {
                return ResourceManager.GetString("BV_XL_PRUEF_VERLUST_TUN", resourceCulture);
            }
        }
        
        public static string BV_XL_START_FEHLER {
            get {
                return ResourceManager.GetString("BV_XL_START_FEHLER", resourceCulture);
            }
        }
        
        public static string BV_XL_START_KOPF {
            get {
                return ResourceManager.GetString("BV_XL_START_KOPF", resourceCulture);
            }
        }
        
        public static string BV_XL_START_PUNKT {
            get {
                return ResourceManager.GetString("BV_XL_START_PUNKT", resourceCulture);
            }
        }
        
        public static string BV_XL_START_SPRACHE {
            get {
                return ResourceManager.GetString("BV_XL_START_SPRACHE", resourceCulture);
            }
        }
        
        public static string BV_XL_START_SPRACHE_PUNKT {
            get {
                return ResourceManager.GetString("BV_XL_START_SPRACHE_PUNKT", resourceCulture);
            }
        }
        
        public static string BV_XL_START_WEG_OHNE {
            get {
                return ResourceManager.GetString("BV_XL_START_WEG_OHNE", resourceCulture);
            }
        }
        
        public static string BV_XL_STELLE_EXCEL {
            get {
                return ResourceManager.GetString("BV_XL_STELLE_EXCEL", resourceCulture);
            }
        }
        
        public static string BV_XL_TEIL_BILDER {
            get {
                return ResourceManager.GetString("BV_XL_TEIL_BILDER", resourceCulture);
            }
        }
        
        public static string BV_XL_TEIL_DATENSCHNITTE {
            get {
                return ResourceManager.GetString("BV_XL_TEIL_DATENSCHNITTE", resourceCulture);
            }
        }
        
        public static string BV_XL_TEIL_DIAGRAMME {
            get {
                return ResourceManager.GetString("BV_XL_TEIL_DIAGRAMME", resourceCulture);
            }
        }
        
        public static string BV_XL_TEIL_EXTERN {
            get {
                return ResourceManager.GetString("BV_XL_TEIL_EXTERN", resourceCulture);
            }
        }
        
        public static string BV_XL_TEIL_FORMEN {
            get {
                return ResourceManager.GetString("BV_XL_TEIL_FORMEN", resourceCulture);
            }
        }
        
        public static string BV_XL_TEIL_KOMMENTARE {
            get {
                return ResourceManager.GetString("BV_XL_TEIL_KOMMENTARE", resourceCulture);
            }
        }
        
        public static string BV_XL_TEIL_MAKROS {
            get {
                return ResourceManager.GetString("BV_XL_TEIL_MAKROS", resourceCulture);
            }
        }
        
        public static string BV_XL_TEIL_PIVOT {
            get {
                return ResourceManager.GetString("BV_XL_TEIL_PIVOT", resourceCulture);
            }
        }
        
        public static string BV_XL_TEIL_STEUERELEMENTE {
            get {
                return ResourceManager.GetString("BV_XL_TEIL_STEUERELEMENTE", resourceCulture);
            }
        }
        
        public static string BV_XL_TEIL_VERBINDUNGEN {
            get {
                return ResourceManager.GetString("BV_XL_TEIL_VERBINDUNGEN", resourceCulture);
            }
        }
        
        public static string BV_XL_TEIL_ZEICHNUNGEN {
            get {
                return ResourceManager.GetString("BV_XL_TEIL_ZEICHNUNGEN", resourceCulture);
            }
        }
        
        public static string BWK_HINW_KALTWASSER {
            get {
                return ResourceManager.GetString("BWK_HINW_KALTWASSER", resourceCulture);
            }
        }
        
        public static string BWK_LBL_KALTWASSER {
            get {
                return ResourceManager.GetString("BWK_LBL_KALTWASSER", resourceCulture);
            }
        }
        
        public static string BWK_MSG_BEREICH {
            get {
                return ResourceManager.GetString("BWK_MSG_BEREICH", resourceCulture);
            }
        }
        
        public static string BWK_MSG_OHNE_PROJEKT {
            get {
                return ResourceManager.GetString("BWK_MSG_OHNE_PROJEKT", resourceCulture);
            }
        }
        
        public static string BWK_MSG_OHNE_SPALTE {
            get {
                return ResourceManager.GetString("BWK_MSG_OHNE_SPALTE", resourceCulture);
            }
        }
        
        public static string BWST_MSG_SCHUTZ_LOESCHEN {
            get {
                return ResourceManager.GetString("BWST_MSG_SCHUTZ_LOESCHEN", resourceCulture);
            }
        }
        
        public static string BWST_MSG_SCHUTZ_UEBERSCHREIBEN {
            get {
                return ResourceManager.GetString("BWST_MSG_SCHUTZ_UEBERSCHREIBEN", resourceCulture);
            }
        }
        
        public static string BWST_MSG_TYP_SCHUTZ_LOESCHEN {
            get {
                return ResourceManager.GetString("BWST_MSG_TYP_SCHUTZ_LOESCHEN", resourceCulture);
            }
        }
        
        public static string BWST_TITEL_SCHREIBGESCHUETZT {
            get {
                return ResourceManager.GetString("BWST_TITEL_SCHREIBGESCHUETZT", resourceCulture);
            }
        }
        
        public static string CEC_MSG_DATEI_FEHLT {
            get {
                return ResourceManager.GetString("CEC_MSG_DATEI_FEHLT", resourceCulture);
            }
        }
        
        public static string CEC_MSG_FEHLER {
            get {
                return ResourceManager.GetString("CEC_MSG_FEHLER", resourceCulture);
            }
        }
        
        public static string CEC_MSG_GELADEN {
            get {
                return ResourceManager.GetString("CEC_MSG_GELADEN", resourceCulture);
            }
        }
        
        public static string CEC_MSG_KEINE_QUELLE {
            get {
                return ResourceManager.GetString("CEC_MSG_KEINE_QUELLE", resourceCulture);
            }
        }
        
        public static string CEC_MSG_KOPFZEILE {
            get {
                return ResourceManager.GetString("CEC_MSG_KOPFZEILE", resourceCulture);
            }
        }
        
        public static string CEC_MSG_LEER {
            get {
                return ResourceManager.GetString("CEC_MSG_LEER", resourceCulture);
            }
        }
        
        public static string CEC_PROT_CACHE_ALT {
            get {
                return ResourceManager.GetString("CEC_PROT_CACHE_ALT", resourceCulture);
            }
        }
        
        public static string CEC_PROT_CACHE_LADEN {
            get {
                return ResourceManager.GetString("CEC_PROT_CACHE_LADEN", resourceCulture);
            }
        }
        
        public static string CEC_PROT_CACHE_SUCHEN {
            get {
                return ResourceManager.GetString("CEC_PROT_CACHE_SUCHEN", resourceCulture);
            }
        }
        
        public static string CEC_PROT_FEHLER {
            get {
                return ResourceManager.GetString("CEC_PROT_FEHLER", resourceCulture);
            }
        }
        
        public static string CEC_PROT_GESPEICHERT {
            get {
                return ResourceManager.GetString("CEC_PROT_GESPEICHERT", resourceCulture);
            }
        }
        
        public static string CEC_PROT_VERBINDEN {
            get {
                return ResourceManager.GetString("CEC_PROT_VERBINDEN", resourceCulture);
            }
        }
        
        public static string CEC_PROT_VERSUCHE {
            get {
                return ResourceManager.GetString("CEC_PROT_VERSUCHE", resourceCulture);
            }
        }
        
        public static string CHART_ACHSE_DATUM {
            get {
                return ResourceManager.GetString("CHART_ACHSE_DATUM", resourceCulture);
            }
        }
        
        public static string CHART_ACHSE_DATUM_MUSTER {
            get {
                return ResourceManager.GetString("CHART_ACHSE_DATUM_MUSTER", resourceCulture);
            }
        }
        
        public static string CHART_ACHSE_DATUM_ZIFFERN {
            get {
                return ResourceManager.GetString("CHART_ACHSE_DATUM_ZIFFERN", resourceCulture);
            }
        }
        
        public static string CHART_ACHSE_ENERGIEBEDARF_DECKUNG {
            get {
                return ResourceManager.GetString("CHART_ACHSE_ENERGIEBEDARF_DECKUNG", resourceCulture);
            }
        }
        
        public static string CHART_ACHSE_JAHRESSTUNDEN {
            get {
                return ResourceManager.GetString("CHART_ACHSE_JAHRESSTUNDEN", resourceCulture);
            }
        }
        
        public static string CHART_ACHSE_JAHRESSTUNDEN_DATUM {
            get {
                return ResourceManager.GetString("CHART_ACHSE_JAHRESSTUNDEN_DATUM", resourceCulture);
            }
        }
        
        public static string CHART_ACHSE_KAELTELAST {
            get {
                return ResourceManager.GetString("CHART_ACHSE_KAELTELAST", resourceCulture);
            }
        }
        
        public static string CHART_ACHSE_LEISTUNG {
            get {
                return ResourceManager.GetString("CHART_ACHSE_LEISTUNG", resourceCulture);
            }
        }
        
        public static string CHART_ACHSE_MONAT {
            get {
                return ResourceManager.GetString("CHART_ACHSE_MONAT", resourceCulture);
            }
        }
        
        public static string CHART_ACHSE_MONATE {
            get {
                return ResourceManager.GetString("CHART_ACHSE_MONATE", resourceCulture);
            }
        }
        
        public static string CHART_ACHSE_MONATSKUERZEL {
            get {
                return ResourceManager.GetString("CHART_ACHSE_MONATSKUERZEL", resourceCulture);
            }
        }
        
        public static string CHART_ACHSE_PVERTRAG {
            get {
                return ResourceManager.GetString("CHART_ACHSE_PVERTRAG", resourceCulture);
            }
        }
        
        public static string CHART_ACHSE_QUELLTEMPERATUR {
            get {
                return ResourceManager.GetString("CHART_ACHSE_QUELLTEMPERATUR", resourceCulture);
            }
        }
        
        public static string CHART_ACHSE_SOLARERTRAG {
            get {
                return ResourceManager.GetString("CHART_ACHSE_SOLARERTRAG", resourceCulture);
            }
        }
        
        public static string CHART_ACHSE_SPEICHERINHALT_KWH {
            get {
                return ResourceManager.GetString("CHART_ACHSE_SPEICHERINHALT_KWH", resourceCulture);
            }
        }
        
        public static string CHART_ACHSE_SPEICHER_KWH {
            get {
                return ResourceManager.GetString("CHART_ACHSE_SPEICHER_KWH", resourceCulture);
            }
        }
        
        public static string CHART_ACHSE_STROMBEDARF {
            get {
                return ResourceManager.GetString("CHART_ACHSE_STROMBEDARF", resourceCulture);
            }
        }
        
        public static string CHART_ACHSE_STUNDE_IM_JAHR {
            get {
                return ResourceManager.GetString("CHART_ACHSE_STUNDE_IM_JAHR", resourceCulture);
            }
        }
        
        public static string CHART_ACHSE_TEMPERATUR {
            get {
                return ResourceManager.GetString("CHART_ACHSE_TEMPERATUR", resourceCulture);
            }
        }
        
        public static string CHART_ACHSE_WAERMEBEDARF_KWH {
            get {
                return ResourceManager.GetString("CHART_ACHSE_WAERMEBEDARF_KWH", resourceCulture);
            }
        }
        
        public static string CHART_ACHSE_WAERMELAST {
            get {
                return ResourceManager.GetString("CHART_ACHSE_WAERMELAST", resourceCulture);
            }
        }
        
        public static string CHART_ALTTEXT_DIAGRAMM {
            get {
                return ResourceManager.GetString("CHART_ALTTEXT_DIAGRAMM", resourceCulture);
            }
        }
        
        public static string CHART_CSV_BHKW {
            get {
                return ResourceManager.GetString("CHART_CSV_BHKW", resourceCulture);
            }
        }
        
        public static string CHART_CSV_GESAMT {
            get {
                return ResourceManager.GetString("CHART_CSV_GESAMT", resourceCulture);
            }
        }
        
        public static string CHART_CSV_HEIZSTAB {
            get {
                return ResourceManager.GetString("CHART_CSV_HEIZSTAB", resourceCulture);
            }
        }
        
        public static string CHART_CSV_KAELTELAST {
            get {
                return ResourceManager.GetString("CHART_CSV_KAELTELAST", resourceCulture);
            }
        }
        
        public static string CHART_CSV_KESSEL_RUECKLAUF {
            get {
                return ResourceManager.GetString("CHART_CSV_KESSEL_RUECKLAUF", resourceCulture);
            }
        }
        
        public static string CHART_CSV_KESSEL_WIRKUNGSGRAD {
            get {
                return ResourceManager.GetString("CHART_CSV_KESSEL_WIRKUNGSGRAD", resourceCulture);
            }
        }
        
        public static string CHART_CSV_PROFIL_LASTGANG {
            get {
                return ResourceManager.GetString("CHART_CSV_PROFIL_LASTGANG", resourceCulture);
            }
        }
        
        public static string CHART_CSV_PV {
            get {
                return ResourceManager.GetString("CHART_CSV_PV", resourceCulture);
            }
        }
        
        public static string CHART_CSV_SOLARTHERMIE {
            get {
                return ResourceManager.GetString("CHART_CSV_SOLARTHERMIE", resourceCulture);
            }
        }
        
        public static string CHART_CSV_SPEICHERFUELLSTAND {
            get {
                return ResourceManager.GetString("CHART_CSV_SPEICHERFUELLSTAND", resourceCulture);
            }
        }
        
        public static string CHART_CSV_SPEICHER_ENTLADUNG {
            get {
                return ResourceManager.GetString("CHART_CSV_SPEICHER_ENTLADUNG", resourceCulture);
            }
        }
        
        public static string CHART_CSV_SPEICHER_INHALT {
            get {
                return ResourceManager.GetString("CHART_CSV_SPEICHER_INHALT", resourceCulture);
            }
        }
        
        public static string CHART_CSV_SPEICHER_LADUNG {
            get {
                return ResourceManager.GetString("CHART_CSV_SPEICHER_LADUNG", resourceCulture);
            }
        }
        
        public static string CHART_CSV_STROMBEDARF {
            get {
                return ResourceManager.GetString("CHART_CSV_STROMBEDARF", resourceCulture);
            }
        }
        
        public static string CHART_CSV_STROMBEDARF_WP {
            get {
                return ResourceManager.GetString("CHART_CSV_STROMBEDARF_WP", resourceCulture);
            }
        }
        
        public static string CHART_CSV_WAERMEBEDARF {
            get {
                return ResourceManager.GetString("CHART_CSV_WAERMEBEDARF", resourceCulture);
            }
        }
        
        public static string CHART_CSV_WAERMEBEDARF_GESAMT {
            get {
                return ResourceManager.GetString("CHART_CSV_WAERMEBEDARF_GESAMT", resourceCulture);
            }
        }
        
        public static string CHART_CSV_WAERMEBEDARF_KESSELSTUFE {
            get {
                return ResourceManager.GetString("CHART_CSV_WAERMEBEDARF_KESSELSTUFE", resourceCulture);
            }
        }
        
        public static string CHART_CSV_WAERMELAST {
            get {
                return ResourceManager.GetString("CHART_CSV_WAERMELAST", resourceCulture);
            }
        }
        
        public static string CHART_CSV_WAERMEPRODUKTION_WP {
            get {
                return ResourceManager.GetString("CHART_CSV_WAERMEPRODUKTION_WP", resourceCulture);
            }
        }
        
        public static string CHART_CSV_WAERMEPUMPE {
            get {
                return ResourceManager.GetString("CHART_CSV_WAERMEPUMPE", resourceCulture);
            }
        }
        
        public static string CHART_DATEI_ENERGIEBEDARF {
            get {
                return ResourceManager.GetString("CHART_DATEI_ENERGIEBEDARF", resourceCulture);
            }
        }
        
        public static string CHART_DATEI_GANGLINIE {
            get {
                return ResourceManager.GetString("CHART_DATEI_GANGLINIE", resourceCulture);
            }
        }
        
        public static string CHART_DATEI_HEIZKESSEL {
            get {
                return ResourceManager.GetString("CHART_DATEI_HEIZKESSEL", resourceCulture);
            }
        }
        
        public static string CHART_DATEI_KAELTEBEDARF {
            get {
                return ResourceManager.GetString("CHART_DATEI_KAELTEBEDARF", resourceCulture);
            }
        }
        
        public static string CHART_DATEI_STROMBEDARF {
            get {
                return ResourceManager.GetString("CHART_DATEI_STROMBEDARF", resourceCulture);
            }
        }
        
        public static string CHART_DATEI_WAERMEPRODUKTION {
            get {
                return ResourceManager.GetString("CHART_DATEI_WAERMEPRODUKTION", resourceCulture);
            }
        }
        
        public static string CHART_DATEI_WAERMEPUMPE {
            get {
                return ResourceManager.GetString("CHART_DATEI_WAERMEPUMPE", resourceCulture);
            }
        }
        
        public static string CHART_HINWEIS_STUFE_SPALTE {
            get {
                return ResourceManager.GetString("CHART_HINWEIS_STUFE_SPALTE", resourceCulture);
            }
        }
        
        public static string CHART_HINWEIS_STUFE_STUNDE {
            get {
                return ResourceManager.GetString("CHART_HINWEIS_STUFE_STUNDE", resourceCulture);
            }
        }
        
        public static string CHART_HINWEIS_STUFE_STUNDEN {
            get {
                return ResourceManager.GetString("CHART_HINWEIS_STUFE_STUNDEN", resourceCulture);
            }
        }
        
        public static string CHART_HINWEIS_STUFE_TAG {
            get {
                return ResourceManager.GetString("CHART_HINWEIS_STUFE_TAG", resourceCulture);
            }
        }
        
        public static string CHART_KACHEL_KAELTEBEDARFSDECKUNG {
            get {
                return ResourceManager.GetString("CHART_KACHEL_KAELTEBEDARFSDECKUNG", resourceCulture);
            }
        }
        
        public static string CHART_KACHEL_STROMBEDARFSDECKUNG {
            get {
                return ResourceManager.GetString("CHART_KACHEL_STROMBEDARFSDECKUNG", resourceCulture);
            }
        }
        
        public static string CHART_KACHEL_WAERMEBEDARFSDECKUNG {
            get {
                return ResourceManager.GetString("CHART_KACHEL_WAERMEBEDARFSDECKUNG", resourceCulture);
            }
        }
        
        public static string CHART_LEGENDE_AUTARKIELUECKE {
            get {
                return ResourceManager.GetString("CHART_LEGENDE_AUTARKIELUECKE", resourceCulture);
            }
        }
        
        public static string CHART_LEGENDE_BHKW_EINSPEISUNG {
            get {
                return ResourceManager.GetString("CHART_LEGENDE_BHKW_EINSPEISUNG", resourceCulture);
            }
        }
        
        public static string CHART_LEGENDE_EIGENVERBRAUCH_DIREKT {
            get {
                return ResourceManager.GetString("CHART_LEGENDE_EIGENVERBRAUCH_DIREKT", resourceCulture);
            }
        }
        
        public static string CHART_LEGENDE_EIGENVERBRAUCH_SPEICHER {
            get {
                return ResourceManager.GetString("CHART_LEGENDE_EIGENVERBRAUCH_SPEICHER", resourceCulture);
            }
        }
        
        public static string CHART_LEGENDE_GESAMT {
            get {
                return ResourceManager.GetString("CHART_LEGENDE_GESAMT", resourceCulture);
            }
        }
        
        public static string CHART_LEGENDE_HEIZWAERMEBEDARF {
            get {
                return ResourceManager.GetString("CHART_LEGENDE_HEIZWAERMEBEDARF", resourceCulture);
            }
        }
        
        public static string CHART_LEGENDE_KAELTEBEDARF {
            get {
                return ResourceManager.GetString("CHART_LEGENDE_KAELTEBEDARF", resourceCulture);
            }
        }
        
        public static string CHART_LEGENDE_KAELTE_DEZENTRAL {
            get {
                return ResourceManager.GetString("CHART_LEGENDE_KAELTE_DEZENTRAL", resourceCulture);
            }
        }
        
        public static string CHART_LEGENDE_KAELTE_GEBAEUDE {
            get {
                return ResourceManager.GetString("CHART_LEGENDE_KAELTE_GEBAEUDE", resourceCulture);
            }
        }
        
        public static string CHART_LEGENDE_KAELTE_KOPPLUNG {
            get {
                return ResourceManager.GetString("CHART_LEGENDE_KAELTE_KOPPLUNG", resourceCulture);
            }
        }
        
        public static string CHART_LEGENDE_KAELTE_LASTGANG {
            get {
                return ResourceManager.GetString("CHART_LEGENDE_KAELTE_LASTGANG", resourceCulture);
            }
        }
        
        public static string CHART_LEGENDE_KAELTE_PROFIL {
            get {
                return ResourceManager.GetString("CHART_LEGENDE_KAELTE_PROFIL", resourceCulture);
            }
        }
        
        public static string CHART_LEGENDE_KAELTE_UNGEDECKT {
            get {
                return ResourceManager.GetString("CHART_LEGENDE_KAELTE_UNGEDECKT", resourceCulture);
            }
        }
        
        public static string CHART_LEGENDE_KESSELWAERME {
            get {
                return ResourceManager.GetString("CHART_LEGENDE_KESSELWAERME", resourceCulture);
            }
        }
        
        public static string CHART_LEGENDE_MITTEL_SPALTE {
            get {
                return ResourceManager.GetString("CHART_LEGENDE_MITTEL_SPALTE", resourceCulture);
            }
        }
        
        public static string CHART_LEGENDE_MITTEL_STUNDE {
            get {
                return ResourceManager.GetString("CHART_LEGENDE_MITTEL_STUNDE", resourceCulture);
            }
        }
        
        public static string CHART_LEGENDE_MITTEL_STUNDEN {
            get {
                return ResourceManager.GetString("CHART_LEGENDE_MITTEL_STUNDEN", resourceCulture);
            }
        }
        
        public static string CHART_LEGENDE_MITTEL_TAG {
            get {
                return ResourceManager.GetString("CHART_LEGENDE_MITTEL_TAG", resourceCulture);
            }
        }
        
        public static string CHART_LEGENDE_NETZBEZUG {
            get {
                return ResourceManager.GetString("CHART_LEGENDE_NETZBEZUG", resourceCulture);
            }
        }
        
        public static string CHART_LEGENDE_NETZEINSPEISUNG {
            get {
                return ResourceManager.GetString("CHART_LEGENDE_NETZEINSPEISUNG", resourceCulture);
            }
        }
        
        public static string CHART_LEGENDE_PROFIL_LASTGANG {
            get {
                return ResourceManager.GetString("CHART_LEGENDE_PROFIL_LASTGANG", resourceCulture);
            }
        }
        
        public static string CHART_LEGENDE_PUFFER_ANDERE {
            get {
                return ResourceManager.GetString("CHART_LEGENDE_PUFFER_ANDERE", resourceCulture);
            }
        }
        
        public static string CHART_LEGENDE_PV_ABREGELUNG {
            get {
                return ResourceManager.GetString("CHART_LEGENDE_PV_ABREGELUNG", resourceCulture);
            }
        }
        
        public static string CHART_LEGENDE_PV_EINSPEISUNG {
            get {
                return ResourceManager.GetString("CHART_LEGENDE_PV_EINSPEISUNG", resourceCulture);
            }
        }
        
        public static string CHART_LEGENDE_REST_NACH_KESSEL {
            get {
                return ResourceManager.GetString("CHART_LEGENDE_REST_NACH_KESSEL", resourceCulture);
            }
        }
        
        public static string CHART_LEGENDE_SOLAR_DIREKT {
            get {
                return ResourceManager.GetString("CHART_LEGENDE_SOLAR_DIREKT", resourceCulture);
            }
        }
        
        public static string CHART_LEGENDE_SOLAR_SPEICHER {
            get {
                return ResourceManager.GetString("CHART_LEGENDE_SOLAR_SPEICHER", resourceCulture);
            }
        }
        
        public static string CHART_LEGENDE_SPANNE {
            get {
                return ResourceManager.GetString("CHART_LEGENDE_SPANNE", resourceCulture);
            }
        }
        
        public static string CHART_LEGENDE_SPANNE_REIHE {
            get {
                return ResourceManager.GetString("CHART_LEGENDE_SPANNE_REIHE", resourceCulture);
            }
        }
        
        public static string CHART_LEGENDE_SPEICHER_STANDBY {
            get {
                return ResourceManager.GetString("CHART_LEGENDE_SPEICHER_STANDBY", resourceCulture);
            }
        }
        
        public static string CHART_LEGENDE_SUMME_KAELTEBEDARF {
            get {
                return ResourceManager.GetString("CHART_LEGENDE_SUMME_KAELTEBEDARF", resourceCulture);
            }
        }
        
        public static string CHART_LEGENDE_SUMME_STROMVERBRAUCH {
            get {
                return ResourceManager.GetString("CHART_LEGENDE_SUMME_STROMVERBRAUCH", resourceCulture);
            }
        }
        
        public static string CHART_LEGENDE_SUMME_WAERMEBEDARF {
            get {
                return ResourceManager.GetString("CHART_LEGENDE_SUMME_WAERMEBEDARF", resourceCulture);
            }
        }
        
        public static string CHART_LEGENDE_SUMME_WAERMEERZEUGUNG {
            get {
                return ResourceManager.GetString("CHART_LEGENDE_SUMME_WAERMEERZEUGUNG", resourceCulture);
            }
        }
        
        public static string CHART_LEGENDE_UEBERSCHUSS {
            get {
                return ResourceManager.GetString("CHART_LEGENDE_UEBERSCHUSS", resourceCulture);
            }
        }
        
        public static string CHART_LEGENDE_WAERMEBEDARF {
            get {
                return ResourceManager.GetString("CHART_LEGENDE_WAERMEBEDARF", resourceCulture);
            }
        }
        
        public static string CHART_LEGENDE_WAERMEBEDARFSDECKUNG {
            get {
                return ResourceManager.GetString("CHART_LEGENDE_WAERMEBEDARFSDECKUNG", resourceCulture);
            }
        }
        
        public static string CHART_LEGENDE_WAERMEBEDARF_GESAMT {
            get {
                return ResourceManager.GetString("CHART_LEGENDE_WAERMEBEDARF_GESAMT", resourceCulture);
            }
        }
        
        public static string CHART_LEGENDE_WAERMEPRODUKTION {
            get {
                return ResourceManager.GetString("CHART_LEGENDE_WAERMEPRODUKTION", resourceCulture);
            }
        }
        
        public static string CHART_LEGENDE_WAERMEPRODUKTION_HEIZKESSEL {
            get {
                return ResourceManager.GetString("CHART_LEGENDE_WAERMEPRODUKTION_HEIZKESSEL", resourceCulture);
            }
        }
        
        public static string CHART_LEGENDE_WAERME_DECKUNGSLUECKE {
            get {
                return ResourceManager.GetString("CHART_LEGENDE_WAERME_DECKUNGSLUECKE", resourceCulture);
            }
        }
        
        public static string CHART_LEGENDE_WARMWASSERBEDARF {
            get {
                return ResourceManager.GetString("CHART_LEGENDE_WARMWASSERBEDARF", resourceCulture);
            }
        }
        
        public static string CHART_SEGMENT_HEIZSTAB {
            get {
                return ResourceManager.GetString("CHART_SEGMENT_HEIZSTAB", resourceCulture);
            }
        }
        
        public static string CHART_SEGMENT_REST {
            get {
                return ResourceManager.GetString("CHART_SEGMENT_REST", resourceCulture);
            }
        }
        
        public static string CHART_SEGMENT_RESTSTROM {
            get {
                return ResourceManager.GetString("CHART_SEGMENT_RESTSTROM", resourceCulture);
            }
        }
        
        public static string CHART_SEGMENT_RESTWAERME {
            get {
                return ResourceManager.GetString("CHART_SEGMENT_RESTWAERME", resourceCulture);
            }
        }
        
        public static string CHART_SEGMENT_SPEICHERENTLADUNG {
            get {
                return ResourceManager.GetString("CHART_SEGMENT_SPEICHERENTLADUNG", resourceCulture);
            }
        }
        
        public static string CHART_SEGMENT_SPITZENKESSEL {
            get {
                return ResourceManager.GetString("CHART_SEGMENT_SPITZENKESSEL", resourceCulture);
            }
        }
        
        public static string CHART_SERIE_AUSSENTEMPERATUR {
            get {
                return ResourceManager.GetString("CHART_SERIE_AUSSENTEMPERATUR", resourceCulture);
            }
        }
        
        public static string CHART_SERIE_QUELLTEMPERATUR {
            get {
                return ResourceManager.GetString("CHART_SERIE_QUELLTEMPERATUR", resourceCulture);
            }
        }
        
        public static string CHART_SERIE_QUELLTEMPERATUR_GERECHNET {
            get {
                return ResourceManager.GetString("CHART_SERIE_QUELLTEMPERATUR_GERECHNET", resourceCulture);
            }
        }
        
        public static string CHART_SERIE_QUELLTEMPERATUR_UNGESTOERT {
            get {
                return ResourceManager.GetString("CHART_SERIE_QUELLTEMPERATUR_UNGESTOERT", resourceCulture);
            }
        }
        
        public static string CHART_TITEL_DECKUNG_JE_BEDARFSART {
            get {
                return ResourceManager.GetString("CHART_TITEL_DECKUNG_JE_BEDARFSART", resourceCulture);
            }
        }
        
        public static string CHART_TITEL_KAELTELAST_JAHRESGANGLINIE {
            get {
                return ResourceManager.GetString("CHART_TITEL_KAELTELAST_JAHRESGANGLINIE", resourceCulture);
            }
        }
        
        public static string CHART_TITEL_KAELTEPRODUKTION_JAHRESGANGLINIE {
            get {
                return ResourceManager.GetString("CHART_TITEL_KAELTEPRODUKTION_JAHRESGANGLINIE", resourceCulture);
            }
        }
        
        public static string CHART_TITEL_LEISTUNG_UEBER_AUSSENTEMPERATUR {
            get {
                return ResourceManager.GetString("CHART_TITEL_LEISTUNG_UEBER_AUSSENTEMPERATUR", resourceCulture);
            }
        }
        
        public static string CHART_TITEL_PVERTRAG_JAHRESGANGLINIE {
            get {
                return ResourceManager.GetString("CHART_TITEL_PVERTRAG_JAHRESGANGLINIE", resourceCulture);
            }
        }
        
        public static string CHART_TITEL_SOLARERTRAG_JAHRESGANGLINIE {
            get {
                return ResourceManager.GetString("CHART_TITEL_SOLARERTRAG_JAHRESGANGLINIE", resourceCulture);
            }
        }
        
        public static string CHART_TITEL_SPEICHERTEMPERATUR {
            get {
                return ResourceManager.GetString("CHART_TITEL_SPEICHERTEMPERATUR", resourceCulture);
            }
        }
        
        public static string CHART_TITEL_STROMBEDARF_JAHRESGANGLINIE {
            get {
                return ResourceManager.GetString("CHART_TITEL_STROMBEDARF_JAHRESGANGLINIE", resourceCulture);
            }
        }
        
        public static string CHART_TITEL_STROMBEDARF_PV_JAHRESGANGLINIE {
            get {
                return ResourceManager.GetString("CHART_TITEL_STROMBEDARF_PV_JAHRESGANGLINIE", resourceCulture);
            }
        }
    }
}
