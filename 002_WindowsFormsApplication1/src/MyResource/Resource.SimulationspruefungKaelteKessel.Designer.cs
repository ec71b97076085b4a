#pragma warning disable 1591

namespace WindowsFormsApplication1.MyResource {
    
    
    public partial class Resource {
        
        public static string SIMENG_KAELTE_RKW_MERKMAL_BEFEUCHTUNG {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_RKW_MERKMAL_BEFEUCHTUNG", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_RKW_MERKMAL_LASTABHAENGIG {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_RKW_MERKMAL_LASTABHAENGIG", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_RKW_MERKMAL_REIHE {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_RKW_MERKMAL_REIHE", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_RKW_MERKMAL_VENTILATOR {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_RKW_MERKMAL_VENTILATOR", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_RKW_MERKMAL_WASSERBILANZ {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_RKW_MERKMAL_WASSERBILANZ", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_RKW_NENNLEISTUNG_LEER {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_RKW_NENNLEISTUNG_LEER", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_RKW_NICHT_GERECHNET {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_RKW_NICHT_GERECHNET", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_RKW_OHNE_FEUCHTE {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_RKW_OHNE_FEUCHTE", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_RKW_REIHE {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_RKW_REIHE", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_RKW_REIHE_QUELLE_UEBERGABE {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_RKW_REIHE_QUELLE_UEBERGABE", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_RKW_REIHE_QUELLE_VORGABE {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_RKW_REIHE_QUELLE_VORGABE", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_RKW_UEBERLAST {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_RKW_UEBERLAST", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_RKW_WASSER {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_RKW_WASSER", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_SORPTION_ABWAERME {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_SORPTION_ABWAERME", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_SORPTION_ABWAERME_LEER {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_SORPTION_ABWAERME_LEER", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_SORPTION_ANTRIEB {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_SORPTION_ANTRIEB", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_SORPTION_ANTRIEB_FEHLT {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_SORPTION_ANTRIEB_FEHLT", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_SORPTION_ERGEBNIS {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_SORPTION_ERGEBNIS", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_SORPTION_EXTERN {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_SORPTION_EXTERN", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_SORPTION_GEKOPPELT {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_SORPTION_GEKOPPELT", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_SORPTION_GEKOPPELT_FAHRPLAN {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_SORPTION_GEKOPPELT_FAHRPLAN", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_SORPTION_GEKOPPELT_MITNAHME {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_SORPTION_GEKOPPELT_MITNAHME", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_SORPTION_GEKOPPELT_PROBE {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_SORPTION_GEKOPPELT_PROBE", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_SORPTION_GRENZEN {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_SORPTION_GRENZEN", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_SORPTION_NICHT_VERWERTBAR {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_SORPTION_NICHT_VERWERTBAR", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_SORPTION_PROBE {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_SORPTION_PROBE", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_SORPTION_PUFFER {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_SORPTION_PUFFER", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_SORPTION_PUFFER_ABGELEHNT {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_SORPTION_PUFFER_ABGELEHNT", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_SORPTION_PUFFER_PROBE {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_SORPTION_PUFFER_PROBE", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_SORPTION_RUHT {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_SORPTION_RUHT", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_SPLIT_OHNE_EER {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_SPLIT_OHNE_EER", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_TYPPROFIL_FEHLT {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_TYPPROFIL_FEHLT", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_TYP_UNDEFINIERT {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_TYP_UNDEFINIERT", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_UNTERDECKUNG {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_UNTERDECKUNG", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_WP_ACHSEN {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_WP_ACHSEN", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_WP_DUBLETTEN {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_WP_DUBLETTEN", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_WP_DUBLETTEN_ABWEICHEND {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_WP_DUBLETTEN_ABWEICHEND", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_WP_EINZELPUNKT {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_WP_EINZELPUNKT", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_WP_FREI_OHNE_QUELLE {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_WP_FREI_OHNE_QUELLE", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_WP_HEIZLAGE {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_WP_HEIZLAGE", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_WP_HILFSSTROM_UNGUELTIG {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_WP_HILFSSTROM_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_WP_KENNLINIE_AUSSERHALB {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_WP_KENNLINIE_AUSSERHALB", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_WP_KENNLINIE_IM_KATALOG {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_WP_KENNLINIE_IM_KATALOG", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_WP_KUEHLTRAEGER {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_WP_KUEHLTRAEGER", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_WP_NENNLEISTUNG_OHNE_KENNLINIE {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_WP_NENNLEISTUNG_OHNE_KENNLINIE", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_WP_OHNE_KENNLINIE {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_WP_OHNE_KENNLINIE", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_WP_PROJEKT_AUS {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_WP_PROJEKT_AUS", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_WP_QUELLSPEICHER {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_WP_QUELLSPEICHER", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_WP_VORLAUF_AUSGEWICHEN {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_WP_VORLAUF_AUSGEWICHEN", resourceCulture);
            }
        }
        
        public static string SIMENG_KAELTE_WP_VORLAUF_INTERPOLIERT {
            get {
                return ResourceManager.GetString("SIMENG_KAELTE_WP_VORLAUF_INTERPOLIERT", resourceCulture);
            }
        }
        
        public static string SIMENG_KALENDER_GEBAEUDE_FREMD {
            get {
                return ResourceManager.GetString("SIMENG_KALENDER_GEBAEUDE_FREMD", resourceCulture);
            }
        }
        
        public static string SIMENG_KALENDER_MONAT_OHNE_BETRIEB {
            get {
                return ResourceManager.GetString("SIMENG_KALENDER_MONAT_OHNE_BETRIEB", resourceCulture);
            }
        }
        
        public static string SIMENG_KALENDER_WOCHENENDE_UNBESTIMMT {
            get {
                return ResourceManager.GetString("SIMENG_KALENDER_WOCHENENDE_UNBESTIMMT", resourceCulture);
            }
        }
        
        public static string SIMENG_KEINE_KLIMAREGION {
            get {
                return ResourceManager.GetString("SIMENG_KEINE_KLIMAREGION", resourceCulture);
            }
        }
        
        public static string SIMENG_KEINE_KONFIGURATION {
            get {
                return ResourceManager.GetString("SIMENG_KEINE_KONFIGURATION", resourceCulture);
            }
        }
        
        public static string SIMENG_KESSEL_BEREITSCHAFT_ELEKTRO {
            get {
                return ResourceManager.GetString("SIMENG_KESSEL_BEREITSCHAFT_ELEKTRO", resourceCulture);
            }
        }
        
        public static string SIMENG_KESSEL_BEREITSCHAFT_GEDECKELT {
            get {
                return ResourceManager.GetString("SIMENG_KESSEL_BEREITSCHAFT_GEDECKELT", resourceCulture);
            }
        }
        
        public static string SIMENG_KESSEL_BEREITSCHAFT_HOCH {
            get {
                return ResourceManager.GetString("SIMENG_KESSEL_BEREITSCHAFT_HOCH", resourceCulture);
            }
        }
        
        public static string SIMENG_KESSEL_BEREITSCHAFT_STUNDEN {
            get {
                return ResourceManager.GetString("SIMENG_KESSEL_BEREITSCHAFT_STUNDEN", resourceCulture);
            }
        }
        
        public static string SIMENG_KESSEL_BOOSTER_KOPPLUNG {
            get {
                return ResourceManager.GetString("SIMENG_KESSEL_BOOSTER_KOPPLUNG", resourceCulture);
            }
        }
        
        public static string SIMENG_KESSEL_BRENNWERTKENNLINIE {
            get {
                return ResourceManager.GetString("SIMENG_KESSEL_BRENNWERTKENNLINIE", resourceCulture);
            }
        }
        
        public static string SIMENG_KESSEL_BRENNWERT_BETRIEB {
            get {
                return ResourceManager.GetString("SIMENG_KESSEL_BRENNWERT_BETRIEB", resourceCulture);
            }
        }
        
        public static string SIMENG_KESSEL_BRENNWERT_UEBER_TAUPUNKT {
            get {
                return ResourceManager.GetString("SIMENG_KESSEL_BRENNWERT_UEBER_TAUPUNKT", resourceCulture);
            }
        }
        
        public static string SIMENG_KESSEL_BRENNWERT_VORWAERMER {
            get {
                return ResourceManager.GetString("SIMENG_KESSEL_BRENNWERT_VORWAERMER", resourceCulture);
            }
        }
        
        public static string SIMENG_KESSEL_HEIZGRENZE {
            get {
                return ResourceManager.GetString("SIMENG_KESSEL_HEIZGRENZE", resourceCulture);
            }
        }
        
        public static string SIMENG_KESSEL_KENNLINIE_GEPFLEGT {
            get {
                return ResourceManager.GetString("SIMENG_KESSEL_KENNLINIE_GEPFLEGT", resourceCulture);
            }
        }
        
        public static string SIMENG_KESSEL_KENNLINIE_VORGABE {
            get {
                return ResourceManager.GetString("SIMENG_KESSEL_KENNLINIE_VORGABE", resourceCulture);
            }
        }
        
        public static string SIMENG_KESSEL_MAX_UEBERSCHRITTEN {
            get {
                return ResourceManager.GetString("SIMENG_KESSEL_MAX_UEBERSCHRITTEN", resourceCulture);
            }
        }
        
        public static string SIMENG_KESSEL_NICHT_HINTERLEGT {
            get {
                return ResourceManager.GetString("SIMENG_KESSEL_NICHT_HINTERLEGT", resourceCulture);
            }
        }
        
        public static string SIMENG_KESSEL_QUELLKOPPLUNG_HINWEIS {
            get {
                return ResourceManager.GetString("SIMENG_KESSEL_QUELLKOPPLUNG_HINWEIS", resourceCulture);
            }
        }
        
        public static string SIMENG_KESSEL_RUECKLAUF_SPEICHER {
            get {
                return ResourceManager.GetString("SIMENG_KESSEL_RUECKLAUF_SPEICHER", resourceCulture);
            }
        }
        
        public static string SIMENG_KESSEL_RUECKLAUF_UNTERSTE_SCHICHT {
            get {
                return ResourceManager.GetString("SIMENG_KESSEL_RUECKLAUF_UNTERSTE_SCHICHT", resourceCulture);
            }
        }
        
        public static string SIMENG_KESSEL_TAKTEN_BETRIEB {
            get {
                return ResourceManager.GetString("SIMENG_KESSEL_TAKTEN_BETRIEB", resourceCulture);
            }
        }
        
        public static string SIMENG_KESSEL_TAKTWERTE {
            get {
                return ResourceManager.GetString("SIMENG_KESSEL_TAKTWERTE", resourceCulture);
            }
        }
        
        public static string SIMENG_KLASSENSET_ROLLE {
            get {
                return ResourceManager.GetString("SIMENG_KLASSENSET_ROLLE", resourceCulture);
            }
        }
        
        public static string SIMENG_KNAPPHEIT_UNGUELTIG {
            get {
                return ResourceManager.GetString("SIMENG_KNAPPHEIT_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string SIMENG_KOND_FAHRPLAN_ABGELEHNT {
            get {
                return ResourceManager.GetString("SIMENG_KOND_FAHRPLAN_ABGELEHNT", resourceCulture);
            }
        }
        
        public static string SIMENG_KOND_KALENDER_UNGUELTIG {
            get {
                return ResourceManager.GetString("SIMENG_KOND_KALENDER_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string SIMENG_KOND_KUEHL_NACHT {
            get {
                return ResourceManager.GetString("SIMENG_KOND_KUEHL_NACHT", resourceCulture);
            }
        }
        
        public static string SIMENG_KOND_KUEHL_UNTER_HEIZ {
            get {
                return ResourceManager.GetString("SIMENG_KOND_KUEHL_UNTER_HEIZ", resourceCulture);
            }
        }
        
        public static string SIMENG_KOND_NACHTKUEHL_ABSTAND {
            get {
                return ResourceManager.GetString("SIMENG_KOND_NACHTKUEHL_ABSTAND", resourceCulture);
            }
        }
        
        public static string SIMENG_KOND_NACHTKUEHL_OHNE_TAG {
            get {
                return ResourceManager.GetString("SIMENG_KOND_NACHTKUEHL_OHNE_TAG", resourceCulture);
            }
        }
        
        public static string SIMENG_KOND_NACHTKUEHL_STUNDEN {
            get {
                return ResourceManager.GetString("SIMENG_KOND_NACHTKUEHL_STUNDEN", resourceCulture);
            }
        }
        
        public static string SIMENG_KOND_NUTZUNG_LEER {
            get {
                return ResourceManager.GetString("SIMENG_KOND_NUTZUNG_LEER", resourceCulture);
            }
        }
        
        public static string SIMENG_KOND_OHNE_HEIZUNG {
            get {
                return ResourceManager.GetString("SIMENG_KOND_OHNE_HEIZUNG", resourceCulture);
            }
        }
        
        public static string SIMENG_KOND_START_AUS {
            get {
                return ResourceManager.GetString("SIMENG_KOND_START_AUS", resourceCulture);
            }
        }
        
        public static string SIMENG_KOND_UNTERTEMPERATUR {
            get {
                return ResourceManager.GetString("SIMENG_KOND_UNTERTEMPERATUR", resourceCulture);
            }
        }
        
        public static string SIMENG_KU3_ZONEN_GLEICHZEITIG {
            get {
                return ResourceManager.GetString("SIMENG_KU3_ZONEN_GLEICHZEITIG", resourceCulture);
            }
        }
        
        public static string SIMENG_KUEHLSOLLWERT_UNTER_HEIZSOLLWERT {
            get {
                return ResourceManager.GetString("SIMENG_KUEHLSOLLWERT_UNTER_HEIZSOLLWERT", resourceCulture);
            }
        }
        
        public static string SIMENG_LADEORDNUNG_ART_NICHT_IN_SPEICHERSTUFE {
            get {
                return ResourceManager.GetString("SIMENG_LADEORDNUNG_ART_NICHT_IN_SPEICHERSTUFE", resourceCulture);
            }
        }
        
        public static string SIMENG_LADEPRIO_VORBELEGUNG_NACHGEZOGEN {
            get {
                return ResourceManager.GetString("SIMENG_LADEPRIO_VORBELEGUNG_NACHGEZOGEN", resourceCulture);
            }
        }
        
        public static string SIMENG_LISTE_FEHLER {
            get {
                return ResourceManager.GetString("SIMENG_LISTE_FEHLER", resourceCulture);
            }
        }
        
        public static string SIMENG_LISTE_HINWEIS {
            get {
                return ResourceManager.GetString("SIMENG_LISTE_HINWEIS", resourceCulture);
            }
        }
        
        public static string SIMENG_LISTE_WARNUNG {
            get {
                return ResourceManager.GetString("SIMENG_LISTE_WARNUNG", resourceCulture);
            }
        }
        
        public static string SIMENG_NACHRANG_SOLAR_VORGABE {
            get {
                return ResourceManager.GetString("SIMENG_NACHRANG_SOLAR_VORGABE", resourceCulture);
            }
        }
        
        public static string SIMENG_NACHTZEIT_BEREICH {
            get {
                return ResourceManager.GetString("SIMENG_NACHTZEIT_BEREICH", resourceCulture);
            }
        }
        
        public static string SIMENG_NACHTZEIT_GLEICH {
            get {
                return ResourceManager.GetString("SIMENG_NACHTZEIT_GLEICH", resourceCulture);
            }
        }
        
        public static string SIMENG_NACHTZEIT_NUR_EINE {
            get {
                return ResourceManager.GetString("SIMENG_NACHTZEIT_NUR_EINE", resourceCulture);
            }
        }
        
        public static string SIMENG_NETZVERLUSTE_JE_KANAL {
            get {
                return ResourceManager.GetString("SIMENG_NETZVERLUSTE_JE_KANAL", resourceCulture);
            }
        }
        
        public static string SIMENG_NETZVERLUSTE_UEBER_100 {
            get {
                return ResourceManager.GetString("SIMENG_NETZVERLUSTE_UEBER_100", resourceCulture);
            }
        }
        
        public static string SIMENG_PENDELSPEICHER_ENTLADEORDNUNG {
            get {
                return ResourceManager.GetString("SIMENG_PENDELSPEICHER_ENTLADEORDNUNG", resourceCulture);
            }
        }
        
        public static string SIMENG_PENDELSPEICHER_NICHT_LESBAR {
            get {
                return ResourceManager.GetString("SIMENG_PENDELSPEICHER_NICHT_LESBAR", resourceCulture);
            }
        }
        
        public static string SIMENG_PENDELSPEICHER_ZEILE_FEHLT {
            get {
                return ResourceManager.GetString("SIMENG_PENDELSPEICHER_ZEILE_FEHLT", resourceCulture);
            }
        }
        
        public static string SIMENG_PRAEFIX_BRAUCHWASSER {
            get {
                return ResourceManager.GetString("SIMENG_PRAEFIX_BRAUCHWASSER", resourceCulture);
            }
        }
        
        public static string SIMENG_PRAEFIX_HEIZKESSEL {
            get {
                return ResourceManager.GetString("SIMENG_PRAEFIX_HEIZKESSEL", resourceCulture);
            }
        }
        
        public static string SIMENG_PRAEFIX_KAELTE {
            get {
                return ResourceManager.GetString("SIMENG_PRAEFIX_KAELTE", resourceCulture);
            }
        }
        
        public static string SIMENG_PRAEFIX_PROZESSWAERME {
            get {
                return ResourceManager.GetString("SIMENG_PRAEFIX_PROZESSWAERME", resourceCulture);
            }
        }
        
        public static string SIMENG_PRAEFIX_STROMBEDARF {
            get {
                return ResourceManager.GetString("SIMENG_PRAEFIX_STROMBEDARF", resourceCulture);
            }
        }
        
        public static string SIMENG_PRAEFIX_WAERMEPUMPE {
            get {
                return ResourceManager.GetString("SIMENG_PRAEFIX_WAERMEPUMPE", resourceCulture);
            }
        }
        
        public static string SIMENG_PROFIL_MONATSSUMME_NULL {
            get {
                return ResourceManager.GetString("SIMENG_PROFIL_MONATSSUMME_NULL", resourceCulture);
            }
        }
        
        public static string SIMENG_PROFIL_WOCHENPROFIL_NULL {
            get {
                return ResourceManager.GetString("SIMENG_PROFIL_WOCHENPROFIL_NULL", resourceCulture);
            }
        }
        
        public static string SIMENG_PROZESSWAERME_KOPF_FEHLT {
            get {
                return ResourceManager.GetString("SIMENG_PROZESSWAERME_KOPF_FEHLT", resourceCulture);
            }
        }
        
        public static string SIMENG_PROZESSWAERME_TYPPROFIL_FEHLT {
            get {
                return ResourceManager.GetString("SIMENG_PROZESSWAERME_TYPPROFIL_FEHLT", resourceCulture);
            }
        }
        
        public static string SIMENG_PROZESSWAERME_TYP_UNDEFINIERT {
            get {
                return ResourceManager.GetString("SIMENG_PROZESSWAERME_TYP_UNDEFINIERT", resourceCulture);
            }
        }
        
        public static string SIMENG_PROZESS_KESSEL_RUECKLAUF {
            get {
                return ResourceManager.GetString("SIMENG_PROZESS_KESSEL_RUECKLAUF", resourceCulture);
            }
        }
        
        public static string SIMENG_PROZESS_NICHT_ERREICHT {
            get {
                return ResourceManager.GetString("SIMENG_PROZESS_NICHT_ERREICHT", resourceCulture);
            }
        }
        
        public static string SIMENG_PROZESS_PUFFER_GESPERRT {
            get {
                return ResourceManager.GetString("SIMENG_PROZESS_PUFFER_GESPERRT", resourceCulture);
            }
        }
        
        public static string SIMENG_PROZESS_PUFFER_ZONE {
            get {
                return ResourceManager.GetString("SIMENG_PROZESS_PUFFER_ZONE", resourceCulture);
            }
        }
        
        public static string SIMENG_PROZESS_TEMPERATURNIVEAU {
            get {
                return ResourceManager.GetString("SIMENG_PROZESS_TEMPERATURNIVEAU", resourceCulture);
            }
        }
        
        public static string SIMENG_PROZESS_WP_KENNLINIE {
            get {
                return ResourceManager.GetString("SIMENG_PROZESS_WP_KENNLINIE", resourceCulture);
            }
        }
        
        public static string SIMENG_PROZESS_WP_NICHT_ERREICHT {
            get {
                return ResourceManager.GetString("SIMENG_PROZESS_WP_NICHT_ERREICHT", resourceCulture);
            }
        }
        
        public static string SIMENG_PROZESS_WP_QUELLE {
            get {
                return ResourceManager.GetString("SIMENG_PROZESS_WP_QUELLE", resourceCulture);
            }
        }
        
        public static string SIMENG_PSP_ANTEILE_ABGELEHNT {
            get {
                return ResourceManager.GetString("SIMENG_PSP_ANTEILE_ABGELEHNT", resourceCulture);
            }
        }
        
        public static string SIMENG_PSP_BEREITSCHAFT_TEMPERATUR {
            get {
                return ResourceManager.GetString("SIMENG_PSP_BEREITSCHAFT_TEMPERATUR", resourceCulture);
            }
        }
        
        public static string SIMENG_PSP_FWM {
            get {
                return ResourceManager.GetString("SIMENG_PSP_FWM", resourceCulture);
            }
        }
        
        public static string SIMENG_PSP_FWM_OHNE_BRAUCHWASSER {
            get {
                return ResourceManager.GetString("SIMENG_PSP_FWM_OHNE_BRAUCHWASSER", resourceCulture);
            }
        }
        
        public static string SIMENG_PSP_FWM_STUNDEN {
            get {
                return ResourceManager.GetString("SIMENG_PSP_FWM_STUNDEN", resourceCulture);
            }
        }
        
        public static string SIMENG_QUELLE_CSV_UNBRAUCHBAR {
            get {
                return ResourceManager.GetString("SIMENG_QUELLE_CSV_UNBRAUCHBAR", resourceCulture);
            }
        }
        
        public static string SIMENG_QUELLPROFIL_EINHEIT_KW {
            get {
                return ResourceManager.GetString("SIMENG_QUELLPROFIL_EINHEIT_KW", resourceCulture);
            }
        }
        
        public static string SIMENG_QUELLPROFIL_UNLESBAR {
            get {
                return ResourceManager.GetString("SIMENG_QUELLPROFIL_UNLESBAR", resourceCulture);
            }
        }
        
        public static string SIMENG_SCHICHT_INVARIANTE {
            get {
                return ResourceManager.GetString("SIMENG_SCHICHT_INVARIANTE", resourceCulture);
            }
        }
        
        public static string SIMENG_SENKENLISTE_LEER {
            get {
                return ResourceManager.GetString("SIMENG_SENKENLISTE_LEER", resourceCulture);
            }
        }
        
        public static string SIMENG_SENKENZEILE_OHNE_PUFFER {
            get {
                return ResourceManager.GetString("SIMENG_SENKENZEILE_OHNE_PUFFER", resourceCulture);
            }
        }
        
        public static string SIMENG_SENKE_KAELTEZIEL_ALTSPALTE {
            get {
                return ResourceManager.GetString("SIMENG_SENKE_KAELTEZIEL_ALTSPALTE", resourceCulture);
            }
        }
        
        public static string SIMENG_SENKE_OHNE_LADEAUFTRAG_NACHRANG {
            get {
                return ResourceManager.GetString("SIMENG_SENKE_OHNE_LADEAUFTRAG_NACHRANG", resourceCulture);
            }
        }
        
        public static string SIMENG_SENKE_OHNE_LADEAUFTRAG_RANG {
            get {
                return ResourceManager.GetString("SIMENG_SENKE_OHNE_LADEAUFTRAG_RANG", resourceCulture);
            }
        }
        
        public static string SIMENG_SENKE_OHNE_LADEAUFTRAG_RANG1 {
            get {
                return ResourceManager.GetString("SIMENG_SENKE_OHNE_LADEAUFTRAG_RANG1", resourceCulture);
            }
        }
        
        public static string SIMENG_SIMULATION_ABGEBROCHEN {
            get {
                return ResourceManager.GetString("SIMENG_SIMULATION_ABGEBROCHEN", resourceCulture);
            }
        }
        
        public static string SIMENG_SPEICHERN_DES_ERGEBNISSES {
            get {
                return ResourceManager.GetString("SIMENG_SPEICHERN_DES_ERGEBNISSES", resourceCulture);
            }
        }
        
        public static string SIMENG_SPEICHER_AGGREGATION {
            get {
                return ResourceManager.GetString("SIMENG_SPEICHER_AGGREGATION", resourceCulture);
            }
        }
        
        public static string SIMENG_SPEICHER_AKTIVE_OHNE_ANLAGE {
            get {
                return ResourceManager.GetString("SIMENG_SPEICHER_AKTIVE_OHNE_ANLAGE", resourceCulture);
            }
        }
        
        public static string SIMENG_SPEICHER_BERECHNUNGSART {
            get {
                return ResourceManager.GetString("SIMENG_SPEICHER_BERECHNUNGSART", resourceCulture);
            }
        }
        
        public static string SIMENG_SPEICHER_FEHLGESCHLAGEN {
            get {
                return ResourceManager.GetString("SIMENG_SPEICHER_FEHLGESCHLAGEN", resourceCulture);
            }
        }
        
        public static string SIMENG_SPEICHER_KEIN_SPEICHER {
            get {
                return ResourceManager.GetString("SIMENG_SPEICHER_KEIN_SPEICHER", resourceCulture);
            }
        }
        
        public static string SIMENG_SPEICHER_OHNE_ERZEUGUNG {
            get {
                return ResourceManager.GetString("SIMENG_SPEICHER_OHNE_ERZEUGUNG", resourceCulture);
            }
        }
        
        public static string SIMENG_SPEICHER_OHNE_KAPAZITAET {
            get {
                return ResourceManager.GetString("SIMENG_SPEICHER_OHNE_KAPAZITAET", resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591
