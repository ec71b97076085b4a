#pragma warning disable 1591

namespace WindowsFormsApplication1.MyResource {
    
    
    /// <summary>
    ///  Strongly-typed and parameterized string resources.
    /// </summary>
    public partial class Resource {

        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KALENDER_ARBEITSTAGE {
            get {
                return ResourceManager.GetString("ZPG_KALENDER_ARBEITSTAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KALENDER_AUSLASTUNGSGANG {
            get {
                return ResourceManager.GetString("ZPG_KALENDER_AUSLASTUNGSGANG", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KALENDER_BETRIEB {
            get {
                return ResourceManager.GetString("ZPG_KALENDER_BETRIEB", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KALENDER_GEBAEUDE {
            get {
                return ResourceManager.GetString("ZPG_KALENDER_GEBAEUDE", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KALENDER_NUTZUNGSART {
            get {
                return ResourceManager.GetString("ZPG_KALENDER_NUTZUNGSART", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KALENDER_SCHULFERIEN {
            get {
                return ResourceManager.GetString("ZPG_KALENDER_SCHULFERIEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KALENDER_WOHNEN {
            get {
                return ResourceManager.GetString("ZPG_KALENDER_WOHNEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KAL_ABGEBROCHEN {
            get {
                return ResourceManager.GetString("ZPG_KAL_ABGEBROCHEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KAL_AUS_GEBAEUDE {
            get {
                return ResourceManager.GetString("ZPG_KAL_AUS_GEBAEUDE", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KAL_BUNDESEINHEITLICH {
            get {
                return ResourceManager.GetString("ZPG_KAL_BUNDESEINHEITLICH", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KAL_FEIERTAGE {
            get {
                return ResourceManager.GetString("ZPG_KAL_FEIERTAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KAL_FERIEN {
            get {
                return ResourceManager.GetString("ZPG_KAL_FERIEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KAL_FERIENQUELLE_EIGENE {
            get {
                return ResourceManager.GetString("ZPG_KAL_FERIENQUELLE_EIGENE", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KAL_FERIENQUELLE_GEBAEUDE {
            get {
                return ResourceManager.GetString("ZPG_KAL_FERIENQUELLE_GEBAEUDE", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KAL_FERIENQUELLE_KEINE {
            get {
                return ResourceManager.GetString("ZPG_KAL_FERIENQUELLE_KEINE", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KAL_FERIENTEXT {
            get {
                return ResourceManager.GetString("ZPG_KAL_FERIENTEXT", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KAL_FERIEN_EIGENER_KALENDER {
            get {
                return ResourceManager.GetString("ZPG_KAL_FERIEN_EIGENER_KALENDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KAL_FERIEN_ZONE_VOR {
            get {
                return ResourceManager.GetString("ZPG_KAL_FERIEN_ZONE_VOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KAL_KEINE_FERIEN {
            get {
                return ResourceManager.GetString("ZPG_KAL_KEINE_FERIEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KAL_LAEUFT {
            get {
                return ResourceManager.GetString("ZPG_KAL_LAEUFT", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KAL_LBL_VERTEILUNG {
            get {
                return ResourceManager.GetString("ZPG_KAL_LBL_VERTEILUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KAL_QUELLE {
            get {
                return ResourceManager.GetString("ZPG_KAL_QUELLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KAL_SUM_BUNDESEINHEITLICH {
            get {
                return ResourceManager.GetString("ZPG_KAL_SUM_BUNDESEINHEITLICH", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KAL_SUM_EIGENE {
            get {
                return ResourceManager.GetString("ZPG_KAL_SUM_EIGENE", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KAL_SUM_EIGENE_EINS {
            get {
                return ResourceManager.GetString("ZPG_KAL_SUM_EIGENE_EINS", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KAL_SUM_FEIERTAGE {
            get {
                return ResourceManager.GetString("ZPG_KAL_SUM_FEIERTAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KAL_SUM_FERIEN {
            get {
                return ResourceManager.GetString("ZPG_KAL_SUM_FERIEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KAL_SUM_FERIENTAGE {
            get {
                return ResourceManager.GetString("ZPG_KAL_SUM_FERIENTAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KAL_SUM_FERIEN_ABWESENHEIT {
            get {
                return ResourceManager.GetString("ZPG_KAL_SUM_FERIEN_ABWESENHEIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KAL_SUM_FERIEN_EINS {
            get {
                return ResourceManager.GetString("ZPG_KAL_SUM_FERIEN_EINS", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KAL_SUM_FERIEN_FAKTOR {
            get {
                return ResourceManager.GetString("ZPG_KAL_SUM_FERIEN_FAKTOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KAL_SUM_GEBAEUDE {
            get {
                return ResourceManager.GetString("ZPG_KAL_SUM_GEBAEUDE", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KAL_SUM_KEINE {
            get {
                return ResourceManager.GetString("ZPG_KAL_SUM_KEINE", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KAL_SUM_KEINE_EIGENEN {
            get {
                return ResourceManager.GetString("ZPG_KAL_SUM_KEINE_EIGENEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KAL_SUM_NUTZUNGSART {
            get {
                return ResourceManager.GetString("ZPG_KAL_SUM_NUTZUNGSART", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KAL_SUM_TAGTYPEN {
            get {
                return ResourceManager.GetString("ZPG_KAL_SUM_TAGTYPEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KAL_VERTEILUNG_SATZ {
            get {
                return ResourceManager.GetString("ZPG_KAL_VERTEILUNG_SATZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KAL_VERTEILUNG_TEIL {
            get {
                return ResourceManager.GetString("ZPG_KAL_VERTEILUNG_TEIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KAL_VERT_FERIENTAGE {
            get {
                return ResourceManager.GetString("ZPG_KAL_VERT_FERIENTAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KAL_VERT_SAMSTAGE {
            get {
                return ResourceManager.GetString("ZPG_KAL_VERT_SAMSTAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KAL_VERT_SONNTAGE {
            get {
                return ResourceManager.GetString("ZPG_KAL_VERT_SONNTAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KAL_VERT_WERKTAGE {
            get {
                return ResourceManager.GetString("ZPG_KAL_VERT_WERKTAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KAL_WOCHENENDE {
            get {
                return ResourceManager.GetString("ZPG_KAL_WOCHENENDE", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KARTE_MESSWERT {
            get {
                return ResourceManager.GetString("ZPG_KARTE_MESSWERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KARTE_NUTZUNG {
            get {
                return ResourceManager.GetString("ZPG_KARTE_NUTZUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KATALOG_BLATT_HINWEIS {
            get {
                return ResourceManager.GetString("ZPG_KATALOG_BLATT_HINWEIS", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KATEG_BTN_ENTFERNEN {
            get {
                return ResourceManager.GetString("ZPG_KATEG_BTN_ENTFERNEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KATEG_BTN_HOCH {
            get {
                return ResourceManager.GetString("ZPG_KATEG_BTN_HOCH", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KATEG_BTN_NEU {
            get {
                return ResourceManager.GetString("ZPG_KATEG_BTN_NEU", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KATEG_BTN_RUNTER {
            get {
                return ResourceManager.GetString("ZPG_KATEG_BTN_RUNTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KATEG_BTN_VORGABE {
            get {
                return ResourceManager.GetString("ZPG_KATEG_BTN_VORGABE", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KATEG_GRUND_BENUTZT_GESPERRT {
            get {
                return ResourceManager.GetString("ZPG_KATEG_GRUND_BENUTZT_GESPERRT", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KATEG_GRUND_ENTWURF_UNVOLLSTAENDIG {
            get {
                return ResourceManager.GetString("ZPG_KATEG_GRUND_ENTWURF_UNVOLLSTAENDIG", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KATEG_GRUND_FEHLGESCHLAGEN {
            get {
                return ResourceManager.GetString("ZPG_KATEG_GRUND_FEHLGESCHLAGEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KATEG_GRUND_LETZTE {
            get {
                return ResourceManager.GetString("ZPG_KATEG_GRUND_LETZTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KATEG_GRUND_NAME_BELEGT {
            get {
                return ResourceManager.GetString("ZPG_KATEG_GRUND_NAME_BELEGT", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KATEG_GRUND_NICHT_GEFUNDEN {
            get {
                return ResourceManager.GetString("ZPG_KATEG_GRUND_NICHT_GEFUNDEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KATEG_GRUND_OHNE_VORGABE {
            get {
                return ResourceManager.GetString("ZPG_KATEG_GRUND_OHNE_VORGABE", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KATEG_GRUND_RAND {
            get {
                return ResourceManager.GetString("ZPG_KATEG_GRUND_RAND", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KATEG_GRUND_RASTER_UNGUELTIG {
            get {
                return ResourceManager.GetString("ZPG_KATEG_GRUND_RASTER_UNGUELTIG", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KATEG_GRUND_READ_ONLY_GESPERRT {
            get {
                return ResourceManager.GetString("ZPG_KATEG_GRUND_READ_ONLY_GESPERRT", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KATEG_GRUND_TABELLEN_FEHLEN {
            get {
                return ResourceManager.GetString("ZPG_KATEG_GRUND_TABELLEN_FEHLEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KATEG_GRUND_TAGESGANGSATZ_FEHLT {
            get {
                return ResourceManager.GetString("ZPG_KATEG_GRUND_TAGESGANGSATZ_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KATEG_HINW_REGELN {
            get {
                return ResourceManager.GetString("ZPG_KATEG_HINW_REGELN", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KATEG_HINW_VORGABE {
            get {
                return ResourceManager.GetString("ZPG_KATEG_HINW_VORGABE", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KATEG_KAPPUNG_KEINE {
            get {
                return ResourceManager.GetString("ZPG_KATEG_KAPPUNG_KEINE", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KATEG_KONTEXT {
            get {
                return ResourceManager.GetString("ZPG_KATEG_KONTEXT", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KATEG_LEER {
            get {
                return ResourceManager.GetString("ZPG_KATEG_LEER", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KATEG_MSG_NICHT_GESPEICHERT {
            get {
                return ResourceManager.GetString("ZPG_KATEG_MSG_NICHT_GESPEICHERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KATEG_NEU_NAME {
            get {
                return ResourceManager.GetString("ZPG_KATEG_NEU_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KATEG_SP_ANTEIL {
            get {
                return ResourceManager.GetString("ZPG_KATEG_SP_ANTEIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KATEG_SP_DAUER {
            get {
                return ResourceManager.GetString("ZPG_KATEG_SP_DAUER", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KATEG_SP_HERKUNFT {
            get {
                return ResourceManager.GetString("ZPG_KATEG_SP_HERKUNFT", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KATEG_SP_KAPPUNG {
            get {
                return ResourceManager.GetString("ZPG_KATEG_SP_KAPPUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KATEG_SP_NAME {
            get {
                return ResourceManager.GetString("ZPG_KATEG_SP_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KATEG_SP_REIHENFOLGE {
            get {
                return ResourceManager.GetString("ZPG_KATEG_SP_REIHENFOLGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KATEG_SP_STREUUNG {
            get {
                return ResourceManager.GetString("ZPG_KATEG_SP_STREUUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KATEG_SP_VOLUMENSTROM {
            get {
                return ResourceManager.GetString("ZPG_KATEG_SP_VOLUMENSTROM", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KATEG_STATUS_GESPEICHERT {
            get {
                return ResourceManager.GetString("ZPG_KATEG_STATUS_GESPEICHERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KATEG_TITEL {
            get {
                return ResourceManager.GetString("ZPG_KATEG_TITEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KAT_AUFGEKLAPPT {
            get {
                return ResourceManager.GetString("ZPG_KAT_AUFGEKLAPPT", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KAT_KEINE_AUSWAHL {
            get {
                return ResourceManager.GetString("ZPG_KAT_KEINE_AUSWAHL", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KAT_SPERRE_TAGESGANG {
            get {
                return ResourceManager.GetString("ZPG_KAT_SPERRE_TAGESGANG", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KNOPF_FERIEN_ENTFERNEN {
            get {
                return ResourceManager.GetString("ZPG_KNOPF_FERIEN_ENTFERNEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KNOPF_FERIEN_NEU {
            get {
                return ResourceManager.GetString("ZPG_KNOPF_FERIEN_NEU", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KONTEXT_BILANZGRENZE {
            get {
                return ResourceManager.GetString("ZPG_KONTEXT_BILANZGRENZE", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KONTEXT_KALENDER {
            get {
                return ResourceManager.GetString("ZPG_KONTEXT_KALENDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KONTEXT_KLIMAREGION {
            get {
                return ResourceManager.GetString("ZPG_KONTEXT_KLIMAREGION", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KONTEXT_UEBERSCHRIEBEN {
            get {
                return ResourceManager.GetString("ZPG_KONTEXT_UEBERSCHRIEBEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KZ_ABGELEHNT {
            get {
                return ResourceManager.GetString("ZPG_KZ_ABGELEHNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KZ_BAND {
            get {
                return ResourceManager.GetString("ZPG_KZ_BAND", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KZ_BILANZ {
            get {
                return ResourceManager.GetString("ZPG_KZ_BILANZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KZ_ENERGIE_ABWEICHUNG {
            get {
                return ResourceManager.GetString("ZPG_KZ_ENERGIE_ABWEICHUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KZ_ENERGIE_VERHAELTNIS {
            get {
                return ResourceManager.GetString("ZPG_KZ_ENERGIE_VERHAELTNIS", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KZ_FORM {
            get {
                return ResourceManager.GetString("ZPG_KZ_FORM", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KZ_FORM_TAGTYP {
            get {
                return ResourceManager.GetString("ZPG_KZ_FORM_TAGTYP", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KZ_GESAMT {
            get {
                return ResourceManager.GetString("ZPG_KZ_GESAMT", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KZ_GLEICHZEITIGKEIT {
            get {
                return ResourceManager.GetString("ZPG_KZ_GLEICHZEITIGKEIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KZ_GLEICHZEITIGKEIT_VERMERK {
            get {
                return ResourceManager.GetString("ZPG_KZ_GLEICHZEITIGKEIT_VERMERK", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KZ_GROESSTER_STUNDENWERT {
            get {
                return ResourceManager.GetString("ZPG_KZ_GROESSTER_STUNDENWERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KZ_KONSISTENZ {
            get {
                return ResourceManager.GetString("ZPG_KZ_KONSISTENZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KZ_KONSISTENZ_ABWEICHEND {
            get {
                return ResourceManager.GetString("ZPG_KZ_KONSISTENZ_ABWEICHEND", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KZ_KONSISTENZ_ERFUELLT {
            get {
                return ResourceManager.GetString("ZPG_KZ_KONSISTENZ_ERFUELLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KZ_KONSISTENZ_VERMERK {
            get {
                return ResourceManager.GetString("ZPG_KZ_KONSISTENZ_VERMERK", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KZ_LITER_JE_TAG {
            get {
                return ResourceManager.GetString("ZPG_KZ_LITER_JE_TAG", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KZ_MONATE {
            get {
                return ResourceManager.GetString("ZPG_KZ_MONATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KZ_SPEZIFISCH {
            get {
                return ResourceManager.GetString("ZPG_KZ_SPEZIFISCH", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KZ_SPITZE {
            get {
                return ResourceManager.GetString("ZPG_KZ_SPITZE", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KZ_SPITZENSTREUUNG {
            get {
                return ResourceManager.GetString("ZPG_KZ_SPITZENSTREUUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KZ_STOCHASTIK {
            get {
                return ResourceManager.GetString("ZPG_KZ_STOCHASTIK", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KZ_STOCHASTIK_ERKLAERUNG {
            get {
                return ResourceManager.GetString("ZPG_KZ_STOCHASTIK_ERKLAERUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KZ_STOCHASTIK_GERECHNET {
            get {
                return ResourceManager.GetString("ZPG_KZ_STOCHASTIK_GERECHNET", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KZ_STOCHASTIK_JAHRESREIHE {
            get {
                return ResourceManager.GetString("ZPG_KZ_STOCHASTIK_JAHRESREIHE", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KZ_STOCHASTIK_LAEUFT {
            get {
                return ResourceManager.GetString("ZPG_KZ_STOCHASTIK_LAEUFT", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KZ_STUNDEN_UEBER_SCHWELLE {
            get {
                return ResourceManager.GetString("ZPG_KZ_STUNDEN_UEBER_SCHWELLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KZ_TAGESMITTEL {
            get {
                return ResourceManager.GetString("ZPG_KZ_TAGESMITTEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KZ_VERGLEICH {
            get {
                return ResourceManager.GetString("ZPG_KZ_VERGLEICH", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KZ_VERMERK_STUNDENWERT {
            get {
                return ResourceManager.GetString("ZPG_KZ_VERMERK_STUNDENWERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KZ_VOLLLAST {
            get {
                return ResourceManager.GetString("ZPG_KZ_VOLLLAST", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KZ_VOLLLAST_VERMERK {
            get {
                return ResourceManager.GetString("ZPG_KZ_VOLLLAST_VERMERK", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KZ_WURZELN {
            get {
                return ResourceManager.GetString("ZPG_KZ_WURZELN", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KZ_ZAPFUNG {
            get {
                return ResourceManager.GetString("ZPG_KZ_ZAPFUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KZ_ZIRKULATION {
            get {
                return ResourceManager.GetString("ZPG_KZ_ZIRKULATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KZ_ZIRKULATIONSANTEIL {
            get {
                return ResourceManager.GetString("ZPG_KZ_ZIRKULATIONSANTEIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_KZ_ZIRKULATION_VERMERK {
            get {
                return ResourceManager.GetString("ZPG_KZ_ZIRKULATION_VERMERK", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_LADE_ANGESETZT_AUTO {
            get {
                return ResourceManager.GetString("ZPG_LADE_ANGESETZT_AUTO", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_LADE_ANGESETZT_MANUELL {
            get {
                return ResourceManager.GetString("ZPG_LADE_ANGESETZT_MANUELL", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_LAGE_AUSSEN {
            get {
                return ResourceManager.GetString("ZPG_LAGE_AUSSEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_LAGE_IM_BAND {
            get {
                return ResourceManager.GetString("ZPG_LAGE_IM_BAND", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_LAGE_INNEN {
            get {
                return ResourceManager.GetString("ZPG_LAGE_INNEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_LAGE_NICHT_BEWERTBAR {
            get {
                return ResourceManager.GetString("ZPG_LAGE_NICHT_BEWERTBAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_LAGE_OBERHALB {
            get {
                return ResourceManager.GetString("ZPG_LAGE_OBERHALB", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_LAGE_UNBESTIMMT {
            get {
                return ResourceManager.GetString("ZPG_LAGE_UNBESTIMMT", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_LAGE_UNTERHALB {
            get {
                return ResourceManager.GetString("ZPG_LAGE_UNTERHALB", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_LBL_ANGESETZT {
            get {
                return ResourceManager.GetString("ZPG_LBL_ANGESETZT", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_LBL_ANZAHL {
            get {
                return ResourceManager.GetString("ZPG_LBL_ANZAHL", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_LBL_ANZEIGEN_FUER {
            get {
                return ResourceManager.GetString("ZPG_LBL_ANZEIGEN_FUER", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_LBL_AUSLASTUNGSGANG {
            get {
                return ResourceManager.GetString("ZPG_LBL_AUSLASTUNGSGANG", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_LBL_AUSSTATTUNG {
            get {
                return ResourceManager.GetString("ZPG_LBL_AUSSTATTUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_LBL_BAND {
            get {
                return ResourceManager.GetString("ZPG_LBL_BAND", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_LBL_BEDARF_SPEZ {
            get {
                return ResourceManager.GetString("ZPG_LBL_BEDARF_SPEZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_LBL_BEZUGSMENGE {
            get {
                return ResourceManager.GetString("ZPG_LBL_BEZUGSMENGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_LBL_FERIEN {
            get {
                return ResourceManager.GetString("ZPG_LBL_FERIEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_LBL_FERIENFAKTOR_ZONE {
            get {
                return ResourceManager.GetString("ZPG_LBL_FERIENFAKTOR_ZONE", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_LBL_FERIEN_BIS {
            get {
                return ResourceManager.GetString("ZPG_LBL_FERIEN_BIS", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_LBL_FERIEN_NAME {
            get {
                return ResourceManager.GetString("ZPG_LBL_FERIEN_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_LBL_FERIEN_VON {
            get {
                return ResourceManager.GetString("ZPG_LBL_FERIEN_VON", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_LBL_JAHRESMESSWERT {
            get {
                return ResourceManager.GetString("ZPG_LBL_JAHRESMESSWERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_LBL_JAHRESRASTER {
            get {
                return ResourceManager.GetString("ZPG_LBL_JAHRESRASTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_LBL_KALENDER {
            get {
                return ResourceManager.GetString("ZPG_LBL_KALENDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_LBL_KALTWASSER_AMPLITUDE {
            get {
                return ResourceManager.GetString("ZPG_LBL_KALTWASSER_AMPLITUDE", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_LBL_KALTWASSER_AUSLEGUNG {
            get {
                return ResourceManager.GetString("ZPG_LBL_KALTWASSER_AUSLEGUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_LBL_KALTWASSER_MITTEL {
            get {
                return ResourceManager.GetString("ZPG_LBL_KALTWASSER_MITTEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_LBL_KAL_EIGENE_FERIEN {
            get {
                return ResourceManager.GetString("ZPG_LBL_KAL_EIGENE_FERIEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_LBL_KAL_QUELLE {
            get {
                return ResourceManager.GetString("ZPG_LBL_KAL_QUELLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_LBL_KATALOGVERSION_KOPIE {
            get {
                return ResourceManager.GetString("ZPG_LBL_KATALOGVERSION_KOPIE", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_LBL_LADEFENSTER {
            get {
                return ResourceManager.GetString("ZPG_LBL_LADEFENSTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_LBL_LADEFENSTER_BEGINN {
            get {
                return ResourceManager.GetString("ZPG_LBL_LADEFENSTER_BEGINN", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_LBL_LADELEISTUNG {
            get {
                return ResourceManager.GetString("ZPG_LBL_LADELEISTUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_LBL_LADELEISTUNG_MANUELL {
            get {
                return ResourceManager.GetString("ZPG_LBL_LADELEISTUNG_MANUELL", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_LBL_LEITUNGSINHALT {
            get {
                return ResourceManager.GetString("ZPG_LBL_LEITUNGSINHALT", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_LBL_MESSREIHE {
            get {
                return ResourceManager.GetString("ZPG_LBL_MESSREIHE", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_LBL_MESSWERT_EINHEIT {
            get {
                return ResourceManager.GetString("ZPG_LBL_MESSWERT_EINHEIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_LBL_MESSWERT_GRENZE {
            get {
                return ResourceManager.GetString("ZPG_LBL_MESSWERT_GRENZE", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_LBL_MESSWERT_QUELLE {
            get {
                return ResourceManager.GetString("ZPG_LBL_MESSWERT_QUELLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized resource of type System.String.
        /// </summary>
        public static string ZPG_LBL_MESSWERT_ZEITRAUM {
            get {
                return ResourceManager.GetString("ZPG_LBL_MESSWERT_ZEITRAUM", resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591
