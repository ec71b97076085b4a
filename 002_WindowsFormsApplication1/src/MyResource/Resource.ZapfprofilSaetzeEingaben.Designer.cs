namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {
        
        public static string ZPG_SATZ_BEGRIFF_TYPTAG_TAGART_2 {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_TYPTAG_TAGART_2", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_UA {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_UA", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_UEBERTEMPERATUR {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_UEBERTEMPERATUR", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_UEBERTRAGERFLAECHE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_UEBERTRAGERFLAECHE", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_UEBERTRAGERFLAECHE_PROJEKT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_UEBERTRAGERFLAECHE_PROJEKT", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_UEBERTRAGERLEISTUNG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_UEBERTRAGERLEISTUNG", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_VERZOEGERUNG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_VERZOEGERUNG", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_VOLUMENUMRECHNUNG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_VOLUMENUMRECHNUNG", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_VOLUMENUMRECHNUNG_BEZUG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_VOLUMENUMRECHNUNG_BEZUG", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_VOLUMENUMRECHNUNG_NEU {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_VOLUMENUMRECHNUNG_NEU", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_WB {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_WB", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_WERKSTOFF {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_WERKSTOFF", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_WOCHENFAKTOREN {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_WOCHENFAKTOREN", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_WOHNFLAECHE_JE_WE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_WOHNFLAECHE_JE_WE", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_WZ {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_WZ", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_ZAPFTEMPERATUR {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_ZAPFTEMPERATUR", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_ZEILE_SPREIZUNG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_ZEILE_SPREIZUNG", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_ZEILE_VOLUMEN {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_ZEILE_VOLUMEN", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_ZIRK_ANTEIL {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_ZIRK_ANTEIL", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_ZIRK_FLAECHE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_ZIRK_FLAECHE", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_ZIRK_KENNWERT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_ZIRK_KENNWERT", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_ZIRK_LAENGE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_ZIRK_LAENGE", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_ZIRK_LAGE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_ZIRK_LAGE", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_ZIRK_LAUFZEIT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_ZIRK_LAUFZEIT", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_ZIRK_LEISTUNG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_ZIRK_LEISTUNG", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_ZIRK_LEITUNGSLAENGE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_ZIRK_LEITUNGSLAENGE", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_ZIRK_METHODE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_ZIRK_METHODE", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_ZIRK_VERLUST_JE_METER {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_ZIRK_VERLUST_JE_METER", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_BEGRIFF_ZUSCHLAG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_BEGRIFF_ZUSCHLAG", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_BEDARF_SPEZ_NEGATIV {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_BEDARF_SPEZ_NEGATIV", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_BELEGUNG_FEHLT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_BELEGUNG_FEHLT", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_BEZUGSMENGE_NICHT_POSITIV {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_BEZUGSMENGE_NICHT_POSITIV", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_EINHEITEN_FLAECHE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_EINHEITEN_FLAECHE", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_EINHEITEN_UNBESTIMMT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_EINHEITEN_UNBESTIMMT", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_ENSEMBLE_EINHEITSTAGE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_ENSEMBLE_EINHEITSTAGE", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_JAHRESZONE_RASTER {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_JAHRESZONE_RASTER", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_JAHRESZONE_TYPTAGE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_JAHRESZONE_TYPTAGE", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_JAHRESZONE_TYPTAGE_URLAUB {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_JAHRESZONE_TYPTAGE_URLAUB", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_JAHRESZONE_UNVOLLSTAENDIG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_JAHRESZONE_UNVOLLSTAENDIG", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_JAHR_ZUM_SEED_LEER {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_JAHR_ZUM_SEED_LEER", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_KALENDER_365 {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_KALENDER_365", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_KALENDER_TAGE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_KALENDER_TAGE", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_KALTWASSERFAKTOR_RASTER {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_KALTWASSERFAKTOR_RASTER", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_KALTWASSERGANG_RASTER {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_KALTWASSERGANG_RASTER", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_KALTWASSER_AMPLITUDE_NEGATIV {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_KALTWASSER_AMPLITUDE_NEGATIV", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_KALTWASSER_MONAT_UEBER_ZAPF {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_KALTWASSER_MONAT_UEBER_ZAPF", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_KALTWASSER_MONAT_UNGUELTIG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_KALTWASSER_MONAT_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_KATALOGBEDARF_NEGATIV {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_KATALOGBEDARF_NEGATIV", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_KATEGORIEN_ANTEIL_NULL {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_KATEGORIEN_ANTEIL_NULL", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_KATEGORIE_ANTEIL {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_KATEGORIE_ANTEIL", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_KATEGORIE_DAUER {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_KATEGORIE_DAUER", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_KATEGORIE_KAPPUNG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_KATEGORIE_KAPPUNG", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_KATEGORIE_MITTEL {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_KATEGORIE_MITTEL", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_KATEGORIE_RATE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_KATEGORIE_RATE", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_KATEGORIE_STREUUNG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_KATEGORIE_STREUUNG", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_KATEGORIE_VOLUMENSTROM {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_KATEGORIE_VOLUMENSTROM", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_KEINE_VERTEILUNG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_KEINE_VERTEILUNG", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_KENNWERT_OHNE_BEZUGSTEMPERATUREN {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_KENNWERT_OHNE_BEZUGSTEMPERATUREN", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_LITERANGABE_OHNE_BEZUGSTEMPERATUREN {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_LITERANGABE_OHNE_BEZUGSTEMPERATUREN", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_MESSWERT_KATALOGWERT_NULL {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_MESSWERT_KATALOGWERT_NULL", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_MESSWERT_NICHT_POSITIV {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_MESSWERT_NICHT_POSITIV", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_MESSWERT_OHNE_EINHEIT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_MESSWERT_OHNE_EINHEIT", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_MESSWERT_OHNE_GRENZE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_MESSWERT_OHNE_GRENZE", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_MESSWERT_SPEICHERVERLUST_FEHLT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_MESSWERT_SPEICHERVERLUST_FEHLT", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_MESSWERT_SPEICHERVERLUST_ZU_GROSS {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_MESSWERT_SPEICHERVERLUST_ZU_GROSS", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_MESSWERT_VOLUMEN_GRENZE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_MESSWERT_VOLUMEN_GRENZE", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_NICHT_ENDLICH {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_NICHT_ENDLICH", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_NIVEAU_UNBEKANNT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_NIVEAU_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_NUTZUNGSART_FEHLT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_NUTZUNGSART_FEHLT", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_NUTZUNGSART_NICHT_GEWAEHLT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_NUTZUNGSART_NICHT_GEWAEHLT", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_NUTZUNGSART_OHNE_BEZUGSTEMPERATUREN {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_NUTZUNGSART_OHNE_BEZUGSTEMPERATUREN", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_NUTZUNGSART_OHNE_NIVEAUS {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_NUTZUNGSART_OHNE_NIVEAUS", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_PARAMETERSATZ_FEHLT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_PARAMETERSATZ_FEHLT", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_PROJEKTGROESSEN_FEHLEN {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_PROJEKTGROESSEN_FEHLEN", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_RASTER_LAENGE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_RASTER_LAENGE", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_RASTER_NEGATIV {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_RASTER_NEGATIV", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_REALISIERUNGEN_BEDARFSTAG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_REALISIERUNGEN_BEDARFSTAG", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_REALISIERUNGEN_JAHRESREIHE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_REALISIERUNGEN_JAHRESREIHE", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_SPREIZUNG_NICHT_POSITIV {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_SPREIZUNG_NICHT_POSITIV", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_SPREIZUNG_NICHT_POSITIV_ZONE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_SPREIZUNG_NICHT_POSITIV_ZONE", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_STOCHASTIK_EINHEITSTAGE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_STOCHASTIK_EINHEITSTAGE", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_STOCHASTIK_KATEGORIEN_FEHLEN {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_STOCHASTIK_KATEGORIEN_FEHLEN", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_STOCHASTIK_KATEGORIEN_FEHLEN_ID {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_STOCHASTIK_KATEGORIEN_FEHLEN_ID", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_TAGESBEDARF_MANUELL_UNGUELTIG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_TAGESBEDARF_MANUELL_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_TAGESGANGSATZ_FEHLT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_TAGESGANGSATZ_FEHLT", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_TAGESGANGSATZ_UNVOLLSTAENDIG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_TAGESGANGSATZ_UNVOLLSTAENDIG", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_TYPTAGE_BEDECKUNG_FEHLT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_TYPTAGE_BEDECKUNG_FEHLT", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_TYPTAGE_BEDECKUNG_TAG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_TYPTAGE_BEDECKUNG_TAG", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_TYPTAGE_BEZUGSART {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_TYPTAGE_BEZUGSART", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_TYPTAGE_EINHEITEN {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_TYPTAGE_EINHEITEN", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_TYPTAGE_FAKTOR_FEHLT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_TYPTAGE_FAKTOR_FEHLT", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_TYPTAGE_GEBAEUDEART_FEHLT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_TYPTAGE_GEBAEUDEART_FEHLT", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_TYPTAGE_KATEGORIE_FEHLT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_TYPTAGE_KATEGORIE_FEHLT", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_TYPTAGE_KEINE_VERTEILUNG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_TYPTAGE_KEINE_VERTEILUNG", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_TYPTAGE_KENNWERT_FEHLT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_TYPTAGE_KENNWERT_FEHLT", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_TYPTAGE_NICHT_VERFUEGBAR {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_TYPTAGE_NICHT_VERFUEGBAR", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_TYPTAGE_TEMPERATUR {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_TYPTAGE_TEMPERATUR", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_TYPTAGE_TEMPERATUR_TAG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_TYPTAGE_TEMPERATUR_TAG", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_TYPTAGE_UNVOLLSTAENDIG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_TYPTAGE_UNVOLLSTAENDIG", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_TYPTAGE_ZONE_FEHLT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_TYPTAGE_ZONE_FEHLT", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_URLAUBSVERSATZ_BEREICH {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_URLAUBSVERSATZ_BEREICH", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_URLAUBSVERSATZ_UNGUELTIG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_URLAUBSVERSATZ_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_WOCHENFAKTOREN_NULL {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_WOCHENFAKTOREN_NULL", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_WOCHENTAG_UNGUELTIG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_WOCHENTAG_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_WOHNFLAECHE_NICHT_POSITIV {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_WOHNFLAECHE_NICHT_POSITIV", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_WOHNUNGSTYP_ANZAHL {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_WOHNUNGSTYP_ANZAHL", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_ZAPFTEMPERATUR_UNTER_KALTWASSER {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_ZAPFTEMPERATUR_UNTER_KALTWASSER", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_ZIRKULATION_LAENGE_FEHLT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_ZIRKULATION_LAENGE_FEHLT", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_ZIRKULATION_LAGE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_ZIRKULATION_LAGE", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_ZIRKULATION_LAUFZEIT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_ZIRKULATION_LAUFZEIT", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_ZIRKULATION_MANUELL {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_ZIRKULATION_MANUELL", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_ZIRKULATION_METHODE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_ZIRKULATION_METHODE", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_ZIRKULATION_PROJEKT_FEHLT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_ZIRKULATION_PROJEKT_FEHLT", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_ZIRKULATION_WERT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_ZIRKULATION_WERT", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_EINGABE_ZONE_OHNE_ANGABEN {
            get {
                return ResourceManager.GetString("ZPG_SATZ_EINGABE_ZONE_OHNE_ANGABEN", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_FOLGE_ECODESIGN_VORGABE_ENTFAELLT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_FOLGE_ECODESIGN_VORGABE_ENTFAELLT", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_FOLGE_GLF_GRENZE_NICHT_GEPRUEFT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_FOLGE_GLF_GRENZE_NICHT_GEPRUEFT", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_FOLGE_GROSSANLAGE_NICHT_ERKANNT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_FOLGE_GROSSANLAGE_NICHT_ERKANNT", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_FOLGE_KLASSISCH_NICHT_GEPRUEFT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_FOLGE_KLASSISCH_NICHT_GEPRUEFT", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_FOLGE_KONSISTENZ_ENTFAELLT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_FOLGE_KONSISTENZ_ENTFAELLT", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_FOLGE_MESSWERT_NICHT_GEPRUEFT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_FOLGE_MESSWERT_NICHT_GEPRUEFT", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_FOLGE_MINDESTTEMPERATUR_NICHT_GEPRUEFT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_FOLGE_MINDESTTEMPERATUR_NICHT_GEPRUEFT", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_FOLGE_NENNINHALT_NICHT_GERUNDET {
            get {
                return ResourceManager.GetString("ZPG_SATZ_FOLGE_NENNINHALT_NICHT_GERUNDET", resourceCulture);
            }
        }
        
        public static string ZPG_SATZ_FOLGE_SCHNELLPFAD_ENTFAELLT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_FOLGE_SCHNELLPFAD_ENTFAELLT", resourceCulture);
            }
        }
    }
}
