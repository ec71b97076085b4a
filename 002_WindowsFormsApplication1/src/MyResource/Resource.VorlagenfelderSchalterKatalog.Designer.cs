namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {
        
        public static string VF_GEBAEUDE__ERGEBNIS__SPITZE_TAGESMITTEL {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__ERGEBNIS__SPITZE_TAGESMITTEL", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__ERGEBNIS__UEBERHITZUNGSSTUNDEN {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__ERGEBNIS__UEBERHITZUNGSSTUNDEN", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__ERGEBNIS__UEBERTEMPERATUR_GRENZWERT_KH {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__ERGEBNIS__UEBERTEMPERATUR_GRENZWERT_KH", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__ERGEBNIS__UEBERTEMPERATUR_KH {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__ERGEBNIS__UEBERTEMPERATUR_KH", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__ERGEBNIS__UEBERTEMPERATUR_STUNDEN_0 {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__ERGEBNIS__UEBERTEMPERATUR_STUNDEN_0", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__ERGEBNIS__UEBERTEMPERATUR_STUNDEN_2 {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__ERGEBNIS__UEBERTEMPERATUR_STUNDEN_2", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__ERGEBNIS__UEBERTEMPERATUR_STUNDEN_4 {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__ERGEBNIS__UEBERTEMPERATUR_STUNDEN_4", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__ERGEBNIS__VORHEIZLEISTUNG {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__ERGEBNIS__VORHEIZLEISTUNG", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__ERGEBNIS__VORHEIZVERFAHREN {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__ERGEBNIS__VORHEIZVERFAHREN", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__ERGEBNIS__VORHEIZZEIT {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__ERGEBNIS__VORHEIZZEIT", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__ERGEBNIS__VORHEIZZEIT_BEDARF_MAX {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__ERGEBNIS__VORHEIZZEIT_BEDARF_MAX", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__ERGEBNIS__VORHEIZ_BEZUG {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__ERGEBNIS__VORHEIZ_BEZUG", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__ERGEBNIS__VORHEIZ_DECKEL {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__ERGEBNIS__VORHEIZ_DECKEL", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__ERGEBNIS__VORHEIZ_DECKELSTUNDEN {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__ERGEBNIS__VORHEIZ_DECKELSTUNDEN", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__ERGEBNIS__VORHEIZ_FLOORSTUNDEN {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__ERGEBNIS__VORHEIZ_FLOORSTUNDEN", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__ERGEBNIS__VORHEIZ_MEHRWAERME {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__ERGEBNIS__VORHEIZ_MEHRWAERME", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__ERGEBNIS__VORHEIZ_NAECHTE_OHNE_ABSENKUNG {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__ERGEBNIS__VORHEIZ_NAECHTE_OHNE_ABSENKUNG", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__ERGEBNIS__VORHEIZ_SCHNELLAUFHEIZUNG {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__ERGEBNIS__VORHEIZ_SCHNELLAUFHEIZUNG", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__ERGEBNIS__VORHEIZ_SPRUNG_LAUF {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__ERGEBNIS__VORHEIZ_SPRUNG_LAUF", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__ERGEBNIS__VORHEIZ_SPRUNG_VORLAUF {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__ERGEBNIS__VORHEIZ_SPRUNG_VORLAUF", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__ERGEBNIS__VORHEIZ_TAGE_SPERRZEIT {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__ERGEBNIS__VORHEIZ_TAGE_SPERRZEIT", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__ERGEBNIS__VORHEIZ_TAGE_UEBER {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__ERGEBNIS__VORHEIZ_TAGE_UEBER", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__ERGEBNIS__VORHEIZ_TAGE_UNERREICHBAR {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__ERGEBNIS__VORHEIZ_TAGE_UNERREICHBAR", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__ERGEBNIS__VORHEIZ_TAGE_VERFEHLT {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__ERGEBNIS__VORHEIZ_TAGE_VERFEHLT", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__ERGEBNIS__VORHEIZ_UEBERHOEHUNG {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__ERGEBNIS__VORHEIZ_UEBERHOEHUNG", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__ERGEBNIS__VORHEIZ_UEBERHOEHUNG_SPERRZEIT {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__ERGEBNIS__VORHEIZ_UEBERHOEHUNG_SPERRZEIT", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__ERGEBNIS__VORHEIZ_UEBERHOEHUNG_STUNDEN {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__ERGEBNIS__VORHEIZ_UEBERHOEHUNG_STUNDEN", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__ERGEBNIS__VORHEIZ_UEBERHOEHUNG_VORLAUF_MAX {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__ERGEBNIS__VORHEIZ_UEBERHOEHUNG_VORLAUF_MAX", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__ERGEBNIS__VORHEIZ_UEBERHOEHUNG_WIRKUNGSLOS {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__ERGEBNIS__VORHEIZ_UEBERHOEHUNG_WIRKUNGSLOS", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__ERGEBNIS__VORHEIZ_UNTERSCHREITUNGSSTUNDEN {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__ERGEBNIS__VORHEIZ_UNTERSCHREITUNGSSTUNDEN", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__ERGEBNIS__VORHEIZ_UNTERSCHREITUNG_MAX {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__ERGEBNIS__VORHEIZ_UNTERSCHREITUNG_MAX", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__ERGEBNIS__VORHEIZ_VORLAUFGRENZE_STUNDEN {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__ERGEBNIS__VORHEIZ_VORLAUFGRENZE_STUNDEN", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__FENSTER {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__FENSTER", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__FLAECHE {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__FLAECHE", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__HUELLE__ZEILEN {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__HUELLE__ZEILEN", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__NAME {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__NAME", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__NUTZER {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__NUTZER", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__RAUMHOEHE {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__RAUMHOEHE", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__SPEZ_WAERMEVERBRAUCH {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__SPEZ_WAERMEVERBRAUCH", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__UNTERTEMPERATUR_KH {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__UNTERTEMPERATUR_KH", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__WAERMEBEDARF {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__WAERMEBEDARF", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__WW_BEDARF {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__WW_BEDARF", resourceCulture);
            }
        }
        
        public static string VF_HAT__AUFHEIZUNG {
            get {
                return ResourceManager.GetString("VF_HAT__AUFHEIZUNG", resourceCulture);
            }
        }
        
        public static string VF_HAT__BILD__BEDARF_KAELTE {
            get {
                return ResourceManager.GetString("VF_HAT__BILD__BEDARF_KAELTE", resourceCulture);
            }
        }
        
        public static string VF_HAT__BILD__BEDARF_STROM {
            get {
                return ResourceManager.GetString("VF_HAT__BILD__BEDARF_STROM", resourceCulture);
            }
        }
        
        public static string VF_HAT__BILD__BEDARF_WAERME {
            get {
                return ResourceManager.GetString("VF_HAT__BILD__BEDARF_WAERME", resourceCulture);
            }
        }
        
        public static string VF_HAT__BILD__BHKW {
            get {
                return ResourceManager.GetString("VF_HAT__BILD__BHKW", resourceCulture);
            }
        }
        
        public static string VF_HAT__BILD__BHKW_STROM {
            get {
                return ResourceManager.GetString("VF_HAT__BILD__BHKW_STROM", resourceCulture);
            }
        }
        
        public static string VF_HAT__BILD__BILANZ {
            get {
                return ResourceManager.GetString("VF_HAT__BILD__BILANZ", resourceCulture);
            }
        }
        
        public static string VF_HAT__BILD__BILANZVERGLEICH {
            get {
                return ResourceManager.GetString("VF_HAT__BILD__BILANZVERGLEICH", resourceCulture);
            }
        }
        
        public static string VF_HAT__BILD__DECKUNG_STROM {
            get {
                return ResourceManager.GetString("VF_HAT__BILD__DECKUNG_STROM", resourceCulture);
            }
        }
        
        public static string VF_HAT__BILD__DECKUNG_WAERME {
            get {
                return ResourceManager.GetString("VF_HAT__BILD__DECKUNG_WAERME", resourceCulture);
            }
        }
        
        public static string VF_HAT__BILD__ENERGIEFLUSS {
            get {
                return ResourceManager.GetString("VF_HAT__BILD__ENERGIEFLUSS", resourceCulture);
            }
        }
        
        public static string VF_HAT__BILD__HEIZKESSEL {
            get {
                return ResourceManager.GetString("VF_HAT__BILD__HEIZKESSEL", resourceCulture);
            }
        }
        
        public static string VF_HAT__BILD__KAELTE_PRODUKTION {
            get {
                return ResourceManager.GetString("VF_HAT__BILD__KAELTE_PRODUKTION", resourceCulture);
            }
        }
        
        public static string VF_HAT__BILD__PHOTOVOLTAIK {
            get {
                return ResourceManager.GetString("VF_HAT__BILD__PHOTOVOLTAIK", resourceCulture);
            }
        }
        
        public static string VF_HAT__BILD__SOLARTHERMIE {
            get {
                return ResourceManager.GetString("VF_HAT__BILD__SOLARTHERMIE", resourceCulture);
            }
        }
        
        public static string VF_HAT__BILD__SPEICHERTEMPERATUREN {
            get {
                return ResourceManager.GetString("VF_HAT__BILD__SPEICHERTEMPERATUREN", resourceCulture);
            }
        }
        
        public static string VF_HAT__BILD__SPEICHERVERLAUF {
            get {
                return ResourceManager.GetString("VF_HAT__BILD__SPEICHERVERLAUF", resourceCulture);
            }
        }
        
        public static string VF_HAT__BILD__STROMBILANZ_MONATE {
            get {
                return ResourceManager.GetString("VF_HAT__BILD__STROMBILANZ_MONATE", resourceCulture);
            }
        }
        
        public static string VF_HAT__BILD__WAERMEPUMPE {
            get {
                return ResourceManager.GetString("VF_HAT__BILD__WAERMEPUMPE", resourceCulture);
            }
        }
        
        public static string VF_HAT__BILD__WAERMEPUMPE_STREUWOLKE {
            get {
                return ResourceManager.GetString("VF_HAT__BILD__WAERMEPUMPE_STREUWOLKE", resourceCulture);
            }
        }
        
        public static string VF_HAT__BILD__WAERMEPUMPE_STROM {
            get {
                return ResourceManager.GetString("VF_HAT__BILD__WAERMEPUMPE_STROM", resourceCulture);
            }
        }
        
        public static string VF_HAT__BILD__WAERME_DAUERLINIE {
            get {
                return ResourceManager.GetString("VF_HAT__BILD__WAERME_DAUERLINIE", resourceCulture);
            }
        }
        
        public static string VF_HAT__BILD__WAERME_JAHRESVERLAUF {
            get {
                return ResourceManager.GetString("VF_HAT__BILD__WAERME_JAHRESVERLAUF", resourceCulture);
            }
        }
        
        public static string VF_HAT__BILD__WIRTSCHAFT__BARWERTE_KUMULIERT {
            get {
                return ResourceManager.GetString("VF_HAT__BILD__WIRTSCHAFT__BARWERTE_KUMULIERT", resourceCulture);
            }
        }
        
        public static string VF_HAT__BILD__WIRTSCHAFT__BRUECKE {
            get {
                return ResourceManager.GetString("VF_HAT__BILD__WIRTSCHAFT__BRUECKE", resourceCulture);
            }
        }
        
        public static string VF_HAT__BILD__WIRTSCHAFT__KAPITALWERT_SZENARIEN {
            get {
                return ResourceManager.GetString("VF_HAT__BILD__WIRTSCHAFT__KAPITALWERT_SZENARIEN", resourceCulture);
            }
        }
        
        public static string VF_HAT__BILD__WIRTSCHAFT__SPANNE {
            get {
                return ResourceManager.GetString("VF_HAT__BILD__WIRTSCHAFT__SPANNE", resourceCulture);
            }
        }
        
        public static string VF_HAT__BILD__WP_BIVALENZ {
            get {
                return ResourceManager.GetString("VF_HAT__BILD__WP_BIVALENZ", resourceCulture);
            }
        }
        
        public static string VF_HAT__BILD__ZAHLUNGSSTROM {
            get {
                return ResourceManager.GetString("VF_HAT__BILD__ZAHLUNGSSTROM", resourceCulture);
            }
        }
        
        public static string VF_HAT__EMISSIONSBILANZ {
            get {
                return ResourceManager.GetString("VF_HAT__EMISSIONSBILANZ", resourceCulture);
            }
        }
        
        public static string VF_HAT__EMISSIONSMODUS_GWP {
            get {
                return ResourceManager.GetString("VF_HAT__EMISSIONSMODUS_GWP", resourceCulture);
            }
        }
        
        public static string VF_HAT__ERGEBNIS {
            get {
                return ResourceManager.GetString("VF_HAT__ERGEBNIS", resourceCulture);
            }
        }
        
        public static string VF_HAT__FEHLER {
            get {
                return ResourceManager.GetString("VF_HAT__FEHLER", resourceCulture);
            }
        }
        
        public static string VF_HAT__GEBAEUDE {
            get {
                return ResourceManager.GetString("VF_HAT__GEBAEUDE", resourceCulture);
            }
        }
        
        public static string VF_HAT__KAELTE {
            get {
                return ResourceManager.GetString("VF_HAT__KAELTE", resourceCulture);
            }
        }
        
        public static string VF_HAT__KAELTE__DEZENTRAL {
            get {
                return ResourceManager.GetString("VF_HAT__KAELTE__DEZENTRAL", resourceCulture);
            }
        }
        
        public static string VF_HAT__KAELTE__KAELTEFOLGE {
            get {
                return ResourceManager.GetString("VF_HAT__KAELTE__KAELTEFOLGE", resourceCulture);
            }
        }
        
        public static string VF_HAT__SCHNELLAUFHEIZUNG {
            get {
                return ResourceManager.GetString("VF_HAT__SCHNELLAUFHEIZUNG", resourceCulture);
            }
        }
        
        public static string VF_HAT__SENSITIVITAET {
            get {
                return ResourceManager.GetString("VF_HAT__SENSITIVITAET", resourceCulture);
            }
        }
        
        public static string VF_HAT__VARIANTEN {
            get {
                return ResourceManager.GetString("VF_HAT__VARIANTEN", resourceCulture);
            }
        }
        
        public static string VF_HAT__VERALTET {
            get {
                return ResourceManager.GetString("VF_HAT__VERALTET", resourceCulture);
            }
        }
        
        public static string VF_HAT__VORHEIZEN {
            get {
                return ResourceManager.GetString("VF_HAT__VORHEIZEN", resourceCulture);
            }
        }
        
        public static string VF_HAT__WIRTSCHAFT {
            get {
                return ResourceManager.GetString("VF_HAT__WIRTSCHAFT", resourceCulture);
            }
        }
        
        public static string VF_HAT__ZEITREIHEN {
            get {
                return ResourceManager.GetString("VF_HAT__ZEITREIHEN", resourceCulture);
            }
        }
        
        public static string VF_KAPITEL__ANHANG {
            get {
                return ResourceManager.GetString("VF_KAPITEL__ANHANG", resourceCulture);
            }
        }
        
        public static string VF_KAPITEL__ANHANG_E {
            get {
                return ResourceManager.GetString("VF_KAPITEL__ANHANG_E", resourceCulture);
            }
        }
        
        public static string VF_KAPITEL__DECKBLATT {
            get {
                return ResourceManager.GetString("VF_KAPITEL__DECKBLATT", resourceCulture);
            }
        }
        
        public static string VF_KAPITEL__ERGEBNISSE {
            get {
                return ResourceManager.GetString("VF_KAPITEL__ERGEBNISSE", resourceCulture);
            }
        }
        
        public static string VF_KAPITEL__INHALT {
            get {
                return ResourceManager.GetString("VF_KAPITEL__INHALT", resourceCulture);
            }
        }
        
        public static string VF_KAPITEL__KOMPONENTEN {
            get {
                return ResourceManager.GetString("VF_KAPITEL__KOMPONENTEN", resourceCulture);
            }
        }
        
        public static string VF_KAPITEL__PROJEKT {
            get {
                return ResourceManager.GetString("VF_KAPITEL__PROJEKT", resourceCulture);
            }
        }
        
        public static string VF_KAPITEL__VERGLEICH {
            get {
                return ResourceManager.GetString("VF_KAPITEL__VERGLEICH", resourceCulture);
            }
        }
        
        public static string VF_KAPITEL__WIRTSCHAFTLICHKEIT {
            get {
                return ResourceManager.GetString("VF_KAPITEL__WIRTSCHAFTLICHKEIT", resourceCulture);
            }
        }
        
        public static string VF_KATALOG_ANZAHL {
            get {
                return ResourceManager.GetString("VF_KATALOG_ANZAHL", resourceCulture);
            }
        }
        
        public static string VF_KATALOG_ANZAHL_GEFILTERT {
            get {
                return ResourceManager.GetString("VF_KATALOG_ANZAHL_GEFILTERT", resourceCulture);
            }
        }
        
        public static string VF_KATALOG_ART_BILD {
            get {
                return ResourceManager.GetString("VF_KATALOG_ART_BILD", resourceCulture);
            }
        }
        
        public static string VF_KATALOG_ART_BLATT {
            get {
                return ResourceManager.GetString("VF_KATALOG_ART_BLATT", resourceCulture);
            }
        }
        
        public static string VF_KATALOG_ART_DATUM {
            get {
                return ResourceManager.GetString("VF_KATALOG_ART_DATUM", resourceCulture);
            }
        }
        
        public static string VF_KATALOG_ART_KAPITEL {
            get {
                return ResourceManager.GetString("VF_KATALOG_ART_KAPITEL", resourceCulture);
            }
        }
        
        public static string VF_KATALOG_ART_LISTE {
            get {
                return ResourceManager.GetString("VF_KATALOG_ART_LISTE", resourceCulture);
            }
        }
        
        public static string VF_KATALOG_ART_MUSTER {
            get {
                return ResourceManager.GetString("VF_KATALOG_ART_MUSTER", resourceCulture);
            }
        }
        
        public static string VF_KATALOG_ART_SCHALTER {
            get {
                return ResourceManager.GetString("VF_KATALOG_ART_SCHALTER", resourceCulture);
            }
        }
        
        public static string VF_KATALOG_ART_TABELLE {
            get {
                return ResourceManager.GetString("VF_KATALOG_ART_TABELLE", resourceCulture);
            }
        }
        
        public static string VF_KATALOG_ART_TEXT {
            get {
                return ResourceManager.GetString("VF_KATALOG_ART_TEXT", resourceCulture);
            }
        }
        
        public static string VF_KATALOG_ART_ZAHL {
            get {
                return ResourceManager.GetString("VF_KATALOG_ART_ZAHL", resourceCulture);
            }
        }
        
        public static string VF_KATALOG_BEISPIEL {
            get {
                return ResourceManager.GetString("VF_KATALOG_BEISPIEL", resourceCulture);
            }
        }
        
        public static string VF_KATALOG_BTN_BAUKASTEN {
            get {
                return ResourceManager.GetString("VF_KATALOG_BTN_BAUKASTEN", resourceCulture);
            }
        }
        
        public static string VF_KATALOG_BTN_SCHLIESSEN {
            get {
                return ResourceManager.GetString("VF_KATALOG_BTN_SCHLIESSEN", resourceCulture);
            }
        }
        
        public static string VF_KATALOG_BTN_ZEIGEN {
            get {
                return ResourceManager.GetString("VF_KATALOG_BTN_ZEIGEN", resourceCulture);
            }
        }
        
        public static string VF_KATALOG_HINT_SCHREIBWEISE {
            get {
                return ResourceManager.GetString("VF_KATALOG_HINT_SCHREIBWEISE", resourceCulture);
            }
        }
        
        public static string VF_KATALOG_HINWEIS {
            get {
                return ResourceManager.GetString("VF_KATALOG_HINWEIS", resourceCulture);
            }
        }
        
        public static string VF_KATALOG_KEIN_TREFFER {
            get {
                return ResourceManager.GetString("VF_KATALOG_KEIN_TREFFER", resourceCulture);
            }
        }
        
        public static string VF_KATALOG_KONTEXT_BERICHT {
            get {
                return ResourceManager.GetString("VF_KATALOG_KONTEXT_BERICHT", resourceCulture);
            }
        }
        
        public static string VF_KATALOG_KONTEXT_GEBAEUDE {
            get {
                return ResourceManager.GetString("VF_KATALOG_KONTEXT_GEBAEUDE", resourceCulture);
            }
        }
        
        public static string VF_KATALOG_KONTEXT_GRUPPE {
            get {
                return ResourceManager.GetString("VF_KATALOG_KONTEXT_GRUPPE", resourceCulture);
            }
        }
        
        public static string VF_KATALOG_KONTEXT_INSTALLATION {
            get {
                return ResourceManager.GetString("VF_KATALOG_KONTEXT_INSTALLATION", resourceCulture);
            }
        }
        
        public static string VF_KATALOG_KONTEXT_STAMM {
            get {
                return ResourceManager.GetString("VF_KATALOG_KONTEXT_STAMM", resourceCulture);
            }
        }
        
        public static string VF_KATALOG_KONTEXT_STAND {
            get {
                return ResourceManager.GetString("VF_KATALOG_KONTEXT_STAND", resourceCulture);
            }
        }
        
        public static string VF_KATALOG_LBL_SCHREIBWEISE {
            get {
                return ResourceManager.GetString("VF_KATALOG_LBL_SCHREIBWEISE", resourceCulture);
            }
        }
        
        public static string VF_KATALOG_LBL_SUCHE {
            get {
                return ResourceManager.GetString("VF_KATALOG_LBL_SUCHE", resourceCulture);
            }
        }
        
        public static string VF_KATALOG_LEER {
            get {
                return ResourceManager.GetString("VF_KATALOG_LEER", resourceCulture);
            }
        }
        
        public static string VF_KATALOG_LISTE {
            get {
                return ResourceManager.GetString("VF_KATALOG_LISTE", resourceCulture);
            }
        }
        
        public static string VF_KATALOG_SP_ART {
            get {
                return ResourceManager.GetString("VF_KATALOG_SP_ART", resourceCulture);
            }
        }
        
        public static string VF_KATALOG_SP_BESCHREIBUNG {
            get {
                return ResourceManager.GetString("VF_KATALOG_SP_BESCHREIBUNG", resourceCulture);
            }
        }
        
        public static string VF_KATALOG_SP_KONTEXT {
            get {
                return ResourceManager.GetString("VF_KATALOG_SP_KONTEXT", resourceCulture);
            }
        }
        
        public static string VF_KATALOG_SP_SCHLUESSEL {
            get {
                return ResourceManager.GetString("VF_KATALOG_SP_SCHLUESSEL", resourceCulture);
            }
        }
        
        public static string VF_KATALOG_SUCHE_PLATZHALTER {
            get {
                return ResourceManager.GetString("VF_KATALOG_SUCHE_PLATZHALTER", resourceCulture);
            }
        }
        
        public static string VF_KATALOG_TITEL {
            get {
                return ResourceManager.GetString("VF_KATALOG_TITEL", resourceCulture);
            }
        }
        
        public static string VF_KATALOG_ZEIGEN_ASSISTENT {
            get {
                return ResourceManager.GetString("VF_KATALOG_ZEIGEN_ASSISTENT", resourceCulture);
            }
        }
        
        public static string VF_KATALOG_ZEIGEN_FEHLER {
            get {
                return ResourceManager.GetString("VF_KATALOG_ZEIGEN_FEHLER", resourceCulture);
            }
        }
        
        public static string VF_KATALOG_ZEIGEN_KEIN_ORT {
            get {
                return ResourceManager.GetString("VF_KATALOG_ZEIGEN_KEIN_ORT", resourceCulture);
            }
        }
        
        public static string VF_KATALOG_ZEIGEN_NICHT_LESEND {
            get {
                return ResourceManager.GetString("VF_KATALOG_ZEIGEN_NICHT_LESEND", resourceCulture);
            }
        }
        
        public static string VF_KATALOG_ZEIGEN_ORT {
            get {
                return ResourceManager.GetString("VF_KATALOG_ZEIGEN_ORT", resourceCulture);
            }
        }
        
        public static string VF_KATALOG_ZEILE_WAEHLEN {
            get {
                return ResourceManager.GetString("VF_KATALOG_ZEILE_WAEHLEN", resourceCulture);
            }
        }
        
        public static string VF_KNOPF_ARIA_KOPIEREN {
            get {
                return ResourceManager.GetString("VF_KNOPF_ARIA_KOPIEREN", resourceCulture);
            }
        }
        
        public static string VF_KNOPF_ARIA_POSITION {
            get {
                return ResourceManager.GetString("VF_KNOPF_ARIA_POSITION", resourceCulture);
            }
        }
        
        public static string VF_KNOPF_ARIA_ZEIGEN {
            get {
                return ResourceManager.GetString("VF_KNOPF_ARIA_ZEIGEN", resourceCulture);
            }
        }
        
        public static string VF_KNOPF_ART {
            get {
                return ResourceManager.GetString("VF_KNOPF_ART", resourceCulture);
            }
        }
        
        public static string VF_KNOPF_AUFKLAPPUNG {
            get {
                return ResourceManager.GetString("VF_KNOPF_AUFKLAPPUNG", resourceCulture);
            }
        }
        
        public static string VF_KNOPF_AUSBLENDEN {
            get {
                return ResourceManager.GetString("VF_KNOPF_AUSBLENDEN", resourceCulture);
            }
        }
        
        public static string VF_KNOPF_BEISPIEL {
            get {
                return ResourceManager.GetString("VF_KNOPF_BEISPIEL", resourceCulture);
            }
        }
        
        public static string VF_KNOPF_EINHEIT {
            get {
                return ResourceManager.GetString("VF_KNOPF_EINHEIT", resourceCulture);
            }
        }
        
        public static string VF_KNOPF_ESC {
            get {
                return ResourceManager.GetString("VF_KNOPF_ESC", resourceCulture);
            }
        }
        
        public static string VF_KNOPF_EXCEL {
            get {
                return ResourceManager.GetString("VF_KNOPF_EXCEL", resourceCulture);
            }
        }
        
        public static string VF_KNOPF_HINWEIS_ABSATZ {
            get {
                return ResourceManager.GetString("VF_KNOPF_HINWEIS_ABSATZ", resourceCulture);
            }
        }
        
        public static string VF_KNOPF_HINWEIS_BILD {
            get {
                return ResourceManager.GetString("VF_KNOPF_HINWEIS_BILD", resourceCulture);
            }
        }
        
        public static string VF_KNOPF_HINWEIS_EINZELN {
            get {
                return ResourceManager.GetString("VF_KNOPF_HINWEIS_EINZELN", resourceCulture);
            }
        }
        
        public static string VF_KNOPF_HINWEIS_GEBAEUDE {
            get {
                return ResourceManager.GetString("VF_KNOPF_HINWEIS_GEBAEUDE", resourceCulture);
            }
        }
        
        public static string VF_KNOPF_HINWEIS_GEBAEUDE_BILD {
            get {
                return ResourceManager.GetString("VF_KNOPF_HINWEIS_GEBAEUDE_BILD", resourceCulture);
            }
        }
    }
}
