namespace WindowsFormsApplication1.MyResource {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um Änderungen hinzuzufügen oder zu entfernen, bearbeiten Sie die ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    public partial class Resource {
        
        public static string KOND_AUFH_MANUELL_VORSCHLAG_BEMESSEN {
            get {
                return ResourceManager.GetString("KOND_AUFH_MANUELL_VORSCHLAG_BEMESSEN", resourceCulture);
            }
        }
        
        public static string KOND_BTN_ABBRECHEN {
            get {
                return ResourceManager.GetString("KOND_BTN_ABBRECHEN", resourceCulture);
            }
        }
        
        public static string KOND_BTN_ALS_VORLAGE {
            get {
                return ResourceManager.GetString("KOND_BTN_ALS_VORLAGE", resourceCulture);
            }
        }
        
        public static string KOND_BTN_DUPLIZIEREN {
            get {
                return ResourceManager.GetString("KOND_BTN_DUPLIZIEREN", resourceCulture);
            }
        }
        
        public static string KOND_BTN_EINZELHEITEN {
            get {
                return ResourceManager.GetString("KOND_BTN_EINZELHEITEN", resourceCulture);
            }
        }
        
        public static string KOND_BTN_EINZELHEITEN_ZU {
            get {
                return ResourceManager.GetString("KOND_BTN_EINZELHEITEN_ZU", resourceCulture);
            }
        }
        
        public static string KOND_BTN_ERBEN {
            get {
                return ResourceManager.GetString("KOND_BTN_ERBEN", resourceCulture);
            }
        }
        
        public static string KOND_BTN_FEIERTAGE {
            get {
                return ResourceManager.GetString("KOND_BTN_FEIERTAGE", resourceCulture);
            }
        }
        
        public static string KOND_BTN_IN_DEN_KALENDER {
            get {
                return ResourceManager.GetString("KOND_BTN_IN_DEN_KALENDER", resourceCulture);
            }
        }
        
        public static string KOND_BTN_JK_WOCHENENDE_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("KOND_BTN_JK_WOCHENENDE_UEBERNEHMEN", resourceCulture);
            }
        }
        
        public static string KOND_BTN_KALB_ABBRECHEN {
            get {
                return ResourceManager.GetString("KOND_BTN_KALB_ABBRECHEN", resourceCulture);
            }
        }
        
        public static string KOND_BTN_KALB_BEARBEITEN {
            get {
                return ResourceManager.GetString("KOND_BTN_KALB_BEARBEITEN", resourceCulture);
            }
        }
        
        public static string KOND_BTN_KALB_EINZELTAG_NEU {
            get {
                return ResourceManager.GetString("KOND_BTN_KALB_EINZELTAG_NEU", resourceCulture);
            }
        }
        
        public static string KOND_BTN_KALB_ENTFERNEN {
            get {
                return ResourceManager.GetString("KOND_BTN_KALB_ENTFERNEN", resourceCulture);
            }
        }
        
        public static string KOND_BTN_KALB_FEIERTAGE_LADEN {
            get {
                return ResourceManager.GetString("KOND_BTN_KALB_FEIERTAGE_LADEN", resourceCulture);
            }
        }
        
        public static string KOND_BTN_KALB_FERIEN_NEU {
            get {
                return ResourceManager.GetString("KOND_BTN_KALB_FERIEN_NEU", resourceCulture);
            }
        }
        
        public static string KOND_BTN_KALB_GANZJAEHRIG {
            get {
                return ResourceManager.GetString("KOND_BTN_KALB_GANZJAEHRIG", resourceCulture);
            }
        }
        
        public static string KOND_BTN_KALB_MONAT_KOPIEREN {
            get {
                return ResourceManager.GetString("KOND_BTN_KALB_MONAT_KOPIEREN", resourceCulture);
            }
        }
        
        public static string KOND_BTN_KALB_MONTAG {
            get {
                return ResourceManager.GetString("KOND_BTN_KALB_MONTAG", resourceCulture);
            }
        }
        
        public static string KOND_BTN_KALB_PINSEL_AUS {
            get {
                return ResourceManager.GetString("KOND_BTN_KALB_PINSEL_AUS", resourceCulture);
            }
        }
        
        public static string KOND_BTN_KALB_SAMSTAG {
            get {
                return ResourceManager.GetString("KOND_BTN_KALB_SAMSTAG", resourceCulture);
            }
        }
        
        public static string KOND_BTN_KALB_SA_SO {
            get {
                return ResourceManager.GetString("KOND_BTN_KALB_SA_SO", resourceCulture);
            }
        }
        
        public static string KOND_BTN_KALB_TAG_KOPIEREN {
            get {
                return ResourceManager.GetString("KOND_BTN_KALB_TAG_KOPIEREN", resourceCulture);
            }
        }
        
        public static string KOND_BTN_KALB_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("KOND_BTN_KALB_UEBERNEHMEN", resourceCulture);
            }
        }
        
        public static string KOND_BTN_KALB_VORLAGE_ALLE {
            get {
                return ResourceManager.GetString("KOND_BTN_KALB_VORLAGE_ALLE", resourceCulture);
            }
        }
        
        public static string KOND_BTN_KALB_WOCHE_ANLEGEN {
            get {
                return ResourceManager.GetString("KOND_BTN_KALB_WOCHE_ANLEGEN", resourceCulture);
            }
        }
        
        public static string KOND_BTN_KALB_WOCHE_KOPIEREN {
            get {
                return ResourceManager.GetString("KOND_BTN_KALB_WOCHE_KOPIEREN", resourceCulture);
            }
        }
        
        public static string KOND_BTN_KALB_WOCHE_LOESCHEN {
            get {
                return ResourceManager.GetString("KOND_BTN_KALB_WOCHE_LOESCHEN", resourceCulture);
            }
        }
        
        public static string KOND_BTN_KALB_WOCHE_UMBENENNEN {
            get {
                return ResourceManager.GetString("KOND_BTN_KALB_WOCHE_UMBENENNEN", resourceCulture);
            }
        }
        
        public static string KOND_BTN_KALB_ZEILE_NEU {
            get {
                return ResourceManager.GetString("KOND_BTN_KALB_ZEILE_NEU", resourceCulture);
            }
        }
        
        public static string KOND_BTN_KALENDER_ANLEGEN {
            get {
                return ResourceManager.GetString("KOND_BTN_KALENDER_ANLEGEN", resourceCulture);
            }
        }
        
        public static string KOND_BTN_KATALOG_ERNEUT {
            get {
                return ResourceManager.GetString("KOND_BTN_KATALOG_ERNEUT", resourceCulture);
            }
        }
        
        public static string KOND_BTN_KONDITIONIERUNG {
            get {
                return ResourceManager.GetString("KOND_BTN_KONDITIONIERUNG", resourceCulture);
            }
        }
        
        public static string KOND_BTN_KOPIEREN {
            get {
                return ResourceManager.GetString("KOND_BTN_KOPIEREN", resourceCulture);
            }
        }
        
        public static string KOND_BTN_KOPIEREN_NACH {
            get {
                return ResourceManager.GetString("KOND_BTN_KOPIEREN_NACH", resourceCulture);
            }
        }
        
        public static string KOND_BTN_LOESCHEN {
            get {
                return ResourceManager.GetString("KOND_BTN_LOESCHEN", resourceCulture);
            }
        }
        
        public static string KOND_BTN_MATRIX_ERNEUT {
            get {
                return ResourceManager.GetString("KOND_BTN_MATRIX_ERNEUT", resourceCulture);
            }
        }
        
        public static string KOND_BTN_NORMWERTE_4108 {
            get {
                return ResourceManager.GetString("KOND_BTN_NORMWERTE_4108", resourceCulture);
            }
        }
        
        public static string KOND_BTN_PERIODE_BEARBEITEN {
            get {
                return ResourceManager.GetString("KOND_BTN_PERIODE_BEARBEITEN", resourceCulture);
            }
        }
        
        public static string KOND_BTN_PERIODE_LOESCHEN {
            get {
                return ResourceManager.GetString("KOND_BTN_PERIODE_LOESCHEN", resourceCulture);
            }
        }
        
        public static string KOND_BTN_PERIODE_NEU {
            get {
                return ResourceManager.GetString("KOND_BTN_PERIODE_NEU", resourceCulture);
            }
        }
        
        public static string KOND_BTN_RANG_HOEHER {
            get {
                return ResourceManager.GetString("KOND_BTN_RANG_HOEHER", resourceCulture);
            }
        }
        
        public static string KOND_BTN_RANG_NIEDRIGER {
            get {
                return ResourceManager.GetString("KOND_BTN_RANG_NIEDRIGER", resourceCulture);
            }
        }
        
        public static string KOND_BTN_SCHLIESSEN {
            get {
                return ResourceManager.GetString("KOND_BTN_SCHLIESSEN", resourceCulture);
            }
        }
        
        public static string KOND_BTN_SPEICHERN {
            get {
                return ResourceManager.GetString("KOND_BTN_SPEICHERN", resourceCulture);
            }
        }
        
        public static string KOND_BTN_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("KOND_BTN_UEBERNEHMEN", resourceCulture);
            }
        }
        
        public static string KOND_BTN_UEBERNEHMEN_ANPASSEN {
            get {
                return ResourceManager.GetString("KOND_BTN_UEBERNEHMEN_ANPASSEN", resourceCulture);
            }
        }
        
        public static string KOND_BTN_UMBENENNEN {
            get {
                return ResourceManager.GetString("KOND_BTN_UMBENENNEN", resourceCulture);
            }
        }
        
        public static string KOND_BTN_VERWERFEN {
            get {
                return ResourceManager.GetString("KOND_BTN_VERWERFEN", resourceCulture);
            }
        }
        
        public static string KOND_BTN_VORLAGEN_VERWALTEN {
            get {
                return ResourceManager.GetString("KOND_BTN_VORLAGEN_VERWALTEN", resourceCulture);
            }
        }
        
        public static string KOND_BTN_WOCHE_ANLEGEN {
            get {
                return ResourceManager.GetString("KOND_BTN_WOCHE_ANLEGEN", resourceCulture);
            }
        }
        
        public static string KOND_BTN_WOCHE_VERWERFEN {
            get {
                return ResourceManager.GetString("KOND_BTN_WOCHE_VERWERFEN", resourceCulture);
            }
        }
        
        public static string KOND_BTN_ZEITFENSTER {
            get {
                return ResourceManager.GetString("KOND_BTN_ZEITFENSTER", resourceCulture);
            }
        }
        
        public static string KOND_BTN_ZEITSTRUKTUR {
            get {
                return ResourceManager.GetString("KOND_BTN_ZEITSTRUKTUR", resourceCulture);
            }
        }
        
        public static string KOND_BTN_ZURUECKNEHMEN {
            get {
                return ResourceManager.GetString("KOND_BTN_ZURUECKNEHMEN", resourceCulture);
            }
        }
        
        public static string KOND_FRAGE_AUFTEILEN {
            get {
                return ResourceManager.GetString("KOND_FRAGE_AUFTEILEN", resourceCulture);
            }
        }
        
        public static string KOND_FRAGE_KATALOG_ERNEUT {
            get {
                return ResourceManager.GetString("KOND_FRAGE_KATALOG_ERNEUT", resourceCulture);
            }
        }
        
        public static string KOND_FRAGE_MATRIX_ERNEUT {
            get {
                return ResourceManager.GetString("KOND_FRAGE_MATRIX_ERNEUT", resourceCulture);
            }
        }
        
        public static string KOND_FRAGE_OHNE_EINZELHEITEN {
            get {
                return ResourceManager.GetString("KOND_FRAGE_OHNE_EINZELHEITEN", resourceCulture);
            }
        }
        
        public static string KOND_FRAGE_SOLLWERTPROFIL {
            get {
                return ResourceManager.GetString("KOND_FRAGE_SOLLWERTPROFIL", resourceCulture);
            }
        }
        
        public static string KOND_FRAGE_SPEICHERN_UNTER {
            get {
                return ResourceManager.GetString("KOND_FRAGE_SPEICHERN_UNTER", resourceCulture);
            }
        }
        
        public static string KOND_FRAGE_VERWERFEN {
            get {
                return ResourceManager.GetString("KOND_FRAGE_VERWERFEN", resourceCulture);
            }
        }
        
        public static string KOND_FRAGE_VORLAGE_ALLE {
            get {
                return ResourceManager.GetString("KOND_FRAGE_VORLAGE_ALLE", resourceCulture);
            }
        }
        
        public static string KOND_FRAGE_VORLAGE_ALLE_AUFTEILEN {
            get {
                return ResourceManager.GetString("KOND_FRAGE_VORLAGE_ALLE_AUFTEILEN", resourceCulture);
            }
        }
        
        public static string KOND_FRAGE_VORLAGE_ALLE_ERSETZT {
            get {
                return ResourceManager.GetString("KOND_FRAGE_VORLAGE_ALLE_ERSETZT", resourceCulture);
            }
        }
        
        public static string KOND_FRAGE_VORLAGE_ALLE_GESPERRT {
            get {
                return ResourceManager.GetString("KOND_FRAGE_VORLAGE_ALLE_GESPERRT", resourceCulture);
            }
        }
        
        public static string KOND_FRAGE_VORLAGE_ALLE_OHNE {
            get {
                return ResourceManager.GetString("KOND_FRAGE_VORLAGE_ALLE_OHNE", resourceCulture);
            }
        }
        
        public static string KOND_FRAGE_VORLAGE_ALLE_TITEL {
            get {
                return ResourceManager.GetString("KOND_FRAGE_VORLAGE_ALLE_TITEL", resourceCulture);
            }
        }
        
        public static string KOND_FRAGE_VORLAGE_ALLE_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("KOND_FRAGE_VORLAGE_ALLE_UEBERNEHMEN", resourceCulture);
            }
        }
        
        public static string KOND_FRAGE_VORLAGE_ALLE_ZEILE {
            get {
                return ResourceManager.GetString("KOND_FRAGE_VORLAGE_ALLE_ZEILE", resourceCulture);
            }
        }
        
        public static string KOND_FRAGE_VORLAGE_LOESCHEN {
            get {
                return ResourceManager.GetString("KOND_FRAGE_VORLAGE_LOESCHEN", resourceCulture);
            }
        }
        
        public static string KOND_FRAGE_VORLAGE_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("KOND_FRAGE_VORLAGE_UEBERNEHMEN", resourceCulture);
            }
        }
        
        public static string KOND_FRAGE_ZONEN {
            get {
                return ResourceManager.GetString("KOND_FRAGE_ZONEN", resourceCulture);
            }
        }
        
        public static string KOND_LBL_ABSENKSOLLWERT {
            get {
                return ResourceManager.GetString("KOND_LBL_ABSENKSOLLWERT", resourceCulture);
            }
        }
        
        public static string KOND_LBL_ANGABE {
            get {
                return ResourceManager.GetString("KOND_LBL_ANGABE", resourceCulture);
            }
        }
        
        public static string KOND_LBL_ANGABE_WOCHENTAG {
            get {
                return ResourceManager.GetString("KOND_LBL_ANGABE_WOCHENTAG", resourceCulture);
            }
        }
        
        public static string KOND_LBL_ART_BETRIEBSPAUSE {
            get {
                return ResourceManager.GetString("KOND_LBL_ART_BETRIEBSPAUSE", resourceCulture);
            }
        }
        
        public static string KOND_LBL_ART_FEIERTAG {
            get {
                return ResourceManager.GetString("KOND_LBL_ART_FEIERTAG", resourceCulture);
            }
        }
        
        public static string KOND_LBL_ART_FERIEN {
            get {
                return ResourceManager.GetString("KOND_LBL_ART_FERIEN", resourceCulture);
            }
        }
        
        public static string KOND_LBL_ART_ZEITRAUM {
            get {
                return ResourceManager.GetString("KOND_LBL_ART_ZEITRAUM", resourceCulture);
            }
        }
        
        public static string KOND_LBL_AUS {
            get {
                return ResourceManager.GetString("KOND_LBL_AUS", resourceCulture);
            }
        }
        
        public static string KOND_LBL_AUSSENABSTAND {
            get {
                return ResourceManager.GetString("KOND_LBL_AUSSENABSTAND", resourceCulture);
            }
        }
        
        public static string KOND_LBL_AUS_SCHALTER {
            get {
                return ResourceManager.GetString("KOND_LBL_AUS_SCHALTER", resourceCulture);
            }
        }
        
        public static string KOND_LBL_BEDINGUNG_AN {
            get {
                return ResourceManager.GetString("KOND_LBL_BEDINGUNG_AN", resourceCulture);
            }
        }
        
        public static string KOND_LBL_BEDINGUNG_AUS {
            get {
                return ResourceManager.GetString("KOND_LBL_BEDINGUNG_AUS", resourceCulture);
            }
        }
        
        public static string KOND_LBL_EINZELHEITEN_TITEL {
            get {
                return ResourceManager.GetString("KOND_LBL_EINZELHEITEN_TITEL", resourceCulture);
            }
        }
        
        public static string KOND_LBL_FELD_HEIZEN_FERIEN {
            get {
                return ResourceManager.GetString("KOND_LBL_FELD_HEIZEN_FERIEN", resourceCulture);
            }
        }
        
        public static string KOND_LBL_FELD_HEIZEN_WOCHENENDE {
            get {
                return ResourceManager.GetString("KOND_LBL_FELD_HEIZEN_WOCHENENDE", resourceCulture);
            }
        }
        
        public static string KOND_LBL_FERIENZEITRAEUME {
            get {
                return ResourceManager.GetString("KOND_LBL_FERIENZEITRAEUME", resourceCulture);
            }
        }
        
        public static string KOND_LBL_FREIGABE {
            get {
                return ResourceManager.GetString("KOND_LBL_FREIGABE", resourceCulture);
            }
        }
        
        public static string KOND_LBL_FREIGABE_BEIDES {
            get {
                return ResourceManager.GetString("KOND_LBL_FREIGABE_BEIDES", resourceCulture);
            }
        }
        
        public static string KOND_LBL_FREIGABE_GEBAEUDE {
            get {
                return ResourceManager.GetString("KOND_LBL_FREIGABE_GEBAEUDE", resourceCulture);
            }
        }
        
        public static string KOND_LBL_FREIGABE_HEIZEN {
            get {
                return ResourceManager.GetString("KOND_LBL_FREIGABE_HEIZEN", resourceCulture);
            }
        }
        
        public static string KOND_LBL_FREIGABE_KEINE {
            get {
                return ResourceManager.GetString("KOND_LBL_FREIGABE_KEINE", resourceCulture);
            }
        }
        
        public static string KOND_LBL_FREIGABE_KUEHLEN {
            get {
                return ResourceManager.GetString("KOND_LBL_FREIGABE_KUEHLEN", resourceCulture);
            }
        }
        
        public static string KOND_LBL_GROESSE {
            get {
                return ResourceManager.GetString("KOND_LBL_GROESSE", resourceCulture);
            }
        }
        
        public static string KOND_LBL_GROESSE_GERAETE {
            get {
                return ResourceManager.GetString("KOND_LBL_GROESSE_GERAETE", resourceCulture);
            }
        }
        
        public static string KOND_LBL_GROESSE_HEIZEN {
            get {
                return ResourceManager.GetString("KOND_LBL_GROESSE_HEIZEN", resourceCulture);
            }
        }
        
        public static string KOND_LBL_GROESSE_KUEHLEN {
            get {
                return ResourceManager.GetString("KOND_LBL_GROESSE_KUEHLEN", resourceCulture);
            }
        }
        
        public static string KOND_LBL_GROESSE_LUEFTUNG {
            get {
                return ResourceManager.GetString("KOND_LBL_GROESSE_LUEFTUNG", resourceCulture);
            }
        }
        
        public static string KOND_LBL_GROESSE_PERSONEN {
            get {
                return ResourceManager.GetString("KOND_LBL_GROESSE_PERSONEN", resourceCulture);
            }
        }
        
        public static string KOND_LBL_GRUNDANGABE {
            get {
                return ResourceManager.GetString("KOND_LBL_GRUNDANGABE", resourceCulture);
            }
        }
        
        public static string KOND_LBL_HEIZSOLLWERT_BEDINGUNG {
            get {
                return ResourceManager.GetString("KOND_LBL_HEIZSOLLWERT_BEDINGUNG", resourceCulture);
            }
        }
        
        public static string KOND_LBL_HERKUNFT_DIN4108 {
            get {
                return ResourceManager.GetString("KOND_LBL_HERKUNFT_DIN4108", resourceCulture);
            }
        }
        
        public static string KOND_LBL_HERKUNFT_PROFIL {
            get {
                return ResourceManager.GetString("KOND_LBL_HERKUNFT_PROFIL", resourceCulture);
            }
        }
        
        public static string KOND_LBL_INFILTRATION {
            get {
                return ResourceManager.GetString("KOND_LBL_INFILTRATION", resourceCulture);
            }
        }
        
        public static string KOND_LBL_JK_AUSKUNFT {
            get {
                return ResourceManager.GetString("KOND_LBL_JK_AUSKUNFT", resourceCulture);
            }
        }
        
        public static string KOND_LBL_JK_AUS_PROFIL {
            get {
                return ResourceManager.GetString("KOND_LBL_JK_AUS_PROFIL", resourceCulture);
            }
        }
        
        public static string KOND_LBL_JK_BRUECKENTAG {
            get {
                return ResourceManager.GetString("KOND_LBL_JK_BRUECKENTAG", resourceCulture);
            }
        }
        
        public static string KOND_LBL_JK_FEIERTAGE {
            get {
                return ResourceManager.GetString("KOND_LBL_JK_FEIERTAGE", resourceCulture);
            }
        }
        
        public static string KOND_LBL_JK_FEIERTAGE_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("KOND_LBL_JK_FEIERTAGE_UEBERNEHMEN", resourceCulture);
            }
        }
        
        public static string KOND_LBL_JK_GROESSE {
            get {
                return ResourceManager.GetString("KOND_LBL_JK_GROESSE", resourceCulture);
            }
        }
        
        public static string KOND_LBL_JK_GRUPPE_GEBAEUDE {
            get {
                return ResourceManager.GetString("KOND_LBL_JK_GRUPPE_GEBAEUDE", resourceCulture);
            }
        }
        
        public static string KOND_LBL_JK_GRUPPE_GROESSE {
            get {
                return ResourceManager.GetString("KOND_LBL_JK_GRUPPE_GROESSE", resourceCulture);
            }
        }
        
        public static string KOND_LBL_JK_HEIZPERIODE {
            get {
                return ResourceManager.GetString("KOND_LBL_JK_HEIZPERIODE", resourceCulture);
            }
        }
        
        public static string KOND_LBL_JK_KALENDER {
            get {
                return ResourceManager.GetString("KOND_LBL_JK_KALENDER", resourceCulture);
            }
        }
        
        public static string KOND_LBL_JK_KLAPPE_EINZELN {
            get {
                return ResourceManager.GetString("KOND_LBL_JK_KLAPPE_EINZELN", resourceCulture);
            }
        }
        
        public static string KOND_LBL_JK_KLAPPE_KARTEN {
            get {
                return ResourceManager.GetString("KOND_LBL_JK_KLAPPE_KARTEN", resourceCulture);
            }
        }
        
        public static string KOND_LBL_JK_KUEHLPERIODE {
            get {
                return ResourceManager.GetString("KOND_LBL_JK_KUEHLPERIODE", resourceCulture);
            }
        }
        
        public static string KOND_LBL_JK_LEG_AUSNAHMEN {
            get {
                return ResourceManager.GetString("KOND_LBL_JK_LEG_AUSNAHMEN", resourceCulture);
            }
        }
        
        public static string KOND_LBL_JK_LEG_FEIERTAGE {
            get {
                return ResourceManager.GetString("KOND_LBL_JK_LEG_FEIERTAGE", resourceCulture);
            }
        }
        
        public static string KOND_LBL_JK_LEG_FERIENTAGE {
            get {
                return ResourceManager.GetString("KOND_LBL_JK_LEG_FERIENTAGE", resourceCulture);
            }
        }
        
        public static string KOND_LBL_JK_LEG_WERKTAGE {
            get {
                return ResourceManager.GetString("KOND_LBL_JK_LEG_WERKTAGE", resourceCulture);
            }
        }
        
        public static string KOND_LBL_JK_LEG_WOCHENENDTAGE {
            get {
                return ResourceManager.GetString("KOND_LBL_JK_LEG_WOCHENENDTAGE", resourceCulture);
            }
        }
        
        public static string KOND_LBL_JK_PINSEL {
            get {
                return ResourceManager.GetString("KOND_LBL_JK_PINSEL", resourceCulture);
            }
        }
        
        public static string KOND_LBL_JK_PINSEL_AUS {
            get {
                return ResourceManager.GetString("KOND_LBL_JK_PINSEL_AUS", resourceCulture);
            }
        }
        
        public static string KOND_LBL_JK_PINSEL_FERIEN {
            get {
                return ResourceManager.GetString("KOND_LBL_JK_PINSEL_FERIEN", resourceCulture);
            }
        }
        
        public static string KOND_LBL_JK_PINSEL_SAMSTAG {
            get {
                return ResourceManager.GetString("KOND_LBL_JK_PINSEL_SAMSTAG", resourceCulture);
            }
        }
        
        public static string KOND_LBL_JK_PINSEL_SONNTAG {
            get {
                return ResourceManager.GetString("KOND_LBL_JK_PINSEL_SONNTAG", resourceCulture);
            }
        }
        
        public static string KOND_LBL_JK_PINSEL_WERKTAG {
            get {
                return ResourceManager.GetString("KOND_LBL_JK_PINSEL_WERKTAG", resourceCulture);
            }
        }
        
        public static string KOND_LBL_JK_SAISON {
            get {
                return ResourceManager.GetString("KOND_LBL_JK_SAISON", resourceCulture);
            }
        }
        
        public static string KOND_LBL_JK_SPUR_FEIERTAGE {
            get {
                return ResourceManager.GetString("KOND_LBL_JK_SPUR_FEIERTAGE", resourceCulture);
            }
        }
        
        public static string KOND_LBL_JK_SPUR_FERIEN {
            get {
                return ResourceManager.GetString("KOND_LBL_JK_SPUR_FERIEN", resourceCulture);
            }
        }
        
        public static string KOND_LBL_JK_SPUR_HEIZ {
            get {
                return ResourceManager.GetString("KOND_LBL_JK_SPUR_HEIZ", resourceCulture);
            }
        }
        
        public static string KOND_LBL_JK_SPUR_KUEHL {
            get {
                return ResourceManager.GetString("KOND_LBL_JK_SPUR_KUEHL", resourceCulture);
            }
        }
        
        public static string KOND_LBL_JK_TAG_AUSNAHME {
            get {
                return ResourceManager.GetString("KOND_LBL_JK_TAG_AUSNAHME", resourceCulture);
            }
        }
        
        public static string KOND_LBL_JK_TAG_FEIERTAG {
            get {
                return ResourceManager.GetString("KOND_LBL_JK_TAG_FEIERTAG", resourceCulture);
            }
        }
        
        public static string KOND_LBL_JK_TAG_FERIEN {
            get {
                return ResourceManager.GetString("KOND_LBL_JK_TAG_FERIEN", resourceCulture);
            }
        }
        
        public static string KOND_LBL_JK_TAG_SAISON {
            get {
                return ResourceManager.GetString("KOND_LBL_JK_TAG_SAISON", resourceCulture);
            }
        }
        
        public static string KOND_LBL_JK_TAG_WERKTAG {
            get {
                return ResourceManager.GetString("KOND_LBL_JK_TAG_WERKTAG", resourceCulture);
            }
        }
        
        public static string KOND_LBL_JK_TAG_WOCHENENDTAG {
            get {
                return ResourceManager.GetString("KOND_LBL_JK_TAG_WOCHENENDTAG", resourceCulture);
            }
        }
        
        public static string KOND_LBL_JK_TITEL {
            get {
                return ResourceManager.GetString("KOND_LBL_JK_TITEL", resourceCulture);
            }
        }
        
        public static string KOND_LBL_KALB_BIS {
            get {
                return ResourceManager.GetString("KOND_LBL_KALB_BIS", resourceCulture);
            }
        }
        
        public static string KOND_LBL_KALB_DATUM {
            get {
                return ResourceManager.GetString("KOND_LBL_KALB_DATUM", resourceCulture);
            }
        }
        
        public static string KOND_LBL_KALB_EINZELTAGE {
            get {
                return ResourceManager.GetString("KOND_LBL_KALB_EINZELTAGE", resourceCulture);
            }
        }
        
        public static string KOND_LBL_KALB_FEIERTAGSLAND {
            get {
                return ResourceManager.GetString("KOND_LBL_KALB_FEIERTAGSLAND", resourceCulture);
            }
        }
        
        public static string KOND_LBL_KALB_FERIEN {
            get {
                return ResourceManager.GetString("KOND_LBL_KALB_FERIEN", resourceCulture);
            }
        }
        
        public static string KOND_LBL_KALB_FERIEN_NAME {
            get {
                return ResourceManager.GetString("KOND_LBL_KALB_FERIEN_NAME", resourceCulture);
            }
        }
        
        public static string KOND_LBL_KALB_GILT_ALLE {
            get {
                return ResourceManager.GetString("KOND_LBL_KALB_GILT_ALLE", resourceCulture);
            }
        }
        
        public static string KOND_LBL_KALB_GILT_FUER {
            get {
                return ResourceManager.GetString("KOND_LBL_KALB_GILT_FUER", resourceCulture);
            }
        }
        
        public static string KOND_LBL_KALB_HANDLUNGEN {
            get {
                return ResourceManager.GetString("KOND_LBL_KALB_HANDLUNGEN", resourceCulture);
            }
        }
        
        public static string KOND_LBL_KALB_JAHRESBAND {
            get {
                return ResourceManager.GetString("KOND_LBL_KALB_JAHRESBAND", resourceCulture);
            }
        }
        
        public static string KOND_LBL_KALB_JAHRESRASTER {
            get {
                return ResourceManager.GetString("KOND_LBL_KALB_JAHRESRASTER", resourceCulture);
            }
        }
        
        public static string KOND_LBL_KALB_LEGENDE_GEMEINSAM {
            get {
                return ResourceManager.GetString("KOND_LBL_KALB_LEGENDE_GEMEINSAM", resourceCulture);
            }
        }
        
        public static string KOND_LBL_KALB_MONAT {
            get {
                return ResourceManager.GetString("KOND_LBL_KALB_MONAT", resourceCulture);
            }
        }
        
        public static string KOND_LBL_KALB_NACH_MONAT {
            get {
                return ResourceManager.GetString("KOND_LBL_KALB_NACH_MONAT", resourceCulture);
            }
        }
        
        public static string KOND_LBL_KALB_NAME {
            get {
                return ResourceManager.GetString("KOND_LBL_KALB_NAME", resourceCulture);
            }
        }
        
        public static string KOND_LBL_KALB_PINSEL {
            get {
                return ResourceManager.GetString("KOND_LBL_KALB_PINSEL", resourceCulture);
            }
        }
        
        public static string KOND_LBL_KALB_QUELLTAG {
            get {
                return ResourceManager.GetString("KOND_LBL_KALB_QUELLTAG", resourceCulture);
            }
        }
        
        public static string KOND_LBL_KALB_SAISON {
            get {
                return ResourceManager.GetString("KOND_LBL_KALB_SAISON", resourceCulture);
            }
        }
        
        public static string KOND_LBL_KALB_SCHNELLFELDER {
            get {
                return ResourceManager.GetString("KOND_LBL_KALB_SCHNELLFELDER", resourceCulture);
            }
        }
        
        public static string KOND_LBL_KALB_VON {
            get {
                return ResourceManager.GetString("KOND_LBL_KALB_VON", resourceCulture);
            }
        }
        
        public static string KOND_LBL_KALB_WERT {
            get {
                return ResourceManager.GetString("KOND_LBL_KALB_WERT", resourceCulture);
            }
        }
        
        public static string KOND_LBL_KALB_WERTE_JE_STUNDE {
            get {
                return ResourceManager.GetString("KOND_LBL_KALB_WERTE_JE_STUNDE", resourceCulture);
            }
        }
        
        public static string KOND_LBL_KALB_WIE_SONNTAG {
            get {
                return ResourceManager.GetString("KOND_LBL_KALB_WIE_SONNTAG", resourceCulture);
            }
        }
        
        public static string KOND_LBL_KALB_WIRKUNG {
            get {
                return ResourceManager.GetString("KOND_LBL_KALB_WIRKUNG", resourceCulture);
            }
        }
    }
}
