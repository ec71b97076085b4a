namespace WindowsFormsApplication1.MyResource {
    
    public partial class Resource {

        public static string KI_DLG_VOP_RESTWERT_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_VOP_RESTWERT_NAME", resourceCulture);
            }
        }

        public static string KI_DLG_VOP_VON_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_VOP_VON_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_VOP_VON_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_VOP_VON_NAME", resourceCulture);
            }
        }

        public static string KI_DLG_VOP_WDH_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_VOP_WDH_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_VOP_WDH_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_VOP_WDH_NAME", resourceCulture);
            }
        }

        public static string KI_DLG_WBX_DECKUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WBX_DECKUNG_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WBX_DECKUNG_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_WBX_DECKUNG_NAME", resourceCulture);
            }
        }

        public static string KI_DLG_WBX_EER1_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WBX_EER1_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WBX_EER1_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_WBX_EER1_NAME", resourceCulture);
            }
        }

        public static string KI_DLG_WBX_EER2_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WBX_EER2_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WBX_EER2_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_WBX_EER2_NAME", resourceCulture);
            }
        }

        public static string KI_DLG_WBX_EER_WEG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WBX_EER_WEG_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WBX_EER_WEG_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_WBX_EER_WEG_NAME", resourceCulture);
            }
        }

        public static string KI_DLG_WBX_GANGLINIE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WBX_GANGLINIE_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WBX_KANAL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WBX_KANAL_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WBX_TAUSSEN1_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WBX_TAUSSEN1_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WBX_TAUSSEN1_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_WBX_TAUSSEN1_NAME", resourceCulture);
            }
        }

        public static string KI_DLG_WBX_TAUSSEN2_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WBX_TAUSSEN2_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WBX_TAUSSEN2_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_WBX_TAUSSEN2_NAME", resourceCulture);
            }
        }

        public static string KI_DLG_WBX_TRAEGER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WBX_TRAEGER_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WBX_TRAEGER_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_WBX_TRAEGER_NAME", resourceCulture);
            }
        }

        public static string KI_DLG_WBX_ZAEHLER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WBX_ZAEHLER_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WBX_ZAEHLER_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_WBX_ZAEHLER_NAME", resourceCulture);
            }
        }

        public static string KI_DLG_WERTE_DOPPELT {
            get {
                return ResourceManager.GetString("KI_DLG_WERTE_DOPPELT", resourceCulture);
            }
        }

        public static string KI_DLG_WERTE_FORMAT {
            get {
                return ResourceManager.GetString("KI_DLG_WERTE_FORMAT", resourceCulture);
            }
        }

        public static string KI_DLG_WERTE_LEER {
            get {
                return ResourceManager.GetString("KI_DLG_WERTE_LEER", resourceCulture);
            }
        }

        public static string KI_DLG_WIRT_VERLAUF_ANZEIGE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WIRT_VERLAUF_ANZEIGE_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WIRT_VERLAUF_ANZEIGE_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_WIRT_VERLAUF_ANZEIGE_NAME", resourceCulture);
            }
        }

        public static string KI_DLG_WIRT_VERLAUF_GESPERRT {
            get {
                return ResourceManager.GetString("KI_DLG_WIRT_VERLAUF_GESPERRT", resourceCulture);
            }
        }

        public static string KI_DLG_WIRT_VERLAUF_ZEITRAUM_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WIRT_VERLAUF_ZEITRAUM_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WIZP_KANAL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WIZP_KANAL_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WIZP_VERBUNDEN_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WIZP_VERBUNDEN_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WIZP_VERWENDUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WIZP_VERWENDUNG_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_ABRECHNUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_ABRECHNUNG_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_ABRECHNUNG_OHNE_TRAEGER {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_ABRECHNUNG_OHNE_TRAEGER", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_ABSCHALTPUNKT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_ABSCHALTPUNKT_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_ABSCHALTPUNKT_HERLEITUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_ABSCHALTPUNKT_HERLEITUNG_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_ABSCHALTPUNKT_HERLEITUNG_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_ABSCHALTPUNKT_HERLEITUNG_NAME", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_ANLAGE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_ANLAGE_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_AUFSTELLUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_AUFSTELLUNG_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_BAUJAHR_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_BAUJAHR_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_BEFUNDE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_BEFUNDE_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_BEFUNDE_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_BEFUNDE_NAME", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_BESCHREIBUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_BESCHREIBUNG_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_BETRIEBSART_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_BETRIEBSART_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_BILANZJAHR_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_BILANZJAHR_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_BIOMASSE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_BIOMASSE_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_BIVALENT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_BIVALENT_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_CO2_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_CO2_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_EINBINDUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_EINBINDUNG_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_EINSP_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_EINSP_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_EXTRAPOLATION_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_EXTRAPOLATION_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_FIRMA_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_FIRMA_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_HEIZSTAB_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_HEIZSTAB_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_HEIZSTAB_KW_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_HEIZSTAB_KW_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_HERLEITUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_HERLEITUNG_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_HERLEITUNG_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_HERLEITUNG_NAME", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_HILFSSTROM_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_HILFSSTROM_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_JAHRE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_JAHRE_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_KAELTEMITTEL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_KAELTEMITTEL_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_KUEHLBETRIEB_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_KUEHLBETRIEB_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_KUEHLLEISTUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_KUEHLLEISTUNG_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_KUEHLTRAEGER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_KUEHLTRAEGER_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_KUEHLUNG_NICHT_EINSTELLBAR {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_KUEHLUNG_NICHT_EINSTELLBAR", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_KUEHL_FREI_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_KUEHL_FREI_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_KUEHL_FREI_GRAEDIGKEIT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_KUEHL_FREI_GRAEDIGKEIT_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_KUEHL_FREI_LEISTUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_KUEHL_FREI_LEISTUNG_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_KUEHL_VORLAUF_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_KUEHL_VORLAUF_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_KWN_AKTIV_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_KWN_AKTIV_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_KWN_FUEHRUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_KWN_FUEHRUNG_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_KWN_GRAED_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_KWN_GRAED_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_KWN_NICHT_EINSTELLBAR {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_KWN_NICHT_EINSTELLBAR", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_KWN_QUELLE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_KWN_QUELLE_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_KWN_UEBERSCHUSS_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_KWN_UEBERSCHUSS_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_LESEWERTE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_LESEWERTE_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_LESEWERTE_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_LESEWERTE_NAME", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_METHODE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_METHODE_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_NACHWEIS_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_NACHWEIS_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_NENNLEISTUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_NENNLEISTUNG_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_PARK_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_PARK_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_PREIS_B_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_PREIS_B_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_PREIS_E_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_PREIS_E_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_PREIS_I_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_PREIS_I_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_REGELUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_REGELUNG_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_RISIKO_ART_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_RISIKO_ART_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_RISIKO_P_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_RISIKO_P_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_RISIKO_VERLUST_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_RISIKO_VERLUST_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_RISIKO_ZUSCHLAG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_RISIKO_ZUSCHLAG_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_RUECKLAUF_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_RUECKLAUF_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_SPERRFENSTER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_SPERRFENSTER_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_SPERRUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_SPERRUNG_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_SPERRZEIT_BIS_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_SPERRZEIT_BIS_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_SPERRZEIT_VON_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_SPERRZEIT_VON_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_SZ_DAUER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_SZ_DAUER_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_SZ_ERTRAG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_SZ_ERTRAG_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_SZ_INVEST_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_SZ_INVEST_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_SZ_MENGE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_SZ_MENGE_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_SZ_PREIS_B_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_SZ_PREIS_B_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_SZ_PREIS_E_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_SZ_PREIS_E_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_SZ_PREIS_I_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_SZ_PREIS_I_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_SZ_ZEITRAUM_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_SZ_ZEITRAUM_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_SZ_ZINS_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_SZ_ZINS_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_TRAEGER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_TRAEGER_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_TYP_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_TYP_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_VORLAUF_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_VORLAUF_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_VORLAUF_MAX_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_VORLAUF_MAX_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_VORWAERMBETRIEB_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_VORWAERMBETRIEB_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPA_ZINS_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPA_ZINS_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPKL_COP_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPKL_COP_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPKL_NEUVORLAUF_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPKL_NEUVORLAUF_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPKL_NEU_COP_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPKL_NEU_COP_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPKL_NEU_PTHERM_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPKL_NEU_PTHERM_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPKL_NEU_TEMPERATUR_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPKL_NEU_TEMPERATUR_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPKL_PTHERM_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPKL_PTHERM_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPKL_STUFE_FEHLT {
            get {
                return ResourceManager.GetString("KI_DLG_WPKL_STUFE_FEHLT", resourceCulture);
            }
        }

        public static string KI_DLG_WPKL_TEMPERATUR_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPKL_TEMPERATUR_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WPKL_VORLAUF_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WPKL_VORLAUF_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_WPKL_VORLAUF_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_WPKL_VORLAUF_NAME", resourceCulture);
            }
        }

        public static string KI_DLG_WP_KAELTEMITTEL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WP_KAELTEMITTEL_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WP_KUEHLLEISTUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WP_KUEHLLEISTUNG_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WP_MINDESTLEISTUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WP_MINDESTLEISTUNG_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WP_MINDESTVOLUMENSTROM_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WP_MINDESTVOLUMENSTROM_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WP_NAME_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WP_NAME_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WP_RUECKLAUF_ABWERTUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WP_RUECKLAUF_ABWERTUNG_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WP_RUECKLAUF_BEZUG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WP_RUECKLAUF_BEZUG_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WP_RUECKLAUF_MAX_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WP_RUECKLAUF_MAX_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WP_SPREIZUNG_AUSLEGUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WP_SPREIZUNG_AUSLEGUNG_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WP_SPREIZUNG_MAX_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WP_SPREIZUNG_MAX_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WP_SPREIZUNG_MIN_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WP_SPREIZUNG_MIN_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WP_TAKTVERLUST_CD_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WP_TAKTVERLUST_CD_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WRK_ANZAHL_MPPT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WRK_ANZAHL_MPPT_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WRK_BESCHREIBUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WRK_BESCHREIBUNG_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WRK_BEZEICHNER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WRK_BEZEICHNER_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WRK_ETA05_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WRK_ETA05_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WRK_ETA100_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WRK_ETA100_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WRK_ETA10_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WRK_ETA10_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WRK_ETA20_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WRK_ETA20_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WRK_ETA30_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WRK_ETA30_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WRK_ETA50_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WRK_ETA50_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WRK_ETA_EURO_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WRK_ETA_EURO_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WRK_ETA_MAX_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WRK_ETA_MAX_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WRK_FIRMA_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WRK_FIRMA_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WRK_HERKUNFT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WRK_HERKUNFT_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WRK_I_DC_MAX_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WRK_I_DC_MAX_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WRK_I_SC_MAX_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WRK_I_SC_MAX_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WRK_P_AC_NENN_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WRK_P_AC_NENN_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WRK_P_DC_MAX_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WRK_P_DC_MAX_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WRK_P_NACHT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WRK_P_NACHT_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WRK_P_STANDBY_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WRK_P_STANDBY_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WRK_STRAENGE_JE_MPPT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WRK_STRAENGE_JE_MPPT_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WRK_S_AC_MAX_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WRK_S_AC_MAX_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WRK_U_DC_MAX_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WRK_U_DC_MAX_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WRK_U_MPP_MAX_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WRK_U_MPP_MAX_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WRK_U_MPP_MIN_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WRK_U_MPP_MIN_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_WRK_U_START_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WRK_U_START_ERL", resourceCulture);
            }
        }
    }
}
