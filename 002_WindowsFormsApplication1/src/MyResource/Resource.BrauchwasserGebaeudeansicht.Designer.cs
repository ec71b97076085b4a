namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {
        
        public static string GBW_BLATT_MSG_GESCHRIEBEN {
            get {
                return ResourceManager.GetString("GBW_BLATT_MSG_GESCHRIEBEN", resourceCulture);
            }
        }
        
        public static string GBW_BLATT_SPERRE_LESEMODUS {
            get {
                return ResourceManager.GetString("GBW_BLATT_SPERRE_LESEMODUS", resourceCulture);
            }
        }
        
        public static string GBW_BLATT_SPERRE_OHNE_GABEN {
            get {
                return ResourceManager.GetString("GBW_BLATT_SPERRE_OHNE_GABEN", resourceCulture);
            }
        }
        
        public static string GBW_BLATT_SPERRE_OHNE_PROJEKT {
            get {
                return ResourceManager.GetString("GBW_BLATT_SPERRE_OHNE_PROJEKT", resourceCulture);
            }
        }
        
        public static string GBW_BTN_ANLEGEN {
            get {
                return ResourceManager.GetString("GBW_BTN_ANLEGEN", resourceCulture);
            }
        }
        
        public static string GBW_BTN_GEBAEUDEKALENDER {
            get {
                return ResourceManager.GetString("GBW_BTN_GEBAEUDEKALENDER", resourceCulture);
            }
        }
        
        public static string GBW_BTN_VERWALTEN {
            get {
                return ResourceManager.GetString("GBW_BTN_VERWALTEN", resourceCulture);
            }
        }
        
        public static string GBW_BTN_ZAPFKALENDER {
            get {
                return ResourceManager.GetString("GBW_BTN_ZAPFKALENDER", resourceCulture);
            }
        }
        
        public static string GBW_BTN_ZAPFPROFIL {
            get {
                return ResourceManager.GetString("GBW_BTN_ZAPFPROFIL", resourceCulture);
            }
        }
        
        public static string GBW_EINGABE_JAHR {
            get {
                return ResourceManager.GetString("GBW_EINGABE_JAHR", resourceCulture);
            }
        }
        
        public static string GBW_EINGABE_MONAT {
            get {
                return ResourceManager.GetString("GBW_EINGABE_MONAT", resourceCulture);
            }
        }
        
        public static string GBW_EINGABE_WOCHE {
            get {
                return ResourceManager.GetString("GBW_EINGABE_WOCHE", resourceCulture);
            }
        }
        
        public static string GBW_ERKLAER_KALENDER {
            get {
                return ResourceManager.GetString("GBW_ERKLAER_KALENDER", resourceCulture);
            }
        }
        
        public static string GBW_ERKLAER_KALENDER_PROJEKT {
            get {
                return ResourceManager.GetString("GBW_ERKLAER_KALENDER_PROJEKT", resourceCulture);
            }
        }
        
        public static string GBW_ERKLAER_KONFIG {
            get {
                return ResourceManager.GetString("GBW_ERKLAER_KONFIG", resourceCulture);
            }
        }
        
        public static string GBW_ERKLAER_KONFIG_PROJEKT {
            get {
                return ResourceManager.GetString("GBW_ERKLAER_KONFIG_PROJEKT", resourceCulture);
            }
        }
        
        public static string GBW_ERKLAER_PROFIL {
            get {
                return ResourceManager.GetString("GBW_ERKLAER_PROFIL", resourceCulture);
            }
        }
        
        public static string GBW_ERKLAER_PROFIL_PROJEKT {
            get {
                return ResourceManager.GetString("GBW_ERKLAER_PROFIL_PROJEKT", resourceCulture);
            }
        }
        
        public static string GBW_FRAGE {
            get {
                return ResourceManager.GetString("GBW_FRAGE", resourceCulture);
            }
        }
        
        public static string GBW_FRAGE_TITEL {
            get {
                return ResourceManager.GetString("GBW_FRAGE_TITEL", resourceCulture);
            }
        }
        
        public static string GBW_HINWEIS_FEIERTAGE {
            get {
                return ResourceManager.GetString("GBW_HINWEIS_FEIERTAGE", resourceCulture);
            }
        }
        
        public static string GBW_KALENDER_LEER {
            get {
                return ResourceManager.GetString("GBW_KALENDER_LEER", resourceCulture);
            }
        }
        
        public static string GBW_KALENDER_LEISE {
            get {
                return ResourceManager.GetString("GBW_KALENDER_LEISE", resourceCulture);
            }
        }
        
        public static string GBW_KAL_BELEGUNG {
            get {
                return ResourceManager.GetString("GBW_KAL_BELEGUNG", resourceCulture);
            }
        }
        
        public static string GBW_KAL_FEIERTAGE {
            get {
                return ResourceManager.GetString("GBW_KAL_FEIERTAGE", resourceCulture);
            }
        }
        
        public static string GBW_KAL_FERIEN {
            get {
                return ResourceManager.GetString("GBW_KAL_FERIEN", resourceCulture);
            }
        }
        
        public static string GBW_KAL_WOCHENENDE {
            get {
                return ResourceManager.GetString("GBW_KAL_WOCHENENDE", resourceCulture);
            }
        }
        
        public static string GBW_KARTE_KALENDER {
            get {
                return ResourceManager.GetString("GBW_KARTE_KALENDER", resourceCulture);
            }
        }
        
        public static string GBW_KARTE_KONFIG {
            get {
                return ResourceManager.GetString("GBW_KARTE_KONFIG", resourceCulture);
            }
        }
        
        public static string GBW_KARTE_PROFILE {
            get {
                return ResourceManager.GetString("GBW_KARTE_PROFILE", resourceCulture);
            }
        }
        
        public static string GBW_KARTE_PROFILE_LEISE {
            get {
                return ResourceManager.GetString("GBW_KARTE_PROFILE_LEISE", resourceCulture);
            }
        }
        
        public static string GBW_KARTE_TAGESGANG {
            get {
                return ResourceManager.GetString("GBW_KARTE_TAGESGANG", resourceCulture);
            }
        }
        
        public static string GBW_KI_ERL_FERIEN {
            get {
                return ResourceManager.GetString("GBW_KI_ERL_FERIEN", resourceCulture);
            }
        }
        
        public static string GBW_KI_ERL_KONFIG {
            get {
                return ResourceManager.GetString("GBW_KI_ERL_KONFIG", resourceCulture);
            }
        }
        
        public static string GBW_KURZ_DESINF {
            get {
                return ResourceManager.GetString("GBW_KURZ_DESINF", resourceCulture);
            }
        }
        
        public static string GBW_KURZ_DESINF_OHNE {
            get {
                return ResourceManager.GetString("GBW_KURZ_DESINF_OHNE", resourceCulture);
            }
        }
        
        public static string GBW_KURZ_DESINF_TAEGLICH {
            get {
                return ResourceManager.GetString("GBW_KURZ_DESINF_TAEGLICH", resourceCulture);
            }
        }
        
        public static string GBW_KURZ_DESINF_WOECHENTLICH {
            get {
                return ResourceManager.GetString("GBW_KURZ_DESINF_WOECHENTLICH", resourceCulture);
            }
        }
        
        public static string GBW_KURZ_PROFIL {
            get {
                return ResourceManager.GetString("GBW_KURZ_PROFIL", resourceCulture);
            }
        }
        
        public static string GBW_KURZ_PROFILE {
            get {
                return ResourceManager.GetString("GBW_KURZ_PROFILE", resourceCulture);
            }
        }
        
        public static string GBW_KURZ_ZAPF {
            get {
                return ResourceManager.GetString("GBW_KURZ_ZAPF", resourceCulture);
            }
        }
        
        public static string GBW_KURZ_ZAPF_OHNE {
            get {
                return ResourceManager.GetString("GBW_KURZ_ZAPF_OHNE", resourceCulture);
            }
        }
        
        public static string GBW_KURZ_ZIRK {
            get {
                return ResourceManager.GetString("GBW_KURZ_ZIRK", resourceCulture);
            }
        }
        
        public static string GBW_KURZ_ZIRK_OHNE {
            get {
                return ResourceManager.GetString("GBW_KURZ_ZIRK_OHNE", resourceCulture);
            }
        }
        
        public static string GBW_LBL_BEZUG {
            get {
                return ResourceManager.GetString("GBW_LBL_BEZUG", resourceCulture);
            }
        }
        
        public static string GBW_LBL_DESINFEKTION {
            get {
                return ResourceManager.GetString("GBW_LBL_DESINFEKTION", resourceCulture);
            }
        }
        
        public static string GBW_LBL_FERIEN_KOPIEREN {
            get {
                return ResourceManager.GetString("GBW_LBL_FERIEN_KOPIEREN", resourceCulture);
            }
        }
        
        public static string GBW_LBL_INTERVALL {
            get {
                return ResourceManager.GetString("GBW_LBL_INTERVALL", resourceCulture);
            }
        }
        
        public static string GBW_LBL_JAHR {
            get {
                return ResourceManager.GetString("GBW_LBL_JAHR", resourceCulture);
            }
        }
        
        public static string GBW_LBL_PROFIL {
            get {
                return ResourceManager.GetString("GBW_LBL_PROFIL", resourceCulture);
            }
        }
        
        public static string GBW_LBL_STUNDE {
            get {
                return ResourceManager.GetString("GBW_LBL_STUNDE", resourceCulture);
            }
        }
        
        public static string GBW_LBL_VOLUMEN {
            get {
                return ResourceManager.GetString("GBW_LBL_VOLUMEN", resourceCulture);
            }
        }
        
        public static string GBW_LBL_WEG {
            get {
                return ResourceManager.GetString("GBW_LBL_WEG", resourceCulture);
            }
        }
        
        public static string GBW_LBL_ZIEL {
            get {
                return ResourceManager.GetString("GBW_LBL_ZIEL", resourceCulture);
            }
        }
        
        public static string GBW_LBL_ZIRK_LAUFZEIT {
            get {
                return ResourceManager.GetString("GBW_LBL_ZIRK_LAUFZEIT", resourceCulture);
            }
        }
        
        public static string GBW_LBL_ZIRK_LEISTUNG {
            get {
                return ResourceManager.GetString("GBW_LBL_ZIRK_LEISTUNG", resourceCulture);
            }
        }
        
        public static string GBW_LEER {
            get {
                return ResourceManager.GetString("GBW_LEER", resourceCulture);
            }
        }
        
        public static string GBW_MARKE_BERECHNET {
            get {
                return ResourceManager.GetString("GBW_MARKE_BERECHNET", resourceCulture);
            }
        }
        
        public static string GBW_MARKE_PROJEKT {
            get {
                return ResourceManager.GetString("GBW_MARKE_PROJEKT", resourceCulture);
            }
        }
        
        public static string GBW_MARKE_PROJEKTWEIT {
            get {
                return ResourceManager.GetString("GBW_MARKE_PROJEKTWEIT", resourceCulture);
            }
        }
        
        public static string GBW_MSG_FERIEN_KEINE {
            get {
                return ResourceManager.GetString("GBW_MSG_FERIEN_KEINE", resourceCulture);
            }
        }
        
        public static string GBW_MSG_NACH_GEBAEUDE {
            get {
                return ResourceManager.GetString("GBW_MSG_NACH_GEBAEUDE", resourceCulture);
            }
        }
        
        public static string GBW_MSG_SCHREIBEN {
            get {
                return ResourceManager.GetString("GBW_MSG_SCHREIBEN", resourceCulture);
            }
        }
        
        public static string GBW_OHNE_GABEN {
            get {
                return ResourceManager.GetString("GBW_OHNE_GABEN", resourceCulture);
            }
        }
        
        public static string GBW_SCHRITT_1 {
            get {
                return ResourceManager.GetString("GBW_SCHRITT_1", resourceCulture);
            }
        }
        
        public static string GBW_SCHRITT_1_KURZ {
            get {
                return ResourceManager.GetString("GBW_SCHRITT_1_KURZ", resourceCulture);
            }
        }
        
        public static string GBW_SCHRITT_2 {
            get {
                return ResourceManager.GetString("GBW_SCHRITT_2", resourceCulture);
            }
        }
        
        public static string GBW_SCHRITT_2_KURZ {
            get {
                return ResourceManager.GetString("GBW_SCHRITT_2_KURZ", resourceCulture);
            }
        }
        
        public static string GBW_SCHRITT_3 {
            get {
                return ResourceManager.GetString("GBW_SCHRITT_3", resourceCulture);
            }
        }
        
        public static string GBW_SCHRITT_3_ZEILE {
            get {
                return ResourceManager.GetString("GBW_SCHRITT_3_ZEILE", resourceCulture);
            }
        }
        
        public static string GBW_SCHRITT_4 {
            get {
                return ResourceManager.GetString("GBW_SCHRITT_4", resourceCulture);
            }
        }
        
        public static string GBW_SCHRITT_4_KURZ {
            get {
                return ResourceManager.GetString("GBW_SCHRITT_4_KURZ", resourceCulture);
            }
        }
        
        public static string GBW_SCHRITT_4_ZEILE {
            get {
                return ResourceManager.GetString("GBW_SCHRITT_4_ZEILE", resourceCulture);
            }
        }
        
        public static string GBW_SPERRE_FERIEN_KOPIEREN {
            get {
                return ResourceManager.GetString("GBW_SPERRE_FERIEN_KOPIEREN", resourceCulture);
            }
        }
        
        public static string GBW_SPERRE_MONATSPROFIL {
            get {
                return ResourceManager.GetString("GBW_SPERRE_MONATSPROFIL", resourceCulture);
            }
        }
        
        public static string GBW_SPERRE_OHNE_BRAUCHWASSER {
            get {
                return ResourceManager.GetString("GBW_SPERRE_OHNE_BRAUCHWASSER", resourceCulture);
            }
        }
        
        public static string GBW_SPERRE_VERWALTEN {
            get {
                return ResourceManager.GetString("GBW_SPERRE_VERWALTEN", resourceCulture);
            }
        }
        
        public static string GBW_SPERRE_ZAPF_ZIRKULATION {
            get {
                return ResourceManager.GetString("GBW_SPERRE_ZAPF_ZIRKULATION", resourceCulture);
            }
        }
        
        public static string GBW_STECK_BELEGUNG {
            get {
                return ResourceManager.GetString("GBW_STECK_BELEGUNG", resourceCulture);
            }
        }
        
        public static string GBW_STECK_BEREICHE {
            get {
                return ResourceManager.GetString("GBW_STECK_BEREICHE", resourceCulture);
            }
        }
        
        public static string GBW_STECK_FEIERTAGE {
            get {
                return ResourceManager.GetString("GBW_STECK_FEIERTAGE", resourceCulture);
            }
        }
        
        public static string GBW_STECK_FERIEN {
            get {
                return ResourceManager.GetString("GBW_STECK_FERIEN", resourceCulture);
            }
        }
        
        public static string GBW_STECK_FERIEN_KEINE {
            get {
                return ResourceManager.GetString("GBW_STECK_FERIEN_KEINE", resourceCulture);
            }
        }
        
        public static string GBW_STECK_KALENDERZEILE {
            get {
                return ResourceManager.GetString("GBW_STECK_KALENDERZEILE", resourceCulture);
            }
        }
        
        public static string GBW_STECK_TAGESGANG {
            get {
                return ResourceManager.GetString("GBW_STECK_TAGESGANG", resourceCulture);
            }
        }
        
        public static string GBW_STECK_TAGESGANG_ZIRK {
            get {
                return ResourceManager.GetString("GBW_STECK_TAGESGANG_ZIRK", resourceCulture);
            }
        }
        
        public static string GBW_SUMME {
            get {
                return ResourceManager.GetString("GBW_SUMME", resourceCulture);
            }
        }
        
        public static string GBW_TAGESGANG_BILD {
            get {
                return ResourceManager.GetString("GBW_TAGESGANG_BILD", resourceCulture);
            }
        }
        
        public static string GBW_TAGESGANG_LEER {
            get {
                return ResourceManager.GetString("GBW_TAGESGANG_LEER", resourceCulture);
            }
        }
        
        public static string GBW_TAGESGANG_LEISE {
            get {
                return ResourceManager.GetString("GBW_TAGESGANG_LEISE", resourceCulture);
            }
        }
        
        public static string GBW_TITEL {
            get {
                return ResourceManager.GetString("GBW_TITEL", resourceCulture);
            }
        }
        
        public static string GBW_WEG_MONATSPROFIL {
            get {
                return ResourceManager.GetString("GBW_WEG_MONATSPROFIL", resourceCulture);
            }
        }
        
        public static string GBW_WEG_ZAPFPROFIL {
            get {
                return ResourceManager.GetString("GBW_WEG_ZAPFPROFIL", resourceCulture);
            }
        }
        
        public static string GBW_WEITER_ANLAGE {
            get {
                return ResourceManager.GetString("GBW_WEITER_ANLAGE", resourceCulture);
            }
        }
        
        public static string GBW_ZUSATZ {
            get {
                return ResourceManager.GetString("GBW_ZUSATZ", resourceCulture);
            }
        }
        
        public static string GEBANS_F2_AUSKUNFT_RAUM {
            get {
                return ResourceManager.GetString("GEBANS_F2_AUSKUNFT_RAUM", resourceCulture);
            }
        }
        
        public static string GEBANS_F2_DARSTELLUNG {
            get {
                return ResourceManager.GetString("GEBANS_F2_DARSTELLUNG", resourceCulture);
            }
        }
        
        public static string GEBANS_F2_EINBLENDEN {
            get {
                return ResourceManager.GetString("GEBANS_F2_EINBLENDEN", resourceCulture);
            }
        }
        
        public static string GEBANS_F2_GESCHOSSWAHL {
            get {
                return ResourceManager.GetString("GEBANS_F2_GESCHOSSWAHL", resourceCulture);
            }
        }
        
        public static string GEBANS_F2_GESCHOSS_ALLE {
            get {
                return ResourceManager.GetString("GEBANS_F2_GESCHOSS_ALLE", resourceCulture);
            }
        }
        
        public static string GEBANS_F2_GESCHOSS_ALLE_HINWEIS {
            get {
                return ResourceManager.GetString("GEBANS_F2_GESCHOSS_ALLE_HINWEIS", resourceCulture);
            }
        }
        
        public static string GEBANS_F2_GESCHOSS_FILTER_HINWEIS {
            get {
                return ResourceManager.GetString("GEBANS_F2_GESCHOSS_FILTER_HINWEIS", resourceCulture);
            }
        }
        
        public static string GEBANS_F2_KM_OHNE_NUTZUNG {
            get {
                return ResourceManager.GetString("GEBANS_F2_KM_OHNE_NUTZUNG", resourceCulture);
            }
        }
        
        public static string GEBANS_F2_KM_OHNE_NUTZUNG_TITEL {
            get {
                return ResourceManager.GetString("GEBANS_F2_KM_OHNE_NUTZUNG_TITEL", resourceCulture);
            }
        }
        
        public static string GEBANS_F2_KM_UNBEHEIZT {
            get {
                return ResourceManager.GetString("GEBANS_F2_KM_UNBEHEIZT", resourceCulture);
            }
        }
        
        public static string GEBANS_F2_LEGENDE {
            get {
                return ResourceManager.GetString("GEBANS_F2_LEGENDE", resourceCulture);
            }
        }
        
        public static string GEBANS_F2_LEGENDENMENUE {
            get {
                return ResourceManager.GetString("GEBANS_F2_LEGENDENMENUE", resourceCulture);
            }
        }
        
        public static string GEBANS_F2_LEGENDENMENUE_HINWEIS {
            get {
                return ResourceManager.GetString("GEBANS_F2_LEGENDENMENUE_HINWEIS", resourceCulture);
            }
        }
        
        public static string GEBANS_F2_LEGENDE_WEITERE {
            get {
                return ResourceManager.GetString("GEBANS_F2_LEGENDE_WEITERE", resourceCulture);
            }
        }
        
        public static string GEBANS_F2_LEGENDE_WEITERE_HINWEIS {
            get {
                return ResourceManager.GetString("GEBANS_F2_LEGENDE_WEITERE_HINWEIS", resourceCulture);
            }
        }
        
        public static string GEBANS_F2_LEGENDE_WENIGER {
            get {
                return ResourceManager.GetString("GEBANS_F2_LEGENDE_WENIGER", resourceCulture);
            }
        }
        
        public static string GEBANS_F2_PILLE_A {
            get {
                return ResourceManager.GetString("GEBANS_F2_PILLE_A", resourceCulture);
            }
        }
        
        public static string GEBANS_F2_PILLE_A_KURZ {
            get {
                return ResourceManager.GetString("GEBANS_F2_PILLE_A_KURZ", resourceCulture);
            }
        }
        
        public static string GEBANS_F2_PILLE_BC {
            get {
                return ResourceManager.GetString("GEBANS_F2_PILLE_BC", resourceCulture);
            }
        }
        
        public static string GEBANS_F2_PILLE_FEHLT {
            get {
                return ResourceManager.GetString("GEBANS_F2_PILLE_FEHLT", resourceCulture);
            }
        }
        
        public static string GEBANS_F2_PILLE_MARKE {
            get {
                return ResourceManager.GetString("GEBANS_F2_PILLE_MARKE", resourceCulture);
            }
        }
        
        public static string GEBANS_F2_PILLE_MARKE_KURZ {
            get {
                return ResourceManager.GetString("GEBANS_F2_PILLE_MARKE_KURZ", resourceCulture);
            }
        }
        
        public static string GEBANS_F2_PILLE_NB {
            get {
                return ResourceManager.GetString("GEBANS_F2_PILLE_NB", resourceCulture);
            }
        }
        
        public static string GEBANS_F2_PILLE_NB_KURZ {
            get {
                return ResourceManager.GetString("GEBANS_F2_PILLE_NB_KURZ", resourceCulture);
            }
        }
        
        public static string GEBANS_F2_TRANSPARENT {
            get {
                return ResourceManager.GetString("GEBANS_F2_TRANSPARENT", resourceCulture);
            }
        }
        
        public static string GEBANS_F2_TRANSPARENT_HINWEIS {
            get {
                return ResourceManager.GetString("GEBANS_F2_TRANSPARENT_HINWEIS", resourceCulture);
            }
        }
        
        public static string GEBANS_KOERPER_KONTEXT_VERLOREN {
            get {
                return ResourceManager.GetString("GEBANS_KOERPER_KONTEXT_VERLOREN", resourceCulture);
            }
        }
        
        public static string GEBANS_KOERPER_MEHRFACH {
            get {
                return ResourceManager.GetString("GEBANS_KOERPER_MEHRFACH", resourceCulture);
            }
        }
        
        public static string GEBANS_KOERPER_MEHRFACH_HINWEIS {
            get {
                return ResourceManager.GetString("GEBANS_KOERPER_MEHRFACH_HINWEIS", resourceCulture);
            }
        }
        
        public static string GEBANS_KOERPER_NEU_ZEICHNEN {
            get {
                return ResourceManager.GetString("GEBANS_KOERPER_NEU_ZEICHNEN", resourceCulture);
            }
        }
        
        public static string GEBANS_MSG_RAUMZONE {
            get {
                return ResourceManager.GetString("GEBANS_MSG_RAUMZONE", resourceCulture);
            }
        }
        
        public static string GEBANS_MSG_RAUM_FEHLT {
            get {
                return ResourceManager.GetString("GEBANS_MSG_RAUM_FEHLT", resourceCulture);
            }
        }
        
        public static string GEBANS_MSG_ZONE_FREMD {
            get {
                return ResourceManager.GetString("GEBANS_MSG_ZONE_FREMD", resourceCulture);
            }
        }
        
        public static string GEBANS_NT_FEHLER {
            get {
                return ResourceManager.GetString("GEBANS_NT_FEHLER", resourceCulture);
            }
        }
        
        public static string GEBANS_NT_FRAGE {
            get {
                return ResourceManager.GetString("GEBANS_NT_FRAGE", resourceCulture);
            }
        }
        
        public static string GEBANS_NT_GESCHRIEBEN {
            get {
                return ResourceManager.GetString("GEBANS_NT_GESCHRIEBEN", resourceCulture);
            }
        }
        
        public static string GEBANS_NT_KEINE_QUELLE {
            get {
                return ResourceManager.GetString("GEBANS_NT_KEINE_QUELLE", resourceCulture);
            }
        }
        
        public static string GEBANS_NT_NICHT_LESBAR {
            get {
                return ResourceManager.GetString("GEBANS_NT_NICHT_LESBAR", resourceCulture);
            }
        }
        
        public static string GEBANS_NT_OHNE_SCHEMA {
            get {
                return ResourceManager.GetString("GEBANS_NT_OHNE_SCHEMA", resourceCulture);
            }
        }
        
        public static string GEBANS_NT_PRUEFSUMME {
            get {
                return ResourceManager.GetString("GEBANS_NT_PRUEFSUMME", resourceCulture);
            }
        }
        
        public static string GEBANS_NT_SCHON_GESPEICHERT {
            get {
                return ResourceManager.GetString("GEBANS_NT_SCHON_GESPEICHERT", resourceCulture);
            }
        }
        
        public static string GEBANS_NT_TITEL {
            get {
                return ResourceManager.GetString("GEBANS_NT_TITEL", resourceCulture);
            }
        }
        
        public static string GEBANS_TXT_ALTBESTAND {
            get {
                return ResourceManager.GetString("GEBANS_TXT_ALTBESTAND", resourceCulture);
            }
        }
        
        public static string GEBANS_TXT_OHNE_GRUNDRISS {
            get {
                return ResourceManager.GetString("GEBANS_TXT_OHNE_GRUNDRISS", resourceCulture);
            }
        }
        
        public static string GEBANS_W3_INNEN {
            get {
                return ResourceManager.GetString("GEBANS_W3_INNEN", resourceCulture);
            }
        }
        
        public static string GEBA_BTN_GEBAEUDETYPEN {
            get {
                return ResourceManager.GetString("GEBA_BTN_GEBAEUDETYPEN", resourceCulture);
            }
        }
        
        public static string GEBA_BTN_ZONEN {
            get {
                return ResourceManager.GetString("GEBA_BTN_ZONEN", resourceCulture);
            }
        }
        
        public static string GEBA_HUELLE_WERT {
            get {
                return ResourceManager.GetString("GEBA_HUELLE_WERT", resourceCulture);
            }
        }
        
        public static string GEBA_KZ_FLAECHE {
            get {
                return ResourceManager.GetString("GEBA_KZ_FLAECHE", resourceCulture);
            }
        }
        
        public static string GEBA_KZ_HGES {
            get {
                return ResourceManager.GetString("GEBA_KZ_HGES", resourceCulture);
            }
        }
        
        public static string GEBA_KZ_RECHENWEG {
            get {
                return ResourceManager.GetString("GEBA_KZ_RECHENWEG", resourceCulture);
            }
        }
        
        public static string GEBA_LBL_BAUALTERSKLASSE {
            get {
                return ResourceManager.GetString("GEBA_LBL_BAUALTERSKLASSE", resourceCulture);
            }
        }
        
        public static string GEBA_LBL_BAUJAHR {
            get {
                return ResourceManager.GetString("GEBA_LBL_BAUJAHR", resourceCulture);
            }
        }
        
        public static string GEBA_LBL_BESCHREIBUNG {
            get {
                return ResourceManager.GetString("GEBA_LBL_BESCHREIBUNG", resourceCulture);
            }
        }
        
        public static string GEBA_LBL_ENERGIESTANDARD {
            get {
                return ResourceManager.GetString("GEBA_LBL_ENERGIESTANDARD", resourceCulture);
            }
        }
        
        public static string GEBA_LBL_GEBAEUDEART {
            get {
                return ResourceManager.GetString("GEBA_LBL_GEBAEUDEART", resourceCulture);
            }
        }
        
        public static string GEBA_LBL_GEBAEUDETYP {
            get {
                return ResourceManager.GetString("GEBA_LBL_GEBAEUDETYP", resourceCulture);
            }
        }
        
        public static string GEBA_LBL_NAME {
            get {
                return ResourceManager.GetString("GEBA_LBL_NAME", resourceCulture);
            }
        }
        
        public static string GEBA_LBL_VERWENDUNG {
            get {
                return ResourceManager.GetString("GEBA_LBL_VERWENDUNG", resourceCulture);
            }
        }
        
        public static string GEBA_LBL_WOHNFLAECHE {
            get {
                return ResourceManager.GetString("GEBA_LBL_WOHNFLAECHE", resourceCulture);
            }
        }
        
        public static string GEBA_MSG_FEHLER {
            get {
                return ResourceManager.GetString("GEBA_MSG_FEHLER", resourceCulture);
            }
        }
        
        public static string GEBA_MSG_NEU {
            get {
                return ResourceManager.GetString("GEBA_MSG_NEU", resourceCulture);
            }
        }
        
        public static string GEBA_SB_HUELLE {
            get {
                return ResourceManager.GetString("GEBA_SB_HUELLE", resourceCulture);
            }
        }
        
        public static string GEBA_SB_HUELLE_HINWEIS {
            get {
                return ResourceManager.GetString("GEBA_SB_HUELLE_HINWEIS", resourceCulture);
            }
        }
        
        public static string GEBA_SB_ZONE_WERT {
            get {
                return ResourceManager.GetString("GEBA_SB_ZONE_WERT", resourceCulture);
            }
        }
        
        public static string GEBA_SB_ZONE_WERT_OHNE_FLAECHE {
            get {
                return ResourceManager.GetString("GEBA_SB_ZONE_WERT_OHNE_FLAECHE", resourceCulture);
            }
        }
        
        public static string GEBA_TITEL {
            get {
                return ResourceManager.GetString("GEBA_TITEL", resourceCulture);
            }
        }
        
        public static string GEBB_AMPEL_UEBERTEMPERATUR_OK {
            get {
                return ResourceManager.GetString("GEBB_AMPEL_UEBERTEMPERATUR_OK", resourceCulture);
            }
        }
        
        public static string GEBB_AMPEL_UEBERTEMPERATUR_UEBER {
            get {
                return ResourceManager.GetString("GEBB_AMPEL_UEBERTEMPERATUR_UEBER", resourceCulture);
            }
        }
        
        public static string GEBB_AUFH_ART_MANUELL {
            get {
                return ResourceManager.GetString("GEBB_AUFH_ART_MANUELL", resourceCulture);
            }
        }
        
        public static string GEBB_AUFH_GRP {
            get {
                return ResourceManager.GetString("GEBB_AUFH_GRP", resourceCulture);
            }
        }
        
        public static string GEBB_AUFH_HRL_AUSKUNFT {
            get {
                return ResourceManager.GetString("GEBB_AUFH_HRL_AUSKUNFT", resourceCulture);
            }
        }
        
        public static string GEBB_AUFH_HRL_FAKTOR_LAUF {
            get {
                return ResourceManager.GetString("GEBB_AUFH_HRL_FAKTOR_LAUF", resourceCulture);
            }
        }
        
        public static string GEBB_AUFH_HRL_MANUELL {
            get {
                return ResourceManager.GetString("GEBB_AUFH_HRL_MANUELL", resourceCulture);
            }
        }
        
        public static string GEBB_AUFH_HRL_SPITZE {
            get {
                return ResourceManager.GetString("GEBB_AUFH_HRL_SPITZE", resourceCulture);
            }
        }
        
        public static string GEBB_AUFH_HRL_ZONEN {
            get {
                return ResourceManager.GetString("GEBB_AUFH_HRL_ZONEN", resourceCulture);
            }
        }
        
        public static string GEBB_AUFH_LBL_ART {
            get {
                return ResourceManager.GetString("GEBB_AUFH_LBL_ART", resourceCulture);
            }
        }
        
        public static string GEBB_AUFH_LBL_AUSLEGUNG {
            get {
                return ResourceManager.GetString("GEBB_AUFH_LBL_AUSLEGUNG", resourceCulture);
            }
        }
        
        public static string GEBB_AUFH_LBL_AUSLEGUNGSHEIZLAST {
            get {
                return ResourceManager.GetString("GEBB_AUFH_LBL_AUSLEGUNGSHEIZLAST", resourceCulture);
            }
        }
        
        public static string GEBB_AUFH_LBL_AUSSEN {
            get {
                return ResourceManager.GetString("GEBB_AUFH_LBL_AUSSEN", resourceCulture);
            }
        }
        
        public static string GEBB_AUFH_LBL_BEGRENZT {
            get {
                return ResourceManager.GetString("GEBB_AUFH_LBL_BEGRENZT", resourceCulture);
            }
        }
        
        public static string GEBB_AUFH_LBL_KAPPUNG {
            get {
                return ResourceManager.GetString("GEBB_AUFH_LBL_KAPPUNG", resourceCulture);
            }
        }
        
        public static string GEBB_AUFH_LBL_LAENGSTE {
            get {
                return ResourceManager.GetString("GEBB_AUFH_LBL_LAENGSTE", resourceCulture);
            }
        }
    }
}
