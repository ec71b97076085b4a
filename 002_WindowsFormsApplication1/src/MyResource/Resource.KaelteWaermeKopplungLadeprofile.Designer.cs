namespace WindowsFormsApplication1.MyResource {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde automatisch von der StronglyTypedResourceBuilder
    // generiert. Um Änderungen vorzunehmen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der Option /str erneut aus, oder erstellen Sie Ihr VS-Projekt neu.
    public partial class Resource {
        
        public static string KUE_TXT_BLEIBT_ALLES {
            get {
                return ResourceManager.GetString("KUE_TXT_BLEIBT_ALLES", resourceCulture);
            }
        }
        
        public static string KUE_TXT_EIGENES_PROFIL {
            get {
                return ResourceManager.GetString("KUE_TXT_EIGENES_PROFIL", resourceCulture);
            }
        }
        
        public static string KUE_TXT_FERIEN_BLEIBEN {
            get {
                return ResourceManager.GetString("KUE_TXT_FERIEN_BLEIBEN", resourceCulture);
            }
        }
        
        public static string KUE_TXT_FERIEN_HINWEIS {
            get {
                return ResourceManager.GetString("KUE_TXT_FERIEN_HINWEIS", resourceCulture);
            }
        }
        
        public static string KUE_TXT_FUSS {
            get {
                return ResourceManager.GetString("KUE_TXT_FUSS", resourceCulture);
            }
        }
        
        public static string KUE_TXT_GESPERRT {
            get {
                return ResourceManager.GetString("KUE_TXT_GESPERRT", resourceCulture);
            }
        }
        
        public static string KUE_TXT_KALENDER_ABGELEITET {
            get {
                return ResourceManager.GetString("KUE_TXT_KALENDER_ABGELEITET", resourceCulture);
            }
        }
        
        public static string KUE_TXT_KALENDER_ANGELEGT {
            get {
                return ResourceManager.GetString("KUE_TXT_KALENDER_ANGELEGT", resourceCulture);
            }
        }
        
        public static string KUE_TXT_LEER {
            get {
                return ResourceManager.GetString("KUE_TXT_LEER", resourceCulture);
            }
        }
        
        public static string KUE_TXT_NACHTZEILE_BLEIBT {
            get {
                return ResourceManager.GetString("KUE_TXT_NACHTZEILE_BLEIBT", resourceCulture);
            }
        }
        
        public static string KUE_TXT_NENNWERT_SAISON {
            get {
                return ResourceManager.GetString("KUE_TXT_NENNWERT_SAISON", resourceCulture);
            }
        }
        
        public static string KUE_TXT_NEUES_PROFIL {
            get {
                return ResourceManager.GetString("KUE_TXT_NEUES_PROFIL", resourceCulture);
            }
        }
        
        public static string KUE_TXT_NICHTS_GESCHRIEBEN {
            get {
                return ResourceManager.GetString("KUE_TXT_NICHTS_GESCHRIEBEN", resourceCulture);
            }
        }
        
        public static string KUE_TXT_PROFIL {
            get {
                return ResourceManager.GetString("KUE_TXT_PROFIL", resourceCulture);
            }
        }
        
        public static string KUE_TXT_PROFIL_NEU_HINWEIS {
            get {
                return ResourceManager.GetString("KUE_TXT_PROFIL_NEU_HINWEIS", resourceCulture);
            }
        }
        
        public static string KUE_TXT_PROFIL_SCHREIBEN {
            get {
                return ResourceManager.GetString("KUE_TXT_PROFIL_SCHREIBEN", resourceCulture);
            }
        }
        
        public static string KUE_TXT_QUELLE_KURZ {
            get {
                return ResourceManager.GetString("KUE_TXT_QUELLE_KURZ", resourceCulture);
            }
        }
        
        public static string KUE_TXT_QUELLE_KURZ_PROFIL {
            get {
                return ResourceManager.GetString("KUE_TXT_QUELLE_KURZ_PROFIL", resourceCulture);
            }
        }
        
        public static string KUE_TXT_QUELLE_WERTE {
            get {
                return ResourceManager.GetString("KUE_TXT_QUELLE_WERTE", resourceCulture);
            }
        }
        
        public static string KUE_TXT_RUECKNAHME {
            get {
                return ResourceManager.GetString("KUE_TXT_RUECKNAHME", resourceCulture);
            }
        }
        
        public static string KUE_TXT_SUMME {
            get {
                return ResourceManager.GetString("KUE_TXT_SUMME", resourceCulture);
            }
        }
        
        public static string KUE_TXT_WIE_SA {
            get {
                return ResourceManager.GetString("KUE_TXT_WIE_SA", resourceCulture);
            }
        }
        
        public static string KUE_TXT_ZONE {
            get {
                return ResourceManager.GetString("KUE_TXT_ZONE", resourceCulture);
            }
        }
        
        public static string KUE_UNTERTITEL {
            get {
                return ResourceManager.GetString("KUE_UNTERTITEL", resourceCulture);
            }
        }
        
        public static string KUE_WEG_GERAETE_PERSONEN {
            get {
                return ResourceManager.GetString("KUE_WEG_GERAETE_PERSONEN", resourceCulture);
            }
        }
        
        public static string KUE_WEG_GLEICH {
            get {
                return ResourceManager.GetString("KUE_WEG_GLEICH", resourceCulture);
            }
        }
        
        public static string KUE_WEG_HEIZEN_KUEHLEN {
            get {
                return ResourceManager.GetString("KUE_WEG_HEIZEN_KUEHLEN", resourceCulture);
            }
        }
        
        public static string KUE_WEG_KUEHLEN_HEIZEN {
            get {
                return ResourceManager.GetString("KUE_WEG_KUEHLEN_HEIZEN", resourceCulture);
            }
        }
        
        public static string KUE_WEG_NUR_STRUKTUR {
            get {
                return ResourceManager.GetString("KUE_WEG_NUR_STRUKTUR", resourceCulture);
            }
        }
        
        public static string KUE_WEG_ZEITSTRUKTUR {
            get {
                return ResourceManager.GetString("KUE_WEG_ZEITSTRUKTUR", resourceCulture);
            }
        }
        
        public static string KVUE_GLEICHE_QUELLE {
            get {
                return ResourceManager.GetString("KVUE_GLEICHE_QUELLE", resourceCulture);
            }
        }
        
        public static string KVUE_KEINE_AUSWAHL {
            get {
                return ResourceManager.GetString("KVUE_KEINE_AUSWAHL", resourceCulture);
            }
        }
        
        public static string KVUE_KOPIE_ERGEBNIS {
            get {
                return ResourceManager.GetString("KVUE_KOPIE_ERGEBNIS", resourceCulture);
            }
        }
        
        public static string KVUE_LEXIKON_NICHT_ANLEGBAR {
            get {
                return ResourceManager.GetString("KVUE_LEXIKON_NICHT_ANLEGBAR", resourceCulture);
            }
        }
        
        public static string KVUE_VORLAGE_ERGEBNIS {
            get {
                return ResourceManager.GetString("KVUE_VORLAGE_ERGEBNIS", resourceCulture);
            }
        }
        
        public static string KVUE_ZEILE_NICHT_ANLEGBAR {
            get {
                return ResourceManager.GetString("KVUE_ZEILE_NICHT_ANLEGBAR", resourceCulture);
            }
        }
        
        public static string KVUE_ZEILE_NICHT_KOPIERBAR {
            get {
                return ResourceManager.GetString("KVUE_ZEILE_NICHT_KOPIERBAR", resourceCulture);
            }
        }
        
        public static string KVUE_ZUSATZ_NICHT_SCHREIBBAR {
            get {
                return ResourceManager.GetString("KVUE_ZUSATZ_NICHT_SCHREIBBAR", resourceCulture);
            }
        }
        
        public static string KWN_MSG_FUEHRUNG_UNBEKANNT {
            get {
                return ResourceManager.GetString("KWN_MSG_FUEHRUNG_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string KWN_MSG_FUEHRUNG_WAERME_UNZULAESSIG {
            get {
                return ResourceManager.GetString("KWN_MSG_FUEHRUNG_WAERME_UNZULAESSIG", resourceCulture);
            }
        }
        
        public static string KWN_MSG_GRAEDIGKEIT_UNGUELTIG {
            get {
                return ResourceManager.GetString("KWN_MSG_GRAEDIGKEIT_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string KWN_MSG_KAELTEZIEL_UNGUELTIG {
            get {
                return ResourceManager.GetString("KWN_MSG_KAELTEZIEL_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string KWN_MSG_KOND_VORLAUF_UNGUELTIG {
            get {
                return ResourceManager.GetString("KWN_MSG_KOND_VORLAUF_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string KWN_MSG_LUFTWASSER_UNVERTRAEGLICH {
            get {
                return ResourceManager.GetString("KWN_MSG_LUFTWASSER_UNVERTRAEGLICH", resourceCulture);
            }
        }
        
        public static string KWN_MSG_LUFT_UNVERTRAEGLICH {
            get {
                return ResourceManager.GetString("KWN_MSG_LUFT_UNVERTRAEGLICH", resourceCulture);
            }
        }
        
        public static string KWN_MSG_SCHEMA_FEHLT {
            get {
                return ResourceManager.GetString("KWN_MSG_SCHEMA_FEHLT", resourceCulture);
            }
        }
        
        public static string KWN_MSG_WAERMEZIEL_UNGUELTIG {
            get {
                return ResourceManager.GetString("KWN_MSG_WAERMEZIEL_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string KWN_MSG_WAERME_UEBERSCHUSS_UNBEKANNT {
            get {
                return ResourceManager.GetString("KWN_MSG_WAERME_UEBERSCHUSS_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string KWN_MSG_WP_ANLAGE_FEHLT {
            get {
                return ResourceManager.GetString("KWN_MSG_WP_ANLAGE_FEHLT", resourceCulture);
            }
        }
        
        public static string KWN_MSG_WP_QUELLE_OHNE_ERDSONDE {
            get {
                return ResourceManager.GetString("KWN_MSG_WP_QUELLE_OHNE_ERDSONDE", resourceCulture);
            }
        }
        
        public static string KWN_MSG_WP_QUELLSPEICHER {
            get {
                return ResourceManager.GetString("KWN_MSG_WP_QUELLSPEICHER", resourceCulture);
            }
        }
        
        public static string KWN_MSG_WP_WAERME_OHNE_QUELLE {
            get {
                return ResourceManager.GetString("KWN_MSG_WP_WAERME_OHNE_QUELLE", resourceCulture);
            }
        }
        
        public static string KWN_MSG_WRG_GRENZLEISTUNGSZAHL_UNGUELTIG {
            get {
                return ResourceManager.GetString("KWN_MSG_WRG_GRENZLEISTUNGSZAHL_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string KWN_MSG_WRG_HOCHDRUCK_UNGUELTIG {
            get {
                return ResourceManager.GetString("KWN_MSG_WRG_HOCHDRUCK_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string KWN_MSG_WRG_LEISTUNG_UNGUELTIG {
            get {
                return ResourceManager.GetString("KWN_MSG_WRG_LEISTUNG_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string KWN_MSG_ZIELE_NICHT_GESPEICHERT {
            get {
                return ResourceManager.GetString("KWN_MSG_ZIELE_NICHT_GESPEICHERT", resourceCulture);
            }
        }
        
        public static string KWN_MSG_ZIELE_UNVOLLSTAENDIG {
            get {
                return ResourceManager.GetString("KWN_MSG_ZIELE_UNVOLLSTAENDIG", resourceCulture);
            }
        }
        
        public static string KWN_MSG_ZIEL_DOPPELT {
            get {
                return ResourceManager.GetString("KWN_MSG_ZIEL_DOPPELT", resourceCulture);
            }
        }
        
        public static string KWN_SIM_ABGELEHNT {
            get {
                return ResourceManager.GetString("KWN_SIM_ABGELEHNT", resourceCulture);
            }
        }
        
        public static string KWN_SIM_AK3_GEBAEUDESENKE {
            get {
                return ResourceManager.GetString("KWN_SIM_AK3_GEBAEUDESENKE", resourceCulture);
            }
        }
        
        public static string KWN_SIM_AK3_WAERMEPUMPE {
            get {
                return ResourceManager.GetString("KWN_SIM_AK3_WAERMEPUMPE", resourceCulture);
            }
        }
        
        public static string KWN_SIM_BETRIEB {
            get {
                return ResourceManager.GetString("KWN_SIM_BETRIEB", resourceCulture);
            }
        }
        
        public static string KWN_SIM_KOPPLUNGSPROBE {
            get {
                return ResourceManager.GetString("KWN_SIM_KOPPLUNGSPROBE", resourceCulture);
            }
        }
        
        public static string KWN_SIM_OHNE_KAELTE {
            get {
                return ResourceManager.GetString("KWN_SIM_OHNE_KAELTE", resourceCulture);
            }
        }
        
        public static string KWN_SIM_OHNE_PROZESSKAELTE {
            get {
                return ResourceManager.GetString("KWN_SIM_OHNE_PROZESSKAELTE", resourceCulture);
            }
        }
        
        public static string KWN_SIM_OHNE_QUELLE {
            get {
                return ResourceManager.GetString("KWN_SIM_OHNE_QUELLE", resourceCulture);
            }
        }
        
        public static string KWN_SIM_OHNE_TEMPERATUR {
            get {
                return ResourceManager.GetString("KWN_SIM_OHNE_TEMPERATUR", resourceCulture);
            }
        }
        
        public static string KWN_SIM_PROZESS_KALTWASSER {
            get {
                return ResourceManager.GetString("KWN_SIM_PROZESS_KALTWASSER", resourceCulture);
            }
        }
        
        public static string KWN_SIM_PROZESS_RUECKFALL {
            get {
                return ResourceManager.GetString("KWN_SIM_PROZESS_RUECKFALL", resourceCulture);
            }
        }
        
        public static string KWN_SIM_QUELLE_HEIZUNG {
            get {
                return ResourceManager.GetString("KWN_SIM_QUELLE_HEIZUNG", resourceCulture);
            }
        }
        
        public static string KWN_SIM_QUELLE_PROZESS {
            get {
                return ResourceManager.GetString("KWN_SIM_QUELLE_PROZESS", resourceCulture);
            }
        }
        
        public static string KWN_SIM_QUELLE_WARMWASSER {
            get {
                return ResourceManager.GetString("KWN_SIM_QUELLE_WARMWASSER", resourceCulture);
            }
        }
        
        public static string KWN_SIM_R744 {
            get {
                return ResourceManager.GetString("KWN_SIM_R744", resourceCulture);
            }
        }
        
        public static string KWN_SIM_R744_WRG_BETRIEB {
            get {
                return ResourceManager.GetString("KWN_SIM_R744_WRG_BETRIEB", resourceCulture);
            }
        }
        
        public static string KWN_SIM_SPEICHER_BETRIEB {
            get {
                return ResourceManager.GetString("KWN_SIM_SPEICHER_BETRIEB", resourceCulture);
            }
        }
        
        public static string KWN_SIM_SPEICHER_KAELTE_ABGELEHNT {
            get {
                return ResourceManager.GetString("KWN_SIM_SPEICHER_KAELTE_ABGELEHNT", resourceCulture);
            }
        }
        
        public static string KWN_SIM_SPEICHER_KAELTE_BETRIEB {
            get {
                return ResourceManager.GetString("KWN_SIM_SPEICHER_KAELTE_BETRIEB", resourceCulture);
            }
        }
        
        public static string KWN_SIM_SPEICHER_KAELTE_GRUND_LADER {
            get {
                return ResourceManager.GetString("KWN_SIM_SPEICHER_KAELTE_GRUND_LADER", resourceCulture);
            }
        }
        
        public static string KWN_SIM_SPEICHER_KAELTE_GRUND_MEHRDEUTIG {
            get {
                return ResourceManager.GetString("KWN_SIM_SPEICHER_KAELTE_GRUND_MEHRDEUTIG", resourceCulture);
            }
        }
        
        public static string KWN_SIM_SPEICHER_KAELTE_SPAETER {
            get {
                return ResourceManager.GetString("KWN_SIM_SPEICHER_KAELTE_SPAETER", resourceCulture);
            }
        }
        
        public static string KWN_SIM_SPEICHER_MEHRDEUTIG {
            get {
                return ResourceManager.GetString("KWN_SIM_SPEICHER_MEHRDEUTIG", resourceCulture);
            }
        }
        
        public static string KWN_SIM_WP_AN_AUSSENLUFT {
            get {
                return ResourceManager.GetString("KWN_SIM_WP_AN_AUSSENLUFT", resourceCulture);
            }
        }
        
        public static string KWN_SIM_WP_AN_QUELLE {
            get {
                return ResourceManager.GetString("KWN_SIM_WP_AN_QUELLE", resourceCulture);
            }
        }
        
        public static string KWN_SIM_WP_KAELTEGEFUEHRT_BEGRENZT {
            get {
                return ResourceManager.GetString("KWN_SIM_WP_KAELTEGEFUEHRT_BEGRENZT", resourceCulture);
            }
        }
        
        public static string KWN_SIM_WP_KAELTEGEFUEHRT_OHNE_QUELLE {
            get {
                return ResourceManager.GetString("KWN_SIM_WP_KAELTEGEFUEHRT_OHNE_QUELLE", resourceCulture);
            }
        }
        
        public static string KWN_SIM_WP_OHNE_KENNLINIE {
            get {
                return ResourceManager.GetString("KWN_SIM_WP_OHNE_KENNLINIE", resourceCulture);
            }
        }
        
        public static string KWN_SIM_WP_OHNE_KUEHLVORLAUF {
            get {
                return ResourceManager.GetString("KWN_SIM_WP_OHNE_KUEHLVORLAUF", resourceCulture);
            }
        }
        
        public static string KWN_SIM_WP_QUELLE_AUSSENLUFT {
            get {
                return ResourceManager.GetString("KWN_SIM_WP_QUELLE_AUSSENLUFT", resourceCulture);
            }
        }
        
        public static string KWN_SIM_WP_QUELLE_ERDSONDE {
            get {
                return ResourceManager.GetString("KWN_SIM_WP_QUELLE_ERDSONDE", resourceCulture);
            }
        }
        
        public static string KWN_SIM_WP_QUELLE_WAERMEQUELLE {
            get {
                return ResourceManager.GetString("KWN_SIM_WP_QUELLE_WAERMEQUELLE", resourceCulture);
            }
        }
        
        public static string KWN_SIM_WP_REGENERATION {
            get {
                return ResourceManager.GetString("KWN_SIM_WP_REGENERATION", resourceCulture);
            }
        }
        
        public static string KWN_SIM_WP_SPERRMASKE {
            get {
                return ResourceManager.GetString("KWN_SIM_WP_SPERRMASKE", resourceCulture);
            }
        }
        
        public static string KWN_SIM_WP_UMWELT {
            get {
                return ResourceManager.GetString("KWN_SIM_WP_UMWELT", resourceCulture);
            }
        }
        
        public static string KWN_SIM_WP_WAERMEGEFUEHRT_BEGRENZT {
            get {
                return ResourceManager.GetString("KWN_SIM_WP_WAERMEGEFUEHRT_BEGRENZT", resourceCulture);
            }
        }
        
        public static string KWN_SIM_WP_WAERMEGEFUEHRT_LUFT_BEGRENZT {
            get {
                return ResourceManager.GetString("KWN_SIM_WP_WAERMEGEFUEHRT_LUFT_BEGRENZT", resourceCulture);
            }
        }
        
        public static string KWN_SIM_WP_WAERMEGEFUEHRT_OHNE_ERDSONDE {
            get {
                return ResourceManager.GetString("KWN_SIM_WP_WAERMEGEFUEHRT_OHNE_ERDSONDE", resourceCulture);
            }
        }
        
        public static string KWN_SIM_ZIEL_AUSGEFALLEN {
            get {
                return ResourceManager.GetString("KWN_SIM_ZIEL_AUSGEFALLEN", resourceCulture);
            }
        }
        
        public static string KWN_SIM_ZIEL_STUNDEN {
            get {
                return ResourceManager.GetString("KWN_SIM_ZIEL_STUNDEN", resourceCulture);
            }
        }
        
        public static string KWS_MSG_AK3 {
            get {
                return ResourceManager.GetString("KWS_MSG_AK3", resourceCulture);
            }
        }
        
        public static string KWS_MSG_FENSTER {
            get {
                return ResourceManager.GetString("KWS_MSG_FENSTER", resourceCulture);
            }
        }
        
        public static string KWS_MSG_KEINE_WP {
            get {
                return ResourceManager.GetString("KWS_MSG_KEINE_WP", resourceCulture);
            }
        }
        
        public static string KWS_MSG_LUFTWASSER {
            get {
                return ResourceManager.GetString("KWS_MSG_LUFTWASSER", resourceCulture);
            }
        }
        
        public static string KWS_MSG_MEHRERE {
            get {
                return ResourceManager.GetString("KWS_MSG_MEHRERE", resourceCulture);
            }
        }
        
        public static string KWS_MSG_NICHT_KAELTE {
            get {
                return ResourceManager.GetString("KWS_MSG_NICHT_KAELTE", resourceCulture);
            }
        }
        
        public static string KWS_MSG_PAAR_FEHLT {
            get {
                return ResourceManager.GetString("KWS_MSG_PAAR_FEHLT", resourceCulture);
            }
        }
        
        public static string KWS_MSG_REGENERATION {
            get {
                return ResourceManager.GetString("KWS_MSG_REGENERATION", resourceCulture);
            }
        }
        
        public static string KWS_MSG_ZWEITE_QUELLE {
            get {
                return ResourceManager.GetString("KWS_MSG_ZWEITE_QUELLE", resourceCulture);
            }
        }
        
        public static string KWS_SIM_ABGELEHNT {
            get {
                return ResourceManager.GetString("KWS_SIM_ABGELEHNT", resourceCulture);
            }
        }
        
        public static string KWS_SIM_BEREITSCHAFT {
            get {
                return ResourceManager.GetString("KWS_SIM_BEREITSCHAFT", resourceCulture);
            }
        }
        
        public static string KWS_SIM_BETRIEB {
            get {
                return ResourceManager.GetString("KWS_SIM_BETRIEB", resourceCulture);
            }
        }
        
        public static string KWS_SIM_BINDUNG_DEZENTRAL {
            get {
                return ResourceManager.GetString("KWS_SIM_BINDUNG_DEZENTRAL", resourceCulture);
            }
        }
        
        public static string KWS_SIM_LADEWUNSCH {
            get {
                return ResourceManager.GetString("KWS_SIM_LADEWUNSCH", resourceCulture);
            }
        }
        
        public static string KWS_SIM_LADEWUNSCH_OHNE_PUFFER {
            get {
                return ResourceManager.GetString("KWS_SIM_LADEWUNSCH_OHNE_PUFFER", resourceCulture);
            }
        }
        
        public static string KWS_SIM_OHNE_BINDUNG {
            get {
                return ResourceManager.GetString("KWS_SIM_OHNE_BINDUNG", resourceCulture);
            }
        }
        
        public static string KWS_SIM_OHNE_KAELTE {
            get {
                return ResourceManager.GetString("KWS_SIM_OHNE_KAELTE", resourceCulture);
            }
        }
        
        public static string KWS_SIM_OHNE_PROZESS {
            get {
                return ResourceManager.GetString("KWS_SIM_OHNE_PROZESS", resourceCulture);
            }
        }
        
        public static string KWS_SIM_RANDWEG {
            get {
                return ResourceManager.GetString("KWS_SIM_RANDWEG", resourceCulture);
            }
        }
        
        public static string LAD_ALS_VORLAGE_HILFE {
            get {
                return ResourceManager.GetString("LAD_ALS_VORLAGE_HILFE", resourceCulture);
            }
        }
        
        public static string LAD_AMPEL_FEHLER {
            get {
                return ResourceManager.GetString("LAD_AMPEL_FEHLER", resourceCulture);
            }
        }
        
        public static string LAD_AMPEL_HINWEIS {
            get {
                return ResourceManager.GetString("LAD_AMPEL_HINWEIS", resourceCulture);
            }
        }
        
        public static string LAD_AMPEL_OK {
            get {
                return ResourceManager.GetString("LAD_AMPEL_OK", resourceCulture);
            }
        }
        
        public static string LAD_ANZAHL {
            get {
                return ResourceManager.GetString("LAD_ANZAHL", resourceCulture);
            }
        }
        
        public static string LAD_ANZAHL_HILFE {
            get {
                return ResourceManager.GetString("LAD_ANZAHL_HILFE", resourceCulture);
            }
        }
        
        public static string LAD_BALKEN_BEZEICHNUNG {
            get {
                return ResourceManager.GetString("LAD_BALKEN_BEZEICHNUNG", resourceCulture);
            }
        }
        
        public static string LAD_ERG_ABFAHRTEN_VON {
            get {
                return ResourceManager.GetString("LAD_ERG_ABFAHRTEN_VON", resourceCulture);
            }
        }
        
        public static string LAD_ERG_EINHEIT_PROZENTPUNKTE {
            get {
                return ResourceManager.GetString("LAD_ERG_EINHEIT_PROZENTPUNKTE", resourceCulture);
            }
        }
        
        public static string LAD_ERG_GRP_LADEGRUPPE {
            get {
                return ResourceManager.GetString("LAD_ERG_GRP_LADEGRUPPE", resourceCulture);
            }
        }
        
        public static string LAD_ERG_GRP_LADEN {
            get {
                return ResourceManager.GetString("LAD_ERG_GRP_LADEN", resourceCulture);
            }
        }
        
        public static string LAD_ERG_LBL_ABFAHRTEN_UNTER_ZIEL {
            get {
                return ResourceManager.GetString("LAD_ERG_LBL_ABFAHRTEN_UNTER_ZIEL", resourceCulture);
            }
        }
        
        public static string LAD_ERG_LBL_FREMDLADUNG {
            get {
                return ResourceManager.GetString("LAD_ERG_LBL_FREMDLADUNG", resourceCulture);
            }
        }
        
        public static string LAD_ERG_LBL_GEWINN {
            get {
                return ResourceManager.GetString("LAD_ERG_LBL_GEWINN", resourceCulture);
            }
        }
        
        public static string LAD_ERG_LBL_LADEENERGIE {
            get {
                return ResourceManager.GetString("LAD_ERG_LBL_LADEENERGIE", resourceCulture);
            }
        }
        
        public static string LAD_ERG_LBL_NETZ_PLAN {
            get {
                return ResourceManager.GetString("LAD_ERG_LBL_NETZ_PLAN", resourceCulture);
            }
        }
        
        public static string LAD_ERG_LBL_NETZ_RUECKFALL {
            get {
                return ResourceManager.GetString("LAD_ERG_LBL_NETZ_RUECKFALL", resourceCulture);
            }
        }
        
        public static string LAD_ERG_LBL_NETZ_SOFORT {
            get {
                return ResourceManager.GetString("LAD_ERG_LBL_NETZ_SOFORT", resourceCulture);
            }
        }
        
        public static string LAD_ERG_LBL_PV_ANTEIL {
            get {
                return ResourceManager.GetString("LAD_ERG_LBL_PV_ANTEIL", resourceCulture);
            }
        }
        
        public static string LAD_ERG_REIHE_LADUNG {
            get {
                return ResourceManager.GetString("LAD_ERG_REIHE_LADUNG", resourceCulture);
            }
        }
        
        public static string LAD_ERG_REIHE_LADUNG_BHKW {
            get {
                return ResourceManager.GetString("LAD_ERG_REIHE_LADUNG_BHKW", resourceCulture);
            }
        }
        
        public static string LAD_ERG_REIHE_LADUNG_NETZ {
            get {
                return ResourceManager.GetString("LAD_ERG_REIHE_LADUNG_NETZ", resourceCulture);
            }
        }
        
        public static string LAD_ERG_REIHE_LADUNG_PV {
            get {
                return ResourceManager.GetString("LAD_ERG_REIHE_LADUNG_PV", resourceCulture);
            }
        }
        
        public static string LAD_FAHRLEISTUNG {
            get {
                return ResourceManager.GetString("LAD_FAHRLEISTUNG", resourceCulture);
            }
        }
        
        public static string LAD_FAHRLEISTUNG_HILFE {
            get {
                return ResourceManager.GetString("LAD_FAHRLEISTUNG_HILFE", resourceCulture);
            }
        }
        
        public static string LAD_FEHLER_SUMME_SCHREIBEN {
            get {
                return ResourceManager.GetString("LAD_FEHLER_SUMME_SCHREIBEN", resourceCulture);
            }
        }
        
        public static string LAD_FEIERTAG_WIE_SONNTAG {
            get {
                return ResourceManager.GetString("LAD_FEIERTAG_WIE_SONNTAG", resourceCulture);
            }
        }
        
        public static string LAD_FERIEN_WIE_SONNTAG {
            get {
                return ResourceManager.GetString("LAD_FERIEN_WIE_SONNTAG", resourceCulture);
            }
        }
        
        public static string LAD_FOLGE {
            get {
                return ResourceManager.GetString("LAD_FOLGE", resourceCulture);
            }
        }
        
        public static string LAD_FRAGE_STANDZEITEN_ERSETZEN {
            get {
                return ResourceManager.GetString("LAD_FRAGE_STANDZEITEN_ERSETZEN", resourceCulture);
            }
        }
        
        public static string LAD_GRENZPROFIL_HILFE {
            get {
                return ResourceManager.GetString("LAD_GRENZPROFIL_HILFE", resourceCulture);
            }
        }
        
        public static string LAD_GRENZ_LEGENDE {
            get {
                return ResourceManager.GetString("LAD_GRENZ_LEGENDE", resourceCulture);
            }
        }
        
        public static string LAD_GRENZ_LEGENDE_SPERRE {
            get {
                return ResourceManager.GetString("LAD_GRENZ_LEGENDE_SPERRE", resourceCulture);
            }
        }
        
        public static string LAD_GRENZ_WOCHE_BEZEICHNUNG {
            get {
                return ResourceManager.GetString("LAD_GRENZ_WOCHE_BEZEICHNUNG", resourceCulture);
            }
        }
        
        public static string LAD_GRUPPE_BEZEICHNUNG {
            get {
                return ResourceManager.GetString("LAD_GRUPPE_BEZEICHNUNG", resourceCulture);
            }
        }
        
        public static string LAD_GRUPPE_FAHRLEISTUNG {
            get {
                return ResourceManager.GetString("LAD_GRUPPE_FAHRLEISTUNG", resourceCulture);
            }
        }
        
        public static string LAD_GRUPPE_FAHRZEUGE {
            get {
                return ResourceManager.GetString("LAD_GRUPPE_FAHRZEUGE", resourceCulture);
            }
        }
        
        public static string LAD_GRUPPE_GRENZPROFIL {
            get {
                return ResourceManager.GetString("LAD_GRUPPE_GRENZPROFIL", resourceCulture);
            }
        }
        
        public static string LAD_GRUPPE_KALENDER {
            get {
                return ResourceManager.GetString("LAD_GRUPPE_KALENDER", resourceCulture);
            }
        }
        
        public static string LAD_GRUPPE_KENNZAHLEN {
            get {
                return ResourceManager.GetString("LAD_GRUPPE_KENNZAHLEN", resourceCulture);
            }
        }
        
        public static string LAD_GRUPPE_LADEMODUS {
            get {
                return ResourceManager.GetString("LAD_GRUPPE_LADEMODUS", resourceCulture);
            }
        }
        
        public static string LAD_GRUPPE_LADEPUNKT {
            get {
                return ResourceManager.GetString("LAD_GRUPPE_LADEPUNKT", resourceCulture);
            }
        }
        
        public static string LAD_GRUPPE_LADESTAENDE {
            get {
                return ResourceManager.GetString("LAD_GRUPPE_LADESTAENDE", resourceCulture);
            }
        }
        
        public static string LAD_GRUPPE_MONATE {
            get {
                return ResourceManager.GetString("LAD_GRUPPE_MONATE", resourceCulture);
            }
        }
        
        public static string LAD_GRUPPE_PRUEFUNG {
            get {
                return ResourceManager.GetString("LAD_GRUPPE_PRUEFUNG", resourceCulture);
            }
        }
        
        public static string LAD_GRUPPE_QUELLEN {
            get {
                return ResourceManager.GetString("LAD_GRUPPE_QUELLEN", resourceCulture);
            }
        }
        
        public static string LAD_GRUPPE_STANDZEITWOCHE {
            get {
                return ResourceManager.GetString("LAD_GRUPPE_STANDZEITWOCHE", resourceCulture);
            }
        }
    }
}
