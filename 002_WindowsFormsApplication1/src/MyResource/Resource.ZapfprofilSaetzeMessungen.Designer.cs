namespace WindowsFormsApplication1.MyResource {
    using System;
    
    
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    public partial class Resource {
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) doppelt • {0} gehört zu mehreren Angaben. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_KATALOGIMPORT_ID_DOPPELT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_KATALOGIMPORT_ID_DOPPELT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) fehlt • in Zeile {0} fehlt ein Pflichtwert. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_KATALOGIMPORT_ID_FEHLT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_KATALOGIMPORT_ID_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) Kat-Dat-Kategorien ohne zugehörige Tabelle: {0} Tagesgang-Kategorien: {1} Tagestypen mit unbekannter Kategorie: {2} (Zapfregeln auf diese Kategorie greifen) • Kategorien ohne zugehörige Tabelle ähnelt.
        /// </summary>
        public static string ZPG_SATZ_KATALOGIMPORT_KATEGORIEN_OHNE_TABELLE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_KATALOGIMPORT_KATEGORIEN_OHNE_TABELLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) Kat-Dat-Kategorien nicht im Prognosemodell: {0} Tagesgang-Kategorien: {1} Tagestypen mit unbekannter Kategorie: {2} (Kennzahlen derselben Kategorie unterscheiden sich nur im Gebäude) • Kategorien im Prognosemodell übergangen ähnelt.
        /// </summary>
        public static string ZPG_SATZ_KATALOGIMPORT_KATEGORIEN_UEBERGANGEN {
            get {
                return ResourceManager.GetString("ZPG_SATZ_KATALOGIMPORT_KATEGORIEN_UEBERGANGEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) Kategorie: {0} Katalogdatei: {1} im Vorgabedatensatz: • Angabe im Vorgabedatensatz: ähnelt.
        /// </summary>
        public static string ZPG_SATZ_KATALOGIMPORT_KATEGORIE_ANGABE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_KATALOGIMPORT_KATEGORIE_ANGABE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) • keine Datei ähnelt.
        /// </summary>
        public static string ZPG_SATZ_KATALOGIMPORT_KEINE_DATEI {
            get {
                return ResourceManager.GetString("ZPG_SATZ_KATALOGIMPORT_KEINE_DATEI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) Vorgabedatensatz ist Kat-Dat Version {0} (neuere Entwicklung als Katalog) Katalogdatei: {1} Vorgabedatensatz: Alle Kennzahlenämler des Vorgabedatensatzes ablegen? • neue Kennzahlenämler-Version ähnelt.
        /// </summary>
        public static string ZPG_SATZ_KATALOGIMPORT_NEUE_VERSION {
            get {
                return ResourceManager.GetString("ZPG_SATZ_KATALOGIMPORT_NEUE_VERSION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) Kat-Dat Version {0} wird übergangen Datensatz ohne Versionsangabe: {0} Tagestypen: {1} (Teil: {2}) Raster: {3} Katalogdatei: {4} • Datensatz ohne Katalog-Version ähnelt.
        /// </summary>
        public static string ZPG_SATZ_KATALOGIMPORT_OHNE_KATALOGVERSION {
            get {
                return ResourceManager.GetString("ZPG_SATZ_KATALOGIMPORT_OHNE_KATALOGVERSION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) Katalog {0} enthält keinen Vorgabedatensatz Kat-Dat Version {0} wird übergangen Tagestypen: Raster: Katalogdatei: {1} • Katalog enthält keinen Vorgabedatensatz ähnelt.
        /// </summary>
        public static string ZPG_SATZ_KATALOGIMPORT_OHNE_VORGABESATZ {
            get {
                return ResourceManager.GetString("ZPG_SATZ_KATALOGIMPORT_OHNE_VORGABESATZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) ungültiger Parameterbereich: {0} Katalogdatei: {1} im Vorgabedatensatz: {2} • Parameterbereich ungültig im Vorgabedatensatz: ähnelt.
        /// </summary>
        public static string ZPG_SATZ_KATALOGIMPORT_PARAMETER_BEREICH {
            get {
                return ResourceManager.GetString("ZPG_SATZ_KATALOGIMPORT_PARAMETER_BEREICH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) unerwartete Einheit an Parameter {0} Katalogdatei: {1} im Vorgabedatensatz: {2} • Einheit unerwartet im Vorgabedatensatz: ähnelt.
        /// </summary>
        public static string ZPG_SATZ_KATALOGIMPORT_PARAMETER_EINHEIT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_KATALOGIMPORT_PARAMETER_EINHEIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) doppeltes Ersetzen an Parameter {0} Katalogdatei: {1} im Vorgabedatensatz: {2} • unzulässige Anwendung im Vorgabedatensatz: ähnelt.
        /// </summary>
        public static string ZPG_SATZ_KATALOGIMPORT_PARAMETER_ERSETZT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_KATALOGIMPORT_PARAMETER_ERSETZT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) Parametergang ohne zugehörige Tabelle: {0} Referenzgang für den Parameter: {1} Ziel: {2} verbraucht: • Parametergang ohne Tabelle ähnelt.
        /// </summary>
        public static string ZPG_SATZ_KATALOGIMPORT_PARAMETER_OHNE_TABELLE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_KATALOGIMPORT_PARAMETER_OHNE_TABELLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) unbekannter Parameter: {0} Katalogdatei: {1} im Vorgabedatensatz: {2} • Parameter unbekannt im Vorgabedatensatz: ähnelt.
        /// </summary>
        public static string ZPG_SATZ_KATALOGIMPORT_PARAMETER_UNBEKANNT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_KATALOGIMPORT_PARAMETER_UNBEKANNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) Parametergang des Datensatzes: {0} Datensatz: {1} globaler Katalogdatei: {2} • Parametergang des Datensatzes ähnelt.
        /// </summary>
        public static string ZPG_SATZ_KATALOGIMPORT_PARAMETER_WIRKUNG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_KATALOGIMPORT_PARAMETER_WIRKUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) Pfad unzulässig Katalogdatei: {1} im Vorgabedatensatz: • unzulässiger Dateinamensbezug im Vorgabedatensatz: ähnelt.
        /// </summary>
        public static string ZPG_SATZ_KATALOGIMPORT_PFAD_UNZULAESSIG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_KATALOGIMPORT_PFAD_UNZULAESSIG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) Datensatz ohne zugehörigen KORRAT {0} Gebäude: {1} Tagestyp: {2} • Datensatz ohne zugehörigen KORRAT ähnelt.
        /// </summary>
        public static string ZPG_SATZ_KATALOGIMPORT_PFLICHT_FEHLT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_KATALOGIMPORT_PFLICHT_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) • Zeitraster ähnelt.
        /// </summary>
        public static string ZPG_SATZ_KATALOGIMPORT_RASTER {
            get {
                return ResourceManager.GetString("ZPG_SATZ_KATALOGIMPORT_RASTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) Satz Kat-Dat-Datensatz im Katalog: Katalogdatei: ähnelt.
        /// </summary>
        public static string ZPG_SATZ_KATALOGIMPORT_SATZ_ANGABE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_KATALOGIMPORT_SATZ_ANGABE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) gesamter Produktsatz fehlt • gesamter Datensatz im Produktkatalog fehlt ähnelt.
        /// </summary>
        public static string ZPG_SATZ_KATALOGIMPORT_SATZ_FEHLT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_KATALOGIMPORT_SATZ_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) Datensatz fehlt im gleichen Satz: • Pflichtdatensatz fehlt ähnelt.
        /// </summary>
        public static string ZPG_SATZ_KATALOGIMPORT_SATZ_PFLICHT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_KATALOGIMPORT_SATZ_PFLICHT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) Kat-Dat unvollständig an Datensatz {0} Datensatz:  Einheiten: {0} Produktentwicklung: {1} Auswahlbereich in {2} - {3} (Zapfregeln auf diesen Datensatz greifen) • Kat-Dat unvollständig in Datensatz ähnelt.
        /// </summary>
        public static string ZPG_SATZ_KATALOGIMPORT_SATZ_UNVOLLSTAENDIG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_KATALOGIMPORT_SATZ_UNVOLLSTAENDIG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) doppelte Kennzahl in {0} Tag: {1} Kategorie: {2} Raster: {3} Gebäude: {4} Produktkatalog: {5} • doppelte Kennzahl im Produktkatalog ähnelt.
        /// </summary>
        public static string ZPG_SATZ_KATALOGIMPORT_SPALTE_DOPPELT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_KATALOGIMPORT_SPALTE_DOPPELT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) fehlende Kennzahl in {0} Tag: {1} Kategorie: {2} Raster: {3} Gebäude: {4} Produktkatalog: {5} (Zapfregeln auf diese Kategorie greifen) • fehlende Kennzahl im Produktkatalog ähnelt.
        /// </summary>
        public static string ZPG_SATZ_KATALOGIMPORT_SPALTE_FEHLT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_KATALOGIMPORT_SPALTE_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) unbekannte Kennzahlkopfzeile in {0} Zelle: {1} Produktkatalog: {2} • unbekannter Kennzahlkopf im Produktkatalog ähnelt.
        /// </summary>
        public static string ZPG_SATZ_KATALOGIMPORT_SPALTE_UNBEKANNT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_KATALOGIMPORT_SPALTE_UNBEKANNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) Kat-Dat-Datensatz ohne {0} Produktkatalog:  Datensatz: Gebäude: Teil: Tagestyp: Zapfregeln auf diesen Datensatz greifen • Kat-Dat-Datensatz ohne Kennzahlamt ähnelt.
        /// </summary>
        public static string ZPG_SATZ_KATALOGIMPORT_TABELLEN_FEHLEN {
            get {
                return ResourceManager.GetString("ZPG_SATZ_KATALOGIMPORT_TABELLEN_FEHLEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) Kat-Dat-Tagesgänge ohne zugehörige Tabelle: {0} • Tagesgänge ohne Kennzahlamt-Eintrag ähnelt.
        /// </summary>
        public static string ZPG_SATZ_KATALOGIMPORT_TAGESGAENGE_UEBERGANGEN {
            get {
                return ResourceManager.GetString("ZPG_SATZ_KATALOGIMPORT_TAGESGAENGE_UEBERGANGEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) Tagesgang ohne zugehörige Kat-Dat-Tabelle {0} Tagesgang: {1} verbraucht: • Tagesgang ohne zugehörige Kat-Dat-Tabelle ähnelt.
        /// </summary>
        public static string ZPG_SATZ_KATALOGIMPORT_TAGESGANG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_KATALOGIMPORT_TAGESGANG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) doppelter Tagestyp in {0} Gebäude: {1} Katalogdatei: {2} • doppelter Tagestyp ähnelt.
        /// </summary>
        public static string ZPG_SATZ_KATALOGIMPORT_TAGTYP_DOPPELT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_KATALOGIMPORT_TAGTYP_DOPPELT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) Katalog mit gemischter Version {0} verwendet Kat-Dat Version {0} neuer als {0} • gemischte Katalog-Version ähnelt.
        /// </summary>
        public static string ZPG_SATZ_KATALOGIMPORT_VERSION_GEMISCHT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_KATALOGIMPORT_VERSION_GEMISCHT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) unerwartete Parameter im Vorgabedatensatz: {0} nach der Stadtgruppe: {1} Katalogdatei: {2} • unerwartete Parameter im Vorgabedatensatz ähnelt.
        /// </summary>
        public static string ZPG_SATZ_KATALOGIMPORT_VORGABESATZ_GRUPPE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_KATALOGIMPORT_VORGABESATZ_GRUPPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) fehlende Vorgabewerte für runde Spalte {0} Datensatz: {1} Produkt: {2} globaler Katalogdatei: {3} (Abschläge gegen das initiale Risiko berechnen) • fehlende Vorgabewerte für runde Spalte ähnelt.
        /// </summary>
        public static string ZPG_SATZ_KATALOGIMPORT_WERT_UNGUELTIG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_KATALOGIMPORT_WERT_UNGUELTIG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) ungültige Zahl in {0} Spalte: {1} Wert: {2} Datensatz: {3} Katalogdatei: {4} • ungültige Zahl im Kat-Dat-Datensatz ähnelt.
        /// </summary>
        public static string ZPG_SATZ_KATALOGIMPORT_ZAHL {
            get {
                return ResourceManager.GetString("ZPG_SATZ_KATALOGIMPORT_ZAHL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) • Zapfregeln ähnelt.
        /// </summary>
        public static string ZPG_SATZ_KATALOGIMPORT_ZAPFREGELN {
            get {
                return ResourceManager.GetString("ZPG_SATZ_KATALOGIMPORT_ZAPFREGELN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) Zapfregelliste ohne zugehörige Tabelle: {0} Tagesgang-Kategorien mit undefinierter Zapfregelliste: {1} (Gleichverlauf an Abschnittsgrenzen) Zapfregeln beim Wechsel des Produkttyps: {2} (jeweils Start am Folgetag mit Gleichverlauf ab der anderen Zapfregelliste) • Zapfregelliste ohne Kⁿorr-Tabelle ähnelt.
        /// </summary>
        public static string ZPG_SATZ_KATALOGIMPORT_ZAPFREGELN_OHNE_TABELLE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_KATALOGIMPORT_ZAPFREGELN_OHNE_TABELLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) überschreitet mit {0} für {1} die obere Toleranzgrenze von {2} in der {0}; ähnelt.
        /// </summary>
        public static string ZPG_SATZ_KATALOGIMPORT_ZU_GROSS {
            get {
                return ResourceManager.GetString("ZPG_SATZ_KATALOGIMPORT_ZU_GROSS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) ungültiger Anteil • Abweichung von 100% ähnelt.
        /// </summary>
        public static string ZPG_SATZ_KATEGORIE_ANTEIL {
            get {
                return ResourceManager.GetString("ZPG_SATZ_KATEGORIE_ANTEIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) • Anteil nicht über null ähnelt.
        /// </summary>
        public static string ZPG_SATZ_KATEGORIE_ANTEIL_NULL {
            get {
                return ResourceManager.GetString("ZPG_SATZ_KATEGORIE_ANTEIL_NULL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) ungültige Parameteranwendung in Tagesgang {0} Kategorie: {1} Anwendung: {2} Gebäude: {3} als • Parameteranwendung im Tagesgang ungültig ähnelt.
        /// </summary>
        public static string ZPG_SATZ_KATEGORIE_DAUER {
            get {
                return ResourceManager.GetString("ZPG_SATZ_KATEGORIE_DAUER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) ungültige Kappung {0} Warnwert: {1} Kappung: {2} Tagesgang / Raster / Produkt: {3} • ungültige Kappung ähnelt.
        /// </summary>
        public static string ZPG_SATZ_KATEGORIE_KAPPUNG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_KATEGORIE_KAPPUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) keine Sensitivitäten über der Schwelle • keine signifikanten Parametersensitivitäten ähnelt.
        /// </summary>
        public static string ZPG_SATZ_KATEGORIE_KEINE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_KATEGORIE_KEINE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) Δ˖° an{0} ähnelt.
        /// </summary>
        public static string ZPG_SATZ_KATEGORIE_MITTEL {
            get {
                return ResourceManager.GetString("ZPG_SATZ_KATEGORIE_MITTEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) Kategorie {0} doppelt:  Tagesgang: • doppelter Name der Tagesgang-Kategorie ähnelt.
        /// </summary>
        public static string ZPG_SATZ_KATEGORIE_NAME_DOPPELT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_KATEGORIE_NAME_DOPPELT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) Tägl. Ganglinienkategorie fehlt {0} Tagesgang: • Name der Tagesgang-Kategorie fehlt ähnelt.
        /// </summary>
        public static string ZPG_SATZ_KATEGORIE_NAME_FEHLT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_KATEGORIE_NAME_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) unzulässige Streuung {0} Warnwert: {1} Streuung von Anteilen: {2} Tagesgang / Raster / Produkt: {3} • unzulässige Streuung ähnelt.
        /// </summary>
        public static string ZPG_SATZ_KATEGORIE_STREUUNG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_KATEGORIE_STREUUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) Summe normierter Parameteranteile im Millitag: Sammelanwendung: {0} Tagesgang: Kategorie: {1} Gebäude: {2} Mill.tag/a: • Summe normierter Parameteranteile im Millitag ähnelt.
        /// </summary>
        public static string ZPG_SATZ_KATEGORIE_SUMME_NORMIERT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_KATEGORIE_SUMME_NORMIERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) ungültige Parameteranwendung in {0} Tagesgang {1} Gebäude {2} Tageszeiger: • Parameteranwendung im Tagesgang ungültig ähnelt.
        /// </summary>
        public static string ZPG_SATZ_KATEGORIE_VOLUMENSTROM {
            get {
                return ResourceManager.GetString("ZPG_SATZ_KATEGORIE_VOLUMENSTROM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) Gang/Einheit {0} hochgerechnet:  • Gang/Einheit hochgerechnet ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSKALIBRIERUNG_HOCHGERECHNET {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSKALIBRIERUNG_HOCHGERECHNET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) Jahresgang und Gang/Einheit {0} hochgerechnet:  • Jahresgang und Gang/Einheit hochgerechnet ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSKALIBRIERUNG_HOCHGERECHNET_JAHRESGANG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSKALIBRIERUNG_HOCHGERECHNET_JAHRESGANG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) keine Bezugsmenge • Kalibrierung ohne Bezugsmenge ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSKALIBRIERUNG_OHNE_BEZUGSMENGE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSKALIBRIERUNG_OHNE_BEZUGSMENGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) keine Bezugsmengen, Jahresganganteil und Tagesganganteile • Kalibrierung ohne Messung ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSKALIBRIERUNG_OHNE_MENGE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSKALIBRIERUNG_OHNE_MENGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) keine Bezugsmenge, Tagesgang und Jahresgang • Kalibrierung ohne Messreihenimport ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSKALIBRIERUNG_OHNE_MESSREIHE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSKALIBRIERUNG_OHNE_MESSREIHE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) keine Bezugsmenge, Tagesgang und 8760 Stundenwerte • Kalibrierung ohne Bezugsmenge ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSKALIBRIERUNG_OHNE_STUNDENWERTE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSKALIBRIERUNG_OHNE_STUNDENWERTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) Tagesgangsverteilung fehlt • Kalibrierung ohne Tagesgang ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSKALIBRIERUNG_OHNE_TAGESGANG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSKALIBRIERUNG_OHNE_TAGESGANG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) Messreihe kürzer als {0} ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSKALIBRIERUNG_REIHE_ZU_KURZ {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSKALIBRIERUNG_REIHE_ZU_KURZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) •Tagestyp fehlt ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSKALIBRIERUNG_TAGTYP_FEHLT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSKALIBRIERUNG_TAGTYP_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) Ist-Wochentag fehlt • Ist-Wochentag fehlt ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSKALIBRIERUNG_WOCHENTAG_FEHLT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSKALIBRIERUNG_WOCHENTAG_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) ungültiger Beginn der ersten Lesung • nicht eingelesen ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSREIHENIMPORT_BEGINN_UNGUELTIG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSREIHENIMPORT_BEGINN_UNGUELTIG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) {0} Messreihe ersetzt:  • Messreihenimport mit Überschreibung ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSREIHENIMPORT_ERSETZT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSREIHENIMPORT_ERSETZT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) fehlgeschlagen: {0} ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSREIHENIMPORT_FEHLGESCHLAGEN {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSREIHENIMPORT_FEHLGESCHLAGEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) nicht gefunden:  • Importdatei fehlt ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSREIHENIMPORT_NICHT_GEFUNDEN {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSREIHENIMPORT_NICHT_GEFUNDEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) nur Nullwerte • Messreihe nur mit Null-Werten ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSREIHENIMPORT_NULLLAEUFE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSREIHENIMPORT_NULLLAEUFE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) ohne Einleseprodukt:  • Einlesung verworfen ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSREIHENIMPORT_OHNE_REIHE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSREIHENIMPORT_OHNE_REIHE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) ohne aktiven Entwurf:  • Kein aktiver Entwurf ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSREIHENIMPORT_PROJEKT_FEHLT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSREIHENIMPORT_PROJEKT_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) Messreihenimport ohne Messreihen-Tabelle:  • kein gelesener Messreihen-Blatt ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSREIHENIMPORT_TABELLE_FEHLT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSREIHENIMPORT_TABELLE_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) Lücke in der Folge der Zeilenindizes • Lücke in der Folge der Zeilenindex-Zahlen ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSREIHENIMPORT_ZEILENINDEX_LUECKE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSREIHENIMPORT_ZEILENINDEX_LUECKE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) unbekannte Auflösung in Tabelle der Messreihen:  • unbekannte Auflösung in Tabelle der Messreihe ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSREIHE_AUFLOESUNG_UNBEKANNT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSREIHE_AUFLOESUNG_UNBEKANNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messreihenbeginn {0} ist nicht zur vollen Stunde ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSREIHE_BEGINN_NICHT_STUNDE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSREIHE_BEGINN_NICHT_STUNDE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) Datei unlesbar:  • unlesbare Datei eingegeben ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSREIHE_DATEI_UNLESBAR {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSREIHE_DATEI_UNLESBAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) ungültige Bezugsmengeneinheit: • ungültige Bezugsmengen-Einheit in der Messreihe ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSREIHE_EINHEIT_UNBEKANNT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSREIHE_EINHEIT_UNBEKANNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) Zeile mit {0} Feldern {1} Felder in Zeile {2} • unpassende Zeilenbreite in der Messreihe ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSREIHE_FELDZAHL {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSREIHE_FELDZAHL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) keine gültige Zahl • kein gültiger Zahlenwert in der Messreihe ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSREIHE_KEINE_ZAHL {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSREIHE_KEINE_ZAHL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) keine Messreihen-Kopfzeile in Tabelle der Messreihen. • keine Messreihen-Kopfzeile in Tabelle der Messreihen ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSREIHE_KOPFZEILE_FEHLT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSREIHE_KOPFZEILE_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Lücke:  {0} ... {1} (Gang/Einheit {2} kWh/Hj) • Lücke in der Messreihe ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSREIHE_LUECKEN {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSREIHE_LUECKEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) Lücke mit {0} Tagen am {1} in Messreihe: • zu viele Lücken ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSREIHE_LUECKEN_ZU_GROSS {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSREIHE_LUECKEN_ZU_GROSS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) Messreihe ohne gültige Bezugsmenge: • Messreihe ohne Bezugsmenge ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSREIHE_OHNE_MENGE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSREIHE_OHNE_MENGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) {0} Werte, {1} Stunden in Messreihe • unzureichende Zahl an Messwerten ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSREIHE_OHNE_STUNDENWERTE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSREIHE_OHNE_STUNDENWERTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) kein Zeitwert in Tabelle der Messreihen • kein Werte in der Spalte Wert ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSREIHE_OHNE_WERTE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSREIHE_OHNE_WERTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) ungültiger Zeitstempel in Tabelle der Messreihen:  • Zeitstempel im Schaltjahr ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSREIHE_SCHALTTAG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSREIHE_SCHALTTAG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) ungültiger Zeitstempel in Tabelle der Messreihen:  • Zeitstempel der Sommerzeit ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSREIHE_SOMMERZEIT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSREIHE_SOMMERZEIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) kein Zeitwert in Tabelle der Messreihen • keine Spalte 'Wert' in der Messreihe ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSREIHE_SPALTE_WERT_FEHLT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSREIHE_SPALTE_WERT_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) kein Zeitstempel in Tabelle der Messreihen • keine Spalte 'Zeit' in der Messreihe ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSREIHE_SPALTE_ZEIT_FEHLT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSREIHE_SPALTE_ZEIT_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) unbekannter Datentrenner in Messreihe: • unbekanntes Datentrennzeichen in Messreihe ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSREIHE_TRENNER_UNBEKANNT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSREIHE_TRENNER_UNBEKANNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) überschreitet mit {0} Werten die obere Toleranzgrenze von {1} in der Messreihe: ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSREIHE_UEBER_EIN_JAHR {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSREIHE_UEBER_EIN_JAHR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) Zeitpunkt an der Stelle {0} Wert: • negativer Messwert in Tabelle der Messreihen ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSREIHE_WERT_NEGATIV {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSREIHE_WERT_NEGATIV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) ungültiger Zeitschritt in Tabelle der Messreihen:  • ungültiger Zeitabstand zwischen Stichproben ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSREIHE_ZEITSCHRITT_UNGLEICH {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSREIHE_ZEITSCHRITT_UNGLEICH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) unlogische Zeitstempelfolge an folgender Stelle der Tabelle der Messreihen:  • unlogische Zeitstempel-Folge der Messreihen-Datei ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSREIHE_ZEITSTEMPEL_FOLGE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSREIHE_ZEITSTEMPEL_FOLGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) ungültiger Zeitstempel fehlende Wertzeit:  • ungültiger Zeitstempel ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSREIHE_ZEITSTEMPEL_UNGUELTIG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSREIHE_ZEITSTEMPEL_UNGUELTIG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) zu viele Daten aufgrund {0} • zu viele Datenzeilen ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSREIHE_ZU_GROSS {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSREIHE_ZU_GROSS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) Messreihe kürzer als {0} • zu kurze Messreihe ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSREIHE_ZU_KURZ {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSREIHE_ZU_KURZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) zu viele Datenzeilen. • zu viele Datenzeilen ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSREIHE_ZU_VIELE_ZEILEN {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSREIHE_ZU_VIELE_ZEILEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) nicht bewertbar - Spitzenband gemäß {0} • Spitzenband nicht bewertbar ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSVERGLEICH_BAND_NICHT_BEWERTBAR {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSVERGLEICH_BAND_NICHT_BEWERTBAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) keine Oberwertwerten enthalten • Oberwerten des Bandes zu verpflichten ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSVERGLEICH_BAND_UNGUELTIG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSVERGLEICH_BAND_UNGUELTIG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) ungültige Abweichung an Tagen außerhalb der Schwellenbänder: • ungültige Strafen an Tagen außerhalb der Schwellenbänder ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSVERGLEICH_ENERGIE_ABWEICHUNG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSVERGLEICH_ENERGIE_ABWEICHUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) kein Ensemble mit mehreren Zonen:  • Prognosemodell ohne Zonensummierung ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSVERGLEICH_ENSEMBLE_ZONEN {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSVERGLEICH_ENSEMBLE_ZONEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) {0} im Toleranzrahmen:  • Tagesgang-Profil gemäß Bandschwellen ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSVERGLEICH_FORM_IM_RAHMEN {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSVERGLEICH_FORM_IM_RAHMEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) {0} über dem Toleranzrahmen • differente Tagesgang-Profile wegen erheblicher Abweichung ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSVERGLEICH_FORM_UEBER_SCHWELLE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSVERGLEICH_FORM_UEBER_SCHWELLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) kein Messwert am 29.02. im Jahresgang • Messrasterverletzung im Schalttag ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSVERGLEICH_KALENDER_RASTER {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSVERGLEICH_KALENDER_RASTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) keine Einheiten zu berücksichtigen • Abgleich ohne Einheitenumrechnung ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSVERGLEICH_OHNE_EINHEITEN {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSVERGLEICH_OHNE_EINHEITEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) kein Referenzprodukt für • kein passendes Referenzprodukt ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSVERGLEICH_OHNE_ENSEMBLE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSVERGLEICH_OHNE_ENSEMBLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) keine Einheiten, Einlesedatum und Feiertage • Abgleich ohne Feiertage ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSVERGLEICH_OHNE_FEIERTAGE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSVERGLEICH_OHNE_FEIERTAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) kein Messreihenimport und keine Messwerte vorhanden • kein Messreihenimport vorhanden ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSVERGLEICH_OHNE_MESSREIHE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSVERGLEICH_OHNE_MESSREIHE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) keine Einheiten, Feiertage, Einlesedatum und Entwurfseingaben • Abgleich ohne Projekt ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSVERGLEICH_OHNE_RECHNUNG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSVERGLEICH_OHNE_RECHNUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) keine Einheiten, kein Vergleichswert und keine Stundenrasterwerte • Abgleich ohne Stundenraster ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSVERGLEICH_OHNE_STUNDENWERTE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSVERGLEICH_OHNE_STUNDENWERTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) kein Einleseprodukt für den Tag an • kein Vergleichswert ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSVERGLEICH_OHNE_VERGLEICHSTAG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSVERGLEICH_OHNE_VERGLEICHSTAG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) keine verzeichnete Messreihe und kein voller Messtag • kein voller Tag mit gelesener Messreihe ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSVERGLEICH_OHNE_VOLLEN_TAG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSVERGLEICH_OHNE_VOLLEN_TAG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) keine Bezugsmenge der Berechnung • keine errechnete Bezugsmenge ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSVERGLEICH_RECHNUNG_OHNE_MENGE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSVERGLEICH_RECHNUNG_OHNE_MENGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) Messreihenimport mit Schalttag in {0} angewendet im Tagesgang ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSVERGLEICH_SCHALTTAG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSVERGLEICH_SCHALTTAG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) Streuung unter {0} in Spitzenband ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSVERGLEICH_SPITZENSTREUUNG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSVERGLEICH_SPITZENSTREUUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) {0} im Spitzenband ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSVERGLEICH_SPITZE_IM_BAND {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSVERGLEICH_SPITZE_IM_BAND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) {0} übertrifft gemäß Schwellenbänder das Vergleichswerte. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSVERGLEICH_SPITZE_UEBER_BAND {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSVERGLEICH_SPITZE_UEBER_BAND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) Spitze unter dem Vergleichswert ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSVERGLEICH_SPITZE_UNTER_BAND {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSVERGLEICH_SPITZE_UNTER_BAND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) keine Untergrenzwerte enthalten • Untergrenzen des Bandes zu verpflichten ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSVERGLEICH_SPREIZUNG_FEHLT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSVERGLEICH_SPREIZUNG_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) kein Prognosemodell mit mehreren Zonen: • Prognosemodell ohne Zonensummierung ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSVERGLEICH_SPREIZUNG_ZONEN {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSVERGLEICH_SPREIZUNG_ZONEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) Streuung nicht im Rahmen - ungültiger Roh-Streuungswert:  • Vergleichsrohwert außerhalb der Bandschwellen ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSVERGLEICH_STREUUNG_UNGUELTIG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSVERGLEICH_STREUUNG_UNGUELTIG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) kein Ist-Tagestyp am {5}  • Ist-Tagtyp fehlt ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSVERGLEICH_TAGTYP_FEHLT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSVERGLEICH_TAGTYP_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) kein vollständigen Jahresgang für {0} ähnelt.
        /// </summary>
        public static string ZPG_SATZ_MESSVERGLEICH_TEILJAHR {
            get {
                return ResourceManager.GetString("ZPG_SATZ_MESSVERGLEICH_TEILJAHR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) ungültige Anzahl Tage pro Gang:  • ungültiger Normtags-Repräsentant ähnelt.
        /// </summary>
        public static string ZPG_SATZ_NORMVEKTOR_ANZAHL_UNGUELTIG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_NORMVEKTOR_ANZAHL_UNGUELTIG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) Vektor-Datei {0} nicht gefunden: • Repräsentantendatei fehlt ähnelt.
        /// </summary>
        public static string ZPG_SATZ_NORMVEKTOR_DATEI_FEHLT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_NORMVEKTOR_DATEI_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) unlogischer Faktor 1.0 fehlt im Gang {0} ähnelt.
        /// </summary>
        public static string ZPG_SATZ_NORMVEKTOR_FAKTOR_UNGUELTIG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_NORMVEKTOR_FAKTOR_UNGUELTIG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) falsche Anzahl Felder {0} pro Gangzeile: {1} ähnelt.
        /// </summary>
        public static string ZPG_SATZ_NORMVEKTOR_FELDZAHL {
            get {
                return ResourceManager.GetString("ZPG_SATZ_NORMVEKTOR_FELDZAHL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) leeres Feld in Zeile {0} ähnelt.
        /// </summary>
        public static string ZPG_SATZ_NORMVEKTOR_FELD_LEER {
            get {
                return ResourceManager.GetString("ZPG_SATZ_NORMVEKTOR_FELD_LEER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zu übergangenen Gängen.
        /// </summary>
        public static string ZPG_SATZ_NORMVEKTOR_GAENGE_UEBERGANGEN {
            get {
                return ResourceManager.GetString("ZPG_SATZ_NORMVEKTOR_GAENGE_UEBERGANGEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) unbekannter Anteilsyntax: {0} verbraucht: • ungültiger Tagesganganteil ähnelt.
        /// </summary>
        public static string ZPG_SATZ_NORMVEKTOR_GANG_ANTEIL {
            get {
                return ResourceManager.GetString("ZPG_SATZ_NORMVEKTOR_GANG_ANTEIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) unbekannte Auflösung {0} • unbekannte Tagesgang-Auflösung ähnelt.
        /// </summary>
        public static string ZPG_SATZ_NORMVEKTOR_GANG_AUFLOESUNG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_NORMVEKTOR_GANG_AUFLOESUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) Index kein zulässiger Repräsentant:  {0} pro Gang: {1} Guthaben: • ungültiger Repräsentanten-Index ähnelt.
        /// </summary>
        public static string ZPG_SATZ_NORMVEKTOR_GANG_INDEX {
            get {
                return ResourceManager.GetString("ZPG_SATZ_NORMVEKTOR_GANG_INDEX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ({1}) Index kein zulässiger Repräsentant • ungültiger Repräsentanten-Index in Zeile ähnelt.
        /// </summary>
        public static string ZPG_SATZ_NORMVEKTOR_GANG_INDEX_ZEILE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_NORMVEKTOR_GANG_INDEX_ZEILE", resourceCulture);
            }
        }
    }
}
