namespace WindowsFormsApplication1.MyResource {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resource {

        public static string SIMERG_LBL_LADEWUNSCH_STUNDEN {
            get {
                return ResourceManager.GetString("SIMERG_LBL_LADEWUNSCH_STUNDEN", resourceCulture);
            }
        }

        public static string SIMERG_LBL_LADUNG_KOPPLUNG {
            get {
                return ResourceManager.GetString("SIMERG_LBL_LADUNG_KOPPLUNG", resourceCulture);
            }
        }

        public static string SIMERG_LBL_MAX_GASBEZUG {
            get {
                return ResourceManager.GetString("SIMERG_LBL_MAX_GASBEZUG", resourceCulture);
            }
        }

        public static string SIMERG_LBL_MAX_KAELTELAST {
            get {
                return ResourceManager.GetString("SIMERG_LBL_MAX_KAELTELAST", resourceCulture);
            }
        }

        public static string SIMERG_LBL_MAX_SOLARE_LEISTUNG {
            get {
                return ResourceManager.GetString("SIMERG_LBL_MAX_SOLARE_LEISTUNG", resourceCulture);
            }
        }

        public static string SIMERG_LBL_MAX_STROMBEDARF {
            get {
                return ResourceManager.GetString("SIMERG_LBL_MAX_STROMBEDARF", resourceCulture);
            }
        }

        public static string SIMERG_LBL_MAX_WAERMELAST {
            get {
                return ResourceManager.GetString("SIMERG_LBL_MAX_WAERMELAST", resourceCulture);
            }
        }

        public static string SIMERG_LBL_MIN_SPK_LEISTUNG {
            get {
                return ResourceManager.GetString("SIMERG_LBL_MIN_SPK_LEISTUNG", resourceCulture);
            }
        }

        public static string SIMERG_LBL_NETZBEZUG_KUEHLUNG {
            get {
                return ResourceManager.GetString("SIMERG_LBL_NETZBEZUG_KUEHLUNG", resourceCulture);
            }
        }

        public static string SIMERG_LBL_NETZVERLUSTE {
            get {
                return ResourceManager.GetString("SIMERG_LBL_NETZVERLUSTE", resourceCulture);
            }
        }

        public static string SIMERG_LBL_NETZ_DEZENTRAL {
            get {
                return ResourceManager.GetString("SIMERG_LBL_NETZ_DEZENTRAL", resourceCulture);
            }
        }

        public static string SIMERG_LBL_NUTZWAERME_SPK {
            get {
                return ResourceManager.GetString("SIMERG_LBL_NUTZWAERME_SPK", resourceCulture);
            }
        }

        public static string SIMERG_LBL_NUTZWAERME_WP {
            get {
                return ResourceManager.GetString("SIMERG_LBL_NUTZWAERME_WP", resourceCulture);
            }
        }

        public static string SIMERG_LBL_OHNE_STROMSPEICHER {
            get {
                return ResourceManager.GetString("SIMERG_LBL_OHNE_STROMSPEICHER", resourceCulture);
            }
        }

        public static string SIMERG_LBL_PUFFERKAPAZITAET {
            get {
                return ResourceManager.GetString("SIMERG_LBL_PUFFERKAPAZITAET", resourceCulture);
            }
        }

        public static string SIMERG_LBL_PV_ABREGELUNG {
            get {
                return ResourceManager.GetString("SIMERG_LBL_PV_ABREGELUNG", resourceCulture);
            }
        }

        public static string SIMERG_LBL_PV_ABREGELUNG_ANTEIL {
            get {
                return ResourceManager.GetString("SIMERG_LBL_PV_ABREGELUNG_ANTEIL", resourceCulture);
            }
        }

        public static string SIMERG_LBL_PV_AUS_SPEICHER {
            get {
                return ResourceManager.GetString("SIMERG_LBL_PV_AUS_SPEICHER", resourceCulture);
            }
        }

        public static string SIMERG_LBL_PV_BEDARF_DIREKT {
            get {
                return ResourceManager.GetString("SIMERG_LBL_PV_BEDARF_DIREKT", resourceCulture);
            }
        }

        public static string SIMERG_LBL_PV_DECKUNG {
            get {
                return ResourceManager.GetString("SIMERG_LBL_PV_DECKUNG", resourceCulture);
            }
        }

        public static string SIMERG_LBL_PV_EINSPEISEGRENZE {
            get {
                return ResourceManager.GetString("SIMERG_LBL_PV_EINSPEISEGRENZE", resourceCulture);
            }
        }

        public static string SIMERG_LBL_PV_GENUTZT {
            get {
                return ResourceManager.GetString("SIMERG_LBL_PV_GENUTZT", resourceCulture);
            }
        }

        public static string SIMERG_LBL_PV_GESAMT {
            get {
                return ResourceManager.GetString("SIMERG_LBL_PV_GESAMT", resourceCulture);
            }
        }

        public static string SIMERG_LBL_PV_IN_SPEICHER {
            get {
                return ResourceManager.GetString("SIMERG_LBL_PV_IN_SPEICHER", resourceCulture);
            }
        }

        public static string SIMERG_LBL_PV_REST {
            get {
                return ResourceManager.GetString("SIMERG_LBL_PV_REST", resourceCulture);
            }
        }

        public static string SIMERG_LBL_PV_STROMBEDARF {
            get {
                return ResourceManager.GetString("SIMERG_LBL_PV_STROMBEDARF", resourceCulture);
            }
        }

        public static string SIMERG_LBL_PV_UEBERSCHUSS {
            get {
                return ResourceManager.GetString("SIMERG_LBL_PV_UEBERSCHUSS", resourceCulture);
            }
        }

        public static string SIMERG_LBL_PV_UEBRIGE_DECKUNG {
            get {
                return ResourceManager.GetString("SIMERG_LBL_PV_UEBRIGE_DECKUNG", resourceCulture);
            }
        }

        public static string SIMERG_LBL_RESTSTROMBEDARF {
            get {
                return ResourceManager.GetString("SIMERG_LBL_RESTSTROMBEDARF", resourceCulture);
            }
        }

        public static string SIMERG_LBL_RESTWAERMEBEDARF {
            get {
                return ResourceManager.GetString("SIMERG_LBL_RESTWAERMEBEDARF", resourceCulture);
            }
        }

        public static string SIMERG_LBL_RESTWAERMEBEDARF_NACH_KESSEL {
            get {
                return ResourceManager.GetString("SIMERG_LBL_RESTWAERMEBEDARF_NACH_KESSEL", resourceCulture);
            }
        }

        public static string SIMERG_LBL_RESTWAERMEBEDARF_STUFENEINGANG {
            get {
                return ResourceManager.GetString("SIMERG_LBL_RESTWAERMEBEDARF_STUFENEINGANG", resourceCulture);
            }
        }

        public static string SIMERG_LBL_RK_NASS {
            get {
                return ResourceManager.GetString("SIMERG_LBL_RK_NASS", resourceCulture);
            }
        }

        public static string SIMERG_LBL_RK_STROM {
            get {
                return ResourceManager.GetString("SIMERG_LBL_RK_STROM", resourceCulture);
            }
        }

        public static string SIMERG_LBL_RK_STUNDEN {
            get {
                return ResourceManager.GetString("SIMERG_LBL_RK_STUNDEN", resourceCulture);
            }
        }

        public static string SIMERG_LBL_RK_TEILFREI {
            get {
                return ResourceManager.GetString("SIMERG_LBL_RK_TEILFREI", resourceCulture);
            }
        }

        public static string SIMERG_LBL_RK_TEILFREI_STUNDEN {
            get {
                return ResourceManager.GetString("SIMERG_LBL_RK_TEILFREI_STUNDEN", resourceCulture);
            }
        }

        public static string SIMERG_LBL_RK_TEMPERATUR {
            get {
                return ResourceManager.GetString("SIMERG_LBL_RK_TEMPERATUR", resourceCulture);
            }
        }

        public static string SIMERG_LBL_RK_UEBERLAST {
            get {
                return ResourceManager.GetString("SIMERG_LBL_RK_UEBERLAST", resourceCulture);
            }
        }

        public static string SIMERG_LBL_RK_WASSER {
            get {
                return ResourceManager.GetString("SIMERG_LBL_RK_WASSER", resourceCulture);
            }
        }

        public static string SIMERG_LBL_RUECKLAUF_MITTEL {
            get {
                return ResourceManager.GetString("SIMERG_LBL_RUECKLAUF_MITTEL", resourceCulture);
            }
        }

        public static string SIMERG_LBL_SERIENAUSWAHL {
            get {
                return ResourceManager.GetString("SIMERG_LBL_SERIENAUSWAHL", resourceCulture);
            }
        }

        public static string SIMERG_LBL_SOLARE_WAERME {
            get {
                return ResourceManager.GetString("SIMERG_LBL_SOLARE_WAERME", resourceCulture);
            }
        }

        public static string SIMERG_LBL_SOLAR_AN_SENKEN {
            get {
                return ResourceManager.GetString("SIMERG_LBL_SOLAR_AN_SENKEN", resourceCulture);
            }
        }

        public static string SIMERG_LBL_SOLAR_AUS_PUFFER {
            get {
                return ResourceManager.GetString("SIMERG_LBL_SOLAR_AUS_PUFFER", resourceCulture);
            }
        }

        public static string SIMERG_LBL_SOLAR_BRUTTO {
            get {
                return ResourceManager.GetString("SIMERG_LBL_SOLAR_BRUTTO", resourceCulture);
            }
        }

        public static string SIMERG_LBL_SOLAR_DIREKT {
            get {
                return ResourceManager.GetString("SIMERG_LBL_SOLAR_DIREKT", resourceCulture);
            }
        }

        public static string SIMERG_LBL_SOLAR_GENUTZT {
            get {
                return ResourceManager.GetString("SIMERG_LBL_SOLAR_GENUTZT", resourceCulture);
            }
        }

        public static string SIMERG_LBL_SOLAR_PUFFERLADUNG {
            get {
                return ResourceManager.GetString("SIMERG_LBL_SOLAR_PUFFERLADUNG", resourceCulture);
            }
        }

        public static string SIMERG_LBL_SOLAR_PUFFERREST {
            get {
                return ResourceManager.GetString("SIMERG_LBL_SOLAR_PUFFERREST", resourceCulture);
            }
        }

        public static string SIMERG_LBL_SOLAR_PUMPENSTROM {
            get {
                return ResourceManager.GetString("SIMERG_LBL_SOLAR_PUMPENSTROM", resourceCulture);
            }
        }

        public static string SIMERG_LBL_SORPTION_ANTRIEB {
            get {
                return ResourceManager.GetString("SIMERG_LBL_SORPTION_ANTRIEB", resourceCulture);
            }
        }

        public static string SIMERG_LBL_SORPTION_ANTRIEB_FEHL {
            get {
                return ResourceManager.GetString("SIMERG_LBL_SORPTION_ANTRIEB_FEHL", resourceCulture);
            }
        }

        public static string SIMERG_LBL_SORPTION_ANTRIEB_PLAN {
            get {
                return ResourceManager.GetString("SIMERG_LBL_SORPTION_ANTRIEB_PLAN", resourceCulture);
            }
        }

        public static string SIMERG_LBL_SORPTION_ANTRIEB_VERLUST {
            get {
                return ResourceManager.GetString("SIMERG_LBL_SORPTION_ANTRIEB_VERLUST", resourceCulture);
            }
        }

        public static string SIMERG_LBL_SORPTION_EINBINDUNG {
            get {
                return ResourceManager.GetString("SIMERG_LBL_SORPTION_EINBINDUNG", resourceCulture);
            }
        }

        public static string SIMERG_LBL_SORPTION_GRENZ_ANTRIEB {
            get {
                return ResourceManager.GetString("SIMERG_LBL_SORPTION_GRENZ_ANTRIEB", resourceCulture);
            }
        }

        public static string SIMERG_LBL_SORPTION_GRENZ_KALTWASSER {
            get {
                return ResourceManager.GetString("SIMERG_LBL_SORPTION_GRENZ_KALTWASSER", resourceCulture);
            }
        }

        public static string SIMERG_LBL_SORPTION_GRENZ_KUEHLWASSER {
            get {
                return ResourceManager.GetString("SIMERG_LBL_SORPTION_GRENZ_KUEHLWASSER", resourceCulture);
            }
        }

        public static string SIMERG_LBL_SORPTION_KAELTE {
            get {
                return ResourceManager.GetString("SIMERG_LBL_SORPTION_KAELTE", resourceCulture);
            }
        }

        public static string SIMERG_LBL_SORPTION_QUELLE {
            get {
                return ResourceManager.GetString("SIMERG_LBL_SORPTION_QUELLE", resourceCulture);
            }
        }

        public static string SIMERG_LBL_SORPTION_QUELLE_VORLAUF {
            get {
                return ResourceManager.GetString("SIMERG_LBL_SORPTION_QUELLE_VORLAUF", resourceCulture);
            }
        }

        public static string SIMERG_LBL_SORPTION_RUECKKUEHLUNG {
            get {
                return ResourceManager.GetString("SIMERG_LBL_SORPTION_RUECKKUEHLUNG", resourceCulture);
            }
        }

        public static string SIMERG_LBL_SORPTION_STUNDEN {
            get {
                return ResourceManager.GetString("SIMERG_LBL_SORPTION_STUNDEN", resourceCulture);
            }
        }

        public static string SIMERG_LBL_SORPTION_WAERMEVERHAELTNIS {
            get {
                return ResourceManager.GetString("SIMERG_LBL_SORPTION_WAERMEVERHAELTNIS", resourceCulture);
            }
        }

        public static string SIMERG_LBL_SPEICHERAUSWAHL {
            get {
                return ResourceManager.GetString("SIMERG_LBL_SPEICHERAUSWAHL", resourceCulture);
            }
        }

        public static string SIMERG_LBL_STARTS {
            get {
                return ResourceManager.GetString("SIMERG_LBL_STARTS", resourceCulture);
            }
        }

        public static string SIMERG_LBL_STROMBEDARF {
            get {
                return ResourceManager.GetString("SIMERG_LBL_STROMBEDARF", resourceCulture);
            }
        }

        public static string SIMERG_LBL_STROMBEDARFSDECKUNG {
            get {
                return ResourceManager.GetString("SIMERG_LBL_STROMBEDARFSDECKUNG", resourceCulture);
            }
        }

        public static string SIMERG_LBL_STROMPRODUKTION {
            get {
                return ResourceManager.GetString("SIMERG_LBL_STROMPRODUKTION", resourceCulture);
            }
        }

        public static string SIMERG_LBL_STROMPRODUKTION_BHKW {
            get {
                return ResourceManager.GetString("SIMERG_LBL_STROMPRODUKTION_BHKW", resourceCulture);
            }
        }

        public static string SIMERG_LBL_STROMPRODUKTION_PV {
            get {
                return ResourceManager.GetString("SIMERG_LBL_STROMPRODUKTION_PV", resourceCulture);
            }
        }

        public static string SIMERG_LBL_STROMVERBRAUCH {
            get {
                return ResourceManager.GetString("SIMERG_LBL_STROMVERBRAUCH", resourceCulture);
            }
        }

        public static string SIMERG_LBL_STROMVERBRAUCH_HEIZSTAB {
            get {
                return ResourceManager.GetString("SIMERG_LBL_STROMVERBRAUCH_HEIZSTAB", resourceCulture);
            }
        }

        public static string SIMERG_LBL_STROMVERBRAUCH_SPK {
            get {
                return ResourceManager.GetString("SIMERG_LBL_STROMVERBRAUCH_SPK", resourceCulture);
            }
        }

        public static string SIMERG_LBL_STROMVERBRAUCH_WP {
            get {
                return ResourceManager.GetString("SIMERG_LBL_STROMVERBRAUCH_WP", resourceCulture);
            }
        }

        public static string SIMERG_LBL_STROM_DEZENTRAL {
            get {
                return ResourceManager.GetString("SIMERG_LBL_STROM_DEZENTRAL", resourceCulture);
            }
        }

        public static string SIMERG_LBL_STUNDEN_FREIE_KUEHLUNG {
            get {
                return ResourceManager.GetString("SIMERG_LBL_STUNDEN_FREIE_KUEHLUNG", resourceCulture);
            }
        }

        public static string SIMERG_LBL_STUNDEN_KUEHLBEDARF {
            get {
                return ResourceManager.GetString("SIMERG_LBL_STUNDEN_KUEHLBEDARF", resourceCulture);
            }
        }

        public static string SIMERG_LBL_TAKTSTUNDEN {
            get {
                return ResourceManager.GetString("SIMERG_LBL_TAKTSTUNDEN", resourceCulture);
            }
        }

        public static string SIMERG_LBL_TEILLAST_MEHRBRENNSTOFF {
            get {
                return ResourceManager.GetString("SIMERG_LBL_TEILLAST_MEHRBRENNSTOFF", resourceCulture);
            }
        }

        public static string SIMERG_LBL_UEBERSCHUSS {
            get {
                return ResourceManager.GetString("SIMERG_LBL_UEBERSCHUSS", resourceCulture);
            }
        }

        public static string SIMERG_LBL_UEBERSCHUSS_KAELTE {
            get {
                return ResourceManager.GetString("SIMERG_LBL_UEBERSCHUSS_KAELTE", resourceCulture);
            }
        }

        public static string SIMERG_LBL_UEBERSCHUSS_WAERME {
            get {
                return ResourceManager.GetString("SIMERG_LBL_UEBERSCHUSS_WAERME", resourceCulture);
            }
        }

        public static string SIMERG_LBL_UNTERE_LEISTUNGSGRENZE {
            get {
                return ResourceManager.GetString("SIMERG_LBL_UNTERE_LEISTUNGSGRENZE", resourceCulture);
            }
        }

        public static string SIMERG_LBL_VOLLBENUTZUNGSSTUNDEN {
            get {
                return ResourceManager.GetString("SIMERG_LBL_VOLLBENUTZUNGSSTUNDEN", resourceCulture);
            }
        }

        public static string SIMERG_LBL_VOLLBENUTZUNG_KAELTE {
            get {
                return ResourceManager.GetString("SIMERG_LBL_VOLLBENUTZUNG_KAELTE", resourceCulture);
            }
        }

        public static string SIMERG_LBL_WAERMEBEDARF {
            get {
                return ResourceManager.GetString("SIMERG_LBL_WAERMEBEDARF", resourceCulture);
            }
        }

        public static string SIMERG_LBL_WAERMEBEDARFSDECKUNG {
            get {
                return ResourceManager.GetString("SIMERG_LBL_WAERMEBEDARFSDECKUNG", resourceCulture);
            }
        }

        public static string SIMERG_LBL_WAERMEBEDARF_NETZ {
            get {
                return ResourceManager.GetString("SIMERG_LBL_WAERMEBEDARF_NETZ", resourceCulture);
            }
        }

        public static string SIMERG_LBL_WAERMEPRODUKTION {
            get {
                return ResourceManager.GetString("SIMERG_LBL_WAERMEPRODUKTION", resourceCulture);
            }
        }

        public static string SIMERG_LBL_WAERMEPRODUKTION_BHKW {
            get {
                return ResourceManager.GetString("SIMERG_LBL_WAERMEPRODUKTION_BHKW", resourceCulture);
            }
        }

        public static string SIMERG_LBL_WAERMEPRODUKTION_HEIZSTAB {
            get {
                return ResourceManager.GetString("SIMERG_LBL_WAERMEPRODUKTION_HEIZSTAB", resourceCulture);
            }
        }

        public static string SIMERG_LBL_WAERMEPRODUKTION_MODULE_SPK {
            get {
                return ResourceManager.GetString("SIMERG_LBL_WAERMEPRODUKTION_MODULE_SPK", resourceCulture);
            }
        }

        public static string SIMERG_LBL_WAERMEPRODUKTION_SPK {
            get {
                return ResourceManager.GetString("SIMERG_LBL_WAERMEPRODUKTION_SPK", resourceCulture);
            }
        }

        public static string SIMERG_LBL_WAERMEPRODUKTION_WP {
            get {
                return ResourceManager.GetString("SIMERG_LBL_WAERMEPRODUKTION_WP", resourceCulture);
            }
        }

        public static string SIMERG_LBL_WAERMEUEBERSCHUSS {
            get {
                return ResourceManager.GetString("SIMERG_LBL_WAERMEUEBERSCHUSS", resourceCulture);
            }
        }

        public static string SIMERG_LBL_WIRKUNGSGRAD_BETRIEB {
            get {
                return ResourceManager.GetString("SIMERG_LBL_WIRKUNGSGRAD_BETRIEB", resourceCulture);
            }
        }

        public static string SIMERG_MSG_OHNE_BEDARF {
            get {
                return ResourceManager.GetString("SIMERG_MSG_OHNE_BEDARF", resourceCulture);
            }
        }

        public static string SIMERG_OPT_OHNE_EINSPEISUNG {
            get {
                return ResourceManager.GetString("SIMERG_OPT_OHNE_EINSPEISUNG", resourceCulture);
            }
        }

        public static string SIMERG_OPT_STROMGEFUEHRT {
            get {
                return ResourceManager.GetString("SIMERG_OPT_STROMGEFUEHRT", resourceCulture);
            }
        }

        public static string SIMERG_OPT_WAERMEGEFUEHRT {
            get {
                return ResourceManager.GetString("SIMERG_OPT_WAERMEGEFUEHRT", resourceCulture);
            }
        }

        public static string SIMERG_REIHE_ENERGIEBEZUG_GESAMT {
            get {
                return ResourceManager.GetString("SIMERG_REIHE_ENERGIEBEZUG_GESAMT", resourceCulture);
            }
        }

        public static string SIMERG_REIHE_QUELLTEMPERATUR {
            get {
                return ResourceManager.GetString("SIMERG_REIHE_QUELLTEMPERATUR", resourceCulture);
            }
        }

        public static string SIMERG_REIHE_SPEICHERTEMPERATUR {
            get {
                return ResourceManager.GetString("SIMERG_REIHE_SPEICHERTEMPERATUR", resourceCulture);
            }
        }

        public static string SIMERG_REIHE_STROMBEZUG_GESAMT {
            get {
                return ResourceManager.GetString("SIMERG_REIHE_STROMBEZUG_GESAMT", resourceCulture);
            }
        }

        public static string SIMERG_REIHE_STROM_HEIZSTAB {
            get {
                return ResourceManager.GetString("SIMERG_REIHE_STROM_HEIZSTAB", resourceCulture);
            }
        }

        public static string SIMERG_REIHE_STROM_WP {
            get {
                return ResourceManager.GetString("SIMERG_REIHE_STROM_WP", resourceCulture);
            }
        }

        public static string SIMERG_RUBRIK_ANTEIL {
            get {
                return ResourceManager.GetString("SIMERG_RUBRIK_ANTEIL", resourceCulture);
            }
        }

        public static string SIMERG_RUBRIK_AUSLEGUNG {
            get {
                return ResourceManager.GetString("SIMERG_RUBRIK_AUSLEGUNG", resourceCulture);
            }
        }

        public static string SIMERG_RUBRIK_BETRIEB {
            get {
                return ResourceManager.GetString("SIMERG_RUBRIK_BETRIEB", resourceCulture);
            }
        }

        public static string SIMERG_SEGMENT_ANDERE_ERZEUGER {
            get {
                return ResourceManager.GetString("SIMERG_SEGMENT_ANDERE_ERZEUGER", resourceCulture);
            }
        }

        public static string SIMERG_SEGMENT_ANTRIEB_SORPTION {
            get {
                return ResourceManager.GetString("SIMERG_SEGMENT_ANTRIEB_SORPTION", resourceCulture);
            }
        }

        public static string SIMERG_SEGMENT_AUS_SPEICHER {
            get {
                return ResourceManager.GetString("SIMERG_SEGMENT_AUS_SPEICHER", resourceCulture);
            }
        }

        public static string SIMERG_SEGMENT_AUS_STROMSPEICHER {
            get {
                return ResourceManager.GetString("SIMERG_SEGMENT_AUS_STROMSPEICHER", resourceCulture);
            }
        }

        public static string SIMERG_SEGMENT_BRENNSTOFF {
            get {
                return ResourceManager.GetString("SIMERG_SEGMENT_BRENNSTOFF", resourceCulture);
            }
        }

        public static string SIMERG_SEGMENT_DIREKT_ERZEUGUNG {
            get {
                return ResourceManager.GetString("SIMERG_SEGMENT_DIREKT_ERZEUGUNG", resourceCulture);
            }
        }

        public static string SIMERG_SEGMENT_DIREKT_GENUTZT {
            get {
                return ResourceManager.GetString("SIMERG_SEGMENT_DIREKT_GENUTZT", resourceCulture);
            }
        }

        public static string SIMERG_SEGMENT_EIGENVERBRAUCH {
            get {
                return ResourceManager.GetString("SIMERG_SEGMENT_EIGENVERBRAUCH", resourceCulture);
            }
        }

        public static string SIMERG_SEGMENT_EINSPEISUNG {
            get {
                return ResourceManager.GetString("SIMERG_SEGMENT_EINSPEISUNG", resourceCulture);
            }
        }

        public static string SIMERG_SEGMENT_ENTLADUNG {
            get {
                return ResourceManager.GetString("SIMERG_SEGMENT_ENTLADUNG", resourceCulture);
            }
        }

        public static string SIMERG_SEGMENT_FREIE_KUEHLUNG {
            get {
                return ResourceManager.GetString("SIMERG_SEGMENT_FREIE_KUEHLUNG", resourceCulture);
            }
        }

        public static string SIMERG_SEGMENT_GENUTZT {
            get {
                return ResourceManager.GetString("SIMERG_SEGMENT_GENUTZT", resourceCulture);
            }
        }

        public static string SIMERG_SEGMENT_HILFSSTROM {
            get {
                return ResourceManager.GetString("SIMERG_SEGMENT_HILFSSTROM", resourceCulture);
            }
        }

        public static string SIMERG_SEGMENT_IN_STROMSPEICHER {
            get {
                return ResourceManager.GetString("SIMERG_SEGMENT_IN_STROMSPEICHER", resourceCulture);
            }
        }

        public static string SIMERG_SEGMENT_KAELTEMASCHINEN {
            get {
                return ResourceManager.GetString("SIMERG_SEGMENT_KAELTEMASCHINEN", resourceCulture);
            }
        }

        public static string SIMERG_SEGMENT_KAELTESPEICHER {
            get {
                return ResourceManager.GetString("SIMERG_SEGMENT_KAELTESPEICHER", resourceCulture);
            }
        }

        public static string SIMERG_SEGMENT_LADUNG {
            get {
                return ResourceManager.GetString("SIMERG_SEGMENT_LADUNG", resourceCulture);
            }
        }

        public static string SIMERG_SEGMENT_NUTZWAERME {
            get {
                return ResourceManager.GetString("SIMERG_SEGMENT_NUTZWAERME", resourceCulture);
            }
        }

        public static string SIMERG_SEGMENT_QUELLWAERME {
            get {
                return ResourceManager.GetString("SIMERG_SEGMENT_QUELLWAERME", resourceCulture);
            }
        }

        public static string SIMERG_SEGMENT_RESTSTROM {
            get {
                return ResourceManager.GetString("SIMERG_SEGMENT_RESTSTROM", resourceCulture);
            }
        }

        public static string SIMERG_SEGMENT_SOLAR_BEDARF_AUS_PUFFER {
            get {
                return ResourceManager.GetString("SIMERG_SEGMENT_SOLAR_BEDARF_AUS_PUFFER", resourceCulture);
            }
        }

        public static string SIMERG_SEGMENT_SOLAR_BEDARF_DIREKT {
            get {
                return ResourceManager.GetString("SIMERG_SEGMENT_SOLAR_BEDARF_DIREKT", resourceCulture);
            }
        }

        public static string SIMERG_SEGMENT_SOLAR_DIREKT {
            get {
                return ResourceManager.GetString("SIMERG_SEGMENT_SOLAR_DIREKT", resourceCulture);
            }
        }

        public static string SIMERG_SEGMENT_SOLAR_UEBER_PUFFER {
            get {
                return ResourceManager.GetString("SIMERG_SEGMENT_SOLAR_UEBER_PUFFER", resourceCulture);
            }
        }

        public static string SIMERG_SEGMENT_SORPTION {
            get {
                return ResourceManager.GetString("SIMERG_SEGMENT_SORPTION", resourceCulture);
            }
        }

        public static string SIMERG_SEGMENT_SPEICHERVERLUSTE {
            get {
                return ResourceManager.GetString("SIMERG_SEGMENT_SPEICHERVERLUSTE", resourceCulture);
            }
        }

        public static string SIMERG_SEGMENT_STROM {
            get {
                return ResourceManager.GetString("SIMERG_SEGMENT_STROM", resourceCulture);
            }
        }

        public static string SIMERG_SEGMENT_TAKTSTROM {
            get {
                return ResourceManager.GetString("SIMERG_SEGMENT_TAKTSTROM", resourceCulture);
            }
        }

        public static string SIMERG_SEGMENT_UEBRIG {
            get {
                return ResourceManager.GetString("SIMERG_SEGMENT_UEBRIG", resourceCulture);
            }
        }

        public static string SIMERG_SEGMENT_UEBRIGE {
            get {
                return ResourceManager.GetString("SIMERG_SEGMENT_UEBRIGE", resourceCulture);
            }
        }

        public static string SIMERG_SEGMENT_UEBRIGE_DECKUNG {
            get {
                return ResourceManager.GetString("SIMERG_SEGMENT_UEBRIGE_DECKUNG", resourceCulture);
            }
        }

        public static string SIMERG_SEGMENT_UMWANDLUNG {
            get {
                return ResourceManager.GetString("SIMERG_SEGMENT_UMWANDLUNG", resourceCulture);
            }
        }

        public static string SIMERG_SEGMENT_UMWELTWAERME {
            get {
                return ResourceManager.GetString("SIMERG_SEGMENT_UMWELTWAERME", resourceCulture);
            }
        }

        public static string SIMERG_SEGMENT_UNGEDECKT {
            get {
                return ResourceManager.GetString("SIMERG_SEGMENT_UNGEDECKT", resourceCulture);
            }
        }

        public static string SIMERG_SEGMENT_VERDICHTERSTROM {
            get {
                return ResourceManager.GetString("SIMERG_SEGMENT_VERDICHTERSTROM", resourceCulture);
            }
        }

        public static string SIMERG_SEGMENT_VERLUSTE {
            get {
                return ResourceManager.GetString("SIMERG_SEGMENT_VERLUSTE", resourceCulture);
            }
        }

        public static string SIMERG_SEGMENT_WAERMEPRODUKTION {
            get {
                return ResourceManager.GetString("SIMERG_SEGMENT_WAERMEPRODUKTION", resourceCulture);
            }
        }

        public static string SIMERG_SEGMENT_WP_KUEHLBETRIEB {
            get {
                return ResourceManager.GetString("SIMERG_SEGMENT_WP_KUEHLBETRIEB", resourceCulture);
            }
        }

        public static string SIMERG_SPALTE_FREIE_KUEHLUNG {
            get {
                return ResourceManager.GetString("SIMERG_SPALTE_FREIE_KUEHLUNG", resourceCulture);
            }
        }

        public static string SIMERG_SPALTE_JAZ {
            get {
                return ResourceManager.GetString("SIMERG_SPALTE_JAZ", resourceCulture);
            }
        }

        public static string SIMERG_SPALTE_JAZ_HEIZSTAB {
            get {
                return ResourceManager.GetString("SIMERG_SPALTE_JAZ_HEIZSTAB", resourceCulture);
            }
        }

        public static string SIMERG_SPALTE_KAELTE_ART {
            get {
                return ResourceManager.GetString("SIMERG_SPALTE_KAELTE_ART", resourceCulture);
            }
        }

        public static string SIMERG_SPALTE_LIEFERSTUNDEN {
            get {
                return ResourceManager.GetString("SIMERG_SPALTE_LIEFERSTUNDEN", resourceCulture);
            }
        }
    }
}
