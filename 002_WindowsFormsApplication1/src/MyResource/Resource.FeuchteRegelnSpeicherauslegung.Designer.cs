namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {
        
        public static string FEU_PRUEFGRUND_SDINNENZUGROSS {
            get {
                return ResourceManager.GetString("FEU_PRUEFGRUND_SDINNENZUGROSS", resourceCulture);
            }
        }
        
        public static string FEU_PRUEFGRUND_SDINNENZUKLEIN {
            get {
                return ResourceManager.GetString("FEU_PRUEFGRUND_SDINNENZUKLEIN", resourceCulture);
            }
        }
        
        public static string FEU_PRUEFGRUND_SDSCHICHTZUGROSS {
            get {
                return ResourceManager.GetString("FEU_PRUEFGRUND_SDSCHICHTZUGROSS", resourceCulture);
            }
        }
        
        public static string FEU_PRUEFGRUND_SDSCHICHTZUKLEIN {
            get {
                return ResourceManager.GetString("FEU_PRUEFGRUND_SDSCHICHTZUKLEIN", resourceCulture);
            }
        }
        
        public static string FEU_PRUEFGRUND_TABELLE3UEBERSCHRITTEN {
            get {
                return ResourceManager.GetString("FEU_PRUEFGRUND_TABELLE3UEBERSCHRITTEN", resourceCulture);
            }
        }
        
        public static string FEU_PRUEFGRUND_VARIABLERSDWERT {
            get {
                return ResourceManager.GetString("FEU_PRUEFGRUND_VARIABLERSDWERT", resourceCulture);
            }
        }
        
        public static string FEU_PRUEFGRUND_WAERMEDAEMMENDESMAUERWERK {
            get {
                return ResourceManager.GetString("FEU_PRUEFGRUND_WAERMEDAEMMENDESMAUERWERK", resourceCulture);
            }
        }
        
        public static string FEU_REGEL_BELUEFTETFLACH {
            get {
                return ResourceManager.GetString("FEU_REGEL_BELUEFTETFLACH", resourceCulture);
            }
        }
        
        public static string FEU_REGEL_BELUEFTETGENEIGT {
            get {
                return ResourceManager.GetString("FEU_REGEL_BELUEFTETGENEIGT", resourceCulture);
            }
        }
        
        public static string FEU_REGEL_BODENPLATTEINNEN {
            get {
                return ResourceManager.GetString("FEU_REGEL_BODENPLATTEINNEN", resourceCulture);
            }
        }
        
        public static string FEU_REGEL_BODENPLATTEPERIMETER {
            get {
                return ResourceManager.GetString("FEU_REGEL_BODENPLATTEPERIMETER", resourceCulture);
            }
        }
        
        public static string FEU_REGEL_DACHBILD10 {
            get {
                return ResourceManager.GetString("FEU_REGEL_DACHBILD10", resourceCulture);
            }
        }
        
        public static string FEU_REGEL_DACHBILD11 {
            get {
                return ResourceManager.GetString("FEU_REGEL_DACHBILD11", resourceCulture);
            }
        }
        
        public static string FEU_REGEL_DACHBILD12 {
            get {
                return ResourceManager.GetString("FEU_REGEL_DACHBILD12", resourceCulture);
            }
        }
        
        public static string FEU_REGEL_DACHBILD13 {
            get {
                return ResourceManager.GetString("FEU_REGEL_DACHBILD13", resourceCulture);
            }
        }
        
        public static string FEU_REGEL_DACHBILD14 {
            get {
                return ResourceManager.GetString("FEU_REGEL_DACHBILD14", resourceCulture);
            }
        }
        
        public static string FEU_REGEL_DACHBILD6 {
            get {
                return ResourceManager.GetString("FEU_REGEL_DACHBILD6", resourceCulture);
            }
        }
        
        public static string FEU_REGEL_DACHBILD7 {
            get {
                return ResourceManager.GetString("FEU_REGEL_DACHBILD7", resourceCulture);
            }
        }
        
        public static string FEU_REGEL_DACHBILD8 {
            get {
                return ResourceManager.GetString("FEU_REGEL_DACHBILD8", resourceCulture);
            }
        }
        
        public static string FEU_REGEL_DACHBILD9 {
            get {
                return ResourceManager.GetString("FEU_REGEL_DACHBILD9", resourceCulture);
            }
        }
        
        public static string FEU_REGEL_DACHPORENBETON {
            get {
                return ResourceManager.GetString("FEU_REGEL_DACHPORENBETON", resourceCulture);
            }
        }
        
        public static string FEU_REGEL_DACHTABELLE3 {
            get {
                return ResourceManager.GetString("FEU_REGEL_DACHTABELLE3", resourceCulture);
            }
        }
        
        public static string FEU_REGEL_FACHWERK {
            get {
                return ResourceManager.GetString("FEU_REGEL_FACHWERK", resourceCulture);
            }
        }
        
        public static string FEU_REGEL_HOLZBAUANHANGA {
            get {
                return ResourceManager.GetString("FEU_REGEL_HOLZBAUANHANGA", resourceCulture);
            }
        }
        
        public static string FEU_REGEL_HOLZBAUVORGEHAENGT {
            get {
                return ResourceManager.GetString("FEU_REGEL_HOLZBAUVORGEHAENGT", resourceCulture);
            }
        }
        
        public static string FEU_REGEL_HOLZBAUWDVS {
            get {
                return ResourceManager.GetString("FEU_REGEL_HOLZBAUWDVS", resourceCulture);
            }
        }
        
        public static string FEU_REGEL_KELLERWAND {
            get {
                return ResourceManager.GetString("FEU_REGEL_KELLERWAND", resourceCulture);
            }
        }
        
        public static string FEU_REGEL_OBERSTEDECKE {
            get {
                return ResourceManager.GetString("FEU_REGEL_OBERSTEDECKE", resourceCulture);
            }
        }
        
        public static string FEU_REGEL_UMKEHRDACH {
            get {
                return ResourceManager.GetString("FEU_REGEL_UMKEHRDACH", resourceCulture);
            }
        }
        
        public static string FEU_REGEL_WANDINNENDAEMMUNG {
            get {
                return ResourceManager.GetString("FEU_REGEL_WANDINNENDAEMMUNG", resourceCulture);
            }
        }
        
        public static string FEU_REGEL_WANDMASSIV {
            get {
                return ResourceManager.GetString("FEU_REGEL_WANDMASSIV", resourceCulture);
            }
        }
        
        public static string FEU_REITER {
            get {
                return ResourceManager.GetString("FEU_REITER", resourceCulture);
            }
        }
        
        public static string FEU_SAUG_NICHTSAUGEND {
            get {
                return ResourceManager.GetString("FEU_SAUG_NICHTSAUGEND", resourceCulture);
            }
        }
        
        public static string FEU_SAUG_SAUGEND {
            get {
                return ResourceManager.GetString("FEU_SAUG_SAUGEND", resourceCulture);
            }
        }
        
        public static string FEU_SAUG_UNBEKANNT {
            get {
                return ResourceManager.GetString("FEU_SAUG_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string FEU_SPERRE_KEINEREIHE {
            get {
                return ResourceManager.GetString("FEU_SPERRE_KEINEREIHE", resourceCulture);
            }
        }
        
        public static string FEU_SPERRE_LUFTFEUCHTEFEHLT {
            get {
                return ResourceManager.GetString("FEU_SPERRE_LUFTFEUCHTEFEHLT", resourceCulture);
            }
        }
        
        public static string FEU_SPERRE_MONATE {
            get {
                return ResourceManager.GetString("FEU_SPERRE_MONATE", resourceCulture);
            }
        }
        
        public static string FEU_SPERRE_STUNDENZAHL {
            get {
                return ResourceManager.GetString("FEU_SPERRE_STUNDENZAHL", resourceCulture);
            }
        }
        
        public static string FEU_SPERRE_TEMPERATURFEHLT {
            get {
                return ResourceManager.GetString("FEU_SPERRE_TEMPERATURFEHLT", resourceCulture);
            }
        }
        
        public static string FEU_SP_ABSCHNITT {
            get {
                return ResourceManager.GetString("FEU_SP_ABSCHNITT", resourceCulture);
            }
        }
        
        public static string FEU_SP_BEZEICHNUNG {
            get {
                return ResourceManager.GetString("FEU_SP_BEZEICHNUNG", resourceCulture);
            }
        }
        
        public static string FEU_SP_DICKE {
            get {
                return ResourceManager.GetString("FEU_SP_DICKE", resourceCulture);
            }
        }
        
        public static string FEU_SP_FUNDSTELLE {
            get {
                return ResourceManager.GetString("FEU_SP_FUNDSTELLE", resourceCulture);
            }
        }
        
        public static string FEU_SP_GRENZE {
            get {
                return ResourceManager.GetString("FEU_SP_GRENZE", resourceCulture);
            }
        }
        
        public static string FEU_SP_GRUND {
            get {
                return ResourceManager.GetString("FEU_SP_GRUND", resourceCulture);
            }
        }
        
        public static string FEU_SP_KENNWERT {
            get {
                return ResourceManager.GetString("FEU_SP_KENNWERT", resourceCulture);
            }
        }
        
        public static string FEU_SP_MA {
            get {
                return ResourceManager.GetString("FEU_SP_MA", resourceCulture);
            }
        }
        
        public static string FEU_SP_MC {
            get {
                return ResourceManager.GetString("FEU_SP_MC", resourceCulture);
            }
        }
        
        public static string FEU_SP_MEV {
            get {
                return ResourceManager.GetString("FEU_SP_MEV", resourceCulture);
            }
        }
        
        public static string FEU_SP_MONAT {
            get {
                return ResourceManager.GetString("FEU_SP_MONAT", resourceCulture);
            }
        }
        
        public static string FEU_SP_MUE {
            get {
                return ResourceManager.GetString("FEU_SP_MUE", resourceCulture);
            }
        }
        
        public static string FEU_SP_ORT {
            get {
                return ResourceManager.GetString("FEU_SP_ORT", resourceCulture);
            }
        }
        
        public static string FEU_SP_P {
            get {
                return ResourceManager.GetString("FEU_SP_P", resourceCulture);
            }
        }
        
        public static string FEU_SP_PE {
            get {
                return ResourceManager.GetString("FEU_SP_PE", resourceCulture);
            }
        }
        
        public static string FEU_SP_PI {
            get {
                return ResourceManager.GetString("FEU_SP_PI", resourceCulture);
            }
        }
        
        public static string FEU_SP_PSAT {
            get {
                return ResourceManager.GetString("FEU_SP_PSAT", resourceCulture);
            }
        }
        
        public static string FEU_SP_REGEL {
            get {
                return ResourceManager.GetString("FEU_SP_REGEL", resourceCulture);
            }
        }
        
        public static string FEU_SP_SAUG {
            get {
                return ResourceManager.GetString("FEU_SP_SAUG", resourceCulture);
            }
        }
        
        public static string FEU_SP_SCHICHT {
            get {
                return ResourceManager.GetString("FEU_SP_SCHICHT", resourceCulture);
            }
        }
        
        public static string FEU_SP_SD {
            get {
                return ResourceManager.GetString("FEU_SP_SD", resourceCulture);
            }
        }
        
        public static string FEU_SP_STAND {
            get {
                return ResourceManager.GetString("FEU_SP_STAND", resourceCulture);
            }
        }
        
        public static string FEU_SP_THETA {
            get {
                return ResourceManager.GetString("FEU_SP_THETA", resourceCulture);
            }
        }
        
        public static string FEU_SP_THETAE {
            get {
                return ResourceManager.GetString("FEU_SP_THETAE", resourceCulture);
            }
        }
        
        public static string FEU_SP_THETAI {
            get {
                return ResourceManager.GetString("FEU_SP_THETAI", resourceCulture);
            }
        }
        
        public static string FEU_SP_URTEIL {
            get {
                return ResourceManager.GetString("FEU_SP_URTEIL", resourceCulture);
            }
        }
        
        public static string FEU_SP_WERT {
            get {
                return ResourceManager.GetString("FEU_SP_WERT", resourceCulture);
            }
        }
        
        public static string FEU_SP_X {
            get {
                return ResourceManager.GetString("FEU_SP_X", resourceCulture);
            }
        }
        
        public static string FEU_STAND_FEHLENDEWERTE {
            get {
                return ResourceManager.GetString("FEU_STAND_FEHLENDEWERTE", resourceCulture);
            }
        }
        
        public static string FEU_STAND_GREIFT {
            get {
                return ResourceManager.GetString("FEU_STAND_GREIFT", resourceCulture);
            }
        }
        
        public static string FEU_STAND_GREIFTNICHT {
            get {
                return ResourceManager.GetString("FEU_STAND_GREIFTNICHT", resourceCulture);
            }
        }
        
        public static string FEU_STAND_NICHTENTSCHEIDBAR {
            get {
                return ResourceManager.GetString("FEU_STAND_NICHTENTSCHEIDBAR", resourceCulture);
            }
        }
        
        public static string FEU_STARTMONAT {
            get {
                return ResourceManager.GetString("FEU_STARTMONAT", resourceCulture);
            }
        }
        
        public static string FEU_SUMME_GLASER {
            get {
                return ResourceManager.GetString("FEU_SUMME_GLASER", resourceCulture);
            }
        }
        
        public static string FEU_SUMME_MONAT {
            get {
                return ResourceManager.GetString("FEU_SUMME_MONAT", resourceCulture);
            }
        }
        
        public static string FEU_URTEIL_NICHTBERECHNET {
            get {
                return ResourceManager.GetString("FEU_URTEIL_NICHTBERECHNET", resourceCulture);
            }
        }
        
        public static string FEU_URTEIL_NICHTZULAESSIG {
            get {
                return ResourceManager.GetString("FEU_URTEIL_NICHTZULAESSIG", resourceCulture);
            }
        }
        
        public static string FEU_URTEIL_TAUWASSERFREI {
            get {
                return ResourceManager.GetString("FEU_URTEIL_TAUWASSERFREI", resourceCulture);
            }
        }
        
        public static string FEU_URTEIL_ZULAESSIG {
            get {
                return ResourceManager.GetString("FEU_URTEIL_ZULAESSIG", resourceCulture);
            }
        }
        
        public static string FEU_VERFAHREN_GLASER {
            get {
                return ResourceManager.GetString("FEU_VERFAHREN_GLASER", resourceCulture);
            }
        }
        
        public static string FEU_VERFAHREN_MONATSBILANZ {
            get {
                return ResourceManager.GetString("FEU_VERFAHREN_MONATSBILANZ", resourceCulture);
            }
        }
        
        public static string FEU_VORBEHALT_ABDICHTUNG {
            get {
                return ResourceManager.GetString("FEU_VORBEHALT_ABDICHTUNG", resourceCulture);
            }
        }
        
        public static string FEU_VORBEHALT_ALLGEMEIN {
            get {
                return ResourceManager.GetString("FEU_VORBEHALT_ALLGEMEIN", resourceCulture);
            }
        }
        
        public static string FEU_VORBEHALT_BELUEFTUNGSHOEHE {
            get {
                return ResourceManager.GetString("FEU_VORBEHALT_BELUEFTUNGSHOEHE", resourceCulture);
            }
        }
        
        public static string FEU_VORBEHALT_BELUEFTUNGSQUERSCHNITTE {
            get {
                return ResourceManager.GetString("FEU_VORBEHALT_BELUEFTUNGSQUERSCHNITTE", resourceCulture);
            }
        }
        
        public static string FEU_VORBEHALT_DACHRAUMBELUEFTET {
            get {
                return ResourceManager.GetString("FEU_VORBEHALT_DACHRAUMBELUEFTET", resourceCulture);
            }
        }
        
        public static string FEU_VORBEHALT_DAEMMUNGZUGELASSEN {
            get {
                return ResourceManager.GetString("FEU_VORBEHALT_DAEMMUNGZUGELASSEN", resourceCulture);
            }
        }
        
        public static string FEU_VORBEHALT_EMPFEHLUNGSDINNEN {
            get {
                return ResourceManager.GetString("FEU_VORBEHALT_EMPFEHLUNGSDINNEN", resourceCulture);
            }
        }
        
        public static string FEU_VORBEHALT_FARBTON {
            get {
                return ResourceManager.GetString("FEU_VORBEHALT_FARBTON", resourceCulture);
            }
        }
        
        public static string FEU_VORBEHALT_HINTERLUEFTUNG {
            get {
                return ResourceManager.GetString("FEU_VORBEHALT_HINTERLUEFTUNG", resourceCulture);
            }
        }
        
        public static string FEU_VORBEHALT_HOLZFEUCHTE {
            get {
                return ResourceManager.GetString("FEU_VORBEHALT_HOLZFEUCHTE", resourceCulture);
            }
        }
        
        public static string FEU_VORBEHALT_LUFTRAUMLAENGE {
            get {
                return ResourceManager.GetString("FEU_VORBEHALT_LUFTRAUMLAENGE", resourceCulture);
            }
        }
        
        public static string FEU_VORBEHALT_NATURFASERNACHWEIS {
            get {
                return ResourceManager.GetString("FEU_VORBEHALT_NATURFASERNACHWEIS", resourceCulture);
            }
        }
        
        public static string FEU_VORBEHALT_OHNESCHLAGREGEN {
            get {
                return ResourceManager.GetString("FEU_VORBEHALT_OHNESCHLAGREGEN", resourceCulture);
            }
        }
        
        public static string FEU_VORBEHALT_PORENBETON {
            get {
                return ResourceManager.GetString("FEU_VORBEHALT_PORENBETON", resourceCulture);
            }
        }
        
        public static string FEU_VORBEHALT_RAUMLUFTUNTERBUNDEN {
            get {
                return ResourceManager.GetString("FEU_VORBEHALT_RAUMLUFTUNTERBUNDEN", resourceCulture);
            }
        }
        
        public static string FEU_VORBEHALT_REGENSICHERHEIT {
            get {
                return ResourceManager.GetString("FEU_VORBEHALT_REGENSICHERHEIT", resourceCulture);
            }
        }
        
        public static string FEU_VORBEHALT_SCHLAGREGENSCHUTZHOLZBAU {
            get {
                return ResourceManager.GetString("FEU_VORBEHALT_SCHLAGREGENSCHUTZHOLZBAU", resourceCulture);
            }
        }
        
        public static string FEU_VORBEHALT_UMKEHRDACH {
            get {
                return ResourceManager.GetString("FEU_VORBEHALT_UMKEHRDACH", resourceCulture);
            }
        }
        
        public static string FEU_VORBEHALT_VOLLFLAECHIGVERKLEBT {
            get {
                return ResourceManager.GetString("FEU_VORBEHALT_VOLLFLAECHIGVERKLEBT", resourceCulture);
            }
        }
        
        public static string FEU_VORBEHALT_WASSERABWEISENDERPUTZ {
            get {
                return ResourceManager.GetString("FEU_VORBEHALT_WASSERABWEISENDERPUTZ", resourceCulture);
            }
        }
        
        public static string FEU_VORBEHALT_ZWEISCHALIG {
            get {
                return ResourceManager.GetString("FEU_VORBEHALT_ZWEISCHALIG", resourceCulture);
            }
        }
        
        public static string FEU_WERT_GRENZE {
            get {
                return ResourceManager.GetString("FEU_WERT_GRENZE", resourceCulture);
            }
        }
        
        public static string FEU_ZEILE_MAX {
            get {
                return ResourceManager.GetString("FEU_ZEILE_MAX", resourceCulture);
            }
        }
        
        public static string FEU_ZEILE_MAXMONAT {
            get {
                return ResourceManager.GetString("FEU_ZEILE_MAXMONAT", resourceCulture);
            }
        }
        
        public static string FEU_ZEILE_REST {
            get {
                return ResourceManager.GetString("FEU_ZEILE_REST", resourceCulture);
            }
        }
        
        public static string FLOTTE_ABHILFE_IDEALWISSEN {
            get {
                return ResourceManager.GetString("FLOTTE_ABHILFE_IDEALWISSEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_ALT_NETZ {
            get {
                return ResourceManager.GetString("FLOTTE_ALT_NETZ", resourceCulture);
            }
        }
        
        public static string FLOTTE_ALT_PROJEKTION {
            get {
                return ResourceManager.GetString("FLOTTE_ALT_PROJEKTION", resourceCulture);
            }
        }
        
        public static string FLOTTE_ALT_SOC {
            get {
                return ResourceManager.GetString("FLOTTE_ALT_SOC", resourceCulture);
            }
        }
        
        public static string FLOTTE_AUSSCHNITT_BESCHREIBUNG {
            get {
                return ResourceManager.GetString("FLOTTE_AUSSCHNITT_BESCHREIBUNG", resourceCulture);
            }
        }
        
        public static string FLOTTE_AUSSCHNITT_BESCHREIBUNG_OHNE {
            get {
                return ResourceManager.GetString("FLOTTE_AUSSCHNITT_BESCHREIBUNG_OHNE", resourceCulture);
            }
        }
        
        public static string FLOTTE_AUSSCHNITT_FUSS {
            get {
                return ResourceManager.GetString("FLOTTE_AUSSCHNITT_FUSS", resourceCulture);
            }
        }
        
        public static string FLOTTE_AUSSCHNITT_TITEL_KAP_BEI_C {
            get {
                return ResourceManager.GetString("FLOTTE_AUSSCHNITT_TITEL_KAP_BEI_C", resourceCulture);
            }
        }
        
        public static string FLOTTE_AUSSCHNITT_TITEL_KAP_BEI_KW {
            get {
                return ResourceManager.GetString("FLOTTE_AUSSCHNITT_TITEL_KAP_BEI_KW", resourceCulture);
            }
        }
        
        public static string FLOTTE_AUSSCHNITT_TITEL_LEI_BEI_C {
            get {
                return ResourceManager.GetString("FLOTTE_AUSSCHNITT_TITEL_LEI_BEI_C", resourceCulture);
            }
        }
        
        public static string FLOTTE_AUS_BETRIEBSQUELLE {
            get {
                return ResourceManager.GetString("FLOTTE_AUS_BETRIEBSQUELLE", resourceCulture);
            }
        }
        
        public static string FLOTTE_AUS_BETRIEB_ENTLADEN {
            get {
                return ResourceManager.GetString("FLOTTE_AUS_BETRIEB_ENTLADEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_AUS_BETRIEB_KW {
            get {
                return ResourceManager.GetString("FLOTTE_AUS_BETRIEB_KW", resourceCulture);
            }
        }
        
        public static string FLOTTE_AUS_BETRIEB_KWH {
            get {
                return ResourceManager.GetString("FLOTTE_AUS_BETRIEB_KWH", resourceCulture);
            }
        }
        
        public static string FLOTTE_AUS_BETRIEB_NULL {
            get {
                return ResourceManager.GetString("FLOTTE_AUS_BETRIEB_NULL", resourceCulture);
            }
        }
        
        public static string FLOTTE_AUS_DUPLIZIEREN {
            get {
                return ResourceManager.GetString("FLOTTE_AUS_DUPLIZIEREN", resourceCulture);
            }
        }
        
        public static string FLOTTE_AUS_EINSTELLUNGEN_SPEICHERN {
            get {
                return ResourceManager.GetString("FLOTTE_AUS_EINSTELLUNGEN_SPEICHERN", resourceCulture);
            }
        }
        
        public static string FLOTTE_AUS_GESPEICHERT {
            get {
                return ResourceManager.GetString("FLOTTE_AUS_GESPEICHERT", resourceCulture);
            }
        }
        
        public static string FLOTTE_AUS_GRUPPE_BETRIEB {
            get {
                return ResourceManager.GetString("FLOTTE_AUS_GRUPPE_BETRIEB", resourceCulture);
            }
        }
        
        public static string FLOTTE_AUS_GRUPPE_INVEST {
            get {
                return ResourceManager.GetString("FLOTTE_AUS_GRUPPE_INVEST", resourceCulture);
            }
        }
        
        public static string FLOTTE_AUS_INVESTQUELLE {
            get {
                return ResourceManager.GetString("FLOTTE_AUS_INVESTQUELLE", resourceCulture);
            }
        }
        
        public static string FLOTTE_AUS_INVEST_KW {
            get {
                return ResourceManager.GetString("FLOTTE_AUS_INVEST_KW", resourceCulture);
            }
        }
        
        public static string FLOTTE_AUS_INVEST_KWH {
            get {
                return ResourceManager.GetString("FLOTTE_AUS_INVEST_KWH", resourceCulture);
            }
        }
        
        public static string FLOTTE_AUS_INVEST_NULL {
            get {
                return ResourceManager.GetString("FLOTTE_AUS_INVEST_NULL", resourceCulture);
            }
        }
        
        public static string FLOTTE_AUS_KOPIE {
            get {
                return ResourceManager.GetString("FLOTTE_AUS_KOPIE", resourceCulture);
            }
        }
        
        public static string FLOTTE_AUS_KOSTEN {
            get {
                return ResourceManager.GetString("FLOTTE_AUS_KOSTEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_AUS_KOSTENMODUL {
            get {
                return ResourceManager.GetString("FLOTTE_AUS_KOSTENMODUL", resourceCulture);
            }
        }
        
        public static string FLOTTE_AUS_KOSTEN_FEHLEN {
            get {
                return ResourceManager.GetString("FLOTTE_AUS_KOSTEN_FEHLEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_AUS_LASTDATEI {
            get {
                return ResourceManager.GetString("FLOTTE_AUS_LASTDATEI", resourceCulture);
            }
        }
        
        public static string FLOTTE_AUS_LASTQUELLE {
            get {
                return ResourceManager.GetString("FLOTTE_AUS_LASTQUELLE", resourceCulture);
            }
        }
        
        public static string FLOTTE_AUS_MODELLJAHR {
            get {
                return ResourceManager.GetString("FLOTTE_AUS_MODELLJAHR", resourceCulture);
            }
        }
        
        public static string FLOTTE_AUS_MODELLJAHR_HINWEIS {
            get {
                return ResourceManager.GetString("FLOTTE_AUS_MODELLJAHR_HINWEIS", resourceCulture);
            }
        }
        
        public static string FLOTTE_AUS_PREISDATEI {
            get {
                return ResourceManager.GetString("FLOTTE_AUS_PREISDATEI", resourceCulture);
            }
        }
        
        public static string FLOTTE_AUS_PREISPROFIL {
            get {
                return ResourceManager.GetString("FLOTTE_AUS_PREISPROFIL", resourceCulture);
            }
        }
        
        public static string FLOTTE_AUS_PREISQUELLE {
            get {
                return ResourceManager.GetString("FLOTTE_AUS_PREISQUELLE", resourceCulture);
            }
        }
        
        public static string FLOTTE_AUS_PROFILE {
            get {
                return ResourceManager.GetString("FLOTTE_AUS_PROFILE", resourceCulture);
            }
        }
        
        public static string FLOTTE_AUS_PROFILNAME {
            get {
                return ResourceManager.GetString("FLOTTE_AUS_PROFILNAME", resourceCulture);
            }
        }
        
        public static string FLOTTE_AUS_PROFIL_ANLEGEN {
            get {
                return ResourceManager.GetString("FLOTTE_AUS_PROFIL_ANLEGEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_AUS_PROFIL_BEARBEITEN {
            get {
                return ResourceManager.GetString("FLOTTE_AUS_PROFIL_BEARBEITEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_AUS_PROFIL_GESPEICHERT {
            get {
                return ResourceManager.GetString("FLOTTE_AUS_PROFIL_GESPEICHERT", resourceCulture);
            }
        }
        
        public static string FLOTTE_AUS_PROFIL_LADEN {
            get {
                return ResourceManager.GetString("FLOTTE_AUS_PROFIL_LADEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_AUS_PROFIL_NEU {
            get {
                return ResourceManager.GetString("FLOTTE_AUS_PROFIL_NEU", resourceCulture);
            }
        }
        
        public static string FLOTTE_AUS_PROFIL_SPEICHERN {
            get {
                return ResourceManager.GetString("FLOTTE_AUS_PROFIL_SPEICHERN", resourceCulture);
            }
        }
        
        public static string FLOTTE_AUS_PROFIL_WAEHLEN {
            get {
                return ResourceManager.GetString("FLOTTE_AUS_PROFIL_WAEHLEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_AUS_PVDATEI {
            get {
                return ResourceManager.GetString("FLOTTE_AUS_PVDATEI", resourceCulture);
            }
        }
        
        public static string FLOTTE_AUS_PVQUELLE {
            get {
                return ResourceManager.GetString("FLOTTE_AUS_PVQUELLE", resourceCulture);
            }
        }
        
        public static string FLOTTE_AUS_QUELLE_DIALOG {
            get {
                return ResourceManager.GetString("FLOTTE_AUS_QUELLE_DIALOG", resourceCulture);
            }
        }
        
        public static string FLOTTE_AUS_QUELLE_KOSTENMODUL {
            get {
                return ResourceManager.GetString("FLOTTE_AUS_QUELLE_KOSTENMODUL", resourceCulture);
            }
        }
        
        public static string FLOTTE_AUS_ZEITREIHEN {
            get {
                return ResourceManager.GetString("FLOTTE_AUS_ZEITREIHEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_BANNER_ANZAHL {
            get {
                return ResourceManager.GetString("FLOTTE_BANNER_ANZAHL", resourceCulture);
            }
        }
        
        public static string FLOTTE_BANNER_ARBEITSLOS {
            get {
                return ResourceManager.GetString("FLOTTE_BANNER_ARBEITSLOS", resourceCulture);
            }
        }
        
        public static string FLOTTE_BANNER_BTN_BETRIEB {
            get {
                return ResourceManager.GetString("FLOTTE_BANNER_BTN_BETRIEB", resourceCulture);
            }
        }
        
        public static string FLOTTE_BANNER_BTN_NETZLADUNG {
            get {
                return ResourceManager.GetString("FLOTTE_BANNER_BTN_NETZLADUNG", resourceCulture);
            }
        }
        
        public static string FLOTTE_BANNER_BTN_PEAKZIEL {
            get {
                return ResourceManager.GetString("FLOTTE_BANNER_BTN_PEAKZIEL", resourceCulture);
            }
        }
        
        public static string FLOTTE_BANNER_HINWEISE {
            get {
                return ResourceManager.GetString("FLOTTE_BANNER_HINWEISE", resourceCulture);
            }
        }
        
        public static string FLOTTE_BESTE_BTN {
            get {
                return ResourceManager.GetString("FLOTTE_BESTE_BTN", resourceCulture);
            }
        }
        
        public static string FLOTTE_BESTE_ERKL {
            get {
                return ResourceManager.GetString("FLOTTE_BESTE_ERKL", resourceCulture);
            }
        }
        
        public static string FLOTTE_BESTE_GESPERRT {
            get {
                return ResourceManager.GetString("FLOTTE_BESTE_GESPERRT", resourceCulture);
            }
        }
        
        public static string FLOTTE_BESTE_MSG_KEINE_SUCHE {
            get {
                return ResourceManager.GetString("FLOTTE_BESTE_MSG_KEINE_SUCHE", resourceCulture);
            }
        }
        
        public static string FLOTTE_BESTE_MSG_NULLVARIANTE {
            get {
                return ResourceManager.GetString("FLOTTE_BESTE_MSG_NULLVARIANTE", resourceCulture);
            }
        }
        
        public static string FLOTTE_BESTE_MSG_UEBERNOMMEN {
            get {
                return ResourceManager.GetString("FLOTTE_BESTE_MSG_UEBERNOMMEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_BETRIEB_CHK_EXPORT {
            get {
                return ResourceManager.GetString("FLOTTE_BETRIEB_CHK_EXPORT", resourceCulture);
            }
        }
        
        public static string FLOTTE_BETRIEB_CHK_NETZLADUNG {
            get {
                return ResourceManager.GetString("FLOTTE_BETRIEB_CHK_NETZLADUNG", resourceCulture);
            }
        }
        
        public static string FLOTTE_BETRIEB_HINWEIS_ARBITRAGE {
            get {
                return ResourceManager.GetString("FLOTTE_BETRIEB_HINWEIS_ARBITRAGE", resourceCulture);
            }
        }
    }
}
