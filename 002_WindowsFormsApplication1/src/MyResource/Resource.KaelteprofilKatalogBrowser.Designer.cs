namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {
        
        public static string KAT_ABGLEICH_OHNE_ZUORDNUNG {
            get {
                return ResourceManager.GetString("KAT_ABGLEICH_OHNE_ZUORDNUNG", resourceCulture);
            }
        }
        
        public static string KAT_ABGLEICH_STATUS {
            get {
                return ResourceManager.GetString("KAT_ABGLEICH_STATUS", resourceCulture);
            }
        }
        
        public static string KAT_ABGLEICH_ZEILE_ABWEICHUNG {
            get {
                return ResourceManager.GetString("KAT_ABGLEICH_ZEILE_ABWEICHUNG", resourceCulture);
            }
        }
        
        public static string KAT_ABGLEICH_ZEILE_FEHLT {
            get {
                return ResourceManager.GetString("KAT_ABGLEICH_ZEILE_FEHLT", resourceCulture);
            }
        }
        
        public static string KAT_MSG_KATALOGSATZ_GESPEICHERT {
            get {
                return ResourceManager.GetString("KAT_MSG_KATALOGSATZ_GESPEICHERT", resourceCulture);
            }
        }
        
        public static string KAT_MSG_SAMMEL_FEHLT {
            get {
                return ResourceManager.GetString("KAT_MSG_SAMMEL_FEHLT", resourceCulture);
            }
        }
        
        public static string KAT_MSG_SAMMEL_GESPEICHERT {
            get {
                return ResourceManager.GetString("KAT_MSG_SAMMEL_GESPEICHERT", resourceCulture);
            }
        }
        
        public static string KAT_MSG_SAMMEL_GESPERRT {
            get {
                return ResourceManager.GetString("KAT_MSG_SAMMEL_GESPERRT", resourceCulture);
            }
        }
        
        public static string KAT_MSG_SAMMEL_KEINE {
            get {
                return ResourceManager.GetString("KAT_MSG_SAMMEL_KEINE", resourceCulture);
            }
        }
        
        public static string KAT_MSG_SAMMEL_VERSTOSS {
            get {
                return ResourceManager.GetString("KAT_MSG_SAMMEL_VERSTOSS", resourceCulture);
            }
        }
        
        public static string KAUSW_LBL_ENERGIETRAEGER {
            get {
                return ResourceManager.GetString("KAUSW_LBL_ENERGIETRAEGER", resourceCulture);
            }
        }
        
        public static string KAUSW_LBL_VARIANTE {
            get {
                return ResourceManager.GetString("KAUSW_LBL_VARIANTE", resourceCulture);
            }
        }
        
        public static string KAUSW_MSG_NAME_FEHLT {
            get {
                return ResourceManager.GetString("KAUSW_MSG_NAME_FEHLT", resourceCulture);
            }
        }
        
        public static string KAUSW_MSG_TRAEGER_FEHLT {
            get {
                return ResourceManager.GetString("KAUSW_MSG_TRAEGER_FEHLT", resourceCulture);
            }
        }
        
        public static string KAUSW_TITEL {
            get {
                return ResourceManager.GetString("KAUSW_TITEL", resourceCulture);
            }
        }
        
        public static string KBP_ACHSE_LEISTUNG {
            get {
                return ResourceManager.GetString("KBP_ACHSE_LEISTUNG", resourceCulture);
            }
        }
        
        public static string KBP_ACHSE_RANG {
            get {
                return ResourceManager.GetString("KBP_ACHSE_RANG", resourceCulture);
            }
        }
        
        public static string KBP_ACHSE_WOCHENSTUNDE {
            get {
                return ResourceManager.GetString("KBP_ACHSE_WOCHENSTUNDE", resourceCulture);
            }
        }
        
        public static string KBP_ANSICHT_168 {
            get {
                return ResourceManager.GetString("KBP_ANSICHT_168", resourceCulture);
            }
        }
        
        public static string KBP_ANSICHT_DREI {
            get {
                return ResourceManager.GetString("KBP_ANSICHT_DREI", resourceCulture);
            }
        }
        
        public static string KBP_BTN_TAG_EINFUEGEN {
            get {
                return ResourceManager.GetString("KBP_BTN_TAG_EINFUEGEN", resourceCulture);
            }
        }
        
        public static string KBP_BTN_TAG_KOPIEREN {
            get {
                return ResourceManager.GetString("KBP_BTN_TAG_KOPIEREN", resourceCulture);
            }
        }
        
        public static string KBP_BTN_TYPTAG_ENTFERNEN {
            get {
                return ResourceManager.GetString("KBP_BTN_TYPTAG_ENTFERNEN", resourceCulture);
            }
        }
        
        public static string KBP_BTN_TYPTAG_NEU {
            get {
                return ResourceManager.GetString("KBP_BTN_TYPTAG_NEU", resourceCulture);
            }
        }
        
        public static string KBP_EINGABE_JAHR {
            get {
                return ResourceManager.GetString("KBP_EINGABE_JAHR", resourceCulture);
            }
        }
        
        public static string KBP_EINGABE_MONAT {
            get {
                return ResourceManager.GetString("KBP_EINGABE_MONAT", resourceCulture);
            }
        }
        
        public static string KBP_EINGABE_TYPTAG {
            get {
                return ResourceManager.GetString("KBP_EINGABE_TYPTAG", resourceCulture);
            }
        }
        
        public static string KBP_EINGABE_WOCHE {
            get {
                return ResourceManager.GetString("KBP_EINGABE_WOCHE", resourceCulture);
            }
        }
        
        public static string KBP_EINHEIT_PROZENT {
            get {
                return ResourceManager.GetString("KBP_EINHEIT_PROZENT", resourceCulture);
            }
        }
        
        public static string KBP_GRAFIK_ERL {
            get {
                return ResourceManager.GetString("KBP_GRAFIK_ERL", resourceCulture);
            }
        }
        
        public static string KBP_GRAFIK_GRUPPE {
            get {
                return ResourceManager.GetString("KBP_GRAFIK_GRUPPE", resourceCulture);
            }
        }
        
        public static string KBP_GRAFIK_HERLEITUNG_ARBEIT {
            get {
                return ResourceManager.GetString("KBP_GRAFIK_HERLEITUNG_ARBEIT", resourceCulture);
            }
        }
        
        public static string KBP_GRAFIK_OHNE {
            get {
                return ResourceManager.GetString("KBP_GRAFIK_OHNE", resourceCulture);
            }
        }
        
        public static string KBP_GRUPPE_EINGABEART {
            get {
                return ResourceManager.GetString("KBP_GRUPPE_EINGABEART", resourceCulture);
            }
        }
        
        public static string KBP_GRUPPE_MONATE {
            get {
                return ResourceManager.GetString("KBP_GRUPPE_MONATE", resourceCulture);
            }
        }
        
        public static string KBP_GRUPPE_TYPTAGE {
            get {
                return ResourceManager.GetString("KBP_GRUPPE_TYPTAGE", resourceCulture);
            }
        }
        
        public static string KBP_GRUPPE_TYPTAG_MATRIX {
            get {
                return ResourceManager.GetString("KBP_GRUPPE_TYPTAG_MATRIX", resourceCulture);
            }
        }
        
        public static string KBP_GRUPPE_WOCHE {
            get {
                return ResourceManager.GetString("KBP_GRUPPE_WOCHE", resourceCulture);
            }
        }
        
        public static string KBP_HINW_EINGABEART {
            get {
                return ResourceManager.GetString("KBP_HINW_EINGABEART", resourceCulture);
            }
        }
        
        public static string KBP_HINW_EINGABEART_ZAPFPROFIL {
            get {
                return ResourceManager.GetString("KBP_HINW_EINGABEART_ZAPFPROFIL", resourceCulture);
            }
        }
        
        public static string KBP_HINW_GRAFIKWOCHE {
            get {
                return ResourceManager.GetString("KBP_HINW_GRAFIKWOCHE", resourceCulture);
            }
        }
        
        public static string KBP_HINW_NORMKALENDER {
            get {
                return ResourceManager.GetString("KBP_HINW_NORMKALENDER", resourceCulture);
            }
        }
        
        public static string KBP_HINW_NORMKALENDER_VORGABE {
            get {
                return ResourceManager.GetString("KBP_HINW_NORMKALENDER_VORGABE", resourceCulture);
            }
        }
        
        public static string KBP_HINW_TYPTAG_FOLGT {
            get {
                return ResourceManager.GetString("KBP_HINW_TYPTAG_FOLGT", resourceCulture);
            }
        }
        
        public static string KBP_HINW_TYPTAG_MATRIX {
            get {
                return ResourceManager.GetString("KBP_HINW_TYPTAG_MATRIX", resourceCulture);
            }
        }
        
        public static string KBP_HINW_TYPTAG_NUR_KAELTE {
            get {
                return ResourceManager.GetString("KBP_HINW_TYPTAG_NUR_KAELTE", resourceCulture);
            }
        }
        
        public static string KBP_HINW_TYPTAG_STUNDEN {
            get {
                return ResourceManager.GetString("KBP_HINW_TYPTAG_STUNDEN", resourceCulture);
            }
        }
        
        public static string KBP_HINW_TYPTAG_VORBELEGT {
            get {
                return ResourceManager.GetString("KBP_HINW_TYPTAG_VORBELEGT", resourceCulture);
            }
        }
        
        public static string KBP_HINW_WERKTAGE_UNGLEICH {
            get {
                return ResourceManager.GetString("KBP_HINW_WERKTAGE_UNGLEICH", resourceCulture);
            }
        }
        
        public static string KBP_HINW_WOCHE {
            get {
                return ResourceManager.GetString("KBP_HINW_WOCHE", resourceCulture);
            }
        }
        
        public static string KBP_KALENDER_NORM_BUNDESWEIT {
            get {
                return ResourceManager.GetString("KBP_KALENDER_NORM_BUNDESWEIT", resourceCulture);
            }
        }
        
        public static string KBP_KALENDER_NORM_NAME {
            get {
                return ResourceManager.GetString("KBP_KALENDER_NORM_NAME", resourceCulture);
            }
        }
        
        public static string KBP_KALENDER_NORM_NAME_TAG {
            get {
                return ResourceManager.GetString("KBP_KALENDER_NORM_NAME_TAG", resourceCulture);
            }
        }
        
        public static string KBP_KI_EINGABEART_ERL {
            get {
                return ResourceManager.GetString("KBP_KI_EINGABEART_ERL", resourceCulture);
            }
        }
        
        public static string KBP_KZ_GRUNDLAST {
            get {
                return ResourceManager.GetString("KBP_KZ_GRUNDLAST", resourceCulture);
            }
        }
        
        public static string KBP_KZ_NUTZUNGSTAGE {
            get {
                return ResourceManager.GetString("KBP_KZ_NUTZUNGSTAGE", resourceCulture);
            }
        }
        
        public static string KBP_KZ_NUTZUNGSTAGE_EINHEIT {
            get {
                return ResourceManager.GetString("KBP_KZ_NUTZUNGSTAGE_EINHEIT", resourceCulture);
            }
        }
        
        public static string KBP_KZ_SPITZE {
            get {
                return ResourceManager.GetString("KBP_KZ_SPITZE", resourceCulture);
            }
        }
        
        public static string KBP_KZ_SUMME {
            get {
                return ResourceManager.GetString("KBP_KZ_SUMME", resourceCulture);
            }
        }
        
        public static string KBP_KZ_VBH {
            get {
                return ResourceManager.GetString("KBP_KZ_VBH", resourceCulture);
            }
        }
        
        public static string KBP_LBL_ANSICHT {
            get {
                return ResourceManager.GetString("KBP_LBL_ANSICHT", resourceCulture);
            }
        }
        
        public static string KBP_LBL_EINGABEART {
            get {
                return ResourceManager.GetString("KBP_LBL_EINGABEART", resourceCulture);
            }
        }
        
        public static string KBP_LBL_KALENDERWOCHE {
            get {
                return ResourceManager.GetString("KBP_LBL_KALENDERWOCHE", resourceCulture);
            }
        }
        
        public static string KBP_LBL_MONATSEINHEIT {
            get {
                return ResourceManager.GetString("KBP_LBL_MONATSEINHEIT", resourceCulture);
            }
        }
        
        public static string KBP_LBL_TAG {
            get {
                return ResourceManager.GetString("KBP_LBL_TAG", resourceCulture);
            }
        }
        
        public static string KBP_LBL_TAGESMENGE {
            get {
                return ResourceManager.GetString("KBP_LBL_TAGESMENGE", resourceCulture);
            }
        }
        
        public static string KBP_LBL_TYPTAG {
            get {
                return ResourceManager.GetString("KBP_LBL_TYPTAG", resourceCulture);
            }
        }
        
        public static string KBP_LBL_TYPTAG_NAME {
            get {
                return ResourceManager.GetString("KBP_LBL_TYPTAG_NAME", resourceCulture);
            }
        }
        
        public static string KBP_MONATE {
            get {
                return ResourceManager.GetString("KBP_MONATE", resourceCulture);
            }
        }
        
        public static string KBP_MONATE_KURZ {
            get {
                return ResourceManager.GetString("KBP_MONATE_KURZ", resourceCulture);
            }
        }
        
        public static string KBP_MSG_MONATE_NULL {
            get {
                return ResourceManager.GetString("KBP_MSG_MONATE_NULL", resourceCulture);
            }
        }
        
        public static string KBP_MSG_MONAT_NEGATIV {
            get {
                return ResourceManager.GetString("KBP_MSG_MONAT_NEGATIV", resourceCulture);
            }
        }
        
        public static string KBP_MSG_SUMME_PROZENT {
            get {
                return ResourceManager.GetString("KBP_MSG_SUMME_PROZENT", resourceCulture);
            }
        }
        
        public static string KBP_MSG_TYPTAGE {
            get {
                return ResourceManager.GetString("KBP_MSG_TYPTAGE", resourceCulture);
            }
        }
        
        public static string KBP_MSG_WOCHE {
            get {
                return ResourceManager.GetString("KBP_MSG_WOCHE", resourceCulture);
            }
        }
        
        public static string KBP_REIHE_KAELTE {
            get {
                return ResourceManager.GetString("KBP_REIHE_KAELTE", resourceCulture);
            }
        }
        
        public static string KBP_REITER_DAUERLINIE {
            get {
                return ResourceManager.GetString("KBP_REITER_DAUERLINIE", resourceCulture);
            }
        }
        
        public static string KBP_REITER_JAHRESGANG {
            get {
                return ResourceManager.GetString("KBP_REITER_JAHRESGANG", resourceCulture);
            }
        }
        
        public static string KBP_REITER_MONATE {
            get {
                return ResourceManager.GetString("KBP_REITER_MONATE", resourceCulture);
            }
        }
        
        public static string KBP_REITER_WOCHE {
            get {
                return ResourceManager.GetString("KBP_REITER_WOCHE", resourceCulture);
            }
        }
        
        public static string KBP_STUNDE {
            get {
                return ResourceManager.GetString("KBP_STUNDE", resourceCulture);
            }
        }
        
        public static string KBP_SUMME_MWH {
            get {
                return ResourceManager.GetString("KBP_SUMME_MWH", resourceCulture);
            }
        }
        
        public static string KBP_SUMME_PROZENT {
            get {
                return ResourceManager.GetString("KBP_SUMME_PROZENT", resourceCulture);
            }
        }
        
        public static string KBP_TAGESART_AUSSERHALB {
            get {
                return ResourceManager.GetString("KBP_TAGESART_AUSSERHALB", resourceCulture);
            }
        }
        
        public static string KBP_TAGESART_FERIEN {
            get {
                return ResourceManager.GetString("KBP_TAGESART_FERIEN", resourceCulture);
            }
        }
        
        public static string KBP_TAGESART_SAMSTAG {
            get {
                return ResourceManager.GetString("KBP_TAGESART_SAMSTAG", resourceCulture);
            }
        }
        
        public static string KBP_TAGESART_SONNTAG {
            get {
                return ResourceManager.GetString("KBP_TAGESART_SONNTAG", resourceCulture);
            }
        }
        
        public static string KBP_TAGESART_WERKTAG {
            get {
                return ResourceManager.GetString("KBP_TAGESART_WERKTAG", resourceCulture);
            }
        }
        
        public static string KBP_TAGE_DREI {
            get {
                return ResourceManager.GetString("KBP_TAGE_DREI", resourceCulture);
            }
        }
        
        public static string KBP_TITEL_DAUERLINIE {
            get {
                return ResourceManager.GetString("KBP_TITEL_DAUERLINIE", resourceCulture);
            }
        }
        
        public static string KBP_TITEL_JAHRESGANG {
            get {
                return ResourceManager.GetString("KBP_TITEL_JAHRESGANG", resourceCulture);
            }
        }
        
        public static string KBP_TITEL_KALENDERWOCHE {
            get {
                return ResourceManager.GetString("KBP_TITEL_KALENDERWOCHE", resourceCulture);
            }
        }
        
        public static string KBP_TITEL_MONATE {
            get {
                return ResourceManager.GetString("KBP_TITEL_MONATE", resourceCulture);
            }
        }
        
        public static string KBP_TITEL_WOCHE {
            get {
                return ResourceManager.GetString("KBP_TITEL_WOCHE", resourceCulture);
            }
        }
        
        public static string KBP_TYPTAG_NEU_NAME {
            get {
                return ResourceManager.GetString("KBP_TYPTAG_NEU_NAME", resourceCulture);
            }
        }
        
        public static string KBP_TYPTAG_TAGESARTEN {
            get {
                return ResourceManager.GetString("KBP_TYPTAG_TAGESARTEN", resourceCulture);
            }
        }
        
        public static string KBP_TYPTAG_ZELLE_LEER {
            get {
                return ResourceManager.GetString("KBP_TYPTAG_ZELLE_LEER", resourceCulture);
            }
        }
        
        public static string KBP_WOCHENTAGE {
            get {
                return ResourceManager.GetString("KBP_WOCHENTAGE", resourceCulture);
            }
        }
        
        public static string KBP_WOCHE_EINTRAG {
            get {
                return ResourceManager.GetString("KBP_WOCHE_EINTRAG", resourceCulture);
            }
        }
        
        public static string KBROW_BTN_LOESCHEN {
            get {
                return ResourceManager.GetString("KBROW_BTN_LOESCHEN", resourceCulture);
            }
        }
        
        public static string KBROW_BTN_NEU {
            get {
                return ResourceManager.GetString("KBROW_BTN_NEU", resourceCulture);
            }
        }
        
        public static string KBROW_FILTER_BRENNSTOFF {
            get {
                return ResourceManager.GetString("KBROW_FILTER_BRENNSTOFF", resourceCulture);
            }
        }
        
        public static string KBROW_FILTER_HERSTELLER {
            get {
                return ResourceManager.GetString("KBROW_FILTER_HERSTELLER", resourceCulture);
            }
        }
        
        public static string KBROW_FILTER_LEISTUNG {
            get {
                return ResourceManager.GetString("KBROW_FILTER_LEISTUNG", resourceCulture);
            }
        }
        
        public static string KBROW_FILTER_VOLUMEN {
            get {
                return ResourceManager.GetString("KBROW_FILTER_VOLUMEN", resourceCulture);
            }
        }
        
        public static string KBROW_GRUPPE_BHKW {
            get {
                return ResourceManager.GetString("KBROW_GRUPPE_BHKW", resourceCulture);
            }
        }
        
        public static string KBROW_GRUPPE_HEIZKESSEL {
            get {
                return ResourceManager.GetString("KBROW_GRUPPE_HEIZKESSEL", resourceCulture);
            }
        }
        
        public static string KBROW_GRUPPE_PUFFERSP {
            get {
                return ResourceManager.GetString("KBROW_GRUPPE_PUFFERSP", resourceCulture);
            }
        }
        
        public static string KBROW_GRUPPE_SOLAR {
            get {
                return ResourceManager.GetString("KBROW_GRUPPE_SOLAR", resourceCulture);
            }
        }
        
        public static string KBROW_HINT_BB_EINHEIT {
            get {
                return ResourceManager.GetString("KBROW_HINT_BB_EINHEIT", resourceCulture);
            }
        }
        
        public static string KBROW_HINT_BEZUGSFLAECHE {
            get {
                return ResourceManager.GetString("KBROW_HINT_BEZUGSFLAECHE", resourceCulture);
            }
        }
        
        public static string KBROW_HINT_KOSTENVERWALTUNG {
            get {
                return ResourceManager.GetString("KBROW_HINT_KOSTENVERWALTUNG", resourceCulture);
            }
        }
        
        public static string KBROW_HINT_LEER_VORGABE {
            get {
                return ResourceManager.GetString("KBROW_HINT_LEER_VORGABE", resourceCulture);
            }
        }
        
        public static string KBROW_HINT_WT_NUR_TWS {
            get {
                return ResourceManager.GetString("KBROW_HINT_WT_NUR_TWS", resourceCulture);
            }
        }
        
        public static string KBROW_LBL_APERTURFLAECHE {
            get {
                return ResourceManager.GetString("KBROW_LBL_APERTURFLAECHE", resourceCulture);
            }
        }
        
        public static string KBROW_LBL_BESCHREIBUNG {
            get {
                return ResourceManager.GetString("KBROW_LBL_BESCHREIBUNG", resourceCulture);
            }
        }
        
        public static string KBROW_LBL_BEZUGSFLAECHE {
            get {
                return ResourceManager.GetString("KBROW_LBL_BEZUGSFLAECHE", resourceCulture);
            }
        }
        
        public static string KBROW_LBL_BRENNSTOFF {
            get {
                return ResourceManager.GetString("KBROW_LBL_BRENNSTOFF", resourceCulture);
            }
        }
        
        public static string KBROW_LBL_BRENNWERT {
            get {
                return ResourceManager.GetString("KBROW_LBL_BRENNWERT", resourceCulture);
            }
        }
        
        public static string KBROW_LBL_GERAETEKOSTEN {
            get {
                return ResourceManager.GetString("KBROW_LBL_GERAETEKOSTEN", resourceCulture);
            }
        }
        
        public static string KBROW_LBL_GRENZLEISTUNG {
            get {
                return ResourceManager.GetString("KBROW_LBL_GRENZLEISTUNG", resourceCulture);
            }
        }
        
        public static string KBROW_LBL_HERSTELLER {
            get {
                return ResourceManager.GetString("KBROW_LBL_HERSTELLER", resourceCulture);
            }
        }
        
        public static string KBROW_LBL_KOLLEKTOR {
            get {
                return ResourceManager.GetString("KBROW_LBL_KOLLEKTOR", resourceCulture);
            }
        }
        
        public static string KBROW_LBL_KOLLEKTORFLAECHE {
            get {
                return ResourceManager.GetString("KBROW_LBL_KOLLEKTORFLAECHE", resourceCulture);
            }
        }
        
        public static string KBROW_LBL_LEISTUNG {
            get {
                return ResourceManager.GetString("KBROW_LBL_LEISTUNG", resourceCulture);
            }
        }
        
        public static string KBROW_LBL_MODULNAME {
            get {
                return ResourceManager.GetString("KBROW_LBL_MODULNAME", resourceCulture);
            }
        }
        
        public static string KBROW_LBL_NAME {
            get {
                return ResourceManager.GetString("KBROW_LBL_NAME", resourceCulture);
            }
        }
        
        public static string KBROW_LBL_PEL {
            get {
                return ResourceManager.GetString("KBROW_LBL_PEL", resourceCulture);
            }
        }
        
        public static string KBROW_LBL_PTHERM {
            get {
                return ResourceManager.GetString("KBROW_LBL_PTHERM", resourceCulture);
            }
        }
        
        public static string KBROW_LBL_RUECKLAUF {
            get {
                return ResourceManager.GetString("KBROW_LBL_RUECKLAUF", resourceCulture);
            }
        }
        
        public static string KBROW_LBL_SPEICHERTYP {
            get {
                return ResourceManager.GetString("KBROW_LBL_SPEICHERTYP", resourceCulture);
            }
        }
        
        public static string KBROW_LBL_VERLUSTE {
            get {
                return ResourceManager.GetString("KBROW_LBL_VERLUSTE", resourceCulture);
            }
        }
        
        public static string KBROW_LBL_VOLUMEN {
            get {
                return ResourceManager.GetString("KBROW_LBL_VOLUMEN", resourceCulture);
            }
        }
        
        public static string KBROW_LBL_VORLAUF {
            get {
                return ResourceManager.GetString("KBROW_LBL_VORLAUF", resourceCulture);
            }
        }
        
        public static string KBROW_LBL_WT_LEISTUNG {
            get {
                return ResourceManager.GetString("KBROW_LBL_WT_LEISTUNG", resourceCulture);
            }
        }
        
        public static string KBROW_LBL_WT_VORLAUF {
            get {
                return ResourceManager.GetString("KBROW_LBL_WT_VORLAUF", resourceCulture);
            }
        }
        
        public static string KBROW_LBL_WT_WARMWASSER {
            get {
                return ResourceManager.GetString("KBROW_LBL_WT_WARMWASSER", resourceCulture);
            }
        }
        
        public static string KBROW_LISTE_BHKW {
            get {
                return ResourceManager.GetString("KBROW_LISTE_BHKW", resourceCulture);
            }
        }
        
        public static string KBROW_LISTE_HEIZKESSEL {
            get {
                return ResourceManager.GetString("KBROW_LISTE_HEIZKESSEL", resourceCulture);
            }
        }
        
        public static string KBROW_LISTE_PUFFERSP {
            get {
                return ResourceManager.GetString("KBROW_LISTE_PUFFERSP", resourceCulture);
            }
        }
        
        public static string KBROW_LISTE_SOLAR {
            get {
                return ResourceManager.GetString("KBROW_LISTE_SOLAR", resourceCulture);
            }
        }
        
        public static string KBROW_MSG_AUSWAHL_BHKW {
            get {
                return ResourceManager.GetString("KBROW_MSG_AUSWAHL_BHKW", resourceCulture);
            }
        }
        
        public static string KBROW_MSG_AUSWAHL_KOLLEKTOR {
            get {
                return ResourceManager.GetString("KBROW_MSG_AUSWAHL_KOLLEKTOR", resourceCulture);
            }
        }
        
        public static string KBROW_MSG_LOESCHEN_FEHLER {
            get {
                return ResourceManager.GetString("KBROW_MSG_LOESCHEN_FEHLER", resourceCulture);
            }
        }
        
        public static string KBROW_MSG_SCHUTZ_LOESCHEN {
            get {
                return ResourceManager.GetString("KBROW_MSG_SCHUTZ_LOESCHEN", resourceCulture);
            }
        }
        
        public static string KBROW_MSG_WERT_BEREICH {
            get {
                return ResourceManager.GetString("KBROW_MSG_WERT_BEREICH", resourceCulture);
            }
        }
        
        public static string KBROW_MSG_WERT_KEINE_ZAHL {
            get {
                return ResourceManager.GetString("KBROW_MSG_WERT_KEINE_ZAHL", resourceCulture);
            }
        }
        
        public static string KBROW_MSG_WERT_NEGATIV {
            get {
                return ResourceManager.GetString("KBROW_MSG_WERT_NEGATIV", resourceCulture);
            }
        }
        
        public static string KBROW_MSG_WERT_UNBEKANNT {
            get {
                return ResourceManager.GetString("KBROW_MSG_WERT_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string KBROW_ND_GERAETEDATEN_HINWEIS {
            get {
                return ResourceManager.GetString("KBROW_ND_GERAETEDATEN_HINWEIS", resourceCulture);
            }
        }
        
        public static string KBROW_SPALTE_EIGENSCHAFTEN {
            get {
                return ResourceManager.GetString("KBROW_SPALTE_EIGENSCHAFTEN", resourceCulture);
            }
        }
        
        public static string KBROW_SPALTE_NAME {
            get {
                return ResourceManager.GetString("KBROW_SPALTE_NAME", resourceCulture);
            }
        }
        
        public static string KBROW_TITEL_BHKW {
            get {
                return ResourceManager.GetString("KBROW_TITEL_BHKW", resourceCulture);
            }
        }
        
        public static string KBROW_TITEL_HEIZKESSEL {
            get {
                return ResourceManager.GetString("KBROW_TITEL_HEIZKESSEL", resourceCulture);
            }
        }
        
        public static string KBROW_TITEL_PUFFERSP {
            get {
                return ResourceManager.GetString("KBROW_TITEL_PUFFERSP", resourceCulture);
            }
        }
        
        public static string KBROW_TITEL_SCHUTZ {
            get {
                return ResourceManager.GetString("KBROW_TITEL_SCHUTZ", resourceCulture);
            }
        }
        
        public static string KBROW_TITEL_SOLAR {
            get {
                return ResourceManager.GetString("KBROW_TITEL_SOLAR", resourceCulture);
            }
        }
        
        public static string KBROW_ZEILE_APERTUR {
            get {
                return ResourceManager.GetString("KBROW_ZEILE_APERTUR", resourceCulture);
            }
        }
        
        public static string KBROW_ZEILE_BRENNSTOFF {
            get {
                return ResourceManager.GetString("KBROW_ZEILE_BRENNSTOFF", resourceCulture);
            }
        }
        
        public static string KBROW_ZEILE_KOLLEKTORTYP {
            get {
                return ResourceManager.GetString("KBROW_ZEILE_KOLLEKTORTYP", resourceCulture);
            }
        }
        
        public static string KBROW_ZEILE_PEL {
            get {
                return ResourceManager.GetString("KBROW_ZEILE_PEL", resourceCulture);
            }
        }
        
        public static string KBROW_ZEILE_PTHERM {
            get {
                return ResourceManager.GetString("KBROW_ZEILE_PTHERM", resourceCulture);
            }
        }
        
        public static string KBST_MSG_SCHUTZ_LOESCHEN {
            get {
                return ResourceManager.GetString("KBST_MSG_SCHUTZ_LOESCHEN", resourceCulture);
            }
        }
        
        public static string KBST_MSG_SCHUTZ_UEBERSCHREIBEN {
            get {
                return ResourceManager.GetString("KBST_MSG_SCHUTZ_UEBERSCHREIBEN", resourceCulture);
            }
        }
        
        public static string KBST_MSG_TYP_SCHUTZ_LOESCHEN {
            get {
                return ResourceManager.GetString("KBST_MSG_TYP_SCHUTZ_LOESCHEN", resourceCulture);
            }
        }
        
        public static string KBST_TITEL_SCHREIBGESCHUETZT {
            get {
                return ResourceManager.GetString("KBST_TITEL_SCHREIBGESCHUETZT", resourceCulture);
            }
        }
        
        public static string KCASE_BEST_A {
            get {
                return ResourceManager.GetString("KCASE_BEST_A", resourceCulture);
            }
        }
        
        public static string KCASE_BEST_EUR {
            get {
                return ResourceManager.GetString("KCASE_BEST_EUR", resourceCulture);
            }
        }
        
        public static string KCASE_ERLOES_HINWEIS {
            get {
                return ResourceManager.GetString("KCASE_ERLOES_HINWEIS", resourceCulture);
            }
        }
        
        public static string KCASE_G_KOSTEN {
            get {
                return ResourceManager.GetString("KCASE_G_KOSTEN", resourceCulture);
            }
        }
        
        public static string KCASE_G_NUTZUNGSDAUER {
            get {
                return ResourceManager.GetString("KCASE_G_NUTZUNGSDAUER", resourceCulture);
            }
        }
        
        public static string KCASE_TITEL {
            get {
                return ResourceManager.GetString("KCASE_TITEL", resourceCulture);
            }
        }
        
        public static string KCASE_WORST_A {
            get {
                return ResourceManager.GetString("KCASE_WORST_A", resourceCulture);
            }
        }
        
        public static string KCASE_WORST_EUR {
            get {
                return ResourceManager.GetString("KCASE_WORST_EUR", resourceCulture);
            }
        }
        
        public static string KCSV_ERSTELLT {
            get {
                return ResourceManager.GetString("KCSV_ERSTELLT", resourceCulture);
            }
        }
        
        public static string KCSV_FEHLER {
            get {
                return ResourceManager.GetString("KCSV_FEHLER", resourceCulture);
            }
        }
        
        public static string KCSV_FILTER {
            get {
                return ResourceManager.GetString("KCSV_FILTER", resourceCulture);
            }
        }
        
        public static string KCSV_KEINE_REIHE {
            get {
                return ResourceManager.GetString("KCSV_KEINE_REIHE", resourceCulture);
            }
        }
        
        public static string KCSV_TITEL {
            get {
                return ResourceManager.GetString("KCSV_TITEL", resourceCulture);
            }
        }
        
        public static string KDAT_FEHLER_SPEICHERN {
            get {
                return ResourceManager.GetString("KDAT_FEHLER_SPEICHERN", resourceCulture);
            }
        }
        
        public static string KDA_AUSSERHALB {
            get {
                return ResourceManager.GetString("KDA_AUSSERHALB", resourceCulture);
            }
        }
    }
}
