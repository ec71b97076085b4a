#pragma warning disable 1591

namespace WindowsFormsApplication1.MyResource {
    
    
    public partial class Resource {

        public static string CHART_TITEL_STROMBEDARF_STROMVERBRAUCH_JAHRESGANGLINIE {
            get {
                return ResourceManager.GetString("CHART_TITEL_STROMBEDARF_STROMVERBRAUCH_JAHRESGANGLINIE", resourceCulture);
            }
        }

        public static string CHART_TITEL_STROMVERLAUF_JAHRESGANGLINIE {
            get {
                return ResourceManager.GetString("CHART_TITEL_STROMVERLAUF_JAHRESGANGLINIE", resourceCulture);
            }
        }

        public static string CHART_TITEL_WAERMEBEDARF_DECKUNG {
            get {
                return ResourceManager.GetString("CHART_TITEL_WAERMEBEDARF_DECKUNG", resourceCulture);
            }
        }

        public static string CHART_TITEL_WAERMELAST_JAHRESGANGLINIE {
            get {
                return ResourceManager.GetString("CHART_TITEL_WAERMELAST_JAHRESGANGLINIE", resourceCulture);
            }
        }

        public static string CHART_TITEL_WAERMEPRODUKTION_JAHRESGANGLINIE {
            get {
                return ResourceManager.GetString("CHART_TITEL_WAERMEPRODUKTION_JAHRESGANGLINIE", resourceCulture);
            }
        }

        public static string CHART_TOOLTIP_EINHEIT {
            get {
                return ResourceManager.GetString("CHART_TOOLTIP_EINHEIT", resourceCulture);
            }
        }

        public static string CHART_TOOLTIP_WERT {
            get {
                return ResourceManager.GetString("CHART_TOOLTIP_WERT", resourceCulture);
            }
        }

        public static string CHART_ZEIGER_SPANNE {
            get {
                return ResourceManager.GetString("CHART_ZEIGER_SPANNE", resourceCulture);
            }
        }

        public static string CHART_ZEIGER_TAG {
            get {
                return ResourceManager.GetString("CHART_ZEIGER_TAG", resourceCulture);
            }
        }

        public static string CHART_ZEIGER_ZEITRAUM {
            get {
                return ResourceManager.GetString("CHART_ZEIGER_ZEITRAUM", resourceCulture);
            }
        }

        public static string CHART_ZOOM_BEREICH_NAME {
            get {
                return ResourceManager.GetString("CHART_ZOOM_BEREICH_NAME", resourceCulture);
            }
        }

        public static string CHART_ZOOM_STUFE_HILFE {
            get {
                return ResourceManager.GetString("CHART_ZOOM_STUFE_HILFE", resourceCulture);
            }
        }

        public static string CHART_ZOOM_ZURUECK_NAME {
            get {
                return ResourceManager.GetString("CHART_ZOOM_ZURUECK_NAME", resourceCulture);
            }
        }

        public static string CSV_KOPF_DATUM {
            get {
                return ResourceManager.GetString("CSV_KOPF_DATUM", resourceCulture);
            }
        }

        public static string CSV_KOPF_TAGESSTUNDE {
            get {
                return ResourceManager.GetString("CSV_KOPF_TAGESSTUNDE", resourceCulture);
            }
        }

        public static string CSV_KOPF_WOCHENTAG {
            get {
                return ResourceManager.GetString("CSV_KOPF_WOCHENTAG", resourceCulture);
            }
        }

        public static string DECK_ART_SPLIT {
            get {
                return ResourceManager.GetString("DECK_ART_SPLIT", resourceCulture);
            }
        }

        public static string DECK_ART_ZENTRAL {
            get {
                return ResourceManager.GetString("DECK_ART_ZENTRAL", resourceCulture);
            }
        }

        public static string DECK_EER_FEST {
            get {
                return ResourceManager.GetString("DECK_EER_FEST", resourceCulture);
            }
        }

        public static string DECK_EER_LINEAR {
            get {
                return ResourceManager.GetString("DECK_EER_LINEAR", resourceCulture);
            }
        }

        public static string DECK_GRUPPE {
            get {
                return ResourceManager.GetString("DECK_GRUPPE", resourceCulture);
            }
        }

        public static string DECK_HINWEIS {
            get {
                return ResourceManager.GetString("DECK_HINWEIS", resourceCulture);
            }
        }

        public static string DECK_HRL_VORGABE {
            get {
                return ResourceManager.GetString("DECK_HRL_VORGABE", resourceCulture);
            }
        }

        public static string DECK_LBL_ART {
            get {
                return ResourceManager.GetString("DECK_LBL_ART", resourceCulture);
            }
        }

        public static string DECK_LBL_EER {
            get {
                return ResourceManager.GetString("DECK_LBL_EER", resourceCulture);
            }
        }

        public static string DECK_LBL_EER1 {
            get {
                return ResourceManager.GetString("DECK_LBL_EER1", resourceCulture);
            }
        }

        public static string DECK_LBL_EER2 {
            get {
                return ResourceManager.GetString("DECK_LBL_EER2", resourceCulture);
            }
        }

        public static string DECK_LBL_EER_WEG {
            get {
                return ResourceManager.GetString("DECK_LBL_EER_WEG", resourceCulture);
            }
        }

        public static string DECK_LBL_TAUSSEN {
            get {
                return ResourceManager.GetString("DECK_LBL_TAUSSEN", resourceCulture);
            }
        }

        public static string DECK_LBL_TAUSSEN1 {
            get {
                return ResourceManager.GetString("DECK_LBL_TAUSSEN1", resourceCulture);
            }
        }

        public static string DECK_LBL_TAUSSEN2 {
            get {
                return ResourceManager.GetString("DECK_LBL_TAUSSEN2", resourceCulture);
            }
        }

        public static string DECK_LBL_TRAEGER {
            get {
                return ResourceManager.GetString("DECK_LBL_TRAEGER", resourceCulture);
            }
        }

        public static string DECK_LBL_ZAEHLER {
            get {
                return ResourceManager.GetString("DECK_LBL_ZAEHLER", resourceCulture);
            }
        }

        public static string DECK_MSG_NUR_KAELTE {
            get {
                return ResourceManager.GetString("DECK_MSG_NUR_KAELTE", resourceCulture);
            }
        }

        public static string DECK_MSG_OHNE_EER {
            get {
                return ResourceManager.GetString("DECK_MSG_OHNE_EER", resourceCulture);
            }
        }

        public static string DECK_MSG_SPEICHERN_FEHLER {
            get {
                return ResourceManager.GetString("DECK_MSG_SPEICHERN_FEHLER", resourceCulture);
            }
        }

        public static string DECK_PLATZHALTER_TRAEGER {
            get {
                return ResourceManager.GetString("DECK_PLATZHALTER_TRAEGER", resourceCulture);
            }
        }

        public static string DESINF_PRUEF_INTERVALL {
            get {
                return ResourceManager.GetString("DESINF_PRUEF_INTERVALL", resourceCulture);
            }
        }

        public static string DESINF_PRUEF_STUNDE {
            get {
                return ResourceManager.GetString("DESINF_PRUEF_STUNDE", resourceCulture);
            }
        }

        public static string DESINF_PRUEF_VOLUMEN {
            get {
                return ResourceManager.GetString("DESINF_PRUEF_VOLUMEN", resourceCulture);
            }
        }

        public static string DESINF_PRUEF_ZIEL {
            get {
                return ResourceManager.GetString("DESINF_PRUEF_ZIEL", resourceCulture);
            }
        }

        public static string DGF_GRUPPE_ALLGEMEIN {
            get {
                return ResourceManager.GetString("DGF_GRUPPE_ALLGEMEIN", resourceCulture);
            }
        }

        public static string DGF_GRUPPE_ERZEUGER {
            get {
                return ResourceManager.GetString("DGF_GRUPPE_ERZEUGER", resourceCulture);
            }
        }

        public static string DGF_GRUPPE_GEBAEUDE {
            get {
                return ResourceManager.GetString("DGF_GRUPPE_GEBAEUDE", resourceCulture);
            }
        }

        public static string DGF_GRUPPE_PROFILE {
            get {
                return ResourceManager.GetString("DGF_GRUPPE_PROFILE", resourceCulture);
            }
        }

        public static string DGF_GRUPPE_RASTERKARTE {
            get {
                return ResourceManager.GetString("DGF_GRUPPE_RASTERKARTE", resourceCulture);
            }
        }

        public static string DGF_GRUPPE_RINGE {
            get {
                return ResourceManager.GetString("DGF_GRUPPE_RINGE", resourceCulture);
            }
        }

        public static string DGF_GRUPPE_SPANNENBAENDER {
            get {
                return ResourceManager.GetString("DGF_GRUPPE_SPANNENBAENDER", resourceCulture);
            }
        }

        public static string DGF_GRUPPE_SPEICHER {
            get {
                return ResourceManager.GetString("DGF_GRUPPE_SPEICHER", resourceCulture);
            }
        }

        public static string DGF_GRUPPE_VARIANTEN {
            get {
                return ResourceManager.GetString("DGF_GRUPPE_VARIANTEN", resourceCulture);
            }
        }

        public static string DGF_LBL_FARBWERT {
            get {
                return ResourceManager.GetString("DGF_LBL_FARBWERT", resourceCulture);
            }
        }

        public static string DGF_LBL_VORGABE {
            get {
                return ResourceManager.GetString("DGF_LBL_VORGABE", resourceCulture);
            }
        }

        public static string DGF_MSG_HEX_UNGUELTIG {
            get {
                return ResourceManager.GetString("DGF_MSG_HEX_UNGUELTIG", resourceCulture);
            }
        }

        public static string DGF_ROLLE_ACHSE {
            get {
                return ResourceManager.GetString("DGF_ROLLE_ACHSE", resourceCulture);
            }
        }

        public static string DGF_ROLLE_AUSSENTEMPERATUR {
            get {
                return ResourceManager.GetString("DGF_ROLLE_AUSSENTEMPERATUR", resourceCulture);
            }
        }

        public static string DGF_ROLLE_BEDARF {
            get {
                return ResourceManager.GetString("DGF_ROLLE_BEDARF", resourceCulture);
            }
        }

        public static string DGF_ROLLE_BRENNSTOFF {
            get {
                return ResourceManager.GetString("DGF_ROLLE_BRENNSTOFF", resourceCulture);
            }
        }

        public static string DGF_ROLLE_ERSATZJAHR {
            get {
                return ResourceManager.GetString("DGF_ROLLE_ERSATZJAHR", resourceCulture);
            }
        }

        public static string DGF_ROLLE_ERZEUGUNG_GESAMT {
            get {
                return ResourceManager.GetString("DGF_ROLLE_ERZEUGUNG_GESAMT", resourceCulture);
            }
        }

        public static string DGF_ROLLE_FEINRASTER {
            get {
                return ResourceManager.GetString("DGF_ROLLE_FEINRASTER", resourceCulture);
            }
        }

        public static string DGF_ROLLE_FLOTTE_BETRIEB {
            get {
                return ResourceManager.GetString("DGF_ROLLE_FLOTTE_BETRIEB", resourceCulture);
            }
        }

        public static string DGF_ROLLE_FLOTTE_DURCHSATZ {
            get {
                return ResourceManager.GetString("DGF_ROLLE_FLOTTE_DURCHSATZ", resourceCulture);
            }
        }

        public static string DGF_ROLLE_FLOTTE_ERSATZ {
            get {
                return ResourceManager.GetString("DGF_ROLLE_FLOTTE_ERSATZ", resourceCulture);
            }
        }

        public static string DGF_ROLLE_FLOTTE_GESAMT {
            get {
                return ResourceManager.GetString("DGF_ROLLE_FLOTTE_GESAMT", resourceCulture);
            }
        }

        public static string DGF_ROLLE_FLOTTE_KUMULIERT {
            get {
                return ResourceManager.GetString("DGF_ROLLE_FLOTTE_KUMULIERT", resourceCulture);
            }
        }

        public static string DGF_ROLLE_FLOTTE_NETTO {
            get {
                return ResourceManager.GetString("DGF_ROLLE_FLOTTE_NETTO", resourceCulture);
            }
        }

        public static string DGF_ROLLE_FLOTTE_NETZ_MIT {
            get {
                return ResourceManager.GetString("DGF_ROLLE_FLOTTE_NETZ_MIT", resourceCulture);
            }
        }

        public static string DGF_ROLLE_FLOTTE_NETZ_OHNE {
            get {
                return ResourceManager.GetString("DGF_ROLLE_FLOTTE_NETZ_OHNE", resourceCulture);
            }
        }

        public static string DGF_ROLLE_FLOTTE_PEAKZIEL {
            get {
                return ResourceManager.GetString("DGF_ROLLE_FLOTTE_PEAKZIEL", resourceCulture);
            }
        }

        public static string DGF_ROLLE_FLOTTE_SOC {
            get {
                return ResourceManager.GetString("DGF_ROLLE_FLOTTE_SOC", resourceCulture);
            }
        }

        public static string DGF_ROLLE_FLOTTE_SOC_MAX {
            get {
                return ResourceManager.GetString("DGF_ROLLE_FLOTTE_SOC_MAX", resourceCulture);
            }
        }

        public static string DGF_ROLLE_FLOTTE_SOC_MIN {
            get {
                return ResourceManager.GetString("DGF_ROLLE_FLOTTE_SOC_MIN", resourceCulture);
            }
        }

        public static string DGF_ROLLE_GEB_GRENZWERT {
            get {
                return ResourceManager.GetString("DGF_ROLLE_GEB_GRENZWERT", resourceCulture);
            }
        }

        public static string DGF_ROLLE_GEB_HEIZWAERME {
            get {
                return ResourceManager.GetString("DGF_ROLLE_GEB_HEIZWAERME", resourceCulture);
            }
        }

        public static string DGF_ROLLE_GEB_INTERN {
            get {
                return ResourceManager.GetString("DGF_ROLLE_GEB_INTERN", resourceCulture);
            }
        }

        public static string DGF_ROLLE_GEB_KUEHLUNG {
            get {
                return ResourceManager.GetString("DGF_ROLLE_GEB_KUEHLUNG", resourceCulture);
            }
        }

        public static string DGF_ROLLE_GEB_LUEFTUNG {
            get {
                return ResourceManager.GetString("DGF_ROLLE_GEB_LUEFTUNG", resourceCulture);
            }
        }

        public static string DGF_ROLLE_GEB_NACHTAUSKUEHLUNG {
            get {
                return ResourceManager.GetString("DGF_ROLLE_GEB_NACHTAUSKUEHLUNG", resourceCulture);
            }
        }

        public static string DGF_ROLLE_GEB_NETTO {
            get {
                return ResourceManager.GetString("DGF_ROLLE_GEB_NETTO", resourceCulture);
            }
        }

        public static string DGF_ROLLE_GEB_SOLAR {
            get {
                return ResourceManager.GetString("DGF_ROLLE_GEB_SOLAR", resourceCulture);
            }
        }

        public static string DGF_ROLLE_GEB_SPEICHER {
            get {
                return ResourceManager.GetString("DGF_ROLLE_GEB_SPEICHER", resourceCulture);
            }
        }

        public static string DGF_ROLLE_GEB_STUFE_0_2 {
            get {
                return ResourceManager.GetString("DGF_ROLLE_GEB_STUFE_0_2", resourceCulture);
            }
        }

        public static string DGF_ROLLE_GEB_STUFE_2_4 {
            get {
                return ResourceManager.GetString("DGF_ROLLE_GEB_STUFE_2_4", resourceCulture);
            }
        }

        public static string DGF_ROLLE_GEB_STUFE_UEBER_4 {
            get {
                return ResourceManager.GetString("DGF_ROLLE_GEB_STUFE_UEBER_4", resourceCulture);
            }
        }

        public static string DGF_ROLLE_GEB_TEMPERATUR {
            get {
                return ResourceManager.GetString("DGF_ROLLE_GEB_TEMPERATUR", resourceCulture);
            }
        }

        public static string DGF_ROLLE_GEB_TRANSMISSION {
            get {
                return ResourceManager.GetString("DGF_ROLLE_GEB_TRANSMISSION", resourceCulture);
            }
        }

        public static string DGF_ROLLE_GEB_UEBERTEMPERATUR {
            get {
                return ResourceManager.GetString("DGF_ROLLE_GEB_UEBERTEMPERATUR", resourceCulture);
            }
        }

        public static string DGF_ROLLE_GEB_ZR_HEIZSOLL {
            get {
                return ResourceManager.GetString("DGF_ROLLE_GEB_ZR_HEIZSOLL", resourceCulture);
            }
        }

        public static string DGF_ROLLE_GEB_ZR_HEIZ_ANFORDERUNG {
            get {
                return ResourceManager.GetString("DGF_ROLLE_GEB_ZR_HEIZ_ANFORDERUNG", resourceCulture);
            }
        }

        public static string DGF_ROLLE_GEB_ZR_HEIZ_VERFUEGBAR {
            get {
                return ResourceManager.GetString("DGF_ROLLE_GEB_ZR_HEIZ_VERFUEGBAR", resourceCulture);
            }
        }

        public static string DGF_ROLLE_GEB_ZR_KUEHLRUECKLAUF {
            get {
                return ResourceManager.GetString("DGF_ROLLE_GEB_ZR_KUEHLRUECKLAUF", resourceCulture);
            }
        }

        public static string DGF_ROLLE_GEB_ZR_KUEHLSOLL {
            get {
                return ResourceManager.GetString("DGF_ROLLE_GEB_ZR_KUEHLSOLL", resourceCulture);
            }
        }

        public static string DGF_ROLLE_GEB_ZR_KUEHLVORLAUF {
            get {
                return ResourceManager.GetString("DGF_ROLLE_GEB_ZR_KUEHLVORLAUF", resourceCulture);
            }
        }

        public static string DGF_ROLLE_GEB_ZR_KUEHL_ANFORDERUNG {
            get {
                return ResourceManager.GetString("DGF_ROLLE_GEB_ZR_KUEHL_ANFORDERUNG", resourceCulture);
            }
        }

        public static string DGF_ROLLE_GEB_ZR_KUEHL_VERFUEGBAR {
            get {
                return ResourceManager.GetString("DGF_ROLLE_GEB_ZR_KUEHL_VERFUEGBAR", resourceCulture);
            }
        }

        public static string DGF_ROLLE_GEB_ZR_OPERATIV {
            get {
                return ResourceManager.GetString("DGF_ROLLE_GEB_ZR_OPERATIV", resourceCulture);
            }
        }

        public static string DGF_ROLLE_GEB_ZR_RAUM {
            get {
                return ResourceManager.GetString("DGF_ROLLE_GEB_ZR_RAUM", resourceCulture);
            }
        }

        public static string DGF_ROLLE_GEB_ZR_RUECKLAUF {
            get {
                return ResourceManager.GetString("DGF_ROLLE_GEB_ZR_RUECKLAUF", resourceCulture);
            }
        }

        public static string DGF_ROLLE_GEB_ZR_STRAHLUNG {
            get {
                return ResourceManager.GetString("DGF_ROLLE_GEB_ZR_STRAHLUNG", resourceCulture);
            }
        }

        public static string DGF_ROLLE_GEB_ZR_VORLAUF {
            get {
                return ResourceManager.GetString("DGF_ROLLE_GEB_ZR_VORLAUF", resourceCulture);
            }
        }

        public static string DGF_ROLLE_HEIZSTAB {
            get {
                return ResourceManager.GetString("DGF_ROLLE_HEIZSTAB", resourceCulture);
            }
        }

        public static string DGF_ROLLE_HEIZWAERME {
            get {
                return ResourceManager.GetString("DGF_ROLLE_HEIZWAERME", resourceCulture);
            }
        }

        public static string DGF_ROLLE_HINTERGRUND {
            get {
                return ResourceManager.GetString("DGF_ROLLE_HINTERGRUND", resourceCulture);
            }
        }

        public static string DGF_ROLLE_KAELTE {
            get {
                return ResourceManager.GetString("DGF_ROLLE_KAELTE", resourceCulture);
            }
        }

        public static string DGF_ROLLE_KAELTE_DEZENTRAL {
            get {
                return ResourceManager.GetString("DGF_ROLLE_KAELTE_DEZENTRAL", resourceCulture);
            }
        }

        public static string DGF_ROLLE_KNOTEN {
            get {
                return ResourceManager.GetString("DGF_ROLLE_KNOTEN", resourceCulture);
            }
        }

        public static string DGF_ROLLE_KOSTENPROFIL {
            get {
                return ResourceManager.GetString("DGF_ROLLE_KOSTENPROFIL", resourceCulture);
            }
        }

        public static string DGF_ROLLE_LEGENDENRAHMEN {
            get {
                return ResourceManager.GetString("DGF_ROLLE_LEGENDENRAHMEN", resourceCulture);
            }
        }

        public static string DGF_ROLLE_NETZ_MIT_SPEICHER {
            get {
                return ResourceManager.GetString("DGF_ROLLE_NETZ_MIT_SPEICHER", resourceCulture);
            }
        }

        public static string DGF_ROLLE_NETZ_OHNE_SPEICHER {
            get {
                return ResourceManager.GetString("DGF_ROLLE_NETZ_OHNE_SPEICHER", resourceCulture);
            }
        }

        public static string DGF_ROLLE_PROFILFLAECHE {
            get {
                return ResourceManager.GetString("DGF_ROLLE_PROFILFLAECHE", resourceCulture);
            }
        }

        public static string DGF_ROLLE_PROFILLINIE {
            get {
                return ResourceManager.GetString("DGF_ROLLE_PROFILLINIE", resourceCulture);
            }
        }

        public static string DGF_ROLLE_PROZESSWAERME {
            get {
                return ResourceManager.GetString("DGF_ROLLE_PROZESSWAERME", resourceCulture);
            }
        }

        public static string DGF_ROLLE_QUELLTEMPERATUR {
            get {
                return ResourceManager.GetString("DGF_ROLLE_QUELLTEMPERATUR", resourceCulture);
            }
        }

        public static string DGF_ROLLE_RAHMEN {
            get {
                return ResourceManager.GetString("DGF_ROLLE_RAHMEN", resourceCulture);
            }
        }

        public static string DGF_ROLLE_RASTER {
            get {
                return ResourceManager.GetString("DGF_ROLLE_RASTER", resourceCulture);
            }
        }

        public static string DGF_ROLLE_RASTER_GUT {
            get {
                return ResourceManager.GetString("DGF_ROLLE_RASTER_GUT", resourceCulture);
            }
        }

        public static string DGF_ROLLE_RASTER_LOCH {
            get {
                return ResourceManager.GetString("DGF_ROLLE_RASTER_LOCH", resourceCulture);
            }
        }

        public static string DGF_ROLLE_RASTER_MITTE {
            get {
                return ResourceManager.GetString("DGF_ROLLE_RASTER_MITTE", resourceCulture);
            }
        }

        public static string DGF_ROLLE_RASTER_SCHLECHT {
            get {
                return ResourceManager.GetString("DGF_ROLLE_RASTER_SCHLECHT", resourceCulture);
            }
        }

        public static string DGF_ROLLE_REST {
            get {
                return ResourceManager.GetString("DGF_ROLLE_REST", resourceCulture);
            }
        }

        public static string DGF_ROLLE_RING_KAELTE_FREI {
            get {
                return ResourceManager.GetString("DGF_ROLLE_RING_KAELTE_FREI", resourceCulture);
            }
        }

        public static string DGF_ROLLE_RING_KAELTE_KM {
            get {
                return ResourceManager.GetString("DGF_ROLLE_RING_KAELTE_KM", resourceCulture);
            }
        }

        public static string DGF_ROLLE_RING_KAELTE_SORPTION {
            get {
                return ResourceManager.GetString("DGF_ROLLE_RING_KAELTE_SORPTION", resourceCulture);
            }
        }

        public static string DGF_ROLLE_RING_KAELTE_SPEICHER {
            get {
                return ResourceManager.GetString("DGF_ROLLE_RING_KAELTE_SPEICHER", resourceCulture);
            }
        }

        public static string DGF_ROLLE_RING_KAELTE_WP {
            get {
                return ResourceManager.GetString("DGF_ROLLE_RING_KAELTE_WP", resourceCulture);
            }
        }

        public static string DGF_ROLLE_RING_KOPPLUNG {
            get {
                return ResourceManager.GetString("DGF_ROLLE_RING_KOPPLUNG", resourceCulture);
            }
        }

        public static string DGF_ROLLE_RING_REST {
            get {
                return ResourceManager.GetString("DGF_ROLLE_RING_REST", resourceCulture);
            }
        }

        public static string DGF_ROLLE_RING_STROM_BHKW {
            get {
                return ResourceManager.GetString("DGF_ROLLE_RING_STROM_BHKW", resourceCulture);
            }
        }

        public static string DGF_ROLLE_RING_STROM_PV {
            get {
                return ResourceManager.GetString("DGF_ROLLE_RING_STROM_PV", resourceCulture);
            }
        }

        public static string DGF_ROLLE_RING_STROM_SPEICHER {
            get {
                return ResourceManager.GetString("DGF_ROLLE_RING_STROM_SPEICHER", resourceCulture);
            }
        }

        public static string DGF_ROLLE_RING_WAERME_BHKW {
            get {
                return ResourceManager.GetString("DGF_ROLLE_RING_WAERME_BHKW", resourceCulture);
            }
        }

        public static string DGF_ROLLE_RING_WAERME_HEIZSTAB {
            get {
                return ResourceManager.GetString("DGF_ROLLE_RING_WAERME_HEIZSTAB", resourceCulture);
            }
        }

        public static string DGF_ROLLE_RING_WAERME_KESSEL {
            get {
                return ResourceManager.GetString("DGF_ROLLE_RING_WAERME_KESSEL", resourceCulture);
            }
        }

        public static string DGF_ROLLE_RING_WAERME_SOLAR {
            get {
                return ResourceManager.GetString("DGF_ROLLE_RING_WAERME_SOLAR", resourceCulture);
            }
        }

        public static string DGF_ROLLE_RING_WAERME_WP {
            get {
                return ResourceManager.GetString("DGF_ROLLE_RING_WAERME_WP", resourceCulture);
            }
        }

        public static string DGF_ROLLE_SERIE_1 {
            get {
                return ResourceManager.GetString("DGF_ROLLE_SERIE_1", resourceCulture);
            }
        }

        public static string DGF_ROLLE_SERIE_2 {
            get {
                return ResourceManager.GetString("DGF_ROLLE_SERIE_2", resourceCulture);
            }
        }

        public static string DGF_ROLLE_SERIE_3 {
            get {
                return ResourceManager.GetString("DGF_ROLLE_SERIE_3", resourceCulture);
            }
        }

        public static string DGF_ROLLE_SERIE_4 {
            get {
                return ResourceManager.GetString("DGF_ROLLE_SERIE_4", resourceCulture);
            }
        }

        public static string DGF_ROLLE_SERIE_5 {
            get {
                return ResourceManager.GetString("DGF_ROLLE_SERIE_5", resourceCulture);
            }
        }

        public static string DGF_ROLLE_SERIE_6 {
            get {
                return ResourceManager.GetString("DGF_ROLLE_SERIE_6", resourceCulture);
            }
        }

        public static string DGF_ROLLE_SERIE_7 {
            get {
                return ResourceManager.GetString("DGF_ROLLE_SERIE_7", resourceCulture);
            }
        }

        public static string DGF_ROLLE_SERIE_8 {
            get {
                return ResourceManager.GetString("DGF_ROLLE_SERIE_8", resourceCulture);
            }
        }

        public static string DGF_ROLLE_SONNENWINKEL {
            get {
                return ResourceManager.GetString("DGF_ROLLE_SONNENWINKEL", resourceCulture);
            }
        }

        public static string DGF_ROLLE_SPANNE {
            get {
                return ResourceManager.GetString("DGF_ROLLE_SPANNE", resourceCulture);
            }
        }

        public static string DGF_ROLLE_SPEICHERFUELLSTAND {
            get {
                return ResourceManager.GetString("DGF_ROLLE_SPEICHERFUELLSTAND", resourceCulture);
            }
        }

        public static string DGF_ROLLE_SPEICHERLADUNG {
            get {
                return ResourceManager.GetString("DGF_ROLLE_SPEICHERLADUNG", resourceCulture);
            }
        }

        public static string DGF_ROLLE_SPEICHER_1 {
            get {
                return ResourceManager.GetString("DGF_ROLLE_SPEICHER_1", resourceCulture);
            }
        }

        public static string DGF_ROLLE_SPEICHER_2 {
            get {
                return ResourceManager.GetString("DGF_ROLLE_SPEICHER_2", resourceCulture);
            }
        }

        public static string DGF_ROLLE_SPEICHER_3 {
            get {
                return ResourceManager.GetString("DGF_ROLLE_SPEICHER_3", resourceCulture);
            }
        }

        public static string DGF_ROLLE_SPEICHER_4 {
            get {
                return ResourceManager.GetString("DGF_ROLLE_SPEICHER_4", resourceCulture);
            }
        }

        public static string DGF_ROLLE_SPEICHER_5 {
            get {
                return ResourceManager.GetString("DGF_ROLLE_SPEICHER_5", resourceCulture);
            }
        }

        public static string DGF_ROLLE_SPEICHER_6 {
            get {
                return ResourceManager.GetString("DGF_ROLLE_SPEICHER_6", resourceCulture);
            }
        }

        public static string DGF_ROLLE_STAMM {
            get {
                return ResourceManager.GetString("DGF_ROLLE_STAMM", resourceCulture);
            }
        }

        public static string DGF_ROLLE_STROM {
            get {
                return ResourceManager.GetString("DGF_ROLLE_STROM", resourceCulture);
            }
        }

        public static string DGF_ROLLE_STROM_BHKW {
            get {
                return ResourceManager.GetString("DGF_ROLLE_STROM_BHKW", resourceCulture);
            }
        }

        public static string DGF_ROLLE_STROM_NETZ {
            get {
                return ResourceManager.GetString("DGF_ROLLE_STROM_NETZ", resourceCulture);
            }
        }

        public static string DGF_ROLLE_STROM_PV {
            get {
                return ResourceManager.GetString("DGF_ROLLE_STROM_PV", resourceCulture);
            }
        }

        public static string DGF_ROLLE_STROM_SPEICHER {
            get {
                return ResourceManager.GetString("DGF_ROLLE_STROM_SPEICHER", resourceCulture);
            }
        }

        public static string DGF_ROLLE_TEXT {
            get {
                return ResourceManager.GetString("DGF_ROLLE_TEXT", resourceCulture);
            }
        }

        public static string DGF_ROLLE_UEBERSCHUSS {
            get {
                return ResourceManager.GetString("DGF_ROLLE_UEBERSCHUSS", resourceCulture);
            }
        }

        public static string DGF_ROLLE_UMWELTWAERME {
            get {
                return ResourceManager.GetString("DGF_ROLLE_UMWELTWAERME", resourceCulture);
            }
        }

        public static string DGF_ROLLE_UNGEDECKT {
            get {
                return ResourceManager.GetString("DGF_ROLLE_UNGEDECKT", resourceCulture);
            }
        }

        public static string DGF_ROLLE_VERBRAUCH_GESAMT {
            get {
                return ResourceManager.GetString("DGF_ROLLE_VERBRAUCH_GESAMT", resourceCulture);
            }
        }

        public static string DGF_ROLLE_VERLUST {
            get {
                return ResourceManager.GetString("DGF_ROLLE_VERLUST", resourceCulture);
            }
        }

        public static string DGF_ROLLE_WAERME {
            get {
                return ResourceManager.GetString("DGF_ROLLE_WAERME", resourceCulture);
            }
        }

        public static string DGF_ROLLE_WAERME_BHKW {
            get {
                return ResourceManager.GetString("DGF_ROLLE_WAERME_BHKW", resourceCulture);
            }
        }

        public static string DGF_ROLLE_WAERME_KESSEL {
            get {
                return ResourceManager.GetString("DGF_ROLLE_WAERME_KESSEL", resourceCulture);
            }
        }
    }
}
