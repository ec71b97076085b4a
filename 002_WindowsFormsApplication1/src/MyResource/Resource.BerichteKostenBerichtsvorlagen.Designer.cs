namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BKS_LBL_STAMM ähnelt.
        /// </summary>
        public static string BKS_LBL_STAMM {
            get {
                return ResourceManager.GetString("BKS_LBL_STAMM", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BKS_LBL_VARIANTE ähnelt.
        /// </summary>
        public static string BKS_LBL_VARIANTE {
            get {
                return ResourceManager.GetString("BKS_LBL_VARIANTE", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BKS_SIM_GRUND_FEHLT ähnelt.
        /// </summary>
        public static string BKS_SIM_GRUND_FEHLT {
            get {
                return ResourceManager.GetString("BKS_SIM_GRUND_FEHLT", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BKS_SIM_GRUND_VERALTET ähnelt.
        /// </summary>
        public static string BKS_SIM_GRUND_VERALTET {
            get {
                return ResourceManager.GetString("BKS_SIM_GRUND_VERALTET", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BKS_SIM_NIE ähnelt.
        /// </summary>
        public static string BKS_SIM_NIE {
            get {
                return ResourceManager.GetString("BKS_SIM_NIE", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BKS_WAHL_ANLAGE ähnelt.
        /// </summary>
        public static string BKS_WAHL_ANLAGE {
            get {
                return ResourceManager.GetString("BKS_WAHL_ANLAGE", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BKS_WAHL_VERSION ähnelt.
        /// </summary>
        public static string BKS_WAHL_VERSION {
            get {
                return ResourceManager.GetString("BKS_WAHL_VERSION", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BKTK_AUS_DATEI ähnelt.
        /// </summary>
        public static string BKTK_AUS_DATEI {
            get {
                return ResourceManager.GetString("BKTK_AUS_DATEI", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BKTK_KEINE_ZEILE ähnelt.
        /// </summary>
        public static string BKTK_KEINE_ZEILE {
            get {
                return ResourceManager.GetString("BKTK_KEINE_ZEILE", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BKTK_KEIN_TEILKATALOG ähnelt.
        /// </summary>
        public static string BKTK_KEIN_TEILKATALOG {
            get {
                return ResourceManager.GetString("BKTK_KEIN_TEILKATALOG", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BKTK_KENNUNG_UID ähnelt.
        /// </summary>
        public static string BKTK_KENNUNG_UID {
            get {
                return ResourceManager.GetString("BKTK_KENNUNG_UID", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BKTK_NAME_SPALTEN ähnelt.
        /// </summary>
        public static string BKTK_NAME_SPALTEN {
            get {
                return ResourceManager.GetString("BKTK_NAME_SPALTEN", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BKTK_SPALTE_FEHLT_KATALOG ähnelt.
        /// </summary>
        public static string BKTK_SPALTE_FEHLT_KATALOG {
            get {
                return ResourceManager.GetString("BKTK_SPALTE_FEHLT_KATALOG", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BKTK_SPALTE_FEHLT_ZUORDNUNG ähnelt.
        /// </summary>
        public static string BKTK_SPALTE_FEHLT_ZUORDNUNG {
            get {
                return ResourceManager.GetString("BKTK_SPALTE_FEHLT_ZUORDNUNG", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BKTK_UID_ABWEICHUNG ähnelt.
        /// </summary>
        public static string BKTK_UID_ABWEICHUNG {
            get {
                return ResourceManager.GetString("BKTK_UID_ABWEICHUNG", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BKTK_ZEILEN_OHNE_KATALOG ähnelt.
        /// </summary>
        public static string BKTK_ZEILEN_OHNE_KATALOG {
            get {
                return ResourceManager.GetString("BKTK_ZEILEN_OHNE_KATALOG", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BKTK_ZEILEN_OHNE_NAME ähnelt.
        /// </summary>
        public static string BKTK_ZEILEN_OHNE_NAME {
            get {
                return ResourceManager.GetString("BKTK_ZEILEN_OHNE_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BKV_HINWEIS_BIOGEN_OHNE_FAKTOR ähnelt.
        /// </summary>
        public static string BKV_HINWEIS_BIOGEN_OHNE_FAKTOR {
            get {
                return ResourceManager.GetString("BKV_HINWEIS_BIOGEN_OHNE_FAKTOR", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BKV_HINWEIS_EBEV_OHNE_STANDARDWERT ähnelt.
        /// </summary>
        public static string BKV_HINWEIS_EBEV_OHNE_STANDARDWERT {
            get {
                return ResourceManager.GetString("BKV_HINWEIS_EBEV_OHNE_STANDARDWERT", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BKV_HINWEIS_KATALOG_WIDERSPRUECHLICH ähnelt.
        /// </summary>
        public static string BKV_HINWEIS_KATALOG_WIDERSPRUECHLICH {
            get {
                return ResourceManager.GetString("BKV_HINWEIS_KATALOG_WIDERSPRUECHLICH", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BKV_HINWEIS_SUBSTITUTION_OHNE_FAKTOR ähnelt.
        /// </summary>
        public static string BKV_HINWEIS_SUBSTITUTION_OHNE_FAKTOR {
            get {
                return ResourceManager.GetString("BKV_HINWEIS_SUBSTITUTION_OHNE_FAKTOR", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BKW_BTN_KALENDER ähnelt.
        /// </summary>
        public static string BKW_BTN_KALENDER {
            get {
                return ResourceManager.GetString("BKW_BTN_KALENDER", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BKW_BTN_KALENDER_HINWEIS ähnelt.
        /// </summary>
        public static string BKW_BTN_KALENDER_HINWEIS {
            get {
                return ResourceManager.GetString("BKW_BTN_KALENDER_HINWEIS", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BKW_FERIEN_KALENDER ähnelt.
        /// </summary>
        public static string BKW_FERIEN_KALENDER {
            get {
                return ResourceManager.GetString("BKW_FERIEN_KALENDER", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BKW_FERIEN_WIE_GEBAEUDE ähnelt.
        /// </summary>
        public static string BKW_FERIEN_WIE_GEBAEUDE {
            get {
                return ResourceManager.GetString("BKW_FERIEN_WIE_GEBAEUDE", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BKW_HINW_FERIEN_OHNE_KALENDER ähnelt.
        /// </summary>
        public static string BKW_HINW_FERIEN_OHNE_KALENDER {
            get {
                return ResourceManager.GetString("BKW_HINW_FERIEN_OHNE_KALENDER", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BKW_HINW_KEINE_ZEILE ähnelt.
        /// </summary>
        public static string BKW_HINW_KEINE_ZEILE {
            get {
                return ResourceManager.GetString("BKW_HINW_KEINE_ZEILE", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BKW_HINW_KEIN_KALENDER ähnelt.
        /// </summary>
        public static string BKW_HINW_KEIN_KALENDER {
            get {
                return ResourceManager.GetString("BKW_HINW_KEIN_KALENDER", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BKW_HRL_FERIEN_GEBAEUDE ähnelt.
        /// </summary>
        public static string BKW_HRL_FERIEN_GEBAEUDE {
            get {
                return ResourceManager.GetString("BKW_HRL_FERIEN_GEBAEUDE", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BKW_LBL_FERIEN ähnelt.
        /// </summary>
        public static string BKW_LBL_FERIEN {
            get {
                return ResourceManager.GetString("BKW_LBL_FERIEN", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_ART_STAMM ähnelt.
        /// </summary>
        public static string BK_ART_STAMM {
            get {
                return ResourceManager.GetString("BK_ART_STAMM", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_ART_STAMMPROJEKT ähnelt.
        /// </summary>
        public static string BK_ART_STAMMPROJEKT {
            get {
                return ResourceManager.GetString("BK_ART_STAMMPROJEKT", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_ART_VARIANTE ähnelt.
        /// </summary>
        public static string BK_ART_VARIANTE {
            get {
                return ResourceManager.GetString("BK_ART_VARIANTE", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_BAUSTEIN_ANHANG ähnelt.
        /// </summary>
        public static string BK_BER_BAUSTEIN_ANHANG {
            get {
                return ResourceManager.GetString("BK_BER_BAUSTEIN_ANHANG", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_BAUSTEIN_DECKBLATT ähnelt.
        /// </summary>
        public static string BK_BER_BAUSTEIN_DECKBLATT {
            get {
                return ResourceManager.GetString("BK_BER_BAUSTEIN_DECKBLATT", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_BAUSTEIN_ERGEBNISSE ähnelt.
        /// </summary>
        public static string BK_BER_BAUSTEIN_ERGEBNISSE {
            get {
                return ResourceManager.GetString("BK_BER_BAUSTEIN_ERGEBNISSE", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_BAUSTEIN_INHALTSVERZEICHNIS ähnelt.
        /// </summary>
        public static string BK_BER_BAUSTEIN_INHALTSVERZEICHNIS {
            get {
                return ResourceManager.GetString("BK_BER_BAUSTEIN_INHALTSVERZEICHNIS", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_BAUSTEIN_KOMPONENTEN ähnelt.
        /// </summary>
        public static string BK_BER_BAUSTEIN_KOMPONENTEN {
            get {
                return ResourceManager.GetString("BK_BER_BAUSTEIN_KOMPONENTEN", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_BAUSTEIN_PROJEKTBESCHREIBUNG ähnelt.
        /// </summary>
        public static string BK_BER_BAUSTEIN_PROJEKTBESCHREIBUNG {
            get {
                return ResourceManager.GetString("BK_BER_BAUSTEIN_PROJEKTBESCHREIBUNG", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_BAUSTEIN_VERGLEICH ähnelt.
        /// </summary>
        public static string BK_BER_BAUSTEIN_VERGLEICH {
            get {
                return ResourceManager.GetString("BK_BER_BAUSTEIN_VERGLEICH", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_BAUSTEIN_WIRTSCHAFTLICHKEIT ähnelt.
        /// </summary>
        public static string BK_BER_BAUSTEIN_WIRTSCHAFTLICHKEIT {
            get {
                return ResourceManager.GetString("BK_BER_BAUSTEIN_WIRTSCHAFTLICHKEIT", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_BTN_ABBRECHEN ähnelt.
        /// </summary>
        public static string BK_BER_BTN_ABBRECHEN {
            get {
                return ResourceManager.GetString("BK_BER_BTN_ABBRECHEN", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_BTN_ALLE ähnelt.
        /// </summary>
        public static string BK_BER_BTN_ALLE {
            get {
                return ResourceManager.GetString("BK_BER_BTN_ALLE", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_BTN_DURCHSUCHEN ähnelt.
        /// </summary>
        public static string BK_BER_BTN_DURCHSUCHEN {
            get {
                return ResourceManager.GetString("BK_BER_BTN_DURCHSUCHEN", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_BTN_ERSTELLEN ähnelt.
        /// </summary>
        public static string BK_BER_BTN_ERSTELLEN {
            get {
                return ResourceManager.GetString("BK_BER_BTN_ERSTELLEN", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_BTN_KEINE ähnelt.
        /// </summary>
        public static string BK_BER_BTN_KEINE {
            get {
                return ResourceManager.GetString("BK_BER_BTN_KEINE", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_BTN_SCHLIESSEN ähnelt.
        /// </summary>
        public static string BK_BER_BTN_SCHLIESSEN {
            get {
                return ResourceManager.GetString("BK_BER_BTN_SCHLIESSEN", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_DLG_ZIELORDNER ähnelt.
        /// </summary>
        public static string BK_BER_DLG_ZIELORDNER {
            get {
                return ResourceManager.GetString("BK_BER_DLG_ZIELORDNER", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_ERG_ANZEIGEN ähnelt.
        /// </summary>
        public static string BK_BER_ERG_ANZEIGEN {
            get {
                return ResourceManager.GetString("BK_BER_ERG_ANZEIGEN", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_ERG_AUSBLENDEN ähnelt.
        /// </summary>
        public static string BK_BER_ERG_AUSBLENDEN {
            get {
                return ResourceManager.GetString("BK_BER_ERG_AUSBLENDEN", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_ERG_ERSTELLT_VORLAGE ähnelt.
        /// </summary>
        public static string BK_BER_ERG_ERSTELLT_VORLAGE {
            get {
                return ResourceManager.GetString("BK_BER_ERG_ERSTELLT_VORLAGE", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_ERG_ERSTELLT_VORLAGE_GRUND ähnelt.
        /// </summary>
        public static string BK_BER_ERG_ERSTELLT_VORLAGE_GRUND {
            get {
                return ResourceManager.GetString("BK_BER_ERG_ERSTELLT_VORLAGE_GRUND", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_ERG_GRUND_ERSATZ ähnelt.
        /// </summary>
        public static string BK_BER_ERG_GRUND_ERSATZ {
            get {
                return ResourceManager.GetString("BK_BER_ERG_GRUND_ERSATZ", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_ERG_GRUND_ERSETZT ähnelt.
        /// </summary>
        public static string BK_BER_ERG_GRUND_ERSETZT {
            get {
                return ResourceManager.GetString("BK_BER_ERG_GRUND_ERSETZT", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_ERG_GRUND_PROJEKT ähnelt.
        /// </summary>
        public static string BK_BER_ERG_GRUND_PROJEKT {
            get {
                return ResourceManager.GetString("BK_BER_ERG_GRUND_PROJEKT", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_ERG_GRUND_RUECKFALL ähnelt.
        /// </summary>
        public static string BK_BER_ERG_GRUND_RUECKFALL {
            get {
                return ResourceManager.GetString("BK_BER_ERG_GRUND_RUECKFALL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_ERG_GRUND_STANDARD ähnelt.
        /// </summary>
        public static string BK_BER_ERG_GRUND_STANDARD {
            get {
                return ResourceManager.GetString("BK_BER_ERG_GRUND_STANDARD", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_ERG_GRUND_VORGABE ähnelt.
        /// </summary>
        public static string BK_BER_ERG_GRUND_VORGABE {
            get {
                return ResourceManager.GetString("BK_BER_ERG_GRUND_VORGABE", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_ERG_HINWEISE_EINER ähnelt.
        /// </summary>
        public static string BK_BER_ERG_HINWEISE_EINER {
            get {
                return ResourceManager.GetString("BK_BER_ERG_HINWEISE_EINER", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_ERG_HINWEISE_MEHRERE ähnelt.
        /// </summary>
        public static string BK_BER_ERG_HINWEISE_MEHRERE {
            get {
                return ResourceManager.GetString("BK_BER_ERG_HINWEISE_MEHRERE", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_ERG_OEFFNEN ähnelt.
        /// </summary>
        public static string BK_BER_ERG_OEFFNEN {
            get {
                return ResourceManager.GetString("BK_BER_ERG_OEFFNEN", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_FRAGE_OEFFNEN ähnelt.
        /// </summary>
        public static string BK_BER_FRAGE_OEFFNEN {
            get {
                return ResourceManager.GetString("BK_BER_FRAGE_OEFFNEN", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_FRAGE_START ähnelt.
        /// </summary>
        public static string BK_BER_FRAGE_START {
            get {
                return ResourceManager.GetString("BK_BER_FRAGE_START", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_HINWEIS_ALLE ähnelt.
        /// </summary>
        public static string BK_BER_HINWEIS_ALLE {
            get {
                return ResourceManager.GetString("BK_BER_HINWEIS_ALLE", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_HINWEIS_EXCEL ähnelt.
        /// </summary>
        public static string BK_BER_HINWEIS_EXCEL {
            get {
                return ResourceManager.GetString("BK_BER_HINWEIS_EXCEL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_HINWEIS_LAUF ähnelt.
        /// </summary>
        public static string BK_BER_HINWEIS_LAUF {
            get {
                return ResourceManager.GetString("BK_BER_HINWEIS_LAUF", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_HINWEIS_STAMM ähnelt.
        /// </summary>
        public static string BK_BER_HINWEIS_STAMM {
            get {
                return ResourceManager.GetString("BK_BER_HINWEIS_STAMM", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_HINWEIS_VARIANTE ähnelt.
        /// </summary>
        public static string BK_BER_HINWEIS_VARIANTE {
            get {
                return ResourceManager.GetString("BK_BER_HINWEIS_VARIANTE", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_HINWEIS_VORPRUEFUNG ähnelt.
        /// </summary>
        public static string BK_BER_HINWEIS_VORPRUEFUNG {
            get {
                return ResourceManager.GetString("BK_BER_HINWEIS_VORPRUEFUNG", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_HINWEIS_WORD ähnelt.
        /// </summary>
        public static string BK_BER_HINWEIS_WORD {
            get {
                return ResourceManager.GetString("BK_BER_HINWEIS_WORD", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_KARTE_AUSGABE ähnelt.
        /// </summary>
        public static string BK_BER_KARTE_AUSGABE {
            get {
                return ResourceManager.GetString("BK_BER_KARTE_AUSGABE", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_KARTE_INHALT ähnelt.
        /// </summary>
        public static string BK_BER_KARTE_INHALT {
            get {
                return ResourceManager.GetString("BK_BER_KARTE_INHALT", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_KARTE_VARIANTEN ähnelt.
        /// </summary>
        public static string BK_BER_KARTE_VARIANTEN {
            get {
                return ResourceManager.GetString("BK_BER_KARTE_VARIANTEN", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_KARTE_VORLAGE ähnelt.
        /// </summary>
        public static string BK_BER_KARTE_VORLAGE {
            get {
                return ResourceManager.GetString("BK_BER_KARTE_VORLAGE", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_LBL_AUSGABE ähnelt.
        /// </summary>
        public static string BK_BER_LBL_AUSGABE {
            get {
                return ResourceManager.GetString("BK_BER_LBL_AUSGABE", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_LBL_BAUSTEINE ähnelt.
        /// </summary>
        public static string BK_BER_LBL_BAUSTEINE {
            get {
                return ResourceManager.GetString("BK_BER_LBL_BAUSTEINE", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_LBL_RECHNEN ähnelt.
        /// </summary>
        public static string BK_BER_LBL_RECHNEN {
            get {
                return ResourceManager.GetString("BK_BER_LBL_RECHNEN", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_LBL_SZENARIO ähnelt.
        /// </summary>
        public static string BK_BER_LBL_SZENARIO {
            get {
                return ResourceManager.GetString("BK_BER_LBL_SZENARIO", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_LBL_VARIANTEN ähnelt.
        /// </summary>
        public static string BK_BER_LBL_VARIANTEN {
            get {
                return ResourceManager.GetString("BK_BER_LBL_VARIANTEN", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_LBL_ZIEL ähnelt.
        /// </summary>
        public static string BK_BER_LBL_ZIEL {
            get {
                return ResourceManager.GetString("BK_BER_LBL_ZIEL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_MSG_ERSTELLT_KOPF ähnelt.
        /// </summary>
        public static string BK_BER_MSG_ERSTELLT_KOPF {
            get {
                return ResourceManager.GetString("BK_BER_MSG_ERSTELLT_KOPF", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_MSG_HINWEISE ähnelt.
        /// </summary>
        public static string BK_BER_MSG_HINWEISE {
            get {
                return ResourceManager.GetString("BK_BER_MSG_HINWEISE", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_MSG_LAUFFEHLER ähnelt.
        /// </summary>
        public static string BK_BER_MSG_LAUFFEHLER {
            get {
                return ResourceManager.GetString("BK_BER_MSG_LAUFFEHLER", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_MSG_STAMM_REFERENZ ähnelt.
        /// </summary>
        public static string BK_BER_MSG_STAMM_REFERENZ {
            get {
                return ResourceManager.GetString("BK_BER_MSG_STAMM_REFERENZ", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_MSG_WIRTSCHAFT_HINWEIS ähnelt.
        /// </summary>
        public static string BK_BER_MSG_WIRTSCHAFT_HINWEIS {
            get {
                return ResourceManager.GetString("BK_BER_MSG_WIRTSCHAFT_HINWEIS", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_RB_BEIDE ähnelt.
        /// </summary>
        public static string BK_BER_RB_BEIDE {
            get {
                return ResourceManager.GetString("BK_BER_RB_BEIDE", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_RB_EXCEL ähnelt.
        /// </summary>
        public static string BK_BER_RB_EXCEL {
            get {
                return ResourceManager.GetString("BK_BER_RB_EXCEL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_RB_WORD ähnelt.
        /// </summary>
        public static string BK_BER_RB_WORD {
            get {
                return ResourceManager.GetString("BK_BER_RB_WORD", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_SP_SIMULATION ähnelt.
        /// </summary>
        public static string BK_BER_SP_SIMULATION {
            get {
                return ResourceManager.GetString("BK_BER_SP_SIMULATION", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_STATUS_ABGEBROCHEN ähnelt.
        /// </summary>
        public static string BK_BER_STATUS_ABGEBROCHEN {
            get {
                return ResourceManager.GetString("BK_BER_STATUS_ABGEBROCHEN", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_STATUS_ERSTELLT ähnelt.
        /// </summary>
        public static string BK_BER_STATUS_ERSTELLT {
            get {
                return ResourceManager.GetString("BK_BER_STATUS_ERSTELLT", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_STATUS_EXCEL ähnelt.
        /// </summary>
        public static string BK_BER_STATUS_EXCEL {
            get {
                return ResourceManager.GetString("BK_BER_STATUS_EXCEL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_STATUS_WORD ähnelt.
        /// </summary>
        public static string BK_BER_STATUS_WORD {
            get {
                return ResourceManager.GetString("BK_BER_STATUS_WORD", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_SZENARIO_VALERI ähnelt.
        /// </summary>
        public static string BK_BER_SZENARIO_VALERI {
            get {
                return ResourceManager.GetString("BK_BER_SZENARIO_VALERI", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_TITEL ähnelt.
        /// </summary>
        public static string BK_BER_TITEL {
            get {
                return ResourceManager.GetString("BK_BER_TITEL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_TITEL_ERSTELLEN ähnelt.
        /// </summary>
        public static string BK_BER_TITEL_ERSTELLEN {
            get {
                return ResourceManager.GetString("BK_BER_TITEL_ERSTELLEN", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_TITEL_FEHLER ähnelt.
        /// </summary>
        public static string BK_BER_TITEL_FEHLER {
            get {
                return ResourceManager.GetString("BK_BER_TITEL_FEHLER", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_VORBELEGT ähnelt.
        /// </summary>
        public static string BK_BER_VORBELEGT {
            get {
                return ResourceManager.GetString("BK_BER_VORBELEGT", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_VORBELEGT_VALERI ähnelt.
        /// </summary>
        public static string BK_BER_VORBELEGT_VALERI {
            get {
                return ResourceManager.GetString("BK_BER_VORBELEGT_VALERI", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_VORLAGE_BTN_ANZEIGEN ähnelt.
        /// </summary>
        public static string BK_BER_VORLAGE_BTN_ANZEIGEN {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_BTN_ANZEIGEN", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_VORLAGE_BTN_HINZUFUEGEN ähnelt.
        /// </summary>
        public static string BK_BER_VORLAGE_BTN_HINZUFUEGEN {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_BTN_HINZUFUEGEN", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_VORLAGE_BTN_MENUE ähnelt.
        /// </summary>
        public static string BK_BER_VORLAGE_BTN_MENUE {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_BTN_MENUE", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_VORLAGE_BTN_NEU ähnelt.
        /// </summary>
        public static string BK_BER_VORLAGE_BTN_NEU {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_BTN_NEU", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_VORLAGE_BTN_NEU_EXCEL ähnelt.
        /// </summary>
        public static string BK_BER_VORLAGE_BTN_NEU_EXCEL {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_BTN_NEU_EXCEL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_VORLAGE_BTN_PLATZHALTER ähnelt.
        /// </summary>
        public static string BK_BER_VORLAGE_BTN_PLATZHALTER {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_BTN_PLATZHALTER", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_VORLAGE_BTN_PRUEFEN ähnelt.
        /// </summary>
        public static string BK_BER_VORLAGE_BTN_PRUEFEN {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_BTN_PRUEFEN", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_VORLAGE_DATEIFILTER ähnelt.
        /// </summary>
        public static string BK_BER_VORLAGE_DATEIFILTER {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_DATEIFILTER", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_VORLAGE_DECKBLATT_AUS_VORLAGE ähnelt.
        /// </summary>
        public static string BK_BER_VORLAGE_DECKBLATT_AUS_VORLAGE {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_DECKBLATT_AUS_VORLAGE", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_VORLAGE_DLG_ERSETZEN ähnelt.
        /// </summary>
        public static string BK_BER_VORLAGE_DLG_ERSETZEN {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_DLG_ERSETZEN", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_VORLAGE_DLG_HINZUFUEGEN ähnelt.
        /// </summary>
        public static string BK_BER_VORLAGE_DLG_HINZUFUEGEN {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_DLG_HINZUFUEGEN", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_VORLAGE_EXPORT_FRAGE ähnelt.
        /// </summary>
        public static string BK_BER_VORLAGE_EXPORT_FRAGE {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_EXPORT_FRAGE", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_VORLAGE_EXPORT_HINWEIS ähnelt.
        /// </summary>
        public static string BK_BER_VORLAGE_EXPORT_HINWEIS {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_EXPORT_HINWEIS", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_VORLAGE_EXPORT_NAME ähnelt.
        /// </summary>
        public static string BK_BER_VORLAGE_EXPORT_NAME {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_EXPORT_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_VORLAGE_EXPORT_NAME_EXCEL ähnelt.
        /// </summary>
        public static string BK_BER_VORLAGE_EXPORT_NAME_EXCEL {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_EXPORT_NAME_EXCEL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_VORLAGE_EXPORT_NAME_EXCEL_AUSFUEHRLICH ähnelt.
        /// </summary>
        public static string BK_BER_VORLAGE_EXPORT_NAME_EXCEL_AUSFUEHRLICH {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_EXPORT_NAME_EXCEL_AUSFUEHRLICH", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_VORLAGE_FRAGE_ENTFERNEN ähnelt.
        /// </summary>
        public static string BK_BER_VORLAGE_FRAGE_ENTFERNEN {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_FRAGE_ENTFERNEN", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_VORLAGE_GESPERRT_BESCHAEFTIGT ähnelt.
        /// </summary>
        public static string BK_BER_VORLAGE_GESPERRT_BESCHAEFTIGT {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_GESPERRT_BESCHAEFTIGT", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_VORLAGE_GESPERRT_LAUF ähnelt.
        /// </summary>
        public static string BK_BER_VORLAGE_GESPERRT_LAUF {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_GESPERRT_LAUF", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_VORLAGE_GRUPPE ähnelt.
        /// </summary>
        public static string BK_BER_VORLAGE_GRUPPE {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_GRUPPE", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_VORLAGE_HANDLUNG_BEHALTEN ähnelt.
        /// </summary>
        public static string BK_BER_VORLAGE_HANDLUNG_BEHALTEN {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_HANDLUNG_BEHALTEN", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_VORLAGE_HANDLUNG_ENTFERNEN ähnelt.
        /// </summary>
        public static string BK_BER_VORLAGE_HANDLUNG_ENTFERNEN {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_HANDLUNG_ENTFERNEN", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_VORLAGE_HANDLUNG_ERSETZEN ähnelt.
        /// </summary>
        public static string BK_BER_VORLAGE_HANDLUNG_ERSETZEN {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_HANDLUNG_ERSETZEN", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_VORLAGE_HANDLUNG_EXCEL ähnelt.
        /// </summary>
        public static string BK_BER_VORLAGE_HANDLUNG_EXCEL {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_HANDLUNG_EXCEL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_VORLAGE_HANDLUNG_EXPORT ähnelt.
        /// </summary>
        public static string BK_BER_VORLAGE_HANDLUNG_EXPORT {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_HANDLUNG_EXPORT", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_VORLAGE_HANDLUNG_ORDNER ähnelt.
        /// </summary>
        public static string BK_BER_VORLAGE_HANDLUNG_ORDNER {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_HANDLUNG_ORDNER", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_VORLAGE_HANDLUNG_SCHREIBGESCHUETZT ähnelt.
        /// </summary>
        public static string BK_BER_VORLAGE_HANDLUNG_SCHREIBGESCHUETZT {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_HANDLUNG_SCHREIBGESCHUETZT", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_VORLAGE_HANDLUNG_TEILEN ähnelt.
        /// </summary>
        public static string BK_BER_VORLAGE_HANDLUNG_TEILEN {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_HANDLUNG_TEILEN", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_VORLAGE_HANDLUNG_UEBERNEHMEN ähnelt.
        /// </summary>
        public static string BK_BER_VORLAGE_HANDLUNG_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_HANDLUNG_UEBERNEHMEN", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_VORLAGE_HANDLUNG_WORD ähnelt.
        /// </summary>
        public static string BK_BER_VORLAGE_HANDLUNG_WORD {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_HANDLUNG_WORD", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_VORLAGE_INHALT_AUS_VORLAGE ähnelt.
        /// </summary>
        public static string BK_BER_VORLAGE_INHALT_AUS_VORLAGE {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_INHALT_AUS_VORLAGE", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_VORLAGE_LBL_EXCEL ähnelt.
        /// </summary>
        public static string BK_BER_VORLAGE_LBL_EXCEL {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_LBL_EXCEL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_VORLAGE_LBL_WORD ähnelt.
        /// </summary>
        public static string BK_BER_VORLAGE_LBL_WORD {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_LBL_WORD", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_VORLAGE_MENUE_KURZTEXT ähnelt.
        /// </summary>
        public static string BK_BER_VORLAGE_MENUE_KURZTEXT {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_MENUE_KURZTEXT", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_VORLAGE_MENUE_KURZTEXT_EXCEL ähnelt.
        /// </summary>
        public static string BK_BER_VORLAGE_MENUE_KURZTEXT_EXCEL {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_MENUE_KURZTEXT_EXCEL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_VORLAGE_MITGELIEFERT ähnelt.
        /// </summary>
        public static string BK_BER_VORLAGE_MITGELIEFERT {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_MITGELIEFERT", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_VORLAGE_MITGELIEFERT_EXCEL ähnelt.
        /// </summary>
        public static string BK_BER_VORLAGE_MITGELIEFERT_EXCEL {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_MITGELIEFERT_EXCEL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_VORLAGE_MSG_DECKBLATT_AUS_VORLAGE ähnelt.
        /// </summary>
        public static string BK_BER_VORLAGE_MSG_DECKBLATT_AUS_VORLAGE {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_MSG_DECKBLATT_AUS_VORLAGE", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_VORLAGE_MSG_EXCEL_FEHLER ähnelt.
        /// </summary>
        public static string BK_BER_VORLAGE_MSG_EXCEL_FEHLER {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_MSG_EXCEL_FEHLER", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_VORLAGE_MSG_EXCEL_GEOEFFNET ähnelt.
        /// </summary>
        public static string BK_BER_VORLAGE_MSG_EXCEL_GEOEFFNET {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_MSG_EXCEL_GEOEFFNET", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_VORLAGE_MSG_IN_WORD ähnelt.
        /// </summary>
        public static string BK_BER_VORLAGE_MSG_IN_WORD {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_MSG_IN_WORD", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_VORLAGE_MSG_NICHT_ENTHALTEN ähnelt.
        /// </summary>
        public static string BK_BER_VORLAGE_MSG_NICHT_ENTHALTEN {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_MSG_NICHT_ENTHALTEN", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_VORLAGE_MSG_NICHT_GESPEICHERT ähnelt.
        /// </summary>
        public static string BK_BER_VORLAGE_MSG_NICHT_GESPEICHERT {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_MSG_NICHT_GESPEICHERT", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_VORLAGE_MSG_ORDNER_FEHLER ähnelt.
        /// </summary>
        public static string BK_BER_VORLAGE_MSG_ORDNER_FEHLER {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_MSG_ORDNER_FEHLER", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_VORLAGE_MSG_SCHREIBGESCHUETZT ähnelt.
        /// </summary>
        public static string BK_BER_VORLAGE_MSG_SCHREIBGESCHUETZT {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_MSG_SCHREIBGESCHUETZT", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_VORLAGE_MSG_TEILEN_FEHLER ähnelt.
        /// </summary>
        public static string BK_BER_VORLAGE_MSG_TEILEN_FEHLER {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_MSG_TEILEN_FEHLER", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_VORLAGE_MSG_UMBENANNT ähnelt.
        /// </summary>
        public static string BK_BER_VORLAGE_MSG_UMBENANNT {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_MSG_UMBENANNT", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_VORLAGE_MSG_UNBEKANNT ähnelt.
        /// </summary>
        public static string BK_BER_VORLAGE_MSG_UNBEKANNT {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_MSG_UNBEKANNT", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_VORLAGE_MSG_WORD_FEHLT ähnelt.
        /// </summary>
        public static string BK_BER_VORLAGE_MSG_WORD_FEHLT {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_MSG_WORD_FEHLT", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_VORLAGE_NAME_VORHANDEN ähnelt.
        /// </summary>
        public static string BK_BER_VORLAGE_NAME_VORHANDEN {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_NAME_VORHANDEN", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_VORLAGE_NAME_ZEICHEN ähnelt.
        /// </summary>
        public static string BK_BER_VORLAGE_NAME_ZEICHEN {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_NAME_ZEICHEN", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_VORLAGE_NEU_EXCEL_FRAGE ähnelt.
        /// </summary>
        public static string BK_BER_VORLAGE_NEU_EXCEL_FRAGE {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_NEU_EXCEL_FRAGE", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_VORLAGE_NEU_EXCEL_HINWEIS ähnelt.
        /// </summary>
        public static string BK_BER_VORLAGE_NEU_EXCEL_HINWEIS {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_NEU_EXCEL_HINWEIS", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_VORLAGE_NEU_EXCEL_TITEL ähnelt.
        /// </summary>
        public static string BK_BER_VORLAGE_NEU_EXCEL_TITEL {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_NEU_EXCEL_TITEL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_VORLAGE_NEU_FRAGE ähnelt.
        /// </summary>
        public static string BK_BER_VORLAGE_NEU_FRAGE {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_NEU_FRAGE", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_VORLAGE_NEU_HINWEIS ähnelt.
        /// </summary>
        public static string BK_BER_VORLAGE_NEU_HINWEIS {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_NEU_HINWEIS", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_VORLAGE_NEU_LEER ähnelt.
        /// </summary>
        public static string BK_BER_VORLAGE_NEU_LEER {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_NEU_LEER", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_VORLAGE_NEU_MUSTER ähnelt.
        /// </summary>
        public static string BK_BER_VORLAGE_NEU_MUSTER {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_NEU_MUSTER", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_VORLAGE_NEU_MUSTER_AUSFUEHRLICH ähnelt.
        /// </summary>
        public static string BK_BER_VORLAGE_NEU_MUSTER_AUSFUEHRLICH {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_NEU_MUSTER_AUSFUEHRLICH", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_VORLAGE_NEU_MUSTER_EXCEL_AUSFUEHRLICH ähnelt.
        /// </summary>
        public static string BK_BER_VORLAGE_NEU_MUSTER_EXCEL_AUSFUEHRLICH {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_NEU_MUSTER_EXCEL_AUSFUEHRLICH", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_VORLAGE_NEU_MUSTER_EXCEL_STANDARD ähnelt.
        /// </summary>
        public static string BK_BER_VORLAGE_NEU_MUSTER_EXCEL_STANDARD {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_NEU_MUSTER_EXCEL_STANDARD", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BK_BER_VORLAGE_NEU_MUSTER_KURZBERICHT ähnelt.
        /// </summary>
        public static string BK_BER_VORLAGE_NEU_MUSTER_KURZBERICHT {
            get {
                return ResourceManager.GetString("BK_BER_VORLAGE_NEU_MUSTER_KURZBERICHT", resourceCulture);
            }
        }
    }
}
