#pragma warning disable CS1591
namespace WindowsFormsApplication1.MyResource {
    
    
    public partial class Resource {
        
        public static string KI_DLG_BERG_GRAFIK_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_BERG_GRAFIK_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_BERG_JAHRESVERLAUF_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BERG_JAHRESVERLAUF_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BERG_TABELLE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BERG_TABELLE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BERG_TABELLE_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_BERG_TABELLE_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_BERG_ZEITSTUFE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BERG_ZEITSTUFE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BERG_ZEITSTUFE_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_BERG_ZEITSTUFE_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_BEWUSST_NICHT_STEUERBAR {
            get {
                return ResourceManager.GetString("KI_DLG_BEWUSST_NICHT_STEUERBAR", resourceCulture);
            }
        }
        
        public static string KI_DLG_BHKK_ANFAHRVERLUST_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BHKK_ANFAHRVERLUST_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BHKK_BESCHREIBUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BHKK_BESCHREIBUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BHKK_ETA_EL50_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BHKK_ETA_EL50_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BHKK_ETA_TH50_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BHKK_ETA_TH50_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BHKK_FIRMA_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BHKK_FIRMA_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BHKK_GRENZLEISTUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BHKK_GRENZLEISTUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BHKK_MINDESTLAUFZEIT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BHKK_MINDESTLAUFZEIT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BHKK_MOTORTYP_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BHKK_MOTORTYP_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BHKK_NAME_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BHKK_NAME_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BHKK_PEL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BHKK_PEL_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BHKK_PTHERM_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BHKK_PTHERM_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BHKK_RUECKLAUF_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BHKK_RUECKLAUF_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BHKK_RUECKLAUF_MAX_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BHKK_RUECKLAUF_MAX_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BHKK_TRAEGER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BHKK_TRAEGER_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BHKK_VORLAUF_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BHKK_VORLAUF_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BHKK_WG_EL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BHKK_WG_EL_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BHKK_WG_GESAMT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BHKK_WG_GESAMT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BHKK_WG_TH_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BHKK_WG_TH_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BHKW_ANLAGE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BHKW_ANLAGE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BHKW_GRENZLEISTUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BHKW_GRENZLEISTUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BHKW_RUECKLAUF_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BHKW_RUECKLAUF_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BHKW_TRAEGER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BHKW_TRAEGER_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BHKW_VORLAUF_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BHKW_VORLAUF_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BHW_ABSCHLAG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BHW_ABSCHLAG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BHW_ABWAERME_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BHW_ABWAERME_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BHW_ART_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BHW_ART_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BHW_AUF_A_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BHW_AUF_A_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BHW_AUF_P_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BHW_AUF_P_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BHW_DECKEL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BHW_DECKEL_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BHW_EINSP_KWK_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BHW_EINSP_KWK_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BHW_ES_A_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BHW_ES_A_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BHW_ES_P_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BHW_ES_P_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BHW_FALL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BHW_FALL_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BHW_HILFS_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BHW_HILFS_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BHW_HOCHEFFIZIENZ_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BHW_HOCHEFFIZIENZ_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BHW_IBN_A_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BHW_IBN_A_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BHW_IBN_P_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BHW_IBN_P_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BHW_KONTINGENT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BHW_KONTINGENT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BHW_KOSTENANTEIL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BHW_KOSTENANTEIL_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BHW_MODUL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BHW_MODUL_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BHW_MODUS_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BHW_MODUS_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BHW_NUTZUNGSGRAD_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BHW_NUTZUNGSGRAD_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BHW_PAUSCHAL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BHW_PAUSCHAL_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BHW_RAEUMLICH_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BHW_RAEUMLICH_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BHW_SATZ_EIGEN_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BHW_SATZ_EIGEN_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BHW_SATZ_EINSP_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BHW_SATZ_EINSP_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BHW_SIGMA_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BHW_SIGMA_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BHW_STICHTAG_A_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BHW_STICHTAG_A_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BHW_STICHTAG_P_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BHW_STICHTAG_P_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BHW_UA_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BHW_UA_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BKAL_BEZEICHNUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BKAL_BEZEICHNUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BKAL_BUNDESLAND_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BKAL_BUNDESLAND_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BKAL_FERIENLISTE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BKAL_FERIENLISTE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BKAL_FERIEN_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BKAL_FERIEN_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BKAL_KALENDER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BKAL_KALENDER_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BKB_AUSGABE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BKB_AUSGABE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BKB_BAUSTEINE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BKB_BAUSTEINE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BKB_EXCEL_VORLAGE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BKB_EXCEL_VORLAGE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BKB_EXCEL_VORLAGE_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_BKB_EXCEL_VORLAGE_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_BKB_KATALOGSUCHE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BKB_KATALOGSUCHE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BKB_KATALOGSUCHE_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_BKB_KATALOGSUCHE_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_BKB_SZENARIO_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BKB_SZENARIO_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BKB_VARIANTEN_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BKB_VARIANTEN_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BKB_VARIANTEN_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_BKB_VARIANTEN_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_BKB_VORLAGE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BKB_VORLAGE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BKB_VORLAGE_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_BKB_VORLAGE_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_BKB_ZIEL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BKB_ZIEL_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BKE_NURUNT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BKE_NURUNT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BKE_ZUS_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BKE_ZUS_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BKE_ZUS_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_BKE_ZUS_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_BKU_ERG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BKU_ERG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BKU_ERG_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_BKU_ERG_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_BKU_KOMP_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BKU_KOMP_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BKU_KOMP_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_BKU_KOMP_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_BKU_NURSTAEMME_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BKU_NURSTAEMME_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BKU_NURUNT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BKU_NURUNT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BKU_SIM_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BKU_SIM_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BKU_SIM_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_BKU_SIM_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_BKU_STAMM_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BKU_STAMM_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BKU_VARIANTE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BKU_VARIANTE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BLOCK_VORLAGE {
            get {
                return ResourceManager.GetString("KI_DLG_BLOCK_VORLAGE", resourceCulture);
            }
        }
        
        public static string KI_DLG_BPF_BESCHREIBUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BPF_BESCHREIBUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BPF_DECKUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BPF_DECKUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BPF_DECKUNG_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_BPF_DECKUNG_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_BPF_EINHEIT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BPF_EINHEIT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BPF_GEBFERIEN_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BPF_GEBFERIEN_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BPF_JAHRESVERBRAUCH_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BPF_JAHRESVERBRAUCH_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BPF_KALTWASSER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BPF_KALTWASSER_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BPF_KALTWASSER_NUR_BESTAND {
            get {
                return ResourceManager.GetString("KI_DLG_BPF_KALTWASSER_NUR_BESTAND", resourceCulture);
            }
        }
        
        public static string KI_DLG_BPF_NEUER_WERT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BPF_NEUER_WERT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BPF_PROFIL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BPF_PROFIL_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BPF_RECHENWEG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BPF_RECHENWEG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BPF_RECHENWEG_NUR_BW {
            get {
                return ResourceManager.GetString("KI_DLG_BPF_RECHENWEG_NUR_BW", resourceCulture);
            }
        }
        
        public static string KI_DLG_BPF_SUMME_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BPF_SUMME_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BPF_TYP_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BPF_TYP_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BST_BAUSTOFF_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BST_BAUSTOFF_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BST_BAUSTOFF_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_BST_BAUSTOFF_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_BST_BEZEICHNER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BST_BEZEICHNER_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BST_CP_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BST_CP_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BST_GRUPPE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BST_GRUPPE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BST_HERSTELLER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BST_HERSTELLER_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BST_KLASSE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BST_KLASSE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BST_LAMBDA_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BST_LAMBDA_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BST_QUELLE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BST_QUELLE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BST_RHO_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BST_RHO_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BTA_AUFBAU_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BTA_AUFBAU_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BTA_AUFBAU_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_BTA_AUFBAU_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_BTA_BAUTEILART_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BTA_BAUTEILART_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BTA_BESCHREIBUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BTA_BESCHREIBUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BTA_BEZEICHNER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BTA_BEZEICHNER_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BTA_FENSTER_G_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BTA_FENSTER_G_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BTA_FENSTER_PSI_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BTA_FENSTER_PSI_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BTA_FENSTER_RAHMEN_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BTA_FENSTER_RAHMEN_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BTA_FENSTER_UF_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BTA_FENSTER_UF_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BTA_FENSTER_UG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BTA_FENSTER_UG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BTA_GRUPPE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BTA_GRUPPE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BTA_KLASSE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BTA_KLASSE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BTA_QUELLE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BTA_QUELLE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BTA_RT_OBEN_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BTA_RT_OBEN_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BTA_RT_OBEN_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_BTA_RT_OBEN_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_BTA_RT_UNTEN_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BTA_RT_UNTEN_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BTA_RT_UNTEN_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_BTA_RT_UNTEN_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_BTA_SCHICHT_ABSCHNITT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BTA_SCHICHT_ABSCHNITT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BTA_SCHICHT_ANTEIL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BTA_SCHICHT_ANTEIL_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BTA_SCHICHT_BAUSTOFF_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BTA_SCHICHT_BAUSTOFF_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BTA_SCHICHT_CP_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BTA_SCHICHT_CP_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BTA_SCHICHT_DICKE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BTA_SCHICHT_DICKE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BTA_SCHICHT_EBENENSUMME_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BTA_SCHICHT_EBENENSUMME_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BTA_SCHICHT_EBENENSUMME_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_BTA_SCHICHT_EBENENSUMME_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_BTA_SCHICHT_LAMBDA_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BTA_SCHICHT_LAMBDA_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BTA_SCHICHT_LUFTSCHICHT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BTA_SCHICHT_LUFTSCHICHT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BTA_SCHICHT_RHO_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BTA_SCHICHT_RHO_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BTA_STRAHLUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BTA_STRAHLUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BTA_SUMME_U_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BTA_SUMME_U_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BTA_SUMME_U_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_BTA_SUMME_U_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_BT_ABSORPTION_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BT_ABSORPTION_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BT_ART_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BT_ART_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BT_AUFBAU_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BT_AUFBAU_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BT_AZIMUT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BT_AZIMUT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BT_BEZEICHNUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BT_BEZEICHNUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BT_EMISSION_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BT_EMISSION_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BT_FLAECHE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BT_FLAECHE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BT_GWERT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BT_GWERT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BT_NACHBARZONE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BT_NACHBARZONE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BT_NEIGUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BT_NEIGUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BT_PSIL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BT_PSIL_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BT_RAHMEN_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BT_RAHMEN_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BT_RAND_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BT_RAND_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BT_SS_AUTOMATIK_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BT_SS_AUTOMATIK_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BT_SS_FC_DIFFUS_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BT_SS_FC_DIFFUS_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BT_SS_FC_DIREKT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BT_SS_FC_DIREKT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_BT_SS_HEIZTAG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BT_SS_HEIZTAG_ERL", resourceCulture);
            }
        }
    }
}
