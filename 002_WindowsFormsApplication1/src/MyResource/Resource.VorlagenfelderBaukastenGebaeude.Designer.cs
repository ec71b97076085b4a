namespace WindowsFormsApplication1.MyResource {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde automatisch von der StronglyTypedResourceBuilder-Klasse
    // über ein Tool wie ResGen oder Visual Studio generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    public partial class Resource {
        
        public static string VAR_VGL_BTN_OEFFNEN {
            get {
                return ResourceManager.GetString("VAR_VGL_BTN_OEFFNEN", resourceCulture);
            }
        }
        
        public static string VAR_VGL_DATEI {
            get {
                return ResourceManager.GetString("VAR_VGL_DATEI", resourceCulture);
            }
        }
        
        public static string VAR_VGL_FEHLER_ZEILE {
            get {
                return ResourceManager.GetString("VAR_VGL_FEHLER_ZEILE", resourceCulture);
            }
        }
        
        public static string VAR_VGL_HINWEIS_KEINE_AKTIVE {
            get {
                return ResourceManager.GetString("VAR_VGL_HINWEIS_KEINE_AKTIVE", resourceCulture);
            }
        }
        
        public static string VAR_VGL_KEIN_LAUF {
            get {
                return ResourceManager.GetString("VAR_VGL_KEIN_LAUF", resourceCulture);
            }
        }
        
        public static string VAR_VGL_LEGENDE {
            get {
                return ResourceManager.GetString("VAR_VGL_LEGENDE", resourceCulture);
            }
        }
        
        public static string VAR_VGL_MARKER_AKTIV {
            get {
                return ResourceManager.GetString("VAR_VGL_MARKER_AKTIV", resourceCulture);
            }
        }
        
        public static string VAR_VGL_MSG_FEHLER {
            get {
                return ResourceManager.GetString("VAR_VGL_MSG_FEHLER", resourceCulture);
            }
        }
        
        public static string VAR_VGL_MSG_KEINE_AUSWAHL {
            get {
                return ResourceManager.GetString("VAR_VGL_MSG_KEINE_AUSWAHL", resourceCulture);
            }
        }
        
        public static string VAR_VGL_PROTOKOLL {
            get {
                return ResourceManager.GetString("VAR_VGL_PROTOKOLL", resourceCulture);
            }
        }
        
        public static string VAR_VGL_PROTOKOLL_ZEILE {
            get {
                return ResourceManager.GetString("VAR_VGL_PROTOKOLL_ZEILE", resourceCulture);
            }
        }
        
        public static string VAR_VGL_SP_AKTIV {
            get {
                return ResourceManager.GetString("VAR_VGL_SP_AKTIV", resourceCulture);
            }
        }
        
        public static string VAR_VGL_SP_AMORTISATION {
            get {
                return ResourceManager.GetString("VAR_VGL_SP_AMORTISATION", resourceCulture);
            }
        }
        
        public static string VAR_VGL_SP_BERECHNUNGSART {
            get {
                return ResourceManager.GetString("VAR_VGL_SP_BERECHNUNGSART", resourceCulture);
            }
        }
        
        public static string VAR_VGL_SP_BETRIEBSART {
            get {
                return ResourceManager.GetString("VAR_VGL_SP_BETRIEBSART", resourceCulture);
            }
        }
        
        public static string VAR_VGL_SP_BEZEICHNUNG {
            get {
                return ResourceManager.GetString("VAR_VGL_SP_BEZEICHNUNG", resourceCulture);
            }
        }
        
        public static string VAR_VGL_SP_DELTAJ {
            get {
                return ResourceManager.GetString("VAR_VGL_SP_DELTAJ", resourceCulture);
            }
        }
        
        public static string VAR_VGL_SP_ERTRAG {
            get {
                return ResourceManager.GetString("VAR_VGL_SP_ERTRAG", resourceCulture);
            }
        }
        
        public static string VAR_VGL_SP_INVESTITION {
            get {
                return ResourceManager.GetString("VAR_VGL_SP_INVESTITION", resourceCulture);
            }
        }
        
        public static string VAR_VGL_SP_KAPAZITAET {
            get {
                return ResourceManager.GetString("VAR_VGL_SP_KAPAZITAET", resourceCulture);
            }
        }
        
        public static string VAR_VGL_SP_LEISTUNG {
            get {
                return ResourceManager.GetString("VAR_VGL_SP_LEISTUNG", resourceCulture);
            }
        }
        
        public static string VAR_VGL_SP_NPV {
            get {
                return ResourceManager.GetString("VAR_VGL_SP_NPV", resourceCulture);
            }
        }
        
        public static string VAR_VGL_SP_VOLLZYKLEN {
            get {
                return ResourceManager.GetString("VAR_VGL_SP_VOLLZYKLEN", resourceCulture);
            }
        }
        
        public static string VAR_VGL_STATUS {
            get {
                return ResourceManager.GetString("VAR_VGL_STATUS", resourceCulture);
            }
        }
        
        public static string VAR_VGL_STATUS_LEER {
            get {
                return ResourceManager.GetString("VAR_VGL_STATUS_LEER", resourceCulture);
            }
        }
        
        public static string VAR_VGL_STATUS_OHNE_ERGEBNIS {
            get {
                return ResourceManager.GetString("VAR_VGL_STATUS_OHNE_ERGEBNIS", resourceCulture);
            }
        }
        
        public static string VAR_VGL_TITEL {
            get {
                return ResourceManager.GetString("VAR_VGL_TITEL", resourceCulture);
            }
        }
        
        public static string VAR_VGL_TOOLTIP_OEFFNEN {
            get {
                return ResourceManager.GetString("VAR_VGL_TOOLTIP_OEFFNEN", resourceCulture);
            }
        }
        
        public static string VF_ANZEIGE_AUS {
            get {
                return ResourceManager.GetString("VF_ANZEIGE_AUS", resourceCulture);
            }
        }
        
        public static string VF_ANZEIGE_EXCEL_BLATT {
            get {
                return ResourceManager.GetString("VF_ANZEIGE_EXCEL_BLATT", resourceCulture);
            }
        }
        
        public static string VF_ANZEIGE_EXCEL_DIAGRAMM {
            get {
                return ResourceManager.GetString("VF_ANZEIGE_EXCEL_DIAGRAMM", resourceCulture);
            }
        }
        
        public static string VF_ANZEIGE_EXCEL_LISTENZEILE {
            get {
                return ResourceManager.GetString("VF_ANZEIGE_EXCEL_LISTENZEILE", resourceCulture);
            }
        }
        
        public static string VF_ANZEIGE_EXCEL_MUSTERBLATT {
            get {
                return ResourceManager.GetString("VF_ANZEIGE_EXCEL_MUSTERBLATT", resourceCulture);
            }
        }
        
        public static string VF_ANZEIGE_EXCEL_TABELLE {
            get {
                return ResourceManager.GetString("VF_ANZEIGE_EXCEL_TABELLE", resourceCulture);
            }
        }
        
        public static string VF_ANZEIGE_EXCEL_TABELLE_STAND {
            get {
                return ResourceManager.GetString("VF_ANZEIGE_EXCEL_TABELLE_STAND", resourceCulture);
            }
        }
        
        public static string VF_ANZEIGE_KATALOG {
            get {
                return ResourceManager.GetString("VF_ANZEIGE_KATALOG", resourceCulture);
            }
        }
        
        public static string VF_ANZEIGE_MARKEN {
            get {
                return ResourceManager.GetString("VF_ANZEIGE_MARKEN", resourceCulture);
            }
        }
        
        public static string VF_ANZEIGE_SCHLUESSEL {
            get {
                return ResourceManager.GetString("VF_ANZEIGE_SCHLUESSEL", resourceCulture);
            }
        }
        
        public static string VF_ANZEIGE_TITEL {
            get {
                return ResourceManager.GetString("VF_ANZEIGE_TITEL", resourceCulture);
            }
        }
        
        public static string VF_ANZEIGE_ZEILE {
            get {
                return ResourceManager.GetString("VF_ANZEIGE_ZEILE", resourceCulture);
            }
        }
        
        public static string VF_BAUKASTEN_DATEIFILTER {
            get {
                return ResourceManager.GetString("VF_BAUKASTEN_DATEIFILTER", resourceCulture);
            }
        }
        
        public static string VF_BAUKASTEN_DATEINAME {
            get {
                return ResourceManager.GetString("VF_BAUKASTEN_DATEINAME", resourceCulture);
            }
        }
        
        public static string VF_BAUKASTEN_DIALOGTITEL {
            get {
                return ResourceManager.GetString("VF_BAUKASTEN_DIALOGTITEL", resourceCulture);
            }
        }
        
        public static string VF_BAUKASTEN_EINLEITUNG {
            get {
                return ResourceManager.GetString("VF_BAUKASTEN_EINLEITUNG", resourceCulture);
            }
        }
        
        public static string VF_BAUKASTEN_FEHLER {
            get {
                return ResourceManager.GetString("VF_BAUKASTEN_FEHLER", resourceCulture);
            }
        }
        
        public static string VF_BAUKASTEN_GESPEICHERT {
            get {
                return ResourceManager.GetString("VF_BAUKASTEN_GESPEICHERT", resourceCulture);
            }
        }
        
        public static string VF_BAUKASTEN_HINWEIS_GEBAEUDE {
            get {
                return ResourceManager.GetString("VF_BAUKASTEN_HINWEIS_GEBAEUDE", resourceCulture);
            }
        }
        
        public static string VF_BAUKASTEN_HINWEIS_MUSTER {
            get {
                return ResourceManager.GetString("VF_BAUKASTEN_HINWEIS_MUSTER", resourceCulture);
            }
        }
        
        public static string VF_BAUKASTEN_HINWEIS_PAAR {
            get {
                return ResourceManager.GetString("VF_BAUKASTEN_HINWEIS_PAAR", resourceCulture);
            }
        }
        
        public static string VF_BAUKASTEN_HINWEIS_POSITION {
            get {
                return ResourceManager.GetString("VF_BAUKASTEN_HINWEIS_POSITION", resourceCulture);
            }
        }
        
        public static string VF_BAUKASTEN_HINWEIS_STAND {
            get {
                return ResourceManager.GetString("VF_BAUKASTEN_HINWEIS_STAND", resourceCulture);
            }
        }
        
        public static string VF_BAUKASTEN_MUSTERTABELLE {
            get {
                return ResourceManager.GetString("VF_BAUKASTEN_MUSTERTABELLE", resourceCulture);
            }
        }
        
        public static string VF_BAUKASTEN_PAARSICHT {
            get {
                return ResourceManager.GetString("VF_BAUKASTEN_PAARSICHT", resourceCulture);
            }
        }
        
        public static string VF_BAUKASTEN_POSITIONEN {
            get {
                return ResourceManager.GetString("VF_BAUKASTEN_POSITIONEN", resourceCulture);
            }
        }
        
        public static string VF_BAUKASTEN_ROLLE_GRUPPE {
            get {
                return ResourceManager.GetString("VF_BAUKASTEN_ROLLE_GRUPPE", resourceCulture);
            }
        }
        
        public static string VF_BAUKASTEN_ROLLE_STAMM {
            get {
                return ResourceManager.GetString("VF_BAUKASTEN_ROLLE_STAMM", resourceCulture);
            }
        }
        
        public static string VF_BAUKASTEN_ROLLE_SUMME {
            get {
                return ResourceManager.GetString("VF_BAUKASTEN_ROLLE_SUMME", resourceCulture);
            }
        }
        
        public static string VF_BAUKASTEN_ROLLE_WARNUNG {
            get {
                return ResourceManager.GetString("VF_BAUKASTEN_ROLLE_WARNUNG", resourceCulture);
            }
        }
        
        public static string VF_BAUKASTEN_SCHALTER_JA {
            get {
                return ResourceManager.GetString("VF_BAUKASTEN_SCHALTER_JA", resourceCulture);
            }
        }
        
        public static string VF_BAUKASTEN_SCHALTER_NEIN {
            get {
                return ResourceManager.GetString("VF_BAUKASTEN_SCHALTER_NEIN", resourceCulture);
            }
        }
        
        public static string VF_BAUKASTEN_TEILEN_FEHLER {
            get {
                return ResourceManager.GetString("VF_BAUKASTEN_TEILEN_FEHLER", resourceCulture);
            }
        }
        
        public static string VF_BAUKASTEN_TITEL {
            get {
                return ResourceManager.GetString("VF_BAUKASTEN_TITEL", resourceCulture);
            }
        }
        
        public static string VF_BAUSTEINE_BILDER {
            get {
                return ResourceManager.GetString("VF_BAUSTEINE_BILDER", resourceCulture);
            }
        }
        
        public static string VF_BAUSTEINE_BLOCK_GEBAEUDE {
            get {
                return ResourceManager.GetString("VF_BAUSTEINE_BLOCK_GEBAEUDE", resourceCulture);
            }
        }
        
        public static string VF_BAUSTEINE_BLOCK_STAND {
            get {
                return ResourceManager.GetString("VF_BAUSTEINE_BLOCK_STAND", resourceCulture);
            }
        }
        
        public static string VF_BAUSTEINE_BLOCK_VARIANTE {
            get {
                return ResourceManager.GetString("VF_BAUSTEINE_BLOCK_VARIANTE", resourceCulture);
            }
        }
        
        public static string VF_BAUSTEINE_BLOECKE {
            get {
                return ResourceManager.GetString("VF_BAUSTEINE_BLOECKE", resourceCulture);
            }
        }
        
        public static string VF_BAUSTEINE_KATEGORIE {
            get {
                return ResourceManager.GetString("VF_BAUSTEINE_KATEGORIE", resourceCulture);
            }
        }
        
        public static string VF_BAUSTEINE_TABELLEN {
            get {
                return ResourceManager.GetString("VF_BAUSTEINE_TABELLEN", resourceCulture);
            }
        }
        
        public static string VF_BAUSTEIN__ANHANG {
            get {
                return ResourceManager.GetString("VF_BAUSTEIN__ANHANG", resourceCulture);
            }
        }
        
        public static string VF_BAUSTEIN__DECKBLATT {
            get {
                return ResourceManager.GetString("VF_BAUSTEIN__DECKBLATT", resourceCulture);
            }
        }
        
        public static string VF_BAUSTEIN__ERGEBNISSE {
            get {
                return ResourceManager.GetString("VF_BAUSTEIN__ERGEBNISSE", resourceCulture);
            }
        }
        
        public static string VF_BAUSTEIN__INHALT {
            get {
                return ResourceManager.GetString("VF_BAUSTEIN__INHALT", resourceCulture);
            }
        }
        
        public static string VF_BAUSTEIN__KOMPONENTEN {
            get {
                return ResourceManager.GetString("VF_BAUSTEIN__KOMPONENTEN", resourceCulture);
            }
        }
        
        public static string VF_BAUSTEIN__PROJEKT {
            get {
                return ResourceManager.GetString("VF_BAUSTEIN__PROJEKT", resourceCulture);
            }
        }
        
        public static string VF_BAUSTEIN__VERGLEICH {
            get {
                return ResourceManager.GetString("VF_BAUSTEIN__VERGLEICH", resourceCulture);
            }
        }
        
        public static string VF_BAUSTEIN__WIRTSCHAFTLICHKEIT {
            get {
                return ResourceManager.GetString("VF_BAUSTEIN__WIRTSCHAFTLICHKEIT", resourceCulture);
            }
        }
        
        public static string VF_BERICHT__DATUM {
            get {
                return ResourceManager.GetString("VF_BERICHT__DATUM", resourceCulture);
            }
        }
        
        public static string VF_BERICHT__EMISSIONSMODUS {
            get {
                return ResourceManager.GetString("VF_BERICHT__EMISSIONSMODUS", resourceCulture);
            }
        }
        
        public static string VF_BERICHT__GEBAEUDEMODELL__AUSWEIS {
            get {
                return ResourceManager.GetString("VF_BERICHT__GEBAEUDEMODELL__AUSWEIS", resourceCulture);
            }
        }
        
        public static string VF_BERICHT__INHALT {
            get {
                return ResourceManager.GetString("VF_BERICHT__INHALT", resourceCulture);
            }
        }
        
        public static string VF_BERICHT__TITEL {
            get {
                return ResourceManager.GetString("VF_BERICHT__TITEL", resourceCulture);
            }
        }
        
        public static string VF_BERICHT__UNTERTITEL {
            get {
                return ResourceManager.GetString("VF_BERICHT__UNTERTITEL", resourceCulture);
            }
        }
        
        public static string VF_BERICHT__VARIANTEN__ANZAHL {
            get {
                return ResourceManager.GetString("VF_BERICHT__VARIANTEN__ANZAHL", resourceCulture);
            }
        }
        
        public static string VF_BERICHT__VARIANTEN__LISTE {
            get {
                return ResourceManager.GetString("VF_BERICHT__VARIANTEN__LISTE", resourceCulture);
            }
        }
        
        public static string VF_BERICHT__WARNUNGEN {
            get {
                return ResourceManager.GetString("VF_BERICHT__WARNUNGEN", resourceCulture);
            }
        }
        
        public static string VF_BILD__BILANZVERGLEICH {
            get {
                return ResourceManager.GetString("VF_BILD__BILANZVERGLEICH", resourceCulture);
            }
        }
        
        public static string VF_BILD__ERSTELLER__LOGO {
            get {
                return ResourceManager.GetString("VF_BILD__ERSTELLER__LOGO", resourceCulture);
            }
        }
        
        public static string VF_BILD__GEBAEUDE__AUSLEGUNGSTAG {
            get {
                return ResourceManager.GetString("VF_BILD__GEBAEUDE__AUSLEGUNGSTAG", resourceCulture);
            }
        }
        
        public static string VF_BILD__GEBAEUDE__BILANZ_JAHR {
            get {
                return ResourceManager.GetString("VF_BILD__GEBAEUDE__BILANZ_JAHR", resourceCulture);
            }
        }
        
        public static string VF_BILD__GEBAEUDE__BILANZ_MONAT {
            get {
                return ResourceManager.GetString("VF_BILD__GEBAEUDE__BILANZ_MONAT", resourceCulture);
            }
        }
        
        public static string VF_BILD__GEBAEUDE__UEBERTEMPERATUR {
            get {
                return ResourceManager.GetString("VF_BILD__GEBAEUDE__UEBERTEMPERATUR", resourceCulture);
            }
        }
        
        public static string VF_BILD__WIRTSCHAFT__BARWERTE_KUMULIERT {
            get {
                return ResourceManager.GetString("VF_BILD__WIRTSCHAFT__BARWERTE_KUMULIERT", resourceCulture);
            }
        }
        
        public static string VF_BILD__WIRTSCHAFT__BRUECKE {
            get {
                return ResourceManager.GetString("VF_BILD__WIRTSCHAFT__BRUECKE", resourceCulture);
            }
        }
        
        public static string VF_BILD__WIRTSCHAFT__KAPITALWERT_SZENARIEN {
            get {
                return ResourceManager.GetString("VF_BILD__WIRTSCHAFT__KAPITALWERT_SZENARIEN", resourceCulture);
            }
        }
        
        public static string VF_BILD__WIRTSCHAFT__SPANNE {
            get {
                return ResourceManager.GetString("VF_BILD__WIRTSCHAFT__SPANNE", resourceCulture);
            }
        }
        
        public static string VF_BLATT__CHECKLISTE {
            get {
                return ResourceManager.GetString("VF_BLATT__CHECKLISTE", resourceCulture);
            }
        }
        
        public static string VF_BLATT__DETAIL {
            get {
                return ResourceManager.GetString("VF_BLATT__DETAIL", resourceCulture);
            }
        }
        
        public static string VF_BLATT__DIAGRAMMDATEN {
            get {
                return ResourceManager.GetString("VF_BLATT__DIAGRAMMDATEN", resourceCulture);
            }
        }
        
        public static string VF_BLATT__UEBERSICHT {
            get {
                return ResourceManager.GetString("VF_BLATT__UEBERSICHT", resourceCulture);
            }
        }
        
        public static string VF_BLATT__VERGLEICH {
            get {
                return ResourceManager.GetString("VF_BLATT__VERGLEICH", resourceCulture);
            }
        }
        
        public static string VF_BLATT__VERLAUF {
            get {
                return ResourceManager.GetString("VF_BLATT__VERLAUF", resourceCulture);
            }
        }
        
        public static string VF_BLATT__WIRTSCHAFTLICHKEIT {
            get {
                return ResourceManager.GetString("VF_BLATT__WIRTSCHAFTLICHKEIT", resourceCulture);
            }
        }
        
        public static string VF_ERSTELLER__FIRMA {
            get {
                return ResourceManager.GetString("VF_ERSTELLER__FIRMA", resourceCulture);
            }
        }
        
        public static string VF_ERSTELLER__PROGRAMM {
            get {
                return ResourceManager.GetString("VF_ERSTELLER__PROGRAMM", resourceCulture);
            }
        }
        
        public static string VF_ERSTELLER__VERSION {
            get {
                return ResourceManager.GetString("VF_ERSTELLER__VERSION", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__ART {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__ART", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__BAUALTERSKLASSE {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__BAUALTERSKLASSE", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__BILANZ_M2__HEIZWAERME {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__BILANZ_M2__HEIZWAERME", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__BILANZ_M2__INTERN {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__BILANZ_M2__INTERN", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__BILANZ_M2__KUEHLUNG {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__BILANZ_M2__KUEHLUNG", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__BILANZ_M2__LUEFTUNG {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__BILANZ_M2__LUEFTUNG", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__BILANZ_M2__NACHTAUSKUEHLUNG {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__BILANZ_M2__NACHTAUSKUEHLUNG", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__BILANZ_M2__SOLAR {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__BILANZ_M2__SOLAR", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__BILANZ_M2__SPEICHER {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__BILANZ_M2__SPEICHER", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__BILANZ_M2__TRANSMISSION {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__BILANZ_M2__TRANSMISSION", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__BILANZ__HEIZWAERME {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__BILANZ__HEIZWAERME", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__BILANZ__INTERN {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__BILANZ__INTERN", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__BILANZ__KUEHLUNG {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__BILANZ__KUEHLUNG", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__BILANZ__LUEFTUNG {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__BILANZ__LUEFTUNG", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__BILANZ__NACHTAUSKUEHLUNG {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__BILANZ__NACHTAUSKUEHLUNG", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__BILANZ__SOLAR {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__BILANZ__SOLAR", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__BILANZ__SPEICHER {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__BILANZ__SPEICHER", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__BILANZ__TRANSMISSION {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__BILANZ__TRANSMISSION", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__BILANZ__VORHANDEN {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__BILANZ__VORHANDEN", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__BILANZ__ZEILEN {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__BILANZ__ZEILEN", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__ERGEBNIS__AUFHEIZART {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__ERGEBNIS__AUFHEIZART", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__ERGEBNIS__AUFHEIZHINWEISE {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__ERGEBNIS__AUFHEIZHINWEISE", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__ERGEBNIS__AUFHEIZLEISTUNG {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__ERGEBNIS__AUFHEIZLEISTUNG", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__ERGEBNIS__AUFHEIZQUELLE {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__ERGEBNIS__AUFHEIZQUELLE", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__ERGEBNIS__AUFHEIZSTUNDEN {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__ERGEBNIS__AUFHEIZSTUNDEN", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__ERGEBNIS__AUFHEIZTAGE {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__ERGEBNIS__AUFHEIZTAGE", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__ERGEBNIS__AUFHEIZTAGE_BEGRENZT {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__ERGEBNIS__AUFHEIZTAGE_BEGRENZT", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__ERGEBNIS__AUFHEIZTAGE_UNERREICHBAR {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__ERGEBNIS__AUFHEIZTAGE_UNERREICHBAR", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__ERGEBNIS__AUFHEIZZEIT {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__ERGEBNIS__AUFHEIZZEIT", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__ERGEBNIS__AUFHEIZZEIT_BEMESSEN {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__ERGEBNIS__AUFHEIZZEIT_BEMESSEN", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__ERGEBNIS__AUFHEIZZEIT_LAENGSTE {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__ERGEBNIS__AUFHEIZZEIT_LAENGSTE", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__ERGEBNIS__AUFHEIZZEIT_MANUELL {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__ERGEBNIS__AUFHEIZZEIT_MANUELL", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__ERGEBNIS__AUFHEIZZUSCHLAG {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__ERGEBNIS__AUFHEIZZUSCHLAG", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__ERGEBNIS__AUFHEIZZUSTAND {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__ERGEBNIS__AUFHEIZZUSTAND", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__ERGEBNIS__AUFHEIZ_AUSSENTEMPERATUR {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__ERGEBNIS__AUFHEIZ_AUSSENTEMPERATUR", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__ERGEBNIS__AUFSCHLAG_VERWENDET {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__ERGEBNIS__AUFSCHLAG_VERWENDET", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__ERGEBNIS__AUSLEGUNGSGROESSE {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__ERGEBNIS__AUSLEGUNGSGROESSE", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__ERGEBNIS__AUSLEGUNGSHEIZLAST {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__ERGEBNIS__AUSLEGUNGSHEIZLAST", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__ERGEBNIS__HEIZWAERME {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__ERGEBNIS__HEIZWAERME", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__ERGEBNIS__KAPPUNGSSTUNDEN {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__ERGEBNIS__KAPPUNGSSTUNDEN", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__ERGEBNIS__KUEHLENERGIE {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__ERGEBNIS__KUEHLENERGIE", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__ERGEBNIS__KUEHLSTUNDEN {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__ERGEBNIS__KUEHLSTUNDEN", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__ERGEBNIS__NACHTAUSKUEHLSTUNDEN {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__ERGEBNIS__NACHTAUSKUEHLSTUNDEN", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__ERGEBNIS__RAUMTEMPERATUR {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__ERGEBNIS__RAUMTEMPERATUR", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__ERGEBNIS__RECHENWEG {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__ERGEBNIS__RECHENWEG", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__ERGEBNIS__SOMMERLUEFTUNGSSTUNDEN {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__ERGEBNIS__SOMMERLUEFTUNGSSTUNDEN", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__ERGEBNIS__SPITZE {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__ERGEBNIS__SPITZE", resourceCulture);
            }
        }
        
        public static string VF_GEBAEUDE__ERGEBNIS__SPITZE_95 {
            get {
                return ResourceManager.GetString("VF_GEBAEUDE__ERGEBNIS__SPITZE_95", resourceCulture);
            }
        }
    }
}
