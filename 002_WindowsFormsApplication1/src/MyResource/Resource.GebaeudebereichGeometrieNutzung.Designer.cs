namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {
        
        public static string GBB_ANL_ZEILE_GEBAEUDE {
            get {
                return ResourceManager.GetString("GBB_ANL_ZEILE_GEBAEUDE", resourceCulture);
            }
        }
        
        public static string GBB_ANL_ZEITPROGRAMM_EIGEN {
            get {
                return ResourceManager.GetString("GBB_ANL_ZEITPROGRAMM_EIGEN", resourceCulture);
            }
        }
        
        public static string GBB_ANL_ZEITPROGRAMM_KEINES {
            get {
                return ResourceManager.GetString("GBB_ANL_ZEITPROGRAMM_KEINES", resourceCulture);
            }
        }
        
        public static string GBB_ANL_ZONEN_UNTERTITEL {
            get {
                return ResourceManager.GetString("GBB_ANL_ZONEN_UNTERTITEL", resourceCulture);
            }
        }
        
        public static string GBB_ANL_ZUM_FELD {
            get {
                return ResourceManager.GetString("GBB_ANL_ZUM_FELD", resourceCulture);
            }
        }
        
        public static string GBB_ANL_ZUSATZ {
            get {
                return ResourceManager.GetString("GBB_ANL_ZUSATZ", resourceCulture);
            }
        }
        
        public static string GBB_ANL_ZUSATZ_OHNE {
            get {
                return ResourceManager.GetString("GBB_ANL_ZUSATZ_OHNE", resourceCulture);
            }
        }
        
        public static string GBB_ANL_ZUSATZ_WIRKT {
            get {
                return ResourceManager.GetString("GBB_ANL_ZUSATZ_WIRKT", resourceCulture);
            }
        }
        
        public static string GBB_GEO_BAUTEILE_KURZ {
            get {
                return ResourceManager.GetString("GBB_GEO_BAUTEILE_KURZ", resourceCulture);
            }
        }
        
        public static string GBB_GEO_BEHEIZT {
            get {
                return ResourceManager.GetString("GBB_GEO_BEHEIZT", resourceCulture);
            }
        }
        
        public static string GBB_GEO_BTN_BAUTEILE {
            get {
                return ResourceManager.GetString("GBB_GEO_BTN_BAUTEILE", resourceCulture);
            }
        }
        
        public static string GBB_GEO_BTN_BAUTEIL_ANLEGEN {
            get {
                return ResourceManager.GetString("GBB_GEO_BTN_BAUTEIL_ANLEGEN", resourceCulture);
            }
        }
        
        public static string GBB_GEO_BTN_KONDITIONIERUNG {
            get {
                return ResourceManager.GetString("GBB_GEO_BTN_KONDITIONIERUNG", resourceCulture);
            }
        }
        
        public static string GBB_GEO_BTN_UEBERGABE {
            get {
                return ResourceManager.GetString("GBB_GEO_BTN_UEBERGABE", resourceCulture);
            }
        }
        
        public static string GBB_GEO_GEKUEHLT {
            get {
                return ResourceManager.GetString("GBB_GEO_GEKUEHLT", resourceCulture);
            }
        }
        
        public static string GBB_GEO_GRP_GEBAEUDE {
            get {
                return ResourceManager.GetString("GBB_GEO_GRP_GEBAEUDE", resourceCulture);
            }
        }
        
        public static string GBB_GEO_HT {
            get {
                return ResourceManager.GetString("GBB_GEO_HT", resourceCulture);
            }
        }
        
        public static string GBB_GEO_INSP_HINWEIS {
            get {
                return ResourceManager.GetString("GBB_GEO_INSP_HINWEIS", resourceCulture);
            }
        }
        
        public static string GBB_GEO_INSP_KEINE {
            get {
                return ResourceManager.GetString("GBB_GEO_INSP_KEINE", resourceCulture);
            }
        }
        
        public static string GBB_GEO_INSP_LEER {
            get {
                return ResourceManager.GetString("GBB_GEO_INSP_LEER", resourceCulture);
            }
        }
        
        public static string GBB_GEO_INSP_UNTERTITEL {
            get {
                return ResourceManager.GetString("GBB_GEO_INSP_UNTERTITEL", resourceCulture);
            }
        }
        
        public static string GBB_GEO_INSP_WEITERE {
            get {
                return ResourceManager.GetString("GBB_GEO_INSP_WEITERE", resourceCulture);
            }
        }
        
        public static string GBB_GEO_KARTE_GEBAEUDE_UT {
            get {
                return ResourceManager.GetString("GBB_GEO_KARTE_GEBAEUDE_UT", resourceCulture);
            }
        }
        
        public static string GBB_GEO_KARTE_LUFT {
            get {
                return ResourceManager.GetString("GBB_GEO_KARTE_LUFT", resourceCulture);
            }
        }
        
        public static string GBB_GEO_LBL_VOLUMEN {
            get {
                return ResourceManager.GetString("GBB_GEO_LBL_VOLUMEN", resourceCulture);
            }
        }
        
        public static string GBB_GEO_LUFT_LEER {
            get {
                return ResourceManager.GetString("GBB_GEO_LUFT_LEER", resourceCulture);
            }
        }
        
        public static string GBB_GEO_MARKE_EINE_ZONE {
            get {
                return ResourceManager.GetString("GBB_GEO_MARKE_EINE_ZONE", resourceCulture);
            }
        }
        
        public static string GBB_GEO_MARKE_FEHLER {
            get {
                return ResourceManager.GetString("GBB_GEO_MARKE_FEHLER", resourceCulture);
            }
        }
        
        public static string GBB_GEO_MARKE_HERGELEITET {
            get {
                return ResourceManager.GetString("GBB_GEO_MARKE_HERGELEITET", resourceCulture);
            }
        }
        
        public static string GBB_GEO_MARKE_NEU {
            get {
                return ResourceManager.GetString("GBB_GEO_MARKE_NEU", resourceCulture);
            }
        }
        
        public static string GBB_GEO_MARKE_VOLLSTAENDIG {
            get {
                return ResourceManager.GetString("GBB_GEO_MARKE_VOLLSTAENDIG", resourceCulture);
            }
        }
        
        public static string GBB_GEO_MARKE_ZONEN {
            get {
                return ResourceManager.GetString("GBB_GEO_MARKE_ZONEN", resourceCulture);
            }
        }
        
        public static string GBB_GEO_MODELL_EIGEN {
            get {
                return ResourceManager.GetString("GBB_GEO_MODELL_EIGEN", resourceCulture);
            }
        }
        
        public static string GBB_GEO_MODELL_TAGESBILANZ {
            get {
                return ResourceManager.GetString("GBB_GEO_MODELL_TAGESBILANZ", resourceCulture);
            }
        }
        
        public static string GBB_GEO_MODELL_VORGABE {
            get {
                return ResourceManager.GetString("GBB_GEO_MODELL_VORGABE", resourceCulture);
            }
        }
        
        public static string GBB_GEO_NACHTLUEFTUNG {
            get {
                return ResourceManager.GetString("GBB_GEO_NACHTLUEFTUNG", resourceCulture);
            }
        }
        
        public static string GBB_GEO_NACHTLUEFTUNG_ERHOEHT {
            get {
                return ResourceManager.GetString("GBB_GEO_NACHTLUEFTUNG_ERHOEHT", resourceCulture);
            }
        }
        
        public static string GBB_GEO_NACHTLUEFTUNG_HOCH {
            get {
                return ResourceManager.GetString("GBB_GEO_NACHTLUEFTUNG_HOCH", resourceCulture);
            }
        }
        
        public static string GBB_GEO_NACHTLUEFTUNG_KEINE {
            get {
                return ResourceManager.GetString("GBB_GEO_NACHTLUEFTUNG_KEINE", resourceCulture);
            }
        }
        
        public static string GBB_GEO_NACHTLUEFTUNG_PLATZHALTER {
            get {
                return ResourceManager.GetString("GBB_GEO_NACHTLUEFTUNG_PLATZHALTER", resourceCulture);
            }
        }
        
        public static string GBB_GEO_SE_ANTEILE_PFLEGEN {
            get {
                return ResourceManager.GetString("GBB_GEO_SE_ANTEILE_PFLEGEN", resourceCulture);
            }
        }
        
        public static string GBB_GEO_SE_EINGEHALTEN {
            get {
                return ResourceManager.GetString("GBB_GEO_SE_EINGEHALTEN", resourceCulture);
            }
        }
        
        public static string GBB_GEO_SE_FWG {
            get {
                return ResourceManager.GetString("GBB_GEO_SE_FWG", resourceCulture);
            }
        }
        
        public static string GBB_GEO_SE_GRUND_ANTEILE {
            get {
                return ResourceManager.GetString("GBB_GEO_SE_GRUND_ANTEILE", resourceCulture);
            }
        }
        
        public static string GBB_GEO_SE_GRUND_BAUWEISE {
            get {
                return ResourceManager.GetString("GBB_GEO_SE_GRUND_BAUWEISE", resourceCulture);
            }
        }
        
        public static string GBB_GEO_SE_GRUND_GRUNDFLAECHE {
            get {
                return ResourceManager.GetString("GBB_GEO_SE_GRUND_GRUNDFLAECHE", resourceCulture);
            }
        }
        
        public static string GBB_GEO_SE_GRUND_REGION {
            get {
                return ResourceManager.GetString("GBB_GEO_SE_GRUND_REGION", resourceCulture);
            }
        }
        
        public static string GBB_GEO_SE_GRUND_VERZICHT {
            get {
                return ResourceManager.GetString("GBB_GEO_SE_GRUND_VERZICHT", resourceCulture);
            }
        }
        
        public static string GBB_GEO_SE_GRUPPE {
            get {
                return ResourceManager.GetString("GBB_GEO_SE_GRUPPE", resourceCulture);
            }
        }
        
        public static string GBB_GEO_SE_HINWEIS_BAUWEISE {
            get {
                return ResourceManager.GetString("GBB_GEO_SE_HINWEIS_BAUWEISE", resourceCulture);
            }
        }
        
        public static string GBB_GEO_SE_HINWEIS_DOPPELFASSADE {
            get {
                return ResourceManager.GetString("GBB_GEO_SE_HINWEIS_DOPPELFASSADE", resourceCulture);
            }
        }
        
        public static string GBB_GEO_SE_HINWEIS_RAHMEN {
            get {
                return ResourceManager.GetString("GBB_GEO_SE_HINWEIS_RAHMEN", resourceCulture);
            }
        }
        
        public static string GBB_GEO_SE_HINWEIS_RAUMTIEFE {
            get {
                return ResourceManager.GetString("GBB_GEO_SE_HINWEIS_RAUMTIEFE", resourceCulture);
            }
        }
        
        public static string GBB_GEO_SE_HINWEIS_S6 {
            get {
                return ResourceManager.GetString("GBB_GEO_SE_HINWEIS_S6", resourceCulture);
            }
        }
        
        public static string GBB_GEO_SE_NICHT_BESTIMMBAR {
            get {
                return ResourceManager.GetString("GBB_GEO_SE_NICHT_BESTIMMBAR", resourceCulture);
            }
        }
        
        public static string GBB_GEO_SE_SVORH {
            get {
                return ResourceManager.GetString("GBB_GEO_SE_SVORH", resourceCulture);
            }
        }
        
        public static string GBB_GEO_SE_SZUL {
            get {
                return ResourceManager.GetString("GBB_GEO_SE_SZUL", resourceCulture);
            }
        }
        
        public static string GBB_GEO_SE_UEBERSCHRITTEN {
            get {
                return ResourceManager.GetString("GBB_GEO_SE_UEBERSCHRITTEN", resourceCulture);
            }
        }
        
        public static string GBB_GEO_SE_URTEIL {
            get {
                return ResourceManager.GetString("GBB_GEO_SE_URTEIL", resourceCulture);
            }
        }
        
        public static string GBB_GEO_SE_VERZICHT {
            get {
                return ResourceManager.GetString("GBB_GEO_SE_VERZICHT", resourceCulture);
            }
        }
        
        public static string GBB_GEO_SE_VERZICHT_GREIFT {
            get {
                return ResourceManager.GetString("GBB_GEO_SE_VERZICHT_GREIFT", resourceCulture);
            }
        }
        
        public static string GBB_GEO_SE_VERZICHT_GREIFT_NICHT {
            get {
                return ResourceManager.GetString("GBB_GEO_SE_VERZICHT_GREIFT_NICHT", resourceCulture);
            }
        }
        
        public static string GBB_GEO_SPERRE_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("GBB_GEO_SPERRE_UEBERNEHMEN", resourceCulture);
            }
        }
        
        public static string GBB_GEO_SP_KONDITIONIERUNG {
            get {
                return ResourceManager.GetString("GBB_GEO_SP_KONDITIONIERUNG", resourceCulture);
            }
        }
        
        public static string GBB_GEO_SP_RAUMHOEHE {
            get {
                return ResourceManager.GetString("GBB_GEO_SP_RAUMHOEHE", resourceCulture);
            }
        }
        
        public static string GBB_GEO_SP_TRENNFLAECHEN {
            get {
                return ResourceManager.GetString("GBB_GEO_SP_TRENNFLAECHEN", resourceCulture);
            }
        }
        
        public static string GBB_GEO_TITEL {
            get {
                return ResourceManager.GetString("GBB_GEO_TITEL", resourceCulture);
            }
        }
        
        public static string GBB_GEO_UNBEHEIZT {
            get {
                return ResourceManager.GetString("GBB_GEO_UNBEHEIZT", resourceCulture);
            }
        }
        
        public static string GBB_GEO_VOLUMEN_HERLEITUNG {
            get {
                return ResourceManager.GetString("GBB_GEO_VOLUMEN_HERLEITUNG", resourceCulture);
            }
        }
        
        public static string GBB_GEO_WERKZEUG_KEINE {
            get {
                return ResourceManager.GetString("GBB_GEO_WERKZEUG_KEINE", resourceCulture);
            }
        }
        
        public static string GBB_GEO_WOHER_DATEI {
            get {
                return ResourceManager.GetString("GBB_GEO_WOHER_DATEI", resourceCulture);
            }
        }
        
        public static string GBB_GEO_WOHER_LEER {
            get {
                return ResourceManager.GetString("GBB_GEO_WOHER_LEER", resourceCulture);
            }
        }
        
        public static string GBB_GEO_WOHER_REGEL {
            get {
                return ResourceManager.GetString("GBB_GEO_WOHER_REGEL", resourceCulture);
            }
        }
        
        public static string GBB_GEO_ZAEHL {
            get {
                return ResourceManager.GetString("GBB_GEO_ZAEHL", resourceCulture);
            }
        }
        
        public static string GBB_GEO_ZONEN_SUMME {
            get {
                return ResourceManager.GetString("GBB_GEO_ZONEN_SUMME", resourceCulture);
            }
        }
        
        public static string GBB_MARKE_GERECHNET {
            get {
                return ResourceManager.GetString("GBB_MARKE_GERECHNET", resourceCulture);
            }
        }
        
        public static string GBB_MARKE_HINWEIS {
            get {
                return ResourceManager.GetString("GBB_MARKE_HINWEIS", resourceCulture);
            }
        }
        
        public static string GBB_MARKE_OHNE_ERGEBNIS {
            get {
                return ResourceManager.GetString("GBB_MARKE_OHNE_ERGEBNIS", resourceCulture);
            }
        }
        
        public static string GBB_MARKE_VERALTET {
            get {
                return ResourceManager.GetString("GBB_MARKE_VERALTET", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_ERWEITERT {
            get {
                return ResourceManager.GetString("GBB_NUTZ_ERWEITERT", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_ERWEITERT_SUMME {
            get {
                return ResourceManager.GetString("GBB_NUTZ_ERWEITERT_SUMME", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_BEHEBEN {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_BEHEBEN", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_BEHEBEN_HINWEIS {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_BEHEBEN_HINWEIS", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_ERKLAER {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_ERKLAER", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_FEHLER_OK {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_FEHLER_OK", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_G_GERAETE_U {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_G_GERAETE_U", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_G_HEIZEN_U {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_G_HEIZEN_U", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_G_KUEHLEN_AUS {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_G_KUEHLEN_AUS", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_G_KUEHLEN_U {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_G_KUEHLEN_U", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_G_LUEFTUNG_U {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_G_LUEFTUNG_U", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_G_PERSONEN_U {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_G_PERSONEN_U", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_K1_AENDERN {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_K1_AENDERN", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_K1_EINKLAPPEN {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_K1_EINKLAPPEN", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_K1_EINTRAG_OHNE {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_K1_EINTRAG_OHNE", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_K1_GRUPPE_MUSTER {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_K1_GRUPPE_MUSTER", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_K1_GRUPPE_OHNE {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_K1_GRUPPE_OHNE", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_K1_KALENDER {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_K1_KALENDER", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_K1_KURZSTATUS {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_K1_KURZSTATUS", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_K1_LEISE {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_K1_LEISE", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_K1_MEHR {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_K1_MEHR", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_K1_MEHR_HINWEIS {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_K1_MEHR_HINWEIS", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_K1_NEU {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_K1_NEU", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_K1_NEU_ABBRECHEN {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_K1_NEU_ABBRECHEN", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_K1_NEU_GESPEICHERT {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_K1_NEU_GESPEICHERT", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_K1_NEU_GESPERRT {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_K1_NEU_GESPERRT", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_K1_NEU_HINWEIS {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_K1_NEU_HINWEIS", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_K1_NEU_NAME {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_K1_NEU_NAME", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_K1_NEU_SPEICHERN {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_K1_NEU_SPEICHERN", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_K1_NEU_TITEL {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_K1_NEU_TITEL", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_K1_NUR_ABW {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_K1_NUR_ABW", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_K1_OHNE_TEXT {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_K1_OHNE_TEXT", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_K1_OHNE_TITEL {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_K1_OHNE_TITEL", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_K1_STATUS {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_K1_STATUS", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_K1_STATUS_FEHLER {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_K1_STATUS_FEHLER", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_K1_STATUS_FEHLER_KAT {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_K1_STATUS_FEHLER_KAT", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_K1_STATUS_KAT {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_K1_STATUS_KAT", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_K1_TITEL {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_K1_TITEL", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_K1_VERWALTEN {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_K1_VERWALTEN", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_K1_VERWALTEN_GESPERRT {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_K1_VERWALTEN_GESPERRT", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_K1_VORLAGE {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_K1_VORLAGE", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_K2_AUSGEBLENDET {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_K2_AUSGEBLENDET", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_K2_LEISE {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_K2_LEISE", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_K2_NUR_ABW {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_K2_NUR_ABW", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_K2_NUR_ABW_GESPERRT {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_K2_NUR_ABW_GESPERRT", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_K2_NUR_ABW_HINWEIS {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_K2_NUR_ABW_HINWEIS", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_K2_TITEL {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_K2_TITEL", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_K2_ZURUECK {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_K2_ZURUECK", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_K3_GESPERRT {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_K3_GESPERRT", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_K3_KNOPF {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_K3_KNOPF", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_K3_LEISE {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_K3_LEISE", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_K3_TEXT {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_K3_TEXT", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_K3_TITEL {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_K3_TITEL", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_K4_KNOPF {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_K4_KNOPF", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_K4_LEISE {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_K4_LEISE", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_K4_TITEL {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_K4_TITEL", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_KOPF_ZUSATZ {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_KOPF_ZUSATZ", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_LASTEN_ERKLAER {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_LASTEN_ERKLAER", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_LASTEN_KLAPP {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_LASTEN_KLAPP", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_LASTEN_SUMME {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_LASTEN_SUMME", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_LUEFTUNG_KLAPP {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_LUEFTUNG_KLAPP", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_LUEFTUNG_SUMME {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_LUEFTUNG_SUMME", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_LUEFTUNG_SUMME_OHNE {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_LUEFTUNG_SUMME_OHNE", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_MARKE_GEBAEUDE {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_MARKE_GEBAEUDE", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_MARKE_GEBAEUDE_HINWEIS {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_MARKE_GEBAEUDE_HINWEIS", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_MARKE_KALENDER {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_MARKE_KALENDER", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_MARKE_KALENDER_HINWEIS {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_MARKE_KALENDER_HINWEIS", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_MARKE_VORLAGE {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_MARKE_VORLAGE", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_MARKE_VORLAGE_HINWEIS {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_MARKE_VORLAGE_HINWEIS", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_OK_SPERRE {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_OK_SPERRE", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_S1_GESETZT {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_S1_GESETZT", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_S1_KURZ {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_S1_KURZ", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_S1_OHNE {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_S1_OHNE", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_S1_TITEL {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_S1_TITEL", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_S2_FEHLER {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_S2_FEHLER", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_S2_HAND {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_S2_HAND", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_S2_HAND_EINS {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_S2_HAND_EINS", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_S2_KEINE {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_S2_KEINE", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_S2_KURZ {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_S2_KURZ", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_S2_OHNE_FEHLER {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_S2_OHNE_FEHLER", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_S2_TITEL {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_S2_TITEL", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_S3_TITEL {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_S3_TITEL", resourceCulture);
            }
        }
    }
}
