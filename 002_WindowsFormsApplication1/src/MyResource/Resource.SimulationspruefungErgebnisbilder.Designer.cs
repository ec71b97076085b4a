namespace WindowsFormsApplication1.MyResource {
    
    
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    public partial class Resource {
        
        public static string SIMENG_SPEICHER_OHNE_LEISTUNG {
            get {
                return ResourceManager.GetString("SIMENG_SPEICHER_OHNE_LEISTUNG", resourceCulture);
            }
        }
        
        public static string SIMENG_SPEICHER_OHNE_VARIANTE {
            get {
                return ResourceManager.GetString("SIMENG_SPEICHER_OHNE_VARIANTE", resourceCulture);
            }
        }
        
        public static string SIMENG_SPEICHER_PEAK_LAUF {
            get {
                return ResourceManager.GetString("SIMENG_SPEICHER_PEAK_LAUF", resourceCulture);
            }
        }
        
        public static string SIMENG_SPEICHER_PEAK_OHNE_ZIEL {
            get {
                return ResourceManager.GetString("SIMENG_SPEICHER_PEAK_OHNE_ZIEL", resourceCulture);
            }
        }
        
        public static string SIMENG_SPEICHER_PEAK_ZIEL_ZU_HOCH {
            get {
                return ResourceManager.GetString("SIMENG_SPEICHER_PEAK_ZIEL_ZU_HOCH", resourceCulture);
            }
        }
        
        public static string SIMENG_SPEICHER_PV_NICHT_AKTIV {
            get {
                return ResourceManager.GetString("SIMENG_SPEICHER_PV_NICHT_AKTIV", resourceCulture);
            }
        }
        
        public static string SIMENG_SPEICHER_PV_OHNE_ERTRAG {
            get {
                return ResourceManager.GetString("SIMENG_SPEICHER_PV_OHNE_ERTRAG", resourceCulture);
            }
        }
        
        public static string SIMENG_SPEICHER_RASTER_ABWEICHUNG {
            get {
                return ResourceManager.GetString("SIMENG_SPEICHER_RASTER_ABWEICHUNG", resourceCulture);
            }
        }
        
        public static string SIMENG_SPEICHER_SOC_BAND {
            get {
                return ResourceManager.GetString("SIMENG_SPEICHER_SOC_BAND", resourceCulture);
            }
        }
        
        public static string SIMENG_SPEICHER_STANDBY_AUSSERHALB {
            get {
                return ResourceManager.GetString("SIMENG_SPEICHER_STANDBY_AUSSERHALB", resourceCulture);
            }
        }
        
        public static string SIMENG_SPERRPROFIL_ZEILE {
            get {
                return ResourceManager.GetString("SIMENG_SPERRPROFIL_ZEILE", resourceCulture);
            }
        }
        
        public static string SIMENG_STROMPROFILE_DIAGNOSE {
            get {
                return ResourceManager.GetString("SIMENG_STROMPROFILE_DIAGNOSE", resourceCulture);
            }
        }
        
        public static string SIMENG_STROMPROFILE_NICHT_BERECHENBAR {
            get {
                return ResourceManager.GetString("SIMENG_STROMPROFILE_NICHT_BERECHENBAR", resourceCulture);
            }
        }
        
        public static string SIMENG_STROMPROFIL_KOPF_FEHLT {
            get {
                return ResourceManager.GetString("SIMENG_STROMPROFIL_KOPF_FEHLT", resourceCulture);
            }
        }
        
        public static string SIMENG_STROMPROFIL_TYPPROFIL_FEHLT {
            get {
                return ResourceManager.GetString("SIMENG_STROMPROFIL_TYPPROFIL_FEHLT", resourceCulture);
            }
        }
        
        public static string SIMENG_STROMPROFIL_TYP_UNDEFINIERT {
            get {
                return ResourceManager.GetString("SIMENG_STROMPROFIL_TYP_UNDEFINIERT", resourceCulture);
            }
        }
        
        public static string SIMENG_STROMPROFIL_ZULETZT_BEARBEITET {
            get {
                return ResourceManager.GetString("SIMENG_STROMPROFIL_ZULETZT_BEARBEITET", resourceCulture);
            }
        }
        
        public static string SIMENG_TAGESVERTEILUNG_FEHLT {
            get {
                return ResourceManager.GetString("SIMENG_TAGESVERTEILUNG_FEHLT", resourceCulture);
            }
        }
        
        public static string SIMENG_TNUTZ_UEBER_VORLAUF {
            get {
                return ResourceManager.GetString("SIMENG_TNUTZ_UEBER_VORLAUF", resourceCulture);
            }
        }
        
        public static string SIMENG_TWS_GESPERRT {
            get {
                return ResourceManager.GetString("SIMENG_TWS_GESPERRT", resourceCulture);
            }
        }
        
        public static string SIMENG_TWS_OHNE_LADEGRENZE {
            get {
                return ResourceManager.GetString("SIMENG_TWS_OHNE_LADEGRENZE", resourceCulture);
            }
        }
        
        public static string SIMENG_TWS_RECHENWEG {
            get {
                return ResourceManager.GetString("SIMENG_TWS_RECHENWEG", resourceCulture);
            }
        }
        
        public static string SIMENG_TWS_SPREIZUNG {
            get {
                return ResourceManager.GetString("SIMENG_TWS_SPREIZUNG", resourceCulture);
            }
        }
        
        public static string SIMENG_TWS_TEMPERATURWEG {
            get {
                return ResourceManager.GetString("SIMENG_TWS_TEMPERATURWEG", resourceCulture);
            }
        }
        
        public static string SIMENG_TWS_ZU_KALT {
            get {
                return ResourceManager.GetString("SIMENG_TWS_ZU_KALT", resourceCulture);
            }
        }
        
        public static string SIMENG_TWW_ZAPF_VORGABE {
            get {
                return ResourceManager.GetString("SIMENG_TWW_ZAPF_VORGABE", resourceCulture);
            }
        }
        
        public static string SIMENG_TYPTAG_FERIEN_OHNE_WIRKUNG {
            get {
                return ResourceManager.GetString("SIMENG_TYPTAG_FERIEN_OHNE_WIRKUNG", resourceCulture);
            }
        }
        
        public static string SIMENG_TYPTAG_OHNE_BEDARF {
            get {
                return ResourceManager.GetString("SIMENG_TYPTAG_OHNE_BEDARF", resourceCulture);
            }
        }
        
        public static string SIMENG_TYPTAG_OHNE_STUNDEN {
            get {
                return ResourceManager.GetString("SIMENG_TYPTAG_OHNE_STUNDEN", resourceCulture);
            }
        }
        
        public static string SIMENG_TYPTAG_ZELLEN_LEER {
            get {
                return ResourceManager.GetString("SIMENG_TYPTAG_ZELLEN_LEER", resourceCulture);
            }
        }
        
        public static string SIMENG_VERBUND_SCHICHTUNG {
            get {
                return ResourceManager.GetString("SIMENG_VERBUND_SCHICHTUNG", resourceCulture);
            }
        }
        
        public static string SIMENG_VORH_ABWEICHUNG {
            get {
                return ResourceManager.GetString("SIMENG_VORH_ABWEICHUNG", resourceCulture);
            }
        }
        
        public static string SIMENG_VORH_AUS {
            get {
                return ResourceManager.GetString("SIMENG_VORH_AUS", resourceCulture);
            }
        }
        
        public static string SIMENG_VORH_BERECHNET {
            get {
                return ResourceManager.GetString("SIMENG_VORH_BERECHNET", resourceCulture);
            }
        }
        
        public static string SIMENG_VORH_FLOOR {
            get {
                return ResourceManager.GetString("SIMENG_VORH_FLOOR", resourceCulture);
            }
        }
        
        public static string SIMENG_VORH_KENNZAHLEN {
            get {
                return ResourceManager.GetString("SIMENG_VORH_KENNZAHLEN", resourceCulture);
            }
        }
        
        public static string SIMENG_VORH_OHNE_HEIZLAST {
            get {
                return ResourceManager.GetString("SIMENG_VORH_OHNE_HEIZLAST", resourceCulture);
            }
        }
        
        public static string SIMENG_VORH_OHNE_SPRUNG {
            get {
                return ResourceManager.GetString("SIMENG_VORH_OHNE_SPRUNG", resourceCulture);
            }
        }
        
        public static string SIMENG_VORH_RUECKFALL_HEIZKREIS {
            get {
                return ResourceManager.GetString("SIMENG_VORH_RUECKFALL_HEIZKREIS", resourceCulture);
            }
        }
        
        public static string SIMENG_VORH_RUECKFALL_OHNE_ZEIT {
            get {
                return ResourceManager.GetString("SIMENG_VORH_RUECKFALL_OHNE_ZEIT", resourceCulture);
            }
        }
        
        public static string SIMENG_VORH_RUECKFALL_ZONE {
            get {
                return ResourceManager.GetString("SIMENG_VORH_RUECKFALL_ZONE", resourceCulture);
            }
        }
        
        public static string SIMENG_VORH_SCHNELL {
            get {
                return ResourceManager.GetString("SIMENG_VORH_SCHNELL", resourceCulture);
            }
        }
        
        public static string SIMENG_VORH_SCHNELL_GRENZE {
            get {
                return ResourceManager.GetString("SIMENG_VORH_SCHNELL_GRENZE", resourceCulture);
            }
        }
        
        public static string SIMENG_VORH_SCHNELL_OHNE_HEIZKREIS {
            get {
                return ResourceManager.GetString("SIMENG_VORH_SCHNELL_OHNE_HEIZKREIS", resourceCulture);
            }
        }
        
        public static string SIMENG_VORH_SCHNELL_SPERRZEIT {
            get {
                return ResourceManager.GetString("SIMENG_VORH_SCHNELL_SPERRZEIT", resourceCulture);
            }
        }
        
        public static string SIMENG_VORH_SPERRZEIT {
            get {
                return ResourceManager.GetString("SIMENG_VORH_SPERRZEIT", resourceCulture);
            }
        }
        
        public static string SIMENG_VORH_SPERRZEIT_GANZ {
            get {
                return ResourceManager.GetString("SIMENG_VORH_SPERRZEIT_GANZ", resourceCulture);
            }
        }
        
        public static string SIMENG_VORH_TAGE {
            get {
                return ResourceManager.GetString("SIMENG_VORH_TAGE", resourceCulture);
            }
        }
        
        public static string SIMENG_VORH_TAGE_BEDARF {
            get {
                return ResourceManager.GetString("SIMENG_VORH_TAGE_BEDARF", resourceCulture);
            }
        }
        
        public static string SIMENG_VORH_TOLERANZ_NULL {
            get {
                return ResourceManager.GetString("SIMENG_VORH_TOLERANZ_NULL", resourceCulture);
            }
        }
        
        public static string SIMENG_VORH_UNERREICHBAR {
            get {
                return ResourceManager.GetString("SIMENG_VORH_UNERREICHBAR", resourceCulture);
            }
        }
        
        public static string SIMENG_WAERMEGANGLINIE_RASTER_PASST_NICHT {
            get {
                return ResourceManager.GetString("SIMENG_WAERMEGANGLINIE_RASTER_PASST_NICHT", resourceCulture);
            }
        }
        
        public static string SIMENG_WAERME_UNTERDECKUNG {
            get {
                return ResourceManager.GetString("SIMENG_WAERME_UNTERDECKUNG", resourceCulture);
            }
        }
        
        public static string SIMENG_WP_BETRIEBSBEREICHE {
            get {
                return ResourceManager.GetString("SIMENG_WP_BETRIEBSBEREICHE", resourceCulture);
            }
        }
        
        public static string SIMENG_WP_BIVALENZTEMPERATUR_VORBELEGUNG {
            get {
                return ResourceManager.GetString("SIMENG_WP_BIVALENZTEMPERATUR_VORBELEGUNG", resourceCulture);
            }
        }
        
        public static string SIMENG_WP_EXTRAPOLATION_HINWEIS {
            get {
                return ResourceManager.GetString("SIMENG_WP_EXTRAPOLATION_HINWEIS", resourceCulture);
            }
        }
        
        public static string SIMENG_WP_EXTRAPOLATION_VERBOTEN {
            get {
                return ResourceManager.GetString("SIMENG_WP_EXTRAPOLATION_VERBOTEN", resourceCulture);
            }
        }
        
        public static string SIMENG_WP_GRUND_RUECKLAUF_MAX {
            get {
                return ResourceManager.GetString("SIMENG_WP_GRUND_RUECKLAUF_MAX", resourceCulture);
            }
        }
        
        public static string SIMENG_WP_GRUND_SPREIZUNG_MAX {
            get {
                return ResourceManager.GetString("SIMENG_WP_GRUND_SPREIZUNG_MAX", resourceCulture);
            }
        }
        
        public static string SIMENG_WP_GRUND_SPREIZUNG_MIN {
            get {
                return ResourceManager.GetString("SIMENG_WP_GRUND_SPREIZUNG_MIN", resourceCulture);
            }
        }
        
        public static string SIMENG_WP_GRUND_SPREIZUNG_TAKT {
            get {
                return ResourceManager.GetString("SIMENG_WP_GRUND_SPREIZUNG_TAKT", resourceCulture);
            }
        }
        
        public static string SIMENG_WP_GRUND_UEBERGABE {
            get {
                return ResourceManager.GetString("SIMENG_WP_GRUND_UEBERGABE", resourceCulture);
            }
        }
        
        public static string SIMENG_WP_KAPPUNG_OBEN_HINWEIS {
            get {
                return ResourceManager.GetString("SIMENG_WP_KAPPUNG_OBEN_HINWEIS", resourceCulture);
            }
        }
        
        public static string SIMENG_WP_KAPPUNG_UNTEN_HINWEIS {
            get {
                return ResourceManager.GetString("SIMENG_WP_KAPPUNG_UNTEN_HINWEIS", resourceCulture);
            }
        }
        
        public static string SIMENG_WP_KEINE_KENNDATEN {
            get {
                return ResourceManager.GetString("SIMENG_WP_KEINE_KENNDATEN", resourceCulture);
            }
        }
        
        public static string SIMENG_WP_KENNLINIEN_FEHLEN {
            get {
                return ResourceManager.GetString("SIMENG_WP_KENNLINIEN_FEHLEN", resourceCulture);
            }
        }
        
        public static string SIMENG_WP_PUFFER_ENTLADESEITE {
            get {
                return ResourceManager.GetString("SIMENG_WP_PUFFER_ENTLADESEITE", resourceCulture);
            }
        }
        
        public static string SIMENG_WP_R744_ABGELEHNT {
            get {
                return ResourceManager.GetString("SIMENG_WP_R744_ABGELEHNT", resourceCulture);
            }
        }
        
        public static string SIMENG_WP_R744_IM_LAUF {
            get {
                return ResourceManager.GetString("SIMENG_WP_R744_IM_LAUF", resourceCulture);
            }
        }
        
        public static string SIMENG_WP_R744_OHNE_KENNLINIE {
            get {
                return ResourceManager.GetString("SIMENG_WP_R744_OHNE_KENNLINIE", resourceCulture);
            }
        }
        
        public static string SIMENG_WP_VORLAUF_AUSSERHALB_HINWEIS {
            get {
                return ResourceManager.GetString("SIMENG_WP_VORLAUF_AUSSERHALB_HINWEIS", resourceCulture);
            }
        }
        
        public static string SIMENG_WP_VORLAUF_AUSSERHALB_VERBOTEN {
            get {
                return ResourceManager.GetString("SIMENG_WP_VORLAUF_AUSSERHALB_VERBOTEN", resourceCulture);
            }
        }
        
        public static string SIMENG_WP_VORLAUF_INTERPOLIERT {
            get {
                return ResourceManager.GetString("SIMENG_WP_VORLAUF_INTERPOLIERT", resourceCulture);
            }
        }
        
        public static string SIMENG_WP_VORLAUF_KENNLINIENWAHL {
            get {
                return ResourceManager.GetString("SIMENG_WP_VORLAUF_KENNLINIENWAHL", resourceCulture);
            }
        }
        
        public static string SIMENG_WP_VORLAUF_UNTER_STUETZSTELLEN {
            get {
                return ResourceManager.GetString("SIMENG_WP_VORLAUF_UNTER_STUETZSTELLEN", resourceCulture);
            }
        }
        
        public static string SIMENG_WP_VORWAERMUNG_KASKADE {
            get {
                return ResourceManager.GetString("SIMENG_WP_VORWAERMUNG_KASKADE", resourceCulture);
            }
        }
        
        public static string SIMENG_WP_ZU_VIELE_MODULE {
            get {
                return ResourceManager.GetString("SIMENG_WP_ZU_VIELE_MODULE", resourceCulture);
            }
        }
        
        public static string SIMENG_ZIRKULATION_BESTANDSWEG {
            get {
                return ResourceManager.GetString("SIMENG_ZIRKULATION_BESTANDSWEG", resourceCulture);
            }
        }
        
        public static string SIMENG_ZONENSPERRE {
            get {
                return ResourceManager.GetString("SIMENG_ZONENSPERRE", resourceCulture);
            }
        }
        
        public static string SIMENG_ZONE_ABSCHNITTE {
            get {
                return ResourceManager.GetString("SIMENG_ZONE_ABSCHNITTE", resourceCulture);
            }
        }
        
        public static string SIMERG_ACHSE_MONAT {
            get {
                return ResourceManager.GetString("SIMERG_ACHSE_MONAT", resourceCulture);
            }
        }
        
        public static string SIMERG_ACHSE_MWH_A {
            get {
                return ResourceManager.GetString("SIMERG_ACHSE_MWH_A", resourceCulture);
            }
        }
        
        public static string SIMERG_BILD_AUTARKIE_STROM_JAHR {
            get {
                return ResourceManager.GetString("SIMERG_BILD_AUTARKIE_STROM_JAHR", resourceCulture);
            }
        }
        
        public static string SIMERG_BILD_AUTARKIE_WAERME_JAHR {
            get {
                return ResourceManager.GetString("SIMERG_BILD_AUTARKIE_WAERME_JAHR", resourceCulture);
            }
        }
        
        public static string SIMERG_BILD_BHKW_STROM {
            get {
                return ResourceManager.GetString("SIMERG_BILD_BHKW_STROM", resourceCulture);
            }
        }
        
        public static string SIMERG_BILD_BHKW_UMWANDLUNG {
            get {
                return ResourceManager.GetString("SIMERG_BILD_BHKW_UMWANDLUNG", resourceCulture);
            }
        }
        
        public static string SIMERG_BILD_BRENNSTOFF_KESSEL {
            get {
                return ResourceManager.GetString("SIMERG_BILD_BRENNSTOFF_KESSEL", resourceCulture);
            }
        }
        
        public static string SIMERG_BILD_GESAMTWAERMEBEDARF {
            get {
                return ResourceManager.GetString("SIMERG_BILD_GESAMTWAERMEBEDARF", resourceCulture);
            }
        }
        
        public static string SIMERG_BILD_HUNDERT {
            get {
                return ResourceManager.GetString("SIMERG_BILD_HUNDERT", resourceCulture);
            }
        }
        
        public static string SIMERG_BILD_JAHR {
            get {
                return ResourceManager.GetString("SIMERG_BILD_JAHR", resourceCulture);
            }
        }
        
        public static string SIMERG_BILD_JAHR_BEDARFSART {
            get {
                return ResourceManager.GetString("SIMERG_BILD_JAHR_BEDARFSART", resourceCulture);
            }
        }
        
        public static string SIMERG_BILD_JAHR_ENERGIEBEZUG {
            get {
                return ResourceManager.GetString("SIMERG_BILD_JAHR_ENERGIEBEZUG", resourceCulture);
            }
        }
        
        public static string SIMERG_BILD_JAHR_STROMBEZUG {
            get {
                return ResourceManager.GetString("SIMERG_BILD_JAHR_STROMBEZUG", resourceCulture);
            }
        }
        
        public static string SIMERG_BILD_KAELTEANLAGE_JAHR {
            get {
                return ResourceManager.GetString("SIMERG_BILD_KAELTEANLAGE_JAHR", resourceCulture);
            }
        }
        
        public static string SIMERG_BILD_KAELTEDECKUNG {
            get {
                return ResourceManager.GetString("SIMERG_BILD_KAELTEDECKUNG", resourceCulture);
            }
        }
        
        public static string SIMERG_BILD_KAELTEDECKUNG_ERZEUGER {
            get {
                return ResourceManager.GetString("SIMERG_BILD_KAELTEDECKUNG_ERZEUGER", resourceCulture);
            }
        }
        
        public static string SIMERG_BILD_KAELTESPEICHER_FUELLSTAND {
            get {
                return ResourceManager.GetString("SIMERG_BILD_KAELTESPEICHER_FUELLSTAND", resourceCulture);
            }
        }
        
        public static string SIMERG_BILD_KAELTE_JAHR_HERKUNFT {
            get {
                return ResourceManager.GetString("SIMERG_BILD_KAELTE_JAHR_HERKUNFT", resourceCulture);
            }
        }
        
        public static string SIMERG_BILD_KAELTE_JE_BEDARFSART {
            get {
                return ResourceManager.GetString("SIMERG_BILD_KAELTE_JE_BEDARFSART", resourceCulture);
            }
        }
        
        public static string SIMERG_BILD_KAELTE_JE_HERKUNFT {
            get {
                return ResourceManager.GetString("SIMERG_BILD_KAELTE_JE_HERKUNFT", resourceCulture);
            }
        }
        
        public static string SIMERG_BILD_KAELTE_MONATE_ERZEUGER {
            get {
                return ResourceManager.GetString("SIMERG_BILD_KAELTE_MONATE_ERZEUGER", resourceCulture);
            }
        }
        
        public static string SIMERG_BILD_KAELTE_MONATE_HERKUNFT {
            get {
                return ResourceManager.GetString("SIMERG_BILD_KAELTE_MONATE_HERKUNFT", resourceCulture);
            }
        }
        
        public static string SIMERG_BILD_KAELTE_STROM {
            get {
                return ResourceManager.GetString("SIMERG_BILD_KAELTE_STROM", resourceCulture);
            }
        }
        
        public static string SIMERG_BILD_MONATE {
            get {
                return ResourceManager.GetString("SIMERG_BILD_MONATE", resourceCulture);
            }
        }
        
        public static string SIMERG_BILD_MONATE_BEDARFSART {
            get {
                return ResourceManager.GetString("SIMERG_BILD_MONATE_BEDARFSART", resourceCulture);
            }
        }
        
        public static string SIMERG_BILD_MONATE_ENERGIEBEZUG {
            get {
                return ResourceManager.GetString("SIMERG_BILD_MONATE_ENERGIEBEZUG", resourceCulture);
            }
        }
        
        public static string SIMERG_BILD_MONATE_STROMBEZUG {
            get {
                return ResourceManager.GetString("SIMERG_BILD_MONATE_STROMBEZUG", resourceCulture);
            }
        }
        
        public static string SIMERG_BILD_PRODUKTION_WP {
            get {
                return ResourceManager.GetString("SIMERG_BILD_PRODUKTION_WP", resourceCulture);
            }
        }
        
        public static string SIMERG_BILD_PV_ERTRAG {
            get {
                return ResourceManager.GetString("SIMERG_BILD_PV_ERTRAG", resourceCulture);
            }
        }
        
        public static string SIMERG_BILD_PV_HERLEITUNG {
            get {
                return ResourceManager.GetString("SIMERG_BILD_PV_HERLEITUNG", resourceCulture);
            }
        }
        
        public static string SIMERG_BILD_PV_JAHR {
            get {
                return ResourceManager.GetString("SIMERG_BILD_PV_JAHR", resourceCulture);
            }
        }
        
        public static string SIMERG_BILD_SOLAR_ERTRAG {
            get {
                return ResourceManager.GetString("SIMERG_BILD_SOLAR_ERTRAG", resourceCulture);
            }
        }
        
        public static string SIMERG_BILD_SPEICHER_HERLEITUNG {
            get {
                return ResourceManager.GetString("SIMERG_BILD_SPEICHER_HERLEITUNG", resourceCulture);
            }
        }
        
        public static string SIMERG_BILD_SPEICHER_JAHR {
            get {
                return ResourceManager.GetString("SIMERG_BILD_SPEICHER_JAHR", resourceCulture);
            }
        }
        
        public static string SIMERG_BILD_SPEICHER_MONATE {
            get {
                return ResourceManager.GetString("SIMERG_BILD_SPEICHER_MONATE", resourceCulture);
            }
        }
        
        public static string SIMERG_BILD_STROMDECKUNG {
            get {
                return ResourceManager.GetString("SIMERG_BILD_STROMDECKUNG", resourceCulture);
            }
        }
        
        public static string SIMERG_BILD_STROM_JAHR {
            get {
                return ResourceManager.GetString("SIMERG_BILD_STROM_JAHR", resourceCulture);
            }
        }
        
        public static string SIMERG_BILD_STROM_MONATE {
            get {
                return ResourceManager.GetString("SIMERG_BILD_STROM_MONATE", resourceCulture);
            }
        }
        
        public static string SIMERG_BILD_STUFENEINGANG {
            get {
                return ResourceManager.GetString("SIMERG_BILD_STUFENEINGANG", resourceCulture);
            }
        }
        
        public static string SIMERG_BILD_WAERMEDECKUNG {
            get {
                return ResourceManager.GetString("SIMERG_BILD_WAERMEDECKUNG", resourceCulture);
            }
        }
        
        public static string SIMERG_BILD_WAERME_JE_BEDARFSART {
            get {
                return ResourceManager.GetString("SIMERG_BILD_WAERME_JE_BEDARFSART", resourceCulture);
            }
        }
        
        public static string SIMERG_BRENNSTOFF_GAS {
            get {
                return ResourceManager.GetString("SIMERG_BRENNSTOFF_GAS", resourceCulture);
            }
        }
        
        public static string SIMERG_BRENNSTOFF_HOLZ {
            get {
                return ResourceManager.GetString("SIMERG_BRENNSTOFF_HOLZ", resourceCulture);
            }
        }
        
        public static string SIMERG_BRENNSTOFF_KOHLE {
            get {
                return ResourceManager.GetString("SIMERG_BRENNSTOFF_KOHLE", resourceCulture);
            }
        }
        
        public static string SIMERG_BRENNSTOFF_KOKS {
            get {
                return ResourceManager.GetString("SIMERG_BRENNSTOFF_KOKS", resourceCulture);
            }
        }
        
        public static string SIMERG_BRENNSTOFF_OEL {
            get {
                return ResourceManager.GetString("SIMERG_BRENNSTOFF_OEL", resourceCulture);
            }
        }
        
        public static string SIMERG_BRENNSTOFF_PELLETS {
            get {
                return ResourceManager.GetString("SIMERG_BRENNSTOFF_PELLETS", resourceCulture);
            }
        }
        
        public static string SIMERG_BRENNSTOFF_RAPSOEL {
            get {
                return ResourceManager.GetString("SIMERG_BRENNSTOFF_RAPSOEL", resourceCulture);
            }
        }
        
        public static string SIMERG_BRENNSTOFF_SONSTIGE {
            get {
                return ResourceManager.GetString("SIMERG_BRENNSTOFF_SONSTIGE", resourceCulture);
            }
        }
        
        public static string SIMERG_BRENNSTOFF_STROM {
            get {
                return ResourceManager.GetString("SIMERG_BRENNSTOFF_STROM", resourceCulture);
            }
        }
        
        public static string SIMERG_BRENNSTOFF_TIERFETTE {
            get {
                return ResourceManager.GetString("SIMERG_BRENNSTOFF_TIERFETTE", resourceCulture);
            }
        }
        
        public static string SIMERG_BTN_DETAILS {
            get {
                return ResourceManager.GetString("SIMERG_BTN_DETAILS", resourceCulture);
            }
        }
        
        public static string SIMERG_BTN_SIMULATION {
            get {
                return ResourceManager.GetString("SIMERG_BTN_SIMULATION", resourceCulture);
            }
        }
        
        public static string SIMERG_CHK_HEIZSTAB {
            get {
                return ResourceManager.GetString("SIMERG_CHK_HEIZSTAB", resourceCulture);
            }
        }
        
        public static string SIMERG_CHK_JAZ_HEIZSTAB {
            get {
                return ResourceManager.GetString("SIMERG_CHK_JAZ_HEIZSTAB", resourceCulture);
            }
        }
        
        public static string SIMERG_CHK_PV_UEBERSCHUSS {
            get {
                return ResourceManager.GetString("SIMERG_CHK_PV_UEBERSCHUSS", resourceCulture);
            }
        }
        
        public static string SIMERG_CHK_SPEICHERFUELLUNG {
            get {
                return ResourceManager.GetString("SIMERG_CHK_SPEICHERFUELLUNG", resourceCulture);
            }
        }
        
        public static string SIMERG_ENERGIEFLUSS_LEER {
            get {
                return ResourceManager.GetString("SIMERG_ENERGIEFLUSS_LEER", resourceCulture);
            }
        }
        
        public static string SIMERG_ENERGIEFLUSS_STAND {
            get {
                return ResourceManager.GetString("SIMERG_ENERGIEFLUSS_STAND", resourceCulture);
            }
        }
        
        public static string SIMERG_ETA30_VORGABE {
            get {
                return ResourceManager.GetString("SIMERG_ETA30_VORGABE", resourceCulture);
            }
        }
        
        public static string SIMERG_GANG_BHKW_EIGEN {
            get {
                return ResourceManager.GetString("SIMERG_GANG_BHKW_EIGEN", resourceCulture);
            }
        }
        
        public static string SIMERG_GANG_ELEKTROKESSEL {
            get {
                return ResourceManager.GetString("SIMERG_GANG_ELEKTROKESSEL", resourceCulture);
            }
        }
        
        public static string SIMERG_GANG_KAELTE_ZENTRAL {
            get {
                return ResourceManager.GetString("SIMERG_GANG_KAELTE_ZENTRAL", resourceCulture);
            }
        }
        
        public static string SIMERG_GANG_KESSEL_HILFSSTROM {
            get {
                return ResourceManager.GetString("SIMERG_GANG_KESSEL_HILFSSTROM", resourceCulture);
            }
        }
        
        public static string SIMERG_GANG_PV_EIGEN {
            get {
                return ResourceManager.GetString("SIMERG_GANG_PV_EIGEN", resourceCulture);
            }
        }
        
        public static string SIMERG_GANG_SPEICHER_ENTLADUNG {
            get {
                return ResourceManager.GetString("SIMERG_GANG_SPEICHER_ENTLADUNG", resourceCulture);
            }
        }
        
        public static string SIMERG_GANG_STROMVERBRAUCHER_JAHR {
            get {
                return ResourceManager.GetString("SIMERG_GANG_STROMVERBRAUCHER_JAHR", resourceCulture);
            }
        }
        
        public static string SIMERG_GANG_STROMVERBRAUCHER_MONATE {
            get {
                return ResourceManager.GetString("SIMERG_GANG_STROMVERBRAUCHER_MONATE", resourceCulture);
            }
        }
        
        public static string SIMERG_GANG_STROM_MONATE {
            get {
                return ResourceManager.GetString("SIMERG_GANG_STROM_MONATE", resourceCulture);
            }
        }
        
        public static string SIMERG_GANG_UEBERSCHUSS_SPEICHERLADUNG {
            get {
                return ResourceManager.GetString("SIMERG_GANG_UEBERSCHUSS_SPEICHERLADUNG", resourceCulture);
            }
        }
        
        public static string SIMERG_GANG_UEBRIGE_VERBRAUCHER {
            get {
                return ResourceManager.GetString("SIMERG_GANG_UEBRIGE_VERBRAUCHER", resourceCulture);
            }
        }
        
        public static string SIMERG_GANG_WAERME_MONATE {
            get {
                return ResourceManager.GetString("SIMERG_GANG_WAERME_MONATE", resourceCulture);
            }
        }
        
        public static string SIMERG_GROESSE_ENERGIEBEZUG_BRENNSTOFF {
            get {
                return ResourceManager.GetString("SIMERG_GROESSE_ENERGIEBEZUG_BRENNSTOFF", resourceCulture);
            }
        }
        
        public static string SIMERG_GROESSE_ENERGIEBEZUG_STROM {
            get {
                return ResourceManager.GetString("SIMERG_GROESSE_ENERGIEBEZUG_STROM", resourceCulture);
            }
        }
        
        public static string SIMERG_GROESSE_KAELTEBEDARFSDECKUNG {
            get {
                return ResourceManager.GetString("SIMERG_GROESSE_KAELTEBEDARFSDECKUNG", resourceCulture);
            }
        }
        
        public static string SIMERG_GROESSE_STROMBEDARFSDECKUNG {
            get {
                return ResourceManager.GetString("SIMERG_GROESSE_STROMBEDARFSDECKUNG", resourceCulture);
            }
        }
    }
}
