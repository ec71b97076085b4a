namespace WindowsFormsApplication1.MyResource {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen lokalisierter Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde automatisch von der StronglyTypedResourceBuilder-Klasse
    // mit Hilfe eines Tools wie ResGen oder Visual Studio automatisch generiert.
    // Um Änderungen hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder erstellen Sie Ihr VS-Projekt neu.
    public partial class Resource {
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die AUSL_UNBEKANNT ähnelt.
        /// </summary>
        public static string AUSL_UNBEKANNT {
            get {
                return ResourceManager.GetString("AUSL_UNBEKANNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bearbeiten... ähnelt.
        /// </summary>
        public static string AUSWAHL_BTN_BEARBEITEN {
            get {
                return ResourceManager.GetString("AUSWAHL_BTN_BEARBEITEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Katalog-Datei im Editor öffnen ähnelt.
        /// </summary>
        public static string AUSWAHL_BTN_BEARBEITEN_KATALOG_HINWEIS {
            get {
                return ResourceManager.GetString("AUSWAHL_BTN_BEARBEITEN_KATALOG_HINWEIS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Projekt-Datei im Editor öffnen ähnelt.
        /// </summary>
        public static string AUSWAHL_BTN_BEARBEITEN_PROJEKT_HINWEIS {
            get {
                return ResourceManager.GetString("AUSWAHL_BTN_BEARBEITEN_PROJEKT_HINWEIS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Markierten Satz löschen ähnelt.
        /// </summary>
        public static string AUSWAHL_BTN_ENTFERNEN {
            get {
                return ResourceManager.GetString("AUSWAHL_BTN_ENTFERNEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Den Eintrag der ausgewachsenen Zeile aus der aktuellen
        ///Spalte löschen (Satz nicht mitlöschen) ähnelt.
        /// </summary>
        public static string AUSWAHL_BTN_ENTFERNEN_HINWEIS {
            get {
                return ResourceManager.GetString("AUSWAHL_BTN_ENTFERNEN_HINWEIS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Leeren Eintrag... ähnelt.
        /// </summary>
        public static string AUSWAHL_BTN_NEU {
            get {
                return ResourceManager.GetString("AUSWAHL_BTN_NEU", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Übernehmen ähnelt.
        /// </summary>
        public static string AUSWAHL_BTN_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("AUSWAHL_BTN_UEBERNEHMEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Markierten Verbindungssatz übernehmen ähnelt.
        /// </summary>
        public static string AUSWAHL_BTN_UEBERNEHMEN_HINWEIS {
            get {
                return ResourceManager.GetString("AUSWAHL_BTN_UEBERNEHMEN_HINWEIS", resourceCulture);
            }
        }
        
        public static string AUSWAHL_BTN_VERGLEICHEN {
            get {
                return ResourceManager.GetString("AUSWAHL_BTN_VERGLEICHEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Markierungen  (Projekt-Satz | Katalog-Satz)  vergleichen ähnelt.
        /// </summary>
        public static string AUSWAHL_BTN_VERGLEICHEN_HINWEIS {
            get {
                return ResourceManager.GetString("AUSWAHL_BTN_VERGLEICHEN_HINWEIS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gewählten Satz ~~0~~ wirklich löschen? ähnelt.
        /// </summary>
        public static string AUSWAHL_FRAGE_LOESCHEN_N {
            get {
                return ResourceManager.GetString("AUSWAHL_FRAGE_LOESCHEN_N", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die angezeigten Sätze wählen: jeweils einen Projekt-Satz (obere Zeile; oben, mit Schatten) und einen Katalog-Satz (untere Zeile; unten, ohne Schatten) per Doppelklick auf einen blauen Eintrag markieren. Dann diese mit dem Button Vergleichen paarweise gegenüberstellen. ähnelt.
        /// </summary>
        public static string AUSWAHL_FUSS_SAETZE {
            get {
                return ResourceManager.GetString("AUSWAHL_FUSS_SAETZE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die   Pfeile: die ausgewählten Zeilen verschieben: ähnelt.
        /// </summary>
        public static string AUSWAHL_GRP_PFEILE {
            get {
                return ResourceManager.GetString("AUSWAHL_GRP_PFEILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Katalog: ähnelt.
        /// </summary>
        public static string AUSWAHL_MARKE_KATALOG {
            get {
                return ResourceManager.GetString("AUSWAHL_MARKE_KATALOG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Katalog-Satz ähnelt.
        /// </summary>
        public static string AUSWAHL_MARKE_KATALOGSATZ {
            get {
                return ResourceManager.GetString("AUSWAHL_MARKE_KATALOGSATZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Excel-Katalog ähnelt.
        /// </summary>
        public static string AUSWAHL_MARKE_KATALOG_HINWEIS {
            get {
                return ResourceManager.GetString("AUSWAHL_MARKE_KATALOG_HINWEIS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Projekt: ähnelt.
        /// </summary>
        public static string AUSWAHL_MARKE_PROJEKT {
            get {
                return ResourceManager.GetString("AUSWAHL_MARKE_PROJEKT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Projekt-Satz ähnelt.
        /// </summary>
        public static string AUSWAHL_MARKE_PROJEKTSATZ {
            get {
                return ResourceManager.GetString("AUSWAHL_MARKE_PROJEKTSATZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Satz ähnelt.
        /// </summary>
        public static string AUSWAHL_MARKE_SATZ {
            get {
                return ResourceManager.GetString("AUSWAHL_MARKE_SATZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Markierten Verbindungssatz ansehen ähnelt.
        /// </summary>
        public static string AUSWAHL_SATZ_ANSEHEN_HINWEIS {
            get {
                return ResourceManager.GetString("AUSWAHL_SATZ_ANSEHEN_HINWEIS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bearbeiten ähnelt.
        /// </summary>
        public static string AUSWAHL_SATZ_BEARBEITEN {
            get {
                return ResourceManager.GetString("AUSWAHL_SATZ_BEARBEITEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Markierten Verbindungssatz bearbeiten ähnelt.
        /// </summary>
        public static string AUSWAHL_SATZ_BEARBEITEN_HINWEIS {
            get {
                return ResourceManager.GetString("AUSWAHL_SATZ_BEARBEITEN_HINWEIS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Satzdetails [~~0~~] ähnelt.
        /// </summary>
        public static string AUSWAHL_SATZ_DETAILS {
            get {
                return ResourceManager.GetString("AUSWAHL_SATZ_DETAILS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hinweis ähnelt.
        /// </summary>
        public static string AUSWAHL_SATZ_HINWEIS {
            get {
                return ResourceManager.GetString("AUSWAHL_SATZ_HINWEIS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Knöpfe ähnelt.
        /// </summary>
        public static string AUSWAHL_SATZ_KNOEPFE {
            get {
                return ResourceManager.GetString("AUSWAHL_SATZ_KNOEPFE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Satz ohne sichtbare Eigenschaften ähnelt.
        /// </summary>
        public static string AUSWAHL_SATZ_LEER {
            get {
                return ResourceManager.GetString("AUSWAHL_SATZ_LEER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die NUR LESEN ähnelt.
        /// </summary>
        public static string AUSWAHL_SATZ_NUR_LESEN {
            get {
                return ResourceManager.GetString("AUSWAHL_SATZ_NUR_LESEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vergrößern ähnelt.
        /// </summary>
        public static string AUSWAHL_SATZ_VERGROESSERN {
            get {
                return ResourceManager.GetString("AUSWAHL_SATZ_VERGROESSERN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das Fenster mit der Satzschablone oben darin (das Eigentliche) und den Zusammenfassungen unten (paarweise zum Vergleich) vergrößern. ähnelt.
        /// </summary>
        public static string AUSWAHL_SATZ_VERGROESSERN_HINWEIS {
            get {
                return ResourceManager.GetString("AUSWAHL_SATZ_VERGROESSERN_HINWEIS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zusammenfassung ähnelt.
        /// </summary>
        public static string AUSWAHL_SATZ_ZUSAMMENFASSUNG {
            get {
                return ResourceManager.GetString("AUSWAHL_SATZ_ZUSAMMENFASSUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sperrmarken: ähnelt.
        /// </summary>
        public static string AUSWAHL_SPERRE_KATALOGSATZ {
            get {
                return ResourceManager.GetString("AUSWAHL_SPERRE_KATALOGSATZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die  ähnelt.
        /// </summary>
        public static string AUSWAHL_TRENNER {
            get {
                return ResourceManager.GetString("AUSWAHL_TRENNER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die vor dem Vergleich in die 2. Zeile setzen; ihre Marken tauschen ähnelt.
        /// </summary>
        public static string AUSWAHL_TRENNER_HINWEIS {
            get {
                return ResourceManager.GetString("AUSWAHL_TRENNER_HINWEIS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die 50% der jeweils größten Anzahl  ähnelt.
        /// </summary>
        public static string AUSWAHL_VERGLEICH_GRENZE {
            get {
                return ResourceManager.GetString("AUSWAHL_VERGLEICH_GRENZE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die in der Herkunft des Katalogs gefundenen Eigenschaften in der gemeinsamen Zusammenfassung markieren; sonst diejenigen in der Herkunft des Projekts. ähnelt.
        /// </summary>
        public static string AUSWAHL_VERGLEICH_HERKUNFT_KATALOG {
            get {
                return ResourceManager.GetString("AUSWAHL_VERGLEICH_HERKUNFT_KATALOG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die in der Herkunft des Projekts gefundenen Eigenschaften in der gemeinsamen Zusammenfassung markieren; sonst diejenigen in der Herkunft des Katalogs. ähnelt.
        /// </summary>
        public static string AUSWAHL_VERGLEICH_HERKUNFT_PROJEKT {
            get {
                return ResourceManager.GetString("AUSWAHL_VERGLEICH_HERKUNFT_PROJEKT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Eigenschaften aus Satzschablonen kopieren, die Die angezeigten Sätze wählen: jeweils einen Projekt-Satz (obere Zeile; oben, mit Schatten) und einen Katalog-Satz (untere Zeile; unten, ohne Schatten) per Doppelklick auf einen roten Eintrag kopieren; den in dieser Zeile als Satzschablone markieren. Dann diese mit dem Button Vergleichen paarweise gegenüberstellen. ähnelt.
        /// </summary>
        public static string AUSWAHL_VERGLEICH_HINWEIS {
            get {
                return ResourceManager.GetString("AUSWAHL_VERGLEICH_HINWEIS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zum Vergleich je zwei zusammengehörige Sätze markieren  ähnelt.
        /// </summary>
        public static string AUSWAHL_VERGLEICH_PAAR_HINWEIS {
            get {
                return ResourceManager.GetString("AUSWAHL_VERGLEICH_PAAR_HINWEIS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Eigenschaften aus Satzschablonen kopieren  ähnelt.
        /// </summary>
        public static string AUSWAHL_VERGLEICH_SPERRE {
            get {
                return ResourceManager.GetString("AUSWAHL_VERGLEICH_SPERRE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Allen Sätzen wählen ähnelt.
        /// </summary>
        public static string AUSWAHL_WAHL_ALLE {
            get {
                return ResourceManager.GetString("AUSWAHL_WAHL_ALLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nummer wählen ähnelt.
        /// </summary>
        public static string AUSWAHL_WAHL_ZAHL {
            get {
                return ResourceManager.GetString("AUSWAHL_WAHL_ZAHL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verborgene Sätze in die Auswahl mit einbeziehen ähnelt.
        /// </summary>
        public static string AUSWAHL_WAHL_ZAHL_VERBORGEN {
            get {
                return ResourceManager.GetString("AUSWAHL_WAHL_ZAHL_VERBORGEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeile wählen ähnelt.
        /// </summary>
        public static string AUSWAHL_WAHL_ZEILE {
            get {
                return ResourceManager.GetString("AUSWAHL_WAHL_ZEILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeile in die aktuelle Spalte eintragen? ähnelt.
        /// </summary>
        public static string AUSWAHL_ZEILE_BEARBEITEN {
            get {
                return ResourceManager.GetString("AUSWAHL_ZEILE_BEARBEITEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die albedo ähnelt.
        /// </summary>
        public static string AUSWAHL_ZF_ALBEDO {
            get {
                return ResourceManager.GetString("AUSWAHL_ZF_ALBEDO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die AnzahlInGebaeude ähnelt.
        /// </summary>
        public static string AUSWAHL_ZF_ANZAHL {
            get {
                return ResourceManager.GetString("AUSWAHL_ZF_ANZAHL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die AusrichtungAktiveFlaecheAnlage ähnelt.
        /// </summary>
        public static string AUSWAHL_ZF_AUSRICHTUNG {
            get {
                return ResourceManager.GetString("AUSWAHL_ZF_AUSRICHTUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Betriebszeit ähnelt.
        /// </summary>
        public static string AUSWAHL_ZF_BETRIEB {
            get {
                return ResourceManager.GetString("AUSWAHL_ZF_BETRIEB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Betriebsart ähnelt.
        /// </summary>
        public static string AUSWAHL_ZF_BETRIEBSART {
            get {
                return ResourceManager.GetString("AUSWAHL_ZF_BETRIEBSART", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Brennstoff ähnelt.
        /// </summary>
        public static string AUSWAHL_ZF_BRENNSTOFF {
            get {
                return ResourceManager.GetString("AUSWAHL_ZF_BRENNSTOFF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BrennwertBezogen ähnelt.
        /// </summary>
        public static string AUSWAHL_ZF_BRENNWERT {
            get {
                return ResourceManager.GetString("AUSWAHL_ZF_BRENNWERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Formel ähnelt.
        /// </summary>
        public static string AUSWAHL_ZF_ERTRAGSMODELL {
            get {
                return ResourceManager.GetString("AUSWAHL_ZF_ERTRAGSMODELL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die €/TWh ähnelt.
        /// </summary>
        public static string AUSWAHL_ZF_EURO {
            get {
                return ResourceManager.GetString("AUSWAHL_ZF_EURO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die €/a ähnelt.
        /// </summary>
        public static string AUSWAHL_ZF_EURO_JAHR {
            get {
                return ResourceManager.GetString("AUSWAHL_ZF_EURO_JAHR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fläche ähnelt.
        /// </summary>
        public static string AUSWAHL_ZF_FLAECHE {
            get {
                return ResourceManager.GetString("AUSWAHL_ZF_FLAECHE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Grenzleistung ähnelt.
        /// </summary>
        public static string AUSWAHL_ZF_GRENZLEISTUNG {
            get {
                return ResourceManager.GetString("AUSWAHL_ZF_GRENZLEISTUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kosten ähnelt.
        /// </summary>
        public static string AUSWAHL_ZF_INVEST {
            get {
                return ResourceManager.GetString("AUSWAHL_ZF_INVEST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kapazität ähnelt.
        /// </summary>
        public static string AUSWAHL_ZF_KAPAZITAET {
            get {
                return ResourceManager.GetString("AUSWAHL_ZF_KAPAZITAET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kühlbetrieb ähnelt.
        /// </summary>
        public static string AUSWAHL_ZF_KUEHLBETRIEB {
            get {
                return ResourceManager.GetString("AUSWAHL_ZF_KUEHLBETRIEB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Leistung ähnelt.
        /// </summary>
        public static string AUSWAHL_ZF_LEISTUNG {
            get {
                return ResourceManager.GetString("AUSWAHL_ZF_LEISTUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die LeistungGesamt ähnelt.
        /// </summary>
        public static string AUSWAHL_ZF_LEISTUNG_GESAMT {
            get {
                return ResourceManager.GetString("AUSWAHL_ZF_LEISTUNG_GESAMT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Quelle ähnelt.
        /// </summary>
        public static string AUSWAHL_ZF_QUELLE {
            get {
                return ResourceManager.GetString("AUSWAHL_ZF_QUELLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Grenzschwellen ähnelt.
        /// </summary>
        public static string AUSWAHL_ZF_SCHWELLEN {
            get {
                return ResourceManager.GetString("AUSWAHL_ZF_SCHWELLEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die senkrecht ähnelt.
        /// </summary>
        public static string AUSWAHL_ZF_SENKEN {
            get {
                return ResourceManager.GetString("AUSWAHL_ZF_SENKEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die horizontal ähnelt.
        /// </summary>
        public static string AUSWAHL_ZF_SOLARKREIS {
            get {
                return ResourceManager.GetString("AUSWAHL_ZF_SOLARKREIS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mitarbeiter ähnelt.
        /// </summary>
        public static string AUSWAHL_ZF_TRAEGER {
            get {
                return ResourceManager.GetString("AUSWAHL_ZF_TRAEGER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VerwendungBedarfs ähnelt.
        /// </summary>
        public static string AUSWAHL_ZF_VERWENDUNG {
            get {
                return ResourceManager.GetString("AUSWAHL_ZF_VERWENDUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Größe ähnelt.
        /// </summary>
        public static string AUSWAHL_ZF_VOLUMEN {
            get {
                return ResourceManager.GetString("AUSWAHL_ZF_VOLUMEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vorlauf_Rücklauf ähnelt.
        /// </summary>
        public static string AUSWAHL_ZF_VORLAUF_RUECKLAUF {
            get {
                return ResourceManager.GetString("AUSWAHL_ZF_VORLAUF_RUECKLAUF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aendern ähnelt.
        /// </summary>
        public static string BADM_BTN_AENDERN_BRAUCHWASSER {
            get {
                return ResourceManager.GetString("BADM_BTN_AENDERN_BRAUCHWASSER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aendern ähnelt.
        /// </summary>
        public static string BADM_BTN_AENDERN_KAELTE {
            get {
                return ResourceManager.GetString("BADM_BTN_AENDERN_KAELTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aendern ähnelt.
        /// </summary>
        public static string BADM_BTN_AENDERN_PROZESS {
            get {
                return ResourceManager.GetString("BADM_BTN_AENDERN_PROZESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aendern ähnelt.
        /// </summary>
        public static string BADM_BTN_AENDERN_STROM {
            get {
                return ResourceManager.GetString("BADM_BTN_AENDERN_STROM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beenden ähnelt.
        /// </summary>
        public static string BADM_BTN_BEENDEN {
            get {
                return ResourceManager.GetString("BADM_BTN_BEENDEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Graf. ähnelt.
        /// </summary>
        public static string BADM_BTN_GRAFIK {
            get {
                return ResourceManager.GetString("BADM_BTN_GRAFIK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Loeschen ähnelt.
        /// </summary>
        public static string BADM_BTN_LOESCHEN_BRAUCHWASSER {
            get {
                return ResourceManager.GetString("BADM_BTN_LOESCHEN_BRAUCHWASSER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Loeschen ähnelt.
        /// </summary>
        public static string BADM_BTN_LOESCHEN_KAELTE {
            get {
                return ResourceManager.GetString("BADM_BTN_LOESCHEN_KAELTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Loeschen ähnelt.
        /// </summary>
        public static string BADM_BTN_LOESCHEN_PROZESS {
            get {
                return ResourceManager.GetString("BADM_BTN_LOESCHEN_PROZESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Loeschen ähnelt.
        /// </summary>
        public static string BADM_BTN_LOESCHEN_STROM {
            get {
                return ResourceManager.GetString("BADM_BTN_LOESCHEN_STROM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neu ähnelt.
        /// </summary>
        public static string BADM_BTN_NEU_BRAUCHWASSER {
            get {
                return ResourceManager.GetString("BADM_BTN_NEU_BRAUCHWASSER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neu ähnelt.
        /// </summary>
        public static string BADM_BTN_NEU_KAELTE {
            get {
                return ResourceManager.GetString("BADM_BTN_NEU_KAELTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neu ähnelt.
        /// </summary>
        public static string BADM_BTN_NEU_PROZESS {
            get {
                return ResourceManager.GetString("BADM_BTN_NEU_PROZESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neu ähnelt.
        /// </summary>
        public static string BADM_BTN_NEU_STROM {
            get {
                return ResourceManager.GetString("BADM_BTN_NEU_STROM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typen ähnelt.
        /// </summary>
        public static string BADM_BTN_TYP_BRAUCHWASSER {
            get {
                return ResourceManager.GetString("BADM_BTN_TYP_BRAUCHWASSER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typen ähnelt.
        /// </summary>
        public static string BADM_BTN_TYP_KAELTE {
            get {
                return ResourceManager.GetString("BADM_BTN_TYP_KAELTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typen ähnelt.
        /// </summary>
        public static string BADM_BTN_TYP_PROZESS {
            get {
                return ResourceManager.GetString("BADM_BTN_TYP_PROZESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typen ähnelt.
        /// </summary>
        public static string BADM_BTN_TYP_STROM {
            get {
                return ResourceManager.GetString("BADM_BTN_TYP_STROM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die kWh/a ähnelt.
        /// </summary>
        public static string BADM_EINHEIT_STROM {
            get {
                return ResourceManager.GetString("BADM_EINHEIT_STROM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MWh/a ähnelt.
        /// </summary>
        public static string BADM_EINHEIT_WAERME {
            get {
                return ResourceManager.GetString("BADM_EINHEIT_WAERME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beschreibung ähnelt.
        /// </summary>
        public static string BADM_LBL_BESCHREIBUNG {
            get {
                return ResourceManager.GetString("BADM_LBL_BESCHREIBUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Jahressumme ähnelt.
        /// </summary>
        public static string BADM_LBL_JAHRESSUMME_BRAUCHWASSER {
            get {
                return ResourceManager.GetString("BADM_LBL_JAHRESSUMME_BRAUCHWASSER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Jahressumme ähnelt.
        /// </summary>
        public static string BADM_LBL_JAHRESSUMME_KAELTE {
            get {
                return ResourceManager.GetString("BADM_LBL_JAHRESSUMME_KAELTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Jahressumme ähnelt.
        /// </summary>
        public static string BADM_LBL_JAHRESSUMME_PROZESS {
            get {
                return ResourceManager.GetString("BADM_LBL_JAHRESSUMME_PROZESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Jahressumme ähnelt.
        /// </summary>
        public static string BADM_LBL_JAHRESSUMME_STROM {
            get {
                return ResourceManager.GetString("BADM_LBL_JAHRESSUMME_STROM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wärmebedarfe im Katalog: ähnelt.
        /// </summary>
        public static string BADM_LBL_KATALOG_BRAUCHWASSER {
            get {
                return ResourceManager.GetString("BADM_LBL_KATALOG_BRAUCHWASSER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die KaelteBedarfe im Katalog: ähnelt.
        /// </summary>
        public static string BADM_LBL_KATALOG_KAELTE {
            get {
                return ResourceManager.GetString("BADM_LBL_KATALOG_KAELTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ProzessBedarfe im Katalog: ähnelt.
        /// </summary>
        public static string BADM_LBL_KATALOG_PROZESS {
            get {
                return ResourceManager.GetString("BADM_LBL_KATALOG_PROZESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die StromBedarfe im Katalog: ähnelt.
        /// </summary>
        public static string BADM_LBL_KATALOG_STROM {
            get {
                return ResourceManager.GetString("BADM_LBL_KATALOG_STROM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Name ähnelt.
        /// </summary>
        public static string BADM_LBL_NAME {
            get {
                return ResourceManager.GetString("BADM_LBL_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typ ähnelt.
        /// </summary>
        public static string BADM_LBL_TYP {
            get {
                return ResourceManager.GetString("BADM_LBL_TYP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ~~0~~ gelöscht ähnelt.
        /// </summary>
        public static string BADM_MSG_GELOESCHT {
            get {
                return ResourceManager.GetString("BADM_MSG_GELOESCHT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine Bedarfswahl. ähnelt.
        /// </summary>
        public static string BADM_MSG_KEINE_WAHL_BRAUCHWASSER {
            get {
                return ResourceManager.GetString("BADM_MSG_KEINE_WAHL_BRAUCHWASSER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine Bedarfswahl. ähnelt.
        /// </summary>
        public static string BADM_MSG_KEINE_WAHL_KAELTE {
            get {
                return ResourceManager.GetString("BADM_MSG_KEINE_WAHL_KAELTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine Bedarfswahl. ähnelt.
        /// </summary>
        public static string BADM_MSG_KEINE_WAHL_PROZESS {
            get {
                return ResourceManager.GetString("BADM_MSG_KEINE_WAHL_PROZESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine Bedarfswahl. ähnelt.
        /// </summary>
        public static string BADM_MSG_KEINE_WAHL_STROM {
            get {
                return ResourceManager.GetString("BADM_MSG_KEINE_WAHL_STROM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Tabelle ist nicht veränderbar ähnelt.
        /// </summary>
        public static string BADM_MSG_LOESCHEN_FEHLER {
            get {
                return ResourceManager.GetString("BADM_MSG_LOESCHEN_FEHLER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die schreibgeschützt ähnelt.
        /// </summary>
        public static string BADM_MSG_SCHREIBGESCHUETZT {
            get {
                return ResourceManager.GetString("BADM_MSG_SCHREIBGESCHUETZT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bedarfswechsel im Projekt ähnelt.
        /// </summary>
        public static string BADM_TITEL_BRAUCHWASSER {
            get {
                return ResourceManager.GetString("BADM_TITEL_BRAUCHWASSER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bedarfswechsel im Projekt ähnelt.
        /// </summary>
        public static string BADM_TITEL_KAELTE {
            get {
                return ResourceManager.GetString("BADM_TITEL_KAELTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bedarfswechsel im Projekt ähnelt.
        /// </summary>
        public static string BADM_TITEL_PROZESS {
            get {
                return ResourceManager.GetString("BADM_TITEL_PROZESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bedarfswechsel im Projekt ähnelt.
        /// </summary>
        public static string BADM_TITEL_STROM {
            get {
                return ResourceManager.GetString("BADM_TITEL_STROM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Name darf nicht leer sein. ähnelt.
        /// </summary>
        public static string BAUSTOFF_MSG_NAME_LEER {
            get {
                return ResourceManager.GetString("BAUSTOFF_MSG_NAME_LEER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Name ~~0~~ ist in diesem ~~1~~ schon vergeben ähnelt.
        /// </summary>
        public static string BAUSTOFF_MSG_NAME_VERGEBEN {
            get {
                return ResourceManager.GetString("BAUSTOFF_MSG_NAME_VERGEBEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Baustoff zur ID ~~0~~ nicht gefunden ähnelt.
        /// </summary>
        public static string BAUSTOFF_MSG_NICHT_GEFUNDEN {
            get {
                return ResourceManager.GetString("BAUSTOFF_MSG_NICHT_GEFUNDEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Baustoff auf Datenträger nicht gespeichert ähnelt.
        /// </summary>
        public static string BAUSTOFF_MSG_NICHT_GESPEICHERT {
            get {
                return ResourceManager.GetString("BAUSTOFF_MSG_NICHT_GESPEICHERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Baustoff schreibgeschützt ähnelt.
        /// </summary>
        public static string BAUSTOFF_MSG_SCHREIBGESCHUETZT {
            get {
                return ResourceManager.GetString("BAUSTOFF_MSG_SCHREIBGESCHUETZT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Text ist zu lang (max. 100 Zeichen) ähnelt.
        /// </summary>
        public static string BAUSTOFF_MSG_TEXT_LANG {
            get {
                return ResourceManager.GetString("BAUSTOFF_MSG_TEXT_LANG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Baustoff wird noch in einem Aufbau ähnelt.
        /// </summary>
        public static string BAUSTOFF_MSG_VERWENDET {
            get {
                return ResourceManager.GetString("BAUSTOFF_MSG_VERWENDET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Zahl muss innerhalb des gültigen Bereichs liegen ähnelt.
        /// </summary>
        public static string BAUSTOFF_MSG_WERT_BAND {
            get {
                return ResourceManager.GetString("BAUSTOFF_MSG_WERT_BAND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fehler im Baustoffkatalog ähnelt.
        /// </summary>
        public static string BAUSTOFF_MSG_ZUORDNUNG_FEHLER {
            get {
                return ResourceManager.GetString("BAUSTOFF_MSG_ZUORDNUNG_FEHLER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Baustoff ~~0~~ wird verwendet ähnelt.
        /// </summary>
        public static string BAUSTOFF_MSG_ZUORDNUNG_NAME {
            get {
                return ResourceManager.GetString("BAUSTOFF_MSG_ZUORDNUNG_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Datei ist defekt. ähnelt.
        /// </summary>
        public static string BAUSTOFF_MSG_ZUORDNUNG_STOFF {
            get {
                return ResourceManager.GetString("BAUSTOFF_MSG_ZUORDNUNG_STOFF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Quellkennung ähnelt.
        /// </summary>
        public static string BAUTEIL_FELD_QUELLKENNUNG {
            get {
                return ResourceManager.GetString("BAUTEIL_FELD_QUELLKENNUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Azimut ähnelt.
        /// </summary>
        public static string BAUTEIL_GROESSE_AZIMUT {
            get {
                return ResourceManager.GetString("BAUTEIL_GROESSE_AZIMUT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neigung ähnelt.
        /// </summary>
        public static string BAUTEIL_GROESSE_NEIGUNG {
            get {
                return ResourceManager.GetString("BAUTEIL_GROESSE_NEIGUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Steuerung ähnelt.
        /// </summary>
        public static string BAUTEIL_GROESSE_STEUERUNG {
            get {
                return ResourceManager.GetString("BAUTEIL_GROESSE_STEUERUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Aufbau wird von ~~0~~ verwendet ähnelt.
        /// </summary>
        public static string BAUTEIL_MSG_AUFBAU_FREMD {
            get {
                return ResourceManager.GetString("BAUTEIL_MSG_AUFBAU_FREMD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Name darf nicht leer sein. ähnelt.
        /// </summary>
        public static string BAUTEIL_MSG_AUFBAU_NAME_LEER {
            get {
                return ResourceManager.GetString("BAUTEIL_MSG_AUFBAU_NAME_LEER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Name ~~0~~ ist in diesem ~~1~~ schon vergeben ähnelt.
        /// </summary>
        public static string BAUTEIL_MSG_AUFBAU_NAME_VERGEBEN {
            get {
                return ResourceManager.GetString("BAUTEIL_MSG_AUFBAU_NAME_VERGEBEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aufbau zur ID ~~0~~ nicht gefunden ähnelt.
        /// </summary>
        public static string BAUTEIL_MSG_AUFBAU_NICHT_GEFUNDEN {
            get {
                return ResourceManager.GetString("BAUTEIL_MSG_AUFBAU_NICHT_GEFUNDEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aufbau auf Datenträger nicht gespeichert ähnelt.
        /// </summary>
        public static string BAUTEIL_MSG_AUFBAU_NICHT_GESPEICHERT {
            get {
                return ResourceManager.GetString("BAUTEIL_MSG_AUFBAU_NICHT_GESPEICHERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aufbau schreibgeschützt ähnelt.
        /// </summary>
        public static string BAUTEIL_MSG_AUFBAU_SCHREIBGESCHUETZT {
            get {
                return ResourceManager.GetString("BAUTEIL_MSG_AUFBAU_SCHREIBGESCHUETZT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Aufbau wird noch in einem Bauteil verwendet ähnelt.
        /// </summary>
        public static string BAUTEIL_MSG_AUFBAU_VERWENDET {
            get {
                return ResourceManager.GetString("BAUTEIL_MSG_AUFBAU_VERWENDET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Azimut fehlt ähnelt.
        /// </summary>
        public static string BAUTEIL_MSG_AZIMUT_FEHLT {
            get {
                return ResourceManager.GetString("BAUTEIL_MSG_AZIMUT_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bauteilart ähnelt.
        /// </summary>
        public static string BAUTEIL_MSG_BAUTEILART {
            get {
                return ResourceManager.GetString("BAUTEIL_MSG_BAUTEILART", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bereich ähnelt.
        /// </summary>
        public static string BAUTEIL_MSG_BEREICH {
            get {
                return ResourceManager.GetString("BAUTEIL_MSG_BEREICH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fensterrand muss zum Bauteil gehören ähnelt.
        /// </summary>
        public static string BAUTEIL_MSG_FENSTER_RAND {
            get {
                return ResourceManager.GetString("BAUTEIL_MSG_FENSTER_RAND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fläche ähnelt.
        /// </summary>
        public static string BAUTEIL_MSG_FLAECHE {
            get {
                return ResourceManager.GetString("BAUTEIL_MSG_FLAECHE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bauteil ~~0~~ wird von ~~1~~ verwendet ähnelt.
        /// </summary>
        public static string BAUTEIL_MSG_FREMD {
            get {
                return ResourceManager.GetString("BAUTEIL_MSG_FREMD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Herkunft ähnelt.
        /// </summary>
        public static string BAUTEIL_MSG_HERKUNFT {
            get {
                return ResourceManager.GetString("BAUTEIL_MSG_HERKUNFT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ID kommt schon im Projekt vor ähnelt.
        /// </summary>
        public static string BAUTEIL_MSG_ID_DOPPELT {
            get {
                return ResourceManager.GetString("BAUTEIL_MSG_ID_DOPPELT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Aufbau hat keine Schichten ähnelt.
        /// </summary>
        public static string BAUTEIL_MSG_KEINE_SCHICHT {
            get {
                return ResourceManager.GetString("BAUTEIL_MSG_KEINE_SCHICHT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Dicke der Luftschicht muss zwischen 50 und 5000 mm liegen ähnelt.
        /// </summary>
        public static string BAUTEIL_MSG_LUFTSCHICHT_DICKE {
            get {
                return ResourceManager.GetString("BAUTEIL_MSG_LUFTSCHICHT_DICKE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Nachbar muss ein Rand sein ähnelt.
        /// </summary>
        public static string BAUTEIL_MSG_NACHBAR_OHNE_RAND {
            get {
                return ResourceManager.GetString("BAUTEIL_MSG_NACHBAR_OHNE_RAND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Name fehlt ähnelt.
        /// </summary>
        public static string BAUTEIL_MSG_NAME_FEHLT {
            get {
                return ResourceManager.GetString("BAUTEIL_MSG_NAME_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Name darf nicht leer sein. ähnelt.
        /// </summary>
        public static string BAUTEIL_MSG_NAME_LEER {
            get {
                return ResourceManager.GetString("BAUTEIL_MSG_NAME_LEER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Randbedingung ähnelt.
        /// </summary>
        public static string BAUTEIL_MSG_RANDBEDINGUNG {
            get {
                return ResourceManager.GetString("BAUTEIL_MSG_RANDBEDINGUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Zone gehört nicht zum Bauteil ähnelt.
        /// </summary>
        public static string BAUTEIL_MSG_RAND_ZONE {
            get {
                return ResourceManager.GetString("BAUTEIL_MSG_RAND_ZONE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reihenfolge wird durch ~~0~~ verwendet ähnelt.
        /// </summary>
        public static string BAUTEIL_MSG_REIHENFOLGE {
            get {
                return ResourceManager.GetString("BAUTEIL_MSG_REIHENFOLGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schichtbaustoff ähnelt.
        /// </summary>
        public static string BAUTEIL_MSG_SCHICHT_BAUSTOFF {
            get {
                return ResourceManager.GetString("BAUTEIL_MSG_SCHICHT_BAUSTOFF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Dicke einer Schicht muss größer als 1 mm sein ähnelt.
        /// </summary>
        public static string BAUTEIL_MSG_SCHICHT_DICKE {
            get {
                return ResourceManager.GetString("BAUTEIL_MSG_SCHICHT_DICKE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dicke der Schicht ~~0~~ muss zwischen ~~1~~ und ~~2~~ liegen ähnelt.
        /// </summary>
        public static string BAUTEIL_MSG_SCHICHT_DICKE_BAND {
            get {
                return ResourceManager.GetString("BAUTEIL_MSG_SCHICHT_DICKE_BAND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Schicht fehlt ähnelt.
        /// </summary>
        public static string BAUTEIL_MSG_SCHICHT_FEHLT {
            get {
                return ResourceManager.GetString("BAUTEIL_MSG_SCHICHT_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Lambda-Wert einer Schicht muss größer als 0,001 sein ähnelt.
        /// </summary>
        public static string BAUTEIL_MSG_SCHICHT_LAMBDA {
            get {
                return ResourceManager.GetString("BAUTEIL_MSG_SCHICHT_LAMBDA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wert der Schicht ~~0~~ muss zwischen ~~1~~ und ~~2~~ liegen ähnelt.
        /// </summary>
        public static string BAUTEIL_MSG_SCHICHT_WERT {
            get {
                return ResourceManager.GetString("BAUTEIL_MSG_SCHICHT_WERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Trennfläche gehört nicht zum Bauteil ähnelt.
        /// </summary>
        public static string BAUTEIL_MSG_TRENNFLAECHE_ZUORDNUNG {
            get {
                return ResourceManager.GetString("BAUTEIL_MSG_TRENNFLAECHE_ZUORDNUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die UWert fehlt ähnelt.
        /// </summary>
        public static string BAUTEIL_MSG_UWERT_FEHLT {
            get {
                return ResourceManager.GetString("BAUTEIL_MSG_UWERT_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wert ähnelt.
        /// </summary>
        public static string BAUTEIL_MSG_WERT {
            get {
                return ResourceManager.GetString("BAUTEIL_MSG_WERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CO2 (g/kWh)… ähnelt.
        /// </summary>
        public static string BB_BTN_CO2 {
            get {
                return ResourceManager.GetString("BB_BTN_CO2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Katalog-Arbeitspreis ab Jahr… ähnelt.
        /// </summary>
        public static string BB_BTN_IN_ARBEITSPREIS {
            get {
                return ResourceManager.GetString("BB_BTN_IN_ARBEITSPREIS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ohne Satzschuß ähnelt.
        /// </summary>
        public static string BB_BTN_KEIN_SATZ {
            get {
                return ResourceManager.GetString("BB_BTN_KEIN_SATZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Jahr… ähnelt.
        /// </summary>
        public static string BB_BTN_REST {
            get {
                return ResourceManager.GetString("BB_BTN_REST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Katalog-Arbeitspreis … ähnelt.
        /// </summary>
        public static string BB_BTN_SATZ_53A {
            get {
                return ResourceManager.GetString("BB_BTN_SATZ_53A", resourceCulture);
            }
        }
    }
}
