namespace WindowsFormsApplication1.MyResource {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um Änderungen hinzuzufügen oder zu entfernen, bearbeiten Sie die ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    public partial class Resource {
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeitraum ähnelt.
        /// </summary>
        public static string KI_REG_ERL_ZEITRAUM {
            get {
                return ResourceManager.GetString("KI_REG_ERL_ZEITRAUM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zinssatz [0;1] ähnelt.
        /// </summary>
        public static string KI_REG_ERL_ZINSSATZ {
            get {
                return ResourceManager.GetString("KI_REG_ERL_ZINSSATZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CO2-Preis [€/kg] ähnelt.
        /// </summary>
        public static string KI_REG_FELD_CO2_PREIS {
            get {
                return ResourceManager.GetString("KI_REG_FELD_CO2_PREIS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einspeisung [0;1] ähnelt.
        /// </summary>
        public static string KI_REG_FELD_EINSPEISUNG {
            get {
                return ResourceManager.GetString("KI_REG_FELD_EINSPEISUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Name ähnelt.
        /// </summary>
        public static string KI_REG_FELD_NAME {
            get {
                return ResourceManager.GetString("KI_REG_FELD_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Preis Betrieb [€/kWh] ähnelt.
        /// </summary>
        public static string KI_REG_FELD_PREIS_BETRIEB {
            get {
                return ResourceManager.GetString("KI_REG_FELD_PREIS_BETRIEB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Preis Energie [€/kWh] ähnelt.
        /// </summary>
        public static string KI_REG_FELD_PREIS_ENERGIE {
            get {
                return ResourceManager.GetString("KI_REG_FELD_PREIS_ENERGIE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Preis Investition [€/kWh] ähnelt.
        /// </summary>
        public static string KI_REG_FELD_PREIS_INVEST {
            get {
                return ResourceManager.GetString("KI_REG_FELD_PREIS_INVEST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeitraum ähnelt.
        /// </summary>
        public static string KI_REG_FELD_ZEITRAUM {
            get {
                return ResourceManager.GetString("KI_REG_FELD_ZEITRAUM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zinssatz [0;1] ähnelt.
        /// </summary>
        public static string KI_REG_FELD_ZINSSATZ {
            get {
                return ResourceManager.GetString("KI_REG_FELD_ZINSSATZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ganglinien je Anlage gefunden ähnelt.
        /// </summary>
        public static string KI_REG_GANGLINIEN_GEFUNDEN {
            get {
                return ResourceManager.GetString("KI_REG_GANGLINIEN_GEFUNDEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine Ganglinien hinterlegt ähnelt.
        /// </summary>
        public static string KI_REG_GANGLINIEN_KEINE {
            get {
                return ResourceManager.GetString("KI_REG_GANGLINIEN_KEINE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die keine Karte angegeben ähnelt.
        /// </summary>
        public static string KI_REG_GANGLINIE_LEER {
            get {
                return ResourceManager.GetString("KI_REG_GANGLINIE_LEER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ganglinienkarte ähnelt.
        /// </summary>
        public static string KI_REG_GANGLINIE_NAME {
            get {
                return ResourceManager.GetString("KI_REG_GANGLINIE_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die keine gültige ID ähnelt.
        /// </summary>
        public static string KI_REG_GANGLINIE_UNBEKANNT {
            get {
                return ResourceManager.GetString("KI_REG_GANGLINIE_UNBEKANNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gewerk ähnelt.
        /// </summary>
        public static string KI_REG_GEWERK_NAME {
            get {
                return ResourceManager.GetString("KI_REG_GEWERK_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nicht unterstütztes Gewerk ähnelt.
        /// </summary>
        public static string KI_REG_GEWERK_NICHT_UNTERSTUETZT {
            get {
                return ResourceManager.GetString("KI_REG_GEWERK_NICHT_UNTERSTUETZT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die gleichnamige Projekte gefunden ähnelt.
        /// </summary>
        public static string KI_REG_GLEICHE_PROJEKTE {
            get {
                return ResourceManager.GetString("KI_REG_GLEICHE_PROJEKTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kapazität [kWh] ähnelt.
        /// </summary>
        public static string KI_REG_KAPAZITAET_NAME {
            get {
                return ResourceManager.GetString("KI_REG_KAPAZITAET_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kein gültiges Stammprojekt ähnelt.
        /// </summary>
        public static string KI_REG_KEIN_STAMMPROJEKT {
            get {
                return ResourceManager.GetString("KI_REG_KEIN_STAMMPROJEKT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Knopfname ähnelt.
        /// </summary>
        public static string KI_REG_KNOPF_NAME {
            get {
                return ResourceManager.GetString("KI_REG_KNOPF_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Komponente ähnelt.
        /// </summary>
        public static string KI_REG_KOMPONENTE_NAME {
            get {
                return ResourceManager.GetString("KI_REG_KOMPONENTE_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die nicht verbaut ähnelt.
        /// </summary>
        public static string KI_REG_KOMPONENTE_NICHT_VERBAUT {
            get {
                return ResourceManager.GetString("KI_REG_KOMPONENTE_NICHT_VERBAUT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Komponente unbekannt ähnelt.
        /// </summary>
        public static string KI_REG_KOMPONENTE_UNBEKANNT {
            get {
                return ResourceManager.GetString("KI_REG_KOMPONENTE_UNBEKANNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kostenkategorie ähnelt.
        /// </summary>
        public static string KI_REG_KOSTENKATEGORIE_NAME {
            get {
                return ResourceManager.GetString("KI_REG_KOSTENKATEGORIE_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die abweichend ähnelt.
        /// </summary>
        public static string KI_REG_KOSTENLAGE_ABWEICHEND {
            get {
                return ResourceManager.GetString("KI_REG_KOSTENLAGE_ABWEICHEND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bauteil vorhanden aber ohne Komponente ähnelt.
        /// </summary>
        public static string KI_REG_KOSTENLAGE_OHNE_KOMPONENTE {
            get {
                return ResourceManager.GetString("KI_REG_KOSTENLAGE_OHNE_KOMPONENTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die passt ähnelt.
        /// </summary>
        public static string KI_REG_KOSTENLAGE_PASST {
            get {
                return ResourceManager.GetString("KI_REG_KOSTENLAGE_PASST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kostenpositionen zur Komponente gefunden ähnelt.
        /// </summary>
        public static string KI_REG_KOSTENPOS_GEFUNDEN {
            get {
                return ResourceManager.GetString("KI_REG_KOSTENPOS_GEFUNDEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Unter „{0}/{1}“ ablesbar ({2}, Maske „{3}“) ähnelt.
        /// </summary>
        public static string KI_REG_LASTGANG_LESBAR {
            get {
                return ResourceManager.GetString("KI_REG_LASTGANG_LESBAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nicht unter „{0}/{1}“ ablesbar — jedoch im Projekt hinterlegt: {2} ähnelt.
        /// </summary>
        public static string KI_REG_LASTGANG_NICHT_LESBAR {
            get {
                return ResourceManager.GetString("KI_REG_LASTGANG_NICHT_LESBAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Leistung ähnelt.
        /// </summary>
        public static string KI_REG_LEISTUNG_NAME {
            get {
                return ResourceManager.GetString("KI_REG_LEISTUNG_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Letzte Aktionen gefunden ähnelt.
        /// </summary>
        public static string KI_REG_LETZTE_AKTIONEN_GEFUNDEN {
            get {
                return ResourceManager.GetString("KI_REG_LETZTE_AKTIONEN_GEFUNDEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine Aktionen aus diesem Lauf ähnelt.
        /// </summary>
        public static string KI_REG_LETZTE_AKTIONEN_KEINE {
            get {
                return ResourceManager.GetString("KI_REG_LETZTE_AKTIONEN_KEINE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Eingabemaske ähnelt.
        /// </summary>
        public static string KI_REG_MASKE_NAME {
            get {
                return ResourceManager.GetString("KI_REG_MASKE_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Übernahme fehlgeschlagen: ähnelt.
        /// </summary>
        public static string KI_REG_MERKMAL_FEHLGESCHLAGEN {
            get {
                return ResourceManager.GetString("KI_REG_MERKMAL_FEHLGESCHLAGEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Filter: ähnelt.
        /// </summary>
        public static string KI_REG_MERKMAL_FILTER_ERL {
            get {
                return ResourceManager.GetString("KI_REG_MERKMAL_FILTER_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Suchbegriff ähnelt.
        /// </summary>
        public static string KI_REG_MERKMAL_FILTER_NAME {
            get {
                return ResourceManager.GetString("KI_REG_MERKMAL_FILTER_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Übernommen (Wert in „{0}“ gespeichert): {1} ähnelt.
        /// </summary>
        public static string KI_REG_MERKMAL_GESCHRIEBEN {
            get {
                return ResourceManager.GetString("KI_REG_MERKMAL_GESCHRIEBEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Merkmal am Stammprojekt gesperrt ähnelt.
        /// </summary>
        public static string KI_REG_MERKMAL_GESPERRT {
            get {
                return ResourceManager.GetString("KI_REG_MERKMAL_GESPERRT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Stand gleich – Quell- und Zielwert stimmen in Ersteller/Bearbeiter/Erstelldatum nach Sekunden genau überein ähnelt.
        /// </summary>
        public static string KI_REG_MERKMAL_GLEICHSTAND {
            get {
                return ResourceManager.GetString("KI_REG_MERKMAL_GLEICHSTAND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kein Merkmal (Alu-FlG./RWAi) passt auf die Suche ähnelt.
        /// </summary>
        public static string KI_REG_MERKMAL_KEIN_TREFFER {
            get {
                return ResourceManager.GetString("KI_REG_MERKMAL_KEIN_TREFFER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Merkmal ähnelt.
        /// </summary>
        public static string KI_REG_MERKMAL_LISTE {
            get {
                return ResourceManager.GetString("KI_REG_MERKMAL_LISTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die „{0}“ → „{1}“ ähnelt.
        /// </summary>
        public static string KI_REG_MERKMAL_MOEGLICH {
            get {
                return ResourceManager.GetString("KI_REG_MERKMAL_MOEGLICH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Merkmalsname ähnelt.
        /// </summary>
        public static string KI_REG_MERKMAL_NAME {
            get {
                return ResourceManager.GetString("KI_REG_MERKMAL_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die „{0}“ existiert im Projekt nicht – weder am Stammprojekt noch in der Variantendatei. ähnelt.
        /// </summary>
        public static string KI_REG_MERKMAL_NICHT_MOEGLICH {
            get {
                return ResourceManager.GetString("KI_REG_MERKMAL_NICHT_MOEGLICH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Für „{0}“ kann kein neuer Wert angezeigt werden (ungültige Quell-ID, Merkmal nicht gefunden oder Berechnung fehlgeschlagen). ähnelt.
        /// </summary>
        public static string KI_REG_MERKMAL_OHNE_VORSCHAU {
            get {
                return ResourceManager.GetString("KI_REG_MERKMAL_OHNE_VORSCHAU", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Merkmalsabfrage – Treffer auf das Merkmal ähnelt.
        /// </summary>
        public static string KI_REG_MERKMAL_TREFFER {
            get {
                return ResourceManager.GetString("KI_REG_MERKMAL_TREFFER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Merkmal nicht gefunden ähnelt.
        /// </summary>
        public static string KI_REG_MERKMAL_UNBEKANNT {
            get {
                return ResourceManager.GetString("KI_REG_MERKMAL_UNBEKANNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Variantenname ähnelt.
        /// </summary>
        public static string KI_REG_MIT_VARIANTEN_NAME {
            get {
                return ResourceManager.GetString("KI_REG_MIT_VARIANTEN_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neuer Projektname ähnelt.
        /// </summary>
        public static string KI_REG_NACH_PROJEKT_NAME {
            get {
                return ResourceManager.GetString("KI_REG_NACH_PROJEKT_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Name des ... ähnelt.
        /// </summary>
        public static string KI_REG_NAME_FEHLT {
            get {
                return ResourceManager.GetString("KI_REG_NAME_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine passende Anlage gibt es ähnelt.
        /// </summary>
        public static string KI_REG_NAME_KEINE {
            get {
                return ResourceManager.GetString("KI_REG_NAME_KEINE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Systemname ist nicht eindeutig („{0}“ zutreffend) ähnelt.
        /// </summary>
        public static string KI_REG_NAME_MEHRDEUTIG {
            get {
                return ResourceManager.GetString("KI_REG_NAME_MEHRDEUTIG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die unbekannt ähnelt.
        /// </summary>
        public static string KI_REG_NAME_UNBEKANNT {
            get {
                return ResourceManager.GetString("KI_REG_NAME_UNBEKANNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Übernahme fehlgeschlagen: ähnelt.
        /// </summary>
        public static string KI_REG_PARAMETER_FEHLGESCHLAGEN {
            get {
                return ResourceManager.GetString("KI_REG_PARAMETER_FEHLGESCHLAGEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die „{0}“ von am Stammprojekt gelesen ähnelt.
        /// </summary>
        public static string KI_REG_PARAMETER_GELESEN {
            get {
                return ResourceManager.GetString("KI_REG_PARAMETER_GELESEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die „{0}“ auf „{1}“ im aktiven Projekt gesetzt ähnelt.
        /// </summary>
        public static string KI_REG_PARAMETER_GESETZT {
            get {
                return ResourceManager.GetString("KI_REG_PARAMETER_GESETZT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nur das Stammprojekt (der Variantenkopf) hält diesen Parameter; im Projekt ist „{0}“ nicht vorhanden. ähnelt.
        /// </summary>
        public static string KI_REG_PARAMETER_NUR_AM_STAMM {
            get {
                return ResourceManager.GetString("KI_REG_PARAMETER_NUR_AM_STAMM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ohne Angabe ähnelt.
        /// </summary>
        public static string KI_REG_PARAMETER_OHNE_ANGABE {
            get {
                return ResourceManager.GetString("KI_REG_PARAMETER_OHNE_ANGABE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Systemname ähnelt.
        /// </summary>
        public static string KI_REG_POSITIONS_ID_NAME {
            get {
                return ResourceManager.GetString("KI_REG_POSITIONS_ID_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Übernahme der Kostenposition fehlgeschlagen: ähnelt.
        /// </summary>
        public static string KI_REG_POSITION_FEHLGESCHLAGEN {
            get {
                return ResourceManager.GetString("KI_REG_POSITION_FEHLGESCHLAGEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die „{0}“ ist nicht aus dem aktiven Projekt „{1}“ ähnelt.
        /// </summary>
        public static string KI_REG_POSITION_FREMDES_PROJEKT {
            get {
                return ResourceManager.GetString("KI_REG_POSITION_FREMDES_PROJEKT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kostenposition „{0}“ auf Komponente „{1}“ gesetzt ähnelt.
        /// </summary>
        public static string KI_REG_POSITION_GESETZT {
            get {
                return ResourceManager.GetString("KI_REG_POSITION_GESETZT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die keine ID ähnelt.
        /// </summary>
        public static string KI_REG_POSITION_UNBEKANNT {
            get {
                return ResourceManager.GetString("KI_REG_POSITION_UNBEKANNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Projekte zusammengestellt ähnelt.
        /// </summary>
        public static string KI_REG_PROJEKTE_GEFUNDEN {
            get {
                return ResourceManager.GetString("KI_REG_PROJEKTE_GEFUNDEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kein Projekt gefunden ähnelt.
        /// </summary>
        public static string KI_REG_PROJEKTE_KEINE {
            get {
                return ResourceManager.GetString("KI_REG_PROJEKTE_KEINE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Projektname ähnelt.
        /// </summary>
        public static string KI_REG_PROJEKTE_NAME {
            get {
                return ResourceManager.GetString("KI_REG_PROJEKTE_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gelesenes Projekt: &quot;{0}&quot; (ID {1}) ähnelt.
        /// </summary>
        public static string KI_REG_PROJEKT_AKTIV_GELESEN {
            get {
                return ResourceManager.GetString("KI_REG_PROJEKT_AKTIV_GELESEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keines ähnelt.
        /// </summary>
        public static string KI_REG_PROJEKT_AKTIV_KEINES {
            get {
                return ResourceManager.GetString("KI_REG_PROJEKT_AKTIV_KEINES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nicht gelesen: „{0}“ ähnelt.
        /// </summary>
        public static string KI_REG_PROJEKT_AKTIV_NICHT_GELESEN {
            get {
                return ResourceManager.GetString("KI_REG_PROJEKT_AKTIV_NICHT_GELESEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Projekt gelesen ähnelt.
        /// </summary>
        public static string KI_REG_PROJEKT_GELESEN {
            get {
                return ResourceManager.GetString("KI_REG_PROJEKT_GELESEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die ID ist die PJ_ID des Projekts (PROJEKT0.PJ_ID / PSVERWEIS) ähnelt.
        /// </summary>
        public static string KI_REG_PROJEKT_ID_ERLAEUTERUNG {
            get {
                return ResourceManager.GetString("KI_REG_PROJEKT_ID_ERLAEUTERUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Projekt-ID ähnelt.
        /// </summary>
        public static string KI_REG_PROJEKT_ID_NAME {
            get {
                return ResourceManager.GetString("KI_REG_PROJEKT_ID_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Projektsuche: Treffer ähnelt.
        /// </summary>
        public static string KI_REG_PROJEKT_SUCHE_GEFUNDEN {
            get {
                return ResourceManager.GetString("KI_REG_PROJEKT_SUCHE_GEFUNDEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Projektsuche: Kein Projekt passt ähnelt.
        /// </summary>
        public static string KI_REG_PROJEKT_SUCHE_KEINE {
            get {
                return ResourceManager.GetString("KI_REG_PROJEKT_SUCHE_KEINE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gesuchtes Projekt: &quot;{0}&quot; ähnelt.
        /// </summary>
        public static string KI_REG_PROJEKT_UNBEKANNT {
            get {
                return ResourceManager.GetString("KI_REG_PROJEKT_UNBEKANNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Stammprojekt schreibt ähnelt.
        /// </summary>
        public static string KI_REG_QUELLE_IST_STAMM {
            get {
                return ResourceManager.GetString("KI_REG_QUELLE_IST_STAMM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Projektname ähnelt.
        /// </summary>
        public static string KI_REG_QUELLPROJEKT_NAME {
            get {
                return ResourceManager.GetString("KI_REG_QUELLPROJEKT_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die — da max ({0}) unter min ({1}) liegt (Eingabemaske „{2}“) ähnelt.
        /// </summary>
        public static string KI_REG_SOC_BAND_VERDREHT {
            get {
                return ResourceManager.GetString("KI_REG_SOC_BAND_VERDREHT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SOCmax ähnelt.
        /// </summary>
        public static string KI_REG_SOC_MAX_NAME {
            get {
                return ResourceManager.GetString("KI_REG_SOC_MAX_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SOCmin ähnelt.
        /// </summary>
        public static string KI_REG_SOC_MIN_NAME {
            get {
                return ResourceManager.GetString("KI_REG_SOC_MIN_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht die lokalisierte Zeichenfolge KI_REG_SOC_VERDREHT.
        /// </summary>
        public static string KI_REG_SOC_VERDREHT {
            get {
                return ResourceManager.GetString("KI_REG_SOC_VERDREHT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speicheranlage ähnelt.
        /// </summary>
        public static string KI_REG_SPEICHERANLAGE_NAME {
            get {
                return ResourceManager.GetString("KI_REG_SPEICHERANLAGE_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speicher erst ausgelegt ähnelt.
        /// </summary>
        public static string KI_REG_SPEICHERAUSLEGUNG_FEHLGESCHLAGEN {
            get {
                return ResourceManager.GetString("KI_REG_SPEICHERAUSLEGUNG_FEHLGESCHLAGEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die „{0}“ in „{1}“ gesetzt ähnelt.
        /// </summary>
        public static string KI_REG_SPEICHERAUSLEGUNG_GESETZT {
            get {
                return ResourceManager.GetString("KI_REG_SPEICHERAUSLEGUNG_GESETZT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speichervarianten in Tabelle P280 ähnelt.
        /// </summary>
        public static string KI_REG_SPEICHERVARIANTEN_GEFUNDEN {
            get {
                return ResourceManager.GetString("KI_REG_SPEICHERVARIANTEN_GEFUNDEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine Speichervarianten in Tabelle P280 im aktiven Projekt ähnelt.
        /// </summary>
        public static string KI_REG_SPEICHERVARIANTEN_KEINE {
            get {
                return ResourceManager.GetString("KI_REG_SPEICHERVARIANTEN_KEINE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Variante „{0}“ in Tabelle P280 des aktiven Projekts angelegt ähnelt.
        /// </summary>
        public static string KI_REG_SPEICHERVARIANTE_ANGELEGT {
            get {
                return ResourceManager.GetString("KI_REG_SPEICHERVARIANTE_ANGELEGT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Übernahme fehlgeschlagen: ähnelt.
        /// </summary>
        public static string KI_REG_SPEICHERVARIANTE_ANLEGEN_FEHLGESCHLAGEN {
            get {
                return ResourceManager.GetString("KI_REG_SPEICHERVARIANTE_ANLEGEN_FEHLGESCHLAGEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Variante nicht aktiviert: ähnelt.
        /// </summary>
        public static string KI_REG_SPEICHERVARIANTE_FEHLGESCHLAGEN {
            get {
                return ResourceManager.GetString("KI_REG_SPEICHERVARIANTE_FEHLGESCHLAGEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speichervariante „{0}“ im aktiven Projekt aktiv gesetzt (P071, {1}) ähnelt.
        /// </summary>
        public static string KI_REG_SPEICHERVARIANTE_GESETZT {
            get {
                return ResourceManager.GetString("KI_REG_SPEICHERVARIANTE_GESETZT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine aktive Speichervariante in P071 des aktiven Projekts ähnelt.
        /// </summary>
        public static string KI_REG_SPEICHERVARIANTE_KEINE_AKTIVE {
            get {
                return ResourceManager.GetString("KI_REG_SPEICHERVARIANTE_KEINE_AKTIVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Variante im aktiven Projekt schon aktiv: ähnelt.
        /// </summary>
        public static string KI_REG_SPEICHERVARIANTE_SCHON_AKTIV {
            get {
                return ResourceManager.GetString("KI_REG_SPEICHERVARIANTE_SCHON_AKTIV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Variante schon da ähnelt.
        /// </summary>
        public static string KI_REG_SPEICHERVARIANTE_SCHON_DA {
            get {
                return ResourceManager.GetString("KI_REG_SPEICHERVARIANTE_SCHON_DA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die keine Variante ähnelt.
        /// </summary>
        public static string KI_REG_SPEICHERVARIANTE_UNBEKANNT {
            get {
                return ResourceManager.GetString("KI_REG_SPEICHERVARIANTE_UNBEKANNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die keine Speicheranlage gefunden ähnelt.
        /// </summary>
        public static string KI_REG_SPEICHER_KEINE_ANLAGE {
            get {
                return ResourceManager.GetString("KI_REG_SPEICHER_KEINE_ANLAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mehrere Speicheranlagen – genau eine nötig (oft externer Speicher, C_XSP_TYPE = 4) ähnelt.
        /// </summary>
        public static string KI_REG_SPEICHER_MEHRERE_ANLAGEN {
            get {
                return ResourceManager.GetString("KI_REG_SPEICHER_MEHRERE_ANLAGEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Tabelle P280 (Speichervarianten) fehlt in diesem Projekt ähnelt.
        /// </summary>
        public static string KI_REG_SPEICHER_TABELLE_FEHLT {
            get {
                return ResourceManager.GetString("KI_REG_SPEICHER_TABELLE_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Spitze min/max/Mittel der Leistungsganglinie ähnelt.
        /// </summary>
        public static string KI_REG_SPITZE_ERMITTELT {
            get {
                return ResourceManager.GetString("KI_REG_SPITZE_ERMITTELT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Stamm-ID ähnelt.
        /// </summary>
        public static string KI_REG_STAMM_ID_NAME {
            get {
                return ResourceManager.GetString("KI_REG_STAMM_ID_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Suchtext ähnelt.
        /// </summary>
        public static string KI_REG_SUCHTEXT_NAME {
            get {
                return ResourceManager.GetString("KI_REG_SUCHTEXT_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die aktiv ähnelt.
        /// </summary>
        public static string KI_REG_TARIF_AKTIV {
            get {
                return ResourceManager.GetString("KI_REG_TARIF_AKTIV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die aus ähnelt.
        /// </summary>
        public static string KI_REG_TARIF_AUS {
            get {
                return ResourceManager.GetString("KI_REG_TARIF_AUS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anlagen auflisten ähnelt.
        /// </summary>
        public static string KI_REG_TITEL_ANLAGEN_AUFLISTEN {
            get {
                return ResourceManager.GetString("KI_REG_TITEL_ANLAGEN_AUFLISTEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dialogaktion ähnelt.
        /// </summary>
        public static string KI_REG_TITEL_DIALOG_AKTION {
            get {
                return ResourceManager.GetString("KI_REG_TITEL_DIALOG_AKTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rückfrage klären ähnelt.
        /// </summary>
        public static string KI_REG_TITEL_DIALOG_ERKLAEREN {
            get {
                return ResourceManager.GetString("KI_REG_TITEL_DIALOG_ERKLAEREN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dialog lesen ähnelt.
        /// </summary>
        public static string KI_REG_TITEL_DIALOG_LESEN {
            get {
                return ResourceManager.GetString("KI_REG_TITEL_DIALOG_LESEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Energieträger prüfen ähnelt.
        /// </summary>
        public static string KI_REG_TITEL_ENERGIETRAEGER_PRUEFEN {
            get {
                return ResourceManager.GetString("KI_REG_TITEL_ENERGIETRAEGER_PRUEFEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ergebnisse lesen ähnelt.
        /// </summary>
        public static string KI_REG_TITEL_ERGEBNISSE_LESEN {
            get {
                return ResourceManager.GetString("KI_REG_TITEL_ERGEBNISSE_LESEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Feld setzen ähnelt.
        /// </summary>
        public static string KI_REG_TITEL_FELD_SETZEN {
            get {
                return ResourceManager.GetString("KI_REG_TITEL_FELD_SETZEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Maske ausfüllen ähnelt.
        /// </summary>
        public static string KI_REG_TITEL_FORMULAR_AUSFUELLEN {
            get {
                return ResourceManager.GetString("KI_REG_TITEL_FORMULAR_AUSFUELLEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ganglinien auflisten ähnelt.
        /// </summary>
        public static string KI_REG_TITEL_GANGLINIEN_AUFLISTEN {
            get {
                return ResourceManager.GetString("KI_REG_TITEL_GANGLINIEN_AUFLISTEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Komponente übernehmen ähnelt.
        /// </summary>
        public static string KI_REG_TITEL_KOMPONENTE_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("KI_REG_TITEL_KOMPONENTE_UEBERNEHMEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kostenlage prüfen ähnelt.
        /// </summary>
        public static string KI_REG_TITEL_KOSTENLAGE_PRUEFEN {
            get {
                return ResourceManager.GetString("KI_REG_TITEL_KOSTENLAGE_PRUEFEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kostenposition setzen ähnelt.
        /// </summary>
        public static string KI_REG_TITEL_KOSTENPOSITION_SETZEN {
            get {
                return ResourceManager.GetString("KI_REG_TITEL_KOSTENPOSITION_SETZEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kostenpositionen je Komponente auflisten ähnelt.
        /// </summary>
        public static string KI_REG_TITEL_KOSTENPOS_AUFLISTEN {
            get {
                return ResourceManager.GetString("KI_REG_TITEL_KOSTENPOS_AUFLISTEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Lastgang prüfen ähnelt.
        /// </summary>
        public static string KI_REG_TITEL_LASTGANG_PRUEFEN {
            get {
                return ResourceManager.GetString("KI_REG_TITEL_LASTGANG_PRUEFEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Letzte Aktionen ähnelt.
        /// </summary>
        public static string KI_REG_TITEL_LETZTE_AKTIONEN {
            get {
                return ResourceManager.GetString("KI_REG_TITEL_LETZTE_AKTIONEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Merkmal übernehmen ähnelt.
        /// </summary>
        public static string KI_REG_TITEL_MERKMAL_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("KI_REG_TITEL_MERKMAL_UEBERNEHMEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Übernahmevorschau ähnelt.
        /// </summary>
        public static string KI_REG_TITEL_MERKMAL_VORSCHAU {
            get {
                return ResourceManager.GetString("KI_REG_TITEL_MERKMAL_VORSCHAU", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Minimale Spitze ähnelt.
        /// </summary>
        public static string KI_REG_TITEL_MINIMALE_SPITZE {
            get {
                return ResourceManager.GetString("KI_REG_TITEL_MINIMALE_SPITZE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aktueller Parameterwert ähnelt.
        /// </summary>
        public static string KI_REG_TITEL_PARAMETER_LESEN {
            get {
                return ResourceManager.GetString("KI_REG_TITEL_PARAMETER_LESEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Parameterwert übernehmen ähnelt.
        /// </summary>
        public static string KI_REG_TITEL_PARAMETER_SETZEN {
            get {
                return ResourceManager.GetString("KI_REG_TITEL_PARAMETER_SETZEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Projekte auflisten ähnelt.
        /// </summary>
        public static string KI_REG_TITEL_PROJEKTE_AUFLISTEN {
            get {
                return ResourceManager.GetString("KI_REG_TITEL_PROJEKTE_AUFLISTEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Projekte nach Merkmalen ähnelt.
        /// </summary>
        public static string KI_REG_TITEL_PROJEKTE_NACH_MERKMALEN {
            get {
                return ResourceManager.GetString("KI_REG_TITEL_PROJEKTE_NACH_MERKMALEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aktives Projekt ähnelt.
        /// </summary>
        public static string KI_REG_TITEL_PROJEKT_AKTIV {
            get {
                return ResourceManager.GetString("KI_REG_TITEL_PROJEKT_AKTIV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Projekt öffnen ähnelt.
        /// </summary>
        public static string KI_REG_TITEL_PROJEKT_LESEN {
            get {
                return ResourceManager.GetString("KI_REG_TITEL_PROJEKT_LESEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Projekte suchen ähnelt.
        /// </summary>
        public static string KI_REG_TITEL_PROJEKT_SUCHEN {
            get {
                return ResourceManager.GetString("KI_REG_TITEL_PROJEKT_SUCHEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reihe setzen ähnelt.
        /// </summary>
        public static string KI_REG_TITEL_REIHE_SETZEN {
            get {
                return ResourceManager.GetString("KI_REG_TITEL_REIHE_SETZEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speicher auslegen ähnelt.
        /// </summary>
        public static string KI_REG_TITEL_SPEICHERAUSLEGUNG {
            get {
                return ResourceManager.GetString("KI_REG_TITEL_SPEICHERAUSLEGUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speichervarianten auflisten ähnelt.
        /// </summary>
        public static string KI_REG_TITEL_SPEICHERVARIANTEN_AUFLISTEN {
            get {
                return ResourceManager.GetString("KI_REG_TITEL_SPEICHERVARIANTEN_AUFLISTEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speichervariante aktiv ähnelt.
        /// </summary>
        public static string KI_REG_TITEL_SPEICHERVARIANTE_AKTIV {
            get {
                return ResourceManager.GetString("KI_REG_TITEL_SPEICHERVARIANTE_AKTIV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speichervariante anlegen ähnelt.
        /// </summary>
        public static string KI_REG_TITEL_SPEICHERVARIANTE_ANLEGEN {
            get {
                return ResourceManager.GetString("KI_REG_TITEL_SPEICHERVARIANTE_ANLEGEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Übernahmevorschau ähnelt.
        /// </summary>
        public static string KI_REG_TITEL_UEBERNAHME_VORSCHAU {
            get {
                return ResourceManager.GetString("KI_REG_TITEL_UEBERNAHME_VORSCHAU", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Varianten auflisten ähnelt.
        /// </summary>
        public static string KI_REG_TITEL_VARIANTEN_AUFLISTEN {
            get {
                return ResourceManager.GetString("KI_REG_TITEL_VARIANTEN_AUFLISTEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Variante anlegen ähnelt.
        /// </summary>
        public static string KI_REG_TITEL_VARIANTE_ANLEGEN {
            get {
                return ResourceManager.GetString("KI_REG_TITEL_VARIANTE_ANLEGEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Übernahme ausgeführt ähnelt.
        /// </summary>
        public static string KI_REG_UEBERNAHME_AUSGEFUEHRT {
            get {
                return ResourceManager.GetString("KI_REG_UEBERNAHME_AUSGEFUEHRT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Übernahme fehlgeschlagen: ähnelt.
        /// </summary>
        public static string KI_REG_UEBERNAHME_FEHLGESCHLAGEN {
            get {
                return ResourceManager.GetString("KI_REG_UEBERNAHME_FEHLGESCHLAGEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Übernahme möglich ähnelt.
        /// </summary>
        public static string KI_REG_UEBERNAHME_MOEGLICH {
            get {
                return ResourceManager.GetString("KI_REG_UEBERNAHME_MOEGLICH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Übernahme nicht ausgeführt: nichts zu tun ähnelt.
        /// </summary>
        public static string KI_REG_UEBERNAHME_NICHTS_ZU_TUN {
            get {
                return ResourceManager.GetString("KI_REG_UEBERNAHME_NICHTS_ZU_TUN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Übernahme nicht möglich ähnelt.
        /// </summary>
        public static string KI_REG_UEBERNAHME_NICHT_MOEGLICH {
            get {
                return ResourceManager.GetString("KI_REG_UEBERNAHME_NICHT_MOEGLICH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Varianten einer Reihe ähnelt.
        /// </summary>
        public static string KI_REG_VARIANTEN_GRUPPE {
            get {
                return ResourceManager.GetString("KI_REG_VARIANTEN_GRUPPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Variante „{0}“ aus Quellprojekt „{1}“ angelegt ähnelt.
        /// </summary>
        public static string KI_REG_VARIANTE_ANGELEGT {
            get {
                return ResourceManager.GetString("KI_REG_VARIANTE_ANGELEGT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Variante aufgelöst ähnelt.
        /// </summary>
        public static string KI_REG_VARIANTE_AUFGELOEST {
            get {
                return ResourceManager.GetString("KI_REG_VARIANTE_AUFGELOEST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Übernahme fehlgeschlagen: ähnelt.
        /// </summary>
        public static string KI_REG_VARIANTE_FEHLGESCHLAGEN {
            get {
                return ResourceManager.GetString("KI_REG_VARIANTE_FEHLGESCHLAGEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Varianten-ID ähnelt.
        /// </summary>
        public static string KI_REG_VARIANTE_ID_NAME {
            get {
                return ResourceManager.GetString("KI_REG_VARIANTE_ID_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Quellprojekt ähnelt.
        /// </summary>
        public static string KI_REG_VON_PROJEKT_NAME {
            get {
                return ResourceManager.GetString("KI_REG_VON_PROJEKT_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die „{0}“ mit „{1}“ ähnelt.
        /// </summary>
        public static string KI_REG_VORSCHAU_KOMPONENTE_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("KI_REG_VORSCHAU_KOMPONENTE_UEBERNEHMEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kostenposition „{0}“ (Kategorie {1}) ähnelt.
        /// </summary>
        public static string KI_REG_VORSCHAU_KOSTENPOSITION {
            get {
                return ResourceManager.GetString("KI_REG_VORSCHAU_KOSTENPOSITION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die „{0}“ = {1} auf Stammprojekt (aktuell: {2}) ähnelt.
        /// </summary>
        public static string KI_REG_VORSCHAU_MERKMAL_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("KI_REG_VORSCHAU_MERKMAL_UEBERNEHMEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speichervariante „{0}“ aktiv setzen ähnelt.
        /// </summary>
        public static string KI_REG_VORSCHAU_SPEICHERVARIANTE {
            get {
                return ResourceManager.GetString("KI_REG_VORSCHAU_SPEICHERVARIANTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speichervariante „{0}“ anlegen ähnelt.
        /// </summary>
        public static string KI_REG_VORSCHAU_SPEICHERVARIANTE_ANLEGEN {
            get {
                return ResourceManager.GetString("KI_REG_VORSCHAU_SPEICHERVARIANTE_ANLEGEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Variante „{0}“ aus Projekt „{1}“ anlegen ähnelt.
        /// </summary>
        public static string KI_REG_VORSCHAU_VARIANTE_ANLEGEN {
            get {
                return ResourceManager.GetString("KI_REG_VORSCHAU_VARIANTE_ANLEGEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die als Quelle angeboten ähnelt.
        /// </summary>
        public static string KI_REG_VORSCHAU_VARIANTE_QUELLE {
            get {
                return ResourceManager.GetString("KI_REG_VORSCHAU_VARIANTE_QUELLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wertname ähnelt.
        /// </summary>
        public static string KI_REG_WERTE_NAME {
            get {
                return ResourceManager.GetString("KI_REG_WERTE_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wert ähnelt.
        /// </summary>
        public static string KI_REG_WERT_NAME {
            get {
                return ResourceManager.GetString("KI_REG_WERT_NAME", resourceCulture);
            }
        }
    }
}
