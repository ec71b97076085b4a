namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {
        
        public static string BB_BTN_SATZ_54 {
            get {
                return ResourceManager.GetString("BB_BTN_SATZ_54", resourceCulture);
            }
        }
        
        public static string BB_BTN_SATZ_REGEL {
            get {
                return ResourceManager.GetString("BB_BTN_SATZ_REGEL", resourceCulture);
            }
        }
        
        public static string BB_BTN_SCHNELLWAHL {
            get {
                return ResourceManager.GetString("BB_BTN_SCHNELLWAHL", resourceCulture);
            }
        }
        
        public static string BB_GRUND_EINHEIT {
            get {
                return ResourceManager.GetString("BB_GRUND_EINHEIT", resourceCulture);
            }
        }
        
        public static string BB_GRUND_EINHEIT_UNBEKANNT {
            get {
                return ResourceManager.GetString("BB_GRUND_EINHEIT_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string BB_GRUND_HEIZWERT {
            get {
                return ResourceManager.GetString("BB_GRUND_HEIZWERT", resourceCulture);
            }
        }
        
        public static string BB_GRUND_KEIN_CO2_PREIS {
            get {
                return ResourceManager.GetString("BB_GRUND_KEIN_CO2_PREIS", resourceCulture);
            }
        }
        
        public static string BB_GRUND_KEIN_EF {
            get {
                return ResourceManager.GetString("BB_GRUND_KEIN_EF", resourceCulture);
            }
        }
        
        public static string BB_GRUND_KEIN_JAHR {
            get {
                return ResourceManager.GetString("BB_GRUND_KEIN_JAHR", resourceCulture);
            }
        }
        
        public static string BB_GRUND_KEIN_SCHLUESSEL {
            get {
                return ResourceManager.GetString("BB_GRUND_KEIN_SCHLUESSEL", resourceCulture);
            }
        }
        
        public static string BB_GRUPPE_BESTANDTEILE {
            get {
                return ResourceManager.GetString("BB_GRUPPE_BESTANDTEILE", resourceCulture);
            }
        }
        
        public static string BB_HERLEITUNG_CO2 {
            get {
                return ResourceManager.GetString("BB_HERLEITUNG_CO2", resourceCulture);
            }
        }
        
        public static string BB_HERLEITUNG_STEUER {
            get {
                return ResourceManager.GetString("BB_HERLEITUNG_STEUER", resourceCulture);
            }
        }
        
        public static string BB_HINWEIS_OHNE_HI {
            get {
                return ResourceManager.GetString("BB_HINWEIS_OHNE_HI", resourceCulture);
            }
        }
        
        public static string BB_KOHAERENZ_AB {
            get {
                return ResourceManager.GetString("BB_KOHAERENZ_AB", resourceCulture);
            }
        }
        
        public static string BB_KOHAERENZ_OK {
            get {
                return ResourceManager.GetString("BB_KOHAERENZ_OK", resourceCulture);
            }
        }
        
        public static string BB_KOMP_CO2 {
            get {
                return ResourceManager.GetString("BB_KOMP_CO2", resourceCulture);
            }
        }
        
        public static string BB_KOMP_ENERGIESTEUER {
            get {
                return ResourceManager.GetString("BB_KOMP_ENERGIESTEUER", resourceCulture);
            }
        }
        
        public static string BB_KOMP_NETZENTGELT {
            get {
                return ResourceManager.GetString("BB_KOMP_NETZENTGELT", resourceCulture);
            }
        }
        
        public static string BB_KOMP_VERTRIEB {
            get {
                return ResourceManager.GetString("BB_KOMP_VERTRIEB", resourceCulture);
            }
        }
        
        public static string BB_LABEL_ARBEITSPREIS {
            get {
                return ResourceManager.GetString("BB_LABEL_ARBEITSPREIS", resourceCulture);
            }
        }
        
        public static string BB_QUELLE {
            get {
                return ResourceManager.GetString("BB_QUELLE", resourceCulture);
            }
        }
        
        public static string BB_QUELLE_CO2 {
            get {
                return ResourceManager.GetString("BB_QUELLE_CO2", resourceCulture);
            }
        }
        
        public static string BB_QUELLE_CO2_KATALOG {
            get {
                return ResourceManager.GetString("BB_QUELLE_CO2_KATALOG", resourceCulture);
            }
        }
        
        public static string BB_QUELLE_CO2_PROJEKT {
            get {
                return ResourceManager.GetString("BB_QUELLE_CO2_PROJEKT", resourceCulture);
            }
        }
        
        public static string BB_REST {
            get {
                return ResourceManager.GetString("BB_REST", resourceCulture);
            }
        }
        
        public static string BB_REST_VORSCHLAG {
            get {
                return ResourceManager.GetString("BB_REST_VORSCHLAG", resourceCulture);
            }
        }
        
        public static string BB_SCHNELLWAHL_TITEL {
            get {
                return ResourceManager.GetString("BB_SCHNELLWAHL_TITEL", resourceCulture);
            }
        }
        
        public static string BB_SUMME_AKTIV {
            get {
                return ResourceManager.GetString("BB_SUMME_AKTIV", resourceCulture);
            }
        }
        
        public static string BDS_ERGEBNIS_NICHT_GESPEICHERT {
            get {
                return ResourceManager.GetString("BDS_ERGEBNIS_NICHT_GESPEICHERT", resourceCulture);
            }
        }
        
        public static string BDS_FORTSCHRITT_SIMULIERE {
            get {
                return ResourceManager.GetString("BDS_FORTSCHRITT_SIMULIERE", resourceCulture);
            }
        }
        
        public static string BDS_FORTSCHRITT_STAMM {
            get {
                return ResourceManager.GetString("BDS_FORTSCHRITT_STAMM", resourceCulture);
            }
        }
        
        public static string BDS_FORTSCHRITT_VARIANTE {
            get {
                return ResourceManager.GetString("BDS_FORTSCHRITT_VARIANTE", resourceCulture);
            }
        }
        
        public static string BDS_FORTSCHRITT_WIRT {
            get {
                return ResourceManager.GetString("BDS_FORTSCHRITT_WIRT", resourceCulture);
            }
        }
        
        public static string BDS_KESSEL_BRENNSTOFF {
            get {
                return ResourceManager.GetString("BDS_KESSEL_BRENNSTOFF", resourceCulture);
            }
        }
        
        public static string BDS_LEISTUNGSPREIS_OHNE_SPITZE {
            get {
                return ResourceManager.GetString("BDS_LEISTUNGSPREIS_OHNE_SPITZE", resourceCulture);
            }
        }
        
        public static string BDS_NICHT_GELADEN {
            get {
                return ResourceManager.GetString("BDS_NICHT_GELADEN", resourceCulture);
            }
        }
        
        public static string BDS_STROMMIX_RUECKFALL {
            get {
                return ResourceManager.GetString("BDS_STROMMIX_RUECKFALL", resourceCulture);
            }
        }
        
        public static string BDS_WIRT_HINWEIS {
            get {
                return ResourceManager.GetString("BDS_WIRT_HINWEIS", resourceCulture);
            }
        }
        
        public static string BDS_WIRT_LAUF_FEHLER {
            get {
                return ResourceManager.GetString("BDS_WIRT_LAUF_FEHLER", resourceCulture);
            }
        }
        
        public static string BDS_WIRT_NICHT_GERECHNET {
            get {
                return ResourceManager.GetString("BDS_WIRT_NICHT_GERECHNET", resourceCulture);
            }
        }
        
        public static string BDS_WIRT_OHNE_ERGEBNIS {
            get {
                return ResourceManager.GetString("BDS_WIRT_OHNE_ERGEBNIS", resourceCulture);
            }
        }
        
        public static string BDS_WIRT_UNVOLLSTAENDIG {
            get {
                return ResourceManager.GetString("BDS_WIRT_UNVOLLSTAENDIG", resourceCulture);
            }
        }
        
        public static string BED_GRAFIK_ACHSE_KAELTE {
            get {
                return ResourceManager.GetString("BED_GRAFIK_ACHSE_KAELTE", resourceCulture);
            }
        }
        
        public static string BED_GRAFIK_ACHSE_STROM {
            get {
                return ResourceManager.GetString("BED_GRAFIK_ACHSE_STROM", resourceCulture);
            }
        }
        
        public static string BED_GRAFIK_ACHSE_STUNDE {
            get {
                return ResourceManager.GetString("BED_GRAFIK_ACHSE_STUNDE", resourceCulture);
            }
        }
        
        public static string BED_GRAFIK_ACHSE_VIERTELSTUNDE {
            get {
                return ResourceManager.GetString("BED_GRAFIK_ACHSE_VIERTELSTUNDE", resourceCulture);
            }
        }
        
        public static string BED_GRAFIK_ACHSE_WAERME {
            get {
                return ResourceManager.GetString("BED_GRAFIK_ACHSE_WAERME", resourceCulture);
            }
        }
        
        public static string BED_GRAFIK_GRP_RASTER {
            get {
                return ResourceManager.GetString("BED_GRAFIK_GRP_RASTER", resourceCulture);
            }
        }
        
        public static string BED_GRAFIK_GRP_REIHEN {
            get {
                return ResourceManager.GetString("BED_GRAFIK_GRP_REIHEN", resourceCulture);
            }
        }
        
        public static string BED_GRAFIK_RASTER_MONAT {
            get {
                return ResourceManager.GetString("BED_GRAFIK_RASTER_MONAT", resourceCulture);
            }
        }
        
        public static string BED_GRAFIK_TITEL_JAHR {
            get {
                return ResourceManager.GetString("BED_GRAFIK_TITEL_JAHR", resourceCulture);
            }
        }
        
        public static string BED_GRAFIK_TITEL_MONAT {
            get {
                return ResourceManager.GetString("BED_GRAFIK_TITEL_MONAT", resourceCulture);
            }
        }
        
        public static string BED_GRAFIK_TITEL_WOCHE {
            get {
                return ResourceManager.GetString("BED_GRAFIK_TITEL_WOCHE", resourceCulture);
            }
        }
        
        public static string BED_GRAFIK_WAERMEBEDARF {
            get {
                return ResourceManager.GetString("BED_GRAFIK_WAERMEBEDARF", resourceCulture);
            }
        }
        
        public static string BED_GRAFIK_WOCHE_NR {
            get {
                return ResourceManager.GetString("BED_GRAFIK_WOCHE_NR", resourceCulture);
            }
        }
        
        public static string BERG_ACHSE_KAELTEBEDARF {
            get {
                return ResourceManager.GetString("BERG_ACHSE_KAELTEBEDARF", resourceCulture);
            }
        }
        
        public static string BERG_ACHSE_STROMBEDARF {
            get {
                return ResourceManager.GetString("BERG_ACHSE_STROMBEDARF", resourceCulture);
            }
        }
        
        public static string BERG_ACHSE_WAERMEBEDARF {
            get {
                return ResourceManager.GetString("BERG_ACHSE_WAERMEBEDARF", resourceCulture);
            }
        }
        
        public static string BERG_BILD_BRAUCHWASSER {
            get {
                return ResourceManager.GetString("BERG_BILD_BRAUCHWASSER", resourceCulture);
            }
        }
        
        public static string BERG_BILD_BRAUCHWASSER_GANG {
            get {
                return ResourceManager.GetString("BERG_BILD_BRAUCHWASSER_GANG", resourceCulture);
            }
        }
        
        public static string BERG_BILD_GEBAEUDE {
            get {
                return ResourceManager.GetString("BERG_BILD_GEBAEUDE", resourceCulture);
            }
        }
        
        public static string BERG_BILD_GEBAEUDE_GANG {
            get {
                return ResourceManager.GetString("BERG_BILD_GEBAEUDE_GANG", resourceCulture);
            }
        }
        
        public static string BERG_BILD_JAHR {
            get {
                return ResourceManager.GetString("BERG_BILD_JAHR", resourceCulture);
            }
        }
        
        public static string BERG_BILD_PROZESS {
            get {
                return ResourceManager.GetString("BERG_BILD_PROZESS", resourceCulture);
            }
        }
        
        public static string BERG_BILD_PROZESS_GANG {
            get {
                return ResourceManager.GetString("BERG_BILD_PROZESS_GANG", resourceCulture);
            }
        }
        
        public static string BERG_BILD_STROM {
            get {
                return ResourceManager.GetString("BERG_BILD_STROM", resourceCulture);
            }
        }
        
        public static string BERG_BILD_STROM_GANG {
            get {
                return ResourceManager.GetString("BERG_BILD_STROM_GANG", resourceCulture);
            }
        }
        
        public static string BERG_GANG_MARKE {
            get {
                return ResourceManager.GetString("BERG_GANG_MARKE", resourceCulture);
            }
        }
        
        public static string BERG_GRP_ENERGIE {
            get {
                return ResourceManager.GetString("BERG_GRP_ENERGIE", resourceCulture);
            }
        }
        
        public static string BERG_GRP_LEISTUNG {
            get {
                return ResourceManager.GetString("BERG_GRP_LEISTUNG", resourceCulture);
            }
        }
        
        public static string BERG_GRP_MONAT {
            get {
                return ResourceManager.GetString("BERG_GRP_MONAT", resourceCulture);
            }
        }
        
        public static string BERG_GRP_STROM_MONAT {
            get {
                return ResourceManager.GetString("BERG_GRP_STROM_MONAT", resourceCulture);
            }
        }
        
        public static string BERG_LBL_DAVON_BRAUCHWASSER {
            get {
                return ResourceManager.GetString("BERG_LBL_DAVON_BRAUCHWASSER", resourceCulture);
            }
        }
        
        public static string BERG_LBL_DAVON_DESINFEKTION {
            get {
                return ResourceManager.GetString("BERG_LBL_DAVON_DESINFEKTION", resourceCulture);
            }
        }
        
        public static string BERG_LBL_DAVON_ZIRKULATION {
            get {
                return ResourceManager.GetString("BERG_LBL_DAVON_ZIRKULATION", resourceCulture);
            }
        }
        
        public static string BERG_LBL_KAELTE_GESAMT {
            get {
                return ResourceManager.GetString("BERG_LBL_KAELTE_GESAMT", resourceCulture);
            }
        }
        
        public static string BERG_LBL_MAX_KAELTELAST {
            get {
                return ResourceManager.GetString("BERG_LBL_MAX_KAELTELAST", resourceCulture);
            }
        }
        
        public static string BERG_LBL_MAX_LEISTUNG {
            get {
                return ResourceManager.GetString("BERG_LBL_MAX_LEISTUNG", resourceCulture);
            }
        }
        
        public static string BERG_LBL_MAX_STROM {
            get {
                return ResourceManager.GetString("BERG_LBL_MAX_STROM", resourceCulture);
            }
        }
        
        public static string BERG_LBL_MAX_WAERMELAST {
            get {
                return ResourceManager.GetString("BERG_LBL_MAX_WAERMELAST", resourceCulture);
            }
        }
        
        public static string BERG_LBL_NETZVERLUSTE {
            get {
                return ResourceManager.GetString("BERG_LBL_NETZVERLUSTE", resourceCulture);
            }
        }
        
        public static string BERG_LBL_STROMGANGLINIE {
            get {
                return ResourceManager.GetString("BERG_LBL_STROMGANGLINIE", resourceCulture);
            }
        }
        
        public static string BERG_LBL_STROM_GEBAEUDE {
            get {
                return ResourceManager.GetString("BERG_LBL_STROM_GEBAEUDE", resourceCulture);
            }
        }
        
        public static string BERG_LBL_STROM_GESAMT {
            get {
                return ResourceManager.GetString("BERG_LBL_STROM_GESAMT", resourceCulture);
            }
        }
        
        public static string BERG_LBL_STROM_PROFIL {
            get {
                return ResourceManager.GetString("BERG_LBL_STROM_PROFIL", resourceCulture);
            }
        }
        
        public static string BERG_LBL_WAERME_BRAUCHWASSER {
            get {
                return ResourceManager.GetString("BERG_LBL_WAERME_BRAUCHWASSER", resourceCulture);
            }
        }
        
        public static string BERG_LBL_WAERME_EXTERN {
            get {
                return ResourceManager.GetString("BERG_LBL_WAERME_EXTERN", resourceCulture);
            }
        }
        
        public static string BERG_LBL_WAERME_GEBAEUDE {
            get {
                return ResourceManager.GetString("BERG_LBL_WAERME_GEBAEUDE", resourceCulture);
            }
        }
        
        public static string BERG_LBL_WAERME_GESAMT {
            get {
                return ResourceManager.GetString("BERG_LBL_WAERME_GESAMT", resourceCulture);
            }
        }
        
        public static string BERG_LBL_WAERME_PROZESS {
            get {
                return ResourceManager.GetString("BERG_LBL_WAERME_PROZESS", resourceCulture);
            }
        }
        
        public static string BERG_OPT_BRAUCHWASSER {
            get {
                return ResourceManager.GetString("BERG_OPT_BRAUCHWASSER", resourceCulture);
            }
        }
        
        public static string BERG_OPT_GEBAEUDE {
            get {
                return ResourceManager.GetString("BERG_OPT_GEBAEUDE", resourceCulture);
            }
        }
        
        public static string BERG_OPT_KAELTE {
            get {
                return ResourceManager.GetString("BERG_OPT_KAELTE", resourceCulture);
            }
        }
        
        public static string BERG_OPT_PROZESSE {
            get {
                return ResourceManager.GetString("BERG_OPT_PROZESSE", resourceCulture);
            }
        }
        
        public static string BERG_OPT_STROM {
            get {
                return ResourceManager.GetString("BERG_OPT_STROM", resourceCulture);
            }
        }
        
        public static string BERG_REITER_GRAFIK {
            get {
                return ResourceManager.GetString("BERG_REITER_GRAFIK", resourceCulture);
            }
        }
        
        public static string BERG_REITER_KAELTE_ERG {
            get {
                return ResourceManager.GetString("BERG_REITER_KAELTE_ERG", resourceCulture);
            }
        }
        
        public static string BERG_REITER_MONAT {
            get {
                return ResourceManager.GetString("BERG_REITER_MONAT", resourceCulture);
            }
        }
        
        public static string BERG_REITER_STROM_ERG {
            get {
                return ResourceManager.GetString("BERG_REITER_STROM_ERG", resourceCulture);
            }
        }
        
        public static string BERG_REITER_STROM_GRAFIK {
            get {
                return ResourceManager.GetString("BERG_REITER_STROM_GRAFIK", resourceCulture);
            }
        }
        
        public static string BERG_REITER_STROM_MONAT {
            get {
                return ResourceManager.GetString("BERG_REITER_STROM_MONAT", resourceCulture);
            }
        }
        
        public static string BERG_REITER_WAERME_ERG {
            get {
                return ResourceManager.GetString("BERG_REITER_WAERME_ERG", resourceCulture);
            }
        }
        
        public static string BERG_SCH_JAHRESVERLAUF {
            get {
                return ResourceManager.GetString("BERG_SCH_JAHRESVERLAUF", resourceCulture);
            }
        }
        
        public static string BERG_STUFE_JAHR {
            get {
                return ResourceManager.GetString("BERG_STUFE_JAHR", resourceCulture);
            }
        }
        
        public static string BERG_STUFE_TAG {
            get {
                return ResourceManager.GetString("BERG_STUFE_TAG", resourceCulture);
            }
        }
        
        public static string BERG_STUFE_WOCHE {
            get {
                return ResourceManager.GetString("BERG_STUFE_WOCHE", resourceCulture);
            }
        }
        
        public static string BERG_TITEL {
            get {
                return ResourceManager.GetString("BERG_TITEL", resourceCulture);
            }
        }
        
        public static string BERK_DAVON_KAELTEFOLGE {
            get {
                return ResourceManager.GetString("BERK_DAVON_KAELTEFOLGE", resourceCulture);
            }
        }
        
        public static string BERK_DECKUNGSGRAD_KAELTE {
            get {
                return ResourceManager.GetString("BERK_DECKUNGSGRAD_KAELTE", resourceCulture);
            }
        }
        
        public static string BERK_DECKUNGSGRAD_KUEHLUNG {
            get {
                return ResourceManager.GetString("BERK_DECKUNGSGRAD_KUEHLUNG", resourceCulture);
            }
        }
        
        public static string BERK_EER_DEZENTRAL {
            get {
                return ResourceManager.GetString("BERK_EER_DEZENTRAL", resourceCulture);
            }
        }
        
        public static string BERK_FREIE_KUEHLUNG_WP {
            get {
                return ResourceManager.GetString("BERK_FREIE_KUEHLUNG_WP", resourceCulture);
            }
        }
        
        public static string BERK_FREIE_KUEHLUNG_WP_STUNDEN {
            get {
                return ResourceManager.GetString("BERK_FREIE_KUEHLUNG_WP_STUNDEN", resourceCulture);
            }
        }
        
        public static string BERK_KAELTELAST_MAX {
            get {
                return ResourceManager.GetString("BERK_KAELTELAST_MAX", resourceCulture);
            }
        }
        
        public static string BERK_KAELTE_DAVON_KUEHLUNG {
            get {
                return ResourceManager.GetString("BERK_KAELTE_DAVON_KUEHLUNG", resourceCulture);
            }
        }
        
        public static string BERK_KAELTE_GESAMT {
            get {
                return ResourceManager.GetString("BERK_KAELTE_GESAMT", resourceCulture);
            }
        }
        
        public static string BERK_KAELTE_PROFILE {
            get {
                return ResourceManager.GetString("BERK_KAELTE_PROFILE", resourceCulture);
            }
        }
        
        public static string BERK_KAELTE_STUNDEN {
            get {
                return ResourceManager.GetString("BERK_KAELTE_STUNDEN", resourceCulture);
            }
        }
        
        public static string BERK_KAELTE_UNGEDECKT {
            get {
                return ResourceManager.GetString("BERK_KAELTE_UNGEDECKT", resourceCulture);
            }
        }
        
        public static string BERK_KAELTE_VOLLBENUTZUNG {
            get {
                return ResourceManager.GetString("BERK_KAELTE_VOLLBENUTZUNG", resourceCulture);
            }
        }
        
        public static string BERK_STROM_DEZENTRAL {
            get {
                return ResourceManager.GetString("BERK_STROM_DEZENTRAL", resourceCulture);
            }
        }
        
        public static string BER_BILD_BIVALENZ {
            get {
                return ResourceManager.GetString("BER_BILD_BIVALENZ", resourceCulture);
            }
        }
        
        public static string BER_BILD_BIVALENZ_ACHSE_X {
            get {
                return ResourceManager.GetString("BER_BILD_BIVALENZ_ACHSE_X", resourceCulture);
            }
        }
        
        public static string BER_BILD_BIVALENZ_ACHSE_Y {
            get {
                return ResourceManager.GetString("BER_BILD_BIVALENZ_ACHSE_Y", resourceCulture);
            }
        }
        
        public static string BER_BILD_BIVALENZ_HEIZLAST {
            get {
                return ResourceManager.GetString("BER_BILD_BIVALENZ_HEIZLAST", resourceCulture);
            }
        }
        
        public static string BER_BILD_BIVALENZ_KENNFELD {
            get {
                return ResourceManager.GetString("BER_BILD_BIVALENZ_KENNFELD", resourceCulture);
            }
        }
        
        public static string BER_BILD_BIVALENZ_MARKE_ABSCHALT {
            get {
                return ResourceManager.GetString("BER_BILD_BIVALENZ_MARKE_ABSCHALT", resourceCulture);
            }
        }
        
        public static string BER_BILD_BIVALENZ_MARKE_BIV1 {
            get {
                return ResourceManager.GetString("BER_BILD_BIVALENZ_MARKE_BIV1", resourceCulture);
            }
        }
        
        public static string BER_BILD_BIVALENZ_MARKE_BIV2 {
            get {
                return ResourceManager.GetString("BER_BILD_BIVALENZ_MARKE_BIV2", resourceCulture);
            }
        }
        
        public static string BER_BILD_BIVALENZ_MARKE_KENNFELD {
            get {
                return ResourceManager.GetString("BER_BILD_BIVALENZ_MARKE_KENNFELD", resourceCulture);
            }
        }
        
        public static string BER_BILD_BIVALENZ_NUR_KESSEL {
            get {
                return ResourceManager.GetString("BER_BILD_BIVALENZ_NUR_KESSEL", resourceCulture);
            }
        }
        
        public static string BER_BILD_BIVALENZ_PARALLEL {
            get {
                return ResourceManager.GetString("BER_BILD_BIVALENZ_PARALLEL", resourceCulture);
            }
        }
        
        public static string BER_BILD_BIVALENZ_PLATZHALTER {
            get {
                return ResourceManager.GetString("BER_BILD_BIVALENZ_PLATZHALTER", resourceCulture);
            }
        }
        
        public static string BER_BILD_BIVALENZ_STUNDEN {
            get {
                return ResourceManager.GetString("BER_BILD_BIVALENZ_STUNDEN", resourceCulture);
            }
        }
        
        public static string BER_BILD_BIVALENZ_TITEL {
            get {
                return ResourceManager.GetString("BER_BILD_BIVALENZ_TITEL", resourceCulture);
            }
        }
        
        public static string BER_BILD_BIVALENZ_UEBERGABE {
            get {
                return ResourceManager.GetString("BER_BILD_BIVALENZ_UEBERGABE", resourceCulture);
            }
        }
        
        public static string BER_BILD_BIVALENZ_VORWAERMUNG {
            get {
                return ResourceManager.GetString("BER_BILD_BIVALENZ_VORWAERMUNG", resourceCulture);
            }
        }
        
        public static string BER_BILD_BIVALENZ_WAERMEPUMPE {
            get {
                return ResourceManager.GetString("BER_BILD_BIVALENZ_WAERMEPUMPE", resourceCulture);
            }
        }
        
        public static string BER_BILD_BIVALENZ_WP_ALLEIN {
            get {
                return ResourceManager.GetString("BER_BILD_BIVALENZ_WP_ALLEIN", resourceCulture);
            }
        }
        
        public static string BER_BIV_GROESSE {
            get {
                return ResourceManager.GetString("BER_BIV_GROESSE", resourceCulture);
            }
        }
        
        public static string BER_BIV_HOECHSTVORLAUF {
            get {
                return ResourceManager.GetString("BER_BIV_HOECHSTVORLAUF", resourceCulture);
            }
        }
        
        public static string BER_BIV_HYBRID {
            get {
                return ResourceManager.GetString("BER_BIV_HYBRID", resourceCulture);
            }
        }
        
        public static string BER_BIV_HYBRID_MINDEST {
            get {
                return ResourceManager.GetString("BER_BIV_HYBRID_MINDEST", resourceCulture);
            }
        }
        
        public static string BER_BIV_PUNKT1 {
            get {
                return ResourceManager.GetString("BER_BIV_PUNKT1", resourceCulture);
            }
        }
        
        public static string BER_BIV_PUNKT2 {
            get {
                return ResourceManager.GetString("BER_BIV_PUNKT2", resourceCulture);
            }
        }
        
        public static string BER_BIV_PUNKT_EINGEGEBEN {
            get {
                return ResourceManager.GetString("BER_BIV_PUNKT_EINGEGEBEN", resourceCulture);
            }
        }
        
        public static string BER_BIV_PUNKT_MASSGEBEND {
            get {
                return ResourceManager.GetString("BER_BIV_PUNKT_MASSGEBEND", resourceCulture);
            }
        }
        
        public static string BER_BIV_STUNDEN {
            get {
                return ResourceManager.GetString("BER_BIV_STUNDEN", resourceCulture);
            }
        }
        
        public static string BER_BIV_UEBERGABE_ANTEIL {
            get {
                return ResourceManager.GetString("BER_BIV_UEBERGABE_ANTEIL", resourceCulture);
            }
        }
        
        public static string BER_BIV_UEBERGABE_KW {
            get {
                return ResourceManager.GetString("BER_BIV_UEBERGABE_KW", resourceCulture);
            }
        }
        
        public static string BER_BIV_UEBERGABE_RUECKLAUF {
            get {
                return ResourceManager.GetString("BER_BIV_UEBERGABE_RUECKLAUF", resourceCulture);
            }
        }
        
        public static string BER_BIV_WAERME {
            get {
                return ResourceManager.GetString("BER_BIV_WAERME", resourceCulture);
            }
        }
        
        public static string BER_BIV_WERT {
            get {
                return ResourceManager.GetString("BER_BIV_WERT", resourceCulture);
            }
        }
        
        public static string BER_BST_BILD_DAUERLINIE {
            get {
                return ResourceManager.GetString("BER_BST_BILD_DAUERLINIE", resourceCulture);
            }
        }
        
        public static string BER_BST_BILD_ERZEUGUNG {
            get {
                return ResourceManager.GetString("BER_BST_BILD_ERZEUGUNG", resourceCulture);
            }
        }
        
        public static string BER_BST_BILD_SPEICHER {
            get {
                return ResourceManager.GetString("BER_BST_BILD_SPEICHER", resourceCulture);
            }
        }
        
        public static string BER_BST_BILD_STROMBILANZ {
            get {
                return ResourceManager.GetString("BER_BST_BILD_STROMBILANZ", resourceCulture);
            }
        }
        
        public static string BER_BST_BRENNSTOFF_HINWEIS {
            get {
                return ResourceManager.GetString("BER_BST_BRENNSTOFF_HINWEIS", resourceCulture);
            }
        }
        
        public static string BER_BST_DECKUNG_HINWEIS {
            get {
                return ResourceManager.GetString("BER_BST_DECKUNG_HINWEIS", resourceCulture);
            }
        }
        
        public static string BER_BST_ERGEBNISSE_NICHT_GELADEN {
            get {
                return ResourceManager.GetString("BER_BST_ERGEBNISSE_NICHT_GELADEN", resourceCulture);
            }
        }
        
        public static string BER_BST_ERSTELLT_MIT {
            get {
                return ResourceManager.GetString("BER_BST_ERSTELLT_MIT", resourceCulture);
            }
        }
        
        public static string BER_BST_ERZEUGER_HINWEIS {
            get {
                return ResourceManager.GetString("BER_BST_ERZEUGER_HINWEIS", resourceCulture);
            }
        }
        
        public static string BER_BST_GANGLINIEN_FEHLEN {
            get {
                return ResourceManager.GetString("BER_BST_GANGLINIEN_FEHLEN", resourceCulture);
            }
        }
        
        public static string BER_BST_JE_VARIANTE {
            get {
                return ResourceManager.GetString("BER_BST_JE_VARIANTE", resourceCulture);
            }
        }
        
        public static string BER_BST_KEINE_KENNZAHLEN {
            get {
                return ResourceManager.GetString("BER_BST_KEINE_KENNZAHLEN", resourceCulture);
            }
        }
        
        public static string BER_BST_KEINE_VARIANTEN_TABELLEN {
            get {
                return ResourceManager.GetString("BER_BST_KEINE_VARIANTEN_TABELLEN", resourceCulture);
            }
        }
        
        public static string BER_BST_KEIN_ERGEBNIS {
            get {
                return ResourceManager.GetString("BER_BST_KEIN_ERGEBNIS", resourceCulture);
            }
        }
        
        public static string BER_BST_METHODIK_EMISSIONEN {
            get {
                return ResourceManager.GetString("BER_BST_METHODIK_EMISSIONEN", resourceCulture);
            }
        }
        
        public static string BER_BST_METHODIK_GRUNDLAGE {
            get {
                return ResourceManager.GetString("BER_BST_METHODIK_GRUNDLAGE", resourceCulture);
            }
        }
        
        public static string BER_BST_METHODIK_HERSTELLER {
            get {
                return ResourceManager.GetString("BER_BST_METHODIK_HERSTELLER", resourceCulture);
            }
        }
        
        public static string BER_BST_NUR_STAMM {
            get {
                return ResourceManager.GetString("BER_BST_NUR_STAMM", resourceCulture);
            }
        }
        
        public static string BER_BST_SIMULATIONSSTAND {
            get {
                return ResourceManager.GetString("BER_BST_SIMULATIONSSTAND", resourceCulture);
            }
        }
        
        public static string BER_BW_BIOGEN_ENTHALTEN {
            get {
                return ResourceManager.GetString("BER_BW_BIOGEN_ENTHALTEN", resourceCulture);
            }
        }
        
        public static string BER_BW_DIFF_ENTFAELLT {
            get {
                return ResourceManager.GetString("BER_BW_DIFF_ENTFAELLT", resourceCulture);
            }
        }
        
        public static string BER_BW_EMISSIONSBILANZ_ENTFAELLT {
            get {
                return ResourceManager.GetString("BER_BW_EMISSIONSBILANZ_ENTFAELLT", resourceCulture);
            }
        }
        
        public static string BER_BW_ERSATZ_INDIZIERT {
            get {
                return ResourceManager.GetString("BER_BW_ERSATZ_INDIZIERT", resourceCulture);
            }
        }
    }
}
