namespace WindowsFormsApplication1.MyResource {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    public partial class Resource {

        public static string WIRT_FM_PARAM_ZINS_RISIKO {
            get {
                return ResourceManager.GetString("WIRT_FM_PARAM_ZINS_RISIKO", resourceCulture);
            }
        }
        
        public static string WIRT_FUSS_DREI {
            get {
                return ResourceManager.GetString("WIRT_FUSS_DREI", resourceCulture);
            }
        }
        
        public static string WIRT_FUSS_GEPFLEGT {
            get {
                return ResourceManager.GetString("WIRT_FUSS_GEPFLEGT", resourceCulture);
            }
        }
        
        public static string WIRT_FUSS_KEINE {
            get {
                return ResourceManager.GetString("WIRT_FUSS_KEINE", resourceCulture);
            }
        }
        
        public static string WIRT_FUSS_TEIL {
            get {
                return ResourceManager.GetString("WIRT_FUSS_TEIL", resourceCulture);
            }
        }
        
        public static string WIRT_FUSS_VORGABEN {
            get {
                return ResourceManager.GetString("WIRT_FUSS_VORGABEN", resourceCulture);
            }
        }
        
        public static string WIRT_GESTEHUNG_9B_DECKEL {
            get {
                return ResourceManager.GetString("WIRT_GESTEHUNG_9B_DECKEL", resourceCulture);
            }
        }
        
        public static string WIRT_GESTEHUNG_9B_REGELSATZ {
            get {
                return ResourceManager.GetString("WIRT_GESTEHUNG_9B_REGELSATZ", resourceCulture);
            }
        }
        
        public static string WIRT_GESTEHUNG_9B_SOCKEL {
            get {
                return ResourceManager.GetString("WIRT_GESTEHUNG_9B_SOCKEL", resourceCulture);
            }
        }
        
        public static string WIRT_GESTEHUNG_ALTER_LAUF {
            get {
                return ResourceManager.GetString("WIRT_GESTEHUNG_ALTER_LAUF", resourceCulture);
            }
        }
        
        public static string WIRT_GESTEHUNG_KOPPLUNG_KURZTEXT {
            get {
                return ResourceManager.GetString("WIRT_GESTEHUNG_KOPPLUNG_KURZTEXT", resourceCulture);
            }
        }
        
        public static string WIRT_GESTEHUNG_KURZTEXT {
            get {
                return ResourceManager.GetString("WIRT_GESTEHUNG_KURZTEXT", resourceCulture);
            }
        }
        
        public static string WIRT_GESTEHUNG_MIT_PV_KURZTEXT {
            get {
                return ResourceManager.GetString("WIRT_GESTEHUNG_MIT_PV_KURZTEXT", resourceCulture);
            }
        }
        
        public static string WIRT_GESTEHUNG_OHNE_STROMGUTSCHRIFT {
            get {
                return ResourceManager.GetString("WIRT_GESTEHUNG_OHNE_STROMGUTSCHRIFT", resourceCulture);
            }
        }
        
        public static string WIRT_GL_BESTANDTEIL {
            get {
                return ResourceManager.GetString("WIRT_GL_BESTANDTEIL", resourceCulture);
            }
        }
        
        public static string WIRT_GL_BETRIEB {
            get {
                return ResourceManager.GetString("WIRT_GL_BETRIEB", resourceCulture);
            }
        }
        
        public static string WIRT_GL_DIFFERENZ {
            get {
                return ResourceManager.GetString("WIRT_GL_DIFFERENZ", resourceCulture);
            }
        }
        
        public static string WIRT_GL_ENERGIE {
            get {
                return ResourceManager.GetString("WIRT_GL_ENERGIE", resourceCulture);
            }
        }
        
        public static string WIRT_GL_ENERGIE_UNTER {
            get {
                return ResourceManager.GetString("WIRT_GL_ENERGIE_UNTER", resourceCulture);
            }
        }
        
        public static string WIRT_GL_ERLOESE {
            get {
                return ResourceManager.GetString("WIRT_GL_ERLOESE", resourceCulture);
            }
        }
        
        public static string WIRT_GL_ERLOESE_UNTER {
            get {
                return ResourceManager.GetString("WIRT_GL_ERLOESE_UNTER", resourceCulture);
            }
        }
        
        public static string WIRT_GL_ERSATZ {
            get {
                return ResourceManager.GetString("WIRT_GL_ERSATZ", resourceCulture);
            }
        }
        
        public static string WIRT_GL_INVESTITION {
            get {
                return ResourceManager.GetString("WIRT_GL_INVESTITION", resourceCulture);
            }
        }
        
        public static string WIRT_GL_INVESTITION_UNTER {
            get {
                return ResourceManager.GetString("WIRT_GL_INVESTITION_UNTER", resourceCulture);
            }
        }
        
        public static string WIRT_GL_NETTOBARWERT {
            get {
                return ResourceManager.GetString("WIRT_GL_NETTOBARWERT", resourceCulture);
            }
        }
        
        public static string WIRT_GL_NICHT_GERECHNET {
            get {
                return ResourceManager.GetString("WIRT_GL_NICHT_GERECHNET", resourceCulture);
            }
        }
        
        public static string WIRT_GL_NOMINAL {
            get {
                return ResourceManager.GetString("WIRT_GL_NOMINAL", resourceCulture);
            }
        }
        
        public static string WIRT_GL_NOMINAL_TIPP {
            get {
                return ResourceManager.GetString("WIRT_GL_NOMINAL_TIPP", resourceCulture);
            }
        }
        
        public static string WIRT_GL_RESTWERT {
            get {
                return ResourceManager.GetString("WIRT_GL_RESTWERT", resourceCulture);
            }
        }
        
        public static string WIRT_GL_RISIKO {
            get {
                return ResourceManager.GetString("WIRT_GL_RISIKO", resourceCulture);
            }
        }
        
        public static string WIRT_GL_TITEL {
            get {
                return ResourceManager.GetString("WIRT_GL_TITEL", resourceCulture);
            }
        }
        
        public static string WIRT_GL_UNTER {
            get {
                return ResourceManager.GetString("WIRT_GL_UNTER", resourceCulture);
            }
        }
        
        public static string WIRT_GRUND_BRENNSTOFFPREIS_FEHLT {
            get {
                return ResourceManager.GetString("WIRT_GRUND_BRENNSTOFFPREIS_FEHLT", resourceCulture);
            }
        }
        
        public static string WIRT_GRUND_EINSPEISUNG {
            get {
                return ResourceManager.GetString("WIRT_GRUND_EINSPEISUNG", resourceCulture);
            }
        }
        
        public static string WIRT_GRUND_ENERGIESTEUER {
            get {
                return ResourceManager.GetString("WIRT_GRUND_ENERGIESTEUER", resourceCulture);
            }
        }
        
        public static string WIRT_GRUND_KEINE_AMORTISATION {
            get {
                return ResourceManager.GetString("WIRT_GRUND_KEINE_AMORTISATION", resourceCulture);
            }
        }
        
        public static string WIRT_GRUND_KEIN_STROMTRAEGER {
            get {
                return ResourceManager.GetString("WIRT_GRUND_KEIN_STROMTRAEGER", resourceCulture);
            }
        }
        
        public static string WIRT_GRUND_KEIN_VERBRAUCH {
            get {
                return ResourceManager.GetString("WIRT_GRUND_KEIN_VERBRAUCH", resourceCulture);
            }
        }
        
        public static string WIRT_GRUND_KUEHLTRAEGER_PREIS_FEHLT {
            get {
                return ResourceManager.GetString("WIRT_GRUND_KUEHLTRAEGER_PREIS_FEHLT", resourceCulture);
            }
        }
        
        public static string WIRT_GRUND_KWKG {
            get {
                return ResourceManager.GetString("WIRT_GRUND_KWKG", resourceCulture);
            }
        }
        
        public static string WIRT_GRUND_NUR_PROD_GEWERBE {
            get {
                return ResourceManager.GetString("WIRT_GRUND_NUR_PROD_GEWERBE", resourceCulture);
            }
        }
        
        public static string WIRT_GRUND_RECHENFEHLER {
            get {
                return ResourceManager.GetString("WIRT_GRUND_RECHENFEHLER", resourceCulture);
            }
        }
        
        public static string WIRT_GRUND_STROMPREIS_FEHLT {
            get {
                return ResourceManager.GetString("WIRT_GRUND_STROMPREIS_FEHLT", resourceCulture);
            }
        }
        
        public static string WIRT_GRUND_VERBRAUCH_OHNE_TRAEGER {
            get {
                return ResourceManager.GetString("WIRT_GRUND_VERBRAUCH_OHNE_TRAEGER", resourceCulture);
            }
        }
        
        public static string WIRT_HINWEISE_EINER {
            get {
                return ResourceManager.GetString("WIRT_HINWEISE_EINER", resourceCulture);
            }
        }
        
        public static string WIRT_HINWEISE_MEHRERE {
            get {
                return ResourceManager.GetString("WIRT_HINWEISE_MEHRERE", resourceCulture);
            }
        }
        
        public static string WIRT_HINWEIS_LEISTUNGSPREIS_NICHT_ANGESETZT {
            get {
                return ResourceManager.GetString("WIRT_HINWEIS_LEISTUNGSPREIS_NICHT_ANGESETZT", resourceCulture);
            }
        }
        
        public static string WIRT_HINWEIS_LEISTUNGSPREIS_TARIF_NICHT_ANGESETZT {
            get {
                return ResourceManager.GetString("WIRT_HINWEIS_LEISTUNGSPREIS_TARIF_NICHT_ANGESETZT", resourceCulture);
            }
        }
        
        public static string WIRT_HINWEIS_STROMBEDARF_OHNE_VERWENDUNG {
            get {
                return ResourceManager.GetString("WIRT_HINWEIS_STROMBEDARF_OHNE_VERWENDUNG", resourceCulture);
            }
        }
        
        public static string WIRT_HINWEIS_STROM_GRUPPENREGEL {
            get {
                return ResourceManager.GetString("WIRT_HINWEIS_STROM_GRUPPENREGEL", resourceCulture);
            }
        }
        
        public static string WIRT_HINWEIS_WASSER_OHNE_PREIS {
            get {
                return ResourceManager.GetString("WIRT_HINWEIS_WASSER_OHNE_PREIS", resourceCulture);
            }
        }
        
        public static string WIRT_HINWEIS_ZEITZONENTARIF {
            get {
                return ResourceManager.GetString("WIRT_HINWEIS_ZEITZONENTARIF", resourceCulture);
            }
        }
        
        public static string WIRT_IZF_KEIN_WERT {
            get {
                return ResourceManager.GetString("WIRT_IZF_KEIN_WERT", resourceCulture);
            }
        }
        
        public static string WIRT_IZF_MEHRDEUTIG {
            get {
                return ResourceManager.GetString("WIRT_IZF_MEHRDEUTIG", resourceCulture);
            }
        }
        
        public static string WIRT_KACHEL_AMORTISATION {
            get {
                return ResourceManager.GetString("WIRT_KACHEL_AMORTISATION", resourceCulture);
            }
        }
        
        public static string WIRT_KACHEL_ANNUITAET {
            get {
                return ResourceManager.GetString("WIRT_KACHEL_ANNUITAET", resourceCulture);
            }
        }
        
        public static string WIRT_KACHEL_BESTE {
            get {
                return ResourceManager.GetString("WIRT_KACHEL_BESTE", resourceCulture);
            }
        }
        
        public static string WIRT_KACHEL_IRR {
            get {
                return ResourceManager.GetString("WIRT_KACHEL_IRR", resourceCulture);
            }
        }
        
        public static string WIRT_KACHEL_KW {
            get {
                return ResourceManager.GetString("WIRT_KACHEL_KW", resourceCulture);
            }
        }
        
        public static string WIRT_KACHEL_NUR_STAMM {
            get {
                return ResourceManager.GetString("WIRT_KACHEL_NUR_STAMM", resourceCulture);
            }
        }
        
        public static string WIRT_KACHEL_STAMM_KW {
            get {
                return ResourceManager.GetString("WIRT_KACHEL_STAMM_KW", resourceCulture);
            }
        }
        
        public static string WIRT_KESSELBRENNSTOFF_FEHLT {
            get {
                return ResourceManager.GetString("WIRT_KESSELBRENNSTOFF_FEHLT", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_ALLE_HEIZOEL {
            get {
                return ResourceManager.GetString("WIRT_KWKG_ALLE_HEIZOEL", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_ALLE_UEBER_GRENZE {
            get {
                return ResourceManager.GetString("WIRT_KWKG_ALLE_UEBER_GRENZE", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_ANLAGE_FRIST {
            get {
                return ResourceManager.GetString("WIRT_KWKG_ANLAGE_FRIST", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_ANLAGE_HEIZOEL {
            get {
                return ResourceManager.GetString("WIRT_KWKG_ANLAGE_HEIZOEL", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_ANLAGE_STICHTAG {
            get {
                return ResourceManager.GetString("WIRT_KWKG_ANLAGE_STICHTAG", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_ANLAGE_UEBER_GRENZE {
            get {
                return ResourceManager.GetString("WIRT_KWKG_ANLAGE_UEBER_GRENZE", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_DECKEL_STAFFEL {
            get {
                return ResourceManager.GetString("WIRT_KWKG_DECKEL_STAFFEL", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_ERSATZ_GEWICHTET {
            get {
                return ResourceManager.GetString("WIRT_KWKG_ERSATZ_GEWICHTET", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_ERSATZ_OHNE_LEISTUNG {
            get {
                return ResourceManager.GetString("WIRT_KWKG_ERSATZ_OHNE_LEISTUNG", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_ERSCHOEPFT_NIE {
            get {
                return ResourceManager.GetString("WIRT_KWKG_ERSCHOEPFT_NIE", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_FALL2_ANLAGE {
            get {
                return ResourceManager.GetString("WIRT_KWKG_FALL2_ANLAGE", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_FALL2_ERSATZ {
            get {
                return ResourceManager.GetString("WIRT_KWKG_FALL2_ERSATZ", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_FALL2_ERSATZ_ANLAGE {
            get {
                return ResourceManager.GetString("WIRT_KWKG_FALL2_ERSATZ_ANLAGE", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_FALL2_ERSATZ_OHNE_SIGMA {
            get {
                return ResourceManager.GetString("WIRT_KWKG_FALL2_ERSATZ_OHNE_SIGMA", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_FALL2_OHNE_SIGMA {
            get {
                return ResourceManager.GetString("WIRT_KWKG_FALL2_OHNE_SIGMA", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_FALL2_RUNDUNG {
            get {
                return ResourceManager.GetString("WIRT_KWKG_FALL2_RUNDUNG", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_FALL2_RUNDUNG_KURZ {
            get {
                return ResourceManager.GetString("WIRT_KWKG_FALL2_RUNDUNG_KURZ", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_FALL2_VBH {
            get {
                return ResourceManager.GetString("WIRT_KWKG_FALL2_VBH", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_FALL2_VBH_ERSATZ {
            get {
                return ResourceManager.GetString("WIRT_KWKG_FALL2_VBH_ERSATZ", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_FALL2_VERTEILUNG_GLEICH {
            get {
                return ResourceManager.GetString("WIRT_KWKG_FALL2_VERTEILUNG_GLEICH", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_FALL2_VERTEILUNG_PEL {
            get {
                return ResourceManager.GetString("WIRT_KWKG_FALL2_VERTEILUNG_PEL", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_FRISTENDE_FEHLT {
            get {
                return ResourceManager.GetString("WIRT_KWKG_FRISTENDE_FEHLT", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_HEIZOEL_JE_ANLAGE_UNKLAR {
            get {
                return ResourceManager.GetString("WIRT_KWKG_HEIZOEL_JE_ANLAGE_UNKLAR", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_HEIZOEL_OHNE_IBN {
            get {
                return ResourceManager.GetString("WIRT_KWKG_HEIZOEL_OHNE_IBN", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_HEIZOEL_OHNE_IBN_UNKLAR {
            get {
                return ResourceManager.GetString("WIRT_KWKG_HEIZOEL_OHNE_IBN_UNKLAR", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_HERLEITUNG_KEIN_EIGENFALL {
            get {
                return ResourceManager.GetString("WIRT_KWKG_HERLEITUNG_KEIN_EIGENFALL", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_HERLEITUNG_N1_ZU_GROSS {
            get {
                return ResourceManager.GetString("WIRT_KWKG_HERLEITUNG_N1_ZU_GROSS", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_HERLEITUNG_OHNE_LEISTUNG {
            get {
                return ResourceManager.GetString("WIRT_KWKG_HERLEITUNG_OHNE_LEISTUNG", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_HERLEITUNG_PAUSCHAL {
            get {
                return ResourceManager.GetString("WIRT_KWKG_HERLEITUNG_PAUSCHAL", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_HERLEITUNG_SATZ_FEHLT {
            get {
                return ResourceManager.GetString("WIRT_KWKG_HERLEITUNG_SATZ_FEHLT", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_HERLEITUNG_TRANCHEN {
            get {
                return ResourceManager.GetString("WIRT_KWKG_HERLEITUNG_TRANCHEN", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_HERLEITUNG_ZEILE {
            get {
                return ResourceManager.GetString("WIRT_KWKG_HERLEITUNG_ZEILE", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_HILFSSTROM_UNKLAR {
            get {
                return ResourceManager.GetString("WIRT_KWKG_HILFSSTROM_UNKLAR", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_JE_MODUL {
            get {
                return ResourceManager.GetString("WIRT_KWKG_JE_MODUL", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_KEINE_FOERDERFAEHIG {
            get {
                return ResourceManager.GetString("WIRT_KWKG_KEINE_FOERDERFAEHIG", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_KONTINGENT_ANLAGE {
            get {
                return ResourceManager.GetString("WIRT_KWKG_KONTINGENT_ANLAGE", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_KONTINGENT_ANLAGE_OHNE_ART {
            get {
                return ResourceManager.GetString("WIRT_KWKG_KONTINGENT_ANLAGE_OHNE_ART", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_KONTINGENT_ANTEIL_FEHLT {
            get {
                return ResourceManager.GetString("WIRT_KWKG_KONTINGENT_ANTEIL_FEHLT", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_KONTINGENT_NEU {
            get {
                return ResourceManager.GetString("WIRT_KWKG_KONTINGENT_NEU", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_KONTINGENT_OHNE_ART {
            get {
                return ResourceManager.GetString("WIRT_KWKG_KONTINGENT_OHNE_ART", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_KONTINGENT_STUFE {
            get {
                return ResourceManager.GetString("WIRT_KWKG_KONTINGENT_STUFE", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_KONTINGENT_ZU_KLEIN {
            get {
                return ResourceManager.GetString("WIRT_KWKG_KONTINGENT_ZU_KLEIN", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_LEISTUNG_JE_ANLAGE_UNKLAR {
            get {
                return ResourceManager.GetString("WIRT_KWKG_LEISTUNG_JE_ANLAGE_UNKLAR", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_MODUL_HINWEIS {
            get {
                return ResourceManager.GetString("WIRT_KWKG_MODUL_HINWEIS", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_MODUL_TITEL {
            get {
                return ResourceManager.GetString("WIRT_KWKG_MODUL_TITEL", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_NACH_FRISTENDE {
            get {
                return ResourceManager.GetString("WIRT_KWKG_NACH_FRISTENDE", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_PAUSCHALE {
            get {
                return ResourceManager.GetString("WIRT_KWKG_PAUSCHALE", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_PAUSCHALE_SATZ_FEHLT {
            get {
                return ResourceManager.GetString("WIRT_KWKG_PAUSCHALE_SATZ_FEHLT", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_PAUSCHALE_ZU_GROSS {
            get {
                return ResourceManager.GetString("WIRT_KWKG_PAUSCHALE_ZU_GROSS", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_SATZ_QUELLE_ANLAGE {
            get {
                return ResourceManager.GetString("WIRT_KWKG_SATZ_QUELLE_ANLAGE", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_SATZ_QUELLE_PROJEKT {
            get {
                return ResourceManager.GetString("WIRT_KWKG_SATZ_QUELLE_PROJEKT", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_SIGMA_BERECHNET {
            get {
                return ResourceManager.GetString("WIRT_KWKG_SIGMA_BERECHNET", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_SIGMA_FEHLT {
            get {
                return ResourceManager.GetString("WIRT_KWKG_SIGMA_FEHLT", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_SIGMA_GEPFLEGT {
            get {
                return ResourceManager.GetString("WIRT_KWKG_SIGMA_GEPFLEGT", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_SP_BEGINN {
            get {
                return ResourceManager.GetString("WIRT_KWKG_SP_BEGINN", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_SP_DECKEL {
            get {
                return ResourceManager.GetString("WIRT_KWKG_SP_DECKEL", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_SP_ERSCHOEPFT {
            get {
                return ResourceManager.GetString("WIRT_KWKG_SP_ERSCHOEPFT", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_SP_FALL {
            get {
                return ResourceManager.GetString("WIRT_KWKG_SP_FALL", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_SP_JAHR1 {
            get {
                return ResourceManager.GetString("WIRT_KWKG_SP_JAHR1", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_SP_KONTINGENT {
            get {
                return ResourceManager.GetString("WIRT_KWKG_SP_KONTINGENT", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_SP_KUERZUNG {
            get {
                return ResourceManager.GetString("WIRT_KWKG_SP_KUERZUNG", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_SP_KWK_STROM {
            get {
                return ResourceManager.GetString("WIRT_KWKG_SP_KWK_STROM", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_SP_MODUL {
            get {
                return ResourceManager.GetString("WIRT_KWKG_SP_MODUL", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_SP_NUTZWAERME {
            get {
                return ResourceManager.GetString("WIRT_KWKG_SP_NUTZWAERME", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_SP_PEL {
            get {
                return ResourceManager.GetString("WIRT_KWKG_SP_PEL", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_SP_SATZQUELLE {
            get {
                return ResourceManager.GetString("WIRT_KWKG_SP_SATZQUELLE", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_SP_SATZ_EIGEN {
            get {
                return ResourceManager.GetString("WIRT_KWKG_SP_SATZ_EIGEN", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_SP_SATZ_EINSP {
            get {
                return ResourceManager.GetString("WIRT_KWKG_SP_SATZ_EINSP", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_SP_SIGMA {
            get {
                return ResourceManager.GetString("WIRT_KWKG_SP_SIGMA", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_SP_VBH {
            get {
                return ResourceManager.GetString("WIRT_KWKG_SP_VBH", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_TATBESTAND_ANLAGE_KEINER {
            get {
                return ResourceManager.GetString("WIRT_KWKG_TATBESTAND_ANLAGE_KEINER", resourceCulture);
            }
        }
        
        public static string WIRT_KWKG_TATBESTAND_ANLAGE_OFFEN {
            get {
                return ResourceManager.GetString("WIRT_KWKG_TATBESTAND_ANLAGE_OFFEN", resourceCulture);
            }
        }
        
        public static string WIRT_KZ_NACHRICHTLICH {
            get {
                return ResourceManager.GetString("WIRT_KZ_NACHRICHTLICH", resourceCulture);
            }
        }
        
        public static string WIRT_KZ_TAFEL_TITEL {
            get {
                return ResourceManager.GetString("WIRT_KZ_TAFEL_TITEL", resourceCulture);
            }
        }
        
        public static string WIRT_LBL_EINZELHEITEN {
            get {
                return ResourceManager.GetString("WIRT_LBL_EINZELHEITEN", resourceCulture);
            }
        }
        
        public static string WIRT_LBL_GRUPPE {
            get {
                return ResourceManager.GetString("WIRT_LBL_GRUPPE", resourceCulture);
            }
        }
        
        public static string WIRT_LBL_SZENARIO {
            get {
                return ResourceManager.GetString("WIRT_LBL_SZENARIO", resourceCulture);
            }
        }
        
        public static string WIRT_LP_SATZ_MONAT {
            get {
                return ResourceManager.GetString("WIRT_LP_SATZ_MONAT", resourceCulture);
            }
        }
        
        public static string WIRT_LP_SATZ_SAISON {
            get {
                return ResourceManager.GetString("WIRT_LP_SATZ_SAISON", resourceCulture);
            }
        }
        
        public static string WIRT_LP_SATZ_STAFFEL {
            get {
                return ResourceManager.GetString("WIRT_LP_SATZ_STAFFEL", resourceCulture);
            }
        }
        
        public static string WIRT_LW_ERSATZJAHRE {
            get {
                return ResourceManager.GetString("WIRT_LW_ERSATZJAHRE", resourceCulture);
            }
        }
        
        public static string WIRT_LW_KEINE {
            get {
                return ResourceManager.GetString("WIRT_LW_KEINE", resourceCulture);
            }
        }
        
        public static string WIRT_LW_KOPF {
            get {
                return ResourceManager.GetString("WIRT_LW_KOPF", resourceCulture);
            }
        }
        
        public static string WIRT_LW_RESTWERT {
            get {
                return ResourceManager.GetString("WIRT_LW_RESTWERT", resourceCulture);
            }
        }
        
        public static string WIRT_LW_TITEL {
            get {
                return ResourceManager.GetString("WIRT_LW_TITEL", resourceCulture);
            }
        }
        
        public static string WIRT_MATRIX_BEDARF {
            get {
                return ResourceManager.GetString("WIRT_MATRIX_BEDARF", resourceCulture);
            }
        }
        
        public static string WIRT_MATRIX_BEDARF_HINWEIS {
            get {
                return ResourceManager.GetString("WIRT_MATRIX_BEDARF_HINWEIS", resourceCulture);
            }
        }
        
        public static string WIRT_MATRIX_HERKUNFT {
            get {
                return ResourceManager.GetString("WIRT_MATRIX_HERKUNFT", resourceCulture);
            }
        }
        
        public static string WIRT_MATRIX_JAHR {
            get {
                return ResourceManager.GetString("WIRT_MATRIX_JAHR", resourceCulture);
            }
        }
        
        public static string WIRT_MATRIX_STUNDENLAST {
            get {
                return ResourceManager.GetString("WIRT_MATRIX_STUNDENLAST", resourceCulture);
            }
        }
        
        public static string WIRT_MATRIX_STUNDENSPITZE {
            get {
                return ResourceManager.GetString("WIRT_MATRIX_STUNDENSPITZE", resourceCulture);
            }
        }
        
        public static string WIRT_MATRIX_TITEL {
            get {
                return ResourceManager.GetString("WIRT_MATRIX_TITEL", resourceCulture);
            }
        }
        
        public static string WIRT_MATRIX_ZEITRAUM {
            get {
                return ResourceManager.GetString("WIRT_MATRIX_ZEITRAUM", resourceCulture);
            }
        }
        
        public static string WIRT_MELD_PARAMETER {
            get {
                return ResourceManager.GetString("WIRT_MELD_PARAMETER", resourceCulture);
            }
        }
        
        public static string WIRT_MELD_TARIF {
            get {
                return ResourceManager.GetString("WIRT_MELD_TARIF", resourceCulture);
            }
        }
        
        public static string WIRT_MELD_VERLAUF_NEU {
            get {
                return ResourceManager.GetString("WIRT_MELD_VERLAUF_NEU", resourceCulture);
            }
        }
        
        public static string WIRT_MJ_BARWERT {
            get {
                return ResourceManager.GetString("WIRT_MJ_BARWERT", resourceCulture);
            }
        }
        
        public static string WIRT_MJ_BEHG {
            get {
                return ResourceManager.GetString("WIRT_MJ_BEHG", resourceCulture);
            }
        }
        
        public static string WIRT_MJ_BETRIEB {
            get {
                return ResourceManager.GetString("WIRT_MJ_BETRIEB", resourceCulture);
            }
        }
        
        public static string WIRT_MJ_EINSPEISUNG {
            get {
                return ResourceManager.GetString("WIRT_MJ_EINSPEISUNG", resourceCulture);
            }
        }
        
        public static string WIRT_MJ_ENERGIE {
            get {
                return ResourceManager.GetString("WIRT_MJ_ENERGIE", resourceCulture);
            }
        }
    }
}
