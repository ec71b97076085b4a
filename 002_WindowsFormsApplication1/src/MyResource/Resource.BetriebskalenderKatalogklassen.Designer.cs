namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {
        
        public static string BKAL_LAND_RP {
            get {
                return ResourceManager.GetString("BKAL_LAND_RP", resourceCulture);
            }
        }
        
        public static string BKAL_LAND_SH {
            get {
                return ResourceManager.GetString("BKAL_LAND_SH", resourceCulture);
            }
        }
        
        public static string BKAL_LAND_SL {
            get {
                return ResourceManager.GetString("BKAL_LAND_SL", resourceCulture);
            }
        }
        
        public static string BKAL_LAND_SN {
            get {
                return ResourceManager.GetString("BKAL_LAND_SN", resourceCulture);
            }
        }
        
        public static string BKAL_LAND_ST {
            get {
                return ResourceManager.GetString("BKAL_LAND_ST", resourceCulture);
            }
        }
        
        public static string BKAL_LAND_TH {
            get {
                return ResourceManager.GetString("BKAL_LAND_TH", resourceCulture);
            }
        }
        
        public static string BKAL_LBL_BEZEICHNER {
            get {
                return ResourceManager.GetString("BKAL_LBL_BEZEICHNER", resourceCulture);
            }
        }
        
        public static string BKAL_LBL_BUNDESLAND {
            get {
                return ResourceManager.GetString("BKAL_LBL_BUNDESLAND", resourceCulture);
            }
        }
        
        public static string BKAL_LBL_FAKTOR {
            get {
                return ResourceManager.GetString("BKAL_LBL_FAKTOR", resourceCulture);
            }
        }
        
        public static string BKAL_LBL_FEIERTAG {
            get {
                return ResourceManager.GetString("BKAL_LBL_FEIERTAG", resourceCulture);
            }
        }
        
        public static string BKAL_LBL_FERIENLISTE {
            get {
                return ResourceManager.GetString("BKAL_LBL_FERIENLISTE", resourceCulture);
            }
        }
        
        public static string BKAL_LBL_FERIEN_BIS {
            get {
                return ResourceManager.GetString("BKAL_LBL_FERIEN_BIS", resourceCulture);
            }
        }
        
        public static string BKAL_LBL_FERIEN_SONNTAG {
            get {
                return ResourceManager.GetString("BKAL_LBL_FERIEN_SONNTAG", resourceCulture);
            }
        }
        
        public static string BKAL_LBL_FERIEN_VON {
            get {
                return ResourceManager.GetString("BKAL_LBL_FERIEN_VON", resourceCulture);
            }
        }
        
        public static string BKAL_LBL_KUERZEN {
            get {
                return ResourceManager.GetString("BKAL_LBL_KUERZEN", resourceCulture);
            }
        }
        
        public static string BKAL_LBL_LISTE {
            get {
                return ResourceManager.GetString("BKAL_LBL_LISTE", resourceCulture);
            }
        }
        
        public static string BKAL_LBL_LISTE_BIS {
            get {
                return ResourceManager.GetString("BKAL_LBL_LISTE_BIS", resourceCulture);
            }
        }
        
        public static string BKAL_LBL_LISTE_NAME {
            get {
                return ResourceManager.GetString("BKAL_LBL_LISTE_NAME", resourceCulture);
            }
        }
        
        public static string BKAL_LBL_LISTE_VON {
            get {
                return ResourceManager.GetString("BKAL_LBL_LISTE_VON", resourceCulture);
            }
        }
        
        public static string BKAL_LEER {
            get {
                return ResourceManager.GetString("BKAL_LEER", resourceCulture);
            }
        }
        
        public static string BKAL_LISTE_LEER {
            get {
                return ResourceManager.GetString("BKAL_LISTE_LEER", resourceCulture);
            }
        }
        
        public static string BKAL_MSG_BUNDESLAND {
            get {
                return ResourceManager.GetString("BKAL_MSG_BUNDESLAND", resourceCulture);
            }
        }
        
        public static string BKAL_MSG_FAKTOR {
            get {
                return ResourceManager.GetString("BKAL_MSG_FAKTOR", resourceCulture);
            }
        }
        
        public static string BKAL_MSG_FERIENLISTE_SCHEMA {
            get {
                return ResourceManager.GetString("BKAL_MSG_FERIENLISTE_SCHEMA", resourceCulture);
            }
        }
        
        public static string BKAL_MSG_FERIEN_ANZAHL {
            get {
                return ResourceManager.GetString("BKAL_MSG_FERIEN_ANZAHL", resourceCulture);
            }
        }
        
        public static string BKAL_MSG_FERIEN_DATUM {
            get {
                return ResourceManager.GetString("BKAL_MSG_FERIEN_DATUM", resourceCulture);
            }
        }
        
        public static string BKAL_MSG_FERIEN_FEHLEN {
            get {
                return ResourceManager.GetString("BKAL_MSG_FERIEN_FEHLEN", resourceCulture);
            }
        }
        
        public static string BKAL_MSG_FERIEN_NAME_LANG {
            get {
                return ResourceManager.GetString("BKAL_MSG_FERIEN_NAME_LANG", resourceCulture);
            }
        }
        
        public static string BKAL_MSG_FERIEN_UEBERSCHNEIDUNG {
            get {
                return ResourceManager.GetString("BKAL_MSG_FERIEN_UEBERSCHNEIDUNG", resourceCulture);
            }
        }
        
        public static string BKAL_MSG_FERIEN_WIE_SONNTAG_SCHEMA {
            get {
                return ResourceManager.GetString("BKAL_MSG_FERIEN_WIE_SONNTAG_SCHEMA", resourceCulture);
            }
        }
        
        public static string BKAL_MSG_GEBAEUDE_WAEHLEN {
            get {
                return ResourceManager.GetString("BKAL_MSG_GEBAEUDE_WAEHLEN", resourceCulture);
            }
        }
        
        public static string BKAL_MSG_GEBFERIEN_FREMD {
            get {
                return ResourceManager.GetString("BKAL_MSG_GEBFERIEN_FREMD", resourceCulture);
            }
        }
        
        public static string BKAL_MSG_GEBFERIEN_OHNE_KALENDER {
            get {
                return ResourceManager.GetString("BKAL_MSG_GEBFERIEN_OHNE_KALENDER", resourceCulture);
            }
        }
        
        public static string BKAL_MSG_GEBFERIEN_SCHEMA {
            get {
                return ResourceManager.GetString("BKAL_MSG_GEBFERIEN_SCHEMA", resourceCulture);
            }
        }
        
        public static string BKAL_MSG_GELOESCHT {
            get {
                return ResourceManager.GetString("BKAL_MSG_GELOESCHT", resourceCulture);
            }
        }
        
        public static string BKAL_MSG_GESPEICHERT {
            get {
                return ResourceManager.GetString("BKAL_MSG_GESPEICHERT", resourceCulture);
            }
        }
        
        public static string BKAL_MSG_LOESCHEN_FEHLER {
            get {
                return ResourceManager.GetString("BKAL_MSG_LOESCHEN_FEHLER", resourceCulture);
            }
        }
        
        public static string BKAL_MSG_NAME_FEHLT {
            get {
                return ResourceManager.GetString("BKAL_MSG_NAME_FEHLT", resourceCulture);
            }
        }
        
        public static string BKAL_MSG_NAME_LANG {
            get {
                return ResourceManager.GetString("BKAL_MSG_NAME_LANG", resourceCulture);
            }
        }
        
        public static string BKAL_MSG_NICHT_GESPEICHERT {
            get {
                return ResourceManager.GetString("BKAL_MSG_NICHT_GESPEICHERT", resourceCulture);
            }
        }
        
        public static string BKAL_MSG_NICHT_GESPEICHERT_GRUND {
            get {
                return ResourceManager.GetString("BKAL_MSG_NICHT_GESPEICHERT_GRUND", resourceCulture);
            }
        }
        
        public static string BKAL_MSG_SPEICHERN_FEHLER {
            get {
                return ResourceManager.GetString("BKAL_MSG_SPEICHERN_FEHLER", resourceCulture);
            }
        }
        
        public static string BKAL_MSG_UEBERNOMMEN {
            get {
                return ResourceManager.GetString("BKAL_MSG_UEBERNOMMEN", resourceCulture);
            }
        }
        
        public static string BKAL_MSG_UEBERNOMMEN_LISTE {
            get {
                return ResourceManager.GetString("BKAL_MSG_UEBERNOMMEN_LISTE", resourceCulture);
            }
        }
        
        public static string BKAL_NEU_PLATZHALTER {
            get {
                return ResourceManager.GetString("BKAL_NEU_PLATZHALTER", resourceCulture);
            }
        }
        
        public static string BKAL_SPERRE_KEIN_GEBAEUDE {
            get {
                return ResourceManager.GetString("BKAL_SPERRE_KEIN_GEBAEUDE", resourceCulture);
            }
        }
        
        public static string BKAL_TITEL {
            get {
                return ResourceManager.GetString("BKAL_TITEL", resourceCulture);
            }
        }
        
        public static string BKAL_TITEL_AUS_GEBAEUDE {
            get {
                return ResourceManager.GetString("BKAL_TITEL_AUS_GEBAEUDE", resourceCulture);
            }
        }
        
        public static string BKAL_TXT_GEBAEUDE_WAHL {
            get {
                return ResourceManager.GetString("BKAL_TXT_GEBAEUDE_WAHL", resourceCulture);
            }
        }
        
        public static string BKAT_BST_KLASSE_ALUMINIUM {
            get {
                return ResourceManager.GetString("BKAT_BST_KLASSE_ALUMINIUM", resourceCulture);
            }
        }
        
        public static string BKAT_BST_KLASSE_BINDIG {
            get {
                return ResourceManager.GetString("BKAT_BST_KLASSE_BINDIG", resourceCulture);
            }
        }
        
        public static string BKAT_BST_KLASSE_BITUMEN {
            get {
                return ResourceManager.GetString("BKAT_BST_KLASSE_BITUMEN", resourceCulture);
            }
        }
        
        public static string BKAT_BST_KLASSE_CALCIUMSULFATESTRICH {
            get {
                return ResourceManager.GetString("BKAT_BST_KLASSE_CALCIUMSULFATESTRICH", resourceCulture);
            }
        }
        
        public static string BKAT_BST_KLASSE_DAEMMPUTZ {
            get {
                return ResourceManager.GetString("BKAT_BST_KLASSE_DAEMMPUTZ", resourceCulture);
            }
        }
        
        public static string BKAT_BST_KLASSE_DAEMMSTOFF_SONSTIGE {
            get {
                return ResourceManager.GetString("BKAT_BST_KLASSE_DAEMMSTOFF_SONSTIGE", resourceCulture);
            }
        }
        
        public static string BKAT_BST_KLASSE_DAMPFBREMSE {
            get {
                return ResourceManager.GetString("BKAT_BST_KLASSE_DAMPFBREMSE", resourceCulture);
            }
        }
        
        public static string BKAT_BST_KLASSE_FELS {
            get {
                return ResourceManager.GetString("BKAT_BST_KLASSE_FELS", resourceCulture);
            }
        }
        
        public static string BKAT_BST_KLASSE_GIPSPLATTE {
            get {
                return ResourceManager.GetString("BKAT_BST_KLASSE_GIPSPLATTE", resourceCulture);
            }
        }
        
        public static string BKAT_BST_KLASSE_GIPSPUTZ {
            get {
                return ResourceManager.GetString("BKAT_BST_KLASSE_GIPSPUTZ", resourceCulture);
            }
        }
        
        public static string BKAT_BST_KLASSE_GLAS {
            get {
                return ResourceManager.GetString("BKAT_BST_KLASSE_GLAS", resourceCulture);
            }
        }
        
        public static string BKAT_BST_KLASSE_GUSSASPHALT {
            get {
                return ResourceManager.GetString("BKAT_BST_KLASSE_GUSSASPHALT", resourceCulture);
            }
        }
        
        public static string BKAT_BST_KLASSE_HAUSTECHNIK {
            get {
                return ResourceManager.GetString("BKAT_BST_KLASSE_HAUSTECHNIK", resourceCulture);
            }
        }
        
        public static string BKAT_BST_KLASSE_HOLZFASER {
            get {
                return ResourceManager.GetString("BKAT_BST_KLASSE_HOLZFASER", resourceCulture);
            }
        }
        
        public static string BKAT_BST_KLASSE_HOLZWERKSTOFF {
            get {
                return ResourceManager.GetString("BKAT_BST_KLASSE_HOLZWERKSTOFF", resourceCulture);
            }
        }
        
        public static string BKAT_BST_KLASSE_KALKPUTZ {
            get {
                return ResourceManager.GetString("BKAT_BST_KLASSE_KALKPUTZ", resourceCulture);
            }
        }
        
        public static string BKAT_BST_KLASSE_KALKSANDSTEIN {
            get {
                return ResourceManager.GetString("BKAT_BST_KLASSE_KALKSANDSTEIN", resourceCulture);
            }
        }
        
        public static string BKAT_BST_KLASSE_KERAMIK {
            get {
                return ResourceManager.GetString("BKAT_BST_KLASSE_KERAMIK", resourceCulture);
            }
        }
        
        public static string BKAT_BST_KLASSE_KUNSTSTOFFBAHN {
            get {
                return ResourceManager.GetString("BKAT_BST_KLASSE_KUNSTSTOFFBAHN", resourceCulture);
            }
        }
        
        public static string BKAT_BST_KLASSE_KUNSTSTOFFBELAG {
            get {
                return ResourceManager.GetString("BKAT_BST_KLASSE_KUNSTSTOFFBELAG", resourceCulture);
            }
        }
        
        public static string BKAT_BST_KLASSE_KUPFER {
            get {
                return ResourceManager.GetString("BKAT_BST_KLASSE_KUPFER", resourceCulture);
            }
        }
        
        public static string BKAT_BST_KLASSE_LEHMPUTZ {
            get {
                return ResourceManager.GetString("BKAT_BST_KLASSE_LEHMPUTZ", resourceCulture);
            }
        }
        
        public static string BKAT_BST_KLASSE_LEICHTBETON {
            get {
                return ResourceManager.GetString("BKAT_BST_KLASSE_LEICHTBETON", resourceCulture);
            }
        }
        
        public static string BKAT_BST_KLASSE_LEICHTBETONSTEIN {
            get {
                return ResourceManager.GetString("BKAT_BST_KLASSE_LEICHTBETONSTEIN", resourceCulture);
            }
        }
        
        public static string BKAT_BST_KLASSE_LUFT {
            get {
                return ResourceManager.GetString("BKAT_BST_KLASSE_LUFT", resourceCulture);
            }
        }
        
        public static string BKAT_BST_KLASSE_MAUERWERK_SONSTIGE {
            get {
                return ResourceManager.GetString("BKAT_BST_KLASSE_MAUERWERK_SONSTIGE", resourceCulture);
            }
        }
        
        public static string BKAT_BST_KLASSE_MINERALWOLLE {
            get {
                return ResourceManager.GetString("BKAT_BST_KLASSE_MINERALWOLLE", resourceCulture);
            }
        }
        
        public static string BKAT_BST_KLASSE_MOERTEL {
            get {
                return ResourceManager.GetString("BKAT_BST_KLASSE_MOERTEL", resourceCulture);
            }
        }
        
        public static string BKAT_BST_KLASSE_NATURFASER {
            get {
                return ResourceManager.GetString("BKAT_BST_KLASSE_NATURFASER", resourceCulture);
            }
        }
        
        public static string BKAT_BST_KLASSE_NATURSTEIN {
            get {
                return ResourceManager.GetString("BKAT_BST_KLASSE_NATURSTEIN", resourceCulture);
            }
        }
        
        public static string BKAT_BST_KLASSE_NICHTBINDIG {
            get {
                return ResourceManager.GetString("BKAT_BST_KLASSE_NICHTBINDIG", resourceCulture);
            }
        }
        
        public static string BKAT_BST_KLASSE_NORMALBETON {
            get {
                return ResourceManager.GetString("BKAT_BST_KLASSE_NORMALBETON", resourceCulture);
            }
        }
        
        public static string BKAT_BST_KLASSE_PARKETT {
            get {
                return ResourceManager.GetString("BKAT_BST_KLASSE_PARKETT", resourceCulture);
            }
        }
        
        public static string BKAT_BST_KLASSE_PLATTE_SONSTIGE {
            get {
                return ResourceManager.GetString("BKAT_BST_KLASSE_PLATTE_SONSTIGE", resourceCulture);
            }
        }
        
        public static string BKAT_BST_KLASSE_POLYSTYROL {
            get {
                return ResourceManager.GetString("BKAT_BST_KLASSE_POLYSTYROL", resourceCulture);
            }
        }
        
        public static string BKAT_BST_KLASSE_POLYURETHAN {
            get {
                return ResourceManager.GetString("BKAT_BST_KLASSE_POLYURETHAN", resourceCulture);
            }
        }
        
        public static string BKAT_BST_KLASSE_PORENBETON {
            get {
                return ResourceManager.GetString("BKAT_BST_KLASSE_PORENBETON", resourceCulture);
            }
        }
        
        public static string BKAT_BST_KLASSE_SCHAUMGLAS {
            get {
                return ResourceManager.GetString("BKAT_BST_KLASSE_SCHAUMGLAS", resourceCulture);
            }
        }
        
        public static string BKAT_BST_KLASSE_STAHL {
            get {
                return ResourceManager.GetString("BKAT_BST_KLASSE_STAHL", resourceCulture);
            }
        }
        
        public static string BKAT_BST_KLASSE_STAHLBETON {
            get {
                return ResourceManager.GetString("BKAT_BST_KLASSE_STAHLBETON", resourceCulture);
            }
        }
        
        public static string BKAT_BST_KLASSE_STOFF_SONSTIGE {
            get {
                return ResourceManager.GetString("BKAT_BST_KLASSE_STOFF_SONSTIGE", resourceCulture);
            }
        }
        
        public static string BKAT_BST_KLASSE_TEXTILBELAG {
            get {
                return ResourceManager.GetString("BKAT_BST_KLASSE_TEXTILBELAG", resourceCulture);
            }
        }
        
        public static string BKAT_BST_KLASSE_TROCKENESTRICH {
            get {
                return ResourceManager.GetString("BKAT_BST_KLASSE_TROCKENESTRICH", resourceCulture);
            }
        }
        
        public static string BKAT_BST_KLASSE_VAKUUMDAEMMUNG {
            get {
                return ResourceManager.GetString("BKAT_BST_KLASSE_VAKUUMDAEMMUNG", resourceCulture);
            }
        }
        
        public static string BKAT_BST_KLASSE_VOLLHOLZ {
            get {
                return ResourceManager.GetString("BKAT_BST_KLASSE_VOLLHOLZ", resourceCulture);
            }
        }
        
        public static string BKAT_BST_KLASSE_ZEMENTESTRICH {
            get {
                return ResourceManager.GetString("BKAT_BST_KLASSE_ZEMENTESTRICH", resourceCulture);
            }
        }
        
        public static string BKAT_BST_KLASSE_ZEMENTPLATTE {
            get {
                return ResourceManager.GetString("BKAT_BST_KLASSE_ZEMENTPLATTE", resourceCulture);
            }
        }
        
        public static string BKAT_BST_KLASSE_ZEMENTPUTZ {
            get {
                return ResourceManager.GetString("BKAT_BST_KLASSE_ZEMENTPUTZ", resourceCulture);
            }
        }
        
        public static string BKAT_BST_KLASSE_ZIEGEL {
            get {
                return ResourceManager.GetString("BKAT_BST_KLASSE_ZIEGEL", resourceCulture);
            }
        }
        
        public static string BKAT_BTA_GRUPPE_DAECHER {
            get {
                return ResourceManager.GetString("BKAT_BTA_GRUPPE_DAECHER", resourceCulture);
            }
        }
        
        public static string BKAT_BTA_GRUPPE_DECKEN {
            get {
                return ResourceManager.GetString("BKAT_BTA_GRUPPE_DECKEN", resourceCulture);
            }
        }
        
        public static string BKAT_BTA_GRUPPE_OEFFNUNGEN {
            get {
                return ResourceManager.GetString("BKAT_BTA_GRUPPE_OEFFNUNGEN", resourceCulture);
            }
        }
        
        public static string BKAT_BTA_GRUPPE_SONSTIGE {
            get {
                return ResourceManager.GetString("BKAT_BTA_GRUPPE_SONSTIGE", resourceCulture);
            }
        }
        
        public static string BKAT_BTA_GRUPPE_WAENDE {
            get {
                return ResourceManager.GetString("BKAT_BTA_GRUPPE_WAENDE", resourceCulture);
            }
        }
        
        public static string BKAT_BTA_KLASSE_AUSSENWAND {
            get {
                return ResourceManager.GetString("BKAT_BTA_KLASSE_AUSSENWAND", resourceCulture);
            }
        }
        
        public static string BKAT_BTA_KLASSE_AUSSENWAND_ERDREICH {
            get {
                return ResourceManager.GetString("BKAT_BTA_KLASSE_AUSSENWAND_ERDREICH", resourceCulture);
            }
        }
        
        public static string BKAT_BTA_KLASSE_BODENPLATTE {
            get {
                return ResourceManager.GetString("BKAT_BTA_KLASSE_BODENPLATTE", resourceCulture);
            }
        }
        
        public static string BKAT_BTA_KLASSE_DACHFENSTER {
            get {
                return ResourceManager.GetString("BKAT_BTA_KLASSE_DACHFENSTER", resourceCulture);
            }
        }
        
        public static string BKAT_BTA_KLASSE_DECKE_OBEN {
            get {
                return ResourceManager.GetString("BKAT_BTA_KLASSE_DECKE_OBEN", resourceCulture);
            }
        }
        
        public static string BKAT_BTA_KLASSE_DECKE_UNTEN {
            get {
                return ResourceManager.GetString("BKAT_BTA_KLASSE_DECKE_UNTEN", resourceCulture);
            }
        }
        
        public static string BKAT_BTA_KLASSE_FENSTER {
            get {
                return ResourceManager.GetString("BKAT_BTA_KLASSE_FENSTER", resourceCulture);
            }
        }
        
        public static string BKAT_BTA_KLASSE_FLACHDACH {
            get {
                return ResourceManager.GetString("BKAT_BTA_KLASSE_FLACHDACH", resourceCulture);
            }
        }
        
        public static string BKAT_BTA_KLASSE_GESCHOSSDECKE {
            get {
                return ResourceManager.GetString("BKAT_BTA_KLASSE_GESCHOSSDECKE", resourceCulture);
            }
        }
        
        public static string BKAT_BTA_KLASSE_HAUSTECHNIK {
            get {
                return ResourceManager.GetString("BKAT_BTA_KLASSE_HAUSTECHNIK", resourceCulture);
            }
        }
        
        public static string BKAT_BTA_KLASSE_INNENWAND {
            get {
                return ResourceManager.GetString("BKAT_BTA_KLASSE_INNENWAND", resourceCulture);
            }
        }
        
        public static string BKAT_BTA_KLASSE_SONSTIGES {
            get {
                return ResourceManager.GetString("BKAT_BTA_KLASSE_SONSTIGES", resourceCulture);
            }
        }
        
        public static string BKAT_BTA_KLASSE_STEILDACH {
            get {
                return ResourceManager.GetString("BKAT_BTA_KLASSE_STEILDACH", resourceCulture);
            }
        }
        
        public static string BKAT_BTA_KLASSE_TUER {
            get {
                return ResourceManager.GetString("BKAT_BTA_KLASSE_TUER", resourceCulture);
            }
        }
        
        public static string BKAT_BTA_KLASSE_VORHANGFASSADE {
            get {
                return ResourceManager.GetString("BKAT_BTA_KLASSE_VORHANGFASSADE", resourceCulture);
            }
        }
        
        public static string BKAT_GEEIGNET {
            get {
                return ResourceManager.GetString("BKAT_GEEIGNET", resourceCulture);
            }
        }
        
        public static string BKAT_GRUND_OEFFNUNG_OHNE_U {
            get {
                return ResourceManager.GetString("BKAT_GRUND_OEFFNUNG_OHNE_U", resourceCulture);
            }
        }
        
        public static string BKAT_GRUND_OHNE_SCHICHT {
            get {
                return ResourceManager.GetString("BKAT_GRUND_OHNE_SCHICHT", resourceCulture);
            }
        }
        
        public static string BKAT_GRUND_SCHICHT_OHNE_KENNWERT {
            get {
                return ResourceManager.GetString("BKAT_GRUND_SCHICHT_OHNE_KENNWERT", resourceCulture);
            }
        }
        
        public static string BKAT_GRUND_SCHICHT_OHNE_LAMBDA {
            get {
                return ResourceManager.GetString("BKAT_GRUND_SCHICHT_OHNE_LAMBDA", resourceCulture);
            }
        }
        
        public static string BKAT_GRUPPE_KEINE {
            get {
                return ResourceManager.GetString("BKAT_GRUPPE_KEINE", resourceCulture);
            }
        }
        
        public static string BKAT_HERKUNFT_EIGEN {
            get {
                return ResourceManager.GetString("BKAT_HERKUNFT_EIGEN", resourceCulture);
            }
        }
        
        public static string BKAT_HERKUNFT_IMPORT {
            get {
                return ResourceManager.GetString("BKAT_HERKUNFT_IMPORT", resourceCulture);
            }
        }
        
        public static string BKAT_IMPORT_QUELLE {
            get {
                return ResourceManager.GetString("BKAT_IMPORT_QUELLE", resourceCulture);
            }
        }
        
        public static string BKAT_KLASSE_KEINE {
            get {
                return ResourceManager.GetString("BKAT_KLASSE_KEINE", resourceCulture);
            }
        }
        
        public static string BKAT_LBL_EIGNUNG {
            get {
                return ResourceManager.GetString("BKAT_LBL_EIGNUNG", resourceCulture);
            }
        }
        
        public static string BKAT_LBL_GRUPPE {
            get {
                return ResourceManager.GetString("BKAT_LBL_GRUPPE", resourceCulture);
            }
        }
        
        public static string BKAT_LBL_KLASSE {
            get {
                return ResourceManager.GetString("BKAT_LBL_KLASSE", resourceCulture);
            }
        }
        
        public static string BKAT_MARKE_NUR_U {
            get {
                return ResourceManager.GetString("BKAT_MARKE_NUR_U", resourceCulture);
            }
        }
        
        public static string BKAT_MARKE_UNGEEIGNET {
            get {
                return ResourceManager.GetString("BKAT_MARKE_UNGEEIGNET", resourceCulture);
            }
        }
        
        public static string BKAT_SCHALTER_NUR_GEEIGNETE {
            get {
                return ResourceManager.GetString("BKAT_SCHALTER_NUR_GEEIGNETE", resourceCulture);
            }
        }
        
        public static string BKAT_UNGEEIGNET {
            get {
                return ResourceManager.GetString("BKAT_UNGEEIGNET", resourceCulture);
            }
        }
        
        public static string BKB_ANMERKUNG {
            get {
                return ResourceManager.GetString("BKB_ANMERKUNG", resourceCulture);
            }
        }
        
        public static string BKB_BTN_ANWENDEN {
            get {
                return ResourceManager.GetString("BKB_BTN_ANWENDEN", resourceCulture);
            }
        }
        
        public static string BKB_BTN_BEREINIGEN {
            get {
                return ResourceManager.GetString("BKB_BTN_BEREINIGEN", resourceCulture);
            }
        }
        
        public static string BKB_BTN_ERNEUT {
            get {
                return ResourceManager.GetString("BKB_BTN_ERNEUT", resourceCulture);
            }
        }
        
        public static string BKB_EINLEITUNG {
            get {
                return ResourceManager.GetString("BKB_EINLEITUNG", resourceCulture);
            }
        }
        
        public static string BKB_ERGEBNIS {
            get {
                return ResourceManager.GetString("BKB_ERGEBNIS", resourceCulture);
            }
        }
        
        public static string BKB_FEHLER {
            get {
                return ResourceManager.GetString("BKB_FEHLER", resourceCulture);
            }
        }
        
        public static string BKB_FRAGE {
            get {
                return ResourceManager.GetString("BKB_FRAGE", resourceCulture);
            }
        }
        
        public static string BKB_GRUPPE_AUFBAUSCHICHTFOLGE {
            get {
                return ResourceManager.GetString("BKB_GRUPPE_AUFBAUSCHICHTFOLGE", resourceCulture);
            }
        }
        
        public static string BKB_GRUPPE_BAUSTOFFKENNWERTE {
            get {
                return ResourceManager.GetString("BKB_GRUPPE_BAUSTOFFKENNWERTE", resourceCulture);
            }
        }
        
        public static string BKB_GRUPPE_BAUSTOFFKLASSE {
            get {
                return ResourceManager.GetString("BKB_GRUPPE_BAUSTOFFKLASSE", resourceCulture);
            }
        }
        
        public static string BKB_GRUPPE_BAUSTOFFUNBENUTZT {
            get {
                return ResourceManager.GetString("BKB_GRUPPE_BAUSTOFFUNBENUTZT", resourceCulture);
            }
        }
        
        public static string BKB_HERLEITUNG_GRUPPE {
            get {
                return ResourceManager.GetString("BKB_HERLEITUNG_GRUPPE", resourceCulture);
            }
        }
        
        public static string BKB_HERLEITUNG_NAME {
            get {
                return ResourceManager.GetString("BKB_HERLEITUNG_NAME", resourceCulture);
            }
        }
        
        public static string BKB_HERLEITUNG_TEILKATALOG {
            get {
                return ResourceManager.GetString("BKB_HERLEITUNG_TEILKATALOG", resourceCulture);
            }
        }
        
        public static string BKB_HINWEIS_LOESCHEN {
            get {
                return ResourceManager.GetString("BKB_HINWEIS_LOESCHEN", resourceCulture);
            }
        }
        
        public static string BKB_JA {
            get {
                return ResourceManager.GetString("BKB_JA", resourceCulture);
            }
        }
        
        public static string BKB_LEER {
            get {
                return ResourceManager.GetString("BKB_LEER", resourceCulture);
            }
        }
        
        public static string BKB_NEIN {
            get {
                return ResourceManager.GetString("BKB_NEIN", resourceCulture);
            }
        }
        
        public static string BKB_NICHT_ZAEHLBAR {
            get {
                return ResourceManager.GetString("BKB_NICHT_ZAEHLBAR", resourceCulture);
            }
        }
        
        public static string BKB_SP_GRUNDMENGE {
            get {
                return ResourceManager.GetString("BKB_SP_GRUNDMENGE", resourceCulture);
            }
        }
        
        public static string BKB_SP_GRUPPE {
            get {
                return ResourceManager.GetString("BKB_SP_GRUPPE", resourceCulture);
            }
        }
        
        public static string BKB_SP_GRUPPEN {
            get {
                return ResourceManager.GetString("BKB_SP_GRUPPEN", resourceCulture);
            }
        }
        
        public static string BKB_SP_ZAHL {
            get {
                return ResourceManager.GetString("BKB_SP_ZAHL", resourceCulture);
            }
        }
        
        public static string BKB_TITEL {
            get {
                return ResourceManager.GetString("BKB_TITEL", resourceCulture);
            }
        }
        
        public static string BKB_VORSCHLAG {
            get {
                return ResourceManager.GetString("BKB_VORSCHLAG", resourceCulture);
            }
        }
        
        public static string BKB_WEITERE {
            get {
                return ResourceManager.GetString("BKB_WEITERE", resourceCulture);
            }
        }
        
        public static string BKB_ZIEL {
            get {
                return ResourceManager.GetString("BKB_ZIEL", resourceCulture);
            }
        }
        
        public static string BKGR_GRUPPE_UNBEKANNT {
            get {
                return ResourceManager.GetString("BKGR_GRUPPE_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string BKGR_KLASSE_GEHOERT_ZU {
            get {
                return ResourceManager.GetString("BKGR_KLASSE_GEHOERT_ZU", resourceCulture);
            }
        }
        
        public static string BKGR_KLASSE_UNBEKANNT {
            get {
                return ResourceManager.GetString("BKGR_KLASSE_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string BKIZ_ABL_ABSCHNITTSNUMMER {
            get {
                return ResourceManager.GetString("BKIZ_ABL_ABSCHNITTSNUMMER", resourceCulture);
            }
        }
        
        public static string BKIZ_ABL_ABSCHNITT_FEHLT {
            get {
                return ResourceManager.GetString("BKIZ_ABL_ABSCHNITT_FEHLT", resourceCulture);
            }
        }
        
        public static string BKIZ_ABL_AUFBAU_FEHLT {
            get {
                return ResourceManager.GetString("BKIZ_ABL_AUFBAU_FEHLT", resourceCulture);
            }
        }
    }
}
