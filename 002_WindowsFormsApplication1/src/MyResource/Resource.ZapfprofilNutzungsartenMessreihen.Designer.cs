namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {
        
        public static string ZPGK_GRUND_TAGESGANGSATZ_FEHLT {
            get {
                return ResourceManager.GetString("ZPGK_GRUND_TAGESGANGSATZ_FEHLT", resourceCulture);
            }
        }
        
        public static string ZPGK_IMPORT_ABBRUCH {
            get {
                return ResourceManager.GetString("ZPGK_IMPORT_ABBRUCH", resourceCulture);
            }
        }
        
        public static string ZPGK_IMPORT_ABGELEHNT {
            get {
                return ResourceManager.GetString("ZPGK_IMPORT_ABGELEHNT", resourceCulture);
            }
        }
        
        public static string ZPGK_IMPORT_ANGELEGT {
            get {
                return ResourceManager.GetString("ZPGK_IMPORT_ANGELEGT", resourceCulture);
            }
        }
        
        public static string ZPGK_IMPORT_DATEI {
            get {
                return ResourceManager.GetString("ZPGK_IMPORT_DATEI", resourceCulture);
            }
        }
        
        public static string ZPGK_IMPORT_DATEIFILTER {
            get {
                return ResourceManager.GetString("ZPGK_IMPORT_DATEIFILTER", resourceCulture);
            }
        }
        
        public static string ZPGK_IMPORT_DATEIFILTER_ZIP {
            get {
                return ResourceManager.GetString("ZPGK_IMPORT_DATEIFILTER_ZIP", resourceCulture);
            }
        }
        
        public static string ZPGK_IMPORT_DATEI_ZIP {
            get {
                return ResourceManager.GetString("ZPGK_IMPORT_DATEI_ZIP", resourceCulture);
            }
        }
        
        public static string ZPGK_IMPORT_ERSETZT {
            get {
                return ResourceManager.GetString("ZPGK_IMPORT_ERSETZT", resourceCulture);
            }
        }
        
        public static string ZPGK_IMPORT_GRP_BEDARFSTAGE {
            get {
                return ResourceManager.GetString("ZPGK_IMPORT_GRP_BEDARFSTAGE", resourceCulture);
            }
        }
        
        public static string ZPGK_IMPORT_GRP_DIN4708 {
            get {
                return ResourceManager.GetString("ZPGK_IMPORT_GRP_DIN4708", resourceCulture);
            }
        }
        
        public static string ZPGK_IMPORT_GRP_NUTZUNGSARTEN {
            get {
                return ResourceManager.GetString("ZPGK_IMPORT_GRP_NUTZUNGSARTEN", resourceCulture);
            }
        }
        
        public static string ZPGK_IMPORT_GRP_PARAMETER {
            get {
                return ResourceManager.GetString("ZPGK_IMPORT_GRP_PARAMETER", resourceCulture);
            }
        }
        
        public static string ZPGK_IMPORT_HERKUNFT {
            get {
                return ResourceManager.GetString("ZPGK_IMPORT_HERKUNFT", resourceCulture);
            }
        }
        
        public static string ZPGK_IMPORT_HINWEIS {
            get {
                return ResourceManager.GetString("ZPGK_IMPORT_HINWEIS", resourceCulture);
            }
        }
        
        public static string ZPGK_IMPORT_HINWEISE {
            get {
                return ResourceManager.GetString("ZPGK_IMPORT_HINWEISE", resourceCulture);
            }
        }
        
        public static string ZPGK_IMPORT_KEIN_PAKET {
            get {
                return ResourceManager.GetString("ZPGK_IMPORT_KEIN_PAKET", resourceCulture);
            }
        }
        
        public static string ZPGK_IMPORT_NUR_ZIP {
            get {
                return ResourceManager.GetString("ZPGK_IMPORT_NUR_ZIP", resourceCulture);
            }
        }
        
        public static string ZPGK_IMPORT_PRUEFEN {
            get {
                return ResourceManager.GetString("ZPGK_IMPORT_PRUEFEN", resourceCulture);
            }
        }
        
        public static string ZPGK_IMPORT_PRUEFHINWEIS {
            get {
                return ResourceManager.GetString("ZPGK_IMPORT_PRUEFHINWEIS", resourceCulture);
            }
        }
        
        public static string ZPGK_IMPORT_SP_BEDARFSTAG {
            get {
                return ResourceManager.GetString("ZPGK_IMPORT_SP_BEDARFSTAG", resourceCulture);
            }
        }
        
        public static string ZPGK_IMPORT_SP_DIN4708 {
            get {
                return ResourceManager.GetString("ZPGK_IMPORT_SP_DIN4708", resourceCulture);
            }
        }
        
        public static string ZPGK_IMPORT_SP_ERGEBNIS {
            get {
                return ResourceManager.GetString("ZPGK_IMPORT_SP_ERGEBNIS", resourceCulture);
            }
        }
        
        public static string ZPGK_IMPORT_SP_GRUND {
            get {
                return ResourceManager.GetString("ZPGK_IMPORT_SP_GRUND", resourceCulture);
            }
        }
        
        public static string ZPGK_IMPORT_SP_NUTZUNGSART {
            get {
                return ResourceManager.GetString("ZPGK_IMPORT_SP_NUTZUNGSART", resourceCulture);
            }
        }
        
        public static string ZPGK_IMPORT_SP_PARAMETER {
            get {
                return ResourceManager.GetString("ZPGK_IMPORT_SP_PARAMETER", resourceCulture);
            }
        }
        
        public static string ZPGK_IMPORT_STARTEN {
            get {
                return ResourceManager.GetString("ZPGK_IMPORT_STARTEN", resourceCulture);
            }
        }
        
        public static string ZPGK_IMPORT_TITEL {
            get {
                return ResourceManager.GetString("ZPGK_IMPORT_TITEL", resourceCulture);
            }
        }
        
        public static string ZPGK_IMPORT_UEBERSPRUNGEN {
            get {
                return ResourceManager.GetString("ZPGK_IMPORT_UEBERSPRUNGEN", resourceCulture);
            }
        }
        
        public static string ZPGK_IMPORT_W_ABGELEHNT {
            get {
                return ResourceManager.GetString("ZPGK_IMPORT_W_ABGELEHNT", resourceCulture);
            }
        }
        
        public static string ZPGK_IMPORT_W_ANGELEGT {
            get {
                return ResourceManager.GetString("ZPGK_IMPORT_W_ANGELEGT", resourceCulture);
            }
        }
        
        public static string ZPGK_IMPORT_W_ERSETZT {
            get {
                return ResourceManager.GetString("ZPGK_IMPORT_W_ERSETZT", resourceCulture);
            }
        }
        
        public static string ZPGK_IMPORT_W_UEBERSPRUNGEN {
            get {
                return ResourceManager.GetString("ZPGK_IMPORT_W_UEBERSPRUNGEN", resourceCulture);
            }
        }
        
        public static string ZPGK_IMPORT_ZEILE {
            get {
                return ResourceManager.GetString("ZPGK_IMPORT_ZEILE", resourceCulture);
            }
        }
        
        public static string ZPGK_IMPORT_ZUSAMMENFASSUNG {
            get {
                return ResourceManager.GetString("ZPGK_IMPORT_ZUSAMMENFASSUNG", resourceCulture);
            }
        }
        
        public static string ZPGK_KEINE_ANSICHT {
            get {
                return ResourceManager.GetString("ZPGK_KEINE_ANSICHT", resourceCulture);
            }
        }
        
        public static string ZPGK_KEIN_BILD {
            get {
                return ResourceManager.GetString("ZPGK_KEIN_BILD", resourceCulture);
            }
        }
        
        public static string ZPGK_KZ_BEDARF_MITTEL {
            get {
                return ResourceManager.GetString("ZPGK_KZ_BEDARF_MITTEL", resourceCulture);
            }
        }
        
        public static string ZPGK_LBL_BEDARF_HOCH {
            get {
                return ResourceManager.GetString("ZPGK_LBL_BEDARF_HOCH", resourceCulture);
            }
        }
        
        public static string ZPGK_LBL_BEDARF_MITTEL {
            get {
                return ResourceManager.GetString("ZPGK_LBL_BEDARF_MITTEL", resourceCulture);
            }
        }
        
        public static string ZPGK_LBL_BEDARF_NIEDRIG {
            get {
                return ResourceManager.GetString("ZPGK_LBL_BEDARF_NIEDRIG", resourceCulture);
            }
        }
        
        public static string ZPGK_LBL_BEZEICHNER {
            get {
                return ResourceManager.GetString("ZPGK_LBL_BEZEICHNER", resourceCulture);
            }
        }
        
        public static string ZPGK_LBL_BEZUGSART {
            get {
                return ResourceManager.GetString("ZPGK_LBL_BEZUGSART", resourceCulture);
            }
        }
        
        public static string ZPGK_LBL_BILANZGRENZE {
            get {
                return ResourceManager.GetString("ZPGK_LBL_BILANZGRENZE", resourceCulture);
            }
        }
        
        public static string ZPGK_LBL_FERIENFAKTOR {
            get {
                return ResourceManager.GetString("ZPGK_LBL_FERIENFAKTOR", resourceCulture);
            }
        }
        
        public static string ZPGK_LBL_KALENDER {
            get {
                return ResourceManager.GetString("ZPGK_LBL_KALENDER", resourceCulture);
            }
        }
        
        public static string ZPGK_LBL_KALTWASSER {
            get {
                return ResourceManager.GetString("ZPGK_LBL_KALTWASSER", resourceCulture);
            }
        }
        
        public static string ZPGK_LBL_KATALOGVERSION {
            get {
                return ResourceManager.GetString("ZPGK_LBL_KATALOGVERSION", resourceCulture);
            }
        }
        
        public static string ZPGK_LBL_MONATSFAKTOREN {
            get {
                return ResourceManager.GetString("ZPGK_LBL_MONATSFAKTOREN", resourceCulture);
            }
        }
        
        public static string ZPGK_LBL_OBERE_GRENZE {
            get {
                return ResourceManager.GetString("ZPGK_LBL_OBERE_GRENZE", resourceCulture);
            }
        }
        
        public static string ZPGK_LBL_QUELLE_BEDARF {
            get {
                return ResourceManager.GetString("ZPGK_LBL_QUELLE_BEDARF", resourceCulture);
            }
        }
        
        public static string ZPGK_LBL_QUELLE_JAHRESGANG {
            get {
                return ResourceManager.GetString("ZPGK_LBL_QUELLE_JAHRESGANG", resourceCulture);
            }
        }
        
        public static string ZPGK_LBL_QUELLE_TAGESGANG {
            get {
                return ResourceManager.GetString("ZPGK_LBL_QUELLE_TAGESGANG", resourceCulture);
            }
        }
        
        public static string ZPGK_LBL_QUELLE_WOCHENGANG {
            get {
                return ResourceManager.GetString("ZPGK_LBL_QUELLE_WOCHENGANG", resourceCulture);
            }
        }
        
        public static string ZPGK_LBL_STATUS {
            get {
                return ResourceManager.GetString("ZPGK_LBL_STATUS", resourceCulture);
            }
        }
        
        public static string ZPGK_LBL_TAGESGANGSATZ {
            get {
                return ResourceManager.GetString("ZPGK_LBL_TAGESGANGSATZ", resourceCulture);
            }
        }
        
        public static string ZPGK_LBL_UNTERE_GRENZE {
            get {
                return ResourceManager.GetString("ZPGK_LBL_UNTERE_GRENZE", resourceCulture);
            }
        }
        
        public static string ZPGK_LBL_VERWENDET {
            get {
                return ResourceManager.GetString("ZPGK_LBL_VERWENDET", resourceCulture);
            }
        }
        
        public static string ZPGK_LBL_VORLAGE {
            get {
                return ResourceManager.GetString("ZPGK_LBL_VORLAGE", resourceCulture);
            }
        }
        
        public static string ZPGK_LBL_WOCHENFAKTOREN {
            get {
                return ResourceManager.GetString("ZPGK_LBL_WOCHENFAKTOREN", resourceCulture);
            }
        }
        
        public static string ZPGK_LBL_ZAPFTEMPERATUR {
            get {
                return ResourceManager.GetString("ZPGK_LBL_ZAPFTEMPERATUR", resourceCulture);
            }
        }
        
        public static string ZPGK_LEER {
            get {
                return ResourceManager.GetString("ZPGK_LEER", resourceCulture);
            }
        }
        
        public static string ZPGK_MSG_GELOESCHT {
            get {
                return ResourceManager.GetString("ZPGK_MSG_GELOESCHT", resourceCulture);
            }
        }
        
        public static string ZPGK_MSG_GESPEICHERT {
            get {
                return ResourceManager.GetString("ZPGK_MSG_GESPEICHERT", resourceCulture);
            }
        }
        
        public static string ZPGK_MSG_IMPORTIERT {
            get {
                return ResourceManager.GetString("ZPGK_MSG_IMPORTIERT", resourceCulture);
            }
        }
        
        public static string ZPGK_MSG_KATEGORIEN {
            get {
                return ResourceManager.GetString("ZPGK_MSG_KATEGORIEN", resourceCulture);
            }
        }
        
        public static string ZPGK_MSG_TAGESGANG {
            get {
                return ResourceManager.GetString("ZPGK_MSG_TAGESGANG", resourceCulture);
            }
        }
        
        public static string ZPGK_TITEL {
            get {
                return ResourceManager.GetString("ZPGK_TITEL", resourceCulture);
            }
        }
        
        public static string ZPGK_WERT_BANDBREITE {
            get {
                return ResourceManager.GetString("ZPGK_WERT_BANDBREITE", resourceCulture);
            }
        }
        
        public static string ZPGK_WERT_KAPPUNG {
            get {
                return ResourceManager.GetString("ZPGK_WERT_KAPPUNG", resourceCulture);
            }
        }
        
        public static string ZPGK_WERT_KATEGORIE {
            get {
                return ResourceManager.GetString("ZPGK_WERT_KATEGORIE", resourceCulture);
            }
        }
        
        public static string ZPGK_WERT_KEINE_KATEGORIEN {
            get {
                return ResourceManager.GetString("ZPGK_WERT_KEINE_KATEGORIEN", resourceCulture);
            }
        }
        
        public static string ZPGK_WERT_NIRGENDS {
            get {
                return ResourceManager.GetString("ZPGK_WERT_NIRGENDS", resourceCulture);
            }
        }
        
        public static string ZPGK_WERT_OHNE_VORLAGE {
            get {
                return ResourceManager.GetString("ZPGK_WERT_OHNE_VORLAGE", resourceCulture);
            }
        }
        
        public static string ZPGK_WERT_SATZ_UNVOLLSTAENDIG {
            get {
                return ResourceManager.GetString("ZPGK_WERT_SATZ_UNVOLLSTAENDIG", resourceCulture);
            }
        }
        
        public static string ZPGK_WERT_SATZ_VOLLSTAENDIG {
            get {
                return ResourceManager.GetString("ZPGK_WERT_SATZ_VOLLSTAENDIG", resourceCulture);
            }
        }
        
        public static string ZPGM_ABBRUCH {
            get {
                return ResourceManager.GetString("ZPGM_ABBRUCH", resourceCulture);
            }
        }
        
        public static string ZPGM_BERICHT_OFFEN {
            get {
                return ResourceManager.GetString("ZPGM_BERICHT_OFFEN", resourceCulture);
            }
        }
        
        public static string ZPGM_BTN_BEENDEN {
            get {
                return ResourceManager.GetString("ZPGM_BTN_BEENDEN", resourceCulture);
            }
        }
        
        public static string ZPGM_BTN_DATEI {
            get {
                return ResourceManager.GetString("ZPGM_BTN_DATEI", resourceCulture);
            }
        }
        
        public static string ZPGM_BTN_EINSPIELEN {
            get {
                return ResourceManager.GetString("ZPGM_BTN_EINSPIELEN", resourceCulture);
            }
        }
        
        public static string ZPGM_BTN_LOESCHEN {
            get {
                return ResourceManager.GetString("ZPGM_BTN_LOESCHEN", resourceCulture);
            }
        }
        
        public static string ZPGM_BTN_WAEHLEN {
            get {
                return ResourceManager.GetString("ZPGM_BTN_WAEHLEN", resourceCulture);
            }
        }
        
        public static string ZPGM_DATEIFILTER {
            get {
                return ResourceManager.GetString("ZPGM_DATEIFILTER", resourceCulture);
            }
        }
        
        public static string ZPGM_FRAGE_ERSETZEN {
            get {
                return ResourceManager.GetString("ZPGM_FRAGE_ERSETZEN", resourceCulture);
            }
        }
        
        public static string ZPGM_FRAGE_LOESCHEN {
            get {
                return ResourceManager.GetString("ZPGM_FRAGE_LOESCHEN", resourceCulture);
            }
        }
        
        public static string ZPGM_GROESSE_ENERGIE {
            get {
                return ResourceManager.GetString("ZPGM_GROESSE_ENERGIE", resourceCulture);
            }
        }
        
        public static string ZPGM_GROESSE_KOPF {
            get {
                return ResourceManager.GetString("ZPGM_GROESSE_KOPF", resourceCulture);
            }
        }
        
        public static string ZPGM_GROESSE_LEISTUNG {
            get {
                return ResourceManager.GetString("ZPGM_GROESSE_LEISTUNG", resourceCulture);
            }
        }
        
        public static string ZPGM_GROESSE_VOLUMEN {
            get {
                return ResourceManager.GetString("ZPGM_GROESSE_VOLUMEN", resourceCulture);
            }
        }
        
        public static string ZPGM_GRP_EINLESEN {
            get {
                return ResourceManager.GetString("ZPGM_GRP_EINLESEN", resourceCulture);
            }
        }
        
        public static string ZPGM_GRP_LISTE {
            get {
                return ResourceManager.GetString("ZPGM_GRP_LISTE", resourceCulture);
            }
        }
        
        public static string ZPGM_GRP_PRUEFUNG {
            get {
                return ResourceManager.GetString("ZPGM_GRP_PRUEFUNG", resourceCulture);
            }
        }
        
        public static string ZPGM_HINWEISE {
            get {
                return ResourceManager.GetString("ZPGM_HINWEISE", resourceCulture);
            }
        }
        
        public static string ZPGM_HINWEIS_FORMAT {
            get {
                return ResourceManager.GetString("ZPGM_HINWEIS_FORMAT", resourceCulture);
            }
        }
        
        public static string ZPGM_HINWEIS_NULLLAEUFE {
            get {
                return ResourceManager.GetString("ZPGM_HINWEIS_NULLLAEUFE", resourceCulture);
            }
        }
        
        public static string ZPGM_HINWEIS_PROJEKT {
            get {
                return ResourceManager.GetString("ZPGM_HINWEIS_PROJEKT", resourceCulture);
            }
        }
        
        public static string ZPGM_KEINE_DATEI {
            get {
                return ResourceManager.GetString("ZPGM_KEINE_DATEI", resourceCulture);
            }
        }
        
        public static string ZPGM_KEIN_PROJEKT {
            get {
                return ResourceManager.GetString("ZPGM_KEIN_PROJEKT", resourceCulture);
            }
        }
        
        public static string ZPGM_LBL_AUFLOESUNG {
            get {
                return ResourceManager.GetString("ZPGM_LBL_AUFLOESUNG", resourceCulture);
            }
        }
        
        public static string ZPGM_LBL_BEGINN {
            get {
                return ResourceManager.GetString("ZPGM_LBL_BEGINN", resourceCulture);
            }
        }
        
        public static string ZPGM_LBL_BEZEICHNUNG {
            get {
                return ResourceManager.GetString("ZPGM_LBL_BEZEICHNUNG", resourceCulture);
            }
        }
        
        public static string ZPGM_LBL_ENDE {
            get {
                return ResourceManager.GetString("ZPGM_LBL_ENDE", resourceCulture);
            }
        }
        
        public static string ZPGM_LBL_GROESSE {
            get {
                return ResourceManager.GetString("ZPGM_LBL_GROESSE", resourceCulture);
            }
        }
        
        public static string ZPGM_LBL_LUECKEN {
            get {
                return ResourceManager.GetString("ZPGM_LBL_LUECKEN", resourceCulture);
            }
        }
        
        public static string ZPGM_LBL_LUECKENSCHWELLE {
            get {
                return ResourceManager.GetString("ZPGM_LBL_LUECKENSCHWELLE", resourceCulture);
            }
        }
        
        public static string ZPGM_LBL_QUELLE {
            get {
                return ResourceManager.GetString("ZPGM_LBL_QUELLE", resourceCulture);
            }
        }
        
        public static string ZPGM_LBL_SCHALTTAGE {
            get {
                return ResourceManager.GetString("ZPGM_LBL_SCHALTTAGE", resourceCulture);
            }
        }
        
        public static string ZPGM_LBL_SCHRITTE {
            get {
                return ResourceManager.GetString("ZPGM_LBL_SCHRITTE", resourceCulture);
            }
        }
        
        public static string ZPGM_LBL_TAGE {
            get {
                return ResourceManager.GetString("ZPGM_LBL_TAGE", resourceCulture);
            }
        }
        
        public static string ZPGM_LBL_ZEITSTEMPEL {
            get {
                return ResourceManager.GetString("ZPGM_LBL_ZEITSTEMPEL", resourceCulture);
            }
        }
        
        public static string ZPGM_LEER {
            get {
                return ResourceManager.GetString("ZPGM_LEER", resourceCulture);
            }
        }
        
        public static string ZPGM_MSG_EINGESPIELT {
            get {
                return ResourceManager.GetString("ZPGM_MSG_EINGESPIELT", resourceCulture);
            }
        }
        
        public static string ZPGM_MSG_GELOESCHT {
            get {
                return ResourceManager.GetString("ZPGM_MSG_GELOESCHT", resourceCulture);
            }
        }
        
        public static string ZPGM_MSG_NICHTS {
            get {
                return ResourceManager.GetString("ZPGM_MSG_NICHTS", resourceCulture);
            }
        }
        
        public static string ZPGM_PRUEFUNG_ABGEBROCHEN {
            get {
                return ResourceManager.GetString("ZPGM_PRUEFUNG_ABGEBROCHEN", resourceCulture);
            }
        }
        
        public static string ZPGM_PRUEFUNG_LAEUFT {
            get {
                return ResourceManager.GetString("ZPGM_PRUEFUNG_LAEUFT", resourceCulture);
            }
        }
        
        public static string ZPGM_SP_AKTION {
            get {
                return ResourceManager.GetString("ZPGM_SP_AKTION", resourceCulture);
            }
        }
        
        public static string ZPGM_SP_ANGABE {
            get {
                return ResourceManager.GetString("ZPGM_SP_ANGABE", resourceCulture);
            }
        }
        
        public static string ZPGM_SP_AUFLOESUNG {
            get {
                return ResourceManager.GetString("ZPGM_SP_AUFLOESUNG", resourceCulture);
            }
        }
        
        public static string ZPGM_SP_BEGINN {
            get {
                return ResourceManager.GetString("ZPGM_SP_BEGINN", resourceCulture);
            }
        }
        
        public static string ZPGM_SP_BEZEICHNUNG {
            get {
                return ResourceManager.GetString("ZPGM_SP_BEZEICHNUNG", resourceCulture);
            }
        }
        
        public static string ZPGM_SP_GROESSE {
            get {
                return ResourceManager.GetString("ZPGM_SP_GROESSE", resourceCulture);
            }
        }
        
        public static string ZPGM_SP_IMPORT {
            get {
                return ResourceManager.GetString("ZPGM_SP_IMPORT", resourceCulture);
            }
        }
        
        public static string ZPGM_SP_NULLLAEUFE {
            get {
                return ResourceManager.GetString("ZPGM_SP_NULLLAEUFE", resourceCulture);
            }
        }
        
        public static string ZPGM_SP_QUELLE {
            get {
                return ResourceManager.GetString("ZPGM_SP_QUELLE", resourceCulture);
            }
        }
        
        public static string ZPGM_SP_TAGE {
            get {
                return ResourceManager.GetString("ZPGM_SP_TAGE", resourceCulture);
            }
        }
        
        public static string ZPGM_SP_WERT {
            get {
                return ResourceManager.GetString("ZPGM_SP_WERT", resourceCulture);
            }
        }
        
        public static string ZPGM_TITEL {
            get {
                return ResourceManager.GetString("ZPGM_TITEL", resourceCulture);
            }
        }
        
        public static string ZPGM_WAHL_TITEL {
            get {
                return ResourceManager.GetString("ZPGM_WAHL_TITEL", resourceCulture);
            }
        }
        
        public static string ZPGM_WERT_OHNE {
            get {
                return ResourceManager.GetString("ZPGM_WERT_OHNE", resourceCulture);
            }
        }
        
        public static string ZPGM_ZEIT_NORMALZEIT {
            get {
                return ResourceManager.GetString("ZPGM_ZEIT_NORMALZEIT", resourceCulture);
            }
        }
        
        public static string ZPGM_ZEIT_ORTSZEIT {
            get {
                return ResourceManager.GetString("ZPGM_ZEIT_ORTSZEIT", resourceCulture);
            }
        }
        
        public static string ZPGM_ZUSAMMENFASSUNG {
            get {
                return ResourceManager.GetString("ZPGM_ZUSAMMENFASSUNG", resourceCulture);
            }
        }
        
        public static string ZPGT_ABBRUCH {
            get {
                return ResourceManager.GetString("ZPGT_ABBRUCH", resourceCulture);
            }
        }
        
        public static string ZPGT_BTN_BEENDEN {
            get {
                return ResourceManager.GetString("ZPGT_BTN_BEENDEN", resourceCulture);
            }
        }
        
        public static string ZPGT_BTN_EINSPIELEN {
            get {
                return ResourceManager.GetString("ZPGT_BTN_EINSPIELEN", resourceCulture);
            }
        }
        
        public static string ZPGT_BTN_LOESCHEN {
            get {
                return ResourceManager.GetString("ZPGT_BTN_LOESCHEN", resourceCulture);
            }
        }
        
        public static string ZPGT_BTN_PAKET {
            get {
                return ResourceManager.GetString("ZPGT_BTN_PAKET", resourceCulture);
            }
        }
        
        public static string ZPGT_DATEIFILTER {
            get {
                return ResourceManager.GetString("ZPGT_DATEIFILTER", resourceCulture);
            }
        }
        
        public static string ZPGT_FRAGE_ERSETZEN {
            get {
                return ResourceManager.GetString("ZPGT_FRAGE_ERSETZEN", resourceCulture);
            }
        }
        
        public static string ZPGT_FRAGE_LOESCHEN {
            get {
                return ResourceManager.GetString("ZPGT_FRAGE_LOESCHEN", resourceCulture);
            }
        }
        
        public static string ZPGT_GESPERRT {
            get {
                return ResourceManager.GetString("ZPGT_GESPERRT", resourceCulture);
            }
        }
        
        public static string ZPGT_GRP_PRUEFUNG {
            get {
                return ResourceManager.GetString("ZPGT_GRP_PRUEFUNG", resourceCulture);
            }
        }
        
        public static string ZPGT_GRP_STAND {
            get {
                return ResourceManager.GetString("ZPGT_GRP_STAND", resourceCulture);
            }
        }
        
        public static string ZPGT_HINWEISE {
            get {
                return ResourceManager.GetString("ZPGT_HINWEISE", resourceCulture);
            }
        }
        
        public static string ZPGT_HINWEIS_FORMAT {
            get {
                return ResourceManager.GetString("ZPGT_HINWEIS_FORMAT", resourceCulture);
            }
        }
        
        public static string ZPGT_HINWEIS_LIZENZ {
            get {
                return ResourceManager.GetString("ZPGT_HINWEIS_LIZENZ", resourceCulture);
            }
        }
        
        public static string ZPGT_KEIN_PAKET {
            get {
                return ResourceManager.GetString("ZPGT_KEIN_PAKET", resourceCulture);
            }
        }
        
        public static string ZPGT_LBL_AUFLOESUNG {
            get {
                return ResourceManager.GetString("ZPGT_LBL_AUFLOESUNG", resourceCulture);
            }
        }
        
        public static string ZPGT_LBL_AUSGABE {
            get {
                return ResourceManager.GetString("ZPGT_LBL_AUSGABE", resourceCulture);
            }
        }
        
        public static string ZPGT_LBL_DATUM {
            get {
                return ResourceManager.GetString("ZPGT_LBL_DATUM", resourceCulture);
            }
        }
        
        public static string ZPGT_LBL_GEBAEUDEARTEN {
            get {
                return ResourceManager.GetString("ZPGT_LBL_GEBAEUDEARTEN", resourceCulture);
            }
        }
        
        public static string ZPGT_LBL_QUELLE {
            get {
                return ResourceManager.GetString("ZPGT_LBL_QUELLE", resourceCulture);
            }
        }
        
        public static string ZPGT_LBL_TYPTAGE {
            get {
                return ResourceManager.GetString("ZPGT_LBL_TYPTAGE", resourceCulture);
            }
        }
        
        public static string ZPGT_LBL_ZEILEN {
            get {
                return ResourceManager.GetString("ZPGT_LBL_ZEILEN", resourceCulture);
            }
        }
        
        public static string ZPGT_LBL_ZONEN {
            get {
                return ResourceManager.GetString("ZPGT_LBL_ZONEN", resourceCulture);
            }
        }
        
        public static string ZPGT_LEER {
            get {
                return ResourceManager.GetString("ZPGT_LEER", resourceCulture);
            }
        }
        
        public static string ZPGT_MSG_EINGESPIELT {
            get {
                return ResourceManager.GetString("ZPGT_MSG_EINGESPIELT", resourceCulture);
            }
        }
        
        public static string ZPGT_MSG_GELOESCHT {
            get {
                return ResourceManager.GetString("ZPGT_MSG_GELOESCHT", resourceCulture);
            }
        }
        
        public static string ZPGT_MSG_NICHTS {
            get {
                return ResourceManager.GetString("ZPGT_MSG_NICHTS", resourceCulture);
            }
        }
        
        public static string ZPGT_MSG_STAND_NEU {
            get {
                return ResourceManager.GetString("ZPGT_MSG_STAND_NEU", resourceCulture);
            }
        }
        
        public static string ZPGT_SP_ANGABE {
            get {
                return ResourceManager.GetString("ZPGT_SP_ANGABE", resourceCulture);
            }
        }
        
        public static string ZPGT_SP_WERT {
            get {
                return ResourceManager.GetString("ZPGT_SP_WERT", resourceCulture);
            }
        }
        
        public static string ZPGT_TITEL {
            get {
                return ResourceManager.GetString("ZPGT_TITEL", resourceCulture);
            }
        }
        
        public static string ZPGT_WAHL_TITEL {
            get {
                return ResourceManager.GetString("ZPGT_WAHL_TITEL", resourceCulture);
            }
        }
        
        public static string ZPGT_WERT_OHNE {
            get {
                return ResourceManager.GetString("ZPGT_WERT_OHNE", resourceCulture);
            }
        }
        
        public static string ZPGT_WERT_OHNE_GAENGE {
            get {
                return ResourceManager.GetString("ZPGT_WERT_OHNE_GAENGE", resourceCulture);
            }
        }
        
        public static string ZPGT_ZUSAMMENFASSUNG {
            get {
                return ResourceManager.GetString("ZPGT_ZUSAMMENFASSUNG", resourceCulture);
            }
        }
        
        public static string ZPG_ACHSE_LEISTUNG {
            get {
                return ResourceManager.GetString("ZPG_ACHSE_LEISTUNG", resourceCulture);
            }
        }
        
        public static string ZPG_ACHSE_RANG {
            get {
                return ResourceManager.GetString("ZPG_ACHSE_RANG", resourceCulture);
            }
        }
        
        public static string ZPG_ACHSE_STUNDE {
            get {
                return ResourceManager.GetString("ZPG_ACHSE_STUNDE", resourceCulture);
            }
        }
        
        public static string ZPG_ACHSE_WOCHENSTUNDE {
            get {
                return ResourceManager.GetString("ZPG_ACHSE_WOCHENSTUNDE", resourceCulture);
            }
        }
        
        public static string ZPG_ANGESETZT_KALIBRIERT {
            get {
                return ResourceManager.GetString("ZPG_ANGESETZT_KALIBRIERT", resourceCulture);
            }
        }
        
        public static string ZPG_ANSICHT_SUMME {
            get {
                return ResourceManager.GetString("ZPG_ANSICHT_SUMME", resourceCulture);
            }
        }
        
        public static string ZPG_AUSBILD_ACHSE_ENERGIE {
            get {
                return ResourceManager.GetString("ZPG_AUSBILD_ACHSE_ENERGIE", resourceCulture);
            }
        }
        
        public static string ZPG_AUSBILD_ACHSE_MINUTENTAKT {
            get {
                return ResourceManager.GetString("ZPG_AUSBILD_ACHSE_MINUTENTAKT", resourceCulture);
            }
        }
    }
}
