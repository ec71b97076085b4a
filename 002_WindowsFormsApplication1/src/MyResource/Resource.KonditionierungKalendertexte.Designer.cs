namespace WindowsFormsApplication1.MyResource {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    public partial class Resource {

        public static string KOND_MSG_TEPPICH_VEREINFACHT {
            get {
                return ResourceManager.GetString("KOND_MSG_TEPPICH_VEREINFACHT", resourceCulture);
            }
        }
        
        public static string KOND_MSG_TEPPICH_VEREINFACHT_BLOECKE {
            get {
                return ResourceManager.GetString("KOND_MSG_TEPPICH_VEREINFACHT_BLOECKE", resourceCulture);
            }
        }
        
        public static string KOND_MSG_TEPPICH_WOCHENTAGE {
            get {
                return ResourceManager.GetString("KOND_MSG_TEPPICH_WOCHENTAGE", resourceCulture);
            }
        }
        
        public static string KOND_MSG_VORLAGE_ALS_QUELLE {
            get {
                return ResourceManager.GetString("KOND_MSG_VORLAGE_ALS_QUELLE", resourceCulture);
            }
        }
        
        public static string KOND_MSG_VORLAGE_ALS_ZIEL {
            get {
                return ResourceManager.GetString("KOND_MSG_VORLAGE_ALS_ZIEL", resourceCulture);
            }
        }
        
        public static string KOND_MSG_VORLAGE_FEHLT {
            get {
                return ResourceManager.GetString("KOND_MSG_VORLAGE_FEHLT", resourceCulture);
            }
        }
        
        public static string KOND_MSG_VORLAGE_FREMDE_GROESSE {
            get {
                return ResourceManager.GetString("KOND_MSG_VORLAGE_FREMDE_GROESSE", resourceCulture);
            }
        }
        
        public static string KOND_MSG_VORLAGE_GESPERRT {
            get {
                return ResourceManager.GetString("KOND_MSG_VORLAGE_GESPERRT", resourceCulture);
            }
        }
        
        public static string KOND_MSG_VORLAGE_GROESSE {
            get {
                return ResourceManager.GetString("KOND_MSG_VORLAGE_GROESSE", resourceCulture);
            }
        }
        
        public static string KOND_MSG_VORLAGE_NAME_DOPPELT {
            get {
                return ResourceManager.GetString("KOND_MSG_VORLAGE_NAME_DOPPELT", resourceCulture);
            }
        }
        
        public static string KOND_MSG_VORLAGE_NAME_UNGUELTIG {
            get {
                return ResourceManager.GetString("KOND_MSG_VORLAGE_NAME_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string KOND_MSG_VORLAGE_NUTZUNG_UNBEKANNT {
            get {
                return ResourceManager.GetString("KOND_MSG_VORLAGE_NUTZUNG_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string KOND_MSG_WERKZEUG_FEIERTAGE {
            get {
                return ResourceManager.GetString("KOND_MSG_WERKZEUG_FEIERTAGE", resourceCulture);
            }
        }
        
        public static string KOND_MSG_WERKZEUG_SOLLWERTPROFIL {
            get {
                return ResourceManager.GetString("KOND_MSG_WERKZEUG_SOLLWERTPROFIL", resourceCulture);
            }
        }
        
        public static string KOND_MSG_WERKZEUG_ZEITFENSTER {
            get {
                return ResourceManager.GetString("KOND_MSG_WERKZEUG_ZEITFENSTER", resourceCulture);
            }
        }
        
        public static string KOND_MSG_WERKZEUG_ZEITSTRUKTUR {
            get {
                return ResourceManager.GetString("KOND_MSG_WERKZEUG_ZEITSTRUKTUR", resourceCulture);
            }
        }
        
        public static string KOND_MSG_WERT_AUSSERHALB {
            get {
                return ResourceManager.GetString("KOND_MSG_WERT_AUSSERHALB", resourceCulture);
            }
        }
        
        public static string KOND_MSG_WERT_RUNDLAUF {
            get {
                return ResourceManager.GetString("KOND_MSG_WERT_RUNDLAUF", resourceCulture);
            }
        }
        
        public static string KOND_MSG_WOCHENTAG_UNGUELTIG {
            get {
                return ResourceManager.GetString("KOND_MSG_WOCHENTAG_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string KOND_MSG_WOCHE_LAENGE {
            get {
                return ResourceManager.GetString("KOND_MSG_WOCHE_LAENGE", resourceCulture);
            }
        }
        
        public static string KOND_MSG_ZEITFENSTER_UNGUELTIG {
            get {
                return ResourceManager.GetString("KOND_MSG_ZEITFENSTER_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string KOND_MSG_ZEITSTRUKTUR_HEIZTAG_FEHLT {
            get {
                return ResourceManager.GetString("KOND_MSG_ZEITSTRUKTUR_HEIZTAG_FEHLT", resourceCulture);
            }
        }
        
        public static string KOND_MSG_ZEITSTRUKTUR_QUELLE {
            get {
                return ResourceManager.GetString("KOND_MSG_ZEITSTRUKTUR_QUELLE", resourceCulture);
            }
        }
        
        public static string KOND_MSG_ZEITSTRUKTUR_WERT_FEHLT {
            get {
                return ResourceManager.GetString("KOND_MSG_ZEITSTRUKTUR_WERT_FEHLT", resourceCulture);
            }
        }
        
        public static string KOND_MSG_ZEITSTRUKTUR_WIE_ANWESENHEIT {
            get {
                return ResourceManager.GetString("KOND_MSG_ZEITSTRUKTUR_WIE_ANWESENHEIT", resourceCulture);
            }
        }
        
        public static string KOND_MSG_ZEITSTRUKTUR_WIE_HEIZUNG {
            get {
                return ResourceManager.GetString("KOND_MSG_ZEITSTRUKTUR_WIE_HEIZUNG", resourceCulture);
            }
        }
        
        public static string KOND_MSG_ZEITSTRUKTUR_ZIEL {
            get {
                return ResourceManager.GetString("KOND_MSG_ZEITSTRUKTUR_ZIEL", resourceCulture);
            }
        }
        
        public static string KOND_MSG_ZELLE_DELTA_T {
            get {
                return ResourceManager.GetString("KOND_MSG_ZELLE_DELTA_T", resourceCulture);
            }
        }
        
        public static string KOND_MSG_ZELLE_ZEITEN {
            get {
                return ResourceManager.GetString("KOND_MSG_ZELLE_ZEITEN", resourceCulture);
            }
        }
        
        public static string KOND_MSG_ZONE_FEHLT {
            get {
                return ResourceManager.GetString("KOND_MSG_ZONE_FEHLT", resourceCulture);
            }
        }
        
        public static string KOND_MSG_ZONE_KALENDER {
            get {
                return ResourceManager.GetString("KOND_MSG_ZONE_KALENDER", resourceCulture);
            }
        }
        
        public static string KOND_MSG_ZONE_OHNE_GEBAEUDEKALENDER {
            get {
                return ResourceManager.GetString("KOND_MSG_ZONE_OHNE_GEBAEUDEKALENDER", resourceCulture);
            }
        }
        
        public static string KOND_MSG_ZONE_UNBEHEIZT {
            get {
                return ResourceManager.GetString("KOND_MSG_ZONE_UNBEHEIZT", resourceCulture);
            }
        }
        
        public static string KOND_TEXT_BEDIENUNG_LANDESFEIERTAG {
            get {
                return ResourceManager.GetString("KOND_TEXT_BEDIENUNG_LANDESFEIERTAG", resourceCulture);
            }
        }
        
        public static string KOND_TEXT_BEDIENUNG_STANDARDWOCHE {
            get {
                return ResourceManager.GetString("KOND_TEXT_BEDIENUNG_STANDARDWOCHE", resourceCulture);
            }
        }
        
        public static string KOND_TEXT_FEIERTAGE {
            get {
                return ResourceManager.GetString("KOND_TEXT_FEIERTAGE", resourceCulture);
            }
        }
        
        public static string KOND_TEXT_FEIERTAGE_LAENDER {
            get {
                return ResourceManager.GetString("KOND_TEXT_FEIERTAGE_LAENDER", resourceCulture);
            }
        }
        
        public static string KOND_TEXT_WOCHENTAGE {
            get {
                return ResourceManager.GetString("KOND_TEXT_WOCHENTAGE", resourceCulture);
            }
        }
        
        public static string KOND_TXT_AUS_MATRIX {
            get {
                return ResourceManager.GetString("KOND_TXT_AUS_MATRIX", resourceCulture);
            }
        }
        
        public static string KOND_TXT_DATUM_FORMAT {
            get {
                return ResourceManager.GetString("KOND_TXT_DATUM_FORMAT", resourceCulture);
            }
        }
        
        public static string KOND_TXT_DATUM_JAHR {
            get {
                return ResourceManager.GetString("KOND_TXT_DATUM_JAHR", resourceCulture);
            }
        }
        
        public static string KOND_TXT_FREIGABE_ZEILE {
            get {
                return ResourceManager.GetString("KOND_TXT_FREIGABE_ZEILE", resourceCulture);
            }
        }
        
        public static string KOND_TXT_GANZJAEHRIG {
            get {
                return ResourceManager.GetString("KOND_TXT_GANZJAEHRIG", resourceCulture);
            }
        }
        
        public static string KOND_TXT_GEMEINJAHR {
            get {
                return ResourceManager.GetString("KOND_TXT_GEMEINJAHR", resourceCulture);
            }
        }
        
        public static string KOND_TXT_GRUNDANGABE_WOCHE {
            get {
                return ResourceManager.GetString("KOND_TXT_GRUNDANGABE_WOCHE", resourceCulture);
            }
        }
        
        public static string KOND_TXT_GRUND_KEINE_VORLAGE {
            get {
                return ResourceManager.GetString("KOND_TXT_GRUND_KEINE_VORLAGE", resourceCulture);
            }
        }
        
        public static string KOND_TXT_GRUND_KEIN_KOPIERZIEL {
            get {
                return ResourceManager.GetString("KOND_TXT_GRUND_KEIN_KOPIERZIEL", resourceCulture);
            }
        }
        
        public static string KOND_TXT_GRUND_NICHTS_ZURUECK {
            get {
                return ResourceManager.GetString("KOND_TXT_GRUND_NICHTS_ZURUECK", resourceCulture);
            }
        }
        
        public static string KOND_TXT_GRUND_NICHT_ANGELEGT {
            get {
                return ResourceManager.GetString("KOND_TXT_GRUND_NICHT_ANGELEGT", resourceCulture);
            }
        }
        
        public static string KOND_TXT_GRUND_OHNE_TABELLEN {
            get {
                return ResourceManager.GetString("KOND_TXT_GRUND_OHNE_TABELLEN", resourceCulture);
            }
        }
        
        public static string KOND_TXT_GRUND_PERIODE {
            get {
                return ResourceManager.GetString("KOND_TXT_GRUND_PERIODE", resourceCulture);
            }
        }
        
        public static string KOND_TXT_GRUND_RANG_BAND {
            get {
                return ResourceManager.GetString("KOND_TXT_GRUND_RANG_BAND", resourceCulture);
            }
        }
        
        public static string KOND_TXT_GRUND_RANG_OBEN {
            get {
                return ResourceManager.GetString("KOND_TXT_GRUND_RANG_OBEN", resourceCulture);
            }
        }
        
        public static string KOND_TXT_GRUND_RANG_UNTEN {
            get {
                return ResourceManager.GetString("KOND_TXT_GRUND_RANG_UNTEN", resourceCulture);
            }
        }
        
        public static string KOND_TXT_GRUND_VOM_GEBAEUDE {
            get {
                return ResourceManager.GetString("KOND_TXT_GRUND_VOM_GEBAEUDE", resourceCulture);
            }
        }
        
        public static string KOND_TXT_GRUND_ZEITFENSTER_TAGE {
            get {
                return ResourceManager.GetString("KOND_TXT_GRUND_ZEITFENSTER_TAGE", resourceCulture);
            }
        }
        
        public static string KOND_TXT_GRUND_ZEITFENSTER_WERT {
            get {
                return ResourceManager.GetString("KOND_TXT_GRUND_ZEITFENSTER_WERT", resourceCulture);
            }
        }
        
        public static string KOND_TXT_GRUND_ZEITFENSTER_ZEITEN {
            get {
                return ResourceManager.GetString("KOND_TXT_GRUND_ZEITFENSTER_ZEITEN", resourceCulture);
            }
        }
        
        public static string KOND_TXT_HERLEITUNG_GERAETE {
            get {
                return ResourceManager.GetString("KOND_TXT_HERLEITUNG_GERAETE", resourceCulture);
            }
        }
        
        public static string KOND_TXT_HERLEITUNG_PERSONEN {
            get {
                return ResourceManager.GetString("KOND_TXT_HERLEITUNG_PERSONEN", resourceCulture);
            }
        }
        
        public static string KOND_TXT_HINWEIS_ABSENKSOLLWERT {
            get {
                return ResourceManager.GetString("KOND_TXT_HINWEIS_ABSENKSOLLWERT", resourceCulture);
            }
        }
        
        public static string KOND_TXT_HINWEIS_ALTFELDER {
            get {
                return ResourceManager.GetString("KOND_TXT_HINWEIS_ALTFELDER", resourceCulture);
            }
        }
        
        public static string KOND_TXT_HINWEIS_AUS {
            get {
                return ResourceManager.GetString("KOND_TXT_HINWEIS_AUS", resourceCulture);
            }
        }
        
        public static string KOND_TXT_HINWEIS_EINZELHEITEN {
            get {
                return ResourceManager.GetString("KOND_TXT_HINWEIS_EINZELHEITEN", resourceCulture);
            }
        }
        
        public static string KOND_TXT_HINWEIS_FEIERTAGE {
            get {
                return ResourceManager.GetString("KOND_TXT_HINWEIS_FEIERTAGE", resourceCulture);
            }
        }
        
        public static string KOND_TXT_HINWEIS_FREIGABE {
            get {
                return ResourceManager.GetString("KOND_TXT_HINWEIS_FREIGABE", resourceCulture);
            }
        }
        
        public static string KOND_TXT_HINWEIS_GRUNDANGABE {
            get {
                return ResourceManager.GetString("KOND_TXT_HINWEIS_GRUNDANGABE", resourceCulture);
            }
        }
        
        public static string KOND_TXT_HINWEIS_IN_DEN_KALENDER {
            get {
                return ResourceManager.GetString("KOND_TXT_HINWEIS_IN_DEN_KALENDER", resourceCulture);
            }
        }
        
        public static string KOND_TXT_HINWEIS_LESEMODUS {
            get {
                return ResourceManager.GetString("KOND_TXT_HINWEIS_LESEMODUS", resourceCulture);
            }
        }
        
        public static string KOND_TXT_HINWEIS_NACHTAUSKUEHLUNG {
            get {
                return ResourceManager.GetString("KOND_TXT_HINWEIS_NACHTAUSKUEHLUNG", resourceCulture);
            }
        }
        
        public static string KOND_TXT_HINWEIS_NACHTFENSTER {
            get {
                return ResourceManager.GetString("KOND_TXT_HINWEIS_NACHTFENSTER", resourceCulture);
            }
        }
        
        public static string KOND_TXT_HINWEIS_PERIODEN {
            get {
                return ResourceManager.GetString("KOND_TXT_HINWEIS_PERIODEN", resourceCulture);
            }
        }
        
        public static string KOND_TXT_HINWEIS_SAISON {
            get {
                return ResourceManager.GetString("KOND_TXT_HINWEIS_SAISON", resourceCulture);
            }
        }
        
        public static string KOND_TXT_HINWEIS_TAGESBILANZ {
            get {
                return ResourceManager.GetString("KOND_TXT_HINWEIS_TAGESBILANZ", resourceCulture);
            }
        }
        
        public static string KOND_TXT_HINWEIS_UNBEHEIZT {
            get {
                return ResourceManager.GetString("KOND_TXT_HINWEIS_UNBEHEIZT", resourceCulture);
            }
        }
        
        public static string KOND_TXT_HINWEIS_VDI6007 {
            get {
                return ResourceManager.GetString("KOND_TXT_HINWEIS_VDI6007", resourceCulture);
            }
        }
        
        public static string KOND_TXT_HINWEIS_VORLAGE_ALLE {
            get {
                return ResourceManager.GetString("KOND_TXT_HINWEIS_VORLAGE_ALLE", resourceCulture);
            }
        }
        
        public static string KOND_TXT_HINWEIS_VORLAGE_ZEILE {
            get {
                return ResourceManager.GetString("KOND_TXT_HINWEIS_VORLAGE_ZEILE", resourceCulture);
            }
        }
        
        public static string KOND_TXT_HINWEIS_ZEITFENSTER {
            get {
                return ResourceManager.GetString("KOND_TXT_HINWEIS_ZEITFENSTER", resourceCulture);
            }
        }
        
        public static string KOND_TXT_HINWEIS_ZEITSTRUKTUR {
            get {
                return ResourceManager.GetString("KOND_TXT_HINWEIS_ZEITSTRUKTUR", resourceCulture);
            }
        }
        
        public static string KOND_TXT_HINWEIS_ZURUECKNEHMEN {
            get {
                return ResourceManager.GetString("KOND_TXT_HINWEIS_ZURUECKNEHMEN", resourceCulture);
            }
        }
        
        public static string KOND_TXT_JAHRESMITTEL {
            get {
                return ResourceManager.GetString("KOND_TXT_JAHRESMITTEL", resourceCulture);
            }
        }
        
        public static string KOND_TXT_JK_AUSKUNFT_LEER {
            get {
                return ResourceManager.GetString("KOND_TXT_JK_AUSKUNFT_LEER", resourceCulture);
            }
        }
        
        public static string KOND_TXT_JK_AUSKUNFT_RASTER {
            get {
                return ResourceManager.GetString("KOND_TXT_JK_AUSKUNFT_RASTER", resourceCulture);
            }
        }
        
        public static string KOND_TXT_JK_AUSKUNFT_WOHER {
            get {
                return ResourceManager.GetString("KOND_TXT_JK_AUSKUNFT_WOHER", resourceCulture);
            }
        }
        
        public static string KOND_TXT_JK_BUNDESEINHEITLICH {
            get {
                return ResourceManager.GetString("KOND_TXT_JK_BUNDESEINHEITLICH", resourceCulture);
            }
        }
        
        public static string KOND_TXT_JK_FEIERTAGE_SUMME {
            get {
                return ResourceManager.GetString("KOND_TXT_JK_FEIERTAGE_SUMME", resourceCulture);
            }
        }
        
        public static string KOND_TXT_JK_FERIEN_SUMME {
            get {
                return ResourceManager.GetString("KOND_TXT_JK_FERIEN_SUMME", resourceCulture);
            }
        }
        
        public static string KOND_TXT_JK_FERIEN_SUMME_EINER {
            get {
                return ResourceManager.GetString("KOND_TXT_JK_FERIEN_SUMME_EINER", resourceCulture);
            }
        }
        
        public static string KOND_TXT_JK_GANZJAEHRIG {
            get {
                return ResourceManager.GetString("KOND_TXT_JK_GANZJAEHRIG", resourceCulture);
            }
        }
        
        public static string KOND_TXT_JK_GELTUNG {
            get {
                return ResourceManager.GetString("KOND_TXT_JK_GELTUNG", resourceCulture);
            }
        }
        
        public static string KOND_TXT_JK_GELTUNG_BEDIENUNG {
            get {
                return ResourceManager.GetString("KOND_TXT_JK_GELTUNG_BEDIENUNG", resourceCulture);
            }
        }
        
        public static string KOND_TXT_JK_HINWEIS {
            get {
                return ResourceManager.GetString("KOND_TXT_JK_HINWEIS", resourceCulture);
            }
        }
        
        public static string KOND_TXT_JK_HINWEIS_FEIERTAGE {
            get {
                return ResourceManager.GetString("KOND_TXT_JK_HINWEIS_FEIERTAGE", resourceCulture);
            }
        }
        
        public static string KOND_TXT_JK_JAHRESWECHSEL {
            get {
                return ResourceManager.GetString("KOND_TXT_JK_JAHRESWECHSEL", resourceCulture);
            }
        }
        
        public static string KOND_TXT_JK_KEINE {
            get {
                return ResourceManager.GetString("KOND_TXT_JK_KEINE", resourceCulture);
            }
        }
        
        public static string KOND_TXT_JK_KEINE_FEIERTAGE {
            get {
                return ResourceManager.GetString("KOND_TXT_JK_KEINE_FEIERTAGE", resourceCulture);
            }
        }
        
        public static string KOND_TXT_JK_KOPF {
            get {
                return ResourceManager.GetString("KOND_TXT_JK_KOPF", resourceCulture);
            }
        }
        
        public static string KOND_TXT_JK_LEER {
            get {
                return ResourceManager.GetString("KOND_TXT_JK_LEER", resourceCulture);
            }
        }
        
        public static string KOND_TXT_JK_PROFIL_OHNE_SAISON_FERIEN {
            get {
                return ResourceManager.GetString("KOND_TXT_JK_PROFIL_OHNE_SAISON_FERIEN", resourceCulture);
            }
        }
        
        public static string KOND_TXT_JK_PROFIL_OHNE_WOCHE {
            get {
                return ResourceManager.GetString("KOND_TXT_JK_PROFIL_OHNE_WOCHE", resourceCulture);
            }
        }
        
        public static string KOND_TXT_JK_PROFIL_WAEHLEN {
            get {
                return ResourceManager.GetString("KOND_TXT_JK_PROFIL_WAEHLEN", resourceCulture);
            }
        }
        
        public static string KOND_TXT_JK_TAGE {
            get {
                return ResourceManager.GetString("KOND_TXT_JK_TAGE", resourceCulture);
            }
        }
        
        public static string KOND_TXT_JK_VORSCHAU {
            get {
                return ResourceManager.GetString("KOND_TXT_JK_VORSCHAU", resourceCulture);
            }
        }
        
        public static string KOND_TXT_JK_VORSCHAU_LEER {
            get {
                return ResourceManager.GetString("KOND_TXT_JK_VORSCHAU_LEER", resourceCulture);
            }
        }
        
        public static string KOND_TXT_JK_VORSCHAU_UNVERAENDERT {
            get {
                return ResourceManager.GetString("KOND_TXT_JK_VORSCHAU_UNVERAENDERT", resourceCulture);
            }
        }
        
        public static string KOND_TXT_JK_VORSCHAU_WOCHENENDE {
            get {
                return ResourceManager.GetString("KOND_TXT_JK_VORSCHAU_WOCHENENDE", resourceCulture);
            }
        }
        
        public static string KOND_TXT_KALB_ART_EINZELTAG {
            get {
                return ResourceManager.GetString("KOND_TXT_KALB_ART_EINZELTAG", resourceCulture);
            }
        }
        
        public static string KOND_TXT_KALB_ART_FEIERTAG {
            get {
                return ResourceManager.GetString("KOND_TXT_KALB_ART_FEIERTAG", resourceCulture);
            }
        }
        
        public static string KOND_TXT_KALB_ART_FERIEN {
            get {
                return ResourceManager.GetString("KOND_TXT_KALB_ART_FERIEN", resourceCulture);
            }
        }
        
        public static string KOND_TXT_KALB_ART_GRUNDWOCHE {
            get {
                return ResourceManager.GetString("KOND_TXT_KALB_ART_GRUNDWOCHE", resourceCulture);
            }
        }
        
        public static string KOND_TXT_KALB_ART_SAISON {
            get {
                return ResourceManager.GetString("KOND_TXT_KALB_ART_SAISON", resourceCulture);
            }
        }
        
        public static string KOND_TXT_KALB_ART_WOCHENENDE {
            get {
                return ResourceManager.GetString("KOND_TXT_KALB_ART_WOCHENENDE", resourceCulture);
            }
        }
        
        public static string KOND_TXT_KALB_ART_ZEITRAUM {
            get {
                return ResourceManager.GetString("KOND_TXT_KALB_ART_ZEITRAUM", resourceCulture);
            }
        }
        
        public static string KOND_TXT_KALB_BUNDESLAENDER {
            get {
                return ResourceManager.GetString("KOND_TXT_KALB_BUNDESLAENDER", resourceCulture);
            }
        }
        
        public static string KOND_TXT_KALB_EIGENE_WOCHE {
            get {
                return ResourceManager.GetString("KOND_TXT_KALB_EIGENE_WOCHE", resourceCulture);
            }
        }
        
        public static string KOND_TXT_KALB_GETRENNT {
            get {
                return ResourceManager.GetString("KOND_TXT_KALB_GETRENNT", resourceCulture);
            }
        }
        
        public static string KOND_TXT_KALB_GRUND_DATUM {
            get {
                return ResourceManager.GetString("KOND_TXT_KALB_GRUND_DATUM", resourceCulture);
            }
        }
        
        public static string KOND_TXT_KALB_GRUND_GILT_FUER {
            get {
                return ResourceManager.GetString("KOND_TXT_KALB_GRUND_GILT_FUER", resourceCulture);
            }
        }
        
        public static string KOND_TXT_KALB_GRUND_NAME {
            get {
                return ResourceManager.GetString("KOND_TXT_KALB_GRUND_NAME", resourceCulture);
            }
        }
        
        public static string KOND_TXT_KALB_GRUND_WERT {
            get {
                return ResourceManager.GetString("KOND_TXT_KALB_GRUND_WERT", resourceCulture);
            }
        }
        
        public static string KOND_TXT_KALB_GRUND_WOCHE_WAHL {
            get {
                return ResourceManager.GetString("KOND_TXT_KALB_GRUND_WOCHE_WAHL", resourceCulture);
            }
        }
        
        public static string KOND_TXT_KALB_GRUND_ZIEL {
            get {
                return ResourceManager.GetString("KOND_TXT_KALB_GRUND_ZIEL", resourceCulture);
            }
        }
        
        public static string KOND_TXT_KALB_HINWEIS_FEIERTAGE {
            get {
                return ResourceManager.GetString("KOND_TXT_KALB_HINWEIS_FEIERTAGE", resourceCulture);
            }
        }
        
        public static string KOND_TXT_KALB_HINWEIS_FERIEN {
            get {
                return ResourceManager.GetString("KOND_TXT_KALB_HINWEIS_FERIEN", resourceCulture);
            }
        }
        
        public static string KOND_TXT_KALB_HINWEIS_FERIEN_ZONE {
            get {
                return ResourceManager.GetString("KOND_TXT_KALB_HINWEIS_FERIEN_ZONE", resourceCulture);
            }
        }
        
        public static string KOND_TXT_KALB_HINWEIS_GETRENNT {
            get {
                return ResourceManager.GetString("KOND_TXT_KALB_HINWEIS_GETRENNT", resourceCulture);
            }
        }
        
        public static string KOND_TXT_KALB_HINWEIS_JAHRESRASTER {
            get {
                return ResourceManager.GetString("KOND_TXT_KALB_HINWEIS_JAHRESRASTER", resourceCulture);
            }
        }
        
        public static string KOND_TXT_KALB_HINWEIS_KOPIEREN {
            get {
                return ResourceManager.GetString("KOND_TXT_KALB_HINWEIS_KOPIEREN", resourceCulture);
            }
        }
        
        public static string KOND_TXT_KALB_HINWEIS_LAND_ZONE {
            get {
                return ResourceManager.GetString("KOND_TXT_KALB_HINWEIS_LAND_ZONE", resourceCulture);
            }
        }
        
        public static string KOND_TXT_KALB_HINWEIS_MATRIX_UEBERSICHT {
            get {
                return ResourceManager.GetString("KOND_TXT_KALB_HINWEIS_MATRIX_UEBERSICHT", resourceCulture);
            }
        }
        
        public static string KOND_TXT_KALB_HINWEIS_MONAT {
            get {
                return ResourceManager.GetString("KOND_TXT_KALB_HINWEIS_MONAT", resourceCulture);
            }
        }
        
        public static string KOND_TXT_KALB_HINWEIS_NUR_LESBAR {
            get {
                return ResourceManager.GetString("KOND_TXT_KALB_HINWEIS_NUR_LESBAR", resourceCulture);
            }
        }
        
        public static string KOND_TXT_KALB_HINWEIS_PINSEL {
            get {
                return ResourceManager.GetString("KOND_TXT_KALB_HINWEIS_PINSEL", resourceCulture);
            }
        }
        
        public static string KOND_TXT_KALB_HINWEIS_WOCHEN {
            get {
                return ResourceManager.GetString("KOND_TXT_KALB_HINWEIS_WOCHEN", resourceCulture);
            }
        }
        
        public static string KOND_TXT_KALB_HINWEIS_WOCHENENDE {
            get {
                return ResourceManager.GetString("KOND_TXT_KALB_HINWEIS_WOCHENENDE", resourceCulture);
            }
        }
        
        public static string KOND_TXT_KALB_HINWEIS_WOCHENENDE_ZONE {
            get {
                return ResourceManager.GetString("KOND_TXT_KALB_HINWEIS_WOCHENENDE_ZONE", resourceCulture);
            }
        }
        
        public static string KOND_TXT_KALB_HINWEIS_ZUORDNUNG {
            get {
                return ResourceManager.GetString("KOND_TXT_KALB_HINWEIS_ZUORDNUNG", resourceCulture);
            }
        }
        
        public static string KOND_TXT_KALB_LAND_KEINE {
            get {
                return ResourceManager.GetString("KOND_TXT_KALB_LAND_KEINE", resourceCulture);
            }
        }
        
        public static string KOND_TXT_KALB_LAND_LEER {
            get {
                return ResourceManager.GetString("KOND_TXT_KALB_LAND_LEER", resourceCulture);
            }
        }
        
        public static string KOND_TXT_KALB_LAND_REGELN {
            get {
                return ResourceManager.GetString("KOND_TXT_KALB_LAND_REGELN", resourceCulture);
            }
        }
        
        public static string KOND_TXT_KALB_RANGWARNUNG {
            get {
                return ResourceManager.GetString("KOND_TXT_KALB_RANGWARNUNG", resourceCulture);
            }
        }
        
        public static string KOND_TXT_KALB_WIE_TAG {
            get {
                return ResourceManager.GetString("KOND_TXT_KALB_WIE_TAG", resourceCulture);
            }
        }
        
        public static string KOND_TXT_KALB_WOCHENENDE_TAGE {
            get {
                return ResourceManager.GetString("KOND_TXT_KALB_WOCHENENDE_TAGE", resourceCulture);
            }
        }
        
        public static string KOND_TXT_KATALOG_KALENDER {
            get {
                return ResourceManager.GetString("KOND_TXT_KATALOG_KALENDER", resourceCulture);
            }
        }
        
        public static string KOND_TXT_KEINE {
            get {
                return ResourceManager.GetString("KOND_TXT_KEINE", resourceCulture);
            }
        }
        
        public static string KOND_TXT_KI_AUS {
            get {
                return ResourceManager.GetString("KOND_TXT_KI_AUS", resourceCulture);
            }
        }
        
        public static string KOND_TXT_KI_FENSTER {
            get {
                return ResourceManager.GetString("KOND_TXT_KI_FENSTER", resourceCulture);
            }
        }
        
        public static string KOND_TXT_KI_HEIZSOLLWERT_BEDINGUNG {
            get {
                return ResourceManager.GetString("KOND_TXT_KI_HEIZSOLLWERT_BEDINGUNG", resourceCulture);
            }
        }
        
        public static string KOND_TXT_KI_SAISON {
            get {
                return ResourceManager.GetString("KOND_TXT_KI_SAISON", resourceCulture);
            }
        }
        
        public static string KOND_TXT_KI_VORLAGE {
            get {
                return ResourceManager.GetString("KOND_TXT_KI_VORLAGE", resourceCulture);
            }
        }
        
        public static string KOND_TXT_KI_VORLAGE_ALLE {
            get {
                return ResourceManager.GetString("KOND_TXT_KI_VORLAGE_ALLE", resourceCulture);
            }
        }
        
        public static string KOND_TXT_KI_WOCHE {
            get {
                return ResourceManager.GetString("KOND_TXT_KI_WOCHE", resourceCulture);
            }
        }
        
        public static string KOND_TXT_KI_WOCHE_FORMAT {
            get {
                return ResourceManager.GetString("KOND_TXT_KI_WOCHE_FORMAT", resourceCulture);
            }
        }
        
        public static string KOND_TXT_KI_ZELLE {
            get {
                return ResourceManager.GetString("KOND_TXT_KI_ZELLE", resourceCulture);
            }
        }
        
        public static string KOND_TXT_KI_ZONE_FENSTER {
            get {
                return ResourceManager.GetString("KOND_TXT_KI_ZONE_FENSTER", resourceCulture);
            }
        }
    }
}
