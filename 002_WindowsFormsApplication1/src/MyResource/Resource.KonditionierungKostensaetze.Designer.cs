namespace WindowsFormsApplication1.MyResource {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder.
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    public partial class Resource {
        
        public static string KOND_TXT_KI_ZONE_SAISON {
            get {
                return ResourceManager.GetString("KOND_TXT_KI_ZONE_SAISON", resourceCulture);
            }
        }
        
        public static string KOND_TXT_KI_ZONE_ZELLE {
            get {
                return ResourceManager.GetString("KOND_TXT_KI_ZONE_ZELLE", resourceCulture);
            }
        }
        
        public static string KOND_TXT_KOPIEREN_ABSENKZEITEN {
            get {
                return ResourceManager.GetString("KOND_TXT_KOPIEREN_ABSENKZEITEN", resourceCulture);
            }
        }
        
        public static string KOND_TXT_KOPIEREN_DIREKT {
            get {
                return ResourceManager.GetString("KOND_TXT_KOPIEREN_DIREKT", resourceCulture);
            }
        }
        
        public static string KOND_TXT_KOPIEREN_NACH {
            get {
                return ResourceManager.GetString("KOND_TXT_KOPIEREN_NACH", resourceCulture);
            }
        }
        
        public static string KOND_TXT_KOPIEREN_ZEITSTRUKTUR {
            get {
                return ResourceManager.GetString("KOND_TXT_KOPIEREN_ZEITSTRUKTUR", resourceCulture);
            }
        }
        
        public static string KOND_TXT_KUEHLEN_GESPERRT {
            get {
                return ResourceManager.GetString("KOND_TXT_KUEHLEN_GESPERRT", resourceCulture);
            }
        }
        
        public static string KOND_TXT_LEER {
            get {
                return ResourceManager.GetString("KOND_TXT_LEER", resourceCulture);
            }
        }
        
        public static string KOND_TXT_MELDUNG_ABSENKSOLLWERT {
            get {
                return ResourceManager.GetString("KOND_TXT_MELDUNG_ABSENKSOLLWERT", resourceCulture);
            }
        }
        
        public static string KOND_TXT_MELDUNG_KOMFORTSOLLWERT {
            get {
                return ResourceManager.GetString("KOND_TXT_MELDUNG_KOMFORTSOLLWERT", resourceCulture);
            }
        }
        
        public static string KOND_TXT_NICHTS {
            get {
                return ResourceManager.GetString("KOND_TXT_NICHTS", resourceCulture);
            }
        }
        
        public static string KOND_TXT_PERIODEN_LEER {
            get {
                return ResourceManager.GetString("KOND_TXT_PERIODEN_LEER", resourceCulture);
            }
        }
        
        public static string KOND_TXT_PLATZHALTER_DATUM_BEGINN {
            get {
                return ResourceManager.GetString("KOND_TXT_PLATZHALTER_DATUM_BEGINN", resourceCulture);
            }
        }
        
        public static string KOND_TXT_PLATZHALTER_DATUM_ENDE {
            get {
                return ResourceManager.GetString("KOND_TXT_PLATZHALTER_DATUM_ENDE", resourceCulture);
            }
        }
        
        public static string KOND_TXT_PLATZHALTER_WIE_GEBAEUDE {
            get {
                return ResourceManager.GetString("KOND_TXT_PLATZHALTER_WIE_GEBAEUDE", resourceCulture);
            }
        }
        
        public static string KOND_TXT_POSTEN_BAUTEILE {
            get {
                return ResourceManager.GetString("KOND_TXT_POSTEN_BAUTEILE", resourceCulture);
            }
        }
        
        public static string KOND_TXT_POSTEN_EIGENE_PERIODEN {
            get {
                return ResourceManager.GetString("KOND_TXT_POSTEN_EIGENE_PERIODEN", resourceCulture);
            }
        }
        
        public static string KOND_TXT_POSTEN_FEIERTAGE {
            get {
                return ResourceManager.GetString("KOND_TXT_POSTEN_FEIERTAGE", resourceCulture);
            }
        }
        
        public static string KOND_TXT_POSTEN_FERIENPERIODEN {
            get {
                return ResourceManager.GetString("KOND_TXT_POSTEN_FERIENPERIODEN", resourceCulture);
            }
        }
        
        public static string KOND_TXT_POSTEN_FERIENZEITRAEUME {
            get {
                return ResourceManager.GetString("KOND_TXT_POSTEN_FERIENZEITRAEUME", resourceCulture);
            }
        }
        
        public static string KOND_TXT_POSTEN_KALENDER {
            get {
                return ResourceManager.GetString("KOND_TXT_POSTEN_KALENDER", resourceCulture);
            }
        }
        
        public static string KOND_TXT_POSTEN_LUFTWECHSEL {
            get {
                return ResourceManager.GetString("KOND_TXT_POSTEN_LUFTWECHSEL", resourceCulture);
            }
        }
        
        public static string KOND_TXT_POSTEN_MATRIXZELLEN {
            get {
                return ResourceManager.GetString("KOND_TXT_POSTEN_MATRIXZELLEN", resourceCulture);
            }
        }
        
        public static string KOND_TXT_POSTEN_NACHTZEITEN {
            get {
                return ResourceManager.GetString("KOND_TXT_POSTEN_NACHTZEITEN", resourceCulture);
            }
        }
        
        public static string KOND_TXT_POSTEN_SAISON {
            get {
                return ResourceManager.GetString("KOND_TXT_POSTEN_SAISON", resourceCulture);
            }
        }
        
        public static string KOND_TXT_POSTEN_STANDARDWOCHE {
            get {
                return ResourceManager.GetString("KOND_TXT_POSTEN_STANDARDWOCHE", resourceCulture);
            }
        }
        
        public static string KOND_TXT_POSTEN_ZONENKALENDER {
            get {
                return ResourceManager.GetString("KOND_TXT_POSTEN_ZONENKALENDER", resourceCulture);
            }
        }
        
        public static string KOND_TXT_QUELLE {
            get {
                return ResourceManager.GetString("KOND_TXT_QUELLE", resourceCulture);
            }
        }
        
        public static string KOND_TXT_SAISON_HALB {
            get {
                return ResourceManager.GetString("KOND_TXT_SAISON_HALB", resourceCulture);
            }
        }
        
        public static string KOND_TXT_TEPPICHBILD {
            get {
                return ResourceManager.GetString("KOND_TXT_TEPPICHBILD", resourceCulture);
            }
        }
        
        public static string KOND_TXT_TEPPICHBILD_RASTER {
            get {
                return ResourceManager.GetString("KOND_TXT_TEPPICHBILD_RASTER", resourceCulture);
            }
        }
        
        public static string KOND_TXT_TEPPICH_LEER {
            get {
                return ResourceManager.GetString("KOND_TXT_TEPPICH_LEER", resourceCulture);
            }
        }
        
        public static string KOND_TXT_TT_FEIERTAG_GEMISCHT {
            get {
                return ResourceManager.GetString("KOND_TXT_TT_FEIERTAG_GEMISCHT", resourceCulture);
            }
        }
        
        public static string KOND_TXT_TT_FEIERTAG_KEINE {
            get {
                return ResourceManager.GetString("KOND_TXT_TT_FEIERTAG_KEINE", resourceCulture);
            }
        }
        
        public static string KOND_TXT_TT_HINWEIS_FEIERTAG {
            get {
                return ResourceManager.GetString("KOND_TXT_TT_HINWEIS_FEIERTAG", resourceCulture);
            }
        }
        
        public static string KOND_TXT_TT_HINWEIS_WOCHENENDE {
            get {
                return ResourceManager.GetString("KOND_TXT_TT_HINWEIS_WOCHENENDE", resourceCulture);
            }
        }
        
        public static string KOND_TXT_VERMERK {
            get {
                return ResourceManager.GetString("KOND_TXT_VERMERK", resourceCulture);
            }
        }
        
        public static string KOND_TXT_VERWALTUNG_ALTFELDER {
            get {
                return ResourceManager.GetString("KOND_TXT_VERWALTUNG_ALTFELDER", resourceCulture);
            }
        }
        
        public static string KOND_TXT_VERWALTUNG_SPEICHERN {
            get {
                return ResourceManager.GetString("KOND_TXT_VERWALTUNG_SPEICHERN", resourceCulture);
            }
        }
        
        public static string KOND_TXT_VORGABE {
            get {
                return ResourceManager.GetString("KOND_TXT_VORGABE", resourceCulture);
            }
        }
        
        public static string KOND_TXT_VORLAGEN_LEER {
            get {
                return ResourceManager.GetString("KOND_TXT_VORLAGEN_LEER", resourceCulture);
            }
        }
        
        public static string KOND_TXT_VORLAGE_DUPLIZIERT {
            get {
                return ResourceManager.GetString("KOND_TXT_VORLAGE_DUPLIZIERT", resourceCulture);
            }
        }
        
        public static string KOND_TXT_VORLAGE_GELOESCHT {
            get {
                return ResourceManager.GetString("KOND_TXT_VORLAGE_GELOESCHT", resourceCulture);
            }
        }
        
        public static string KOND_TXT_VORLAGE_GESPEICHERT {
            get {
                return ResourceManager.GetString("KOND_TXT_VORLAGE_GESPEICHERT", resourceCulture);
            }
        }
        
        public static string KOND_TXT_VORLAGE_GESPERRT {
            get {
                return ResourceManager.GetString("KOND_TXT_VORLAGE_GESPERRT", resourceCulture);
            }
        }
        
        public static string KOND_TXT_VORLAGE_KEINE {
            get {
                return ResourceManager.GetString("KOND_TXT_VORLAGE_KEINE", resourceCulture);
            }
        }
        
        public static string KOND_TXT_VORLAGE_KOPIERT {
            get {
                return ResourceManager.GetString("KOND_TXT_VORLAGE_KOPIERT", resourceCulture);
            }
        }
        
        public static string KOND_TXT_VORLAGE_LOESCHEN {
            get {
                return ResourceManager.GetString("KOND_TXT_VORLAGE_LOESCHEN", resourceCulture);
            }
        }
        
        public static string KOND_TXT_VORLAGE_SOFORT {
            get {
                return ResourceManager.GetString("KOND_TXT_VORLAGE_SOFORT", resourceCulture);
            }
        }
        
        public static string KOND_TXT_VORLAGE_SPEICHERN {
            get {
                return ResourceManager.GetString("KOND_TXT_VORLAGE_SPEICHERN", resourceCulture);
            }
        }
        
        public static string KOND_TXT_VORLAGE_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("KOND_TXT_VORLAGE_UEBERNEHMEN", resourceCulture);
            }
        }
        
        public static string KOND_TXT_VORLAGE_UMBENANNT {
            get {
                return ResourceManager.GetString("KOND_TXT_VORLAGE_UMBENANNT", resourceCulture);
            }
        }
        
        public static string KOND_TXT_VORSCHAU_LEER {
            get {
                return ResourceManager.GetString("KOND_TXT_VORSCHAU_LEER", resourceCulture);
            }
        }
        
        public static string KOND_TXT_VORSCHAU_OHNE_ANTEILE {
            get {
                return ResourceManager.GetString("KOND_TXT_VORSCHAU_OHNE_ANTEILE", resourceCulture);
            }
        }
        
        public static string KOND_TXT_VORSCHAU_VORLAGE {
            get {
                return ResourceManager.GetString("KOND_TXT_VORSCHAU_VORLAGE", resourceCulture);
            }
        }
        
        public static string KOND_TXT_WERT_EIGENE_WOCHE {
            get {
                return ResourceManager.GetString("KOND_TXT_WERT_EIGENE_WOCHE", resourceCulture);
            }
        }
        
        public static string KOND_TXT_WERT_WIE_WOCHENTAG {
            get {
                return ResourceManager.GetString("KOND_TXT_WERT_WIE_WOCHENTAG", resourceCulture);
            }
        }
        
        public static string KOND_TXT_WIE_TAG {
            get {
                return ResourceManager.GetString("KOND_TXT_WIE_TAG", resourceCulture);
            }
        }
        
        public static string KOND_TXT_WIE_WOCHE {
            get {
                return ResourceManager.GetString("KOND_TXT_WIE_WOCHE", resourceCulture);
            }
        }
        
        public static string KOND_TXT_WOCHE_VORGABE {
            get {
                return ResourceManager.GetString("KOND_TXT_WOCHE_VORGABE", resourceCulture);
            }
        }
        
        public static string KOND_TXT_ZONE_AUFTEILEN {
            get {
                return ResourceManager.GetString("KOND_TXT_ZONE_AUFTEILEN", resourceCulture);
            }
        }
        
        public static string KOND_TXT_ZONE_MATRIX {
            get {
                return ResourceManager.GetString("KOND_TXT_ZONE_MATRIX", resourceCulture);
            }
        }
        
        public static string KOND_TXT_ZONE_OHNE_WIRKUNG {
            get {
                return ResourceManager.GetString("KOND_TXT_ZONE_OHNE_WIRKUNG", resourceCulture);
            }
        }
        
        public static string KOND_TXT_ZUSTAND_ANGELEGT {
            get {
                return ResourceManager.GetString("KOND_TXT_ZUSTAND_ANGELEGT", resourceCulture);
            }
        }
        
        public static string KOND_TXT_ZUSTAND_ANGELEGT_EINE {
            get {
                return ResourceManager.GetString("KOND_TXT_ZUSTAND_ANGELEGT_EINE", resourceCulture);
            }
        }
        
        public static string KOND_TXT_ZUSTAND_EIGEN {
            get {
                return ResourceManager.GetString("KOND_TXT_ZUSTAND_EIGEN", resourceCulture);
            }
        }
        
        public static string KOND_TXT_ZUSTAND_GEBAEUDE {
            get {
                return ResourceManager.GetString("KOND_TXT_ZUSTAND_GEBAEUDE", resourceCulture);
            }
        }
        
        public static string KOND_TXT_ZUSTAND_MATRIX {
            get {
                return ResourceManager.GetString("KOND_TXT_ZUSTAND_MATRIX", resourceCulture);
            }
        }
        
        public static string KOND_TXT_ZUSTAND_PROFIL {
            get {
                return ResourceManager.GetString("KOND_TXT_ZUSTAND_PROFIL", resourceCulture);
            }
        }
        
        public static string KOND_TXT_ZUSTAND_VORLAGE {
            get {
                return ResourceManager.GetString("KOND_TXT_ZUSTAND_VORLAGE", resourceCulture);
            }
        }
        
        public static string KONFIG_BHKW {
            get {
                return ResourceManager.GetString("KONFIG_BHKW", resourceCulture);
            }
        }
        
        public static string KONFIG_GESAMTSYSTEM {
            get {
                return ResourceManager.GetString("KONFIG_GESAMTSYSTEM", resourceCulture);
            }
        }
        
        public static string KONFIG_HEIZKESSEL {
            get {
                return ResourceManager.GetString("KONFIG_HEIZKESSEL", resourceCulture);
            }
        }
        
        public static string KONFIG_PHOTOVOLTAIK {
            get {
                return ResourceManager.GetString("KONFIG_PHOTOVOLTAIK", resourceCulture);
            }
        }
        
        public static string KONFIG_SOLARTHERMIE {
            get {
                return ResourceManager.GetString("KONFIG_SOLARTHERMIE", resourceCulture);
            }
        }
        
        public static string KONFIG_STROMSPEICHER {
            get {
                return ResourceManager.GetString("KONFIG_STROMSPEICHER", resourceCulture);
            }
        }
        
        public static string KONFIG_WAERMEPUMPE {
            get {
                return ResourceManager.GetString("KONFIG_WAERMEPUMPE", resourceCulture);
            }
        }
        
        public static string KONF_FEHLER_ALLGEMEIN {
            get {
                return ResourceManager.GetString("KONF_FEHLER_ALLGEMEIN", resourceCulture);
            }
        }
        
        public static string KONF_FEHLER_SPEICHERN {
            get {
                return ResourceManager.GetString("KONF_FEHLER_SPEICHERN", resourceCulture);
            }
        }
        
        public static string KONF_KS_ABWAERME {
            get {
                return ResourceManager.GetString("KONF_KS_ABWAERME", resourceCulture);
            }
        }
        
        public static string KONF_KS_ANZAHL_LEISTUNG {
            get {
                return ResourceManager.GetString("KONF_KS_ANZAHL_LEISTUNG", resourceCulture);
            }
        }
        
        public static string KONF_KS_DAVON_LASTGANG {
            get {
                return ResourceManager.GetString("KONF_KS_DAVON_LASTGANG", resourceCulture);
            }
        }
        
        public static string KONF_KS_DAVON_PROFIL {
            get {
                return ResourceManager.GetString("KONF_KS_DAVON_PROFIL", resourceCulture);
            }
        }
        
        public static string KONF_KS_DEZENTRAL_STROM_PROJEKT {
            get {
                return ResourceManager.GetString("KONF_KS_DEZENTRAL_STROM_PROJEKT", resourceCulture);
            }
        }
        
        public static string KONF_KS_DEZENTRAL_STROM_TRAEGER {
            get {
                return ResourceManager.GetString("KONF_KS_DEZENTRAL_STROM_TRAEGER", resourceCulture);
            }
        }
        
        public static string KONF_KS_DEZENTRAL_TRAEGER {
            get {
                return ResourceManager.GetString("KONF_KS_DEZENTRAL_TRAEGER", resourceCulture);
            }
        }
        
        public static string KONF_KS_DEZENTRAL_ZEILE {
            get {
                return ResourceManager.GetString("KONF_KS_DEZENTRAL_ZEILE", resourceCulture);
            }
        }
        
        public static string KONF_KS_KAELTE {
            get {
                return ResourceManager.GetString("KONF_KS_KAELTE", resourceCulture);
            }
        }
        
        public static string KONF_KS_KAELTEMASCHINE {
            get {
                return ResourceManager.GetString("KONF_KS_KAELTEMASCHINE", resourceCulture);
            }
        }
        
        public static string KONF_KS_KALTWASSERVORLAUF {
            get {
                return ResourceManager.GetString("KONF_KS_KALTWASSERVORLAUF", resourceCulture);
            }
        }
        
        public static string KONF_KS_KEINE_KETTE {
            get {
                return ResourceManager.GetString("KONF_KS_KEINE_KETTE", resourceCulture);
            }
        }
        
        public static string KONF_KS_KETTE {
            get {
                return ResourceManager.GetString("KONF_KS_KETTE", resourceCulture);
            }
        }
        
        public static string KONF_KS_KUEHLUEBERGABE {
            get {
                return ResourceManager.GetString("KONF_KS_KUEHLUEBERGABE", resourceCulture);
            }
        }
        
        public static string KONF_KS_KUEHLVORLAUF {
            get {
                return ResourceManager.GetString("KONF_KS_KUEHLVORLAUF", resourceCulture);
            }
        }
        
        public static string KONF_KS_LEGENDE {
            get {
                return ResourceManager.GetString("KONF_KS_LEGENDE", resourceCulture);
            }
        }
        
        public static string KONF_KS_PLATZ {
            get {
                return ResourceManager.GetString("KONF_KS_PLATZ", resourceCulture);
            }
        }
        
        public static string KONF_KS_PROJEKT_AUS {
            get {
                return ResourceManager.GetString("KONF_KS_PROJEKT_AUS", resourceCulture);
            }
        }
        
        public static string KONF_KS_RUECKKUEHLUNG {
            get {
                return ResourceManager.GetString("KONF_KS_RUECKKUEHLUNG", resourceCulture);
            }
        }
        
        public static string KONF_KS_SPALTE_ERZEUGER {
            get {
                return ResourceManager.GetString("KONF_KS_SPALTE_ERZEUGER", resourceCulture);
            }
        }
        
        public static string KONF_KS_SPALTE_QUELLE {
            get {
                return ResourceManager.GetString("KONF_KS_SPALTE_QUELLE", resourceCulture);
            }
        }
        
        public static string KONF_KS_SPALTE_SPEICHER {
            get {
                return ResourceManager.GetString("KONF_KS_SPALTE_SPEICHER", resourceCulture);
            }
        }
        
        public static string KONF_KS_WP_KUEHLBETRIEB {
            get {
                return ResourceManager.GetString("KONF_KS_WP_KUEHLBETRIEB", resourceCulture);
            }
        }
        
        public static string KONF_KS_ZONEN {
            get {
                return ResourceManager.GetString("KONF_KS_ZONEN", resourceCulture);
            }
        }
        
        public static string KOSTENART_BEDARFSGEBUNDEN {
            get {
                return ResourceManager.GetString("KOSTENART_BEDARFSGEBUNDEN", resourceCulture);
            }
        }
        
        public static string KOSTENART_BETRIEBSGEBUNDEN {
            get {
                return ResourceManager.GetString("KOSTENART_BETRIEBSGEBUNDEN", resourceCulture);
            }
        }
        
        public static string KOSTENART_KAPITALGEBUNDEN {
            get {
                return ResourceManager.GetString("KOSTENART_KAPITALGEBUNDEN", resourceCulture);
            }
        }
        
        public static string KOSTENART_OHNE {
            get {
                return ResourceManager.GetString("KOSTENART_OHNE", resourceCulture);
            }
        }
        
        public static string KOSTENART_SONSTIGE {
            get {
                return ResourceManager.GetString("KOSTENART_SONSTIGE", resourceCulture);
            }
        }
        
        public static string KOSTENART_ZUSCHUSS {
            get {
                return ResourceManager.GetString("KOSTENART_ZUSCHUSS", resourceCulture);
            }
        }
        
        public static string KOSTEN_ABWEICHUNG {
            get {
                return ResourceManager.GetString("KOSTEN_ABWEICHUNG", resourceCulture);
            }
        }
        
        public static string KOSTEN_ABWEICHUNG_AUSWAHL {
            get {
                return ResourceManager.GetString("KOSTEN_ABWEICHUNG_AUSWAHL", resourceCulture);
            }
        }
        
        public static string KOSTEN_BEMESSUNG_HERLEITUNG {
            get {
                return ResourceManager.GetString("KOSTEN_BEMESSUNG_HERLEITUNG", resourceCulture);
            }
        }
        
        public static string KOSTEN_BETRIEB_EINHEIT_GEMISCHT {
            get {
                return ResourceManager.GetString("KOSTEN_BETRIEB_EINHEIT_GEMISCHT", resourceCulture);
            }
        }
        
        public static string KOSTEN_BETRIEB_HERLEITUNG {
            get {
                return ResourceManager.GetString("KOSTEN_BETRIEB_HERLEITUNG", resourceCulture);
            }
        }
        
        public static string KOSTEN_BETRIEB_HERL_KESSEL_ARBEIT {
            get {
                return ResourceManager.GetString("KOSTEN_BETRIEB_HERL_KESSEL_ARBEIT", resourceCulture);
            }
        }
        
        public static string KOSTEN_BETRIEB_HERL_KESSEL_JAHR {
            get {
                return ResourceManager.GetString("KOSTEN_BETRIEB_HERL_KESSEL_JAHR", resourceCulture);
            }
        }
        
        public static string KOSTEN_BETRIEB_HERL_KESSEL_PROZENT {
            get {
                return ResourceManager.GetString("KOSTEN_BETRIEB_HERL_KESSEL_PROZENT", resourceCulture);
            }
        }
        
        public static string KOSTEN_BETRIEB_NICHT_ZUORDENBAR {
            get {
                return ResourceManager.GetString("KOSTEN_BETRIEB_NICHT_ZUORDENBAR", resourceCulture);
            }
        }
        
        public static string KOSTEN_BETRIEB_OHNE_ERGEBNIS {
            get {
                return ResourceManager.GetString("KOSTEN_BETRIEB_OHNE_ERGEBNIS", resourceCulture);
            }
        }
        
        public static string KOSTEN_BETRIEB_OHNE_INVESTITION {
            get {
                return ResourceManager.GetString("KOSTEN_BETRIEB_OHNE_INVESTITION", resourceCulture);
            }
        }
        
        public static string KOSTEN_BETRIEB_OHNE_MENGE {
            get {
                return ResourceManager.GetString("KOSTEN_BETRIEB_OHNE_MENGE", resourceCulture);
            }
        }
        
        public static string KOSTEN_BETRIEB_OHNE_WARTUNGSFELD {
            get {
                return ResourceManager.GetString("KOSTEN_BETRIEB_OHNE_WARTUNGSFELD", resourceCulture);
            }
        }
        
        public static string KOSTEN_BETRIEB_SPEICHER_VERSCHLEISS_QUELLE {
            get {
                return ResourceManager.GetString("KOSTEN_BETRIEB_SPEICHER_VERSCHLEISS_QUELLE", resourceCulture);
            }
        }
        
        public static string KOSTEN_BTN_VDI2067 {
            get {
                return ResourceManager.GetString("KOSTEN_BTN_VDI2067", resourceCulture);
            }
        }
        
        public static string KOSTEN_CASE_ABSOLUT {
            get {
                return ResourceManager.GetString("KOSTEN_CASE_ABSOLUT", resourceCulture);
            }
        }
        
        public static string KOSTEN_CASE_PROZENT {
            get {
                return ResourceManager.GetString("KOSTEN_CASE_PROZENT", resourceCulture);
            }
        }
        
        public static string KOSTEN_CASE_STARTJAHR {
            get {
                return ResourceManager.GetString("KOSTEN_CASE_STARTJAHR", resourceCulture);
            }
        }
        
        public static string KOSTEN_CASE_UMRECHNUNG {
            get {
                return ResourceManager.GetString("KOSTEN_CASE_UMRECHNUNG", resourceCulture);
            }
        }
        
        public static string KOSTEN_CHK_ZUSCHUSS {
            get {
                return ResourceManager.GetString("KOSTEN_CHK_ZUSCHUSS", resourceCulture);
            }
        }
        
        public static string KOSTEN_CHK_ZUSCHUSS_HINT {
            get {
                return ResourceManager.GetString("KOSTEN_CHK_ZUSCHUSS_HINT", resourceCulture);
            }
        }
        
        public static string KOSTEN_CVER_GRUNDZEILE {
            get {
                return ResourceManager.GetString("KOSTEN_CVER_GRUNDZEILE", resourceCulture);
            }
        }
        
        public static string KOSTEN_CVER_QUELLE_KATALOG {
            get {
                return ResourceManager.GetString("KOSTEN_CVER_QUELLE_KATALOG", resourceCulture);
            }
        }
        
        public static string KOSTEN_CVER_QUELLE_KOPIE {
            get {
                return ResourceManager.GetString("KOSTEN_CVER_QUELLE_KOPIE", resourceCulture);
            }
        }
        
        public static string KOSTEN_CVER_QUELLE_KOPIE_HERKUNFT {
            get {
                return ResourceManager.GetString("KOSTEN_CVER_QUELLE_KOPIE_HERKUNFT", resourceCulture);
            }
        }
        
        public static string KOSTEN_CVER_VORGABE {
            get {
                return ResourceManager.GetString("KOSTEN_CVER_VORGABE", resourceCulture);
            }
        }
        
        public static string KOSTEN_GRUPPE_KOPF_AUF {
            get {
                return ResourceManager.GetString("KOSTEN_GRUPPE_KOPF_AUF", resourceCulture);
            }
        }
        
        public static string KOSTEN_GRUPPE_KOPF_ZU {
            get {
                return ResourceManager.GetString("KOSTEN_GRUPPE_KOPF_ZU", resourceCulture);
            }
        }
        
        public static string KOSTEN_LBL_PROJEKT_GESAMT {
            get {
                return ResourceManager.GetString("KOSTEN_LBL_PROJEKT_GESAMT", resourceCulture);
            }
        }
        
        public static string KOSTEN_PLANWERT_BASIS_KEINE {
            get {
                return ResourceManager.GetString("KOSTEN_PLANWERT_BASIS_KEINE", resourceCulture);
            }
        }
        
        public static string KOSTEN_PLANWERT_BASIS_MODUL {
            get {
                return ResourceManager.GetString("KOSTEN_PLANWERT_BASIS_MODUL", resourceCulture);
            }
        }
        
        public static string KOSTEN_PLANWERT_BASIS_SPEZ {
            get {
                return ResourceManager.GetString("KOSTEN_PLANWERT_BASIS_SPEZ", resourceCulture);
            }
        }
        
        public static string KOSTEN_PLANWERT_HERL_BHKW {
            get {
                return ResourceManager.GetString("KOSTEN_PLANWERT_HERL_BHKW", resourceCulture);
            }
        }
        
        public static string KOSTEN_PLANWERT_HERL_FELD {
            get {
                return ResourceManager.GetString("KOSTEN_PLANWERT_HERL_FELD", resourceCulture);
            }
        }
        
        public static string KOSTEN_PLANWERT_HERL_MENGE {
            get {
                return ResourceManager.GetString("KOSTEN_PLANWERT_HERL_MENGE", resourceCulture);
            }
        }
        
        public static string KOSTEN_PLANWERT_HERL_SPEICHER {
            get {
                return ResourceManager.GetString("KOSTEN_PLANWERT_HERL_SPEICHER", resourceCulture);
            }
        }
        
        public static string KOSTEN_PLANWERT_HERL_VORLAGE {
            get {
                return ResourceManager.GetString("KOSTEN_PLANWERT_HERL_VORLAGE", resourceCulture);
            }
        }
        
        public static string KOSTEN_PLANWERT_HERL_WECHSELRICHTER {
            get {
                return ResourceManager.GetString("KOSTEN_PLANWERT_HERL_WECHSELRICHTER", resourceCulture);
            }
        }
        
        public static string KOSTEN_PLANWERT_WECHSELRICHTER {
            get {
                return ResourceManager.GetString("KOSTEN_PLANWERT_WECHSELRICHTER", resourceCulture);
            }
        }
        
        public static string KOSTEN_SATZVORLAGE_FEHLER {
            get {
                return ResourceManager.GetString("KOSTEN_SATZVORLAGE_FEHLER", resourceCulture);
            }
        }
        
        public static string KOSTEN_SATZVORLAGE_GRUNDZEILE {
            get {
                return ResourceManager.GetString("KOSTEN_SATZVORLAGE_GRUNDZEILE", resourceCulture);
            }
        }
        
        public static string KOSTEN_SATZVORLAGE_KOPIE_BEMERKUNG {
            get {
                return ResourceManager.GetString("KOSTEN_SATZVORLAGE_KOPIE_BEMERKUNG", resourceCulture);
            }
        }
        
        public static string KOSTEN_SATZVORLAGE_NAME_BELEGT {
            get {
                return ResourceManager.GetString("KOSTEN_SATZVORLAGE_NAME_BELEGT", resourceCulture);
            }
        }
        
        public static string KOSTEN_SATZVORLAGE_PROJEKTKOPIE_GESPERRT {
            get {
                return ResourceManager.GetString("KOSTEN_SATZVORLAGE_PROJEKTKOPIE_GESPERRT", resourceCulture);
            }
        }
        
        public static string KOSTEN_SATZVORLAGE_SCHON_POSITION {
            get {
                return ResourceManager.GetString("KOSTEN_SATZVORLAGE_SCHON_POSITION", resourceCulture);
            }
        }
        
        public static string KOSTEN_SATZVORLAGE_UEBERDECKT {
            get {
                return ResourceManager.GetString("KOSTEN_SATZVORLAGE_UEBERDECKT", resourceCulture);
            }
        }
        
        public static string KOSTEN_SATZVORLAGE_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("KOSTEN_SATZVORLAGE_UEBERNEHMEN", resourceCulture);
            }
        }
        
        public static string KOSTEN_SATZVORLAGE_UEBERNEHMEN_KURZ {
            get {
                return ResourceManager.GetString("KOSTEN_SATZVORLAGE_UEBERNEHMEN_KURZ", resourceCulture);
            }
        }
        
        public static string KOSTEN_SATZVORLAGE_UEBERNOMMEN {
            get {
                return ResourceManager.GetString("KOSTEN_SATZVORLAGE_UEBERNOMMEN", resourceCulture);
            }
        }
        
        public static string KOSTEN_SATZVORLAGE_ZEILE {
            get {
                return ResourceManager.GetString("KOSTEN_SATZVORLAGE_ZEILE", resourceCulture);
            }
        }
        
        public static string KOSTEN_SATZ_CCAP {
            get {
                return ResourceManager.GetString("KOSTEN_SATZ_CCAP", resourceCulture);
            }
        }
        
        public static string KOSTEN_SATZ_CPOW {
            get {
                return ResourceManager.GetString("KOSTEN_SATZ_CPOW", resourceCulture);
            }
        }
        
        public static string KOSTEN_SATZ_CVER {
            get {
                return ResourceManager.GetString("KOSTEN_SATZ_CVER", resourceCulture);
            }
        }
        
        public static string KOSTEN_SATZ_IFIX {
            get {
                return ResourceManager.GetString("KOSTEN_SATZ_IFIX", resourceCulture);
            }
        }
    }
}
