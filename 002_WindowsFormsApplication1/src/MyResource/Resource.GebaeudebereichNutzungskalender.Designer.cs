namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {

        public static string GBB_NUTZ_F2_S3_UNTER {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_S3_UNTER", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_S4_KURZ {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_S4_KURZ", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_S4_TITEL {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_S4_TITEL", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_S4_UNTER {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_S4_UNTER", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_SCHRITTE {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_SCHRITTE", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_SP_FENSTER_U {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_SP_FENSTER_U", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_SP_FERIEN_U {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_SP_FERIEN_U", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_SP_GROESSE {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_SP_GROESSE", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_SP_NACHT_U {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_SP_NACHT_U", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_SP_SAISON_U {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_SP_SAISON_U", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_SP_TAG_U {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_SP_TAG_U", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_SP_WE_U {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_SP_WE_U", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_WEITER_ANLAGE {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_WEITER_ANLAGE", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_WE_JE_TAG {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_WE_JE_TAG", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_F2_WIE_WOCHENENDE {
            get {
                return ResourceManager.GetString("GBB_NUTZ_F2_WIE_WOCHENENDE", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_FEHLER_ERWARTET {
            get {
                return ResourceManager.GetString("GBB_NUTZ_FEHLER_ERWARTET", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_FEHLER_UNGUELTIG {
            get {
                return ResourceManager.GetString("GBB_NUTZ_FEHLER_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_FEHLER_WOHER_HAND {
            get {
                return ResourceManager.GetString("GBB_NUTZ_FEHLER_WOHER_HAND", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_FEHLER_WOHER_VORLAGE {
            get {
                return ResourceManager.GetString("GBB_NUTZ_FEHLER_WOHER_VORLAGE", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_FELD_SAMSTAG {
            get {
                return ResourceManager.GetString("GBB_NUTZ_FELD_SAMSTAG", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_FELD_SONNTAG {
            get {
                return ResourceManager.GetString("GBB_NUTZ_FELD_SONNTAG", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_FERIEN {
            get {
                return ResourceManager.GetString("GBB_NUTZ_FERIEN", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_FERIEN_BELEGT {
            get {
                return ResourceManager.GetString("GBB_NUTZ_FERIEN_BELEGT", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_FERIEN_SUMME {
            get {
                return ResourceManager.GetString("GBB_NUTZ_FERIEN_SUMME", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_GILTFUER_HINWEIS {
            get {
                return ResourceManager.GetString("GBB_NUTZ_GILTFUER_HINWEIS", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_GRUND_UNBEHEIZT {
            get {
                return ResourceManager.GetString("GBB_NUTZ_GRUND_UNBEHEIZT", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_HERKUNFT_FEHLER {
            get {
                return ResourceManager.GetString("GBB_NUTZ_HERKUNFT_FEHLER", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_HERKUNFT_GUELTIG {
            get {
                return ResourceManager.GetString("GBB_NUTZ_HERKUNFT_GUELTIG", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_HERKUNFT_HAND {
            get {
                return ResourceManager.GetString("GBB_NUTZ_HERKUNFT_HAND", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_HERKUNFT_HAND_EINS {
            get {
                return ResourceManager.GetString("GBB_NUTZ_HERKUNFT_HAND_EINS", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_HERKUNFT_KEINE {
            get {
                return ResourceManager.GetString("GBB_NUTZ_HERKUNFT_KEINE", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KALENDER {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KALENDER", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KALENDER_SUMME {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KALENDER_SUMME", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_AKTIONEN {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_AKTIONEN", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_CHIP_FEIERTAGE {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_CHIP_FEIERTAGE", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_CHIP_FERIEN {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_CHIP_FERIEN", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_CHIP_HEIZ {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_CHIP_HEIZ", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_CHIP_KUEHL {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_CHIP_KUEHL", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_CHIP_SPRUNG {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_CHIP_SPRUNG", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_CHIP_WOCHENENDE {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_CHIP_WOCHENENDE", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_EINSTIEG {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_EINSTIEG", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_EINSTIEG_HINWEIS {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_EINSTIEG_HINWEIS", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_FEIERTAGE_OHNE_LAND {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_FEIERTAGE_OHNE_LAND", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_FERIEN_WERT {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_FERIEN_WERT", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_GANZJAEHRIG {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_GANZJAEHRIG", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_HERKUNFT_ERBT {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_HERKUNFT_ERBT", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_HERKUNFT_GEBAEUDE {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_HERKUNFT_GEBAEUDE", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_HERKUNFT_ZONE {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_HERKUNFT_ZONE", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_JAHR {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_JAHR", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_JAHR_HINWEIS {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_JAHR_HINWEIS", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_KOPIEREN {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_KOPIEREN", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_KOPIEREN_BLEIBT {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_KOPIEREN_BLEIBT", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_KOPIEREN_HINWEIS {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_KOPIEREN_HINWEIS", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_KOPIEREN_OK {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_KOPIEREN_OK", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_KOPIEREN_QUELLE {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_KOPIEREN_QUELLE", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_MARKE_EIGEN {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_MARKE_EIGEN", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_MARKE_GEERBT {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_MARKE_GEERBT", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_MARKE_MATRIX {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_MARKE_MATRIX", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_MEHR {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_MEHR", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_MEHR_HINWEIS {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_MEHR_HINWEIS", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_ORT {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_ORT", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_PROFIL {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_PROFIL", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_PROFIL_KEINS {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_PROFIL_KEINS", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_TAGTYP {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_TAGTYP", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_TAGTYP_HINWEIS {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_TAGTYP_HINWEIS", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_TT_AKTION {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_TT_AKTION", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_TT_AUSNAHMEN {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_TT_AUSNAHMEN", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_TT_FENSTER {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_TT_FENSTER", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_TT_FERIEN {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_TT_FERIEN", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_TT_GROESSE {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_TT_GROESSE", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_TT_NACHT {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_TT_NACHT", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_TT_SA {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_TT_SA", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_TT_SAISON {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_TT_SAISON", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_TT_SO {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_TT_SO", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_TT_TAG {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_TT_TAG", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_TT_UEBERTRAGEN {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_TT_UEBERTRAGEN", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_TT_UEBERTRAGEN_HINWEIS {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_TT_UEBERTRAGEN_HINWEIS", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_TT_WIE_SA {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_TT_WIE_SA", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_UEBERTRAGEN_KURZ {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_UEBERTRAGEN_KURZ", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_VERWEIS {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_VERWEIS", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_VERWERFEN {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_VERWERFEN", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_VERWERFEN_HINWEIS {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_VERWERFEN_HINWEIS", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_VERWERFEN_KURZ {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_VERWERFEN_KURZ", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_VORGABEN {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_VORGABEN", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_VORGABEN_HINWEIS {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_VORGABEN_HINWEIS", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_VU {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_VU", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_VU_ABBRECHEN {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_VU_ABBRECHEN", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_VU_AUSNAHMEN {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_VU_AUSNAHMEN", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_VU_BLEIBT {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_VU_BLEIBT", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_VU_DANACH {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_VU_DANACH", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_VU_ERFOLG {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_VU_ERFOLG", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_VU_ERSETZT {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_VU_ERSETZT", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_VU_FELD {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_VU_FELD", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_VU_GEBAEUDE {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_VU_GEBAEUDE", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_VU_GRUND_GEBAEUDE {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_VU_GRUND_GEBAEUDE", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_VU_GRUND_NICHTS {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_VU_GRUND_NICHTS", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_VU_HERKUNFT {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_VU_HERKUNFT", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_VU_JETZT {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_VU_JETZT", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_VU_OK {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_VU_OK", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_VU_WIE_GEBAEUDE {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_VU_WIE_GEBAEUDE", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_VU_WIRKUNG {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_VU_WIRKUNG", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_VU_ZONE {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_VU_ZONE", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_WL {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_WL", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_WL_HINWEIS {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_WL_HINWEIS", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_WL_LEER {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_WL_LEER", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_WL_PINSEL {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_WL_PINSEL", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_WL_PINSEL_GESPERRT {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_WL_PINSEL_GESPERRT", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_WL_PINSEL_HINWEIS {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_WL_PINSEL_HINWEIS", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_WL_PINSEL_OHNE {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_WL_PINSEL_OHNE", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_WL_SKALA {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_WL_SKALA", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_WL_ZELLE {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_WL_ZELLE", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_ZURUECK {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_ZURUECK", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_ZURUECK_HINWEIS {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_ZURUECK_HINWEIS", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KAL_ZUSTAND {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KAL_ZUSTAND", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KARTE_PROFIL {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KARTE_PROFIL", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KARTE_VORGABEN {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KARTE_VORGABEN", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_KARTE_VORGABEN_HINWEIS {
            get {
                return ResourceManager.GetString("GBB_NUTZ_KARTE_VORGABEN_HINWEIS", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_MARKE_HAND {
            get {
                return ResourceManager.GetString("GBB_NUTZ_MARKE_HAND", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_NACHTFENSTER_HILFE {
            get {
                return ResourceManager.GetString("GBB_NUTZ_NACHTFENSTER_HILFE", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_ORT_GEBAEUDE {
            get {
                return ResourceManager.GetString("GBB_NUTZ_ORT_GEBAEUDE", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_PROFIL_GILTFUER {
            get {
                return ResourceManager.GetString("GBB_NUTZ_PROFIL_GILTFUER", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_PROFIL_VORLAGE {
            get {
                return ResourceManager.GetString("GBB_NUTZ_PROFIL_VORLAGE", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_PROFIL_VORSCHAU {
            get {
                return ResourceManager.GetString("GBB_NUTZ_PROFIL_VORSCHAU", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_PROFIL_VORSCHLAG {
            get {
                return ResourceManager.GetString("GBB_NUTZ_PROFIL_VORSCHLAG", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_PROFIL_VORSCHLAG_HINWEIS {
            get {
                return ResourceManager.GetString("GBB_NUTZ_PROFIL_VORSCHLAG_HINWEIS", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_PROFIL_VORSCHLAG_KNOPF {
            get {
                return ResourceManager.GetString("GBB_NUTZ_PROFIL_VORSCHLAG_KNOPF", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_REGELUNG {
            get {
                return ResourceManager.GetString("GBB_NUTZ_REGELUNG", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_REGELUNG_MAX {
            get {
                return ResourceManager.GetString("GBB_NUTZ_REGELUNG_MAX", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_REGELUNG_SOMMERLUEFTUNG {
            get {
                return ResourceManager.GetString("GBB_NUTZ_REGELUNG_SOMMERLUEFTUNG", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_REGELUNG_SS_OFFEN {
            get {
                return ResourceManager.GetString("GBB_NUTZ_REGELUNG_SS_OFFEN", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_REGELUNG_SS_STEUERUNG {
            get {
                return ResourceManager.GetString("GBB_NUTZ_REGELUNG_SS_STEUERUNG", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_REGELUNG_STRAHLUNG {
            get {
                return ResourceManager.GetString("GBB_NUTZ_REGELUNG_STRAHLUNG", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_REGELUNG_WRG {
            get {
                return ResourceManager.GetString("GBB_NUTZ_REGELUNG_WRG", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_SAISON_FEHLER {
            get {
                return ResourceManager.GetString("GBB_NUTZ_SAISON_FEHLER", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_SAMMEL_FRAGE {
            get {
                return ResourceManager.GetString("GBB_NUTZ_SAMMEL_FRAGE", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_SAMMEL_HERKUNFT {
            get {
                return ResourceManager.GetString("GBB_NUTZ_SAMMEL_HERKUNFT", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_SAMMEL_UEBERNOMMEN {
            get {
                return ResourceManager.GetString("GBB_NUTZ_SAMMEL_UEBERNOMMEN", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_SAMMEL_ZIEL {
            get {
                return ResourceManager.GetString("GBB_NUTZ_SAMMEL_ZIEL", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_VORGABEN_ALLE {
            get {
                return ResourceManager.GetString("GBB_NUTZ_VORGABEN_ALLE", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_WE_GETRENNT_HINWEIS {
            get {
                return ResourceManager.GetString("GBB_NUTZ_WE_GETRENNT_HINWEIS", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_WE_TRENNEN {
            get {
                return ResourceManager.GetString("GBB_NUTZ_WE_TRENNEN", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_WE_TRENNEN_HINWEIS {
            get {
                return ResourceManager.GetString("GBB_NUTZ_WE_TRENNEN_HINWEIS", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_WE_ZUSAMMEN {
            get {
                return ResourceManager.GetString("GBB_NUTZ_WE_ZUSAMMEN", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_WE_ZUSAMMEN_HINWEIS {
            get {
                return ResourceManager.GetString("GBB_NUTZ_WE_ZUSAMMEN_HINWEIS", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_ZIEL_ALLE {
            get {
                return ResourceManager.GetString("GBB_NUTZ_ZIEL_ALLE", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_ZIEL_UNBEHEIZT {
            get {
                return ResourceManager.GetString("GBB_NUTZ_ZIEL_UNBEHEIZT", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_ZIEL_ZONE {
            get {
                return ResourceManager.GetString("GBB_NUTZ_ZIEL_ZONE", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_ZONE_GEBAEUDE {
            get {
                return ResourceManager.GetString("GBB_NUTZ_ZONE_GEBAEUDE", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_ZONE_KALENDER {
            get {
                return ResourceManager.GetString("GBB_NUTZ_ZONE_KALENDER", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_ZONE_REGELUNG {
            get {
                return ResourceManager.GetString("GBB_NUTZ_ZONE_REGELUNG", resourceCulture);
            }
        }
        
        public static string GBB_NUTZ_ZUM_FELD {
            get {
                return ResourceManager.GetString("GBB_NUTZ_ZUM_FELD", resourceCulture);
            }
        }
        
        public static string GBB_SIM_AMPEL_OK {
            get {
                return ResourceManager.GetString("GBB_SIM_AMPEL_OK", resourceCulture);
            }
        }
        
        public static string GBB_SIM_AMPEL_UEBER {
            get {
                return ResourceManager.GetString("GBB_SIM_AMPEL_UEBER", resourceCulture);
            }
        }
        
        public static string GBB_SIM_ART_DACH {
            get {
                return ResourceManager.GetString("GBB_SIM_ART_DACH", resourceCulture);
            }
        }
        
        public static string GBB_SIM_ART_ERDREICH {
            get {
                return ResourceManager.GetString("GBB_SIM_ART_ERDREICH", resourceCulture);
            }
        }
        
        public static string GBB_SIM_ART_FENSTER {
            get {
                return ResourceManager.GetString("GBB_SIM_ART_FENSTER", resourceCulture);
            }
        }
        
        public static string GBB_SIM_ART_GESAMT {
            get {
                return ResourceManager.GetString("GBB_SIM_ART_GESAMT", resourceCulture);
            }
        }
    }
}
