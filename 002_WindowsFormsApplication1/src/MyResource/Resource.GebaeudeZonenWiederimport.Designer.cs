namespace WindowsFormsApplication1.MyResource {
    /// <summary>
    ///   Stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Von der StronglyTypedResourceBuilder-Klasse
    // über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Wenn Sie einen Member hinzufügen oder entfernen möchten, bearbeiten Sie die ResX-Datei
    // und führen Sie dann ResGen mit der Option /str erneut aus oder erstellen Sie Ihr VS-Projekt neu.
    public partial class Resource {

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Entfernen Hinweis ähnelt.
        /// </summary>
        public static string GEBWI_ENTFERNEN_HINWEIS {
            get {
                return ResourceManager.GetString("GEBWI_ENTFERNEN_HINWEIS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ergebnis ähnelt.
        /// </summary>
        public static string GEBWI_ERGEBNIS {
            get {
                return ResourceManager.GetString("GEBWI_ERGEBNIS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fassung ähnelt.
        /// </summary>
        public static string GEBWI_FASSUNG {
            get {
                return ResourceManager.GetString("GEBWI_FASSUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Art ähnelt.
        /// </summary>
        public static string GEBWI_FELD_ART {
            get {
                return ResourceManager.GetString("GEBWI_FELD_ART", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aufbau ähnelt.
        /// </summary>
        public static string GEBWI_FELD_AUFBAU {
            get {
                return ResourceManager.GetString("GEBWI_FELD_AUFBAU", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Azimut ähnelt.
        /// </summary>
        public static string GEBWI_FELD_AZIMUT {
            get {
                return ResourceManager.GetString("GEBWI_FELD_AZIMUT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bezeichner ähnelt.
        /// </summary>
        public static string GEBWI_FELD_BEZEICHNER {
            get {
                return ResourceManager.GetString("GEBWI_FELD_BEZEICHNER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Enomin-Eingaben ähnelt.
        /// </summary>
        public static string GEBWI_FELD_EINGABEN {
            get {
                return ResourceManager.GetString("GEBWI_FELD_EINGABEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fläche ähnelt.
        /// </summary>
        public static string GEBWI_FELD_FLAECHE {
            get {
                return ResourceManager.GetString("GEBWI_FELD_FLAECHE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Höhe ähnelt.
        /// </summary>
        public static string GEBWI_FELD_HOEHE {
            get {
                return ResourceManager.GetString("GEBWI_FELD_HOEHE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neigung ähnelt.
        /// </summary>
        public static string GEBWI_FELD_NEIGUNG {
            get {
                return ResourceManager.GetString("GEBWI_FELD_NEIGUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Profil ähnelt.
        /// </summary>
        public static string GEBWI_FELD_PROFIL {
            get {
                return ResourceManager.GetString("GEBWI_FELD_PROFIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PSI-lin ähnelt.
        /// </summary>
        public static string GEBWI_FELD_PSIL {
            get {
                return ResourceManager.GetString("GEBWI_FELD_PSIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Randbedingung ähnelt.
        /// </summary>
        public static string GEBWI_FELD_RANDBEDINGUNG {
            get {
                return ResourceManager.GetString("GEBWI_FELD_RANDBEDINGUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die U-Wert ähnelt.
        /// </summary>
        public static string GEBWI_FELD_U {
            get {
                return ResourceManager.GetString("GEBWI_FELD_U", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Übergabe ähnelt.
        /// </summary>
        public static string GEBWI_FELD_UEBERGABE {
            get {
                return ResourceManager.GetString("GEBWI_FELD_UEBERGABE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Volumen ähnelt.
        /// </summary>
        public static string GEBWI_FELD_VOLUMEN {
            get {
                return ResourceManager.GetString("GEBWI_FELD_VOLUMEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hinweis ähnelt.
        /// </summary>
        public static string GEBWI_HINWEIS {
            get {
                return ResourceManager.GetString("GEBWI_HINWEIS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die leer ähnelt.
        /// </summary>
        public static string GEBWI_LEER {
            get {
                return ResourceManager.GetString("GEBWI_LEER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Manuell, zur Auflösung angelegt ähnelt.
        /// </summary>
        public static string GEBWI_MARKE_ANGELEGT {
            get {
                return ResourceManager.GetString("GEBWI_MARKE_ANGELEGT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aus der Übergabedatei ähnelt.
        /// </summary>
        public static string GEBWI_MARKE_DATEI {
            get {
                return ResourceManager.GetString("GEBWI_MARKE_DATEI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Manuell, vom Nutzer angelegt ähnelt.
        /// </summary>
        public static string GEBWI_MARKE_HAND {
            get {
                return ResourceManager.GetString("GEBWI_MARKE_HAND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Manuell, umgehängt ähnelt.
        /// </summary>
        public static string GEBWI_MARKE_UMGEHAENGT {
            get {
                return ResourceManager.GetString("GEBWI_MARKE_UMGEHAENGT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Übergabedatei konnte nicht gelesen werden. ähnelt.
        /// </summary>
        public static string GEBWI_MSG_VORSCHAU_FEHLER {
            get {
                return ResourceManager.GetString("GEBWI_MSG_VORSCHAU_FEHLER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ohne entfallende ähnelt.
        /// </summary>
        public static string GEBWI_OHNE_ENTFALLENDE {
            get {
                return ResourceManager.GetString("GEBWI_OHNE_ENTFALLENDE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Prüfsumme ähnelt.
        /// </summary>
        public static string GEBWI_PRUEFSUMME {
            get {
                return ResourceManager.GetString("GEBWI_PRUEFSUMME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nach der Auflösung ist die Prüfung erneut nötig. ähnelt.
        /// </summary>
        public static string GEBWI_SCHLUSSHINWEIS {
            get {
                return ResourceManager.GetString("GEBWI_SCHLUSSHINWEIS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datei ähnelt.
        /// </summary>
        public static string GEBWI_SP_DATEI {
            get {
                return ResourceManager.GetString("GEBWI_SP_DATEI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Feld ähnelt.
        /// </summary>
        public static string GEBWI_SP_FELD {
            get {
                return ResourceManager.GetString("GEBWI_SP_FELD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die  Gespeichert ähnelt.
        /// </summary>
        public static string GEBWI_SP_GESPEICHERT {
            get {
                return ResourceManager.GetString("GEBWI_SP_GESPEICHERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wirkung ähnelt.
        /// </summary>
        public static string GEBWI_SP_WIRKUNG {
            get {
                return ResourceManager.GetString("GEBWI_SP_WIRKUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wo ähnelt.
        /// </summary>
        public static string GEBWI_SP_WO {
            get {
                return ResourceManager.GetString("GEBWI_SP_WO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bleibt angelegt ähnelt.
        /// </summary>
        public static string GEBWI_STAND_BLEIBT {
            get {
                return ResourceManager.GetString("GEBWI_STAND_BLEIBT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die - ähnelt.
        /// </summary>
        public static string GEBWI_STAND_ENTFAELLT {
            get {
                return ResourceManager.GetString("GEBWI_STAND_ENTFAELLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Umgeschrieben ähnelt.
        /// </summary>
        public static string GEBWI_STAND_GEAENDERT {
            get {
                return ResourceManager.GetString("GEBWI_STAND_GEAENDERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anlegen ähnelt.
        /// </summary>
        public static string GEBWI_STAND_NEU {
            get {
                return ResourceManager.GetString("GEBWI_STAND_NEU", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Unverändert ähnelt.
        /// </summary>
        public static string GEBWI_STAND_UNVERAENDERT {
            get {
                return ResourceManager.GetString("GEBWI_STAND_UNVERAENDERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bauteile — Übergabedatei prüfen ähnelt.
        /// </summary>
        public static string GEBWI_TITEL {
            get {
                return ResourceManager.GetString("GEBWI_TITEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Übergabedatei: {0} ähnelt.
        /// </summary>
        public static string GEBWI_UNTERZEILE {
            get {
                return ResourceManager.GetString("GEBWI_UNTERZEILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Noch keine Übergabedatei geladen — die Prüfung ist offen. ähnelt.
        /// </summary>
        public static string GEBWI_UNTERZEILE_OHNE_DATEI {
            get {
                return ResourceManager.GetString("GEBWI_UNTERZEILE_OHNE_DATEI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die bleiben n Bezug ähnelt.
        /// </summary>
        public static string GEBWI_WIRKUNG_BLEIBT_ANGELEGT {
            get {
                return ResourceManager.GetString("GEBWI_WIRKUNG_BLEIBT_ANGELEGT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die bleiben ähnelt.
        /// </summary>
        public static string GEBWI_WIRKUNG_BLEIBT_ENTFALLEND {
            get {
                return ResourceManager.GetString("GEBWI_WIRKUNG_BLEIBT_ENTFALLEND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die entfernt ähnelt.
        /// </summary>
        public static string GEBWI_WIRKUNG_ENTFERNT {
            get {
                return ResourceManager.GetString("GEBWI_WIRKUNG_ENTFERNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die neu in der Prüfung ähnelt.
        /// </summary>
        public static string GEBWI_WIRKUNG_NEU {
            get {
                return ResourceManager.GetString("GEBWI_WIRKUNG_NEU", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die übernommen ähnelt.
        /// </summary>
        public static string GEBWI_WIRKUNG_UEBERNOMMEN {
            get {
                return ResourceManager.GetString("GEBWI_WIRKUNG_UEBERNOMMEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bauteil {0} ähnelt.
        /// </summary>
        public static string GEBWI_WO_BAUTEIL {
            get {
                return ResourceManager.GetString("GEBWI_WO_BAUTEIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zone {0}, {1} ähnelt.
        /// </summary>
        public static string GEBWI_WO_ZONE {
            get {
                return ResourceManager.GetString("GEBWI_WO_ZONE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Eingabe ähnelt.
        /// </summary>
        public static string GEBW_GRP_EINGABE {
            get {
                return ResourceManager.GetString("GEBW_GRP_EINGABE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zusammenfassung ähnelt.
        /// </summary>
        public static string GEBW_GRP_INFO {
            get {
                return ResourceManager.GetString("GEBW_GRP_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hinweis: Wird der Spielraum überschritten, so wird für die Referenzzonen  (energetisch vorgegebene Zonen und Bestandszonen) der Nutzungsgrad auf &gt; eins gesetzt, wodurch rechnerisch mehr als der theoretische N [rest des Textes wurde konvertiert] ähnelt.
        /// </summary>
        public static string GEBW_HINWEIS_NUTZUNGSGRAD {
            get {
                return ResourceManager.GetString("GEBW_HINWEIS_NUTZUNGSGRAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hinweis: Die Energiebezugsfläche wird gärtig derart skaliert, daß durch die Summe  aller Nutzflächen (für Nutzungstypen mit einem Nutzungsgrad &gt; Null) nicht der Grenzwert für den ... ähnelt.
        /// </summary>
        public static string GEBW_HINWEIS_SKALIERUNG {
            get {
                return ResourceManager.GetString("GEBW_HINWEIS_SKALIERUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zusatzangabe ähnelt.
        /// </summary>
        public static string GEBW_LBL_ART_ANGABE {
            get {
                return ResourceManager.GetString("GEBW_LBL_ART_ANGABE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Baualtersklasse ähnelt.
        /// </summary>
        public static string GEBW_LBL_BAUALTERSKLASSE {
            get {
                return ResourceManager.GetString("GEBW_LBL_BAUALTERSKLASSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bedarfsart ähnelt.
        /// </summary>
        public static string GEBW_LBL_BEDARFSART {
            get {
                return ResourceManager.GetString("GEBW_LBL_BEDARFSART", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beschreibung ähnelt.
        /// </summary>
        public static string GEBW_LBL_BESCHREIBUNG {
            get {
                return ResourceManager.GetString("GEBW_LBL_BESCHREIBUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dezentrale Warmwasserbereitung ähnelt.
        /// </summary>
        public static string GEBW_LBL_DEZ_WARMWASSER {
            get {
                return ResourceManager.GetString("GEBW_LBL_DEZ_WARMWASSER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gebäudeart ähnelt.
        /// </summary>
        public static string GEBW_LBL_GEBAEUDEART {
            get {
                return ResourceManager.GetString("GEBW_LBL_GEBAEUDEART", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gebäudename ähnelt.
        /// </summary>
        public static string GEBW_LBL_GEBAEUDENAME {
            get {
                return ResourceManager.GetString("GEBW_LBL_GEBAEUDENAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kennung des Nutzungsgrades ähnelt.
        /// </summary>
        public static string GEBW_LBL_NUTZUNGSGRAD {
            get {
                return ResourceManager.GetString("GEBW_LBL_NUTZUNGSGRAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verbrauch ähnelt.
        /// </summary>
        public static string GEBW_LBL_VERBRAUCH {
            get {
                return ResourceManager.GetString("GEBW_LBL_VERBRAUCH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die  ähnelt.
        /// </summary>
        public static string GEBW_MSG_ZAHL {
            get {
                return ResourceManager.GetString("GEBW_MSG_ZAHL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zone ähnelt.
        /// </summary>
        public static string GEBW_SPERRE_ZONE {
            get {
                return ResourceManager.GetString("GEBW_SPERRE_ZONE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bezugswände ähnelt.
        /// </summary>
        public static string GEBW_TITEL {
            get {
                return ResourceManager.GetString("GEBW_TITEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zone: {0} ähnelt.
        /// </summary>
        public static string GEBW_ZEILE_ZONE {
            get {
                return ResourceManager.GetString("GEBW_ZEILE_ZONE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die beheizt ähnelt.
        /// </summary>
        public static string GEBZ_BEHEIZT_JA {
            get {
                return ResourceManager.GetString("GEBZ_BEHEIZT_JA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die unbeheizt ähnelt.
        /// </summary>
        public static string GEBZ_BEHEIZT_NEIN {
            get {
                return ResourceManager.GetString("GEBZ_BEHEIZT_NEIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Duplizieren ähnelt.
        /// </summary>
        public static string GEBZ_BTN_DUPLIZIEREN {
            get {
                return ResourceManager.GetString("GEBZ_BTN_DUPLIZIEREN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Entfernen ähnelt.
        /// </summary>
        public static string GEBZ_BTN_ENTFERNEN {
            get {
                return ResourceManager.GetString("GEBZ_BTN_ENTFERNEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hoch ähnelt.
        /// </summary>
        public static string GEBZ_BTN_HOCH {
            get {
                return ResourceManager.GetString("GEBZ_BTN_HOCH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Luftaustausch ähnelt.
        /// </summary>
        public static string GEBZ_BTN_LUFTAUSTAUSCH {
            get {
                return ResourceManager.GetString("GEBZ_BTN_LUFTAUSTAUSCH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neue Zone ähnelt.
        /// </summary>
        public static string GEBZ_BTN_NEUE_ZONE {
            get {
                return ResourceManager.GetString("GEBZ_BTN_NEUE_ZONE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zonen öffnen ähnelt.
        /// </summary>
        public static string GEBZ_BTN_OEFFNEN {
            get {
                return ResourceManager.GetString("GEBZ_BTN_OEFFNEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Profil zuweisen ähnelt.
        /// </summary>
        public static string GEBZ_BTN_PROFIL_ZUWEISEN {
            get {
                return ResourceManager.GetString("GEBZ_BTN_PROFIL_ZUWEISEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Projekt-Assistent ähnelt.
        /// </summary>
        public static string GEBZ_BTN_PROJEKT {
            get {
                return ResourceManager.GetString("GEBZ_BTN_PROJEKT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Öffnet den Projekt-Assistenten, der schrittweise zur Einreichplanung führt. ähnelt.
        /// </summary>
        public static string GEBZ_BTN_PROJEKT_HINWEIS {
            get {
                return ResourceManager.GetString("GEBZ_BTN_PROJEKT_HINWEIS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Runter ähnelt.
        /// </summary>
        public static string GEBZ_BTN_RUNTER {
            get {
                return ResourceManager.GetString("GEBZ_BTN_RUNTER", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vorgabe übernehmen ähnelt.
        /// </summary>
        public static string GEBZ_BTN_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("GEBZ_BTN_UEBERNEHMEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Zone hat keine NGF-Fläche — das Flächenfeld ist leer. In die Zone gehörende Räume liefern erst nach dem Laden die Fläche; sie lässt sich hier auch von Hand eintragen. ähnelt.
        /// </summary>
        public static string GEBZ_FLAECHE_FEHLT {
            get {
                return ResourceManager.GetString("GEBZ_FLAECHE_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aus dem Modell ähnelt.
        /// </summary>
        public static string GEBZ_FRAGE_AUS_PROJEKT {
            get {
                return ResourceManager.GetString("GEBZ_FRAGE_AUS_PROJEKT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neue Zonen mit den Trennflächen der Herkunftszonen laden? Die Zonen gehen dabei an die Datei «{0}». ähnelt.
        /// </summary>
        public static string GEBZ_FRAGE_DUPLIZIEREN_TRENNFLAECHEN {
            get {
                return ResourceManager.GetString("GEBZ_FRAGE_DUPLIZIEREN_TRENNFLAECHEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zone entfernen ähnelt.
        /// </summary>
        public static string GEBZ_FRAGE_ENTFERNEN {
            get {
                return ResourceManager.GetString("GEBZ_FRAGE_ENTFERNEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zu den {0} Zonen gehören {1} Luftstrom-Eintragungen; sie werden mit {2} Zone|Zonen entfernt. Trotzdem entfernen? ähnelt.
        /// </summary>
        public static string GEBZ_FRAGE_ENTFERNEN_LUFTSTROEME {
            get {
                return ResourceManager.GetString("GEBZ_FRAGE_ENTFERNEN_LUFTSTROEME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die An den {0} Zonen entfallen {1} Trennflächen-Eintragungen; sie werden mit {2} Zone|Zonen entfernt. Fortsetzen? ähnelt.
        /// </summary>
        public static string GEBZ_FRAGE_ENTFERNEN_TRENNFLAECHEN {
            get {
                return ResourceManager.GetString("GEBZ_FRAGE_ENTFERNEN_TRENNFLAECHEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zone {0}; Nutzungsart {1} wirklich entfernen? ähnelt.
        /// </summary>
        public static string GEBZ_FRAGE_ENTFERNEN_ZONE {
            get {
                return ResourceManager.GetString("GEBZ_FRAGE_ENTFERNEN_ZONE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Als erste Zone laden? ähnelt.
        /// </summary>
        public static string GEBZ_FRAGE_ERSTE_ZONE {
            get {
                return ResourceManager.GetString("GEBZ_FRAGE_ERSTE_ZONE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Grenzen bilden ähnelt.
        /// </summary>
        public static string GEBZ_FRAGE_GRENZEN {
            get {
                return ResourceManager.GetString("GEBZ_FRAGE_GRENZEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zone speichern unter ähnelt.
        /// </summary>
        public static string GEBZ_FRAGE_SPEICHERN_UNTER {
            get {
                return ResourceManager.GetString("GEBZ_FRAGE_SPEICHERN_UNTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zonen speichern unter ähnelt.
        /// </summary>
        public static string GEBZ_FRAGE_SPEICHERN_UNTER_ZONEN {
            get {
                return ResourceManager.GetString("GEBZ_FRAGE_SPEICHERN_UNTER_ZONEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zonen als Rahmen ähnelt.
        /// </summary>
        public static string GEBZ_FRAGE_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("GEBZ_FRAGE_UEBERNEHMEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Als zweite Zone laden? ähnelt.
        /// </summary>
        public static string GEBZ_FRAGE_ZWEITE_ZONE {
            get {
                return ResourceManager.GetString("GEBZ_FRAGE_ZWEITE_ZONE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Heizen ähnelt.
        /// </summary>
        public static string GEBZ_GRENZE_HEIZUNG {
            get {
                return ResourceManager.GetString("GEBZ_GRENZE_HEIZUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kühlung älter 2000. ähnelt.
        /// </summary>
        public static string GEBZ_GRENZE_KUEHLUNG {
            get {
                return ResourceManager.GetString("GEBZ_GRENZE_KUEHLUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zonen ähnelt.
        /// </summary>
        public static string GEBZ_GRP_ZONEN {
            get {
                return ResourceManager.GetString("GEBZ_GRP_ZONEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Unnötig bei der NRW-Erweiterung — die Norm-Innentemperaturen und die Grenzen aus dem LEG-Programm stehen hier nicht zur Wahl. ähnelt.
        /// </summary>
        public static string GEBZ_HINWEIS_SPEICHERN_UNTER_KATALOG {
            get {
                return ResourceManager.GetString("GEBZ_HINWEIS_SPEICHERN_UNTER_KATALOG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die erste Zone bestimmt die einheitlichen Eigenschaften; später geladene Zonen müssen dazu passen. Die Verbrauchswerte einzelner Geräte gehen in den Spalte Verbrauch ein. ähnelt.
        /// </summary>
        public static string GEBZ_HINWEIS_SPEICHERN_UNTER_ZONEN {
            get {
                return ResourceManager.GetString("GEBZ_HINWEIS_SPEICHERN_UNTER_ZONEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Zonen-Flächen ohne geometrischen Umriss werden wie Anbauten des Rahmens geführt — sie gehören mit ihren Außenwänden zum Gebäude. ähnelt.
        /// </summary>
        public static string GEBZ_HINWEIS_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("GEBZ_HINWEIS_UEBERNEHMEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die leer ähnelt.
        /// </summary>
        public static string GEBZ_LEER {
            get {
                return ResourceManager.GetString("GEBZ_LEER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0}, Aufbau {1} ähnelt.
        /// </summary>
        public static string GEBZ_MSG_AUFBAU {
            get {
                return ResourceManager.GetString("GEBZ_MSG_AUFBAU", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die keine Zone «{0}» ohne Art — die verwendete Zone fehlt ähnelt.
        /// </summary>
        public static string GEBZ_MSG_GEBAEUDE {
            get {
                return ResourceManager.GetString("GEBZ_MSG_GEBAEUDE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zone {0} ähnelt.
        /// </summary>
        public static string GEBZ_MSG_ZONEN {
            get {
                return ResourceManager.GetString("GEBZ_MSG_ZONEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} (Kopie) ähnelt.
        /// </summary>
        public static string GEBZ_NAME_KOPIE {
            get {
                return ResourceManager.GetString("GEBZ_NAME_KOPIE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neue Zone ähnelt.
        /// </summary>
        public static string GEBZ_NAME_NEU {
            get {
                return ResourceManager.GetString("GEBZ_NAME_NEU", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die geerbt ähnelt.
        /// </summary>
        public static string GEBZ_NUTZUNG_GEERBT {
            get {
                return ResourceManager.GetString("GEBZ_NUTZUNG_GEERBT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die teilweise geerbt ähnelt.
        /// </summary>
        public static string GEBZ_NUTZUNG_TEILGEERBT {
            get {
                return ResourceManager.GetString("GEBZ_NUTZUNG_TEILGEERBT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die unbeheizt ähnelt.
        /// </summary>
        public static string GEBZ_NUTZUNG_UNBEHEIZT {
            get {
                return ResourceManager.GetString("GEBZ_NUTZUNG_UNBEHEIZT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die von Hand ähnelt.
        /// </summary>
        public static string GEBZ_NUTZUNG_VORGABE {
            get {
                return ResourceManager.GetString("GEBZ_NUTZUNG_VORGABE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zonen-Zusammenfassung ähnelt.
        /// </summary>
        public static string GEBZ_REITER {
            get {
                return ResourceManager.GetString("GEBZ_REITER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es können nur sechs Zonen gleichzeitig bearbeitet werden. ähnelt.
        /// </summary>
        public static string GEBZ_SPERRE_HOECHSTZAHL {
            get {
                return ResourceManager.GetString("GEBZ_SPERRE_HOECHSTZAHL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das Gebäude hat noch keine Ausrichtung — zuerst im Reiter Bauwerk festlegen. ähnelt.
        /// </summary>
        public static string GEBZ_SPERRE_KOPPLUNG {
            get {
                return ResourceManager.GetString("GEBZ_SPERRE_KOPPLUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Prüfung läuft noch. Bitte abwarten oder sie unter Eigenschaften › Prüfung abbrechen. ähnelt.
        /// </summary>
        public static string GEBZ_SPERRE_LAEUFT {
            get {
                return ResourceManager.GetString("GEBZ_SPERRE_LAEUFT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Im Gebäude ist noch keine Zone gelistet — bitte zuerst eine eintragen. ähnelt.
        /// </summary>
        public static string GEBZ_SPERRE_OHNE_KATALOGZONEN {
            get {
                return ResourceManager.GetString("GEBZ_SPERRE_OHNE_KATALOGZONEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zu den Zonen lässt sich keine eigene Tagesbilanz finden — kein Weg zu Zeitplan IfcScheduleTime. ähnelt.
        /// </summary>
        public static string GEBZ_SPERRE_OHNE_WEG {
            get {
                return ResourceManager.GetString("GEBZ_SPERRE_OHNE_WEG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Für das offene Bauerleben-Modell sind die Modell-Zonen schreibgeschützt; die Zonen-Zusammenfassung wertet sie aus. ähnelt.
        /// </summary>
        public static string GEBZ_SPERRE_PROJEKT_ASSISTENT {
            get {
                return ResourceManager.GetString("GEBZ_SPERRE_PROJEKT_ASSISTENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Zonen liegen nicht durchweg im Standardauftakt Montag bis Sonntag. ähnelt.
        /// </summary>
        public static string GEBZ_SPERRE_TAGESBILANZ {
            get {
                return ResourceManager.GetString("GEBZ_SPERRE_TAGESBILANZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Im Tab Projekt einrichten sind noch keine Zonen geöffnet. ähnelt.
        /// </summary>
        public static string GEBZ_SPERRE_UEBERNAHME_KATALOG {
            get {
                return ResourceManager.GetString("GEBZ_SPERRE_UEBERNAHME_KATALOG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Im Tab Projekt einrichten ist noch keine Zone eingetragen. ähnelt.
        /// </summary>
        public static string GEBZ_SPERRE_ZONE {
            get {
                return ResourceManager.GetString("GEBZ_SPERRE_ZONE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Im Tab Projekt einrichten sind noch keine Zonen eingetragen. ähnelt.
        /// </summary>
        public static string GEBZ_SPERRE_ZONEN {
            get {
                return ResourceManager.GetString("GEBZ_SPERRE_ZONEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aktionen ähnelt.
        /// </summary>
        public static string GEBZ_SP_AKTIONEN {
            get {
                return ResourceManager.GetString("GEBZ_SP_AKTIONEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bauteile ähnelt.
        /// </summary>
        public static string GEBZ_SP_BAUTEILE {
            get {
                return ResourceManager.GetString("GEBZ_SP_BAUTEILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Heizzone ähnelt.
        /// </summary>
        public static string GEBZ_SP_BEHEIZT {
            get {
                return ResourceManager.GetString("GEBZ_SP_BEHEIZT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Heizbasis ähnelt.
        /// </summary>
        public static string GEBZ_SP_HT {
            get {
                return ResourceManager.GetString("GEBZ_SP_HT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die NGF ähnelt.
        /// </summary>
        public static string GEBZ_SP_NUTZFLAECHE {
            get {
                return ResourceManager.GetString("GEBZ_SP_NUTZFLAECHE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Art ähnelt.
        /// </summary>
        public static string GEBZ_SP_NUTZUNG {
            get {
                return ResourceManager.GetString("GEBZ_SP_NUTZUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Volumen ähnelt.
        /// </summary>
        public static string GEBZ_SP_VOLUMEN {
            get {
                return ResourceManager.GetString("GEBZ_SP_VOLUMEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zone ähnelt.
        /// </summary>
        public static string GEBZ_SP_ZONE {
            get {
                return ResourceManager.GetString("GEBZ_SP_ZONE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Summe ähnelt.
        /// </summary>
        public static string GEBZ_SUMME {
            get {
                return ResourceManager.GetString("GEBZ_SUMME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Projekt-Assistent — Zonen ähnelt.
        /// </summary>
        public static string GEBZ_TITEL_PROJEKT {
            get {
                return ResourceManager.GetString("GEBZ_TITEL_PROJEKT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bauteilwege nach {0} (ändert neue Zonen auf Vorgabe) ähnelt.
        /// </summary>
        public static string GEBZ_ZEILE_BAUTEILWEG {
            get {
                return ResourceManager.GetString("GEBZ_ZEILE_BAUTEILWEG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bauteilwege nach {0} ähnelt.
        /// </summary>
        public static string GEBZ_ZEILE_BAUTEILWEG_ZONEN {
            get {
                return ResourceManager.GetString("GEBZ_ZEILE_BAUTEILWEG_ZONEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fenster {0} ähnelt.
        /// </summary>
        public static string GEBZ_ZEILE_FENSTER {
            get {
                return ResourceManager.GetString("GEBZ_ZEILE_FENSTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fenster {0} ähnelt.
        /// </summary>
        public static string GEBZ_ZEILE_FENSTER_ZONEN {
            get {
                return ResourceManager.GetString("GEBZ_ZEILE_FENSTER_ZONEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ausgewerteter Tab-Zonen-Katalog ähnelt.
        /// </summary>
        public static string GEBZ_ZEILE_KATALOG {
            get {
                return ResourceManager.GetString("GEBZ_ZEILE_KATALOG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ausgewerteter Tab-Zonen-Katalog {0} ähnelt.
        /// </summary>
        public static string GEBZ_ZEILE_KATALOG_ZONEN {
            get {
                return ResourceManager.GetString("GEBZ_ZEILE_KATALOG_ZONEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bauteilwege ähnelt.
        /// </summary>
        public static string GEBZ_ZEILE_KLASSENWEG {
            get {
                return ResourceManager.GetString("GEBZ_ZEILE_KLASSENWEG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Luftstrom-Typen ähnelt.
        /// </summary>
        public static string GEBZ_ZEILE_LUFTSTROEME {
            get {
                return ResourceManager.GetString("GEBZ_ZEILE_LUFTSTROEME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Projektname ähnelt.
        /// </summary>
        public static string GEBZ_ZEILE_NAME_PROJEKT {
            get {
                return ResourceManager.GetString("GEBZ_ZEILE_NAME_PROJEKT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nutzfläche ähnelt.
        /// </summary>
        public static string GEBZ_ZEILE_NUTZFLAECHE {
            get {
                return ResourceManager.GetString("GEBZ_ZEILE_NUTZFLAECHE", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht die lokalisierte Zeichenfolge GEBZ_ZEILE_NUTZFLAECHE_PFLICHT.
        /// </summary>
        public static string GEBZ_ZEILE_NUTZFLAECHE_PFLICHT {
            get {
                return ResourceManager.GetString("GEBZ_ZEILE_NUTZFLAECHE_PFLICHT", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die von Bauteilen einer beheizten Zone ähnelt.
        /// </summary>
        public static string GEBZ_ZEILE_NUTZFLAECHE_ZONEN {
            get {
                return ResourceManager.GetString("GEBZ_ZEILE_NUTZFLAECHE_ZONEN", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wärmebrücken ähnelt.
        /// </summary>
        public static string GEBZ_ZEILE_PSI {
            get {
                return ResourceManager.GetString("GEBZ_ZEILE_PSI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Summenräume ähnelt.
        /// </summary>
        public static string GEBZ_ZEILE_SUMMENREGEL {
            get {
                return ResourceManager.GetString("GEBZ_ZEILE_SUMMENREGEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Summenräume ähnelt.
        /// </summary>
        public static string GEBZ_ZEILE_SUMMENREGEL_ZONEN {
            get {
                return ResourceManager.GetString("GEBZ_ZEILE_SUMMENREGEL_ZONEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die  ähnelt.
        /// </summary>
        public static string GEBZ_ZONEN_ZAHL {
            get {
                return ResourceManager.GetString("GEBZ_ZONEN_ZAHL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ausrichtung ändern ähnelt.
        /// </summary>
        public static string GEB_AUSRICHTUNG_AENDERN {
            get {
                return ResourceManager.GetString("GEB_AUSRICHTUNG_AENDERN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der neue Wert zählt erst für neu geladene Zonen. Bauteile, Luftströme und Summenräume mit bisheriger Ausrichtung bleiben unverändert. ähnelt.
        /// </summary>
        public static string GEB_AUSRICHTUNG_AENDERN_HINWEIS {
            get {
                return ResourceManager.GetString("GEB_AUSRICHTUNG_AENDERN_HINWEIS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gebäudeausrichtung: ähnelt.
        /// </summary>
        public static string GEB_AUSRICHTUNG_BEREICH {
            get {
                return ResourceManager.GetString("GEB_AUSRICHTUNG_BEREICH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Projektdatei nennt {0}° . ähnelt.
        /// </summary>
        public static string GEB_AUSRICHTUNG_DATEI_NENNT {
            get {
                return ResourceManager.GetString("GEB_AUSRICHTUNG_DATEI_NENNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Projektdatei gibt keine Drehung . ähnelt.
        /// </summary>
        public static string GEB_AUSRICHTUNG_DATEI_OHNE {
            get {
                return ResourceManager.GetString("GEB_AUSRICHTUNG_DATEI_OHNE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Norddrehung aus der Projektdatei übernehmen? ähnelt.
        /// </summary>
        public static string GEB_AUSRICHTUNG_FRAGE {
            get {
                return ResourceManager.GetString("GEB_AUSRICHTUNG_FRAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ausrichtung (Grad) ähnelt.
        /// </summary>
        public static string GEB_AUSRICHTUNG_FRAGE_FELD {
            get {
                return ResourceManager.GetString("GEB_AUSRICHTUNG_FRAGE_FELD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} gedreht . ähnelt.
        /// </summary>
        public static string GEB_AUSRICHTUNG_GEDREHT {
            get {
                return ResourceManager.GetString("GEB_AUSRICHTUNG_GEDREHT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Wert kommt aus {0}: ähnelt.
        /// </summary>
        public static string GEB_AUSRICHTUNG_HERKUNFT {
            get {
                return ResourceManager.GetString("GEB_AUSRICHTUNG_HERKUNFT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die der Voreinstellung ähnelt.
        /// </summary>
        public static string GEB_AUSRICHTUNG_HERKUNFT_ANNAHME {
            get {
                return ResourceManager.GetString("GEB_AUSRICHTUNG_HERKUNFT_ANNAHME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die der Projektdatei ähnelt.
        /// </summary>
        public static string GEB_AUSRICHTUNG_HERKUNFT_DATEI {
            get {
                return ResourceManager.GetString("GEB_AUSRICHTUNG_HERKUNFT_DATEI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ihrer Eingabe ähnelt.
        /// </summary>
        public static string GEB_AUSRICHTUNG_HERKUNFT_EINGABE {
            get {
                return ResourceManager.GetString("GEB_AUSRICHTUNG_HERKUNFT_EINGABE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die keiner Quelle ähnelt.
        /// </summary>
        public static string GEB_AUSRICHTUNG_KEINE_QUELLE {
            get {
                return ResourceManager.GetString("GEB_AUSRICHTUNG_KEINE_QUELLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nord ähnelt.
        /// </summary>
        public static string GEB_AUSRICHTUNG_KURZ_N {
            get {
                return ResourceManager.GetString("GEB_AUSRICHTUNG_KURZ_N", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nordost ähnelt.
        /// </summary>
        public static string GEB_AUSRICHTUNG_KURZ_NO {
            get {
                return ResourceManager.GetString("GEB_AUSRICHTUNG_KURZ_NO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nordwest ähnelt.
        /// </summary>
        public static string GEB_AUSRICHTUNG_KURZ_NW {
            get {
                return ResourceManager.GetString("GEB_AUSRICHTUNG_KURZ_NW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ost ähnelt.
        /// </summary>
        public static string GEB_AUSRICHTUNG_KURZ_O {
            get {
                return ResourceManager.GetString("GEB_AUSRICHTUNG_KURZ_O", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Süd ähnelt.
        /// </summary>
        public static string GEB_AUSRICHTUNG_KURZ_S {
            get {
                return ResourceManager.GetString("GEB_AUSRICHTUNG_KURZ_S", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Südost ähnelt.
        /// </summary>
        public static string GEB_AUSRICHTUNG_KURZ_SO {
            get {
                return ResourceManager.GetString("GEB_AUSRICHTUNG_KURZ_SO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Südwest ähnelt.
        /// </summary>
        public static string GEB_AUSRICHTUNG_KURZ_SW {
            get {
                return ResourceManager.GetString("GEB_AUSRICHTUNG_KURZ_SW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die West ähnelt.
        /// </summary>
        public static string GEB_AUSRICHTUNG_KURZ_W {
            get {
                return ResourceManager.GetString("GEB_AUSRICHTUNG_KURZ_W", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die wird noch berechnet ähnelt.
        /// </summary>
        public static string GEB_AUSRICHTUNG_LAEUFT {
            get {
                return ResourceManager.GetString("GEB_AUSRICHTUNG_LAEUFT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die keine Außenwand im Gebäude ähnelt.
        /// </summary>
        public static string GEB_AUSRICHTUNG_N {
            get {
                return ResourceManager.GetString("GEB_AUSRICHTUNG_N", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nord–Ost ähnelt.
        /// </summary>
        public static string GEB_AUSRICHTUNG_NO {
            get {
                return ResourceManager.GetString("GEB_AUSRICHTUNG_NO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nordrichtung: ähnelt.
        /// </summary>
        public static string GEB_AUSRICHTUNG_NORDRICHTUNG {
            get {
                return ResourceManager.GetString("GEB_AUSRICHTUNG_NORDRICHTUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nord–West ähnelt.
        /// </summary>
        public static string GEB_AUSRICHTUNG_NW {
            get {
                return ResourceManager.GetString("GEB_AUSRICHTUNG_NW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ost ähnelt.
        /// </summary>
        public static string GEB_AUSRICHTUNG_O {
            get {
                return ResourceManager.GetString("GEB_AUSRICHTUNG_O", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die - Planoberseite ähnelt.
        /// </summary>
        public static string GEB_AUSRICHTUNG_PLANOBERSEITE {
            get {
                return ResourceManager.GetString("GEB_AUSRICHTUNG_PLANOBERSEITE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Süd ähnelt.
        /// </summary>
        public static string GEB_AUSRICHTUNG_S {
            get {
                return ResourceManager.GetString("GEB_AUSRICHTUNG_S", resourceCulture);
            }
        }
    }
}
