namespace WindowsFormsApplication1.MyResource {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die ".ResX"-Datei und führen dann ResGen
    // mit der /str-Option erneut aus, oder erstellen Sie Ihr VS-Projekt neu.
    public partial class Resource {
        
        public static string BV_XLA_ABSCHNITT_UNGUENSTIG {
            get {
                return ResourceManager.GetString("BV_XLA_ABSCHNITT_UNGUENSTIG", resourceCulture);
            }
        }
        
        public static string BV_XLA_ABSCHNITT_VORSCHLAG {
            get {
                return ResourceManager.GetString("BV_XLA_ABSCHNITT_VORSCHLAG", resourceCulture);
            }
        }
        
        public static string BV_XLA_ABSCHNITT_WIRTSCHAFT_STAND {
            get {
                return ResourceManager.GetString("BV_XLA_ABSCHNITT_WIRTSCHAFT_STAND", resourceCulture);
            }
        }
        
        public static string BV_XLA_ABSCHNITT_ZAHLEN {
            get {
                return ResourceManager.GetString("BV_XLA_ABSCHNITT_ZAHLEN", resourceCulture);
            }
        }
        
        public static string BV_XLA_ANZAHL {
            get {
                return ResourceManager.GetString("BV_XLA_ANZAHL", resourceCulture);
            }
        }
        
        public static string BV_XLA_BEARBEITER {
            get {
                return ResourceManager.GetString("BV_XLA_BEARBEITER", resourceCulture);
            }
        }
        
        public static string BV_XLA_BERICHTSDATUM {
            get {
                return ResourceManager.GetString("BV_XLA_BERICHTSDATUM", resourceCulture);
            }
        }
        
        public static string BV_XLA_BESTE {
            get {
                return ResourceManager.GetString("BV_XLA_BESTE", resourceCulture);
            }
        }
        
        public static string BV_XLA_BESTE_KAPITALWERT {
            get {
                return ResourceManager.GetString("BV_XLA_BESTE_KAPITALWERT", resourceCulture);
            }
        }
        
        public static string BV_XLA_BLATT_AUSWERTUNG {
            get {
                return ResourceManager.GetString("BV_XLA_BLATT_AUSWERTUNG", resourceCulture);
            }
        }
        
        public static string BV_XLA_BLATT_DECKBLATT {
            get {
                return ResourceManager.GetString("BV_XLA_BLATT_DECKBLATT", resourceCulture);
            }
        }
        
        public static string BV_XLA_BLATT_DIAGRAMME {
            get {
                return ResourceManager.GetString("BV_XLA_BLATT_DIAGRAMME", resourceCulture);
            }
        }
        
        public static string BV_XLA_BLATT_UEBERSICHT {
            get {
                return ResourceManager.GetString("BV_XLA_BLATT_UEBERSICHT", resourceCulture);
            }
        }
        
        public static string BV_XLA_BLATT_VERGLEICH {
            get {
                return ResourceManager.GetString("BV_XLA_BLATT_VERGLEICH", resourceCulture);
            }
        }
        
        public static string BV_XLA_BLATT_VERLAUF {
            get {
                return ResourceManager.GetString("BV_XLA_BLATT_VERLAUF", resourceCulture);
            }
        }
        
        public static string BV_XLA_DIAGRAMM_LINIE {
            get {
                return ResourceManager.GetString("BV_XLA_DIAGRAMM_LINIE", resourceCulture);
            }
        }
        
        public static string BV_XLA_DIAGRAMM_SAEULEN {
            get {
                return ResourceManager.GetString("BV_XLA_DIAGRAMM_SAEULEN", resourceCulture);
            }
        }
        
        public static string BV_XLA_FORMEL_EIGEN {
            get {
                return ResourceManager.GetString("BV_XLA_FORMEL_EIGEN", resourceCulture);
            }
        }
        
        public static string BV_XLA_FORMEL_ZINS {
            get {
                return ResourceManager.GetString("BV_XLA_FORMEL_ZINS", resourceCulture);
            }
        }
        
        public static string BV_XLA_KAPITALWERT_STAND {
            get {
                return ResourceManager.GetString("BV_XLA_KAPITALWERT_STAND", resourceCulture);
            }
        }
        
        public static string BV_XLA_KLIMAREGION {
            get {
                return ResourceManager.GetString("BV_XLA_KLIMAREGION", resourceCulture);
            }
        }
        
        public static string BV_XLA_KUNDE {
            get {
                return ResourceManager.GetString("BV_XLA_KUNDE", resourceCulture);
            }
        }
        
        public static string BV_XLA_MUSTERZEILE {
            get {
                return ResourceManager.GetString("BV_XLA_MUSTERZEILE", resourceCulture);
            }
        }
        
        public static string BV_XLA_NAME_KLIMA {
            get {
                return ResourceManager.GetString("BV_XLA_NAME_KLIMA", resourceCulture);
            }
        }
        
        public static string BV_XLA_NAME_KONSTANTE {
            get {
                return ResourceManager.GetString("BV_XLA_NAME_KONSTANTE", resourceCulture);
            }
        }
        
        public static string BV_XLA_NAME_PROJEKT {
            get {
                return ResourceManager.GetString("BV_XLA_NAME_PROJEKT", resourceCulture);
            }
        }
        
        public static string BV_XLA_N_AUFBAU {
            get {
                return ResourceManager.GetString("BV_XLA_N_AUFBAU", resourceCulture);
            }
        }
        
        public static string BV_XLA_N_AUSWERTUNG {
            get {
                return ResourceManager.GetString("BV_XLA_N_AUSWERTUNG", resourceCulture);
            }
        }
        
        public static string BV_XLA_N_BESCHRIFTUNG {
            get {
                return ResourceManager.GetString("BV_XLA_N_BESCHRIFTUNG", resourceCulture);
            }
        }
        
        public static string BV_XLA_N_BILD {
            get {
                return ResourceManager.GetString("BV_XLA_N_BILD", resourceCulture);
            }
        }
        
        public static string BV_XLA_N_BILD_BALKEN {
            get {
                return ResourceManager.GetString("BV_XLA_N_BILD_BALKEN", resourceCulture);
            }
        }
        
        public static string BV_XLA_N_BILD_DECKUNG {
            get {
                return ResourceManager.GetString("BV_XLA_N_BILD_DECKUNG", resourceCulture);
            }
        }
        
        public static string BV_XLA_N_BILD_STAND {
            get {
                return ResourceManager.GetString("BV_XLA_N_BILD_STAND", resourceCulture);
            }
        }
        
        public static string BV_XLA_N_DATUM {
            get {
                return ResourceManager.GetString("BV_XLA_N_DATUM", resourceCulture);
            }
        }
        
        public static string BV_XLA_N_DATUM_ZEIT {
            get {
                return ResourceManager.GetString("BV_XLA_N_DATUM_ZEIT", resourceCulture);
            }
        }
        
        public static string BV_XLA_N_EXCELTABELLE {
            get {
                return ResourceManager.GetString("BV_XLA_N_EXCELTABELLE", resourceCulture);
            }
        }
        
        public static string BV_XLA_N_EXCELTABELLE_STAND {
            get {
                return ResourceManager.GetString("BV_XLA_N_EXCELTABELLE_STAND", resourceCulture);
            }
        }
        
        public static string BV_XLA_N_FESTTEXT {
            get {
                return ResourceManager.GetString("BV_XLA_N_FESTTEXT", resourceCulture);
            }
        }
        
        public static string BV_XLA_N_FORMEL_EIGEN {
            get {
                return ResourceManager.GetString("BV_XLA_N_FORMEL_EIGEN", resourceCulture);
            }
        }
        
        public static string BV_XLA_N_FORMEL_RESERVIERT {
            get {
                return ResourceManager.GetString("BV_XLA_N_FORMEL_RESERVIERT", resourceCulture);
            }
        }
        
        public static string BV_XLA_N_KOPFWERT {
            get {
                return ResourceManager.GetString("BV_XLA_N_KOPFWERT", resourceCulture);
            }
        }
        
        public static string BV_XLA_N_LISTE {
            get {
                return ResourceManager.GetString("BV_XLA_N_LISTE", resourceCulture);
            }
        }
        
        public static string BV_XLA_N_MARKE_CHECKLISTE {
            get {
                return ResourceManager.GetString("BV_XLA_N_MARKE_CHECKLISTE", resourceCulture);
            }
        }
        
        public static string BV_XLA_N_MARKE_DIAGRAMMDATEN {
            get {
                return ResourceManager.GetString("BV_XLA_N_MARKE_DIAGRAMMDATEN", resourceCulture);
            }
        }
        
        public static string BV_XLA_N_MARKE_WIRTSCHAFT {
            get {
                return ResourceManager.GetString("BV_XLA_N_MARKE_WIRTSCHAFT", resourceCulture);
            }
        }
        
        public static string BV_XLA_N_MIT_GRUND {
            get {
                return ResourceManager.GetString("BV_XLA_N_MIT_GRUND", resourceCulture);
            }
        }
        
        public static string BV_XLA_N_MUSTERBLATT {
            get {
                return ResourceManager.GetString("BV_XLA_N_MUSTERBLATT", resourceCulture);
            }
        }
        
        public static string BV_XLA_N_NAME_KONSTANTE {
            get {
                return ResourceManager.GetString("BV_XLA_N_NAME_KONSTANTE", resourceCulture);
            }
        }
        
        public static string BV_XLA_N_NAME_PUNKT {
            get {
                return ResourceManager.GetString("BV_XLA_N_NAME_PUNKT", resourceCulture);
            }
        }
        
        public static string BV_XLA_N_NAME_UNTERSTRICH {
            get {
                return ResourceManager.GetString("BV_XLA_N_NAME_UNTERSTRICH", resourceCulture);
            }
        }
        
        public static string BV_XLA_N_PARAMETER {
            get {
                return ResourceManager.GetString("BV_XLA_N_PARAMETER", resourceCulture);
            }
        }
        
        public static string BV_XLA_N_PROZENT {
            get {
                return ResourceManager.GetString("BV_XLA_N_PROZENT", resourceCulture);
            }
        }
        
        public static string BV_XLA_N_REIHEN {
            get {
                return ResourceManager.GetString("BV_XLA_N_REIHEN", resourceCulture);
            }
        }
        
        public static string BV_XLA_N_SATZ {
            get {
                return ResourceManager.GetString("BV_XLA_N_SATZ", resourceCulture);
            }
        }
        
        public static string BV_XLA_N_STAND {
            get {
                return ResourceManager.GetString("BV_XLA_N_STAND", resourceCulture);
            }
        }
        
        public static string BV_XLA_N_STELLEN {
            get {
                return ResourceManager.GetString("BV_XLA_N_STELLEN", resourceCulture);
            }
        }
        
        public static string BV_XLA_N_TABELLE_BEREICH {
            get {
                return ResourceManager.GetString("BV_XLA_N_TABELLE_BEREICH", resourceCulture);
            }
        }
        
        public static string BV_XLA_N_TABELLE_EXCEL {
            get {
                return ResourceManager.GetString("BV_XLA_N_TABELLE_EXCEL", resourceCulture);
            }
        }
        
        public static string BV_XLA_N_TABELLE_LISTE {
            get {
                return ResourceManager.GetString("BV_XLA_N_TABELLE_LISTE", resourceCulture);
            }
        }
        
        public static string BV_XLA_N_TABELLE_STAND {
            get {
                return ResourceManager.GetString("BV_XLA_N_TABELLE_STAND", resourceCulture);
            }
        }
        
        public static string BV_XLA_N_TEXT {
            get {
                return ResourceManager.GetString("BV_XLA_N_TEXT", resourceCulture);
            }
        }
        
        public static string BV_XLA_N_UEBERSICHT {
            get {
                return ResourceManager.GetString("BV_XLA_N_UEBERSICHT", resourceCulture);
            }
        }
        
        public static string BV_XLA_N_VERGLEICHSLISTE {
            get {
                return ResourceManager.GetString("BV_XLA_N_VERGLEICHSLISTE", resourceCulture);
            }
        }
        
        public static string BV_XLA_N_VERLAUF {
            get {
                return ResourceManager.GetString("BV_XLA_N_VERLAUF", resourceCulture);
            }
        }
        
        public static string BV_XLA_N_WARNUNGEN {
            get {
                return ResourceManager.GetString("BV_XLA_N_WARNUNGEN", resourceCulture);
            }
        }
        
        public static string BV_XLA_N_WIE_BILD {
            get {
                return ResourceManager.GetString("BV_XLA_N_WIE_BILD", resourceCulture);
            }
        }
        
        public static string BV_XLA_N_WIE_TABELLE {
            get {
                return ResourceManager.GetString("BV_XLA_N_WIE_TABELLE", resourceCulture);
            }
        }
        
        public static string BV_XLA_N_WIRTSCHAFT_STAND {
            get {
                return ResourceManager.GetString("BV_XLA_N_WIRTSCHAFT_STAND", resourceCulture);
            }
        }
        
        public static string BV_XLA_N_ZAHL {
            get {
                return ResourceManager.GetString("BV_XLA_N_ZAHL", resourceCulture);
            }
        }
        
        public static string BV_XLA_PROJEKT {
            get {
                return ResourceManager.GetString("BV_XLA_PROJEKT", resourceCulture);
            }
        }
        
        public static string BV_XLA_REIHEN {
            get {
                return ResourceManager.GetString("BV_XLA_REIHEN", resourceCulture);
            }
        }
        
        public static string BV_XLA_REIHE_WAERME {
            get {
                return ResourceManager.GetString("BV_XLA_REIHE_WAERME", resourceCulture);
            }
        }
        
        public static string BV_XLA_SIMULATIONSSTAND {
            get {
                return ResourceManager.GetString("BV_XLA_SIMULATIONSSTAND", resourceCulture);
            }
        }
        
        public static string BV_XLA_SP_AMORTISATION {
            get {
                return ResourceManager.GetString("BV_XLA_SP_AMORTISATION", resourceCulture);
            }
        }
        
        public static string BV_XLA_SP_EINSTUFUNG {
            get {
                return ResourceManager.GetString("BV_XLA_SP_EINSTUFUNG", resourceCulture);
            }
        }
        
        public static string BV_XLA_SP_ERWARTET {
            get {
                return ResourceManager.GetString("BV_XLA_SP_ERWARTET", resourceCulture);
            }
        }
        
        public static string BV_XLA_SP_GUENSTIG {
            get {
                return ResourceManager.GetString("BV_XLA_SP_GUENSTIG", resourceCulture);
            }
        }
        
        public static string BV_XLA_SP_MONAT {
            get {
                return ResourceManager.GetString("BV_XLA_SP_MONAT", resourceCulture);
            }
        }
        
        public static string BV_XLA_SP_SPANNE {
            get {
                return ResourceManager.GetString("BV_XLA_SP_SPANNE", resourceCulture);
            }
        }
        
        public static string BV_XLA_SP_UNGUENSTIG {
            get {
                return ResourceManager.GetString("BV_XLA_SP_UNGUENSTIG", resourceCulture);
            }
        }
        
        public static string BV_XLA_SP_VERSION {
            get {
                return ResourceManager.GetString("BV_XLA_SP_VERSION", resourceCulture);
            }
        }
        
        public static string BV_XLA_SP_WERT {
            get {
                return ResourceManager.GetString("BV_XLA_SP_WERT", resourceCulture);
            }
        }
        
        public static string BV_XLA_TITEL_AUSWERTUNG {
            get {
                return ResourceManager.GetString("BV_XLA_TITEL_AUSWERTUNG", resourceCulture);
            }
        }
        
        public static string BV_XLA_TITEL_UEBERSICHT {
            get {
                return ResourceManager.GetString("BV_XLA_TITEL_UEBERSICHT", resourceCulture);
            }
        }
        
        public static string BV_XLA_ZINS {
            get {
                return ResourceManager.GetString("BV_XLA_ZINS", resourceCulture);
            }
        }
        
        public static string BV_XL_AUSFUEHRLICH_VORLAGE {
            get {
                return ResourceManager.GetString("BV_XL_AUSFUEHRLICH_VORLAGE", resourceCulture);
            }
        }
        
        public static string BV_XL_BLATT_VORLAGE {
            get {
                return ResourceManager.GetString("BV_XL_BLATT_VORLAGE", resourceCulture);
            }
        }
        
        public static string BV_XL_DG_ABSTAND {
            get {
                return ResourceManager.GetString("BV_XL_DG_ABSTAND", resourceCulture);
            }
        }
        
        public static string BV_XL_DG_AB_ERWARTET {
            get {
                return ResourceManager.GetString("BV_XL_DG_AB_ERWARTET", resourceCulture);
            }
        }
        
        public static string BV_XL_DG_ANTEIL {
            get {
                return ResourceManager.GetString("BV_XL_DG_ANTEIL", resourceCulture);
            }
        }
        
        public static string BV_XL_DG_BASIS {
            get {
                return ResourceManager.GetString("BV_XL_DG_BASIS", resourceCulture);
            }
        }
        
        public static string BV_XL_DG_BEITRAG {
            get {
                return ResourceManager.GetString("BV_XL_DG_BEITRAG", resourceCulture);
            }
        }
        
        public static string BV_XL_DG_BESTANDTEIL {
            get {
                return ResourceManager.GetString("BV_XL_DG_BESTANDTEIL", resourceCulture);
            }
        }
        
        public static string BV_XL_DG_BIS_ERWARTET {
            get {
                return ResourceManager.GetString("BV_XL_DG_BIS_ERWARTET", resourceCulture);
            }
        }
        
        public static string BV_XL_DG_ERZEUGER {
            get {
                return ResourceManager.GetString("BV_XL_DG_ERZEUGER", resourceCulture);
            }
        }
        
        public static string BV_XL_DG_JAHR {
            get {
                return ResourceManager.GetString("BV_XL_DG_JAHR", resourceCulture);
            }
        }
        
        public static string BV_XL_DG_MONAT {
            get {
                return ResourceManager.GetString("BV_XL_DG_MONAT", resourceCulture);
            }
        }
        
        public static string BV_XL_DG_RANG {
            get {
                return ResourceManager.GetString("BV_XL_DG_RANG", resourceCulture);
            }
        }
        
        public static string BV_XL_DG_STAND {
            get {
                return ResourceManager.GetString("BV_XL_DG_STAND", resourceCulture);
            }
        }
        
        public static string BV_XL_DG_STUNDE {
            get {
                return ResourceManager.GetString("BV_XL_DG_STUNDE", resourceCulture);
            }
        }
        
        public static string BV_XL_DG_TAG {
            get {
                return ResourceManager.GetString("BV_XL_DG_TAG", resourceCulture);
            }
        }
        
        public static string BV_XL_DG_UEBER_NULL {
            get {
                return ResourceManager.GetString("BV_XL_DG_UEBER_NULL", resourceCulture);
            }
        }
        
        public static string BV_XL_DG_UNTER_NULL {
            get {
                return ResourceManager.GetString("BV_XL_DG_UNTER_NULL", resourceCulture);
            }
        }
        
        public static string BV_XL_DG_WOCHENSTUNDE {
            get {
                return ResourceManager.GetString("BV_XL_DG_WOCHENSTUNDE", resourceCulture);
            }
        }
        
        public static string BV_XL_FEHLER_LADEN {
            get {
                return ResourceManager.GetString("BV_XL_FEHLER_LADEN", resourceCulture);
            }
        }
        
        public static string BV_XL_FEHLER_MAKROS {
            get {
                return ResourceManager.GetString("BV_XL_FEHLER_MAKROS", resourceCulture);
            }
        }
        
        public static string BV_XL_GRUND_BEREICH {
            get {
                return ResourceManager.GetString("BV_XL_GRUND_BEREICH", resourceCulture);
            }
        }
        
        public static string BV_XL_GRUND_BLATTORT {
            get {
                return ResourceManager.GetString("BV_XL_GRUND_BLATTORT", resourceCulture);
            }
        }
        
        public static string BV_XL_GRUND_BLOCK {
            get {
                return ResourceManager.GetString("BV_XL_GRUND_BLOCK", resourceCulture);
            }
        }
        
        public static string BV_XL_GRUND_DOPPELT {
            get {
                return ResourceManager.GetString("BV_XL_GRUND_DOPPELT", resourceCulture);
            }
        }
        
        public static string BV_XL_GRUND_KONTEXT {
            get {
                return ResourceManager.GetString("BV_XL_GRUND_KONTEXT", resourceCulture);
            }
        }
        
        public static string BV_XL_GRUND_OHNE_EXCEL {
            get {
                return ResourceManager.GetString("BV_XL_GRUND_OHNE_EXCEL", resourceCulture);
            }
        }
        
        public static string BV_XL_GRUND_REIHE {
            get {
                return ResourceManager.GetString("BV_XL_GRUND_REIHE", resourceCulture);
            }
        }
        
        public static string BV_XL_LAUF_AUSNAHME {
            get {
                return ResourceManager.GetString("BV_XL_LAUF_AUSNAHME", resourceCulture);
            }
        }
        
        public static string BV_XL_LAUF_ENTFAELLT {
            get {
                return ResourceManager.GetString("BV_XL_LAUF_ENTFAELLT", resourceCulture);
            }
        }
        
        public static string BV_XL_LAUF_FORMELN {
            get {
                return ResourceManager.GetString("BV_XL_LAUF_FORMELN", resourceCulture);
            }
        }
        
        public static string BV_XL_LAUF_HINWEISE {
            get {
                return ResourceManager.GetString("BV_XL_LAUF_HINWEISE", resourceCulture);
            }
        }
        
        public static string BV_XL_LAUF_KEIN_DIAGRAMM {
            get {
                return ResourceManager.GetString("BV_XL_LAUF_KEIN_DIAGRAMM", resourceCulture);
            }
        }
        
        public static string BV_XL_LAUF_NICHT_LEER {
            get {
                return ResourceManager.GetString("BV_XL_LAUF_NICHT_LEER", resourceCulture);
            }
        }
        
        public static string BV_XL_LAUF_NICHT_LISTE {
            get {
                return ResourceManager.GetString("BV_XL_LAUF_NICHT_LISTE", resourceCulture);
            }
        }
        
        public static string BV_XL_LAUF_OHNE {
            get {
                return ResourceManager.GetString("BV_XL_LAUF_OHNE", resourceCulture);
            }
        }
        
        public static string BV_XL_LAUF_OHNE_ANHANG {
            get {
                return ResourceManager.GetString("BV_XL_LAUF_OHNE_ANHANG", resourceCulture);
            }
        }
        
        public static string BV_XL_LAUF_OHNE_GEWAEHLT {
            get {
                return ResourceManager.GetString("BV_XL_LAUF_OHNE_GEWAEHLT", resourceCulture);
            }
        }
        
        public static string BV_XL_LAUF_OHNE_PLATZHALTER {
            get {
                return ResourceManager.GetString("BV_XL_LAUF_OHNE_PLATZHALTER", resourceCulture);
            }
        }
        
        public static string BV_XL_LAUF_PROZENT {
            get {
                return ResourceManager.GetString("BV_XL_LAUF_PROZENT", resourceCulture);
            }
        }
        
        public static string BV_XL_LAUF_REIHE_LEER {
            get {
                return ResourceManager.GetString("BV_XL_LAUF_REIHE_LEER", resourceCulture);
            }
        }
        
        public static string BV_XL_LAUF_RESERVIERT {
            get {
                return ResourceManager.GetString("BV_XL_LAUF_RESERVIERT", resourceCulture);
            }
        }
        
        public static string BV_XL_LAUF_RUECKFALL {
            get {
                return ResourceManager.GetString("BV_XL_LAUF_RUECKFALL", resourceCulture);
            }
        }
        
        public static string BV_XL_LAUF_UMBENANNT {
            get {
                return ResourceManager.GetString("BV_XL_LAUF_UMBENANNT", resourceCulture);
            }
        }
        
        public static string BV_XL_LAUF_VERLUST {
            get {
                return ResourceManager.GetString("BV_XL_LAUF_VERLUST", resourceCulture);
            }
        }
        
        public static string BV_XL_LAUF_VORLAGE {
            get {
                return ResourceManager.GetString("BV_XL_LAUF_VORLAGE", resourceCulture);
            }
        }
        
        public static string BV_XL_LAUF_XLTX {
            get {
                return ResourceManager.GetString("BV_XL_LAUF_XLTX", resourceCulture);
            }
        }
        
        public static string BV_XL_NEU_AUSFUEHRLICH {
            get {
                return ResourceManager.GetString("BV_XL_NEU_AUSFUEHRLICH", resourceCulture);
            }
        }
        
        public static string BV_XL_NEU_STANDARD {
            get {
                return ResourceManager.GetString("BV_XL_NEU_STANDARD", resourceCulture);
            }
        }
        
        public static string BV_XL_NICHT_VORHANDEN {
            get {
                return ResourceManager.GetString("BV_XL_NICHT_VORHANDEN", resourceCulture);
            }
        }
        
        public static string BV_XL_OHNE_VORLAGE {
            get {
                return ResourceManager.GetString("BV_XL_OHNE_VORLAGE", resourceCulture);
            }
        }
        
        public static string BV_XL_ORT_BLATT {
            get {
                return ResourceManager.GetString("BV_XL_ORT_BLATT", resourceCulture);
            }
        }
        
        public static string BV_XL_ORT_NAME {
            get {
                return ResourceManager.GetString("BV_XL_ORT_NAME", resourceCulture);
            }
        }
        
        public static string BV_XL_ORT_TABELLE {
            get {
                return ResourceManager.GetString("BV_XL_ORT_TABELLE", resourceCulture);
            }
        }
        
        public static string BV_XL_ORT_ZELLE {
            get {
                return ResourceManager.GetString("BV_XL_ORT_ZELLE", resourceCulture);
            }
        }
        
        public static string BV_XL_PRUEF_BLATTNAME {
            get {
                return ResourceManager.GetString("BV_XL_PRUEF_BLATTNAME", resourceCulture);
            }
        }
        
        public static string BV_XL_PRUEF_BLATTNAME_TUN {
            get {
                return ResourceManager.GetString("BV_XL_PRUEF_BLATTNAME_TUN", resourceCulture);
            }
        }
        
        public static string BV_XL_PRUEF_BLATT_BEZUG {
            get {
                return ResourceManager.GetString("BV_XL_PRUEF_BLATT_BEZUG", resourceCulture);
            }
        }
        
        public static string BV_XL_PRUEF_BLATT_BEZUG_TUN {
            get {
                return ResourceManager.GetString("BV_XL_PRUEF_BLATT_BEZUG_TUN", resourceCulture);
            }
        }
        
        public static string BV_XL_PRUEF_BLATT_DOPPELT {
            get {
                return ResourceManager.GetString("BV_XL_PRUEF_BLATT_DOPPELT", resourceCulture);
            }
        }
        
        public static string BV_XL_PRUEF_BLATT_DOPPELT_TUN {
            get {
                return ResourceManager.GetString("BV_XL_PRUEF_BLATT_DOPPELT_TUN", resourceCulture);
            }
        }
        
        public static string BV_XL_PRUEF_BLATT_NICHT_LEER {
            get {
                return ResourceManager.GetString("BV_XL_PRUEF_BLATT_NICHT_LEER", resourceCulture);
            }
        }
        
        public static string BV_XL_PRUEF_BLATT_NICHT_LEER_TUN {
            get {
                return ResourceManager.GetString("BV_XL_PRUEF_BLATT_NICHT_LEER_TUN", resourceCulture);
            }
        }
        
        public static string BV_XL_PRUEF_BLATT_ORT {
            get {
                return ResourceManager.GetString("BV_XL_PRUEF_BLATT_ORT", resourceCulture);
            }
        }
        
        public static string BV_XL_PRUEF_BLATT_ORT_TUN {
            get {
                return ResourceManager.GetString("BV_XL_PRUEF_BLATT_ORT_TUN", resourceCulture);
            }
        }
        
        public static string BV_XL_PRUEF_BLOCK {
            get {
                return ResourceManager.GetString("BV_XL_PRUEF_BLOCK", resourceCulture);
            }
        }
        
        public static string BV_XL_PRUEF_BLOCK_TUN {
            get {
                return ResourceManager.GetString("BV_XL_PRUEF_BLOCK_TUN", resourceCulture);
            }
        }
        
        public static string BV_XL_PRUEF_FORMAT_TUN {
            get {
                return ResourceManager.GetString("BV_XL_PRUEF_FORMAT_TUN", resourceCulture);
            }
        }
        
        public static string BV_XL_PRUEF_FORMAT_XLS {
            get {
                return ResourceManager.GetString("BV_XL_PRUEF_FORMAT_XLS", resourceCulture);
            }
        }
        
        public static string BV_XL_PRUEF_FORMELN {
            get {
                return ResourceManager.GetString("BV_XL_PRUEF_FORMELN", resourceCulture);
            }
        }
        
        public static string BV_XL_PRUEF_FORMELN_TUN {
            get {
                return ResourceManager.GetString("BV_XL_PRUEF_FORMELN_TUN", resourceCulture);
            }
        }
        
        public static string BV_XL_PRUEF_GEBAEUDE {
            get {
                return ResourceManager.GetString("BV_XL_PRUEF_GEBAEUDE", resourceCulture);
            }
        }
        
        public static string BV_XL_PRUEF_GEBAEUDE_TUN {
            get {
                return ResourceManager.GetString("BV_XL_PRUEF_GEBAEUDE_TUN", resourceCulture);
            }
        }
        
        public static string BV_XL_PRUEF_GROESSE_TUN {
            get {
                return ResourceManager.GetString("BV_XL_PRUEF_GROESSE_TUN", resourceCulture);
            }
        }
        
        public static string BV_XL_PRUEF_GRUND_KEIN_EXCEL {
            get {
                return ResourceManager.GetString("BV_XL_PRUEF_GRUND_KEIN_EXCEL", resourceCulture);
            }
        }
        
        public static string BV_XL_PRUEF_KONTEXT_TUN {
            get {
                return ResourceManager.GetString("BV_XL_PRUEF_KONTEXT_TUN", resourceCulture);
            }
        }
        
        public static string BV_XL_PRUEF_MAKROS_TUN {
            get {
                return ResourceManager.GetString("BV_XL_PRUEF_MAKROS_TUN", resourceCulture);
            }
        }
        
        public static string BV_XL_PRUEF_MUSTERBLATT {
            get {
                return ResourceManager.GetString("BV_XL_PRUEF_MUSTERBLATT", resourceCulture);
            }
        }
        
        public static string BV_XL_PRUEF_NAME_BEREICH {
            get {
                return ResourceManager.GetString("BV_XL_PRUEF_NAME_BEREICH", resourceCulture);
            }
        }
        
        public static string BV_XL_PRUEF_NAME_BEREICH_TUN {
            get {
                return ResourceManager.GetString("BV_XL_PRUEF_NAME_BEREICH_TUN", resourceCulture);
            }
        }
        
        public static string BV_XL_PRUEF_OHNE_ANHANG {
            get {
                return ResourceManager.GetString("BV_XL_PRUEF_OHNE_ANHANG", resourceCulture);
            }
        }
        
        public static string BV_XL_PRUEF_OHNE_ANHANG_TUN {
            get {
                return ResourceManager.GetString("BV_XL_PRUEF_OHNE_ANHANG_TUN", resourceCulture);
            }
        }
        
        public static string BV_XL_PRUEF_OHNE_EXCEL_TUN {
            get {
                return ResourceManager.GetString("BV_XL_PRUEF_OHNE_EXCEL_TUN", resourceCulture);
            }
        }
        
        public static string BV_XL_PRUEF_OHNE_PLATZHALTER_TUN {
            get {
                return ResourceManager.GetString("BV_XL_PRUEF_OHNE_PLATZHALTER_TUN", resourceCulture);
            }
        }
        
        public static string BV_XL_PRUEF_ORT_TUN {
            get {
                return ResourceManager.GetString("BV_XL_PRUEF_ORT_TUN", resourceCulture);
            }
        }
        
        public static string BV_XL_PRUEF_REIHE {
            get {
                return ResourceManager.GetString("BV_XL_PRUEF_REIHE", resourceCulture);
            }
        }
        
        public static string BV_XL_PRUEF_REIHE_TUN {
            get {
                return ResourceManager.GetString("BV_XL_PRUEF_REIHE_TUN", resourceCulture);
            }
        }
        
        public static string BV_XL_PRUEF_RESERVIERT {
            get {
                return ResourceManager.GetString("BV_XL_PRUEF_RESERVIERT", resourceCulture);
            }
        }
        
        public static string BV_XL_PRUEF_RESERVIERT_TUN {
            get {
                return ResourceManager.GetString("BV_XL_PRUEF_RESERVIERT_TUN", resourceCulture);
            }
        }
        
        public static string BV_XL_PRUEF_SPAETER_TUN {
            get {
                return ResourceManager.GetString("BV_XL_PRUEF_SPAETER_TUN", resourceCulture);
            }
        }
        
        public static string BV_XL_PRUEF_SPEICHERN {
            get {
                return ResourceManager.GetString("BV_XL_PRUEF_SPEICHERN", resourceCulture);
            }
        }
    }
}
