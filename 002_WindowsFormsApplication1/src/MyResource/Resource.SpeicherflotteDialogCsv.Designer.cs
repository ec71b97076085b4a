namespace WindowsFormsApplication1.MyResource {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Nachschlagen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um Änderungen hinzuzufügen oder zu entfernen, bearbeiten Sie die ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    public partial class Resource {
        
        public static string FLOTTE_BETRIEB_HINWEIS_MULTIUSE {
            get {
                return ResourceManager.GetString("FLOTTE_BETRIEB_HINWEIS_MULTIUSE", resourceCulture);
            }
        }
        
        public static string FLOTTE_BETRIEB_HINWEIS_PEAK {
            get {
                return ResourceManager.GetString("FLOTTE_BETRIEB_HINWEIS_PEAK", resourceCulture);
            }
        }
        
        public static string FLOTTE_BETRIEB_HINWEIS_PVPLANUNG {
            get {
                return ResourceManager.GetString("FLOTTE_BETRIEB_HINWEIS_PVPLANUNG", resourceCulture);
            }
        }
        
        public static string FLOTTE_BETRIEB_HINWEIS_REAKTIV {
            get {
                return ResourceManager.GetString("FLOTTE_BETRIEB_HINWEIS_REAKTIV", resourceCulture);
            }
        }
        
        public static string FLOTTE_BETRIEB_LBL_PEAKMODUS {
            get {
                return ResourceManager.GetString("FLOTTE_BETRIEB_LBL_PEAKMODUS", resourceCulture);
            }
        }
        
        public static string FLOTTE_BETRIEB_LBL_PEAKSTART {
            get {
                return ResourceManager.GetString("FLOTTE_BETRIEB_LBL_PEAKSTART", resourceCulture);
            }
        }
        
        public static string FLOTTE_BETRIEB_LBL_PEAKZIEL {
            get {
                return ResourceManager.GetString("FLOTTE_BETRIEB_LBL_PEAKZIEL", resourceCulture);
            }
        }
        
        public static string FLOTTE_BETRIEB_LBL_PRIORITAET {
            get {
                return ResourceManager.GetString("FLOTTE_BETRIEB_LBL_PRIORITAET", resourceCulture);
            }
        }
        
        public static string FLOTTE_BETRIEB_LBL_VERTEILUNG {
            get {
                return ResourceManager.GetString("FLOTTE_BETRIEB_LBL_VERTEILUNG", resourceCulture);
            }
        }
        
        public static string FLOTTE_BETRIEB_LBL_ZIEL {
            get {
                return ResourceManager.GetString("FLOTTE_BETRIEB_LBL_ZIEL", resourceCulture);
            }
        }
        
        public static string FLOTTE_BETRIEB_TITEL {
            get {
                return ResourceManager.GetString("FLOTTE_BETRIEB_TITEL", resourceCulture);
            }
        }
        
        public static string FLOTTE_BETRIEB_VERTEILUNG_EINE {
            get {
                return ResourceManager.GetString("FLOTTE_BETRIEB_VERTEILUNG_EINE", resourceCulture);
            }
        }
        
        public static string FLOTTE_BTN_CSV_VERGLEICH {
            get {
                return ResourceManager.GetString("FLOTTE_BTN_CSV_VERGLEICH", resourceCulture);
            }
        }
        
        public static string FLOTTE_CHART_NETZ {
            get {
                return ResourceManager.GetString("FLOTTE_CHART_NETZ", resourceCulture);
            }
        }
        
        public static string FLOTTE_CHART_PROJEKTION {
            get {
                return ResourceManager.GetString("FLOTTE_CHART_PROJEKTION", resourceCulture);
            }
        }
        
        public static string FLOTTE_CHART_SOC {
            get {
                return ResourceManager.GetString("FLOTTE_CHART_SOC", resourceCulture);
            }
        }
        
        public static string FLOTTE_CHART_X_JAHR {
            get {
                return ResourceManager.GetString("FLOTTE_CHART_X_JAHR", resourceCulture);
            }
        }
        
        public static string FLOTTE_CHART_Y_ZAHLUNG {
            get {
                return ResourceManager.GetString("FLOTTE_CHART_Y_ZAHLUNG", resourceCulture);
            }
        }
        
        public static string FLOTTE_CHK_ZWEITES_BILD {
            get {
                return ResourceManager.GetString("FLOTTE_CHK_ZWEITES_BILD", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSVI_EINHEITEN {
            get {
                return ResourceManager.GetString("FLOTTE_CSVI_EINHEITEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSVI_JAHRESDATEN_LEER {
            get {
                return ResourceManager.GetString("FLOTTE_CSVI_JAHRESDATEN_LEER", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSVI_JAHRE_LUECKE {
            get {
                return ResourceManager.GetString("FLOTTE_CSVI_JAHRE_LUECKE", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSVI_JSON {
            get {
                return ResourceManager.GetString("FLOTTE_CSVI_JSON", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSVI_KEINE_DATENSAETZE {
            get {
                return ResourceManager.GetString("FLOTTE_CSVI_KEINE_DATENSAETZE", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSVI_KEINE_JAHRESDATEN {
            get {
                return ResourceManager.GetString("FLOTTE_CSVI_KEINE_JAHRESDATEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSVI_KEINE_SNAPSHOTS {
            get {
                return ResourceManager.GetString("FLOTTE_CSVI_KEINE_SNAPSHOTS", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSVI_KODIERUNG {
            get {
                return ResourceManager.GetString("FLOTTE_CSVI_KODIERUNG", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSVI_NEGATIV {
            get {
                return ResourceManager.GetString("FLOTTE_CSVI_NEGATIV", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSVI_OPTIONALE_SPALTE {
            get {
                return ResourceManager.GetString("FLOTTE_CSVI_OPTIONALE_SPALTE", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSVI_PFLICHTSPALTEN {
            get {
                return ResourceManager.GetString("FLOTTE_CSVI_PFLICHTSPALTEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSVI_PROGNOSESPALTEN {
            get {
                return ResourceManager.GetString("FLOTTE_CSVI_PROGNOSESPALTEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSVI_PROGNOSE_LEER {
            get {
                return ResourceManager.GetString("FLOTTE_CSVI_PROGNOSE_LEER", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSVI_SNAPSHOT_BEGINN {
            get {
                return ResourceManager.GetString("FLOTTE_CSVI_SNAPSHOT_BEGINN", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSVI_SNAPSHOT_ID_FEHLT {
            get {
                return ResourceManager.GetString("FLOTTE_CSVI_SNAPSHOT_ID_FEHLT", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSVI_SNAPSHOT_UNBEKANNT {
            get {
                return ResourceManager.GetString("FLOTTE_CSVI_SNAPSHOT_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSVI_ZU_VIELE {
            get {
                return ResourceManager.GetString("FLOTTE_CSVI_ZU_VIELE", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSVI_ZU_WENIG_SPALTEN {
            get {
                return ResourceManager.GetString("FLOTTE_CSVI_ZU_WENIG_SPALTEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSVI_ZWEI_DATENSAETZE {
            get {
                return ResourceManager.GetString("FLOTTE_CSVI_ZWEI_DATENSAETZE", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSV_ABBRECHEN {
            get {
                return ResourceManager.GetString("FLOTTE_CSV_ABBRECHEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSV_BATTERIEPREIS {
            get {
                return ResourceManager.GetString("FLOTTE_CSV_BATTERIEPREIS", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSV_BEKANNT_SEIT {
            get {
                return ResourceManager.GetString("FLOTTE_CSV_BEKANNT_SEIT", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSV_BEZUG {
            get {
                return ResourceManager.GetString("FLOTTE_CSV_BEZUG", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSV_BHKW {
            get {
                return ResourceManager.GetString("FLOTTE_CSV_BHKW", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSV_BHKWPREIS {
            get {
                return ResourceManager.GetString("FLOTTE_CSV_BHKWPREIS", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSV_DATUMSFORMAT {
            get {
                return ResourceManager.GetString("FLOTTE_CSV_DATUMSFORMAT", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSV_DATUMSSPALTE {
            get {
                return ResourceManager.GetString("FLOTTE_CSV_DATUMSSPALTE", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSV_DEZIMALTRENNER {
            get {
                return ResourceManager.GetString("FLOTTE_CSV_DEZIMALTRENNER", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSV_DEZ_KOMMA {
            get {
                return ResourceManager.GetString("FLOTTE_CSV_DEZ_KOMMA", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSV_DEZ_PUNKT {
            get {
                return ResourceManager.GetString("FLOTTE_CSV_DEZ_PUNKT", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSV_ENTSCHEIDUNG {
            get {
                return ResourceManager.GetString("FLOTTE_CSV_ENTSCHEIDUNG", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSV_FORMAT {
            get {
                return ResourceManager.GetString("FLOTTE_CSV_FORMAT", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSV_HINWEIS {
            get {
                return ResourceManager.GetString("FLOTTE_CSV_HINWEIS", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSV_INTERVALLLAGE {
            get {
                return ResourceManager.GetString("FLOTTE_CSV_INTERVALLLAGE", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSV_KODIERUNG {
            get {
                return ResourceManager.GetString("FLOTTE_CSV_KODIERUNG", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSV_KONV_ANFANG {
            get {
                return ResourceManager.GetString("FLOTTE_CSV_KONV_ANFANG", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSV_KONV_ENDE {
            get {
                return ResourceManager.GetString("FLOTTE_CSV_KONV_ENDE", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSV_KOPFZEILE {
            get {
                return ResourceManager.GetString("FLOTTE_CSV_KOPFZEILE", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSV_LAST {
            get {
                return ResourceManager.GetString("FLOTTE_CSV_LAST", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSV_LEISTUNGSEINHEIT {
            get {
                return ResourceManager.GetString("FLOTTE_CSV_LEISTUNGSEINHEIT", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSV_LEISTUNG_KWH {
            get {
                return ResourceManager.GetString("FLOTTE_CSV_LEISTUNG_KWH", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSV_NICHT_VORHANDEN {
            get {
                return ResourceManager.GetString("FLOTTE_CSV_NICHT_VORHANDEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSV_PREISEINHEIT {
            get {
                return ResourceManager.GetString("FLOTTE_CSV_PREISEINHEIT", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSV_PROGNOSEZUORDNUNG {
            get {
                return ResourceManager.GetString("FLOTTE_CSV_PROGNOSEZUORDNUNG", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSV_PV {
            get {
                return ResourceManager.GetString("FLOTTE_CSV_PV", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSV_PVPREIS {
            get {
                return ResourceManager.GetString("FLOTTE_CSV_PVPREIS", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSV_SEP_KOMMA {
            get {
                return ResourceManager.GetString("FLOTTE_CSV_SEP_KOMMA", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSV_SEP_SEMIKOLON {
            get {
                return ResourceManager.GetString("FLOTTE_CSV_SEP_SEMIKOLON", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSV_SEP_TABULATOR {
            get {
                return ResourceManager.GetString("FLOTTE_CSV_SEP_TABULATOR", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSV_SNAPSHOT_ID {
            get {
                return ResourceManager.GetString("FLOTTE_CSV_SNAPSHOT_ID", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSV_SPALTE {
            get {
                return ResourceManager.GetString("FLOTTE_CSV_SPALTE", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSV_TITEL_JAHRE {
            get {
                return ResourceManager.GetString("FLOTTE_CSV_TITEL_JAHRE", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSV_TITEL_PROGNOSEN {
            get {
                return ResourceManager.GetString("FLOTTE_CSV_TITEL_PROGNOSEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSV_TRENNZEICHEN {
            get {
                return ResourceManager.GetString("FLOTTE_CSV_TRENNZEICHEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSV_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("FLOTTE_CSV_UEBERNEHMEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSV_UEBERSPRINGEN {
            get {
                return ResourceManager.GetString("FLOTTE_CSV_UEBERSPRINGEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSV_UHRZEITFORMAT {
            get {
                return ResourceManager.GetString("FLOTTE_CSV_UHRZEITFORMAT", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSV_UHRZEITSPALTE {
            get {
                return ResourceManager.GetString("FLOTTE_CSV_UHRZEITSPALTE", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSV_VORSCHAU {
            get {
                return ResourceManager.GetString("FLOTTE_CSV_VORSCHAU", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSV_WERTSPALTEN {
            get {
                return ResourceManager.GetString("FLOTTE_CSV_WERTSPALTEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSV_ZEIT {
            get {
                return ResourceManager.GetString("FLOTTE_CSV_ZEIT", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSV_ZEITANGABE {
            get {
                return ResourceManager.GetString("FLOTTE_CSV_ZEITANGABE", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSV_ZEITSTEMPELFORMAT {
            get {
                return ResourceManager.GetString("FLOTTE_CSV_ZEITSTEMPELFORMAT", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSV_ZEITSTEMPELSPALTE {
            get {
                return ResourceManager.GetString("FLOTTE_CSV_ZEITSTEMPELSPALTE", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSV_ZEITZONE {
            get {
                return ResourceManager.GetString("FLOTTE_CSV_ZEITZONE", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSV_ZEIT_EINE_SPALTE {
            get {
                return ResourceManager.GetString("FLOTTE_CSV_ZEIT_EINE_SPALTE", resourceCulture);
            }
        }
        
        public static string FLOTTE_CSV_ZEIT_GETRENNT {
            get {
                return ResourceManager.GetString("FLOTTE_CSV_ZEIT_GETRENNT", resourceCulture);
            }
        }
        
        public static string FLOTTE_DIA_TITEL {
            get {
                return ResourceManager.GetString("FLOTTE_DIA_TITEL", resourceCulture);
            }
        }
        
        public static string FLOTTE_DLG_BTN_ABBRECHEN {
            get {
                return ResourceManager.GetString("FLOTTE_DLG_BTN_ABBRECHEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_DLG_BTN_BESTE {
            get {
                return ResourceManager.GetString("FLOTTE_DLG_BTN_BESTE", resourceCulture);
            }
        }
        
        public static string FLOTTE_DLG_BTN_JAHRE_CSV {
            get {
                return ResourceManager.GetString("FLOTTE_DLG_BTN_JAHRE_CSV", resourceCulture);
            }
        }
        
        public static string FLOTTE_DLG_BTN_PROGNOSE_CSV {
            get {
                return ResourceManager.GetString("FLOTTE_DLG_BTN_PROGNOSE_CSV", resourceCulture);
            }
        }
        
        public static string FLOTTE_DLG_BTN_PROJEKT_AN {
            get {
                return ResourceManager.GetString("FLOTTE_DLG_BTN_PROJEKT_AN", resourceCulture);
            }
        }
        
        public static string FLOTTE_DLG_BTN_PROJEKT_AUS {
            get {
                return ResourceManager.GetString("FLOTTE_DLG_BTN_PROJEKT_AUS", resourceCulture);
            }
        }
        
        public static string FLOTTE_DLG_BTN_RECHNEN {
            get {
                return ResourceManager.GetString("FLOTTE_DLG_BTN_RECHNEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_DLG_BTN_RECHNEN_LAEUFT {
            get {
                return ResourceManager.GetString("FLOTTE_DLG_BTN_RECHNEN_LAEUFT", resourceCulture);
            }
        }
        
        public static string FLOTTE_DLG_BTN_SCHLIESSEN {
            get {
                return ResourceManager.GetString("FLOTTE_DLG_BTN_SCHLIESSEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_DLG_CHK_OPTIMIEREN {
            get {
                return ResourceManager.GetString("FLOTTE_DLG_CHK_OPTIMIEREN", resourceCulture);
            }
        }
        
        public static string FLOTTE_DLG_DATEI_FEHLT {
            get {
                return ResourceManager.GetString("FLOTTE_DLG_DATEI_FEHLT", resourceCulture);
            }
        }
        
        public static string FLOTTE_DLG_DATEI_NUR_CSV {
            get {
                return ResourceManager.GetString("FLOTTE_DLG_DATEI_NUR_CSV", resourceCulture);
            }
        }
        
        public static string FLOTTE_DLG_DATEI_TITEL {
            get {
                return ResourceManager.GetString("FLOTTE_DLG_DATEI_TITEL", resourceCulture);
            }
        }
        
        public static string FLOTTE_DLG_DATEI_ZU_GROSS {
            get {
                return ResourceManager.GetString("FLOTTE_DLG_DATEI_ZU_GROSS", resourceCulture);
            }
        }
        
        public static string FLOTTE_DLG_HINWEIS_GEMEINSAM {
            get {
                return ResourceManager.GetString("FLOTTE_DLG_HINWEIS_GEMEINSAM", resourceCulture);
            }
        }
        
        public static string FLOTTE_DLG_HINWEIS_KOSTENSAETZE {
            get {
                return ResourceManager.GetString("FLOTTE_DLG_HINWEIS_KOSTENSAETZE", resourceCulture);
            }
        }
        
        public static string FLOTTE_DLG_HINWEIS_SPEICHERN {
            get {
                return ResourceManager.GetString("FLOTTE_DLG_HINWEIS_SPEICHERN", resourceCulture);
            }
        }
        
        public static string FLOTTE_DLG_KEIN_VERGLEICH {
            get {
                return ResourceManager.GetString("FLOTTE_DLG_KEIN_VERGLEICH", resourceCulture);
            }
        }
        
        public static string FLOTTE_DLG_MSG_ABGEBROCHEN {
            get {
                return ResourceManager.GetString("FLOTTE_DLG_MSG_ABGEBROCHEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_DLG_MSG_AKTIVIERT {
            get {
                return ResourceManager.GetString("FLOTTE_DLG_MSG_AKTIVIERT", resourceCulture);
            }
        }
        
        public static string FLOTTE_DLG_MSG_DEAKTIVIERT {
            get {
                return ResourceManager.GetString("FLOTTE_DLG_MSG_DEAKTIVIERT", resourceCulture);
            }
        }
        
        public static string FLOTTE_DLG_MSG_KEINE_ABLAGE {
            get {
                return ResourceManager.GetString("FLOTTE_DLG_MSG_KEINE_ABLAGE", resourceCulture);
            }
        }
        
        public static string FLOTTE_DLG_MSG_KEINE_PROFILABLAGE {
            get {
                return ResourceManager.GetString("FLOTTE_DLG_MSG_KEINE_PROFILABLAGE", resourceCulture);
            }
        }
        
        public static string FLOTTE_DLG_MSG_LAEUFT {
            get {
                return ResourceManager.GetString("FLOTTE_DLG_MSG_LAEUFT", resourceCulture);
            }
        }
        
        public static string FLOTTE_DLG_PROG_ARCHIV {
            get {
                return ResourceManager.GetString("FLOTTE_DLG_PROG_ARCHIV", resourceCulture);
            }
        }
        
        public static string FLOTTE_DLG_PROG_IDEALWISSEN {
            get {
                return ResourceManager.GetString("FLOTTE_DLG_PROG_IDEALWISSEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_DLG_PROG_JAHRE {
            get {
                return ResourceManager.GetString("FLOTTE_DLG_PROG_JAHRE", resourceCulture);
            }
        }
        
        public static string FLOTTE_DLG_PROG_JAHRESREIHEN {
            get {
                return ResourceManager.GetString("FLOTTE_DLG_PROG_JAHRESREIHEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_DLG_PROG_SNAPSHOTS {
            get {
                return ResourceManager.GetString("FLOTTE_DLG_PROG_SNAPSHOTS", resourceCulture);
            }
        }
        
        public static string FLOTTE_DLG_PROG_SP_BEKANNT {
            get {
                return ResourceManager.GetString("FLOTTE_DLG_PROG_SP_BEKANNT", resourceCulture);
            }
        }
        
        public static string FLOTTE_DLG_PROG_SP_ENTSCHEIDUNG {
            get {
                return ResourceManager.GetString("FLOTTE_DLG_PROG_SP_ENTSCHEIDUNG", resourceCulture);
            }
        }
        
        public static string FLOTTE_DLG_PROG_SP_INTERVALLE {
            get {
                return ResourceManager.GetString("FLOTTE_DLG_PROG_SP_INTERVALLE", resourceCulture);
            }
        }
        
        public static string FLOTTE_DLG_PROG_SP_SNAPSHOT {
            get {
                return ResourceManager.GetString("FLOTTE_DLG_PROG_SP_SNAPSHOT", resourceCulture);
            }
        }
        
        public static string FLOTTE_DLG_PROJEKT_AKTIV {
            get {
                return ResourceManager.GetString("FLOTTE_DLG_PROJEKT_AKTIV", resourceCulture);
            }
        }
        
        public static string FLOTTE_DLG_PROJEKT_AKTIV_TEXT {
            get {
                return ResourceManager.GetString("FLOTTE_DLG_PROJEKT_AKTIV_TEXT", resourceCulture);
            }
        }
        
        public static string FLOTTE_DLG_PRUEF_ANZAHL {
            get {
                return ResourceManager.GetString("FLOTTE_DLG_PRUEF_ANZAHL", resourceCulture);
            }
        }
        
        public static string FLOTTE_DLG_PRUEF_AUSGLEICH {
            get {
                return ResourceManager.GetString("FLOTTE_DLG_PRUEF_AUSGLEICH", resourceCulture);
            }
        }
        
        public static string FLOTTE_DLG_PRUEF_KAPAZITAET {
            get {
                return ResourceManager.GetString("FLOTTE_DLG_PRUEF_KAPAZITAET", resourceCulture);
            }
        }
        
        public static string FLOTTE_DLG_PRUEF_LAUFZEIT {
            get {
                return ResourceManager.GetString("FLOTTE_DLG_PRUEF_LAUFZEIT", resourceCulture);
            }
        }
        
        public static string FLOTTE_DLG_PRUEF_LEISTUNG {
            get {
                return ResourceManager.GetString("FLOTTE_DLG_PRUEF_LEISTUNG", resourceCulture);
            }
        }
        
        public static string FLOTTE_DLG_PRUEF_SOC {
            get {
                return ResourceManager.GetString("FLOTTE_DLG_PRUEF_SOC", resourceCulture);
            }
        }
        
        public static string FLOTTE_DLG_REITER_ERGEBNIS {
            get {
                return ResourceManager.GetString("FLOTTE_DLG_REITER_ERGEBNIS", resourceCulture);
            }
        }
        
        public static string FLOTTE_DLG_REITER_FLOTTE {
            get {
                return ResourceManager.GetString("FLOTTE_DLG_REITER_FLOTTE", resourceCulture);
            }
        }
        
        public static string FLOTTE_DLG_REITER_PROGNOSEN {
            get {
                return ResourceManager.GetString("FLOTTE_DLG_REITER_PROGNOSEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_DLG_REITER_QUELLEN {
            get {
                return ResourceManager.GetString("FLOTTE_DLG_REITER_QUELLEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_DLG_STATUS_PRUEFEN {
            get {
                return ResourceManager.GetString("FLOTTE_DLG_STATUS_PRUEFEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_DLG_STATUS_RECHNET {
            get {
                return ResourceManager.GetString("FLOTTE_DLG_STATUS_RECHNET", resourceCulture);
            }
        }
        
        public static string FLOTTE_DLG_STATUS_VARIANTE {
            get {
                return ResourceManager.GetString("FLOTTE_DLG_STATUS_VARIANTE", resourceCulture);
            }
        }
        
        public static string FLOTTE_DLG_TITEL {
            get {
                return ResourceManager.GetString("FLOTTE_DLG_TITEL", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_ALTERUNG {
            get {
                return ResourceManager.GetString("FLOTTE_ED_ALTERUNG", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_ANLAGE_SPALTE_KAPAZITAET {
            get {
                return ResourceManager.GetString("FLOTTE_ED_ANLAGE_SPALTE_KAPAZITAET", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_ANLAGE_SPALTE_LEISTUNG {
            get {
                return ResourceManager.GetString("FLOTTE_ED_ANLAGE_SPALTE_LEISTUNG", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_ANLAGE_SPALTE_NAME {
            get {
                return ResourceManager.GetString("FLOTTE_ED_ANLAGE_SPALTE_NAME", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_ANLAGE_VERTRETEN {
            get {
                return ResourceManager.GetString("FLOTTE_ED_ANLAGE_VERTRETEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_ANZAHL_BIS {
            get {
                return ResourceManager.GetString("FLOTTE_ED_ANZAHL_BIS", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_ANZAHL_HINWEIS {
            get {
                return ResourceManager.GetString("FLOTTE_ED_ANZAHL_HINWEIS", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_ANZAHL_VON {
            get {
                return ResourceManager.GetString("FLOTTE_ED_ANZAHL_VON", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_AUSGLEICH {
            get {
                return ResourceManager.GetString("FLOTTE_ED_AUSGLEICH", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_AUSGLEICH_ERL {
            get {
                return ResourceManager.GetString("FLOTTE_ED_AUSGLEICH_ERL", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_AUSGLEICH_HINWEIS {
            get {
                return ResourceManager.GetString("FLOTTE_ED_AUSGLEICH_HINWEIS", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_AUSLEGUNGSBEREICH {
            get {
                return ResourceManager.GetString("FLOTTE_ED_AUSLEGUNGSBEREICH", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_AUSLEGUNGSMODUS {
            get {
                return ResourceManager.GetString("FLOTTE_ED_AUSLEGUNGSMODUS", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_AUSWAHL_ARIA {
            get {
                return ResourceManager.GetString("FLOTTE_ED_AUSWAHL_ARIA", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_BATTERIEEXPORT {
            get {
                return ResourceManager.GetString("FLOTTE_ED_BATTERIEEXPORT", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_BETRIEBSZIEL {
            get {
                return ResourceManager.GetString("FLOTTE_ED_BETRIEBSZIEL", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_BETRIEB_VERTEILUNG {
            get {
                return ResourceManager.GetString("FLOTTE_ED_BETRIEB_VERTEILUNG", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_BEZUGSGRENZE {
            get {
                return ResourceManager.GetString("FLOTTE_ED_BEZUGSGRENZE", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_BIS {
            get {
                return ResourceManager.GetString("FLOTTE_ED_BIS", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_CRATE_BIS {
            get {
                return ResourceManager.GetString("FLOTTE_ED_CRATE_BIS", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_CRATE_SCHRITT {
            get {
                return ResourceManager.GetString("FLOTTE_ED_CRATE_SCHRITT", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_CRATE_VON {
            get {
                return ResourceManager.GetString("FLOTTE_ED_CRATE_VON", resourceCulture);
            }
        }
        
        public static string FLOTTE_ED_DURCHSATZKOSTEN {
            get {
                return ResourceManager.GetString("FLOTTE_ED_DURCHSATZKOSTEN", resourceCulture);
            }
        }
    }
}
