namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {
        public static string BV_GRUND_BILD_OHNE_DATEN {
            get {
                return ResourceManager.GetString("BV_GRUND_BILD_OHNE_DATEN", resourceCulture);
            }
        }
        
        public static string BV_GRUND_ERZEUGER_FEHLT {
            get {
                return ResourceManager.GetString("BV_GRUND_ERZEUGER_FEHLT", resourceCulture);
            }
        }
        
        public static string BV_GRUND_IST_STAMM {
            get {
                return ResourceManager.GetString("BV_GRUND_IST_STAMM", resourceCulture);
            }
        }
        
        public static string BV_GRUND_KEINE_BIVALENZ {
            get {
                return ResourceManager.GetString("BV_GRUND_KEINE_BIVALENZ", resourceCulture);
            }
        }
        
        public static string BV_GRUND_KEINE_KM_TEILLAST {
            get {
                return ResourceManager.GetString("BV_GRUND_KEINE_KM_TEILLAST", resourceCulture);
            }
        }
        
        public static string BV_GRUND_KEINE_KOPPLUNG {
            get {
                return ResourceManager.GetString("BV_GRUND_KEINE_KOPPLUNG", resourceCulture);
            }
        }
        
        public static string BV_GRUND_KEINE_LEITVERSION {
            get {
                return ResourceManager.GetString("BV_GRUND_KEINE_LEITVERSION", resourceCulture);
            }
        }
        
        public static string BV_GRUND_KEINE_PROJEKTDATEN {
            get {
                return ResourceManager.GetString("BV_GRUND_KEINE_PROJEKTDATEN", resourceCulture);
            }
        }
        
        public static string BV_GRUND_KEINE_PUFFERAUSLEGUNG {
            get {
                return ResourceManager.GetString("BV_GRUND_KEINE_PUFFERAUSLEGUNG", resourceCulture);
            }
        }
        
        public static string BV_GRUND_KEINE_R744 {
            get {
                return ResourceManager.GetString("BV_GRUND_KEINE_R744", resourceCulture);
            }
        }
        
        public static string BV_GRUND_KEINE_SOLARTHERMIE {
            get {
                return ResourceManager.GetString("BV_GRUND_KEINE_SOLARTHERMIE", resourceCulture);
            }
        }
        
        public static string BV_GRUND_KEINE_SORPTION {
            get {
                return ResourceManager.GetString("BV_GRUND_KEINE_SORPTION", resourceCulture);
            }
        }
        
        public static string BV_GRUND_KEINE_SPEICHERAMORTISATION {
            get {
                return ResourceManager.GetString("BV_GRUND_KEINE_SPEICHERAMORTISATION", resourceCulture);
            }
        }
        
        public static string BV_GRUND_KEINE_WIRTSCHAFTLICHKEIT {
            get {
                return ResourceManager.GetString("BV_GRUND_KEINE_WIRTSCHAFTLICHKEIT", resourceCulture);
            }
        }
        
        public static string BV_GRUND_KEINE_WPR744 {
            get {
                return ResourceManager.GetString("BV_GRUND_KEINE_WPR744", resourceCulture);
            }
        }
        
        public static string BV_GRUND_KEINE_ZEITREIHEN {
            get {
                return ResourceManager.GetString("BV_GRUND_KEINE_ZEITREIHEN", resourceCulture);
            }
        }
        
        public static string BV_GRUND_KEIN_DELTA {
            get {
                return ResourceManager.GetString("BV_GRUND_KEIN_DELTA", resourceCulture);
            }
        }
        
        public static string BV_GRUND_KEIN_ERGEBNIS {
            get {
                return ResourceManager.GetString("BV_GRUND_KEIN_ERGEBNIS", resourceCulture);
            }
        }
        
        public static string BV_GRUND_KEIN_GEBAEUDE {
            get {
                return ResourceManager.GetString("BV_GRUND_KEIN_GEBAEUDE", resourceCulture);
            }
        }
        
        public static string BV_GRUND_KEIN_HEIZKESSEL {
            get {
                return ResourceManager.GetString("BV_GRUND_KEIN_HEIZKESSEL", resourceCulture);
            }
        }
        
        public static string BV_GRUND_KEIN_LOGO {
            get {
                return ResourceManager.GetString("BV_GRUND_KEIN_LOGO", resourceCulture);
            }
        }
        
        public static string BV_GRUND_KEIN_PAAR {
            get {
                return ResourceManager.GetString("BV_GRUND_KEIN_PAAR", resourceCulture);
            }
        }
        
        public static string BV_GRUND_KEIN_RISIKO {
            get {
                return ResourceManager.GetString("BV_GRUND_KEIN_RISIKO", resourceCulture);
            }
        }
        
        public static string BV_GRUND_KEIN_SPEICHERLAUF {
            get {
                return ResourceManager.GetString("BV_GRUND_KEIN_SPEICHERLAUF", resourceCulture);
            }
        }
        
        public static string BV_GRUND_KEIN_STAMM {
            get {
                return ResourceManager.GetString("BV_GRUND_KEIN_STAMM", resourceCulture);
            }
        }
        
        public static string BV_GRUND_KEIN_STAND {
            get {
                return ResourceManager.GetString("BV_GRUND_KEIN_STAND", resourceCulture);
            }
        }
        
        public static string BV_GRUND_KEIN_VDI6007 {
            get {
                return ResourceManager.GetString("BV_GRUND_KEIN_VDI6007", resourceCulture);
            }
        }
        
        public static string BV_GRUND_KEIN_VERLAUF {
            get {
                return ResourceManager.GetString("BV_GRUND_KEIN_VERLAUF", resourceCulture);
            }
        }
        
        public static string BV_GRUND_LAUF_FEHLGESCHLAGEN {
            get {
                return ResourceManager.GetString("BV_GRUND_LAUF_FEHLGESCHLAGEN", resourceCulture);
            }
        }
        
        public static string BV_GRUND_NICHT_VERFUEGBAR {
            get {
                return ResourceManager.GetString("BV_GRUND_NICHT_VERFUEGBAR", resourceCulture);
            }
        }
        
        public static string BV_GRUND_NUR_STAMM {
            get {
                return ResourceManager.GetString("BV_GRUND_NUR_STAMM", resourceCulture);
            }
        }
        
        public static string BV_GRUND_REFERENZ {
            get {
                return ResourceManager.GetString("BV_GRUND_REFERENZ", resourceCulture);
            }
        }
        
        public static string BV_GRUND_STAND_NICHT_GEWAEHLT {
            get {
                return ResourceManager.GetString("BV_GRUND_STAND_NICHT_GEWAEHLT", resourceCulture);
            }
        }
        
        public static string BV_GRUND_TABELLE_LEER {
            get {
                return ResourceManager.GetString("BV_GRUND_TABELLE_LEER", resourceCulture);
            }
        }
        
        public static string BV_GRUND_VARIANTE_NICHT_GEWAEHLT {
            get {
                return ResourceManager.GetString("BV_GRUND_VARIANTE_NICHT_GEWAEHLT", resourceCulture);
            }
        }
        
        public static string BV_GRUND_VERLAUF_ENTFAELLT {
            get {
                return ResourceManager.GetString("BV_GRUND_VERLAUF_ENTFAELLT", resourceCulture);
            }
        }
        
        public static string BV_GRUND_VERLAUF_NICHT_ERHOBEN {
            get {
                return ResourceManager.GetString("BV_GRUND_VERLAUF_NICHT_ERHOBEN", resourceCulture);
            }
        }
        
        public static string BV_GRUND_ZEILE_FEHLT {
            get {
                return ResourceManager.GetString("BV_GRUND_ZEILE_FEHLT", resourceCulture);
            }
        }
        
        public static string BV_GRUND_ZU_WENIG_STAENDE {
            get {
                return ResourceManager.GetString("BV_GRUND_ZU_WENIG_STAENDE", resourceCulture);
            }
        }
        
        public static string BV_LAUF_EINGEBAUT {
            get {
                return ResourceManager.GetString("BV_LAUF_EINGEBAUT", resourceCulture);
            }
        }
        
        public static string BV_LAUF_ERSETZT {
            get {
                return ResourceManager.GetString("BV_LAUF_ERSETZT", resourceCulture);
            }
        }
        
        public static string BV_LAUF_KOMMENTARE {
            get {
                return ResourceManager.GetString("BV_LAUF_KOMMENTARE", resourceCulture);
            }
        }
        
        public static string BV_LAUF_LEER {
            get {
                return ResourceManager.GetString("BV_LAUF_LEER", resourceCulture);
            }
        }
        
        public static string BV_LAUF_NACHGEHOLT {
            get {
                return ResourceManager.GetString("BV_LAUF_NACHGEHOLT", resourceCulture);
            }
        }
        
        public static string BV_LAUF_NICHT_FUELLBAR {
            get {
                return ResourceManager.GetString("BV_LAUF_NICHT_FUELLBAR", resourceCulture);
            }
        }
        
        public static string BV_LAUF_NICHT_LESBAR {
            get {
                return ResourceManager.GetString("BV_LAUF_NICHT_LESBAR", resourceCulture);
            }
        }
        
        public static string BV_LAUF_PUNKT_LEER {
            get {
                return ResourceManager.GetString("BV_LAUF_PUNKT_LEER", resourceCulture);
            }
        }
        
        public static string BV_LAUF_PUNKT_LEER_EINE {
            get {
                return ResourceManager.GetString("BV_LAUF_PUNKT_LEER_EINE", resourceCulture);
            }
        }
        
        public static string BV_LAUF_PUNKT_UNBEKANNT {
            get {
                return ResourceManager.GetString("BV_LAUF_PUNKT_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string BV_LAUF_RUECKFALL {
            get {
                return ResourceManager.GetString("BV_LAUF_RUECKFALL", resourceCulture);
            }
        }
        
        public static string BV_LAUF_SPRACHE {
            get {
                return ResourceManager.GetString("BV_LAUF_SPRACHE", resourceCulture);
            }
        }
        
        public static string BV_LAUF_UNBEKANNT {
            get {
                return ResourceManager.GetString("BV_LAUF_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string BV_LAUF_VORLAGE {
            get {
                return ResourceManager.GetString("BV_LAUF_VORLAGE", resourceCulture);
            }
        }
        
        public static string BV_LAUF_WARNUNGEN {
            get {
                return ResourceManager.GetString("BV_LAUF_WARNUNGEN", resourceCulture);
            }
        }
        
        public static string BV_LAUF_WEITERE {
            get {
                return ResourceManager.GetString("BV_LAUF_WEITERE", resourceCulture);
            }
        }
        
        public static string BV_MUSTER_DATEI_FEHLER {
            get {
                return ResourceManager.GetString("BV_MUSTER_DATEI_FEHLER", resourceCulture);
            }
        }
        
        public static string BV_MUSTER_LIESMICH {
            get {
                return ResourceManager.GetString("BV_MUSTER_LIESMICH", resourceCulture);
            }
        }
        
        public static string BV_MUSTER_ORDNER_FEHLER {
            get {
                return ResourceManager.GetString("BV_MUSTER_ORDNER_FEHLER", resourceCulture);
            }
        }
        
        public static string BV_MUSTER_QUELLE_FEHLT {
            get {
                return ResourceManager.GetString("BV_MUSTER_QUELLE_FEHLT", resourceCulture);
            }
        }
        
        public static string BV_NUR_STAMMPROJEKT {
            get {
                return ResourceManager.GetString("BV_NUR_STAMMPROJEKT", resourceCulture);
            }
        }
        
        public static string BV_SPRACHE_HINWEIS {
            get {
                return ResourceManager.GetString("BV_SPRACHE_HINWEIS", resourceCulture);
            }
        }
        
        public static string BV_START_BEFUNDE {
            get {
                return ResourceManager.GetString("BV_START_BEFUNDE", resourceCulture);
            }
        }
        
        public static string BV_START_FRAGE {
            get {
                return ResourceManager.GetString("BV_START_FRAGE", resourceCulture);
            }
        }
        
        public static string BV_START_GELB {
            get {
                return ResourceManager.GetString("BV_START_GELB", resourceCulture);
            }
        }
        
        public static string BV_START_KOPF {
            get {
                return ResourceManager.GetString("BV_START_KOPF", resourceCulture);
            }
        }
        
        public static string BV_START_OHNE_WIRTSCHAFT {
            get {
                return ResourceManager.GetString("BV_START_OHNE_WIRTSCHAFT", resourceCulture);
            }
        }
        
        public static string BV_START_PUNKT {
            get {
                return ResourceManager.GetString("BV_START_PUNKT", resourceCulture);
            }
        }
        
        public static string BV_START_SICHT {
            get {
                return ResourceManager.GetString("BV_START_SICHT", resourceCulture);
            }
        }
        
        public static string BV_START_WEG_ABBRECHEN {
            get {
                return ResourceManager.GetString("BV_START_WEG_ABBRECHEN", resourceCulture);
            }
        }
        
        public static string BV_START_WEG_EIGENE {
            get {
                return ResourceManager.GetString("BV_START_WEG_EIGENE", resourceCulture);
            }
        }
        
        public static string BV_START_WEG_STANDARD {
            get {
                return ResourceManager.GetString("BV_START_WEG_STANDARD", resourceCulture);
            }
        }
        
        public static string BV_TEXT_BEARBEITER {
            get {
                return ResourceManager.GetString("BV_TEXT_BEARBEITER", resourceCulture);
            }
        }
        
        public static string BV_TEXT_DATUM {
            get {
                return ResourceManager.GetString("BV_TEXT_DATUM", resourceCulture);
            }
        }
        
        public static string BV_TEXT_ERSTELLER {
            get {
                return ResourceManager.GetString("BV_TEXT_ERSTELLER", resourceCulture);
            }
        }
        
        public static string BV_TEXT_ERSTELLT_MIT {
            get {
                return ResourceManager.GetString("BV_TEXT_ERSTELLT_MIT", resourceCulture);
            }
        }
        
        public static string BV_TEXT_KUNDE {
            get {
                return ResourceManager.GetString("BV_TEXT_KUNDE", resourceCulture);
            }
        }
        
        public static string BV_TEXT_SEITE {
            get {
                return ResourceManager.GetString("BV_TEXT_SEITE", resourceCulture);
            }
        }
        
        public static string BV_TEXT_VARIANTEN {
            get {
                return ResourceManager.GetString("BV_TEXT_VARIANTEN", resourceCulture);
            }
        }
        
        public static string BV_VGL_AUFH_GEBAEUDE {
            get {
                return ResourceManager.GetString("BV_VGL_AUFH_GEBAEUDE", resourceCulture);
            }
        }
        
        public static string BV_VGL_AUFH_GEBAEUDE_HINWEIS {
            get {
                return ResourceManager.GetString("BV_VGL_AUFH_GEBAEUDE_HINWEIS", resourceCulture);
            }
        }
        
        public static string BV_VORH_BEDARF_MAX {
            get {
                return ResourceManager.GetString("BV_VORH_BEDARF_MAX", resourceCulture);
            }
        }
        
        public static string BV_VORH_BEZUG {
            get {
                return ResourceManager.GetString("BV_VORH_BEZUG", resourceCulture);
            }
        }
        
        public static string BV_VORH_DECKEL {
            get {
                return ResourceManager.GetString("BV_VORH_DECKEL", resourceCulture);
            }
        }
        
        public static string BV_VORH_DECKELSTUNDEN {
            get {
                return ResourceManager.GetString("BV_VORH_DECKELSTUNDEN", resourceCulture);
            }
        }
        
        public static string BV_VORH_FLOORSTUNDEN {
            get {
                return ResourceManager.GetString("BV_VORH_FLOORSTUNDEN", resourceCulture);
            }
        }
        
        public static string BV_VORH_KOPF_LEISTUNG {
            get {
                return ResourceManager.GetString("BV_VORH_KOPF_LEISTUNG", resourceCulture);
            }
        }
        
        public static string BV_VORH_KOPF_MEHRWAERME {
            get {
                return ResourceManager.GetString("BV_VORH_KOPF_MEHRWAERME", resourceCulture);
            }
        }
        
        public static string BV_VORH_KOPF_UEBERHOEHUNG {
            get {
                return ResourceManager.GetString("BV_VORH_KOPF_UEBERHOEHUNG", resourceCulture);
            }
        }
        
        public static string BV_VORH_KOPF_UEBERHOEHUNG_H {
            get {
                return ResourceManager.GetString("BV_VORH_KOPF_UEBERHOEHUNG_H", resourceCulture);
            }
        }
        
        public static string BV_VORH_KOPF_UNTERSCHREITUNG {
            get {
                return ResourceManager.GetString("BV_VORH_KOPF_UNTERSCHREITUNG", resourceCulture);
            }
        }
        
        public static string BV_VORH_KOPF_VERFEHLT {
            get {
                return ResourceManager.GetString("BV_VORH_KOPF_VERFEHLT", resourceCulture);
            }
        }
        
        public static string BV_VORH_KOPF_ZEIT {
            get {
                return ResourceManager.GetString("BV_VORH_KOPF_ZEIT", resourceCulture);
            }
        }
        
        public static string BV_VORH_LEISTUNG {
            get {
                return ResourceManager.GetString("BV_VORH_LEISTUNG", resourceCulture);
            }
        }
        
        public static string BV_VORH_MEHRWAERME {
            get {
                return ResourceManager.GetString("BV_VORH_MEHRWAERME", resourceCulture);
            }
        }
        
        public static string BV_VORH_NAECHTE {
            get {
                return ResourceManager.GetString("BV_VORH_NAECHTE", resourceCulture);
            }
        }
        
        public static string BV_VORH_SA_HALBSATZ {
            get {
                return ResourceManager.GetString("BV_VORH_SA_HALBSATZ", resourceCulture);
            }
        }
        
        public static string BV_VORH_SA_SPERRZEIT {
            get {
                return ResourceManager.GetString("BV_VORH_SA_SPERRZEIT", resourceCulture);
            }
        }
        
        public static string BV_VORH_SA_STUNDEN {
            get {
                return ResourceManager.GetString("BV_VORH_SA_STUNDEN", resourceCulture);
            }
        }
        
        public static string BV_VORH_SA_UEBERHOEHUNG {
            get {
                return ResourceManager.GetString("BV_VORH_SA_UEBERHOEHUNG", resourceCulture);
            }
        }
        
        public static string BV_VORH_SA_VORLAUFGRENZE {
            get {
                return ResourceManager.GetString("BV_VORH_SA_VORLAUFGRENZE", resourceCulture);
            }
        }
        
        public static string BV_VORH_SA_VORLAUF_MAX {
            get {
                return ResourceManager.GetString("BV_VORH_SA_VORLAUF_MAX", resourceCulture);
            }
        }
        
        public static string BV_VORH_SA_WIRKUNGSLOS {
            get {
                return ResourceManager.GetString("BV_VORH_SA_WIRKUNGSLOS", resourceCulture);
            }
        }
        
        public static string BV_VORH_SPERRZEIT {
            get {
                return ResourceManager.GetString("BV_VORH_SPERRZEIT", resourceCulture);
            }
        }
        
        public static string BV_VORH_SPRUNG_LAUF {
            get {
                return ResourceManager.GetString("BV_VORH_SPRUNG_LAUF", resourceCulture);
            }
        }
        
        public static string BV_VORH_SPRUNG_VORLAUF {
            get {
                return ResourceManager.GetString("BV_VORH_SPRUNG_VORLAUF", resourceCulture);
            }
        }
        
        public static string BV_VORH_TAGE_UEBER {
            get {
                return ResourceManager.GetString("BV_VORH_TAGE_UEBER", resourceCulture);
            }
        }
        
        public static string BV_VORH_TAGE_VERFEHLT {
            get {
                return ResourceManager.GetString("BV_VORH_TAGE_VERFEHLT", resourceCulture);
            }
        }
        
        public static string BV_VORH_UNERREICHBAR {
            get {
                return ResourceManager.GetString("BV_VORH_UNERREICHBAR", resourceCulture);
            }
        }
        
        public static string BV_VORH_UNTERSCHREITUNG_H {
            get {
                return ResourceManager.GetString("BV_VORH_UNTERSCHREITUNG_H", resourceCulture);
            }
        }
        
        public static string BV_VORH_UNTERSCHREITUNG_MAX {
            get {
                return ResourceManager.GetString("BV_VORH_UNTERSCHREITUNG_MAX", resourceCulture);
            }
        }
        
        public static string BV_VORH_VERFAHREN {
            get {
                return ResourceManager.GetString("BV_VORH_VERFAHREN", resourceCulture);
            }
        }
        
        public static string BV_VORH_VERFAHREN_BERECHNET {
            get {
                return ResourceManager.GetString("BV_VORH_VERFAHREN_BERECHNET", resourceCulture);
            }
        }
        
        public static string BV_VORH_VERFAHREN_VORGABE {
            get {
                return ResourceManager.GetString("BV_VORH_VERFAHREN_VORGABE", resourceCulture);
            }
        }
        
        public static string BV_VORH_ZEIT_BERECHNET {
            get {
                return ResourceManager.GetString("BV_VORH_ZEIT_BERECHNET", resourceCulture);
            }
        }
        
        public static string BV_VORH_ZEIT_VORGABE {
            get {
                return ResourceManager.GetString("BV_VORH_ZEIT_VORGABE", resourceCulture);
            }
        }
        
        public static string BV_VORH_ZONE {
            get {
                return ResourceManager.GetString("BV_VORH_ZONE", resourceCulture);
            }
        }
        
        public static string BV_VORH_ZONEN_TITEL {
            get {
                return ResourceManager.GetString("BV_VORH_ZONEN_TITEL", resourceCulture);
            }
        }
        
        public static string BV_VORLAGENORDNER_GESPERRT {
            get {
                return ResourceManager.GetString("BV_VORLAGENORDNER_GESPERRT", resourceCulture);
            }
        }
        
        public static string BV_VORLAGEN_BEREITS_IM_ORDNER {
            get {
                return ResourceManager.GetString("BV_VORLAGEN_BEREITS_IM_ORDNER", resourceCulture);
            }
        }
        
        public static string BV_VORLAGEN_ENDUNG {
            get {
                return ResourceManager.GetString("BV_VORLAGEN_ENDUNG", resourceCulture);
            }
        }
        
        public static string BV_VORLAGEN_ENTFERNT {
            get {
                return ResourceManager.GetString("BV_VORLAGEN_ENTFERNT", resourceCulture);
            }
        }
        
        public static string BV_VORLAGEN_ERSETZT {
            get {
                return ResourceManager.GetString("BV_VORLAGEN_ERSETZT", resourceCulture);
            }
        }
        
        public static string BV_VORLAGEN_EXPORTIERT {
            get {
                return ResourceManager.GetString("BV_VORLAGEN_EXPORTIERT", resourceCulture);
            }
        }
        
        public static string BV_VORLAGEN_FEHLER {
            get {
                return ResourceManager.GetString("BV_VORLAGEN_FEHLER", resourceCulture);
            }
        }
        
        public static string BV_VORLAGEN_FEHLT {
            get {
                return ResourceManager.GetString("BV_VORLAGEN_FEHLT", resourceCulture);
            }
        }
        
        public static string BV_VORLAGEN_FORMAT {
            get {
                return ResourceManager.GetString("BV_VORLAGEN_FORMAT", resourceCulture);
            }
        }
        
        public static string BV_VORLAGEN_GRUND_ABWEICHUNG {
            get {
                return ResourceManager.GetString("BV_VORLAGEN_GRUND_ABWEICHUNG", resourceCulture);
            }
        }
        
        public static string BV_VORLAGEN_GRUND_RUECKFALL {
            get {
                return ResourceManager.GetString("BV_VORLAGEN_GRUND_RUECKFALL", resourceCulture);
            }
        }
        
        public static string BV_VORLAGEN_GRUND_STANDARD {
            get {
                return ResourceManager.GetString("BV_VORLAGEN_GRUND_STANDARD", resourceCulture);
            }
        }
        
        public static string BV_VORLAGEN_GRUND_VORGABE {
            get {
                return ResourceManager.GetString("BV_VORLAGEN_GRUND_VORGABE", resourceCulture);
            }
        }
        
        public static string BV_VORLAGEN_HINZUGEFUEGT {
            get {
                return ResourceManager.GetString("BV_VORLAGEN_HINZUGEFUEGT", resourceCulture);
            }
        }
        
        public static string BV_VORLAGEN_IN_WORD {
            get {
                return ResourceManager.GetString("BV_VORLAGEN_IN_WORD", resourceCulture);
            }
        }
        
        public static string BV_VORLAGEN_IN_WORD_TUN {
            get {
                return ResourceManager.GetString("BV_VORLAGEN_IN_WORD_TUN", resourceCulture);
            }
        }
        
        public static string BV_VORLAGEN_LOGO_FEHLT {
            get {
                return ResourceManager.GetString("BV_VORLAGEN_LOGO_FEHLT", resourceCulture);
            }
        }
        
        public static string BV_VORLAGEN_LOGO_FORMAT {
            get {
                return ResourceManager.GetString("BV_VORLAGEN_LOGO_FORMAT", resourceCulture);
            }
        }
        
        public static string BV_VORLAGEN_LOGO_GROSS {
            get {
                return ResourceManager.GetString("BV_VORLAGEN_LOGO_GROSS", resourceCulture);
            }
        }
        
        public static string BV_VORLAGEN_NAME_UNGUELTIG {
            get {
                return ResourceManager.GetString("BV_VORLAGEN_NAME_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string BV_VORLAGEN_NAME_VERGEBEN {
            get {
                return ResourceManager.GetString("BV_VORLAGEN_NAME_VERGEBEN", resourceCulture);
            }
        }
        
        public static string BV_VORLAGEN_NEU {
            get {
                return ResourceManager.GetString("BV_VORLAGEN_NEU", resourceCulture);
            }
        }
        
        public static string BV_VORLAGEN_NEU_AUSFUEHRLICH {
            get {
                return ResourceManager.GetString("BV_VORLAGEN_NEU_AUSFUEHRLICH", resourceCulture);
            }
        }
        
        public static string BV_VORLAGEN_NEU_KURZBERICHT {
            get {
                return ResourceManager.GetString("BV_VORLAGEN_NEU_KURZBERICHT", resourceCulture);
            }
        }
        
        public static string BV_VORLAGEN_NICHT_LESBAR {
            get {
                return ResourceManager.GetString("BV_VORLAGEN_NICHT_LESBAR", resourceCulture);
            }
        }
        
        public static string BV_VORLAGEN_NICHT_VORHANDEN {
            get {
                return ResourceManager.GetString("BV_VORLAGEN_NICHT_VORHANDEN", resourceCulture);
            }
        }
        
        public static string BV_VORLAGEN_ORDNER_ANGELEGT {
            get {
                return ResourceManager.GetString("BV_VORLAGEN_ORDNER_ANGELEGT", resourceCulture);
            }
        }
        
        public static string BV_VORLAGEN_ORDNER_NICHT_ERREICHBAR {
            get {
                return ResourceManager.GetString("BV_VORLAGEN_ORDNER_NICHT_ERREICHBAR", resourceCulture);
            }
        }
        
        public static string BV_VORLAGEN_ORDNER_UNGUELTIG {
            get {
                return ResourceManager.GetString("BV_VORLAGEN_ORDNER_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string BV_VORLAGEN_ORDNER_VORHANDEN {
            get {
                return ResourceManager.GetString("BV_VORLAGEN_ORDNER_VORHANDEN", resourceCulture);
            }
        }
        
        public static string BV_VORLAGEN_ORIGINAL_BEHALTEN {
            get {
                return ResourceManager.GetString("BV_VORLAGEN_ORIGINAL_BEHALTEN", resourceCulture);
            }
        }
        
        public static string BV_VORLAGEN_ORIGINAL_GESICHERT {
            get {
                return ResourceManager.GetString("BV_VORLAGEN_ORIGINAL_GESICHERT", resourceCulture);
            }
        }
        
        public static string BV_VORLAGEN_ORIGINAL_KEINS {
            get {
                return ResourceManager.GetString("BV_VORLAGEN_ORIGINAL_KEINS", resourceCulture);
            }
        }
        
        public static string BV_VORLAGEN_ORIGINAL_UEBERNOMMEN {
            get {
                return ResourceManager.GetString("BV_VORLAGEN_ORIGINAL_UEBERNOMMEN", resourceCulture);
            }
        }
        
        public static string BV_VORLAGEN_PRUEFZEILE_BEFUND {
            get {
                return ResourceManager.GetString("BV_VORLAGEN_PRUEFZEILE_BEFUND", resourceCulture);
            }
        }
        
        public static string BV_VORLAGEN_PRUEFZEILE_BEFUNDE {
            get {
                return ResourceManager.GetString("BV_VORLAGEN_PRUEFZEILE_BEFUNDE", resourceCulture);
            }
        }
        
        public static string BV_VORLAGEN_PRUEFZEILE_OK {
            get {
                return ResourceManager.GetString("BV_VORLAGEN_PRUEFZEILE_OK", resourceCulture);
            }
        }
        
        public static string BV_VORLAGEN_QUELLE_FEHLT {
            get {
                return ResourceManager.GetString("BV_VORLAGEN_QUELLE_FEHLT", resourceCulture);
            }
        }
        
        public static string BV_VORLAGEN_SCHREIBGESCHUETZT {
            get {
                return ResourceManager.GetString("BV_VORLAGEN_SCHREIBGESCHUETZT", resourceCulture);
            }
        }
        
        public static string BV_VORLAGEN_STANDARD {
            get {
                return ResourceManager.GetString("BV_VORLAGEN_STANDARD", resourceCulture);
            }
        }
        
        public static string BV_VORLAGEN_STANDARD_FEHLT {
            get {
                return ResourceManager.GetString("BV_VORLAGEN_STANDARD_FEHLT", resourceCulture);
            }
        }
        
        public static string BV_VORLAGEN_STANDARD_FEHLT_CODE {
            get {
                return ResourceManager.GetString("BV_VORLAGEN_STANDARD_FEHLT_CODE", resourceCulture);
            }
        }
        
        public static string BV_XLA_ABSCHNITT_BANDBREITE {
            get {
                return ResourceManager.GetString("BV_XLA_ABSCHNITT_BANDBREITE", resourceCulture);
            }
        }
        
        public static string BV_XLA_ABSCHNITT_BRENNSTOFF {
            get {
                return ResourceManager.GetString("BV_XLA_ABSCHNITT_BRENNSTOFF", resourceCulture);
            }
        }
        
        public static string BV_XLA_ABSCHNITT_DIAGRAMME {
            get {
                return ResourceManager.GetString("BV_XLA_ABSCHNITT_DIAGRAMME", resourceCulture);
            }
        }
        
        public static string BV_XLA_ABSCHNITT_ERWARTET {
            get {
                return ResourceManager.GetString("BV_XLA_ABSCHNITT_ERWARTET", resourceCulture);
            }
        }
        
        public static string BV_XLA_ABSCHNITT_ERZEUGER {
            get {
                return ResourceManager.GetString("BV_XLA_ABSCHNITT_ERZEUGER", resourceCulture);
            }
        }
        
        public static string BV_XLA_ABSCHNITT_FORMELN {
            get {
                return ResourceManager.GetString("BV_XLA_ABSCHNITT_FORMELN", resourceCulture);
            }
        }
        
        public static string BV_XLA_ABSCHNITT_GUENSTIG {
            get {
                return ResourceManager.GetString("BV_XLA_ABSCHNITT_GUENSTIG", resourceCulture);
            }
        }
        
        public static string BV_XLA_ABSCHNITT_HINWEISE {
            get {
                return ResourceManager.GetString("BV_XLA_ABSCHNITT_HINWEISE", resourceCulture);
            }
        }
        
        public static string BV_XLA_ABSCHNITT_MONATE {
            get {
                return ResourceManager.GetString("BV_XLA_ABSCHNITT_MONATE", resourceCulture);
            }
        }
        
        public static string BV_XLA_ABSCHNITT_NAMEN {
            get {
                return ResourceManager.GetString("BV_XLA_ABSCHNITT_NAMEN", resourceCulture);
            }
        }
        
        public static string BV_XLA_ABSCHNITT_NICHT_MONETAER {
            get {
                return ResourceManager.GetString("BV_XLA_ABSCHNITT_NICHT_MONETAER", resourceCulture);
            }
        }
        
        public static string BV_XLA_ABSCHNITT_PARAMETER {
            get {
                return ResourceManager.GetString("BV_XLA_ABSCHNITT_PARAMETER", resourceCulture);
            }
        }
    }
}
