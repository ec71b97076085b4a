namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {
        
        public static string BPF_BTN_TYP_AENDERN_PROZ {
            get {
                return ResourceManager.GetString("BPF_BTN_TYP_AENDERN_PROZ", resourceCulture);
            }
        }
        
        public static string BPF_BTN_TYP_AENDERN_STROM {
            get {
                return ResourceManager.GetString("BPF_BTN_TYP_AENDERN_STROM", resourceCulture);
            }
        }
        
        public static string BPF_BTN_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("BPF_BTN_UEBERNEHMEN", resourceCulture);
            }
        }
        
        public static string BPF_BTN_ZAPFPROFIL_BW {
            get {
                return ResourceManager.GetString("BPF_BTN_ZAPFPROFIL_BW", resourceCulture);
            }
        }
        
        public static string BPF_BTN_ZAPFPROFIL_BW_BEARBEITEN {
            get {
                return ResourceManager.GetString("BPF_BTN_ZAPFPROFIL_BW_BEARBEITEN", resourceCulture);
            }
        }
        
        public static string BPF_BTN_ZUM_ZAPFPROFIL {
            get {
                return ResourceManager.GetString("BPF_BTN_ZUM_ZAPFPROFIL", resourceCulture);
            }
        }
        
        public static string BPF_GRP_INFO {
            get {
                return ResourceManager.GetString("BPF_GRP_INFO", resourceCulture);
            }
        }
        
        public static string BPF_GRP_KALENDER {
            get {
                return ResourceManager.GetString("BPF_GRP_KALENDER", resourceCulture);
            }
        }
        
        public static string BPF_GRP_SATZ {
            get {
                return ResourceManager.GetString("BPF_GRP_SATZ", resourceCulture);
            }
        }
        
        public static string BPF_GRP_VERBRAUCH {
            get {
                return ResourceManager.GetString("BPF_GRP_VERBRAUCH", resourceCulture);
            }
        }
        
        public static string BPF_HILFE_BERECHNUNG_KAELTE {
            get {
                return ResourceManager.GetString("BPF_HILFE_BERECHNUNG_KAELTE", resourceCulture);
            }
        }
        
        public static string BPF_HINW_BEARBEITEN_EINER {
            get {
                return ResourceManager.GetString("BPF_HINW_BEARBEITEN_EINER", resourceCulture);
            }
        }
        
        public static string BPF_HINW_BW_WIRKT_NICHT {
            get {
                return ResourceManager.GetString("BPF_HINW_BW_WIRKT_NICHT", resourceCulture);
            }
        }
        
        public static string BPF_HINW_DB_AENDERN {
            get {
                return ResourceManager.GetString("BPF_HINW_DB_AENDERN", resourceCulture);
            }
        }
        
        public static string BPF_HINW_KALENDER {
            get {
                return ResourceManager.GetString("BPF_HINW_KALENDER", resourceCulture);
            }
        }
        
        public static string BPF_HINW_RECHENWEG_BW {
            get {
                return ResourceManager.GetString("BPF_HINW_RECHENWEG_BW", resourceCulture);
            }
        }
        
        public static string BPF_HINW_SIMULATION {
            get {
                return ResourceManager.GetString("BPF_HINW_SIMULATION", resourceCulture);
            }
        }
        
        public static string BPF_HINW_TEMPERATUR_KAELTE {
            get {
                return ResourceManager.GetString("BPF_HINW_TEMPERATUR_KAELTE", resourceCulture);
            }
        }
        
        public static string BPF_HINW_TYP_AENDERN {
            get {
                return ResourceManager.GetString("BPF_HINW_TYP_AENDERN", resourceCulture);
            }
        }
        
        public static string BPF_HINW_ZAPFPROFILWEG {
            get {
                return ResourceManager.GetString("BPF_HINW_ZAPFPROFILWEG", resourceCulture);
            }
        }
        
        public static string BPF_HINW_ZAPFPROFIL_OHNE_ZONEN {
            get {
                return ResourceManager.GetString("BPF_HINW_ZAPFPROFIL_OHNE_ZONEN", resourceCulture);
            }
        }
        
        public static string BPF_KALENDER_KEINER {
            get {
                return ResourceManager.GetString("BPF_KALENDER_KEINER", resourceCulture);
            }
        }
        
        public static string BPF_KOPFBAND_BW {
            get {
                return ResourceManager.GetString("BPF_KOPFBAND_BW", resourceCulture);
            }
        }
        
        public static string BPF_KOPFBAND_KAELTE {
            get {
                return ResourceManager.GetString("BPF_KOPFBAND_KAELTE", resourceCulture);
            }
        }
        
        public static string BPF_KOPFBAND_LADEPROFIL {
            get {
                return ResourceManager.GetString("BPF_KOPFBAND_LADEPROFIL", resourceCulture);
            }
        }
        
        public static string BPF_KOPFBAND_PROZ {
            get {
                return ResourceManager.GetString("BPF_KOPFBAND_PROZ", resourceCulture);
            }
        }
        
        public static string BPF_KOPFBAND_STROM {
            get {
                return ResourceManager.GetString("BPF_KOPFBAND_STROM", resourceCulture);
            }
        }
        
        public static string BPF_LBL_JAHRESVERBRAUCH_BW {
            get {
                return ResourceManager.GetString("BPF_LBL_JAHRESVERBRAUCH_BW", resourceCulture);
            }
        }
        
        public static string BPF_LBL_JAHRESVERBRAUCH_KAELTE {
            get {
                return ResourceManager.GetString("BPF_LBL_JAHRESVERBRAUCH_KAELTE", resourceCulture);
            }
        }
        
        public static string BPF_LBL_JAHRESVERBRAUCH_PROZ {
            get {
                return ResourceManager.GetString("BPF_LBL_JAHRESVERBRAUCH_PROZ", resourceCulture);
            }
        }
        
        public static string BPF_LBL_JAHRESVERBRAUCH_STROM {
            get {
                return ResourceManager.GetString("BPF_LBL_JAHRESVERBRAUCH_STROM", resourceCulture);
            }
        }
        
        public static string BPF_LBL_KALENDER {
            get {
                return ResourceManager.GetString("BPF_LBL_KALENDER", resourceCulture);
            }
        }
        
        public static string BPF_LBL_KATALOG_BW {
            get {
                return ResourceManager.GetString("BPF_LBL_KATALOG_BW", resourceCulture);
            }
        }
        
        public static string BPF_LBL_KATALOG_KAELTE {
            get {
                return ResourceManager.GetString("BPF_LBL_KATALOG_KAELTE", resourceCulture);
            }
        }
        
        public static string BPF_LBL_KATALOG_LADEPROFIL {
            get {
                return ResourceManager.GetString("BPF_LBL_KATALOG_LADEPROFIL", resourceCulture);
            }
        }
        
        public static string BPF_LBL_KATALOG_PROZ {
            get {
                return ResourceManager.GetString("BPF_LBL_KATALOG_PROZ", resourceCulture);
            }
        }
        
        public static string BPF_LBL_KATALOG_STROM {
            get {
                return ResourceManager.GetString("BPF_LBL_KATALOG_STROM", resourceCulture);
            }
        }
        
        public static string BPF_LBL_LEISTE_ZAPFPROFIL {
            get {
                return ResourceManager.GetString("BPF_LBL_LEISTE_ZAPFPROFIL", resourceCulture);
            }
        }
        
        public static string BPF_LBL_NEUER_WERT {
            get {
                return ResourceManager.GetString("BPF_LBL_NEUER_WERT", resourceCulture);
            }
        }
        
        public static string BPF_LBL_PROJEKTLISTE_BW {
            get {
                return ResourceManager.GetString("BPF_LBL_PROJEKTLISTE_BW", resourceCulture);
            }
        }
        
        public static string BPF_LBL_PROJEKTLISTE_KAELTE {
            get {
                return ResourceManager.GetString("BPF_LBL_PROJEKTLISTE_KAELTE", resourceCulture);
            }
        }
        
        public static string BPF_LBL_PROJEKTLISTE_LADEPROFIL {
            get {
                return ResourceManager.GetString("BPF_LBL_PROJEKTLISTE_LADEPROFIL", resourceCulture);
            }
        }
        
        public static string BPF_LBL_PROJEKTLISTE_PROZ {
            get {
                return ResourceManager.GetString("BPF_LBL_PROJEKTLISTE_PROZ", resourceCulture);
            }
        }
        
        public static string BPF_LBL_PROJEKTLISTE_STROM {
            get {
                return ResourceManager.GetString("BPF_LBL_PROJEKTLISTE_STROM", resourceCulture);
            }
        }
        
        public static string BPF_LBL_RECHENWEG_BW {
            get {
                return ResourceManager.GetString("BPF_LBL_RECHENWEG_BW", resourceCulture);
            }
        }
        
        public static string BPF_LBL_SUMME_BW {
            get {
                return ResourceManager.GetString("BPF_LBL_SUMME_BW", resourceCulture);
            }
        }
        
        public static string BPF_LBL_SUMME_KAELTE {
            get {
                return ResourceManager.GetString("BPF_LBL_SUMME_KAELTE", resourceCulture);
            }
        }
        
        public static string BPF_LBL_SUMME_LADEPROFIL {
            get {
                return ResourceManager.GetString("BPF_LBL_SUMME_LADEPROFIL", resourceCulture);
            }
        }
        
        public static string BPF_LBL_SUMME_PROZ {
            get {
                return ResourceManager.GetString("BPF_LBL_SUMME_PROZ", resourceCulture);
            }
        }
        
        public static string BPF_LBL_SUMME_STROM {
            get {
                return ResourceManager.GetString("BPF_LBL_SUMME_STROM", resourceCulture);
            }
        }
        
        public static string BPF_LBL_TYP {
            get {
                return ResourceManager.GetString("BPF_LBL_TYP", resourceCulture);
            }
        }
        
        public static string BPF_MSG_GELOESCHT {
            get {
                return ResourceManager.GetString("BPF_MSG_GELOESCHT", resourceCulture);
            }
        }
        
        public static string BPF_MSG_KEINE_AUSWAHL {
            get {
                return ResourceManager.GetString("BPF_MSG_KEINE_AUSWAHL", resourceCulture);
            }
        }
        
        public static string BPF_MSG_KEINE_ZEILE {
            get {
                return ResourceManager.GetString("BPF_MSG_KEINE_ZEILE", resourceCulture);
            }
        }
        
        public static string BPF_MSG_UEBERNOMMEN {
            get {
                return ResourceManager.GetString("BPF_MSG_UEBERNOMMEN", resourceCulture);
            }
        }
        
        public static string BPF_MSG_UEBERSPRUNGEN_ZUGEORDNET {
            get {
                return ResourceManager.GetString("BPF_MSG_UEBERSPRUNGEN_ZUGEORDNET", resourceCulture);
            }
        }
        
        public static string BPF_MSG_WERT {
            get {
                return ResourceManager.GetString("BPF_MSG_WERT", resourceCulture);
            }
        }
        
        public static string BPF_OPT_BESTANDSPROFILE {
            get {
                return ResourceManager.GetString("BPF_OPT_BESTANDSPROFILE", resourceCulture);
            }
        }
        
        public static string BPF_OPT_ZAPFPROFIL {
            get {
                return ResourceManager.GetString("BPF_OPT_ZAPFPROFIL", resourceCulture);
            }
        }
        
        public static string BPF_SP_TYP {
            get {
                return ResourceManager.GetString("BPF_SP_TYP", resourceCulture);
            }
        }
        
        public static string BPF_TITEL_BW {
            get {
                return ResourceManager.GetString("BPF_TITEL_BW", resourceCulture);
            }
        }
        
        public static string BPF_TITEL_KAELTE {
            get {
                return ResourceManager.GetString("BPF_TITEL_KAELTE", resourceCulture);
            }
        }
        
        public static string BPF_TITEL_LADEPROFIL {
            get {
                return ResourceManager.GetString("BPF_TITEL_LADEPROFIL", resourceCulture);
            }
        }
        
        public static string BPF_TITEL_PROZ {
            get {
                return ResourceManager.GetString("BPF_TITEL_PROZ", resourceCulture);
            }
        }
        
        public static string BPF_TITEL_STROM {
            get {
                return ResourceManager.GetString("BPF_TITEL_STROM", resourceCulture);
            }
        }
        
        public static string BPF_TITEL_ZAPFPROFILGENERATOR {
            get {
                return ResourceManager.GetString("BPF_TITEL_ZAPFPROFILGENERATOR", resourceCulture);
            }
        }
        
        public static string BPF_ZF_BESCHREIBUNG {
            get {
                return ResourceManager.GetString("BPF_ZF_BESCHREIBUNG", resourceCulture);
            }
        }
        
        public static string BPF_ZF_JAHRESSUMME {
            get {
                return ResourceManager.GetString("BPF_ZF_JAHRESSUMME", resourceCulture);
            }
        }
        
        public static string BPF_ZF_KALENDER {
            get {
                return ResourceManager.GetString("BPF_ZF_KALENDER", resourceCulture);
            }
        }
        
        public static string BPF_ZF_TYP {
            get {
                return ResourceManager.GetString("BPF_ZF_TYP", resourceCulture);
            }
        }
        
        public static string BPRJ_DEZENTRAL_SPLIT {
            get {
                return ResourceManager.GetString("BPRJ_DEZENTRAL_SPLIT", resourceCulture);
            }
        }
        
        public static string BPRJ_KAELTEPROFILE {
            get {
                return ResourceManager.GetString("BPRJ_KAELTEPROFILE", resourceCulture);
            }
        }
        
        public static string BPRJ_KEINE_ABWEICHUNG {
            get {
                return ResourceManager.GetString("BPRJ_KEINE_ABWEICHUNG", resourceCulture);
            }
        }
        
        public static string BPRO_ACHSE_X {
            get {
                return ResourceManager.GetString("BPRO_ACHSE_X", resourceCulture);
            }
        }
        
        public static string BPRO_ACHSE_Y {
            get {
                return ResourceManager.GetString("BPRO_ACHSE_Y", resourceCulture);
            }
        }
        
        public static string BPRO_BTN_BEENDEN {
            get {
                return ResourceManager.GetString("BPRO_BTN_BEENDEN", resourceCulture);
            }
        }
        
        public static string BPRO_BTN_LOESCHEN {
            get {
                return ResourceManager.GetString("BPRO_BTN_LOESCHEN", resourceCulture);
            }
        }
        
        public static string BPRO_BTN_NEU {
            get {
                return ResourceManager.GetString("BPRO_BTN_NEU", resourceCulture);
            }
        }
        
        public static string BPRO_BTN_SPEICHERN {
            get {
                return ResourceManager.GetString("BPRO_BTN_SPEICHERN", resourceCulture);
            }
        }
        
        public static string BPRO_BTN_TAG_EINFUEGEN {
            get {
                return ResourceManager.GetString("BPRO_BTN_TAG_EINFUEGEN", resourceCulture);
            }
        }
        
        public static string BPRO_BTN_TAG_KOPIEREN {
            get {
                return ResourceManager.GetString("BPRO_BTN_TAG_KOPIEREN", resourceCulture);
            }
        }
        
        public static string BPRO_BTN_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("BPRO_BTN_UEBERNEHMEN", resourceCulture);
            }
        }
        
        public static string BPRO_FELD_STUNDE {
            get {
                return ResourceManager.GetString("BPRO_FELD_STUNDE", resourceCulture);
            }
        }
        
        public static string BPRO_FELD_STUNDENWERT {
            get {
                return ResourceManager.GetString("BPRO_FELD_STUNDENWERT", resourceCulture);
            }
        }
        
        public static string BPRO_FRAGE_LOESCHEN {
            get {
                return ResourceManager.GetString("BPRO_FRAGE_LOESCHEN", resourceCulture);
            }
        }
        
        public static string BPRO_GRP_STUNDEN {
            get {
                return ResourceManager.GetString("BPRO_GRP_STUNDEN", resourceCulture);
            }
        }
        
        public static string BPRO_LBL_BESCHR_BRAUCHWASSER {
            get {
                return ResourceManager.GetString("BPRO_LBL_BESCHR_BRAUCHWASSER", resourceCulture);
            }
        }
        
        public static string BPRO_LBL_BESCHR_KAELTE {
            get {
                return ResourceManager.GetString("BPRO_LBL_BESCHR_KAELTE", resourceCulture);
            }
        }
        
        public static string BPRO_LBL_BESCHR_PROZESS {
            get {
                return ResourceManager.GetString("BPRO_LBL_BESCHR_PROZESS", resourceCulture);
            }
        }
        
        public static string BPRO_LBL_BESCHR_STROM {
            get {
                return ResourceManager.GetString("BPRO_LBL_BESCHR_STROM", resourceCulture);
            }
        }
        
        public static string BPRO_LBL_LISTE_BRAUCHWASSER {
            get {
                return ResourceManager.GetString("BPRO_LBL_LISTE_BRAUCHWASSER", resourceCulture);
            }
        }
        
        public static string BPRO_LBL_LISTE_KAELTE {
            get {
                return ResourceManager.GetString("BPRO_LBL_LISTE_KAELTE", resourceCulture);
            }
        }
        
        public static string BPRO_LBL_LISTE_PROZESS {
            get {
                return ResourceManager.GetString("BPRO_LBL_LISTE_PROZESS", resourceCulture);
            }
        }
        
        public static string BPRO_LBL_LISTE_STROM {
            get {
                return ResourceManager.GetString("BPRO_LBL_LISTE_STROM", resourceCulture);
            }
        }
        
        public static string BPRO_LBL_WOCHENTAG {
            get {
                return ResourceManager.GetString("BPRO_LBL_WOCHENTAG", resourceCulture);
            }
        }
        
        public static string BPRO_MSG_FEHLER {
            get {
                return ResourceManager.GetString("BPRO_MSG_FEHLER", resourceCulture);
            }
        }
        
        public static string BPRO_MSG_GESPEICHERT {
            get {
                return ResourceManager.GetString("BPRO_MSG_GESPEICHERT", resourceCulture);
            }
        }
        
        public static string BPRO_MSG_NAME_BELEGT {
            get {
                return ResourceManager.GetString("BPRO_MSG_NAME_BELEGT", resourceCulture);
            }
        }
        
        public static string BPRO_MSG_READONLY {
            get {
                return ResourceManager.GetString("BPRO_MSG_READONLY", resourceCulture);
            }
        }
        
        public static string BPRO_MSG_UEBERNOMMEN {
            get {
                return ResourceManager.GetString("BPRO_MSG_UEBERNOMMEN", resourceCulture);
            }
        }
        
        public static string BPRO_REITER_GRAFIK {
            get {
                return ResourceManager.GetString("BPRO_REITER_GRAFIK", resourceCulture);
            }
        }
        
        public static string BPRO_REITER_WOCHE {
            get {
                return ResourceManager.GetString("BPRO_REITER_WOCHE", resourceCulture);
            }
        }
        
        public static string BPRO_TITEL_BRAUCHWASSER {
            get {
                return ResourceManager.GetString("BPRO_TITEL_BRAUCHWASSER", resourceCulture);
            }
        }
        
        public static string BPRO_TITEL_KAELTE {
            get {
                return ResourceManager.GetString("BPRO_TITEL_KAELTE", resourceCulture);
            }
        }
        
        public static string BPRO_TITEL_PROZESS {
            get {
                return ResourceManager.GetString("BPRO_TITEL_PROZESS", resourceCulture);
            }
        }
        
        public static string BPRO_TITEL_STROM {
            get {
                return ResourceManager.GetString("BPRO_TITEL_STROM", resourceCulture);
            }
        }
        
        public static string BST_AW_LOESCHEN_VERWENDET {
            get {
                return ResourceManager.GetString("BST_AW_LOESCHEN_VERWENDET", resourceCulture);
            }
        }
        
        public static string BST_BTN_LOESCHEN {
            get {
                return ResourceManager.GetString("BST_BTN_LOESCHEN", resourceCulture);
            }
        }
        
        public static string BST_EINHEIT_CP {
            get {
                return ResourceManager.GetString("BST_EINHEIT_CP", resourceCulture);
            }
        }
        
        public static string BST_EINHEIT_LAMBDA {
            get {
                return ResourceManager.GetString("BST_EINHEIT_LAMBDA", resourceCulture);
            }
        }
        
        public static string BST_EINHEIT_RHO {
            get {
                return ResourceManager.GetString("BST_EINHEIT_RHO", resourceCulture);
            }
        }
        
        public static string BST_FRAGE_LOESCHEN {
            get {
                return ResourceManager.GetString("BST_FRAGE_LOESCHEN", resourceCulture);
            }
        }
        
        public static string BST_GRUPPE_ABDICHTUNGEN {
            get {
                return ResourceManager.GetString("BST_GRUPPE_ABDICHTUNGEN", resourceCulture);
            }
        }
        
        public static string BST_GRUPPE_BETON {
            get {
                return ResourceManager.GetString("BST_GRUPPE_BETON", resourceCulture);
            }
        }
        
        public static string BST_GRUPPE_BODENBELAEGE {
            get {
                return ResourceManager.GetString("BST_GRUPPE_BODENBELAEGE", resourceCulture);
            }
        }
        
        public static string BST_GRUPPE_DAEMMSTOFFE {
            get {
                return ResourceManager.GetString("BST_GRUPPE_DAEMMSTOFFE", resourceCulture);
            }
        }
        
        public static string BST_GRUPPE_ERDREICH {
            get {
                return ResourceManager.GetString("BST_GRUPPE_ERDREICH", resourceCulture);
            }
        }
        
        public static string BST_GRUPPE_ESTRICHE {
            get {
                return ResourceManager.GetString("BST_GRUPPE_ESTRICHE", resourceCulture);
            }
        }
        
        public static string BST_GRUPPE_FREI_EINTRAG {
            get {
                return ResourceManager.GetString("BST_GRUPPE_FREI_EINTRAG", resourceCulture);
            }
        }
        
        public static string BST_GRUPPE_HOLZ {
            get {
                return ResourceManager.GetString("BST_GRUPPE_HOLZ", resourceCulture);
            }
        }
        
        public static string BST_GRUPPE_KEINE {
            get {
                return ResourceManager.GetString("BST_GRUPPE_KEINE", resourceCulture);
            }
        }
        
        public static string BST_GRUPPE_MAUERWERK {
            get {
                return ResourceManager.GetString("BST_GRUPPE_MAUERWERK", resourceCulture);
            }
        }
        
        public static string BST_GRUPPE_METALLE {
            get {
                return ResourceManager.GetString("BST_GRUPPE_METALLE", resourceCulture);
            }
        }
        
        public static string BST_GRUPPE_PLATTEN {
            get {
                return ResourceManager.GetString("BST_GRUPPE_PLATTEN", resourceCulture);
            }
        }
        
        public static string BST_GRUPPE_PUTZE {
            get {
                return ResourceManager.GetString("BST_GRUPPE_PUTZE", resourceCulture);
            }
        }
        
        public static string BST_GRUPPE_SONSTIGE {
            get {
                return ResourceManager.GetString("BST_GRUPPE_SONSTIGE", resourceCulture);
            }
        }
        
        public static string BST_HINWEIS_BAND {
            get {
                return ResourceManager.GetString("BST_HINWEIS_BAND", resourceCulture);
            }
        }
        
        public static string BST_HINWEIS_GRUPPE_FREI {
            get {
                return ResourceManager.GetString("BST_HINWEIS_GRUPPE_FREI", resourceCulture);
            }
        }
        
        public static string BST_KEINE_ANSICHT {
            get {
                return ResourceManager.GetString("BST_KEINE_ANSICHT", resourceCulture);
            }
        }
        
        public static string BST_LBL_BEZEICHNER {
            get {
                return ResourceManager.GetString("BST_LBL_BEZEICHNER", resourceCulture);
            }
        }
        
        public static string BST_LBL_CP {
            get {
                return ResourceManager.GetString("BST_LBL_CP", resourceCulture);
            }
        }
        
        public static string BST_LBL_GRUPPE {
            get {
                return ResourceManager.GetString("BST_LBL_GRUPPE", resourceCulture);
            }
        }
        
        public static string BST_LBL_HERKUNFT {
            get {
                return ResourceManager.GetString("BST_LBL_HERKUNFT", resourceCulture);
            }
        }
        
        public static string BST_LBL_HERSTELLER {
            get {
                return ResourceManager.GetString("BST_LBL_HERSTELLER", resourceCulture);
            }
        }
        
        public static string BST_LBL_LAMBDA {
            get {
                return ResourceManager.GetString("BST_LBL_LAMBDA", resourceCulture);
            }
        }
        
        public static string BST_LBL_QUELLE {
            get {
                return ResourceManager.GetString("BST_LBL_QUELLE", resourceCulture);
            }
        }
        
        public static string BST_LBL_QUELLKENNUNG {
            get {
                return ResourceManager.GetString("BST_LBL_QUELLKENNUNG", resourceCulture);
            }
        }
        
        public static string BST_LBL_RHO {
            get {
                return ResourceManager.GetString("BST_LBL_RHO", resourceCulture);
            }
        }
        
        public static string BST_LBL_VERWENDUNG {
            get {
                return ResourceManager.GetString("BST_LBL_VERWENDUNG", resourceCulture);
            }
        }
        
        public static string BST_LEER {
            get {
                return ResourceManager.GetString("BST_LEER", resourceCulture);
            }
        }
        
        public static string BST_LOESCHEN_BLEIBEN_VERWENDET {
            get {
                return ResourceManager.GetString("BST_LOESCHEN_BLEIBEN_VERWENDET", resourceCulture);
            }
        }
        
        public static string BST_MSG_ANGELEGT {
            get {
                return ResourceManager.GetString("BST_MSG_ANGELEGT", resourceCulture);
            }
        }
        
        public static string BST_MSG_FEHLER {
            get {
                return ResourceManager.GetString("BST_MSG_FEHLER", resourceCulture);
            }
        }
        
        public static string BST_MSG_GELOESCHT {
            get {
                return ResourceManager.GetString("BST_MSG_GELOESCHT", resourceCulture);
            }
        }
        
        public static string BST_MSG_NAME_BELEGT {
            get {
                return ResourceManager.GetString("BST_MSG_NAME_BELEGT", resourceCulture);
            }
        }
        
        public static string BST_NEUTRAL {
            get {
                return ResourceManager.GetString("BST_NEUTRAL", resourceCulture);
            }
        }
        
        public static string BST_SCHALTER_NEUTRAL {
            get {
                return ResourceManager.GetString("BST_SCHALTER_NEUTRAL", resourceCulture);
            }
        }
        
        public static string BST_SYN_AUSGELIEFERT {
            get {
                return ResourceManager.GetString("BST_SYN_AUSGELIEFERT", resourceCulture);
            }
        }
        
        public static string BST_SYN_DOPPELT {
            get {
                return ResourceManager.GetString("BST_SYN_DOPPELT", resourceCulture);
            }
        }
        
        public static string BST_SYN_NAME_UNGUELTIG {
            get {
                return ResourceManager.GetString("BST_SYN_NAME_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string BST_SYN_NICHT_GEFUNDEN {
            get {
                return ResourceManager.GetString("BST_SYN_NICHT_GEFUNDEN", resourceCulture);
            }
        }
        
        public static string BST_SYN_SPRACHE_UNGUELTIG {
            get {
                return ResourceManager.GetString("BST_SYN_SPRACHE_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string BST_SYN_STOFF_FEHLT {
            get {
                return ResourceManager.GetString("BST_SYN_STOFF_FEHLT", resourceCulture);
            }
        }
        
        public static string BST_SYN_TABELLE_FEHLT {
            get {
                return ResourceManager.GetString("BST_SYN_TABELLE_FEHLT", resourceCulture);
            }
        }
        
        public static string BST_TITEL {
            get {
                return ResourceManager.GetString("BST_TITEL", resourceCulture);
            }
        }
        
        public static string BST_TITEL_NEU {
            get {
                return ResourceManager.GetString("BST_TITEL_NEU", resourceCulture);
            }
        }
        
        public static string BST_VERWENDUNG {
            get {
                return ResourceManager.GetString("BST_VERWENDUNG", resourceCulture);
            }
        }
        
        public static string BST_VERWENDUNG_KEINE {
            get {
                return ResourceManager.GetString("BST_VERWENDUNG_KEINE", resourceCulture);
            }
        }
        
        public static string BSZU_BAUSTOFF_FEHLT {
            get {
                return ResourceManager.GetString("BSZU_BAUSTOFF_FEHLT", resourceCulture);
            }
        }
        
        public static string BSZU_BTN_ENTFERNEN {
            get {
                return ResourceManager.GetString("BSZU_BTN_ENTFERNEN", resourceCulture);
            }
        }
        
        public static string BSZU_BTN_ENTFERNEN_HINWEIS {
            get {
                return ResourceManager.GetString("BSZU_BTN_ENTFERNEN_HINWEIS", resourceCulture);
            }
        }
        
        public static string BSZU_ERKLAERUNG {
            get {
                return ResourceManager.GetString("BSZU_ERKLAERUNG", resourceCulture);
            }
        }
        
        public static string BSZU_KEINE {
            get {
                return ResourceManager.GetString("BSZU_KEINE", resourceCulture);
            }
        }
        
        public static string BSZU_SP_BAUSTOFF {
            get {
                return ResourceManager.GetString("BSZU_SP_BAUSTOFF", resourceCulture);
            }
        }
        
        public static string BSZU_SP_MATERIALNAME {
            get {
                return ResourceManager.GetString("BSZU_SP_MATERIALNAME", resourceCulture);
            }
        }
        
        public static string BSZU_SP_ZEITPUNKT {
            get {
                return ResourceManager.GetString("BSZU_SP_ZEITPUNKT", resourceCulture);
            }
        }
        
        public static string BSZU_TITEL {
            get {
                return ResourceManager.GetString("BSZU_TITEL", resourceCulture);
            }
        }
        
        public static string BTA_ABSCHNITT_NEU {
            get {
                return ResourceManager.GetString("BTA_ABSCHNITT_NEU", resourceCulture);
            }
        }
        
        public static string BTA_ABS_EBENENSUMME {
            get {
                return ResourceManager.GetString("BTA_ABS_EBENENSUMME", resourceCulture);
            }
        }
        
        public static string BTA_ABS_EBENENSUMME_WARN {
            get {
                return ResourceManager.GetString("BTA_ABS_EBENENSUMME_WARN", resourceCulture);
            }
        }
        
        public static string BTA_ABS_MSG_ANTEIL {
            get {
                return ResourceManager.GetString("BTA_ABS_MSG_ANTEIL", resourceCulture);
            }
        }
        
        public static string BTA_ABS_MSG_EBENE {
            get {
                return ResourceManager.GetString("BTA_ABS_MSG_EBENE", resourceCulture);
            }
        }
        
        public static string BTA_ABS_MSG_SUMME {
            get {
                return ResourceManager.GetString("BTA_ABS_MSG_SUMME", resourceCulture);
            }
        }
        
        public static string BTA_ART_AUSSENWAND {
            get {
                return ResourceManager.GetString("BTA_ART_AUSSENWAND", resourceCulture);
            }
        }
        
        public static string BTA_ART_BODENPLATTE {
            get {
                return ResourceManager.GetString("BTA_ART_BODENPLATTE", resourceCulture);
            }
        }
        
        public static string BTA_ART_DACH {
            get {
                return ResourceManager.GetString("BTA_ART_DACH", resourceCulture);
            }
        }
        
        public static string BTA_ART_DECKE {
            get {
                return ResourceManager.GetString("BTA_ART_DECKE", resourceCulture);
            }
        }
        
        public static string BTA_ART_FENSTER {
            get {
                return ResourceManager.GetString("BTA_ART_FENSTER", resourceCulture);
            }
        }
        
        public static string BTA_ART_INNENWAND {
            get {
                return ResourceManager.GetString("BTA_ART_INNENWAND", resourceCulture);
            }
        }
        
        public static string BTA_ART_JEDE {
            get {
                return ResourceManager.GetString("BTA_ART_JEDE", resourceCulture);
            }
        }
        
        public static string BTA_ART_SONSTIGES {
            get {
                return ResourceManager.GetString("BTA_ART_SONSTIGES", resourceCulture);
            }
        }
        
        public static string BTA_ART_TUER {
            get {
                return ResourceManager.GetString("BTA_ART_TUER", resourceCulture);
            }
        }
        
        public static string BTA_ART_VORHANGFASSADE {
            get {
                return ResourceManager.GetString("BTA_ART_VORHANGFASSADE", resourceCulture);
            }
        }
        
        public static string BTA_BTN_AUSSEN {
            get {
                return ResourceManager.GetString("BTA_BTN_AUSSEN", resourceCulture);
            }
        }
    }
}
