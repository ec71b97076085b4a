namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {
        
        public static string KABG_HINWEIS_NAME_MEHRDEUTIG {
            get {
                return ResourceManager.GetString("KABG_HINWEIS_NAME_MEHRDEUTIG", resourceCulture);
            }
        }
        
        public static string KABG_KATALOG_BAUSTOFF {
            get {
                return ResourceManager.GetString("KABG_KATALOG_BAUSTOFF", resourceCulture);
            }
        }
        
        public static string KABG_KATALOG_BAUTEILAUFBAU {
            get {
                return ResourceManager.GetString("KABG_KATALOG_BAUTEILAUFBAU", resourceCulture);
            }
        }
        
        public static string KABG_KATALOG_BHKW {
            get {
                return ResourceManager.GetString("KABG_KATALOG_BHKW", resourceCulture);
            }
        }
        
        public static string KABG_KATALOG_BRENNSTOFF {
            get {
                return ResourceManager.GetString("KABG_KATALOG_BRENNSTOFF", resourceCulture);
            }
        }
        
        public static string KABG_KATALOG_BW {
            get {
                return ResourceManager.GetString("KABG_KATALOG_BW", resourceCulture);
            }
        }
        
        public static string KABG_KATALOG_BWT {
            get {
                return ResourceManager.GetString("KABG_KATALOG_BWT", resourceCulture);
            }
        }
        
        public static string KABG_KATALOG_GEBAEUDE {
            get {
                return ResourceManager.GetString("KABG_KATALOG_GEBAEUDE", resourceCulture);
            }
        }
        
        public static string KABG_KATALOG_KAELTEMASCHINE {
            get {
                return ResourceManager.GetString("KABG_KATALOG_KAELTEMASCHINE", resourceCulture);
            }
        }
        
        public static string KABG_KATALOG_KAELTEMITTEL {
            get {
                return ResourceManager.GetString("KABG_KATALOG_KAELTEMITTEL", resourceCulture);
            }
        }
        
        public static string KABG_KATALOG_KB {
            get {
                return ResourceManager.GetString("KABG_KATALOG_KB", resourceCulture);
            }
        }
        
        public static string KABG_KATALOG_KBT {
            get {
                return ResourceManager.GetString("KABG_KATALOG_KBT", resourceCulture);
            }
        }
        
        public static string KABG_KATALOG_KESSEL {
            get {
                return ResourceManager.GetString("KABG_KATALOG_KESSEL", resourceCulture);
            }
        }
        
        public static string KABG_KATALOG_KONDITIONIERUNGSVORLAGE {
            get {
                return ResourceManager.GetString("KABG_KATALOG_KONDITIONIERUNGSVORLAGE", resourceCulture);
            }
        }
        
        public static string KABG_KATALOG_PUFFER {
            get {
                return ResourceManager.GetString("KABG_KATALOG_PUFFER", resourceCulture);
            }
        }
        
        public static string KABG_KATALOG_PUFFERVORGABE {
            get {
                return ResourceManager.GetString("KABG_KATALOG_PUFFERVORGABE", resourceCulture);
            }
        }
        
        public static string KABG_KATALOG_PV {
            get {
                return ResourceManager.GetString("KABG_KATALOG_PV", resourceCulture);
            }
        }
        
        public static string KABG_KATALOG_PVGANGLINIE {
            get {
                return ResourceManager.GetString("KABG_KATALOG_PVGANGLINIE", resourceCulture);
            }
        }
        
        public static string KABG_KATALOG_PW {
            get {
                return ResourceManager.GetString("KABG_KATALOG_PW", resourceCulture);
            }
        }
        
        public static string KABG_KATALOG_PWT {
            get {
                return ResourceManager.GetString("KABG_KATALOG_PWT", resourceCulture);
            }
        }
        
        public static string KABG_KATALOG_RUECKKUEHLWERK {
            get {
                return ResourceManager.GetString("KABG_KATALOG_RUECKKUEHLWERK", resourceCulture);
            }
        }
        
        public static string KABG_KATALOG_SOLARGANGLINIE {
            get {
                return ResourceManager.GetString("KABG_KATALOG_SOLARGANGLINIE", resourceCulture);
            }
        }
        
        public static string KABG_KATALOG_SOLARKOLLEKTOR {
            get {
                return ResourceManager.GetString("KABG_KATALOG_SOLARKOLLEKTOR", resourceCulture);
            }
        }
        
        public static string KABG_KATALOG_STROMGANGLINIE {
            get {
                return ResourceManager.GetString("KABG_KATALOG_STROMGANGLINIE", resourceCulture);
            }
        }
        
        public static string KABG_KATALOG_STROMSPEICHER {
            get {
                return ResourceManager.GetString("KABG_KATALOG_STROMSPEICHER", resourceCulture);
            }
        }
        
        public static string KABG_KATALOG_STROMVERBRAUCHER {
            get {
                return ResourceManager.GetString("KABG_KATALOG_STROMVERBRAUCHER", resourceCulture);
            }
        }
        
        public static string KABG_KATALOG_STROMVERBRAUCHERTYP {
            get {
                return ResourceManager.GetString("KABG_KATALOG_STROMVERBRAUCHERTYP", resourceCulture);
            }
        }
        
        public static string KABG_KATALOG_TAGESVERTEILUNG {
            get {
                return ResourceManager.GetString("KABG_KATALOG_TAGESVERTEILUNG", resourceCulture);
            }
        }
        
        public static string KABG_KATALOG_WAERMEBEDARF {
            get {
                return ResourceManager.GetString("KABG_KATALOG_WAERMEBEDARF", resourceCulture);
            }
        }
        
        public static string KABG_KATALOG_WECHSELRICHTER {
            get {
                return ResourceManager.GetString("KABG_KATALOG_WECHSELRICHTER", resourceCulture);
            }
        }
        
        public static string KABG_KATALOG_WP {
            get {
                return ResourceManager.GetString("KABG_KATALOG_WP", resourceCulture);
            }
        }
        
        public static string KABG_KEINE_AENDERUNG {
            get {
                return ResourceManager.GetString("KABG_KEINE_AENDERUNG", resourceCulture);
            }
        }
        
        public static string KABG_KEIN_PAKET {
            get {
                return ResourceManager.GetString("KABG_KEIN_PAKET", resourceCulture);
            }
        }
        
        public static string KABG_KEIN_PAKET_KURZ {
            get {
                return ResourceManager.GetString("KABG_KEIN_PAKET_KURZ", resourceCulture);
            }
        }
        
        public static string KABG_LEER {
            get {
                return ResourceManager.GetString("KABG_LEER", resourceCulture);
            }
        }
        
        public static string KABG_MENUE {
            get {
                return ResourceManager.GetString("KABG_MENUE", resourceCulture);
            }
        }
        
        public static string KABG_NICHT_BEREIT {
            get {
                return ResourceManager.GetString("KABG_NICHT_BEREIT", resourceCulture);
            }
        }
        
        public static string KABG_NIE {
            get {
                return ResourceManager.GetString("KABG_NIE", resourceCulture);
            }
        }
        
        public static string KABG_NUR_GEPRUEFT {
            get {
                return ResourceManager.GetString("KABG_NUR_GEPRUEFT", resourceCulture);
            }
        }
        
        public static string KABG_OK {
            get {
                return ResourceManager.GetString("KABG_OK", resourceCulture);
            }
        }
        
        public static string KABG_PAKETORT {
            get {
                return ResourceManager.GetString("KABG_PAKETORT", resourceCulture);
            }
        }
        
        public static string KABG_PAKET_FEHLER {
            get {
                return ResourceManager.GetString("KABG_PAKET_FEHLER", resourceCulture);
            }
        }
        
        public static string KABG_PROTOKOLL {
            get {
                return ResourceManager.GetString("KABG_PROTOKOLL", resourceCulture);
            }
        }
        
        public static string KABG_REITER_GERAETE {
            get {
                return ResourceManager.GetString("KABG_REITER_GERAETE", resourceCulture);
            }
        }
        
        public static string KABG_SATZ_NICHT_IM_PAKET {
            get {
                return ResourceManager.GetString("KABG_SATZ_NICHT_IM_PAKET", resourceCulture);
            }
        }
        
        public static string KABG_SICHERUNG {
            get {
                return ResourceManager.GetString("KABG_SICHERUNG", resourceCulture);
            }
        }
        
        public static string KABG_SICHERUNG_FEHLER {
            get {
                return ResourceManager.GetString("KABG_SICHERUNG_FEHLER", resourceCulture);
            }
        }
        
        public static string KABG_SPALTE_AKTION {
            get {
                return ResourceManager.GetString("KABG_SPALTE_AKTION", resourceCulture);
            }
        }
        
        public static string KABG_SPALTE_HANDLUNG {
            get {
                return ResourceManager.GetString("KABG_SPALTE_HANDLUNG", resourceCulture);
            }
        }
        
        public static string KABG_SPALTE_HINWEIS {
            get {
                return ResourceManager.GetString("KABG_SPALTE_HINWEIS", resourceCulture);
            }
        }
        
        public static string KABG_SPALTE_KATALOG {
            get {
                return ResourceManager.GetString("KABG_SPALTE_KATALOG", resourceCulture);
            }
        }
        
        public static string KABG_SPALTE_SATZ {
            get {
                return ResourceManager.GetString("KABG_SPALTE_SATZ", resourceCulture);
            }
        }
        
        public static string KABG_START_BEHALTEN {
            get {
                return ResourceManager.GetString("KABG_START_BEHALTEN", resourceCulture);
            }
        }
        
        public static string KABG_START_TEXT {
            get {
                return ResourceManager.GetString("KABG_START_TEXT", resourceCulture);
            }
        }
        
        public static string KABG_START_TITEL {
            get {
                return ResourceManager.GetString("KABG_START_TITEL", resourceCulture);
            }
        }
        
        public static string KABG_TITEL {
            get {
                return ResourceManager.GetString("KABG_TITEL", resourceCulture);
            }
        }
        
        public static string KABG_WIEDERHERGESTELLT {
            get {
                return ResourceManager.GetString("KABG_WIEDERHERGESTELLT", resourceCulture);
            }
        }
        
        public static string KAELTEBEDARF_PRUEF_DECKUNG_UNBEKANNT {
            get {
                return ResourceManager.GetString("KAELTEBEDARF_PRUEF_DECKUNG_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string KAELTEBEDARF_PRUEF_EER1 {
            get {
                return ResourceManager.GetString("KAELTEBEDARF_PRUEF_EER1", resourceCulture);
            }
        }
        
        public static string KAELTEBEDARF_PRUEF_EER2 {
            get {
                return ResourceManager.GetString("KAELTEBEDARF_PRUEF_EER2", resourceCulture);
            }
        }
        
        public static string KAELTEBEDARF_PRUEF_EERWEG_FEHLT {
            get {
                return ResourceManager.GetString("KAELTEBEDARF_PRUEF_EERWEG_FEHLT", resourceCulture);
            }
        }
        
        public static string KAELTEBEDARF_PRUEF_KEINE_ZEILE {
            get {
                return ResourceManager.GetString("KAELTEBEDARF_PRUEF_KEINE_ZEILE", resourceCulture);
            }
        }
        
        public static string KAELTEBEDARF_PRUEF_TAUSSEN1 {
            get {
                return ResourceManager.GetString("KAELTEBEDARF_PRUEF_TAUSSEN1", resourceCulture);
            }
        }
        
        public static string KAELTEBEDARF_PRUEF_TAUSSEN2 {
            get {
                return ResourceManager.GetString("KAELTEBEDARF_PRUEF_TAUSSEN2", resourceCulture);
            }
        }
        
        public static string KAELTEBEDARF_PRUEF_TAUSSEN_GLEICH {
            get {
                return ResourceManager.GetString("KAELTEBEDARF_PRUEF_TAUSSEN_GLEICH", resourceCulture);
            }
        }
        
        public static string KAELTEBEDARF_SPEICHERBINDUNG_UNZULAESSIG {
            get {
                return ResourceManager.GetString("KAELTEBEDARF_SPEICHERBINDUNG_UNZULAESSIG", resourceCulture);
            }
        }
        
        public static string KAELTEFOLGE_FEHLER_DOPPELT {
            get {
                return ResourceManager.GetString("KAELTEFOLGE_FEHLER_DOPPELT", resourceCulture);
            }
        }
        
        public static string KAELTEFOLGE_FEHLER_KEIN_KAELTEERZEUGER {
            get {
                return ResourceManager.GetString("KAELTEFOLGE_FEHLER_KEIN_KAELTEERZEUGER", resourceCulture);
            }
        }
        
        public static string KAELTEFOLGE_FEHLER_KEIN_PROJEKT {
            get {
                return ResourceManager.GetString("KAELTEFOLGE_FEHLER_KEIN_PROJEKT", resourceCulture);
            }
        }
        
        public static string KAELTEFOLGE_FEHLER_RAND {
            get {
                return ResourceManager.GetString("KAELTEFOLGE_FEHLER_RAND", resourceCulture);
            }
        }
        
        public static string KAELTEFOLGE_FEHLER_SCHEMA {
            get {
                return ResourceManager.GetString("KAELTEFOLGE_FEHLER_SCHEMA", resourceCulture);
            }
        }
        
        public static string KAELTEFOLGE_FEHLER_SCHREIBEN {
            get {
                return ResourceManager.GetString("KAELTEFOLGE_FEHLER_SCHREIBEN", resourceCulture);
            }
        }
        
        public static string KAELTEFOLGE_FEHLER_UNVOLLSTAENDIG {
            get {
                return ResourceManager.GetString("KAELTEFOLGE_FEHLER_UNVOLLSTAENDIG", resourceCulture);
            }
        }
        
        public static string KAELTEFOLGE_HINWEIS_GEPFLEGT {
            get {
                return ResourceManager.GetString("KAELTEFOLGE_HINWEIS_GEPFLEGT", resourceCulture);
            }
        }
        
        public static string KAELTEFOLGE_HINWEIS_VORGABE {
            get {
                return ResourceManager.GetString("KAELTEFOLGE_HINWEIS_VORGABE", resourceCulture);
            }
        }
        
        public static string KAELTE_ART_GRUPPE {
            get {
                return ResourceManager.GetString("KAELTE_ART_GRUPPE", resourceCulture);
            }
        }
        
        public static string KAELTE_ART_HINWEIS {
            get {
                return ResourceManager.GetString("KAELTE_ART_HINWEIS", resourceCulture);
            }
        }
        
        public static string KAELTE_ART_LABEL {
            get {
                return ResourceManager.GetString("KAELTE_ART_LABEL", resourceCulture);
            }
        }
        
        public static string KAELTE_ART_PROZESS {
            get {
                return ResourceManager.GetString("KAELTE_ART_PROZESS", resourceCulture);
            }
        }
        
        public static string KAELTE_ART_RAUM {
            get {
                return ResourceManager.GetString("KAELTE_ART_RAUM", resourceCulture);
            }
        }
        
        public static string KAELTE_GRENZE_FEUCHTE {
            get {
                return ResourceManager.GetString("KAELTE_GRENZE_FEUCHTE", resourceCulture);
            }
        }
        
        public static string KAELTE_PROZESSVORLAUF {
            get {
                return ResourceManager.GetString("KAELTE_PROZESSVORLAUF", resourceCulture);
            }
        }
        
        public static string KAELTE_PROZESSVORLAUF_GEKLEMMT {
            get {
                return ResourceManager.GetString("KAELTE_PROZESSVORLAUF_GEKLEMMT", resourceCulture);
            }
        }
        
        public static string KAELTE_PROZESSVORLAUF_SPEICHER {
            get {
                return ResourceManager.GetString("KAELTE_PROZESSVORLAUF_SPEICHER", resourceCulture);
            }
        }
        
        public static string KAELTE_SOLE_UNGEDECKT {
            get {
                return ResourceManager.GetString("KAELTE_SOLE_UNGEDECKT", resourceCulture);
            }
        }
        
        public static string KAELTE_SPEICHERBINDUNG_ALLGEMEIN {
            get {
                return ResourceManager.GetString("KAELTE_SPEICHERBINDUNG_ALLGEMEIN", resourceCulture);
            }
        }
        
        public static string KAELTE_SPEICHERBINDUNG_EINTRAG {
            get {
                return ResourceManager.GetString("KAELTE_SPEICHERBINDUNG_EINTRAG", resourceCulture);
            }
        }
        
        public static string KAELTE_SPEICHERBINDUNG_HINWEIS {
            get {
                return ResourceManager.GetString("KAELTE_SPEICHERBINDUNG_HINWEIS", resourceCulture);
            }
        }
        
        public static string KAELTE_SPEICHERBINDUNG_KEINER {
            get {
                return ResourceManager.GetString("KAELTE_SPEICHERBINDUNG_KEINER", resourceCulture);
            }
        }
        
        public static string KAELTE_SPEICHERBINDUNG_LABEL {
            get {
                return ResourceManager.GetString("KAELTE_SPEICHERBINDUNG_LABEL", resourceCulture);
            }
        }
        
        public static string KAELTE_SPEICHER_SOLE_NICHT_FREI {
            get {
                return ResourceManager.GetString("KAELTE_SPEICHER_SOLE_NICHT_FREI", resourceCulture);
            }
        }
        
        public static string KANAL_BRAUCHWASSER_ANZEIGE {
            get {
                return ResourceManager.GetString("KANAL_BRAUCHWASSER_ANZEIGE", resourceCulture);
            }
        }
        
        public static string KANAL_HEIZUNG_ANZEIGE {
            get {
                return ResourceManager.GetString("KANAL_HEIZUNG_ANZEIGE", resourceCulture);
            }
        }
        
        public static string KANAL_KUEHLUNG_ANZEIGE {
            get {
                return ResourceManager.GetString("KANAL_KUEHLUNG_ANZEIGE", resourceCulture);
            }
        }
        
        public static string KANAL_LABEL {
            get {
                return ResourceManager.GetString("KANAL_LABEL", resourceCulture);
            }
        }
        
        public static string KANAL_PROZESS_ANZEIGE {
            get {
                return ResourceManager.GetString("KANAL_PROZESS_ANZEIGE", resourceCulture);
            }
        }
        
        public static string KATAB_BTN_ERNEUERN {
            get {
                return ResourceManager.GetString("KATAB_BTN_ERNEUERN", resourceCulture);
            }
        }
        
        public static string KATAB_FELD_ABMESSUNGEN {
            get {
                return ResourceManager.GetString("KATAB_FELD_ABMESSUNGEN", resourceCulture);
            }
        }
        
        public static string KATAB_FELD_BESCHREIBUNG {
            get {
                return ResourceManager.GetString("KATAB_FELD_BESCHREIBUNG", resourceCulture);
            }
        }
        
        public static string KATAB_FELD_GANGLINIE {
            get {
                return ResourceManager.GetString("KATAB_FELD_GANGLINIE", resourceCulture);
            }
        }
        
        public static string KATAB_FELD_GEWICHT {
            get {
                return ResourceManager.GetString("KATAB_FELD_GEWICHT", resourceCulture);
            }
        }
        
        public static string KATAB_FELD_KENNLINIE_HEIZEN {
            get {
                return ResourceManager.GetString("KATAB_FELD_KENNLINIE_HEIZEN", resourceCulture);
            }
        }
        
        public static string KATAB_FELD_KENNLINIE_KUEHLEN {
            get {
                return ResourceManager.GetString("KATAB_FELD_KENNLINIE_KUEHLEN", resourceCulture);
            }
        }
        
        public static string KATAB_FELD_LADEPROFIL {
            get {
                return ResourceManager.GetString("KATAB_FELD_LADEPROFIL", resourceCulture);
            }
        }
        
        public static string KATAB_FELD_MAXPTHERM {
            get {
                return ResourceManager.GetString("KATAB_FELD_MAXPTHERM", resourceCulture);
            }
        }
        
        public static string KATAB_FELD_MONATSWERTE {
            get {
                return ResourceManager.GetString("KATAB_FELD_MONATSWERTE", resourceCulture);
            }
        }
        
        public static string KATAB_FELD_RUECKLAUF {
            get {
                return ResourceManager.GetString("KATAB_FELD_RUECKLAUF", resourceCulture);
            }
        }
        
        public static string KATAB_FELD_SORPTION_STUETZSTELLEN {
            get {
                return ResourceManager.GetString("KATAB_FELD_SORPTION_STUETZSTELLEN", resourceCulture);
            }
        }
        
        public static string KATAB_FELD_TYP {
            get {
                return ResourceManager.GetString("KATAB_FELD_TYP", resourceCulture);
            }
        }
        
        public static string KATAB_FELD_VORLAUF {
            get {
                return ResourceManager.GetString("KATAB_FELD_VORLAUF", resourceCulture);
            }
        }
        
        public static string KATAB_FELD_ZEITRASTER {
            get {
                return ResourceManager.GetString("KATAB_FELD_ZEITRASTER", resourceCulture);
            }
        }
        
        public static string KATAB_FRAGE_ERNEUERN {
            get {
                return ResourceManager.GetString("KATAB_FRAGE_ERNEUERN", resourceCulture);
            }
        }
        
        public static string KATAB_GRP_INHALT {
            get {
                return ResourceManager.GetString("KATAB_GRP_INHALT", resourceCulture);
            }
        }
        
        public static string KATAB_GRP_MONATSWERTE {
            get {
                return ResourceManager.GetString("KATAB_GRP_MONATSWERTE", resourceCulture);
            }
        }
        
        public static string KATAB_HINWEIS {
            get {
                return ResourceManager.GetString("KATAB_HINWEIS", resourceCulture);
            }
        }
        
        public static string KATAB_HINW_ERNEUERN {
            get {
                return ResourceManager.GetString("KATAB_HINW_ERNEUERN", resourceCulture);
            }
        }
        
        public static string KATAB_HINW_ERNEUERN_GERAET {
            get {
                return ResourceManager.GetString("KATAB_HINW_ERNEUERN_GERAET", resourceCulture);
            }
        }
        
        public static string KATAB_HINW_ERST_SPEICHERN {
            get {
                return ResourceManager.GetString("KATAB_HINW_ERST_SPEICHERN", resourceCulture);
            }
        }
        
        public static string KATAB_HINW_GETEILT {
            get {
                return ResourceManager.GetString("KATAB_HINW_GETEILT", resourceCulture);
            }
        }
        
        public static string KATAB_HINW_INHALT {
            get {
                return ResourceManager.GetString("KATAB_HINW_INHALT", resourceCulture);
            }
        }
        
        public static string KATAB_HINW_LADEMONATE {
            get {
                return ResourceManager.GetString("KATAB_HINW_LADEMONATE", resourceCulture);
            }
        }
        
        public static string KATAB_MSG_ERNEUERN_FEHLER {
            get {
                return ResourceManager.GetString("KATAB_MSG_ERNEUERN_FEHLER", resourceCulture);
            }
        }
        
        public static string KATAB_MSG_ERNEUERT {
            get {
                return ResourceManager.GetString("KATAB_MSG_ERNEUERT", resourceCulture);
            }
        }
        
        public static string KATAB_MSG_ERNEUERT_GERAET {
            get {
                return ResourceManager.GetString("KATAB_MSG_ERNEUERT_GERAET", resourceCulture);
            }
        }
        
        public static string KATAB_MSG_MONAT_FEHLT {
            get {
                return ResourceManager.GetString("KATAB_MSG_MONAT_FEHLT", resourceCulture);
            }
        }
        
        public static string KATAB_MSG_SCHREIBEN {
            get {
                return ResourceManager.GetString("KATAB_MSG_SCHREIBEN", resourceCulture);
            }
        }
        
        public static string KATAB_MSG_TYP_FEHLT {
            get {
                return ResourceManager.GetString("KATAB_MSG_TYP_FEHLT", resourceCulture);
            }
        }
        
        public static string KATALOG_TEILER {
            get {
                return ResourceManager.GetString("KATALOG_TEILER", resourceCulture);
            }
        }
        
        public static string KATALOG_TEILER_HINWEIS {
            get {
                return ResourceManager.GetString("KATALOG_TEILER_HINWEIS", resourceCulture);
            }
        }
        
        public static string KATEIN_KNOPF {
            get {
                return ResourceManager.GetString("KATEIN_KNOPF", resourceCulture);
            }
        }
        
        public static string KATEIN_LISTE {
            get {
                return ResourceManager.GetString("KATEIN_LISTE", resourceCulture);
            }
        }
        
        public static string KATRUECK_ABSAGE_FEHLER {
            get {
                return ResourceManager.GetString("KATRUECK_ABSAGE_FEHLER", resourceCulture);
            }
        }
        
        public static string KATRUECK_ABSAGE_GESPERRT {
            get {
                return ResourceManager.GetString("KATRUECK_ABSAGE_GESPERRT", resourceCulture);
            }
        }
        
        public static string KATRUECK_ABSAGE_KEINE_KOPIE {
            get {
                return ResourceManager.GetString("KATRUECK_ABSAGE_KEINE_KOPIE", resourceCulture);
            }
        }
        
        public static string KATRUECK_ABSAGE_KEIN_LADEPROFIL {
            get {
                return ResourceManager.GetString("KATRUECK_ABSAGE_KEIN_LADEPROFIL", resourceCulture);
            }
        }
        
        public static string KATRUECK_ABSAGE_NAME_BELEGT {
            get {
                return ResourceManager.GetString("KATRUECK_ABSAGE_NAME_BELEGT", resourceCulture);
            }
        }
        
        public static string KATRUECK_ABSAGE_NAME_LEER {
            get {
                return ResourceManager.GetString("KATRUECK_ABSAGE_NAME_LEER", resourceCulture);
            }
        }
        
        public static string KATRUECK_ABSAGE_URSPRUNG_FEHLT {
            get {
                return ResourceManager.GetString("KATRUECK_ABSAGE_URSPRUNG_FEHLT", resourceCulture);
            }
        }
        
        public static string KATRUECK_ABSAGE_URSPRUNG_UNBEKANNT {
            get {
                return ResourceManager.GetString("KATRUECK_ABSAGE_URSPRUNG_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string KATRUECK_ABSAGE_VERSTOSS {
            get {
                return ResourceManager.GetString("KATRUECK_ABSAGE_VERSTOSS", resourceCulture);
            }
        }
        
        public static string KATRUECK_BEMERKUNG_VORLAGE {
            get {
                return ResourceManager.GetString("KATRUECK_BEMERKUNG_VORLAGE", resourceCulture);
            }
        }
        
        public static string KATRUECK_BTN {
            get {
                return ResourceManager.GetString("KATRUECK_BTN", resourceCulture);
            }
        }
        
        public static string KATRUECK_BTN_ABBRECHEN {
            get {
                return ResourceManager.GetString("KATRUECK_BTN_ABBRECHEN", resourceCulture);
            }
        }
        
        public static string KATRUECK_BTN_HINWEIS {
            get {
                return ResourceManager.GetString("KATRUECK_BTN_HINWEIS", resourceCulture);
            }
        }
        
        public static string KATRUECK_BTN_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("KATRUECK_BTN_UEBERNEHMEN", resourceCulture);
            }
        }
        
        public static string KATRUECK_GRUND_FEHLT {
            get {
                return ResourceManager.GetString("KATRUECK_GRUND_FEHLT", resourceCulture);
            }
        }
        
        public static string KATRUECK_GRUND_GESPERRT {
            get {
                return ResourceManager.GetString("KATRUECK_GRUND_GESPERRT", resourceCulture);
            }
        }
        
        public static string KATRUECK_GRUND_KEIN_LADEPROFIL {
            get {
                return ResourceManager.GetString("KATRUECK_GRUND_KEIN_LADEPROFIL", resourceCulture);
            }
        }
        
        public static string KATRUECK_GRUND_UNBEKANNT {
            get {
                return ResourceManager.GetString("KATRUECK_GRUND_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string KATRUECK_HINWEIS_KOSTEN {
            get {
                return ResourceManager.GetString("KATRUECK_HINWEIS_KOSTEN", resourceCulture);
            }
        }
        
        public static string KATRUECK_HINWEIS_NAME_BELEGT {
            get {
                return ResourceManager.GetString("KATRUECK_HINWEIS_NAME_BELEGT", resourceCulture);
            }
        }
        
        public static string KATRUECK_HINWEIS_NAME_DOPPELT {
            get {
                return ResourceManager.GetString("KATRUECK_HINWEIS_NAME_DOPPELT", resourceCulture);
            }
        }
        
        public static string KATRUECK_HINWEIS_NAME_LEER {
            get {
                return ResourceManager.GetString("KATRUECK_HINWEIS_NAME_LEER", resourceCulture);
            }
        }
        
        public static string KATRUECK_HINWEIS_RUECKFALL {
            get {
                return ResourceManager.GetString("KATRUECK_HINWEIS_RUECKFALL", resourceCulture);
            }
        }
        
        public static string KATRUECK_LOESCHEN_VORLAGE_PROJEKT {
            get {
                return ResourceManager.GetString("KATRUECK_LOESCHEN_VORLAGE_PROJEKT", resourceCulture);
            }
        }
        
        public static string KATRUECK_MSG_UEBERNOMMEN {
            get {
                return ResourceManager.GetString("KATRUECK_MSG_UEBERNOMMEN", resourceCulture);
            }
        }
        
        public static string KATRUECK_MSG_UEBERNOMMEN_1 {
            get {
                return ResourceManager.GetString("KATRUECK_MSG_UEBERNOMMEN_1", resourceCulture);
            }
        }
        
        public static string KATRUECK_NAME_ZUSATZ {
            get {
                return ResourceManager.GetString("KATRUECK_NAME_ZUSATZ", resourceCulture);
            }
        }
        
        public static string KATRUECK_NAME_ZUSATZ_N {
            get {
                return ResourceManager.GetString("KATRUECK_NAME_ZUSATZ_N", resourceCulture);
            }
        }
        
        public static string KATRUECK_SPALTE_NAME {
            get {
                return ResourceManager.GetString("KATRUECK_SPALTE_NAME", resourceCulture);
            }
        }
        
        public static string KATRUECK_SPALTE_PROJEKTSATZ {
            get {
                return ResourceManager.GetString("KATRUECK_SPALTE_PROJEKTSATZ", resourceCulture);
            }
        }
        
        public static string KATRUECK_SPALTE_WAHL {
            get {
                return ResourceManager.GetString("KATRUECK_SPALTE_WAHL", resourceCulture);
            }
        }
        
        public static string KATRUECK_TITEL {
            get {
                return ResourceManager.GetString("KATRUECK_TITEL", resourceCulture);
            }
        }
        
        public static string KATRUECK_TITEL_LOESCHEN {
            get {
                return ResourceManager.GetString("KATRUECK_TITEL_LOESCHEN", resourceCulture);
            }
        }
        
        public static string KATRUECK_TITEL_N {
            get {
                return ResourceManager.GetString("KATRUECK_TITEL_N", resourceCulture);
            }
        }
        
        public static string KATRUECK_WAHL_ALLE {
            get {
                return ResourceManager.GetString("KATRUECK_WAHL_ALLE", resourceCulture);
            }
        }
        
        public static string KATRUECK_WAHL_NEU {
            get {
                return ResourceManager.GetString("KATRUECK_WAHL_NEU", resourceCulture);
            }
        }
        
        public static string KATRUECK_WAHL_UEBERSCHREIBEN {
            get {
                return ResourceManager.GetString("KATRUECK_WAHL_UEBERSCHREIBEN", resourceCulture);
            }
        }
        
        public static string KAT_ABGLEICH_BTN {
            get {
                return ResourceManager.GetString("KAT_ABGLEICH_BTN", resourceCulture);
            }
        }
        
        public static string KAT_ABGLEICH_FEHLER {
            get {
                return ResourceManager.GetString("KAT_ABGLEICH_FEHLER", resourceCulture);
            }
        }
        
        public static string KAT_ABGLEICH_FRAGE {
            get {
                return ResourceManager.GetString("KAT_ABGLEICH_FRAGE", resourceCulture);
            }
        }
        
        public static string KAT_ABGLEICH_KEINE {
            get {
                return ResourceManager.GetString("KAT_ABGLEICH_KEINE", resourceCulture);
            }
        }
        
        public static string KAT_ABGLEICH_OHNE_GEWERK {
            get {
                return ResourceManager.GetString("KAT_ABGLEICH_OHNE_GEWERK", resourceCulture);
            }
        }
        
        public static string KAT_ABGLEICH_OHNE_VORLAGE {
            get {
                return ResourceManager.GetString("KAT_ABGLEICH_OHNE_VORLAGE", resourceCulture);
            }
        }
    }
}
