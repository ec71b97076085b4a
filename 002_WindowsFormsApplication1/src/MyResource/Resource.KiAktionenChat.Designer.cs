namespace WindowsFormsApplication1.MyResource {
    
    
    public partial class Resource {
        
        public static string KI_AKT_AKTION_WAEHLEN {
            get { return ResourceManager.GetString("KI_AKT_AKTION_WAEHLEN", resourceCulture); }
        }
        
        public static string KI_AKT_AUSFUEHREN {
            get { return ResourceManager.GetString("KI_AKT_AUSFUEHREN", resourceCulture); }
        }
        
        public static string KI_AKT_AUSGEFUEHRT {
            get { return ResourceManager.GetString("KI_AKT_AUSGEFUEHRT", resourceCulture); }
        }
        
        public static string KI_AKT_BESTAETIGUNG_ABBRECHEN {
            get { return ResourceManager.GetString("KI_AKT_BESTAETIGUNG_ABBRECHEN", resourceCulture); }
        }
        
        public static string KI_AKT_BESTAETIGUNG_ABGELEHNT {
            get { return ResourceManager.GetString("KI_AKT_BESTAETIGUNG_ABGELEHNT", resourceCulture); }
        }
        
        public static string KI_AKT_BESTAETIGUNG_AUSFUEHREN {
            get { return ResourceManager.GetString("KI_AKT_BESTAETIGUNG_AUSFUEHREN", resourceCulture); }
        }
        
        public static string KI_AKT_BESTAETIGUNG_ERTEILT {
            get { return ResourceManager.GetString("KI_AKT_BESTAETIGUNG_ERTEILT", resourceCulture); }
        }
        
        public static string KI_AKT_BESTAETIGUNG_TITEL {
            get { return ResourceManager.GetString("KI_AKT_BESTAETIGUNG_TITEL", resourceCulture); }
        }
        
        public static string KI_AKT_BESTAETIGUNG_VERFALL {
            get { return ResourceManager.GetString("KI_AKT_BESTAETIGUNG_VERFALL", resourceCulture); }
        }
        
        public static string KI_AKT_BESTAETIGUNG_VERFALLEN {
            get { return ResourceManager.GetString("KI_AKT_BESTAETIGUNG_VERFALLEN", resourceCulture); }
        }
        
        public static string KI_AKT_DATENSCHUTZ_AUS {
            get { return ResourceManager.GetString("KI_AKT_DATENSCHUTZ_AUS", resourceCulture); }
        }
        
        public static string KI_AKT_DATENSCHUTZ_EIN {
            get { return ResourceManager.GetString("KI_AKT_DATENSCHUTZ_EIN", resourceCulture); }
        }
        
        public static string KI_AKT_ERGEBNISZEILEN {
            get { return ResourceManager.GetString("KI_AKT_ERGEBNISZEILEN", resourceCulture); }
        }
        
        public static string KI_AKT_FEHLER {
            get { return ResourceManager.GetString("KI_AKT_FEHLER", resourceCulture); }
        }
        
        public static string KI_AKT_KEINE_AKTION {
            get { return ResourceManager.GetString("KI_AKT_KEINE_AKTION", resourceCulture); }
        }
        
        public static string KI_AKT_KEINE_FRAGE {
            get { return ResourceManager.GetString("KI_AKT_KEINE_FRAGE", resourceCulture); }
        }
        
        public static string KI_AKT_KEIN_SCHLUESSEL {
            get { return ResourceManager.GetString("KI_AKT_KEIN_SCHLUESSEL", resourceCulture); }
        }
        
        public static string KI_AKT_LAEUFT {
            get { return ResourceManager.GetString("KI_AKT_LAEUFT", resourceCulture); }
        }
        
        public static string KI_AKT_NICHT_AUSGEFUEHRT {
            get { return ResourceManager.GetString("KI_AKT_NICHT_AUSGEFUEHRT", resourceCulture); }
        }
        
        public static string KI_AKT_OHNE_AUSWERTUNG {
            get { return ResourceManager.GetString("KI_AKT_OHNE_AUSWERTUNG", resourceCulture); }
        }
        
        public static string KI_AKT_OHNE_BESTAETIGUNGSWEG {
            get { return ResourceManager.GetString("KI_AKT_OHNE_BESTAETIGUNGSWEG", resourceCulture); }
        }
        
        public static string KI_AKT_PARAMETER_TITEL {
            get { return ResourceManager.GetString("KI_AKT_PARAMETER_TITEL", resourceCulture); }
        }
        
        public static string KI_AKT_PROTOKOLLZEILE {
            get { return ResourceManager.GetString("KI_AKT_PROTOKOLLZEILE", resourceCulture); }
        }
        
        public static string KI_AKT_PROTOKOLL_FEHLT {
            get { return ResourceManager.GetString("KI_AKT_PROTOKOLL_FEHLT", resourceCulture); }
        }
        
        public static string KI_AKT_PROTOKOLL_LINK {
            get { return ResourceManager.GetString("KI_AKT_PROTOKOLL_LINK", resourceCulture); }
        }
        
        public static string KI_AKT_PROTOKOLL_TITEL {
            get { return ResourceManager.GetString("KI_AKT_PROTOKOLL_TITEL", resourceCulture); }
        }
        
        public static string KI_AKT_RUNDEN {
            get { return ResourceManager.GetString("KI_AKT_RUNDEN", resourceCulture); }
        }
        
        public static string KI_AKT_SCHALTER {
            get { return ResourceManager.GetString("KI_AKT_SCHALTER", resourceCulture); }
        }
        
        public static string KI_AKT_STUFE1_HINWEIS {
            get { return ResourceManager.GetString("KI_AKT_STUFE1_HINWEIS", resourceCulture); }
        }
        
        public static string KI_AKT_TAGESLIMIT {
            get { return ResourceManager.GetString("KI_AKT_TAGESLIMIT", resourceCulture); }
        }
        
        public static string KI_AKT_UNVERAENDERT {
            get { return ResourceManager.GetString("KI_AKT_UNVERAENDERT", resourceCulture); }
        }
        
        public static string KI_AKT_WEGB_EINSTELLUNG {
            get { return ResourceManager.GetString("KI_AKT_WEGB_EINSTELLUNG", resourceCulture); }
        }
        
        public static string KI_AKT_WEGB_ERZWUNGEN {
            get { return ResourceManager.GetString("KI_AKT_WEGB_ERZWUNGEN", resourceCulture); }
        }
        
        public static string KI_AKT_WEGB_OHNE_MODELL {
            get { return ResourceManager.GetString("KI_AKT_WEGB_OHNE_MODELL", resourceCulture); }
        }
        
        public static string KI_AKT_WEG_A {
            get { return ResourceManager.GetString("KI_AKT_WEG_A", resourceCulture); }
        }
        
        public static string KI_AKT_WEG_B {
            get { return ResourceManager.GetString("KI_AKT_WEG_B", resourceCulture); }
        }
        
        public static string KI_AKT_WEITERE_ZEILEN {
            get { return ResourceManager.GetString("KI_AKT_WEITERE_ZEILEN", resourceCulture); }
        }
        
        public static string KI_AKT_WERKZEUGE_ANDOCKPUNKT {
            get { return ResourceManager.GetString("KI_AKT_WERKZEUGE_ANDOCKPUNKT", resourceCulture); }
        }
        
        public static string KI_AKT_WERKZEUGE_ANGABEN {
            get { return ResourceManager.GetString("KI_AKT_WERKZEUGE_ANGABEN", resourceCulture); }
        }
        
        public static string KI_AKT_WERKZEUGE_BEISPIEL {
            get { return ResourceManager.GetString("KI_AKT_WERKZEUGE_BEISPIEL", resourceCulture); }
        }
        
        public static string KI_AKT_WERKZEUGE_BESTAETIGUNG {
            get { return ResourceManager.GetString("KI_AKT_WERKZEUGE_BESTAETIGUNG", resourceCulture); }
        }
        
        public static string KI_AKT_WERKZEUGE_BTN {
            get { return ResourceManager.GetString("KI_AKT_WERKZEUGE_BTN", resourceCulture); }
        }
        
        public static string KI_AKT_WERKZEUGE_GRUPPE_AENDERND {
            get { return ResourceManager.GetString("KI_AKT_WERKZEUGE_GRUPPE_AENDERND", resourceCulture); }
        }
        
        public static string KI_AKT_WERKZEUGE_GRUPPE_LESEND {
            get { return ResourceManager.GetString("KI_AKT_WERKZEUGE_GRUPPE_LESEND", resourceCulture); }
        }
        
        public static string KI_AKT_WERKZEUGE_HINWEIS {
            get { return ResourceManager.GetString("KI_AKT_WERKZEUGE_HINWEIS", resourceCulture); }
        }
        
        public static string KI_AKT_WERKZEUGE_KEINE_ANGABEN {
            get { return ResourceManager.GetString("KI_AKT_WERKZEUGE_KEINE_ANGABEN", resourceCulture); }
        }
        
        public static string KI_AKT_WERKZEUGE_KEIN_TREFFER {
            get { return ResourceManager.GetString("KI_AKT_WERKZEUGE_KEIN_TREFFER", resourceCulture); }
        }
        
        public static string KI_AKT_WERKZEUGE_LEER_KOPF {
            get { return ResourceManager.GetString("KI_AKT_WERKZEUGE_LEER_KOPF", resourceCulture); }
        }
        
        public static string KI_AKT_WERKZEUGE_LEER_TEXT {
            get { return ResourceManager.GetString("KI_AKT_WERKZEUGE_LEER_TEXT", resourceCulture); }
        }
        
        public static string KI_AKT_WERKZEUGE_MERKMAL_AENDERND {
            get { return ResourceManager.GetString("KI_AKT_WERKZEUGE_MERKMAL_AENDERND", resourceCulture); }
        }
        
        public static string KI_AKT_WERKZEUGE_MERKMAL_LESEND {
            get { return ResourceManager.GetString("KI_AKT_WERKZEUGE_MERKMAL_LESEND", resourceCulture); }
        }
        
        public static string KI_AKT_WERKZEUGE_PFLICHT {
            get { return ResourceManager.GetString("KI_AKT_WERKZEUGE_PFLICHT", resourceCulture); }
        }
        
        public static string KI_AKT_WERKZEUGE_SUCHE {
            get { return ResourceManager.GetString("KI_AKT_WERKZEUGE_SUCHE", resourceCulture); }
        }
        
        public static string KI_AKT_WERKZEUGE_TITEL {
            get { return ResourceManager.GetString("KI_AKT_WERKZEUGE_TITEL", resourceCulture); }
        }
        
        public static string KI_AKT_WERKZEUGE_WIRKUNG {
            get { return ResourceManager.GetString("KI_AKT_WERKZEUGE_WIRKUNG", resourceCulture); }
        }
        
        public static string KI_AKT_WERT_JA {
            get { return ResourceManager.GetString("KI_AKT_WERT_JA", resourceCulture); }
        }
        
        public static string KI_AKT_WERT_NEIN {
            get { return ResourceManager.GetString("KI_AKT_WERT_NEIN", resourceCulture); }
        }
        
        public static string KI_AUSNAHME_AKTION {
            get { return ResourceManager.GetString("KI_AUSNAHME_AKTION", resourceCulture); }
        }
        
        public static string KI_AUSNAHME_ANLEGEN {
            get { return ResourceManager.GetString("KI_AUSNAHME_ANLEGEN", resourceCulture); }
        }
        
        public static string KI_AUSNAHME_ANZEIGE {
            get { return ResourceManager.GetString("KI_AUSNAHME_ANZEIGE", resourceCulture); }
        }
        
        public static string KI_AUSNAHME_ASSISTENT {
            get { return ResourceManager.GetString("KI_AUSNAHME_ASSISTENT", resourceCulture); }
        }
        
        public static string KI_AUSNAHME_DATEI {
            get { return ResourceManager.GetString("KI_AUSNAHME_DATEI", resourceCulture); }
        }
        
        public static string KI_AUSNAHME_EXPORT {
            get { return ResourceManager.GetString("KI_AUSNAHME_EXPORT", resourceCulture); }
        }
        
        public static string KI_AUSNAHME_FELD_DES_WIRTS {
            get { return ResourceManager.GetString("KI_AUSNAHME_FELD_DES_WIRTS", resourceCulture); }
        }
        
        public static string KI_AUSNAHME_IMPORT {
            get { return ResourceManager.GetString("KI_AUSNAHME_IMPORT", resourceCulture); }
        }
        
        public static string KI_AUSNAHME_LIZENZ {
            get { return ResourceManager.GetString("KI_AUSNAHME_LIZENZ", resourceCulture); }
        }
        
        public static string KI_AUSNAHME_OFFEN {
            get { return ResourceManager.GetString("KI_AUSNAHME_OFFEN", resourceCulture); }
        }
        
        public static string KI_AUSNAHME_OHNE_EINSTELLWERTE {
            get { return ResourceManager.GetString("KI_AUSNAHME_OHNE_EINSTELLWERTE", resourceCulture); }
        }
        
        public static string KI_AUSNAHME_RUECKFRAGE {
            get { return ResourceManager.GetString("KI_AUSNAHME_RUECKFRAGE", resourceCulture); }
        }
        
        public static string KI_AUSNAHME_WERKZEUG {
            get { return ResourceManager.GetString("KI_AUSNAHME_WERKZEUG", resourceCulture); }
        }
        
        public static string KI_AUS_ABGEBROCHEN {
            get { return ResourceManager.GetString("KI_AUS_ABGEBROCHEN", resourceCulture); }
        }
        
        public static string KI_AUS_AUSNAHME {
            get { return ResourceManager.GetString("KI_AUS_AUSNAHME", resourceCulture); }
        }
        
        public static string KI_AUS_KEIN_ERGEBNIS {
            get { return ResourceManager.GetString("KI_AUS_KEIN_ERGEBNIS", resourceCulture); }
        }
        
        public static string KI_AUS_KEIN_SCHREIBRECHT {
            get { return ResourceManager.GetString("KI_AUS_KEIN_SCHREIBRECHT", resourceCulture); }
        }
        
        public static string KI_AUS_LAEUFT_BEREITS {
            get { return ResourceManager.GetString("KI_AUS_LAEUFT_BEREITS", resourceCulture); }
        }
        
        public static string KI_AUS_MODALER_DIALOG {
            get { return ResourceManager.GetString("KI_AUS_MODALER_DIALOG", resourceCulture); }
        }
        
        public static string KI_AUS_OHNE_BESTAETIGUNGSPFLICHT {
            get { return ResourceManager.GetString("KI_AUS_OHNE_BESTAETIGUNGSPFLICHT", resourceCulture); }
        }
        
        public static string KI_AUS_VORSCHAU_FEHLT {
            get { return ResourceManager.GetString("KI_AUS_VORSCHAU_FEHLT", resourceCulture); }
        }
        
        public static string KI_AUS_VORSCHAU_LEER {
            get { return ResourceManager.GetString("KI_AUS_VORSCHAU_LEER", resourceCulture); }
        }
        
        public static string KI_BANNER_ERKLAEREN {
            get { return ResourceManager.GetString("KI_BANNER_ERKLAEREN", resourceCulture); }
        }
        
        public static string KI_BANNER_ERKLAEREN_TOOLTIP {
            get { return ResourceManager.GetString("KI_BANNER_ERKLAEREN_TOOLTIP", resourceCulture); }
        }
        
        public static string KI_BERG_ZEITSTUFE_NUR_GRAFIK {
            get { return ResourceManager.GetString("KI_BERG_ZEITSTUFE_NUR_GRAFIK", resourceCulture); }
        }
        
        public static string KI_CHAT_ABSCHNITTE {
            get { return ResourceManager.GetString("KI_CHAT_ABSCHNITTE", resourceCulture); }
        }
        
        public static string KI_CHAT_ABSCHNITTE_ERSATZ {
            get { return ResourceManager.GetString("KI_CHAT_ABSCHNITTE_ERSATZ", resourceCulture); }
        }
        
        public static string KI_CHAT_AUS_CACHE {
            get { return ResourceManager.GetString("KI_CHAT_AUS_CACHE", resourceCulture); }
        }
        
        public static string KI_CHAT_BEGRUESSUNG {
            get { return ResourceManager.GetString("KI_CHAT_BEGRUESSUNG", resourceCulture); }
        }
        
        public static string KI_CHAT_BEGRUESSUNG_DATEN {
            get { return ResourceManager.GetString("KI_CHAT_BEGRUESSUNG_DATEN", resourceCulture); }
        }
        
        public static string KI_CHAT_BTN_EINSTELLUNGEN {
            get { return ResourceManager.GetString("KI_CHAT_BTN_EINSTELLUNGEN", resourceCulture); }
        }
        
        public static string KI_CHAT_BTN_FRAGEN {
            get { return ResourceManager.GetString("KI_CHAT_BTN_FRAGEN", resourceCulture); }
        }
        
        public static string KI_CHAT_BTN_SUCHEN {
            get { return ResourceManager.GetString("KI_CHAT_BTN_SUCHEN", resourceCulture); }
        }
        
        public static string KI_CHAT_DENKT {
            get { return ResourceManager.GetString("KI_CHAT_DENKT", resourceCulture); }
        }
        
        public static string KI_CHAT_DIALOGNAME {
            get { return ResourceManager.GetString("KI_CHAT_DIALOGNAME", resourceCulture); }
        }
        
        public static string KI_CHAT_ERKLAERUNG_MEHR {
            get { return ResourceManager.GetString("KI_CHAT_ERKLAERUNG_MEHR", resourceCulture); }
        }
        
        public static string KI_CHAT_FEHLER {
            get { return ResourceManager.GetString("KI_CHAT_FEHLER", resourceCulture); }
        }
        
        public static string KI_CHAT_KEINE_TREFFER {
            get { return ResourceManager.GetString("KI_CHAT_KEINE_TREFFER", resourceCulture); }
        }
        
        public static string KI_CHAT_KONTEXT {
            get { return ResourceManager.GetString("KI_CHAT_KONTEXT", resourceCulture); }
        }
        
        public static string KI_CHAT_KONTEXT_LEER {
            get { return ResourceManager.GetString("KI_CHAT_KONTEXT_LEER", resourceCulture); }
        }
        
        public static string KI_CHAT_KOPIEREN {
            get { return ResourceManager.GetString("KI_CHAT_KOPIEREN", resourceCulture); }
        }
        
        public static string KI_CHAT_MELDUNG {
            get { return ResourceManager.GetString("KI_CHAT_MELDUNG", resourceCulture); }
        }
        
        public static string KI_CHAT_OHNE_SCHLUESSEL {
            get { return ResourceManager.GetString("KI_CHAT_OHNE_SCHLUESSEL", resourceCulture); }
        }
        
        public static string KI_CHAT_QUELLEN {
            get { return ResourceManager.GetString("KI_CHAT_QUELLEN", resourceCulture); }
        }
        
        public static string KI_CHAT_ROLLE_ANWENDER {
            get { return ResourceManager.GetString("KI_CHAT_ROLLE_ANWENDER", resourceCulture); }
        }
        
        public static string KI_CHAT_ROLLE_ASSISTENT {
            get { return ResourceManager.GetString("KI_CHAT_ROLLE_ASSISTENT", resourceCulture); }
        }
        
        public static string KI_CHAT_STARTZEILE_BILDSCHIRM {
            get { return ResourceManager.GetString("KI_CHAT_STARTZEILE_BILDSCHIRM", resourceCulture); }
        }
        
        public static string KI_CHAT_STARTZEILE_ERKLAEREN {
            get { return ResourceManager.GetString("KI_CHAT_STARTZEILE_ERKLAEREN", resourceCulture); }
        }
        
        public static string KI_CHAT_STARTZEILE_FRAGE_ERKLAEREN {
            get { return ResourceManager.GetString("KI_CHAT_STARTZEILE_FRAGE_ERKLAEREN", resourceCulture); }
        }
        
        public static string KI_CHAT_STARTZEILE_FRAGE_MOEGLICH {
            get { return ResourceManager.GetString("KI_CHAT_STARTZEILE_FRAGE_MOEGLICH", resourceCulture); }
        }
        
        public static string KI_CHAT_STARTZEILE_GESPERRT {
            get { return ResourceManager.GetString("KI_CHAT_STARTZEILE_GESPERRT", resourceCulture); }
        }
        
        public static string KI_CHAT_STARTZEILE_MOEGLICH {
            get { return ResourceManager.GetString("KI_CHAT_STARTZEILE_MOEGLICH", resourceCulture); }
        }
        
        public static string KI_CHAT_TITEL {
            get { return ResourceManager.GetString("KI_CHAT_TITEL", resourceCulture); }
        }
        
        public static string KI_CHAT_VERBRAUCH {
            get { return ResourceManager.GetString("KI_CHAT_VERBRAUCH", resourceCulture); }
        }
        
        public static string KI_CHAT_VERBRAUCH_LANG {
            get { return ResourceManager.GetString("KI_CHAT_VERBRAUCH_LANG", resourceCulture); }
        }
        
        public static string KI_CHAT_VERLAUF_LEER {
            get { return ResourceManager.GetString("KI_CHAT_VERLAUF_LEER", resourceCulture); }
        }
        
        public static string KI_DIALOGDATEN_AUS {
            get { return ResourceManager.GetString("KI_DIALOGDATEN_AUS", resourceCulture); }
        }
        
        public static string KI_DIALOGDATEN_BLOCK_KOPF {
            get { return ResourceManager.GetString("KI_DIALOGDATEN_BLOCK_KOPF", resourceCulture); }
        }
        
        public static string KI_DIALOGDATEN_EIN {
            get { return ResourceManager.GetString("KI_DIALOGDATEN_EIN", resourceCulture); }
        }
        
        public static string KI_DIALOGDATEN_EINST_ERKLAERUNG {
            get { return ResourceManager.GetString("KI_DIALOGDATEN_EINST_ERKLAERUNG", resourceCulture); }
        }
        
        public static string KI_DIALOGDATEN_EINST_OHNE {
            get { return ResourceManager.GetString("KI_DIALOGDATEN_EINST_OHNE", resourceCulture); }
        }
        
        public static string KI_DIALOGDATEN_EINST_SCHALTER {
            get { return ResourceManager.GetString("KI_DIALOGDATEN_EINST_SCHALTER", resourceCulture); }
        }
        
        public static string KI_DIALOGDATEN_EINST_STAND {
            get { return ResourceManager.GetString("KI_DIALOGDATEN_EINST_STAND", resourceCulture); }
        }
        
        public static string KI_DIALOGDATEN_FEHLT {
            get { return ResourceManager.GetString("KI_DIALOGDATEN_FEHLT", resourceCulture); }
        }
        
        public static string KI_DIALOGDATEN_FRAGE {
            get { return ResourceManager.GetString("KI_DIALOGDATEN_FRAGE", resourceCulture); }
        }
        
        public static string KI_DIALOGDATEN_FRAGE_TITEL {
            get { return ResourceManager.GetString("KI_DIALOGDATEN_FRAGE_TITEL", resourceCulture); }
        }
        
        public static string KI_DIALOGDATEN_GESPERRT {
            get { return ResourceManager.GetString("KI_DIALOGDATEN_GESPERRT", resourceCulture); }
        }
        
        public static string KI_DIALOGDATEN_JA {
            get { return ResourceManager.GetString("KI_DIALOGDATEN_JA", resourceCulture); }
        }
        
        public static string KI_DIALOGDATEN_LEER {
            get { return ResourceManager.GetString("KI_DIALOGDATEN_LEER", resourceCulture); }
        }
        
        public static string KI_DIALOGDATEN_NEIN {
            get { return ResourceManager.GetString("KI_DIALOGDATEN_NEIN", resourceCulture); }
        }
        
        public static string KI_DIALOGDATEN_PROTOKOLL {
            get { return ResourceManager.GetString("KI_DIALOGDATEN_PROTOKOLL", resourceCulture); }
        }
        
        public static string KI_DIALOGDATEN_SCHALTER {
            get { return ResourceManager.GetString("KI_DIALOGDATEN_SCHALTER", resourceCulture); }
        }
        
        public static string KI_DLG_ADMIN_OHNE_AENDERUNG {
            get { return ResourceManager.GetString("KI_DLG_ADMIN_OHNE_AENDERUNG", resourceCulture); }
        }
        
        public static string KI_DLG_ADMIN_OHNE_SATZ {
            get { return ResourceManager.GetString("KI_DLG_ADMIN_OHNE_SATZ", resourceCulture); }
        }
        
        public static string KI_DLG_ADMSET_AUFBAUWAHL_ERL {
            get { return ResourceManager.GetString("KI_DLG_ADMSET_AUFBAUWAHL_ERL", resourceCulture); }
        }
        
        public static string KI_DLG_ADMSET_BERICHT_FIRMA_ERL {
            get { return ResourceManager.GetString("KI_DLG_ADMSET_BERICHT_FIRMA_ERL", resourceCulture); }
        }
        
        public static string KI_DLG_ADMSET_BERICHT_LOGO_ERL {
            get { return ResourceManager.GetString("KI_DLG_ADMSET_BERICHT_LOGO_ERL", resourceCulture); }
        }
        
        public static string KI_DLG_ADMSET_BERICHT_ORDNER_ERL {
            get { return ResourceManager.GetString("KI_DLG_ADMSET_BERICHT_ORDNER_ERL", resourceCulture); }
        }
        
        public static string KI_DLG_ADMSET_BERICHT_VORGABE_EXCEL_ERL {
            get { return ResourceManager.GetString("KI_DLG_ADMSET_BERICHT_VORGABE_EXCEL_ERL", resourceCulture); }
        }
        
        public static string KI_DLG_ADMSET_BERICHT_VORGABE_WORD_ERL {
            get { return ResourceManager.GetString("KI_DLG_ADMSET_BERICHT_VORGABE_WORD_ERL", resourceCulture); }
        }
        
        public static string KI_DLG_ADMSET_FARBE_ERL {
            get { return ResourceManager.GetString("KI_DLG_ADMSET_FARBE_ERL", resourceCulture); }
        }
        
        public static string KI_DLG_ADMSET_FARBE_UNGUELTIG {
            get { return ResourceManager.GetString("KI_DLG_ADMSET_FARBE_UNGUELTIG", resourceCulture); }
        }
        
        public static string KI_DLG_ADMSET_GEOKODIERUNG_ERL {
            get { return ResourceManager.GetString("KI_DLG_ADMSET_GEOKODIERUNG_ERL", resourceCulture); }
        }
        
        public static string KI_DLG_ADMSET_KUEHLUNG_ERL {
            get { return ResourceManager.GetString("KI_DLG_ADMSET_KUEHLUNG_ERL", resourceCulture); }
        }
        
        public static string KI_DLG_ADMSET_PVGIS_ERL {
            get { return ResourceManager.GetString("KI_DLG_ADMSET_PVGIS_ERL", resourceCulture); }
        }
        
        public static string KI_DLG_ADMSET_TRY_PORTAL_ERL {
            get { return ResourceManager.GetString("KI_DLG_ADMSET_TRY_PORTAL_ERL", resourceCulture); }
        }
        
        public static string KI_DLG_ADMSET_TRY_REGIONAL_ERL {
            get { return ResourceManager.GetString("KI_DLG_ADMSET_TRY_REGIONAL_ERL", resourceCulture); }
        }
        
        public static string KI_DLG_ADMSET_VORHEIZ_ART_ERL {
            get { return ResourceManager.GetString("KI_DLG_ADMSET_VORHEIZ_ART_ERL", resourceCulture); }
        }
        
        public static string KI_DLG_ADMSET_VORHEIZ_WERT_ERL {
            get { return ResourceManager.GetString("KI_DLG_ADMSET_VORHEIZ_WERT_ERL", resourceCulture); }
        }
        
        public static string KI_DLG_ADMSET_WIKI_ERL {
            get { return ResourceManager.GetString("KI_DLG_ADMSET_WIKI_ERL", resourceCulture); }
        }
        
        public static string KI_DLG_ALBEDO_ERL {
            get { return ResourceManager.GetString("KI_DLG_ALBEDO_ERL", resourceCulture); }
        }
        
        public static string KI_DLG_ALLE_DATEN_NAME {
            get { return ResourceManager.GetString("KI_DLG_ALLE_DATEN_NAME", resourceCulture); }
        }
        
        public static string KI_DLG_ALLE_DATEN_NUR_ANZEIGE {
            get { return ResourceManager.GetString("KI_DLG_ALLE_DATEN_NUR_ANZEIGE", resourceCulture); }
        }
        
        public static string KI_DLG_ALLE_DATEN_UNGEAENDERT {
            get { return ResourceManager.GetString("KI_DLG_ALLE_DATEN_UNGEAENDERT", resourceCulture); }
        }
        
        public static string KI_DLG_ALLE_DATEN_ZU {
            get { return ResourceManager.GetString("KI_DLG_ALLE_DATEN_ZU", resourceCulture); }
        }
        
        public static string KI_DLG_AUSWAHL_MEHRDEUTIG {
            get { return ResourceManager.GetString("KI_DLG_AUSWAHL_MEHRDEUTIG", resourceCulture); }
        }
        
        public static string KI_DLG_AUSWAHL_UNBEKANNT {
            get { return ResourceManager.GetString("KI_DLG_AUSWAHL_UNBEKANNT", resourceCulture); }
        }
        
        public static string KI_DLG_BADM_BESCHREIBUNG_ERL {
            get { return ResourceManager.GetString("KI_DLG_BADM_BESCHREIBUNG_ERL", resourceCulture); }
        }
        
        public static string KI_DLG_BADM_JAHRESSUMME_ERL {
            get { return ResourceManager.GetString("KI_DLG_BADM_JAHRESSUMME_ERL", resourceCulture); }
        }
        
        public static string KI_DLG_BADM_JAHRESSUMME_NAME {
            get { return ResourceManager.GetString("KI_DLG_BADM_JAHRESSUMME_NAME", resourceCulture); }
        }
        
        public static string KI_DLG_BADM_MONAT_ERL {
            get { return ResourceManager.GetString("KI_DLG_BADM_MONAT_ERL", resourceCulture); }
        }
        
        public static string KI_DLG_BADM_SATZ_ERL {
            get { return ResourceManager.GetString("KI_DLG_BADM_SATZ_ERL", resourceCulture); }
        }
        
        public static string KI_DLG_BADM_TYP_ERL {
            get { return ResourceManager.GetString("KI_DLG_BADM_TYP_ERL", resourceCulture); }
        }
        
        public static string KI_DLG_BEDARFSART_ERL {
            get { return ResourceManager.GetString("KI_DLG_BEDARFSART_ERL", resourceCulture); }
        }
        
        public static string KI_DLG_BEDARFSART_NAME {
            get { return ResourceManager.GetString("KI_DLG_BEDARFSART_NAME", resourceCulture); }
        }
        
        public static string KI_DLG_BEREICH {
            get { return ResourceManager.GetString("KI_DLG_BEREICH", resourceCulture); }
        }
        
        public static string KI_DLG_BERG_EINHEIT_ERL {
            get { return ResourceManager.GetString("KI_DLG_BERG_EINHEIT_ERL", resourceCulture); }
        }
        
        public static string KI_DLG_BERG_GRAFIK_ERL {
            get { return ResourceManager.GetString("KI_DLG_BERG_GRAFIK_ERL", resourceCulture); }
        }
    }
}
