namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {
        
        public static string GANS_VOLLST_AKTION_WERTE {
            get {
                return ResourceManager.GetString("GANS_VOLLST_AKTION_WERTE", resourceCulture);
            }
        }
        
        public static string GANS_VOLLST_AKTION_ZUORDNEN {
            get {
                return ResourceManager.GetString("GANS_VOLLST_AKTION_ZUORDNEN", resourceCulture);
            }
        }
        
        public static string GANS_VOLLST_FERTIG {
            get {
                return ResourceManager.GetString("GANS_VOLLST_FERTIG", resourceCulture);
            }
        }
        
        public static string GANS_VOLLST_FUSSNOTE {
            get {
                return ResourceManager.GetString("GANS_VOLLST_FUSSNOTE", resourceCulture);
            }
        }
        
        public static string GANS_VOLLST_OHNE_AUFBAU {
            get {
                return ResourceManager.GetString("GANS_VOLLST_OHNE_AUFBAU", resourceCulture);
            }
        }
        
        public static string GANS_VOLLST_OHNE_BAUTEIL {
            get {
                return ResourceManager.GetString("GANS_VOLLST_OHNE_BAUTEIL", resourceCulture);
            }
        }
        
        public static string GANS_VOLLST_OHNE_BAUTEIL_UNBEHEIZT {
            get {
                return ResourceManager.GetString("GANS_VOLLST_OHNE_BAUTEIL_UNBEHEIZT", resourceCulture);
            }
        }
        
        public static string GANS_VOLLST_OHNE_WERTE {
            get {
                return ResourceManager.GetString("GANS_VOLLST_OHNE_WERTE", resourceCulture);
            }
        }
        
        public static string GANS_VOLLST_TREFFER {
            get {
                return ResourceManager.GetString("GANS_VOLLST_TREFFER", resourceCulture);
            }
        }
        
        public static string GANS_VOLLST_TREFFER_AKTION {
            get {
                return ResourceManager.GetString("GANS_VOLLST_TREFFER_AKTION", resourceCulture);
            }
        }
        
        public static string GANS_VOLLST_VEREINFACHT {
            get {
                return ResourceManager.GetString("GANS_VOLLST_VEREINFACHT", resourceCulture);
            }
        }
        
        public static string GANS_VOLLST_VOLLSTAENDIG {
            get {
                return ResourceManager.GetString("GANS_VOLLST_VOLLSTAENDIG", resourceCulture);
            }
        }
        
        public static string GANS_WERKZEUG {
            get {
                return ResourceManager.GetString("GANS_WERKZEUG", resourceCulture);
            }
        }
        
        public static string GANS_WERKZEUG_AUSBLENDEN {
            get {
                return ResourceManager.GetString("GANS_WERKZEUG_AUSBLENDEN", resourceCulture);
            }
        }
        
        public static string GANS_WERKZEUG_ZUORDNEN {
            get {
                return ResourceManager.GetString("GANS_WERKZEUG_ZUORDNEN", resourceCulture);
            }
        }
        
        public static string GANS_ZU_GROSS {
            get {
                return ResourceManager.GetString("GANS_ZU_GROSS", resourceCulture);
            }
        }
        
        public static string GBB_ANL_ANTEIL {
            get {
                return ResourceManager.GetString("GBB_ANL_ANTEIL", resourceCulture);
            }
        }
        
        public static string GBB_ANL_ANTEIL_OHNE {
            get {
                return ResourceManager.GetString("GBB_ANL_ANTEIL_OHNE", resourceCulture);
            }
        }
        
        public static string GBB_ANL_AUFH_AUS {
            get {
                return ResourceManager.GetString("GBB_ANL_AUFH_AUS", resourceCulture);
            }
        }
        
        public static string GBB_ANL_AUFH_BLATT_OK {
            get {
                return ResourceManager.GetString("GBB_ANL_AUFH_BLATT_OK", resourceCulture);
            }
        }
        
        public static string GBB_ANL_AUFH_BLATT_TITEL {
            get {
                return ResourceManager.GetString("GBB_ANL_AUFH_BLATT_TITEL", resourceCulture);
            }
        }
        
        public static string GBB_ANL_AUFH_BLATT_UNTER {
            get {
                return ResourceManager.GetString("GBB_ANL_AUFH_BLATT_UNTER", resourceCulture);
            }
        }
        
        public static string GBB_ANL_AUFH_EINSTELLUNGEN {
            get {
                return ResourceManager.GetString("GBB_ANL_AUFH_EINSTELLUNGEN", resourceCulture);
            }
        }
        
        public static string GBB_ANL_AUFH_EINSTELLUNGEN_TIPP {
            get {
                return ResourceManager.GetString("GBB_ANL_AUFH_EINSTELLUNGEN_TIPP", resourceCulture);
            }
        }
        
        public static string GBB_ANL_AUFH_KURZ {
            get {
                return ResourceManager.GetString("GBB_ANL_AUFH_KURZ", resourceCulture);
            }
        }
        
        public static string GBB_ANL_AUFH_KURZ_RAMPE {
            get {
                return ResourceManager.GetString("GBB_ANL_AUFH_KURZ_RAMPE", resourceCulture);
            }
        }
        
        public static string GBB_ANL_AUFH_SCHALTER {
            get {
                return ResourceManager.GetString("GBB_ANL_AUFH_SCHALTER", resourceCulture);
            }
        }
        
        public static string GBB_ANL_AUFH_UEBERHOEHUNG {
            get {
                return ResourceManager.GetString("GBB_ANL_AUFH_UEBERHOEHUNG", resourceCulture);
            }
        }

        public static string GBB_ANL_BTN_WERTE_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("GBB_ANL_BTN_WERTE_UEBERNEHMEN", resourceCulture);
            }
        }

        public static string GBB_ANL_BTN_WIE_GEBAEUDE {
            get {
                return ResourceManager.GetString("GBB_ANL_BTN_WIE_GEBAEUDE", resourceCulture);
            }
        }

        public static string GBB_ANL_BTN_ZONEN_BEARBEITEN {
            get {
                return ResourceManager.GetString("GBB_ANL_BTN_ZONEN_BEARBEITEN", resourceCulture);
            }
        }

        public static string GBB_ANL_BTN_ZUR_KARTE {
            get {
                return ResourceManager.GetString("GBB_ANL_BTN_ZUR_KARTE", resourceCulture);
            }
        }

        public static string GBB_ANL_EIGEN {
            get {
                return ResourceManager.GetString("GBB_ANL_EIGEN", resourceCulture);
            }
        }

        public static string GBB_ANL_FPL_ALTFENSTER {
            get {
                return ResourceManager.GetString("GBB_ANL_FPL_ALTFENSTER", resourceCulture);
            }
        }

        public static string GBB_ANL_FPL_FENSTER {
            get {
                return ResourceManager.GetString("GBB_ANL_FPL_FENSTER", resourceCulture);
            }
        }

        public static string GBB_ANL_FPL_GEPFLEGT {
            get {
                return ResourceManager.GetString("GBB_ANL_FPL_GEPFLEGT", resourceCulture);
            }
        }

        public static string GBB_ANL_FPL_KAELTE {
            get {
                return ResourceManager.GetString("GBB_ANL_FPL_KAELTE", resourceCulture);
            }
        }

        public static string GBB_ANL_FPL_KEINER {
            get {
                return ResourceManager.GetString("GBB_ANL_FPL_KEINER", resourceCulture);
            }
        }

        public static string GBB_ANL_FPL_KEINE_SPERRE {
            get {
                return ResourceManager.GetString("GBB_ANL_FPL_KEINE_SPERRE", resourceCulture);
            }
        }

        public static string GBB_ANL_FPL_KNOPF {
            get {
                return ResourceManager.GetString("GBB_ANL_FPL_KNOPF", resourceCulture);
            }
        }

        public static string GBB_ANL_FPL_KNOPF_TIPP {
            get {
                return ResourceManager.GetString("GBB_ANL_FPL_KNOPF_TIPP", resourceCulture);
            }
        }

        public static string GBB_ANL_FPL_LEISE {
            get {
                return ResourceManager.GetString("GBB_ANL_FPL_LEISE", resourceCulture);
            }
        }

        public static string GBB_ANL_FPL_NICHT_GEPFLEGT {
            get {
                return ResourceManager.GetString("GBB_ANL_FPL_NICHT_GEPFLEGT", resourceCulture);
            }
        }

        public static string GBB_ANL_FPL_OHNE_DATEN {
            get {
                return ResourceManager.GetString("GBB_ANL_FPL_OHNE_DATEN", resourceCulture);
            }
        }

        public static string GBB_ANL_FPL_OHNE_ERZEUGER {
            get {
                return ResourceManager.GetString("GBB_ANL_FPL_OHNE_ERZEUGER", resourceCulture);
            }
        }

        public static string GBB_ANL_FPL_SP_ABSCHALT {
            get {
                return ResourceManager.GetString("GBB_ANL_FPL_SP_ABSCHALT", resourceCulture);
            }
        }

        public static string GBB_ANL_FPL_SP_AKTION {
            get {
                return ResourceManager.GetString("GBB_ANL_FPL_SP_AKTION", resourceCulture);
            }
        }

        public static string GBB_ANL_FPL_SP_ERZEUGER {
            get {
                return ResourceManager.GetString("GBB_ANL_FPL_SP_ERZEUGER", resourceCulture);
            }
        }

        public static string GBB_ANL_FPL_SP_SPERRE {
            get {
                return ResourceManager.GetString("GBB_ANL_FPL_SP_SPERRE", resourceCulture);
            }
        }

        public static string GBB_ANL_FPL_SP_VORLAUF {
            get {
                return ResourceManager.GetString("GBB_ANL_FPL_SP_VORLAUF", resourceCulture);
            }
        }

        public static string GBB_ANL_FPL_SP_WOCHE {
            get {
                return ResourceManager.GetString("GBB_ANL_FPL_SP_WOCHE", resourceCulture);
            }
        }

        public static string GBB_ANL_FPL_SP_ZEITPROGRAMM {
            get {
                return ResourceManager.GetString("GBB_ANL_FPL_SP_ZEITPROGRAMM", resourceCulture);
            }
        }

        public static string GBB_ANL_FPL_TAEGLICH {
            get {
                return ResourceManager.GetString("GBB_ANL_FPL_TAEGLICH", resourceCulture);
            }
        }

        public static string GBB_ANL_FPL_TITEL {
            get {
                return ResourceManager.GetString("GBB_ANL_FPL_TITEL", resourceCulture);
            }
        }

        public static string GBB_ANL_FPL_WOCHE {
            get {
                return ResourceManager.GetString("GBB_ANL_FPL_WOCHE", resourceCulture);
            }
        }

        public static string GBB_ANL_FRAGE {
            get {
                return ResourceManager.GetString("GBB_ANL_FRAGE", resourceCulture);
            }
        }

        public static string GBB_ANL_FRAGE_AUFH_AN {
            get {
                return ResourceManager.GetString("GBB_ANL_FRAGE_AUFH_AN", resourceCulture);
            }
        }

        public static string GBB_ANL_FRAGE_AUFH_AUS {
            get {
                return ResourceManager.GetString("GBB_ANL_FRAGE_AUFH_AUS", resourceCulture);
            }
        }

        public static string GBB_ANL_FRAGE_KOPPLUNG {
            get {
                return ResourceManager.GetString("GBB_ANL_FRAGE_KOPPLUNG", resourceCulture);
            }
        }

        public static string GBB_ANL_FRAGE_TITEL {
            get {
                return ResourceManager.GetString("GBB_ANL_FRAGE_TITEL", resourceCulture);
            }
        }

        public static string GBB_ANL_FRAGE_UND {
            get {
                return ResourceManager.GetString("GBB_ANL_FRAGE_UND", resourceCulture);
            }
        }

        public static string GBB_ANL_GRP_LUEFTUNG {
            get {
                return ResourceManager.GetString("GBB_ANL_GRP_LUEFTUNG", resourceCulture);
            }
        }

        public static string GBB_ANL_GRP_ZONEN {
            get {
                return ResourceManager.GetString("GBB_ANL_GRP_ZONEN", resourceCulture);
            }
        }

        public static string GBB_ANL_HERGELEITET {
            get {
                return ResourceManager.GetString("GBB_ANL_HERGELEITET", resourceCulture);
            }
        }

        public static string GBB_ANL_HERGELEITET_KW {
            get {
                return ResourceManager.GetString("GBB_ANL_HERGELEITET_KW", resourceCulture);
            }
        }

        public static string GBB_ANL_HERKUNFT_GEERBT {
            get {
                return ResourceManager.GetString("GBB_ANL_HERKUNFT_GEERBT", resourceCulture);
            }
        }

        public static string GBB_ANL_HERKUNFT_HAND {
            get {
                return ResourceManager.GetString("GBB_ANL_HERKUNFT_HAND", resourceCulture);
            }
        }

        public static string GBB_ANL_HERKUNFT_HERGELEITET {
            get {
                return ResourceManager.GetString("GBB_ANL_HERKUNFT_HERGELEITET", resourceCulture);
            }
        }

        public static string GBB_ANL_HERKUNFT_VORGABE {
            get {
                return ResourceManager.GetString("GBB_ANL_HERKUNFT_VORGABE", resourceCulture);
            }
        }

        public static string GBB_ANL_HINWEIS_LUEFTUNG {
            get {
                return ResourceManager.GetString("GBB_ANL_HINWEIS_LUEFTUNG", resourceCulture);
            }
        }

        public static string GBB_ANL_IDEAL {
            get {
                return ResourceManager.GetString("GBB_ANL_IDEAL", resourceCulture);
            }
        }

        public static string GBB_ANL_INSP_AUSLEGUNG {
            get {
                return ResourceManager.GetString("GBB_ANL_INSP_AUSLEGUNG", resourceCulture);
            }
        }

        public static string GBB_ANL_INSP_AUSLEGUNG_KNAPP {
            get {
                return ResourceManager.GetString("GBB_ANL_INSP_AUSLEGUNG_KNAPP", resourceCulture);
            }
        }

        public static string GBB_ANL_INSP_AUSLEGUNG_OHNE {
            get {
                return ResourceManager.GetString("GBB_ANL_INSP_AUSLEGUNG_OHNE", resourceCulture);
            }
        }

        public static string GBB_ANL_INSP_EIGEN {
            get {
                return ResourceManager.GetString("GBB_ANL_INSP_EIGEN", resourceCulture);
            }
        }

        public static string GBB_ANL_INSP_GEBAEUDE {
            get {
                return ResourceManager.GetString("GBB_ANL_INSP_GEBAEUDE", resourceCulture);
            }
        }

        public static string GBB_ANL_INSP_GEMEINSAM {
            get {
                return ResourceManager.GetString("GBB_ANL_INSP_GEMEINSAM", resourceCulture);
            }
        }

        public static string GBB_ANL_INSP_HERLEITUNG {
            get {
                return ResourceManager.GetString("GBB_ANL_INSP_HERLEITUNG", resourceCulture);
            }
        }

        public static string GBB_ANL_INSP_HERLEITUNG_TIPP {
            get {
                return ResourceManager.GetString("GBB_ANL_INSP_HERLEITUNG_TIPP", resourceCulture);
            }
        }

        public static string GBB_ANL_INSP_LEER {
            get {
                return ResourceManager.GetString("GBB_ANL_INSP_LEER", resourceCulture);
            }
        }

        public static string GBB_ANL_INSP_MEHRERE {
            get {
                return ResourceManager.GetString("GBB_ANL_INSP_MEHRERE", resourceCulture);
            }
        }

        public static string GBB_ANL_INSP_MEHRERE_TEXT {
            get {
                return ResourceManager.GetString("GBB_ANL_INSP_MEHRERE_TEXT", resourceCulture);
            }
        }

        public static string GBB_ANL_INSP_NICHT_GEKUEHLT {
            get {
                return ResourceManager.GetString("GBB_ANL_INSP_NICHT_GEKUEHLT", resourceCulture);
            }
        }

        public static string GBB_ANL_INSP_TITEL {
            get {
                return ResourceManager.GetString("GBB_ANL_INSP_TITEL", resourceCulture);
            }
        }

        public static string GBB_ANL_INSP_UNTERTITEL {
            get {
                return ResourceManager.GetString("GBB_ANL_INSP_UNTERTITEL", resourceCulture);
            }
        }

        public static string GBB_ANL_INSP_WIEGEBAEUDE {
            get {
                return ResourceManager.GetString("GBB_ANL_INSP_WIEGEBAEUDE", resourceCulture);
            }
        }

        public static string GBB_ANL_INSP_ZURUECK {
            get {
                return ResourceManager.GetString("GBB_ANL_INSP_ZURUECK", resourceCulture);
            }
        }

        public static string GBB_ANL_KARTE_HEIZKURVE {
            get {
                return ResourceManager.GetString("GBB_ANL_KARTE_HEIZKURVE", resourceCulture);
            }
        }

        public static string GBB_ANL_KARTE_HEIZKURVE_UT {
            get {
                return ResourceManager.GetString("GBB_ANL_KARTE_HEIZKURVE_UT", resourceCulture);
            }
        }

        public static string GBB_ANL_KARTE_KUEHLUNG {
            get {
                return ResourceManager.GetString("GBB_ANL_KARTE_KUEHLUNG", resourceCulture);
            }
        }

        public static string GBB_ANL_KARTE_KUEHLUNG_UT {
            get {
                return ResourceManager.GetString("GBB_ANL_KARTE_KUEHLUNG_UT", resourceCulture);
            }
        }

        public static string GBB_ANL_KARTE_LUEFTUNG_UT {
            get {
                return ResourceManager.GetString("GBB_ANL_KARTE_LUEFTUNG_UT", resourceCulture);
            }
        }

        public static string GBB_ANL_KARTE_WAERME {
            get {
                return ResourceManager.GetString("GBB_ANL_KARTE_WAERME", resourceCulture);
            }
        }

        public static string GBB_ANL_KARTE_WAERME_UT {
            get {
                return ResourceManager.GetString("GBB_ANL_KARTE_WAERME_UT", resourceCulture);
            }
        }

        public static string GBB_ANL_KARTE_ZEITPROGRAMM {
            get {
                return ResourceManager.GetString("GBB_ANL_KARTE_ZEITPROGRAMM", resourceCulture);
            }
        }

        public static string GBB_ANL_KEINE {
            get {
                return ResourceManager.GetString("GBB_ANL_KEINE", resourceCulture);
            }
        }

        public static string GBB_ANL_KEINE_UNBEHEIZT {
            get {
                return ResourceManager.GetString("GBB_ANL_KEINE_UNBEHEIZT", resourceCulture);
            }
        }

        public static string GBB_ANL_KLAPPE_AUFHEIZEN {
            get {
                return ResourceManager.GetString("GBB_ANL_KLAPPE_AUFHEIZEN", resourceCulture);
            }
        }

        public static string GBB_ANL_KLAPPE_AUFH_ERKLAER {
            get {
                return ResourceManager.GetString("GBB_ANL_KLAPPE_AUFH_ERKLAER", resourceCulture);
            }
        }

        public static string GBB_ANL_KLAPPE_KUEHLUNG {
            get {
                return ResourceManager.GetString("GBB_ANL_KLAPPE_KUEHLUNG", resourceCulture);
            }
        }

        public static string GBB_ANL_KLAPPE_WAERME {
            get {
                return ResourceManager.GetString("GBB_ANL_KLAPPE_WAERME", resourceCulture);
            }
        }

        public static string GBB_ANL_KOPF_HEIZKREIS {
            get {
                return ResourceManager.GetString("GBB_ANL_KOPF_HEIZKREIS", resourceCulture);
            }
        }

        public static string GBB_ANL_KOPF_LUFT {
            get {
                return ResourceManager.GetString("GBB_ANL_KOPF_LUFT", resourceCulture);
            }
        }

        public static string GBB_ANL_KOPF_LUFT_JE_ZONE {
            get {
                return ResourceManager.GetString("GBB_ANL_KOPF_LUFT_JE_ZONE", resourceCulture);
            }
        }

        public static string GBB_ANL_KOPF_OHNE_HEIZKREIS {
            get {
                return ResourceManager.GetString("GBB_ANL_KOPF_OHNE_HEIZKREIS", resourceCulture);
            }
        }

        public static string GBB_ANL_KOPIE_BTN {
            get {
                return ResourceManager.GetString("GBB_ANL_KOPIE_BTN", resourceCulture);
            }
        }

        public static string GBB_ANL_KOPIE_FRAGE {
            get {
                return ResourceManager.GetString("GBB_ANL_KOPIE_FRAGE", resourceCulture);
            }
        }

        public static string GBB_ANL_KOPIE_FRAGE_AUSGESCHLOSSEN {
            get {
                return ResourceManager.GetString("GBB_ANL_KOPIE_FRAGE_AUSGESCHLOSSEN", resourceCulture);
            }
        }

        public static string GBB_ANL_KOPIE_FRAGE_NICHT {
            get {
                return ResourceManager.GetString("GBB_ANL_KOPIE_FRAGE_NICHT", resourceCulture);
            }
        }

        public static string GBB_ANL_KOPIE_FRAGE_NUTZUNG {
            get {
                return ResourceManager.GetString("GBB_ANL_KOPIE_FRAGE_NUTZUNG", resourceCulture);
            }
        }

        public static string GBB_ANL_KOPIE_FRAGE_OHNE {
            get {
                return ResourceManager.GetString("GBB_ANL_KOPIE_FRAGE_OHNE", resourceCulture);
            }
        }

        public static string GBB_ANL_KOPIE_FRAGE_TITEL {
            get {
                return ResourceManager.GetString("GBB_ANL_KOPIE_FRAGE_TITEL", resourceCulture);
            }
        }

        public static string GBB_ANL_KOPIE_GRUND_OHNE_KOPIE {
            get {
                return ResourceManager.GetString("GBB_ANL_KOPIE_GRUND_OHNE_KOPIE", resourceCulture);
            }
        }

        public static string GBB_ANL_KOPIE_GRUND_TAGESBILANZ {
            get {
                return ResourceManager.GetString("GBB_ANL_KOPIE_GRUND_TAGESBILANZ", resourceCulture);
            }
        }

        public static string GBB_ANL_KOPIE_JA {
            get {
                return ResourceManager.GetString("GBB_ANL_KOPIE_JA", resourceCulture);
            }
        }

        public static string GBB_ANL_KOPIE_MSG {
            get {
                return ResourceManager.GetString("GBB_ANL_KOPIE_MSG", resourceCulture);
            }
        }

        public static string GBB_ANL_KOPIE_NEIN {
            get {
                return ResourceManager.GetString("GBB_ANL_KOPIE_NEIN", resourceCulture);
            }
        }

        public static string GBB_ANL_KOPIE_OHNE_KOPIE {
            get {
                return ResourceManager.GetString("GBB_ANL_KOPIE_OHNE_KOPIE", resourceCulture);
            }
        }

        public static string GBB_ANL_KOPIE_SPERRE_KEIN_ZIEL {
            get {
                return ResourceManager.GetString("GBB_ANL_KOPIE_SPERRE_KEIN_ZIEL", resourceCulture);
            }
        }

        public static string GBB_ANL_KOPIE_TAGESBILANZ {
            get {
                return ResourceManager.GetString("GBB_ANL_KOPIE_TAGESBILANZ", resourceCulture);
            }
        }

        public static string GBB_ANL_KOPIE_TIPP {
            get {
                return ResourceManager.GetString("GBB_ANL_KOPIE_TIPP", resourceCulture);
            }
        }

        public static string GBB_ANL_KOPIE_VORGEMERKT {
            get {
                return ResourceManager.GetString("GBB_ANL_KOPIE_VORGEMERKT", resourceCulture);
            }
        }

        public static string GBB_ANL_KOPIE_ZONE {
            get {
                return ResourceManager.GetString("GBB_ANL_KOPIE_ZONE", resourceCulture);
            }
        }

        public static string GBB_ANL_KOPPLUNG_ERKLAER {
            get {
                return ResourceManager.GetString("GBB_ANL_KOPPLUNG_ERKLAER", resourceCulture);
            }
        }

        public static string GBB_ANL_KOPPLUNG_LEISE {
            get {
                return ResourceManager.GetString("GBB_ANL_KOPPLUNG_LEISE", resourceCulture);
            }
        }

        public static string GBB_ANL_KOPPLUNG_MARKE {
            get {
                return ResourceManager.GetString("GBB_ANL_KOPPLUNG_MARKE", resourceCulture);
            }
        }

        public static string GBB_ANL_KOPPLUNG_SPERRE_OHNE_PROJEKT {
            get {
                return ResourceManager.GetString("GBB_ANL_KOPPLUNG_SPERRE_OHNE_PROJEKT", resourceCulture);
            }
        }

        public static string GBB_ANL_KOPPLUNG_SPERRE_OHNE_WEG {
            get {
                return ResourceManager.GetString("GBB_ANL_KOPPLUNG_SPERRE_OHNE_WEG", resourceCulture);
            }
        }

        public static string GBB_ANL_KOPPLUNG_SPERRE_TAGESBILANZ {
            get {
                return ResourceManager.GetString("GBB_ANL_KOPPLUNG_SPERRE_TAGESBILANZ", resourceCulture);
            }
        }

        public static string GBB_ANL_KOPPLUNG_TITEL {
            get {
                return ResourceManager.GetString("GBB_ANL_KOPPLUNG_TITEL", resourceCulture);
            }
        }

        public static string GBB_ANL_KUEHLSOLLWERT {
            get {
                return ResourceManager.GetString("GBB_ANL_KUEHLSOLLWERT", resourceCulture);
            }
        }

        public static string GBB_ANL_KUEHLSOLLWERT_LEER {
            get {
                return ResourceManager.GetString("GBB_ANL_KUEHLSOLLWERT_LEER", resourceCulture);
            }
        }

        public static string GBB_ANL_MARKE_FEHLER {
            get {
                return ResourceManager.GetString("GBB_ANL_MARKE_FEHLER", resourceCulture);
            }
        }

        public static string GBB_ANL_MARKE_OHNE_WIRKUNG {
            get {
                return ResourceManager.GetString("GBB_ANL_MARKE_OHNE_WIRKUNG", resourceCulture);
            }
        }

        public static string GBB_ANL_MELDUNG_NENNLEISTUNG {
            get {
                return ResourceManager.GetString("GBB_ANL_MELDUNG_NENNLEISTUNG", resourceCulture);
            }
        }

        public static string GBB_ANL_MSG_NACH_GEBAEUDE {
            get {
                return ResourceManager.GetString("GBB_ANL_MSG_NACH_GEBAEUDE", resourceCulture);
            }
        }

        public static string GBB_ANL_SEG_HEIZEN {
            get {
                return ResourceManager.GetString("GBB_ANL_SEG_HEIZEN", resourceCulture);
            }
        }

        public static string GBB_ANL_SEG_KUEHLEN {
            get {
                return ResourceManager.GetString("GBB_ANL_SEG_KUEHLEN", resourceCulture);
            }
        }

        public static string GBB_ANL_SEG_TITEL {
            get {
                return ResourceManager.GetString("GBB_ANL_SEG_TITEL", resourceCulture);
            }
        }

        public static string GBB_ANL_SP_AUSLEGUNG {
            get {
                return ResourceManager.GetString("GBB_ANL_SP_AUSLEGUNG", resourceCulture);
            }
        }

        public static string GBB_ANL_SP_KUEHLUNG {
            get {
                return ResourceManager.GetString("GBB_ANL_SP_KUEHLUNG", resourceCulture);
            }
        }

        public static string GBB_ANL_SP_NENNLEISTUNG {
            get {
                return ResourceManager.GetString("GBB_ANL_SP_NENNLEISTUNG", resourceCulture);
            }
        }

        public static string GBB_ANL_SP_STATUS {
            get {
                return ResourceManager.GetString("GBB_ANL_SP_STATUS", resourceCulture);
            }
        }

        public static string GBB_ANL_SP_WAERME {
            get {
                return ResourceManager.GetString("GBB_ANL_SP_WAERME", resourceCulture);
            }
        }

        public static string GBB_ANL_STAND_KOPPELT {
            get {
                return ResourceManager.GetString("GBB_ANL_STAND_KOPPELT", resourceCulture);
            }
        }

        public static string GBB_ANL_STAND_OHNE_KOPPLUNG {
            get {
                return ResourceManager.GetString("GBB_ANL_STAND_OHNE_KOPPLUNG", resourceCulture);
            }
        }

        public static string GBB_ANL_STAND_OHNE_PROJEKT {
            get {
                return ResourceManager.GetString("GBB_ANL_STAND_OHNE_PROJEKT", resourceCulture);
            }
        }

        public static string GBB_ANL_STATUS_FEHLER {
            get {
                return ResourceManager.GetString("GBB_ANL_STATUS_FEHLER", resourceCulture);
            }
        }

        public static string GBB_ANL_STATUS_OHNE_WIRKUNG {
            get {
                return ResourceManager.GetString("GBB_ANL_STATUS_OHNE_WIRKUNG", resourceCulture);
            }
        }

        public static string GBB_ANL_STATUS_OK {
            get {
                return ResourceManager.GetString("GBB_ANL_STATUS_OK", resourceCulture);
            }
        }

        public static string GBB_ANL_STATUS_UNBEHEIZT {
            get {
                return ResourceManager.GetString("GBB_ANL_STATUS_UNBEHEIZT", resourceCulture);
            }
        }

        public static string GBB_ANL_TABELLE_ERKLAER {
            get {
                return ResourceManager.GetString("GBB_ANL_TABELLE_ERKLAER", resourceCulture);
            }
        }

        public static string GBB_ANL_TIPP_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("GBB_ANL_TIPP_UEBERNEHMEN", resourceCulture);
            }
        }

        public static string GBB_ANL_TIPP_WIEGEBAEUDE {
            get {
                return ResourceManager.GetString("GBB_ANL_TIPP_WIEGEBAEUDE", resourceCulture);
            }
        }

        public static string GBB_ANL_TITEL {
            get {
                return ResourceManager.GetString("GBB_ANL_TITEL", resourceCulture);
            }
        }

        public static string GBB_ANL_UNBEHEIZT {
            get {
                return ResourceManager.GetString("GBB_ANL_UNBEHEIZT", resourceCulture);
            }
        }

        public static string GBB_ANL_WEITER_PRUEFEN {
            get {
                return ResourceManager.GetString("GBB_ANL_WEITER_PRUEFEN", resourceCulture);
            }
        }

        public static string GBB_ANL_WERKZEUG_KEINE {
            get {
                return ResourceManager.GetString("GBB_ANL_WERKZEUG_KEINE", resourceCulture);
            }
        }

        public static string GBB_ANL_WIE_GEBAEUDE {
            get {
                return ResourceManager.GetString("GBB_ANL_WIE_GEBAEUDE", resourceCulture);
            }
        }

        public static string GBB_ANL_WOHER {
            get {
                return ResourceManager.GetString("GBB_ANL_WOHER", resourceCulture);
            }
        }

        public static string GBB_ANL_WOHER_GEBAEUDE {
            get {
                return ResourceManager.GetString("GBB_ANL_WOHER_GEBAEUDE", resourceCulture);
            }
        }

        public static string GBB_ANL_WOHER_HAND {
            get {
                return ResourceManager.GetString("GBB_ANL_WOHER_HAND", resourceCulture);
            }
        }

        public static string GBB_ANL_WOHER_KOPPLUNG {
            get {
                return ResourceManager.GetString("GBB_ANL_WOHER_KOPPLUNG", resourceCulture);
            }
        }

        public static string GBB_ANL_WOHER_VORGABE {
            get {
                return ResourceManager.GetString("GBB_ANL_WOHER_VORGABE", resourceCulture);
            }
        }

        public static string GBB_ANL_ZAEHLER {
            get {
                return ResourceManager.GetString("GBB_ANL_ZAEHLER", resourceCulture);
            }
        }
    }
}
