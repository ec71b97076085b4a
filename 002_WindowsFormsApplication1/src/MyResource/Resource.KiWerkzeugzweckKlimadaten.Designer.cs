namespace WindowsFormsApplication1.MyResource {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    public partial class Resource {

        public static string KI_REG_WIRKUNGSGRAD_NAME {
            get {
                return ResourceManager.GetString("KI_REG_WIRKUNGSGRAD_NAME", resourceCulture);
            }
        }

        public static string KI_REG_WIRKUNG_DIALOG_AKTION {
            get {
                return ResourceManager.GetString("KI_REG_WIRKUNG_DIALOG_AKTION", resourceCulture);
            }
        }

        public static string KI_REG_WIRKUNG_FELD_SETZEN {
            get {
                return ResourceManager.GetString("KI_REG_WIRKUNG_FELD_SETZEN", resourceCulture);
            }
        }

        public static string KI_REG_WIRKUNG_FORMULAR_AUSFUELLEN {
            get {
                return ResourceManager.GetString("KI_REG_WIRKUNG_FORMULAR_AUSFUELLEN", resourceCulture);
            }
        }

        public static string KI_REG_WIRKUNG_KOMPONENTE_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("KI_REG_WIRKUNG_KOMPONENTE_UEBERNEHMEN", resourceCulture);
            }
        }

        public static string KI_REG_WIRKUNG_KOSTENPOSITION_SETZEN {
            get {
                return ResourceManager.GetString("KI_REG_WIRKUNG_KOSTENPOSITION_SETZEN", resourceCulture);
            }
        }

        public static string KI_REG_WIRKUNG_MERKMAL_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("KI_REG_WIRKUNG_MERKMAL_UEBERNEHMEN", resourceCulture);
            }
        }

        public static string KI_REG_WIRKUNG_PARAMETER_SETZEN {
            get {
                return ResourceManager.GetString("KI_REG_WIRKUNG_PARAMETER_SETZEN", resourceCulture);
            }
        }

        public static string KI_REG_WIRKUNG_REIHE_SETZEN {
            get {
                return ResourceManager.GetString("KI_REG_WIRKUNG_REIHE_SETZEN", resourceCulture);
            }
        }

        public static string KI_REG_WIRKUNG_SPEICHERAUSLEGUNG {
            get {
                return ResourceManager.GetString("KI_REG_WIRKUNG_SPEICHERAUSLEGUNG", resourceCulture);
            }
        }

        public static string KI_REG_WIRKUNG_SPEICHERVARIANTE_AKTIV {
            get {
                return ResourceManager.GetString("KI_REG_WIRKUNG_SPEICHERVARIANTE_AKTIV", resourceCulture);
            }
        }

        public static string KI_REG_WIRKUNG_SPEICHERVARIANTE_ANLEGEN {
            get {
                return ResourceManager.GetString("KI_REG_WIRKUNG_SPEICHERVARIANTE_ANLEGEN", resourceCulture);
            }
        }

        public static string KI_REG_WIRKUNG_VARIANTE_ANLEGEN {
            get {
                return ResourceManager.GetString("KI_REG_WIRKUNG_VARIANTE_ANLEGEN", resourceCulture);
            }
        }

        public static string KI_REG_ZWECK_ANLAGEN_AUFLISTEN {
            get {
                return ResourceManager.GetString("KI_REG_ZWECK_ANLAGEN_AUFLISTEN", resourceCulture);
            }
        }

        public static string KI_REG_ZWECK_DIALOG_AKTION {
            get {
                return ResourceManager.GetString("KI_REG_ZWECK_DIALOG_AKTION", resourceCulture);
            }
        }

        public static string KI_REG_ZWECK_DIALOG_ERKLAEREN {
            get {
                return ResourceManager.GetString("KI_REG_ZWECK_DIALOG_ERKLAEREN", resourceCulture);
            }
        }

        public static string KI_REG_ZWECK_DIALOG_LESEN {
            get {
                return ResourceManager.GetString("KI_REG_ZWECK_DIALOG_LESEN", resourceCulture);
            }
        }

        public static string KI_REG_ZWECK_ENERGIETRAEGER_PRUEFEN {
            get {
                return ResourceManager.GetString("KI_REG_ZWECK_ENERGIETRAEGER_PRUEFEN", resourceCulture);
            }
        }

        public static string KI_REG_ZWECK_ERGEBNISSE_LESEN {
            get {
                return ResourceManager.GetString("KI_REG_ZWECK_ERGEBNISSE_LESEN", resourceCulture);
            }
        }

        public static string KI_REG_ZWECK_FELD_SETZEN {
            get {
                return ResourceManager.GetString("KI_REG_ZWECK_FELD_SETZEN", resourceCulture);
            }
        }

        public static string KI_REG_ZWECK_FORMULAR_AUSFUELLEN {
            get {
                return ResourceManager.GetString("KI_REG_ZWECK_FORMULAR_AUSFUELLEN", resourceCulture);
            }
        }

        public static string KI_REG_ZWECK_GANGLINIEN_AUFLISTEN {
            get {
                return ResourceManager.GetString("KI_REG_ZWECK_GANGLINIEN_AUFLISTEN", resourceCulture);
            }
        }

        public static string KI_REG_ZWECK_KOMPONENTE_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("KI_REG_ZWECK_KOMPONENTE_UEBERNEHMEN", resourceCulture);
            }
        }

        public static string KI_REG_ZWECK_KOSTENLAGE_PRUEFEN {
            get {
                return ResourceManager.GetString("KI_REG_ZWECK_KOSTENLAGE_PRUEFEN", resourceCulture);
            }
        }

        public static string KI_REG_ZWECK_KOSTENPOSITION_SETZEN {
            get {
                return ResourceManager.GetString("KI_REG_ZWECK_KOSTENPOSITION_SETZEN", resourceCulture);
            }
        }

        public static string KI_REG_ZWECK_KOSTENPOS_AUFLISTEN {
            get {
                return ResourceManager.GetString("KI_REG_ZWECK_KOSTENPOS_AUFLISTEN", resourceCulture);
            }
        }

        public static string KI_REG_ZWECK_LASTGANG_PRUEFEN {
            get {
                return ResourceManager.GetString("KI_REG_ZWECK_LASTGANG_PRUEFEN", resourceCulture);
            }
        }

        public static string KI_REG_ZWECK_LETZTE_AKTIONEN {
            get {
                return ResourceManager.GetString("KI_REG_ZWECK_LETZTE_AKTIONEN", resourceCulture);
            }
        }

        public static string KI_REG_ZWECK_MERKMAL_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("KI_REG_ZWECK_MERKMAL_UEBERNEHMEN", resourceCulture);
            }
        }

        public static string KI_REG_ZWECK_MERKMAL_VORSCHAU {
            get {
                return ResourceManager.GetString("KI_REG_ZWECK_MERKMAL_VORSCHAU", resourceCulture);
            }
        }

        public static string KI_REG_ZWECK_MINIMALE_SPITZE {
            get {
                return ResourceManager.GetString("KI_REG_ZWECK_MINIMALE_SPITZE", resourceCulture);
            }
        }

        public static string KI_REG_ZWECK_PARAMETER_LESEN {
            get {
                return ResourceManager.GetString("KI_REG_ZWECK_PARAMETER_LESEN", resourceCulture);
            }
        }

        public static string KI_REG_ZWECK_PARAMETER_SETZEN {
            get {
                return ResourceManager.GetString("KI_REG_ZWECK_PARAMETER_SETZEN", resourceCulture);
            }
        }

        public static string KI_REG_ZWECK_PROJEKTE_AUFLISTEN {
            get {
                return ResourceManager.GetString("KI_REG_ZWECK_PROJEKTE_AUFLISTEN", resourceCulture);
            }
        }

        public static string KI_REG_ZWECK_PROJEKTE_NACH_MERKMALEN {
            get {
                return ResourceManager.GetString("KI_REG_ZWECK_PROJEKTE_NACH_MERKMALEN", resourceCulture);
            }
        }

        public static string KI_REG_ZWECK_PROJEKT_AKTIV {
            get {
                return ResourceManager.GetString("KI_REG_ZWECK_PROJEKT_AKTIV", resourceCulture);
            }
        }

        public static string KI_REG_ZWECK_PROJEKT_LESEN {
            get {
                return ResourceManager.GetString("KI_REG_ZWECK_PROJEKT_LESEN", resourceCulture);
            }
        }

        public static string KI_REG_ZWECK_PROJEKT_SUCHEN {
            get {
                return ResourceManager.GetString("KI_REG_ZWECK_PROJEKT_SUCHEN", resourceCulture);
            }
        }

        public static string KI_REG_ZWECK_REIHE_SETZEN {
            get {
                return ResourceManager.GetString("KI_REG_ZWECK_REIHE_SETZEN", resourceCulture);
            }
        }

        public static string KI_REG_ZWECK_SPEICHERAUSLEGUNG {
            get {
                return ResourceManager.GetString("KI_REG_ZWECK_SPEICHERAUSLEGUNG", resourceCulture);
            }
        }

        public static string KI_REG_ZWECK_SPEICHERVARIANTEN_AUFLISTEN {
            get {
                return ResourceManager.GetString("KI_REG_ZWECK_SPEICHERVARIANTEN_AUFLISTEN", resourceCulture);
            }
        }

        public static string KI_REG_ZWECK_SPEICHERVARIANTE_AKTIV {
            get {
                return ResourceManager.GetString("KI_REG_ZWECK_SPEICHERVARIANTE_AKTIV", resourceCulture);
            }
        }

        public static string KI_REG_ZWECK_SPEICHERVARIANTE_ANLEGEN {
            get {
                return ResourceManager.GetString("KI_REG_ZWECK_SPEICHERVARIANTE_ANLEGEN", resourceCulture);
            }
        }

        public static string KI_REG_ZWECK_UEBERNAHME_VORSCHAU {
            get {
                return ResourceManager.GetString("KI_REG_ZWECK_UEBERNAHME_VORSCHAU", resourceCulture);
            }
        }

        public static string KI_REG_ZWECK_VARIANTEN_AUFLISTEN {
            get {
                return ResourceManager.GetString("KI_REG_ZWECK_VARIANTEN_AUFLISTEN", resourceCulture);
            }
        }

        public static string KI_REG_ZWECK_VARIANTE_ANLEGEN {
            get {
                return ResourceManager.GetString("KI_REG_ZWECK_VARIANTE_ANLEGEN", resourceCulture);
            }
        }

        public static string KI_RKW_ERL_ANNAEHERUNG_NENN {
            get {
                return ResourceManager.GetString("KI_RKW_ERL_ANNAEHERUNG_NENN", resourceCulture);
            }
        }

        public static string KI_RKW_ERL_ANNAEHERUNG_WEG {
            get {
                return ResourceManager.GetString("KI_RKW_ERL_ANNAEHERUNG_WEG", resourceCulture);
            }
        }

        public static string KI_RKW_ERL_BAUART {
            get {
                return ResourceManager.GetString("KI_RKW_ERL_BAUART", resourceCulture);
            }
        }

        public static string KI_RKW_ERL_BEFEUCHTUNG_AB {
            get {
                return ResourceManager.GetString("KI_RKW_ERL_BEFEUCHTUNG_AB", resourceCulture);
            }
        }

        public static string KI_RKW_ERL_BEFEUCHTUNG_WIRKUNGSGRAD {
            get {
                return ResourceManager.GetString("KI_RKW_ERL_BEFEUCHTUNG_WIRKUNGSGRAD", resourceCulture);
            }
        }

        public static string KI_RKW_ERL_BESCHREIBUNG {
            get {
                return ResourceManager.GetString("KI_RKW_ERL_BESCHREIBUNG", resourceCulture);
            }
        }

        public static string KI_RKW_ERL_BEZEICHNER {
            get {
                return ResourceManager.GetString("KI_RKW_ERL_BEZEICHNER", resourceCulture);
            }
        }

        public static string KI_RKW_ERL_DRIFT_ANTEIL {
            get {
                return ResourceManager.GetString("KI_RKW_ERL_DRIFT_ANTEIL", resourceCulture);
            }
        }

        public static string KI_RKW_ERL_EINDICKUNG {
            get {
                return ResourceManager.GetString("KI_RKW_ERL_EINDICKUNG", resourceCulture);
            }
        }

        public static string KI_RKW_ERL_FREIKUEHLUNG_SCHALTUNG {
            get {
                return ResourceManager.GetString("KI_RKW_ERL_FREIKUEHLUNG_SCHALTUNG", resourceCulture);
            }
        }

        public static string KI_RKW_ERL_NENNLEISTUNG {
            get {
                return ResourceManager.GetString("KI_RKW_ERL_NENNLEISTUNG", resourceCulture);
            }
        }

        public static string KI_RKW_ERL_SATZ {
            get {
                return ResourceManager.GetString("KI_RKW_ERL_SATZ", resourceCulture);
            }
        }

        public static string KI_RKW_ERL_VENTILATOR_DREHZAHL_MIN {
            get {
                return ResourceManager.GetString("KI_RKW_ERL_VENTILATOR_DREHZAHL_MIN", resourceCulture);
            }
        }

        public static string KI_RKW_ERL_VENTILATOR_NENN {
            get {
                return ResourceManager.GetString("KI_RKW_ERL_VENTILATOR_NENN", resourceCulture);
            }
        }

        public static string KI_RKW_ERL_VENTILATOR_REGELUNG {
            get {
                return ResourceManager.GetString("KI_RKW_ERL_VENTILATOR_REGELUNG", resourceCulture);
            }
        }

        public static string KI_RKW_ERL_VENTILATOR_STUFEN {
            get {
                return ResourceManager.GetString("KI_RKW_ERL_VENTILATOR_STUFEN", resourceCulture);
            }
        }

        public static string KI_RKW_ERL_VERDUNSTUNG_FAKTOR {
            get {
                return ResourceManager.GetString("KI_RKW_ERL_VERDUNSTUNG_FAKTOR", resourceCulture);
            }
        }

        public static string KI_SCHUTZ_KATALOG {
            get {
                return ResourceManager.GetString("KI_SCHUTZ_KATALOG", resourceCulture);
            }
        }

        public static string KI_SCHUTZ_SATZ {
            get {
                return ResourceManager.GetString("KI_SCHUTZ_SATZ", resourceCulture);
            }
        }

        public static string KI_SCHUTZ_UNPRUEFBAR {
            get {
                return ResourceManager.GetString("KI_SCHUTZ_UNPRUEFBAR", resourceCulture);
            }
        }

        public static string KI_SEMANTIK_AKTIV {
            get {
                return ResourceManager.GetString("KI_SEMANTIK_AKTIV", resourceCulture);
            }
        }

        public static string KI_SEMANTIK_HERKUNFT {
            get {
                return ResourceManager.GetString("KI_SEMANTIK_HERKUNFT", resourceCulture);
            }
        }

        public static string KI_SEMANTIK_VORBEREITUNG {
            get {
                return ResourceManager.GetString("KI_SEMANTIK_VORBEREITUNG", resourceCulture);
            }
        }

        public static string KI_SICH_FEHLGESCHLAGEN {
            get {
                return ResourceManager.GetString("KI_SICH_FEHLGESCHLAGEN", resourceCulture);
            }
        }

        public static string KI_SICH_QUELLE_FEHLT {
            get {
                return ResourceManager.GetString("KI_SICH_QUELLE_FEHLT", resourceCulture);
            }
        }

        public static string KI_SIM_ANLAGE_FEHLT {
            get {
                return ResourceManager.GetString("KI_SIM_ANLAGE_FEHLT", resourceCulture);
            }
        }

        public static string KI_SIM_ANLAGE_UNBEKANNT {
            get {
                return ResourceManager.GetString("KI_SIM_ANLAGE_UNBEKANNT", resourceCulture);
            }
        }

        public static string KI_SIM_DESINFEKTION_ERL {
            get {
                return ResourceManager.GetString("KI_SIM_DESINFEKTION_ERL", resourceCulture);
            }
        }

        public static string KI_SIM_DESINF_INTERVALL_ERL {
            get {
                return ResourceManager.GetString("KI_SIM_DESINF_INTERVALL_ERL", resourceCulture);
            }
        }

        public static string KI_SIM_DESINF_STUNDE_ERL {
            get {
                return ResourceManager.GetString("KI_SIM_DESINF_STUNDE_ERL", resourceCulture);
            }
        }

        public static string KI_SIM_DESINF_VOLUMEN_ERL {
            get {
                return ResourceManager.GetString("KI_SIM_DESINF_VOLUMEN_ERL", resourceCulture);
            }
        }

        public static string KI_SIM_DESINF_ZIEL_ERL {
            get {
                return ResourceManager.GetString("KI_SIM_DESINF_ZIEL_ERL", resourceCulture);
            }
        }

        public static string KI_SIM_KAELTEFOLGE_NUR_VORGABE {
            get {
                return ResourceManager.GetString("KI_SIM_KAELTEFOLGE_NUR_VORGABE", resourceCulture);
            }
        }

        public static string KI_SIM_KEIN_SCHREIBWEG {
            get {
                return ResourceManager.GetString("KI_SIM_KEIN_SCHREIBWEG", resourceCulture);
            }
        }

        public static string KI_SIM_NUR_WP {
            get {
                return ResourceManager.GetString("KI_SIM_NUR_WP", resourceCulture);
            }
        }

        public static string KI_SIM_PRIORITAET_POSITIV {
            get {
                return ResourceManager.GetString("KI_SIM_PRIORITAET_POSITIV", resourceCulture);
            }
        }

        public static string KI_SIM_QUELLE_DATEI {
            get {
                return ResourceManager.GetString("KI_SIM_QUELLE_DATEI", resourceCulture);
            }
        }

        public static string KI_SIM_QUELLE_DIALOG {
            get {
                return ResourceManager.GetString("KI_SIM_QUELLE_DIALOG", resourceCulture);
            }
        }

        public static string KI_SIM_QUELLTEMP_NUR_KONSTANT {
            get {
                return ResourceManager.GetString("KI_SIM_QUELLTEMP_NUR_KONSTANT", resourceCulture);
            }
        }

        public static string KI_SIM_SCHRITT1_FEHLT {
            get {
                return ResourceManager.GetString("KI_SIM_SCHRITT1_FEHLT", resourceCulture);
            }
        }

        public static string KI_SIM_UEBERLAGERUNG_OFFEN {
            get {
                return ResourceManager.GetString("KI_SIM_UEBERLAGERUNG_OFFEN", resourceCulture);
            }
        }

        public static string KI_SIM_WERT_UNBEKANNT {
            get {
                return ResourceManager.GetString("KI_SIM_WERT_UNBEKANNT", resourceCulture);
            }
        }

        public static string KI_SPOT_KEINE_DATEI {
            get {
                return ResourceManager.GetString("KI_SPOT_KEINE_DATEI", resourceCulture);
            }
        }

        public static string KI_STROM_KEINE_FLOTTE {
            get {
                return ResourceManager.GetString("KI_STROM_KEINE_FLOTTE", resourceCulture);
            }
        }

        public static string KI_STROM_LEISTUNGSPREIS_VON_HAND {
            get {
                return ResourceManager.GetString("KI_STROM_LEISTUNGSPREIS_VON_HAND", resourceCulture);
            }
        }

        public static string KI_VORSCHAU_HINWEIS {
            get {
                return ResourceManager.GetString("KI_VORSCHAU_HINWEIS", resourceCulture);
            }
        }

        public static string KI_VORSCHAU_LINK {
            get {
                return ResourceManager.GetString("KI_VORSCHAU_LINK", resourceCulture);
            }
        }

        public static string KI_VORSCHAU_SCHLIESSEN {
            get {
                return ResourceManager.GetString("KI_VORSCHAU_SCHLIESSEN", resourceCulture);
            }
        }

        public static string KI_VORSCHAU_TITEL {
            get {
                return ResourceManager.GetString("KI_VORSCHAU_TITEL", resourceCulture);
            }
        }

        public static string KI_WIKI_HINWEIS_ZEILE {
            get {
                return ResourceManager.GetString("KI_WIKI_HINWEIS_ZEILE", resourceCulture);
            }
        }

        public static string KI_WIKI_QUELLEN {
            get {
                return ResourceManager.GetString("KI_WIKI_QUELLEN", resourceCulture);
            }
        }

        public static string KI_WIKI_SUCHE_LAEUFT {
            get {
                return ResourceManager.GetString("KI_WIKI_SUCHE_LAEUFT", resourceCulture);
            }
        }

        public static string KKH_VARIANTE_VORSCHLAG {
            get {
                return ResourceManager.GetString("KKH_VARIANTE_VORSCHLAG", resourceCulture);
            }
        }

        public static string KKOMP_BANNER_ZU {
            get {
                return ResourceManager.GetString("KKOMP_BANNER_ZU", resourceCulture);
            }
        }

        public static string KKOMP_BTN_JA {
            get {
                return ResourceManager.GetString("KKOMP_BTN_JA", resourceCulture);
            }
        }

        public static string KKOMP_BTN_NEIN {
            get {
                return ResourceManager.GetString("KKOMP_BTN_NEIN", resourceCulture);
            }
        }

        public static string KKOMP_RASTER {
            get {
                return ResourceManager.GetString("KKOMP_RASTER", resourceCulture);
            }
        }

        public static string KKOMP_TT_EDITOR {
            get {
                return ResourceManager.GetString("KKOMP_TT_EDITOR", resourceCulture);
            }
        }

        public static string KKOMP_TT_VARIANTE_LOESCHEN {
            get {
                return ResourceManager.GetString("KKOMP_TT_VARIANTE_LOESCHEN", resourceCulture);
            }
        }

        public static string KKOMP_TT_ZEILE_LOESCHEN {
            get {
                return ResourceManager.GetString("KKOMP_TT_ZEILE_LOESCHEN", resourceCulture);
            }
        }

        public static string KK_GEBB_KACHEL_ABSENKUNG {
            get {
                return ResourceManager.GetString("KK_GEBB_KACHEL_ABSENKUNG", resourceCulture);
            }
        }

        public static string KK_GEBB_KACHEL_VORLAUFGRENZE {
            get {
                return ResourceManager.GetString("KK_GEBB_KACHEL_VORLAUFGRENZE", resourceCulture);
            }
        }

        public static string KK_GEBB_KACHEL_VORLAUF_MITTEL {
            get {
                return ResourceManager.GetString("KK_GEBB_KACHEL_VORLAUF_MITTEL", resourceCulture);
            }
        }

        public static string KK_GEBB_QUELLE {
            get {
                return ResourceManager.GetString("KK_GEBB_QUELLE", resourceCulture);
            }
        }

        public static string KLIMA_ACHSE_SONNENWINKEL {
            get {
                return ResourceManager.GetString("KLIMA_ACHSE_SONNENWINKEL", resourceCulture);
            }
        }

        public static string KLIMA_ACHSE_TEMPERATUR {
            get {
                return ResourceManager.GetString("KLIMA_ACHSE_TEMPERATUR", resourceCulture);
            }
        }

        public static string KLIMA_ACHSE_X {
            get {
                return ResourceManager.GetString("KLIMA_ACHSE_X", resourceCulture);
            }
        }

        public static string KLIMA_BTN_BEENDEN {
            get {
                return ResourceManager.GetString("KLIMA_BTN_BEENDEN", resourceCulture);
            }
        }

        public static string KLIMA_BTN_IMPORT {
            get {
                return ResourceManager.GetString("KLIMA_BTN_IMPORT", resourceCulture);
            }
        }

        public static string KLIMA_BTN_LOESCHEN {
            get {
                return ResourceManager.GetString("KLIMA_BTN_LOESCHEN", resourceCulture);
            }
        }

        public static string KLIMA_DIA_SONNENWINKEL {
            get {
                return ResourceManager.GetString("KLIMA_DIA_SONNENWINKEL", resourceCulture);
            }
        }

        public static string KLIMA_DIA_TEMPERATUR {
            get {
                return ResourceManager.GetString("KLIMA_DIA_TEMPERATUR", resourceCulture);
            }
        }

        public static string KLIMA_EPW_DATEI {
            get {
                return ResourceManager.GetString("KLIMA_EPW_DATEI", resourceCulture);
            }
        }

        public static string KLIMA_EPW_DATEI_FILTER {
            get {
                return ResourceManager.GetString("KLIMA_EPW_DATEI_FILTER", resourceCulture);
            }
        }

        public static string KLIMA_EPW_DATUM_UNGUELTIG {
            get {
                return ResourceManager.GetString("KLIMA_EPW_DATUM_UNGUELTIG", resourceCulture);
            }
        }

        public static string KLIMA_EPW_DETAILS {
            get {
                return ResourceManager.GetString("KLIMA_EPW_DETAILS", resourceCulture);
            }
        }

        public static string KLIMA_EPW_DOPPELTE_STUNDE {
            get {
                return ResourceManager.GetString("KLIMA_EPW_DOPPELTE_STUNDE", resourceCulture);
            }
        }

        public static string KLIMA_EPW_FEHLWERTE {
            get {
                return ResourceManager.GetString("KLIMA_EPW_FEHLWERTE", resourceCulture);
            }
        }

        public static string KLIMA_EPW_FEHLWERT_PFLICHT {
            get {
                return ResourceManager.GetString("KLIMA_EPW_FEHLWERT_PFLICHT", resourceCulture);
            }
        }

        public static string KLIMA_EPW_FELDER_FEHLEN {
            get {
                return ResourceManager.GetString("KLIMA_EPW_FELDER_FEHLEN", resourceCulture);
            }
        }

        public static string KLIMA_EPW_FORMATFEHLER {
            get {
                return ResourceManager.GetString("KLIMA_EPW_FORMATFEHLER", resourceCulture);
            }
        }

        public static string KLIMA_EPW_KEIN_LOCATION {
            get {
                return ResourceManager.GetString("KLIMA_EPW_KEIN_LOCATION", resourceCulture);
            }
        }

        public static string KLIMA_EPW_KOPF_UNGUELTIG {
            get {
                return ResourceManager.GetString("KLIMA_EPW_KOPF_UNGUELTIG", resourceCulture);
            }
        }

        public static string KLIMA_EPW_LADEN {
            get {
                return ResourceManager.GetString("KLIMA_EPW_LADEN", resourceCulture);
            }
        }

        public static string KLIMA_EPW_LIZENZ {
            get {
                return ResourceManager.GetString("KLIMA_EPW_LIZENZ", resourceCulture);
            }
        }

        public static string KLIMA_EPW_SCHALTJAHR {
            get {
                return ResourceManager.GetString("KLIMA_EPW_SCHALTJAHR", resourceCulture);
            }
        }

        public static string KLIMA_EPW_STRAHLUNG_UNPLAUSIBEL {
            get {
                return ResourceManager.GetString("KLIMA_EPW_STRAHLUNG_UNPLAUSIBEL", resourceCulture);
            }
        }

        public static string KLIMA_EPW_ZEILENZAHL {
            get {
                return ResourceManager.GetString("KLIMA_EPW_ZEILENZAHL", resourceCulture);
            }
        }

        public static string KLIMA_EPW_ZEILE_UNGUELTIG {
            get {
                return ResourceManager.GetString("KLIMA_EPW_ZEILE_UNGUELTIG", resourceCulture);
            }
        }

        public static string KLIMA_EPW_ZEITZONE {
            get {
                return ResourceManager.GetString("KLIMA_EPW_ZEITZONE", resourceCulture);
            }
        }

        public static string KLIMA_EXPORT_DATEI {
            get {
                return ResourceManager.GetString("KLIMA_EXPORT_DATEI", resourceCulture);
            }
        }

        public static string KLIMA_EXPORT_DATEI_FILTER {
            get {
                return ResourceManager.GetString("KLIMA_EXPORT_DATEI_FILTER", resourceCulture);
            }
        }

        public static string KLIMA_EXPORT_DETAILS {
            get {
                return ResourceManager.GetString("KLIMA_EXPORT_DETAILS", resourceCulture);
            }
        }

        public static string KLIMA_EXPORT_FORMATFEHLER {
            get {
                return ResourceManager.GetString("KLIMA_EXPORT_FORMATFEHLER", resourceCulture);
            }
        }

        public static string KLIMA_EXPORT_KEIN_KOPF {
            get {
                return ResourceManager.GetString("KLIMA_EXPORT_KEIN_KOPF", resourceCulture);
            }
        }

        public static string KLIMA_EXPORT_SPALTE_FEHLT {
            get {
                return ResourceManager.GetString("KLIMA_EXPORT_SPALTE_FEHLT", resourceCulture);
            }
        }

        public static string KLIMA_EXPORT_STANDORT_FEHLT {
            get {
                return ResourceManager.GetString("KLIMA_EXPORT_STANDORT_FEHLT", resourceCulture);
            }
        }

        public static string KLIMA_EXPORT_STUNDE {
            get {
                return ResourceManager.GetString("KLIMA_EXPORT_STUNDE", resourceCulture);
            }
        }

        public static string KLIMA_EXPORT_ZAHL {
            get {
                return ResourceManager.GetString("KLIMA_EXPORT_ZAHL", resourceCulture);
            }
        }

        public static string KLIMA_EXPORT_ZEILENZAHL {
            get {
                return ResourceManager.GetString("KLIMA_EXPORT_ZEILENZAHL", resourceCulture);
            }
        }

        public static string KLIMA_FEHLER_MASSENSCHREIBEN {
            get {
                return ResourceManager.GetString("KLIMA_FEHLER_MASSENSCHREIBEN", resourceCulture);
            }
        }

        public static string KLIMA_FELD_HOEHE {
            get {
                return ResourceManager.GetString("KLIMA_FELD_HOEHE", resourceCulture);
            }
        }

        public static string KLIMA_FELD_LATITUDE {
            get {
                return ResourceManager.GetString("KLIMA_FELD_LATITUDE", resourceCulture);
            }
        }

        public static string KLIMA_FELD_LONGITUDE {
            get {
                return ResourceManager.GetString("KLIMA_FELD_LONGITUDE", resourceCulture);
            }
        }

        public static string KLIMA_FRAGE_LOESCHEN {
            get {
                return ResourceManager.GetString("KLIMA_FRAGE_LOESCHEN", resourceCulture);
            }
        }

        public static string KLIMA_FRAGE_LOESCHEN_TITEL {
            get {
                return ResourceManager.GetString("KLIMA_FRAGE_LOESCHEN_TITEL", resourceCulture);
            }
        }

        public static string KLIMA_GRP_LISTE {
            get {
                return ResourceManager.GetString("KLIMA_GRP_LISTE", resourceCulture);
            }
        }

        public static string KLIMA_GRP_STANDORT {
            get {
                return ResourceManager.GetString("KLIMA_GRP_STANDORT", resourceCulture);
            }
        }

        public static string KLIMA_IMPORT_TITEL {
            get {
                return ResourceManager.GetString("KLIMA_IMPORT_TITEL", resourceCulture);
            }
        }

        public static string KLIMA_KOORD_VON_HAND {
            get {
                return ResourceManager.GetString("KLIMA_KOORD_VON_HAND", resourceCulture);
            }
        }

        public static string KLIMA_KZ_HOECHST {
            get {
                return ResourceManager.GetString("KLIMA_KZ_HOECHST", resourceCulture);
            }
        }

        public static string KLIMA_KZ_MITTEL {
            get {
                return ResourceManager.GetString("KLIMA_KZ_MITTEL", resourceCulture);
            }
        }

        public static string KLIMA_KZ_TIEFST {
            get {
                return ResourceManager.GetString("KLIMA_KZ_TIEFST", resourceCulture);
            }
        }

        public static string KLIMA_LBL_BEZEICHNUNG {
            get {
                return ResourceManager.GetString("KLIMA_LBL_BEZEICHNUNG", resourceCulture);
            }
        }

        public static string KLIMA_LBL_DETAILS {
            get {
                return ResourceManager.GetString("KLIMA_LBL_DETAILS", resourceCulture);
            }
        }
    }
}
