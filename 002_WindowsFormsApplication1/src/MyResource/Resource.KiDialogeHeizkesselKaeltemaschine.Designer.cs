namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {
        
        public static string KI_DLG_GEB_WOHNFLAECHE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEB_WOHNFLAECHE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GELESEN {
            get {
                return ResourceManager.GetString("KI_DLG_GELESEN", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEXP_BESTAETIGT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEXP_BESTAETIGT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEXP_PLZ_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEXP_PLZ_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GIMP_ALSZONE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GIMP_ALSZONE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GIMP_CADSOLLWERT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GIMP_CADSOLLWERT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GIMP_GEBAEUDE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GIMP_GEBAEUDE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GIMP_KLASSE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GIMP_KLASSE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GIMP_NAME_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GIMP_NAME_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GIMP_NORDRICHTUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GIMP_NORDRICHTUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GIMP_QUELLE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GIMP_QUELLE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GIMP_ZONENREGEL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GIMP_ZONENREGEL_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GIMP_ZONIERUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GIMP_ZONIERUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GIO_BILDART_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GIO_BILDART_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GIO_BILDART_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_GIO_BILDART_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_GIO_BLATT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GIO_BLATT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GIO_DEZIMAL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GIO_DEZIMAL_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GIO_EINHEIT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GIO_EINHEIT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GIO_ERSTE_DATENZEILE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GIO_ERSTE_DATENZEILE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GIO_JAHR_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GIO_JAHR_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GIO_KONVENTION_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GIO_KONVENTION_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GIO_KOPFZEILE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GIO_KOPFZEILE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GIO_RASTER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GIO_RASTER_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GIO_TRENNZEICHEN_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GIO_TRENNZEICHEN_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GIO_WERTSPALTE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GIO_WERTSPALTE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GIO_ZEILENZAHL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GIO_ZEILENZAHL_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GIO_ZEITSPALTE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GIO_ZEITSPALTE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GSK_KLASSE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GSK_KLASSE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GSK_ZEILE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GSK_ZEILE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GSK_ZEILE_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_GSK_ZEILE_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_GSZ_EINHEIT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GSZ_EINHEIT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GSZ_JAHR_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GSZ_JAHR_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GSZ_KLASSE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GSZ_KLASSE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GSZ_QUELLE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GSZ_QUELLE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GSZ_SCHLUESSEL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GSZ_SCHLUESSEL_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GSZ_STATUS_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GSZ_STATUS_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GSZ_WERT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GSZ_WERT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GTYP_BESCHREIBUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GTYP_BESCHREIBUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GTYP_KURVE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GTYP_KURVE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GTYP_OHNE_KURVE {
            get {
                return ResourceManager.GetString("KI_DLG_GTYP_OHNE_KURVE", resourceCulture);
            }
        }
        
        public static string KI_DLG_GTYP_STUNDENWERTE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GTYP_STUNDENWERTE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GTYP_STUNDENWERTE_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_GTYP_STUNDENWERTE_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_GTYP_TYP_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GTYP_TYP_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_HKP_ANLAGE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_HKP_ANLAGE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_HKP_RUECKLAUF_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_HKP_RUECKLAUF_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_HKP_TRAEGER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_HKP_TRAEGER_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_HKP_VORLAUF_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_HKP_VORLAUF_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_HK_ANFAHRVERLUST_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_HK_ANFAHRVERLUST_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_HK_BB_PROZENT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_HK_BB_PROZENT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_HK_BB_PROZENT_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_HK_BB_PROZENT_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_HK_BB_VERLUST_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_HK_BB_VERLUST_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_HK_BB_VERLUST_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_HK_BB_VERLUST_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_HK_BESCHREIBUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_HK_BESCHREIBUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_HK_BRENNWERT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_HK_BRENNWERT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_HK_FIRMA_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_HK_FIRMA_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_HK_KENNLINIE_BRENNWERT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_HK_KENNLINIE_BRENNWERT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_HK_LEISTUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_HK_LEISTUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_HK_LEISTUNG_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_HK_LEISTUNG_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_HK_MINDESTLAUFZEIT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_HK_MINDESTLAUFZEIT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_HK_MINDESTLEISTUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_HK_MINDESTLEISTUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_HK_NAME_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_HK_NAME_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_HK_RUECKLAUF_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_HK_RUECKLAUF_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_HK_RUECKLAUF_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_HK_RUECKLAUF_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_HK_TEILLAST30_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_HK_TEILLAST30_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_HK_TRAEGER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_HK_TRAEGER_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_HK_VORLAUF_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_HK_VORLAUF_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_HK_VORLAUF_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_HK_VORLAUF_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_HK_WG_GAS_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_HK_WG_GAS_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_HK_WG_GAS_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_HK_WG_GAS_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_HK_WG_OEL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_HK_WG_OEL_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_HK_WG_OEL_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_HK_WG_OEL_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_IKF_AKTION_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_IKF_AKTION_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_IKF_NAME_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_IKF_NAME_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_IKF_NAME_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_IKF_NAME_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_KBROW_BB_EINHEIT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KBROW_BB_EINHEIT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_KBROW_BEZEICHNER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KBROW_BEZEICHNER_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_KBROW_EMISSION_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KBROW_EMISSION_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_KBROW_FELD_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KBROW_FELD_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_KBROW_GERAETEKOSTEN_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KBROW_GERAETEKOSTEN_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_KBROW_NURLESEN {
            get {
                return ResourceManager.GetString("KI_DLG_KBROW_NURLESEN", resourceCulture);
            }
        }
        
        public static string KI_DLG_KBROW_NUTZUNGSDAUER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KBROW_NUTZUNGSDAUER_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_KBROW_RAUMBEDARF_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KBROW_RAUMBEDARF_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_KBROW_SATZ_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KBROW_SATZ_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_KBROW_SATZ_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_KBROW_SATZ_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_KEINE_OFFEN {
            get {
                return ResourceManager.GetString("KI_DLG_KEINE_OFFEN", resourceCulture);
            }
        }
        
        public static string KI_DLG_KEIN_WERT {
            get {
                return ResourceManager.GetString("KI_DLG_KEIN_WERT", resourceCulture);
            }
        }
        
        public static string KI_DLG_KFK_FAKTOR_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KFK_FAKTOR_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_KFK_FAKTOR_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_KFK_FAKTOR_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_KFK_NEU_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KFK_NEU_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_KFK_NEU_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_KFK_NEU_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_KKONF_BEREITSCHAFT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KKONF_BEREITSCHAFT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_KKONF_BETRIEBSART_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KKONF_BETRIEBSART_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_KKONF_GRENZE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KKONF_GRENZE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_KKONF_HEIZGRENZE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KKONF_HEIZGRENZE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_KKONF_TRAEGER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KKONF_TRAEGER_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_KLIMA_BEZEICHNUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KLIMA_BEZEICHNUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_KLIMA_BREITE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KLIMA_BREITE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_KLIMA_HOEHE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KLIMA_HOEHE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_KLIMA_JAHR_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KLIMA_JAHR_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_KLIMA_LAENGE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KLIMA_LAENGE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_KLIMA_ORT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KLIMA_ORT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_KLIMA_QUELLE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KLIMA_QUELLE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_KLIMA_SZENARIO_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KLIMA_SZENARIO_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_KLIMA_TRY_DATEI_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KLIMA_TRY_DATEI_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_KLIMA_TRY_PAKET_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KLIMA_TRY_PAKET_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_KMA_ANLAGE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KMA_ANLAGE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_KMA_ANLAGE_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_KMA_ANLAGE_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_KMA_ANZAHL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KMA_ANZAHL_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_KMA_ANZAHL_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_KMA_ANZAHL_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_KMA_CD_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KMA_CD_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_KMA_CD_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_KMA_CD_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_KMA_HILFSSTROM_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KMA_HILFSSTROM_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_KMA_HILFSSTROM_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_KMA_HILFSSTROM_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_KMA_JAHR_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KMA_JAHR_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_KMA_KWN_AKTIV_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KMA_KWN_AKTIV_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_KMA_KWN_AKTIV_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_KMA_KWN_AKTIV_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_KMA_KWN_FUEHRUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KMA_KWN_FUEHRUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_KMA_KWN_FUEHRUNG_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_KMA_KWN_FUEHRUNG_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_KMA_KWN_GRAED_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KMA_KWN_GRAED_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_KMA_KWN_GRAED_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_KMA_KWN_GRAED_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_KMA_KWN_KOND_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KMA_KWN_KOND_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_KMA_KWN_KOND_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_KMA_KWN_KOND_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_KMA_KWN_KZIEL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KMA_KWN_KZIEL_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_KMA_KWN_KZIEL_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_KMA_KWN_KZIEL_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_KMA_KWN_WZIEL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KMA_KWN_WZIEL_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_KMA_KWN_WZIEL_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_KMA_KWN_WZIEL_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_KMA_NAME_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KMA_NAME_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_KMA_NAME_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_KMA_NAME_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_KMA_RANDWEG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KMA_RANDWEG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_KMA_RANDWEG_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_KMA_RANDWEG_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_KMA_REGELUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KMA_REGELUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_KMA_REGELUNG_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_KMA_REGELUNG_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_KMA_RKW_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KMA_RKW_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_KMA_RKW_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_KMA_RKW_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_KMA_TEILLAST_WEG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KMA_TEILLAST_WEG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_KMA_TEILLAST_WEG_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_KMA_TEILLAST_WEG_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_KMA_TRAEGER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KMA_TRAEGER_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_KMA_TRAEGER_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_KMA_TRAEGER_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_KMA_VORLAUF_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KMA_VORLAUF_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_KMA_VORLAUF_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_KMA_VORLAUF_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_KMA_WRG_EG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KMA_WRG_EG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_KMA_WRG_EG_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_KMA_WRG_EG_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_KMA_WRG_HD_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KMA_WRG_HD_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_KMA_WRG_HD_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_KMA_WRG_HD_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_KMA_WRG_LEISTUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KMA_WRG_LEISTUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_KMA_WRG_LEISTUNG_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_KMA_WRG_LEISTUNG_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_KMA_WRG_UEBERSCHUSS_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KMA_WRG_UEBERSCHUSS_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_KMA_WRG_UEBERSCHUSS_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_KMA_WRG_UEBERSCHUSS_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_KMA_WRG_VORSCHLAG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KMA_WRG_VORSCHLAG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_KMA_WRG_VORSCHLAG_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_KMA_WRG_VORSCHLAG_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_KMA_ZAEHLER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KMA_ZAEHLER_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_KMA_ZAEHLER_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_KMA_ZAEHLER_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_KM_BESCHREIBUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KM_BESCHREIBUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_KM_BEZEICHNER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KM_BEZEICHNER_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_KM_EER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KM_EER_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_KM_FIRMA_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KM_FIRMA_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_KM_FK_AUSSEN_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KM_FK_AUSSEN_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_KM_FK_HILFSSTROM_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KM_FK_HILFSSTROM_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_KM_FK_LEISTUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KM_FK_LEISTUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_KM_FK_RUECKLAUF_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KM_FK_RUECKLAUF_ERL", resourceCulture);
            }
        }
    }
}
