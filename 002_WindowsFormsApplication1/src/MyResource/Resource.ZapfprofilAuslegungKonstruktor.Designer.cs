namespace WindowsFormsApplication1.MyResource {

    public partial class Resource {

        public static string ZPG_AUS_HERL_FUELLSTAND_GESPERRT {
            get {
                return ResourceManager.GetString("ZPG_AUS_HERL_FUELLSTAND_GESPERRT", resourceCulture);
            }
        }

        public static string ZPG_AUS_HERL_FUELLSTAND_GRUPPE {
            get {
                return ResourceManager.GetString("ZPG_AUS_HERL_FUELLSTAND_GRUPPE", resourceCulture);
            }
        }

        public static string ZPG_AUS_HERL_GESPEICHERT {
            get {
                return ResourceManager.GetString("ZPG_AUS_HERL_GESPEICHERT", resourceCulture);
            }
        }

        public static string ZPG_AUS_HERL_LADE {
            get {
                return ResourceManager.GetString("ZPG_AUS_HERL_LADE", resourceCulture);
            }
        }

        public static string ZPG_AUS_HERL_LADEFENSTER {
            get {
                return ResourceManager.GetString("ZPG_AUS_HERL_LADEFENSTER", resourceCulture);
            }
        }

        public static string ZPG_AUS_HERL_LADE_OHNE {
            get {
                return ResourceManager.GetString("ZPG_AUS_HERL_LADE_OHNE", resourceCulture);
            }
        }

        public static string ZPG_AUS_HERL_PERSONEN {
            get {
                return ResourceManager.GetString("ZPG_AUS_HERL_PERSONEN", resourceCulture);
            }
        }

        public static string ZPG_AUS_HERL_PERZENTIL {
            get {
                return ResourceManager.GetString("ZPG_AUS_HERL_PERZENTIL", resourceCulture);
            }
        }

        public static string ZPG_AUS_HERL_REALISIERUNGEN {
            get {
                return ResourceManager.GetString("ZPG_AUS_HERL_REALISIERUNGEN", resourceCulture);
            }
        }

        public static string ZPG_AUS_HERL_REALISIERUNGEN_OHNE {
            get {
                return ResourceManager.GetString("ZPG_AUS_HERL_REALISIERUNGEN_OHNE", resourceCulture);
            }
        }

        public static string ZPG_AUS_HERL_SENSORHOEHE {
            get {
                return ResourceManager.GetString("ZPG_AUS_HERL_SENSORHOEHE", resourceCulture);
            }
        }

        public static string ZPG_AUS_HERL_SPEICHERTEMPERATUR {
            get {
                return ResourceManager.GetString("ZPG_AUS_HERL_SPEICHERTEMPERATUR", resourceCulture);
            }
        }

        public static string ZPG_AUS_HERL_STOCHASTISCH {
            get {
                return ResourceManager.GetString("ZPG_AUS_HERL_STOCHASTISCH", resourceCulture);
            }
        }

        public static string ZPG_AUS_HERL_UEBERTRAGER {
            get {
                return ResourceManager.GetString("ZPG_AUS_HERL_UEBERTRAGER", resourceCulture);
            }
        }

        public static string ZPG_AUS_HERL_WERKSTOFF {
            get {
                return ResourceManager.GetString("ZPG_AUS_HERL_WERKSTOFF", resourceCulture);
            }
        }

        public static string ZPG_AUS_HINWEIS {
            get {
                return ResourceManager.GetString("ZPG_AUS_HINWEIS", resourceCulture);
            }
        }

        public static string ZPG_AUS_HINW_ENSEMBLE_ABGEBROCHEN {
            get {
                return ResourceManager.GetString("ZPG_AUS_HINW_ENSEMBLE_ABGEBROCHEN", resourceCulture);
            }
        }

        public static string ZPG_AUS_HINW_KONSTRUKTOR {
            get {
                return ResourceManager.GetString("ZPG_AUS_HINW_KONSTRUKTOR", resourceCulture);
            }
        }

        public static string ZPG_AUS_HINW_VERGLEICH_EINGABEN {
            get {
                return ResourceManager.GetString("ZPG_AUS_HINW_VERGLEICH_EINGABEN", resourceCulture);
            }
        }

        public static string ZPG_AUS_HINW_WAERMEPUMPE {
            get {
                return ResourceManager.GetString("ZPG_AUS_HINW_WAERMEPUMPE", resourceCulture);
            }
        }

        public static string ZPG_AUS_INFO_BEDIENUNG {
            get {
                return ResourceManager.GetString("ZPG_AUS_INFO_BEDIENUNG", resourceCulture);
            }
        }

        public static string ZPG_AUS_INFO_RECHENWEG {
            get {
                return ResourceManager.GetString("ZPG_AUS_INFO_RECHENWEG", resourceCulture);
            }
        }

        public static string ZPG_AUS_JA {
            get {
                return ResourceManager.GetString("ZPG_AUS_JA", resourceCulture);
            }
        }

        public static string ZPG_AUS_KACHEL_FUELLSTAND {
            get {
                return ResourceManager.GetString("ZPG_AUS_KACHEL_FUELLSTAND", resourceCulture);
            }
        }

        public static string ZPG_AUS_KACHEL_GROESSTER {
            get {
                return ResourceManager.GetString("ZPG_AUS_KACHEL_GROESSTER", resourceCulture);
            }
        }

        public static string ZPG_AUS_KACHEL_KRITERIUM {
            get {
                return ResourceManager.GetString("ZPG_AUS_KACHEL_KRITERIUM", resourceCulture);
            }
        }

        public static string ZPG_AUS_KACHEL_LISTE {
            get {
                return ResourceManager.GetString("ZPG_AUS_KACHEL_LISTE", resourceCulture);
            }
        }

        public static string ZPG_AUS_KARTE_MINUTENSPITZE {
            get {
                return ResourceManager.GetString("ZPG_AUS_KARTE_MINUTENSPITZE", resourceCulture);
            }
        }

        public static string ZPG_AUS_KARTE_MINUTENSPITZE_UNTER {
            get {
                return ResourceManager.GetString("ZPG_AUS_KARTE_MINUTENSPITZE_UNTER", resourceCulture);
            }
        }

        public static string ZPG_AUS_KARTE_NORM {
            get {
                return ResourceManager.GetString("ZPG_AUS_KARTE_NORM", resourceCulture);
            }
        }

        public static string ZPG_AUS_KARTE_NORM_UNTER {
            get {
                return ResourceManager.GetString("ZPG_AUS_KARTE_NORM_UNTER", resourceCulture);
            }
        }

        public static string ZPG_AUS_KARTE_PERZENTIL {
            get {
                return ResourceManager.GetString("ZPG_AUS_KARTE_PERZENTIL", resourceCulture);
            }
        }

        public static string ZPG_AUS_KARTE_PERZENTIL_UNTER {
            get {
                return ResourceManager.GetString("ZPG_AUS_KARTE_PERZENTIL_UNTER", resourceCulture);
            }
        }

        public static string ZPG_AUS_KARTE_SUMMENLINIE {
            get {
                return ResourceManager.GetString("ZPG_AUS_KARTE_SUMMENLINIE", resourceCulture);
            }
        }

        public static string ZPG_AUS_KARTE_SUMMENLINIE_UNTER {
            get {
                return ResourceManager.GetString("ZPG_AUS_KARTE_SUMMENLINIE_UNTER", resourceCulture);
            }
        }

        public static string ZPG_AUS_KEINE_ANGABE {
            get {
                return ResourceManager.GetString("ZPG_AUS_KEINE_ANGABE", resourceCulture);
            }
        }

        public static string ZPG_AUS_KONSISTENZ {
            get {
                return ResourceManager.GetString("ZPG_AUS_KONSISTENZ", resourceCulture);
            }
        }

        public static string ZPG_AUS_KONSISTENZ_AUFFAELLIG {
            get {
                return ResourceManager.GetString("ZPG_AUS_KONSISTENZ_AUFFAELLIG", resourceCulture);
            }
        }

        public static string ZPG_AUS_KONSISTENZ_LAEUFT {
            get {
                return ResourceManager.GetString("ZPG_AUS_KONSISTENZ_LAEUFT", resourceCulture);
            }
        }

        public static string ZPG_AUS_KONSISTENZ_OHNE_PERZENTIL {
            get {
                return ResourceManager.GetString("ZPG_AUS_KONSISTENZ_OHNE_PERZENTIL", resourceCulture);
            }
        }

        public static string ZPG_AUS_KONSISTENZ_OHNE_SCHWELLE {
            get {
                return ResourceManager.GetString("ZPG_AUS_KONSISTENZ_OHNE_SCHWELLE", resourceCulture);
            }
        }

        public static string ZPG_AUS_KONSISTENZ_OK {
            get {
                return ResourceManager.GetString("ZPG_AUS_KONSISTENZ_OK", resourceCulture);
            }
        }

        public static string ZPG_AUS_KONTEXT {
            get {
                return ResourceManager.GetString("ZPG_AUS_KONTEXT", resourceCulture);
            }
        }

        public static string ZPG_AUS_KONTEXT_EINS {
            get {
                return ResourceManager.GetString("ZPG_AUS_KONTEXT_EINS", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_BEZUG_OHNE {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_BEZUG_OHNE", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_BEZUG_TAG_FEHLT {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_BEZUG_TAG_FEHLT", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_BEZUG_UNVOLLSTAENDIG {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_BEZUG_UNVOLLSTAENDIG", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_BTN_ZEILE_ENTFERNEN {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_BTN_ZEILE_ENTFERNEN", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_BTN_ZEILE_NEU {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_BTN_ZEILE_NEU", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_CHIPS {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_CHIPS", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_CHIP_ALLE {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_CHIP_ALLE", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_CHIP_HINWEIS {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_CHIP_HINWEIS", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_FEHLEINGABE {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_FEHLEINGABE", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_FEHLT_FENSTER {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_FEHLT_FENSTER", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_FEHLT_MENGE {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_FEHLT_MENGE", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_FELD {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_FELD", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_GRUND_LETZTE_ZEILE {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_GRUND_LETZTE_ZEILE", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_GRUND_OHNE_ZEILE {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_GRUND_OHNE_ZEILE", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_GRUPPE {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_GRUPPE", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_HINWEIS {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_HINWEIS", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_HINW_ANZAHL_NULL {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_HINW_ANZAHL_NULL", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_HINW_BEZUG {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_HINW_BEZUG", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_HINW_MITTERNACHT {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_HINW_MITTERNACHT", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_HINW_UEBER_SPEICHER {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_HINW_UEBER_SPEICHER", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_KARTE {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_KARTE", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_LBL_BEZUGSART {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_LBL_BEZUGSART", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_LBL_BEZUGSMENGE {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_LBL_BEZUGSMENGE", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_LBL_NAME {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_LBL_NAME", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_NAME_BELEGT {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_NAME_BELEGT", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_NAME_STAMM {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_NAME_STAMM", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_NICHT_GEBAUT {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_NICHT_GEBAUT", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_OHNE_BEZUG {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_OHNE_BEZUG", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_OHNE_BEZUG_ERKL {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_OHNE_BEZUG_ERKL", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_OHNE_NAME {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_OHNE_NAME", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_OHNE_ZEILE {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_OHNE_ZEILE", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_REGEL {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_REGEL", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_REGELN_OHNE {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_REGELN_OHNE", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_REGELN_UNGUELTIG {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_REGELN_UNGUELTIG", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_REGELWAHL {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_REGELWAHL", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_REGEL_FEHLT {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_REGEL_FEHLT", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_REGEL_FREI {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_REGEL_FREI", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_SP_ANZAHL {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_SP_ANZAHL", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_SP_BEGINN {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_SP_BEGINN", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_SP_ENDE {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_SP_ENDE", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_SP_REGEL {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_SP_REGEL", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_SP_TEMPERATUR {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_SP_TEMPERATUR", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_SP_TEMPERATUR_KURZ {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_SP_TEMPERATUR_KURZ", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_SP_VERBRAUCHER {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_SP_VERBRAUCHER", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_SP_VOLUMEN {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_SP_VOLUMEN", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_SP_ZEILE {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_SP_ZEILE", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_SP_ZEITFENSTER {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_SP_ZEITFENSTER", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_STATUS_BEREIT {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_STATUS_BEREIT", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_STATUS_FEHLER {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_STATUS_FEHLER", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_STATUS_FENSTER {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_STATUS_FENSTER", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_STATUS_LEER {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_STATUS_LEER", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_SUMME {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_SUMME", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_SUMME_EINS {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_SUMME_EINS", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_SUMME_MENGE {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_SUMME_MENGE", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_SUMME_VOLUMEN {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_SUMME_VOLUMEN", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_TITEL {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_TITEL", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_VORLAGEN_HINWEIS {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_VORLAGEN_HINWEIS", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_VORLAGEN_KATEGORIEN {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_VORLAGEN_KATEGORIEN", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_VORLAGEN_TITEL {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_VORLAGEN_TITEL", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_VORLAGE_ANDERE {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_VORLAGE_ANDERE", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_VORLAGE_ANHAENGEN {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_VORLAGE_ANHAENGEN", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_VORLAGE_ANZAHL {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_VORLAGE_ANZAHL", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_VORLAGE_ANZAHL_EINS {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_VORLAGE_ANZAHL_EINS", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_VORLAGE_AUSGELIEFERT {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_VORLAGE_AUSGELIEFERT", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_VORLAGE_BEZUG_ANDERS {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_VORLAGE_BEZUG_ANDERS", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_VORLAGE_EIGEN {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_VORLAGE_EIGEN", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_VORLAGE_ERSETZEN {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_VORLAGE_ERSETZEN", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_VORLAGE_FRAGE {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_VORLAGE_FRAGE", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_VORLAGE_FRAGE_TITEL {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_VORLAGE_FRAGE_TITEL", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_VORLAGE_KEINE {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_VORLAGE_KEINE", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_VORLAGE_KURZZEILE {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_VORLAGE_KURZZEILE", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_VORLAGE_LEER {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_VORLAGE_LEER", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_VORLAGE_SKALIERT {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_VORLAGE_SKALIERT", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_VORLAGE_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_VORLAGE_UEBERNEHMEN", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_VORLAGE_UEBERNEHMEN_NAME {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_VORLAGE_UEBERNEHMEN_NAME", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_VORLAGE_UEBERNOMMEN {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_VORLAGE_UEBERNOMMEN", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_VORLAGE_ZIEL {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_VORLAGE_ZIEL", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_VORLAGE_ZURUECK {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_VORLAGE_ZURUECK", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_ZEILE {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_ZEILE", resourceCulture);
            }
        }

        public static string ZPG_AUS_KON_ZEILE_NEU_HINWEIS {
            get {
                return ResourceManager.GetString("ZPG_AUS_KON_ZEILE_NEU_HINWEIS", resourceCulture);
            }
        }

        public static string ZPG_AUS_KRITERIUM_NL {
            get {
                return ResourceManager.GetString("ZPG_AUS_KRITERIUM_NL", resourceCulture);
            }
        }

        public static string ZPG_AUS_KRITERIUM_OHNE {
            get {
                return ResourceManager.GetString("ZPG_AUS_KRITERIUM_OHNE", resourceCulture);
            }
        }

        public static string ZPG_AUS_LADEZEIT {
            get {
                return ResourceManager.GetString("ZPG_AUS_LADEZEIT", resourceCulture);
            }
        }

        public static string ZPG_AUS_LBL_BEDARFSTAG {
            get {
                return ResourceManager.GetString("ZPG_AUS_LBL_BEDARFSTAG", resourceCulture);
            }
        }

        public static string ZPG_AUS_LBL_ERZEUGERART {
            get {
                return ResourceManager.GetString("ZPG_AUS_LBL_ERZEUGERART", resourceCulture);
            }
        }

        public static string ZPG_AUS_LBL_ERZEUGERLEISTUNG {
            get {
                return ResourceManager.GetString("ZPG_AUS_LBL_ERZEUGERLEISTUNG", resourceCulture);
            }
        }

        public static string ZPG_AUS_LBL_FUELLSTAND_BEZUG {
            get {
                return ResourceManager.GetString("ZPG_AUS_LBL_FUELLSTAND_BEZUG", resourceCulture);
            }
        }

        public static string ZPG_AUS_LBL_LADEFENSTER {
            get {
                return ResourceManager.GetString("ZPG_AUS_LBL_LADEFENSTER", resourceCulture);
            }
        }

        public static string ZPG_AUS_LBL_LADEFENSTER_BEGINN {
            get {
                return ResourceManager.GetString("ZPG_AUS_LBL_LADEFENSTER_BEGINN", resourceCulture);
            }
        }

        public static string ZPG_AUS_LBL_LADELEISTUNG {
            get {
                return ResourceManager.GetString("ZPG_AUS_LBL_LADELEISTUNG", resourceCulture);
            }
        }

        public static string ZPG_AUS_LBL_LADE_MANUELL {
            get {
                return ResourceManager.GetString("ZPG_AUS_LBL_LADE_MANUELL", resourceCulture);
            }
        }

        public static string ZPG_AUS_LBL_NUTZANTEIL {
            get {
                return ResourceManager.GetString("ZPG_AUS_LBL_NUTZANTEIL", resourceCulture);
            }
        }

        public static string ZPG_AUS_LBL_PERSONEN {
            get {
                return ResourceManager.GetString("ZPG_AUS_LBL_PERSONEN", resourceCulture);
            }
        }

        public static string ZPG_AUS_LBL_PERSONEN_MANUELL {
            get {
                return ResourceManager.GetString("ZPG_AUS_LBL_PERSONEN_MANUELL", resourceCulture);
            }
        }

        public static string ZPG_AUS_LBL_PERZENTIL {
            get {
                return ResourceManager.GetString("ZPG_AUS_LBL_PERZENTIL", resourceCulture);
            }
        }

        public static string ZPG_AUS_LBL_REALISIERUNGEN {
            get {
                return ResourceManager.GetString("ZPG_AUS_LBL_REALISIERUNGEN", resourceCulture);
            }
        }

        public static string ZPG_AUS_LBL_SENSORHOEHE {
            get {
                return ResourceManager.GetString("ZPG_AUS_LBL_SENSORHOEHE", resourceCulture);
            }
        }

        public static string ZPG_AUS_LBL_SPEICHERART {
            get {
                return ResourceManager.GetString("ZPG_AUS_LBL_SPEICHERART", resourceCulture);
            }
        }

        public static string ZPG_AUS_LBL_SPEICHERTEMPERATUR {
            get {
                return ResourceManager.GetString("ZPG_AUS_LBL_SPEICHERTEMPERATUR", resourceCulture);
            }
        }

        public static string ZPG_AUS_LBL_STOCHASTISCH {
            get {
                return ResourceManager.GetString("ZPG_AUS_LBL_STOCHASTISCH", resourceCulture);
            }
        }

        public static string ZPG_AUS_LBL_UEBERTRAGERLEISTUNG {
            get {
                return ResourceManager.GetString("ZPG_AUS_LBL_UEBERTRAGERLEISTUNG", resourceCulture);
            }
        }

        public static string ZPG_AUS_LBL_VORSCHLAG {
            get {
                return ResourceManager.GetString("ZPG_AUS_LBL_VORSCHLAG", resourceCulture);
            }
        }

        public static string ZPG_AUS_LBL_WERKSTOFF {
            get {
                return ResourceManager.GetString("ZPG_AUS_LBL_WERKSTOFF", resourceCulture);
            }
        }

        public static string ZPG_AUS_LBL_ZUSCHLAG {
            get {
                return ResourceManager.GetString("ZPG_AUS_LBL_ZUSCHLAG", resourceCulture);
            }
        }

        public static string ZPG_AUS_MANUELL {
            get {
                return ResourceManager.GetString("ZPG_AUS_MANUELL", resourceCulture);
            }
        }

        public static string ZPG_AUS_MEHRSPEICHER {
            get {
                return ResourceManager.GetString("ZPG_AUS_MEHRSPEICHER", resourceCulture);
            }
        }

        public static string ZPG_AUS_MSG_FEHLEINGABE {
            get {
                return ResourceManager.GetString("ZPG_AUS_MSG_FEHLEINGABE", resourceCulture);
            }
        }

        public static string ZPG_AUS_MSG_KEINE_ZONE {
            get {
                return ResourceManager.GetString("ZPG_AUS_MSG_KEINE_ZONE", resourceCulture);
            }
        }

        public static string ZPG_AUS_MSG_UNERWARTET {
            get {
                return ResourceManager.GetString("ZPG_AUS_MSG_UNERWARTET", resourceCulture);
            }
        }

        public static string ZPG_AUS_NACHRICHTLICH {
            get {
                return ResourceManager.GetString("ZPG_AUS_NACHRICHTLICH", resourceCulture);
            }
        }

        public static string ZPG_AUS_NEIN {
            get {
                return ResourceManager.GetString("ZPG_AUS_NEIN", resourceCulture);
            }
        }

        public static string ZPG_AUS_NENNINHALT {
            get {
                return ResourceManager.GetString("ZPG_AUS_NENNINHALT", resourceCulture);
            }
        }

        public static string ZPG_AUS_NICHT_BELASTBAR {
            get {
                return ResourceManager.GetString("ZPG_AUS_NICHT_BELASTBAR", resourceCulture);
            }
        }

        public static string ZPG_AUS_NUR_NACHRICHTLICH {
            get {
                return ResourceManager.GetString("ZPG_AUS_NUR_NACHRICHTLICH", resourceCulture);
            }
        }
    }
}
