namespace WindowsFormsApplication1.MyResource
{
    public partial class Resource
    {
        public static string WPA_LBL_BIVALENT {
            get {
                return ResourceManager.GetString("WPA_LBL_BIVALENT", resourceCulture);
            }
        }
        
        public static string WPA_LBL_EINBINDUNG {
            get {
                return ResourceManager.GetString("WPA_LBL_EINBINDUNG", resourceCulture);
            }
        }
        
        public static string WPA_LBL_HOECHSTVORLAUF_LESEN {
            get {
                return ResourceManager.GetString("WPA_LBL_HOECHSTVORLAUF_LESEN", resourceCulture);
            }
        }
        
        public static string WPA_LBL_KAELTEMITTEL {
            get {
                return ResourceManager.GetString("WPA_LBL_KAELTEMITTEL", resourceCulture);
            }
        }
        
        public static string WPA_LBL_MINDESTVOLUMENSTROM {
            get {
                return ResourceManager.GetString("WPA_LBL_MINDESTVOLUMENSTROM", resourceCulture);
            }
        }

        public static string WPA_LBL_PHEIZSTAB {
            get {
                return ResourceManager.GetString("WPA_LBL_PHEIZSTAB", resourceCulture);
            }
        }
        
        public static string WPA_LBL_RUECKLAUF {
            get {
                return ResourceManager.GetString("WPA_LBL_RUECKLAUF", resourceCulture);
            }
        }
        
        public static string WPA_LBL_RUECKLAUF_MAX {
            get {
                return ResourceManager.GetString("WPA_LBL_RUECKLAUF_MAX", resourceCulture);
            }
        }
        
        public static string WPA_LBL_RUECKLAUF_R744 {
            get {
                return ResourceManager.GetString("WPA_LBL_RUECKLAUF_R744", resourceCulture);
            }
        }

        public static string WPA_LBL_SCHNELLWAHL_KAELTEMITTEL {
            get {
                return ResourceManager.GetString("WPA_LBL_SCHNELLWAHL_KAELTEMITTEL", resourceCulture);
            }
        }
        
        public static string WPA_LBL_SPERR_DAUER {
            get {
                return ResourceManager.GetString("WPA_LBL_SPERR_DAUER", resourceCulture);
            }
        }
        
        public static string WPA_LBL_SPERR_HEIZSTAB {
            get {
                return ResourceManager.GetString("WPA_LBL_SPERR_HEIZSTAB", resourceCulture);
            }
        }
        
        public static string WPA_LBL_SPERR_TAGE {
            get {
                return ResourceManager.GetString("WPA_LBL_SPERR_TAGE", resourceCulture);
            }
        }
        
        public static string WPA_LBL_SPERR_VON {
            get {
                return ResourceManager.GetString("WPA_LBL_SPERR_VON", resourceCulture);
            }
        }
        
        public static string WPA_LBL_SPERR_VORLAGE {
            get {
                return ResourceManager.GetString("WPA_LBL_SPERR_VORLAGE", resourceCulture);
            }
        }
        
        public static string WPA_LBL_SPREIZUNG_AUSLEGUNG {
            get {
                return ResourceManager.GetString("WPA_LBL_SPREIZUNG_AUSLEGUNG", resourceCulture);
            }
        }
        
        public static string WPA_LBL_SPREIZUNG_MAX {
            get {
                return ResourceManager.GetString("WPA_LBL_SPREIZUNG_MAX", resourceCulture);
            }
        }
        
        public static string WPA_LBL_SPREIZUNG_MIN {
            get {
                return ResourceManager.GetString("WPA_LBL_SPREIZUNG_MIN", resourceCulture);
            }
        }
        
        public static string WPA_LBL_VON {
            get {
                return ResourceManager.GetString("WPA_LBL_VON", resourceCulture);
            }
        }
        
        public static string WPA_LBL_VORLAUF {
            get {
                return ResourceManager.GetString("WPA_LBL_VORLAUF", resourceCulture);
            }
        }
        
        public static string WPA_LBL_VORLAUF_MAX {
            get {
                return ResourceManager.GetString("WPA_LBL_VORLAUF_MAX", resourceCulture);
            }
        }
        
        public static string WPA_LBL_ZEITPROGRAMM {
            get {
                return ResourceManager.GetString("WPA_LBL_ZEITPROGRAMM", resourceCulture);
            }
        }
        
        public static string WPA_MSG_BETRIEBSART {
            get {
                return ResourceManager.GetString("WPA_MSG_BETRIEBSART", resourceCulture);
            }
        }
        
        public static string WPA_MSG_EXTRAPOLATION_FEHLER {
            get {
                return ResourceManager.GetString("WPA_MSG_EXTRAPOLATION_FEHLER", resourceCulture);
            }
        }
        
        public static string WPA_MSG_FELD {
            get {
                return ResourceManager.GetString("WPA_MSG_FELD", resourceCulture);
            }
        }
        
        public static string WPA_MSG_KENNLINIEN_OHNE_KATALOG {
            get {
                return ResourceManager.GetString("WPA_MSG_KENNLINIEN_OHNE_KATALOG", resourceCulture);
            }
        }
        
        public static string WPA_MSG_KENNLINIEN_UEBERNOMMEN {
            get {
                return ResourceManager.GetString("WPA_MSG_KENNLINIEN_UEBERNOMMEN", resourceCulture);
            }
        }
        
        public static string WPA_MSG_VORLAUF_MAX_BEREICH {
            get {
                return ResourceManager.GetString("WPA_MSG_VORLAUF_MAX_BEREICH", resourceCulture);
            }
        }
        
        public static string WPA_MSG_WAERMEPUMPE {
            get {
                return ResourceManager.GetString("WPA_MSG_WAERMEPUMPE", resourceCulture);
            }
        }

        public static string WPA_OPT_EINBINDUNG_DIREKT {
            get {
                return ResourceManager.GetString("WPA_OPT_EINBINDUNG_DIREKT", resourceCulture);
            }
        }

        public static string WPA_OPT_EINBINDUNG_LEER {
            get {
                return ResourceManager.GetString("WPA_OPT_EINBINDUNG_LEER", resourceCulture);
            }
        }
        
        public static string WPA_OPT_EINBINDUNG_PUFFER {
            get {
                return ResourceManager.GetString("WPA_OPT_EINBINDUNG_PUFFER", resourceCulture);
            }
        }
        
        public static string WPA_OPT_EINBINDUNG_WEICHE {
            get {
                return ResourceManager.GetString("WPA_OPT_EINBINDUNG_WEICHE", resourceCulture);
            }
        }
        
        public static string WPA_OPT_KAELTEMITTEL_LEER {
            get {
                return ResourceManager.GetString("WPA_OPT_KAELTEMITTEL_LEER", resourceCulture);
            }
        }
        
        public static string WPA_OPT_KAELTEMITTEL_R1233ZDE {
            get {
                return ResourceManager.GetString("WPA_OPT_KAELTEMITTEL_R1233ZDE", resourceCulture);
            }
        }

        public static string WPA_OPT_KAELTEMITTEL_R1234ZEE {
            get {
                return ResourceManager.GetString("WPA_OPT_KAELTEMITTEL_R1234ZEE", resourceCulture);
            }
        }

        public static string WPA_OPT_KAELTEMITTEL_R134A {
            get {
                return ResourceManager.GetString("WPA_OPT_KAELTEMITTEL_R134A", resourceCulture);
            }
        }

        public static string WPA_OPT_KAELTEMITTEL_R290 {
            get {
                return ResourceManager.GetString("WPA_OPT_KAELTEMITTEL_R290", resourceCulture);
            }
        }
        
        public static string WPA_OPT_KAELTEMITTEL_R32 {
            get {
                return ResourceManager.GetString("WPA_OPT_KAELTEMITTEL_R32", resourceCulture);
            }
        }
        
        public static string WPA_OPT_KAELTEMITTEL_R407C {
            get {
                return ResourceManager.GetString("WPA_OPT_KAELTEMITTEL_R407C", resourceCulture);
            }
        }
        
        public static string WPA_OPT_KAELTEMITTEL_R410A {
            get {
                return ResourceManager.GetString("WPA_OPT_KAELTEMITTEL_R410A", resourceCulture);
            }
        }
        
        public static string WPA_OPT_KAELTEMITTEL_R454C {
            get {
                return ResourceManager.GetString("WPA_OPT_KAELTEMITTEL_R454C", resourceCulture);
            }
        }
        
        public static string WPA_OPT_KAELTEMITTEL_R455A {
            get {
                return ResourceManager.GetString("WPA_OPT_KAELTEMITTEL_R455A", resourceCulture);
            }
        }

        public static string WPA_OPT_KAELTEMITTEL_R744 {
            get {
                return ResourceManager.GetString("WPA_OPT_KAELTEMITTEL_R744", resourceCulture);
            }
        }
        
        public static string WPA_OPT_KAELTEMITTEL_SONSTIGES {
            get {
                return ResourceManager.GetString("WPA_OPT_KAELTEMITTEL_SONSTIGES", resourceCulture);
            }
        }
        
        public static string WPA_RUECKLAUF_VORSCHLAG {
            get {
                return ResourceManager.GetString("WPA_RUECKLAUF_VORSCHLAG", resourceCulture);
            }
        }
        
        public static string WPA_STB_ARBEITSPUNKT_HERLEITUNG {
            get {
                return ResourceManager.GetString("WPA_STB_ARBEITSPUNKT_HERLEITUNG", resourceCulture);
            }
        }
        
        public static string WPA_STB_BETRIEB {
            get {
                return ResourceManager.GetString("WPA_STB_BETRIEB", resourceCulture);
            }
        }

        public static string WPA_STB_COP {
            get {
                return ResourceManager.GetString("WPA_STB_COP", resourceCulture);
            }
        }
        
        public static string WPA_STB_COP_OHNE {
            get {
                return ResourceManager.GetString("WPA_STB_COP_OHNE", resourceCulture);
            }
        }

        public static string WPA_STB_HEIZLEISTUNG {
            get {
                return ResourceManager.GetString("WPA_STB_HEIZLEISTUNG", resourceCulture);
            }
        }
        
        public static string WPA_STB_HEIZLEISTUNG_OHNE {
            get {
                return ResourceManager.GetString("WPA_STB_HEIZLEISTUNG_OHNE", resourceCulture);
            }
        }
        
        public static string WPA_STB_INVEST {
            get {
                return ResourceManager.GetString("WPA_STB_INVEST", resourceCulture);
            }
        }
        
        public static string WPA_TIP_SCHNELLWAHL_R744 {
            get {
                return ResourceManager.GetString("WPA_TIP_SCHNELLWAHL_R744", resourceCulture);
            }
        }
        
        public static string WPA_UEB_BTN_OK {
            get {
                return ResourceManager.GetString("WPA_UEB_BTN_OK", resourceCulture);
            }
        }
        
        public static string WPA_UEB_CHK_KENNLINIEN {
            get {
                return ResourceManager.GetString("WPA_UEB_CHK_KENNLINIEN", resourceCulture);
            }
        }
        
        public static string WPA_UEB_TEXT_NEU {
            get {
                return ResourceManager.GetString("WPA_UEB_TEXT_NEU", resourceCulture);
            }
        }
        
        public static string WPA_UEB_TEXT_UEBERSCHREIBEN {
            get {
                return ResourceManager.GetString("WPA_UEB_TEXT_UEBERSCHREIBEN", resourceCulture);
            }
        }
        
        public static string WPA_UEB_TEXT_UMBENANNT {
            get {
                return ResourceManager.GetString("WPA_UEB_TEXT_UMBENANNT", resourceCulture);
            }
        }
        
        public static string WPA_UEB_TITEL {
            get {
                return ResourceManager.GetString("WPA_UEB_TITEL", resourceCulture);
            }
        }
        
        public static string WPA_WARN_EINBINDUNG_OHNE_PUFFER {
            get {
                return ResourceManager.GetString("WPA_WARN_EINBINDUNG_OHNE_PUFFER", resourceCulture);
            }
        }
        
        public static string WPA_WARN_GMODG {
            get {
                return ResourceManager.GetString("WPA_WARN_GMODG", resourceCulture);
            }
        }

        public static string WPA_WARN_HOECHSTVORLAUF {
            get {
                return ResourceManager.GetString("WPA_WARN_HOECHSTVORLAUF", resourceCulture);
            }
        }
        
        public static string WPA_WARN_KASKADE {
            get {
                return ResourceManager.GetString("WPA_WARN_KASKADE", resourceCulture);
            }
        }

        public static string WPA_WARN_RUECKLAUF_NIE {
            get {
                return ResourceManager.GetString("WPA_WARN_RUECKLAUF_NIE", resourceCulture);
            }
        }
        
        public static string WPA_WARN_SPREIZUNG {
            get {
                return ResourceManager.GetString("WPA_WARN_SPREIZUNG", resourceCulture);
            }
        }
        
        public static string WPA_WARN_UEBERGABE_BEGRENZT {
            get {
                return ResourceManager.GetString("WPA_WARN_UEBERGABE_BEGRENZT", resourceCulture);
            }
        }
        
        public static string WPA_WARN_VORWAERM_OHNE_KESSEL {
            get {
                return ResourceManager.GetString("WPA_WARN_VORWAERM_OHNE_KESSEL", resourceCulture);
            }
        }

        public static string WPA_WT_DI {
            get {
                return ResourceManager.GetString("WPA_WT_DI", resourceCulture);
            }
        }

        public static string WPA_WT_DO {
            get {
                return ResourceManager.GetString("WPA_WT_DO", resourceCulture);
            }
        }

        public static string WPA_WT_FR {
            get {
                return ResourceManager.GetString("WPA_WT_FR", resourceCulture);
            }
        }

        public static string WPA_WT_MI {
            get {
                return ResourceManager.GetString("WPA_WT_MI", resourceCulture);
            }
        }

        public static string WPA_WT_MO {
            get {
                return ResourceManager.GetString("WPA_WT_MO", resourceCulture);
            }
        }

        public static string WPA_WT_SA {
            get {
                return ResourceManager.GetString("WPA_WT_SA", resourceCulture);
            }
        }

        public static string WPA_WT_SO {
            get {
                return ResourceManager.GetString("WPA_WT_SO", resourceCulture);
            }
        }
        
        public static string WPI_KOSTEN_KEINE {
            get {
                return ResourceManager.GetString("WPI_KOSTEN_KEINE", resourceCulture);
            }
        }
        
        public static string WPI_KOSTEN_SUMMEN {
            get {
                return ResourceManager.GetString("WPI_KOSTEN_SUMMEN", resourceCulture);
            }
        }
        
        public static string WPI_TIP_KOSTEN_NEU {
            get {
                return ResourceManager.GetString("WPI_TIP_KOSTEN_NEU", resourceCulture);
            }
        }
        
        public static string WPKL_BTN_ABBRUCH {
            get {
                return ResourceManager.GetString("WPKL_BTN_ABBRUCH", resourceCulture);
            }
        }
        
        public static string WPKL_BTN_ITEMNEU {
            get {
                return ResourceManager.GetString("WPKL_BTN_ITEMNEU", resourceCulture);
            }
        }
        
        public static string WPKL_BTN_ZEILE_LOESCHEN {
            get {
                return ResourceManager.GetString("WPKL_BTN_ZEILE_LOESCHEN", resourceCulture);
            }
        }
        
        public static string WPKL_GRP_NEU {
            get {
                return ResourceManager.GetString("WPKL_GRP_NEU", resourceCulture);
            }
        }
        
        public static string WPKL_LBL_COP {
            get {
                return ResourceManager.GetString("WPKL_LBL_COP", resourceCulture);
            }
        }
        
        public static string WPKL_LBL_NEUVORLAUF {
            get {
                return ResourceManager.GetString("WPKL_LBL_NEUVORLAUF", resourceCulture);
            }
        }
        
        public static string WPKL_LBL_PTHERM {
            get {
                return ResourceManager.GetString("WPKL_LBL_PTHERM", resourceCulture);
            }
        }
        
        public static string WPKL_LBL_STUETZSTELLEN {
            get {
                return ResourceManager.GetString("WPKL_LBL_STUETZSTELLEN", resourceCulture);
            }
        }
        
        public static string WPKL_LBL_TEMPERATUR {
            get {
                return ResourceManager.GetString("WPKL_LBL_TEMPERATUR", resourceCulture);
            }
        }
        
        public static string WPKL_LBL_VORLAUFLISTE {
            get {
                return ResourceManager.GetString("WPKL_LBL_VORLAUFLISTE", resourceCulture);
            }
        }

        public static string WPKL_MSG_FELD {
            get {
                return ResourceManager.GetString("WPKL_MSG_FELD", resourceCulture);
            }
        }
        
        public static string WPKL_MSG_KEIN_VORLAUF {
            get {
                return ResourceManager.GetString("WPKL_MSG_KEIN_VORLAUF", resourceCulture);
            }
        }
        
        public static string WPKL_SP_AKTION {
            get {
                return ResourceManager.GetString("WPKL_SP_AKTION", resourceCulture);
            }
        }
        
        public static string WPKL_SP_PTHERM {
            get {
                return ResourceManager.GetString("WPKL_SP_PTHERM", resourceCulture);
            }
        }
        
        public static string WPKL_SP_TEMPERATUR {
            get {
                return ResourceManager.GetString("WPKL_SP_TEMPERATUR", resourceCulture);
            }
        }
        
        public static string WPKL_SP_VORLAUF {
            get {
                return ResourceManager.GetString("WPKL_SP_VORLAUF", resourceCulture);
            }
        }
        
        public static string WPKL_TITEL {
            get {
                return ResourceManager.GetString("WPKL_TITEL", resourceCulture);
            }
        }
        
        public static string WPK_CHK_KUEHLBETRIEB {
            get {
                return ResourceManager.GetString("WPK_CHK_KUEHLBETRIEB", resourceCulture);
            }
        }

        public static string WPK_CHK_KUEHL_FREI {
            get {
                return ResourceManager.GetString("WPK_CHK_KUEHL_FREI", resourceCulture);
            }
        }
        
        public static string WPK_CHK_NUR_KUEHLUNG {
            get {
                return ResourceManager.GetString("WPK_CHK_NUR_KUEHLUNG", resourceCulture);
            }
        }
        
        public static string WPK_FREI_SPERR_BAUART {
            get {
                return ResourceManager.GetString("WPK_FREI_SPERR_BAUART", resourceCulture);
            }
        }
        
        public static string WPK_FREI_SPERR_QUELLE {
            get {
                return ResourceManager.GetString("WPK_FREI_SPERR_QUELLE", resourceCulture);
            }
        }
        
        public static string WPK_GRP_KUEHLBETRIEB {
            get {
                return ResourceManager.GetString("WPK_GRP_KUEHLBETRIEB", resourceCulture);
            }
        }
        
        public static string WPK_HRL_ANTEILIG {
            get {
                return ResourceManager.GetString("WPK_HRL_ANTEILIG", resourceCulture);
            }
        }
        
        public static string WPK_HRL_HILFSSTROM {
            get {
                return ResourceManager.GetString("WPK_HRL_HILFSSTROM", resourceCulture);
            }
        }
        
        public static string WPK_HRL_KUEHLTRAEGER_WEITERE {
            get {
                return ResourceManager.GetString("WPK_HRL_KUEHLTRAEGER_WEITERE", resourceCulture);
            }
        }
        
        public static string WPK_HRL_KUEHL_FREI {
            get {
                return ResourceManager.GetString("WPK_HRL_KUEHL_FREI", resourceCulture);
            }
        }
        
        public static string WPK_HRL_KUEHL_FREI_GRAEDIGKEIT {
            get {
                return ResourceManager.GetString("WPK_HRL_KUEHL_FREI_GRAEDIGKEIT", resourceCulture);
            }
        }
        
        public static string WPK_HRL_NENNKUEHL_OHNE_KENNLINIE {
            get {
                return ResourceManager.GetString("WPK_HRL_NENNKUEHL_OHNE_KENNLINIE", resourceCulture);
            }
        }
        
        public static string WPK_HRL_UMSCHALTUNG {
            get {
                return ResourceManager.GetString("WPK_HRL_UMSCHALTUNG", resourceCulture);
            }
        }
        
        public static string WPK_HRL_WIE_PROJEKT {
            get {
                return ResourceManager.GetString("WPK_HRL_WIE_PROJEKT", resourceCulture);
            }
        }
        
        public static string WPK_HRL_ZAEHLER {
            get {
                return ResourceManager.GetString("WPK_HRL_ZAEHLER", resourceCulture);
            }
        }
        
        public static string WPK_KWN_AKTIV {
            get {
                return ResourceManager.GetString("WPK_KWN_AKTIV", resourceCulture);
            }
        }
        
        public static string WPK_KWN_GRAEDIGKEIT {
            get {
                return ResourceManager.GetString("WPK_KWN_GRAEDIGKEIT", resourceCulture);
            }
        }
        
        public static string WPK_KWN_HINWEIS_AK3 {
            get {
                return ResourceManager.GetString("WPK_KWN_HINWEIS_AK3", resourceCulture);
            }
        }

        public static string WPK_KWN_HINWEIS_KAELTEGEFUEHRT {
            get {
                return ResourceManager.GetString("WPK_KWN_HINWEIS_KAELTEGEFUEHRT", resourceCulture);
            }
        }
        
        public static string WPK_KWN_HINWEIS_KAELTEGEFUEHRT_AUSSENLUFT {
            get {
                return ResourceManager.GetString("WPK_KWN_HINWEIS_KAELTEGEFUEHRT_AUSSENLUFT", resourceCulture);
            }
        }
        
        public static string WPK_KWN_HINWEIS_KAELTEGEFUEHRT_QUELLE {
            get {
                return ResourceManager.GetString("WPK_KWN_HINWEIS_KAELTEGEFUEHRT_QUELLE", resourceCulture);
            }
        }
        
        public static string WPK_KWN_HINWEIS_KAELTEGEFUEHRT_UMWELT {
            get {
                return ResourceManager.GetString("WPK_KWN_HINWEIS_KAELTEGEFUEHRT_UMWELT", resourceCulture);
            }
        }
        
        public static string WPK_KWN_HINWEIS_KUEHLVORLAUF {
            get {
                return ResourceManager.GetString("WPK_KWN_HINWEIS_KUEHLVORLAUF", resourceCulture);
            }
        }
        
        public static string WPK_KWN_HINWEIS_LUFT {
            get {
                return ResourceManager.GetString("WPK_KWN_HINWEIS_LUFT", resourceCulture);
            }
        }
        
        public static string WPK_KWN_HINWEIS_QUELLE_GESPERRT {
            get {
                return ResourceManager.GetString("WPK_KWN_HINWEIS_QUELLE_GESPERRT", resourceCulture);
            }
        }
        
        public static string WPK_KWN_HINWEIS_QUELLSPEICHER {
            get {
                return ResourceManager.GetString("WPK_KWN_HINWEIS_QUELLSPEICHER", resourceCulture);
            }
        }
        
        public static string WPK_KWN_HINWEIS_SPERRE {
            get {
                return ResourceManager.GetString("WPK_KWN_HINWEIS_SPERRE", resourceCulture);
            }
        }
        
        public static string WPK_KWN_HINWEIS_UEBERSCHUSS_QUELLE_GESPERRT {
            get {
                return ResourceManager.GetString("WPK_KWN_HINWEIS_UEBERSCHUSS_QUELLE_GESPERRT", resourceCulture);
            }
        }
        
        public static string WPK_KWN_HINWEIS_WAERMEGEFUEHRT {
            get {
                return ResourceManager.GetString("WPK_KWN_HINWEIS_WAERMEGEFUEHRT", resourceCulture);
            }
        }
        
        public static string WPK_KWN_HINWEIS_WAERMEGEFUEHRT_BEGRENZT {
            get {
                return ResourceManager.GetString("WPK_KWN_HINWEIS_WAERMEGEFUEHRT_BEGRENZT", resourceCulture);
            }
        }
        
        public static string WPK_KWN_HINWEIS_WAERMEGEFUEHRT_LUFT {
            get {
                return ResourceManager.GetString("WPK_KWN_HINWEIS_WAERMEGEFUEHRT_LUFT", resourceCulture);
            }
        }
        
        public static string WPK_KWN_KAELTEGEFUEHRT_ERL {
            get {
                return ResourceManager.GetString("WPK_KWN_KAELTEGEFUEHRT_ERL", resourceCulture);
            }
        }

        public static string WPK_KWN_QUELLE_UEBERSCHUSS {
            get {
                return ResourceManager.GetString("WPK_KWN_QUELLE_UEBERSCHUSS", resourceCulture);
            }
        }
        
        public static string WPK_KWN_QUELLE_UEBERSCHUSS_LUFT {
            get {
                return ResourceManager.GetString("WPK_KWN_QUELLE_UEBERSCHUSS_LUFT", resourceCulture);
            }
        }
        
        public static string WPK_KWN_SCHNITTMENGE_ERL {
            get {
                return ResourceManager.GetString("WPK_KWN_SCHNITTMENGE_ERL", resourceCulture);
            }
        }
        
        public static string WPK_KWN_UEBERSCHUSS_AUSSENLUFT {
            get {
                return ResourceManager.GetString("WPK_KWN_UEBERSCHUSS_AUSSENLUFT", resourceCulture);
            }
        }
        
        public static string WPK_KWN_UEBERSCHUSS_AUSSENLUFT_ERL {
            get {
                return ResourceManager.GetString("WPK_KWN_UEBERSCHUSS_AUSSENLUFT_ERL", resourceCulture);
            }
        }
        
        public static string WPK_KWN_UEBERSCHUSS_BEGRENZT {
            get {
                return ResourceManager.GetString("WPK_KWN_UEBERSCHUSS_BEGRENZT", resourceCulture);
            }
        }
        
        public static string WPK_KWN_UEBERSCHUSS_BEGRENZT_ERL {
            get {
                return ResourceManager.GetString("WPK_KWN_UEBERSCHUSS_BEGRENZT_ERL", resourceCulture);
            }
        }

        public static string WPK_KWN_UEBERSCHUSS_QUELLE {
            get {
                return ResourceManager.GetString("WPK_KWN_UEBERSCHUSS_QUELLE", resourceCulture);
            }
        }

        public static string WPK_KWN_UEBERSCHUSS_QUELLE_ERL {
            get {
                return ResourceManager.GetString("WPK_KWN_UEBERSCHUSS_QUELLE_ERL", resourceCulture);
            }
        }
        
        public static string WPK_KWN_UEBERSCHUSS_QUELLE_ERL_ERDSONDE {
            get {
                return ResourceManager.GetString("WPK_KWN_UEBERSCHUSS_QUELLE_ERL_ERDSONDE", resourceCulture);
            }
        }
        
        public static string WPK_KWN_UEBERSCHUSS_UMWELT {
            get {
                return ResourceManager.GetString("WPK_KWN_UEBERSCHUSS_UMWELT", resourceCulture);
            }
        }
        
        public static string WPK_KWN_UEBERSCHUSS_UMWELT_ERL {
            get {
                return ResourceManager.GetString("WPK_KWN_UEBERSCHUSS_UMWELT_ERL", resourceCulture);
            }
        }
        
        public static string WPK_KWN_WAERMEGEFUEHRT {
            get {
                return ResourceManager.GetString("WPK_KWN_WAERMEGEFUEHRT", resourceCulture);
            }
        }
        
        public static string WPK_KWN_WAERMEGEFUEHRT_ERL {
            get {
                return ResourceManager.GetString("WPK_KWN_WAERMEGEFUEHRT_ERL", resourceCulture);
            }
        }
        
        public static string WPK_KWN_WAERME_UEBERSCHUSS {
            get {
                return ResourceManager.GetString("WPK_KWN_WAERME_UEBERSCHUSS", resourceCulture);
            }
        }
        
        public static string WPK_LBL_ABRECHNUNG {
            get {
                return ResourceManager.GetString("WPK_LBL_ABRECHNUNG", resourceCulture);
            }
        }
        
        public static string WPK_LBL_BAUART {
            get {
                return ResourceManager.GetString("WPK_LBL_BAUART", resourceCulture);
            }
        }
        
        public static string WPK_LBL_HILFSSTROM {
            get {
                return ResourceManager.GetString("WPK_LBL_HILFSSTROM", resourceCulture);
            }
        }
        
        public static string WPK_LBL_KUEHLTRAEGER {
            get {
                return ResourceManager.GetString("WPK_LBL_KUEHLTRAEGER", resourceCulture);
            }
        }
        
        public static string WPK_LBL_KUEHL_FREI_GRAEDIGKEIT {
            get {
                return ResourceManager.GetString("WPK_LBL_KUEHL_FREI_GRAEDIGKEIT", resourceCulture);
            }
        }
        
        public static string WPK_LBL_KUEHL_FREI_LEISTUNG {
            get {
                return ResourceManager.GetString("WPK_LBL_KUEHL_FREI_LEISTUNG", resourceCulture);
            }
        }

        public static string WPK_LBL_KUEHL_VORLAUF {
            get {
                return ResourceManager.GetString("WPK_LBL_KUEHL_VORLAUF", resourceCulture);
            }
        }
        
        public static string WPK_MSG_HILFSSTROM_BEREICH {
            get {
                return ResourceManager.GetString("WPK_MSG_HILFSSTROM_BEREICH", resourceCulture);
            }
        }
        
        public static string WPK_MSG_KUEHL_FREI_GRAEDIGKEIT {
            get {
                return ResourceManager.GetString("WPK_MSG_KUEHL_FREI_GRAEDIGKEIT", resourceCulture);
            }
        }
        
        public static string WPK_MSG_KUEHL_FREI_LEISTUNG {
            get {
                return ResourceManager.GetString("WPK_MSG_KUEHL_FREI_LEISTUNG", resourceCulture);
            }
        }
        
        public static string WPK_OPT_ANTEILIG {
            get {
                return ResourceManager.GetString("WPK_OPT_ANTEILIG", resourceCulture);
            }
        }
        
        public static string WPK_OPT_ZAEHLER {
            get {
                return ResourceManager.GetString("WPK_OPT_ZAEHLER", resourceCulture);
            }
        }

        public static string WPK_PH_HILFSSTROM {
            get {
                return ResourceManager.GetString("WPK_PH_HILFSSTROM", resourceCulture);
            }
        }
        
        public static string WPK_PH_KUEHLTRAEGER {
            get {
                return ResourceManager.GetString("WPK_PH_KUEHLTRAEGER", resourceCulture);
            }
        }
        
        public static string WPK_PH_KUEHL_FREI_GRAEDIGKEIT {
            get {
                return ResourceManager.GetString("WPK_PH_KUEHL_FREI_GRAEDIGKEIT", resourceCulture);
            }
        }
        
        public static string WPK_PH_KUEHL_FREI_LEISTUNG {
            get {
                return ResourceManager.GetString("WPK_PH_KUEHL_FREI_LEISTUNG", resourceCulture);
            }
        }

        public static string WPK_PH_KUEHL_VORLAUF {
            get {
                return ResourceManager.GetString("WPK_PH_KUEHL_VORLAUF", resourceCulture);
            }
        }
        
        public static string WPK_VORLAUF_ACHSEN {
            get {
                return ResourceManager.GetString("WPK_VORLAUF_ACHSEN", resourceCulture);
            }
        }
        
        public static string WPK_VORLAUF_HEIZLAGE {
            get {
                return ResourceManager.GetString("WPK_VORLAUF_HEIZLAGE", resourceCulture);
            }
        }
        
        public static string WPS_ACHSE_PKUEHL {
            get {
                return ResourceManager.GetString("WPS_ACHSE_PKUEHL", resourceCulture);
            }
        }
        
        public static string WPS_ACHSE_TEMPERATUR {
            get {
                return ResourceManager.GetString("WPS_ACHSE_TEMPERATUR", resourceCulture);
            }
        }
        
        public static string WPS_BTN_KENNDATEN {
            get {
                return ResourceManager.GetString("WPS_BTN_KENNDATEN", resourceCulture);
            }
        }
        
        public static string WPS_BTN_KENNDATEN_KURZ {
            get {
                return ResourceManager.GetString("WPS_BTN_KENNDATEN_KURZ", resourceCulture);
            }
        }
        
        public static string WPS_BTN_LOESCHEN {
            get {
                return ResourceManager.GetString("WPS_BTN_LOESCHEN", resourceCulture);
            }
        }
        
        public static string WPS_BTN_NEU {
            get {
                return ResourceManager.GetString("WPS_BTN_NEU", resourceCulture);
            }
        }

        public static string WPS_ERL_MEHRLEITER {
            get {
                return ResourceManager.GetString("WPS_ERL_MEHRLEITER", resourceCulture);
            }
        }
    }
}
