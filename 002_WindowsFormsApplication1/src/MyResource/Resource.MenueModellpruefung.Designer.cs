namespace WindowsFormsApplication1.MyResource {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Nachschlagen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    public partial class Resource {
        
        public static string MENU_EXPORT_IMPORT {
            get {
                return ResourceManager.GetString("MENU_EXPORT_IMPORT", resourceCulture);
            }
        }
        
        public static string MENU_FERNWARTUNG {
            get {
                return ResourceManager.GetString("MENU_FERNWARTUNG", resourceCulture);
            }
        }
        
        public static string MENU_GEBAEUDE {
            get {
                return ResourceManager.GetString("MENU_GEBAEUDE", resourceCulture);
            }
        }
        
        public static string MENU_GEB_BEARBEITEN {
            get {
                return ResourceManager.GetString("MENU_GEB_BEARBEITEN", resourceCulture);
            }
        }
        
        public static string MENU_GEB_TYPEN {
            get {
                return ResourceManager.GetString("MENU_GEB_TYPEN", resourceCulture);
            }
        }
        
        public static string MENU_HELP {
            get {
                return ResourceManager.GetString("MENU_HELP", resourceCulture);
            }
        }
        
        public static string MENU_IMPORT_HEIZKESSEL {
            get {
                return ResourceManager.GetString("MENU_IMPORT_HEIZKESSEL", resourceCulture);
            }
        }
        
        public static string MENU_IMPORT_KAELTEMASCHINEN {
            get {
                return ResourceManager.GetString("MENU_IMPORT_KAELTEMASCHINEN", resourceCulture);
            }
        }
        
        public static string MENU_KAELTEBEDARF {
            get {
                return ResourceManager.GetString("MENU_KAELTEBEDARF", resourceCulture);
            }
        }
        
        public static string MENU_KAELTEMASCHINEN {
            get {
                return ResourceManager.GetString("MENU_KAELTEMASCHINEN", resourceCulture);
            }
        }
        
        public static string MENU_KESSEL {
            get {
                return ResourceManager.GetString("MENU_KESSEL", resourceCulture);
            }
        }
        
        public static string MENU_KLIMA {
            get {
                return ResourceManager.GetString("MENU_KLIMA", resourceCulture);
            }
        }
        
        public static string MENU_KLIMADATEN {
            get {
                return ResourceManager.GetString("MENU_KLIMADATEN", resourceCulture);
            }
        }
        
        public static string MENU_KOSTEN_VERWALTUNG {
            get {
                return ResourceManager.GetString("MENU_KOSTEN_VERWALTUNG", resourceCulture);
            }
        }
        
        public static string MENU_LIZENZ {
            get {
                return ResourceManager.GetString("MENU_LIZENZ", resourceCulture);
            }
        }
        
        public static string MENU_LIZENZ_VERWALTUNG {
            get {
                return ResourceManager.GetString("MENU_LIZENZ_VERWALTUNG", resourceCulture);
            }
        }
        
        public static string MENU_PC_BEARBEITEN {
            get {
                return ResourceManager.GetString("MENU_PC_BEARBEITEN", resourceCulture);
            }
        }
        
        public static string MENU_PHOTOVOLTAIK {
            get {
                return ResourceManager.GetString("MENU_PHOTOVOLTAIK", resourceCulture);
            }
        }
        
        public static string MENU_PROFILE_LASTGAENGE {
            get {
                return ResourceManager.GetString("MENU_PROFILE_LASTGAENGE", resourceCulture);
            }
        }
        
        public static string MENU_PROJEKTE {
            get {
                return ResourceManager.GetString("MENU_PROJEKTE", resourceCulture);
            }
        }
        
        public static string MENU_PROJEKT_BEARBEITEN {
            get {
                return ResourceManager.GetString("MENU_PROJEKT_BEARBEITEN", resourceCulture);
            }
        }
        
        public static string MENU_PROJEKT_LOESCHEN {
            get {
                return ResourceManager.GetString("MENU_PROJEKT_LOESCHEN", resourceCulture);
            }
        }
        
        public static string MENU_PROJEKT_NEU {
            get {
                return ResourceManager.GetString("MENU_PROJEKT_NEU", resourceCulture);
            }
        }
        
        public static string MENU_PROJEKT_OEFFNEN {
            get {
                return ResourceManager.GetString("MENU_PROJEKT_OEFFNEN", resourceCulture);
            }
        }
        
        public static string MENU_PROZESSWAERME {
            get {
                return ResourceManager.GetString("MENU_PROZESSWAERME", resourceCulture);
            }
        }
        
        public static string MENU_PUFFER_SP {
            get {
                return ResourceManager.GetString("MENU_PUFFER_SP", resourceCulture);
            }
        }
        
        public static string MENU_PUFFER_SP_VDI3805 {
            get {
                return ResourceManager.GetString("MENU_PUFFER_SP_VDI3805", resourceCulture);
            }
        }
        
        public static string MENU_PV {
            get {
                return ResourceManager.GetString("MENU_PV", resourceCulture);
            }
        }
        
        public static string MENU_PV_GANGLINIE {
            get {
                return ResourceManager.GetString("MENU_PV_GANGLINIE", resourceCulture);
            }
        }
        
        public static string MENU_PV_IMPORT_CEC {
            get {
                return ResourceManager.GetString("MENU_PV_IMPORT_CEC", resourceCulture);
            }
        }
        
        public static string MENU_PV_MODULE {
            get {
                return ResourceManager.GetString("MENU_PV_MODULE", resourceCulture);
            }
        }
        
        public static string MENU_SIMULATION {
            get {
                return ResourceManager.GetString("MENU_SIMULATION", resourceCulture);
            }
        }
        
        public static string MENU_SOLARKOLLEKTOREN {
            get {
                return ResourceManager.GetString("MENU_SOLARKOLLEKTOREN", resourceCulture);
            }
        }
        
        public static string MENU_SOL_THERM_GANGLINIE {
            get {
                return ResourceManager.GetString("MENU_SOL_THERM_GANGLINIE", resourceCulture);
            }
        }
        
        public static string MENU_SONNENEINTRAGSANTEILE {
            get {
                return ResourceManager.GetString("MENU_SONNENEINTRAGSANTEILE", resourceCulture);
            }
        }
        
        public static string MENU_SONNENSCHUTZVORRICHTUNGEN {
            get {
                return ResourceManager.GetString("MENU_SONNENSCHUTZVORRICHTUNGEN", resourceCulture);
            }
        }
        
        public static string MENU_SPRACHE {
            get {
                return ResourceManager.GetString("MENU_SPRACHE", resourceCulture);
            }
        }
        
        public static string MENU_SP_IMPORT {
            get {
                return ResourceManager.GetString("MENU_SP_IMPORT", resourceCulture);
            }
        }
        
        public static string MENU_STROMGANGLINIE {
            get {
                return ResourceManager.GetString("MENU_STROMGANGLINIE", resourceCulture);
            }
        }
        
        public static string MENU_STROMSPEICHER {
            get {
                return ResourceManager.GetString("MENU_STROMSPEICHER", resourceCulture);
            }
        }
        
        public static string MENU_STROMVERBRAUCHER {
            get {
                return ResourceManager.GetString("MENU_STROMVERBRAUCHER", resourceCulture);
            }
        }
        
        public static string MENU_STROM_BEDARFUND_SP {
            get {
                return ResourceManager.GetString("MENU_STROM_BEDARFUND_SP", resourceCulture);
            }
        }
        
        public static string MENU_ST_BEARBEITEN {
            get {
                return ResourceManager.GetString("MENU_ST_BEARBEITEN", resourceCulture);
            }
        }
        
        public static string MENU_ST_IMPORT {
            get {
                return ResourceManager.GetString("MENU_ST_IMPORT", resourceCulture);
            }
        }
        
        public static string MENU_VARIANTEN_BERICHT {
            get {
                return ResourceManager.GetString("MENU_VARIANTEN_BERICHT", resourceCulture);
            }
        }
        
        public static string MENU_VARIANTE_SPEICHERN {
            get {
                return ResourceManager.GetString("MENU_VARIANTE_SPEICHERN", resourceCulture);
            }
        }
        
        public static string MENU_VDI3805 {
            get {
                return ResourceManager.GetString("MENU_VDI3805", resourceCulture);
            }
        }
        
        public static string MENU_VDI3805_KAELTE {
            get {
                return ResourceManager.GetString("MENU_VDI3805_KAELTE", resourceCulture);
            }
        }
        
        public static string MENU_VERSION {
            get {
                return ResourceManager.GetString("MENU_VERSION", resourceCulture);
            }
        }
        
        public static string MENU_WAERMEBEDARF_EXTERN {
            get {
                return ResourceManager.GetString("MENU_WAERMEBEDARF_EXTERN", resourceCulture);
            }
        }
        
        public static string MENU_WBUND_HEIZUNG {
            get {
                return ResourceManager.GetString("MENU_WBUND_HEIZUNG", resourceCulture);
            }
        }
        
        public static string MENU_WECHSELRICHTER {
            get {
                return ResourceManager.GetString("MENU_WECHSELRICHTER", resourceCulture);
            }
        }
        
        public static string MENU_WP {
            get {
                return ResourceManager.GetString("MENU_WP", resourceCulture);
            }
        }
        
        public static string MENU_WR_IMPORT_CEC {
            get {
                return ResourceManager.GetString("MENU_WR_IMPORT_CEC", resourceCulture);
            }
        }
        
        public static string MENU_ZULETZT_GEOEFFNET {
            get {
                return ResourceManager.GetString("MENU_ZULETZT_GEOEFFNET", resourceCulture);
            }
        }
        
        public static string MODK_GRUPPE_PV {
            get {
                return ResourceManager.GetString("MODK_GRUPPE_PV", resourceCulture);
            }
        }
        
        public static string MODK_GRUPPE_SPEICHER {
            get {
                return ResourceManager.GetString("MODK_GRUPPE_SPEICHER", resourceCulture);
            }
        }
        
        public static string MODK_HERL_KOSTENSATZ {
            get {
                return ResourceManager.GetString("MODK_HERL_KOSTENSATZ", resourceCulture);
            }
        }
        
        public static string MODK_LBL_BESCHREIBUNG {
            get {
                return ResourceManager.GetString("MODK_LBL_BESCHREIBUNG", resourceCulture);
            }
        }
        
        public static string MODK_LBL_BEZEICHNER {
            get {
                return ResourceManager.GetString("MODK_LBL_BEZEICHNER", resourceCulture);
            }
        }
        
        public static string MODK_LBL_BEZEICHNER_PV {
            get {
                return ResourceManager.GetString("MODK_LBL_BEZEICHNER_PV", resourceCulture);
            }
        }
        
        public static string MODK_LBL_BREITE {
            get {
                return ResourceManager.GetString("MODK_LBL_BREITE", resourceCulture);
            }
        }
        
        public static string MODK_LBL_DEGRADATION {
            get {
                return ResourceManager.GetString("MODK_LBL_DEGRADATION", resourceCulture);
            }
        }
        
        public static string MODK_LBL_FIRMA {
            get {
                return ResourceManager.GetString("MODK_LBL_FIRMA", resourceCulture);
            }
        }
        
        public static string MODK_LBL_IKURZSCHLUSS {
            get {
                return ResourceManager.GetString("MODK_LBL_IKURZSCHLUSS", resourceCulture);
            }
        }
        
        public static string MODK_LBL_IMPP {
            get {
                return ResourceManager.GetString("MODK_LBL_IMPP", resourceCulture);
            }
        }
        
        public static string MODK_LBL_KOSTENSATZ {
            get {
                return ResourceManager.GetString("MODK_LBL_KOSTENSATZ", resourceCulture);
            }
        }
        
        public static string MODK_LBL_LADEZUSTAND {
            get {
                return ResourceManager.GetString("MODK_LBL_LADEZUSTAND", resourceCulture);
            }
        }
        
        public static string MODK_LBL_LAENGE {
            get {
                return ResourceManager.GetString("MODK_LBL_LAENGE", resourceCulture);
            }
        }
        
        public static string MODK_LBL_LEISTUNG {
            get {
                return ResourceManager.GetString("MODK_LBL_LEISTUNG", resourceCulture);
            }
        }
        
        public static string MODK_LBL_PMAX {
            get {
                return ResourceManager.GetString("MODK_LBL_PMAX", resourceCulture);
            }
        }
        
        public static string MODK_LBL_TEMPKOEFF {
            get {
                return ResourceManager.GetString("MODK_LBL_TEMPKOEFF", resourceCulture);
            }
        }
        
        public static string MODK_LBL_TYP {
            get {
                return ResourceManager.GetString("MODK_LBL_TYP", resourceCulture);
            }
        }
        
        public static string MODK_LBL_ULEERLAUF {
            get {
                return ResourceManager.GetString("MODK_LBL_ULEERLAUF", resourceCulture);
            }
        }
        
        public static string MODK_LBL_UMPP {
            get {
                return ResourceManager.GetString("MODK_LBL_UMPP", resourceCulture);
            }
        }
        
        public static string MODK_LBL_WIRKUNGSGRAD {
            get {
                return ResourceManager.GetString("MODK_LBL_WIRKUNGSGRAD", resourceCulture);
            }
        }
        
        public static string MODK_LISTE_PV {
            get {
                return ResourceManager.GetString("MODK_LISTE_PV", resourceCulture);
            }
        }
        
        public static string MODK_LISTE_STROMSPEICHER {
            get {
                return ResourceManager.GetString("MODK_LISTE_STROMSPEICHER", resourceCulture);
            }
        }
        
        public static string MODK_MSG_AUSWAHL_MODUL {
            get {
                return ResourceManager.GetString("MODK_MSG_AUSWAHL_MODUL", resourceCulture);
            }
        }
        
        public static string MODK_MSG_AUSWAHL_SPEICHER {
            get {
                return ResourceManager.GetString("MODK_MSG_AUSWAHL_SPEICHER", resourceCulture);
            }
        }
        
        public static string MODK_MSG_FELD_LEER {
            get {
                return ResourceManager.GetString("MODK_MSG_FELD_LEER", resourceCulture);
            }
        }
        
        public static string MODK_MSG_SCHUTZ {
            get {
                return ResourceManager.GetString("MODK_MSG_SCHUTZ", resourceCulture);
            }
        }
        
        public static string MODK_MSG_SCHUTZ_LOESCHEN {
            get {
                return ResourceManager.GetString("MODK_MSG_SCHUTZ_LOESCHEN", resourceCulture);
            }
        }
        
        public static string MODK_MSG_TYP_FEHLT {
            get {
                return ResourceManager.GetString("MODK_MSG_TYP_FEHLT", resourceCulture);
            }
        }
        
        public static string MODK_TITEL_PV {
            get {
                return ResourceManager.GetString("MODK_TITEL_PV", resourceCulture);
            }
        }
        
        public static string MODK_TITEL_SCHREIBGESCHUETZT {
            get {
                return ResourceManager.GetString("MODK_TITEL_SCHREIBGESCHUETZT", resourceCulture);
            }
        }
        
        public static string MODK_TITEL_STROMSPEICHER {
            get {
                return ResourceManager.GetString("MODK_TITEL_STROMSPEICHER", resourceCulture);
            }
        }
        
        public static string MPB_AMPEL_GELB {
            get {
                return ResourceManager.GetString("MPB_AMPEL_GELB", resourceCulture);
            }
        }
        
        public static string MPB_AMPEL_GRUEN {
            get {
                return ResourceManager.GetString("MPB_AMPEL_GRUEN", resourceCulture);
            }
        }
        
        public static string MPB_AMPEL_ROT {
            get {
                return ResourceManager.GetString("MPB_AMPEL_ROT", resourceCulture);
            }
        }
        
        public static string MPB_BTN_ALLE {
            get {
                return ResourceManager.GetString("MPB_BTN_ALLE", resourceCulture);
            }
        }
        
        public static string MPB_BTN_ALLE_HINWEIS {
            get {
                return ResourceManager.GetString("MPB_BTN_ALLE_HINWEIS", resourceCulture);
            }
        }
        
        public static string MPB_BTN_ANSICHT {
            get {
                return ResourceManager.GetString("MPB_BTN_ANSICHT", resourceCulture);
            }
        }
        
        public static string MPB_BTN_ANSICHT_HINWEIS {
            get {
                return ResourceManager.GetString("MPB_BTN_ANSICHT_HINWEIS", resourceCulture);
            }
        }
        
        public static string MPB_BTN_BEARBEITEN {
            get {
                return ResourceManager.GetString("MPB_BTN_BEARBEITEN", resourceCulture);
            }
        }
        
        public static string MPB_BTN_BEARBEITEN_HINWEIS {
            get {
                return ResourceManager.GetString("MPB_BTN_BEARBEITEN_HINWEIS", resourceCulture);
            }
        }
        
        public static string MPB_BTN_BEFUNDE_HINWEIS {
            get {
                return ResourceManager.GetString("MPB_BTN_BEFUNDE_HINWEIS", resourceCulture);
            }
        }
        
        public static string MPB_BTN_FEHLBT {
            get {
                return ResourceManager.GetString("MPB_BTN_FEHLBT", resourceCulture);
            }
        }
        
        public static string MPB_BTN_FEHLBT_HINWEIS {
            get {
                return ResourceManager.GetString("MPB_BTN_FEHLBT_HINWEIS", resourceCulture);
            }
        }
        
        public static string MPB_BTN_KLIMA {
            get {
                return ResourceManager.GetString("MPB_BTN_KLIMA", resourceCulture);
            }
        }
        
        public static string MPB_BTN_KLIMA_HINWEIS {
            get {
                return ResourceManager.GetString("MPB_BTN_KLIMA_HINWEIS", resourceCulture);
            }
        }
        
        public static string MPB_BTN_KOPF {
            get {
                return ResourceManager.GetString("MPB_BTN_KOPF", resourceCulture);
            }
        }
        
        public static string MPB_BTN_KOPF_HINWEIS {
            get {
                return ResourceManager.GetString("MPB_BTN_KOPF_HINWEIS", resourceCulture);
            }
        }
        
        public static string MPB_BTN_NORD {
            get {
                return ResourceManager.GetString("MPB_BTN_NORD", resourceCulture);
            }
        }
        
        public static string MPB_BTN_NORD_HINWEIS {
            get {
                return ResourceManager.GetString("MPB_BTN_NORD_HINWEIS", resourceCulture);
            }
        }
        
        public static string MPB_BTN_SCHNELL {
            get {
                return ResourceManager.GetString("MPB_BTN_SCHNELL", resourceCulture);
            }
        }
        
        public static string MPB_BTN_SCHNELL_HINWEIS {
            get {
                return ResourceManager.GetString("MPB_BTN_SCHNELL_HINWEIS", resourceCulture);
            }
        }
        
        public static string MPB_BTN_SIMULATION {
            get {
                return ResourceManager.GetString("MPB_BTN_SIMULATION", resourceCulture);
            }
        }
        
        public static string MPB_BTN_SIMULATION_HINWEIS {
            get {
                return ResourceManager.GetString("MPB_BTN_SIMULATION_HINWEIS", resourceCulture);
            }
        }
        
        public static string MPB_BTN_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("MPB_BTN_UEBERNEHMEN", resourceCulture);
            }
        }
        
        public static string MPB_BTN_UEBERNEHMEN_HINWEIS {
            get {
                return ResourceManager.GetString("MPB_BTN_UEBERNEHMEN_HINWEIS", resourceCulture);
            }
        }
        
        public static string MPB_BTN_ZURUECKNEHMEN {
            get {
                return ResourceManager.GetString("MPB_BTN_ZURUECKNEHMEN", resourceCulture);
            }
        }
        
        public static string MPB_BTN_ZURUECKNEHMEN_HINWEIS {
            get {
                return ResourceManager.GetString("MPB_BTN_ZURUECKNEHMEN_HINWEIS", resourceCulture);
            }
        }
        
        public static string MPB_HILFE_KURZ {
            get {
                return ResourceManager.GetString("MPB_HILFE_KURZ", resourceCulture);
            }
        }
        
        public static string MPB_HINWEIS_KLIMA {
            get {
                return ResourceManager.GetString("MPB_HINWEIS_KLIMA", resourceCulture);
            }
        }
        
        public static string MPB_HINWEIS_NORD {
            get {
                return ResourceManager.GetString("MPB_HINWEIS_NORD", resourceCulture);
            }
        }
        
        public static string MPB_KLIMA_GESPEICHERT {
            get {
                return ResourceManager.GetString("MPB_KLIMA_GESPEICHERT", resourceCulture);
            }
        }
        
        public static string MPB_KLIMA_LABEL {
            get {
                return ResourceManager.GetString("MPB_KLIMA_LABEL", resourceCulture);
            }
        }
        
        public static string MPB_KLIMA_TEXT {
            get {
                return ResourceManager.GetString("MPB_KLIMA_TEXT", resourceCulture);
            }
        }
        
        public static string MPB_KLIMA_TITEL {
            get {
                return ResourceManager.GetString("MPB_KLIMA_TITEL", resourceCulture);
            }
        }
        
        public static string MPB_LEISTE_GRUPPE_HINWEIS {
            get {
                return ResourceManager.GetString("MPB_LEISTE_GRUPPE_HINWEIS", resourceCulture);
            }
        }
        
        public static string MPB_LEISTE_TITEL {
            get {
                return ResourceManager.GetString("MPB_LEISTE_TITEL", resourceCulture);
            }
        }
        
        public static string MPB_MSG_NICHT_GELESEN {
            get {
                return ResourceManager.GetString("MPB_MSG_NICHT_GELESEN", resourceCulture);
            }
        }
        
        public static string MPB_MSG_NORD_BESTAETIGT {
            get {
                return ResourceManager.GetString("MPB_MSG_NORD_BESTAETIGT", resourceCulture);
            }
        }
        
        public static string MPB_MSG_UEBERNOMMEN {
            get {
                return ResourceManager.GetString("MPB_MSG_UEBERNOMMEN", resourceCulture);
            }
        }
        
        public static string MPB_SPERRE_ANSICHT {
            get {
                return ResourceManager.GetString("MPB_SPERRE_ANSICHT", resourceCulture);
            }
        }
        
        public static string MPB_SPERRE_KEIN_VORSCHLAG {
            get {
                return ResourceManager.GetString("MPB_SPERRE_KEIN_VORSCHLAG", resourceCulture);
            }
        }
        
        public static string MPB_SPERRE_LEER {
            get {
                return ResourceManager.GetString("MPB_SPERRE_LEER", resourceCulture);
            }
        }
        
        public static string MPB_SPERRE_OHNE_KOPIE {
            get {
                return ResourceManager.GetString("MPB_SPERRE_OHNE_KOPIE", resourceCulture);
            }
        }
        
        public static string MPB_TITEL {
            get {
                return ResourceManager.GetString("MPB_TITEL", resourceCulture);
            }
        }
        
        public static string MPB_ZAEHLUNG {
            get {
                return ResourceManager.GetString("MPB_ZAEHLUNG", resourceCulture);
            }
        }
        
        public static string MP_BAUTEIL_ERGAENZT {
            get {
                return ResourceManager.GetString("MP_BAUTEIL_ERGAENZT", resourceCulture);
            }
        }
        
        public static string MP_BEFUND_AUFBAU_UNGEEIGNET {
            get {
                return ResourceManager.GetString("MP_BEFUND_AUFBAU_UNGEEIGNET", resourceCulture);
            }
        }
        
        public static string MP_BEFUND_AZIMUT_FEHLT {
            get {
                return ResourceManager.GetString("MP_BEFUND_AZIMUT_FEHLT", resourceCulture);
            }
        }
        
        public static string MP_BEFUND_BAUTEILART_UNBEKANNT {
            get {
                return ResourceManager.GetString("MP_BEFUND_BAUTEILART_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string MP_BEFUND_DIN_OHNE_KATALOGTREFFER {
            get {
                return ResourceManager.GetString("MP_BEFUND_DIN_OHNE_KATALOGTREFFER", resourceCulture);
            }
        }
        
        public static string MP_BEFUND_EINZONE_BAUWEISE_FEHLT {
            get {
                return ResourceManager.GetString("MP_BEFUND_EINZONE_BAUWEISE_FEHLT", resourceCulture);
            }
        }
        
        public static string MP_BEFUND_EINZONE_FLAECHE_FEHLT {
            get {
                return ResourceManager.GetString("MP_BEFUND_EINZONE_FLAECHE_FEHLT", resourceCulture);
            }
        }
        
        public static string MP_BEFUND_EINZONE_U_FEHLT {
            get {
                return ResourceManager.GetString("MP_BEFUND_EINZONE_U_FEHLT", resourceCulture);
            }
        }
        
        public static string MP_BEFUND_FEIERTAGSLAND_FEHLT {
            get {
                return ResourceManager.GetString("MP_BEFUND_FEIERTAGSLAND_FEHLT", resourceCulture);
            }
        }
        
        public static string MP_BEFUND_FERIEN_FEHLEN {
            get {
                return ResourceManager.GetString("MP_BEFUND_FERIEN_FEHLEN", resourceCulture);
            }
        }
        
        public static string MP_BEFUND_FLAECHE_FEHLT {
            get {
                return ResourceManager.GetString("MP_BEFUND_FLAECHE_FEHLT", resourceCulture);
            }
        }
        
        public static string MP_BEFUND_HEIZKALENDER_GEERBT {
            get {
                return ResourceManager.GetString("MP_BEFUND_HEIZKALENDER_GEERBT", resourceCulture);
            }
        }
        
        public static string MP_BEFUND_HEIZPERIODE_FEHLT {
            get {
                return ResourceManager.GetString("MP_BEFUND_HEIZPERIODE_FEHLT", resourceCulture);
            }
        }
        
        public static string MP_BEFUND_HUELLE_GESPIEGELT {
            get {
                return ResourceManager.GetString("MP_BEFUND_HUELLE_GESPIEGELT", resourceCulture);
            }
        }
        
        public static string MP_BEFUND_HUELLE_OBEN_FEHLT {
            get {
                return ResourceManager.GetString("MP_BEFUND_HUELLE_OBEN_FEHLT", resourceCulture);
            }
        }
        
        public static string MP_BEFUND_HUELLE_OFFEN {
            get {
                return ResourceManager.GetString("MP_BEFUND_HUELLE_OFFEN", resourceCulture);
            }
        }
        
        public static string MP_BEFUND_HUELLE_OHNE_AUSSENWAND {
            get {
                return ResourceManager.GetString("MP_BEFUND_HUELLE_OHNE_AUSSENWAND", resourceCulture);
            }
        }
        
        public static string MP_BEFUND_HUELLE_OHNE_BODEN {
            get {
                return ResourceManager.GetString("MP_BEFUND_HUELLE_OHNE_BODEN", resourceCulture);
            }
        }
        
        public static string MP_BEFUND_HUELLE_OHNE_DACH {
            get {
                return ResourceManager.GetString("MP_BEFUND_HUELLE_OHNE_DACH", resourceCulture);
            }
        }
        
        public static string MP_BEFUND_HUELLE_UNTEN_FEHLT {
            get {
                return ResourceManager.GetString("MP_BEFUND_HUELLE_UNTEN_FEHLT", resourceCulture);
            }
        }
        
        public static string MP_BEFUND_KAPAZITAET_FEHLT {
            get {
                return ResourceManager.GetString("MP_BEFUND_KAPAZITAET_FEHLT", resourceCulture);
            }
        }
        
        public static string MP_BEFUND_KLIMAREGION_FEHLT {
            get {
                return ResourceManager.GetString("MP_BEFUND_KLIMAREGION_FEHLT", resourceCulture);
            }
        }
        
        public static string MP_BEFUND_KUEHLKALENDER_FEHLT {
            get {
                return ResourceManager.GetString("MP_BEFUND_KUEHLKALENDER_FEHLT", resourceCulture);
            }
        }
        
        public static string MP_BEFUND_LUEFTUNG_GEERBT {
            get {
                return ResourceManager.GetString("MP_BEFUND_LUEFTUNG_GEERBT", resourceCulture);
            }
        }
        
        public static string MP_BEFUND_LUEFTUNG_OHNE_RUECKGEWINNUNG {
            get {
                return ResourceManager.GetString("MP_BEFUND_LUEFTUNG_OHNE_RUECKGEWINNUNG", resourceCulture);
            }
        }
        
        public static string MP_BEFUND_MINDESTWAERMESCHUTZ {
            get {
                return ResourceManager.GetString("MP_BEFUND_MINDESTWAERMESCHUTZ", resourceCulture);
            }
        }
        
        public static string MP_BEFUND_NORDRICHTUNG_ANGENOMMEN {
            get {
                return ResourceManager.GetString("MP_BEFUND_NORDRICHTUNG_ANGENOMMEN", resourceCulture);
            }
        }
        
        public static string MP_BEFUND_NUR_U_WERT {
            get {
                return ResourceManager.GetString("MP_BEFUND_NUR_U_WERT", resourceCulture);
            }
        }
        
        public static string MP_BEFUND_OHNE_U_OHNE_AUFBAU {
            get {
                return ResourceManager.GetString("MP_BEFUND_OHNE_U_OHNE_AUFBAU", resourceCulture);
            }
        }
        
        public static string MP_BEFUND_PFLICHTGROESSE_FEHLT {
            get {
                return ResourceManager.GetString("MP_BEFUND_PFLICHTGROESSE_FEHLT", resourceCulture);
            }
        }
        
        public static string MP_BEFUND_PROFIL_AUS_REGEL {
            get {
                return ResourceManager.GetString("MP_BEFUND_PROFIL_AUS_REGEL", resourceCulture);
            }
        }
        
        public static string MP_BEFUND_RANDBEDINGUNG_FEHLT {
            get {
                return ResourceManager.GetString("MP_BEFUND_RANDBEDINGUNG_FEHLT", resourceCulture);
            }
        }
        
        public static string MP_BEFUND_RECHENWEG_ABGELEHNT {
            get {
                return ResourceManager.GetString("MP_BEFUND_RECHENWEG_ABGELEHNT", resourceCulture);
            }
        }
        
        public static string MP_BEFUND_SCHICHT_OHNE_STOFFWERT {
            get {
                return ResourceManager.GetString("MP_BEFUND_SCHICHT_OHNE_STOFFWERT", resourceCulture);
            }
        }
        
        public static string MP_BEFUND_SONNENEINTRAG_UEBERSCHRITTEN {
            get {
                return ResourceManager.GetString("MP_BEFUND_SONNENEINTRAG_UEBERSCHRITTEN", resourceCulture);
            }
        }
        
        public static string MP_BEFUND_SONNENSCHUTZ_OHNE_WIRKUNG {
            get {
                return ResourceManager.GetString("MP_BEFUND_SONNENSCHUTZ_OHNE_WIRKUNG", resourceCulture);
            }
        }
        
        public static string MP_BEFUND_SONNENSCHUTZ_WOCHENENDE_WOHN {
            get {
                return ResourceManager.GetString("MP_BEFUND_SONNENSCHUTZ_WOCHENENDE_WOHN", resourceCulture);
            }
        }
        
        public static string MP_BEFUND_TEMPERATURFAKTOR_AUS_TABELLE {
            get {
                return ResourceManager.GetString("MP_BEFUND_TEMPERATURFAKTOR_AUS_TABELLE", resourceCulture);
            }
        }
        
        public static string MP_BEFUND_TEMPERATURFAKTOR_OHNE_WIRKUNG {
            get {
                return ResourceManager.GetString("MP_BEFUND_TEMPERATURFAKTOR_OHNE_WIRKUNG", resourceCulture);
            }
        }
        
        public static string MP_BEFUND_TYPNAME_WIDERSPRUCH {
            get {
                return ResourceManager.GetString("MP_BEFUND_TYPNAME_WIDERSPRUCH", resourceCulture);
            }
        }
        
        public static string MP_BEFUND_UNBEHEIZT_ART_OHNE_WIRKUNG {
            get {
                return ResourceManager.GetString("MP_BEFUND_UNBEHEIZT_ART_OHNE_WIRKUNG", resourceCulture);
            }
        }
        
        public static string MP_BEFUND_UNBEHEIZT_MIT_HEIZKALENDER {
            get {
                return ResourceManager.GetString("MP_BEFUND_UNBEHEIZT_MIT_HEIZKALENDER", resourceCulture);
            }
        }
        
        public static string MP_BEFUND_U_GEGEN_AUFBAU {
            get {
                return ResourceManager.GetString("MP_BEFUND_U_GEGEN_AUFBAU", resourceCulture);
            }
        }
        
        public static string MP_BEFUND_U_GEGEN_KLASSE {
            get {
                return ResourceManager.GetString("MP_BEFUND_U_GEGEN_KLASSE", resourceCulture);
            }
        }
        
        public static string MP_BEFUND_U_GEGEN_KLASSE_ZONEN {
            get {
                return ResourceManager.GetString("MP_BEFUND_U_GEGEN_KLASSE_ZONEN", resourceCulture);
            }
        }
    }
}
