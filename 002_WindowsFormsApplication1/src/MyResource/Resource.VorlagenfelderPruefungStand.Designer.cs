namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {
        public static string VF_PRUEF_FORMAT_RTF {
            get {
                return ResourceManager.GetString("VF_PRUEF_FORMAT_RTF", resourceCulture);
            }
        }
        public static string VF_PRUEF_FORMAT_TUN {
            get {
                return ResourceManager.GetString("VF_PRUEF_FORMAT_TUN", resourceCulture);
            }
        }
        public static string VF_PRUEF_FUNDORT {
            get {
                return ResourceManager.GetString("VF_PRUEF_FUNDORT", resourceCulture);
            }
        }
        public static string VF_PRUEF_GROESSE {
            get {
                return ResourceManager.GetString("VF_PRUEF_GROESSE", resourceCulture);
            }
        }
        public static string VF_PRUEF_GROESSE_ENTPACKT {
            get {
                return ResourceManager.GetString("VF_PRUEF_GROESSE_ENTPACKT", resourceCulture);
            }
        }
        public static string VF_PRUEF_GROESSE_TUN {
            get {
                return ResourceManager.GetString("VF_PRUEF_GROESSE_TUN", resourceCulture);
            }
        }
        public static string VF_PRUEF_GRUND_KEIN_WORD {
            get {
                return ResourceManager.GetString("VF_PRUEF_GRUND_KEIN_WORD", resourceCulture);
            }
        }
        public static string VF_PRUEF_GRUND_LEER {
            get {
                return ResourceManager.GetString("VF_PRUEF_GRUND_LEER", resourceCulture);
            }
        }
        public static string VF_PRUEF_GRUPPE_FEHLER {
            get {
                return ResourceManager.GetString("VF_PRUEF_GRUPPE_FEHLER", resourceCulture);
            }
        }
        public static string VF_PRUEF_GRUPPE_HINWEIS {
            get {
                return ResourceManager.GetString("VF_PRUEF_GRUPPE_HINWEIS", resourceCulture);
            }
        }
        public static string VF_PRUEF_GRUPPE_WARNUNG {
            get {
                return ResourceManager.GetString("VF_PRUEF_GRUPPE_WARNUNG", resourceCulture);
            }
        }
        public static string VF_PRUEF_GUELTIGKEIT {
            get {
                return ResourceManager.GetString("VF_PRUEF_GUELTIGKEIT", resourceCulture);
            }
        }
        public static string VF_PRUEF_GUELTIGKEIT_TUN {
            get {
                return ResourceManager.GetString("VF_PRUEF_GUELTIGKEIT_TUN", resourceCulture);
            }
        }
        public static string VF_PRUEF_KAPITEL_DOPPELT {
            get {
                return ResourceManager.GetString("VF_PRUEF_KAPITEL_DOPPELT", resourceCulture);
            }
        }
        public static string VF_PRUEF_KAPITEL_DOPPELT_TUN {
            get {
                return ResourceManager.GetString("VF_PRUEF_KAPITEL_DOPPELT_TUN", resourceCulture);
            }
        }
        public static string VF_PRUEF_KAPITEL_IM_BLOCK {
            get {
                return ResourceManager.GetString("VF_PRUEF_KAPITEL_IM_BLOCK", resourceCulture);
            }
        }
        public static string VF_PRUEF_KAPITEL_IM_BLOCK_TUN {
            get {
                return ResourceManager.GetString("VF_PRUEF_KAPITEL_IM_BLOCK_TUN", resourceCulture);
            }
        }
        public static string VF_PRUEF_KAPITEL_NEU {
            get {
                return ResourceManager.GetString("VF_PRUEF_KAPITEL_NEU", resourceCulture);
            }
        }
        public static string VF_PRUEF_KAPITEL_NEU_TUN {
            get {
                return ResourceManager.GetString("VF_PRUEF_KAPITEL_NEU_TUN", resourceCulture);
            }
        }
        public static string VF_PRUEF_KEINE_BEFUNDE {
            get {
                return ResourceManager.GetString("VF_PRUEF_KEINE_BEFUNDE", resourceCulture);
            }
        }
        public static string VF_PRUEF_KLAMMER_OFFEN {
            get {
                return ResourceManager.GetString("VF_PRUEF_KLAMMER_OFFEN", resourceCulture);
            }
        }
        public static string VF_PRUEF_KLAMMER_OFFEN_TUN {
            get {
                return ResourceManager.GetString("VF_PRUEF_KLAMMER_OFFEN_TUN", resourceCulture);
            }
        }
        public static string VF_PRUEF_KOMMENTARE {
            get {
                return ResourceManager.GetString("VF_PRUEF_KOMMENTARE", resourceCulture);
            }
        }
        public static string VF_PRUEF_KOMMENTARE_TUN {
            get {
                return ResourceManager.GetString("VF_PRUEF_KOMMENTARE_TUN", resourceCulture);
            }
        }
        public static string VF_PRUEF_KONTEXT_GEBAEUDE {
            get {
                return ResourceManager.GetString("VF_PRUEF_KONTEXT_GEBAEUDE", resourceCulture);
            }
        }
        public static string VF_PRUEF_KONTEXT_STAND {
            get {
                return ResourceManager.GetString("VF_PRUEF_KONTEXT_STAND", resourceCulture);
            }
        }
        public static string VF_PRUEF_KONTEXT_TUN {
            get {
                return ResourceManager.GetString("VF_PRUEF_KONTEXT_TUN", resourceCulture);
            }
        }
        public static string VF_PRUEF_KOPF {
            get {
                return ResourceManager.GetString("VF_PRUEF_KOPF", resourceCulture);
            }
        }
        public static string VF_PRUEF_KOPF_OHNE_NAME {
            get {
                return ResourceManager.GetString("VF_PRUEF_KOPF_OHNE_NAME", resourceCulture);
            }
        }
        public static string VF_PRUEF_LISTE {
            get {
                return ResourceManager.GetString("VF_PRUEF_LISTE", resourceCulture);
            }
        }
        public static string VF_PRUEF_MAKROS {
            get {
                return ResourceManager.GetString("VF_PRUEF_MAKROS", resourceCulture);
            }
        }
        public static string VF_PRUEF_MAKROS_TUN {
            get {
                return ResourceManager.GetString("VF_PRUEF_MAKROS_TUN", resourceCulture);
            }
        }
        public static string VF_PRUEF_MARKE_UNBEKANNT {
            get {
                return ResourceManager.GetString("VF_PRUEF_MARKE_UNBEKANNT", resourceCulture);
            }
        }
        public static string VF_PRUEF_MARKE_UNBEKANNT_TUN {
            get {
                return ResourceManager.GetString("VF_PRUEF_MARKE_UNBEKANNT_TUN", resourceCulture);
            }
        }
        public static string VF_PRUEF_MUSTER_OHNE_ROLLEN {
            get {
                return ResourceManager.GetString("VF_PRUEF_MUSTER_OHNE_ROLLEN", resourceCulture);
            }
        }
        public static string VF_PRUEF_MUSTER_OHNE_ROLLEN_TUN {
            get {
                return ResourceManager.GetString("VF_PRUEF_MUSTER_OHNE_ROLLEN_TUN", resourceCulture);
            }
        }
        public static string VF_PRUEF_NORMALFORM {
            get {
                return ResourceManager.GetString("VF_PRUEF_NORMALFORM", resourceCulture);
            }
        }
        public static string VF_PRUEF_NORMALFORM_TUN {
            get {
                return ResourceManager.GetString("VF_PRUEF_NORMALFORM_TUN", resourceCulture);
            }
        }
        public static string VF_PRUEF_OHNE_PLATZHALTER {
            get {
                return ResourceManager.GetString("VF_PRUEF_OHNE_PLATZHALTER", resourceCulture);
            }
        }
        public static string VF_PRUEF_OHNE_PLATZHALTER_TUN {
            get {
                return ResourceManager.GetString("VF_PRUEF_OHNE_PLATZHALTER_TUN", resourceCulture);
            }
        }
        public static string VF_PRUEF_ORT {
            get {
                return ResourceManager.GetString("VF_PRUEF_ORT", resourceCulture);
            }
        }
        public static string VF_PRUEF_ORT_ABSATZ {
            get {
                return ResourceManager.GetString("VF_PRUEF_ORT_ABSATZ", resourceCulture);
            }
        }
        public static string VF_PRUEF_ORT_ABSATZ_LEER {
            get {
                return ResourceManager.GetString("VF_PRUEF_ORT_ABSATZ_LEER", resourceCulture);
            }
        }
        public static string VF_PRUEF_ORT_BILD {
            get {
                return ResourceManager.GetString("VF_PRUEF_ORT_BILD", resourceCulture);
            }
        }
        public static string VF_PRUEF_ORT_DATEI {
            get {
                return ResourceManager.GetString("VF_PRUEF_ORT_DATEI", resourceCulture);
            }
        }
        public static string VF_PRUEF_ORT_EIGENSCHAFTEN {
            get {
                return ResourceManager.GetString("VF_PRUEF_ORT_EIGENSCHAFTEN", resourceCulture);
            }
        }
        public static string VF_PRUEF_ORT_FORMATVORLAGEN {
            get {
                return ResourceManager.GetString("VF_PRUEF_ORT_FORMATVORLAGEN", resourceCulture);
            }
        }
        public static string VF_PRUEF_ORT_KOMMENTARE {
            get {
                return ResourceManager.GetString("VF_PRUEF_ORT_KOMMENTARE", resourceCulture);
            }
        }
        public static string VF_PRUEF_ORT_MUSTER {
            get {
                return ResourceManager.GetString("VF_PRUEF_ORT_MUSTER", resourceCulture);
            }
        }
        public static string VF_PRUEF_ORT_STEUERELEMENT {
            get {
                return ResourceManager.GetString("VF_PRUEF_ORT_STEUERELEMENT", resourceCulture);
            }
        }
        public static string VF_PRUEF_ORT_TUN_ABSATZ {
            get {
                return ResourceManager.GetString("VF_PRUEF_ORT_TUN_ABSATZ", resourceCulture);
            }
        }
        public static string VF_PRUEF_ORT_TUN_BILD {
            get {
                return ResourceManager.GetString("VF_PRUEF_ORT_TUN_BILD", resourceCulture);
            }
        }
        public static string VF_PRUEF_ORT_TUN_BILD_SATZ {
            get {
                return ResourceManager.GetString("VF_PRUEF_ORT_TUN_BILD_SATZ", resourceCulture);
            }
        }
        public static string VF_PRUEF_ORT_TUN_EXCEL {
            get {
                return ResourceManager.GetString("VF_PRUEF_ORT_TUN_EXCEL", resourceCulture);
            }
        }
        public static string VF_PRUEF_ORT_TUN_HAUPTTEXT {
            get {
                return ResourceManager.GetString("VF_PRUEF_ORT_TUN_HAUPTTEXT", resourceCulture);
            }
        }
        public static string VF_PRUEF_ORT_TUN_MUSTER {
            get {
                return ResourceManager.GetString("VF_PRUEF_ORT_TUN_MUSTER", resourceCulture);
            }
        }
        public static string VF_PRUEF_ORT_TUN_SDT {
            get {
                return ResourceManager.GetString("VF_PRUEF_ORT_TUN_SDT", resourceCulture);
            }
        }
        public static string VF_PRUEF_ORT_TUN_SDT_TABELLE {
            get {
                return ResourceManager.GetString("VF_PRUEF_ORT_TUN_SDT_TABELLE", resourceCulture);
            }
        }
        public static string VF_PRUEF_ORT_TUN_WENN {
            get {
                return ResourceManager.GetString("VF_PRUEF_ORT_TUN_WENN", resourceCulture);
            }
        }
        public static string VF_PRUEF_ORT_TUN_ZELLE {
            get {
                return ResourceManager.GetString("VF_PRUEF_ORT_TUN_ZELLE", resourceCulture);
            }
        }
        public static string VF_PRUEF_ORT_ZELLE {
            get {
                return ResourceManager.GetString("VF_PRUEF_ORT_ZELLE", resourceCulture);
            }
        }
        public static string VF_PRUEF_ORT_ZELLE_LEER {
            get {
                return ResourceManager.GetString("VF_PRUEF_ORT_ZELLE_LEER", resourceCulture);
            }
        }
        public static string VF_PRUEF_PAARSICHT {
            get {
                return ResourceManager.GetString("VF_PRUEF_PAARSICHT", resourceCulture);
            }
        }
        public static string VF_PRUEF_PAARSICHT_TUN {
            get {
                return ResourceManager.GetString("VF_PRUEF_PAARSICHT_TUN", resourceCulture);
            }
        }
        public static string VF_PRUEF_POSITION {
            get {
                return ResourceManager.GetString("VF_PRUEF_POSITION", resourceCulture);
            }
        }
        public static string VF_PRUEF_POSITION_TUN {
            get {
                return ResourceManager.GetString("VF_PRUEF_POSITION_TUN", resourceCulture);
            }
        }
        public static string VF_PRUEF_SPAETER {
            get {
                return ResourceManager.GetString("VF_PRUEF_SPAETER", resourceCulture);
            }
        }
        public static string VF_PRUEF_SPAETER_TUN_BILD {
            get {
                return ResourceManager.GetString("VF_PRUEF_SPAETER_TUN_BILD", resourceCulture);
            }
        }
        public static string VF_PRUEF_SPAETER_TUN_NACHFOLGER {
            get {
                return ResourceManager.GetString("VF_PRUEF_SPAETER_TUN_NACHFOLGER", resourceCulture);
            }
        }
        public static string VF_PRUEF_SPAETER_TUN_VORGEMERKT {
            get {
                return ResourceManager.GetString("VF_PRUEF_SPAETER_TUN_VORGEMERKT", resourceCulture);
            }
        }
        public static string VF_PRUEF_SPRACHE {
            get {
                return ResourceManager.GetString("VF_PRUEF_SPRACHE", resourceCulture);
            }
        }
        public static string VF_PRUEF_SPRACHE_DE {
            get {
                return ResourceManager.GetString("VF_PRUEF_SPRACHE_DE", resourceCulture);
            }
        }
        public static string VF_PRUEF_SPRACHE_EN {
            get {
                return ResourceManager.GetString("VF_PRUEF_SPRACHE_EN", resourceCulture);
            }
        }
        public static string VF_PRUEF_SPRACHE_TUN {
            get {
                return ResourceManager.GetString("VF_PRUEF_SPRACHE_TUN", resourceCulture);
            }
        }
        public static string VF_PRUEF_STELLE_BILD {
            get {
                return ResourceManager.GetString("VF_PRUEF_STELLE_BILD", resourceCulture);
            }
        }
        public static string VF_PRUEF_STELLE_KOPFFUSS {
            get {
                return ResourceManager.GetString("VF_PRUEF_STELLE_KOPFFUSS", resourceCulture);
            }
        }
        public static string VF_PRUEF_STELLE_MUSTER {
            get {
                return ResourceManager.GetString("VF_PRUEF_STELLE_MUSTER", resourceCulture);
            }
        }
        public static string VF_PRUEF_STELLE_NOTE {
            get {
                return ResourceManager.GetString("VF_PRUEF_STELLE_NOTE", resourceCulture);
            }
        }
        public static string VF_PRUEF_STELLE_OHNE_WENN {
            get {
                return ResourceManager.GetString("VF_PRUEF_STELLE_OHNE_WENN", resourceCulture);
            }
        }
        public static string VF_PRUEF_STELLE_SATZ {
            get {
                return ResourceManager.GetString("VF_PRUEF_STELLE_SATZ", resourceCulture);
            }
        }
        public static string VF_PRUEF_STELLE_SDT_SATZ {
            get {
                return ResourceManager.GetString("VF_PRUEF_STELLE_SDT_SATZ", resourceCulture);
            }
        }
        public static string VF_PRUEF_STELLE_SDT_TABELLE {
            get {
                return ResourceManager.GetString("VF_PRUEF_STELLE_SDT_TABELLE", resourceCulture);
            }
        }
        public static string VF_PRUEF_STELLE_TEXTFELD {
            get {
                return ResourceManager.GetString("VF_PRUEF_STELLE_TEXTFELD", resourceCulture);
            }
        }
        public static string VF_PRUEF_STELLE_WORD {
            get {
                return ResourceManager.GetString("VF_PRUEF_STELLE_WORD", resourceCulture);
            }
        }
        public static string VF_PRUEF_STELLE_ZELLE {
            get {
                return ResourceManager.GetString("VF_PRUEF_STELLE_ZELLE", resourceCulture);
            }
        }
        public static string VF_PRUEF_STIL_FEHLT {
            get {
                return ResourceManager.GetString("VF_PRUEF_STIL_FEHLT", resourceCulture);
            }
        }
        public static string VF_PRUEF_STIL_OHNE_EBENE {
            get {
                return ResourceManager.GetString("VF_PRUEF_STIL_OHNE_EBENE", resourceCulture);
            }
        }
        public static string VF_PRUEF_STIL_UEBERSCHRIFT {
            get {
                return ResourceManager.GetString("VF_PRUEF_STIL_UEBERSCHRIFT", resourceCulture);
            }
        }
        public static string VF_PRUEF_SZENARIO_GEMISCHT {
            get {
                return ResourceManager.GetString("VF_PRUEF_SZENARIO_GEMISCHT", resourceCulture);
            }
        }
        public static string VF_PRUEF_SZENARIO_GEMISCHT_SAMMEL {
            get {
                return ResourceManager.GetString("VF_PRUEF_SZENARIO_GEMISCHT_SAMMEL", resourceCulture);
            }
        }
        public static string VF_PRUEF_SZENARIO_GEMISCHT_TUN {
            get {
                return ResourceManager.GetString("VF_PRUEF_SZENARIO_GEMISCHT_TUN", resourceCulture);
            }
        }
        public static string VF_PRUEF_SZENARIO_WEITERE {
            get {
                return ResourceManager.GetString("VF_PRUEF_SZENARIO_WEITERE", resourceCulture);
            }
        }
        public static string VF_PRUEF_TEIL_ENDNOTE {
            get {
                return ResourceManager.GetString("VF_PRUEF_TEIL_ENDNOTE", resourceCulture);
            }
        }
        public static string VF_PRUEF_TEIL_ENDNOTEN {
            get {
                return ResourceManager.GetString("VF_PRUEF_TEIL_ENDNOTEN", resourceCulture);
            }
        }
        public static string VF_PRUEF_TEIL_FUSSNOTE {
            get {
                return ResourceManager.GetString("VF_PRUEF_TEIL_FUSSNOTE", resourceCulture);
            }
        }
        public static string VF_PRUEF_TEIL_FUSSNOTEN {
            get {
                return ResourceManager.GetString("VF_PRUEF_TEIL_FUSSNOTEN", resourceCulture);
            }
        }
        public static string VF_PRUEF_TEIL_FUSSZEILE {
            get {
                return ResourceManager.GetString("VF_PRUEF_TEIL_FUSSZEILE", resourceCulture);
            }
        }
        public static string VF_PRUEF_TEIL_KOPFZEILE {
            get {
                return ResourceManager.GetString("VF_PRUEF_TEIL_KOPFZEILE", resourceCulture);
            }
        }
        public static string VF_PRUEF_TEIL_NUMMERIERUNG {
            get {
                return ResourceManager.GetString("VF_PRUEF_TEIL_NUMMERIERUNG", resourceCulture);
            }
        }
        public static string VF_PRUEF_TEIL_RUMPF {
            get {
                return ResourceManager.GetString("VF_PRUEF_TEIL_RUMPF", resourceCulture);
            }
        }
        public static string VF_PRUEF_TEIL_TEXTFELD {
            get {
                return ResourceManager.GetString("VF_PRUEF_TEIL_TEXTFELD", resourceCulture);
            }
        }
        public static string VF_PRUEF_TITEL {
            get {
                return ResourceManager.GetString("VF_PRUEF_TITEL", resourceCulture);
            }
        }
        public static string VF_PRUEF_UEBERSCHRIFTEN {
            get {
                return ResourceManager.GetString("VF_PRUEF_UEBERSCHRIFTEN", resourceCulture);
            }
        }
        public static string VF_PRUEF_UEBERSCHRIFTEN_TUN {
            get {
                return ResourceManager.GetString("VF_PRUEF_UEBERSCHRIFTEN_TUN", resourceCulture);
            }
        }
        public static string VF_PRUEF_UNBEKANNT {
            get {
                return ResourceManager.GetString("VF_PRUEF_UNBEKANNT", resourceCulture);
            }
        }
        public static string VF_PRUEF_UNBEKANNT_TUN {
            get {
                return ResourceManager.GetString("VF_PRUEF_UNBEKANNT_TUN", resourceCulture);
            }
        }
        public static string VF_PRUEF_UNLESBAR {
            get {
                return ResourceManager.GetString("VF_PRUEF_UNLESBAR", resourceCulture);
            }
        }
        public static string VF_PRUEF_UNLESBAR_TUN {
            get {
                return ResourceManager.GetString("VF_PRUEF_UNLESBAR_TUN", resourceCulture);
            }
        }
        public static string VF_PRUEF_VORLAGENVERWEIS {
            get {
                return ResourceManager.GetString("VF_PRUEF_VORLAGENVERWEIS", resourceCulture);
            }
        }
        public static string VF_PRUEF_VORLAGENVERWEIS_TUN {
            get {
                return ResourceManager.GetString("VF_PRUEF_VORLAGENVERWEIS_TUN", resourceCulture);
            }
        }
        public static string VF_PRUEF_VORSCHLAG_TUN {
            get {
                return ResourceManager.GetString("VF_PRUEF_VORSCHLAG_TUN", resourceCulture);
            }
        }
        public static string VF_PRUEF_WAS_TUN {
            get {
                return ResourceManager.GetString("VF_PRUEF_WAS_TUN", resourceCulture);
            }
        }
        public static string VF_PRUEF_WENN_KEIN_SCHALTER {
            get {
                return ResourceManager.GetString("VF_PRUEF_WENN_KEIN_SCHALTER", resourceCulture);
            }
        }
        public static string VF_PRUEF_WENN_OHNE_SCHALTER {
            get {
                return ResourceManager.GetString("VF_PRUEF_WENN_OHNE_SCHALTER", resourceCulture);
            }
        }
        public static string VF_PRUEF_WENN_TUN {
            get {
                return ResourceManager.GetString("VF_PRUEF_WENN_TUN", resourceCulture);
            }
        }
        public static string VF_STAMM__BILD__SPEICHERTEMPERATUREN {
            get {
                return ResourceManager.GetString("VF_STAMM__BILD__SPEICHERTEMPERATUREN", resourceCulture);
            }
        }
        public static string VF_STAND__ANZEIGE {
            get {
                return ResourceManager.GetString("VF_STAND__ANZEIGE", resourceCulture);
            }
        }
        public static string VF_STAND__BANDBREITE__AMORTISATION {
            get {
                return ResourceManager.GetString("VF_STAND__BANDBREITE__AMORTISATION", resourceCulture);
            }
        }
        public static string VF_STAND__BANDBREITE__EINSTUFUNG {
            get {
                return ResourceManager.GetString("VF_STAND__BANDBREITE__EINSTUFUNG", resourceCulture);
            }
        }
        public static string VF_STAND__BANDBREITE__ERWARTET {
            get {
                return ResourceManager.GetString("VF_STAND__BANDBREITE__ERWARTET", resourceCulture);
            }
        }
        public static string VF_STAND__BANDBREITE__GUENSTIG {
            get {
                return ResourceManager.GetString("VF_STAND__BANDBREITE__GUENSTIG", resourceCulture);
            }
        }
        public static string VF_STAND__BANDBREITE__SPANNE {
            get {
                return ResourceManager.GetString("VF_STAND__BANDBREITE__SPANNE", resourceCulture);
            }
        }
        public static string VF_STAND__BANDBREITE__UNGUENSTIG {
            get {
                return ResourceManager.GetString("VF_STAND__BANDBREITE__UNGUENSTIG", resourceCulture);
            }
        }
        public static string VF_STAND__BEARBEITER {
            get {
                return ResourceManager.GetString("VF_STAND__BEARBEITER", resourceCulture);
            }
        }
        public static string VF_STAND__BESCHREIBUNG {
            get {
                return ResourceManager.GetString("VF_STAND__BESCHREIBUNG", resourceCulture);
            }
        }
        public static string VF_STAND__BEZEICHNER {
            get {
                return ResourceManager.GetString("VF_STAND__BEZEICHNER", resourceCulture);
            }
        }
        public static string VF_STAND__BILD__BEDARF_KAELTE {
            get {
                return ResourceManager.GetString("VF_STAND__BILD__BEDARF_KAELTE", resourceCulture);
            }
        }
        public static string VF_STAND__BILD__BEDARF_STROM {
            get {
                return ResourceManager.GetString("VF_STAND__BILD__BEDARF_STROM", resourceCulture);
            }
        }
        public static string VF_STAND__BILD__BEDARF_WAERME {
            get {
                return ResourceManager.GetString("VF_STAND__BILD__BEDARF_WAERME", resourceCulture);
            }
        }
        public static string VF_STAND__BILD__BHKW {
            get {
                return ResourceManager.GetString("VF_STAND__BILD__BHKW", resourceCulture);
            }
        }
        public static string VF_STAND__BILD__BHKW_STROM {
            get {
                return ResourceManager.GetString("VF_STAND__BILD__BHKW_STROM", resourceCulture);
            }
        }
        public static string VF_STAND__BILD__BILANZ {
            get {
                return ResourceManager.GetString("VF_STAND__BILD__BILANZ", resourceCulture);
            }
        }
        public static string VF_STAND__BILD__DECKUNG_STROM {
            get {
                return ResourceManager.GetString("VF_STAND__BILD__DECKUNG_STROM", resourceCulture);
            }
        }
        public static string VF_STAND__BILD__DECKUNG_WAERME {
            get {
                return ResourceManager.GetString("VF_STAND__BILD__DECKUNG_WAERME", resourceCulture);
            }
        }
        public static string VF_STAND__BILD__ENERGIEFLUSS {
            get {
                return ResourceManager.GetString("VF_STAND__BILD__ENERGIEFLUSS", resourceCulture);
            }
        }
        public static string VF_STAND__BILD__HEIZKESSEL {
            get {
                return ResourceManager.GetString("VF_STAND__BILD__HEIZKESSEL", resourceCulture);
            }
        }
        public static string VF_STAND__BILD__KAELTE_PRODUKTION {
            get {
                return ResourceManager.GetString("VF_STAND__BILD__KAELTE_PRODUKTION", resourceCulture);
            }
        }
        public static string VF_STAND__BILD__PHOTOVOLTAIK {
            get {
                return ResourceManager.GetString("VF_STAND__BILD__PHOTOVOLTAIK", resourceCulture);
            }
        }
        public static string VF_STAND__BILD__SOLARTHERMIE {
            get {
                return ResourceManager.GetString("VF_STAND__BILD__SOLARTHERMIE", resourceCulture);
            }
        }
        public static string VF_STAND__BILD__SPEICHERVERLAUF {
            get {
                return ResourceManager.GetString("VF_STAND__BILD__SPEICHERVERLAUF", resourceCulture);
            }
        }
        public static string VF_STAND__BILD__STROMBILANZ_MONATE {
            get {
                return ResourceManager.GetString("VF_STAND__BILD__STROMBILANZ_MONATE", resourceCulture);
            }
        }
        public static string VF_STAND__BILD__WAERMEPUMPE {
            get {
                return ResourceManager.GetString("VF_STAND__BILD__WAERMEPUMPE", resourceCulture);
            }
        }
        public static string VF_STAND__BILD__WAERMEPUMPE_STREUWOLKE {
            get {
                return ResourceManager.GetString("VF_STAND__BILD__WAERMEPUMPE_STREUWOLKE", resourceCulture);
            }
        }
        public static string VF_STAND__BILD__WAERMEPUMPE_STROM {
            get {
                return ResourceManager.GetString("VF_STAND__BILD__WAERMEPUMPE_STROM", resourceCulture);
            }
        }
        public static string VF_STAND__BILD__WAERME_DAUERLINIE {
            get {
                return ResourceManager.GetString("VF_STAND__BILD__WAERME_DAUERLINIE", resourceCulture);
            }
        }
        public static string VF_STAND__BILD__WAERME_JAHRESVERLAUF {
            get {
                return ResourceManager.GetString("VF_STAND__BILD__WAERME_JAHRESVERLAUF", resourceCulture);
            }
        }
        public static string VF_STAND__BILD__WP_BIVALENZ {
            get {
                return ResourceManager.GetString("VF_STAND__BILD__WP_BIVALENZ", resourceCulture);
            }
        }
        public static string VF_STAND__BILD__ZAHLUNGSSTROM {
            get {
                return ResourceManager.GetString("VF_STAND__BILD__ZAHLUNGSSTROM", resourceCulture);
            }
        }
        public static string VF_STAND__FEHLER {
            get {
                return ResourceManager.GetString("VF_STAND__FEHLER", resourceCulture);
            }
        }
        public static string VF_STAND__FRISCH {
            get {
                return ResourceManager.GetString("VF_STAND__FRISCH", resourceCulture);
            }
        }
        public static string VF_STAND__HAT_FEHLER {
            get {
                return ResourceManager.GetString("VF_STAND__HAT_FEHLER", resourceCulture);
            }
        }
        public static string VF_STAND__HAT_SPEICHERLAUF {
            get {
                return ResourceManager.GetString("VF_STAND__HAT_SPEICHERLAUF", resourceCulture);
            }
        }
        public static string VF_STAND__HAT_ZEITREIHEN {
            get {
                return ResourceManager.GetString("VF_STAND__HAT_ZEITREIHEN", resourceCulture);
            }
        }
        public static string VF_STAND__HINWEIS {
            get {
                return ResourceManager.GetString("VF_STAND__HINWEIS", resourceCulture);
            }
        }
        public static string VF_STAND__IST_STAMM {
            get {
                return ResourceManager.GetString("VF_STAND__IST_STAMM", resourceCulture);
            }
        }
        public static string VF_STAND__KUNDE {
            get {
                return ResourceManager.GetString("VF_STAND__KUNDE", resourceCulture);
            }
        }
        public static string VF_STAND__PROJEKTNAME {
            get {
                return ResourceManager.GetString("VF_STAND__PROJEKTNAME", resourceCulture);
            }
        }
        public static string VF_STAND__ROLLE {
            get {
                return ResourceManager.GetString("VF_STAND__ROLLE", resourceCulture);
            }
        }
        public static string VF_STAND__SIMULATIONSSTAND {
            get {
                return ResourceManager.GetString("VF_STAND__SIMULATIONSSTAND", resourceCulture);
            }
        }
        public static string VF_STAND__SOLARTHERMIE__DECKUNG {
            get {
                return ResourceManager.GetString("VF_STAND__SOLARTHERMIE__DECKUNG", resourceCulture);
            }
        }
        public static string VF_STAND__SPEICHER__AMORTISATION {
            get {
                return ResourceManager.GetString("VF_STAND__SPEICHER__AMORTISATION", resourceCulture);
            }
        }
        public static string VF_STAND__SPEICHER__AUTARKIE {
            get {
                return ResourceManager.GetString("VF_STAND__SPEICHER__AUTARKIE", resourceCulture);
            }
        }
        public static string VF_STAND__SPEICHER__BERECHNUNGSART {
            get {
                return ResourceManager.GetString("VF_STAND__SPEICHER__BERECHNUNGSART", resourceCulture);
            }
        }
        public static string VF_STAND__SPEICHER__BETRIEBSART {
            get {
                return ResourceManager.GetString("VF_STAND__SPEICHER__BETRIEBSART", resourceCulture);
            }
        }
        public static string VF_STAND__SPEICHER__EIGENVERBRAUCH {
            get {
                return ResourceManager.GetString("VF_STAND__SPEICHER__EIGENVERBRAUCH", resourceCulture);
            }
        }
        public static string VF_STAND__SPEICHER__ERTRAG {
            get {
                return ResourceManager.GetString("VF_STAND__SPEICHER__ERTRAG", resourceCulture);
            }
        }
    }
}
