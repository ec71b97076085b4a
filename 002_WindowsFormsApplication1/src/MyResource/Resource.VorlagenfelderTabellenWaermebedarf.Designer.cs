namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {

        public static string VF_STAND__SPEICHER__UEBERSCHUSS {
            get => ResourceManager.GetString("VF_STAND__SPEICHER__UEBERSCHUSS", resourceCulture);
        }

        public static string VF_STAND__SPEICHER__VOLLZYKLEN {
            get => ResourceManager.GetString("VF_STAND__SPEICHER__VOLLZYKLEN", resourceCulture);
        }

        public static string VF_STAND__STROMSPEICHER {
            get => ResourceManager.GetString("VF_STAND__STROMSPEICHER", resourceCulture);
        }

        public static string VF_STAND__TABELLE__ABWEICHUNGEN {
            get => ResourceManager.GetString("VF_STAND__TABELLE__ABWEICHUNGEN", resourceCulture);
        }

        public static string VF_STAND__TABELLE__BETRIEBSKOSTEN {
            get => ResourceManager.GetString("VF_STAND__TABELLE__BETRIEBSKOSTEN", resourceCulture);
        }

        public static string VF_STAND__TABELLE__BIVALENZ {
            get => ResourceManager.GetString("VF_STAND__TABELLE__BIVALENZ", resourceCulture);
        }

        public static string VF_STAND__TABELLE__BRENNSTOFFMENGEN {
            get => ResourceManager.GetString("VF_STAND__TABELLE__BRENNSTOFFMENGEN", resourceCulture);
        }

        public static string VF_STAND__TABELLE__EMISSIONSBILANZ {
            get => ResourceManager.GetString("VF_STAND__TABELLE__EMISSIONSBILANZ", resourceCulture);
        }

        public static string VF_STAND__TABELLE__ERZEUGER {
            get => ResourceManager.GetString("VF_STAND__TABELLE__ERZEUGER", resourceCulture);
        }

        public static string VF_STAND__TABELLE__GEBAEUDE {
            get => ResourceManager.GetString("VF_STAND__TABELLE__GEBAEUDE", resourceCulture);
        }

        public static string VF_STAND__TABELLE__HEIZKESSEL {
            get => ResourceManager.GetString("VF_STAND__TABELLE__HEIZKESSEL", resourceCulture);
        }

        public static string VF_STAND__TABELLE__KENNZAHLEN {
            get => ResourceManager.GetString("VF_STAND__TABELLE__KENNZAHLEN", resourceCulture);
        }

        public static string VF_STAND__TABELLE__KENNZAHLEN__LISTE {
            get => ResourceManager.GetString("VF_STAND__TABELLE__KENNZAHLEN__LISTE", resourceCulture);
        }

        public static string VF_STAND__TABELLE__KM_TEILLAST {
            get => ResourceManager.GetString("VF_STAND__TABELLE__KM_TEILLAST", resourceCulture);
        }

        public static string VF_STAND__TABELLE__KOPPLUNG {
            get => ResourceManager.GetString("VF_STAND__TABELLE__KOPPLUNG", resourceCulture);
        }

        public static string VF_STAND__TABELLE__KWKG_MODULE {
            get => ResourceManager.GetString("VF_STAND__TABELLE__KWKG_MODULE", resourceCulture);
        }

        public static string VF_STAND__TABELLE__MEHRJAHRES {
            get => ResourceManager.GetString("VF_STAND__TABELLE__MEHRJAHRES", resourceCulture);
        }

        public static string VF_STAND__TABELLE__MONATSWERTE {
            get => ResourceManager.GetString("VF_STAND__TABELLE__MONATSWERTE", resourceCulture);
        }

        public static string VF_STAND__TABELLE__R744 {
            get => ResourceManager.GetString("VF_STAND__TABELLE__R744", resourceCulture);
        }

        public static string VF_STAND__TABELLE__SENSITIVITAET {
            get => ResourceManager.GetString("VF_STAND__TABELLE__SENSITIVITAET", resourceCulture);
        }

        public static string VF_STAND__TABELLE__SORPTION {
            get => ResourceManager.GetString("VF_STAND__TABELLE__SORPTION", resourceCulture);
        }

        public static string VF_STAND__TABELLE__STROMMENGEN {
            get => ResourceManager.GetString("VF_STAND__TABELLE__STROMMENGEN", resourceCulture);
        }

        public static string VF_STAND__TABELLE__VERMIEDENE_KOSTEN {
            get => ResourceManager.GetString("VF_STAND__TABELLE__VERMIEDENE_KOSTEN", resourceCulture);
        }

        public static string VF_STAND__TABELLE__WIRTSCHAFT_SZENARIEN {
            get => ResourceManager.GetString("VF_STAND__TABELLE__WIRTSCHAFT_SZENARIEN", resourceCulture);
        }

        public static string VF_STAND__TABELLE__WP_R744 {
            get => ResourceManager.GetString("VF_STAND__TABELLE__WP_R744", resourceCulture);
        }

        public static string VF_STAND__VERALTET {
            get => ResourceManager.GetString("VF_STAND__VERALTET", resourceCulture);
        }

        public static string VF_STAND__WIRTSCHAFT__WARNUNGEN {
            get => ResourceManager.GetString("VF_STAND__WIRTSCHAFT__WARNUNGEN", resourceCulture);
        }

        public static string VF_TABELLE__ANHANG_E__CHECKLISTE {
            get => ResourceManager.GetString("VF_TABELLE__ANHANG_E__CHECKLISTE", resourceCulture);
        }

        public static string VF_TABELLE__ANHANG__SIMULATIONSSTAENDE {
            get => ResourceManager.GetString("VF_TABELLE__ANHANG__SIMULATIONSSTAENDE", resourceCulture);
        }

        public static string VF_TABELLE__GEBAEUDE__BILANZ {
            get => ResourceManager.GetString("VF_TABELLE__GEBAEUDE__BILANZ", resourceCulture);
        }

        public static string VF_TABELLE__GEBAEUDE__ERGEBNIS {
            get => ResourceManager.GetString("VF_TABELLE__GEBAEUDE__ERGEBNIS", resourceCulture);
        }

        public static string VF_TABELLE__GEBAEUDE__HUELLE {
            get => ResourceManager.GetString("VF_TABELLE__GEBAEUDE__HUELLE", resourceCulture);
        }

        public static string VF_TABELLE__GEBAEUDE__MONATSBILANZ {
            get => ResourceManager.GetString("VF_TABELLE__GEBAEUDE__MONATSBILANZ", resourceCulture);
        }

        public static string VF_TABELLE__KAELTEERZEUGER {
            get => ResourceManager.GetString("VF_TABELLE__KAELTEERZEUGER", resourceCulture);
        }

        public static string VF_TABELLE__KAELTESPEICHER {
            get => ResourceManager.GetString("VF_TABELLE__KAELTESPEICHER", resourceCulture);
        }

        public static string VF_TABELLE__KOMPONENTEN__MATRIX {
            get => ResourceManager.GetString("VF_TABELLE__KOMPONENTEN__MATRIX", resourceCulture);
        }

        public static string VF_TABELLE__PUFFERAUSLEGUNG {
            get => ResourceManager.GetString("VF_TABELLE__PUFFERAUSLEGUNG", resourceCulture);
        }

        public static string VF_TABELLE__SPEICHERTEMPERATUREN {
            get => ResourceManager.GetString("VF_TABELLE__SPEICHERTEMPERATUREN", resourceCulture);
        }

        public static string VF_TABELLE__VARIANTEN {
            get => ResourceManager.GetString("VF_TABELLE__VARIANTEN", resourceCulture);
        }

        public static string VF_TABELLE__VERGLEICH {
            get => ResourceManager.GetString("VF_TABELLE__VERGLEICH", resourceCulture);
        }

        public static string VF_TABELLE__VERGLEICH__DELTA_PROZENT {
            get => ResourceManager.GetString("VF_TABELLE__VERGLEICH__DELTA_PROZENT", resourceCulture);
        }

        public static string VF_TABELLE__VERGLEICH__LISTE {
            get => ResourceManager.GetString("VF_TABELLE__VERGLEICH__LISTE", resourceCulture);
        }

        public static string VF_TABELLE__WIRTSCHAFT__KENNZAHLEN {
            get => ResourceManager.GetString("VF_TABELLE__WIRTSCHAFT__KENNZAHLEN", resourceCulture);
        }

        public static string VF_TABELLE__WIRTSCHAFT__KENNZAHLEN__GUENSTIG {
            get => ResourceManager.GetString("VF_TABELLE__WIRTSCHAFT__KENNZAHLEN__GUENSTIG", resourceCulture);
        }

        public static string VF_TABELLE__WIRTSCHAFT__KENNZAHLEN__UNGUENSTIG {
            get => ResourceManager.GetString("VF_TABELLE__WIRTSCHAFT__KENNZAHLEN__UNGUENSTIG", resourceCulture);
        }

        public static string VF_TABELLE__WIRTSCHAFT__NICHT_MONETAER {
            get => ResourceManager.GetString("VF_TABELLE__WIRTSCHAFT__NICHT_MONETAER", resourceCulture);
        }

        public static string VF_TABELLE__WIRTSCHAFT__PARAMETER {
            get => ResourceManager.GetString("VF_TABELLE__WIRTSCHAFT__PARAMETER", resourceCulture);
        }

        public static string VF_TABELLE__WIRTSCHAFT__SZENARIEN {
            get => ResourceManager.GetString("VF_TABELLE__WIRTSCHAFT__SZENARIEN", resourceCulture);
        }

        public static string VF_TABELLE__WIRTSCHAFT__VERLAUF {
            get => ResourceManager.GetString("VF_TABELLE__WIRTSCHAFT__VERLAUF", resourceCulture);
        }

        public static string VF_TEXT__BEARBEITER {
            get => ResourceManager.GetString("VF_TEXT__BEARBEITER", resourceCulture);
        }

        public static string VF_TEXT__DATUM {
            get => ResourceManager.GetString("VF_TEXT__DATUM", resourceCulture);
        }

        public static string VF_TEXT__ERSTELLER {
            get => ResourceManager.GetString("VF_TEXT__ERSTELLER", resourceCulture);
        }

        public static string VF_TEXT__ERSTELLT_MIT {
            get => ResourceManager.GetString("VF_TEXT__ERSTELLT_MIT", resourceCulture);
        }

        public static string VF_TEXT__KAPITEL_ANHANG {
            get => ResourceManager.GetString("VF_TEXT__KAPITEL_ANHANG", resourceCulture);
        }

        public static string VF_TEXT__KAPITEL_ANHANG_E {
            get => ResourceManager.GetString("VF_TEXT__KAPITEL_ANHANG_E", resourceCulture);
        }

        public static string VF_TEXT__KAPITEL_ERGEBNISSE {
            get => ResourceManager.GetString("VF_TEXT__KAPITEL_ERGEBNISSE", resourceCulture);
        }

        public static string VF_TEXT__KAPITEL_KOMPONENTEN {
            get => ResourceManager.GetString("VF_TEXT__KAPITEL_KOMPONENTEN", resourceCulture);
        }

        public static string VF_TEXT__KAPITEL_PROJEKT {
            get => ResourceManager.GetString("VF_TEXT__KAPITEL_PROJEKT", resourceCulture);
        }

        public static string VF_TEXT__KAPITEL_VERGLEICH {
            get => ResourceManager.GetString("VF_TEXT__KAPITEL_VERGLEICH", resourceCulture);
        }

        public static string VF_TEXT__KAPITEL_WIRTSCHAFTLICHKEIT {
            get => ResourceManager.GetString("VF_TEXT__KAPITEL_WIRTSCHAFTLICHKEIT", resourceCulture);
        }

        public static string VF_TEXT__KUNDE {
            get => ResourceManager.GetString("VF_TEXT__KUNDE", resourceCulture);
        }

        public static string VF_TEXT__SEITE {
            get => ResourceManager.GetString("VF_TEXT__SEITE", resourceCulture);
        }

        public static string VF_TEXT__VARIANTEN {
            get => ResourceManager.GetString("VF_TEXT__VARIANTEN", resourceCulture);
        }

        public static string VF_WIRTSCHAFT__BESTE__ANZEIGE {
            get => ResourceManager.GetString("VF_WIRTSCHAFT__BESTE__ANZEIGE", resourceCulture);
        }

        public static string VF_WIRTSCHAFT__BESTE__IST_STAMM {
            get => ResourceManager.GetString("VF_WIRTSCHAFT__BESTE__IST_STAMM", resourceCulture);
        }

        public static string VF_WIRTSCHAFT__BESTE__KAPITALWERT {
            get => ResourceManager.GetString("VF_WIRTSCHAFT__BESTE__KAPITALWERT", resourceCulture);
        }

        public static string VF_WIRTSCHAFT__DEKLARATIONEN {
            get => ResourceManager.GetString("VF_WIRTSCHAFT__DEKLARATIONEN", resourceCulture);
        }

        public static string VF_WIRTSCHAFT__HINWEISE {
            get => ResourceManager.GetString("VF_WIRTSCHAFT__HINWEISE", resourceCulture);
        }

        public static string VF_WIRTSCHAFT__METHODIK {
            get => ResourceManager.GetString("VF_WIRTSCHAFT__METHODIK", resourceCulture);
        }

        public static string VF_WIRTSCHAFT__PARAMETERNACHWEIS {
            get => ResourceManager.GetString("VF_WIRTSCHAFT__PARAMETERNACHWEIS", resourceCulture);
        }

        public static string VF_WIRTSCHAFT__RECHENSTAND {
            get => ResourceManager.GetString("VF_WIRTSCHAFT__RECHENSTAND", resourceCulture);
        }

        public static string VF_WIRTSCHAFT__REFERENZNAME {
            get => ResourceManager.GetString("VF_WIRTSCHAFT__REFERENZNAME", resourceCulture);
        }

        public static string VF_WIRTSCHAFT__SZENARIOABDECKUNG {
            get => ResourceManager.GetString("VF_WIRTSCHAFT__SZENARIOABDECKUNG", resourceCulture);
        }

        public static string VF_WIRTSCHAFT__VALERI_HINWEISE {
            get => ResourceManager.GetString("VF_WIRTSCHAFT__VALERI_HINWEISE", resourceCulture);
        }

        public static string VF_WIRTSCHAFT__VORSCHLAG {
            get => ResourceManager.GetString("VF_WIRTSCHAFT__VORSCHLAG", resourceCulture);
        }

        public static string VF_WIRTSCHAFT__WARNUNGEN {
            get => ResourceManager.GetString("VF_WIRTSCHAFT__WARNUNGEN", resourceCulture);
        }

        public static string VF_XL_BAUKASTEN_BLATT {
            get => ResourceManager.GetString("VF_XL_BAUKASTEN_BLATT", resourceCulture);
        }

        public static string VF_XL_BAUKASTEN_BLATT_DIAGRAMME {
            get => ResourceManager.GetString("VF_XL_BAUKASTEN_BLATT_DIAGRAMME", resourceCulture);
        }

        public static string VF_XL_BAUKASTEN_BLATT_NAMEN {
            get => ResourceManager.GetString("VF_XL_BAUKASTEN_BLATT_NAMEN", resourceCulture);
        }

        public static string VF_XL_BAUKASTEN_BLATT_TABELLEN {
            get => ResourceManager.GetString("VF_XL_BAUKASTEN_BLATT_TABELLEN", resourceCulture);
        }

        public static string VF_XL_BAUKASTEN_EINLEITUNG {
            get => ResourceManager.GetString("VF_XL_BAUKASTEN_EINLEITUNG", resourceCulture);
        }

        public static string VF_XL_BAUKASTEN_HINWEIS_DIAGRAMME {
            get => ResourceManager.GetString("VF_XL_BAUKASTEN_HINWEIS_DIAGRAMME", resourceCulture);
        }

        public static string VF_XL_BAUKASTEN_HINWEIS_MUSTER {
            get => ResourceManager.GetString("VF_XL_BAUKASTEN_HINWEIS_MUSTER", resourceCulture);
        }

        public static string VF_XL_BAUKASTEN_HINWEIS_NAMEN {
            get => ResourceManager.GetString("VF_XL_BAUKASTEN_HINWEIS_NAMEN", resourceCulture);
        }

        public static string VF_XL_BAUKASTEN_HINWEIS_TABELLEN {
            get => ResourceManager.GetString("VF_XL_BAUKASTEN_HINWEIS_TABELLEN", resourceCulture);
        }

        public static string VF_XL_BAUKASTEN_NAME_ZELLE {
            get => ResourceManager.GetString("VF_XL_BAUKASTEN_NAME_ZELLE", resourceCulture);
        }

        public static string VF_XL_BAUKASTEN_REIHE {
            get => ResourceManager.GetString("VF_XL_BAUKASTEN_REIHE", resourceCulture);
        }

        public static string VF_XL_BAUKASTEN_SP_BESCHREIBUNG {
            get => ResourceManager.GetString("VF_XL_BAUKASTEN_SP_BESCHREIBUNG", resourceCulture);
        }

        public static string VF_XL_BAUKASTEN_SP_PLATZHALTER {
            get => ResourceManager.GetString("VF_XL_BAUKASTEN_SP_PLATZHALTER", resourceCulture);
        }

        public static string VF_XL_BAUKASTEN_SP_SCHLUESSEL {
            get => ResourceManager.GetString("VF_XL_BAUKASTEN_SP_SCHLUESSEL", resourceCulture);
        }

        public static string VF_XL_BAUKASTEN_TITEL {
            get => ResourceManager.GetString("VF_XL_BAUKASTEN_TITEL", resourceCulture);
        }

        public static string VF_ZONE__SONNENEINTRAG__ANTEILE {
            get => ResourceManager.GetString("VF_ZONE__SONNENEINTRAG__ANTEILE", resourceCulture);
        }

        public static string VF_ZONE__SONNENEINTRAG__ERGEBNIS {
            get => ResourceManager.GetString("VF_ZONE__SONNENEINTRAG__ERGEBNIS", resourceCulture);
        }

        public static string VF_ZONE__SONNENEINTRAG__HINWEISE {
            get => ResourceManager.GetString("VF_ZONE__SONNENEINTRAG__HINWEISE", resourceCulture);
        }

        public static string VF_ZONE__SONNENEINTRAG__NACHTLUEFTUNG {
            get => ResourceManager.GetString("VF_ZONE__SONNENEINTRAG__NACHTLUEFTUNG", resourceCulture);
        }

        public static string VF_ZONE__SONNENEINTRAG__SOMMERKLIMAREGION {
            get => ResourceManager.GetString("VF_ZONE__SONNENEINTRAG__SOMMERKLIMAREGION", resourceCulture);
        }

        public static string VF_ZONE__SONNENEINTRAG__S_VORH {
            get => ResourceManager.GetString("VF_ZONE__SONNENEINTRAG__S_VORH", resourceCulture);
        }

        public static string VF_ZONE__SONNENEINTRAG__S_ZUL {
            get => ResourceManager.GetString("VF_ZONE__SONNENEINTRAG__S_ZUL", resourceCulture);
        }

        public static string VF_ZONE__SONNENEINTRAG__VORHANDEN {
            get => ResourceManager.GetString("VF_ZONE__SONNENEINTRAG__VORHANDEN", resourceCulture);
        }

        public static string VF_ZONE__SONNENEINTRAG__ZEILEN {
            get => ResourceManager.GetString("VF_ZONE__SONNENEINTRAG__ZEILEN", resourceCulture);
        }

        public static string VF_ZONE__SONNENEINTRAG__ZONE {
            get => ResourceManager.GetString("VF_ZONE__SONNENEINTRAG__ZONE", resourceCulture);
        }

        public static string VL2_NICHT_EINGESCHWUNGEN {
            get => ResourceManager.GetString("VL2_NICHT_EINGESCHWUNGEN", resourceCulture);
        }

        public static string VL2_RANDFOLGE {
            get => ResourceManager.GetString("VL2_RANDFOLGE", resourceCulture);
        }

        public static string VPOS_CHK_ERLOES {
            get => ResourceManager.GetString("VPOS_CHK_ERLOES", resourceCulture);
        }

        public static string VPOS_INFO_POSITIONSART {
            get => ResourceManager.GetString("VPOS_INFO_POSITIONSART", resourceCulture);
        }

        public static string VPOS_LBL_BEZEICHNUNG {
            get => ResourceManager.GetString("VPOS_LBL_BEZEICHNUNG", resourceCulture);
        }

        public static string VPOS_LBL_BIS {
            get => ResourceManager.GetString("VPOS_LBL_BIS", resourceCulture);
        }

        public static string VPOS_LBL_EMPFEHLUNG {
            get => ResourceManager.GetString("VPOS_LBL_EMPFEHLUNG", resourceCulture);
        }

        public static string VPOS_LBL_KOSTENART {
            get => ResourceManager.GetString("VPOS_LBL_KOSTENART", resourceCulture);
        }

        public static string VPOS_LBL_POSITIONSART {
            get => ResourceManager.GetString("VPOS_LBL_POSITIONSART", resourceCulture);
        }

        public static string VPOS_MSG_NAME_FEHLT {
            get => ResourceManager.GetString("VPOS_MSG_NAME_FEHLT", resourceCulture);
        }

        public static string VPOS_POSITIONSART_KEINE {
            get => ResourceManager.GetString("VPOS_POSITIONSART_KEINE", resourceCulture);
        }

        public static string VPOS_TITEL {
            get => ResourceManager.GetString("VPOS_TITEL", resourceCulture);
        }

        public static string WARNBANNER_HINWEISE_ANZEIGEN {
            get => ResourceManager.GetString("WARNBANNER_HINWEISE_ANZEIGEN", resourceCulture);
        }

        public static string WARNBANNER_HINWEISE_AUSBLENDEN {
            get => ResourceManager.GetString("WARNBANNER_HINWEISE_AUSBLENDEN", resourceCulture);
        }

        public static string WARNBANNER_HINWEISE_EINER {
            get => ResourceManager.GetString("WARNBANNER_HINWEISE_EINER", resourceCulture);
        }

        public static string WARNBANNER_HINWEISE_MEHRERE {
            get => ResourceManager.GetString("WARNBANNER_HINWEISE_MEHRERE", resourceCulture);
        }

        public static string WARNBANNER_SCHLIESSEN_TOOLTIP {
            get => ResourceManager.GetString("WARNBANNER_SCHLIESSEN_TOOLTIP", resourceCulture);
        }

        public static string WBAD_BTN_ANZEIGEN {
            get => ResourceManager.GetString("WBAD_BTN_ANZEIGEN", resourceCulture);
        }

        public static string WBAD_BTN_BEENDEN {
            get => ResourceManager.GetString("WBAD_BTN_BEENDEN", resourceCulture);
        }

        public static string WBAD_BTN_DATEI {
            get => ResourceManager.GetString("WBAD_BTN_DATEI", resourceCulture);
        }

        public static string WBAD_BTN_EINLESEN {
            get => ResourceManager.GetString("WBAD_BTN_EINLESEN", resourceCulture);
        }

        public static string WBAD_BTN_LOESCHEN {
            get => ResourceManager.GetString("WBAD_BTN_LOESCHEN", resourceCulture);
        }

        public static string WBAD_DATEIFILTER {
            get => ResourceManager.GetString("WBAD_DATEIFILTER", resourceCulture);
        }

        public static string WBAD_FRAGE_LOESCHEN {
            get => ResourceManager.GetString("WBAD_FRAGE_LOESCHEN", resourceCulture);
        }

        public static string WBAD_GRP_EINLESEN {
            get => ResourceManager.GetString("WBAD_GRP_EINLESEN", resourceCulture);
        }

        public static string WBAD_LBL_KATALOG {
            get => ResourceManager.GetString("WBAD_LBL_KATALOG", resourceCulture);
        }

        public static string WBAD_LBL_ORDNER {
            get => ResourceManager.GetString("WBAD_LBL_ORDNER", resourceCulture);
        }

        public static string WBAD_LBL_STUNDENWERTE {
            get => ResourceManager.GetString("WBAD_LBL_STUNDENWERTE", resourceCulture);
        }

        public static string WBAD_MSG_ABLAGE {
            get => ResourceManager.GetString("WBAD_MSG_ABLAGE", resourceCulture);
        }

        public static string WBAD_MSG_AUSGELASSEN {
            get => ResourceManager.GetString("WBAD_MSG_AUSGELASSEN", resourceCulture);
        }

        public static string WBAD_MSG_GELOESCHT {
            get => ResourceManager.GetString("WBAD_MSG_GELOESCHT", resourceCulture);
        }

        public static string WBAD_MSG_GESPEICHERT {
            get => ResourceManager.GetString("WBAD_MSG_GESPEICHERT", resourceCulture);
        }

        public static string WBAD_MSG_PROJEKTZUORDNUNG {
            get => ResourceManager.GetString("WBAD_MSG_PROJEKTZUORDNUNG", resourceCulture);
        }

        public static string WBAD_MSG_SCHREIBFEHLER {
            get => ResourceManager.GetString("WBAD_MSG_SCHREIBFEHLER", resourceCulture);
        }

        public static string WBAD_MSG_SCHREIBGESCHUETZT {
            get => ResourceManager.GetString("WBAD_MSG_SCHREIBGESCHUETZT", resourceCulture);
        }

        public static string WBAD_MSG_SCHREIBGESCHUETZT_KAELTE {
            get => ResourceManager.GetString("WBAD_MSG_SCHREIBGESCHUETZT_KAELTE", resourceCulture);
        }

        public static string WBAD_MSG_VERWENDUNG_FEHLER {
            get => ResourceManager.GetString("WBAD_MSG_VERWENDUNG_FEHLER", resourceCulture);
        }

        public static string WBAD_SPALTE_BEZEICHNER {
            get => ResourceManager.GetString("WBAD_SPALTE_BEZEICHNER", resourceCulture);
        }

        public static string WBAD_STATUS_VERWENDUNG {
            get => ResourceManager.GetString("WBAD_STATUS_VERWENDUNG", resourceCulture);
        }

        public static string WBAD_TITEL {
            get => ResourceManager.GetString("WBAD_TITEL", resourceCulture);
        }

        public static string WBG_TOC_PLATZHALTER {
            get => ResourceManager.GetString("WBG_TOC_PLATZHALTER", resourceCulture);
        }

        public static string WBG_VORLAGE_FEHLT {
            get => ResourceManager.GetString("WBG_VORLAGE_FEHLT", resourceCulture);
        }

        public static string WBST_FEHLER_ERSETZEN {
            get => ResourceManager.GetString("WBST_FEHLER_ERSETZEN", resourceCulture);
        }

        public static string WBST_FEHLER_KOPIEREN {
            get => ResourceManager.GetString("WBST_FEHLER_KOPIEREN", resourceCulture);
        }

        public static string WBST_FEHLER_KOPIEREN_PROJEKT {
            get => ResourceManager.GetString("WBST_FEHLER_KOPIEREN_PROJEKT", resourceCulture);
        }

        public static string WBST_FEHLER_SPEICHERN {
            get => ResourceManager.GetString("WBST_FEHLER_SPEICHERN", resourceCulture);
        }

        public static string WBST_MSG_SCHUTZ_LOESCHEN {
            get => ResourceManager.GetString("WBST_MSG_SCHUTZ_LOESCHEN", resourceCulture);
        }

        public static string WBST_TITEL_HINWEIS {
            get => ResourceManager.GetString("WBST_TITEL_HINWEIS", resourceCulture);
        }

        public static string WBX_CHK_ALLE_LASTGAENGE {
            get => ResourceManager.GetString("WBX_CHK_ALLE_LASTGAENGE", resourceCulture);
        }

        public static string WBX_CHK_ALLE_LASTGAENGE_HINWEIS {
            get => ResourceManager.GetString("WBX_CHK_ALLE_LASTGAENGE_HINWEIS", resourceCulture);
        }

        public static string WBX_GRP_GANGLINIE {
            get => ResourceManager.GetString("WBX_GRP_GANGLINIE", resourceCulture);
        }

        public static string WBX_GRP_STAMM {
            get => ResourceManager.GetString("WBX_GRP_STAMM", resourceCulture);
        }

        public static string WBX_HILFE_BERECHNUNG_KAELTE {
            get => ResourceManager.GetString("WBX_HILFE_BERECHNUNG_KAELTE", resourceCulture);
        }

        public static string WBX_HINWEIS_FORMAT {
            get => ResourceManager.GetString("WBX_HINWEIS_FORMAT", resourceCulture);
        }

        public static string WBX_HINWEIS_FORMAT_KAELTE {
            get => ResourceManager.GetString("WBX_HINWEIS_FORMAT_KAELTE", resourceCulture);
        }

        public static string WBX_HINWEIS_FORMAT_KURZ {
            get => ResourceManager.GetString("WBX_HINWEIS_FORMAT_KURZ", resourceCulture);
        }

        public static string WBX_HINWEIS_WAERME_UEBERNOMMEN {
            get => ResourceManager.GetString("WBX_HINWEIS_WAERME_UEBERNOMMEN", resourceCulture);
        }

        public static string WBX_HRL_KAELTE_EXTERN {
            get => ResourceManager.GetString("WBX_HRL_KAELTE_EXTERN", resourceCulture);
        }

        public static string WBX_HRL_KANAL_KUEHLUNG {
            get => ResourceManager.GetString("WBX_HRL_KANAL_KUEHLUNG", resourceCulture);
        }

        public static string WBX_HRL_NUR_IM_PROJEKT {
            get => ResourceManager.GetString("WBX_HRL_NUR_IM_PROJEKT", resourceCulture);
        }

        public static string WBX_KOPFBAND {
            get => ResourceManager.GetString("WBX_KOPFBAND", resourceCulture);
        }
    }
}
