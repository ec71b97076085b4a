namespace WindowsFormsApplication1.MyResource {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    public partial class Resource {

        public static string ZPG_AUSBILD_ACHSE_SPEICHER {
            get {
                return ResourceManager.GetString("ZPG_AUSBILD_ACHSE_SPEICHER", resourceCulture);
            }
        }
        
        public static string ZPG_AUSBILD_ACHSE_VOLUMEN {
            get {
                return ResourceManager.GetString("ZPG_AUSBILD_ACHSE_VOLUMEN", resourceCulture);
            }
        }
        
        public static string ZPG_AUSBILD_BEDARF {
            get {
                return ResourceManager.GetString("ZPG_AUSBILD_BEDARF", resourceCulture);
            }
        }

        public static string ZPG_AUSBILD_BERUEHRUNG {
            get {
                return ResourceManager.GetString("ZPG_AUSBILD_BERUEHRUNG", resourceCulture);
            }
        }
        
        public static string ZPG_AUSBILD_DEFIZIT {
            get {
                return ResourceManager.GetString("ZPG_AUSBILD_DEFIZIT", resourceCulture);
            }
        }
        
        public static string ZPG_AUSBILD_FUELLSTAND {
            get {
                return ResourceManager.GetString("ZPG_AUSBILD_FUELLSTAND", resourceCulture);
            }
        }
        
        public static string ZPG_AUSBILD_GEWAEHLT {
            get {
                return ResourceManager.GetString("ZPG_AUSBILD_GEWAEHLT", resourceCulture);
            }
        }

        public static string ZPG_AUSBILD_LADUNG {
            get {
                return ResourceManager.GetString("ZPG_AUSBILD_LADUNG", resourceCulture);
            }
        }

        public static string ZPG_AUSBILD_MASSGEBEND {
            get {
                return ResourceManager.GetString("ZPG_AUSBILD_MASSGEBEND", resourceCulture);
            }
        }
        
        public static string ZPG_AUSBILD_REIHE_WERTEPAARE {
            get {
                return ResourceManager.GetString("ZPG_AUSBILD_REIHE_WERTEPAARE", resourceCulture);
            }
        }

        public static string ZPG_AUSBILD_SPEICHERINHALT {
            get {
                return ResourceManager.GetString("ZPG_AUSBILD_SPEICHERINHALT", resourceCulture);
            }
        }

        public static string ZPG_AUSBILD_SUMMENLINIE {
            get {
                return ResourceManager.GetString("ZPG_AUSBILD_SUMMENLINIE", resourceCulture);
            }
        }

        public static string ZPG_AUSBILD_VERSORGUNG {
            get {
                return ResourceManager.GetString("ZPG_AUSBILD_VERSORGUNG", resourceCulture);
            }
        }
        
        public static string ZPG_AUSBILD_WERTEPAARE {
            get {
                return ResourceManager.GetString("ZPG_AUSBILD_WERTEPAARE", resourceCulture);
            }
        }
        
        public static string ZPG_AUSBILD_WOCHE {
            get {
                return ResourceManager.GetString("ZPG_AUSBILD_WOCHE", resourceCulture);
            }
        }
        
        public static string ZPG_AUSHINW_BEDARFSTAG_NICHT_RECHENBAR {
            get {
                return ResourceManager.GetString("ZPG_AUSHINW_BEDARFSTAG_NICHT_RECHENBAR", resourceCulture);
            }
        }
        
        public static string ZPG_AUSHINW_DEFIZIT_WAECHST {
            get {
                return ResourceManager.GetString("ZPG_AUSHINW_DEFIZIT_WAECHST", resourceCulture);
            }
        }
        
        public static string ZPG_AUSHINW_DIN4708_TEILGUELTIG {
            get {
                return ResourceManager.GetString("ZPG_AUSHINW_DIN4708_TEILGUELTIG", resourceCulture);
            }
        }
        
        public static string ZPG_AUSHINW_DIN4708_WAERMEPUMPE {
            get {
                return ResourceManager.GetString("ZPG_AUSHINW_DIN4708_WAERMEPUMPE", resourceCulture);
            }
        }
        
        public static string ZPG_AUSHINW_DMAX_NULL {
            get {
                return ResourceManager.GetString("ZPG_AUSHINW_DMAX_NULL", resourceCulture);
            }
        }
        
        public static string ZPG_AUSHINW_ECODESIGN_GRENZE {
            get {
                return ResourceManager.GetString("ZPG_AUSHINW_ECODESIGN_GRENZE", resourceCulture);
            }
        }
        
        public static string ZPG_AUSHINW_ECODESIGN_SKALIERT {
            get {
                return ResourceManager.GetString("ZPG_AUSHINW_ECODESIGN_SKALIERT", resourceCulture);
            }
        }
        
        public static string ZPG_AUSHINW_ECODESIGN_VORGABE_NICHT_RECHENBAR {
            get {
                return ResourceManager.GetString("ZPG_AUSHINW_ECODESIGN_VORGABE_NICHT_RECHENBAR", resourceCulture);
            }
        }
        
        public static string ZPG_AUSHINW_GLF_GUELTIGKEITSGRENZE {
            get {
                return ResourceManager.GetString("ZPG_AUSHINW_GLF_GUELTIGKEITSGRENZE", resourceCulture);
            }
        }
        
        public static string ZPG_AUSHINW_GROSSANLAGE {
            get {
                return ResourceManager.GetString("ZPG_AUSHINW_GROSSANLAGE", resourceCulture);
            }
        }
        
        public static string ZPG_AUSHINW_GROSSANLAGE_NICHT_RECHENBAR {
            get {
                return ResourceManager.GetString("ZPG_AUSHINW_GROSSANLAGE_NICHT_RECHENBAR", resourceCulture);
            }
        }
        
        public static string ZPG_AUSHINW_GROSSANLAGE_OHNE_ZIRKULATION {
            get {
                return ResourceManager.GetString("ZPG_AUSHINW_GROSSANLAGE_OHNE_ZIRKULATION", resourceCulture);
            }
        }
        
        public static string ZPG_AUSHINW_GUELTIGKEIT_DIN_GLF {
            get {
                return ResourceManager.GetString("ZPG_AUSHINW_GUELTIGKEIT_DIN_GLF", resourceCulture);
            }
        }
        
        public static string ZPG_AUSHINW_GUELTIGKEIT_GLF_WANNEN {
            get {
                return ResourceManager.GetString("ZPG_AUSHINW_GUELTIGKEIT_GLF_WANNEN", resourceCulture);
            }
        }
        
        public static string ZPG_AUSHINW_KLASSISCH_WEIT_UEBER_BAND {
            get {
                return ResourceManager.GetString("ZPG_AUSHINW_KLASSISCH_WEIT_UEBER_BAND", resourceCulture);
            }
        }
        
        public static string ZPG_AUSHINW_KONSISTENZ_STOCHASTISCHE_SPITZE {
            get {
                return ResourceManager.GetString("ZPG_AUSHINW_KONSISTENZ_STOCHASTISCHE_SPITZE", resourceCulture);
            }
        }
        
        public static string ZPG_AUSHINW_KONSTRUKTOR_OEFFNEN {
            get {
                return ResourceManager.GetString("ZPG_AUSHINW_KONSTRUKTOR_OEFFNEN", resourceCulture);
            }
        }
        
        public static string ZPG_AUSHINW_LADELEISTUNG_ZU_KLEIN {
            get {
                return ResourceManager.GetString("ZPG_AUSHINW_LADELEISTUNG_ZU_KLEIN", resourceCulture);
            }
        }
        
        public static string ZPG_AUSHINW_MASSGEBEND_WOCHENENDE {
            get {
                return ResourceManager.GetString("ZPG_AUSHINW_MASSGEBEND_WOCHENENDE", resourceCulture);
            }
        }
        
        public static string ZPG_AUSHINW_MEHRSPEICHER {
            get {
                return ResourceManager.GetString("ZPG_AUSHINW_MEHRSPEICHER", resourceCulture);
            }
        }
        
        public static string ZPG_AUSHINW_NENNINHALTE_EINSTELLUNG_UNGUELTIG {
            get {
                return ResourceManager.GetString("ZPG_AUSHINW_NENNINHALTE_EINSTELLUNG_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string ZPG_AUSHINW_NENNINHALTE_FEHLEN {
            get {
                return ResourceManager.GetString("ZPG_AUSHINW_NENNINHALTE_FEHLEN", resourceCulture);
            }
        }
        
        public static string ZPG_AUSHINW_NENNINHALTE_PARAMETER_UNGUELTIG {
            get {
                return ResourceManager.GetString("ZPG_AUSHINW_NENNINHALTE_PARAMETER_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string ZPG_AUSHINW_NL_KRITERIUM {
            get {
                return ResourceManager.GetString("ZPG_AUSHINW_NL_KRITERIUM", resourceCulture);
            }
        }
        
        public static string ZPG_AUSHINW_PARAMETER_FEHLT {
            get {
                return ResourceManager.GetString("ZPG_AUSHINW_PARAMETER_FEHLT", resourceCulture);
            }
        }
        
        public static string ZPG_AUSHINW_PERZENTIL_NICHT_BELASTBAR {
            get {
                return ResourceManager.GetString("ZPG_AUSHINW_PERZENTIL_NICHT_BELASTBAR", resourceCulture);
            }
        }
        
        public static string ZPG_AUSHINW_REIHENFOLGE {
            get {
                return ResourceManager.GetString("ZPG_AUSHINW_REIHENFOLGE", resourceCulture);
            }
        }
        
        public static string ZPG_AUSHINW_SATZ_EINFACH_OHNE_UEBERTRAGER {
            get {
                return ResourceManager.GetString("ZPG_AUSHINW_SATZ_EINFACH_OHNE_UEBERTRAGER", resourceCulture);
            }
        }
        
        public static string ZPG_AUSHINW_SPEICHERAUSLEGUNG_NICHT_RECHENBAR {
            get {
                return ResourceManager.GetString("ZPG_AUSHINW_SPEICHERAUSLEGUNG_NICHT_RECHENBAR", resourceCulture);
            }
        }
        
        public static string ZPG_AUSHINW_SPEICHERTEMPERATUR_GROSSANLAGE {
            get {
                return ResourceManager.GetString("ZPG_AUSHINW_SPEICHERTEMPERATUR_GROSSANLAGE", resourceCulture);
            }
        }
        
        public static string ZPG_AUSHINW_SPEICHERTEMPERATUR_UNTER_MINDEST {
            get {
                return ResourceManager.GetString("ZPG_AUSHINW_SPEICHERTEMPERATUR_UNTER_MINDEST", resourceCulture);
            }
        }
        
        public static string ZPG_AUSHINW_SPEICHERVERLUST_NULL {
            get {
                return ResourceManager.GetString("ZPG_AUSHINW_SPEICHERVERLUST_NULL", resourceCulture);
            }
        }
        
        public static string ZPG_AUSHINW_SPITZEN_UNTERSCHAETZT {
            get {
                return ResourceManager.GetString("ZPG_AUSHINW_SPITZEN_UNTERSCHAETZT", resourceCulture);
            }
        }
        
        public static string ZPG_AUSHINW_STOCHASTIK_NICHT_RECHENBAR {
            get {
                return ResourceManager.GetString("ZPG_AUSHINW_STOCHASTIK_NICHT_RECHENBAR", resourceCulture);
            }
        }
        
        public static string ZPG_AUSHINW_SUMMENKONTROLLE {
            get {
                return ResourceManager.GetString("ZPG_AUSHINW_SUMMENKONTROLLE", resourceCulture);
            }
        }
        
        public static string ZPG_AUSHINW_SUMMENLINIE_AUSSERHALB_BAND {
            get {
                return ResourceManager.GetString("ZPG_AUSHINW_SUMMENLINIE_AUSSERHALB_BAND", resourceCulture);
            }
        }
        
        public static string ZPG_AUSHINW_SUMMENLINIE_NICHT_MONOTON {
            get {
                return ResourceManager.GetString("ZPG_AUSHINW_SUMMENLINIE_NICHT_MONOTON", resourceCulture);
            }
        }
        
        public static string ZPG_AUSHINW_UEBERTRAGER_UNPLAUSIBEL {
            get {
                return ResourceManager.GetString("ZPG_AUSHINW_UEBERTRAGER_UNPLAUSIBEL", resourceCulture);
            }
        }
        
        public static string ZPG_AUSHINW_WERTEPAARKURVE {
            get {
                return ResourceManager.GetString("ZPG_AUSHINW_WERTEPAARKURVE", resourceCulture);
            }
        }
        
        public static string ZPG_AUSHINW_WOHNUNGSSTATION_JE_EINHEIT {
            get {
                return ResourceManager.GetString("ZPG_AUSHINW_WOHNUNGSSTATION_JE_EINHEIT", resourceCulture);
            }
        }
        
        public static string ZPG_AUSHINW_WURZEL_N_VERGLEICH {
            get {
                return ResourceManager.GetString("ZPG_AUSHINW_WURZEL_N_VERGLEICH", resourceCulture);
            }
        }
        
        public static string ZPG_AUSHINW_ZIRKULATION_NICHT_RECHENBAR {
            get {
                return ResourceManager.GetString("ZPG_AUSHINW_ZIRKULATION_NICHT_RECHENBAR", resourceCulture);
            }
        }
        
        public static string ZPG_AUSKURZ_HAUPT_SPEICHER {
            get {
                return ResourceManager.GetString("ZPG_AUSKURZ_HAUPT_SPEICHER", resourceCulture);
            }
        }
        
        public static string ZPG_AUSKURZ_HAUPT_SPITZE {
            get {
                return ResourceManager.GetString("ZPG_AUSKURZ_HAUPT_SPITZE", resourceCulture);
            }
        }
        
        public static string ZPG_AUSKURZ_NICHT {
            get {
                return ResourceManager.GetString("ZPG_AUSKURZ_NICHT", resourceCulture);
            }
        }
        
        public static string ZPG_AUSKURZ_SPEICHER {
            get {
                return ResourceManager.GetString("ZPG_AUSKURZ_SPEICHER", resourceCulture);
            }
        }
        
        public static string ZPG_AUSKURZ_SPEICHER_VOLUMEN {
            get {
                return ResourceManager.GetString("ZPG_AUSKURZ_SPEICHER_VOLUMEN", resourceCulture);
            }
        }
        
        public static string ZPG_AUSKURZ_SPITZE {
            get {
                return ResourceManager.GetString("ZPG_AUSKURZ_SPITZE", resourceCulture);
            }
        }
        
        public static string ZPG_AUSKURZ_SPITZE_SUMME {
            get {
                return ResourceManager.GetString("ZPG_AUSKURZ_SPITZE_SUMME", resourceCulture);
            }
        }
        
        public static string ZPG_AUSLEGUNG_OHNE_PUNKT {
            get {
                return ResourceManager.GetString("ZPG_AUSLEGUNG_OHNE_PUNKT", resourceCulture);
            }
        }
        
        public static string ZPG_AUSSTATTUNG_VORGABE {
            get {
                return ResourceManager.GetString("ZPG_AUSSTATTUNG_VORGABE", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_A100_BAUFORM_LIEGEND {
            get {
                return ResourceManager.GetString("ZPG_AUS_A100_BAUFORM_LIEGEND", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_A100_BAUFORM_STEHEND {
            get {
                return ResourceManager.GetString("ZPG_AUS_A100_BAUFORM_STEHEND", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_A100_ERZEUGER_BHKW {
            get {
                return ResourceManager.GetString("ZPG_AUS_A100_ERZEUGER_BHKW", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_A100_ERZEUGER_HACKSCHNITZEL {
            get {
                return ResourceManager.GetString("ZPG_AUS_A100_ERZEUGER_HACKSCHNITZEL", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_A100_ERZEUGER_HOLZ {
            get {
                return ResourceManager.GetString("ZPG_AUS_A100_ERZEUGER_HOLZ", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_A100_ERZEUGER_PELLET {
            get {
                return ResourceManager.GetString("ZPG_AUS_A100_ERZEUGER_PELLET", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_A100_ERZEUGER_WANDGERAET {
            get {
                return ResourceManager.GetString("ZPG_AUS_A100_ERZEUGER_WANDGERAET", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_A100_HERL_BAUFORM {
            get {
                return ResourceManager.GetString("ZPG_AUS_A100_HERL_BAUFORM", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_A100_HERL_TRAEGHEIT {
            get {
                return ResourceManager.GetString("ZPG_AUS_A100_HERL_TRAEGHEIT", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_A100_HERL_UEBERTEMPERATUR {
            get {
                return ResourceManager.GetString("ZPG_AUS_A100_HERL_UEBERTEMPERATUR", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_A100_LBL_BAUFORM {
            get {
                return ResourceManager.GetString("ZPG_AUS_A100_LBL_BAUFORM", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_A100_LBL_TRAEGHEIT_KAPAZITAET {
            get {
                return ResourceManager.GetString("ZPG_AUS_A100_LBL_TRAEGHEIT_KAPAZITAET", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_A100_LBL_TRAEGHEIT_MASSE {
            get {
                return ResourceManager.GetString("ZPG_AUS_A100_LBL_TRAEGHEIT_MASSE", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_A100_LBL_TRAEGHEIT_UMGEBUNG {
            get {
                return ResourceManager.GetString("ZPG_AUS_A100_LBL_TRAEGHEIT_UMGEBUNG", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_A100_LBL_TRAEGHEIT_WASSER {
            get {
                return ResourceManager.GetString("ZPG_AUS_A100_LBL_TRAEGHEIT_WASSER", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_A100_LBL_UEBERTEMPERATUR {
            get {
                return ResourceManager.GetString("ZPG_AUS_A100_LBL_UEBERTEMPERATUR", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_AUTO {
            get {
                return ResourceManager.GetString("ZPG_AUS_AUTO", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_BANNER_SPITZEN {
            get {
                return ResourceManager.GetString("ZPG_AUS_BANNER_SPITZEN", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_BEDARFSKENNZAHL {
            get {
                return ResourceManager.GetString("ZPG_AUS_BEDARFSKENNZAHL", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_BEDARFSTAG_GRUPPE {
            get {
                return ResourceManager.GetString("ZPG_AUS_BEDARFSTAG_GRUPPE", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_BTN_KONSTRUIEREN {
            get {
                return ResourceManager.GetString("ZPG_AUS_BTN_KONSTRUIEREN", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_BTN_UEBERGEBEN {
            get {
                return ResourceManager.GetString("ZPG_AUS_BTN_UEBERGEBEN", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_BTN_VORSCHLAG {
            get {
                return ResourceManager.GetString("ZPG_AUS_BTN_VORSCHLAG", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_BTN_VORSCHLAG_WAEHLEN {
            get {
                return ResourceManager.GetString("ZPG_AUS_BTN_VORSCHLAG_WAEHLEN", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_DATUM {
            get {
                return ResourceManager.GetString("ZPG_AUS_DATUM", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_DIN_HERLEITUNG {
            get {
                return ResourceManager.GetString("ZPG_AUS_DIN_HERLEITUNG", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_DIN_MIT_WOHNUNGSTABELLE {
            get {
                return ResourceManager.GetString("ZPG_AUS_DIN_MIT_WOHNUNGSTABELLE", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_DIN_NORM_EINHEIT {
            get {
                return ResourceManager.GetString("ZPG_AUS_DIN_NORM_EINHEIT", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_DIN_NORM_EINHEIT_TEIL {
            get {
                return ResourceManager.GetString("ZPG_AUS_DIN_NORM_EINHEIT_TEIL", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_DIN_PERSONEN {
            get {
                return ResourceManager.GetString("ZPG_AUS_DIN_PERSONEN", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_DIN_WOHNEINHEIT {
            get {
                return ResourceManager.GetString("ZPG_AUS_DIN_WOHNEINHEIT", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_DIN_WOHNEINHEITEN {
            get {
                return ResourceManager.GetString("ZPG_AUS_DIN_WOHNEINHEITEN", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_DMAX_NULL {
            get {
                return ResourceManager.GetString("ZPG_AUS_DMAX_NULL", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_ECODESIGN_AUS_PERSONEN {
            get {
                return ResourceManager.GetString("ZPG_AUS_ECODESIGN_AUS_PERSONEN", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_ECODESIGN_HAUSHALT {
            get {
                return ResourceManager.GetString("ZPG_AUS_ECODESIGN_HAUSHALT", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_ECODESIGN_HAUSHALTE {
            get {
                return ResourceManager.GetString("ZPG_AUS_ECODESIGN_HAUSHALTE", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_ECODESIGN_HERLEITUNG {
            get {
                return ResourceManager.GetString("ZPG_AUS_ECODESIGN_HERLEITUNG", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_ECODESIGN_UEBER_GRENZE {
            get {
                return ResourceManager.GetString("ZPG_AUS_ECODESIGN_UEBER_GRENZE", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_EINHEIT_TAGE {
            get {
                return ResourceManager.GetString("ZPG_AUS_EINHEIT_TAGE", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_EMPFEHLUNG {
            get {
                return ResourceManager.GetString("ZPG_AUS_EMPFEHLUNG", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_EMPFEHLUNG_KEINE {
            get {
                return ResourceManager.GetString("ZPG_AUS_EMPFEHLUNG_KEINE", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_ENTFAELLT {
            get {
                return ResourceManager.GetString("ZPG_AUS_ENTFAELLT", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_ENTWURFSSTAND {
            get {
                return ResourceManager.GetString("ZPG_AUS_ENTWURFSSTAND", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_ERZEUGERART_BESTAND {
            get {
                return ResourceManager.GetString("ZPG_AUS_ERZEUGERART_BESTAND", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_ERZEUGERART_EINGABE {
            get {
                return ResourceManager.GetString("ZPG_AUS_ERZEUGERART_EINGABE", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_ERZEUGERART_MEHRDEUTIG {
            get {
                return ResourceManager.GetString("ZPG_AUS_ERZEUGERART_MEHRDEUTIG", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_ERZEUGERART_OHNE {
            get {
                return ResourceManager.GetString("ZPG_AUS_ERZEUGERART_OHNE", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_ERZEUGERART_VORSCHLAG {
            get {
                return ResourceManager.GetString("ZPG_AUS_ERZEUGERART_VORSCHLAG", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_ERZEUGER_KESSEL {
            get {
                return ResourceManager.GetString("ZPG_AUS_ERZEUGER_KESSEL", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_ERZEUGER_WAERMEPUMPE {
            get {
                return ResourceManager.GetString("ZPG_AUS_ERZEUGER_WAERMEPUMPE", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_FUELLSTAND {
            get {
                return ResourceManager.GetString("ZPG_AUS_FUELLSTAND", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_FUELLSTAND_VORGABE {
            get {
                return ResourceManager.GetString("ZPG_AUS_FUELLSTAND_VORGABE", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_FUELLSTAND_VORGABE_WAHL {
            get {
                return ResourceManager.GetString("ZPG_AUS_FUELLSTAND_VORGABE_WAHL", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_FUELLSTAND_WAHL {
            get {
                return ResourceManager.GetString("ZPG_AUS_FUELLSTAND_WAHL", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_FUELLSTAND_WAHL_GESPERRT {
            get {
                return ResourceManager.GetString("ZPG_AUS_FUELLSTAND_WAHL_GESPERRT", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_GEWAEHLTER_PUNKT {
            get {
                return ResourceManager.GetString("ZPG_AUS_GEWAEHLTER_PUNKT", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_GLF_P {
            get {
                return ResourceManager.GetString("ZPG_AUS_GLF_P", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_GLF_P_BEZUG {
            get {
                return ResourceManager.GetString("ZPG_AUS_GLF_P_BEZUG", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_GLF_V {
            get {
                return ResourceManager.GetString("ZPG_AUS_GLF_V", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_GLF_V_BEZUG {
            get {
                return ResourceManager.GetString("ZPG_AUS_GLF_V_BEZUG", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_GROESSTER_WERT {
            get {
                return ResourceManager.GetString("ZPG_AUS_GROESSTER_WERT", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_GRP_EINGABEN {
            get {
                return ResourceManager.GetString("ZPG_AUS_GRP_EINGABEN", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_GRP_HERKUNFT {
            get {
                return ResourceManager.GetString("ZPG_AUS_GRP_HERKUNFT", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_GRP_TOPOLOGIE {
            get {
                return ResourceManager.GetString("ZPG_AUS_GRP_TOPOLOGIE", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_GRP_VERGLEICH_EINGABEN {
            get {
                return ResourceManager.GetString("ZPG_AUS_GRP_VERGLEICH_EINGABEN", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_GRUND_A100 {
            get {
                return ResourceManager.GetString("ZPG_AUS_GRUND_A100", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_GRUND_ECODESIGN {
            get {
                return ResourceManager.GetString("ZPG_AUS_GRUND_ECODESIGN", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_GRUND_KONSISTENZ {
            get {
                return ResourceManager.GetString("ZPG_AUS_GRUND_KONSISTENZ", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_GRUND_NICHT_BELASTBAR {
            get {
                return ResourceManager.GetString("ZPG_AUS_GRUND_NICHT_BELASTBAR", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_GRUND_NOCH_NICHT {
            get {
                return ResourceManager.GetString("ZPG_AUS_GRUND_NOCH_NICHT", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_GRUND_NORMTAG {
            get {
                return ResourceManager.GetString("ZPG_AUS_GRUND_NORMTAG", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_GRUND_ROHRNETZ {
            get {
                return ResourceManager.GetString("ZPG_AUS_GRUND_ROHRNETZ", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_GRUND_UEBERGEBEN {
            get {
                return ResourceManager.GetString("ZPG_AUS_GRUND_UEBERGEBEN", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_HERKUNFT_LEER {
            get {
                return ResourceManager.GetString("ZPG_AUS_HERKUNFT_LEER", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_HERKUNFT_SP_GROESSE {
            get {
                return ResourceManager.GetString("ZPG_AUS_HERKUNFT_SP_GROESSE", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_HERKUNFT_SP_QUELLE {
            get {
                return ResourceManager.GetString("ZPG_AUS_HERKUNFT_SP_QUELLE", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_HERKUNFT_SP_STAND {
            get {
                return ResourceManager.GetString("ZPG_AUS_HERKUNFT_SP_STAND", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_HERKUNFT_SP_VERMERK {
            get {
                return ResourceManager.GetString("ZPG_AUS_HERKUNFT_SP_VERMERK", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_HERKUNFT_SP_WERT {
            get {
                return ResourceManager.GetString("ZPG_AUS_HERKUNFT_SP_WERT", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_HERKUNFT_SP_ZONE {
            get {
                return ResourceManager.GetString("ZPG_AUS_HERKUNFT_SP_ZONE", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_HERKUNFT_UNTER {
            get {
                return ResourceManager.GetString("ZPG_AUS_HERKUNFT_UNTER", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_HERL_ANGESETZT {
            get {
                return ResourceManager.GetString("ZPG_AUS_HERL_ANGESETZT", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_HERL_ERZEUGER {
            get {
                return ResourceManager.GetString("ZPG_AUS_HERL_ERZEUGER", resourceCulture);
            }
        }
        
        public static string ZPG_AUS_HERL_FUELLSTAND {
            get {
                return ResourceManager.GetString("ZPG_AUS_HERL_FUELLSTAND", resourceCulture);
            }
        }
    }
}
