namespace WindowsFormsApplication1.MyResource {
    
    
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse, in der Schlüssel für die Lokalisierung von Zeichenfolgen
    ///   zur Suche in der Ressource usw. nachgeschlagen werden.
    /// </summary>
    public partial class Resource {
        
        public static string SIMQ_KARTE_KEINE {
            get {
                return ResourceManager.GetString("SIMQ_KARTE_KEINE", resourceCulture);
            }
        }
        
        public static string SIMQ_KARTE_KNOPF_TIP {
            get {
                return ResourceManager.GetString("SIMQ_KARTE_KNOPF_TIP", resourceCulture);
            }
        }
        
        public static string SIMQ_KARTE_LADEFEHLER {
            get {
                return ResourceManager.GetString("SIMQ_KARTE_LADEFEHLER", resourceCulture);
            }
        }
        
        public static string SIMQ_KARTE_TITEL {
            get {
                return ResourceManager.GetString("SIMQ_KARTE_TITEL", resourceCulture);
            }
        }
        
        public static string SIMQ_KARTE_ZONE_TIP {
            get {
                return ResourceManager.GetString("SIMQ_KARTE_ZONE_TIP", resourceCulture);
            }
        }
        
        public static string SIMQ_KONSTANT_DIALOG_TEXT {
            get {
                return ResourceManager.GetString("SIMQ_KONSTANT_DIALOG_TEXT", resourceCulture);
            }
        }
        
        public static string SIMQ_KONSTANT_DIALOG_TITEL {
            get {
                return ResourceManager.GetString("SIMQ_KONSTANT_DIALOG_TITEL", resourceCulture);
            }
        }
        
        public static string SIMQ_MSG_LUFT_WASSER {
            get {
                return ResourceManager.GetString("SIMQ_MSG_LUFT_WASSER", resourceCulture);
            }
        }
        
        public static string SIMQ_MSG_QUELLE_ART {
            get {
                return ResourceManager.GetString("SIMQ_MSG_QUELLE_ART", resourceCulture);
            }
        }
        
        public static string SIMQ_MSG_QUELLE_NUR_WP {
            get {
                return ResourceManager.GetString("SIMQ_MSG_QUELLE_NUR_WP", resourceCulture);
            }
        }
        
        public static string SIMQ_PROFIL_KENNWERTE_ZEILE {
            get {
                return ResourceManager.GetString("SIMQ_PROFIL_KENNWERTE_ZEILE", resourceCulture);
            }
        }
        
        public static string SIMQ_PRUEFZEILE_ENTZUGSENERGIE {
            get {
                return ResourceManager.GetString("SIMQ_PRUEFZEILE_ENTZUGSENERGIE", resourceCulture);
            }
        }
        
        public static string SIMQ_PRUEFZEILE_ENTZUGSLEISTUNG {
            get {
                return ResourceManager.GetString("SIMQ_PRUEFZEILE_ENTZUGSLEISTUNG", resourceCulture);
            }
        }
        
        public static string SIMQ_PRUEFZEILE_FORMAT {
            get {
                return ResourceManager.GetString("SIMQ_PRUEFZEILE_FORMAT", resourceCulture);
            }
        }
        
        public static string SIMQ_PUFFER_ANSCHLUSSHOEHE {
            get {
                return ResourceManager.GetString("SIMQ_PUFFER_ANSCHLUSSHOEHE", resourceCulture);
            }
        }
        
        public static string SIMQ_PUFFER_ANSCHLUSSHOEHE_HINWEIS {
            get {
                return ResourceManager.GetString("SIMQ_PUFFER_ANSCHLUSSHOEHE_HINWEIS", resourceCulture);
            }
        }
        
        public static string SIMQ_PUFFER_CB_UNBEGRENZT {
            get {
                return ResourceManager.GetString("SIMQ_PUFFER_CB_UNBEGRENZT", resourceCulture);
            }
        }
        
        public static string SIMQ_PUFFER_CB_UNBEGRENZT_KONFLIKT {
            get {
                return ResourceManager.GetString("SIMQ_PUFFER_CB_UNBEGRENZT_KONFLIKT", resourceCulture);
            }
        }
        
        public static string SIMQ_PUFFER_DATEN {
            get {
                return ResourceManager.GetString("SIMQ_PUFFER_DATEN", resourceCulture);
            }
        }
        
        public static string SIMQ_PUFFER_DATEN_KAELTE {
            get {
                return ResourceManager.GetString("SIMQ_PUFFER_DATEN_KAELTE", resourceCulture);
            }
        }
        
        public static string SIMQ_PUFFER_DATEN_PROJEKT {
            get {
                return ResourceManager.GetString("SIMQ_PUFFER_DATEN_PROJEKT", resourceCulture);
            }
        }
        
        public static string SIMQ_PUFFER_GB_PARAMETER {
            get {
                return ResourceManager.GetString("SIMQ_PUFFER_GB_PARAMETER", resourceCulture);
            }
        }
        
        public static string SIMQ_PUFFER_GRUPPE_KAELTE {
            get {
                return ResourceManager.GetString("SIMQ_PUFFER_GRUPPE_KAELTE", resourceCulture);
            }
        }
        
        public static string SIMQ_PUFFER_HINWEIS_ALTBEZEICHNER {
            get {
                return ResourceManager.GetString("SIMQ_PUFFER_HINWEIS_ALTBEZEICHNER", resourceCulture);
            }
        }
        
        public static string SIMQ_PUFFER_HINWEIS_KAELTE {
            get {
                return ResourceManager.GetString("SIMQ_PUFFER_HINWEIS_KAELTE", resourceCulture);
            }
        }
        
        public static string SIMQ_PUFFER_HINWEIS_KASKADE {
            get {
                return ResourceManager.GetString("SIMQ_PUFFER_HINWEIS_KASKADE", resourceCulture);
            }
        }
        
        public static string SIMQ_PUFFER_HINWEIS_KASKADE_KURZ {
            get {
                return ResourceManager.GetString("SIMQ_PUFFER_HINWEIS_KASKADE_KURZ", resourceCulture);
            }
        }
        
        public static string SIMQ_PUFFER_HINWEIS_KEIN_PROJEKTPUFFER {
            get {
                return ResourceManager.GetString("SIMQ_PUFFER_HINWEIS_KEIN_PROJEKTPUFFER", resourceCulture);
            }
        }
        
        public static string SIMQ_PUFFER_HINWEIS_QUELLWAERME {
            get {
                return ResourceManager.GetString("SIMQ_PUFFER_HINWEIS_QUELLWAERME", resourceCulture);
            }
        }
        
        public static string SIMQ_PUFFER_KAPAZITAET {
            get {
                return ResourceManager.GetString("SIMQ_PUFFER_KAPAZITAET", resourceCulture);
            }
        }
        
        public static string SIMQ_PUFFER_KOPF {
            get {
                return ResourceManager.GetString("SIMQ_PUFFER_KOPF", resourceCulture);
            }
        }
        
        public static string SIMQ_PUFFER_LISTE_EINTRAG {
            get {
                return ResourceManager.GetString("SIMQ_PUFFER_LISTE_EINTRAG", resourceCulture);
            }
        }
        
        public static string SIMQ_PUFFER_LISTE_KAELTE {
            get {
                return ResourceManager.GetString("SIMQ_PUFFER_LISTE_KAELTE", resourceCulture);
            }
        }
        
        public static string SIMQ_PUFFER_LISTE_LEITSPEICHER {
            get {
                return ResourceManager.GetString("SIMQ_PUFFER_LISTE_LEITSPEICHER", resourceCulture);
            }
        }
        
        public static string SIMQ_PUFFER_LISTE_NICHT_WAEHLBAR {
            get {
                return ResourceManager.GetString("SIMQ_PUFFER_LISTE_NICHT_WAEHLBAR", resourceCulture);
            }
        }
        
        public static string SIMQ_PUFFER_LISTE_OHNE_TEMP {
            get {
                return ResourceManager.GetString("SIMQ_PUFFER_LISTE_OHNE_TEMP", resourceCulture);
            }
        }
        
        public static string SIMQ_PUFFER_LISTE_VERBUND {
            get {
                return ResourceManager.GetString("SIMQ_PUFFER_LISTE_VERBUND", resourceCulture);
            }
        }
        
        public static string SIMQ_PUFFER_MSG_ANSCHLUSSHOEHE {
            get {
                return ResourceManager.GetString("SIMQ_PUFFER_MSG_ANSCHLUSSHOEHE", resourceCulture);
            }
        }
        
        public static string SIMQ_PUFFER_MSG_AUSWAHL {
            get {
                return ResourceManager.GetString("SIMQ_PUFFER_MSG_AUSWAHL", resourceCulture);
            }
        }
        
        public static string SIMQ_PUFFER_MSG_KEINE_SPEICHER {
            get {
                return ResourceManager.GetString("SIMQ_PUFFER_MSG_KEINE_SPEICHER", resourceCulture);
            }
        }
        
        public static string SIMQ_PUFFER_MSG_SPREIZUNG {
            get {
                return ResourceManager.GetString("SIMQ_PUFFER_MSG_SPREIZUNG", resourceCulture);
            }
        }
        
        public static string SIMQ_PUFFER_MSG_TEMPERATURPAAR {
            get {
                return ResourceManager.GetString("SIMQ_PUFFER_MSG_TEMPERATURPAAR", resourceCulture);
            }
        }
        
        public static string SIMQ_PUFFER_QUELLTEMPERATUR {
            get {
                return ResourceManager.GetString("SIMQ_PUFFER_QUELLTEMPERATUR", resourceCulture);
            }
        }
        
        public static string SIMQ_PUFFER_REGENERATION {
            get {
                return ResourceManager.GetString("SIMQ_PUFFER_REGENERATION", resourceCulture);
            }
        }
        
        public static string SIMQ_PUFFER_SPREIZUNG {
            get {
                return ResourceManager.GetString("SIMQ_PUFFER_SPREIZUNG", resourceCulture);
            }
        }
        
        public static string SIMQ_PUFFER_TB_BERECHNET {
            get {
                return ResourceManager.GetString("SIMQ_PUFFER_TB_BERECHNET", resourceCulture);
            }
        }
        
        public static string SIMQ_PUFFER_TB_FEST {
            get {
                return ResourceManager.GetString("SIMQ_PUFFER_TB_FEST", resourceCulture);
            }
        }
        
        public static string SIMQ_PUFFER_TB_HINWEIS {
            get {
                return ResourceManager.GetString("SIMQ_PUFFER_TB_HINWEIS", resourceCulture);
            }
        }
        
        public static string SIMQ_PUFFER_TB_RUECKLAUF {
            get {
                return ResourceManager.GetString("SIMQ_PUFFER_TB_RUECKLAUF", resourceCulture);
            }
        }
        
        public static string SIMQ_PUFFER_TB_VORLAUF {
            get {
                return ResourceManager.GetString("SIMQ_PUFFER_TB_VORLAUF", resourceCulture);
            }
        }
        
        public static string SIMQ_PUFFER_TEMPERATURBEZUG {
            get {
                return ResourceManager.GetString("SIMQ_PUFFER_TEMPERATURBEZUG", resourceCulture);
            }
        }
        
        public static string SIMQ_PUFFER_TITEL {
            get {
                return ResourceManager.GetString("SIMQ_PUFFER_TITEL", resourceCulture);
            }
        }
        
        public static string SIMQ_PUFFER_TITEL_MIT_WP {
            get {
                return ResourceManager.GetString("SIMQ_PUFFER_TITEL_MIT_WP", resourceCulture);
            }
        }
        
        public static string SIMQ_QUELLE_AUSSENLUFT {
            get {
                return ResourceManager.GetString("SIMQ_QUELLE_AUSSENLUFT", resourceCulture);
            }
        }
        
        public static string SIMQ_QUELLE_CSVPROFIL {
            get {
                return ResourceManager.GetString("SIMQ_QUELLE_CSVPROFIL", resourceCulture);
            }
        }
        
        public static string SIMQ_QUELLE_FEHLT {
            get {
                return ResourceManager.GetString("SIMQ_QUELLE_FEHLT", resourceCulture);
            }
        }
        
        public static string SIMQ_QUELLE_KONSTANT {
            get {
                return ResourceManager.GetString("SIMQ_QUELLE_KONSTANT", resourceCulture);
            }
        }
        
        public static string SIMQ_QUELLE_PUFFER_NAME {
            get {
                return ResourceManager.GetString("SIMQ_QUELLE_PUFFER_NAME", resourceCulture);
            }
        }
        
        public static string SIMQ_QUELLE_QUELLPROFIL {
            get {
                return ResourceManager.GetString("SIMQ_QUELLE_QUELLPROFIL", resourceCulture);
            }
        }
        
        public static string SIMQ_QUELLE_SYSTEMRUECKLAUF {
            get {
                return ResourceManager.GetString("SIMQ_QUELLE_SYSTEMRUECKLAUF", resourceCulture);
            }
        }
        
        public static string SIMQ_QUELLPROFIL_ALLE_WERTE_TEXT {
            get {
                return ResourceManager.GetString("SIMQ_QUELLPROFIL_ALLE_WERTE_TEXT", resourceCulture);
            }
        }
        
        public static string SIMQ_QUELLPROFIL_BA_MONAT {
            get {
                return ResourceManager.GetString("SIMQ_QUELLPROFIL_BA_MONAT", resourceCulture);
            }
        }
        
        public static string SIMQ_QUELLPROFIL_BA_STUNDE {
            get {
                return ResourceManager.GetString("SIMQ_QUELLPROFIL_BA_STUNDE", resourceCulture);
            }
        }
        
        public static string SIMQ_QUELLPROFIL_BA_TAG {
            get {
                return ResourceManager.GetString("SIMQ_QUELLPROFIL_BA_TAG", resourceCulture);
            }
        }
        
        public static string SIMQ_QUELLPROFIL_BTN_ALLE_MONATE {
            get {
                return ResourceManager.GetString("SIMQ_QUELLPROFIL_BTN_ALLE_MONATE", resourceCulture);
            }
        }
        
        public static string SIMQ_QUELLPROFIL_BTN_ALLE_WERTE {
            get {
                return ResourceManager.GetString("SIMQ_QUELLPROFIL_BTN_ALLE_WERTE", resourceCulture);
            }
        }
        
        public static string SIMQ_QUELLPROFIL_BTN_CSV {
            get {
                return ResourceManager.GetString("SIMQ_QUELLPROFIL_BTN_CSV", resourceCulture);
            }
        }
        
        public static string SIMQ_QUELLPROFIL_CSV_HINWEIS {
            get {
                return ResourceManager.GetString("SIMQ_QUELLPROFIL_CSV_HINWEIS", resourceCulture);
            }
        }
        
        public static string SIMQ_QUELLPROFIL_HINWEIS_ALTWEG {
            get {
                return ResourceManager.GetString("SIMQ_QUELLPROFIL_HINWEIS_ALTWEG", resourceCulture);
            }
        }
        
        public static string SIMQ_QUELLPROFIL_HINWEIS_STUNDE {
            get {
                return ResourceManager.GetString("SIMQ_QUELLPROFIL_HINWEIS_STUNDE", resourceCulture);
            }
        }
        
        public static string SIMQ_QUELLPROFIL_HINWEIS_TAG {
            get {
                return ResourceManager.GetString("SIMQ_QUELLPROFIL_HINWEIS_TAG", resourceCulture);
            }
        }
        
        public static string SIMQ_QUELLPROFIL_INFO {
            get {
                return ResourceManager.GetString("SIMQ_QUELLPROFIL_INFO", resourceCulture);
            }
        }
        
        public static string SIMQ_QUELLPROFIL_INFO_WERTE {
            get {
                return ResourceManager.GetString("SIMQ_QUELLPROFIL_INFO_WERTE", resourceCulture);
            }
        }
        
        public static string SIMQ_QUELLPROFIL_KOPF_MONAT {
            get {
                return ResourceManager.GetString("SIMQ_QUELLPROFIL_KOPF_MONAT", resourceCulture);
            }
        }
        
        public static string SIMQ_QUELLPROFIL_KOPF_MONAT_KW {
            get {
                return ResourceManager.GetString("SIMQ_QUELLPROFIL_KOPF_MONAT_KW", resourceCulture);
            }
        }
        
        public static string SIMQ_QUELLPROFIL_KOPF_WOCHE {
            get {
                return ResourceManager.GetString("SIMQ_QUELLPROFIL_KOPF_WOCHE", resourceCulture);
            }
        }
        
        public static string SIMQ_QUELLPROFIL_LBL_BESCHREIBUNG {
            get {
                return ResourceManager.GetString("SIMQ_QUELLPROFIL_LBL_BESCHREIBUNG", resourceCulture);
            }
        }
        
        public static string SIMQ_QUELLPROFIL_LBL_BETRIEBSART {
            get {
                return ResourceManager.GetString("SIMQ_QUELLPROFIL_LBL_BETRIEBSART", resourceCulture);
            }
        }
        
        public static string SIMQ_QUELLPROFIL_LBL_BEZEICHNER {
            get {
                return ResourceManager.GetString("SIMQ_QUELLPROFIL_LBL_BEZEICHNER", resourceCulture);
            }
        }
        
        public static string SIMQ_QUELLPROFIL_LBL_PROFIL {
            get {
                return ResourceManager.GetString("SIMQ_QUELLPROFIL_LBL_PROFIL", resourceCulture);
            }
        }
        
        public static string SIMQ_QUELLPROFIL_LBL_WOCHENTAG {
            get {
                return ResourceManager.GetString("SIMQ_QUELLPROFIL_LBL_WOCHENTAG", resourceCulture);
            }
        }
        
        public static string SIMQ_QUELLPROFIL_MSG_BEZEICHNER {
            get {
                return ResourceManager.GetString("SIMQ_QUELLPROFIL_MSG_BEZEICHNER", resourceCulture);
            }
        }
        
        public static string SIMQ_QUELLPROFIL_MSG_CSV_FEHLER {
            get {
                return ResourceManager.GetString("SIMQ_QUELLPROFIL_MSG_CSV_FEHLER", resourceCulture);
            }
        }
        
        public static string SIMQ_QUELLPROFIL_MSG_JANUAR {
            get {
                return ResourceManager.GetString("SIMQ_QUELLPROFIL_MSG_JANUAR", resourceCulture);
            }
        }
        
        public static string SIMQ_QUELLPROFIL_MSG_MONAT_UNGUELTIG {
            get {
                return ResourceManager.GetString("SIMQ_QUELLPROFIL_MSG_MONAT_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string SIMQ_QUELLPROFIL_MSG_SPEICHERN {
            get {
                return ResourceManager.GetString("SIMQ_QUELLPROFIL_MSG_SPEICHERN", resourceCulture);
            }
        }
        
        public static string SIMQ_QUELLPROFIL_MSG_WERTE_FEHLEN {
            get {
                return ResourceManager.GetString("SIMQ_QUELLPROFIL_MSG_WERTE_FEHLEN", resourceCulture);
            }
        }
        
        public static string SIMQ_QUELLPROFIL_NEU {
            get {
                return ResourceManager.GetString("SIMQ_QUELLPROFIL_NEU", resourceCulture);
            }
        }
        
        public static string SIMQ_QUELLPROFIL_SPALTE_NR {
            get {
                return ResourceManager.GetString("SIMQ_QUELLPROFIL_SPALTE_NR", resourceCulture);
            }
        }
        
        public static string SIMQ_QUELLPROFIL_SPALTE_WERT {
            get {
                return ResourceManager.GetString("SIMQ_QUELLPROFIL_SPALTE_WERT", resourceCulture);
            }
        }
        
        public static string SIMQ_QUELLPROFIL_TAB_GRAFIK {
            get {
                return ResourceManager.GetString("SIMQ_QUELLPROFIL_TAB_GRAFIK", resourceCulture);
            }
        }
        
        public static string SIMQ_QUELLPROFIL_TAB_MONATSWERTE {
            get {
                return ResourceManager.GetString("SIMQ_QUELLPROFIL_TAB_MONATSWERTE", resourceCulture);
            }
        }
        
        public static string SIMQ_QUELLPROFIL_TAB_STUNDENWERTE {
            get {
                return ResourceManager.GetString("SIMQ_QUELLPROFIL_TAB_STUNDENWERTE", resourceCulture);
            }
        }
        
        public static string SIMQ_QUELLPROFIL_TAB_TAGESWERTE {
            get {
                return ResourceManager.GetString("SIMQ_QUELLPROFIL_TAB_TAGESWERTE", resourceCulture);
            }
        }
        
        public static string SIMQ_QUELLPROFIL_TAB_WOCHENWERTE {
            get {
                return ResourceManager.GetString("SIMQ_QUELLPROFIL_TAB_WOCHENWERTE", resourceCulture);
            }
        }
        
        public static string SIMQ_QUELLPROFIL_TITEL {
            get {
                return ResourceManager.GetString("SIMQ_QUELLPROFIL_TITEL", resourceCulture);
            }
        }
        
        public static string SIMQ_QUELLPROFIL_TITEL_MIT_WP {
            get {
                return ResourceManager.GetString("SIMQ_QUELLPROFIL_TITEL_MIT_WP", resourceCulture);
            }
        }
        
        public static string SIMQ_SPALTE_QUELLE {
            get {
                return ResourceManager.GetString("SIMQ_SPALTE_QUELLE", resourceCulture);
            }
        }
        
        public static string SIMQ_SPITZE_AUS_SUMMENGANGLINIE {
            get {
                return ResourceManager.GetString("SIMQ_SPITZE_AUS_SUMMENGANGLINIE", resourceCulture);
            }
        }
        
        public static string SIMQ_TIP_QUELLE {
            get {
                return ResourceManager.GetString("SIMQ_TIP_QUELLE", resourceCulture);
            }
        }
        
        public static string SIMQ_TIP_QUELLE_BAUART {
            get {
                return ResourceManager.GetString("SIMQ_TIP_QUELLE_BAUART", resourceCulture);
            }
        }
        
        public static string SIMQ_TIP_QUELLE_KESSEL {
            get {
                return ResourceManager.GetString("SIMQ_TIP_QUELLE_KESSEL", resourceCulture);
            }
        }
        
        public static string SIMQ_TIP_QUELLE_NICHT_WP {
            get {
                return ResourceManager.GetString("SIMQ_TIP_QUELLE_NICHT_WP", resourceCulture);
            }
        }
        
        public static string SIMQ_TITEL_WAERMEQUELLE {
            get {
                return ResourceManager.GetString("SIMQ_TITEL_WAERMEQUELLE", resourceCulture);
            }
        }
        
        public static string SIMQ_TYP_AUSSENLUFT {
            get {
                return ResourceManager.GetString("SIMQ_TYP_AUSSENLUFT", resourceCulture);
            }
        }
        
        public static string SIMQ_TYP_CSV_DATEI {
            get {
                return ResourceManager.GetString("SIMQ_TYP_CSV_DATEI", resourceCulture);
            }
        }
        
        public static string SIMQ_TYP_ERDREICH {
            get {
                return ResourceManager.GetString("SIMQ_TYP_ERDREICH", resourceCulture);
            }
        }
        
        public static string SIMQ_TYP_KONSTANTE_TEMPERATUR {
            get {
                return ResourceManager.GetString("SIMQ_TYP_KONSTANTE_TEMPERATUR", resourceCulture);
            }
        }
        
        public static string SIMQ_TYP_PUFFERSPEICHER {
            get {
                return ResourceManager.GetString("SIMQ_TYP_PUFFERSPEICHER", resourceCulture);
            }
        }
        
        public static string SIMQ_TYP_QUELLPROFIL {
            get {
                return ResourceManager.GetString("SIMQ_TYP_QUELLPROFIL", resourceCulture);
            }
        }
        
        public static string SIMQ_VDI4640_AUSSERHALB_TABELLE {
            get {
                return ResourceManager.GetString("SIMQ_VDI4640_AUSSERHALB_TABELLE", resourceCulture);
            }
        }
        
        public static string SIMQ_VDI4640_EINGEHALTEN {
            get {
                return ResourceManager.GetString("SIMQ_VDI4640_EINGEHALTEN", resourceCulture);
            }
        }
        
        public static string SIMQ_VDI4640_GRENZWERT_UEBERSCHRITTEN {
            get {
                return ResourceManager.GetString("SIMQ_VDI4640_GRENZWERT_UEBERSCHRITTEN", resourceCulture);
            }
        }
        
        public static string SIMQ_VDI4640_GRUNDLAGE_KOLLEKTOR {
            get {
                return ResourceManager.GetString("SIMQ_VDI4640_GRUNDLAGE_KOLLEKTOR", resourceCulture);
            }
        }
        
        public static string SIMQ_VDI4640_GRUNDLAGE_SONDE {
            get {
                return ResourceManager.GetString("SIMQ_VDI4640_GRUNDLAGE_SONDE", resourceCulture);
            }
        }
        
        public static string SIMQ_VDI4640_KEINE_KOLLEKTORFLAECHE {
            get {
                return ResourceManager.GetString("SIMQ_VDI4640_KEINE_KOLLEKTORFLAECHE", resourceCulture);
            }
        }
        
        public static string SIMQ_VDI4640_KEINE_SONDENLAENGE {
            get {
                return ResourceManager.GetString("SIMQ_VDI4640_KEINE_SONDENLAENGE", resourceCulture);
            }
        }
        
        public static string SIMQ_VDI4640_KEINE_VOLLLASTSTUNDEN {
            get {
                return ResourceManager.GetString("SIMQ_VDI4640_KEINE_VOLLLASTSTUNDEN", resourceCulture);
            }
        }
        
        public static string SIMQ_VDI4640_KLIMAZONE_FEHLT {
            get {
                return ResourceManager.GetString("SIMQ_VDI4640_KLIMAZONE_FEHLT", resourceCulture);
            }
        }
        
        public static string SIMQ_VDI4640_KOLLEKTOR_OK {
            get {
                return ResourceManager.GetString("SIMQ_VDI4640_KOLLEKTOR_OK", resourceCulture);
            }
        }
        
        public static string SIMQ_VDI4640_KOLLEKTOR_ZU_KLEIN {
            get {
                return ResourceManager.GetString("SIMQ_VDI4640_KOLLEKTOR_ZU_KLEIN", resourceCulture);
            }
        }
        
        public static string SIMQ_VDI4640_PRUEFUNG_NICHT_MOEGLICH {
            get {
                return ResourceManager.GetString("SIMQ_VDI4640_PRUEFUNG_NICHT_MOEGLICH", resourceCulture);
            }
        }
        
        public static string SIMQ_VDI4640_SONDENFELD_ZU_KLEIN {
            get {
                return ResourceManager.GetString("SIMQ_VDI4640_SONDENFELD_ZU_KLEIN", resourceCulture);
            }
        }
        
        public static string SIMQ_VDI4640_SONDE_OK {
            get {
                return ResourceManager.GetString("SIMQ_VDI4640_SONDE_OK", resourceCulture);
            }
        }
        
        public static string SIMQ_WPTYP_NICHT_GEPFLEGT {
            get {
                return ResourceManager.GetString("SIMQ_WPTYP_NICHT_GEPFLEGT", resourceCulture);
            }
        }
        
        public static string SIMUEB_BADGE_KASKADE {
            get {
                return ResourceManager.GetString("SIMUEB_BADGE_KASKADE", resourceCulture);
            }
        }
        
        public static string SIMUEB_BADGE_OHNE_STROMERZEUGER {
            get {
                return ResourceManager.GetString("SIMUEB_BADGE_OHNE_STROMERZEUGER", resourceCulture);
            }
        }
        
        public static string SIMUEB_EIGENVERBRAUCH {
            get {
                return ResourceManager.GetString("SIMUEB_EIGENVERBRAUCH", resourceCulture);
            }
        }
        
        public static string SIMUEB_EIGENVERBRAUCH_MIT_KAELTE {
            get {
                return ResourceManager.GetString("SIMUEB_EIGENVERBRAUCH_MIT_KAELTE", resourceCulture);
            }
        }
        
        public static string SIMUEB_GRP_KAELTE {
            get {
                return ResourceManager.GetString("SIMUEB_GRP_KAELTE", resourceCulture);
            }
        }
        
        public static string SIMUEB_HINWEIS_OHNE_STROMERZEUGER {
            get {
                return ResourceManager.GetString("SIMUEB_HINWEIS_OHNE_STROMERZEUGER", resourceCulture);
            }
        }
        
        public static string SIMUEB_KAELTE_DAVON_KAELTEFOLGE {
            get {
                return ResourceManager.GetString("SIMUEB_KAELTE_DAVON_KAELTEFOLGE", resourceCulture);
            }
        }
        
        public static string SIMUEB_KAELTE_FUSSZEILE {
            get {
                return ResourceManager.GetString("SIMUEB_KAELTE_FUSSZEILE", resourceCulture);
            }
        }
        
        public static string SIMUEB_KAELTE_SP_ANLAGE {
            get {
                return ResourceManager.GetString("SIMUEB_KAELTE_SP_ANLAGE", resourceCulture);
            }
        }
        
        public static string SIMUEB_KAELTE_SP_DECKUNG {
            get {
                return ResourceManager.GetString("SIMUEB_KAELTE_SP_DECKUNG", resourceCulture);
            }
        }
        
        public static string SIMUEB_KAELTE_SP_EER {
            get {
                return ResourceManager.GetString("SIMUEB_KAELTE_SP_EER", resourceCulture);
            }
        }
        
        public static string SIMUEB_KAELTE_SP_KAELTE {
            get {
                return ResourceManager.GetString("SIMUEB_KAELTE_SP_KAELTE", resourceCulture);
            }
        }
        
        public static string SIMUEB_KAELTE_SP_STROM {
            get {
                return ResourceManager.GetString("SIMUEB_KAELTE_SP_STROM", resourceCulture);
            }
        }
        
        public static string SIMUEB_KAELTE_SP_VORLAUF {
            get {
                return ResourceManager.GetString("SIMUEB_KAELTE_SP_VORLAUF", resourceCulture);
            }
        }
        
        public static string SIMUEB_KUEHLUNG_DEZENTRAL_ZAEHLER {
            get {
                return ResourceManager.GetString("SIMUEB_KUEHLUNG_DEZENTRAL_ZAEHLER", resourceCulture);
            }
        }
        
        public static string SIMUEB_LBL_DECKUNG {
            get {
                return ResourceManager.GetString("SIMUEB_LBL_DECKUNG", resourceCulture);
            }
        }
        
        public static string SIMUEB_LBL_JAZ_KAELTE {
            get {
                return ResourceManager.GetString("SIMUEB_LBL_JAZ_KAELTE", resourceCulture);
            }
        }
        
        public static string SIMUEB_LBL_KAELTEBEDARF {
            get {
                return ResourceManager.GetString("SIMUEB_LBL_KAELTEBEDARF", resourceCulture);
            }
        }
        
        public static string SIMUEB_LBL_KAELTELAST {
            get {
                return ResourceManager.GetString("SIMUEB_LBL_KAELTELAST", resourceCulture);
            }
        }
        
        public static string SIMUEB_LBL_KAELTESTROM {
            get {
                return ResourceManager.GetString("SIMUEB_LBL_KAELTESTROM", resourceCulture);
            }
        }
        
        public static string SIMUEB_LBL_KAELTE_UNGEDECKT {
            get {
                return ResourceManager.GetString("SIMUEB_LBL_KAELTE_UNGEDECKT", resourceCulture);
            }
        }
        
        public static string SIMUEB_LBL_KUEHLUNG_DEZENTRAL {
            get {
                return ResourceManager.GetString("SIMUEB_LBL_KUEHLUNG_DEZENTRAL", resourceCulture);
            }
        }
        
        public static string SIMUEB_LBL_RESTKAELTEBEDARF {
            get {
                return ResourceManager.GetString("SIMUEB_LBL_RESTKAELTEBEDARF", resourceCulture);
            }
        }
        
        public static string SIMUEB_LBL_STROMBEDARF {
            get {
                return ResourceManager.GetString("SIMUEB_LBL_STROMBEDARF", resourceCulture);
            }
        }
        
        public static string SIMUEB_LBL_WAERMEBEDARF {
            get {
                return ResourceManager.GetString("SIMUEB_LBL_WAERMEBEDARF", resourceCulture);
            }
        }
        
        public static string SIMUEB_LEGENDE_NETZBEZUG {
            get {
                return ResourceManager.GetString("SIMUEB_LEGENDE_NETZBEZUG", resourceCulture);
            }
        }
        
        public static string SIMUEB_LEGENDE_REST {
            get {
                return ResourceManager.GetString("SIMUEB_LEGENDE_REST", resourceCulture);
            }
        }
        
        public static string SIMUEB_LINK_KONFIGURATION {
            get {
                return ResourceManager.GetString("SIMUEB_LINK_KONFIGURATION", resourceCulture);
            }
        }
    }
}
