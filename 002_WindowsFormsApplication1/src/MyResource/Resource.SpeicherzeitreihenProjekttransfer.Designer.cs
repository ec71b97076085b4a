namespace WindowsFormsApplication1.MyResource {
    /// <summary>
    ///   Stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um Änderungen hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // erneut aus oder erstellen Sie Ihr VS-Projekt neu.
    public partial class Resource {

        public static string SZA_TITEL {
            get {
                return ResourceManager.GetString("SZA_TITEL", resourceCulture);
            }
        }

        public static string SZA_VORSCHAU {
            get {
                return ResourceManager.GetString("SZA_VORSCHAU", resourceCulture);
            }
        }

        public static string SZA_VORSCHAU_ABWEICHEND {
            get {
                return ResourceManager.GetString("SZA_VORSCHAU_ABWEICHEND", resourceCulture);
            }
        }

        public static string SZA_VORSCHLAG_NURU {
            get {
                return ResourceManager.GetString("SZA_VORSCHLAG_NURU", resourceCulture);
            }
        }

        public static string SZA_WAHL_ALTERNATIVE {
            get {
                return ResourceManager.GetString("SZA_WAHL_ALTERNATIVE", resourceCulture);
            }
        }

        public static string SZA_WAHL_NURU {
            get {
                return ResourceManager.GetString("SZA_WAHL_NURU", resourceCulture);
            }
        }

        public static string SZP_ABSOLUT {
            get {
                return ResourceManager.GetString("SZP_ABSOLUT", resourceCulture);
            }
        }

        public static string SZP_ERWARTET {
            get {
                return ResourceManager.GetString("SZP_ERWARTET", resourceCulture);
            }
        }

        public static string SZP_ERWARTET_LEER {
            get {
                return ResourceManager.GetString("SZP_ERWARTET_LEER", resourceCulture);
            }
        }

        public static string SZP_GEPFLEGT {
            get {
                return ResourceManager.GetString("SZP_GEPFLEGT", resourceCulture);
            }
        }

        public static string SZP_KNOPF_GEPFLEGT {
            get {
                return ResourceManager.GetString("SZP_KNOPF_GEPFLEGT", resourceCulture);
            }
        }

        public static string SZP_KNOPF_KURZ {
            get {
                return ResourceManager.GetString("SZP_KNOPF_KURZ", resourceCulture);
            }
        }

        public static string SZP_LABEL_BEST {
            get {
                return ResourceManager.GetString("SZP_LABEL_BEST", resourceCulture);
            }
        }

        public static string SZP_LABEL_WORST {
            get {
                return ResourceManager.GetString("SZP_LABEL_WORST", resourceCulture);
            }
        }

        public static string SZP_LEER {
            get {
                return ResourceManager.GetString("SZP_LEER", resourceCulture);
            }
        }

        public static string SZP_LEER_NULL {
            get {
                return ResourceManager.GetString("SZP_LEER_NULL", resourceCulture);
            }
        }

        public static string SZP_OHNE_ERWARTET {
            get {
                return ResourceManager.GetString("SZP_OHNE_ERWARTET", resourceCulture);
            }
        }

        public static string SZP_OHNE_ERWARTET_KURZ {
            get {
                return ResourceManager.GetString("SZP_OHNE_ERWARTET_KURZ", resourceCulture);
            }
        }

        public static string SZP_PROZENT {
            get {
                return ResourceManager.GetString("SZP_PROZENT", resourceCulture);
            }
        }

        public static string SZP_PV_DV_OHNE_WIRKUNG {
            get {
                return ResourceManager.GetString("SZP_PV_DV_OHNE_WIRKUNG", resourceCulture);
            }
        }

        public static string SZP_PV_INAKTIV {
            get {
                return ResourceManager.GetString("SZP_PV_INAKTIV", resourceCulture);
            }
        }

        public static string SZP_PV_PPA_OHNE_WIRKUNG {
            get {
                return ResourceManager.GetString("SZP_PV_PPA_OHNE_WIRKUNG", resourceCulture);
            }
        }

        public static string SZP_TITEL {
            get {
                return ResourceManager.GetString("SZP_TITEL", resourceCulture);
            }
        }

        public static string SZP_UMRECHNUNG {
            get {
                return ResourceManager.GetString("SZP_UMRECHNUNG", resourceCulture);
            }
        }

        public static string SZP_WIE_ERWARTET {
            get {
                return ResourceManager.GetString("SZP_WIE_ERWARTET", resourceCulture);
            }
        }

        public static string SZRI_DATEI_LEER {
            get {
                return ResourceManager.GetString("SZRI_DATEI_LEER", resourceCulture);
            }
        }

        public static string SZRI_DATEI_ZU_GROSS {
            get {
                return ResourceManager.GetString("SZRI_DATEI_ZU_GROSS", resourceCulture);
            }
        }

        public static string SZRI_DEZIMALTRENNER {
            get {
                return ResourceManager.GetString("SZRI_DEZIMALTRENNER", resourceCulture);
            }
        }

        public static string SZRI_EINHEIT_UNBEKANNT {
            get {
                return ResourceManager.GetString("SZRI_EINHEIT_UNBEKANNT", resourceCulture);
            }
        }

        public static string SZRI_INTERVALL_LUECKE {
            get {
                return ResourceManager.GetString("SZRI_INTERVALL_LUECKE", resourceCulture);
            }
        }

        public static string SZRI_KEINE_DATENSAETZE {
            get {
                return ResourceManager.GetString("SZRI_KEINE_DATENSAETZE", resourceCulture);
            }
        }

        public static string SZRI_KODIERUNG_UNBEKANNT {
            get {
                return ResourceManager.GetString("SZRI_KODIERUNG_UNBEKANNT", resourceCulture);
            }
        }

        public static string SZRI_KODIERUNG_ZEICHEN {
            get {
                return ResourceManager.GetString("SZRI_KODIERUNG_ZEICHEN", resourceCulture);
            }
        }

        public static string SZRI_KONVENTION_UNBEKANNT {
            get {
                return ResourceManager.GetString("SZRI_KONVENTION_UNBEKANNT", resourceCulture);
            }
        }

        public static string SZRI_LEISTUNGSEINHEIT_FEHLT {
            get {
                return ResourceManager.GetString("SZRI_LEISTUNGSEINHEIT_FEHLT", resourceCulture);
            }
        }

        public static string SZRI_ORTSZEIT_FEHLT {
            get {
                return ResourceManager.GetString("SZRI_ORTSZEIT_FEHLT", resourceCulture);
            }
        }

        public static string SZRI_ORTSZEIT_MEHRDEUTIG {
            get {
                return ResourceManager.GetString("SZRI_ORTSZEIT_MEHRDEUTIG", resourceCulture);
            }
        }

        public static string SZRI_PREISEINHEIT_FEHLT {
            get {
                return ResourceManager.GetString("SZRI_PREISEINHEIT_FEHLT", resourceCulture);
            }
        }

        public static string SZRI_RASTER_UNZULAESSIG {
            get {
                return ResourceManager.GetString("SZRI_RASTER_UNZULAESSIG", resourceCulture);
            }
        }

        public static string SZRI_ROLLE_UNBEKANNT {
            get {
                return ResourceManager.GetString("SZRI_ROLLE_UNBEKANNT", resourceCulture);
            }
        }

        public static string SZRI_STRUKTUR_UNGUELTIG {
            get {
                return ResourceManager.GetString("SZRI_STRUKTUR_UNGUELTIG", resourceCulture);
            }
        }

        public static string SZRI_TRENNZEICHEN {
            get {
                return ResourceManager.GetString("SZRI_TRENNZEICHEN", resourceCulture);
            }
        }

        public static string SZRI_UEBERSPRINGEN_HOECHSTENS {
            get {
                return ResourceManager.GetString("SZRI_UEBERSPRINGEN_HOECHSTENS", resourceCulture);
            }
        }

        public static string SZRI_UEBERSPRINGEN_NEGATIV {
            get {
                return ResourceManager.GetString("SZRI_UEBERSPRINGEN_NEGATIV", resourceCulture);
            }
        }

        public static string SZRI_UMRECHNUNG_UNENDLICH {
            get {
                return ResourceManager.GetString("SZRI_UMRECHNUNG_UNENDLICH", resourceCulture);
            }
        }

        public static string SZRI_WERTSPALTE_FEHLT {
            get {
                return ResourceManager.GetString("SZRI_WERTSPALTE_FEHLT", resourceCulture);
            }
        }

        public static string SZRI_WERT_NEGATIV {
            get {
                return ResourceManager.GetString("SZRI_WERT_NEGATIV", resourceCulture);
            }
        }

        public static string SZRI_ZAHL_UNGUELTIG {
            get {
                return ResourceManager.GetString("SZRI_ZAHL_UNGUELTIG", resourceCulture);
            }
        }

        public static string SZRI_ZEITSPALTE_FEHLT {
            get {
                return ResourceManager.GetString("SZRI_ZEITSPALTE_FEHLT", resourceCulture);
            }
        }

        public static string SZRI_ZEITSTEMPEL_FORMAT {
            get {
                return ResourceManager.GetString("SZRI_ZEITSTEMPEL_FORMAT", resourceCulture);
            }
        }

        public static string SZRI_ZEITSTEMPEL_RUECKWAERTS {
            get {
                return ResourceManager.GetString("SZRI_ZEITSTEMPEL_RUECKWAERTS", resourceCulture);
            }
        }

        public static string SZRI_ZEITZONE_FEHLT {
            get {
                return ResourceManager.GetString("SZRI_ZEITZONE_FEHLT", resourceCulture);
            }
        }

        public static string SZRI_ZEITZONE_UNBEKANNT {
            get {
                return ResourceManager.GetString("SZRI_ZEITZONE_UNBEKANNT", resourceCulture);
            }
        }

        public static string SZRI_ZEITZONE_UNGUELTIG {
            get {
                return ResourceManager.GetString("SZRI_ZEITZONE_UNGUELTIG", resourceCulture);
            }
        }

        public static string SZRI_ZU_VIELE_DATENSAETZE {
            get {
                return ResourceManager.GetString("SZRI_ZU_VIELE_DATENSAETZE", resourceCulture);
            }
        }

        public static string SZRI_ZU_WENIG_DATENSAETZE {
            get {
                return ResourceManager.GetString("SZRI_ZU_WENIG_DATENSAETZE", resourceCulture);
            }
        }

        public static string SZRI_ZU_WENIG_SPALTEN {
            get {
                return ResourceManager.GetString("SZRI_ZU_WENIG_SPALTEN", resourceCulture);
            }
        }

        public static string SZR_BTN_ABBRECHEN {
            get {
                return ResourceManager.GetString("SZR_BTN_ABBRECHEN", resourceCulture);
            }
        }

        public static string SZR_BTN_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("SZR_BTN_UEBERNEHMEN", resourceCulture);
            }
        }

        public static string SZR_GRP_FORMAT {
            get {
                return ResourceManager.GetString("SZR_GRP_FORMAT", resourceCulture);
            }
        }

        public static string SZR_GRP_SPALTEN {
            get {
                return ResourceManager.GetString("SZR_GRP_SPALTEN", resourceCulture);
            }
        }

        public static string SZR_GRP_VORSCHAU {
            get {
                return ResourceManager.GetString("SZR_GRP_VORSCHAU", resourceCulture);
            }
        }

        public static string SZR_LBL_DATUMSFORMAT {
            get {
                return ResourceManager.GetString("SZR_LBL_DATUMSFORMAT", resourceCulture);
            }
        }

        public static string SZR_LBL_DATUMSSPALTE {
            get {
                return ResourceManager.GetString("SZR_LBL_DATUMSSPALTE", resourceCulture);
            }
        }

        public static string SZR_LBL_DEZIMALTRENNER {
            get {
                return ResourceManager.GetString("SZR_LBL_DEZIMALTRENNER", resourceCulture);
            }
        }

        public static string SZR_LBL_EINHEIT {
            get {
                return ResourceManager.GetString("SZR_LBL_EINHEIT", resourceCulture);
            }
        }

        public static string SZR_LBL_INTERVALLLAGE {
            get {
                return ResourceManager.GetString("SZR_LBL_INTERVALLLAGE", resourceCulture);
            }
        }

        public static string SZR_LBL_KODIERUNG {
            get {
                return ResourceManager.GetString("SZR_LBL_KODIERUNG", resourceCulture);
            }
        }

        public static string SZR_LBL_KOPFZEILE {
            get {
                return ResourceManager.GetString("SZR_LBL_KOPFZEILE", resourceCulture);
            }
        }

        public static string SZR_LBL_TRENNZEICHEN {
            get {
                return ResourceManager.GetString("SZR_LBL_TRENNZEICHEN", resourceCulture);
            }
        }

        public static string SZR_LBL_UEBERSPRINGEN {
            get {
                return ResourceManager.GetString("SZR_LBL_UEBERSPRINGEN", resourceCulture);
            }
        }

        public static string SZR_LBL_UHRZEITFORMAT {
            get {
                return ResourceManager.GetString("SZR_LBL_UHRZEITFORMAT", resourceCulture);
            }
        }

        public static string SZR_LBL_UHRZEITSPALTE {
            get {
                return ResourceManager.GetString("SZR_LBL_UHRZEITSPALTE", resourceCulture);
            }
        }

        public static string SZR_LBL_WERTSPALTE {
            get {
                return ResourceManager.GetString("SZR_LBL_WERTSPALTE", resourceCulture);
            }
        }

        public static string SZR_LBL_ZEITANGABE {
            get {
                return ResourceManager.GetString("SZR_LBL_ZEITANGABE", resourceCulture);
            }
        }

        public static string SZR_LBL_ZEITSTEMPELFORMAT {
            get {
                return ResourceManager.GetString("SZR_LBL_ZEITSTEMPELFORMAT", resourceCulture);
            }
        }

        public static string SZR_LBL_ZEITSTEMPELSPALTE {
            get {
                return ResourceManager.GetString("SZR_LBL_ZEITSTEMPELSPALTE", resourceCulture);
            }
        }

        public static string SZR_LBL_ZEITZONE {
            get {
                return ResourceManager.GetString("SZR_LBL_ZEITZONE", resourceCulture);
            }
        }

        public static string SZR_OPT_DEZ_KOMMA {
            get {
                return ResourceManager.GetString("SZR_OPT_DEZ_KOMMA", resourceCulture);
            }
        }

        public static string SZR_OPT_DEZ_PUNKT {
            get {
                return ResourceManager.GetString("SZR_OPT_DEZ_PUNKT", resourceCulture);
            }
        }

        public static string SZR_OPT_KOMMA {
            get {
                return ResourceManager.GetString("SZR_OPT_KOMMA", resourceCulture);
            }
        }

        public static string SZR_OPT_KWH_INTERVALL {
            get {
                return ResourceManager.GetString("SZR_OPT_KWH_INTERVALL", resourceCulture);
            }
        }

        public static string SZR_OPT_SEMIKOLON {
            get {
                return ResourceManager.GetString("SZR_OPT_SEMIKOLON", resourceCulture);
            }
        }

        public static string SZR_OPT_SPALTE {
            get {
                return ResourceManager.GetString("SZR_OPT_SPALTE", resourceCulture);
            }
        }

        public static string SZR_OPT_TABULATOR {
            get {
                return ResourceManager.GetString("SZR_OPT_TABULATOR", resourceCulture);
            }
        }

        public static string SZR_OPT_UTF8 {
            get {
                return ResourceManager.GetString("SZR_OPT_UTF8", resourceCulture);
            }
        }

        public static string SZR_OPT_WINDOWS1252 {
            get {
                return ResourceManager.GetString("SZR_OPT_WINDOWS1252", resourceCulture);
            }
        }

        public static string SZR_OPT_ZEIT_EINE_SPALTE {
            get {
                return ResourceManager.GetString("SZR_OPT_ZEIT_EINE_SPALTE", resourceCulture);
            }
        }

        public static string SZR_OPT_ZEIT_GETRENNT {
            get {
                return ResourceManager.GetString("SZR_OPT_ZEIT_GETRENNT", resourceCulture);
            }
        }

        public static string TARIF_AKTIV {
            get {
                return ResourceManager.GetString("TARIF_AKTIV", resourceCulture);
            }
        }

        public static string TARIF_ARBEITSPREIS {
            get {
                return ResourceManager.GetString("TARIF_ARBEITSPREIS", resourceCulture);
            }
        }

        public static string TARIF_EINSPEISEPREIS {
            get {
                return ResourceManager.GetString("TARIF_EINSPEISEPREIS", resourceCulture);
            }
        }

        public static string TARIF_GRUNDPREIS {
            get {
                return ResourceManager.GetString("TARIF_GRUNDPREIS", resourceCulture);
            }
        }

        public static string TARIF_GUELTIG_AB {
            get {
                return ResourceManager.GetString("TARIF_GUELTIG_AB", resourceCulture);
            }
        }

        public static string TARIF_G_EINSPEISUNG {
            get {
                return ResourceManager.GetString("TARIF_G_EINSPEISUNG", resourceCulture);
            }
        }

        public static string TARIF_G_ROLLEN {
            get {
                return ResourceManager.GetString("TARIF_G_ROLLEN", resourceCulture);
            }
        }

        public static string TARIF_G_ZEITZONEN {
            get {
                return ResourceManager.GetString("TARIF_G_ZEITZONEN", resourceCulture);
            }
        }

        public static string TARIF_LEISTUNGSMODELL {
            get {
                return ResourceManager.GetString("TARIF_LEISTUNGSMODELL", resourceCulture);
            }
        }

        public static string TARIF_LM_JAHR {
            get {
                return ResourceManager.GetString("TARIF_LM_JAHR", resourceCulture);
            }
        }

        public static string TARIF_LM_MONATLICH {
            get {
                return ResourceManager.GetString("TARIF_LM_MONATLICH", resourceCulture);
            }
        }

        public static string TARIF_LM_STAFFEL {
            get {
                return ResourceManager.GetString("TARIF_LM_STAFFEL", resourceCulture);
            }
        }

        public static string TARIF_MONATSPREIS {
            get {
                return ResourceManager.GetString("TARIF_MONATSPREIS", resourceCulture);
            }
        }

        public static string TARIF_MSG_OHNE_ARBEIT {
            get {
                return ResourceManager.GetString("TARIF_MSG_OHNE_ARBEIT", resourceCulture);
            }
        }

        public static string TARIF_MSG_SPEICHERFEHLER {
            get {
                return ResourceManager.GetString("TARIF_MSG_SPEICHERFEHLER", resourceCulture);
            }
        }

        public static string TARIF_ROLLE_BEZUG {
            get {
                return ResourceManager.GetString("TARIF_ROLLE_BEZUG", resourceCulture);
            }
        }

        public static string TARIF_ROLLE_REST {
            get {
                return ResourceManager.GetString("TARIF_ROLLE_REST", resourceCulture);
            }
        }

        public static string TARIF_SICHT_HINWEIS {
            get {
                return ResourceManager.GetString("TARIF_SICHT_HINWEIS", resourceCulture);
            }
        }

        public static string TARIF_SP_OBERGRENZE {
            get {
                return ResourceManager.GetString("TARIF_SP_OBERGRENZE", resourceCulture);
            }
        }

        public static string TARIF_SP_SOMMER {
            get {
                return ResourceManager.GetString("TARIF_SP_SOMMER", resourceCulture);
            }
        }

        public static string TARIF_SP_WINTER {
            get {
                return ResourceManager.GetString("TARIF_SP_WINTER", resourceCulture);
            }
        }

        public static string TARIF_STAFFEL_HINWEIS {
            get {
                return ResourceManager.GetString("TARIF_STAFFEL_HINWEIS", resourceCulture);
            }
        }

        public static string TARIF_STUFE {
            get {
                return ResourceManager.GetString("TARIF_STUFE", resourceCulture);
            }
        }

        public static string TARIF_STUFE_REST {
            get {
                return ResourceManager.GetString("TARIF_STUFE_REST", resourceCulture);
            }
        }

        public static string TARIF_TITEL_BHKW {
            get {
                return ResourceManager.GetString("TARIF_TITEL_BHKW", resourceCulture);
            }
        }

        public static string TARIF_TITEL_PV {
            get {
                return ResourceManager.GetString("TARIF_TITEL_PV", resourceCulture);
            }
        }

        public static string TARIF_WINTER_BIS {
            get {
                return ResourceManager.GetString("TARIF_WINTER_BIS", resourceCulture);
            }
        }

        public static string TARIF_WINTER_VON {
            get {
                return ResourceManager.GetString("TARIF_WINTER_VON", resourceCulture);
            }
        }

        public static string Text_Beschreibung {
            get {
                return ResourceManager.GetString("Text_Beschreibung", resourceCulture);
            }
        }

        public static string Text_Form_Start_KlimaregionAuswaehlen {
            get {
                return ResourceManager.GetString("Text_Form_Start_KlimaregionAuswaehlen", resourceCulture);
            }
        }

        public static string Text_Form_Start_KlimaregionGespeichert {
            get {
                return ResourceManager.GetString("Text_Form_Start_KlimaregionGespeichert", resourceCulture);
            }
        }

        public static string Text_Form_Start_KlimaregionNichtGefunden {
            get {
                return ResourceManager.GetString("Text_Form_Start_KlimaregionNichtGefunden", resourceCulture);
            }
        }

        public static string Text_Form_Start_KlimaregionNichtGesetzt {
            get {
                return ResourceManager.GetString("Text_Form_Start_KlimaregionNichtGesetzt", resourceCulture);
            }
        }

        public static string Text_Form_Start_KlimaregionNichtUebernommen {
            get {
                return ResourceManager.GetString("Text_Form_Start_KlimaregionNichtUebernommen", resourceCulture);
            }
        }

        public static string Text_Form_Start_MessageBox1 {
            get {
                return ResourceManager.GetString("Text_Form_Start_MessageBox1", resourceCulture);
            }
        }

        public static string Text_Form_Start_MessageBox2 {
            get {
                return ResourceManager.GetString("Text_Form_Start_MessageBox2", resourceCulture);
            }
        }

        public static string Text_Form_Start_ProjektGeloescht {
            get {
                return ResourceManager.GetString("Text_Form_Start_ProjektGeloescht", resourceCulture);
            }
        }

        public static string Text_Geoeffnet {
            get {
                return ResourceManager.GetString("Text_Geoeffnet", resourceCulture);
            }
        }

        public static string Text_Hinweis {
            get {
                return ResourceManager.GetString("Text_Hinweis", resourceCulture);
            }
        }

        public static string Text_Name {
            get {
                return ResourceManager.GetString("Text_Name", resourceCulture);
            }
        }

        public static string Text_Projekt {
            get {
                return ResourceManager.GetString("Text_Projekt", resourceCulture);
            }
        }

        public static string Text_Select {
            get {
                return ResourceManager.GetString("Text_Select", resourceCulture);
            }
        }

        public static string TRANSFER_ANHEBUNG {
            get {
                return ResourceManager.GetString("TRANSFER_ANHEBUNG", resourceCulture);
            }
        }

        public static string TRANSFER_ANHEBUNG_FAHRPLANSTUFE {
            get {
                return ResourceManager.GetString("TRANSFER_ANHEBUNG_FAHRPLANSTUFE", resourceCulture);
            }
        }

        public static string TRANSFER_ANHEBUNG_FEHLER {
            get {
                return ResourceManager.GetString("TRANSFER_ANHEBUNG_FEHLER", resourceCulture);
            }
        }

        public static string TRANSFER_ANHEBUNG_GRENZE {
            get {
                return ResourceManager.GetString("TRANSFER_ANHEBUNG_GRENZE", resourceCulture);
            }
        }

        public static string TRANSFER_ANHEBUNG_KESSELNAME {
            get {
                return ResourceManager.GetString("TRANSFER_ANHEBUNG_KESSELNAME", resourceCulture);
            }
        }

        public static string TRANSFER_ANHEBUNG_KESSEL_BRENNWERT {
            get {
                return ResourceManager.GetString("TRANSFER_ANHEBUNG_KESSEL_BRENNWERT", resourceCulture);
            }
        }

        public static string TRANSFER_ANHEBUNG_PREISSTAND_NULL {
            get {
                return ResourceManager.GetString("TRANSFER_ANHEBUNG_PREISSTAND_NULL", resourceCulture);
            }
        }

        public static string TRANSFER_ANHEBUNG_S101 {
            get {
                return ResourceManager.GetString("TRANSFER_ANHEBUNG_S101", resourceCulture);
            }
        }

        public static string TRANSFER_ANHEBUNG_S101_BEIDE {
            get {
                return ResourceManager.GetString("TRANSFER_ANHEBUNG_S101_BEIDE", resourceCulture);
            }
        }

        public static string TRANSFER_ANHEBUNG_S102 {
            get {
                return ResourceManager.GetString("TRANSFER_ANHEBUNG_S102", resourceCulture);
            }
        }

        public static string TRANSFER_ANHEBUNG_S104_ERGEBNIS {
            get {
                return ResourceManager.GetString("TRANSFER_ANHEBUNG_S104_ERGEBNIS", resourceCulture);
            }
        }

        public static string TRANSFER_ANHEBUNG_S104_MATRIX {
            get {
                return ResourceManager.GetString("TRANSFER_ANHEBUNG_S104_MATRIX", resourceCulture);
            }
        }

        public static string TRANSFER_ANHEBUNG_S104_STAFFEL {
            get {
                return ResourceManager.GetString("TRANSFER_ANHEBUNG_S104_STAFFEL", resourceCulture);
            }
        }

        public static string TRANSFER_ANHEBUNG_S104_TARIF {
            get {
                return ResourceManager.GetString("TRANSFER_ANHEBUNG_S104_TARIF", resourceCulture);
            }
        }

        public static string TRANSFER_ANHEBUNG_S106 {
            get {
                return ResourceManager.GetString("TRANSFER_ANHEBUNG_S106", resourceCulture);
            }
        }

        public static string TRANSFER_ANHEBUNG_S112 {
            get {
                return ResourceManager.GetString("TRANSFER_ANHEBUNG_S112", resourceCulture);
            }
        }

        public static string TRANSFER_ANHEBUNG_S113 {
            get {
                return ResourceManager.GetString("TRANSFER_ANHEBUNG_S113", resourceCulture);
            }
        }

        public static string TRANSFER_ANHEBUNG_S127 {
            get {
                return ResourceManager.GetString("TRANSFER_ANHEBUNG_S127", resourceCulture);
            }
        }

        public static string TRANSFER_ANHEBUNG_S148 {
            get {
                return ResourceManager.GetString("TRANSFER_ANHEBUNG_S148", resourceCulture);
            }
        }

        public static string TRANSFER_ANHEBUNG_S148_UNKLAR {
            get {
                return ResourceManager.GetString("TRANSFER_ANHEBUNG_S148_UNKLAR", resourceCulture);
            }
        }

        public static string TRANSFER_ANHEBUNG_S67 {
            get {
                return ResourceManager.GetString("TRANSFER_ANHEBUNG_S67", resourceCulture);
            }
        }

        public static string TRANSFER_ANHEBUNG_S69 {
            get {
                return ResourceManager.GetString("TRANSFER_ANHEBUNG_S69", resourceCulture);
            }
        }

        public static string TRANSFER_ANHEBUNG_S76 {
            get {
                return ResourceManager.GetString("TRANSFER_ANHEBUNG_S76", resourceCulture);
            }
        }

        public static string TRANSFER_ANHEBUNG_S79 {
            get {
                return ResourceManager.GetString("TRANSFER_ANHEBUNG_S79", resourceCulture);
            }
        }

        public static string TRANSFER_ANHEBUNG_S83 {
            get {
                return ResourceManager.GetString("TRANSFER_ANHEBUNG_S83", resourceCulture);
            }
        }

        public static string TRANSFER_ANHEBUNG_S84 {
            get {
                return ResourceManager.GetString("TRANSFER_ANHEBUNG_S84", resourceCulture);
            }
        }

        public static string TRANSFER_ANHEBUNG_S87 {
            get {
                return ResourceManager.GetString("TRANSFER_ANHEBUNG_S87", resourceCulture);
            }
        }

        public static string TRANSFER_ANHEBUNG_S89 {
            get {
                return ResourceManager.GetString("TRANSFER_ANHEBUNG_S89", resourceCulture);
            }
        }

        public static string TRANSFER_ANHEBUNG_S90 {
            get {
                return ResourceManager.GetString("TRANSFER_ANHEBUNG_S90", resourceCulture);
            }
        }

        public static string TRANSFER_ANHEBUNG_S98 {
            get {
                return ResourceManager.GetString("TRANSFER_ANHEBUNG_S98", resourceCulture);
            }
        }

        public static string TRANSFER_ANHEBUNG_S99 {
            get {
                return ResourceManager.GetString("TRANSFER_ANHEBUNG_S99", resourceCulture);
            }
        }

        public static string TRANSFER_ANHEBUNG_SENKEN_ALTSPALTEN {
            get {
                return ResourceManager.GetString("TRANSFER_ANHEBUNG_SENKEN_ALTSPALTEN", resourceCulture);
            }
        }

        public static string TRANSFER_ANHEBUNG_TRAEGER_LEERWERT {
            get {
                return ResourceManager.GetString("TRANSFER_ANHEBUNG_TRAEGER_LEERWERT", resourceCulture);
            }
        }

        public static string TRANSFER_ANHEBUNG_WAISEN_PV {
            get {
                return ResourceManager.GetString("TRANSFER_ANHEBUNG_WAISEN_PV", resourceCulture);
            }
        }

        public static string TRANSFER_ANHEBUNG_WAISEN_WR {
            get {
                return ResourceManager.GetString("TRANSFER_ANHEBUNG_WAISEN_WR", resourceCulture);
            }
        }

        public static string TRANSFER_ANHEBUNG_WASSERPREIS {
            get {
                return ResourceManager.GetString("TRANSFER_ANHEBUNG_WASSERPREIS", resourceCulture);
            }
        }

        public static string TRANSFER_ANHEBUNG_WASSERPREIS_OFFEN {
            get {
                return ResourceManager.GetString("TRANSFER_ANHEBUNG_WASSERPREIS_OFFEN", resourceCulture);
            }
        }

        public static string TRANSFER_ANHEBUNG_ZONENFERIEN {
            get {
                return ResourceManager.GetString("TRANSFER_ANHEBUNG_ZONENFERIEN", resourceCulture);
            }
        }

        public static string TRANSFER_EXPORT_FEHLER {
            get {
                return ResourceManager.GetString("TRANSFER_EXPORT_FEHLER", resourceCulture);
            }
        }

        public static string TRANSFER_EXPORT_PROJEKT_FEHLT {
            get {
                return ResourceManager.GetString("TRANSFER_EXPORT_PROJEKT_FEHLT", resourceCulture);
            }
        }

        public static string TRANSFER_EXPORT_VARIANTE_ALS_STAMM {
            get {
                return ResourceManager.GetString("TRANSFER_EXPORT_VARIANTE_ALS_STAMM", resourceCulture);
            }
        }

        public static string TRANSFER_PAKET_SCHEMA {
            get {
                return ResourceManager.GetString("TRANSFER_PAKET_SCHEMA", resourceCulture);
            }
        }

        public static string TRANSFER_PAKET_UNGUELTIG {
            get {
                return ResourceManager.GetString("TRANSFER_PAKET_UNGUELTIG", resourceCulture);
            }
        }

        public static string TRANSFER_PAKET_UNLESBAR {
            get {
                return ResourceManager.GetString("TRANSFER_PAKET_UNLESBAR", resourceCulture);
            }
        }

        public static string TRANSFER_PAKET_UNLESBAR_GRUND {
            get {
                return ResourceManager.GetString("TRANSFER_PAKET_UNLESBAR_GRUND", resourceCulture);
            }
        }

        public static string TRANSFER_PROJEKT_IMPORTIERT {
            get {
                return ResourceManager.GetString("TRANSFER_PROJEKT_IMPORTIERT", resourceCulture);
            }
        }

        public static string TRANSFER_PROJEKT_VORHANDEN {
            get {
                return ResourceManager.GetString("TRANSFER_PROJEKT_VORHANDEN", resourceCulture);
            }
        }

        public static string TRANSFER_PV_BEILAGE {
            get {
                return ResourceManager.GetString("TRANSFER_PV_BEILAGE", resourceCulture);
            }
        }
    }
}
