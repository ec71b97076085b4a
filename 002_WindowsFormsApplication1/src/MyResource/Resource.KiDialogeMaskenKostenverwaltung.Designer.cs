#pragma warning disable 1591

namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {

        public static string KI_DLG_KM_FUELLMENGE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KM_FUELLMENGE_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_KM_GERAETEART_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KM_GERAETEART_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_KM_GERAET_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KM_GERAET_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_KM_GERAET_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_KM_GERAET_NAME", resourceCulture);
            }
        }

        public static string KI_DLG_KM_GWP_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KM_GWP_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_KM_HILFSSTROM_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KM_HILFSSTROM_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_KM_KAELTELEISTUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KM_KAELTELEISTUNG_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_KM_KAELTEMITTEL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KM_KAELTEMITTEL_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_KM_KALTWASSERTEMPERATUR_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KM_KALTWASSERTEMPERATUR_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_KM_KALTWASSER_MIN_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KM_KALTWASSER_MIN_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_KM_KENNFELD_RANDWEG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KM_KENNFELD_RANDWEG_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_KM_MINDESTTEILLAST_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KM_MINDESTTEILLAST_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_KM_NENNKAELTELEISTUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KM_NENNKAELTELEISTUNG_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_KM_NENN_EER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KM_NENN_EER_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_KM_RUECKKUEHLART_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KM_RUECKKUEHLART_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_KM_RUECKKUEHLTEMPERATUR_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KM_RUECKKUEHLTEMPERATUR_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_KM_SAISONKENNZAHL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KM_SAISONKENNZAHL_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_KM_SAISON_ART_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KM_SAISON_ART_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_KM_TAKTVERLUST_CD_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KM_TAKTVERLUST_CD_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_KM_TEILLASTKURVE_A_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KM_TEILLASTKURVE_A_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_KM_TEILLASTKURVE_B_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KM_TEILLASTKURVE_B_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_KM_TEILLASTKURVE_C_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KM_TEILLASTKURVE_C_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_KM_TEILLASTKURVE_LASTGRAD_MIN_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KM_TEILLASTKURVE_LASTGRAD_MIN_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_KM_TEILLAST_WEG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KM_TEILLAST_WEG_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_KM_TYP_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KM_TYP_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_KM_VERDICHTERREGELUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KM_VERDICHTERREGELUNG_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_KNOPF_ABBRECHEN {
            get {
                return ResourceManager.GetString("KI_DLG_KNOPF_ABBRECHEN", resourceCulture);
            }
        }

        public static string KI_DLG_KNOPF_AUSGELOEST {
            get {
                return ResourceManager.GetString("KI_DLG_KNOPF_AUSGELOEST", resourceCulture);
            }
        }

        public static string KI_DLG_KNOPF_GESPERRT {
            get {
                return ResourceManager.GetString("KI_DLG_KNOPF_GESPERRT", resourceCulture);
            }
        }

        public static string KI_DLG_KNOPF_HINWEIS {
            get {
                return ResourceManager.GetString("KI_DLG_KNOPF_HINWEIS", resourceCulture);
            }
        }

        public static string KI_DLG_KNOPF_OK {
            get {
                return ResourceManager.GetString("KI_DLG_KNOPF_OK", resourceCulture);
            }
        }

        public static string KI_DLG_KNOPF_SPAETER {
            get {
                return ResourceManager.GetString("KI_DLG_KNOPF_SPAETER", resourceCulture);
            }
        }

        public static string KI_DLG_KNOPF_SPEICHERN {
            get {
                return ResourceManager.GetString("KI_DLG_KNOPF_SPEICHERN", resourceCulture);
            }
        }

        public static string KI_DLG_KNOPF_SPEICHERN_UNTER {
            get {
                return ResourceManager.GetString("KI_DLG_KNOPF_SPEICHERN_UNTER", resourceCulture);
            }
        }

        public static string KI_DLG_KNOPF_UEBERSCHREIBEN {
            get {
                return ResourceManager.GetString("KI_DLG_KNOPF_UEBERSCHREIBEN", resourceCulture);
            }
        }

        public static string KI_DLG_KNOPF_UNBEKANNT {
            get {
                return ResourceManager.GetString("KI_DLG_KNOPF_UNBEKANNT", resourceCulture);
            }
        }

        public static string KI_DLG_KONTEXT_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_KONTEXT_NAME", resourceCulture);
            }
        }

        public static string KI_DLG_KPR_BEZEICHNER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KPR_BEZEICHNER_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_KPR_EINHEIT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KPR_EINHEIT_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_KPR_MONATSWERTE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KPR_MONATSWERTE_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_KPR_MONATSWERTE_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_KPR_MONATSWERTE_NAME", resourceCulture);
            }
        }

        public static string KI_DLG_KPR_WOCHENTAG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KPR_WOCHENTAG_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_KPR_WOCHENWERTE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KPR_WOCHENWERTE_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_KPR_WOCHENWERTE_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_KPR_WOCHENWERTE_NAME", resourceCulture);
            }
        }

        public static string KI_DLG_KSE_ANLAGE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KSE_ANLAGE_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_KSE_ANLAGE_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_KSE_ANLAGE_NAME", resourceCulture);
            }
        }

        public static string KI_DLG_KSE_PROJEKT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KSE_PROJEKT_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_KSE_PROJEKT_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_KSE_PROJEKT_NAME", resourceCulture);
            }
        }

        public static string KI_DLG_KSE_STATUS_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KSE_STATUS_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_KSE_STATUS_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_KSE_STATUS_NAME", resourceCulture);
            }
        }

        public static string KI_DLG_KUEB_KATEGORIE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KUEB_KATEGORIE_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_KUEB_KATEGORIE_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_KUEB_KATEGORIE_NAME", resourceCulture);
            }
        }

        public static string KI_DLG_KUEB_QUELLANLAGE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KUEB_QUELLANLAGE_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_KUEB_QUELLE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KUEB_QUELLE_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_KUEB_QUELLE_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_KUEB_QUELLE_NAME", resourceCulture);
            }
        }

        public static string KI_DLG_KUEB_QUELLPROJEKT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KUEB_QUELLPROJEKT_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_KUEB_VARIANTE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KUEB_VARIANTE_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_KUEB_ZIEL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KUEB_ZIEL_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_KV_BEMESSUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KV_BEMESSUNG_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_KV_BETRAG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KV_BETRAG_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_KV_BETRAG_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_KV_BETRAG_NAME", resourceCulture);
            }
        }

        public static string KI_DLG_KV_KOMPONENTENWAHL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KV_KOMPONENTENWAHL_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_KV_KOMPONENTENWAHL_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_KV_KOMPONENTENWAHL_NAME", resourceCulture);
            }
        }

        public static string KI_DLG_KV_NURLESEN_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KV_NURLESEN_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_KV_NURLESEN_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_KV_NURLESEN_NAME", resourceCulture);
            }
        }

        public static string KI_DLG_KV_NUTZUNGSDAUER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KV_NUTZUNGSDAUER_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_KV_NUTZUNGSDAUER_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_KV_NUTZUNGSDAUER_NAME", resourceCulture);
            }
        }

        public static string KI_DLG_KV_POSITION_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KV_POSITION_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_KV_POSITION_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_KV_POSITION_NAME", resourceCulture);
            }
        }

        public static string KI_DLG_KV_PV_PROJEKT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KV_PV_PROJEKT_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_KV_PV_PROJEKT_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_KV_PV_PROJEKT_NAME", resourceCulture);
            }
        }

        public static string KI_DLG_KV_PV_WAHL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KV_PV_WAHL_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_KV_PV_WAHL_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_KV_PV_WAHL_NAME", resourceCulture);
            }
        }

        public static string KI_DLG_KV_SATZ_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KV_SATZ_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_KV_SATZ_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_KV_SATZ_NAME", resourceCulture);
            }
        }

        public static string KI_DLG_KV_TITEL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KV_TITEL_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_KV_TITEL_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_KV_TITEL_NAME", resourceCulture);
            }
        }

        public static string KI_DLG_KV_UNTERTITEL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KV_UNTERTITEL_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_KV_UNTERTITEL_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_KV_UNTERTITEL_NAME", resourceCulture);
            }
        }

        public static string KI_DLG_KV_VARIANTE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_KV_VARIANTE_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_LADESTAND_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_LADESTAND_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_LADESTAND_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_LADESTAND_NAME", resourceCulture);
            }
        }

        public static string KI_DLG_LEER_ERLAUBT {
            get {
                return ResourceManager.GetString("KI_DLG_LEER_ERLAUBT", resourceCulture);
            }
        }

        public static string KI_DLG_LEER_PFLICHT {
            get {
                return ResourceManager.GetString("KI_DLG_LEER_PFLICHT", resourceCulture);
            }
        }

        public static string KI_DLG_LISTE_NICHT_GELADEN {
            get {
                return ResourceManager.GetString("KI_DLG_LISTE_NICHT_GELADEN", resourceCulture);
            }
        }

        public static string KI_DLG_LPR_EINHEIT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_LPR_EINHEIT_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_LPR_JAHR_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_LPR_JAHR_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_LPR_KONTEXT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_LPR_KONTEXT_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_LPR_MONATSSAETZE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_LPR_MONATSSAETZE_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_ADMSET {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_ADMSET", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_BADM_BW {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_BADM_BW", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_BADM_KAELTE {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_BADM_KAELTE", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_BADM_PROZ {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_BADM_PROZ", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_BADM_STROM {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_BADM_STROM", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_BAUTEIL {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_BAUTEIL", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_BERG {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_BERG", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_BHKW {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_BHKW", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_BHW {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_BHW", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_BKB {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_BKB", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_BKE {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_BKE", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_BKU {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_BKU", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_BPF {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_BPF", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_BST {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_BST", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_BTA {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_BTA", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_CSE {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_CSE", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_DUBL {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_DUBL", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_EMK {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_EMK", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_ET {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_ET", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_ETV {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_ETV", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_FCSV {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_FCSV", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_GEB {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_GEB", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_GEBAEUDEEXPORT {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_GEBAEUDEEXPORT", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_GEBB {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_GEBB", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_GEBK {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_GEBK", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_GEBW {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_GEBW", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_GIMP {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_GIMP", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_GIO {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_GIO", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_GSK {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_GSK", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_GSZ {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_GSZ", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_GTYP {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_GTYP", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_HEIZKESSEL {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_HEIZKESSEL", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_HEIZKESSEL_PROJEKT {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_HEIZKESSEL_PROJEKT", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_IKF {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_IKF", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_KFK {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_KFK", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_KKONF {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_KKONF", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_KLIMA {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_KLIMA", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_KLIMAEXPORT {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_KLIMAEXPORT", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_KM {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_KM", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_KMA {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_KMA", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_KMT {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_KMT", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_KPR {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_KPR", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_KSE {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_KSE", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_KUEB {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_KUEB", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_KV {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_KV", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_LPR {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_LPR", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_LUFTAUSTAUSCH {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_LUFTAUSTAUSCH", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_MEHRDEUTIG {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_MEHRDEUTIG", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_NAME_MEHRDEUTIG {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_NAME_MEHRDEUTIG", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_NICHT_OFFEN {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_NICHT_OFFEN", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_NUD {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_NUD", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_PBRS {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_PBRS", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_PEAK {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_PEAK", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_PKOPF {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_PKOPF", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_PRK {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_PRK", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_PRV {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_PRV", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_PTR {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_PTR", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_PUFFERSP {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_PUFFERSP", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_PUFFERSP_PROJEKT {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_PUFFERSP_PROJEKT", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_PV {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_PV", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_PVG {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_PVG", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_PVV {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_PVV", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_PV_ANLAGENWERTE {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_PV_ANLAGENWERTE", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_QERD {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_QERD", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_QPROF {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_QPROF", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_QPUF {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_QPUF", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_RKW {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_RKW", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_SGA {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_SGA", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_SGL {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_SGL", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_SIM {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_SIM", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_SOLARKOLLEKTOREN {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_SOLARKOLLEKTOREN", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_SPA {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_SPA", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_SPOT {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_SPOT", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_START {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_START", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_STROMSPEICHER {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_STROMSPEICHER", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_SZR {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_SZR", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_TAR {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_TAR", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_TPROF {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_TPROF", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_TSTAMM {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_TSTAMM", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_UNBEKANNT {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_UNBEKANNT", resourceCulture);
            }
        }

        public static string KI_DLG_MASKE_VOP {
            get {
                return ResourceManager.GetString("KI_DLG_MASKE_VOP", resourceCulture);
            }
        }
    }
}
#pragma warning restore 1591
