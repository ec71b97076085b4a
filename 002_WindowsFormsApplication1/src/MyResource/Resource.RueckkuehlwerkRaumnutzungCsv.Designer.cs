namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {
        
        public static string RBZ_ZIEL_VERKEHR {
            get {
                return ResourceManager.GetString("RBZ_ZIEL_VERKEHR", resourceCulture);
            }
        }
        
        public static string RKW_AW_LOESCHEN_VERWENDET {
            get {
                return ResourceManager.GetString("RKW_AW_LOESCHEN_VERWENDET", resourceCulture);
            }
        }
        
        public static string RKW_BAUART_ADIABAT {
            get {
                return ResourceManager.GetString("RKW_BAUART_ADIABAT", resourceCulture);
            }
        }
        
        public static string RKW_BAUART_HYBRID {
            get {
                return ResourceManager.GetString("RKW_BAUART_HYBRID", resourceCulture);
            }
        }
        
        public static string RKW_BAUART_KUEHLTURM_GESCHLOSSEN {
            get {
                return ResourceManager.GetString("RKW_BAUART_KUEHLTURM_GESCHLOSSEN", resourceCulture);
            }
        }
        
        public static string RKW_BAUART_KUEHLTURM_OFFEN {
            get {
                return ResourceManager.GetString("RKW_BAUART_KUEHLTURM_OFFEN", resourceCulture);
            }
        }
        
        public static string RKW_BAUART_TROCKEN {
            get {
                return ResourceManager.GetString("RKW_BAUART_TROCKEN", resourceCulture);
            }
        }
        
        public static string RKW_BEREICH_AB {
            get {
                return ResourceManager.GetString("RKW_BEREICH_AB", resourceCulture);
            }
        }
        
        public static string RKW_BEREICH_GROESSER {
            get {
                return ResourceManager.GetString("RKW_BEREICH_GROESSER", resourceCulture);
            }
        }
        
        public static string RKW_BEREICH_UEBER_BIS {
            get {
                return ResourceManager.GetString("RKW_BEREICH_UEBER_BIS", resourceCulture);
            }
        }
        
        public static string RKW_BEREICH_VON_BIS {
            get {
                return ResourceManager.GetString("RKW_BEREICH_VON_BIS", resourceCulture);
            }
        }
        
        public static string RKW_CSV_DOPPELT {
            get {
                return ResourceManager.GetString("RKW_CSV_DOPPELT", resourceCulture);
            }
        }
        
        public static string RKW_CSV_ERGEBNIS {
            get {
                return ResourceManager.GetString("RKW_CSV_ERGEBNIS", resourceCulture);
            }
        }
        
        public static string RKW_CSV_KEINE_GANZZAHL {
            get {
                return ResourceManager.GetString("RKW_CSV_KEINE_GANZZAHL", resourceCulture);
            }
        }
        
        public static string RKW_CSV_KEINE_MELDUNG {
            get {
                return ResourceManager.GetString("RKW_CSV_KEINE_MELDUNG", resourceCulture);
            }
        }
        
        public static string RKW_CSV_KEINE_ZAHL {
            get {
                return ResourceManager.GetString("RKW_CSV_KEINE_ZAHL", resourceCulture);
            }
        }
        
        public static string RKW_CSV_LEER {
            get {
                return ResourceManager.GetString("RKW_CSV_LEER", resourceCulture);
            }
        }
        
        public static string RKW_CSV_MELDUNG {
            get {
                return ResourceManager.GetString("RKW_CSV_MELDUNG", resourceCulture);
            }
        }
        
        public static string RKW_CSV_NAME_IM_KATALOG {
            get {
                return ResourceManager.GetString("RKW_CSV_NAME_IM_KATALOG", resourceCulture);
            }
        }
        
        public static string RKW_CSV_SPALTE_DOPPELT {
            get {
                return ResourceManager.GetString("RKW_CSV_SPALTE_DOPPELT", resourceCulture);
            }
        }
        
        public static string RKW_CSV_SPALTE_FEHLT {
            get {
                return ResourceManager.GetString("RKW_CSV_SPALTE_FEHLT", resourceCulture);
            }
        }
        
        public static string RKW_CSV_SPALTE_IGNORIERT {
            get {
                return ResourceManager.GetString("RKW_CSV_SPALTE_IGNORIERT", resourceCulture);
            }
        }
        
        public static string RKW_CSV_VORSCHAU {
            get {
                return ResourceManager.GetString("RKW_CSV_VORSCHAU", resourceCulture);
            }
        }
        
        public static string RKW_FEHLER_DATEI {
            get {
                return ResourceManager.GetString("RKW_FEHLER_DATEI", resourceCulture);
            }
        }
        
        public static string RKW_FRAGE_LOESCHEN {
            get {
                return ResourceManager.GetString("RKW_FRAGE_LOESCHEN", resourceCulture);
            }
        }
        
        public static string RKW_GRUPPE_ANNAEHERUNG {
            get {
                return ResourceManager.GetString("RKW_GRUPPE_ANNAEHERUNG", resourceCulture);
            }
        }
        
        public static string RKW_GRUPPE_FREIKUEHLUNG {
            get {
                return ResourceManager.GetString("RKW_GRUPPE_FREIKUEHLUNG", resourceCulture);
            }
        }
        
        public static string RKW_GRUPPE_NENNPUNKT {
            get {
                return ResourceManager.GetString("RKW_GRUPPE_NENNPUNKT", resourceCulture);
            }
        }
        
        public static string RKW_GRUPPE_VENTILATOR {
            get {
                return ResourceManager.GetString("RKW_GRUPPE_VENTILATOR", resourceCulture);
            }
        }
        
        public static string RKW_GRUPPE_WASSER {
            get {
                return ResourceManager.GetString("RKW_GRUPPE_WASSER", resourceCulture);
            }
        }
        
        public static string RKW_HINWEIS_BIMSCHV {
            get {
                return ResourceManager.GetString("RKW_HINWEIS_BIMSCHV", resourceCulture);
            }
        }
        
        public static string RKW_HINWEIS_KOSTEN {
            get {
                return ResourceManager.GetString("RKW_HINWEIS_KOSTEN", resourceCulture);
            }
        }
        
        public static string RKW_KNOPF_IMPORT {
            get {
                return ResourceManager.GetString("RKW_KNOPF_IMPORT", resourceCulture);
            }
        }
        
        public static string RKW_KNOPF_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("RKW_KNOPF_UEBERNEHMEN", resourceCulture);
            }
        }
        
        public static string RKW_KNOPF_VORLAGE {
            get {
                return ResourceManager.GetString("RKW_KNOPF_VORLAGE", resourceCulture);
            }
        }
        
        public static string RKW_LBL_ANNAEHERUNG_NENN {
            get {
                return ResourceManager.GetString("RKW_LBL_ANNAEHERUNG_NENN", resourceCulture);
            }
        }
        
        public static string RKW_LBL_ANNAEHERUNG_WEG {
            get {
                return ResourceManager.GetString("RKW_LBL_ANNAEHERUNG_WEG", resourceCulture);
            }
        }
        
        public static string RKW_LBL_BAUART {
            get {
                return ResourceManager.GetString("RKW_LBL_BAUART", resourceCulture);
            }
        }
        
        public static string RKW_LBL_BEFEUCHTUNG_AB {
            get {
                return ResourceManager.GetString("RKW_LBL_BEFEUCHTUNG_AB", resourceCulture);
            }
        }
        
        public static string RKW_LBL_BEFEUCHTUNG_WIRKUNGSGRAD {
            get {
                return ResourceManager.GetString("RKW_LBL_BEFEUCHTUNG_WIRKUNGSGRAD", resourceCulture);
            }
        }
        
        public static string RKW_LBL_BESCHREIBUNG {
            get {
                return ResourceManager.GetString("RKW_LBL_BESCHREIBUNG", resourceCulture);
            }
        }
        
        public static string RKW_LBL_BEZEICHNER {
            get {
                return ResourceManager.GetString("RKW_LBL_BEZEICHNER", resourceCulture);
            }
        }
        
        public static string RKW_LBL_DRIFT_ANTEIL {
            get {
                return ResourceManager.GetString("RKW_LBL_DRIFT_ANTEIL", resourceCulture);
            }
        }
        
        public static string RKW_LBL_EINDICKUNG {
            get {
                return ResourceManager.GetString("RKW_LBL_EINDICKUNG", resourceCulture);
            }
        }
        
        public static string RKW_LBL_FREIKUEHLUNG_SCHALTUNG {
            get {
                return ResourceManager.GetString("RKW_LBL_FREIKUEHLUNG_SCHALTUNG", resourceCulture);
            }
        }
        
        public static string RKW_LBL_MODULKOSTEN {
            get {
                return ResourceManager.GetString("RKW_LBL_MODULKOSTEN", resourceCulture);
            }
        }
        
        public static string RKW_LBL_NENNLEISTUNG {
            get {
                return ResourceManager.GetString("RKW_LBL_NENNLEISTUNG", resourceCulture);
            }
        }
        
        public static string RKW_LBL_VENTILATOR_DREHZAHL_MIN {
            get {
                return ResourceManager.GetString("RKW_LBL_VENTILATOR_DREHZAHL_MIN", resourceCulture);
            }
        }
        
        public static string RKW_LBL_VENTILATOR_NENN {
            get {
                return ResourceManager.GetString("RKW_LBL_VENTILATOR_NENN", resourceCulture);
            }
        }
        
        public static string RKW_LBL_VENTILATOR_REGELUNG {
            get {
                return ResourceManager.GetString("RKW_LBL_VENTILATOR_REGELUNG", resourceCulture);
            }
        }
        
        public static string RKW_LBL_VENTILATOR_STUFEN {
            get {
                return ResourceManager.GetString("RKW_LBL_VENTILATOR_STUFEN", resourceCulture);
            }
        }
        
        public static string RKW_LBL_VERDUNSTUNG_FAKTOR {
            get {
                return ResourceManager.GetString("RKW_LBL_VERDUNSTUNG_FAKTOR", resourceCulture);
            }
        }
        
        public static string RKW_LBL_VERWENDUNG {
            get {
                return ResourceManager.GetString("RKW_LBL_VERWENDUNG", resourceCulture);
            }
        }
        
        public static string RKW_LEER {
            get {
                return ResourceManager.GetString("RKW_LEER", resourceCulture);
            }
        }
        
        public static string RKW_LOESCHEN_BLEIBEN_VERWENDET {
            get {
                return ResourceManager.GetString("RKW_LOESCHEN_BLEIBEN_VERWENDET", resourceCulture);
            }
        }
        
        public static string RKW_MENUE {
            get {
                return ResourceManager.GetString("RKW_MENUE", resourceCulture);
            }
        }
        
        public static string RKW_MSG_ANGELEGT {
            get {
                return ResourceManager.GetString("RKW_MSG_ANGELEGT", resourceCulture);
            }
        }
        
        public static string RKW_MSG_AUSGELIEFERT {
            get {
                return ResourceManager.GetString("RKW_MSG_AUSGELIEFERT", resourceCulture);
            }
        }
        
        public static string RKW_MSG_AUSWAHL_UNGUELTIG {
            get {
                return ResourceManager.GetString("RKW_MSG_AUSWAHL_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string RKW_MSG_BAUART_UNGUELTIG {
            get {
                return ResourceManager.GetString("RKW_MSG_BAUART_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string RKW_MSG_FEHLER {
            get {
                return ResourceManager.GetString("RKW_MSG_FEHLER", resourceCulture);
            }
        }
        
        public static string RKW_MSG_GELOESCHT {
            get {
                return ResourceManager.GetString("RKW_MSG_GELOESCHT", resourceCulture);
            }
        }
        
        public static string RKW_MSG_LUFT_UNVERTRAEGLICH {
            get {
                return ResourceManager.GetString("RKW_MSG_LUFT_UNVERTRAEGLICH", resourceCulture);
            }
        }
        
        public static string RKW_MSG_NAME_BELEGT {
            get {
                return ResourceManager.GetString("RKW_MSG_NAME_BELEGT", resourceCulture);
            }
        }
        
        public static string RKW_MSG_NAME_LEER {
            get {
                return ResourceManager.GetString("RKW_MSG_NAME_LEER", resourceCulture);
            }
        }
        
        public static string RKW_MSG_SATZ_FEHLT {
            get {
                return ResourceManager.GetString("RKW_MSG_SATZ_FEHLT", resourceCulture);
            }
        }
        
        public static string RKW_MSG_SCHEMA_FEHLT {
            get {
                return ResourceManager.GetString("RKW_MSG_SCHEMA_FEHLT", resourceCulture);
            }
        }
        
        public static string RKW_MSG_VERWENDET {
            get {
                return ResourceManager.GetString("RKW_MSG_VERWENDET", resourceCulture);
            }
        }
        
        public static string RKW_MSG_VORLAGEN_SCHEMA {
            get {
                return ResourceManager.GetString("RKW_MSG_VORLAGEN_SCHEMA", resourceCulture);
            }
        }
        
        public static string RKW_MSG_WERT_UNGUELTIG {
            get {
                return ResourceManager.GetString("RKW_MSG_WERT_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string RKW_NICHT_VERFUEGBAR {
            get {
                return ResourceManager.GetString("RKW_NICHT_VERFUEGBAR", resourceCulture);
            }
        }
        
        public static string RKW_REGELUNG_DREHZAHL {
            get {
                return ResourceManager.GetString("RKW_REGELUNG_DREHZAHL", resourceCulture);
            }
        }
        
        public static string RKW_REGELUNG_EIN_AUS {
            get {
                return ResourceManager.GetString("RKW_REGELUNG_EIN_AUS", resourceCulture);
            }
        }
        
        public static string RKW_REGELUNG_STUFEN {
            get {
                return ResourceManager.GetString("RKW_REGELUNG_STUFEN", resourceCulture);
            }
        }
        
        public static string RKW_SCHALTUNG_PARALLEL {
            get {
                return ResourceManager.GetString("RKW_SCHALTUNG_PARALLEL", resourceCulture);
            }
        }
        
        public static string RKW_SCHALTUNG_REIHE {
            get {
                return ResourceManager.GetString("RKW_SCHALTUNG_REIHE", resourceCulture);
            }
        }
        
        public static string RKW_SP_ANNAEHERUNG {
            get {
                return ResourceManager.GetString("RKW_SP_ANNAEHERUNG", resourceCulture);
            }
        }
        
        public static string RKW_SP_BAUART {
            get {
                return ResourceManager.GetString("RKW_SP_BAUART", resourceCulture);
            }
        }
        
        public static string RKW_SP_FREIKUEHLUNG {
            get {
                return ResourceManager.GetString("RKW_SP_FREIKUEHLUNG", resourceCulture);
            }
        }
        
        public static string RKW_SP_NENNLEISTUNG {
            get {
                return ResourceManager.GetString("RKW_SP_NENNLEISTUNG", resourceCulture);
            }
        }
        
        public static string RKW_SP_VENTILATOR {
            get {
                return ResourceManager.GetString("RKW_SP_VENTILATOR", resourceCulture);
            }
        }
        
        public static string RKW_TITEL {
            get {
                return ResourceManager.GetString("RKW_TITEL", resourceCulture);
            }
        }
        
        public static string RKW_TITEL_IMPORT {
            get {
                return ResourceManager.GetString("RKW_TITEL_IMPORT", resourceCulture);
            }
        }
        
        public static string RKW_TITEL_NEU {
            get {
                return ResourceManager.GetString("RKW_TITEL_NEU", resourceCulture);
            }
        }
        
        public static string RKW_VERWENDUNG {
            get {
                return ResourceManager.GetString("RKW_VERWENDUNG", resourceCulture);
            }
        }
        
        public static string RKW_VERWENDUNG_KEINE {
            get {
                return ResourceManager.GetString("RKW_VERWENDUNG_KEINE", resourceCulture);
            }
        }
        
        public static string RKW_VORGABE {
            get {
                return ResourceManager.GetString("RKW_VORGABE", resourceCulture);
            }
        }
        
        public static string RKW_VORGABE_VENTILATOR {
            get {
                return ResourceManager.GetString("RKW_VORGABE_VENTILATOR", resourceCulture);
            }
        }
        
        public static string RKW_VORLAGE_GESPEICHERT {
            get {
                return ResourceManager.GetString("RKW_VORLAGE_GESPEICHERT", resourceCulture);
            }
        }
        
        public static string RKW_WEG_FEST {
            get {
                return ResourceManager.GetString("RKW_WEG_FEST", resourceCulture);
            }
        }
        
        public static string RKW_WEG_LASTABHAENGIG {
            get {
                return ResourceManager.GetString("RKW_WEG_LASTABHAENGIG", resourceCulture);
            }
        }
        
        public static string RNP_BTN_ABBRECHEN {
            get {
                return ResourceManager.GetString("RNP_BTN_ABBRECHEN", resourceCulture);
            }
        }
        
        public static string RNP_BTN_DUPLIZIEREN {
            get {
                return ResourceManager.GetString("RNP_BTN_DUPLIZIEREN", resourceCulture);
            }
        }
        
        public static string RNP_BTN_KATEGORIE_NEU {
            get {
                return ResourceManager.GetString("RNP_BTN_KATEGORIE_NEU", resourceCulture);
            }
        }
        
        public static string RNP_BTN_LOESCHEN {
            get {
                return ResourceManager.GetString("RNP_BTN_LOESCHEN", resourceCulture);
            }
        }
        
        public static string RNP_BTN_PROFILE_IMPORT {
            get {
                return ResourceManager.GetString("RNP_BTN_PROFILE_IMPORT", resourceCulture);
            }
        }
        
        public static string RNP_BTN_PROFIL_NEU {
            get {
                return ResourceManager.GetString("RNP_BTN_PROFIL_NEU", resourceCulture);
            }
        }
        
        public static string RNP_BTN_PROFIL_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("RNP_BTN_PROFIL_UEBERNEHMEN", resourceCulture);
            }
        }
        
        public static string RNP_BTN_SCHLIESSEN {
            get {
                return ResourceManager.GetString("RNP_BTN_SCHLIESSEN", resourceCulture);
            }
        }
        
        public static string RNP_BTN_SPEICHERN {
            get {
                return ResourceManager.GetString("RNP_BTN_SPEICHERN", resourceCulture);
            }
        }
        
        public static string RNP_BTN_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("RNP_BTN_UEBERNEHMEN", resourceCulture);
            }
        }
        
        public static string RNP_BTN_UMBENENNEN {
            get {
                return ResourceManager.GetString("RNP_BTN_UMBENENNEN", resourceCulture);
            }
        }
        
        public static string RNP_BTN_VERWALTEN {
            get {
                return ResourceManager.GetString("RNP_BTN_VERWALTEN", resourceCulture);
            }
        }
        
        public static string RNP_BTN_VORSCHAU {
            get {
                return ResourceManager.GetString("RNP_BTN_VORSCHAU", resourceCulture);
            }
        }
        
        public static string RNP_BTN_ZEILE_NEU {
            get {
                return ResourceManager.GetString("RNP_BTN_ZEILE_NEU", resourceCulture);
            }
        }
        
        public static string RNP_CSV_ART_FEHLER {
            get {
                return ResourceManager.GetString("RNP_CSV_ART_FEHLER", resourceCulture);
            }
        }
        
        public static string RNP_CSV_ART_IGNORIERT {
            get {
                return ResourceManager.GetString("RNP_CSV_ART_IGNORIERT", resourceCulture);
            }
        }
        
        public static string RNP_CSV_ART_UEBERNOMMEN {
            get {
                return ResourceManager.GetString("RNP_CSV_ART_UEBERNOMMEN", resourceCulture);
            }
        }
        
        public static string RNP_CSV_BTN_ABBRECHEN {
            get {
                return ResourceManager.GetString("RNP_CSV_BTN_ABBRECHEN", resourceCulture);
            }
        }
        
        public static string RNP_CSV_BTN_ERSETZEN {
            get {
                return ResourceManager.GetString("RNP_CSV_BTN_ERSETZEN", resourceCulture);
            }
        }
        
        public static string RNP_CSV_BTN_EXPORT {
            get {
                return ResourceManager.GetString("RNP_CSV_BTN_EXPORT", resourceCulture);
            }
        }
        
        public static string RNP_CSV_BTN_IMPORT {
            get {
                return ResourceManager.GetString("RNP_CSV_BTN_IMPORT", resourceCulture);
            }
        }
        
        public static string RNP_CSV_BTN_SPEICHERN {
            get {
                return ResourceManager.GetString("RNP_CSV_BTN_SPEICHERN", resourceCulture);
            }
        }
        
        public static string RNP_CSV_BTN_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("RNP_CSV_BTN_UEBERNEHMEN", resourceCulture);
            }
        }
        
        public static string RNP_CSV_BTN_UEBERSPRINGEN {
            get {
                return ResourceManager.GetString("RNP_CSV_BTN_UEBERSPRINGEN", resourceCulture);
            }
        }
        
        public static string RNP_CSV_DATEIFILTER {
            get {
                return ResourceManager.GetString("RNP_CSV_DATEIFILTER", resourceCulture);
            }
        }
        
        public static string RNP_CSV_DLG_EXPORT {
            get {
                return ResourceManager.GetString("RNP_CSV_DLG_EXPORT", resourceCulture);
            }
        }
        
        public static string RNP_CSV_DLG_IMPORT {
            get {
                return ResourceManager.GetString("RNP_CSV_DLG_IMPORT", resourceCulture);
            }
        }
        
        public static string RNP_CSV_FRAGE_VORHANDEN {
            get {
                return ResourceManager.GetString("RNP_CSV_FRAGE_VORHANDEN", resourceCulture);
            }
        }
        
        public static string RNP_CSV_GRUND_ABSENKUNG {
            get {
                return ResourceManager.GetString("RNP_CSV_GRUND_ABSENKUNG", resourceCulture);
            }
        }
        
        public static string RNP_CSV_GRUND_ABSENKUNG_OHNE_SOLL {
            get {
                return ResourceManager.GetString("RNP_CSV_GRUND_ABSENKUNG_OHNE_SOLL", resourceCulture);
            }
        }
        
        public static string RNP_CSV_GRUND_ABSENKUNG_VORRANG {
            get {
                return ResourceManager.GetString("RNP_CSV_GRUND_ABSENKUNG_VORRANG", resourceCulture);
            }
        }
        
        public static string RNP_CSV_GRUND_BIT {
            get {
                return ResourceManager.GetString("RNP_CSV_GRUND_BIT", resourceCulture);
            }
        }
        
        public static string RNP_CSV_GRUND_DOPPELSPALTE {
            get {
                return ResourceManager.GetString("RNP_CSV_GRUND_DOPPELSPALTE", resourceCulture);
            }
        }
        
        public static string RNP_CSV_GRUND_EINHEIT {
            get {
                return ResourceManager.GetString("RNP_CSV_GRUND_EINHEIT", resourceCulture);
            }
        }
        
        public static string RNP_CSV_GRUND_EINHEIT_FEHLT {
            get {
                return ResourceManager.GetString("RNP_CSV_GRUND_EINHEIT_FEHLT", resourceCulture);
            }
        }
        
        public static string RNP_CSV_GRUND_GRENZEN {
            get {
                return ResourceManager.GetString("RNP_CSV_GRUND_GRENZEN", resourceCulture);
            }
        }
        
        public static string RNP_CSV_GRUND_KOMMA {
            get {
                return ResourceManager.GetString("RNP_CSV_GRUND_KOMMA", resourceCulture);
            }
        }
        
        public static string RNP_CSV_GRUND_NAME_DOPPELT {
            get {
                return ResourceManager.GetString("RNP_CSV_GRUND_NAME_DOPPELT", resourceCulture);
            }
        }
        
        public static string RNP_CSV_GRUND_NAME_LEER {
            get {
                return ResourceManager.GetString("RNP_CSV_GRUND_NAME_LEER", resourceCulture);
            }
        }
        
        public static string RNP_CSV_GRUND_NUMMER_DOPPELT {
            get {
                return ResourceManager.GetString("RNP_CSV_GRUND_NUMMER_DOPPELT", resourceCulture);
            }
        }
        
        public static string RNP_CSV_GRUND_NUMMER_VORHANDEN {
            get {
                return ResourceManager.GetString("RNP_CSV_GRUND_NUMMER_VORHANDEN", resourceCulture);
            }
        }
        
        public static string RNP_CSV_GRUND_POSITIV {
            get {
                return ResourceManager.GetString("RNP_CSV_GRUND_POSITIV", resourceCulture);
            }
        }
        
        public static string RNP_CSV_GRUND_PROFIL {
            get {
                return ResourceManager.GetString("RNP_CSV_GRUND_PROFIL", resourceCulture);
            }
        }
        
        public static string RNP_CSV_GRUND_STUNDE {
            get {
                return ResourceManager.GetString("RNP_CSV_GRUND_STUNDE", resourceCulture);
            }
        }
        
        public static string RNP_CSV_GRUND_STUNDEN {
            get {
                return ResourceManager.GetString("RNP_CSV_GRUND_STUNDEN", resourceCulture);
            }
        }
        
        public static string RNP_CSV_GRUND_STUNDEN_ZAHL {
            get {
                return ResourceManager.GetString("RNP_CSV_GRUND_STUNDEN_ZAHL", resourceCulture);
            }
        }
        
        public static string RNP_CSV_GRUND_TAGE_JAHR {
            get {
                return ResourceManager.GetString("RNP_CSV_GRUND_TAGE_JAHR", resourceCulture);
            }
        }
        
        public static string RNP_CSV_GRUND_TEXT_LAENGE {
            get {
                return ResourceManager.GetString("RNP_CSV_GRUND_TEXT_LAENGE", resourceCulture);
            }
        }
        
        public static string RNP_CSV_GRUND_TEXT_ZEILE {
            get {
                return ResourceManager.GetString("RNP_CSV_GRUND_TEXT_ZEILE", resourceCulture);
            }
        }
        
        public static string RNP_CSV_GRUND_UEBERZAEHLIG {
            get {
                return ResourceManager.GetString("RNP_CSV_GRUND_UEBERZAEHLIG", resourceCulture);
            }
        }
        
        public static string RNP_CSV_GRUND_UNBEKANNT {
            get {
                return ResourceManager.GetString("RNP_CSV_GRUND_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string RNP_CSV_GRUND_WOCHE {
            get {
                return ResourceManager.GetString("RNP_CSV_GRUND_WOCHE", resourceCulture);
            }
        }
        
        public static string RNP_CSV_GRUND_ZAHL {
            get {
                return ResourceManager.GetString("RNP_CSV_GRUND_ZAHL", resourceCulture);
            }
        }
        
        public static string RNP_CSV_GRUND_ZEILE {
            get {
                return ResourceManager.GetString("RNP_CSV_GRUND_ZEILE", resourceCulture);
            }
        }
        
        public static string RNP_CSV_LBL_ART {
            get {
                return ResourceManager.GetString("RNP_CSV_LBL_ART", resourceCulture);
            }
        }
        
        public static string RNP_CSV_LBL_DATEI {
            get {
                return ResourceManager.GetString("RNP_CSV_LBL_DATEI", resourceCulture);
            }
        }
        
        public static string RNP_CSV_LBL_EXPORT {
            get {
                return ResourceManager.GetString("RNP_CSV_LBL_EXPORT", resourceCulture);
            }
        }
        
        public static string RNP_CSV_LBL_GRUND {
            get {
                return ResourceManager.GetString("RNP_CSV_LBL_GRUND", resourceCulture);
            }
        }
        
        public static string RNP_CSV_LBL_IMPORT {
            get {
                return ResourceManager.GetString("RNP_CSV_LBL_IMPORT", resourceCulture);
            }
        }
        
        public static string RNP_CSV_LBL_KATEGORIE {
            get {
                return ResourceManager.GetString("RNP_CSV_LBL_KATEGORIE", resourceCulture);
            }
        }
        
        public static string RNP_CSV_LBL_MELDUNGEN {
            get {
                return ResourceManager.GetString("RNP_CSV_LBL_MELDUNGEN", resourceCulture);
            }
        }
        
        public static string RNP_CSV_LBL_NAME {
            get {
                return ResourceManager.GetString("RNP_CSV_LBL_NAME", resourceCulture);
            }
        }
        
        public static string RNP_CSV_LBL_NEUE {
            get {
                return ResourceManager.GetString("RNP_CSV_LBL_NEUE", resourceCulture);
            }
        }
        
        public static string RNP_CSV_LBL_NUMMER {
            get {
                return ResourceManager.GetString("RNP_CSV_LBL_NUMMER", resourceCulture);
            }
        }
        
        public static string RNP_CSV_LBL_PROFIL {
            get {
                return ResourceManager.GetString("RNP_CSV_LBL_PROFIL", resourceCulture);
            }
        }
        
        public static string RNP_CSV_LBL_SPALTE {
            get {
                return ResourceManager.GetString("RNP_CSV_LBL_SPALTE", resourceCulture);
            }
        }
        
        public static string RNP_CSV_LBL_STAND {
            get {
                return ResourceManager.GetString("RNP_CSV_LBL_STAND", resourceCulture);
            }
        }
        
        public static string RNP_CSV_LBL_WERTE {
            get {
                return ResourceManager.GetString("RNP_CSV_LBL_WERTE", resourceCulture);
            }
        }
        
        public static string RNP_CSV_LBL_ZEILE {
            get {
                return ResourceManager.GetString("RNP_CSV_LBL_ZEILE", resourceCulture);
            }
        }
        
        public static string RNP_CSV_LBL_ZIEL {
            get {
                return ResourceManager.GetString("RNP_CSV_LBL_ZIEL", resourceCulture);
            }
        }
        
        public static string RNP_CSV_MSG_ERGEBNIS {
            get {
                return ResourceManager.GetString("RNP_CSV_MSG_ERGEBNIS", resourceCulture);
            }
        }
        
        public static string RNP_CSV_MSG_GESPEICHERT {
            get {
                return ResourceManager.GetString("RNP_CSV_MSG_GESPEICHERT", resourceCulture);
            }
        }
        
        public static string RNP_CSV_MSG_KEIN_UTF8 {
            get {
                return ResourceManager.GetString("RNP_CSV_MSG_KEIN_UTF8", resourceCulture);
            }
        }
        
        public static string RNP_CSV_MSG_LEER {
            get {
                return ResourceManager.GetString("RNP_CSV_MSG_LEER", resourceCulture);
            }
        }
        
        public static string RNP_CSV_MSG_LESEFEHLER {
            get {
                return ResourceManager.GetString("RNP_CSV_MSG_LESEFEHLER", resourceCulture);
            }
        }
        
        public static string RNP_CSV_MSG_NICHTS {
            get {
                return ResourceManager.GetString("RNP_CSV_MSG_NICHTS", resourceCulture);
            }
        }
        
        public static string RNP_CSV_MSG_OHNE_BEZEICHNER {
            get {
                return ResourceManager.GetString("RNP_CSV_MSG_OHNE_BEZEICHNER", resourceCulture);
            }
        }
        
        public static string RNP_CSV_MSG_SCHREIBFEHLER {
            get {
                return ResourceManager.GetString("RNP_CSV_MSG_SCHREIBFEHLER", resourceCulture);
            }
        }
        
        public static string RNP_CSV_MSG_TEILEN_FEHLER {
            get {
                return ResourceManager.GetString("RNP_CSV_MSG_TEILEN_FEHLER", resourceCulture);
            }
        }
        
        public static string RNP_CSV_MSG_TRENNER {
            get {
                return ResourceManager.GetString("RNP_CSV_MSG_TRENNER", resourceCulture);
            }
        }
        
        public static string RNP_CSV_SPERRE_NAME {
            get {
                return ResourceManager.GetString("RNP_CSV_SPERRE_NAME", resourceCulture);
            }
        }
        
        public static string RNP_CSV_STAND_ABGELEHNT {
            get {
                return ResourceManager.GetString("RNP_CSV_STAND_ABGELEHNT", resourceCulture);
            }
        }
        
        public static string RNP_CSV_STAND_NEU {
            get {
                return ResourceManager.GetString("RNP_CSV_STAND_NEU", resourceCulture);
            }
        }
        
        public static string RNP_CSV_STAND_VORHANDEN {
            get {
                return ResourceManager.GetString("RNP_CSV_STAND_VORHANDEN", resourceCulture);
            }
        }
        
        public static string RNP_CSV_TITEL_VORHANDEN {
            get {
                return ResourceManager.GetString("RNP_CSV_TITEL_VORHANDEN", resourceCulture);
            }
        }
    }
}
