namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {

        public static string IMP_KONFLIKT_AKTION_AUSLASSEN {
            get {
                return ResourceManager.GetString("IMP_KONFLIKT_AKTION_AUSLASSEN", resourceCulture);
            }
        }
        
        public static string IMP_KONFLIKT_AKTION_ERSETZEN {
            get {
                return ResourceManager.GetString("IMP_KONFLIKT_AKTION_ERSETZEN", resourceCulture);
            }
        }
        
        public static string IMP_KONFLIKT_AKTION_IMPORTIEREN {
            get {
                return ResourceManager.GetString("IMP_KONFLIKT_AKTION_IMPORTIEREN", resourceCulture);
            }
        }
        
        public static string IMP_KONFLIKT_AKTION_UEBERSCHREIBEN {
            get {
                return ResourceManager.GetString("IMP_KONFLIKT_AKTION_UEBERSCHREIBEN", resourceCulture);
            }
        }
        
        public static string IMP_KONFLIKT_AKTION_UMBENENNEN {
            get {
                return ResourceManager.GetString("IMP_KONFLIKT_AKTION_UMBENENNEN", resourceCulture);
            }
        }
        
        public static string IMP_KONFLIKT_ALLE_AUSLASSEN {
            get {
                return ResourceManager.GetString("IMP_KONFLIKT_ALLE_AUSLASSEN", resourceCulture);
            }
        }
        
        public static string IMP_KONFLIKT_BEFUND_ALTNAME {
            get {
                return ResourceManager.GetString("IMP_KONFLIKT_BEFUND_ALTNAME", resourceCulture);
            }
        }
        
        public static string IMP_KONFLIKT_BEFUND_ALTNAME_UNEINDEUTIG {
            get {
                return ResourceManager.GetString("IMP_KONFLIKT_BEFUND_ALTNAME_UNEINDEUTIG", resourceCulture);
            }
        }
        
        public static string IMP_KONFLIKT_BEFUND_AUSWAHL_DOPPELT {
            get {
                return ResourceManager.GetString("IMP_KONFLIKT_BEFUND_AUSWAHL_DOPPELT", resourceCulture);
            }
        }
        
        public static string IMP_KONFLIKT_BEFUND_IDENTISCH {
            get {
                return ResourceManager.GetString("IMP_KONFLIKT_BEFUND_IDENTISCH", resourceCulture);
            }
        }
        
        public static string IMP_KONFLIKT_BEFUND_INHALT_GLEICH {
            get {
                return ResourceManager.GetString("IMP_KONFLIKT_BEFUND_INHALT_GLEICH", resourceCulture);
            }
        }
        
        public static string IMP_KONFLIKT_BEFUND_NAME_MEHRFACH {
            get {
                return ResourceManager.GetString("IMP_KONFLIKT_BEFUND_NAME_MEHRFACH", resourceCulture);
            }
        }
        
        public static string IMP_KONFLIKT_BEFUND_NAME_VORHANDEN {
            get {
                return ResourceManager.GetString("IMP_KONFLIKT_BEFUND_NAME_VORHANDEN", resourceCulture);
            }
        }
        
        public static string IMP_KONFLIKT_BEFUND_NEU {
            get {
                return ResourceManager.GetString("IMP_KONFLIKT_BEFUND_NEU", resourceCulture);
            }
        }
        
        public static string IMP_KONFLIKT_ERSETZEN_ZIEL {
            get {
                return ResourceManager.GetString("IMP_KONFLIKT_ERSETZEN_ZIEL", resourceCulture);
            }
        }
        
        public static string IMP_KONFLIKT_HINWEIS_READONLY {
            get {
                return ResourceManager.GetString("IMP_KONFLIKT_HINWEIS_READONLY", resourceCulture);
            }
        }
        
        public static string IMP_KONFLIKT_KOPF {
            get {
                return ResourceManager.GetString("IMP_KONFLIKT_KOPF", resourceCulture);
            }
        }
        
        public static string IMP_KONFLIKT_NAME_UNGUELTIG {
            get {
                return ResourceManager.GetString("IMP_KONFLIKT_NAME_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string IMP_KONFLIKT_OK {
            get {
                return ResourceManager.GetString("IMP_KONFLIKT_OK", resourceCulture);
            }
        }
        
        public static string IMP_KONFLIKT_SPALTE_AKTION {
            get {
                return ResourceManager.GetString("IMP_KONFLIKT_SPALTE_AKTION", resourceCulture);
            }
        }
        
        public static string IMP_KONFLIKT_SPALTE_BEFUND {
            get {
                return ResourceManager.GetString("IMP_KONFLIKT_SPALTE_BEFUND", resourceCulture);
            }
        }
        
        public static string IMP_KONFLIKT_SPALTE_NAME {
            get {
                return ResourceManager.GetString("IMP_KONFLIKT_SPALTE_NAME", resourceCulture);
            }
        }
        
        public static string IMP_KONFLIKT_TITEL {
            get {
                return ResourceManager.GetString("IMP_KONFLIKT_TITEL", resourceCulture);
            }
        }
        
        public static string IMP_LADE_FEHLGESCHLAGEN {
            get {
                return ResourceManager.GetString("IMP_LADE_FEHLGESCHLAGEN", resourceCulture);
            }
        }
        
        public static string IMP_LADE_GELADEN {
            get {
                return ResourceManager.GetString("IMP_LADE_GELADEN", resourceCulture);
            }
        }
        
        public static string IMP_LADE_UEBERSCHRIEBEN {
            get {
                return ResourceManager.GetString("IMP_LADE_UEBERSCHRIEBEN", resourceCulture);
            }
        }
        
        public static string IMP_LADE_UEBERSPRUNGEN {
            get {
                return ResourceManager.GetString("IMP_LADE_UEBERSPRUNGEN", resourceCulture);
            }
        }
        
        public static string IMP_LADE_UMBENANNT {
            get {
                return ResourceManager.GetString("IMP_LADE_UMBENANNT", resourceCulture);
            }
        }
        
        public static string IMP_MSG_BILANZ {
            get {
                return ResourceManager.GetString("IMP_MSG_BILANZ", resourceCulture);
            }
        }
        
        public static string IMP_MSG_DATEI_GRUND {
            get {
                return ResourceManager.GetString("IMP_MSG_DATEI_GRUND", resourceCulture);
            }
        }
        
        public static string IMP_MSG_UNERWARTET {
            get {
                return ResourceManager.GetString("IMP_MSG_UNERWARTET", resourceCulture);
            }
        }
        
        public static string IMP_SQPROJ_PROT_BEHEIZUNG_UNBEKANNT {
            get {
                return ResourceManager.GetString("IMP_SQPROJ_PROT_BEHEIZUNG_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string IMP_SQPROJ_PROT_DATEIWERTE {
            get {
                return ResourceManager.GetString("IMP_SQPROJ_PROT_DATEIWERTE", resourceCulture);
            }
        }
        
        public static string IMP_SQPROJ_PROT_ELEMENTTYP_UNBEKANNT {
            get {
                return ResourceManager.GetString("IMP_SQPROJ_PROT_ELEMENTTYP_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string IMP_SQPROJ_PROT_FLAECHENGRUPPE_ABWEICHUNG {
            get {
                return ResourceManager.GetString("IMP_SQPROJ_PROT_FLAECHENGRUPPE_ABWEICHUNG", resourceCulture);
            }
        }
        
        public static string IMP_SQPROJ_PROT_FLAECHE_OHNE_BAUTEIL {
            get {
                return ResourceManager.GetString("IMP_SQPROJ_PROT_FLAECHE_OHNE_BAUTEIL", resourceCulture);
            }
        }
        
        public static string IMP_SQPROJ_PROT_GEOMETRIE {
            get {
                return ResourceManager.GetString("IMP_SQPROJ_PROT_GEOMETRIE", resourceCulture);
            }
        }
        
        public static string IMP_SQPROJ_PROT_GEOMETRIE_FEHLT {
            get {
                return ResourceManager.GetString("IMP_SQPROJ_PROT_GEOMETRIE_FEHLT", resourceCulture);
            }
        }
        
        public static string IMP_SQPROJ_PROT_HUELLE {
            get {
                return ResourceManager.GetString("IMP_SQPROJ_PROT_HUELLE", resourceCulture);
            }
        }
        
        public static string IMP_SQPROJ_PROT_HUELLE_UNVOLLSTAENDIG {
            get {
                return ResourceManager.GetString("IMP_SQPROJ_PROT_HUELLE_UNVOLLSTAENDIG", resourceCulture);
            }
        }
        
        public static string IMP_SQPROJ_PROT_KEINE_DATEI {
            get {
                return ResourceManager.GetString("IMP_SQPROJ_PROT_KEINE_DATEI", resourceCulture);
            }
        }
        
        public static string IMP_SQPROJ_PROT_KEIN_NORDEN {
            get {
                return ResourceManager.GetString("IMP_SQPROJ_PROT_KEIN_NORDEN", resourceCulture);
            }
        }
        
        public static string IMP_SQPROJ_PROT_KOERPER_BAUTEIL {
            get {
                return ResourceManager.GetString("IMP_SQPROJ_PROT_KOERPER_BAUTEIL", resourceCulture);
            }
        }
        
        public static string IMP_SQPROJ_PROT_KOERPER_RAUM {
            get {
                return ResourceManager.GetString("IMP_SQPROJ_PROT_KOERPER_RAUM", resourceCulture);
            }
        }
        
        public static string IMP_SQPROJ_PROT_LESEFEHLER {
            get {
                return ResourceManager.GetString("IMP_SQPROJ_PROT_LESEFEHLER", resourceCulture);
            }
        }
        
        public static string IMP_SQPROJ_PROT_NACHBARART_HERGELEITET {
            get {
                return ResourceManager.GetString("IMP_SQPROJ_PROT_NACHBARART_HERGELEITET", resourceCulture);
            }
        }
        
        public static string IMP_SQPROJ_PROT_NACHBARART_UNBEKANNT {
            get {
                return ResourceManager.GetString("IMP_SQPROJ_PROT_NACHBARART_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string IMP_SQPROJ_PROT_NACHBAR_UNBEKANNT {
            get {
                return ResourceManager.GetString("IMP_SQPROJ_PROT_NACHBAR_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string IMP_SQPROJ_PROT_OEFFNUNG_OHNE_WAND {
            get {
                return ResourceManager.GetString("IMP_SQPROJ_PROT_OEFFNUNG_OHNE_WAND", resourceCulture);
            }
        }
        
        public static string IMP_SQPROJ_PROT_OEFFNUNG_OHNE_WIRT {
            get {
                return ResourceManager.GetString("IMP_SQPROJ_PROT_OEFFNUNG_OHNE_WIRT", resourceCulture);
            }
        }
        
        public static string IMP_SQPROJ_PROT_OEFFNUNG_RAND {
            get {
                return ResourceManager.GetString("IMP_SQPROJ_PROT_OEFFNUNG_RAND", resourceCulture);
            }
        }
        
        public static string IMP_SQPROJ_PROT_OHNE_GEOMETRIE {
            get {
                return ResourceManager.GetString("IMP_SQPROJ_PROT_OHNE_GEOMETRIE", resourceCulture);
            }
        }
        
        public static string IMP_SQPROJ_PROT_RAUM_OHNE_POLYGON {
            get {
                return ResourceManager.GetString("IMP_SQPROJ_PROT_RAUM_OHNE_POLYGON", resourceCulture);
            }
        }
        
        public static string IMP_SQPROJ_PROT_TABELLE_FEHLT {
            get {
                return ResourceManager.GetString("IMP_SQPROJ_PROT_TABELLE_FEHLT", resourceCulture);
            }
        }
        
        public static string IMP_SQPROJ_PROT_TF_ABGELEITET {
            get {
                return ResourceManager.GetString("IMP_SQPROJ_PROT_TF_ABGELEITET", resourceCulture);
            }
        }
        
        public static string IMP_SQPROJ_PROT_TF_NICHT_ABGELEITET {
            get {
                return ResourceManager.GetString("IMP_SQPROJ_PROT_TF_NICHT_ABGELEITET", resourceCulture);
            }
        }
        
        public static string IMP_SQPROJ_PROT_UMFANG_UNPLAUSIBEL {
            get {
                return ResourceManager.GetString("IMP_SQPROJ_PROT_UMFANG_UNPLAUSIBEL", resourceCulture);
            }
        }
        
        public static string IMP_SQPROJ_PROT_ZU_GROSS {
            get {
                return ResourceManager.GetString("IMP_SQPROJ_PROT_ZU_GROSS", resourceCulture);
            }
        }
        
        public static string IMP_SQ_AUFBAU_NAME {
            get {
                return ResourceManager.GetString("IMP_SQ_AUFBAU_NAME", resourceCulture);
            }
        }
        
        public static string IMP_SQ_PROT_ABSCHNITTE {
            get {
                return ResourceManager.GetString("IMP_SQ_PROT_ABSCHNITTE", resourceCulture);
            }
        }
        
        public static string IMP_SQ_PROT_ABSCHNITTE_UNGUELTIG {
            get {
                return ResourceManager.GetString("IMP_SQ_PROT_ABSCHNITTE_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string IMP_SQ_PROT_ABSCHNITTSART_UNBEKANNT {
            get {
                return ResourceManager.GetString("IMP_SQ_PROT_ABSCHNITTSART_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string IMP_SQ_PROT_AUFBAUQUELLE_OFFEN {
            get {
                return ResourceManager.GetString("IMP_SQ_PROT_AUFBAUQUELLE_OFFEN", resourceCulture);
            }
        }
        
        public static string IMP_SQ_PROT_BAUTEILE {
            get {
                return ResourceManager.GetString("IMP_SQ_PROT_BAUTEILE", resourceCulture);
            }
        }
        
        public static string IMP_SQ_PROT_BAUTEILE_FEHLEN {
            get {
                return ResourceManager.GetString("IMP_SQ_PROT_BAUTEILE_FEHLEN", resourceCulture);
            }
        }
        
        public static string IMP_SQ_PROT_BAUTEILE_UNLESBAR {
            get {
                return ResourceManager.GetString("IMP_SQ_PROT_BAUTEILE_UNLESBAR", resourceCulture);
            }
        }
        
        public static string IMP_SQ_PROT_BELUEFTUNG_UNBEKANNT {
            get {
                return ResourceManager.GetString("IMP_SQ_PROT_BELUEFTUNG_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string IMP_SQ_PROT_BETRIEBSART {
            get {
                return ResourceManager.GetString("IMP_SQ_PROT_BETRIEBSART", resourceCulture);
            }
        }
        
        public static string IMP_SQ_PROT_BILANZ {
            get {
                return ResourceManager.GetString("IMP_SQ_PROT_BILANZ", resourceCulture);
            }
        }
        
        public static string IMP_SQ_PROT_DAEMMUNG_INNEN {
            get {
                return ResourceManager.GetString("IMP_SQ_PROT_DAEMMUNG_INNEN", resourceCulture);
            }
        }
        
        public static string IMP_SQ_PROT_FASSUNG {
            get {
                return ResourceManager.GetString("IMP_SQ_PROT_FASSUNG", resourceCulture);
            }
        }
        
        public static string IMP_SQ_PROT_FASSUNG_UNBEKANNT {
            get {
                return ResourceManager.GetString("IMP_SQ_PROT_FASSUNG_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string IMP_SQ_PROT_GUID_MEHRDEUTIG {
            get {
                return ResourceManager.GetString("IMP_SQ_PROT_GUID_MEHRDEUTIG", resourceCulture);
            }
        }
        
        public static string IMP_SQ_PROT_IFC_RAUM_OHNE_GEGENSTUECK {
            get {
                return ResourceManager.GetString("IMP_SQ_PROT_IFC_RAUM_OHNE_GEGENSTUECK", resourceCulture);
            }
        }
        
        public static string IMP_SQ_PROT_KEINE_DATEI {
            get {
                return ResourceManager.GetString("IMP_SQ_PROT_KEINE_DATEI", resourceCulture);
            }
        }
        
        public static string IMP_SQ_PROT_KEIN_HOTTCAD {
            get {
                return ResourceManager.GetString("IMP_SQ_PROT_KEIN_HOTTCAD", resourceCulture);
            }
        }
        
        public static string IMP_SQ_PROT_KLASSE_UEBERSPRUNGEN {
            get {
                return ResourceManager.GetString("IMP_SQ_PROT_KLASSE_UEBERSPRUNGEN", resourceCulture);
            }
        }
        
        public static string IMP_SQ_PROT_LAGE_UNLESBAR {
            get {
                return ResourceManager.GetString("IMP_SQ_PROT_LAGE_UNLESBAR", resourceCulture);
            }
        }
        
        public static string IMP_SQ_PROT_LASTEN {
            get {
                return ResourceManager.GetString("IMP_SQ_PROT_LASTEN", resourceCulture);
            }
        }
        
        public static string IMP_SQ_PROT_LASTEN_VERWORFEN {
            get {
                return ResourceManager.GetString("IMP_SQ_PROT_LASTEN_VERWORFEN", resourceCulture);
            }
        }
        
        public static string IMP_SQ_PROT_LESEFEHLER {
            get {
                return ResourceManager.GetString("IMP_SQ_PROT_LESEFEHLER", resourceCulture);
            }
        }
        
        public static string IMP_SQ_PROT_LUFTSCHICHT_BELUEFTET {
            get {
                return ResourceManager.GetString("IMP_SQ_PROT_LUFTSCHICHT_BELUEFTET", resourceCulture);
            }
        }
        
        public static string IMP_SQ_PROT_NICHT_GELESEN {
            get {
                return ResourceManager.GetString("IMP_SQ_PROT_NICHT_GELESEN", resourceCulture);
            }
        }
        
        public static string IMP_SQ_PROT_NUTZUNG_OHNE_ABBILDUNG {
            get {
                return ResourceManager.GetString("IMP_SQ_PROT_NUTZUNG_OHNE_ABBILDUNG", resourceCulture);
            }
        }
        
        public static string IMP_SQ_PROT_RAUMART_ABWEICHUNG {
            get {
                return ResourceManager.GetString("IMP_SQ_PROT_RAUMART_ABWEICHUNG", resourceCulture);
            }
        }
        
        public static string IMP_SQ_PROT_RAUM_BEHEIZUNG {
            get {
                return ResourceManager.GetString("IMP_SQ_PROT_RAUM_BEHEIZUNG", resourceCulture);
            }
        }
        
        public static string IMP_SQ_PROT_RAUM_HERKUNFT {
            get {
                return ResourceManager.GetString("IMP_SQ_PROT_RAUM_HERKUNFT", resourceCulture);
            }
        }
        
        public static string IMP_SQ_PROT_RAUM_OHNE_TREFFER {
            get {
                return ResourceManager.GetString("IMP_SQ_PROT_RAUM_OHNE_TREFFER", resourceCulture);
            }
        }
        
        public static string IMP_SQ_PROT_RAUM_OHNE_ZONE_VORSCHLAG {
            get {
                return ResourceManager.GetString("IMP_SQ_PROT_RAUM_OHNE_ZONE_VORSCHLAG", resourceCulture);
            }
        }
        
        public static string IMP_SQ_PROT_SONNENSCHUTZ_MEHRDEUTIG {
            get {
                return ResourceManager.GetString("IMP_SQ_PROT_SONNENSCHUTZ_MEHRDEUTIG", resourceCulture);
            }
        }
        
        public static string IMP_SQ_PROT_SONNENSCHUTZ_OHNE_FELD {
            get {
                return ResourceManager.GetString("IMP_SQ_PROT_SONNENSCHUTZ_OHNE_FELD", resourceCulture);
            }
        }
        
        public static string IMP_SQ_PROT_SONNENSCHUTZ_OHNE_FENSTER {
            get {
                return ResourceManager.GetString("IMP_SQ_PROT_SONNENSCHUTZ_OHNE_FENSTER", resourceCulture);
            }
        }
        
        public static string IMP_SQ_PROT_SONNENSCHUTZ_SCHWELLE {
            get {
                return ResourceManager.GetString("IMP_SQ_PROT_SONNENSCHUTZ_SCHWELLE", resourceCulture);
            }
        }
        
        public static string IMP_SQ_PROT_SONNENSCHUTZ_SCHWELLEN_MEHRERE {
            get {
                return ResourceManager.GetString("IMP_SQ_PROT_SONNENSCHUTZ_SCHWELLEN_MEHRERE", resourceCulture);
            }
        }
        
        public static string IMP_SQ_PROT_SONNENSCHUTZ_STEUERUNG {
            get {
                return ResourceManager.GetString("IMP_SQ_PROT_SONNENSCHUTZ_STEUERUNG", resourceCulture);
            }
        }
        
        public static string IMP_SQ_PROT_SONNENSCHUTZ_VERWORFEN {
            get {
                return ResourceManager.GetString("IMP_SQ_PROT_SONNENSCHUTZ_VERWORFEN", resourceCulture);
            }
        }
        
        public static string IMP_SQ_PROT_STAND_ABWEICHEND {
            get {
                return ResourceManager.GetString("IMP_SQ_PROT_STAND_ABWEICHEND", resourceCulture);
            }
        }
        
        public static string IMP_SQ_PROT_STOFFGRUPPE_UNBEKANNT {
            get {
                return ResourceManager.GetString("IMP_SQ_PROT_STOFFGRUPPE_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string IMP_SQ_PROT_TABELLE_FEHLT {
            get {
                return ResourceManager.GetString("IMP_SQ_PROT_TABELLE_FEHLT", resourceCulture);
            }
        }
        
        public static string IMP_SQ_PROT_TAGESART_ANNAHME {
            get {
                return ResourceManager.GetString("IMP_SQ_PROT_TAGESART_ANNAHME", resourceCulture);
            }
        }
        
        public static string IMP_SQ_PROT_TAGESART_UNBEKANNT {
            get {
                return ResourceManager.GetString("IMP_SQ_PROT_TAGESART_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string IMP_SQ_PROT_WERT_BEGRENZT {
            get {
                return ResourceManager.GetString("IMP_SQ_PROT_WERT_BEGRENZT", resourceCulture);
            }
        }
        
        public static string IMP_SQ_PROT_ZONENTYP_UEBERSPRUNGEN {
            get {
                return ResourceManager.GetString("IMP_SQ_PROT_ZONENTYP_UEBERSPRUNGEN", resourceCulture);
            }
        }
        
        public static string IMP_SQ_PROT_ZONE_ABGELEHNT {
            get {
                return ResourceManager.GetString("IMP_SQ_PROT_ZONE_ABGELEHNT", resourceCulture);
            }
        }
        
        public static string IMP_SQ_PROT_ZONE_LEER {
            get {
                return ResourceManager.GetString("IMP_SQ_PROT_ZONE_LEER", resourceCulture);
            }
        }
        
        public static string IMP_SQ_PROT_ZONIERUNG {
            get {
                return ResourceManager.GetString("IMP_SQ_PROT_ZONIERUNG", resourceCulture);
            }
        }
        
        public static string IMP_SQ_PROT_ZONIERUNG_EINE {
            get {
                return ResourceManager.GetString("IMP_SQ_PROT_ZONIERUNG_EINE", resourceCulture);
            }
        }
        
        public static string IMP_SQ_PROT_ZU_GROSS {
            get {
                return ResourceManager.GetString("IMP_SQ_PROT_ZU_GROSS", resourceCulture);
            }
        }
        
        public static string IMP_SQ_STAND_ANZEICHEN_BAUJAHR {
            get {
                return ResourceManager.GetString("IMP_SQ_STAND_ANZEICHEN_BAUJAHR", resourceCulture);
            }
        }
        
        public static string IMP_SQ_STAND_ANZEICHEN_DICKE {
            get {
                return ResourceManager.GetString("IMP_SQ_STAND_ANZEICHEN_DICKE", resourceCulture);
            }
        }
        
        public static string IMP_SQ_STAND_ANZEICHEN_KOPIE {
            get {
                return ResourceManager.GetString("IMP_SQ_STAND_ANZEICHEN_KOPIE", resourceCulture);
            }
        }
        
        public static string IMP_SQ_STAND_KEIN_ANZEICHEN {
            get {
                return ResourceManager.GetString("IMP_SQ_STAND_KEIN_ANZEICHEN", resourceCulture);
            }
        }
        
        public static string IMP_SQ_STOFF_NAME {
            get {
                return ResourceManager.GetString("IMP_SQ_STOFF_NAME", resourceCulture);
            }
        }
        
        public static string IMP_SQ_ZONIERUNG_DIN {
            get {
                return ResourceManager.GetString("IMP_SQ_ZONIERUNG_DIN", resourceCulture);
            }
        }
        
        public static string IMP_SQ_ZONIERUNG_EINHEIT {
            get {
                return ResourceManager.GetString("IMP_SQ_ZONIERUNG_EINHEIT", resourceCulture);
            }
        }
        
        public static string IMP_SQ_ZONIERUNG_EINHEIT_GESPERRT {
            get {
                return ResourceManager.GetString("IMP_SQ_ZONIERUNG_EINHEIT_GESPERRT", resourceCulture);
            }
        }
        
        public static string IMP_SQ_ZONIERUNG_SIM {
            get {
                return ResourceManager.GetString("IMP_SQ_ZONIERUNG_SIM", resourceCulture);
            }
        }
        
        public static string IMP_STATUS_GEWAEHLT {
            get {
                return ResourceManager.GetString("IMP_STATUS_GEWAEHLT", resourceCulture);
            }
        }
        
        public static string IMP_TXT_KEIN_PFAD {
            get {
                return ResourceManager.GetString("IMP_TXT_KEIN_PFAD", resourceCulture);
            }
        }
        
        public static string IMP_TXT_LEERZEILE {
            get {
                return ResourceManager.GetString("IMP_TXT_LEERZEILE", resourceCulture);
            }
        }
        
        public static string IMP_TXT_LESEFEHLER {
            get {
                return ResourceManager.GetString("IMP_TXT_LESEFEHLER", resourceCulture);
            }
        }
        
        public static string IMP_TXT_TRENNZEICHEN {
            get {
                return ResourceManager.GetString("IMP_TXT_TRENNZEICHEN", resourceCulture);
            }
        }
        
        public static string KABG_AKTION_AKTUALISIERT {
            get {
                return ResourceManager.GetString("KABG_AKTION_AKTUALISIERT", resourceCulture);
            }
        }
        
        public static string KABG_AKTION_ANGEBUNDEN {
            get {
                return ResourceManager.GetString("KABG_AKTION_ANGEBUNDEN", resourceCulture);
            }
        }
        
        public static string KABG_AKTION_ANGEBUNDEN_UEBERSCHRIEBEN {
            get {
                return ResourceManager.GetString("KABG_AKTION_ANGEBUNDEN_UEBERSCHRIEBEN", resourceCulture);
            }
        }
        
        public static string KABG_AKTION_AUSGELAUFEN {
            get {
                return ResourceManager.GetString("KABG_AKTION_AUSGELAUFEN", resourceCulture);
            }
        }
        
        public static string KABG_AKTION_BEHALTEN {
            get {
                return ResourceManager.GetString("KABG_AKTION_BEHALTEN", resourceCulture);
            }
        }
        
        public static string KABG_AKTION_BERICHT {
            get {
                return ResourceManager.GetString("KABG_AKTION_BERICHT", resourceCulture);
            }
        }
        
        public static string KABG_AKTION_EINGEFUEGT {
            get {
                return ResourceManager.GetString("KABG_AKTION_EINGEFUEGT", resourceCulture);
            }
        }
        
        public static string KABG_AKTION_GEHEILT {
            get {
                return ResourceManager.GetString("KABG_AKTION_GEHEILT", resourceCulture);
            }
        }
        
        public static string KABG_AKTION_KEIN_PAKET {
            get {
                return ResourceManager.GetString("KABG_AKTION_KEIN_PAKET", resourceCulture);
            }
        }
        
        public static string KABG_AKTION_WIEDERHERGESTELLT {
            get {
                return ResourceManager.GetString("KABG_AKTION_WIEDERHERGESTELLT", resourceCulture);
            }
        }
        
        public static string KABG_BEREITS {
            get {
                return ResourceManager.GetString("KABG_BEREITS", resourceCulture);
            }
        }
        
        public static string KABG_BERICHT {
            get {
                return ResourceManager.GetString("KABG_BERICHT", resourceCulture);
            }
        }
        
        public static string KABG_BERICHT_ANGEBUNDEN {
            get {
                return ResourceManager.GetString("KABG_BERICHT_ANGEBUNDEN", resourceCulture);
            }
        }
        
        public static string KABG_BERICHT_GEHEILT {
            get {
                return ResourceManager.GetString("KABG_BERICHT_GEHEILT", resourceCulture);
            }
        }
        
        public static string KABG_BTN_ABGLEICHEN {
            get {
                return ResourceManager.GetString("KABG_BTN_ABGLEICHEN", resourceCulture);
            }
        }
        
        public static string KABG_BTN_PRUEFEN {
            get {
                return ResourceManager.GetString("KABG_BTN_PRUEFEN", resourceCulture);
            }
        }
        
        public static string KABG_BTN_SCHLIESSEN {
            get {
                return ResourceManager.GetString("KABG_BTN_SCHLIESSEN", resourceCulture);
            }
        }
        
        public static string KABG_BTN_WIEDERHERSTELLEN {
            get {
                return ResourceManager.GetString("KABG_BTN_WIEDERHERSTELLEN", resourceCulture);
            }
        }
        
        public static string KABG_EINLEITUNG {
            get {
                return ResourceManager.GetString("KABG_EINLEITUNG", resourceCulture);
            }
        }
        
        public static string KABG_FASSUNG_DB {
            get {
                return ResourceManager.GetString("KABG_FASSUNG_DB", resourceCulture);
            }
        }
        
        public static string KABG_FASSUNG_PAKET {
            get {
                return ResourceManager.GetString("KABG_FASSUNG_PAKET", resourceCulture);
            }
        }
        
        public static string KABG_FRAGE_ABGLEICHEN {
            get {
                return ResourceManager.GetString("KABG_FRAGE_ABGLEICHEN", resourceCulture);
            }
        }
        
        public static string KABG_FRAGE_WIEDERHERSTELLEN {
            get {
                return ResourceManager.GetString("KABG_FRAGE_WIEDERHERSTELLEN", resourceCulture);
            }
        }
        
        public static string KABG_HINWEIS_ANGEBUNDEN {
            get {
                return ResourceManager.GetString("KABG_HINWEIS_ANGEBUNDEN", resourceCulture);
            }
        }
        
        public static string KABG_HINWEIS_ANGEBUNDEN_UEBERSCHRIEBEN {
            get {
                return ResourceManager.GetString("KABG_HINWEIS_ANGEBUNDEN_UEBERSCHRIEBEN", resourceCulture);
            }
        }
        
        public static string KABG_HINWEIS_AUSGELAUFEN {
            get {
                return ResourceManager.GetString("KABG_HINWEIS_AUSGELAUFEN", resourceCulture);
            }
        }
        
        public static string KABG_HINWEIS_BEHALTEN_ENTSPERRT {
            get {
                return ResourceManager.GetString("KABG_HINWEIS_BEHALTEN_ENTSPERRT", resourceCulture);
            }
        }
        
        public static string KABG_HINWEIS_BEHALTEN_GEAENDERT {
            get {
                return ResourceManager.GetString("KABG_HINWEIS_BEHALTEN_GEAENDERT", resourceCulture);
            }
        }
        
        public static string KABG_HINWEIS_GEHEILT {
            get {
                return ResourceManager.GetString("KABG_HINWEIS_GEHEILT", resourceCulture);
            }
        }
        
        public static string KABG_HINWEIS_NAME_BELEGT {
            get {
                return ResourceManager.GetString("KABG_HINWEIS_NAME_BELEGT", resourceCulture);
            }
        }
        
        public static string KABG_HINWEIS_NAME_FREMDER_SCHLUESSEL {
            get {
                return ResourceManager.GetString("KABG_HINWEIS_NAME_FREMDER_SCHLUESSEL", resourceCulture);
            }
        }
    }
}
