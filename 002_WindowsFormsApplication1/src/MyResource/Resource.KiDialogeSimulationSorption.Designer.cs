namespace WindowsFormsApplication1.MyResource {
    
    
    public partial class Resource {
        
        public static string KI_DLG_SIM_HEIZGRENZE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_HEIZGRENZE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_HEIZSTAB_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_HEIZSTAB_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_HEIZSTAB_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_HEIZSTAB_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_HINWEISE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_HINWEISE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_HINWEISE_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_HINWEISE_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_KAELTEERZEUGER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_KAELTEERZEUGER_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_KAELTEFOLGE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_KAELTEFOLGE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_KAELTEFOLGE_GEPFLEGT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_KAELTEFOLGE_GEPFLEGT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_KAELTEFOLGE_GEPFLEGT_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_KAELTEFOLGE_GEPFLEGT_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_KAELTEFOLGE_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_KAELTEFOLGE_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_KAELTESPEICHER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_KAELTESPEICHER_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_KAELTE_DEZENTRAL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_KAELTE_DEZENTRAL_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_KASKADE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_KASKADE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_KASKADE_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_KASKADE_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_KM_TEILLAST_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_KM_TEILLAST_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_KM_TEILLAST_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_KM_TEILLAST_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_KUEHLBETRIEB_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_KUEHLBETRIEB_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_KUEHL_AUS {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_KUEHL_AUS", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_KUEHL_WP_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_KUEHL_WP_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_KUEHL_WP_UNBEKANNT {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_KUEHL_WP_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_LESEPUNKT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_LESEPUNKT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_NETZVERLUSTE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_NETZVERLUSTE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_NETZVERLUSTE_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_NETZVERLUSTE_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_NV_EINHEIT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_NV_EINHEIT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_NV_EINHEIT_UNBEKANNT {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_NV_EINHEIT_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_NV_KANAL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_NV_KANAL_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_OHNE_PLATZ_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_OHNE_PLATZ_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_OHNE_PLATZ_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_OHNE_PLATZ_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_PRIORITAET_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_PRIORITAET_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_PRIORITAET_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_PRIORITAET_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_QUELLE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_QUELLE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_QUELLE_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_QUELLE_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_QUELLTEMP_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_QUELLTEMP_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_QUELLTEMP_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_QUELLTEMP_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_REITER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_REITER_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_REITER_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_REITER_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_REITER_NICHT_VORN {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_REITER_NICHT_VORN", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_SBEDARF_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_SBEDARF_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_SBEDARF_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_SBEDARF_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_SCHRITT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_SCHRITT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_SCHRITT_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_SCHRITT_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_SDECKUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_SDECKUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_SDECKUNG_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_SDECKUNG_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_SP_AUFSCHLAG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_SP_AUFSCHLAG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_SP_BERECHNUNGSART_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_SP_BERECHNUNGSART_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_SP_BETRIEBSART_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_SP_BETRIEBSART_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_SP_ENTLADUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_SP_ENTLADUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_SP_ENTLADUNG_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_SP_ENTLADUNG_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_SP_KAPAZITAET_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_SP_KAPAZITAET_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_SP_KAPITALZINS_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_SP_KAPITALZINS_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_SP_KOMPAT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_SP_KOMPAT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_SP_LADELEISTUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_SP_LADELEISTUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_SP_LADEN_BHKW_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_SP_LADEN_BHKW_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_SP_LADEN_PV_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_SP_LADEN_PV_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_SP_LADESCHWELLE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_SP_LADESCHWELLE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_SP_LEISTUNGSPREIS_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_SP_LEISTUNGSPREIS_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_SP_NETZAUFSCHLAG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_SP_NETZAUFSCHLAG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_SP_NETZENTLADUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_SP_NETZENTLADUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_SP_NUTZUNGSDAUER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_SP_NUTZUNGSDAUER_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_SP_PEAKADAPTIV_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_SP_PEAKADAPTIV_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_SP_PEAKZIEL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_SP_PEAKZIEL_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_SP_PREISQUELLE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_SP_PREISQUELLE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_SP_PREISREIHE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_SP_PREISREIHE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_SP_SOCMAX_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_SP_SOCMAX_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_SP_SOCMIN_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_SP_SOCMIN_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_SP_SOC_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_SP_SOC_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_SP_SOC_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_SP_SOC_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_SP_STROMGEFUEHRT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_SP_STROMGEFUEHRT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_SREST_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_SREST_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_SREST_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_SREST_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_WBEDARF_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_WBEDARF_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_WBEDARF_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_WBEDARF_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_WDECKUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_WDECKUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_WDECKUNG_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_WDECKUNG_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_WP_BEREICHE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_WP_BEREICHE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_WP_BEREICHE_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_WP_BEREICHE_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_WREST_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_WREST_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_WREST_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_WREST_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_SIM_ZIRK_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_ZIRK_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SKK_APERTURFLAECHE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SKK_APERTURFLAECHE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SKK_BESCHREIBUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SKK_BESCHREIBUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SKK_BEZUGSFLAECHE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SKK_BEZUGSFLAECHE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SKK_FIRMA_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SKK_FIRMA_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SKK_H0_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SKK_H0_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SKK_H0_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_SKK_H0_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_SKK_K1_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SKK_K1_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SKK_K1_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_SKK_K1_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_SKK_K2_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SKK_K2_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SKK_K2_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_SKK_K2_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_SKK_KDIFF_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SKK_KDIFF_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SKK_KDIFF_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_SKK_KDIFF_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_SKK_KDIR_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SKK_KDIR_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SKK_KDIR_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_SKK_KDIR_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_SKK_MODULFLAECHE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SKK_MODULFLAECHE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SKK_NAME_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SKK_NAME_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SKK_TYP_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SKK_TYP_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SK_ANZAHL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SK_ANZAHL_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SK_ARBEITSTEMPERATUR_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SK_ARBEITSTEMPERATUR_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SK_AZIMUT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SK_AZIMUT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SK_GRAEDIGKEIT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SK_GRAEDIGKEIT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SK_NEIGUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SK_NEIGUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SK_PUMPE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SK_PUMPE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SK_SPREIZUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SK_SPREIZUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SK_VERLUSTE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SK_VERLUSTE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SOK_ABWAERME_PROFIL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SOK_ABWAERME_PROFIL_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SOK_ANFAHRVERLUST_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SOK_ANFAHRVERLUST_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SOK_BAUART_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SOK_BAUART_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SOK_BINDUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SOK_BINDUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SOK_BRENNER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SOK_BRENNER_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SOK_FREIGABE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SOK_FREIGABE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SOK_FUEHRUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SOK_FUEHRUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SOK_GRENZE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SOK_GRENZE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SOK_HERKUNFT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SOK_HERKUNFT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SOK_HILFSSTROM_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SOK_HILFSSTROM_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SOK_LEISTUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SOK_LEISTUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SOK_MEDIUM_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SOK_MEDIUM_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SOK_MINDESTLAUFZEIT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SOK_MINDESTLAUFZEIT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SOK_NENN_ANTRIEB_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SOK_NENN_ANTRIEB_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SOK_NENN_KALTWASSER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SOK_NENN_KALTWASSER_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SOK_NENN_KUEHLWASSER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SOK_NENN_KUEHLWASSER_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SOK_NENN_SPREIZUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SOK_NENN_SPREIZUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SOK_PUFFER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SOK_PUFFER_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SOK_PUFFER_LADER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SOK_PUFFER_LADER_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SOK_PUNKT_KAELTE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SOK_PUNKT_KAELTE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SOK_PUNKT_SOLE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SOK_PUNKT_SOLE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SOK_PUNKT_TEMP_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SOK_PUNKT_TEMP_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SOK_PUNKT_WAERME_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SOK_PUNKT_WAERME_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SOK_QUELLEN_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SOK_QUELLEN_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SOK_TEMPERATUR_PROFIL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SOK_TEMPERATUR_PROFIL_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SOK_TRAEGER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SOK_TRAEGER_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SOK_VORLAUF_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SOK_VORLAUF_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SOK_WEG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SOK_WEG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SOK_ZETA_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SOK_ZETA_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SPA2_AUSGLEICH_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SPA2_AUSGLEICH_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SPA2_BETRIEBSQUELLE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SPA2_BETRIEBSQUELLE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SPA2_BETRIEB_ENTLADEN_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SPA2_BETRIEB_ENTLADEN_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SPA2_BETRIEB_KWH_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SPA2_BETRIEB_KWH_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SPA2_BETRIEB_KW_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SPA2_BETRIEB_KW_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SPA2_INVESTQUELLE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SPA2_INVESTQUELLE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SPA2_INVEST_KWH_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SPA2_INVEST_KWH_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SPA2_INVEST_KW_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SPA2_INVEST_KW_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SPA2_LASTQUELLE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SPA2_LASTQUELLE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SPA2_LEISTUNGSPREIS_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SPA2_LEISTUNGSPREIS_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SPA2_MODELLJAHR_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SPA2_MODELLJAHR_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SPA2_PREISQUELLE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SPA2_PREISQUELLE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SPA2_PROJEKTIONSART_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SPA2_PROJEKTIONSART_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SPA2_PROJEKTJAHRE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SPA2_PROJEKTJAHRE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SPA2_PVQUELLE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SPA2_PVQUELLE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SPA2_RESTWERT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SPA2_RESTWERT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SPA2_ZINS_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SPA2_ZINS_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SPA3_BEZUGSGRENZE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SPA3_BEZUGSGRENZE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SPA3_EINSPEISEGRENZE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SPA3_EINSPEISEGRENZE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SPA3_ENDBEDINGUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SPA3_ENDBEDINGUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SPA3_EXPORT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SPA3_EXPORT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_SPA3_FALLBACK_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SPA3_FALLBACK_ERL", resourceCulture);
            }
        }
    }
}
