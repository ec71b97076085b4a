namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {
        
        public static string GEBK_MSG_UEB_RUECKLAUF {
            get {
                return ResourceManager.GetString("GEBK_MSG_UEB_RUECKLAUF", resourceCulture);
            }
        }
        
        public static string GEBK_MSG_UEB_VORLAUF_RAUM {
            get {
                return ResourceManager.GetString("GEBK_MSG_UEB_VORLAUF_RAUM", resourceCulture);
            }
        }
        
        public static string GEBK_MSG_UNGUELTIG {
            get {
                return ResourceManager.GetString("GEBK_MSG_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string GEBK_MSG_U_BEREICH {
            get {
                return ResourceManager.GetString("GEBK_MSG_U_BEREICH", resourceCulture);
            }
        }
        
        public static string GEBK_MSG_ZAHL {
            get {
                return ResourceManager.GetString("GEBK_MSG_ZAHL", resourceCulture);
            }
        }
        
        public static string GEBK_PLATZHALTER_KEINE {
            get {
                return ResourceManager.GetString("GEBK_PLATZHALTER_KEINE", resourceCulture);
            }
        }
        
        public static string GEBK_RAND_AUSSENLUFT {
            get {
                return ResourceManager.GetString("GEBK_RAND_AUSSENLUFT", resourceCulture);
            }
        }
        
        public static string GEBK_RAND_ERDREICH {
            get {
                return ResourceManager.GetString("GEBK_RAND_ERDREICH", resourceCulture);
            }
        }
        
        public static string GEBK_RAND_KELLER {
            get {
                return ResourceManager.GetString("GEBK_RAND_KELLER", resourceCulture);
            }
        }
        
        public static string GEBK_RECHENWEG_TAGESBILANZ {
            get {
                return ResourceManager.GetString("GEBK_RECHENWEG_TAGESBILANZ", resourceCulture);
            }
        }
        
        public static string GEBK_RECHENWEG_VDI6007 {
            get {
                return ResourceManager.GetString("GEBK_RECHENWEG_VDI6007", resourceCulture);
            }
        }
        
        public static string GEBK_REGELGROESSE_OPERATIV {
            get {
                return ResourceManager.GetString("GEBK_REGELGROESSE_OPERATIV", resourceCulture);
            }
        }
        
        public static string GEBK_REGELGROESSE_RAUMLUFT {
            get {
                return ResourceManager.GetString("GEBK_REGELGROESSE_RAUMLUFT", resourceCulture);
            }
        }
        
        public static string GEBK_REITER_HUELLE {
            get {
                return ResourceManager.GetString("GEBK_REITER_HUELLE", resourceCulture);
            }
        }
        
        public static string GEBK_REITER_TEMPERATUREN {
            get {
                return ResourceManager.GetString("GEBK_REITER_TEMPERATUREN", resourceCulture);
            }
        }
        
        public static string GEBK_RUECKFALL_BAUWEISE {
            get {
                return ResourceManager.GetString("GEBK_RUECKFALL_BAUWEISE", resourceCulture);
            }
        }
        
        public static string GEBK_RUECKFALL_BAUWEISE_KEINE {
            get {
                return ResourceManager.GetString("GEBK_RUECKFALL_BAUWEISE_KEINE", resourceCulture);
            }
        }
        
        public static string GEBK_RUECKFALL_FENSTER {
            get {
                return ResourceManager.GetString("GEBK_RUECKFALL_FENSTER", resourceCulture);
            }
        }
        
        public static string GEBK_RUECKFALL_FENSTER_KEINES {
            get {
                return ResourceManager.GetString("GEBK_RUECKFALL_FENSTER_KEINES", resourceCulture);
            }
        }
        
        public static string GEBK_SPERRE_ERDREICH_U_WIRKSAM {
            get {
                return ResourceManager.GetString("GEBK_SPERRE_ERDREICH_U_WIRKSAM", resourceCulture);
            }
        }
        
        public static string GEBK_SP_A_L {
            get {
                return ResourceManager.GetString("GEBK_SP_A_L", resourceCulture);
            }
        }
        
        public static string GEBK_SP_BAUTEIL {
            get {
                return ResourceManager.GetString("GEBK_SP_BAUTEIL", resourceCulture);
            }
        }
        
        public static string GEBK_SP_RANDBEDINGUNG {
            get {
                return ResourceManager.GetString("GEBK_SP_RANDBEDINGUNG", resourceCulture);
            }
        }
        
        public static string GEBK_SP_UA {
            get {
                return ResourceManager.GetString("GEBK_SP_UA", resourceCulture);
            }
        }
        
        public static string GEBK_SP_U_PSI {
            get {
                return ResourceManager.GetString("GEBK_SP_U_PSI", resourceCulture);
            }
        }
        
        public static string GEBK_TITEL {
            get {
                return ResourceManager.GetString("GEBK_TITEL", resourceCulture);
            }
        }
        
        public static string GEBK_UABS_KUEHLUEBERGABE {
            get {
                return ResourceManager.GetString("GEBK_UABS_KUEHLUEBERGABE", resourceCulture);
            }
        }
        
        public static string GEBK_UEBERGABE_FLAECHE {
            get {
                return ResourceManager.GetString("GEBK_UEBERGABE_FLAECHE", resourceCulture);
            }
        }
        
        public static string GEBK_UEBERGABE_IDEAL {
            get {
                return ResourceManager.GetString("GEBK_UEBERGABE_IDEAL", resourceCulture);
            }
        }
        
        public static string GEBK_UEBERGABE_KONVEKTOR {
            get {
                return ResourceManager.GetString("GEBK_UEBERGABE_KONVEKTOR", resourceCulture);
            }
        }
        
        public static string GEBK_UEBERGABE_RADIATOR {
            get {
                return ResourceManager.GetString("GEBK_UEBERGABE_RADIATOR", resourceCulture);
            }
        }
        
        public static string GEBK_VERWENDUNG_NICHTWOHN {
            get {
                return ResourceManager.GetString("GEBK_VERWENDUNG_NICHTWOHN", resourceCulture);
            }
        }
        
        public static string GEBK_VERWENDUNG_WOHN {
            get {
                return ResourceManager.GetString("GEBK_VERWENDUNG_WOHN", resourceCulture);
            }
        }
        
        public static string GEBK_VORGABE {
            get {
                return ResourceManager.GetString("GEBK_VORGABE", resourceCulture);
            }
        }
        
        public static string GEBK_VORGABE_HERGELEITET {
            get {
                return ResourceManager.GetString("GEBK_VORGABE_HERGELEITET", resourceCulture);
            }
        }
        
        public static string GEBK_VORGABE_KEINE_GRENZE {
            get {
                return ResourceManager.GetString("GEBK_VORGABE_KEINE_GRENZE", resourceCulture);
            }
        }
        
        public static string GEBK_VORGABE_KUEHLUNG_AUS {
            get {
                return ResourceManager.GetString("GEBK_VORGABE_KUEHLUNG_AUS", resourceCulture);
            }
        }
        
        public static string GEBK_VORGABE_UNBEGRENZT {
            get {
                return ResourceManager.GetString("GEBK_VORGABE_UNBEGRENZT", resourceCulture);
            }
        }
        
        public static string GEBK_ZEILE_AUSLEGUNG_AUSSEN {
            get {
                return ResourceManager.GetString("GEBK_ZEILE_AUSLEGUNG_AUSSEN", resourceCulture);
            }
        }
        
        public static string GEBK_ZEILE_AUSLEGUNG_AUSSEN_OHNE {
            get {
                return ResourceManager.GetString("GEBK_ZEILE_AUSLEGUNG_AUSSEN_OHNE", resourceCulture);
            }
        }
        
        public static string GEBK_ZEILE_AUSLEGUNG_RAUM {
            get {
                return ResourceManager.GetString("GEBK_ZEILE_AUSLEGUNG_RAUM", resourceCulture);
            }
        }
        
        public static string GEBK_ZEILE_AUSSENWAND {
            get {
                return ResourceManager.GetString("GEBK_ZEILE_AUSSENWAND", resourceCulture);
            }
        }
        
        public static string GEBK_ZEILE_BODENPLATTE {
            get {
                return ResourceManager.GetString("GEBK_ZEILE_BODENPLATTE", resourceCulture);
            }
        }
        
        public static string GEBK_ZEILE_DACH {
            get {
                return ResourceManager.GetString("GEBK_ZEILE_DACH", resourceCulture);
            }
        }
        
        public static string GEBK_ZEILE_ERDREICH_RECHNUNG {
            get {
                return ResourceManager.GetString("GEBK_ZEILE_ERDREICH_RECHNUNG", resourceCulture);
            }
        }
        
        public static string GEBK_ZEILE_ERDREICH_VORGABE {
            get {
                return ResourceManager.GetString("GEBK_ZEILE_ERDREICH_VORGABE", resourceCulture);
            }
        }
        
        public static string GEBK_ZEILE_FENSTER {
            get {
                return ResourceManager.GetString("GEBK_ZEILE_FENSTER", resourceCulture);
            }
        }
        
        public static string GEBK_ZEILE_HEIZKURVE_AN {
            get {
                return ResourceManager.GetString("GEBK_ZEILE_HEIZKURVE_AN", resourceCulture);
            }
        }
        
        public static string GEBK_ZEILE_HEIZKURVE_AUS {
            get {
                return ResourceManager.GetString("GEBK_ZEILE_HEIZKURVE_AUS", resourceCulture);
            }
        }
        
        public static string GEBK_ZEILE_HERLEITUNG_BEFUND {
            get {
                return ResourceManager.GetString("GEBK_ZEILE_HERLEITUNG_BEFUND", resourceCulture);
            }
        }
        
        public static string GEBK_ZEILE_KUEHLKURVE {
            get {
                return ResourceManager.GetString("GEBK_ZEILE_KUEHLKURVE", resourceCulture);
            }
        }
        
        public static string GEBK_ZEILE_KUEHLUEBERGABE_ART {
            get {
                return ResourceManager.GetString("GEBK_ZEILE_KUEHLUEBERGABE_ART", resourceCulture);
            }
        }
        
        public static string GEBK_ZEILE_KUEHLUEBERGABE_AUS {
            get {
                return ResourceManager.GetString("GEBK_ZEILE_KUEHLUEBERGABE_AUS", resourceCulture);
            }
        }
        
        public static string GEBK_ZEILE_KUEHLUEBERGABE_IDEAL {
            get {
                return ResourceManager.GetString("GEBK_ZEILE_KUEHLUEBERGABE_IDEAL", resourceCulture);
            }
        }
        
        public static string GEBK_ZEILE_KUEHLUNG_AN {
            get {
                return ResourceManager.GetString("GEBK_ZEILE_KUEHLUNG_AN", resourceCulture);
            }
        }
        
        public static string GEBK_ZEILE_KUEHLUNG_AUS {
            get {
                return ResourceManager.GetString("GEBK_ZEILE_KUEHLUNG_AUS", resourceCulture);
            }
        }
        
        public static string GEBK_ZEILE_KUEHLUNG_BESTANDSWEG {
            get {
                return ResourceManager.GetString("GEBK_ZEILE_KUEHLUNG_BESTANDSWEG", resourceCulture);
            }
        }
        
        public static string GEBK_ZEILE_KUEHLUNG_PROJEKT {
            get {
                return ResourceManager.GetString("GEBK_ZEILE_KUEHLUNG_PROJEKT", resourceCulture);
            }
        }
        
        public static string GEBK_ZEILE_KUEHL_AUSLEGUNG_RAUM {
            get {
                return ResourceManager.GetString("GEBK_ZEILE_KUEHL_AUSLEGUNG_RAUM", resourceCulture);
            }
        }
        
        public static string GEBK_ZEILE_KUEHL_GRENZE {
            get {
                return ResourceManager.GetString("GEBK_ZEILE_KUEHL_GRENZE", resourceCulture);
            }
        }
        
        public static string GEBK_ZEILE_KUEHL_GRENZE_KEINE {
            get {
                return ResourceManager.GetString("GEBK_ZEILE_KUEHL_GRENZE_KEINE", resourceCulture);
            }
        }
        
        public static string GEBK_ZEILE_KUEHL_GRENZE_UEBER_AUSLEGUNG {
            get {
                return ResourceManager.GetString("GEBK_ZEILE_KUEHL_GRENZE_UEBER_AUSLEGUNG", resourceCulture);
            }
        }
        
        public static string GEBK_ZEILE_KUEHL_NENNLEISTUNG {
            get {
                return ResourceManager.GetString("GEBK_ZEILE_KUEHL_NENNLEISTUNG", resourceCulture);
            }
        }
        
        public static string GEBK_ZEILE_KUEHL_NENNLEISTUNG_OHNE {
            get {
                return ResourceManager.GetString("GEBK_ZEILE_KUEHL_NENNLEISTUNG_OHNE", resourceCulture);
            }
        }
        
        public static string GEBK_ZEILE_KUEHL_OHNE_SOLLWERT {
            get {
                return ResourceManager.GetString("GEBK_ZEILE_KUEHL_OHNE_SOLLWERT", resourceCulture);
            }
        }
        
        public static string GEBK_ZEILE_KUEHL_PROJEKT {
            get {
                return ResourceManager.GetString("GEBK_ZEILE_KUEHL_PROJEKT", resourceCulture);
            }
        }
        
        public static string GEBK_ZEILE_KUEHL_PROJEKT_OHNE_KAELTE {
            get {
                return ResourceManager.GetString("GEBK_ZEILE_KUEHL_PROJEKT_OHNE_KAELTE", resourceCulture);
            }
        }
        
        public static string GEBK_ZEILE_KUEHL_PROJEKT_OHNE_STUFE {
            get {
                return ResourceManager.GetString("GEBK_ZEILE_KUEHL_PROJEKT_OHNE_STUFE", resourceCulture);
            }
        }
        
        public static string GEBK_ZEILE_KUEHL_SENSIBEL {
            get {
                return ResourceManager.GetString("GEBK_ZEILE_KUEHL_SENSIBEL", resourceCulture);
            }
        }
        
        public static string GEBK_ZEILE_KUEHL_VORLAUF_ANLAGE {
            get {
                return ResourceManager.GetString("GEBK_ZEILE_KUEHL_VORLAUF_ANLAGE", resourceCulture);
            }
        }
        
        public static string GEBK_ZEILE_KUEHL_VORLAUF_AUSLEGUNG {
            get {
                return ResourceManager.GetString("GEBK_ZEILE_KUEHL_VORLAUF_AUSLEGUNG", resourceCulture);
            }
        }
        
        public static string GEBK_ZEILE_KUEHL_VORLAUF_GEMISCHT {
            get {
                return ResourceManager.GetString("GEBK_ZEILE_KUEHL_VORLAUF_GEMISCHT", resourceCulture);
            }
        }
        
        public static string GEBK_ZEILE_KUEHL_VORLAUF_OHNE {
            get {
                return ResourceManager.GetString("GEBK_ZEILE_KUEHL_VORLAUF_OHNE", resourceCulture);
            }
        }
        
        public static string GEBK_ZEILE_KUEHL_WIRKSAM {
            get {
                return ResourceManager.GetString("GEBK_ZEILE_KUEHL_WIRKSAM", resourceCulture);
            }
        }
        
        public static string GEBK_ZEILE_NENNLEISTUNG {
            get {
                return ResourceManager.GetString("GEBK_ZEILE_NENNLEISTUNG", resourceCulture);
            }
        }
        
        public static string GEBK_ZEILE_NENNLEISTUNG_OHNE {
            get {
                return ResourceManager.GetString("GEBK_ZEILE_NENNLEISTUNG_OHNE", resourceCulture);
            }
        }
        
        public static string GEBK_ZEILE_PROPORTIONALBAND {
            get {
                return ResourceManager.GetString("GEBK_ZEILE_PROPORTIONALBAND", resourceCulture);
            }
        }
        
        public static string GEBK_ZEILE_RECHENWEG_TAGESBILANZ {
            get {
                return ResourceManager.GetString("GEBK_ZEILE_RECHENWEG_TAGESBILANZ", resourceCulture);
            }
        }
        
        public static string GEBK_ZEILE_RECHENWEG_VDI6007 {
            get {
                return ResourceManager.GetString("GEBK_ZEILE_RECHENWEG_VDI6007", resourceCulture);
            }
        }
        
        public static string GEBK_ZEILE_RECHENWEG_VORGABE {
            get {
                return ResourceManager.GetString("GEBK_ZEILE_RECHENWEG_VORGABE", resourceCulture);
            }
        }
        
        public static string GEBK_ZEILE_SOLLWERTPROFIL_MIT {
            get {
                return ResourceManager.GetString("GEBK_ZEILE_SOLLWERTPROFIL_MIT", resourceCulture);
            }
        }
        
        public static string GEBK_ZEILE_SOLLWERTPROFIL_OHNE {
            get {
                return ResourceManager.GetString("GEBK_ZEILE_SOLLWERTPROFIL_OHNE", resourceCulture);
            }
        }
        
        public static string GEBK_ZEILE_SOLL_FERIEN {
            get {
                return ResourceManager.GetString("GEBK_ZEILE_SOLL_FERIEN", resourceCulture);
            }
        }
        
        public static string GEBK_ZEILE_SOLL_FERIEN_KEINE {
            get {
                return ResourceManager.GetString("GEBK_ZEILE_SOLL_FERIEN_KEINE", resourceCulture);
            }
        }
        
        public static string GEBK_ZEILE_SOLL_NACHT_TAGESBILANZ {
            get {
                return ResourceManager.GetString("GEBK_ZEILE_SOLL_NACHT_TAGESBILANZ", resourceCulture);
            }
        }
        
        public static string GEBK_ZEILE_SOLL_WERKTAGS {
            get {
                return ResourceManager.GetString("GEBK_ZEILE_SOLL_WERKTAGS", resourceCulture);
            }
        }
        
        public static string GEBK_ZEILE_SOLL_WOCHENENDE {
            get {
                return ResourceManager.GetString("GEBK_ZEILE_SOLL_WOCHENENDE", resourceCulture);
            }
        }
        
        public static string GEBK_ZEILE_SOLL_WOCHENENDE_KEINE {
            get {
                return ResourceManager.GetString("GEBK_ZEILE_SOLL_WOCHENENDE_KEINE", resourceCulture);
            }
        }
        
        public static string GEBK_ZEILE_SONSTIGES {
            get {
                return ResourceManager.GetString("GEBK_ZEILE_SONSTIGES", resourceCulture);
            }
        }
        
        public static string GEBK_ZEILE_UEBERGABE_ART {
            get {
                return ResourceManager.GetString("GEBK_ZEILE_UEBERGABE_ART", resourceCulture);
            }
        }
        
        public static string GEBK_ZEILE_UEBERGABE_AUS {
            get {
                return ResourceManager.GetString("GEBK_ZEILE_UEBERGABE_AUS", resourceCulture);
            }
        }
        
        public static string GEBK_ZEILE_UEBERGABE_BESTANDSWEG {
            get {
                return ResourceManager.GetString("GEBK_ZEILE_UEBERGABE_BESTANDSWEG", resourceCulture);
            }
        }
        
        public static string GEBK_ZEILE_UEBERGABE_IDEAL {
            get {
                return ResourceManager.GetString("GEBK_ZEILE_UEBERGABE_IDEAL", resourceCulture);
            }
        }
        
        public static string GEBK_ZEILE_UEBERGABE_PROJEKT {
            get {
                return ResourceManager.GetString("GEBK_ZEILE_UEBERGABE_PROJEKT", resourceCulture);
            }
        }
        
        public static string GEBK_ZEILE_WB_DACH {
            get {
                return ResourceManager.GetString("GEBK_ZEILE_WB_DACH", resourceCulture);
            }
        }
        
        public static string GEBK_ZEILE_WB_FENSTER {
            get {
                return ResourceManager.GetString("GEBK_ZEILE_WB_FENSTER", resourceCulture);
            }
        }
        
        public static string GEBK_ZEILE_WB_KELLER {
            get {
                return ResourceManager.GetString("GEBK_ZEILE_WB_KELLER", resourceCulture);
            }
        }
        
        public static string GEBK_ZONEN_VORGABE_HOEHE {
            get {
                return ResourceManager.GetString("GEBK_ZONEN_VORGABE_HOEHE", resourceCulture);
            }
        }
        
        public static string GEBK_ZONEN_VORGABE_LUFTWECHSEL {
            get {
                return ResourceManager.GetString("GEBK_ZONEN_VORGABE_LUFTWECHSEL", resourceCulture);
            }
        }
        
        public static string GEBMZ_AUSSTEHEND {
            get {
                return ResourceManager.GetString("GEBMZ_AUSSTEHEND", resourceCulture);
            }
        }
        
        public static string GEBMZ_BLATT {
            get {
                return ResourceManager.GetString("GEBMZ_BLATT", resourceCulture);
            }
        }
        
        public static string GEBMZ_HINWEIS {
            get {
                return ResourceManager.GetString("GEBMZ_HINWEIS", resourceCulture);
            }
        }
        
        public static string GEBMZ_KNOPF {
            get {
                return ResourceManager.GetString("GEBMZ_KNOPF", resourceCulture);
            }
        }
        
        public static string GEBMZ_MSG_DATEI_FEHLT {
            get {
                return ResourceManager.GetString("GEBMZ_MSG_DATEI_FEHLT", resourceCulture);
            }
        }
        
        public static string GEBMZ_MSG_FORMAT {
            get {
                return ResourceManager.GetString("GEBMZ_MSG_FORMAT", resourceCulture);
            }
        }
        
        public static string GEBMZ_MSG_KEINE_PROJEKTKOPIE {
            get {
                return ResourceManager.GetString("GEBMZ_MSG_KEINE_PROJEKTKOPIE", resourceCulture);
            }
        }
        
        public static string GEBMZ_MSG_KEINE_QUELLE {
            get {
                return ResourceManager.GetString("GEBMZ_MSG_KEINE_QUELLE", resourceCulture);
            }
        }
        
        public static string GEBMZ_MSG_NICHT_UEBERNOMMEN {
            get {
                return ResourceManager.GetString("GEBMZ_MSG_NICHT_UEBERNOMMEN", resourceCulture);
            }
        }
        
        public static string GEBMZ_MSG_OHNE_ZONEN {
            get {
                return ResourceManager.GetString("GEBMZ_MSG_OHNE_ZONEN", resourceCulture);
            }
        }
        
        public static string GEBMZ_MSG_PRUEFSUMME {
            get {
                return ResourceManager.GetString("GEBMZ_MSG_PRUEFSUMME", resourceCulture);
            }
        }
        
        public static string GEBMZ_PLAN_PRUEFSUMME {
            get {
                return ResourceManager.GetString("GEBMZ_PLAN_PRUEFSUMME", resourceCulture);
            }
        }
        
        public static string GEBMZ_PLAN_VERLOREN {
            get {
                return ResourceManager.GetString("GEBMZ_PLAN_VERLOREN", resourceCulture);
            }
        }
        
        public static string GEBMZ_PLAN_VORLAGE {
            get {
                return ResourceManager.GetString("GEBMZ_PLAN_VORLAGE", resourceCulture);
            }
        }
        
        public static string GEBMZ_SPERRE_GEAENDERT {
            get {
                return ResourceManager.GetString("GEBMZ_SPERRE_GEAENDERT", resourceCulture);
            }
        }
        
        public static string GEBMZ_SPERRE_KATALOG {
            get {
                return ResourceManager.GetString("GEBMZ_SPERRE_KATALOG", resourceCulture);
            }
        }
        
        public static string GEBMZ_SPERRE_KEINE_QUELLE {
            get {
                return ResourceManager.GetString("GEBMZ_SPERRE_KEINE_QUELLE", resourceCulture);
            }
        }
        
        public static string GEBMZ_SPERRE_LAEUFT {
            get {
                return ResourceManager.GetString("GEBMZ_SPERRE_LAEUFT", resourceCulture);
            }
        }
        
        public static string GEBMZ_SQ_FEHLT {
            get {
                return ResourceManager.GetString("GEBMZ_SQ_FEHLT", resourceCulture);
            }
        }
        
        public static string GEBMZ_SQ_LESBAR {
            get {
                return ResourceManager.GetString("GEBMZ_SQ_LESBAR", resourceCulture);
            }
        }
        
        public static string GEBMZ_SQ_NICHT_LESBAR {
            get {
                return ResourceManager.GetString("GEBMZ_SQ_NICHT_LESBAR", resourceCulture);
            }
        }
        
        public static string GEBMZ_SQ_PRUEFSUMME {
            get {
                return ResourceManager.GetString("GEBMZ_SQ_PRUEFSUMME", resourceCulture);
            }
        }
        
        public static string GEBMZ_SQ_VORHANDEN {
            get {
                return ResourceManager.GetString("GEBMZ_SQ_VORHANDEN", resourceCulture);
            }
        }
        
        public static string GEBMZ_SQ_ZUORDNUNG {
            get {
                return ResourceManager.GetString("GEBMZ_SQ_ZUORDNUNG", resourceCulture);
            }
        }
        
        public static string GEBMZ_SQ_ZUORDNUNG_KEINE {
            get {
                return ResourceManager.GetString("GEBMZ_SQ_ZUORDNUNG_KEINE", resourceCulture);
            }
        }
        
        public static string GEBSIM_BEFUND_GERECHNET {
            get {
                return ResourceManager.GetString("GEBSIM_BEFUND_GERECHNET", resourceCulture);
            }
        }
        
        public static string GEBSIM_BTN_ALLE {
            get {
                return ResourceManager.GetString("GEBSIM_BTN_ALLE", resourceCulture);
            }
        }
        
        public static string GEBSIM_BTN_GEWAEHLT {
            get {
                return ResourceManager.GetString("GEBSIM_BTN_GEWAEHLT", resourceCulture);
            }
        }
        
        public static string GEBSIM_BTN_HINWEIS {
            get {
                return ResourceManager.GetString("GEBSIM_BTN_HINWEIS", resourceCulture);
            }
        }
        
        public static string GEBSIM_BTN_OEFFNEN {
            get {
                return ResourceManager.GetString("GEBSIM_BTN_OEFFNEN", resourceCulture);
            }
        }
        
        public static string GEBSIM_BTN_OEFFNEN_HINWEIS {
            get {
                return ResourceManager.GetString("GEBSIM_BTN_OEFFNEN_HINWEIS", resourceCulture);
            }
        }
        
        public static string GEBSIM_SPERRE_LEER {
            get {
                return ResourceManager.GetString("GEBSIM_SPERRE_LEER", resourceCulture);
            }
        }
        
        public static string GEBSIM_SP_BEFUND {
            get {
                return ResourceManager.GetString("GEBSIM_SP_BEFUND", resourceCulture);
            }
        }
        
        public static string GEBSIM_SP_GEBAEUDE {
            get {
                return ResourceManager.GetString("GEBSIM_SP_GEBAEUDE", resourceCulture);
            }
        }
        
        public static string GEBSIM_SP_HEIZWAERME {
            get {
                return ResourceManager.GetString("GEBSIM_SP_HEIZWAERME", resourceCulture);
            }
        }
        
        public static string GEBSIM_SP_HOECHSTLAST {
            get {
                return ResourceManager.GetString("GEBSIM_SP_HOECHSTLAST", resourceCulture);
            }
        }
        
        public static string GEBSIM_TITEL {
            get {
                return ResourceManager.GetString("GEBSIM_TITEL", resourceCulture);
            }
        }
        
        public static string GEBSIM_ZEILE_SUMME {
            get {
                return ResourceManager.GetString("GEBSIM_ZEILE_SUMME", resourceCulture);
            }
        }
        
        public static string GEBV_BTN_ABBRECHEN {
            get {
                return ResourceManager.GetString("GEBV_BTN_ABBRECHEN", resourceCulture);
            }
        }
        
        public static string GEBV_BTN_OEFFNEN {
            get {
                return ResourceManager.GetString("GEBV_BTN_OEFFNEN", resourceCulture);
            }
        }
        
        public static string GEBV_BTN_PROFIL {
            get {
                return ResourceManager.GetString("GEBV_BTN_PROFIL", resourceCulture);
            }
        }
        
        public static string GEBV_BTN_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("GEBV_BTN_UEBERNEHMEN", resourceCulture);
            }
        }
        
        public static string GEBV_BTN_ZURUECKNEHMEN {
            get {
                return ResourceManager.GetString("GEBV_BTN_ZURUECKNEHMEN", resourceCulture);
            }
        }
        
        public static string GEBV_GRUND_KLASSE {
            get {
                return ResourceManager.GetString("GEBV_GRUND_KLASSE", resourceCulture);
            }
        }
        
        public static string GEBV_GRUND_PROFIL_KEINS {
            get {
                return ResourceManager.GetString("GEBV_GRUND_PROFIL_KEINS", resourceCulture);
            }
        }
        
        public static string GEBV_GRUND_PROFIL_WEG {
            get {
                return ResourceManager.GetString("GEBV_GRUND_PROFIL_WEG", resourceCulture);
            }
        }
        
        public static string GEBV_GRUND_WERTE {
            get {
                return ResourceManager.GetString("GEBV_GRUND_WERTE", resourceCulture);
            }
        }
        
        public static string GEBV_GRUND_ZONEN {
            get {
                return ResourceManager.GetString("GEBV_GRUND_ZONEN", resourceCulture);
            }
        }
        
        public static string GEBV_GRUPPE_PROFIL {
            get {
                return ResourceManager.GetString("GEBV_GRUPPE_PROFIL", resourceCulture);
            }
        }
        
        public static string GEBV_HERKUNFT_FREI {
            get {
                return ResourceManager.GetString("GEBV_HERKUNFT_FREI", resourceCulture);
            }
        }
        
        public static string GEBV_HERKUNFT_KLASSE {
            get {
                return ResourceManager.GetString("GEBV_HERKUNFT_KLASSE", resourceCulture);
            }
        }
        
        public static string GEBV_HERKUNFT_STANDARD {
            get {
                return ResourceManager.GetString("GEBV_HERKUNFT_STANDARD", resourceCulture);
            }
        }
        
        public static string GEBV_MELDUNG_UEBERNOMMEN {
            get {
                return ResourceManager.GetString("GEBV_MELDUNG_UEBERNOMMEN", resourceCulture);
            }
        }
        
        public static string GEBV_MELDUNG_ZURUECK {
            get {
                return ResourceManager.GetString("GEBV_MELDUNG_ZURUECK", resourceCulture);
            }
        }
        
        public static string GEBV_SP_FELD {
            get {
                return ResourceManager.GetString("GEBV_SP_FELD", resourceCulture);
            }
        }
        
        public static string GEBV_SP_JETZT {
            get {
                return ResourceManager.GetString("GEBV_SP_JETZT", resourceCulture);
            }
        }
        
        public static string GEBV_SP_NEU {
            get {
                return ResourceManager.GetString("GEBV_SP_NEU", resourceCulture);
            }
        }
        
        public static string GEBV_TITEL {
            get {
                return ResourceManager.GetString("GEBV_TITEL", resourceCulture);
            }
        }
        
        public static string GEBV_TXT_GLEICH {
            get {
                return ResourceManager.GetString("GEBV_TXT_GLEICH", resourceCulture);
            }
        }
        
        public static string GEBV_TXT_HINWEIS {
            get {
                return ResourceManager.GetString("GEBV_TXT_HINWEIS", resourceCulture);
            }
        }
        
        public static string GEBV_TXT_PROFIL {
            get {
                return ResourceManager.GetString("GEBV_TXT_PROFIL", resourceCulture);
            }
        }
        
        public static string GEBWI_ART_BAUTEIL {
            get {
                return ResourceManager.GetString("GEBWI_ART_BAUTEIL", resourceCulture);
            }
        }
        
        public static string GEBWI_ART_ZONE {
            get {
                return ResourceManager.GetString("GEBWI_ART_ZONE", resourceCulture);
            }
        }
        
        public static string GEBWI_AUSSTEHEND {
            get {
                return ResourceManager.GetString("GEBWI_AUSSTEHEND", resourceCulture);
            }
        }
        
        public static string GEBWI_AUSSTEHEND_BEHALTEN {
            get {
                return ResourceManager.GetString("GEBWI_AUSSTEHEND_BEHALTEN", resourceCulture);
            }
        }
        
        public static string GEBWI_AUSSTEHEND_ENTFERNEN {
            get {
                return ResourceManager.GetString("GEBWI_AUSSTEHEND_ENTFERNEN", resourceCulture);
            }
        }
        
        public static string GEBWI_E254 {
            get {
                return ResourceManager.GetString("GEBWI_E254", resourceCulture);
            }
        }
        
        public static string GEBWI_ENTFERNEN {
            get {
                return ResourceManager.GetString("GEBWI_ENTFERNEN", resourceCulture);
            }
        }
    }
}
