namespace WindowsFormsApplication1.MyResource {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resource {
        
        public static string MP_BEFUND_U_HERKUNFT_UNBEKANNT {
            get {
                return ResourceManager.GetString("MP_BEFUND_U_HERKUNFT_UNBEKANNT", resourceCulture);
            }
        }

        public static string MP_BEFUND_ZONE_OHNE_AUSSENBAUTEIL {
            get {
                return ResourceManager.GetString("MP_BEFUND_ZONE_OHNE_AUSSENBAUTEIL", resourceCulture);
            }
        }

        public static string MP_BEFUND_ZONE_OHNE_BAUTEILE {
            get {
                return ResourceManager.GetString("MP_BEFUND_ZONE_OHNE_BAUTEILE", resourceCulture);
            }
        }

        public static string MP_BEFUND_ZONE_OHNE_PROFIL {
            get {
                return ResourceManager.GetString("MP_BEFUND_ZONE_OHNE_PROFIL", resourceCulture);
            }
        }

        public static string MP_BTN_UHERKUNFT_DATEI {
            get {
                return ResourceManager.GetString("MP_BTN_UHERKUNFT_DATEI", resourceCulture);
            }
        }

        public static string MP_BTN_UHERKUNFT_HAND {
            get {
                return ResourceManager.GetString("MP_BTN_UHERKUNFT_HAND", resourceCulture);
            }
        }

        public static string MP_FELD_AUSSENWAND {
            get {
                return ResourceManager.GetString("MP_FELD_AUSSENWAND", resourceCulture);
            }
        }

        public static string MP_FELD_DACH {
            get {
                return ResourceManager.GetString("MP_FELD_DACH", resourceCulture);
            }
        }

        public static string MP_FELD_FENSTER {
            get {
                return ResourceManager.GetString("MP_FELD_FENSTER", resourceCulture);
            }
        }

        public static string MP_FELD_FLAECHE_NUTZER {
            get {
                return ResourceManager.GetString("MP_FELD_FLAECHE_NUTZER", resourceCulture);
            }
        }

        public static string MP_FELD_GRUND {
            get {
                return ResourceManager.GetString("MP_FELD_GRUND", resourceCulture);
            }
        }

        public static string MP_FELD_LUFTWECHSEL {
            get {
                return ResourceManager.GetString("MP_FELD_LUFTWECHSEL", resourceCulture);
            }
        }

        public static string MP_FELD_NUTZFLAECHE {
            get {
                return ResourceManager.GetString("MP_FELD_NUTZFLAECHE", resourceCulture);
            }
        }

        public static string MP_FELD_RAUMHOEHE {
            get {
                return ResourceManager.GetString("MP_FELD_RAUMHOEHE", resourceCulture);
            }
        }

        public static string MP_GEBAEUDE {
            get {
                return ResourceManager.GetString("MP_GEBAEUDE", resourceCulture);
            }
        }

        public static string MP_GRUPPE_AUFBAUTENSTOFFWERTE {
            get {
                return ResourceManager.GetString("MP_GRUPPE_AUFBAUTENSTOFFWERTE", resourceCulture);
            }
        }

        public static string MP_GRUPPE_GEOMETRIEBAUTEILE {
            get {
                return ResourceManager.GetString("MP_GRUPPE_GEOMETRIEBAUTEILE", resourceCulture);
            }
        }

        public static string MP_GRUPPE_NUTZUNGKONDITIONIERUNG {
            get {
                return ResourceManager.GetString("MP_GRUPPE_NUTZUNGKONDITIONIERUNG", resourceCulture);
            }
        }

        public static string MP_GRUPPE_ORTLAGE {
            get {
                return ResourceManager.GetString("MP_GRUPPE_ORTLAGE", resourceCulture);
            }
        }

        public static string MP_GRUPPE_RECHENFAEHIGKEIT {
            get {
                return ResourceManager.GetString("MP_GRUPPE_RECHENFAEHIGKEIT", resourceCulture);
            }
        }

        public static string MP_MSG_FEHLER {
            get {
                return ResourceManager.GetString("MP_MSG_FEHLER", resourceCulture);
            }
        }

        public static string MP_MSG_GEBAEUDE_FEHLT {
            get {
                return ResourceManager.GetString("MP_MSG_GEBAEUDE_FEHLT", resourceCulture);
            }
        }

        public static string MP_MSG_KATALOGKOPIE {
            get {
                return ResourceManager.GetString("MP_MSG_KATALOGKOPIE", resourceCulture);
            }
        }

        public static string MP_MSG_KEINE_RUECKNAHME {
            get {
                return ResourceManager.GetString("MP_MSG_KEINE_RUECKNAHME", resourceCulture);
            }
        }

        public static string MP_MSG_KLASSEN_U_LEER {
            get {
                return ResourceManager.GetString("MP_MSG_KLASSEN_U_LEER", resourceCulture);
            }
        }

        public static string MP_MSG_OHNE_VORSCHLAG {
            get {
                return ResourceManager.GetString("MP_MSG_OHNE_VORSCHLAG", resourceCulture);
            }
        }

        public static string MP_MSG_QUELLE_LEER {
            get {
                return ResourceManager.GetString("MP_MSG_QUELLE_LEER", resourceCulture);
            }
        }

        public static string MP_MSG_TYPAUFBAU {
            get {
                return ResourceManager.GetString("MP_MSG_TYPAUFBAU", resourceCulture);
            }
        }

        public static string MP_MSG_UNBEKANNT {
            get {
                return ResourceManager.GetString("MP_MSG_UNBEKANNT", resourceCulture);
            }
        }

        public static string MP_MSG_VERWORFEN {
            get {
                return ResourceManager.GetString("MP_MSG_VERWORFEN", resourceCulture);
            }
        }

        public static string MP_MSG_VERWORFEN_ZAHL {
            get {
                return ResourceManager.GetString("MP_MSG_VERWORFEN_ZAHL", resourceCulture);
            }
        }

        public static string MP_MSG_VORSCHLAG_VERWORFEN {
            get {
                return ResourceManager.GetString("MP_MSG_VORSCHLAG_VERWORFEN", resourceCulture);
            }
        }

        public static string MP_RAND_AUSSENLUFT {
            get {
                return ResourceManager.GetString("MP_RAND_AUSSENLUFT", resourceCulture);
            }
        }

        public static string MP_RAND_ERDREICH {
            get {
                return ResourceManager.GetString("MP_RAND_ERDREICH", resourceCulture);
            }
        }

        public static string MP_RAND_ZONE {
            get {
                return ResourceManager.GetString("MP_RAND_ZONE", resourceCulture);
            }
        }

        public static string MP_STATUS_NICHTRECHENFAEHIG {
            get {
                return ResourceManager.GetString("MP_STATUS_NICHTRECHENFAEHIG", resourceCulture);
            }
        }

        public static string MP_STATUS_RECHNETMITLUECKEN {
            get {
                return ResourceManager.GetString("MP_STATUS_RECHNETMITLUECKEN", resourceCulture);
            }
        }

        public static string MP_STATUS_RECHNETMITVORGABEN {
            get {
                return ResourceManager.GetString("MP_STATUS_RECHNETMITVORGABEN", resourceCulture);
            }
        }

        public static string MP_STATUS_VOLLSTAENDIG {
            get {
                return ResourceManager.GetString("MP_STATUS_VOLLSTAENDIG", resourceCulture);
            }
        }

        public static string MP_VORSCHLAG_FEIERTAGSLAND {
            get {
                return ResourceManager.GetString("MP_VORSCHLAG_FEIERTAGSLAND", resourceCulture);
            }
        }

        public static string MP_VORSCHLAG_FERIEN_PROJEKT {
            get {
                return ResourceManager.GetString("MP_VORSCHLAG_FERIEN_PROJEKT", resourceCulture);
            }
        }

        public static string MP_VORSCHLAG_HUELLBAUTEIL_PROJEKT {
            get {
                return ResourceManager.GetString("MP_VORSCHLAG_HUELLBAUTEIL_PROJEKT", resourceCulture);
            }
        }

        public static string MP_VORSCHLAG_HUELLBAUTEIL_TRAEGER {
            get {
                return ResourceManager.GetString("MP_VORSCHLAG_HUELLBAUTEIL_TRAEGER", resourceCulture);
            }
        }

        public static string MP_VORSCHLAG_HUELLBAUTEIL_TYP {
            get {
                return ResourceManager.GetString("MP_VORSCHLAG_HUELLBAUTEIL_TYP", resourceCulture);
            }
        }

        public static string MP_VORSCHLAG_KATALOGAUFBAU {
            get {
                return ResourceManager.GetString("MP_VORSCHLAG_KATALOGAUFBAU", resourceCulture);
            }
        }

        public static string MP_VORSCHLAG_KLASSEN_U {
            get {
                return ResourceManager.GetString("MP_VORSCHLAG_KLASSEN_U", resourceCulture);
            }
        }

        public static string MP_VORSCHLAG_PROFIL_DINNAECHSTES {
            get {
                return ResourceManager.GetString("MP_VORSCHLAG_PROFIL_DINNAECHSTES", resourceCulture);
            }
        }

        public static string MP_VORSCHLAG_PROFIL_DINNUMMER {
            get {
                return ResourceManager.GetString("MP_VORSCHLAG_PROFIL_DINNUMMER", resourceCulture);
            }
        }

        public static string MP_VORSCHLAG_PROFIL_EPOSMUSTER {
            get {
                return ResourceManager.GetString("MP_VORSCHLAG_PROFIL_EPOSMUSTER", resourceCulture);
            }
        }

        public static string MP_VORSCHLAG_PROFIL_GEBAEUDEART {
            get {
                return ResourceManager.GetString("MP_VORSCHLAG_PROFIL_GEBAEUDEART", resourceCulture);
            }
        }

        public static string MP_VORSCHLAG_PROFIL_RAEUME {
            get {
                return ResourceManager.GetString("MP_VORSCHLAG_PROFIL_RAEUME", resourceCulture);
            }
        }

        public static string MP_VORSCHLAG_PROFIL_RAUMTYP {
            get {
                return ResourceManager.GetString("MP_VORSCHLAG_PROFIL_RAUMTYP", resourceCulture);
            }
        }

        public static string MP_VORSCHLAG_PROJEKTAUFBAU {
            get {
                return ResourceManager.GetString("MP_VORSCHLAG_PROJEKTAUFBAU", resourceCulture);
            }
        }

        public static string MP_VORSCHLAG_SAISON_PROJEKT {
            get {
                return ResourceManager.GetString("MP_VORSCHLAG_SAISON_PROJEKT", resourceCulture);
            }
        }

        public static string MP_VORSCHLAG_TRENNFLAECHEN_UMHAENGEN {
            get {
                return ResourceManager.GetString("MP_VORSCHLAG_TRENNFLAECHEN_UMHAENGEN", resourceCulture);
            }
        }

        public static string MP_VORSCHLAG_TYPAUFBAU {
            get {
                return ResourceManager.GetString("MP_VORSCHLAG_TYPAUFBAU", resourceCulture);
            }
        }

        public static string MP_VORSCHLAG_ZUSATZ_KLASSE {
            get {
                return ResourceManager.GetString("MP_VORSCHLAG_ZUSATZ_KLASSE", resourceCulture);
            }
        }

        public static string MP_VORSCHLAG_ZUSATZ_NAME {
            get {
                return ResourceManager.GetString("MP_VORSCHLAG_ZUSATZ_NAME", resourceCulture);
            }
        }

        public static string MTX_EIGENWERT_NICHT_NEGATIV {
            get {
                return ResourceManager.GetString("MTX_EIGENWERT_NICHT_NEGATIV", resourceCulture);
            }
        }

        public static string MTX_KOMPLEXE_EIGENWERTE {
            get {
                return ResourceManager.GetString("MTX_KOMPLEXE_EIGENWERTE", resourceCulture);
            }
        }

        public static string MTX_SINGULAER {
            get {
                return ResourceManager.GetString("MTX_SINGULAER", resourceCulture);
            }
        }

        public static string MWS_GRUND_DICHTE {
            get {
                return ResourceManager.GetString("MWS_GRUND_DICHTE", resourceCulture);
            }
        }

        public static string MWS_GRUND_GEFACH {
            get {
                return ResourceManager.GetString("MWS_GRUND_GEFACH", resourceCulture);
            }
        }

        public static string MWS_GRUND_UF {
            get {
                return ResourceManager.GetString("MWS_GRUND_UF", resourceCulture);
            }
        }

        public static string MWS_GRUPPE {
            get {
                return ResourceManager.GetString("MWS_GRUPPE", resourceCulture);
            }
        }

        public static string MWS_HINWEIS_FRSI_FLAECHE {
            get {
                return ResourceManager.GetString("MWS_HINWEIS_FRSI_FLAECHE", resourceCulture);
            }
        }

        public static string MWS_HINWEIS_INHOMOGEN_ALTERNATIVE {
            get {
                return ResourceManager.GetString("MWS_HINWEIS_INHOMOGEN_ALTERNATIVE", resourceCulture);
            }
        }

        public static string MWS_HINWEIS_NIEDRIG_BEHEIZT {
            get {
                return ResourceManager.GetString("MWS_HINWEIS_NIEDRIG_BEHEIZT", resourceCulture);
            }
        }

        public static string MWS_HINWEIS_TRANSPARENT_FRSI {
            get {
                return ResourceManager.GetString("MWS_HINWEIS_TRANSPARENT_FRSI", resourceCulture);
            }
        }

        public static string MWS_HINWEIS_VERGLASUNG {
            get {
                return ResourceManager.GetString("MWS_HINWEIS_VERGLASUNG", resourceCulture);
            }
        }

        public static string MWS_HINWEIS_WAERMEBRUECKE {
            get {
                return ResourceManager.GetString("MWS_HINWEIS_WAERMEBRUECKE", resourceCulture);
            }
        }

        public static string MWS_KLASSE_BODENERDREICH {
            get {
                return ResourceManager.GetString("MWS_KLASSE_BODENERDREICH", resourceCulture);
            }
        }

        public static string MWS_KLASSE_DACHAUSSEN {
            get {
                return ResourceManager.GetString("MWS_KLASSE_DACHAUSSEN", resourceCulture);
            }
        }

        public static string MWS_KLASSE_DECKEOBENUNBEHEIZT {
            get {
                return ResourceManager.GetString("MWS_KLASSE_DECKEOBENUNBEHEIZT", resourceCulture);
            }
        }

        public static string MWS_KLASSE_DECKEUNTENAUSSEN {
            get {
                return ResourceManager.GetString("MWS_KLASSE_DECKEUNTENAUSSEN", resourceCulture);
            }
        }

        public static string MWS_KLASSE_DECKEUNTENUNBEHEIZT {
            get {
                return ResourceManager.GetString("MWS_KLASSE_DECKEUNTENUNBEHEIZT", resourceCulture);
            }
        }

        public static string MWS_KLASSE_TRENNDECKE {
            get {
                return ResourceManager.GetString("MWS_KLASSE_TRENNDECKE", resourceCulture);
            }
        }

        public static string MWS_KLASSE_TRENNWAND {
            get {
                return ResourceManager.GetString("MWS_KLASSE_TRENNWAND", resourceCulture);
            }
        }

        public static string MWS_KLASSE_WANDAUSSEN {
            get {
                return ResourceManager.GetString("MWS_KLASSE_WANDAUSSEN", resourceCulture);
            }
        }

        public static string MWS_KLASSE_WANDNIEDRIGBEHEIZT {
            get {
                return ResourceManager.GetString("MWS_KLASSE_WANDNIEDRIGBEHEIZT", resourceCulture);
            }
        }

        public static string MWS_LESEZEILE {
            get {
                return ResourceManager.GetString("MWS_LESEZEILE", resourceCulture);
            }
        }

        public static string MWS_LESEZEILE_FRSI {
            get {
                return ResourceManager.GetString("MWS_LESEZEILE_FRSI", resourceCulture);
            }
        }

        public static string MWS_LESEZEILE_NIEDRIG {
            get {
                return ResourceManager.GetString("MWS_LESEZEILE_NIEDRIG", resourceCulture);
            }
        }

        public static string MWS_MELDUNG_FRSI {
            get {
                return ResourceManager.GetString("MWS_MELDUNG_FRSI", resourceCulture);
            }
        }

        public static string MWS_MELDUNG_R {
            get {
                return ResourceManager.GetString("MWS_MELDUNG_R", resourceCulture);
            }
        }

        public static string MWS_MELDUNG_UF {
            get {
                return ResourceManager.GetString("MWS_MELDUNG_UF", resourceCulture);
            }
        }

        public static string MWS_NA_ART {
            get {
                return ResourceManager.GetString("MWS_NA_ART", resourceCulture);
            }
        }

        public static string MWS_NA_INNEN {
            get {
                return ResourceManager.GetString("MWS_NA_INNEN", resourceCulture);
            }
        }

        public static string MWS_REGEL_GEFACH {
            get {
                return ResourceManager.GetString("MWS_REGEL_GEFACH", resourceCulture);
            }
        }

        public static string MWS_REGEL_GESAMTBAUTEIL {
            get {
                return ResourceManager.GetString("MWS_REGEL_GESAMTBAUTEIL", resourceCulture);
            }
        }

        public static string MWS_REGEL_LEICHTBAU {
            get {
                return ResourceManager.GetString("MWS_REGEL_LEICHTBAU", resourceCulture);
            }
        }

        public static string MWS_REGEL_MASSE {
            get {
                return ResourceManager.GetString("MWS_REGEL_MASSE", resourceCulture);
            }
        }

        public static string MWS_REGEL_NIEDRIGBEHEIZT {
            get {
                return ResourceManager.GetString("MWS_REGEL_NIEDRIGBEHEIZT", resourceCulture);
            }
        }

        public static string MWS_REGEL_OBERFLAECHENTEMPERATUR {
            get {
                return ResourceManager.GetString("MWS_REGEL_OBERFLAECHENTEMPERATUR", resourceCulture);
            }
        }

        public static string MWS_REGEL_RAHMEN {
            get {
                return ResourceManager.GetString("MWS_REGEL_RAHMEN", resourceCulture);
            }
        }

        public static string MWS_REGEL_TABELLE3 {
            get {
                return ResourceManager.GetString("MWS_REGEL_TABELLE3", resourceCulture);
            }
        }

        public static string MWS_REGEL_TEMPERATURFAKTOR {
            get {
                return ResourceManager.GetString("MWS_REGEL_TEMPERATURFAKTOR", resourceCulture);
            }
        }

        public static string MWS_STAND_ERFUELLT {
            get {
                return ResourceManager.GetString("MWS_STAND_ERFUELLT", resourceCulture);
            }
        }

        public static string MWS_STAND_NICHTANWENDBAR {
            get {
                return ResourceManager.GetString("MWS_STAND_NICHTANWENDBAR", resourceCulture);
            }
        }

        public static string MWS_STAND_NICHTBESTIMMBAR {
            get {
                return ResourceManager.GetString("MWS_STAND_NICHTBESTIMMBAR", resourceCulture);
            }
        }

        public static string MWS_STAND_NICHTERFUELLT {
            get {
                return ResourceManager.GetString("MWS_STAND_NICHTERFUELLT", resourceCulture);
            }
        }

        public static string MWS_URTEIL_ALTERNATIVE {
            get {
                return ResourceManager.GetString("MWS_URTEIL_ALTERNATIVE", resourceCulture);
            }
        }

        public static string MWS_URTEIL_ERFUELLT {
            get {
                return ResourceManager.GetString("MWS_URTEIL_ERFUELLT", resourceCulture);
            }
        }

        public static string MWS_URTEIL_NICHT_BESTIMMBAR {
            get {
                return ResourceManager.GetString("MWS_URTEIL_NICHT_BESTIMMBAR", resourceCulture);
            }
        }

        public static string MWS_URTEIL_NICHT_ERFUELLT {
            get {
                return ResourceManager.GetString("MWS_URTEIL_NICHT_ERFUELLT", resourceCulture);
            }
        }

        public static string MWS_WERT {
            get {
                return ResourceManager.GetString("MWS_WERT", resourceCulture);
            }
        }

        public static string NACHT_ERG_SPALTE_VERGLEICH {
            get {
                return ResourceManager.GetString("NACHT_ERG_SPALTE_VERGLEICH", resourceCulture);
            }
        }

        public static string NACHT_ERG_VERGLEICH_HINWEIS {
            get {
                return ResourceManager.GetString("NACHT_ERG_VERGLEICH_HINWEIS", resourceCulture);
            }
        }

        public static string NACHT_HINWEIS_VERGLEICH_FEHLER {
            get {
                return ResourceManager.GetString("NACHT_HINWEIS_VERGLEICH_FEHLER", resourceCulture);
            }
        }

        public static string NAMD_LBL_BESCHREIBUNG {
            get {
                return ResourceManager.GetString("NAMD_LBL_BESCHREIBUNG", resourceCulture);
            }
        }

        public static string NAMD_LBL_BEZEICHNER {
            get {
                return ResourceManager.GetString("NAMD_LBL_BEZEICHNER", resourceCulture);
            }
        }

        public static string NAMD_MSG_BEZEICHNUNG {
            get {
                return ResourceManager.GetString("NAMD_MSG_BEZEICHNUNG", resourceCulture);
            }
        }

        public static string NAMD_MSG_LEER {
            get {
                return ResourceManager.GetString("NAMD_MSG_LEER", resourceCulture);
            }
        }

        public static string NAMD_TITEL_BEZEICHNER {
            get {
                return ResourceManager.GetString("NAMD_TITEL_BEZEICHNER", resourceCulture);
            }
        }
        
        public static string Name1 {
            get {
                return ResourceManager.GetString("Name1", resourceCulture);
            }
        }
        
        public static string ND_FRAGE_LOESCHEN {
            get {
                return ResourceManager.GetString("ND_FRAGE_LOESCHEN", resourceCulture);
            }
        }
        
        public static string ND_FRAGE_WIEDERHERSTELLEN {
            get {
                return ResourceManager.GetString("ND_FRAGE_WIEDERHERSTELLEN", resourceCulture);
            }
        }
        
        public static string ND_HERK_ART {
            get {
                return ResourceManager.GetString("ND_HERK_ART", resourceCulture);
            }
        }
        
        public static string ND_HERK_KEINE {
            get {
                return ResourceManager.GetString("ND_HERK_KEINE", resourceCulture);
            }
        }
        
        public static string ND_HERK_TECHNIK {
            get {
                return ResourceManager.GetString("ND_HERK_TECHNIK", resourceCulture);
            }
        }
        
        public static string ND_HERLEITUNG {
            get {
                return ResourceManager.GetString("ND_HERLEITUNG", resourceCulture);
            }
        }
        
        public static string ND_HERLEITUNG_STANDARD {
            get {
                return ResourceManager.GetString("ND_HERLEITUNG_STANDARD", resourceCulture);
            }
        }
        
        public static string ND_KENNZEICHEN_STANDARD {
            get {
                return ResourceManager.GetString("ND_KENNZEICHEN_STANDARD", resourceCulture);
            }
        }
        
        public static string ND_KONTEXT {
            get {
                return ResourceManager.GetString("ND_KONTEXT", resourceCulture);
            }
        }
        
        public static string ND_LEER_HINWEIS {
            get {
                return ResourceManager.GetString("ND_LEER_HINWEIS", resourceCulture);
            }
        }
        
        public static string ND_LEER_LISTE {
            get {
                return ResourceManager.GetString("ND_LEER_LISTE", resourceCulture);
            }
        }
        
        public static string ND_LOESCHEN {
            get {
                return ResourceManager.GetString("ND_LOESCHEN", resourceCulture);
            }
        }
        
        public static string ND_MELD_ART_LEER {
            get {
                return ResourceManager.GetString("ND_MELD_ART_LEER", resourceCulture);
            }
        }
        
        public static string ND_MELD_DOPPELT {
            get {
                return ResourceManager.GetString("ND_MELD_DOPPELT", resourceCulture);
            }
        }
        
        public static string ND_MELD_KEINE_TABELLE {
            get {
                return ResourceManager.GetString("ND_MELD_KEINE_TABELLE", resourceCulture);
            }
        }
        
        public static string ND_MELD_NICHT_GESPEICHERT {
            get {
                return ResourceManager.GetString("ND_MELD_NICHT_GESPEICHERT", resourceCulture);
            }
        }
        
        public static string ND_MELD_READONLY {
            get {
                return ResourceManager.GetString("ND_MELD_READONLY", resourceCulture);
            }
        }
        
        public static string ND_MENUE {
            get {
                return ResourceManager.GetString("ND_MENUE", resourceCulture);
            }
        }
        
        public static string ND_NEU {
            get {
                return ResourceManager.GetString("ND_NEU", resourceCulture);
            }
        }
        
        public static string ND_QUELLE_EIGEN {
            get {
                return ResourceManager.GetString("ND_QUELLE_EIGEN", resourceCulture);
            }
        }
        
        public static string ND_SAETZE_HINWEIS {
            get {
                return ResourceManager.GetString("ND_SAETZE_HINWEIS", resourceCulture);
            }
        }
        
        public static string ND_SAETZE_VORBELEGEN_BTN {
            get {
                return ResourceManager.GetString("ND_SAETZE_VORBELEGEN_BTN", resourceCulture);
            }
        }
        
        public static string ND_SAETZE_VORBELEGEN_FRAGE {
            get {
                return ResourceManager.GetString("ND_SAETZE_VORBELEGEN_FRAGE", resourceCulture);
            }
        }
        
        public static string ND_SAETZE_VORBELEGEN_KEINE {
            get {
                return ResourceManager.GetString("ND_SAETZE_VORBELEGEN_KEINE", resourceCulture);
            }
        }
        
        public static string ND_SAETZE_VORBELEGEN_STATUS {
            get {
                return ResourceManager.GetString("ND_SAETZE_VORBELEGEN_STATUS", resourceCulture);
            }
        }
        
        public static string ND_SATZART_INSTANDSETZUNG {
            get {
                return ResourceManager.GetString("ND_SATZART_INSTANDSETZUNG", resourceCulture);
            }
        }
        
        public static string ND_SATZART_WARTUNG {
            get {
                return ResourceManager.GetString("ND_SATZART_WARTUNG", resourceCulture);
            }
        }
        
        public static string ND_SATZ_HERKUNFT {
            get {
                return ResourceManager.GetString("ND_SATZ_HERKUNFT", resourceCulture);
            }
        }
        
        public static string ND_SATZ_HERLEITUNG {
            get {
                return ResourceManager.GetString("ND_SATZ_HERLEITUNG", resourceCulture);
            }
        }
        
        public static string ND_SP_AFA {
            get {
                return ResourceManager.GetString("ND_SP_AFA", resourceCulture);
            }
        }
        
        public static string ND_SP_AKTIONEN {
            get {
                return ResourceManager.GetString("ND_SP_AKTIONEN", resourceCulture);
            }
        }
        
        public static string ND_SP_INSTANDSETZUNG {
            get {
                return ResourceManager.GetString("ND_SP_INSTANDSETZUNG", resourceCulture);
            }
        }
        
        public static string ND_SP_NUTZUNGSDAUER {
            get {
                return ResourceManager.GetString("ND_SP_NUTZUNGSDAUER", resourceCulture);
            }
        }
        
        public static string ND_SP_POSITIONSART {
            get {
                return ResourceManager.GetString("ND_SP_POSITIONSART", resourceCulture);
            }
        }
        
        public static string ND_SP_QUELLE {
            get {
                return ResourceManager.GetString("ND_SP_QUELLE", resourceCulture);
            }
        }
        
        public static string ND_SP_TECHNIK {
            get {
                return ResourceManager.GetString("ND_SP_TECHNIK", resourceCulture);
            }
        }
        
        public static string ND_SP_WARTUNG {
            get {
                return ResourceManager.GetString("ND_SP_WARTUNG", resourceCulture);
            }
        }
        
        public static string ND_STATUS_WIEDERHERGESTELLT {
            get {
                return ResourceManager.GetString("ND_STATUS_WIEDERHERGESTELLT", resourceCulture);
            }
        }
        
        public static string ND_SUCHE {
            get {
                return ResourceManager.GetString("ND_SUCHE", resourceCulture);
            }
        }
        
        public static string ND_SUCHE_PLATZHALTER {
            get {
                return ResourceManager.GetString("ND_SUCHE_PLATZHALTER", resourceCulture);
            }
        }
        
        public static string ND_TAFEL_BARWERT {
            get {
                return ResourceManager.GetString("ND_TAFEL_BARWERT", resourceCulture);
            }
        }
        
        public static string ND_TAFEL_DAUER {
            get {
                return ResourceManager.GetString("ND_TAFEL_DAUER", resourceCulture);
            }
        }
        
        public static string ND_TAFEL_ERSATZ_AUS {
            get {
                return ResourceManager.GetString("ND_TAFEL_ERSATZ_AUS", resourceCulture);
            }
        }
        
        public static string ND_TAFEL_GLEICH_T {
            get {
                return ResourceManager.GetString("ND_TAFEL_GLEICH_T", resourceCulture);
            }
        }
        
        public static string ND_TAFEL_HINWEIS_OHNE {
            get {
                return ResourceManager.GetString("ND_TAFEL_HINWEIS_OHNE", resourceCulture);
            }
        }
        
        public static string ND_TAFEL_HINWEIS_SCHLUSS {
            get {
                return ResourceManager.GetString("ND_TAFEL_HINWEIS_SCHLUSS", resourceCulture);
            }
        }
        
        public static string ND_TAFEL_HINWEIS_T {
            get {
                return ResourceManager.GetString("ND_TAFEL_HINWEIS_T", resourceCulture);
            }
        }
        
        public static string ND_TAFEL_JAHR {
            get {
                return ResourceManager.GetString("ND_TAFEL_JAHR", resourceCulture);
            }
        }
        
        public static string ND_TAFEL_LEER {
            get {
                return ResourceManager.GetString("ND_TAFEL_LEER", resourceCulture);
            }
        }
        
        public static string ND_TAFEL_OHNE_EINTRAG {
            get {
                return ResourceManager.GetString("ND_TAFEL_OHNE_EINTRAG", resourceCulture);
            }
        }
        
        public static string ND_TAFEL_RESTWERT_AUS {
            get {
                return ResourceManager.GetString("ND_TAFEL_RESTWERT_AUS", resourceCulture);
            }
        }
        
        public static string ND_TAFEL_SP_BETRAG {
            get {
                return ResourceManager.GetString("ND_TAFEL_SP_BETRAG", resourceCulture);
            }
        }
        
        public static string ND_TAFEL_SP_DAUER {
            get {
                return ResourceManager.GetString("ND_TAFEL_SP_DAUER", resourceCulture);
            }
        }
        
        public static string ND_TAFEL_SP_ERSATZ {
            get {
                return ResourceManager.GetString("ND_TAFEL_SP_ERSATZ", resourceCulture);
            }
        }
        
        public static string ND_TAFEL_SP_HERKUNFT {
            get {
                return ResourceManager.GetString("ND_TAFEL_SP_HERKUNFT", resourceCulture);
            }
        }
        
        public static string ND_TAFEL_SP_POSITION {
            get {
                return ResourceManager.GetString("ND_TAFEL_SP_POSITION", resourceCulture);
            }
        }
        
        public static string ND_TAFEL_SP_RESTWERT {
            get {
                return ResourceManager.GetString("ND_TAFEL_SP_RESTWERT", resourceCulture);
            }
        }
        
        public static string ND_TAFEL_STRICH {
            get {
                return ResourceManager.GetString("ND_TAFEL_STRICH", resourceCulture);
            }
        }
        
        public static string ND_TAFEL_TITEL {
            get {
                return ResourceManager.GetString("ND_TAFEL_TITEL", resourceCulture);
            }
        }
        
        public static string ND_TAFEL_VON {
            get {
                return ResourceManager.GetString("ND_TAFEL_VON", resourceCulture);
            }
        }
        
        public static string ND_TAFEL_VORGABE {
            get {
                return ResourceManager.GetString("ND_TAFEL_VORGABE", resourceCulture);
            }
        }
        
        public static string ND_TAFEL_WIE_T {
            get {
                return ResourceManager.GetString("ND_TAFEL_WIE_T", resourceCulture);
            }
        }
    }
}
