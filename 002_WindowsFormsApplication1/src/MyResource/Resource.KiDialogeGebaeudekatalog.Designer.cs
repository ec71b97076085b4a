namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {
        
        public static string KI_DLG_GEBB_AUFH_TAGE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBB_AUFH_TAGE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBB_AUFH_ZEIT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBB_AUFH_ZEIT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBB_AUFH_ZUSTAND_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBB_AUFH_ZUSTAND_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBB_AUSLEGUNGSHEIZLAST_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBB_AUSLEGUNGSHEIZLAST_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBB_AUSLEGUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBB_AUSLEGUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBB_DIAGRAMM_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBB_DIAGRAMM_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBB_EINHEIT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBB_EINHEIT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBB_GEBAEUDE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBB_GEBAEUDE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBB_HEIZWAERME_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBB_HEIZWAERME_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBB_MAX_LAST_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBB_MAX_LAST_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBB_NACHTAUSKUEHLUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBB_NACHTAUSKUEHLUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBB_SOMMERLUEFTUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBB_SOMMERLUEFTUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBB_SORTIERT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBB_SORTIERT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBB_VOLLBENUTZUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBB_VOLLBENUTZUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBB_ZONE_BEGRENZT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBB_ZONE_BEGRENZT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBB_ZONE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBB_ZONE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBB_ZONE_RUECKLAUF_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBB_ZONE_RUECKLAUF_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBB_ZONE_VORLAUF_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBB_ZONE_VORLAUF_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_ANS_DACH_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_ANS_DACH_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_ANS_FENSTER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_ANS_FENSTER_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_ANS_KELLER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_ANS_KELLER_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_ART_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_ART_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_AUSLEGUNG_AUSSEN_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_AUSLEGUNG_AUSSEN_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_AUSLEGUNG_RAUM_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_AUSLEGUNG_RAUM_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_AUSLEGUNG_RUECKLAUF_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_AUSLEGUNG_RUECKLAUF_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_AUSLEGUNG_VORLAUF_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_AUSLEGUNG_VORLAUF_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_AUSSENBAUTEILE_STRAHLUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_AUSSENBAUTEILE_STRAHLUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_AUSSENWAND_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_AUSSENWAND_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_BAUALTERSKLASSE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_BAUALTERSKLASSE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_BAUART_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_BAUART_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_BAUJAHR_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_BAUJAHR_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_BESCHREIBUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_BESCHREIBUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_BETRIEBSART_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_BETRIEBSART_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_BETRIEBSART_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_BETRIEBSART_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_DACHFLAECHE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_DACHFLAECHE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_DURCHLASSGRAD_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_DURCHLASSGRAD_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_ENERGIESTANDARD_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_ENERGIESTANDARD_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_ERDREICH_U_WIRKSAM_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_ERDREICH_U_WIRKSAM_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_FENSTERFLAECHE_OST_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_FENSTERFLAECHE_OST_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_FENSTERFLAECHE_WEST_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_FENSTERFLAECHE_WEST_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_FENSTER_WAND_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_FENSTER_WAND_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_FERIEN_BEGINN_MONAT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_FERIEN_BEGINN_MONAT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_FERIEN_BEGINN_MONAT_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_FERIEN_BEGINN_MONAT_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_FERIEN_BEGINN_TAG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_FERIEN_BEGINN_TAG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_FERIEN_BEGINN_TAG_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_FERIEN_BEGINN_TAG_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_FERIEN_ENDE_MONAT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_FERIEN_ENDE_MONAT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_FERIEN_ENDE_MONAT_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_FERIEN_ENDE_MONAT_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_FERIEN_ENDE_TAG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_FERIEN_ENDE_TAG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_FERIEN_ENDE_TAG_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_FERIEN_ENDE_TAG_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_FF_NORD_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_FF_NORD_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_FF_OSTWEST_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_FF_OSTWEST_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_FF_SUED_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_FF_SUED_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_FLAECHE_NUTZER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_FLAECHE_NUTZER_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_GRUNDFLAECHE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_GRUNDFLAECHE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_HEIZKREIS_AKTIV_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_HEIZKREIS_AKTIV_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_HEIZKURVE_AKTIV_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_HEIZKURVE_AKTIV_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_HEIZKURVE_NIVEAU_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_HEIZKURVE_NIVEAU_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_HEIZKURVE_STEILHEIT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_HEIZKURVE_STEILHEIT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_HEIZLEISTUNG_MAX_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_HEIZLEISTUNG_MAX_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_HEIZUNG_STRAHLUNGSANTEIL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_HEIZUNG_STRAHLUNGSANTEIL_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_INNENFLAECHENFAKTOR_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_INNENFLAECHENFAKTOR_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_INNERE_LASTEN_KONVEKTIV_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_INNERE_LASTEN_KONVEKTIV_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_KELLERTEMPERATUR_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_KELLERTEMPERATUR_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_KUEHLKURVE_AKTIV_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_KUEHLKURVE_AKTIV_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_KUEHLKURVE_AUSSEN_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_KUEHLKURVE_AUSSEN_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_KUEHLKURVE_FUSSPUNKT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_KUEHLKURVE_FUSSPUNKT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_KUEHLKURVE_RAUMEINFLUSS_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_KUEHLKURVE_RAUMEINFLUSS_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_KUEHLKURVE_WEG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_KUEHLKURVE_WEG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_KUEHLLEISTUNG_MAX_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_KUEHLLEISTUNG_MAX_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_KUEHLUEBERGABE_AKTIV_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_KUEHLUEBERGABE_AKTIV_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_KUEHLUNG_AKTIV_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_KUEHLUNG_AKTIV_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_KUEHL_AUSLEGUNG_RAUM_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_KUEHL_AUSLEGUNG_RAUM_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_KUEHL_AUSLEGUNG_RUECKLAUF_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_KUEHL_AUSLEGUNG_RUECKLAUF_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_KUEHL_AUSLEGUNG_VORLAUF_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_KUEHL_AUSLEGUNG_VORLAUF_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_KUEHL_SOLLWERT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_KUEHL_SOLLWERT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_KUEHL_UEBERGABE_ART_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_KUEHL_UEBERGABE_ART_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_KUEHL_UEBERGABE_EXPONENT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_KUEHL_UEBERGABE_EXPONENT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_KUEHL_UEBERGABE_NENNLEISTUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_KUEHL_UEBERGABE_NENNLEISTUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_KUEHL_VORLAUFGRENZE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_KUEHL_VORLAUFGRENZE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_LUFTWECHSEL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_LUFTWECHSEL_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_LUFTWECHSEL_INFILTRATION_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_LUFTWECHSEL_INFILTRATION_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_LUFTWECHSEL_NUTZER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_LUFTWECHSEL_NUTZER_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_MASSEANTEIL_AUSSEN_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_MASSEANTEIL_AUSSEN_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_MAX_TEMPERATUR_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_MAX_TEMPERATUR_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_NACHT_BEGINN_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_NACHT_BEGINN_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_NACHT_ENDE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_NACHT_ENDE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_NACHT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_NACHT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_NAME_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_NAME_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_PROPORTIONALBAND_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_PROPORTIONALBAND_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_RAHMENANTEIL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_RAHMENANTEIL_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_RANDBEDINGUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_RANDBEDINGUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_RANDBEDINGUNG_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_RANDBEDINGUNG_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_RAUMHOEHE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_RAUMHOEHE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_RECHENWEG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_RECHENWEG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_REGELGROESSE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_REGELGROESSE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_SOLLWERTPROFIL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_SOLLWERTPROFIL_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_SOLL_FERIEN_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_SOLL_FERIEN_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_SOLL_TAG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_SOLL_TAG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_SOMMERLUEFTUNG_ABSTAND_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_SOMMERLUEFTUNG_ABSTAND_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_SOMMERLUEFTUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_SOMMERLUEFTUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_SOMMERLUEFTUNG_LUFTWECHSEL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_SOMMERLUEFTUNG_LUFTWECHSEL_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_SONST_FLAECHEN_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_SONST_FLAECHEN_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_SS_HEIZTAG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_SS_HEIZTAG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_TYP_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_TYP_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_UEBERGABE_ART_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_UEBERGABE_ART_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_UEBERGABE_EXPONENT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_UEBERGABE_EXPONENT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_UEBERGABE_NENNLEISTUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_UEBERGABE_NENNLEISTUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_U_AUSSENWAND_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_U_AUSSENWAND_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_U_DACH_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_U_DACH_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_U_FENSTER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_U_FENSTER_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_U_GRUND_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_U_GRUND_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_U_SONSTIGES_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_U_SONSTIGES_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_VERSCHATTUNGSFAKTOR_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_VERSCHATTUNGSFAKTOR_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_VERWENDUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_VERWENDUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_WAERMEGEWINNE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_WAERMEGEWINNE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_WAERMERUECKGEWINNUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_WAERMERUECKGEWINNUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_WAND_DACH_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_WAND_DACH_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_WAND_KELLER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_WAND_KELLER_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_WOCHENENDE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_WOCHENENDE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBK_WOHNFLAECHE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBK_WOHNFLAECHE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBW_ANGABEART_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBW_ANGABEART_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBW_ART_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBW_ART_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBW_BAUJAHR_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBW_BAUJAHR_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBW_BEDARFSART_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBW_BEDARFSART_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBW_BESCHREIBUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBW_BESCHREIBUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBW_DEZENTRAL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBW_DEZENTRAL_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBW_NAME_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBW_NAME_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBW_NUTZUNGSGRAD_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBW_NUTZUNGSGRAD_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBW_WERT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBW_WERT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBZ_ZONE_BAUTEILE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBZ_ZONE_BAUTEILE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBZ_ZONE_HT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBZ_ZONE_HT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBZ_ZONE_NAME_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBZ_ZONE_NAME_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEBZ_ZONE_NUTZFLAECHE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEBZ_ZONE_NUTZFLAECHE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEB_ANGABEART_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEB_ANGABEART_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEB_ART_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEB_ART_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEB_BESCHREIBUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEB_BESCHREIBUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEB_FILTER_ART_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEB_FILTER_ART_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEB_FILTER_BAUJAHR_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEB_FILTER_BAUJAHR_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEB_NAME_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEB_NAME_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEB_SUCHE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEB_SUCHE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_GEB_VERWENDUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_GEB_VERWENDUNG_ERL", resourceCulture);
            }
        }
    }
}
