namespace WindowsFormsApplication1.MyResource {

    public partial class Resource {
        
        public static string GEB_AUSRICHTUNG_SCHNELLWAHL {
            get {
                return ResourceManager.GetString("GEB_AUSRICHTUNG_SCHNELLWAHL", resourceCulture);
            }
        }
        
        public static string GEB_AUSRICHTUNG_SO {
            get {
                return ResourceManager.GetString("GEB_AUSRICHTUNG_SO", resourceCulture);
            }
        }
        
        public static string GEB_AUSRICHTUNG_SW {
            get {
                return ResourceManager.GetString("GEB_AUSRICHTUNG_SW", resourceCulture);
            }
        }
        
        public static string GEB_AUSRICHTUNG_TITEL {
            get {
                return ResourceManager.GetString("GEB_AUSRICHTUNG_TITEL", resourceCulture);
            }
        }
        
        public static string GEB_AUSRICHTUNG_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("GEB_AUSRICHTUNG_UEBERNEHMEN", resourceCulture);
            }
        }
        
        public static string GEB_AUSRICHTUNG_UNGUELTIG {
            get {
                return ResourceManager.GetString("GEB_AUSRICHTUNG_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string GEB_AUSRICHTUNG_UNVERAENDERT {
            get {
                return ResourceManager.GetString("GEB_AUSRICHTUNG_UNVERAENDERT", resourceCulture);
            }
        }
        
        public static string GEB_AUSRICHTUNG_VORSCHAU {
            get {
                return ResourceManager.GetString("GEB_AUSRICHTUNG_VORSCHAU", resourceCulture);
            }
        }
        
        public static string GEB_AUSRICHTUNG_VORSCHLAG {
            get {
                return ResourceManager.GetString("GEB_AUSRICHTUNG_VORSCHLAG", resourceCulture);
            }
        }
        
        public static string GEB_AUSRICHTUNG_W {
            get {
                return ResourceManager.GetString("GEB_AUSRICHTUNG_W", resourceCulture);
            }
        }
        
        public static string GEB_BAK_A {
            get {
                return ResourceManager.GetString("GEB_BAK_A", resourceCulture);
            }
        }
        
        public static string GEB_BAK_AUS_BAUJAHR {
            get {
                return ResourceManager.GetString("GEB_BAK_AUS_BAUJAHR", resourceCulture);
            }
        }
        
        public static string GEB_BAK_B {
            get {
                return ResourceManager.GetString("GEB_BAK_B", resourceCulture);
            }
        }
        
        public static string GEB_BAK_C {
            get {
                return ResourceManager.GetString("GEB_BAK_C", resourceCulture);
            }
        }
        
        public static string GEB_BAK_D {
            get {
                return ResourceManager.GetString("GEB_BAK_D", resourceCulture);
            }
        }
        
        public static string GEB_BAK_E {
            get {
                return ResourceManager.GetString("GEB_BAK_E", resourceCulture);
            }
        }
        
        public static string GEB_BAK_F {
            get {
                return ResourceManager.GetString("GEB_BAK_F", resourceCulture);
            }
        }
        
        public static string GEB_BAK_G {
            get {
                return ResourceManager.GetString("GEB_BAK_G", resourceCulture);
            }
        }
        
        public static string GEB_BAK_H {
            get {
                return ResourceManager.GetString("GEB_BAK_H", resourceCulture);
            }
        }
        
        public static string GEB_BAK_I {
            get {
                return ResourceManager.GetString("GEB_BAK_I", resourceCulture);
            }
        }
        
        public static string GEB_BAK_J {
            get {
                return ResourceManager.GetString("GEB_BAK_J", resourceCulture);
            }
        }
        
        public static string GEB_BAK_K {
            get {
                return ResourceManager.GetString("GEB_BAK_K", resourceCulture);
            }
        }
        
        public static string GEB_BAK_L {
            get {
                return ResourceManager.GetString("GEB_BAK_L", resourceCulture);
            }
        }
        
        public static string GEB_BAK_M {
            get {
                return ResourceManager.GetString("GEB_BAK_M", resourceCulture);
            }
        }
        
        public static string GEB_BAK_OHNE_BAUJAHR {
            get {
                return ResourceManager.GetString("GEB_BAK_OHNE_BAUJAHR", resourceCulture);
            }
        }
        
        public static string GEB_BAK_QUELLE {
            get {
                return ResourceManager.GetString("GEB_BAK_QUELLE", resourceCulture);
            }
        }
        
        public static string GEB_BEDARFSBEGRIFF_FESTE_LAST {
            get {
                return ResourceManager.GetString("GEB_BEDARFSBEGRIFF_FESTE_LAST", resourceCulture);
            }
        }
        
        public static string GEB_BEDARFSBEGRIFF_RUECKWIRKUNG {
            get {
                return ResourceManager.GetString("GEB_BEDARFSBEGRIFF_RUECKWIRKUNG", resourceCulture);
            }
        }
        
        public static string GEB_BERICHT_FESTE_LAST {
            get {
                return ResourceManager.GetString("GEB_BERICHT_FESTE_LAST", resourceCulture);
            }
        }
        
        public static string GEB_BTN_AENDERN {
            get {
                return ResourceManager.GetString("GEB_BTN_AENDERN", resourceCulture);
            }
        }
        
        public static string GEB_BTN_BAUSTOFFZUORDNUNGEN {
            get {
                return ResourceManager.GetString("GEB_BTN_BAUSTOFFZUORDNUNGEN", resourceCulture);
            }
        }
        
        public static string GEB_BTN_BAUSTOFFZUORDNUNGEN_HINWEIS {
            get {
                return ResourceManager.GetString("GEB_BTN_BAUSTOFFZUORDNUNGEN_HINWEIS", resourceCulture);
            }
        }
        
        public static string GEB_BTN_BEENDEN {
            get {
                return ResourceManager.GetString("GEB_BTN_BEENDEN", resourceCulture);
            }
        }
        
        public static string GEB_BTN_DB_AENDERN {
            get {
                return ResourceManager.GetString("GEB_BTN_DB_AENDERN", resourceCulture);
            }
        }
        
        public static string GEB_BTN_DB_LOESCHEN {
            get {
                return ResourceManager.GetString("GEB_BTN_DB_LOESCHEN", resourceCulture);
            }
        }
        
        public static string GEB_BTN_DB_NEU {
            get {
                return ResourceManager.GetString("GEB_BTN_DB_NEU", resourceCulture);
            }
        }
        
        public static string GEB_BTN_ENTFERNEN {
            get {
                return ResourceManager.GetString("GEB_BTN_ENTFERNEN", resourceCulture);
            }
        }
        
        public static string GEB_BTN_ENTFERNEN_HINWEIS {
            get {
                return ResourceManager.GetString("GEB_BTN_ENTFERNEN_HINWEIS", resourceCulture);
            }
        }
        
        public static string GEB_BTN_GEBTYP {
            get {
                return ResourceManager.GetString("GEB_BTN_GEBTYP", resourceCulture);
            }
        }
        
        public static string GEB_BTN_IMPORT {
            get {
                return ResourceManager.GetString("GEB_BTN_IMPORT", resourceCulture);
            }
        }
        
        public static string GEB_BTN_IMPORT_HINWEIS {
            get {
                return ResourceManager.GetString("GEB_BTN_IMPORT_HINWEIS", resourceCulture);
            }
        }
        
        public static string GEB_BTN_IMPORT_SQPROJ {
            get {
                return ResourceManager.GetString("GEB_BTN_IMPORT_SQPROJ", resourceCulture);
            }
        }
        
        public static string GEB_BTN_IMPORT_SQPROJ_HINWEIS {
            get {
                return ResourceManager.GetString("GEB_BTN_IMPORT_SQPROJ_HINWEIS", resourceCulture);
            }
        }
        
        public static string GEB_BTN_IN_DB {
            get {
                return ResourceManager.GetString("GEB_BTN_IN_DB", resourceCulture);
            }
        }
        
        public static string GEB_BTN_IN_DB_HINWEIS {
            get {
                return ResourceManager.GetString("GEB_BTN_IN_DB_HINWEIS", resourceCulture);
            }
        }
        
        public static string GEB_BTN_NEU_LESEN {
            get {
                return ResourceManager.GetString("GEB_BTN_NEU_LESEN", resourceCulture);
            }
        }
        
        public static string GEB_BTN_NEU_LESEN_HINWEIS {
            get {
                return ResourceManager.GetString("GEB_BTN_NEU_LESEN_HINWEIS", resourceCulture);
            }
        }
        
        public static string GEB_BTN_SIMULATION {
            get {
                return ResourceManager.GetString("GEB_BTN_SIMULATION", resourceCulture);
            }
        }
        
        public static string GEB_BTN_SIMULATION_HINWEIS {
            get {
                return ResourceManager.GetString("GEB_BTN_SIMULATION_HINWEIS", resourceCulture);
            }
        }
        
        public static string GEB_BTN_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("GEB_BTN_UEBERNEHMEN", resourceCulture);
            }
        }
        
        public static string GEB_BTN_UEBERNEHMEN_HINWEIS {
            get {
                return ResourceManager.GetString("GEB_BTN_UEBERNEHMEN_HINWEIS", resourceCulture);
            }
        }
        
        public static string GEB_BTN_ZONENNUTZUNG {
            get {
                return ResourceManager.GetString("GEB_BTN_ZONENNUTZUNG", resourceCulture);
            }
        }
        
        public static string GEB_BTN_ZONENNUTZUNG_HINWEIS {
            get {
                return ResourceManager.GetString("GEB_BTN_ZONENNUTZUNG_HINWEIS", resourceCulture);
            }
        }
        
        public static string GEB_ES_DENKMAL {
            get {
                return ResourceManager.GetString("GEB_ES_DENKMAL", resourceCulture);
            }
        }
        
        public static string GEB_ES_EH115_100 {
            get {
                return ResourceManager.GetString("GEB_ES_EH115_100", resourceCulture);
            }
        }
        
        public static string GEB_ES_EH40 {
            get {
                return ResourceManager.GetString("GEB_ES_EH40", resourceCulture);
            }
        }
        
        public static string GEB_ES_EH55 {
            get {
                return ResourceManager.GetString("GEB_ES_EH55", resourceCulture);
            }
        }
        
        public static string GEB_ES_EH70 {
            get {
                return ResourceManager.GetString("GEB_ES_EH70", resourceCulture);
            }
        }
        
        public static string GEB_ES_EH85 {
            get {
                return ResourceManager.GetString("GEB_ES_EH85", resourceCulture);
            }
        }
        
        public static string GEB_ES_KEINER {
            get {
                return ResourceManager.GetString("GEB_ES_KEINER", resourceCulture);
            }
        }
        
        public static string GEB_ES_NIEDRIGENERGIE {
            get {
                return ResourceManager.GetString("GEB_ES_NIEDRIGENERGIE", resourceCulture);
            }
        }
        
        public static string GEB_ES_NULLEMISSION {
            get {
                return ResourceManager.GetString("GEB_ES_NULLEMISSION", resourceCulture);
            }
        }
        
        public static string GEB_ES_PASSIVHAUS {
            get {
                return ResourceManager.GetString("GEB_ES_PASSIVHAUS", resourceCulture);
            }
        }
        
        public static string GEB_ES_SANIERT {
            get {
                return ResourceManager.GetString("GEB_ES_SANIERT", resourceCulture);
            }
        }
        
        public static string GEB_ES_TEILSANIERT {
            get {
                return ResourceManager.GetString("GEB_ES_TEILSANIERT", resourceCulture);
            }
        }
        
        public static string GEB_GRP_VERBRAUCH {
            get {
                return ResourceManager.GetString("GEB_GRP_VERBRAUCH", resourceCulture);
            }
        }
        
        public static string GEB_KOPFBAND {
            get {
                return ResourceManager.GetString("GEB_KOPFBAND", resourceCulture);
            }
        }
        
        public static string GEB_LBL_BESCHREIBUNG {
            get {
                return ResourceManager.GetString("GEB_LBL_BESCHREIBUNG", resourceCulture);
            }
        }
        
        public static string GEB_LBL_GEBAEUDEART {
            get {
                return ResourceManager.GetString("GEB_LBL_GEBAEUDEART", resourceCulture);
            }
        }
        
        public static string GEB_LBL_GEBAEUDENAME {
            get {
                return ResourceManager.GetString("GEB_LBL_GEBAEUDENAME", resourceCulture);
            }
        }
        
        public static string GEB_LBL_HGES {
            get {
                return ResourceManager.GetString("GEB_LBL_HGES", resourceCulture);
            }
        }
        
        public static string GEB_LBL_IN_DB_NAME {
            get {
                return ResourceManager.GetString("GEB_LBL_IN_DB_NAME", resourceCulture);
            }
        }
        
        public static string GEB_LBL_KATALOG {
            get {
                return ResourceManager.GetString("GEB_LBL_KATALOG", resourceCulture);
            }
        }
        
        public static string GEB_LBL_PROJEKTLISTE {
            get {
                return ResourceManager.GetString("GEB_LBL_PROJEKTLISTE", resourceCulture);
            }
        }
        
        public static string GEB_LBL_RECHENWEG {
            get {
                return ResourceManager.GetString("GEB_LBL_RECHENWEG", resourceCulture);
            }
        }
        
        public static string GEB_LBL_WOHNFLAECHE {
            get {
                return ResourceManager.GetString("GEB_LBL_WOHNFLAECHE", resourceCulture);
            }
        }
        
        public static string GEB_MSG_BAUSTOFFZUORDNUNGEN_ENTFERNT {
            get {
                return ResourceManager.GetString("GEB_MSG_BAUSTOFFZUORDNUNGEN_ENTFERNT", resourceCulture);
            }
        }
        
        public static string GEB_MSG_BEDARF_OHNE_KATALOGSATZ {
            get {
                return ResourceManager.GetString("GEB_MSG_BEDARF_OHNE_KATALOGSATZ", resourceCulture);
            }
        }
        
        public static string GEB_MSG_BEDARF_OHNE_KLIMAREGION {
            get {
                return ResourceManager.GetString("GEB_MSG_BEDARF_OHNE_KLIMAREGION", resourceCulture);
            }
        }
        
        public static string GEB_MSG_BEDARF_OHNE_PROJEKT {
            get {
                return ResourceManager.GetString("GEB_MSG_BEDARF_OHNE_PROJEKT", resourceCulture);
            }
        }
        
        public static string GEB_MSG_BEDARF_OHNE_PROJEKTKOPIE {
            get {
                return ResourceManager.GetString("GEB_MSG_BEDARF_OHNE_PROJEKTKOPIE", resourceCulture);
            }
        }
        
        public static string GEB_MSG_BEDARF_ZONE_UNGESPEICHERT {
            get {
                return ResourceManager.GetString("GEB_MSG_BEDARF_ZONE_UNGESPEICHERT", resourceCulture);
            }
        }
        
        public static string GEB_MSG_DB_UEBERNAHME_KEIN_GEBAEUDE {
            get {
                return ResourceManager.GetString("GEB_MSG_DB_UEBERNAHME_KEIN_GEBAEUDE", resourceCulture);
            }
        }
        
        public static string GEB_MSG_DB_UEBERNAHME_NAME_LEER {
            get {
                return ResourceManager.GetString("GEB_MSG_DB_UEBERNAHME_NAME_LEER", resourceCulture);
            }
        }
        
        public static string GEB_MSG_GELOESCHT {
            get {
                return ResourceManager.GetString("GEB_MSG_GELOESCHT", resourceCulture);
            }
        }
        
        public static string GEB_MSG_IMPORT_AUFGENOMMEN {
            get {
                return ResourceManager.GetString("GEB_MSG_IMPORT_AUFGENOMMEN", resourceCulture);
            }
        }
        
        public static string GEB_MSG_IN_DB_UEBERNOMMEN {
            get {
                return ResourceManager.GetString("GEB_MSG_IN_DB_UEBERNOMMEN", resourceCulture);
            }
        }
        
        public static string GEB_MSG_IN_DB_ZONEN {
            get {
                return ResourceManager.GetString("GEB_MSG_IN_DB_ZONEN", resourceCulture);
            }
        }
        
        public static string GEB_MSG_KEINE_WAHL {
            get {
                return ResourceManager.GetString("GEB_MSG_KEINE_WAHL", resourceCulture);
            }
        }
        
        public static string GEB_MSG_KEIN_BEDARF {
            get {
                return ResourceManager.GetString("GEB_MSG_KEIN_BEDARF", resourceCulture);
            }
        }
        
        public static string GEB_MSG_KEIN_BEDARF_GRUND {
            get {
                return ResourceManager.GetString("GEB_MSG_KEIN_BEDARF_GRUND", resourceCulture);
            }
        }
        
        public static string GEB_MSG_LISTE_KATALOGSATZ_FEHLT {
            get {
                return ResourceManager.GetString("GEB_MSG_LISTE_KATALOGSATZ_FEHLT", resourceCulture);
            }
        }
        
        public static string GEB_MSG_LISTE_NICHT_GESPEICHERT {
            get {
                return ResourceManager.GetString("GEB_MSG_LISTE_NICHT_GESPEICHERT", resourceCulture);
            }
        }
        
        public static string GEB_MSG_LOESCHEN_N {
            get {
                return ResourceManager.GetString("GEB_MSG_LOESCHEN_N", resourceCulture);
            }
        }
        
        public static string GEB_MSG_LOESCHFRAGE {
            get {
                return ResourceManager.GetString("GEB_MSG_LOESCHFRAGE", resourceCulture);
            }
        }
        
        public static string GEB_MSG_LOESCHHINWEIS_KOPIEN {
            get {
                return ResourceManager.GetString("GEB_MSG_LOESCHHINWEIS_KOPIEN", resourceCulture);
            }
        }
        
        public static string GEB_MSG_LOESCHHINWEIS_KOPIEN_MEHR {
            get {
                return ResourceManager.GetString("GEB_MSG_LOESCHHINWEIS_KOPIEN_MEHR", resourceCulture);
            }
        }
        
        public static string GEB_MSG_PROJEKTKOPIE_FEHLT {
            get {
                return ResourceManager.GetString("GEB_MSG_PROJEKTKOPIE_FEHLT", resourceCulture);
            }
        }
        
        public static string GEB_MSG_SCHUTZ_UEBERSCHREIBEN {
            get {
                return ResourceManager.GetString("GEB_MSG_SCHUTZ_UEBERSCHREIBEN", resourceCulture);
            }
        }
        
        public static string GEB_NL_ANDERE_DATEI {
            get {
                return ResourceManager.GetString("GEB_NL_ANDERE_DATEI", resourceCulture);
            }
        }
        
        public static string GEB_NL_DATEI_TITEL {
            get {
                return ResourceManager.GetString("GEB_NL_DATEI_TITEL", resourceCulture);
            }
        }
        
        public static string GEB_NL_FORMAT_UNBEKANNT {
            get {
                return ResourceManager.GetString("GEB_NL_FORMAT_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string GEB_NL_GRUNDRISS_ANGEBOT {
            get {
                return ResourceManager.GetString("GEB_NL_GRUNDRISS_ANGEBOT", resourceCulture);
            }
        }
        
        public static string GEB_NL_GRUNDRISS_FEHLER {
            get {
                return ResourceManager.GetString("GEB_NL_GRUNDRISS_FEHLER", resourceCulture);
            }
        }
        
        public static string GEB_NL_GRUNDRISS_FRAGE {
            get {
                return ResourceManager.GetString("GEB_NL_GRUNDRISS_FRAGE", resourceCulture);
            }
        }
        
        public static string GEB_NL_GRUNDRISS_GESCHRIEBEN {
            get {
                return ResourceManager.GetString("GEB_NL_GRUNDRISS_GESCHRIEBEN", resourceCulture);
            }
        }
        
        public static string GEB_NL_GRUNDRISS_KNOPF {
            get {
                return ResourceManager.GetString("GEB_NL_GRUNDRISS_KNOPF", resourceCulture);
            }
        }
        
        public static string GEB_NL_GRUNDRISS_TITEL {
            get {
                return ResourceManager.GetString("GEB_NL_GRUNDRISS_TITEL", resourceCulture);
            }
        }
        
        public static string GEB_NL_HASH_ABWEICHEND {
            get {
                return ResourceManager.GetString("GEB_NL_HASH_ABWEICHEND", resourceCulture);
            }
        }
        
        public static string GEB_NL_KEINE_QUELLE {
            get {
                return ResourceManager.GetString("GEB_NL_KEINE_QUELLE", resourceCulture);
            }
        }
        
        public static string GEB_NL_LAEUFT {
            get {
                return ResourceManager.GetString("GEB_NL_LAEUFT", resourceCulture);
            }
        }
        
        public static string GEB_NL_NICHT_LESBAR {
            get {
                return ResourceManager.GetString("GEB_NL_NICHT_LESBAR", resourceCulture);
            }
        }
        
        public static string GEB_NL_NUR_GEOMETRIE {
            get {
                return ResourceManager.GetString("GEB_NL_NUR_GEOMETRIE", resourceCulture);
            }
        }
        
        public static string GEB_NL_PASSEND {
            get {
                return ResourceManager.GetString("GEB_NL_PASSEND", resourceCulture);
            }
        }
        
        public static string GEB_NL_QUELLE {
            get {
                return ResourceManager.GetString("GEB_NL_QUELLE", resourceCulture);
            }
        }
        
        public static string GEB_NL_TITEL {
            get {
                return ResourceManager.GetString("GEB_NL_TITEL", resourceCulture);
            }
        }
        
        public static string GEB_NL_ZONENREGEL {
            get {
                return ResourceManager.GetString("GEB_NL_ZONENREGEL", resourceCulture);
            }
        }
        
        public static string GEB_NL_ZU_GROSS {
            get {
                return ResourceManager.GetString("GEB_NL_ZU_GROSS", resourceCulture);
            }
        }
        
        public static string GEB_PRODUKTAUSWEIS_ANLAGENKOPPLUNG {
            get {
                return ResourceManager.GetString("GEB_PRODUKTAUSWEIS_ANLAGENKOPPLUNG", resourceCulture);
            }
        }
        
        public static string GEB_PRODUKTAUSWEIS_VDI6007 {
            get {
                return ResourceManager.GetString("GEB_PRODUKTAUSWEIS_VDI6007", resourceCulture);
            }
        }
        
        public static string GEB_RECHENWEG_GEKOPPELT {
            get {
                return ResourceManager.GetString("GEB_RECHENWEG_GEKOPPELT", resourceCulture);
            }
        }
        
        public static string GEB_RECHENWEG_TAGESBILANZ {
            get {
                return ResourceManager.GetString("GEB_RECHENWEG_TAGESBILANZ", resourceCulture);
            }
        }
        
        public static string GEB_RECHENWEG_VDI6007 {
            get {
                return ResourceManager.GetString("GEB_RECHENWEG_VDI6007", resourceCulture);
            }
        }
        
        public static string GEB_RECHENWEG_VORGABE {
            get {
                return ResourceManager.GetString("GEB_RECHENWEG_VORGABE", resourceCulture);
            }
        }
        
        public static string GEB_RUECKWEG_BLEIBT {
            get {
                return ResourceManager.GetString("GEB_RUECKWEG_BLEIBT", resourceCulture);
            }
        }
        
        public static string GEB_RUECKWEG_KEINE_ABWEICHUNG {
            get {
                return ResourceManager.GetString("GEB_RUECKWEG_KEINE_ABWEICHUNG", resourceCulture);
            }
        }
        
        public static string GEB_RUECKWEG_KINDZEILEN {
            get {
                return ResourceManager.GetString("GEB_RUECKWEG_KINDZEILEN", resourceCulture);
            }
        }
        
        public static string GEB_RUECKWEG_ABW_ZEILE {
            get {
                return ResourceManager.GetString("GEB_RUECKWEG_ABW_ZEILE", resourceCulture);
            }
        }
        
        public static string GEB_RUECKWEG_ABWEICHUNGEN {
            get {
                return ResourceManager.GetString("GEB_RUECKWEG_ABWEICHUNGEN", resourceCulture);
            }
        }
        
        public static string GEB_RUECKWEG_ART_BAUTEILE {
            get {
                return ResourceManager.GetString("GEB_RUECKWEG_ART_BAUTEILE", resourceCulture);
            }
        }
        
        public static string GEB_RUECKWEG_ART_KALENDER {
            get {
                return ResourceManager.GetString("GEB_RUECKWEG_ART_KALENDER", resourceCulture);
            }
        }

        public static string GEB_RUECKWEG_ART_VORGABEN {
            get {
                return ResourceManager.GetString("GEB_RUECKWEG_ART_VORGABEN", resourceCulture);
            }
        }
        
        public static string GEB_RUECKWEG_ART_ZONEN {
            get {
                return ResourceManager.GetString("GEB_RUECKWEG_ART_ZONEN", resourceCulture);
            }
        }
        
        public static string GEB_RUECKWEG_ART_LUFTSTROEME {
            get {
                return ResourceManager.GetString("GEB_RUECKWEG_ART_LUFTSTROEME", resourceCulture);
            }
        }
        
        public static string GEB_RUECKWEG_ART_PERIODEN {
            get {
                return ResourceManager.GetString("GEB_RUECKWEG_ART_PERIODEN", resourceCulture);
            }
        }
        
        public static string GEB_RUECKWEG_KIND_ZEILE {
            get {
                return ResourceManager.GetString("GEB_RUECKWEG_KIND_ZEILE", resourceCulture);
            }
        }
        
        public static string GEB_SPERRE_BEARBEITEN_EINER {
            get {
                return ResourceManager.GetString("GEB_SPERRE_BEARBEITEN_EINER", resourceCulture);
            }
        }
        
        public static string GEB_SPERRE_IN_DB_ASSISTENT {
            get {
                return ResourceManager.GetString("GEB_SPERRE_IN_DB_ASSISTENT", resourceCulture);
            }
        }
        
        public static string GEB_SPERRE_LOESCHEN_ASSISTENT {
            get {
                return ResourceManager.GetString("GEB_SPERRE_LOESCHEN_ASSISTENT", resourceCulture);
            }
        }
        
        public static string GEB_SPERRE_PRUEFFELDER {
            get {
                return ResourceManager.GetString("GEB_SPERRE_PRUEFFELDER", resourceCulture);
            }
        }

        public static string GEB_SPERRE_RUECKWEG_MEHRERE {
            get {
                return ResourceManager.GetString("GEB_SPERRE_RUECKWEG_MEHRERE", resourceCulture);
            }
        }
        
        public static string GEB_SPERRE_WAHL_EXPORT {
            get {
                return ResourceManager.GetString("GEB_SPERRE_WAHL_EXPORT", resourceCulture);
            }
        }
        
        public static string GEB_SPERRE_WAHL_FLAECHE {
            get {
                return ResourceManager.GetString("GEB_SPERRE_WAHL_FLAECHE", resourceCulture);
            }
        }
        
        public static string GEB_SPERRE_WAHL_PROJEKT {
            get {
                return ResourceManager.GetString("GEB_SPERRE_WAHL_PROJEKT", resourceCulture);
            }
        }
        
        public static string GEB_SPERRE_WAHL_SIMULATION {
            get {
                return ResourceManager.GetString("GEB_SPERRE_WAHL_SIMULATION", resourceCulture);
            }
        }
        
        public static string GEB_SPERRE_ZONENNUTZUNG {
            get {
                return ResourceManager.GetString("GEB_SPERRE_ZONENNUTZUNG", resourceCulture);
            }
        }
        
        public static string GEB_SPRUNG_KEIN_GEBAEUDE {
            get {
                return ResourceManager.GetString("GEB_SPRUNG_KEIN_GEBAEUDE", resourceCulture);
            }
        }
        
        public static string GEB_SP_RECHENWEG {
            get {
                return ResourceManager.GetString("GEB_SP_RECHENWEG", resourceCulture);
            }
        }
        
        public static string GEB_TEXT_HERKUNFT_PROJEKT {
            get {
                return ResourceManager.GetString("GEB_TEXT_HERKUNFT_PROJEKT", resourceCulture);
            }
        }
        
        public static string GEB_TEXT_IN_DB_REGEL {
            get {
                return ResourceManager.GetString("GEB_TEXT_IN_DB_REGEL", resourceCulture);
            }
        }
        
        public static string GEB_TEXT_SONSTIGE {
            get {
                return ResourceManager.GetString("GEB_TEXT_SONSTIGE", resourceCulture);
            }
        }
        
        public static string GEB_TITEL {
            get {
                return ResourceManager.GetString("GEB_TITEL", resourceCulture);
            }
        }
        
        public static string GEB_TITEL_IN_DB {
            get {
                return ResourceManager.GetString("GEB_TITEL_IN_DB", resourceCulture);
            }
        }
        
        public static string GEB_TITEL_SCHREIBGESCHUETZT {
            get {
                return ResourceManager.GetString("GEB_TITEL_SCHREIBGESCHUETZT", resourceCulture);
            }
        }
        
        public static string GEB_TXT_EINHEIT_FLAECHE {
            get {
                return ResourceManager.GetString("GEB_TXT_EINHEIT_FLAECHE", resourceCulture);
            }
        }
        
        public static string GEB_ZF_AUSRICHTUNG {
            get {
                return ResourceManager.GetString("GEB_ZF_AUSRICHTUNG", resourceCulture);
            }
        }
        
        public static string GEB_ZF_AUSRICHTUNG_WERT {
            get {
                return ResourceManager.GetString("GEB_ZF_AUSRICHTUNG_WERT", resourceCulture);
            }
        }
        
        public static string GEB_ZF_JAHRESWAERME {
            get {
                return ResourceManager.GetString("GEB_ZF_JAHRESWAERME", resourceCulture);
            }
        }
        
        public static string GEB_ZF_JWB_OFFEN {
            get {
                return ResourceManager.GetString("GEB_ZF_JWB_OFFEN", resourceCulture);
            }
        }
        
        public static string GEB_ZF_JWB_PROJEKT {
            get {
                return ResourceManager.GetString("GEB_ZF_JWB_PROJEKT", resourceCulture);
            }
        }
        
        public static string GEB_ZF_JWB_WERT {
            get {
                return ResourceManager.GetString("GEB_ZF_JWB_WERT", resourceCulture);
            }
        }
        
        public static string GEB_ZF_KUEHLUNG {
            get {
                return ResourceManager.GetString("GEB_ZF_KUEHLUNG", resourceCulture);
            }
        }
        
        public static string GEB_ZF_UWERTE {
            get {
                return ResourceManager.GetString("GEB_ZF_UWERTE", resourceCulture);
            }
        }
        
        public static string GEB_ZF_UWERTE_WERT {
            get {
                return ResourceManager.GetString("GEB_ZF_UWERTE_WERT", resourceCulture);
            }
        }
        
        public static string GEB_ZF_ZONEN {
            get {
                return ResourceManager.GetString("GEB_ZF_ZONEN", resourceCulture);
            }
        }
        
        public static string GESETZ_BTN_ABBRECHEN {
            get {
                return ResourceManager.GetString("GESETZ_BTN_ABBRECHEN", resourceCulture);
            }
        }
        
        public static string GESETZ_BTN_AENDERN {
            get {
                return ResourceManager.GetString("GESETZ_BTN_AENDERN", resourceCulture);
            }
        }
        
        public static string GESETZ_BTN_LOESCHEN {
            get {
                return ResourceManager.GetString("GESETZ_BTN_LOESCHEN", resourceCulture);
            }
        }
        
        public static string GESETZ_BTN_NEU {
            get {
                return ResourceManager.GetString("GESETZ_BTN_NEU", resourceCulture);
            }
        }
        
        public static string GESETZ_BTN_SCHLIESSEN {
            get {
                return ResourceManager.GetString("GESETZ_BTN_SCHLIESSEN", resourceCulture);
            }
        }
        
        public static string GESETZ_DLG_TITEL_AENDERN {
            get {
                return ResourceManager.GetString("GESETZ_DLG_TITEL_AENDERN", resourceCulture);
            }
        }
        
        public static string GESETZ_DLG_TITEL_NEU {
            get {
                return ResourceManager.GetString("GESETZ_DLG_TITEL_NEU", resourceCulture);
            }
        }
        
        public static string GESETZ_EINHEIT_HINWEIS_BEREICH {
            get {
                return ResourceManager.GetString("GESETZ_EINHEIT_HINWEIS_BEREICH", resourceCulture);
            }
        }
        
        public static string GESETZ_EINHEIT_HINWEIS_SCHLUESSEL {
            get {
                return ResourceManager.GetString("GESETZ_EINHEIT_HINWEIS_SCHLUESSEL", resourceCulture);
            }
        }
    }
}
