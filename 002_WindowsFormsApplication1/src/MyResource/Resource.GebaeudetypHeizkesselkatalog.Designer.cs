#pragma warning disable 1591

namespace WindowsFormsApplication1.MyResource {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    public partial class Resource {
        
        public static string GIMP_ZONENREGEL_X5 {
            get {
                return ResourceManager.GetString("GIMP_ZONENREGEL_X5", resourceCulture);
            }
        }
        
        public static string GIMP_ZONENREGEL_X5_GESPERRT {
            get {
                return ResourceManager.GetString("GIMP_ZONENREGEL_X5_GESPERRT", resourceCulture);
            }
        }
        
        public static string GIMP_ZONENREGEL_X6 {
            get {
                return ResourceManager.GetString("GIMP_ZONENREGEL_X6", resourceCulture);
            }
        }
        
        public static string GIMP_ZONENREGEL_Z1 {
            get {
                return ResourceManager.GetString("GIMP_ZONENREGEL_Z1", resourceCulture);
            }
        }
        
        public static string GIMP_ZONENREGEL_Z2 {
            get {
                return ResourceManager.GetString("GIMP_ZONENREGEL_Z2", resourceCulture);
            }
        }
        
        public static string GIMP_ZONENREGEL_Z3 {
            get {
                return ResourceManager.GetString("GIMP_ZONENREGEL_Z3", resourceCulture);
            }
        }
        
        public static string GIMP_ZONENREGEL_Z4 {
            get {
                return ResourceManager.GetString("GIMP_ZONENREGEL_Z4", resourceCulture);
            }
        }
        
        public static string GIMP_ZONENREGEL_Z5 {
            get {
                return ResourceManager.GetString("GIMP_ZONENREGEL_Z5", resourceCulture);
            }
        }
        
        public static string GIMP_ZONENREGEL_Z6 {
            get {
                return ResourceManager.GetString("GIMP_ZONENREGEL_Z6", resourceCulture);
            }
        }
        
        public static string GIMP_ZONENREGEL_Z7 {
            get {
                return ResourceManager.GetString("GIMP_ZONENREGEL_Z7", resourceCulture);
            }
        }
        
        public static string GIMP_ZONENREGEL_Z8 {
            get {
                return ResourceManager.GetString("GIMP_ZONENREGEL_Z8", resourceCulture);
            }
        }
        
        public static string GIMP_ZONE_OHNE_AUSSEN {
            get {
                return ResourceManager.GetString("GIMP_ZONE_OHNE_AUSSEN", resourceCulture);
            }
        }
        
        public static string GIMP_ZONE_OHNE_EINHEIT {
            get {
                return ResourceManager.GetString("GIMP_ZONE_OHNE_EINHEIT", resourceCulture);
            }
        }
        
        public static string GIMP_ZONE_OHNE_NUTZUNG {
            get {
                return ResourceManager.GetString("GIMP_ZONE_OHNE_NUTZUNG", resourceCulture);
            }
        }
        
        public static string GIMP_ZONE_OHNE_SOLLWERT {
            get {
                return ResourceManager.GetString("GIMP_ZONE_OHNE_SOLLWERT", resourceCulture);
            }
        }
        
        public static string GIMP_ZONE_UNBEHEIZT {
            get {
                return ResourceManager.GetString("GIMP_ZONE_UNBEHEIZT", resourceCulture);
            }
        }
        
        public static string GIMP_ZONE_UNBEHEIZT_Z7 {
            get {
                return ResourceManager.GetString("GIMP_ZONE_UNBEHEIZT_Z7", resourceCulture);
            }
        }
        
        public static string GIMP_ZONE_ZUGESCHLAGEN {
            get {
                return ResourceManager.GetString("GIMP_ZONE_ZUGESCHLAGEN", resourceCulture);
            }
        }
        
        public static string GIMP_ZONE_ZU_KLEIN {
            get {
                return ResourceManager.GetString("GIMP_ZONE_ZU_KLEIN", resourceCulture);
            }
        }
        
        public static string GME_AUFHEIZZEIT_MANUELL {
            get {
                return ResourceManager.GetString("GME_AUFHEIZZEIT_MANUELL", resourceCulture);
            }
        }
        
        public static string GME_FENSTERFLAECHE_ORIENTIERUNG {
            get {
                return ResourceManager.GetString("GME_FENSTERFLAECHE_ORIENTIERUNG", resourceCulture);
            }
        }
        
        public static string GME_FENSTERSUMME {
            get {
                return ResourceManager.GetString("GME_FENSTERSUMME", resourceCulture);
            }
        }
        
        public static string GME_FERIENZEITRAUM {
            get {
                return ResourceManager.GetString("GME_FERIENZEITRAUM", resourceCulture);
            }
        }
        
        public static string GME_FLAECHE_NUTZER {
            get {
                return ResourceManager.GetString("GME_FLAECHE_NUTZER", resourceCulture);
            }
        }
        
        public static string GME_GEBAEUDE_NUMMER {
            get {
                return ResourceManager.GetString("GME_GEBAEUDE_NUMMER", resourceCulture);
            }
        }
        
        public static string GME_HEIZLEISTUNGSGRENZE {
            get {
                return ResourceManager.GetString("GME_HEIZLEISTUNGSGRENZE", resourceCulture);
            }
        }
        
        public static string GME_INFILTRATION {
            get {
                return ResourceManager.GetString("GME_INFILTRATION", resourceCulture);
            }
        }
        
        public static string GME_INNENFLAECHENFAKTOR {
            get {
                return ResourceManager.GetString("GME_INNENFLAECHENFAKTOR", resourceCulture);
            }
        }
        
        public static string GME_INNERE_GEWINNE {
            get {
                return ResourceManager.GetString("GME_INNERE_GEWINNE", resourceCulture);
            }
        }
        
        public static string GME_KELLERTEMPERATUR {
            get {
                return ResourceManager.GetString("GME_KELLERTEMPERATUR", resourceCulture);
            }
        }
        
        public static string GME_KONVEKTIVANTEIL {
            get {
                return ResourceManager.GetString("GME_KONVEKTIVANTEIL", resourceCulture);
            }
        }
        
        public static string GME_KUEHLLEISTUNGSGRENZE {
            get {
                return ResourceManager.GetString("GME_KUEHLLEISTUNGSGRENZE", resourceCulture);
            }
        }
        
        public static string GME_LEERER_BAUTEILEINTRAG {
            get {
                return ResourceManager.GetString("GME_LEERER_BAUTEILEINTRAG", resourceCulture);
            }
        }
        
        public static string GME_LUFTWECHSEL_STUNDE {
            get {
                return ResourceManager.GetString("GME_LUFTWECHSEL_STUNDE", resourceCulture);
            }
        }
        
        public static string GME_MASSEANTEIL_AUSSEN {
            get {
                return ResourceManager.GetString("GME_MASSEANTEIL_AUSSEN", resourceCulture);
            }
        }
        
        public static string GME_NUTZERLUEFTUNG {
            get {
                return ResourceManager.GetString("GME_NUTZERLUEFTUNG", resourceCulture);
            }
        }
        
        public static string GME_OBERE_RAUMTEMPERATUR_HEIZ {
            get {
                return ResourceManager.GetString("GME_OBERE_RAUMTEMPERATUR_HEIZ", resourceCulture);
            }
        }
        
        public static string GME_OBERE_RAUMTEMPERATUR_TAG {
            get {
                return ResourceManager.GetString("GME_OBERE_RAUMTEMPERATUR_TAG", resourceCulture);
            }
        }
        
        public static string GME_RAHMENANTEIL {
            get {
                return ResourceManager.GetString("GME_RAHMENANTEIL", resourceCulture);
            }
        }
        
        public static string GME_RANDBEDINGUNG_GRUND {
            get {
                return ResourceManager.GetString("GME_RANDBEDINGUNG_GRUND", resourceCulture);
            }
        }
        
        public static string GME_REGELGROESSE {
            get {
                return ResourceManager.GetString("GME_REGELGROESSE", resourceCulture);
            }
        }
        
        public static string GME_RUECKGEWINNUNGSGRAD {
            get {
                return ResourceManager.GetString("GME_RUECKGEWINNUNGSGRAD", resourceCulture);
            }
        }
        
        public static string GME_SOLLWERT_NICHT_ENDLICH {
            get {
                return ResourceManager.GetString("GME_SOLLWERT_NICHT_ENDLICH", resourceCulture);
            }
        }
        
        public static string GME_STRAHLUNGSANTEIL_HEIZUNG {
            get {
                return ResourceManager.GetString("GME_STRAHLUNGSANTEIL_HEIZUNG", resourceCulture);
            }
        }
        
        public static string GME_VERSCHATTUNGSFAKTOR {
            get {
                return ResourceManager.GetString("GME_VERSCHATTUNGSFAKTOR", resourceCulture);
            }
        }
        
        public static string GME_WAERMEBRUECKEN {
            get {
                return ResourceManager.GetString("GME_WAERMEBRUECKEN", resourceCulture);
            }
        }
        
        public static string GME_ZONE_INFILTRATION {
            get {
                return ResourceManager.GetString("GME_ZONE_INFILTRATION", resourceCulture);
            }
        }
        
        public static string GME_ZONE_NUTZERLUEFTUNG {
            get {
                return ResourceManager.GetString("GME_ZONE_NUTZERLUEFTUNG", resourceCulture);
            }
        }
        
        public static string GME_ZONE_RAUMHOEHE {
            get {
                return ResourceManager.GetString("GME_ZONE_RAUMHOEHE", resourceCulture);
            }
        }
        
        public static string GME_ZONE_VOLUMEN {
            get {
                return ResourceManager.GetString("GME_ZONE_VOLUMEN", resourceCulture);
            }
        }
        
        public static string GTYP_ACHSE_X {
            get {
                return ResourceManager.GetString("GTYP_ACHSE_X", resourceCulture);
            }
        }
        
        public static string GTYP_ACHSE_Y {
            get {
                return ResourceManager.GetString("GTYP_ACHSE_Y", resourceCulture);
            }
        }
        
        public static string GTYP_AW_LOESCHEN_VERWENDET {
            get {
                return ResourceManager.GetString("GTYP_AW_LOESCHEN_VERWENDET", resourceCulture);
            }
        }
        
        public static string GTYP_BTN_BEENDEN {
            get {
                return ResourceManager.GetString("GTYP_BTN_BEENDEN", resourceCulture);
            }
        }
        
        public static string GTYP_BTN_LOESCHEN {
            get {
                return ResourceManager.GetString("GTYP_BTN_LOESCHEN", resourceCulture);
            }
        }
        
        public static string GTYP_BTN_NEU {
            get {
                return ResourceManager.GetString("GTYP_BTN_NEU", resourceCulture);
            }
        }
        
        public static string GTYP_BTN_SPEICHERN {
            get {
                return ResourceManager.GetString("GTYP_BTN_SPEICHERN", resourceCulture);
            }
        }
        
        public static string GTYP_BTN_STUNDENWERTE {
            get {
                return ResourceManager.GetString("GTYP_BTN_STUNDENWERTE", resourceCulture);
            }
        }
        
        public static string GTYP_BTN_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("GTYP_BTN_UEBERNEHMEN", resourceCulture);
            }
        }
        
        public static string GTYP_GRP_STUNDEN {
            get {
                return ResourceManager.GetString("GTYP_GRP_STUNDEN", resourceCulture);
            }
        }
        
        public static string GTYP_KURVEN_ACHT {
            get {
                return ResourceManager.GetString("GTYP_KURVEN_ACHT", resourceCulture);
            }
        }
        
        public static string GTYP_KURVEN_FUENF {
            get {
                return ResourceManager.GetString("GTYP_KURVEN_FUENF", resourceCulture);
            }
        }
        
        public static string GTYP_KURVE_K1 {
            get {
                return ResourceManager.GetString("GTYP_KURVE_K1", resourceCulture);
            }
        }
        
        public static string GTYP_KURVE_K2 {
            get {
                return ResourceManager.GetString("GTYP_KURVE_K2", resourceCulture);
            }
        }
        
        public static string GTYP_KURVE_K3 {
            get {
                return ResourceManager.GetString("GTYP_KURVE_K3", resourceCulture);
            }
        }
        
        public static string GTYP_KURVE_K4 {
            get {
                return ResourceManager.GetString("GTYP_KURVE_K4", resourceCulture);
            }
        }
        
        public static string GTYP_KURVE_K5 {
            get {
                return ResourceManager.GetString("GTYP_KURVE_K5", resourceCulture);
            }
        }
        
        public static string GTYP_KURVE_L1 {
            get {
                return ResourceManager.GetString("GTYP_KURVE_L1", resourceCulture);
            }
        }
        
        public static string GTYP_KURVE_L2 {
            get {
                return ResourceManager.GetString("GTYP_KURVE_L2", resourceCulture);
            }
        }
        
        public static string GTYP_KURVE_L3 {
            get {
                return ResourceManager.GetString("GTYP_KURVE_L3", resourceCulture);
            }
        }
        
        public static string GTYP_KURVE_L4 {
            get {
                return ResourceManager.GetString("GTYP_KURVE_L4", resourceCulture);
            }
        }
        
        public static string GTYP_KURVE_L5 {
            get {
                return ResourceManager.GetString("GTYP_KURVE_L5", resourceCulture);
            }
        }
        
        public static string GTYP_KURVE_L6 {
            get {
                return ResourceManager.GetString("GTYP_KURVE_L6", resourceCulture);
            }
        }
        
        public static string GTYP_KURVE_L7 {
            get {
                return ResourceManager.GetString("GTYP_KURVE_L7", resourceCulture);
            }
        }
        
        public static string GTYP_KURVE_L8 {
            get {
                return ResourceManager.GetString("GTYP_KURVE_L8", resourceCulture);
            }
        }
        
        public static string GTYP_KZ_KURVEN {
            get {
                return ResourceManager.GetString("GTYP_KZ_KURVEN", resourceCulture);
            }
        }
        
        public static string GTYP_KZ_SPITZE {
            get {
                return ResourceManager.GetString("GTYP_KZ_SPITZE", resourceCulture);
            }
        }
        
        public static string GTYP_KZ_SUMME {
            get {
                return ResourceManager.GetString("GTYP_KZ_SUMME", resourceCulture);
            }
        }
        
        public static string GTYP_LBL_BESCHREIBUNG {
            get {
                return ResourceManager.GetString("GTYP_LBL_BESCHREIBUNG", resourceCulture);
            }
        }
        
        public static string GTYP_LBL_KURVE {
            get {
                return ResourceManager.GetString("GTYP_LBL_KURVE", resourceCulture);
            }
        }
        
        public static string GTYP_LBL_KURVENZAHL {
            get {
                return ResourceManager.GetString("GTYP_LBL_KURVENZAHL", resourceCulture);
            }
        }
        
        public static string GTYP_LBL_KURVE_KURZ {
            get {
                return ResourceManager.GetString("GTYP_LBL_KURVE_KURZ", resourceCulture);
            }
        }
        
        public static string GTYP_LBL_NAME {
            get {
                return ResourceManager.GetString("GTYP_LBL_NAME", resourceCulture);
            }
        }
        
        public static string GTYP_LOESCHEN_BLEIBEN_VERWENDET {
            get {
                return ResourceManager.GetString("GTYP_LOESCHEN_BLEIBEN_VERWENDET", resourceCulture);
            }
        }
        
        public static string GTYP_MSG_ANGELEGT {
            get {
                return ResourceManager.GetString("GTYP_MSG_ANGELEGT", resourceCulture);
            }
        }
        
        public static string GTYP_MSG_FEHLER {
            get {
                return ResourceManager.GetString("GTYP_MSG_FEHLER", resourceCulture);
            }
        }
        
        public static string GTYP_MSG_GESPERRT {
            get {
                return ResourceManager.GetString("GTYP_MSG_GESPERRT", resourceCulture);
            }
        }
        
        public static string GTYP_SB_KURVEN_HINWEIS {
            get {
                return ResourceManager.GetString("GTYP_SB_KURVEN_HINWEIS", resourceCulture);
            }
        }
        
        public static string GTYP_SB_TAGESPROFIL {
            get {
                return ResourceManager.GetString("GTYP_SB_TAGESPROFIL", resourceCulture);
            }
        }
        
        public static string GTYP_TITEL {
            get {
                return ResourceManager.GetString("GTYP_TITEL", resourceCulture);
            }
        }
        
        public static string GTYP_TITEL_STUNDENWERTE {
            get {
                return ResourceManager.GetString("GTYP_TITEL_STUNDENWERTE", resourceCulture);
            }
        }
        
        public static string GTYP_UHR {
            get {
                return ResourceManager.GetString("GTYP_UHR", resourceCulture);
            }
        }
        
        public static string HAUPT_CLAIM {
            get {
                return ResourceManager.GetString("HAUPT_CLAIM", resourceCulture);
            }
        }
        
        public static string HAUPT_UEBER_HAUS {
            get {
                return ResourceManager.GetString("HAUPT_UEBER_HAUS", resourceCulture);
            }
        }
        
        public static string HAUPT_UEBER_TITEL {
            get {
                return ResourceManager.GetString("HAUPT_UEBER_TITEL", resourceCulture);
            }
        }
        
        public static string HAUPT_VERSION {
            get {
                return ResourceManager.GetString("HAUPT_VERSION", resourceCulture);
            }
        }
        
        public static string HERKUNFT_MSG_DATEINAME {
            get {
                return ResourceManager.GetString("HERKUNFT_MSG_DATEINAME", resourceCulture);
            }
        }
        
        public static string HERKUNFT_MSG_FORMAT {
            get {
                return ResourceManager.GetString("HERKUNFT_MSG_FORMAT", resourceCulture);
            }
        }
        
        public static string HERKUNFT_MSG_HASH {
            get {
                return ResourceManager.GetString("HERKUNFT_MSG_HASH", resourceCulture);
            }
        }
        
        public static string HERKUNFT_MSG_NICHT_GESPEICHERT {
            get {
                return ResourceManager.GetString("HERKUNFT_MSG_NICHT_GESPEICHERT", resourceCulture);
            }
        }
        
        public static string HERKUNFT_MSG_PAARUNG {
            get {
                return ResourceManager.GetString("HERKUNFT_MSG_PAARUNG", resourceCulture);
            }
        }
        
        public static string HERKUNFT_MSG_QUELLE_FEHLT {
            get {
                return ResourceManager.GetString("HERKUNFT_MSG_QUELLE_FEHLT", resourceCulture);
            }
        }
        
        public static string HERKUNFT_MSG_ZEITPUNKT {
            get {
                return ResourceManager.GetString("HERKUNFT_MSG_ZEITPUNKT", resourceCulture);
            }
        }
        
        public static string HERKUNFT_MSG_ZIEL_FEHLT {
            get {
                return ResourceManager.GetString("HERKUNFT_MSG_ZIEL_FEHLT", resourceCulture);
            }
        }
        
        public static string HERKUNFT_MSG_ZIEL_FREMD {
            get {
                return ResourceManager.GetString("HERKUNFT_MSG_ZIEL_FREMD", resourceCulture);
            }
        }
        
        public static string HILFE_GRUNDLAGEN_KNOPF {
            get {
                return ResourceManager.GetString("HILFE_GRUNDLAGEN_KNOPF", resourceCulture);
            }
        }
        
        public static string HILFE_GRUNDLAGEN_KURZTEXT {
            get {
                return ResourceManager.GetString("HILFE_GRUNDLAGEN_KURZTEXT", resourceCulture);
            }
        }
        
        public static string HILFE_IOS_BESCHREIBUNG {
            get {
                return ResourceManager.GetString("HILFE_IOS_BESCHREIBUNG", resourceCulture);
            }
        }
        
        public static string HILFE_KUEHLUEBERGABE_KNOPF {
            get {
                return ResourceManager.GetString("HILFE_KUEHLUEBERGABE_KNOPF", resourceCulture);
            }
        }
        
        public static string HILFE_KUEHLUNG_KNOPF {
            get {
                return ResourceManager.GetString("HILFE_KUEHLUNG_KNOPF", resourceCulture);
            }
        }
        
        public static string HILFE_POPUP_ESC {
            get {
                return ResourceManager.GetString("HILFE_POPUP_ESC", resourceCulture);
            }
        }
        
        public static string HILFE_POPUP_KAPITEL {
            get {
                return ResourceManager.GetString("HILFE_POPUP_KAPITEL", resourceCulture);
            }
        }
        
        public static string HILFE_POPUP_LINK {
            get {
                return ResourceManager.GetString("HILFE_POPUP_LINK", resourceCulture);
            }
        }
        
        public static string HILFE_WECHSELRICHTER_KNOPF {
            get {
                return ResourceManager.GetString("HILFE_WECHSELRICHTER_KNOPF", resourceCulture);
            }
        }
        
        public static string HILFS_ANTEIL_HERKUNFT {
            get {
                return ResourceManager.GetString("HILFS_ANTEIL_HERKUNFT", resourceCulture);
            }
        }
        
        public static string HILFS_ANTEIL_POSITION {
            get {
                return ResourceManager.GetString("HILFS_ANTEIL_POSITION", resourceCulture);
            }
        }
        
        public static string HILFS_STROMSTEUER_OHNE_SATZ {
            get {
                return ResourceManager.GetString("HILFS_STROMSTEUER_OHNE_SATZ", resourceCulture);
            }
        }
        
        public static string HILFS_STROMSTEUER_POSITION {
            get {
                return ResourceManager.GetString("HILFS_STROMSTEUER_POSITION", resourceCulture);
            }
        }
        
        public static string HZKK_BB_EINHEIT_KW {
            get {
                return ResourceManager.GetString("HZKK_BB_EINHEIT_KW", resourceCulture);
            }
        }
        
        public static string HZKK_BB_EINHEIT_PROZENT {
            get {
                return ResourceManager.GetString("HZKK_BB_EINHEIT_PROZENT", resourceCulture);
            }
        }
        
        public static string HZKK_BILD_ACHSE_LAST {
            get {
                return ResourceManager.GetString("HZKK_BILD_ACHSE_LAST", resourceCulture);
            }
        }
        
        public static string HZKK_BILD_ACHSE_WIRKUNGSGRAD {
            get {
                return ResourceManager.GetString("HZKK_BILD_ACHSE_WIRKUNGSGRAD", resourceCulture);
            }
        }
        
        public static string HZKK_BILD_KENNLINIE {
            get {
                return ResourceManager.GetString("HZKK_BILD_KENNLINIE", resourceCulture);
            }
        }
        
        public static string HZKK_BILD_RUECKLAUF {
            get {
                return ResourceManager.GetString("HZKK_BILD_RUECKLAUF", resourceCulture);
            }
        }
        
        public static string HZKK_BILD_TEILLAST {
            get {
                return ResourceManager.GetString("HZKK_BILD_TEILLAST", resourceCulture);
            }
        }
        
        public static string HZKK_BTN_SPEICHERN_UNTER {
            get {
                return ResourceManager.GetString("HZKK_BTN_SPEICHERN_UNTER", resourceCulture);
            }
        }
        
        public static string HZKK_BTN_UEBERSCHREIBEN {
            get {
                return ResourceManager.GetString("HZKK_BTN_UEBERSCHREIBEN", resourceCulture);
            }
        }
        
        public static string HZKK_EINHEIT_JAHRE {
            get {
                return ResourceManager.GetString("HZKK_EINHEIT_JAHRE", resourceCulture);
            }
        }
        
        public static string HZKK_FELD_ANFAHRVERLUST {
            get {
                return ResourceManager.GetString("HZKK_FELD_ANFAHRVERLUST", resourceCulture);
            }
        }
        
        public static string HZKK_FELD_BBVERLUST {
            get {
                return ResourceManager.GetString("HZKK_FELD_BBVERLUST", resourceCulture);
            }
        }
        
        public static string HZKK_FELD_BB_EINHEIT {
            get {
                return ResourceManager.GetString("HZKK_FELD_BB_EINHEIT", resourceCulture);
            }
        }
        
        public static string HZKK_FELD_MINDESTLAUFZEIT {
            get {
                return ResourceManager.GetString("HZKK_FELD_MINDESTLAUFZEIT", resourceCulture);
            }
        }
        
        public static string HZKK_FELD_MINDESTLEISTUNG {
            get {
                return ResourceManager.GetString("HZKK_FELD_MINDESTLEISTUNG", resourceCulture);
            }
        }
        
        public static string HZKK_FELD_PTHERM {
            get {
                return ResourceManager.GetString("HZKK_FELD_PTHERM", resourceCulture);
            }
        }
        
        public static string HZKK_FELD_RUECKLAUF {
            get {
                return ResourceManager.GetString("HZKK_FELD_RUECKLAUF", resourceCulture);
            }
        }
        
        public static string HZKK_FELD_TEILLAST30 {
            get {
                return ResourceManager.GetString("HZKK_FELD_TEILLAST30", resourceCulture);
            }
        }
        
        public static string HZKK_FELD_VORLAUF {
            get {
                return ResourceManager.GetString("HZKK_FELD_VORLAUF", resourceCulture);
            }
        }
        
        public static string HZKK_FELD_WG_GAS {
            get {
                return ResourceManager.GetString("HZKK_FELD_WG_GAS", resourceCulture);
            }
        }
        
        public static string HZKK_FELD_WG_OEL {
            get {
                return ResourceManager.GetString("HZKK_FELD_WG_OEL", resourceCulture);
            }
        }
        
        public static string HZKK_GRP_BEZEICHNUNG {
            get {
                return ResourceManager.GetString("HZKK_GRP_BEZEICHNUNG", resourceCulture);
            }
        }
        
        public static string HZKK_GRP_KENNLINIE {
            get {
                return ResourceManager.GetString("HZKK_GRP_KENNLINIE", resourceCulture);
            }
        }
        
        public static string HZKK_GRP_TECHNIK {
            get {
                return ResourceManager.GetString("HZKK_GRP_TECHNIK", resourceCulture);
            }
        }
        
        public static string HZKK_HINT_ELEKTRO_BEREITSCHAFT {
            get {
                return ResourceManager.GetString("HZKK_HINT_ELEKTRO_BEREITSCHAFT", resourceCulture);
            }
        }
        
        public static string HZKK_HINT_KENNLINIE {
            get {
                return ResourceManager.GetString("HZKK_HINT_KENNLINIE", resourceCulture);
            }
        }
        
        public static string HZKK_HINT_OHNE_KENNLINIE {
            get {
                return ResourceManager.GetString("HZKK_HINT_OHNE_KENNLINIE", resourceCulture);
            }
        }
        
        public static string HZKK_HINT_TEILLAST30 {
            get {
                return ResourceManager.GetString("HZKK_HINT_TEILLAST30", resourceCulture);
            }
        }
        
        public static string HZKK_HINT_WIRKUNGSGRAD {
            get {
                return ResourceManager.GetString("HZKK_HINT_WIRKUNGSGRAD", resourceCulture);
            }
        }
        
        public static string HZKK_LBL_ANFAHRVERLUST {
            get {
                return ResourceManager.GetString("HZKK_LBL_ANFAHRVERLUST", resourceCulture);
            }
        }
        
        public static string HZKK_LBL_BBVERLUST {
            get {
                return ResourceManager.GetString("HZKK_LBL_BBVERLUST", resourceCulture);
            }
        }
        
        public static string HZKK_LBL_BB_EINHEIT {
            get {
                return ResourceManager.GetString("HZKK_LBL_BB_EINHEIT", resourceCulture);
            }
        }
        
        public static string HZKK_LBL_BESCHREIBUNG {
            get {
                return ResourceManager.GetString("HZKK_LBL_BESCHREIBUNG", resourceCulture);
            }
        }
        
        public static string HZKK_LBL_BRENNWERT {
            get {
                return ResourceManager.GetString("HZKK_LBL_BRENNWERT", resourceCulture);
            }
        }
        
        public static string HZKK_LBL_ENERGIETRAEGER {
            get {
                return ResourceManager.GetString("HZKK_LBL_ENERGIETRAEGER", resourceCulture);
            }
        }
        
        public static string HZKK_LBL_HERSTELLER {
            get {
                return ResourceManager.GetString("HZKK_LBL_HERSTELLER", resourceCulture);
            }
        }
        
        public static string HZKK_LBL_INVEST {
            get {
                return ResourceManager.GetString("HZKK_LBL_INVEST", resourceCulture);
            }
        }
        
        public static string HZKK_LBL_KENNLINIE_BRENNWERT {
            get {
                return ResourceManager.GetString("HZKK_LBL_KENNLINIE_BRENNWERT", resourceCulture);
            }
        }
        
        public static string HZKK_LBL_MINDESTLAUFZEIT {
            get {
                return ResourceManager.GetString("HZKK_LBL_MINDESTLAUFZEIT", resourceCulture);
            }
        }
        
        public static string HZKK_LBL_MINDESTLEISTUNG {
            get {
                return ResourceManager.GetString("HZKK_LBL_MINDESTLEISTUNG", resourceCulture);
            }
        }
        
        public static string HZKK_LBL_NAME {
            get {
                return ResourceManager.GetString("HZKK_LBL_NAME", resourceCulture);
            }
        }
        
        public static string HZKK_LBL_NUTZUNGSDAUER {
            get {
                return ResourceManager.GetString("HZKK_LBL_NUTZUNGSDAUER", resourceCulture);
            }
        }
        
        public static string HZKK_LBL_PTHERM {
            get {
                return ResourceManager.GetString("HZKK_LBL_PTHERM", resourceCulture);
            }
        }
        
        public static string HZKK_LBL_RAUMBEDARF {
            get {
                return ResourceManager.GetString("HZKK_LBL_RAUMBEDARF", resourceCulture);
            }
        }
        
        public static string HZKK_LBL_RUECKLAUF {
            get {
                return ResourceManager.GetString("HZKK_LBL_RUECKLAUF", resourceCulture);
            }
        }
        
        public static string HZKK_LBL_STAUB {
            get {
                return ResourceManager.GetString("HZKK_LBL_STAUB", resourceCulture);
            }
        }
        
        public static string HZKK_LBL_TEILLAST30 {
            get {
                return ResourceManager.GetString("HZKK_LBL_TEILLAST30", resourceCulture);
            }
        }
        
        public static string HZKK_LBL_VORLAUF {
            get {
                return ResourceManager.GetString("HZKK_LBL_VORLAUF", resourceCulture);
            }
        }
        
        public static string HZKK_LBL_WG_GAS {
            get {
                return ResourceManager.GetString("HZKK_LBL_WG_GAS", resourceCulture);
            }
        }
        
        public static string HZKK_LBL_WG_OEL {
            get {
                return ResourceManager.GetString("HZKK_LBL_WG_OEL", resourceCulture);
            }
        }
        
        public static string HZKK_MSG_ANGELEGT {
            get {
                return ResourceManager.GetString("HZKK_MSG_ANGELEGT", resourceCulture);
            }
        }
        
        public static string HZKK_MSG_FEHLER {
            get {
                return ResourceManager.GetString("HZKK_MSG_FEHLER", resourceCulture);
            }
        }
        
        public static string HZKK_MSG_FEHLER_ANLEGEN {
            get {
                return ResourceManager.GetString("HZKK_MSG_FEHLER_ANLEGEN", resourceCulture);
            }
        }
        
        public static string HZKK_MSG_GESPEICHERT {
            get {
                return ResourceManager.GetString("HZKK_MSG_GESPEICHERT", resourceCulture);
            }
        }
        
        public static string HZKK_MSG_KENNLINIE_OHNE_BRENNWERT {
            get {
                return ResourceManager.GetString("HZKK_MSG_KENNLINIE_OHNE_BRENNWERT", resourceCulture);
            }
        }
        
        public static string HZKK_MSG_MEHRDEUTIG {
            get {
                return ResourceManager.GetString("HZKK_MSG_MEHRDEUTIG", resourceCulture);
            }
        }
        
        public static string HZKK_MSG_NAME_BELEGT {
            get {
                return ResourceManager.GetString("HZKK_MSG_NAME_BELEGT", resourceCulture);
            }
        }
        
        public static string HZKK_MSG_NAME_FEHLT {
            get {
                return ResourceManager.GetString("HZKK_MSG_NAME_FEHLT", resourceCulture);
            }
        }
        
        public static string HZKK_MSG_NAME_MEHRDEUTIG {
            get {
                return ResourceManager.GetString("HZKK_MSG_NAME_MEHRDEUTIG", resourceCulture);
            }
        }
        
        public static string HZKK_MSG_NAME_VERGEBEN {
            get {
                return ResourceManager.GetString("HZKK_MSG_NAME_VERGEBEN", resourceCulture);
            }
        }
        
        public static string HZKK_MSG_NICHT_GEFUNDEN {
            get {
                return ResourceManager.GetString("HZKK_MSG_NICHT_GEFUNDEN", resourceCulture);
            }
        }
        
        public static string HZKK_MSG_OHNE_ID {
            get {
                return ResourceManager.GetString("HZKK_MSG_OHNE_ID", resourceCulture);
            }
        }
    }
}
