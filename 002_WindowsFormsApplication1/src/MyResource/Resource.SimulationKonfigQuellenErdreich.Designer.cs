namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {
        
        public static string SIMKONF_LBL_KUEHLBETRIEB {
            get {
                return ResourceManager.GetString("SIMKONF_LBL_KUEHLBETRIEB", resourceCulture);
            }
        }
        
        public static string SIMKONF_LBL_NV_BRAUCHWASSER {
            get {
                return ResourceManager.GetString("SIMKONF_LBL_NV_BRAUCHWASSER", resourceCulture);
            }
        }
        
        public static string SIMKONF_LBL_NV_EINHEIT {
            get {
                return ResourceManager.GetString("SIMKONF_LBL_NV_EINHEIT", resourceCulture);
            }
        }
        
        public static string SIMKONF_LBL_NV_HEIZUNG {
            get {
                return ResourceManager.GetString("SIMKONF_LBL_NV_HEIZUNG", resourceCulture);
            }
        }
        
        public static string SIMKONF_LBL_NV_PROZESS {
            get {
                return ResourceManager.GetString("SIMKONF_LBL_NV_PROZESS", resourceCulture);
            }
        }
        
        public static string SIMKONF_LBL_ZIRK_LAUFZEIT {
            get {
                return ResourceManager.GetString("SIMKONF_LBL_ZIRK_LAUFZEIT", resourceCulture);
            }
        }
        
        public static string SIMKONF_LBL_ZIRK_LEISTUNG {
            get {
                return ResourceManager.GetString("SIMKONF_LBL_ZIRK_LEISTUNG", resourceCulture);
            }
        }
        
        public static string SIMKONF_MSG_ANLAGENKOPPLUNG_FEHLER {
            get {
                return ResourceManager.GetString("SIMKONF_MSG_ANLAGENKOPPLUNG_FEHLER", resourceCulture);
            }
        }
        
        public static string SIMKONF_MSG_KESSEL_HEIZGRENZE_BEREICH {
            get {
                return ResourceManager.GetString("SIMKONF_MSG_KESSEL_HEIZGRENZE_BEREICH", resourceCulture);
            }
        }
        
        public static string SIMKONF_MSG_KUEHLBETRIEB_FEHLER {
            get {
                return ResourceManager.GetString("SIMKONF_MSG_KUEHLBETRIEB_FEHLER", resourceCulture);
            }
        }
        
        public static string SIMKONF_MSG_NV_KANAL_FEHLER {
            get {
                return ResourceManager.GetString("SIMKONF_MSG_NV_KANAL_FEHLER", resourceCulture);
            }
        }
        
        public static string SIMKONF_MSG_WP_KONFIG_FEHLER {
            get {
                return ResourceManager.GetString("SIMKONF_MSG_WP_KONFIG_FEHLER", resourceCulture);
            }
        }
        
        public static string SIMKONF_MSG_WP_OHNE_ANLAGE {
            get {
                return ResourceManager.GetString("SIMKONF_MSG_WP_OHNE_ANLAGE", resourceCulture);
            }
        }
        
        public static string SIMKONF_NETZ_FLOTTE {
            get {
                return ResourceManager.GetString("SIMKONF_NETZ_FLOTTE", resourceCulture);
            }
        }
        
        public static string SIMKONF_NETZ_FLOTTE_HRL {
            get {
                return ResourceManager.GetString("SIMKONF_NETZ_FLOTTE_HRL", resourceCulture);
            }
        }
        
        public static string SIMKONF_NETZ_FLOTTE_KEINE {
            get {
                return ResourceManager.GetString("SIMKONF_NETZ_FLOTTE_KEINE", resourceCulture);
            }
        }
        
        public static string SIMKONF_NETZ_KAELTE_NICHT {
            get {
                return ResourceManager.GetString("SIMKONF_NETZ_KAELTE_NICHT", resourceCulture);
            }
        }
        
        public static string SIMKONF_PE_GRP_REGELUNG {
            get {
                return ResourceManager.GetString("SIMKONF_PE_GRP_REGELUNG", resourceCulture);
            }
        }
        
        public static string SIMKONF_PE_GRP_STROM {
            get {
                return ResourceManager.GetString("SIMKONF_PE_GRP_STROM", resourceCulture);
            }
        }
        
        public static string SIMKONF_PE_GRP_WAERME {
            get {
                return ResourceManager.GetString("SIMKONF_PE_GRP_WAERME", resourceCulture);
            }
        }
        
        public static string SIMKONF_PE_HILFE_BRAUCHWASSER {
            get {
                return ResourceManager.GetString("SIMKONF_PE_HILFE_BRAUCHWASSER", resourceCulture);
            }
        }
        
        public static string SIMKONF_PE_HILFE_REGELUNG {
            get {
                return ResourceManager.GetString("SIMKONF_PE_HILFE_REGELUNG", resourceCulture);
            }
        }
        
        public static string SIMKONF_PE_HILFE_STROM {
            get {
                return ResourceManager.GetString("SIMKONF_PE_HILFE_STROM", resourceCulture);
            }
        }
        
        public static string SIMKONF_PE_HILFE_WAERME {
            get {
                return ResourceManager.GetString("SIMKONF_PE_HILFE_WAERME", resourceCulture);
            }
        }
        
        public static string SIMKONF_PE_NV_ANSATZ {
            get {
                return ResourceManager.GetString("SIMKONF_PE_NV_ANSATZ", resourceCulture);
            }
        }
        
        public static string SIMKONF_PE_NV_EIN_WERT {
            get {
                return ResourceManager.GetString("SIMKONF_PE_NV_EIN_WERT", resourceCulture);
            }
        }
        
        public static string SIMKONF_PE_NV_JE_KANAL {
            get {
                return ResourceManager.GetString("SIMKONF_PE_NV_JE_KANAL", resourceCulture);
            }
        }
        
        public static string SIMKONF_PE_NV_LEEREN_FRAGE {
            get {
                return ResourceManager.GetString("SIMKONF_PE_NV_LEEREN_FRAGE", resourceCulture);
            }
        }
        
        public static string SIMKONF_PE_NV_LEEREN_JA {
            get {
                return ResourceManager.GetString("SIMKONF_PE_NV_LEEREN_JA", resourceCulture);
            }
        }
        
        public static string SIMKONF_PE_NV_LEEREN_NEIN {
            get {
                return ResourceManager.GetString("SIMKONF_PE_NV_LEEREN_NEIN", resourceCulture);
            }
        }
        
        public static string SIMKONF_PE_NV_LEEREN_TITEL {
            get {
                return ResourceManager.GetString("SIMKONF_PE_NV_LEEREN_TITEL", resourceCulture);
            }
        }
        
        public static string SIMKONF_PE_WIRKT_BRAUCHWASSER {
            get {
                return ResourceManager.GetString("SIMKONF_PE_WIRKT_BRAUCHWASSER", resourceCulture);
            }
        }
        
        public static string SIMKONF_PE_WIRKT_GEBAEUDE {
            get {
                return ResourceManager.GetString("SIMKONF_PE_WIRKT_GEBAEUDE", resourceCulture);
            }
        }
        
        public static string SIMKONF_PE_WIRKT_PV {
            get {
                return ResourceManager.GetString("SIMKONF_PE_WIRKT_PV", resourceCulture);
            }
        }
        
        public static string SIMKONF_PE_WIRKT_WAERME {
            get {
                return ResourceManager.GetString("SIMKONF_PE_WIRKT_WAERME", resourceCulture);
            }
        }
        
        public static string SIMKONF_PE_WIRKT_ZAPFPROFIL {
            get {
                return ResourceManager.GetString("SIMKONF_PE_WIRKT_ZAPFPROFIL", resourceCulture);
            }
        }
        
        public static string SIMKONF_PE_ZWECK_REGELUNG {
            get {
                return ResourceManager.GetString("SIMKONF_PE_ZWECK_REGELUNG", resourceCulture);
            }
        }
        
        public static string SIMKONF_PE_ZWECK_STROM {
            get {
                return ResourceManager.GetString("SIMKONF_PE_ZWECK_STROM", resourceCulture);
            }
        }
        
        public static string SIMKONF_PE_ZWECK_WAERME {
            get {
                return ResourceManager.GetString("SIMKONF_PE_ZWECK_WAERME", resourceCulture);
            }
        }
        
        public static string SIMKONF_PROJEKT_SOFORT {
            get {
                return ResourceManager.GetString("SIMKONF_PROJEKT_SOFORT", resourceCulture);
            }
        }
        
        public static string SIMKONF_SPEICHERN_ARIA {
            get {
                return ResourceManager.GetString("SIMKONF_SPEICHERN_ARIA", resourceCulture);
            }
        }
        
        public static string SIMKONF_SPEICHERN_ERKLAERUNG {
            get {
                return ResourceManager.GetString("SIMKONF_SPEICHERN_ERKLAERUNG", resourceCulture);
            }
        }
        
        public static string SIMKONF_TITEL_KONFIGURATION {
            get {
                return ResourceManager.GetString("SIMKONF_TITEL_KONFIGURATION", resourceCulture);
            }
        }
        
        public static string SIMKONF_WP_KURZ_BIVALENT_ALTERNATIV {
            get {
                return ResourceManager.GetString("SIMKONF_WP_KURZ_BIVALENT_ALTERNATIV", resourceCulture);
            }
        }
        
        public static string SIMKONF_WP_KURZ_BIVALENT_PARALLEL {
            get {
                return ResourceManager.GetString("SIMKONF_WP_KURZ_BIVALENT_PARALLEL", resourceCulture);
            }
        }
        
        public static string SIMKONF_WP_KURZ_BIVALENT_TEILPARALLEL {
            get {
                return ResourceManager.GetString("SIMKONF_WP_KURZ_BIVALENT_TEILPARALLEL", resourceCulture);
            }
        }
        
        public static string SIMKONF_WP_KURZ_BZ_IMMER {
            get {
                return ResourceManager.GetString("SIMKONF_WP_KURZ_BZ_IMMER", resourceCulture);
            }
        }
        
        public static string SIMKONF_WP_KURZ_HEIZSTAB {
            get {
                return ResourceManager.GetString("SIMKONF_WP_KURZ_HEIZSTAB", resourceCulture);
            }
        }
        
        public static string SIMKONF_WP_KURZ_MONOVALENT {
            get {
                return ResourceManager.GetString("SIMKONF_WP_KURZ_MONOVALENT", resourceCulture);
            }
        }
        
        public static string SIMKONF_WP_KURZ_TITEL {
            get {
                return ResourceManager.GetString("SIMKONF_WP_KURZ_TITEL", resourceCulture);
            }
        }
        
        public static string SIMKONF_WP_KURZ_VORWAERM {
            get {
                return ResourceManager.GetString("SIMKONF_WP_KURZ_VORWAERM", resourceCulture);
            }
        }
        
        public static string SIMKONF_WP_KURZ_WARNCHIP {
            get {
                return ResourceManager.GetString("SIMKONF_WP_KURZ_WARNCHIP", resourceCulture);
            }
        }
        
        public static string SIMKONF_WP_KURZ_WARNCHIP_TIP {
            get {
                return ResourceManager.GetString("SIMKONF_WP_KURZ_WARNCHIP_TIP", resourceCulture);
            }
        }
        
        public static string SIMQ_ANLAGE_ERSATZNAME {
            get {
                return ResourceManager.GetString("SIMQ_ANLAGE_ERSATZNAME", resourceCulture);
            }
        }
        
        public static string SIMQ_BODENTYP_GNEIS {
            get {
                return ResourceManager.GetString("SIMQ_BODENTYP_GNEIS", resourceCulture);
            }
        }
        
        public static string SIMQ_BODENTYP_GRANIT {
            get {
                return ResourceManager.GetString("SIMQ_BODENTYP_GRANIT", resourceCulture);
            }
        }
        
        public static string SIMQ_BODENTYP_KALKSTEIN {
            get {
                return ResourceManager.GetString("SIMQ_BODENTYP_KALKSTEIN", resourceCulture);
            }
        }
        
        public static string SIMQ_BODENTYP_KIES_NASS {
            get {
                return ResourceManager.GetString("SIMQ_BODENTYP_KIES_NASS", resourceCulture);
            }
        }
        
        public static string SIMQ_BODENTYP_KIES_TROCKEN {
            get {
                return ResourceManager.GetString("SIMQ_BODENTYP_KIES_TROCKEN", resourceCulture);
            }
        }
        
        public static string SIMQ_BODENTYP_MERGEL_LEHM {
            get {
                return ResourceManager.GetString("SIMQ_BODENTYP_MERGEL_LEHM", resourceCulture);
            }
        }
        
        public static string SIMQ_BODENTYP_SANDSTEIN {
            get {
                return ResourceManager.GetString("SIMQ_BODENTYP_SANDSTEIN", resourceCulture);
            }
        }
        
        public static string SIMQ_BODENTYP_SAND_FEUCHT {
            get {
                return ResourceManager.GetString("SIMQ_BODENTYP_SAND_FEUCHT", resourceCulture);
            }
        }
        
        public static string SIMQ_BODENTYP_SAND_NASS {
            get {
                return ResourceManager.GetString("SIMQ_BODENTYP_SAND_NASS", resourceCulture);
            }
        }
        
        public static string SIMQ_BODENTYP_SAND_TROCKEN {
            get {
                return ResourceManager.GetString("SIMQ_BODENTYP_SAND_TROCKEN", resourceCulture);
            }
        }
        
        public static string SIMQ_BODENTYP_TONSTEIN {
            get {
                return ResourceManager.GetString("SIMQ_BODENTYP_TONSTEIN", resourceCulture);
            }
        }
        
        public static string SIMQ_BODENTYP_TON_NASS {
            get {
                return ResourceManager.GetString("SIMQ_BODENTYP_TON_NASS", resourceCulture);
            }
        }
        
        public static string SIMQ_BODENTYP_TON_TROCKEN {
            get {
                return ResourceManager.GetString("SIMQ_BODENTYP_TON_TROCKEN", resourceCulture);
            }
        }
        
        public static string SIMQ_CSV_DATEIDIALOG_TITEL {
            get {
                return ResourceManager.GetString("SIMQ_CSV_DATEIDIALOG_TITEL", resourceCulture);
            }
        }
        
        public static string SIMQ_CSV_DATEIFILTER {
            get {
                return ResourceManager.GetString("SIMQ_CSV_DATEIFILTER", resourceCulture);
            }
        }
        
        public static string SIMQ_CSV_FEHLER {
            get {
                return ResourceManager.GetString("SIMQ_CSV_FEHLER", resourceCulture);
            }
        }
        
        public static string SIMQ_CSV_FEHLER_TITEL {
            get {
                return ResourceManager.GetString("SIMQ_CSV_FEHLER_TITEL", resourceCulture);
            }
        }
        
        public static string SIMQ_CSV_FORMAT_HINWEIS {
            get {
                return ResourceManager.GetString("SIMQ_CSV_FORMAT_HINWEIS", resourceCulture);
            }
        }
        
        public static string SIMQ_CSV_FRAGE_DATEI {
            get {
                return ResourceManager.GetString("SIMQ_CSV_FRAGE_DATEI", resourceCulture);
            }
        }
        
        public static string SIMQ_CSV_TITEL {
            get {
                return ResourceManager.GetString("SIMQ_CSV_TITEL", resourceCulture);
            }
        }
        
        public static string SIMQ_ENTZUG_ANTEILIG_GESCHAETZT {
            get {
                return ResourceManager.GetString("SIMQ_ENTZUG_ANTEILIG_GESCHAETZT", resourceCulture);
            }
        }
        
        public static string SIMQ_ENTZUG_NICHT_JE_MODUL_TRENNBAR {
            get {
                return ResourceManager.GetString("SIMQ_ENTZUG_NICHT_JE_MODUL_TRENNBAR", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDKOLLEKTOR_ANZEIGE {
            get {
                return ResourceManager.GetString("SIMQ_ERDKOLLEKTOR_ANZEIGE", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_AENDERUNG_HINWEIS {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_AENDERUNG_HINWEIS", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_ANORDNUNG_QUADRATISCH {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_ANORDNUNG_QUADRATISCH", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_ANORDNUNG_REIHE {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_ANORDNUNG_REIHE", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_ANZAHL_SONDEN {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_ANZAHL_SONDEN", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_BETRACHTUNGSJAHR {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_BETRACHTUNGSJAHR", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_BILD_PLATZHALTER {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_BILD_PLATZHALTER", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_BODENKENNWERTE {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_BODENKENNWERTE", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_BODENTYP {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_BODENTYP", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_BODENTYP_HINWEIS {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_BODENTYP_HINWEIS", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_BOHRLOCHDURCHMESSER {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_BOHRLOCHDURCHMESSER", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_BOHRLOCHWIDERSTAND {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_BOHRLOCHWIDERSTAND", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_BTN_SIMULATION {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_BTN_SIMULATION", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_ENTZUG_KURZTEXT {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_ENTZUG_KURZTEXT", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_FLAECHE {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_FLAECHE", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_GB_PRUEFUNG {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_GB_PRUEFUNG", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_GB_QUELLSYSTEM {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_GB_QUELLSYSTEM", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_GB_STANDORT {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_GB_STANDORT", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_GB_VORSCHAU {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_GB_VORSCHAU", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_HINWEIS_FESTGESTEIN {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_HINWEIS_FESTGESTEIN", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_HINWEIS_KOLLEKTOR_LAUF {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_HINWEIS_KOLLEKTOR_LAUF", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_HINWEIS_SONDE_KONSTANT {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_HINWEIS_SONDE_KONSTANT", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_HINWEIS_VORBEHALT {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_HINWEIS_VORBEHALT", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_KEINE_PRUEFUNG {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_KEINE_PRUEFUNG", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_KENNWERTE_LAUF {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_KENNWERTE_LAUF", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_KLIMAZONE {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_KLIMAZONE", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_KLIMAZONE_HINWEIS {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_KLIMAZONE_HINWEIS", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_KOPFUEBERDECKUNG {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_KOPFUEBERDECKUNG", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_KURZTEXT_KOPF {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_KURZTEXT_KOPF", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_LAENGE_SONDE {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_LAENGE_SONDE", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_LAUF_KENNWERTE_ZEILE {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_LAUF_KENNWERTE_ZEILE", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_LAUF_ZEITPUNKT {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_LAUF_ZEITPUNKT", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_MSG_ANZAHL_MIN {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_MSG_ANZAHL_MIN", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_MSG_FLAECHE {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_MSG_FLAECHE", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_MSG_LAENGE_NULL {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_MSG_LAENGE_NULL", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_MSG_SIM_FEHLER {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_MSG_SIM_FEHLER", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_MSG_SIM_OHNE_ERGEBNIS {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_MSG_SIM_OHNE_ERGEBNIS", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_MSG_SIM_OHNE_PROJEKT {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_MSG_SIM_OHNE_PROJEKT", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_MSG_SONDENFELD {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_MSG_SONDENFELD", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_MSG_SPREIZUNG {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_MSG_SPREIZUNG", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_MSG_TIEFE_MAX {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_MSG_TIEFE_MAX", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_MSG_TIEFE_NULL {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_MSG_TIEFE_NULL", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_MSG_ZAHL_KOLLEKTOR {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_MSG_ZAHL_KOLLEKTOR", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_MSG_ZAHL_SONDE {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_MSG_ZAHL_SONDE", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_OHNE_KLIMADATEN {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_OHNE_KLIMADATEN", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_PRUEFUNG_KEIN_LAUF {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_PRUEFUNG_KEIN_LAUF", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_RB_KOLLEKTOR {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_RB_KOLLEKTOR", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_RB_KOLLEKTOR_WAHL {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_RB_KOLLEKTOR_WAHL", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_RB_SONDE {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_RB_SONDE", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_RB_SONDE_WAHL {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_RB_SONDE_WAHL", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_SIM_LAEUFT {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_SIM_LAEUFT", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_SONDENABSTAND {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_SONDENABSTAND", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_SONDENANORDNUNG {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_SONDENANORDNUNG", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_SONDENFELD_HINWEIS {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_SONDENFELD_HINWEIS", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_SPEICHERLADUNG {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_SPEICHERLADUNG", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_SPREIZUNG {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_SPREIZUNG", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_SPREIZUNG_HINWEIS {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_SPREIZUNG_HINWEIS", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_STAND_LAUF {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_STAND_LAUF", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_TITEL {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_TITEL", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_TITEL_MIT_WP {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_TITEL_MIT_WP", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_UNWIRKSAM_LUFT_WASSER {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_UNWIRKSAM_LUFT_WASSER", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_VERLEGETIEFE {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_VERLEGETIEFE", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_VORGABE {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_VORGABE", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_VORPRUEFUNG_FEHLT {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_VORPRUEFUNG_FEHLT", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_VORPRUEFUNG_FEHLT_NORMPUNKT {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_VORPRUEFUNG_FEHLT_NORMPUNKT", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_VORPRUEFUNG_FEHLT_WP {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_VORPRUEFUNG_FEHLT_WP", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_VORPRUEFUNG_FEHLT_ZONE {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_VORPRUEFUNG_FEHLT_ZONE", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_VORPRUEFUNG_KOPF {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_VORPRUEFUNG_KOPF", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_VORPRUEFUNG_MODUL {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_VORPRUEFUNG_MODUL", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_VORPRUEFUNG_SUMME {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_VORPRUEFUNG_SUMME", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_WIRKUNGSLOS {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_WIRKUNGSLOS", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDREICH_ZONE_NICHT_ZUGEORDNET {
            get {
                return ResourceManager.GetString("SIMQ_ERDREICH_ZONE_NICHT_ZUGEORDNET", resourceCulture);
            }
        }
        
        public static string SIMQ_ERDSONDE_ANZEIGE {
            get {
                return ResourceManager.GetString("SIMQ_ERDSONDE_ANZEIGE", resourceCulture);
            }
        }
        
        public static string SIMQ_FROSTTEXT {
            get {
                return ResourceManager.GetString("SIMQ_FROSTTEXT", resourceCulture);
            }
        }
        
        public static string SIMQ_FROST_NORMBASIS {
            get {
                return ResourceManager.GetString("SIMQ_FROST_NORMBASIS", resourceCulture);
            }
        }
        
        public static string SIMQ_INKL_SPEICHERLADUNG {
            get {
                return ResourceManager.GetString("SIMQ_INKL_SPEICHERLADUNG", resourceCulture);
            }
        }
        
        public static string SIMQ_KARTE_GEWAEHLT {
            get {
                return ResourceManager.GetString("SIMQ_KARTE_GEWAEHLT", resourceCulture);
            }
        }
    }
}
