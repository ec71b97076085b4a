namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {
        
        public static string KI_DLG_MASKE_WBX {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_WBX", resourceCulture);
            }
        }
        
        public static string KI_DLG_MASKE_WIZP {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_WIZP", resourceCulture);
            }
        }
        
        public static string KI_DLG_MASKE_WP {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_WP", resourceCulture);
            }
        }
        
        public static string KI_DLG_MASKE_WPA {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_WPA", resourceCulture);
            }
        }
        
        public static string KI_DLG_MASKE_WPKL {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_WPKL", resourceCulture);
            }
        }
        
        public static string KI_DLG_MASKE_WP_ANLAGE {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_WP_ANLAGE", resourceCulture);
            }
        }
        
        public static string KI_DLG_MASKE_WSE {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_WSE", resourceCulture);
            }
        }
        
        public static string KI_DLG_MASKE_WSEN {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_WSEN", resourceCulture);
            }
        }
        
        public static string KI_DLG_MASKE_ZONEN_INSPEKTOR {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_ZONEN_INSPEKTOR", resourceCulture);
            }
        }
        
        public static string KI_DLG_MEHRERE_OFFEN {
            get {
                return ResourceManager.GetString("KI_DLG_MEHRERE_OFFEN", resourceCulture);
            }
        }
        
        public static string KI_DLG_MEHRFACH_OFFEN {
            get {
                return ResourceManager.GetString("KI_DLG_MEHRFACH_OFFEN", resourceCulture);
            }
        }
        
        public static string KI_DLG_MODK_BESCHREIBUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_MODK_BESCHREIBUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_MODK_BEZEICHNER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_MODK_BEZEICHNER_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_MODK_BREITE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_MODK_BREITE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_MODK_DEGRADATION_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_MODK_DEGRADATION_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_MODK_ENERGIE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_MODK_ENERGIE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_MODK_FIRMA_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_MODK_FIRMA_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_MODK_IKURZSCHLUSS_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_MODK_IKURZSCHLUSS_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_MODK_IMPP_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_MODK_IMPP_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_MODK_LADEZUSTAND_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_MODK_LADEZUSTAND_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_MODK_LAENGE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_MODK_LAENGE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_MODK_LEISTUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_MODK_LEISTUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_MODK_PMAX_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_MODK_PMAX_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_MODK_PV_BEZEICHNER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_MODK_PV_BEZEICHNER_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_MODK_SELBSTENTLADUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_MODK_SELBSTENTLADUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_MODK_STANDBY_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_MODK_STANDBY_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_MODK_TECHNOLOGIE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_MODK_TECHNOLOGIE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_MODK_TEMPKOEFF_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_MODK_TEMPKOEFF_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_MODK_TNOCT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_MODK_TNOCT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_MODK_TYP_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_MODK_TYP_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_MODK_ULEERLAUF_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_MODK_ULEERLAUF_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_MODK_UMPP_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_MODK_UMPP_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_MODK_WG_RT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_MODK_WG_RT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_MODK_WIRKUNGSGRAD_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_MODK_WIRKUNGSGRAD_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_MODK_ZYKLEN_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_MODK_ZYKLEN_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_NICHT_AKTIV {
            get {
                return ResourceManager.GetString("KI_DLG_NICHT_AKTIV", resourceCulture);
            }
        }
        
        public static string KI_DLG_NICHT_OFFEN {
            get {
                return ResourceManager.GetString("KI_DLG_NICHT_OFFEN", resourceCulture);
            }
        }
        
        public static string KI_DLG_NICHT_SETZBAR {
            get {
                return ResourceManager.GetString("KI_DLG_NICHT_SETZBAR", resourceCulture);
            }
        }
        
        public static string KI_DLG_NOCH_NICHT_STEUERBAR {
            get {
                return ResourceManager.GetString("KI_DLG_NOCH_NICHT_STEUERBAR", resourceCulture);
            }
        }
        
        public static string KI_DLG_NUD_AFA_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_NUD_AFA_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_NUD_AFA_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_NUD_AFA_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_NUD_ART_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_NUD_ART_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_NUD_ART_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_NUD_ART_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_NUD_INST_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_NUD_INST_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_NUD_INST_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_NUD_INST_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_NUD_NEUAFA_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_NUD_NEUAFA_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_NUD_NEUAFA_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_NUD_NEUAFA_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_NUD_NEUINST_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_NUD_NEUINST_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_NUD_NEUINST_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_NUD_NEUINST_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_NUD_NEUWART_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_NUD_NEUWART_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_NUD_NEUWART_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_NUD_NEUWART_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_NUD_NEUWERT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_NUD_NEUWERT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_NUD_NEUWERT_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_NUD_NEUWERT_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_NUD_QUELLE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_NUD_QUELLE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_NUD_QUELLE_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_NUD_QUELLE_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_NUD_SUCHE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_NUD_SUCHE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_NUD_TECHNIK_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_NUD_TECHNIK_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_NUD_TECHNIK_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_NUD_TECHNIK_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_NUD_WART_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_NUD_WART_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_NUD_WART_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_NUD_WART_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_NUD_WERT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_NUD_WERT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_NUD_WERT_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_NUD_WERT_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_OFFENE_MASKE {
            get {
                return ResourceManager.GetString("KI_DLG_OFFENE_MASKE", resourceCulture);
            }
        }
        
        public static string KI_DLG_OHNE_AENDERUNG {
            get {
                return ResourceManager.GetString("KI_DLG_OHNE_AENDERUNG", resourceCulture);
            }
        }
        
        public static string KI_DLG_PAUS_ANLAGENVOLUMEN_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PAUS_ANLAGENVOLUMEN_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PAUS_DECKUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PAUS_DECKUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PAUS_GEREGELT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PAUS_GEREGELT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PAUS_HEIZGRENZE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PAUS_HEIZGRENZE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PAUS_KLASSE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PAUS_KLASSE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PAUS_MINDESTLAUFZEIT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PAUS_MINDESTLAUFZEIT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PAUS_SPERRPROFIL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PAUS_SPERRPROFIL_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PAUS_STARTZIEL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PAUS_STARTZIEL_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PAUS_UEBERGABE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PAUS_UEBERGABE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PAUS_VORLAGE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PAUS_VORLAGE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PAUS_ZWEIT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PAUS_ZWEIT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PBRS_KATALOGWAHL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PBRS_KATALOGWAHL_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PBRS_WERT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PBRS_WERT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PEAK_ADAPTIV_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PEAK_ADAPTIV_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PEAK_BEZUGSPREIS_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PEAK_BEZUGSPREIS_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PEAK_CCAP_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PEAK_CCAP_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PEAK_CPOW_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PEAK_CPOW_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PEAK_ETA_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PEAK_ETA_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PEAK_GANGLINIE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PEAK_GANGLINIE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PEAK_HERKUNFT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PEAK_HERKUNFT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PEAK_HERKUNFT_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_PEAK_HERKUNFT_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_PEAK_IFIX_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PEAK_IFIX_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PEAK_KAPAZITAET_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PEAK_KAPAZITAET_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PEAK_KOMPAT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PEAK_KOMPAT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PEAK_LEISTUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PEAK_LEISTUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PEAK_LP_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PEAK_LP_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PEAK_NUTZUNGSDAUER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PEAK_NUTZUNGSDAUER_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PEAK_P_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PEAK_P_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PEAK_QUELLE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PEAK_QUELLE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PEAK_REIHE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PEAK_REIHE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PEAK_REIHE_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_PEAK_REIHE_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_PEAK_REITER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PEAK_REITER_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PEAK_REITER_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_PEAK_REITER_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_PEAK_SCHWELLE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PEAK_SCHWELLE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PEAK_SOCMAX_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PEAK_SOCMAX_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PEAK_SOCMIN_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PEAK_SOCMIN_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PEAK_SOC_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PEAK_SOC_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PEAK_STARTSOC_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PEAK_STARTSOC_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PEAK_ZIEL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PEAK_ZIEL_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PEAK_ZINS_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PEAK_ZINS_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PKOPF_BEARBEITER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PKOPF_BEARBEITER_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PKOPF_BESCHREIBUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PKOPF_BESCHREIBUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PKOPF_KLIMA_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PKOPF_KLIMA_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PKOPF_KUNDE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PKOPF_KUNDE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PKOPF_NAME_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PKOPF_NAME_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PKOPF_NAME_FEST {
            get {
                return ResourceManager.GetString("KI_DLG_PKOPF_NAME_FEST", resourceCulture);
            }
        }
        
        public static string KI_DLG_PRK_BEARBEITER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PRK_BEARBEITER_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PRK_BESCHREIBUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PRK_BESCHREIBUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PRK_KUNDE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PRK_KUNDE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PRK_NAME_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PRK_NAME_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PRK_QUELLE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PRK_QUELLE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PRV_BEZEICHNER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PRV_BEZEICHNER_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PRV_HAKEN_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PRV_HAKEN_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PRV_QUELLE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PRV_QUELLE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PRV_ZIELNAME_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PRV_ZIELNAME_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PRV_ZIELNAME_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_PRV_ZIELNAME_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_PSPP_ANLAGE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PSPP_ANLAGE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PSPV_ANTEILE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PSPV_ANTEILE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PSPV_AUFSTELLRAUM_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PSPV_AUFSTELLRAUM_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PSPV_BEREITSCHAFT_TEMPERATUR_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PSPV_BEREITSCHAFT_TEMPERATUR_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PSPV_BEZEICHNER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PSPV_BEZEICHNER_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PSPV_ENTLADELEISTUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PSPV_ENTLADELEISTUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PSPV_ENTLADEPRIO_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PSPV_ENTLADEPRIO_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PSPV_ENTNAHME_BW_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PSPV_ENTNAHME_BW_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PSPV_ENTNAHME_HEIZUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PSPV_ENTNAHME_HEIZUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PSPV_ENTNAHME_PROZESS_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PSPV_ENTNAHME_PROZESS_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PSPV_FWM_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PSPV_FWM_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PSPV_FWM_GRAEDIGKEIT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PSPV_FWM_GRAEDIGKEIT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PSPV_HOEHE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PSPV_HOEHE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PSPV_LADELEISTUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PSPV_LADELEISTUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PSPV_LAMBDA_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PSPV_LAMBDA_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PSPV_MINDESTFUELLSTAND_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PSPV_MINDESTFUELLSTAND_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PSPV_NUTZUNG_BW_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PSPV_NUTZUNG_BW_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PSPV_NUTZUNG_HEIZUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PSPV_NUTZUNG_HEIZUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PSPV_NUTZUNG_KAELTE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PSPV_NUTZUNG_KAELTE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PSPV_NUTZUNG_PROZESS_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PSPV_NUTZUNG_PROZESS_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PSPV_RUECKLAUF_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PSPV_RUECKLAUF_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PSPV_SCHICHTEN_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PSPV_SCHICHTEN_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PSPV_SCHWELLE_AUS_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PSPV_SCHWELLE_AUS_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PSPV_SCHWELLE_EIN_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PSPV_SCHWELLE_EIN_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PSPV_SCHWELLE_NACHRANG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PSPV_SCHWELLE_NACHRANG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PSPV_T_NUTZ_BW_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PSPV_T_NUTZ_BW_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PSPV_VERLUSTE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PSPV_VERLUSTE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PSPV_VOLUMEN_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PSPV_VOLUMEN_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PSPV_VORLAUF_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PSPV_VORLAUF_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PSP_BESCHREIBUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PSP_BESCHREIBUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PSP_FIRMA_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PSP_FIRMA_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PSP_NAME_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PSP_NAME_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PSP_SPEICHERTYP_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PSP_SPEICHERTYP_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PSP_VERLUSTE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PSP_VERLUSTE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PSP_VOLUMEN_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PSP_VOLUMEN_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PSP_VOLUMEN_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_PSP_VOLUMEN_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_PSP_WT_LEISTUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PSP_WT_LEISTUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PSP_WT_VORLAUF_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PSP_WT_VORLAUF_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PSP_WT_WARMWASSER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PSP_WT_WARMWASSER_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_PTR_KONFLIKT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PTR_KONFLIKT_ERL", resourceCulture);
            }
        }
    }
}
