namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {

        public static string TRANSFER_PV_BEILAGE_FEHLER {
            get {
                return ResourceManager.GetString("TRANSFER_PV_BEILAGE_FEHLER", resourceCulture);
            }
        }
        
        public static string TRANSFER_PV_OHNE_BEILAGE {
            get {
                return ResourceManager.GetString("TRANSFER_PV_OHNE_BEILAGE", resourceCulture);
            }
        }
        
        public static string TRANSFER_SCHRITT_KATALOGE {
            get {
                return ResourceManager.GetString("TRANSFER_SCHRITT_KATALOGE", resourceCulture);
            }
        }
        
        public static string TRANSFER_SCHRITT_PROJEKT_ENTFERNEN {
            get {
                return ResourceManager.GetString("TRANSFER_SCHRITT_PROJEKT_ENTFERNEN", resourceCulture);
            }
        }
        
        public static string TRANSFER_SCHRITT_REFERENZDATEN {
            get {
                return ResourceManager.GetString("TRANSFER_SCHRITT_REFERENZDATEN", resourceCulture);
            }
        }
        
        public static string TRANSFER_SCHRITT_VARIANTE_ENTFERNEN {
            get {
                return ResourceManager.GetString("TRANSFER_SCHRITT_VARIANTE_ENTFERNEN", resourceCulture);
            }
        }
        
        public static string TRANSFER_STAMM_BEREITS {
            get {
                return ResourceManager.GetString("TRANSFER_STAMM_BEREITS", resourceCulture);
            }
        }
        
        public static string TRANSFER_TWW_FEHLT_IM_PAKET {
            get {
                return ResourceManager.GetString("TRANSFER_TWW_FEHLT_IM_PAKET", resourceCulture);
            }
        }
        
        public static string TRANSFER_TWW_FILL_ABGELEHNT {
            get {
                return ResourceManager.GetString("TRANSFER_TWW_FILL_ABGELEHNT", resourceCulture);
            }
        }
        
        public static string TRANSFER_TWW_FRUEHERER_STAND {
            get {
                return ResourceManager.GetString("TRANSFER_TWW_FRUEHERER_STAND", resourceCulture);
            }
        }
        
        public static string TRANSFER_TWW_KATALOGVERSION {
            get {
                return ResourceManager.GetString("TRANSFER_TWW_KATALOGVERSION", resourceCulture);
            }
        }
        
        public static string TRANSFER_TWW_KIND_UEBERGANGEN {
            get {
                return ResourceManager.GetString("TRANSFER_TWW_KIND_UEBERGANGEN", resourceCulture);
            }
        }
        
        public static string TRANSFER_TWW_KIND_UNBEKANNT {
            get {
                return ResourceManager.GetString("TRANSFER_TWW_KIND_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string TRANSFER_TWW_MITGENOMMEN {
            get {
                return ResourceManager.GetString("TRANSFER_TWW_MITGENOMMEN", resourceCulture);
            }
        }
        
        public static string TRANSFER_TWW_NEUE_VERSION {
            get {
                return ResourceManager.GetString("TRANSFER_TWW_NEUE_VERSION", resourceCulture);
            }
        }
        
        public static string TRANSFER_TWW_OHNE_NAMEN {
            get {
                return ResourceManager.GetString("TRANSFER_TWW_OHNE_NAMEN", resourceCulture);
            }
        }
        
        public static string TRANSFER_TWW_SCHLUESSEL_ANDERS {
            get {
                return ResourceManager.GetString("TRANSFER_TWW_SCHLUESSEL_ANDERS", resourceCulture);
            }
        }
        
        public static string TRANSFER_TWW_SPALTE_FEHLT {
            get {
                return ResourceManager.GetString("TRANSFER_TWW_SPALTE_FEHLT", resourceCulture);
            }
        }
        
        public static string TRANSFER_TWW_TAGESGANG_FEHLT {
            get {
                return ResourceManager.GetString("TRANSFER_TWW_TAGESGANG_FEHLT", resourceCulture);
            }
        }
        
        public static string TRANSFER_TWW_VERSION_GLEICH {
            get {
                return ResourceManager.GetString("TRANSFER_TWW_VERSION_GLEICH", resourceCulture);
            }
        }
        
        public static string TRANSFER_VARIANTE_IMPORTIERT {
            get {
                return ResourceManager.GetString("TRANSFER_VARIANTE_IMPORTIERT", resourceCulture);
            }
        }
        
        public static string TRANSFER_VARIANTE_VORHANDEN {
            get {
                return ResourceManager.GetString("TRANSFER_VARIANTE_VORHANDEN", resourceCulture);
            }
        }
        
        public static string TRANSFER_VERKNUEPFT {
            get {
                return ResourceManager.GetString("TRANSFER_VERKNUEPFT", resourceCulture);
            }
        }
        
        public static string TRANSFER_VERKNUEPFUNG_FEHLER {
            get {
                return ResourceManager.GetString("TRANSFER_VERKNUEPFUNG_FEHLER", resourceCulture);
            }
        }
        
        public static string TRANSFER_VERKNUEPFUNG_FEHLT {
            get {
                return ResourceManager.GetString("TRANSFER_VERKNUEPFUNG_FEHLT", resourceCulture);
            }
        }
        
        public static string TRENNLINIE {
            get {
                return ResourceManager.GetString("TRENNLINIE", resourceCulture);
            }
        }
        
        public static string TRENNLINIE_HINWEIS {
            get {
                return ResourceManager.GetString("TRENNLINIE_HINWEIS", resourceCulture);
            }
        }
        
        public static string TWWB_ABGELEHNT {
            get {
                return ResourceManager.GetString("TWWB_ABGELEHNT", resourceCulture);
            }
        }
        
        public static string TWWB_ABGELEHNT_HINWEIS {
            get {
                return ResourceManager.GetString("TWWB_ABGELEHNT_HINWEIS", resourceCulture);
            }
        }
        
        public static string TWWB_ALLE_PROJEKTE {
            get {
                return ResourceManager.GetString("TWWB_ALLE_PROJEKTE", resourceCulture);
            }
        }
        
        public static string TWWB_AUSLEGUNGSSATZ {
            get {
                return ResourceManager.GetString("TWWB_AUSLEGUNGSSATZ", resourceCulture);
            }
        }
        
        public static string TWWB_BERICHT {
            get {
                return ResourceManager.GetString("TWWB_BERICHT", resourceCulture);
            }
        }
        
        public static string TWWB_BERICHT_ABGELEHNT {
            get {
                return ResourceManager.GetString("TWWB_BERICHT_ABGELEHNT", resourceCulture);
            }
        }
        
        public static string TWWB_BERICHT_BERICHTIGT {
            get {
                return ResourceManager.GetString("TWWB_BERICHT_BERICHTIGT", resourceCulture);
            }
        }
        
        public static string TWWB_BERICHT_FEHLER {
            get {
                return ResourceManager.GetString("TWWB_BERICHT_FEHLER", resourceCulture);
            }
        }
        
        public static string TWWB_BERICHT_SICHERUNG {
            get {
                return ResourceManager.GetString("TWWB_BERICHT_SICHERUNG", resourceCulture);
            }
        }
        
        public static string TWWB_BERICHT_UEBERGANGEN {
            get {
                return ResourceManager.GetString("TWWB_BERICHT_UEBERGANGEN", resourceCulture);
            }
        }
        
        public static string TWWB_BERICHT_UEBERGANGEN_GRUND {
            get {
                return ResourceManager.GetString("TWWB_BERICHT_UEBERGANGEN_GRUND", resourceCulture);
            }
        }
        
        public static string TWWB_BTN_ABLEHNEN {
            get {
                return ResourceManager.GetString("TWWB_BTN_ABLEHNEN", resourceCulture);
            }
        }
        
        public static string TWWB_BTN_ALLES {
            get {
                return ResourceManager.GetString("TWWB_BTN_ALLES", resourceCulture);
            }
        }
        
        public static string TWWB_BTN_ANSEHEN {
            get {
                return ResourceManager.GetString("TWWB_BTN_ANSEHEN", resourceCulture);
            }
        }
        
        public static string TWWB_BTN_SPAETER {
            get {
                return ResourceManager.GetString("TWWB_BTN_SPAETER", resourceCulture);
            }
        }
        
        public static string TWWB_BTN_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("TWWB_BTN_UEBERNEHMEN", resourceCulture);
            }
        }
        
        public static string TWWB_EINLEITUNG {
            get {
                return ResourceManager.GetString("TWWB_EINLEITUNG", resourceCulture);
            }
        }
        
        public static string TWWB_ERGEBNIS {
            get {
                return ResourceManager.GetString("TWWB_ERGEBNIS", resourceCulture);
            }
        }
        
        public static string TWWB_FEHLER_BERICHTIGUNG {
            get {
                return ResourceManager.GetString("TWWB_FEHLER_BERICHTIGUNG", resourceCulture);
            }
        }
        
        public static string TWWB_FEHLER_FREMDSCHLUESSEL {
            get {
                return ResourceManager.GetString("TWWB_FEHLER_FREMDSCHLUESSEL", resourceCulture);
            }
        }
        
        public static string TWWB_FEHLER_KATALOGVERSION {
            get {
                return ResourceManager.GetString("TWWB_FEHLER_KATALOGVERSION", resourceCulture);
            }
        }
        
        public static string TWWB_FEHLER_PAKETTEIL {
            get {
                return ResourceManager.GetString("TWWB_FEHLER_PAKETTEIL", resourceCulture);
            }
        }
        
        public static string TWWB_FEHLER_SICHERUNG {
            get {
                return ResourceManager.GetString("TWWB_FEHLER_SICHERUNG", resourceCulture);
            }
        }
        
        public static string TWWB_FEHLER_TABELLEN {
            get {
                return ResourceManager.GetString("TWWB_FEHLER_TABELLEN", resourceCulture);
            }
        }
        
        public static string TWWB_FEHLER_TAGESGANGSATZ {
            get {
                return ResourceManager.GetString("TWWB_FEHLER_TAGESGANGSATZ", resourceCulture);
            }
        }
        
        public static string TWWB_FEHLER_ZEILE {
            get {
                return ResourceManager.GetString("TWWB_FEHLER_ZEILE", resourceCulture);
            }
        }
        
        public static string TWWB_FOLGE {
            get {
                return ResourceManager.GetString("TWWB_FOLGE", resourceCulture);
            }
        }
        
        public static string TWWB_FRAGE_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("TWWB_FRAGE_UEBERNEHMEN", resourceCulture);
            }
        }
        
        public static string TWWB_GANZE_ZEILE {
            get {
                return ResourceManager.GetString("TWWB_GANZE_ZEILE", resourceCulture);
            }
        }
        
        public static string TWWB_HINWEIS_ABGELEHNT {
            get {
                return ResourceManager.GetString("TWWB_HINWEIS_ABGELEHNT", resourceCulture);
            }
        }
        
        public static string TWWB_HINWEIS_BERICHTIGT {
            get {
                return ResourceManager.GetString("TWWB_HINWEIS_BERICHTIGT", resourceCulture);
            }
        }
        
        public static string TWWB_HINWEIS_EINE {
            get {
                return ResourceManager.GetString("TWWB_HINWEIS_EINE", resourceCulture);
            }
        }
        
        public static string TWWB_HINWEIS_KINDWERTE {
            get {
                return ResourceManager.GetString("TWWB_HINWEIS_KINDWERTE", resourceCulture);
            }
        }
        
        public static string TWWB_HINWEIS_MEHRERE {
            get {
                return ResourceManager.GetString("TWWB_HINWEIS_MEHRERE", resourceCulture);
            }
        }
        
        public static string TWWB_KEIN_PROJEKT {
            get {
                return ResourceManager.GetString("TWWB_KEIN_PROJEKT", resourceCulture);
            }
        }
        
        public static string TWWB_KIND {
            get {
                return ResourceManager.GetString("TWWB_KIND", resourceCulture);
            }
        }
        
        public static string TWWB_LEER {
            get {
                return ResourceManager.GetString("TWWB_LEER", resourceCulture);
            }
        }
        
        public static string TWWB_MITTELBAR {
            get {
                return ResourceManager.GetString("TWWB_MITTELBAR", resourceCulture);
            }
        }
        
        public static string TWWB_PROJEKT_ID {
            get {
                return ResourceManager.GetString("TWWB_PROJEKT_ID", resourceCulture);
            }
        }
        
        public static string TWWB_REITER {
            get {
                return ResourceManager.GetString("TWWB_REITER", resourceCulture);
            }
        }
        
        public static string TWWB_SICHERUNG {
            get {
                return ResourceManager.GetString("TWWB_SICHERUNG", resourceCulture);
            }
        }
        
        public static string TWWB_SPALTE_AENDERUNG {
            get {
                return ResourceManager.GetString("TWWB_SPALTE_AENDERUNG", resourceCulture);
            }
        }
        
        public static string TWWB_SPALTE_ALT {
            get {
                return ResourceManager.GetString("TWWB_SPALTE_ALT", resourceCulture);
            }
        }
        
        public static string TWWB_SPALTE_KATALOG {
            get {
                return ResourceManager.GetString("TWWB_SPALTE_KATALOG", resourceCulture);
            }
        }
        
        public static string TWWB_SPALTE_NEU {
            get {
                return ResourceManager.GetString("TWWB_SPALTE_NEU", resourceCulture);
            }
        }
        
        public static string TWWB_SPALTE_ORT {
            get {
                return ResourceManager.GetString("TWWB_SPALTE_ORT", resourceCulture);
            }
        }
        
        public static string TWWB_SPALTE_PROJEKTE {
            get {
                return ResourceManager.GetString("TWWB_SPALTE_PROJEKTE", resourceCulture);
            }
        }
        
        public static string TWWB_SPALTE_SPALTE {
            get {
                return ResourceManager.GetString("TWWB_SPALTE_SPALTE", resourceCulture);
            }
        }
        
        public static string TWWB_SPALTE_WAHL {
            get {
                return ResourceManager.GetString("TWWB_SPALTE_WAHL", resourceCulture);
            }
        }
        
        public static string TWWB_SPALTE_ZEILE {
            get {
                return ResourceManager.GetString("TWWB_SPALTE_ZEILE", resourceCulture);
            }
        }
        
        public static string TWWB_TAB_BEDARFSTAG {
            get {
                return ResourceManager.GetString("TWWB_TAB_BEDARFSTAG", resourceCulture);
            }
        }
        
        public static string TWWB_TAB_EREIGNIS {
            get {
                return ResourceManager.GetString("TWWB_TAB_EREIGNIS", resourceCulture);
            }
        }
        
        public static string TWWB_TAB_NUTZUNGSART {
            get {
                return ResourceManager.GetString("TWWB_TAB_NUTZUNGSART", resourceCulture);
            }
        }
        
        public static string TWWB_TAB_PARAMETER {
            get {
                return ResourceManager.GetString("TWWB_TAB_PARAMETER", resourceCulture);
            }
        }
        
        public static string TWWB_TAB_TAGESGANG {
            get {
                return ResourceManager.GetString("TWWB_TAB_TAGESGANG", resourceCulture);
            }
        }
        
        public static string TWWB_TAB_TAGESGANGSATZ {
            get {
                return ResourceManager.GetString("TWWB_TAB_TAGESGANGSATZ", resourceCulture);
            }
        }
        
        public static string TWWB_TAB_ZAPFKATEGORIE {
            get {
                return ResourceManager.GetString("TWWB_TAB_ZAPFKATEGORIE", resourceCulture);
            }
        }
        
        public static string TWWB_TITEL {
            get {
                return ResourceManager.GetString("TWWB_TITEL", resourceCulture);
            }
        }
        
        public static string TWWB_WERTE {
            get {
                return ResourceManager.GetString("TWWB_WERTE", resourceCulture);
            }
        }
        
        public static string TWWB_WERT_NEU {
            get {
                return ResourceManager.GetString("TWWB_WERT_NEU", resourceCulture);
            }
        }
        
        public static string TWWB_WERT_VORHANDEN {
            get {
                return ResourceManager.GetString("TWWB_WERT_VORHANDEN", resourceCulture);
            }
        }
        
        public static string TWWB_ZONE {
            get {
                return ResourceManager.GetString("TWWB_ZONE", resourceCulture);
            }
        }
        
        public static string TWWN_BERICHT_NICHTS {
            get {
                return ResourceManager.GetString("TWWN_BERICHT_NICHTS", resourceCulture);
            }
        }
        
        public static string TWWN_BTN_ABLEHNEN {
            get {
                return ResourceManager.GetString("TWWN_BTN_ABLEHNEN", resourceCulture);
            }
        }
        
        public static string TWWN_BTN_ANSEHEN {
            get {
                return ResourceManager.GetString("TWWN_BTN_ANSEHEN", resourceCulture);
            }
        }
        
        public static string TWWN_BTN_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("TWWN_BTN_UEBERNEHMEN", resourceCulture);
            }
        }
        
        public static string TWWN_FEHLER_NORMTEIL {
            get {
                return ResourceManager.GetString("TWWN_FEHLER_NORMTEIL", resourceCulture);
            }
        }
        
        public static string TWWN_FEHLER_UEBERNAHME {
            get {
                return ResourceManager.GetString("TWWN_FEHLER_UEBERNAHME", resourceCulture);
            }
        }
        
        public static string TWWN_FOLGE {
            get {
                return ResourceManager.GetString("TWWN_FOLGE", resourceCulture);
            }
        }
        
        public static string TWWN_HINWEIS {
            get {
                return ResourceManager.GetString("TWWN_HINWEIS", resourceCulture);
            }
        }
        
        public static string TWWN_HINWEIS_ABGELEHNT {
            get {
                return ResourceManager.GetString("TWWN_HINWEIS_ABGELEHNT", resourceCulture);
            }
        }
        
        public static string TWWN_HINWEIS_UEBERNOMMEN {
            get {
                return ResourceManager.GetString("TWWN_HINWEIS_UEBERNOMMEN", resourceCulture);
            }
        }
        
        public static string TWWN_PROJEKT {
            get {
                return ResourceManager.GetString("TWWN_PROJEKT", resourceCulture);
            }
        }
        
        public static string TWWN_PROJEKTE_WOHNUNG {
            get {
                return ResourceManager.GetString("TWWN_PROJEKTE_WOHNUNG", resourceCulture);
            }
        }
        
        public static string TWWN_TITEL {
            get {
                return ResourceManager.GetString("TWWN_TITEL", resourceCulture);
            }
        }
        
        public static string TWWN_VORRANG {
            get {
                return ResourceManager.GetString("TWWN_VORRANG", resourceCulture);
            }
        }
        
        public static string TWWN_WIRKUNG_AUSLEGUNG {
            get {
                return ResourceManager.GetString("TWWN_WIRKUNG_AUSLEGUNG", resourceCulture);
            }
        }
        
        public static string TWWN_WIRKUNG_SIMULATION {
            get {
                return ResourceManager.GetString("TWWN_WIRKUNG_SIMULATION", resourceCulture);
            }
        }
        
        public static string TWWN_WIRKUNG_SIMULATION_KEINE {
            get {
                return ResourceManager.GetString("TWWN_WIRKUNG_SIMULATION_KEINE", resourceCulture);
            }
        }
        
        public static string TWWN_ZAHLEN {
            get {
                return ResourceManager.GetString("TWWN_ZAHLEN", resourceCulture);
            }
        }
        
        public static string TWWN_ZUSTAND_ABGELEHNT {
            get {
                return ResourceManager.GetString("TWWN_ZUSTAND_ABGELEHNT", resourceCulture);
            }
        }
        
        public static string TWWN_ZUSTAND_AKTUELL {
            get {
                return ResourceManager.GetString("TWWN_ZUSTAND_AKTUELL", resourceCulture);
            }
        }
        
        public static string TWWN_ZUSTAND_FEHLT {
            get {
                return ResourceManager.GetString("TWWN_ZUSTAND_FEHLT", resourceCulture);
            }
        }
        
        public static string TWWN_ZUSTAND_NICHT_MOEGLICH {
            get {
                return ResourceManager.GetString("TWWN_ZUSTAND_NICHT_MOEGLICH", resourceCulture);
            }
        }
        
        public static string TWWN_ZUSTAND_VERALTET {
            get {
                return ResourceManager.GetString("TWWN_ZUSTAND_VERALTET", resourceCulture);
            }
        }
        
        public static string UEB_DIAGNOSE_HINWEIS {
            get {
                return ResourceManager.GetString("UEB_DIAGNOSE_HINWEIS", resourceCulture);
            }
        }
        
        public static string UEB_FERNWARTUNG {
            get {
                return ResourceManager.GetString("UEB_FERNWARTUNG", resourceCulture);
            }
        }
        
        public static string UEB_KOPIEREN {
            get {
                return ResourceManager.GetString("UEB_KOPIEREN", resourceCulture);
            }
        }
        
        public static string UEB_KOPIERT {
            get {
                return ResourceManager.GetString("UEB_KOPIERT", resourceCulture);
            }
        }
        
        public static string UEB_MAIL {
            get {
                return ResourceManager.GetString("UEB_MAIL", resourceCulture);
            }
        }
        
        public static string UEB_MAIL_FEHLER {
            get {
                return ResourceManager.GetString("UEB_MAIL_FEHLER", resourceCulture);
            }
        }
        
        public static string UEB_MODUS_GEWECHSELT {
            get {
                return ResourceManager.GetString("UEB_MODUS_GEWECHSELT", resourceCulture);
            }
        }
        
        public static string UEB_PROTOKOLLORDNER {
            get {
                return ResourceManager.GetString("UEB_PROTOKOLLORDNER", resourceCulture);
            }
        }
        
        public static string UEB_SCHLIESSEN {
            get {
                return ResourceManager.GetString("UEB_SCHLIESSEN", resourceCulture);
            }
        }
        
        public static string UEB_TELEFON {
            get {
                return ResourceManager.GetString("UEB_TELEFON", resourceCulture);
            }
        }
        
        public static string UEB_VERSION_BAUDATUM {
            get {
                return ResourceManager.GetString("UEB_VERSION_BAUDATUM", resourceCulture);
            }
        }
        
        public static string UEB_ZEITEN {
            get {
                return ResourceManager.GetString("UEB_ZEITEN", resourceCulture);
            }
        }
        
        public static string UEB_ZONE_DIAGNOSE {
            get {
                return ResourceManager.GetString("UEB_ZONE_DIAGNOSE", resourceCulture);
            }
        }
        
        public static string UEB_ZONE_KONTAKT {
            get {
                return ResourceManager.GetString("UEB_ZONE_KONTAKT", resourceCulture);
            }
        }
        
        public static string V6_ERDREICH_ERSATZWERTE {
            get {
                return ResourceManager.GetString("V6_ERDREICH_ERSATZWERTE", resourceCulture);
            }
        }
        
        public static string V6_FEHLERKOPF {
            get {
                return ResourceManager.GetString("V6_FEHLERKOPF", resourceCulture);
            }
        }
        
        public static string V6_GEBAEUDE {
            get {
                return ResourceManager.GetString("V6_GEBAEUDE", resourceCulture);
            }
        }
        
        public static string V6_GEBAEUDEZEILE_FEHLT {
            get {
                return ResourceManager.GetString("V6_GEBAEUDEZEILE_FEHLT", resourceCulture);
            }
        }
        
        public static string V6_GEBAEUDE_NUMMER {
            get {
                return ResourceManager.GetString("V6_GEBAEUDE_NUMMER", resourceCulture);
            }
        }
        
        public static string V6_KEIN_HEIZBEDARF {
            get {
                return ResourceManager.GetString("V6_KEIN_HEIZBEDARF", resourceCulture);
            }
        }
        
        public static string V6_KLIMAKALENDER_FEHLT {
            get {
                return ResourceManager.GetString("V6_KLIMAKALENDER_FEHLT", resourceCulture);
            }
        }
        
        public static string V6_KOPF {
            get {
                return ResourceManager.GetString("V6_KOPF", resourceCulture);
            }
        }
        
        public static string V6_LUFTWECHSEL_VORGABE {
            get {
                return ResourceManager.GetString("V6_LUFTWECHSEL_VORGABE", resourceCulture);
            }
        }
        
        public static string V6_OHNE_GEGENSTRAHLUNG {
            get {
                return ResourceManager.GetString("V6_OHNE_GEGENSTRAHLUNG", resourceCulture);
            }
        }
        
        public static string V6_WOCHENENDMASKE {
            get {
                return ResourceManager.GetString("V6_WOCHENENDMASKE", resourceCulture);
            }
        }
        
        public static string V6_WOCHENENDPROBE_ABWEICHUNG {
            get {
                return ResourceManager.GetString("V6_WOCHENENDPROBE_ABWEICHUNG", resourceCulture);
            }
        }
        
        public static string V6_WOCHENENDPROBE_GLEICH {
            get {
                return ResourceManager.GetString("V6_WOCHENENDPROBE_GLEICH", resourceCulture);
            }
        }
        
        public static string V6_ZIELPUFFER {
            get {
                return ResourceManager.GetString("V6_ZIELPUFFER", resourceCulture);
            }
        }
        
        public static string VARI_ANLEGEN_FEHLGESCHLAGEN {
            get {
                return ResourceManager.GetString("VARI_ANLEGEN_FEHLGESCHLAGEN", resourceCulture);
            }
        }
        
        public static string VARI_BEZEICHNER_FEHLT {
            get {
                return ResourceManager.GetString("VARI_BEZEICHNER_FEHLT", resourceCulture);
            }
        }
        
        public static string VARI_FEHLER_ANLEGEN {
            get {
                return ResourceManager.GetString("VARI_FEHLER_ANLEGEN", resourceCulture);
            }
        }
        
        public static string VARI_FEHLER_LOESCHEN {
            get {
                return ResourceManager.GetString("VARI_FEHLER_LOESCHEN", resourceCulture);
            }
        }
        
        public static string VARI_FEHLER_UMBENENNEN {
            get {
                return ResourceManager.GetString("VARI_FEHLER_UMBENENNEN", resourceCulture);
            }
        }
        
        public static string VARI_KEINE_VARIANTE {
            get {
                return ResourceManager.GetString("VARI_KEINE_VARIANTE", resourceCulture);
            }
        }
        
        public static string VARI_KEIN_PROJEKT {
            get {
                return ResourceManager.GetString("VARI_KEIN_PROJEKT", resourceCulture);
            }
        }
        
        public static string VARI_KEIN_STAMM {
            get {
                return ResourceManager.GetString("VARI_KEIN_STAMM", resourceCulture);
            }
        }
        
        public static string VARI_NUR_VARIANTE {
            get {
                return ResourceManager.GetString("VARI_NUR_VARIANTE", resourceCulture);
            }
        }
        
        public static string VARI_QUELLE_FEHLT {
            get {
                return ResourceManager.GetString("VARI_QUELLE_FEHLT", resourceCulture);
            }
        }
        
        public static string VARI_QUELLE_FREMD {
            get {
                return ResourceManager.GetString("VARI_QUELLE_FREMD", resourceCulture);
            }
        }
        
        public static string VARI_STAMM_FEHLT {
            get {
                return ResourceManager.GetString("VARI_STAMM_FEHLT", resourceCulture);
            }
        }
        
        public static string VAR_BTN_UMBENENNEN {
            get {
                return ResourceManager.GetString("VAR_BTN_UMBENENNEN", resourceCulture);
            }
        }
        
        public static string VAR_DLG_HINWEIS {
            get {
                return ResourceManager.GetString("VAR_DLG_HINWEIS", resourceCulture);
            }
        }
        
        public static string VAR_DLG_HINWEIS_QUELLE {
            get {
                return ResourceManager.GetString("VAR_DLG_HINWEIS_QUELLE", resourceCulture);
            }
        }
        
        public static string VAR_DLG_QUELLE_HAKEN {
            get {
                return ResourceManager.GetString("VAR_DLG_QUELLE_HAKEN", resourceCulture);
            }
        }
        
        public static string VAR_DLG_TITEL {
            get {
                return ResourceManager.GetString("VAR_DLG_TITEL", resourceCulture);
            }
        }
        
        public static string VAR_DLG_UMBENENNEN_HINWEIS {
            get {
                return ResourceManager.GetString("VAR_DLG_UMBENENNEN_HINWEIS", resourceCulture);
            }
        }
        
        public static string VAR_DLG_UMBENENNEN_TITEL {
            get {
                return ResourceManager.GetString("VAR_DLG_UMBENENNEN_TITEL", resourceCulture);
            }
        }
        
        public static string VAR_DLG_ZIELNAME {
            get {
                return ResourceManager.GetString("VAR_DLG_ZIELNAME", resourceCulture);
            }
        }
        
        public static string VAR_MENU_AKTIV {
            get {
                return ResourceManager.GetString("VAR_MENU_AKTIV", resourceCulture);
            }
        }
        
        public static string VAR_MENU_DUPLIZIEREN {
            get {
                return ResourceManager.GetString("VAR_MENU_DUPLIZIEREN", resourceCulture);
            }
        }
        
        public static string VAR_MENU_LOESCHEN {
            get {
                return ResourceManager.GetString("VAR_MENU_LOESCHEN", resourceCulture);
            }
        }
        
        public static string VAR_MENU_NEU {
            get {
                return ResourceManager.GetString("VAR_MENU_NEU", resourceCulture);
            }
        }
        
        public static string VAR_MENU_VERGLEICH {
            get {
                return ResourceManager.GetString("VAR_MENU_VERGLEICH", resourceCulture);
            }
        }
        
        public static string VAR_MSG_AKTIV_FEHLER {
            get {
                return ResourceManager.GetString("VAR_MSG_AKTIV_FEHLER", resourceCulture);
            }
        }
        
        public static string VAR_MSG_AKTIV_FRAGE {
            get {
                return ResourceManager.GetString("VAR_MSG_AKTIV_FRAGE", resourceCulture);
            }
        }
        
        public static string VAR_MSG_ANLAGE_FEHLT {
            get {
                return ResourceManager.GetString("VAR_MSG_ANLAGE_FEHLT", resourceCulture);
            }
        }
        
        public static string VAR_MSG_ANLEGEN_FEHLER {
            get {
                return ResourceManager.GetString("VAR_MSG_ANLEGEN_FEHLER", resourceCulture);
            }
        }
        
        public static string VAR_MSG_BEZEICHNER_LEER {
            get {
                return ResourceManager.GetString("VAR_MSG_BEZEICHNER_LEER", resourceCulture);
            }
        }
        
        public static string VAR_MSG_GERAET_FEHLT {
            get {
                return ResourceManager.GetString("VAR_MSG_GERAET_FEHLT", resourceCulture);
            }
        }
        
        public static string VAR_MSG_KEIN_PROJEKT {
            get {
                return ResourceManager.GetString("VAR_MSG_KEIN_PROJEKT", resourceCulture);
            }
        }
        
        public static string VAR_MSG_LOESCHEN_FEHLER {
            get {
                return ResourceManager.GetString("VAR_MSG_LOESCHEN_FEHLER", resourceCulture);
            }
        }
        
        public static string VAR_MSG_LOESCHEN_FRAGE {
            get {
                return ResourceManager.GetString("VAR_MSG_LOESCHEN_FRAGE", resourceCulture);
            }
        }
        
        public static string VAR_MSG_NAME_VERGEBEN {
            get {
                return ResourceManager.GetString("VAR_MSG_NAME_VERGEBEN", resourceCulture);
            }
        }
        
        public static string VAR_MSG_NUR_VARIANTE {
            get {
                return ResourceManager.GetString("VAR_MSG_NUR_VARIANTE", resourceCulture);
            }
        }
        
        public static string VAR_MSG_QUELLE_WAEHLEN {
            get {
                return ResourceManager.GetString("VAR_MSG_QUELLE_WAEHLEN", resourceCulture);
            }
        }
        
        public static string VAR_MSG_UMBENANNT {
            get {
                return ResourceManager.GetString("VAR_MSG_UMBENANNT", resourceCulture);
            }
        }
        
        public static string VAR_MSG_VARIANTENZEILE_FEHLER {
            get {
                return ResourceManager.GetString("VAR_MSG_VARIANTENZEILE_FEHLER", resourceCulture);
            }
        }
        
        public static string VAR_NAME_VORSCHLAG {
            get {
                return ResourceManager.GetString("VAR_NAME_VORSCHLAG", resourceCulture);
            }
        }
        
        public static string VAR_TITEL {
            get {
                return ResourceManager.GetString("VAR_TITEL", resourceCulture);
            }
        }
        
        public static string VAR_VGL_BTN_AKTIV {
            get {
                return ResourceManager.GetString("VAR_VGL_BTN_AKTIV", resourceCulture);
            }
        }
    }
}
