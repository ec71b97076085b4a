namespace WindowsFormsApplication1.MyResource {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um Änderungen hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    public partial class Resource {
        
        public static string IMP_IFC_PROT_ZONE_ZUGESCHLAGEN {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_ZONE_ZUGESCHLAGEN", resourceCulture);
            }
        }
        
        public static string IMP_IFC_PROT_ZONE_ZU_KLEIN {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_ZONE_ZU_KLEIN", resourceCulture);
            }
        }
        
        public static string IMP_IFC_PROT_ZONE_ZU_KLEIN_HAND {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_ZONE_ZU_KLEIN_HAND", resourceCulture);
            }
        }
        
        public static string IMP_IFC_PROT_ZUORDNUNG_UNVOLLSTAENDIG {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_ZUORDNUNG_UNVOLLSTAENDIG", resourceCulture);
            }
        }
        
        public static string IMP_IFC_PROT_ZU_GROSS {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_ZU_GROSS", resourceCulture);
            }
        }
        
        public static string IMP_IFC_PROT_ZU_GROSS_ENTPACKT {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_ZU_GROSS_ENTPACKT", resourceCulture);
            }
        }
        
        public static string IMP_IFC_PROT_ZU_VIELE_ZONEN {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_ZU_VIELE_ZONEN", resourceCulture);
            }
        }
        
        public static string IMP_IFC_PROT_ZU_VIELE_ZONEN_VORSCHLAG {
            get {
                return ResourceManager.GetString("IMP_IFC_PROT_ZU_VIELE_ZONEN_VORSCHLAG", resourceCulture);
            }
        }
        
        public static string IMP_IFC_STANDARD_HERKUNFT {
            get {
                return ResourceManager.GetString("IMP_IFC_STANDARD_HERKUNFT", resourceCulture);
            }
        }
        
        public static string IMP_KAT_BTN_BEENDEN {
            get {
                return ResourceManager.GetString("IMP_KAT_BTN_BEENDEN", resourceCulture);
            }
        }
        
        public static string IMP_KAT_BTN_DATEI {
            get {
                return ResourceManager.GetString("IMP_KAT_BTN_DATEI", resourceCulture);
            }
        }
        
        public static string IMP_KAT_BTN_DATEI_WP {
            get {
                return ResourceManager.GetString("IMP_KAT_BTN_DATEI_WP", resourceCulture);
            }
        }
        
        public static string IMP_KAT_EINH_KW {
            get {
                return ResourceManager.GetString("IMP_KAT_EINH_KW", resourceCulture);
            }
        }
        
        public static string IMP_KAT_EINH_KWCOOL {
            get {
                return ResourceManager.GetString("IMP_KAT_EINH_KWCOOL", resourceCulture);
            }
        }
        
        public static string IMP_KAT_EINH_KWH {
            get {
                return ResourceManager.GetString("IMP_KAT_EINH_KWH", resourceCulture);
            }
        }
        
        public static string IMP_KAT_EINH_KWHD {
            get {
                return ResourceManager.GetString("IMP_KAT_EINH_KWHD", resourceCulture);
            }
        }
        
        public static string IMP_KAT_EINH_KWTH {
            get {
                return ResourceManager.GetString("IMP_KAT_EINH_KWTH", resourceCulture);
            }
        }
        
        public static string IMP_KAT_EINH_LITER {
            get {
                return ResourceManager.GetString("IMP_KAT_EINH_LITER", resourceCulture);
            }
        }
        
        public static string IMP_KAT_EINH_M2 {
            get {
                return ResourceManager.GetString("IMP_KAT_EINH_M2", resourceCulture);
            }
        }
        
        public static string IMP_KAT_EINH_PROZENT {
            get {
                return ResourceManager.GetString("IMP_KAT_EINH_PROZENT", resourceCulture);
            }
        }
        
        public static string IMP_KAT_EINH_W {
            get {
                return ResourceManager.GetString("IMP_KAT_EINH_W", resourceCulture);
            }
        }
        
        public static string IMP_KAT_EINH_WM2 {
            get {
                return ResourceManager.GetString("IMP_KAT_EINH_WM2", resourceCulture);
            }
        }
        
        public static string IMP_KAT_EINH_WM2K {
            get {
                return ResourceManager.GetString("IMP_KAT_EINH_WM2K", resourceCulture);
            }
        }
        
        public static string IMP_KAT_FELD_A1 {
            get {
                return ResourceManager.GetString("IMP_KAT_FELD_A1", resourceCulture);
            }
        }
        
        public static string IMP_KAT_FELD_A2 {
            get {
                return ResourceManager.GetString("IMP_KAT_FELD_A2", resourceCulture);
            }
        }
        
        public static string IMP_KAT_FELD_APERTUR {
            get {
                return ResourceManager.GetString("IMP_KAT_FELD_APERTUR", resourceCulture);
            }
        }
        
        public static string IMP_KAT_FELD_AUFSTELLUNG {
            get {
                return ResourceManager.GetString("IMP_KAT_FELD_AUFSTELLUNG", resourceCulture);
            }
        }
        
        public static string IMP_KAT_FELD_BAUART {
            get {
                return ResourceManager.GetString("IMP_KAT_FELD_BAUART", resourceCulture);
            }
        }
        
        public static string IMP_KAT_FELD_BESCHREIBUNG {
            get {
                return ResourceManager.GetString("IMP_KAT_FELD_BESCHREIBUNG", resourceCulture);
            }
        }
        
        public static string IMP_KAT_FELD_BRENNSTOFF {
            get {
                return ResourceManager.GetString("IMP_KAT_FELD_BRENNSTOFF", resourceCulture);
            }
        }
        
        public static string IMP_KAT_FELD_CHEMIE {
            get {
                return ResourceManager.GetString("IMP_KAT_FELD_CHEMIE", resourceCulture);
            }
        }
        
        public static string IMP_KAT_FELD_ENERGIE {
            get {
                return ResourceManager.GetString("IMP_KAT_FELD_ENERGIE", resourceCulture);
            }
        }
        
        public static string IMP_KAT_FELD_ETA_RT {
            get {
                return ResourceManager.GetString("IMP_KAT_FELD_ETA_RT", resourceCulture);
            }
        }
        
        public static string IMP_KAT_FELD_FIRMA {
            get {
                return ResourceManager.GetString("IMP_KAT_FELD_FIRMA", resourceCulture);
            }
        }
        
        public static string IMP_KAT_FELD_H0 {
            get {
                return ResourceManager.GetString("IMP_KAT_FELD_H0", resourceCulture);
            }
        }
        
        public static string IMP_KAT_FELD_KAELTELEISTUNG {
            get {
                return ResourceManager.GetString("IMP_KAT_FELD_KAELTELEISTUNG", resourceCulture);
            }
        }
        
        public static string IMP_KAT_FELD_KAELTEMITTEL {
            get {
                return ResourceManager.GetString("IMP_KAT_FELD_KAELTEMITTEL", resourceCulture);
            }
        }
        
        public static string IMP_KAT_FELD_KDIFF {
            get {
                return ResourceManager.GetString("IMP_KAT_FELD_KDIFF", resourceCulture);
            }
        }
        
        public static string IMP_KAT_FELD_KDIR {
            get {
                return ResourceManager.GetString("IMP_KAT_FELD_KDIR", resourceCulture);
            }
        }
        
        public static string IMP_KAT_FELD_KENNFELDPUNKTE {
            get {
                return ResourceManager.GetString("IMP_KAT_FELD_KENNFELDPUNKTE", resourceCulture);
            }
        }
        
        public static string IMP_KAT_FELD_KUEHLLEISTUNG {
            get {
                return ResourceManager.GetString("IMP_KAT_FELD_KUEHLLEISTUNG", resourceCulture);
            }
        }
        
        public static string IMP_KAT_FELD_LEISTUNG {
            get {
                return ResourceManager.GetString("IMP_KAT_FELD_LEISTUNG", resourceCulture);
            }
        }
        
        public static string IMP_KAT_FELD_MAXVORLAUF {
            get {
                return ResourceManager.GetString("IMP_KAT_FELD_MAXVORLAUF", resourceCulture);
            }
        }
        
        public static string IMP_KAT_FELD_MINDESTLEISTUNG {
            get {
                return ResourceManager.GetString("IMP_KAT_FELD_MINDESTLEISTUNG", resourceCulture);
            }
        }
        
        public static string IMP_KAT_FELD_MINDESTTEILLAST {
            get {
                return ResourceManager.GetString("IMP_KAT_FELD_MINDESTTEILLAST", resourceCulture);
            }
        }
        
        public static string IMP_KAT_FELD_MODELL {
            get {
                return ResourceManager.GetString("IMP_KAT_FELD_MODELL", resourceCulture);
            }
        }
        
        public static string IMP_KAT_FELD_NAME {
            get {
                return ResourceManager.GetString("IMP_KAT_FELD_NAME", resourceCulture);
            }
        }
        
        public static string IMP_KAT_FELD_NENN_EER {
            get {
                return ResourceManager.GetString("IMP_KAT_FELD_NENN_EER", resourceCulture);
            }
        }
        
        public static string IMP_KAT_FELD_QUELLE {
            get {
                return ResourceManager.GetString("IMP_KAT_FELD_QUELLE", resourceCulture);
            }
        }
        
        public static string IMP_KAT_FELD_RUECKKUEHLART {
            get {
                return ResourceManager.GetString("IMP_KAT_FELD_RUECKKUEHLART", resourceCulture);
            }
        }
        
        public static string IMP_KAT_FELD_SPEICHERTYP {
            get {
                return ResourceManager.GetString("IMP_KAT_FELD_SPEICHERTYP", resourceCulture);
            }
        }
        
        public static string IMP_KAT_FELD_SPITZENLEISTUNG {
            get {
                return ResourceManager.GetString("IMP_KAT_FELD_SPITZENLEISTUNG", resourceCulture);
            }
        }
        
        public static string IMP_KAT_FELD_STANDBY {
            get {
                return ResourceManager.GetString("IMP_KAT_FELD_STANDBY", resourceCulture);
            }
        }
        
        public static string IMP_KAT_FELD_STUFEN {
            get {
                return ResourceManager.GetString("IMP_KAT_FELD_STUFEN", resourceCulture);
            }
        }
        
        public static string IMP_KAT_FELD_THLEISTUNG {
            get {
                return ResourceManager.GetString("IMP_KAT_FELD_THLEISTUNG", resourceCulture);
            }
        }
        
        public static string IMP_KAT_FELD_TYP {
            get {
                return ResourceManager.GetString("IMP_KAT_FELD_TYP", resourceCulture);
            }
        }
        
        public static string IMP_KAT_FELD_VERLUSTE {
            get {
                return ResourceManager.GetString("IMP_KAT_FELD_VERLUSTE", resourceCulture);
            }
        }
        
        public static string IMP_KAT_FELD_VOLUMEN {
            get {
                return ResourceManager.GetString("IMP_KAT_FELD_VOLUMEN", resourceCulture);
            }
        }
        
        public static string IMP_KAT_FELD_WIRKUNGSGRAD {
            get {
                return ResourceManager.GetString("IMP_KAT_FELD_WIRKUNGSGRAD", resourceCulture);
            }
        }
        
        public static string IMP_KAT_FELD_WIRKUNGSGRAD30 {
            get {
                return ResourceManager.GetString("IMP_KAT_FELD_WIRKUNGSGRAD30", resourceCulture);
            }
        }
        
        public static string IMP_KAT_FELD_ZUSATZHEIZUNG {
            get {
                return ResourceManager.GetString("IMP_KAT_FELD_ZUSATZHEIZUNG", resourceCulture);
            }
        }
        
        public static string IMP_KAT_FILTER_ALLE {
            get {
                return ResourceManager.GetString("IMP_KAT_FILTER_ALLE", resourceCulture);
            }
        }
        
        public static string IMP_KAT_FILTER_APERTUR {
            get {
                return ResourceManager.GetString("IMP_KAT_FILTER_APERTUR", resourceCulture);
            }
        }
        
        public static string IMP_KAT_FILTER_BIS {
            get {
                return ResourceManager.GetString("IMP_KAT_FILTER_BIS", resourceCulture);
            }
        }
        
        public static string IMP_KAT_FILTER_ENERGIE {
            get {
                return ResourceManager.GetString("IMP_KAT_FILTER_ENERGIE", resourceCulture);
            }
        }
        
        public static string IMP_KAT_FILTER_HERSTELLER {
            get {
                return ResourceManager.GetString("IMP_KAT_FILTER_HERSTELLER", resourceCulture);
            }
        }
        
        public static string IMP_KAT_FILTER_LEISTUNG {
            get {
                return ResourceManager.GetString("IMP_KAT_FILTER_LEISTUNG", resourceCulture);
            }
        }
        
        public static string IMP_KAT_FILTER_LEISTUNG_KW {
            get {
                return ResourceManager.GetString("IMP_KAT_FILTER_LEISTUNG_KW", resourceCulture);
            }
        }
        
        public static string IMP_KAT_FILTER_SUCHE {
            get {
                return ResourceManager.GetString("IMP_KAT_FILTER_SUCHE", resourceCulture);
            }
        }
        
        public static string IMP_KAT_FILTER_VOLUMEN {
            get {
                return ResourceManager.GetString("IMP_KAT_FILTER_VOLUMEN", resourceCulture);
            }
        }
        
        public static string IMP_KAT_GRP_EIGENSCHAFTEN {
            get {
                return ResourceManager.GetString("IMP_KAT_GRP_EIGENSCHAFTEN", resourceCulture);
            }
        }
        
        public static string IMP_KAT_HINWEIS_KAELTE {
            get {
                return ResourceManager.GetString("IMP_KAT_HINWEIS_KAELTE", resourceCulture);
            }
        }
        
        public static string IMP_KAT_HINWEIS_KAELTEMASCHINE {
            get {
                return ResourceManager.GetString("IMP_KAT_HINWEIS_KAELTEMASCHINE", resourceCulture);
            }
        }
        
        public static string IMP_KAT_HINWEIS_KOSTEN {
            get {
                return ResourceManager.GetString("IMP_KAT_HINWEIS_KOSTEN", resourceCulture);
            }
        }
        
        public static string IMP_KAT_HINWEIS_STUFEN {
            get {
                return ResourceManager.GetString("IMP_KAT_HINWEIS_STUFEN", resourceCulture);
            }
        }
        
        public static string IMP_KAT_KESSELBAUART_BRENNWERT {
            get {
                return ResourceManager.GetString("IMP_KAT_KESSELBAUART_BRENNWERT", resourceCulture);
            }
        }
        
        public static string IMP_KAT_KESSELBAUART_NIEDERTEMPERATUR {
            get {
                return ResourceManager.GetString("IMP_KAT_KESSELBAUART_NIEDERTEMPERATUR", resourceCulture);
            }
        }
        
        public static string IMP_KAT_KESSELBAUART_STANDARD {
            get {
                return ResourceManager.GetString("IMP_KAT_KESSELBAUART_STANDARD", resourceCulture);
            }
        }
        
        public static string IMP_KAT_KESSELBAUART_STROM {
            get {
                return ResourceManager.GetString("IMP_KAT_KESSELBAUART_STROM", resourceCulture);
            }
        }
        
        public static string IMP_KAT_KESSEL_ANNAHME_KURZ {
            get {
                return ResourceManager.GetString("IMP_KAT_KESSEL_ANNAHME_KURZ", resourceCulture);
            }
        }
        
        public static string IMP_KAT_KESSEL_ANNAHME_VERMERK {
            get {
                return ResourceManager.GetString("IMP_KAT_KESSEL_ANNAHME_VERMERK", resourceCulture);
            }
        }
        
        public static string IMP_KAT_MSG_BEREITS_EINGELESEN {
            get {
                return ResourceManager.GetString("IMP_KAT_MSG_BEREITS_EINGELESEN", resourceCulture);
            }
        }
        
        public static string IMP_KAT_MSG_FEHLER {
            get {
                return ResourceManager.GetString("IMP_KAT_MSG_FEHLER", resourceCulture);
            }
        }
        
        public static string IMP_KAT_MSG_KEINE_AUSWAHL {
            get {
                return ResourceManager.GetString("IMP_KAT_MSG_KEINE_AUSWAHL", resourceCulture);
            }
        }
        
        public static string IMP_KAT_MSG_KEINE_QUELLDATEI {
            get {
                return ResourceManager.GetString("IMP_KAT_MSG_KEINE_QUELLDATEI", resourceCulture);
            }
        }
        
        public static string IMP_KAT_MSG_LESEMELDUNGEN {
            get {
                return ResourceManager.GetString("IMP_KAT_MSG_LESEMELDUNGEN", resourceCulture);
            }
        }
        
        public static string IMP_KAT_MSG_NEU_ANGELEGT {
            get {
                return ResourceManager.GetString("IMP_KAT_MSG_NEU_ANGELEGT", resourceCulture);
            }
        }
        
        public static string IMP_KAT_PROT_AUFSTELLUNG {
            get {
                return ResourceManager.GetString("IMP_KAT_PROT_AUFSTELLUNG", resourceCulture);
            }
        }
        
        public static string IMP_KAT_PROT_AUSGABE_UNBEKANNT {
            get {
                return ResourceManager.GetString("IMP_KAT_PROT_AUSGABE_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string IMP_KAT_PROT_BLATT_FREMD {
            get {
                return ResourceManager.GetString("IMP_KAT_PROT_BLATT_FREMD", resourceCulture);
            }
        }
        
        public static string IMP_KAT_PROT_FERTIG {
            get {
                return ResourceManager.GetString("IMP_KAT_PROT_FERTIG", resourceCulture);
            }
        }
        
        public static string IMP_KAT_PROT_GELESEN {
            get {
                return ResourceManager.GetString("IMP_KAT_PROT_GELESEN", resourceCulture);
            }
        }
        
        public static string IMP_KAT_PROT_GERUNDET {
            get {
                return ResourceManager.GetString("IMP_KAT_PROT_GERUNDET", resourceCulture);
            }
        }
        
        public static string IMP_KAT_PROT_KAELTE_ABGELEITET {
            get {
                return ResourceManager.GetString("IMP_KAT_PROT_KAELTE_ABGELEITET", resourceCulture);
            }
        }
        
        public static string IMP_KAT_PROT_KAELTE_ABGELEITET_BILANZ {
            get {
                return ResourceManager.GetString("IMP_KAT_PROT_KAELTE_ABGELEITET_BILANZ", resourceCulture);
            }
        }
        
        public static string IMP_KAT_PROT_KAELTE_ACHSEN {
            get {
                return ResourceManager.GetString("IMP_KAT_PROT_KAELTE_ACHSEN", resourceCulture);
            }
        }
        
        public static string IMP_KAT_PROT_KAELTE_BILANZ {
            get {
                return ResourceManager.GetString("IMP_KAT_PROT_KAELTE_BILANZ", resourceCulture);
            }
        }
        
        public static string IMP_KAT_PROT_KAELTE_HEIZLAGE {
            get {
                return ResourceManager.GetString("IMP_KAT_PROT_KAELTE_HEIZLAGE", resourceCulture);
            }
        }
        
        public static string IMP_KAT_PROT_KAELTE_KEINE_KENNLINIE {
            get {
                return ResourceManager.GetString("IMP_KAT_PROT_KAELTE_KEINE_KENNLINIE", resourceCulture);
            }
        }
        
        public static string IMP_KAT_PROT_KAELTE_NENNKUEHL {
            get {
                return ResourceManager.GetString("IMP_KAT_PROT_KAELTE_NENNKUEHL", resourceCulture);
            }
        }
        
        public static string IMP_KAT_PROT_KAELTE_UNGUELTIG {
            get {
                return ResourceManager.GetString("IMP_KAT_PROT_KAELTE_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string IMP_KAT_PROT_KESSEL_ANNAHME {
            get {
                return ResourceManager.GetString("IMP_KAT_PROT_KESSEL_ANNAHME", resourceCulture);
            }
        }
        
        public static string IMP_KAT_PROT_KESSEL_VARIANTE {
            get {
                return ResourceManager.GetString("IMP_KAT_PROT_KESSEL_VARIANTE", resourceCulture);
            }
        }
        
        public static string IMP_KAT_PROT_KESSEL_VARIANTE_SONST {
            get {
                return ResourceManager.GetString("IMP_KAT_PROT_KESSEL_VARIANTE_SONST", resourceCulture);
            }
        }
        
        public static string IMP_KAT_PROT_KUEHLBLOCK_ACHSE {
            get {
                return ResourceManager.GetString("IMP_KAT_PROT_KUEHLBLOCK_ACHSE", resourceCulture);
            }
        }
        
        public static string IMP_KAT_PROT_KUEHLBLOCK_HEIZLAGE {
            get {
                return ResourceManager.GetString("IMP_KAT_PROT_KUEHLBLOCK_HEIZLAGE", resourceCulture);
            }
        }
        
        public static string IMP_KAT_PROT_LESEFEHLER {
            get {
                return ResourceManager.GetString("IMP_KAT_PROT_LESEFEHLER", resourceCulture);
            }
        }
        
        public static string IMP_KAT_PROT_LESEN {
            get {
                return ResourceManager.GetString("IMP_KAT_PROT_LESEN", resourceCulture);
            }
        }
        
        public static string IMP_KAT_PROT_NAME_DOPPELUNG {
            get {
                return ResourceManager.GetString("IMP_KAT_PROT_NAME_DOPPELUNG", resourceCulture);
            }
        }
        
        public static string IMP_KAT_PROT_NAME_EINDEUTIG {
            get {
                return ResourceManager.GetString("IMP_KAT_PROT_NAME_EINDEUTIG", resourceCulture);
            }
        }
        
        public static string IMP_KAT_PROT_PUNKT_OHNE_WERTE {
            get {
                return ResourceManager.GetString("IMP_KAT_PROT_PUNKT_OHNE_WERTE", resourceCulture);
            }
        }
        
        public static string IMP_KAT_PROT_SATZ730_UNLESBAR {
            get {
                return ResourceManager.GetString("IMP_KAT_PROT_SATZ730_UNLESBAR", resourceCulture);
            }
        }
        
        public static string IMP_KAT_PROT_SATZ_KURZ {
            get {
                return ResourceManager.GetString("IMP_KAT_PROT_SATZ_KURZ", resourceCulture);
            }
        }
        
        public static string IMP_KAT_PROT_SCHREIBEN {
            get {
                return ResourceManager.GetString("IMP_KAT_PROT_SCHREIBEN", resourceCulture);
            }
        }
        
        public static string IMP_KAT_PROT_SOLAR_KDIFF_ABGELEITET {
            get {
                return ResourceManager.GetString("IMP_KAT_PROT_SOLAR_KDIFF_ABGELEITET", resourceCulture);
            }
        }
        
        public static string IMP_KAT_PROT_SOLAR_KDIR_ANNAHME {
            get {
                return ResourceManager.GetString("IMP_KAT_PROT_SOLAR_KDIR_ANNAHME", resourceCulture);
            }
        }
        
        public static string IMP_KAT_PROT_SOLAR_MODUL_LEER {
            get {
                return ResourceManager.GetString("IMP_KAT_PROT_SOLAR_MODUL_LEER", resourceCulture);
            }
        }
        
        public static string IMP_KAT_PROT_SOLAR_MODUL_MASSE {
            get {
                return ResourceManager.GetString("IMP_KAT_PROT_SOLAR_MODUL_MASSE", resourceCulture);
            }
        }
        
        public static string IMP_KAT_PROT_SOLAR_VARIANTEN {
            get {
                return ResourceManager.GetString("IMP_KAT_PROT_SOLAR_VARIANTEN", resourceCulture);
            }
        }
        
        public static string IMP_KAT_PROT_SPEICHER_ART {
            get {
                return ResourceManager.GetString("IMP_KAT_PROT_SPEICHER_ART", resourceCulture);
            }
        }
        
        public static string IMP_KAT_PROT_SPEICHER_INHALT_ERP {
            get {
                return ResourceManager.GetString("IMP_KAT_PROT_SPEICHER_INHALT_ERP", resourceCulture);
            }
        }
        
        public static string IMP_KAT_PROT_SPEICHER_OHNE_INHALT {
            get {
                return ResourceManager.GetString("IMP_KAT_PROT_SPEICHER_OHNE_INHALT", resourceCulture);
            }
        }
        
        public static string IMP_KAT_PROT_SPEICHER_OHNE_KENNDATEN {
            get {
                return ResourceManager.GetString("IMP_KAT_PROT_SPEICHER_OHNE_KENNDATEN", resourceCulture);
            }
        }
        
        public static string IMP_KAT_PROT_SPEICHER_OHNE_WAERMETAUSCHER {
            get {
                return ResourceManager.GetString("IMP_KAT_PROT_SPEICHER_OHNE_WAERMETAUSCHER", resourceCulture);
            }
        }
        
        public static string IMP_KAT_PROT_SPEICHER_VERLUST_ANNAHME {
            get {
                return ResourceManager.GetString("IMP_KAT_PROT_SPEICHER_VERLUST_ANNAHME", resourceCulture);
            }
        }
        
        public static string IMP_KAT_PROT_SPEICHER_VERLUST_ERP {
            get {
                return ResourceManager.GetString("IMP_KAT_PROT_SPEICHER_VERLUST_ERP", resourceCulture);
            }
        }
        
        public static string IMP_KAT_PROT_SPEICHER_VERLUST_EXTRAPOLIERT {
            get {
                return ResourceManager.GetString("IMP_KAT_PROT_SPEICHER_VERLUST_EXTRAPOLIERT", resourceCulture);
            }
        }
        
        public static string IMP_KAT_PROT_SPEICHER_WT_PUNKT {
            get {
                return ResourceManager.GetString("IMP_KAT_PROT_SPEICHER_WT_PUNKT", resourceCulture);
            }
        }
        
        public static string IMP_KAT_QUELLE_BSLIB {
            get {
                return ResourceManager.GetString("IMP_KAT_QUELLE_BSLIB", resourceCulture);
            }
        }
        
        public static string IMP_KAT_QUELLE_CEC_DATEI {
            get {
                return ResourceManager.GetString("IMP_KAT_QUELLE_CEC_DATEI", resourceCulture);
            }
        }
        
        public static string IMP_KAT_QUELLE_CEC_NETZ {
            get {
                return ResourceManager.GetString("IMP_KAT_QUELLE_CEC_NETZ", resourceCulture);
            }
        }
        
        public static string IMP_KAT_SP_APERTUR {
            get {
                return ResourceManager.GetString("IMP_KAT_SP_APERTUR", resourceCulture);
            }
        }
        
        public static string IMP_KAT_SP_CHEMIE {
            get {
                return ResourceManager.GetString("IMP_KAT_SP_CHEMIE", resourceCulture);
            }
        }
        
        public static string IMP_KAT_SP_EINTRAG {
            get {
                return ResourceManager.GetString("IMP_KAT_SP_EINTRAG", resourceCulture);
            }
        }
        
        public static string IMP_KAT_SP_ENERGIE {
            get {
                return ResourceManager.GetString("IMP_KAT_SP_ENERGIE", resourceCulture);
            }
        }
        
        public static string IMP_KAT_SP_ETA {
            get {
                return ResourceManager.GetString("IMP_KAT_SP_ETA", resourceCulture);
            }
        }
        
        public static string IMP_KAT_SP_HERSTELLER {
            get {
                return ResourceManager.GetString("IMP_KAT_SP_HERSTELLER", resourceCulture);
            }
        }
        
        public static string IMP_KAT_SP_KAELTELEISTUNG {
            get {
                return ResourceManager.GetString("IMP_KAT_SP_KAELTELEISTUNG", resourceCulture);
            }
        }
        
        public static string IMP_KAT_SP_LEISTUNG {
            get {
                return ResourceManager.GetString("IMP_KAT_SP_LEISTUNG", resourceCulture);
            }
        }
        
        public static string IMP_KAT_SP_LEISTUNG_KUEHL {
            get {
                return ResourceManager.GetString("IMP_KAT_SP_LEISTUNG_KUEHL", resourceCulture);
            }
        }
        
        public static string IMP_KAT_SP_LEISTUNG_TH {
            get {
                return ResourceManager.GetString("IMP_KAT_SP_LEISTUNG_TH", resourceCulture);
            }
        }
        
        public static string IMP_KAT_SP_MODELL {
            get {
                return ResourceManager.GetString("IMP_KAT_SP_MODELL", resourceCulture);
            }
        }
        
        public static string IMP_KAT_SP_QUELLE {
            get {
                return ResourceManager.GetString("IMP_KAT_SP_QUELLE", resourceCulture);
            }
        }
        
        public static string IMP_KAT_SP_VERMERK_INHALT_ERP {
            get {
                return ResourceManager.GetString("IMP_KAT_SP_VERMERK_INHALT_ERP", resourceCulture);
            }
        }
        
        public static string IMP_KAT_SP_VERMERK_OHNE_WAERMETAUSCHER {
            get {
                return ResourceManager.GetString("IMP_KAT_SP_VERMERK_OHNE_WAERMETAUSCHER", resourceCulture);
            }
        }
        
        public static string IMP_KAT_SP_VERMERK_VERLUST_ANNAHME {
            get {
                return ResourceManager.GetString("IMP_KAT_SP_VERMERK_VERLUST_ANNAHME", resourceCulture);
            }
        }
        
        public static string IMP_KAT_SP_VERMERK_VERLUST_ERP {
            get {
                return ResourceManager.GetString("IMP_KAT_SP_VERMERK_VERLUST_ERP", resourceCulture);
            }
        }
        
        public static string IMP_KAT_SP_VERMERK_VERLUST_EXTRAPOLIERT {
            get {
                return ResourceManager.GetString("IMP_KAT_SP_VERMERK_VERLUST_EXTRAPOLIERT", resourceCulture);
            }
        }
        
        public static string IMP_KAT_SP_VERMERK_WT_PUNKT {
            get {
                return ResourceManager.GetString("IMP_KAT_SP_VERMERK_WT_PUNKT", resourceCulture);
            }
        }
        
        public static string IMP_KAT_SP_VOLUMEN {
            get {
                return ResourceManager.GetString("IMP_KAT_SP_VOLUMEN", resourceCulture);
            }
        }
        
        public static string IMP_KAT_ST_VERMERK_KDIFF_ABGELEITET {
            get {
                return ResourceManager.GetString("IMP_KAT_ST_VERMERK_KDIFF_ABGELEITET", resourceCulture);
            }
        }
        
        public static string IMP_KAT_ST_VERMERK_KDIR_ANNAHME {
            get {
                return ResourceManager.GetString("IMP_KAT_ST_VERMERK_KDIR_ANNAHME", resourceCulture);
            }
        }
        
        public static string IMP_KAT_TITEL_HEIZKESSEL {
            get {
                return ResourceManager.GetString("IMP_KAT_TITEL_HEIZKESSEL", resourceCulture);
            }
        }
        
        public static string IMP_KAT_TITEL_KAELTEMASCHINE {
            get {
                return ResourceManager.GetString("IMP_KAT_TITEL_KAELTEMASCHINE", resourceCulture);
            }
        }
        
        public static string IMP_KAT_TITEL_PUFFERSPEICHER {
            get {
                return ResourceManager.GetString("IMP_KAT_TITEL_PUFFERSPEICHER", resourceCulture);
            }
        }
        
        public static string IMP_KAT_TITEL_SOLAR {
            get {
                return ResourceManager.GetString("IMP_KAT_TITEL_SOLAR", resourceCulture);
            }
        }
        
        public static string IMP_KAT_TITEL_STROMSPEICHER {
            get {
                return ResourceManager.GetString("IMP_KAT_TITEL_STROMSPEICHER", resourceCulture);
            }
        }
        
        public static string IMP_KAT_TITEL_WP {
            get {
                return ResourceManager.GetString("IMP_KAT_TITEL_WP", resourceCulture);
            }
        }
        
        public static string IMP_KAT_TITEL_WP_KAELTE {
            get {
                return ResourceManager.GetString("IMP_KAT_TITEL_WP_KAELTE", resourceCulture);
            }
        }
        
        public static string IMP_KONFLIKT_ABBRECHEN {
            get {
                return ResourceManager.GetString("IMP_KONFLIKT_ABBRECHEN", resourceCulture);
            }
        }
    }
}
