namespace WindowsFormsApplication1.MyResource {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde automatisch von der StronglyTypedResourceBuilder
    // -Klasse über ein Tool wie ResGen oder Visual Studio generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    public partial class Resource {
        
        public static string LAD_GRUPPE_WOCHENGANG {
            get {
                return ResourceManager.GetString("LAD_GRUPPE_WOCHENGANG", resourceCulture);
            }
        }
        
        public static string LAD_HINWEIS_FERIENFAKTOR {
            get {
                return ResourceManager.GetString("LAD_HINWEIS_FERIENFAKTOR", resourceCulture);
            }
        }
        
        public static string LAD_HINWEIS_KEINE_VORLAGE {
            get {
                return ResourceManager.GetString("LAD_HINWEIS_KEINE_VORLAGE", resourceCulture);
            }
        }
        
        public static string LAD_HINWEIS_MODUS_GESPERRT {
            get {
                return ResourceManager.GetString("LAD_HINWEIS_MODUS_GESPERRT", resourceCulture);
            }
        }
        
        public static string LAD_HINWEIS_OHNE_PV {
            get {
                return ResourceManager.GetString("LAD_HINWEIS_OHNE_PV", resourceCulture);
            }
        }
        
        public static string LAD_HINWEIS_OHNE_QUELLE {
            get {
                return ResourceManager.GetString("LAD_HINWEIS_OHNE_QUELLE", resourceCulture);
            }
        }
        
        public static string LAD_HINWEIS_PROJEKT_SPEICHERN {
            get {
                return ResourceManager.GetString("LAD_HINWEIS_PROJEKT_SPEICHERN", resourceCulture);
            }
        }
        
        public static string LAD_HINW_BEZEICHNUNG_FEST {
            get {
                return ResourceManager.GetString("LAD_HINW_BEZEICHNUNG_FEST", resourceCulture);
            }
        }
        
        public static string LAD_HINW_KATALOG_AUSGELIEFERT {
            get {
                return ResourceManager.GetString("LAD_HINW_KATALOG_AUSGELIEFERT", resourceCulture);
            }
        }
        
        public static string LAD_HINW_RASTER {
            get {
                return ResourceManager.GetString("LAD_HINW_RASTER", resourceCulture);
            }
        }
        
        public static string LAD_HINW_WIE_MONTAG_LEER {
            get {
                return ResourceManager.GetString("LAD_HINW_WIE_MONTAG_LEER", resourceCulture);
            }
        }
        
        public static string LAD_JA {
            get {
                return ResourceManager.GetString("LAD_JA", resourceCulture);
            }
        }

        public static string LAD_KNOPF_ALS_VORLAGE_SPEICHERN {
            get {
                return ResourceManager.GetString("LAD_KNOPF_ALS_VORLAGE_SPEICHERN", resourceCulture);
            }
        }

        public static string LAD_JAHRESSUMME {
            get {
                return ResourceManager.GetString("LAD_JAHRESSUMME", resourceCulture);
            }
        }

        public static string LAD_JAHRESSUMME_HILFE {
            get {
                return ResourceManager.GetString("LAD_JAHRESSUMME_HILFE", resourceCulture);
            }
        }

        public static string LAD_KALENDER {
            get {
                return ResourceManager.GetString("LAD_KALENDER", resourceCulture);
            }
        }
        
        public static string LAD_KALENDER_HINWEIS {
            get {
                return ResourceManager.GetString("LAD_KALENDER_HINWEIS", resourceCulture);
            }
        }
        
        public static string LAD_KALENDER_OHNE {
            get {
                return ResourceManager.GetString("LAD_KALENDER_OHNE", resourceCulture);
            }
        }
        
        public static string LAD_KAPAZITAET {
            get {
                return ResourceManager.GetString("LAD_KAPAZITAET", resourceCulture);
            }
        }
        
        public static string LAD_KENNZAHLEN_HILFE {
            get {
                return ResourceManager.GetString("LAD_KENNZAHLEN_HILFE", resourceCulture);
            }
        }
        
        public static string LAD_KENNZEICHEN {
            get {
                return ResourceManager.GetString("LAD_KENNZEICHEN", resourceCulture);
            }
        }
        
        public static string LAD_KENNZEICHEN_HINWEIS {
            get {
                return ResourceManager.GetString("LAD_KENNZEICHEN_HINWEIS", resourceCulture);
            }
        }
        
        public static string LAD_KI_GRENZFENSTER_ERL {
            get {
                return ResourceManager.GetString("LAD_KI_GRENZFENSTER_ERL", resourceCulture);
            }
        }
        
        public static string LAD_KI_JAHRESSUMME_ERL {
            get {
                return ResourceManager.GetString("LAD_KI_JAHRESSUMME_ERL", resourceCulture);
            }
        }
        
        public static string LAD_KI_MODUS_ERL {
            get {
                return ResourceManager.GetString("LAD_KI_MODUS_ERL", resourceCulture);
            }
        }
        
        public static string LAD_KI_MONATE_ERL {
            get {
                return ResourceManager.GetString("LAD_KI_MONATE_ERL", resourceCulture);
            }
        }
        
        public static string LAD_KI_STANDZEITEN {
            get {
                return ResourceManager.GetString("LAD_KI_STANDZEITEN", resourceCulture);
            }
        }
        
        public static string LAD_KI_STANDZEITEN_ERL {
            get {
                return ResourceManager.GetString("LAD_KI_STANDZEITEN_ERL", resourceCulture);
            }
        }
        
        public static string LAD_KNOPF_ALS_VORLAGE {
            get {
                return ResourceManager.GetString("LAD_KNOPF_ALS_VORLAGE", resourceCulture);
            }
        }
        
        public static string LAD_KNOPF_ANLEGEN {
            get {
                return ResourceManager.GetString("LAD_KNOPF_ANLEGEN", resourceCulture);
            }
        }
        
        public static string LAD_KNOPF_BEARBEITEN {
            get {
                return ResourceManager.GetString("LAD_KNOPF_BEARBEITEN", resourceCulture);
            }
        }
        
        public static string LAD_KNOPF_FAHRLEISTUNG {
            get {
                return ResourceManager.GetString("LAD_KNOPF_FAHRLEISTUNG", resourceCulture);
            }
        }
        
        public static string LAD_KNOPF_GLEICH {
            get {
                return ResourceManager.GetString("LAD_KNOPF_GLEICH", resourceCulture);
            }
        }
        
        public static string LAD_KNOPF_GRENZ_ENTFERNEN {
            get {
                return ResourceManager.GetString("LAD_KNOPF_GRENZ_ENTFERNEN", resourceCulture);
            }
        }
        
        public static string LAD_KNOPF_GRENZ_NEU {
            get {
                return ResourceManager.GetString("LAD_KNOPF_GRENZ_NEU", resourceCulture);
            }
        }
        
        public static string LAD_KNOPF_JAHRESSUMME {
            get {
                return ResourceManager.GetString("LAD_KNOPF_JAHRESSUMME", resourceCulture);
            }
        }
        
        public static string LAD_KNOPF_STANDZEITEN_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("LAD_KNOPF_STANDZEITEN_UEBERNEHMEN", resourceCulture);
            }
        }
        
        public static string LAD_KNOPF_STANDZEITEN_VORLAGE {
            get {
                return ResourceManager.GetString("LAD_KNOPF_STANDZEITEN_VORLAGE", resourceCulture);
            }
        }
        
        public static string LAD_KNOPF_STANDZEIT_ENTFERNEN {
            get {
                return ResourceManager.GetString("LAD_KNOPF_STANDZEIT_ENTFERNEN", resourceCulture);
            }
        }
        
        public static string LAD_KNOPF_STANDZEIT_NEU {
            get {
                return ResourceManager.GetString("LAD_KNOPF_STANDZEIT_NEU", resourceCulture);
            }
        }
        
        public static string LAD_KNOPF_VORLAGE {
            get {
                return ResourceManager.GetString("LAD_KNOPF_VORLAGE", resourceCulture);
            }
        }
        
        public static string LAD_KNOPF_VORLAGE_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("LAD_KNOPF_VORLAGE_UEBERNEHMEN", resourceCulture);
            }
        }
        
        public static string LAD_KNOPF_WIE_MONTAG {
            get {
                return ResourceManager.GetString("LAD_KNOPF_WIE_MONTAG", resourceCulture);
            }
        }
        
        public static string LAD_KNOPF_WINTER {
            get {
                return ResourceManager.GetString("LAD_KNOPF_WINTER", resourceCulture);
            }
        }
        
        public static string LAD_KONTEXT_KATALOG {
            get {
                return ResourceManager.GetString("LAD_KONTEXT_KATALOG", resourceCulture);
            }
        }

        public static string LAD_KONTEXT_NEU {
            get {
                return ResourceManager.GetString("LAD_KONTEXT_NEU", resourceCulture);
            }
        }

        public static string LAD_KONTEXT_SUMME {
            get {
                return ResourceManager.GetString("LAD_KONTEXT_SUMME", resourceCulture);
            }
        }
        
        public static string LAD_KZ_ANKUENFTE {
            get {
                return ResourceManager.GetString("LAD_KZ_ANKUENFTE", resourceCulture);
            }
        }
        
        public static string LAD_KZ_FAHRENERGIE_JAHR {
            get {
                return ResourceManager.GetString("LAD_KZ_FAHRENERGIE_JAHR", resourceCulture);
            }
        }
        
        public static string LAD_KZ_FAHRENERGIE_WOCHE {
            get {
                return ResourceManager.GetString("LAD_KZ_FAHRENERGIE_WOCHE", resourceCulture);
            }
        }
        
        public static string LAD_KZ_JAHRESSUMME {
            get {
                return ResourceManager.GetString("LAD_KZ_JAHRESSUMME", resourceCulture);
            }
        }
        
        public static string LAD_KZ_SPITZE {
            get {
                return ResourceManager.GetString("LAD_KZ_SPITZE", resourceCulture);
            }
        }
        
        public static string LAD_LADEART {
            get {
                return ResourceManager.GetString("LAD_LADEART", resourceCulture);
            }
        }
        
        public static string LAD_LADEART_AC_11 {
            get {
                return ResourceManager.GetString("LAD_LADEART_AC_11", resourceCulture);
            }
        }
        
        public static string LAD_LADEART_AC_22 {
            get {
                return ResourceManager.GetString("LAD_LADEART_AC_22", resourceCulture);
            }
        }
        
        public static string LAD_LADEART_AC_EIN {
            get {
                return ResourceManager.GetString("LAD_LADEART_AC_EIN", resourceCulture);
            }
        }
        
        public static string LAD_LADEART_FREI {
            get {
                return ResourceManager.GetString("LAD_LADEART_FREI", resourceCulture);
            }
        }
        
        public static string LAD_LBL_BEZEICHNUNG {
            get {
                return ResourceManager.GetString("LAD_LBL_BEZEICHNUNG", resourceCulture);
            }
        }
        
        public static string LAD_LBL_BESCHREIBUNG {
            get {
                return ResourceManager.GetString("LAD_LBL_BESCHREIBUNG", resourceCulture);
            }
        }

        public static string LAD_LBL_STANDZEITEN_VORLAGE {
            get {
                return ResourceManager.GetString("LAD_LBL_STANDZEITEN_VORLAGE", resourceCulture);
            }
        }

        public static string LAD_LBL_VORLAGE {
            get {
                return ResourceManager.GetString("LAD_LBL_VORLAGE", resourceCulture);
            }
        }
        
        public static string LAD_LBL_VORLAGE_NAME {
            get {
                return ResourceManager.GetString("LAD_LBL_VORLAGE_NAME", resourceCulture);
            }
        }
        
        public static string LAD_LBL_VORLAGE_LEISTUNG {
            get {
                return ResourceManager.GetString("LAD_LBL_VORLAGE_LEISTUNG", resourceCulture);
            }
        }
        
        public static string LAD_LBL_VORLAGE_LEISTUNG_HILFE {
            get {
                return ResourceManager.GetString("LAD_LBL_VORLAGE_LEISTUNG_HILFE", resourceCulture);
            }
        }
        
        public static string LAD_LEISTUNGSGRENZE {
            get {
                return ResourceManager.GetString("LAD_LEISTUNGSGRENZE", resourceCulture);
            }
        }
        
        public static string LAD_LEISTUNGSGRENZE_HILFE {
            get {
                return ResourceManager.GetString("LAD_LEISTUNGSGRENZE_HILFE", resourceCulture);
            }
        }
        
        public static string LAD_LEISTUNG_MAX {
            get {
                return ResourceManager.GetString("LAD_LEISTUNG_MAX", resourceCulture);
            }
        }
        
        public static string LAD_LEISTUNG_MAX_HILFE {
            get {
                return ResourceManager.GetString("LAD_LEISTUNG_MAX_HILFE", resourceCulture);
            }
        }
        
        public static string LAD_LEISTUNG_MIN {
            get {
                return ResourceManager.GetString("LAD_LEISTUNG_MIN", resourceCulture);
            }
        }
        
        public static string LAD_LEISTUNG_MIN_HILFE {
            get {
                return ResourceManager.GetString("LAD_LEISTUNG_MIN_HILFE", resourceCulture);
            }
        }
        
        public static string LAD_MIN_PV_HILFE {
            get {
                return ResourceManager.GetString("LAD_MIN_PV_HILFE", resourceCulture);
            }
        }
        
        public static string LAD_MODUS_MIN_PV {
            get {
                return ResourceManager.GetString("LAD_MODUS_MIN_PV", resourceCulture);
            }
        }
        
        public static string LAD_MODUS_MIN_PV_HILFE {
            get {
                return ResourceManager.GetString("LAD_MODUS_MIN_PV_HILFE", resourceCulture);
            }
        }
        
        public static string LAD_MODUS_NUR_PV {
            get {
                return ResourceManager.GetString("LAD_MODUS_NUR_PV", resourceCulture);
            }
        }
        
        public static string LAD_MODUS_NUR_PV_HILFE {
            get {
                return ResourceManager.GetString("LAD_MODUS_NUR_PV_HILFE", resourceCulture);
            }
        }
        
        public static string LAD_MODUS_PV {
            get {
                return ResourceManager.GetString("LAD_MODUS_PV", resourceCulture);
            }
        }
        
        public static string LAD_MODUS_PV_BHKW {
            get {
                return ResourceManager.GetString("LAD_MODUS_PV_BHKW", resourceCulture);
            }
        }
        
        public static string LAD_MODUS_PV_BHKW_HILFE {
            get {
                return ResourceManager.GetString("LAD_MODUS_PV_BHKW_HILFE", resourceCulture);
            }
        }
        
        public static string LAD_MODUS_PV_HILFE {
            get {
                return ResourceManager.GetString("LAD_MODUS_PV_HILFE", resourceCulture);
            }
        }
        
        public static string LAD_MODUS_SOFORT {
            get {
                return ResourceManager.GetString("LAD_MODUS_SOFORT", resourceCulture);
            }
        }
        
        public static string LAD_MODUS_SOFORT_HILFE {
            get {
                return ResourceManager.GetString("LAD_MODUS_SOFORT_HILFE", resourceCulture);
            }
        }
        
        public static string LAD_MONATE_HILFE {
            get {
                return ResourceManager.GetString("LAD_MONATE_HILFE", resourceCulture);
            }
        }
        
        public static string LAD_MSG_ALS_VORLAGE_FEHLER {
            get {
                return ResourceManager.GetString("LAD_MSG_ALS_VORLAGE_FEHLER", resourceCulture);
            }
        }
        
        public static string LAD_MSG_ALS_VORLAGE_GESPEICHERT {
            get {
                return ResourceManager.GetString("LAD_MSG_ALS_VORLAGE_GESPEICHERT", resourceCulture);
            }
        }
        
        public static string LAD_MSG_BEFUNDE {
            get {
                return ResourceManager.GetString("LAD_MSG_BEFUNDE", resourceCulture);
            }
        }
        
        public static string LAD_MSG_BEZEICHNUNG_FEHLT {
            get {
                return ResourceManager.GetString("LAD_MSG_BEZEICHNUNG_FEHLT", resourceCulture);
            }
        }
        
        public static string LAD_MSG_GESPEICHERT {
            get {
                return ResourceManager.GetString("LAD_MSG_GESPEICHERT", resourceCulture);
            }
        }
        
        public static string LAD_MSG_NICHT_GESPEICHERT {
            get {
                return ResourceManager.GetString("LAD_MSG_NICHT_GESPEICHERT", resourceCulture);
            }
        }
        
        public static string LAD_MSG_STANDZEITEN_UEBERNOMMEN {
            get {
                return ResourceManager.GetString("LAD_MSG_STANDZEITEN_UEBERNOMMEN", resourceCulture);
            }
        }
        
        public static string LAD_MSG_SUMME_GESETZT {
            get {
                return ResourceManager.GetString("LAD_MSG_SUMME_GESETZT", resourceCulture);
            }
        }
        
        public static string LAD_MSG_VORLAGE_UEBERNOMMEN {
            get {
                return ResourceManager.GetString("LAD_MSG_VORLAGE_UEBERNOMMEN", resourceCulture);
            }
        }
        
        public static string LAD_NEIN {
            get {
                return ResourceManager.GetString("LAD_NEIN", resourceCulture);
            }
        }

        public static string LAD_OK_GESPERRT {
            get {
                return ResourceManager.GetString("LAD_OK_GESPERRT", resourceCulture);
            }
        }

        public static string LAD_PHASEN {
            get {
                return ResourceManager.GetString("LAD_PHASEN", resourceCulture);
            }
        }
        
        public static string LAD_PHASEN_DREI {
            get {
                return ResourceManager.GetString("LAD_PHASEN_DREI", resourceCulture);
            }
        }
        
        public static string LAD_PHASEN_DREI_11 {
            get {
                return ResourceManager.GetString("LAD_PHASEN_DREI_11", resourceCulture);
            }
        }
        
        public static string LAD_PHASEN_EIN {
            get {
                return ResourceManager.GetString("LAD_PHASEN_EIN", resourceCulture);
            }
        }
        
        public static string LAD_PHASEN_FREI {
            get {
                return ResourceManager.GetString("LAD_PHASEN_FREI", resourceCulture);
            }
        }

        public static string LAD_PROGNOSE_ABSCHLAG {
            get {
                return ResourceManager.GetString("LAD_PROGNOSE_ABSCHLAG", resourceCulture);
            }
        }

        public static string LAD_PROGNOSE_ABSCHLAG_HILFE {
            get {
                return ResourceManager.GetString("LAD_PROGNOSE_ABSCHLAG_HILFE", resourceCulture);
            }
        }
        
        public static string LAD_PRUEF_AUSGELIEFERT {
            get {
                return ResourceManager.GetString("LAD_PRUEF_AUSGELIEFERT", resourceCulture);
            }
        }

        public static string LAD_PRUEF_BESCHREIBUNG_LANG {
            get {
                return ResourceManager.GetString("LAD_PRUEF_BESCHREIBUNG_LANG", resourceCulture);
            }
        }
        
        public static string LAD_PRUEF_BEZEICHNUNG_BELEGT {
            get {
                return ResourceManager.GetString("LAD_PRUEF_BEZEICHNUNG_BELEGT", resourceCulture);
            }
        }

        public static string LAD_PRUEF_BEZEICHNUNG_LANG {
            get {
                return ResourceManager.GetString("LAD_PRUEF_BEZEICHNUNG_LANG", resourceCulture);
            }
        }

        public static string LAD_PRUEF_BEZEICHNUNG_LEER {
            get {
                return ResourceManager.GetString("LAD_PRUEF_BEZEICHNUNG_LEER", resourceCulture);
            }
        }
        
        public static string LAD_PRUEF_GRENZFENSTER_RASTER {
            get {
                return ResourceManager.GetString("LAD_PRUEF_GRENZFENSTER_RASTER", resourceCulture);
            }
        }
        
        public static string LAD_PRUEF_GRENZFENSTER_UNTER_MINDESTLEISTUNG {
            get {
                return ResourceManager.GetString("LAD_PRUEF_GRENZFENSTER_UNTER_MINDESTLEISTUNG", resourceCulture);
            }
        }
        
        public static string LAD_PRUEF_KEINE_ANKUNFT {
            get {
                return ResourceManager.GetString("LAD_PRUEF_KEINE_ANKUNFT", resourceCulture);
            }
        }
        
        public static string LAD_PRUEF_KEINE_QUELLE {
            get {
                return ResourceManager.GetString("LAD_PRUEF_KEINE_QUELLE", resourceCulture);
            }
        }

        public static string LAD_PRUEF_KEIN_LADEPROFIL {
            get {
                return ResourceManager.GetString("LAD_PRUEF_KEIN_LADEPROFIL", resourceCulture);
            }
        }

        public static string LAD_PRUEF_KOPF_FEHLT {
            get {
                return ResourceManager.GetString("LAD_PRUEF_KOPF_FEHLT", resourceCulture);
            }
        }

        public static string LAD_PRUEF_LADESTAENDE_ORDNUNG {
            get {
                return ResourceManager.GetString("LAD_PRUEF_LADESTAENDE_ORDNUNG", resourceCulture);
            }
        }

        public static string LAD_PRUEF_LEISTUNG_MIN_UEBER_MAX {
            get {
                return ResourceManager.GetString("LAD_PRUEF_LEISTUNG_MIN_UEBER_MAX", resourceCulture);
            }
        }

        public static string LAD_PRUEF_MODUS_NUR_PV_OHNE_PV {
            get {
                return ResourceManager.GetString("LAD_PRUEF_MODUS_NUR_PV_OHNE_PV", resourceCulture);
            }
        }

        public static string LAD_PRUEF_MODUS_PV_OHNE_QUELLE {
            get {
                return ResourceManager.GetString("LAD_PRUEF_MODUS_PV_OHNE_QUELLE", resourceCulture);
            }
        }

        public static string LAD_PRUEF_NUR_PV_OHNE_QUELLE_PV {
            get {
                return ResourceManager.GetString("LAD_PRUEF_NUR_PV_OHNE_QUELLE_PV", resourceCulture);
            }
        }

        public static string LAD_PRUEF_SCHEMA_FEHLT {
            get {
                return ResourceManager.GetString("LAD_PRUEF_SCHEMA_FEHLT", resourceCulture);
            }
        }

        public static string LAD_PRUEF_SICHERHEITSZEIT_LANG {
            get {
                return ResourceManager.GetString("LAD_PRUEF_SICHERHEITSZEIT_LANG", resourceCulture);
            }
        }
        
        public static string LAD_PRUEF_STANDZEIT_OHNE_DAUER {
            get {
                return ResourceManager.GetString("LAD_PRUEF_STANDZEIT_OHNE_DAUER", resourceCulture);
            }
        }
        
        public static string LAD_PRUEF_STANDZEIT_RASTER {
            get {
                return ResourceManager.GetString("LAD_PRUEF_STANDZEIT_RASTER", resourceCulture);
            }
        }
        
        public static string LAD_PRUEF_STANDZEITEN_BERUEHREN {
            get {
                return ResourceManager.GetString("LAD_PRUEF_STANDZEITEN_BERUEHREN", resourceCulture);
            }
        }
        
        public static string LAD_PRUEF_UEBERLAPPUNG {
            get {
                return ResourceManager.GetString("LAD_PRUEF_UEBERLAPPUNG", resourceCulture);
            }
        }
        
        public static string LAD_PRUEF_WERT_UNGUELTIG {
            get {
                return ResourceManager.GetString("LAD_PRUEF_WERT_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string LAD_PRUEF_ZU_KURZ {
            get {
                return ResourceManager.GetString("LAD_PRUEF_ZU_KURZ", resourceCulture);
            }
        }
        
        public static string LAD_PRUEF_ZU_VIELE_GRENZFENSTER {
            get {
                return ResourceManager.GetString("LAD_PRUEF_ZU_VIELE_GRENZFENSTER", resourceCulture);
            }
        }
        
        public static string LAD_PRUEF_ZU_VIELE_STANDZEITEN {
            get {
                return ResourceManager.GetString("LAD_PRUEF_ZU_VIELE_STANDZEITEN", resourceCulture);
            }
        }

        public static string LAD_PRUEFUNG_OK {
            get {
                return ResourceManager.GetString("LAD_PRUEFUNG_OK", resourceCulture);
            }
        }

        public static string LAD_QUELLEN_PROJEKT {
            get {
                return ResourceManager.GetString("LAD_QUELLEN_PROJEKT", resourceCulture);
            }
        }
        
        public static string LAD_QUELLE_BHKW {
            get {
                return ResourceManager.GetString("LAD_QUELLE_BHKW", resourceCulture);
            }
        }
        
        public static string LAD_QUELLE_BHKW_FEST {
            get {
                return ResourceManager.GetString("LAD_QUELLE_BHKW_FEST", resourceCulture);
            }
        }
        
        public static string LAD_QUELLE_BHKW_HILFE {
            get {
                return ResourceManager.GetString("LAD_QUELLE_BHKW_HILFE", resourceCulture);
            }
        }
        
        public static string LAD_QUELLE_BHKW_NUR_PV {
            get {
                return ResourceManager.GetString("LAD_QUELLE_BHKW_NUR_PV", resourceCulture);
            }
        }


        public static string LAD_QUELLE_KATALOG {
            get {
                return ResourceManager.GetString("LAD_QUELLE_KATALOG", resourceCulture);
            }
        }
        

        
        public static string LAD_QUELLE_KEINE {
            get {
                return ResourceManager.GetString("LAD_QUELLE_KEINE", resourceCulture);
            }
        }
        
        public static string LAD_QUELLE_NAME_BHKW {
            get {
                return ResourceManager.GetString("LAD_QUELLE_NAME_BHKW", resourceCulture);
            }
        }
        
        public static string LAD_QUELLE_NAME_PV {
            get {
                return ResourceManager.GetString("LAD_QUELLE_NAME_PV", resourceCulture);
            }
        }
        
        public static string LAD_QUELLE_PV {
            get {
                return ResourceManager.GetString("LAD_QUELLE_PV", resourceCulture);
            }
        }
        
        public static string LAD_QUELLE_PV_FEST {
            get {
                return ResourceManager.GetString("LAD_QUELLE_PV_FEST", resourceCulture);
            }
        }
        
        public static string LAD_QUELLE_PV_HILFE {
            get {
                return ResourceManager.GetString("LAD_QUELLE_PV_HILFE", resourceCulture);
            }
        }
        
        public static string LAD_RANG {
            get {
                return ResourceManager.GetString("LAD_RANG", resourceCulture);
            }
        }
        
        public static string LAD_RANG_HILFE {
            get {
                return ResourceManager.GetString("LAD_RANG_HILFE", resourceCulture);
            }
        }
        
        public static string LAD_REITER_BEZEICHNUNG {
            get {
                return ResourceManager.GetString("LAD_REITER_BEZEICHNUNG", resourceCulture);
            }
        }
        
        public static string LAD_REITER_FAHRZEUGE {
            get {
                return ResourceManager.GetString("LAD_REITER_FAHRZEUGE", resourceCulture);
            }
        }
        
        public static string LAD_REITER_KALENDER {
            get {
                return ResourceManager.GetString("LAD_REITER_KALENDER", resourceCulture);
            }
        }
        
        public static string LAD_REITER_LADEN {
            get {
                return ResourceManager.GetString("LAD_REITER_LADEN", resourceCulture);
            }
        }
        
        public static string LAD_REITER_STANDZEITEN {
            get {
                return ResourceManager.GetString("LAD_REITER_STANDZEITEN", resourceCulture);
            }
        }
        
        public static string LAD_REITER_VORSCHAU {
            get {
                return ResourceManager.GetString("LAD_REITER_VORSCHAU", resourceCulture);
            }
        }
        
        public static string LAD_REITER_WARNPUNKT {
            get {
                return ResourceManager.GetString("LAD_REITER_WARNPUNKT", resourceCulture);
            }
        }
        
        public static string LAD_RUECKFALL_HILFE {
            get {
                return ResourceManager.GetString("LAD_RUECKFALL_HILFE", resourceCulture);
            }
        }
        
        public static string LAD_RUECKWEG_ABGELEHNT {
            get {
                return ResourceManager.GetString("LAD_RUECKWEG_ABGELEHNT", resourceCulture);
            }
        }
        
        public static string LAD_RUECKWEG_BLEIBT {
            get {
                return ResourceManager.GetString("LAD_RUECKWEG_BLEIBT", resourceCulture);
            }
        }
        
        public static string LAD_RUECKWEG_OHNE_AUSWAHL {
            get {
                return ResourceManager.GetString("LAD_RUECKWEG_OHNE_AUSWAHL", resourceCulture);
            }
        }
        
        public static string LAD_RUECKWEG_UEBERSCHREIBT {
            get {
                return ResourceManager.GetString("LAD_RUECKWEG_UEBERSCHREIBT", resourceCulture);
            }
        }
        
        public static string LAD_RUECKWEG_URSPRUNG_DOPPELT {
            get {
                return ResourceManager.GetString("LAD_RUECKWEG_URSPRUNG_DOPPELT", resourceCulture);
            }
        }
        
        public static string LAD_SICHERHEITSZEIT {
            get {
                return ResourceManager.GetString("LAD_SICHERHEITSZEIT", resourceCulture);
            }
        }
        
        public static string LAD_SICHERHEITSZEIT_HILFE {
            get {
                return ResourceManager.GetString("LAD_SICHERHEITSZEIT_HILFE", resourceCulture);
            }
        }
        
        public static string LAD_SIMULATION_FRAGE {
            get {
                return ResourceManager.GetString("LAD_SIMULATION_FRAGE", resourceCulture);
            }
        }
        
        public static string LAD_SIMULATION_GESPERRT {
            get {
                return ResourceManager.GetString("LAD_SIMULATION_GESPERRT", resourceCulture);
            }
        }
        
        public static string LAD_SIMULATION_HINWEIS {
            get {
                return ResourceManager.GetString("LAD_SIMULATION_HINWEIS", resourceCulture);
            }
        }
        
        public static string LAD_SIMULATION_PROJEKT_SPEICHERN {
            get {
                return ResourceManager.GetString("LAD_SIMULATION_PROJEKT_SPEICHERN", resourceCulture);
            }
        }
        
        public static string LAD_SIM_AUS_SPEICHER {
            get {
                return ResourceManager.GetString("LAD_SIM_AUS_SPEICHER", resourceCulture);
            }
        }

        public static string LAD_SIM_GESPERRT {
            get {
                return ResourceManager.GetString("LAD_SIM_GESPERRT", resourceCulture);
            }
        }

        public static string LAD_SIM_GRUPPE {
            get {
                return ResourceManager.GetString("LAD_SIM_GRUPPE", resourceCulture);
            }
        }
        
        public static string LAD_SIM_OHNE_PV {
            get {
                return ResourceManager.GetString("LAD_SIM_OHNE_PV", resourceCulture);
            }
        }
        
        public static string LAD_SIM_UNTER_ZIEL {
            get {
                return ResourceManager.GetString("LAD_SIM_UNTER_ZIEL", resourceCulture);
            }
        }
        
        public static string LAD_SPEICHER_ERLAUBT {
            get {
                return ResourceManager.GetString("LAD_SPEICHER_ERLAUBT", resourceCulture);
            }
        }
        
        public static string LAD_SPEICHER_HILFE {
            get {
                return ResourceManager.GetString("LAD_SPEICHER_HILFE", resourceCulture);
            }
        }
        
        public static string LAD_SP_ABFAHRT {
            get {
                return ResourceManager.GetString("LAD_SP_ABFAHRT", resourceCulture);
            }
        }
        
        public static string LAD_SP_AKTION {
            get {
                return ResourceManager.GetString("LAD_SP_AKTION", resourceCulture);
            }
        }
        
        public static string LAD_SP_ANKUNFT {
            get {
                return ResourceManager.GetString("LAD_SP_ANKUNFT", resourceCulture);
            }
        }
        
        public static string LAD_SP_DAUER {
            get {
                return ResourceManager.GetString("LAD_SP_DAUER", resourceCulture);
            }
        }
        
        public static string LAD_SP_FAHRENERGIE {
            get {
                return ResourceManager.GetString("LAD_SP_FAHRENERGIE", resourceCulture);
            }
        }
        
        public static string LAD_SP_FAHRSTRECKE {
            get {
                return ResourceManager.GetString("LAD_SP_FAHRSTRECKE", resourceCulture);
            }
        }
        
        public static string LAD_SP_GRENZE {
            get {
                return ResourceManager.GetString("LAD_SP_GRENZE", resourceCulture);
            }
        }
        
        public static string LAD_SP_LADEZEIT {
            get {
                return ResourceManager.GetString("LAD_SP_LADEZEIT", resourceCulture);
            }
        }
    }
}
