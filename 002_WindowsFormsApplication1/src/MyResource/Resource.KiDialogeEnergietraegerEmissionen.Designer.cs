namespace WindowsFormsApplication1.MyResource {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    public partial class Resource {
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die bb_ss_herkunft_erl ähnelt.
        /// </summary>
        public static string KI_DLG_BT_SS_HERKUNFT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BT_SS_HERKUNFT_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Warmwasserspeicher ähnelt.
        /// </summary>
        public static string KI_DLG_BT_SS_HERKUNFT_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_BT_SS_HERKUNFT_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die bb_ss_schwelle_erl ähnelt.
        /// </summary>
        public static string KI_DLG_BT_SS_SCHWELLE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BT_SS_SCHWELLE_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die bb_ss_steuerung_erl ähnelt.
        /// </summary>
        public static string KI_DLG_BT_SS_STEUERUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BT_SS_STEUERUNG_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die bb_temperaturfaktor_erl ähnelt.
        /// </summary>
        public static string KI_DLG_BT_TEMPERATURFAKTOR_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BT_TEMPERATURFAKTOR_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die bb_tf_herkunft_erl ähnelt.
        /// </summary>
        public static string KI_DLG_BT_TF_HERKUNFT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BT_TF_HERKUNFT_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Außentemperatur ähnelt.
        /// </summary>
        public static string KI_DLG_BT_TF_HERKUNFT_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_BT_TF_HERKUNFT_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die bb_uherkunft_erl ähnelt.
        /// </summary>
        public static string KI_DLG_BT_UHERKUNFT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BT_UHERKUNFT_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Außentemperatur ähnelt.
        /// </summary>
        public static string KI_DLG_BT_UHERKUNFT_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_BT_UHERKUNFT_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die bb_uwert_erl ähnelt.
        /// </summary>
        public static string KI_DLG_BT_UWERT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BT_UWERT_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die bb_verschattung_erl ähnelt.
        /// </summary>
        public static string KI_DLG_BT_VERSCHATTUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BT_VERSCHATTUNG_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die bb_zuordnung_erl ähnelt.
        /// </summary>
        public static string KI_DLG_BT_ZUORDNUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_BT_ZUORDNUNG_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die (leer) ähnelt.
        /// </summary>
        public static string KI_DLG_CONTROL_ART {
            get {
                return ResourceManager.GetString("KI_DLG_CONTROL_ART", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Feld {3} aus Klasse {1} für {0} fehlt ähnelt.
        /// </summary>
        public static string KI_DLG_CONTROL_FEHLT {
            get {
                return ResourceManager.GetString("KI_DLG_CONTROL_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Feld gesperrt ähnelt.
        /// </summary>
        public static string KI_DLG_CONTROL_GESPERRT {
            get {
                return ResourceManager.GetString("KI_DLG_CONTROL_GESPERRT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die readonly ähnelt.
        /// </summary>
        public static string KI_DLG_CONTROL_READONLY {
            get {
                return ResourceManager.GetString("KI_DLG_CONTROL_READONLY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die cse_bestdauer_erl ähnelt.
        /// </summary>
        public static string KI_DLG_CSE_BESTDAUER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_CSE_BESTDAUER_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dauer Bestfall ähnelt.
        /// </summary>
        public static string KI_DLG_CSE_BESTDAUER_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_CSE_BESTDAUER_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die cse_best_erl ähnelt.
        /// </summary>
        public static string KI_DLG_CSE_BEST_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_CSE_BEST_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kosten Bestfall ähnelt.
        /// </summary>
        public static string KI_DLG_CSE_BEST_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_CSE_BEST_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die cse_einheit_erl ähnelt.
        /// </summary>
        public static string KI_DLG_CSE_EINHEIT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_CSE_EINHEIT_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einheit ähnelt.
        /// </summary>
        public static string KI_DLG_CSE_EINHEIT_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_CSE_EINHEIT_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die cse_erwarted_erl ähnelt.
        /// </summary>
        public static string KI_DLG_CSE_ERWARTET_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_CSE_ERWARTET_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kosten erwartet ähnelt.
        /// </summary>
        public static string KI_DLG_CSE_ERWARTET_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_CSE_ERWARTET_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die cse_groesse_erl ähnelt.
        /// </summary>
        public static string KI_DLG_CSE_GROESSE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_CSE_GROESSE_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Betragsgröße ähnelt.
        /// </summary>
        public static string KI_DLG_CSE_GROESSE_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_CSE_GROESSE_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die cse_jahr_erl ähnelt.
        /// </summary>
        public static string KI_DLG_CSE_JAHR_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_CSE_JAHR_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Jahr ähnelt.
        /// </summary>
        public static string KI_DLG_CSE_JAHR_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_CSE_JAHR_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die cse_modus_erl ähnelt.
        /// </summary>
        public static string KI_DLG_CSE_MODUS_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_CSE_MODUS_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Berechnungsmodus ähnelt.
        /// </summary>
        public static string KI_DLG_CSE_MODUS_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_CSE_MODUS_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die cse_nur_kosten ähnelt.
        /// </summary>
        public static string KI_DLG_CSE_NUR_KOSTEN {
            get {
                return ResourceManager.GetString("KI_DLG_CSE_NUR_KOSTEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die cse_worstdauer_erl ähnelt.
        /// </summary>
        public static string KI_DLG_CSE_WORSTDAUER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_CSE_WORSTDAUER_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dauer Worstfall ähnelt.
        /// </summary>
        public static string KI_DLG_CSE_WORSTDAUER_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_CSE_WORSTDAUER_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die cse_worst_erl ähnelt.
        /// </summary>
        public static string KI_DLG_CSE_WORST_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_CSE_WORST_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kosten Worstfall ähnelt.
        /// </summary>
        public static string KI_DLG_CSE_WORST_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_CSE_WORST_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die cse_zuschuss_erl ähnelt.
        /// </summary>
        public static string KI_DLG_CSE_ZUSCHUSS_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_CSE_ZUSCHUSS_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Prozent ähnelt.
        /// </summary>
        public static string KI_DLG_CSE_ZUSCHUSS_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_CSE_ZUSCHUSS_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die dubl_katalog_erl ähnelt.
        /// </summary>
        public static string KI_DLG_DUBL_KATALOG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_DUBL_KATALOG_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, wie mit existierenden Daten in diesem Katalog verfahren wird ähnelt.
        /// </summary>
        public static string KI_DLG_DUBL_KATALOG_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_DUBL_KATALOG_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die (Jahre) ähnelt.
        /// </summary>
        public static string KI_DLG_EINHEIT_JAHRE {
            get {
                return ResourceManager.GetString("KI_DLG_EINHEIT_JAHRE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einheit ähnelt.
        /// </summary>
        public static string KI_DLG_EINHEIT_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_EINHEIT_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die emk_artquelle_erl ähnelt.
        /// </summary>
        public static string KI_DLG_EMK_ARTQUELLE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_EMK_ARTQUELLE_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Materialquelle ähnelt.
        /// </summary>
        public static string KI_DLG_EMK_ARTQUELLE_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_EMK_ARTQUELLE_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die emk_art_erl ähnelt.
        /// </summary>
        public static string KI_DLG_EMK_ART_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_EMK_ART_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die emk_art_name ähnelt.
        /// </summary>
        public static string KI_DLG_EMK_ART_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_EMK_ART_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die emk_einheit_erl ähnelt.
        /// </summary>
        public static string KI_DLG_EMK_EINHEIT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_EMK_EINHEIT_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die emk_gwp_erl ähnelt.
        /// </summary>
        public static string KI_DLG_EMK_GWP_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_EMK_GWP_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die GWP 100a ähnelt.
        /// </summary>
        public static string KI_DLG_EMK_GWP_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_EMK_GWP_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die emk_kuerzel_erl ähnelt.
        /// </summary>
        public static string KI_DLG_EMK_KUERZEL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_EMK_KUERZEL_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kürzel ähnelt.
        /// </summary>
        public static string KI_DLG_EMK_KUERZEL_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_EMK_KUERZEL_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die emk_modus_erl ähnelt.
        /// </summary>
        public static string KI_DLG_EMK_MODUS_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_EMK_MODUS_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die emk_name_erl ähnelt.
        /// </summary>
        public static string KI_DLG_EMK_NAME_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_EMK_NAME_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Stoffbezeichnung ähnelt.
        /// </summary>
        public static string KI_DLG_EMK_NAME_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_EMK_NAME_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die emk_vorlage_erl ähnelt.
        /// </summary>
        public static string KI_DLG_EMK_VORLAGE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_EMK_VORLAGE_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vorlage kopieren ähnelt.
        /// </summary>
        public static string KI_DLG_EMK_VORLAGE_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_EMK_VORLAGE_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die emk_wertco2e_erl ähnelt.
        /// </summary>
        public static string KI_DLG_EMK_WERTCO2E_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_EMK_WERTCO2E_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wert in CO2-Äq. ähnelt.
        /// </summary>
        public static string KI_DLG_EMK_WERTCO2E_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_EMK_WERTCO2E_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die emk_wertquelle_erl ähnelt.
        /// </summary>
        public static string KI_DLG_EMK_WERTQUELLE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_EMK_WERTQUELLE_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datenquelle ähnelt.
        /// </summary>
        public static string KI_DLG_EMK_WERTQUELLE_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_EMK_WERTQUELLE_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die emk_wertzahl_erl ähnelt.
        /// </summary>
        public static string KI_DLG_EMK_WERTZAHL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_EMK_WERTZAHL_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wert ähnelt.
        /// </summary>
        public static string KI_DLG_EMK_WERTZAHL_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_EMK_WERTZAHL_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die emk_wert_erl ähnelt.
        /// </summary>
        public static string KI_DLG_EMK_WERT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_EMK_WERT_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Materialwert ähnelt.
        /// </summary>
        public static string KI_DLG_EMK_WERT_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_EMK_WERT_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die erklaert ähnelt.
        /// </summary>
        public static string KI_DLG_ERKLAERT {
            get {
                return ResourceManager.GetString("KI_DLG_ERKLAERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeigt mit einem Sperrfenster, dass der Datensatz gesperrt ist. ähnelt.
        /// </summary>
        public static string KI_DLG_ERZ_SPERRFENSTER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ERZ_SPERRFENSTER_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Legt ein Datenobjekt fest, dessen Basiskenngröße beim Freigeben des Sperrfensters entsperrt wird. Freigeben bedeutet hier Submit oder Abort der gesperrten Schnittstelle ähnelt.
        /// </summary>
        public static string KI_DLG_ERZ_SPERRUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ERZ_SPERRUNG_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die etv_name_erl ähnelt.
        /// </summary>
        public static string KI_DLG_ETV_NAME_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ETV_NAME_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die etv_traeger_erl ähnelt.
        /// </summary>
        public static string KI_DLG_ETV_TRAEGER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ETV_TRAEGER_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die aktiv für eine Vorlagennummer ähnelt.
        /// </summary>
        public static string KI_DLG_ET_AKTIV_VORLAGE {
            get {
                return ResourceManager.GetString("KI_DLG_ET_AKTIV_VORLAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die et_au_anteil_aktiv_erl ähnelt.
        /// </summary>
        public static string KI_DLG_ET_ANTEIL_AKTIV_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ET_ANTEIL_AKTIV_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die et_au_arbeitspreis_erl ähnelt.
        /// </summary>
        public static string KI_DLG_ET_ARBEITSPREIS_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ET_ARBEITSPREIS_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die et_au_basiseinheit_erl ähnelt.
        /// </summary>
        public static string KI_DLG_ET_BASISEINHEIT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ET_BASISEINHEIT_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die et_brennwert_erl ähnelt.
        /// </summary>
        public static string KI_DLG_ET_BRENNWERT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ET_BRENNWERT_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die et_au_bs_co2_erl ähnelt.
        /// </summary>
        public static string KI_DLG_ET_BS_CO2_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ET_BS_CO2_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die et_au_bs_energiesteuer_erl ähnelt.
        /// </summary>
        public static string KI_DLG_ET_BS_ENERGIESTEUER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ET_BS_ENERGIESTEUER_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die et_au_bs_netz_erl ähnelt.
        /// </summary>
        public static string KI_DLG_ET_BS_NETZ_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ET_BS_NETZ_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die et_au_bs_vertrieb_erl ähnelt.
        /// </summary>
        public static string KI_DLG_ET_BS_VERTRIEB_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ET_BS_VERTRIEB_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die et_co2e_erl ähnelt.
        /// </summary>
        public static string KI_DLG_ET_CO2E_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ET_CO2E_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vorkette ähnelt.
        /// </summary>
        public static string KI_DLG_ET_CO2E_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_ET_CO2E_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die et_au_co2_erl ähnelt.
        /// </summary>
        public static string KI_DLG_ET_CO2_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ET_CO2_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die et_au_effektiv_erl ähnelt.
        /// </summary>
        public static string KI_DLG_ET_EFFEKTIV_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ET_EFFEKTIV_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Effektivpreis Netto ähnelt.
        /// </summary>
        public static string KI_DLG_ET_EFFEKTIV_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_ET_EFFEKTIV_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die et_au_grundpreis_erl ähnelt.
        /// </summary>
        public static string KI_DLG_ET_GRUNDPREIS_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ET_GRUNDPREIS_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die et_au_gueltig_ab_erl ähnelt.
        /// </summary>
        public static string KI_DLG_ET_GUELTIGAB_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ET_GUELTIGAB_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die et_heizwert_erl ähnelt.
        /// </summary>
        public static string KI_DLG_ET_HEIZWERT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ET_HEIZWERT_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die et_au_leistungspreis_erl ähnelt.
        /// </summary>
        public static string KI_DLG_ET_LEISTUNGSPREIS_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ET_LEISTUNGSPREIS_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die et_lpmodus_erl ähnelt.
        /// </summary>
        public static string KI_DLG_ET_LPMODUS_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ET_LPMODUS_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Leistungspreis traditionell ähnelt.
        /// </summary>
        public static string KI_DLG_ET_LPMODUS_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_ET_LPMODUS_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die et_au_NOx_erl ähnelt.
        /// </summary>
        public static string KI_DLG_ET_NOX_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ET_NOX_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die et_au_preisbasis_erl ähnelt.
        /// </summary>
        public static string KI_DLG_ET_PREISBASIS_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ET_PREISBASIS_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die et_au_SO2_erl ähnelt.
        /// </summary>
        public static string KI_DLG_ET_SO2_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ET_SO2_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die et_au_staffel_grenze_erl ähnelt.
        /// </summary>
        public static string KI_DLG_ET_STAFFEL_GRENZE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ET_STAFFEL_GRENZE_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die et_au_staffel_preis1_erl ähnelt.
        /// </summary>
        public static string KI_DLG_ET_STAFFEL_PREIS1_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ET_STAFFEL_PREIS1_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die et_au_staffel_preis2_erl ähnelt.
        /// </summary>
        public static string KI_DLG_ET_STAFFEL_PREIS2_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ET_STAFFEL_PREIS2_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die et_stammgruppe_erl ähnelt.
        /// </summary>
        public static string KI_DLG_ET_STAMMGRUPPE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ET_STAMMGRUPPE_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die et_stammname_erl ähnelt.
        /// </summary>
        public static string KI_DLG_ET_STAMMNAME_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ET_STAMMNAME_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die et_strom_beschaffung_erl ähnelt.
        /// </summary>
        public static string KI_DLG_ET_STROM_BESCHAFFUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ET_STROM_BESCHAFFUNG_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die et_strom_einzeln_erl ähnelt.
        /// </summary>
        public static string KI_DLG_ET_STROM_EINZELN_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ET_STROM_EINZELN_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die et_strom_konzession_erl ähnelt.
        /// </summary>
        public static string KI_DLG_ET_STROM_KONZESSION_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ET_STROM_KONZESSION_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die et_strom_kwkg_erl ähnelt.
        /// </summary>
        public static string KI_DLG_ET_STROM_KWKG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ET_STROM_KWKG_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die et_strom_netz_erl ähnelt.
        /// </summary>
        public static string KI_DLG_ET_STROM_NETZ_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ET_STROM_NETZ_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die et_strom_nev_erl ähnelt.
        /// </summary>
        public static string KI_DLG_ET_STROM_NEV_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ET_STROM_NEV_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die et_strom_offshore_erl ähnelt.
        /// </summary>
        public static string KI_DLG_ET_STROM_OFFSHORE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ET_STROM_OFFSHORE_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die et_strom_steuer_erl ähnelt.
        /// </summary>
        public static string KI_DLG_ET_STROM_STEUER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ET_STROM_STEUER_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die et_strom_umlagen_erl ähnelt.
        /// </summary>
        public static string KI_DLG_ET_STROM_UMLAGEN_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ET_STROM_UMLAGEN_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die et_strom_vertrieb_erl ähnelt.
        /// </summary>
        public static string KI_DLG_ET_STROM_VERTRIEB_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ET_STROM_VERTRIEB_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die (je nach Tarif: Arbeits- &amp; Grundpreis oder Jahreskosten) ähnelt.
        /// </summary>
        public static string KI_DLG_ET_SUCHE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ET_SUCHE_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die et_traeger_erl ähnelt.
        /// </summary>
        public static string KI_DLG_ET_TRAEGER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ET_TRAEGER_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Versorgungsart ähnelt.
        /// </summary>
        public static string KI_DLG_ET_TRAEGER_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_ET_TRAEGER_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Falscher Thread: ähnelt.
        /// </summary>
        public static string KI_DLG_FALSCHER_THREAD {
            get {
                return ResourceManager.GetString("KI_DLG_FALSCHER_THREAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die fbewert_batteriepreis_erl ähnelt.
        /// </summary>
        public static string KI_DLG_FCSV_BATTERIEPREIS_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_FCSV_BATTERIEPREIS_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die fbewert_bekannt_erl ähnelt.
        /// </summary>
        public static string KI_DLG_FCSV_BEKANNT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_FCSV_BEKANNT_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die fbewert_bezug_erl ähnelt.
        /// </summary>
        public static string KI_DLG_FCSV_BEZUG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_FCSV_BEZUG_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die fbewert_bhkwpreis_erl ähnelt.
        /// </summary>
        public static string KI_DLG_FCSV_BHKWPREIS_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_FCSV_BHKWPREIS_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die fbewert_bhkw_erl ähnelt.
        /// </summary>
        public static string KI_DLG_FCSV_BHKW_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_FCSV_BHKW_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die fbewert_entscheidung_erl ähnelt.
        /// </summary>
        public static string KI_DLG_FCSV_ENTSCHEIDUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_FCSV_ENTSCHEIDUNG_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die fb_intervall_erl ähnelt.
        /// </summary>
        public static string KI_DLG_FCSV_INTERVALL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_FCSV_INTERVALL_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die fbewert_last_erl ähnelt.
        /// </summary>
        public static string KI_DLG_FCSV_LAST_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_FCSV_LAST_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die fb_leistungseinheit_erl ähnelt.
        /// </summary>
        public static string KI_DLG_FCSV_LEISTUNGSEINHEIT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_FCSV_LEISTUNGSEINHEIT_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die fb_preiseinheit_erl ähnelt.
        /// </summary>
        public static string KI_DLG_FCSV_PREISEINHEIT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_FCSV_PREISEINHEIT_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die fbewert_pvpreis_erl ähnelt.
        /// </summary>
        public static string KI_DLG_FCSV_PVPREIS_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_FCSV_PVPREIS_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die fbewert_pv_erl ähnelt.
        /// </summary>
        public static string KI_DLG_FCSV_PV_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_FCSV_PV_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die fbewert_snapshot_erl ähnelt.
        /// </summary>
        public static string KI_DLG_FCSV_SNAPSHOT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_FCSV_SNAPSHOT_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ahbereitsgesetzt ähnelt.
        /// </summary>
        public static string KI_DLG_FELDER_BEREITS {
            get {
                return ResourceManager.GetString("KI_DLG_FELDER_BEREITS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Feld {0} ist {1} ähnelt.
        /// </summary>
        public static string KI_DLG_FELDER_GESETZT {
            get {
                return ResourceManager.GetString("KI_DLG_FELDER_GESETZT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Feld {0} ist {1} für das Objekt {3}{4} ähnelt.
        /// </summary>
        public static string KI_DLG_FELD_GESETZT {
            get {
                return ResourceManager.GetString("KI_DLG_FELD_GESETZT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ohneaenderung ähnelt.
        /// </summary>
        public static string KI_DLG_FELD_OHNE_AENDERUNG {
            get {
                return ResourceManager.GetString("KI_DLG_FELD_OHNE_AENDERUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die undefiniert ähnelt.
        /// </summary>
        public static string KI_DLG_FELD_UNBEKANNT {
            get {
                return ResourceManager.GetString("KI_DLG_FELD_UNBEKANNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die fle_durchsatzkosten_erl ähnelt.
        /// </summary>
        public static string KI_DLG_FLE_DURCHSATZKOSTEN_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_FLE_DURCHSATZKOSTEN_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die fle_eigene_kosten_erl ähnelt.
        /// </summary>
        public static string KI_DLG_FLE_EIGENE_KOSTEN_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_FLE_EIGENE_KOSTEN_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die fle_entladeleistung_erl ähnelt.
        /// </summary>
        public static string KI_DLG_FLE_ENTLADELEISTUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_FLE_ENTLADELEISTUNG_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die fle_entladewirkungsgrad_erl ähnelt.
        /// </summary>
        public static string KI_DLG_FLE_ENTLADEWIRKUNGSGRAD_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_FLE_ENTLADEWIRKUNGSGRAD_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die fle_ersatzintervall_erl ähnelt.
        /// </summary>
        public static string KI_DLG_FLE_ERSATZINTERVALL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_FLE_ERSATZINTERVALL_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die fle_ersatzkosten_erl ähnelt.
        /// </summary>
        public static string KI_DLG_FLE_ERSATZKOSTEN_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_FLE_ERSATZKOSTEN_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die fle_grenzverschleiss_erl ähnelt.
        /// </summary>
        public static string KI_DLG_FLE_GRENZVERSCHLEISS_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_FLE_GRENZVERSCHLEISS_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die fle_hilfsverbrauch_erl ähnelt.
        /// </summary>
        public static string KI_DLG_FLE_HILFSVERBRAUCH_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_FLE_HILFSVERBRAUCH_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die fle_invest_fix_erl ähnelt.
        /// </summary>
        public static string KI_DLG_FLE_INVEST_FIX_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_FLE_INVEST_FIX_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die fle_invest_kapazitaet_erl ähnelt.
        /// </summary>
        public static string KI_DLG_FLE_INVEST_KAPAZITAET_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_FLE_INVEST_KAPAZITAET_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die fle_invest_leistung_erl ähnelt.
        /// </summary>
        public static string KI_DLG_FLE_INVEST_LEISTUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_FLE_INVEST_LEISTUNG_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die fle_kapazitaet_erl ähnelt.
        /// </summary>
        public static string KI_DLG_FLE_KAPAZITAET_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_FLE_KAPAZITAET_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die fle_ladeleistung_erl ähnelt.
        /// </summary>
        public static string KI_DLG_FLE_LADELEISTUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_FLE_LADELEISTUNG_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die fle_ladewirkungsgrad_erl ähnelt.
        /// </summary>
        public static string KI_DLG_FLE_LADEWIRKUNGSGRAD_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_FLE_LADEWIRKUNGSGRAD_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die fle_name_erl ähnelt.
        /// </summary>
        public static string KI_DLG_FLE_NAME_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_FLE_NAME_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die fle_opex_fix_erl ähnelt.
        /// </summary>
        public static string KI_DLG_FLE_OPEX_FIX_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_FLE_OPEX_FIX_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die fle_opex_kapazitaet_erl ähnelt.
        /// </summary>
        public static string KI_DLG_FLE_OPEX_KAPAZITAET_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_FLE_OPEX_KAPAZITAET_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die fle_opex_leistung_erl ähnelt.
        /// </summary>
        public static string KI_DLG_FLE_OPEX_LEISTUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_FLE_OPEX_LEISTUNG_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die fle_peak_reserve_erl ähnelt.
        /// </summary>
        public static string KI_DLG_FLE_PEAK_RESERVE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_FLE_PEAK_RESERVE_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die fle_restwert_erl ähnelt.
        /// </summary>
        public static string KI_DLG_FLE_RESTWERT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_FLE_RESTWERT_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die fle_soc_max_erl ähnelt.
        /// </summary>
        public static string KI_DLG_FLE_SOC_MAX_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_FLE_SOC_MAX_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die fle_soc_min_erl ähnelt.
        /// </summary>
        public static string KI_DLG_FLE_SOC_MIN_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_FLE_SOC_MIN_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die fle_soc_start_erl ähnelt.
        /// </summary>
        public static string KI_DLG_FLE_SOC_START_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_FLE_SOC_START_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die et_geba_name_erl ähnelt.
        /// </summary>
        public static string KI_DLG_GEBA_NAME_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBA_NAME_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die et_geb_aufh_zuschlag_erl ähnelt.
        /// </summary>
        public static string KI_DLG_GEBB_AUFHEIZZUSCHLAG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBB_AUFHEIZZUSCHLAG_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die et_geb_aufh_aussen_erl ähnelt.
        /// </summary>
        public static string KI_DLG_GEBB_AUFH_AUSSEN_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBB_AUFH_AUSSEN_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die et_geb_auf_kappung_erl ähnelt.
        /// </summary>
        public static string KI_DLG_GEBB_AUFH_KAPPUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBB_AUFH_KAPPUNG_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die et_geb_aufh_laengste_erl ähnelt.
        /// </summary>
        public static string KI_DLG_GEBB_AUFH_LAENGSTE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBB_AUFH_LAENGSTE_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die et_geb_auf_leistung_erl ähnelt.
        /// </summary>
        public static string KI_DLG_GEBB_AUFH_LEISTUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBB_AUFH_LEISTUNG_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die et_geb_aufh_quelle_erl ähnelt.
        /// </summary>
        public static string KI_DLG_GEBB_AUFH_QUELLE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBB_AUFH_QUELLE_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die et_geb_aufh_stunden_erl ähnelt.
        /// </summary>
        public static string KI_DLG_GEBB_AUFH_STUNDEN_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBB_AUFH_STUNDEN_ERL", resourceCulture);
            }
        }
    }
}
