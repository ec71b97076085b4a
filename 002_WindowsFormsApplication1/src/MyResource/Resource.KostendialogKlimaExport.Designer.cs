namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {
        
        public static string KDLG_MSG_POS_LOESCHEN {
            get {
                return ResourceManager.GetString("KDLG_MSG_POS_LOESCHEN", resourceCulture);
            }
        }
        
        public static string KDLG_MSG_READONLY {
            get {
                return ResourceManager.GetString("KDLG_MSG_READONLY", resourceCulture);
            }
        }
        
        public static string KDLG_MSG_STANDARD_LOESCHEN {
            get {
                return ResourceManager.GetString("KDLG_MSG_STANDARD_LOESCHEN", resourceCulture);
            }
        }
        
        public static string KDLG_OHNE_BASIS_ZEILE {
            get {
                return ResourceManager.GetString("KDLG_OHNE_BASIS_ZEILE", resourceCulture);
            }
        }
        
        public static string KDLG_POS_NEU_VORGABE {
            get {
                return ResourceManager.GetString("KDLG_POS_NEU_VORGABE", resourceCulture);
            }
        }
        
        public static string KDLG_READONLY_HINWEIS {
            get {
                return ResourceManager.GetString("KDLG_READONLY_HINWEIS", resourceCulture);
            }
        }
        
        public static string KDLG_SP_AKTIONEN {
            get {
                return ResourceManager.GetString("KDLG_SP_AKTIONEN", resourceCulture);
            }
        }
        
        public static string KDLG_SP_BEMESSUNG {
            get {
                return ResourceManager.GetString("KDLG_SP_BEMESSUNG", resourceCulture);
            }
        }
        
        public static string KDLG_SP_BETRAG {
            get {
                return ResourceManager.GetString("KDLG_SP_BETRAG", resourceCulture);
            }
        }
        
        public static string KDLG_SP_BETRAG_JAHR {
            get {
                return ResourceManager.GetString("KDLG_SP_BETRAG_JAHR", resourceCulture);
            }
        }
        
        public static string KDLG_SP_ENDENERGIE_BASIS {
            get {
                return ResourceManager.GetString("KDLG_SP_ENDENERGIE_BASIS", resourceCulture);
            }
        }
        
        public static string KDLG_SP_ENDENERGIE_EUR {
            get {
                return ResourceManager.GetString("KDLG_SP_ENDENERGIE_EUR", resourceCulture);
            }
        }
        
        public static string KDLG_SP_ENDENERGIE_KOMP {
            get {
                return ResourceManager.GetString("KDLG_SP_ENDENERGIE_KOMP", resourceCulture);
            }
        }
        
        public static string KDLG_SP_ENDENERGIE_KWH {
            get {
                return ResourceManager.GetString("KDLG_SP_ENDENERGIE_KWH", resourceCulture);
            }
        }
        
        public static string KDLG_SP_NUTZUNG {
            get {
                return ResourceManager.GetString("KDLG_SP_NUTZUNG", resourceCulture);
            }
        }
        
        public static string KDLG_SP_POSITION {
            get {
                return ResourceManager.GetString("KDLG_SP_POSITION", resourceCulture);
            }
        }
        
        public static string KDLG_SP_SATZ {
            get {
                return ResourceManager.GetString("KDLG_SP_SATZ", resourceCulture);
            }
        }
        
        public static string KDLG_SP_WORSTBEST {
            get {
                return ResourceManager.GetString("KDLG_SP_WORSTBEST", resourceCulture);
            }
        }
        
        public static string KDLG_SUMME_BRUTTO {
            get {
                return ResourceManager.GetString("KDLG_SUMME_BRUTTO", resourceCulture);
            }
        }
        
        public static string KDLG_SUMME_DREITEILIG {
            get {
                return ResourceManager.GetString("KDLG_SUMME_DREITEILIG", resourceCulture);
            }
        }
        
        public static string KDLG_SUMME_NETTO_BETRIEB {
            get {
                return ResourceManager.GetString("KDLG_SUMME_NETTO_BETRIEB", resourceCulture);
            }
        }
        
        public static string KDLG_SUMME_NETTO_INVEST {
            get {
                return ResourceManager.GetString("KDLG_SUMME_NETTO_INVEST", resourceCulture);
            }
        }
        
        public static string KDLG_TAB_ERTRAG {
            get {
                return ResourceManager.GetString("KDLG_TAB_ERTRAG", resourceCulture);
            }
        }
        
        public static string KDLG_TAB_ERTRAG_HINWEIS {
            get {
                return ResourceManager.GetString("KDLG_TAB_ERTRAG_HINWEIS", resourceCulture);
            }
        }
        
        public static string KDLG_TAB_KOSTEN {
            get {
                return ResourceManager.GetString("KDLG_TAB_KOSTEN", resourceCulture);
            }
        }
        
        public static string KDLG_TIP_ABBRECHEN {
            get {
                return ResourceManager.GetString("KDLG_TIP_ABBRECHEN", resourceCulture);
            }
        }
        
        public static string KDLG_TITEL {
            get {
                return ResourceManager.GetString("KDLG_TITEL", resourceCulture);
            }
        }
        
        public static string KDLG_TITEL_PROJEKT {
            get {
                return ResourceManager.GetString("KDLG_TITEL_PROJEKT", resourceCulture);
            }
        }
        
        public static string KDLG_TT_BETRAG_ADMIN {
            get {
                return ResourceManager.GetString("KDLG_TT_BETRAG_ADMIN", resourceCulture);
            }
        }
        
        public static string KDLG_TT_BETRAG_BASIS_MENGE {
            get {
                return ResourceManager.GetString("KDLG_TT_BETRAG_BASIS_MENGE", resourceCulture);
            }
        }
        
        public static string KDLG_TT_BETRAG_BASIS_PROZENT {
            get {
                return ResourceManager.GetString("KDLG_TT_BETRAG_BASIS_PROZENT", resourceCulture);
            }
        }
        
        public static string KDLG_TT_BETRAG_PROJEKT {
            get {
                return ResourceManager.GetString("KDLG_TT_BETRAG_PROJEKT", resourceCulture);
            }
        }
        
        public static string KDLG_TT_EMPFEHLUNG {
            get {
                return ResourceManager.GetString("KDLG_TT_EMPFEHLUNG", resourceCulture);
            }
        }
        
        public static string KDLG_TT_KETTE {
            get {
                return ResourceManager.GetString("KDLG_TT_KETTE", resourceCulture);
            }
        }
        
        public static string KDLG_TT_OHNE_BASIS {
            get {
                return ResourceManager.GetString("KDLG_TT_OHNE_BASIS", resourceCulture);
            }
        }
        
        public static string KDLG_TT_PFLICHT {
            get {
                return ResourceManager.GetString("KDLG_TT_PFLICHT", resourceCulture);
            }
        }
        
        public static string KDLG_TT_WORSTBEST {
            get {
                return ResourceManager.GetString("KDLG_TT_WORSTBEST", resourceCulture);
            }
        }
        
        public static string KDLG_UEB_QUELLE_LOSE {
            get {
                return ResourceManager.GetString("KDLG_UEB_QUELLE_LOSE", resourceCulture);
            }
        }
        
        public static string KDLG_UEB_QUELLE_PROJEKT {
            get {
                return ResourceManager.GetString("KDLG_UEB_QUELLE_PROJEKT", resourceCulture);
            }
        }
        
        public static string KDLG_UEB_QUELLE_VORLAGE {
            get {
                return ResourceManager.GetString("KDLG_UEB_QUELLE_VORLAGE", resourceCulture);
            }
        }
        
        public static string KDLG_UEB_VORSCHAU {
            get {
                return ResourceManager.GetString("KDLG_UEB_VORSCHAU", resourceCulture);
            }
        }
        
        public static string KDLG_UNTERTITEL_BETRIEB {
            get {
                return ResourceManager.GetString("KDLG_UNTERTITEL_BETRIEB", resourceCulture);
            }
        }
        
        public static string KDLG_UNTERTITEL_INVEST {
            get {
                return ResourceManager.GetString("KDLG_UNTERTITEL_INVEST", resourceCulture);
            }
        }
        
        public static string KDLG_VARIANTEN_GRUPPE_KATALOG {
            get {
                return ResourceManager.GetString("KDLG_VARIANTEN_GRUPPE_KATALOG", resourceCulture);
            }
        }
        
        public static string KDLG_VORLAGE_TEIL_BEMESSUNG {
            get {
                return ResourceManager.GetString("KDLG_VORLAGE_TEIL_BEMESSUNG", resourceCulture);
            }
        }
        
        public static string KDLG_VORLAGE_TEIL_KOSTENART {
            get {
                return ResourceManager.GetString("KDLG_VORLAGE_TEIL_KOSTENART", resourceCulture);
            }
        }
        
        public static string KDLG_VORLAGE_TEIL_SATZ {
            get {
                return ResourceManager.GetString("KDLG_VORLAGE_TEIL_SATZ", resourceCulture);
            }
        }
        
        public static string KDLG_VORLAGE_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("KDLG_VORLAGE_UEBERNEHMEN", resourceCulture);
            }
        }
        
        public static string KDLG_VORLAGE_UEBERNEHMEN_TT {
            get {
                return ResourceManager.GetString("KDLG_VORLAGE_UEBERNEHMEN_TT", resourceCulture);
            }
        }
        
        public static string KDLG_VORLAGE_ZEILE {
            get {
                return ResourceManager.GetString("KDLG_VORLAGE_ZEILE", resourceCulture);
            }
        }
        
        public static string KDUB_EIGENER_BLOCK {
            get {
                return ResourceManager.GetString("KDUB_EIGENER_BLOCK", resourceCulture);
            }
        }
        
        public static string KDUB_EIGENER_WERT {
            get {
                return ResourceManager.GetString("KDUB_EIGENER_WERT", resourceCulture);
            }
        }
        
        public static string KDUB_ENTFERNT {
            get {
                return ResourceManager.GetString("KDUB_ENTFERNT", resourceCulture);
            }
        }
        
        public static string KDUB_GESPERRT {
            get {
                return ResourceManager.GetString("KDUB_GESPERRT", resourceCulture);
            }
        }
        
        public static string KDUB_LOESCHEN_FEHLGESCHLAGEN {
            get {
                return ResourceManager.GetString("KDUB_LOESCHEN_FEHLGESCHLAGEN", resourceCulture);
            }
        }
        
        public static string KDUB_READONLY {
            get {
                return ResourceManager.GetString("KDUB_READONLY", resourceCulture);
            }
        }
        
        public static string KDUB_ZF_ABGEBROCHEN {
            get {
                return ResourceManager.GetString("KDUB_ZF_ABGEBROCHEN", resourceCulture);
            }
        }
        
        public static string KDUB_ZF_BEHALTEN {
            get {
                return ResourceManager.GetString("KDUB_ZF_BEHALTEN", resourceCulture);
            }
        }
        
        public static string KDUB_ZF_BLEIBT {
            get {
                return ResourceManager.GetString("KDUB_ZF_BLEIBT", resourceCulture);
            }
        }
        
        public static string KDUB_ZF_ENTFERNT {
            get {
                return ResourceManager.GetString("KDUB_ZF_ENTFERNT", resourceCulture);
            }
        }
        
        public static string KDUB_ZF_ERFOLG {
            get {
                return ResourceManager.GetString("KDUB_ZF_ERFOLG", resourceCulture);
            }
        }
        
        public static string KDUB_ZF_GRUND_GESPERRT {
            get {
                return ResourceManager.GetString("KDUB_ZF_GRUND_GESPERRT", resourceCulture);
            }
        }
        
        public static string KDUB_ZF_GRUND_READONLY {
            get {
                return ResourceManager.GetString("KDUB_ZF_GRUND_READONLY", resourceCulture);
            }
        }
        
        public static string KDUB_ZF_KEINE {
            get {
                return ResourceManager.GetString("KDUB_ZF_KEINE", resourceCulture);
            }
        }
        
        public static string KDUB_ZF_KOLLISION {
            get {
                return ResourceManager.GetString("KDUB_ZF_KOLLISION", resourceCulture);
            }
        }
        
        public static string KDUB_ZF_KOPF {
            get {
                return ResourceManager.GetString("KDUB_ZF_KOPF", resourceCulture);
            }
        }
        
        public static string KDUB_ZF_NICHTS {
            get {
                return ResourceManager.GetString("KDUB_ZF_NICHTS", resourceCulture);
            }
        }
        
        public static string KDUB_ZF_SATZ_FEHLT {
            get {
                return ResourceManager.GetString("KDUB_ZF_SATZ_FEHLT", resourceCulture);
            }
        }
        
        public static string KDUB_ZF_VERWENDUNG_FEHLER {
            get {
                return ResourceManager.GetString("KDUB_ZF_VERWENDUNG_FEHLER", resourceCulture);
            }
        }
        
        public static string KESSEL_BAUART_BRENNWERT {
            get {
                return ResourceManager.GetString("KESSEL_BAUART_BRENNWERT", resourceCulture);
            }
        }
        
        public static string KESSEL_BAUART_NIEDERTEMPERATUR {
            get {
                return ResourceManager.GetString("KESSEL_BAUART_NIEDERTEMPERATUR", resourceCulture);
            }
        }
        
        public static string KESSEL_BAUART_STANDARD {
            get {
                return ResourceManager.GetString("KESSEL_BAUART_STANDARD", resourceCulture);
            }
        }
        
        public static string KESSEL_WARTUNG_EINHEIT_LBL {
            get {
                return ResourceManager.GetString("KESSEL_WARTUNG_EINHEIT_LBL", resourceCulture);
            }
        }
        
        public static string KESSEL_WARTUNG_EINH_ARBEIT {
            get {
                return ResourceManager.GetString("KESSEL_WARTUNG_EINH_ARBEIT", resourceCulture);
            }
        }
        
        public static string KESSEL_WARTUNG_EINH_JAHR {
            get {
                return ResourceManager.GetString("KESSEL_WARTUNG_EINH_JAHR", resourceCulture);
            }
        }
        
        public static string KESSEL_WARTUNG_EINH_PROZENT {
            get {
                return ResourceManager.GetString("KESSEL_WARTUNG_EINH_PROZENT", resourceCulture);
            }
        }
        
        public static string KESSEL_WARTUNG_LBL {
            get {
                return ResourceManager.GetString("KESSEL_WARTUNG_LBL", resourceCulture);
            }
        }
        
        public static string KESSEL_WERT_GEPFLEGT {
            get {
                return ResourceManager.GetString("KESSEL_WERT_GEPFLEGT", resourceCulture);
            }
        }
        
        public static string KESSEL_WERT_VORGABE {
            get {
                return ResourceManager.GetString("KESSEL_WERT_VORGABE", resourceCulture);
            }
        }
        
        public static string KEXP_ALLE {
            get {
                return ResourceManager.GetString("KEXP_ALLE", resourceCulture);
            }
        }
        
        public static string KEXP_BTN_EXPORT {
            get {
                return ResourceManager.GetString("KEXP_BTN_EXPORT", resourceCulture);
            }
        }
        
        public static string KEXP_BTN_EXPORT_IOS {
            get {
                return ResourceManager.GetString("KEXP_BTN_EXPORT_IOS", resourceCulture);
            }
        }
        
        public static string KEXP_DATEI {
            get {
                return ResourceManager.GetString("KEXP_DATEI", resourceCulture);
            }
        }
        
        public static string KEXP_DATEIDIALOG_TITEL {
            get {
                return ResourceManager.GetString("KEXP_DATEIDIALOG_TITEL", resourceCulture);
            }
        }
        
        public static string KEXP_DEZIMALZEICHEN {
            get {
                return ResourceManager.GetString("KEXP_DEZIMALZEICHEN", resourceCulture);
            }
        }
        
        public static string KEXP_DIREKT_HORIZONTAL_REGEL {
            get {
                return ResourceManager.GetString("KEXP_DIREKT_HORIZONTAL_REGEL", resourceCulture);
            }
        }
        
        public static string KEXP_DZ_KOMMA {
            get {
                return ResourceManager.GetString("KEXP_DZ_KOMMA", resourceCulture);
            }
        }
        
        public static string KEXP_DZ_KONFLIKT {
            get {
                return ResourceManager.GetString("KEXP_DZ_KONFLIKT", resourceCulture);
            }
        }
        
        public static string KEXP_DZ_PUNKT {
            get {
                return ResourceManager.GetString("KEXP_DZ_PUNKT", resourceCulture);
            }
        }
        
        public static string KEXP_GERECHNET {
            get {
                return ResourceManager.GetString("KEXP_GERECHNET", resourceCulture);
            }
        }
        
        public static string KEXP_GERECHNET_KOPF {
            get {
                return ResourceManager.GetString("KEXP_GERECHNET_KOPF", resourceCulture);
            }
        }
        
        public static string KEXP_GRP_FORMAT {
            get {
                return ResourceManager.GetString("KEXP_GRP_FORMAT", resourceCulture);
            }
        }
        
        public static string KEXP_GRP_PARAMETER {
            get {
                return ResourceManager.GetString("KEXP_GRP_PARAMETER", resourceCulture);
            }
        }
        
        public static string KEXP_GRUND_NICHT_GEFUEHRT {
            get {
                return ResourceManager.GetString("KEXP_GRUND_NICHT_GEFUEHRT", resourceCulture);
            }
        }
        
        public static string KEXP_GRUND_OHNE_ROHDATEN {
            get {
                return ResourceManager.GetString("KEXP_GRUND_OHNE_ROHDATEN", resourceCulture);
            }
        }
        
        public static string KEXP_GR_ABGELEITET {
            get {
                return ResourceManager.GetString("KEXP_GR_ABGELEITET", resourceCulture);
            }
        }
        
        public static string KEXP_GR_FASSADENWERTE {
            get {
                return ResourceManager.GetString("KEXP_GR_FASSADENWERTE", resourceCulture);
            }
        }
        
        public static string KEXP_GR_RECHENWERTE {
            get {
                return ResourceManager.GetString("KEXP_GR_RECHENWERTE", resourceCulture);
            }
        }
        
        public static string KEXP_GR_ROHWERTE {
            get {
                return ResourceManager.GetString("KEXP_GR_ROHWERTE", resourceCulture);
            }
        }
        
        public static string KEXP_G_AUSSTRAHLUNG {
            get {
                return ResourceManager.GetString("KEXP_G_AUSSTRAHLUNG", resourceCulture);
            }
        }
        
        public static string KEXP_G_BEDECKUNG {
            get {
                return ResourceManager.GetString("KEXP_G_BEDECKUNG", resourceCulture);
            }
        }
        
        public static string KEXP_G_DIFFUS {
            get {
                return ResourceManager.GetString("KEXP_G_DIFFUS", resourceCulture);
            }
        }
        
        public static string KEXP_G_DIREKT_HORIZONTAL {
            get {
                return ResourceManager.GetString("KEXP_G_DIREKT_HORIZONTAL", resourceCulture);
            }
        }
        
        public static string KEXP_G_DIREKT_NORMAL {
            get {
                return ResourceManager.GetString("KEXP_G_DIREKT_NORMAL", resourceCulture);
            }
        }
        
        public static string KEXP_G_GEGENSTRAHLUNG {
            get {
                return ResourceManager.GetString("KEXP_G_GEGENSTRAHLUNG", resourceCulture);
            }
        }
        
        public static string KEXP_G_GLOBAL {
            get {
                return ResourceManager.GetString("KEXP_G_GLOBAL", resourceCulture);
            }
        }
        
        public static string KEXP_G_LUFTDRUCK {
            get {
                return ResourceManager.GetString("KEXP_G_LUFTDRUCK", resourceCulture);
            }
        }
        
        public static string KEXP_G_LUFTFEUCHTE {
            get {
                return ResourceManager.GetString("KEXP_G_LUFTFEUCHTE", resourceCulture);
            }
        }
        
        public static string KEXP_G_QUALITAET {
            get {
                return ResourceManager.GetString("KEXP_G_QUALITAET", resourceCulture);
            }
        }
        
        public static string KEXP_G_SOL_NORD {
            get {
                return ResourceManager.GetString("KEXP_G_SOL_NORD", resourceCulture);
            }
        }
        
        public static string KEXP_G_SOL_OST {
            get {
                return ResourceManager.GetString("KEXP_G_SOL_OST", resourceCulture);
            }
        }
        
        public static string KEXP_G_SOL_SUED {
            get {
                return ResourceManager.GetString("KEXP_G_SOL_SUED", resourceCulture);
            }
        }
        
        public static string KEXP_G_SOL_WEST {
            get {
                return ResourceManager.GetString("KEXP_G_SOL_WEST", resourceCulture);
            }
        }
        
        public static string KEXP_G_SONNENWINKEL {
            get {
                return ResourceManager.GetString("KEXP_G_SONNENWINKEL", resourceCulture);
            }
        }
        
        public static string KEXP_G_TAUPUNKT {
            get {
                return ResourceManager.GetString("KEXP_G_TAUPUNKT", resourceCulture);
            }
        }
        
        public static string KEXP_G_TEMPERATUR {
            get {
                return ResourceManager.GetString("KEXP_G_TEMPERATUR", resourceCulture);
            }
        }
        
        public static string KEXP_G_WASSERDAMPF {
            get {
                return ResourceManager.GetString("KEXP_G_WASSERDAMPF", resourceCulture);
            }
        }
        
        public static string KEXP_G_WINDGESCHWINDIGKEIT {
            get {
                return ResourceManager.GetString("KEXP_G_WINDGESCHWINDIGKEIT", resourceCulture);
            }
        }
        
        public static string KEXP_G_WINDRICHTUNG {
            get {
                return ResourceManager.GetString("KEXP_G_WINDRICHTUNG", resourceCulture);
            }
        }
        
        public static string KEXP_HANDLUNG {
            get {
                return ResourceManager.GetString("KEXP_HANDLUNG", resourceCulture);
            }
        }
        
        public static string KEXP_HANDLUNG_GRUND {
            get {
                return ResourceManager.GetString("KEXP_HANDLUNG_GRUND", resourceCulture);
            }
        }
        
        public static string KEXP_HERKUNFT {
            get {
                return ResourceManager.GetString("KEXP_HERKUNFT", resourceCulture);
            }
        }
        
        public static string KEXP_KA_EINE {
            get {
                return ResourceManager.GetString("KEXP_KA_EINE", resourceCulture);
            }
        }
        
        public static string KEXP_KA_OHNE {
            get {
                return ResourceManager.GetString("KEXP_KA_OHNE", resourceCulture);
            }
        }
        
        public static string KEXP_KA_ZWEI {
            get {
                return ResourceManager.GetString("KEXP_KA_ZWEI", resourceCulture);
            }
        }
        
        public static string KEXP_KEINE {
            get {
                return ResourceManager.GetString("KEXP_KEINE", resourceCulture);
            }
        }
        
        public static string KEXP_KEINE_PARAMETER {
            get {
                return ResourceManager.GetString("KEXP_KEINE_PARAMETER", resourceCulture);
            }
        }
        
        public static string KEXP_KI_DZ_ERL {
            get {
                return ResourceManager.GetString("KEXP_KI_DZ_ERL", resourceCulture);
            }
        }
        
        public static string KEXP_KI_HK_ERL {
            get {
                return ResourceManager.GetString("KEXP_KI_HK_ERL", resourceCulture);
            }
        }
        
        public static string KEXP_KI_KA_ERL {
            get {
                return ResourceManager.GetString("KEXP_KI_KA_ERL", resourceCulture);
            }
        }
        
        public static string KEXP_KI_PAR_ERL {
            get {
                return ResourceManager.GetString("KEXP_KI_PAR_ERL", resourceCulture);
            }
        }
        
        public static string KEXP_KI_TZ_ERL {
            get {
                return ResourceManager.GetString("KEXP_KI_TZ_ERL", resourceCulture);
            }
        }
        
        public static string KEXP_KI_ZB_ERL {
            get {
                return ResourceManager.GetString("KEXP_KI_ZB_ERL", resourceCulture);
            }
        }
        
        public static string KEXP_KI_ZS_ERL {
            get {
                return ResourceManager.GetString("KEXP_KI_ZS_ERL", resourceCulture);
            }
        }
        
        public static string KEXP_KOPFART {
            get {
                return ResourceManager.GetString("KEXP_KOPFART", resourceCulture);
            }
        }
        
        public static string KEXP_KOPF_AUSFUEHRUNG {
            get {
                return ResourceManager.GetString("KEXP_KOPF_AUSFUEHRUNG", resourceCulture);
            }
        }
        
        public static string KEXP_KOPF_BEZUGSPUNKT {
            get {
                return ResourceManager.GetString("KEXP_KOPF_BEZUGSPUNKT", resourceCulture);
            }
        }
        
        public static string KEXP_KOPF_EXPORT {
            get {
                return ResourceManager.GetString("KEXP_KOPF_EXPORT", resourceCulture);
            }
        }
        
        public static string KEXP_KOPF_HOEHE {
            get {
                return ResourceManager.GetString("KEXP_KOPF_HOEHE", resourceCulture);
            }
        }
        
        public static string KEXP_KOPF_KOORDINATEN {
            get {
                return ResourceManager.GetString("KEXP_KOPF_KOORDINATEN", resourceCulture);
            }
        }
        
        public static string KEXP_KOPF_LIZENZ {
            get {
                return ResourceManager.GetString("KEXP_KOPF_LIZENZ", resourceCulture);
            }
        }
        
        public static string KEXP_KOPF_QUELLE {
            get {
                return ResourceManager.GetString("KEXP_KOPF_QUELLE", resourceCulture);
            }
        }
        
        public static string KEXP_KOPF_REGION {
            get {
                return ResourceManager.GetString("KEXP_KOPF_REGION", resourceCulture);
            }
        }
        
        public static string KEXP_KOPF_SOMMERKLIMA {
            get {
                return ResourceManager.GetString("KEXP_KOPF_SOMMERKLIMA", resourceCulture);
            }
        }
        
        public static string KEXP_KOPF_ZEITBEZUG {
            get {
                return ResourceManager.GetString("KEXP_KOPF_ZEITBEZUG", resourceCulture);
            }
        }
        
        public static string KEXP_KOPF_ZEITSTEMPEL {
            get {
                return ResourceManager.GetString("KEXP_KOPF_ZEITSTEMPEL", resourceCulture);
            }
        }
        
        public static string KEXP_LIZENZ_DWD {
            get {
                return ResourceManager.GetString("KEXP_LIZENZ_DWD", resourceCulture);
            }
        }
        
        public static string KEXP_LIZENZ_PVGIS {
            get {
                return ResourceManager.GetString("KEXP_LIZENZ_PVGIS", resourceCulture);
            }
        }
        
        public static string KEXP_MSG_FEHLER {
            get {
                return ResourceManager.GetString("KEXP_MSG_FEHLER", resourceCulture);
            }
        }
        
        public static string KEXP_MSG_GESPEICHERT {
            get {
                return ResourceManager.GetString("KEXP_MSG_GESPEICHERT", resourceCulture);
            }
        }
        
        public static string KEXP_MSG_KEINE_DATEN {
            get {
                return ResourceManager.GetString("KEXP_MSG_KEINE_DATEN", resourceCulture);
            }
        }
        
        public static string KEXP_MSG_LESEN {
            get {
                return ResourceManager.GetString("KEXP_MSG_LESEN", resourceCulture);
            }
        }
        
        public static string KEXP_MSG_TEILEN_FEHLER {
            get {
                return ResourceManager.GetString("KEXP_MSG_TEILEN_FEHLER", resourceCulture);
            }
        }
        
        public static string KEXP_ROH_NAME {
            get {
                return ResourceManager.GetString("KEXP_ROH_NAME", resourceCulture);
            }
        }
        
        public static string KEXP_SP_DATUM {
            get {
                return ResourceManager.GetString("KEXP_SP_DATUM", resourceCulture);
            }
        }
        
        public static string KEXP_SP_ISO {
            get {
                return ResourceManager.GetString("KEXP_SP_ISO", resourceCulture);
            }
        }
        
        public static string KEXP_SP_STUNDE {
            get {
                return ResourceManager.GetString("KEXP_SP_STUNDE", resourceCulture);
            }
        }
        
        public static string KEXP_TAUPUNKT_REGEL {
            get {
                return ResourceManager.GetString("KEXP_TAUPUNKT_REGEL", resourceCulture);
            }
        }
        
        public static string KEXP_TITEL {
            get {
                return ResourceManager.GetString("KEXP_TITEL", resourceCulture);
            }
        }
        
        public static string KEXP_TRENNZEICHEN {
            get {
                return ResourceManager.GetString("KEXP_TRENNZEICHEN", resourceCulture);
            }
        }
        
        public static string KEXP_TZ_KOMMA {
            get {
                return ResourceManager.GetString("KEXP_TZ_KOMMA", resourceCulture);
            }
        }
        
        public static string KEXP_TZ_SEMIKOLON {
            get {
                return ResourceManager.GetString("KEXP_TZ_SEMIKOLON", resourceCulture);
            }
        }
        
        public static string KEXP_TZ_TABULATOR {
            get {
                return ResourceManager.GetString("KEXP_TZ_TABULATOR", resourceCulture);
            }
        }
        
        public static string KEXP_VORLAGE_HAUS {
            get {
                return ResourceManager.GetString("KEXP_VORLAGE_HAUS", resourceCulture);
            }
        }
        
        public static string KEXP_VORLAGE_INTERNATIONAL {
            get {
                return ResourceManager.GetString("KEXP_VORLAGE_INTERNATIONAL", resourceCulture);
            }
        }
        
        public static string KEXP_VORSCHAU {
            get {
                return ResourceManager.GetString("KEXP_VORSCHAU", resourceCulture);
            }
        }
        
        public static string KEXP_WASSERDAMPF_REGEL {
            get {
                return ResourceManager.GetString("KEXP_WASSERDAMPF_REGEL", resourceCulture);
            }
        }
        
        public static string KEXP_ZB_MEZ {
            get {
                return ResourceManager.GetString("KEXP_ZB_MEZ", resourceCulture);
            }
        }
        
        public static string KEXP_ZB_UTC {
            get {
                return ResourceManager.GetString("KEXP_ZB_UTC", resourceCulture);
            }
        }
        
        public static string KEXP_ZEITBEZUG {
            get {
                return ResourceManager.GetString("KEXP_ZEITBEZUG", resourceCulture);
            }
        }
        
        public static string KEXP_ZEITSPALTE {
            get {
                return ResourceManager.GetString("KEXP_ZEITSPALTE", resourceCulture);
            }
        }
        
        public static string KEXP_ZEITSTEMPEL_REGEL {
            get {
                return ResourceManager.GetString("KEXP_ZEITSTEMPEL_REGEL", resourceCulture);
            }
        }
        
        public static string KEXP_ZS_BEIDES {
            get {
                return ResourceManager.GetString("KEXP_ZS_BEIDES", resourceCulture);
            }
        }
        
        public static string KEXP_ZS_DATUM {
            get {
                return ResourceManager.GetString("KEXP_ZS_DATUM", resourceCulture);
            }
        }
        
        public static string KEXP_ZS_ISO {
            get {
                return ResourceManager.GetString("KEXP_ZS_ISO", resourceCulture);
            }
        }
        
        public static string KEXP_ZS_KEINE {
            get {
                return ResourceManager.GetString("KEXP_ZS_KEINE", resourceCulture);
            }
        }
        
        public static string KEXP_ZS_STUNDE {
            get {
                return ResourceManager.GetString("KEXP_ZS_STUNDE", resourceCulture);
            }
        }
        
        public static string KFAK_BTN_LOESCHEN {
            get {
                return ResourceManager.GetString("KFAK_BTN_LOESCHEN", resourceCulture);
            }
        }
        
        public static string KFAK_BTN_NEU {
            get {
                return ResourceManager.GetString("KFAK_BTN_NEU", resourceCulture);
            }
        }
        
        public static string KFAK_EINLEITUNG {
            get {
                return ResourceManager.GetString("KFAK_EINLEITUNG", resourceCulture);
            }
        }
        
        public static string KFAK_FRAGE_TITEL {
            get {
                return ResourceManager.GetString("KFAK_FRAGE_TITEL", resourceCulture);
            }
        }
        
        public static string KFAK_LBL_NEU {
            get {
                return ResourceManager.GetString("KFAK_LBL_NEU", resourceCulture);
            }
        }
        
        public static string KFAK_MSG_IN_BENUTZUNG {
            get {
                return ResourceManager.GetString("KFAK_MSG_IN_BENUTZUNG", resourceCulture);
            }
        }
        
        public static string KFAK_MSG_LOESCHEN {
            get {
                return ResourceManager.GetString("KFAK_MSG_LOESCHEN", resourceCulture);
            }
        }
        
        public static string KFAK_MSG_LOESCHEN_FEHLER {
            get {
                return ResourceManager.GetString("KFAK_MSG_LOESCHEN_FEHLER", resourceCulture);
            }
        }
    }
}
