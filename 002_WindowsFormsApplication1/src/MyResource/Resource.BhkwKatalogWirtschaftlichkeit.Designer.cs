namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {

		public static string BER_WPR744_STUNDEN_SUB {
			get {
				return ResourceManager.GetString("BER_WPR744_STUNDEN_SUB", resourceCulture);
			}
		}

		public static string BER_WPR744_STUNDEN_TRANS {
			get {
				return ResourceManager.GetString("BER_WPR744_STUNDEN_TRANS", resourceCulture);
			}
		}

		public static string BER_ZIELORDNER_GESPERRT {
			get {
				return ResourceManager.GetString("BER_ZIELORDNER_GESPERRT", resourceCulture);
			}
		}

		public static string BHKWK_BILD_ACHSE_LAST {
			get {
				return ResourceManager.GetString("BHKWK_BILD_ACHSE_LAST", resourceCulture);
			}
		}

		public static string BHKWK_BILD_ELEKTRISCH {
			get {
				return ResourceManager.GetString("BHKWK_BILD_ELEKTRISCH", resourceCulture);
			}
		}

		public static string BHKWK_BILD_KENNLINIE {
			get {
				return ResourceManager.GetString("BHKWK_BILD_KENNLINIE", resourceCulture);
			}
		}

		public static string BHKWK_BILD_THERMISCH {
			get {
				return ResourceManager.GetString("BHKWK_BILD_THERMISCH", resourceCulture);
			}
		}

		public static string BHKWK_FELD_ANFAHRVERLUST {
			get {
				return ResourceManager.GetString("BHKWK_FELD_ANFAHRVERLUST", resourceCulture);
			}
		}

		public static string BHKWK_FELD_ETA_EL50 {
			get {
				return ResourceManager.GetString("BHKWK_FELD_ETA_EL50", resourceCulture);
			}
		}

		public static string BHKWK_FELD_ETA_TH50 {
			get {
				return ResourceManager.GetString("BHKWK_FELD_ETA_TH50", resourceCulture);
			}
		}

		public static string BHKWK_FELD_GRENZLEISTUNG {
			get {
				return ResourceManager.GetString("BHKWK_FELD_GRENZLEISTUNG", resourceCulture);
			}
		}

		public static string BHKWK_FELD_MINDESTLAUFZEIT {
			get {
				return ResourceManager.GetString("BHKWK_FELD_MINDESTLAUFZEIT", resourceCulture);
			}
		}

		public static string BHKWK_FELD_PEL {
			get {
				return ResourceManager.GetString("BHKWK_FELD_PEL", resourceCulture);
			}
		}

		public static string BHKWK_FELD_PTHERM {
			get {
				return ResourceManager.GetString("BHKWK_FELD_PTHERM", resourceCulture);
			}
		}

		public static string BHKWK_FELD_RUECKLAUF {
			get {
				return ResourceManager.GetString("BHKWK_FELD_RUECKLAUF", resourceCulture);
			}
		}

		public static string BHKWK_FELD_RUECKLAUF_MAX {
			get {
				return ResourceManager.GetString("BHKWK_FELD_RUECKLAUF_MAX", resourceCulture);
			}
		}

		public static string BHKWK_FELD_VORLAUF {
			get {
				return ResourceManager.GetString("BHKWK_FELD_VORLAUF", resourceCulture);
			}
		}

		public static string BHKWK_FELD_WIRKUNGSGRAD_EL {
			get {
				return ResourceManager.GetString("BHKWK_FELD_WIRKUNGSGRAD_EL", resourceCulture);
			}
		}

		public static string BHKWK_FELD_WIRKUNGSGRAD_TH {
			get {
				return ResourceManager.GetString("BHKWK_FELD_WIRKUNGSGRAD_TH", resourceCulture);
			}
		}

		public static string BHKWK_GRP_BEZEICHNUNG {
			get {
				return ResourceManager.GetString("BHKWK_GRP_BEZEICHNUNG", resourceCulture);
			}
		}

		public static string BHKWK_GRP_TECHNIK {
			get {
				return ResourceManager.GetString("BHKWK_GRP_TECHNIK", resourceCulture);
			}
		}

		public static string BHKWK_GRP_TEILLAST {
			get {
				return ResourceManager.GetString("BHKWK_GRP_TEILLAST", resourceCulture);
			}
		}

		public static string BHKWK_HINT_ETA_EL50 {
			get {
				return ResourceManager.GetString("BHKWK_HINT_ETA_EL50", resourceCulture);
			}
		}

		public static string BHKWK_HINT_ETA_TH50 {
			get {
				return ResourceManager.GetString("BHKWK_HINT_ETA_TH50", resourceCulture);
			}
		}

		public static string BHKWK_HINT_RUECKLAUF_MAX {
			get {
				return ResourceManager.GetString("BHKWK_HINT_RUECKLAUF_MAX", resourceCulture);
			}
		}

		public static string BHKWK_HINT_WIRKUNGSGRAD_EL {
			get {
				return ResourceManager.GetString("BHKWK_HINT_WIRKUNGSGRAD_EL", resourceCulture);
			}
		}

		public static string BHKWK_HINT_WIRKUNGSGRAD_TH {
			get {
				return ResourceManager.GetString("BHKWK_HINT_WIRKUNGSGRAD_TH", resourceCulture);
			}
		}

		public static string BHKWK_HINWEIS_TEILLAST {
			get {
				return ResourceManager.GetString("BHKWK_HINWEIS_TEILLAST", resourceCulture);
			}
		}

		public static string BHKWK_LBL_ABGASREINIGUNG {
			get {
				return ResourceManager.GetString("BHKWK_LBL_ABGASREINIGUNG", resourceCulture);
			}
		}

		public static string BHKWK_LBL_ANFAHRVERLUST {
			get {
				return ResourceManager.GetString("BHKWK_LBL_ANFAHRVERLUST", resourceCulture);
			}
		}

		public static string BHKWK_LBL_BESCHREIBUNG {
			get {
				return ResourceManager.GetString("BHKWK_LBL_BESCHREIBUNG", resourceCulture);
			}
		}

		public static string BHKWK_LBL_ENERGIETRAEGER {
			get {
				return ResourceManager.GetString("BHKWK_LBL_ENERGIETRAEGER", resourceCulture);
			}
		}

		public static string BHKWK_LBL_ETA_EL50 {
			get {
				return ResourceManager.GetString("BHKWK_LBL_ETA_EL50", resourceCulture);
			}
		}

		public static string BHKWK_LBL_ETA_TH50 {
			get {
				return ResourceManager.GetString("BHKWK_LBL_ETA_TH50", resourceCulture);
			}
		}

		public static string BHKWK_LBL_GRENZLEISTUNG {
			get {
				return ResourceManager.GetString("BHKWK_LBL_GRENZLEISTUNG", resourceCulture);
			}
		}

		public static string BHKWK_LBL_HERSTELLER {
			get {
				return ResourceManager.GetString("BHKWK_LBL_HERSTELLER", resourceCulture);
			}
		}

		public static string BHKWK_LBL_INVEST {
			get {
				return ResourceManager.GetString("BHKWK_LBL_INVEST", resourceCulture);
			}
		}

		public static string BHKWK_LBL_LIEFERUNG {
			get {
				return ResourceManager.GetString("BHKWK_LBL_LIEFERUNG", resourceCulture);
			}
		}

		public static string BHKWK_LBL_MINDESTLAUFZEIT {
			get {
				return ResourceManager.GetString("BHKWK_LBL_MINDESTLAUFZEIT", resourceCulture);
			}
		}

		public static string BHKWK_LBL_MODUL {
			get {
				return ResourceManager.GetString("BHKWK_LBL_MODUL", resourceCulture);
			}
		}

		public static string BHKWK_LBL_MONTAGE {
			get {
				return ResourceManager.GetString("BHKWK_LBL_MONTAGE", resourceCulture);
			}
		}

		public static string BHKWK_LBL_MOTORTYP {
			get {
				return ResourceManager.GetString("BHKWK_LBL_MOTORTYP", resourceCulture);
			}
		}

		public static string BHKWK_LBL_NAME {
			get {
				return ResourceManager.GetString("BHKWK_LBL_NAME", resourceCulture);
			}
		}

		public static string BHKWK_LBL_NUTZUNGSDAUER {
			get {
				return ResourceManager.GetString("BHKWK_LBL_NUTZUNGSDAUER", resourceCulture);
			}
		}

		public static string BHKWK_LBL_PEL {
			get {
				return ResourceManager.GetString("BHKWK_LBL_PEL", resourceCulture);
			}
		}

		public static string BHKWK_LBL_PTHERM {
			get {
				return ResourceManager.GetString("BHKWK_LBL_PTHERM", resourceCulture);
			}
		}

		public static string BHKWK_LBL_RAUMBEDARF {
			get {
				return ResourceManager.GetString("BHKWK_LBL_RAUMBEDARF", resourceCulture);
			}
		}

		public static string BHKWK_LBL_RUECKLAUF {
			get {
				return ResourceManager.GetString("BHKWK_LBL_RUECKLAUF", resourceCulture);
			}
		}

		public static string BHKWK_LBL_RUECKLAUF_MAX {
			get {
				return ResourceManager.GetString("BHKWK_LBL_RUECKLAUF_MAX", resourceCulture);
			}
		}

		public static string BHKWK_LBL_SCHALLSCHUTZ {
			get {
				return ResourceManager.GetString("BHKWK_LBL_SCHALLSCHUTZ", resourceCulture);
			}
		}

		public static string BHKWK_LBL_VORLAUF {
			get {
				return ResourceManager.GetString("BHKWK_LBL_VORLAUF", resourceCulture);
			}
		}

		public static string BHKWK_LBL_WARTUNG {
			get {
				return ResourceManager.GetString("BHKWK_LBL_WARTUNG", resourceCulture);
			}
		}

		public static string BHKWK_LBL_WIRKUNGSGRAD {
			get {
				return ResourceManager.GetString("BHKWK_LBL_WIRKUNGSGRAD", resourceCulture);
			}
		}

		public static string BHKWK_LBL_WIRKUNGSGRAD_EL {
			get {
				return ResourceManager.GetString("BHKWK_LBL_WIRKUNGSGRAD_EL", resourceCulture);
			}
		}

		public static string BHKWK_LBL_WIRKUNGSGRAD_TH {
			get {
				return ResourceManager.GetString("BHKWK_LBL_WIRKUNGSGRAD_TH", resourceCulture);
			}
		}

		public static string BHKWK_MSG_FEHLER {
			get {
				return ResourceManager.GetString("BHKWK_MSG_FEHLER", resourceCulture);
			}
		}

		public static string BHKWK_MSG_FEHLER_ANLEGEN {
			get {
				return ResourceManager.GetString("BHKWK_MSG_FEHLER_ANLEGEN", resourceCulture);
			}
		}

		public static string BHKWK_MSG_GESPEICHERT {
			get {
				return ResourceManager.GetString("BHKWK_MSG_GESPEICHERT", resourceCulture);
			}
		}

		public static string BHKWK_MSG_NAME_BELEGT {
			get {
				return ResourceManager.GetString("BHKWK_MSG_NAME_BELEGT", resourceCulture);
			}
		}

		public static string BHKWK_MSG_NAME_FEHLT {
			get {
				return ResourceManager.GetString("BHKWK_MSG_NAME_FEHLT", resourceCulture);
			}
		}

		public static string BHKWK_MSG_NICHT_GESCHRIEBEN {
			get {
				return ResourceManager.GetString("BHKWK_MSG_NICHT_GESCHRIEBEN", resourceCulture);
			}
		}

		public static string BHKWK_MSG_SCHUTZ {
			get {
				return ResourceManager.GetString("BHKWK_MSG_SCHUTZ", resourceCulture);
			}
		}

		public static string BHKWK_MSG_SCHUTZ_LOESCHEN {
			get {
				return ResourceManager.GetString("BHKWK_MSG_SCHUTZ_LOESCHEN", resourceCulture);
			}
		}

		public static string BHKWK_PLATZHALTER_OHNE_TAKTEN {
			get {
				return ResourceManager.GetString("BHKWK_PLATZHALTER_OHNE_TAKTEN", resourceCulture);
			}
		}

		public static string BHKWK_PLATZHALTER_RUECKLAUF_MAX {
			get {
				return ResourceManager.GetString("BHKWK_PLATZHALTER_RUECKLAUF_MAX", resourceCulture);
			}
		}

		public static string BHKWK_PLATZHALTER_VOLLLAST {
			get {
				return ResourceManager.GetString("BHKWK_PLATZHALTER_VOLLLAST", resourceCulture);
			}
		}

		public static string BHKWK_TITEL {
			get {
				return ResourceManager.GetString("BHKWK_TITEL", resourceCulture);
			}
		}

		public static string BHKWK_TITEL_SCHREIBGESCHUETZT {
			get {
				return ResourceManager.GetString("BHKWK_TITEL_SCHREIBGESCHUETZT", resourceCulture);
			}
		}

		public static string BHKWP_STAMM_FEHLT {
			get {
				return ResourceManager.GetString("BHKWP_STAMM_FEHLT", resourceCulture);
			}
		}

		public static string BHKWV_BTN_NEU {
			get {
				return ResourceManager.GetString("BHKWV_BTN_NEU", resourceCulture);
			}
		}

		public static string BHKWV_FRAGE_LOESCHEN {
			get {
				return ResourceManager.GetString("BHKWV_FRAGE_LOESCHEN", resourceCulture);
			}
		}

		public static string BHKWV_HRL_GRENZLEISTUNG_KEINE {
			get {
				return ResourceManager.GetString("BHKWV_HRL_GRENZLEISTUNG_KEINE", resourceCulture);
			}
		}

		public static string BHKWV_HRL_GRENZLEISTUNG_VORGABE {
			get {
				return ResourceManager.GetString("BHKWV_HRL_GRENZLEISTUNG_VORGABE", resourceCulture);
			}
		}

		public static string BHKWV_KOPFBAND {
			get {
				return ResourceManager.GetString("BHKWV_KOPFBAND", resourceCulture);
			}
		}

		public static string BHKWV_LBL_FILTER_BRENNSTOFF {
			get {
				return ResourceManager.GetString("BHKWV_LBL_FILTER_BRENNSTOFF", resourceCulture);
			}
		}

		public static string BHKWV_LBL_FILTER_LEISTUNG {
			get {
				return ResourceManager.GetString("BHKWV_LBL_FILTER_LEISTUNG", resourceCulture);
			}
		}

		public static string BHKWV_LBL_GRENZLEISTUNG {
			get {
				return ResourceManager.GetString("BHKWV_LBL_GRENZLEISTUNG", resourceCulture);
			}
		}

		public static string BHKWV_LBL_HERSTELLER {
			get {
				return ResourceManager.GetString("BHKWV_LBL_HERSTELLER", resourceCulture);
			}
		}

		public static string BHKWV_LBL_KATALOGLISTE {
			get {
				return ResourceManager.GetString("BHKWV_LBL_KATALOGLISTE", resourceCulture);
			}
		}

		public static string BHKWV_LBL_NAME {
			get {
				return ResourceManager.GetString("BHKWV_LBL_NAME", resourceCulture);
			}
		}

		public static string BHKWV_LBL_PEL {
			get {
				return ResourceManager.GetString("BHKWV_LBL_PEL", resourceCulture);
			}
		}

		public static string BHKWV_LBL_PROJEKTLISTE {
			get {
				return ResourceManager.GetString("BHKWV_LBL_PROJEKTLISTE", resourceCulture);
			}
		}

		public static string BHKWV_LBL_PTHERM {
			get {
				return ResourceManager.GetString("BHKWV_LBL_PTHERM", resourceCulture);
			}
		}

		public static string BHKWV_LBL_RUECKLAUF {
			get {
				return ResourceManager.GetString("BHKWV_LBL_RUECKLAUF", resourceCulture);
			}
		}

		public static string BHKWV_LBL_SUMME {
			get {
				return ResourceManager.GetString("BHKWV_LBL_SUMME", resourceCulture);
			}
		}

		public static string BHKWV_LBL_VORLAUF {
			get {
				return ResourceManager.GetString("BHKWV_LBL_VORLAUF", resourceCulture);
			}
		}

		public static string BHKWV_MSG_LOESCHFEHLER {
			get {
				return ResourceManager.GetString("BHKWV_MSG_LOESCHFEHLER", resourceCulture);
			}
		}

		public static string BHKWV_MSG_NICHT_GEFUNDEN {
			get {
				return ResourceManager.GetString("BHKWV_MSG_NICHT_GEFUNDEN", resourceCulture);
			}
		}

		public static string BHKWV_MSG_SCHREIBGESCHUETZT {
			get {
				return ResourceManager.GetString("BHKWV_MSG_SCHREIBGESCHUETZT", resourceCulture);
			}
		}

		public static string BHKWV_SP_EIGENSCHAFTEN {
			get {
				return ResourceManager.GetString("BHKWV_SP_EIGENSCHAFTEN", resourceCulture);
			}
		}

		public static string BHKWV_SP_NAME {
			get {
				return ResourceManager.GetString("BHKWV_SP_NAME", resourceCulture);
			}
		}

		public static string BHKWV_TITEL {
			get {
				return ResourceManager.GetString("BHKWV_TITEL", resourceCulture);
			}
		}

		public static string BHKWV_ZELLE_BRENNSTOFF {
			get {
				return ResourceManager.GetString("BHKWV_ZELLE_BRENNSTOFF", resourceCulture);
			}
		}

		public static string BHKWW_MSG_EL {
			get {
				return ResourceManager.GetString("BHKWW_MSG_EL", resourceCulture);
			}
		}

		public static string BHKWW_MSG_SUMME {
			get {
				return ResourceManager.GetString("BHKWW_MSG_SUMME", resourceCulture);
			}
		}

		public static string BHKWW_MSG_TH {
			get {
				return ResourceManager.GetString("BHKWW_MSG_TH", resourceCulture);
			}
		}

		public static string BHKW_INVEST_GESAMT_FELD {
			get {
				return ResourceManager.GetString("BHKW_INVEST_GESAMT_FELD", resourceCulture);
			}
		}

		public static string BHKW_INVEST_HINWEIS_ABWEICHUNG {
			get {
				return ResourceManager.GetString("BHKW_INVEST_HINWEIS_ABWEICHUNG", resourceCulture);
			}
		}

		public static string BHKW_INVEST_HINWEIS_FUEHREND {
			get {
				return ResourceManager.GetString("BHKW_INVEST_HINWEIS_FUEHREND", resourceCulture);
			}
		}

		public static string BHKW_INVEST_HINWEIS_GEDECKELT {
			get {
				return ResourceManager.GetString("BHKW_INVEST_HINWEIS_GEDECKELT", resourceCulture);
			}
		}

		public static string BHKW_INVEST_HINWEIS_UNBESTIMMT {
			get {
				return ResourceManager.GetString("BHKW_INVEST_HINWEIS_UNBESTIMMT", resourceCulture);
			}
		}

		public static string BHKW_INVEST_JEKW_FELD {
			get {
				return ResourceManager.GetString("BHKW_INVEST_JEKW_FELD", resourceCulture);
			}
		}

		public static string BHKW_RUECK_BLEIBT {
			get {
				return ResourceManager.GetString("BHKW_RUECK_BLEIBT", resourceCulture);
			}
		}

		public static string BHKW_SUMME_LBL {
			get {
				return ResourceManager.GetString("BHKW_SUMME_LBL", resourceCulture);
			}
		}

		public static string BHW_A_ANLAGENART {
			get {
				return ResourceManager.GetString("BHW_A_ANLAGENART", resourceCulture);
			}
		}

		public static string BHW_A_AUFTEILUNG {
			get {
				return ResourceManager.GetString("BHW_A_AUFTEILUNG", resourceCulture);
			}
		}

		public static string BHW_A_DECKEL {
			get {
				return ResourceManager.GetString("BHW_A_DECKEL", resourceCulture);
			}
		}

		public static string BHW_A_EIGENFALL {
			get {
				return ResourceManager.GetString("BHW_A_EIGENFALL", resourceCulture);
			}
		}

		public static string BHW_A_ENERGIESTEUER {
			get {
				return ResourceManager.GetString("BHW_A_ENERGIESTEUER", resourceCulture);
			}
		}

		public static string BHW_A_HILFSANTEIL {
			get {
				return ResourceManager.GetString("BHW_A_HILFSANTEIL", resourceCulture);
			}
		}

		public static string BHW_A_HILFS_BASIS {
			get {
				return ResourceManager.GetString("BHW_A_HILFS_BASIS", resourceCulture);
			}
		}

		public static string BHW_A_IBN {
			get {
				return ResourceManager.GetString("BHW_A_IBN", resourceCulture);
			}
		}

		public static string BHW_A_KONTINGENT {
			get {
				return ResourceManager.GetString("BHW_A_KONTINGENT", resourceCulture);
			}
		}

		public static string BHW_A_KOSTENANTEIL {
			get {
				return ResourceManager.GetString("BHW_A_KOSTENANTEIL", resourceCulture);
			}
		}

		public static string BHW_A_KWK_FALL1 {
			get {
				return ResourceManager.GetString("BHW_A_KWK_FALL1", resourceCulture);
			}
		}

		public static string BHW_A_KWK_FALL2 {
			get {
				return ResourceManager.GetString("BHW_A_KWK_FALL2", resourceCulture);
			}
		}

		public static string BHW_A_KWK_FALL2_OHNE {
			get {
				return ResourceManager.GetString("BHW_A_KWK_FALL2_OHNE", resourceCulture);
			}
		}

		public static string BHW_A_OHNE_WAHL {
			get {
				return ResourceManager.GetString("BHW_A_OHNE_WAHL", resourceCulture);
			}
		}

		public static string BHW_A_SATZ_EIGEN {
			get {
				return ResourceManager.GetString("BHW_A_SATZ_EIGEN", resourceCulture);
			}
		}

		public static string BHW_A_SATZ_EINSP {
			get {
				return ResourceManager.GetString("BHW_A_SATZ_EINSP", resourceCulture);
			}
		}

		public static string BHW_A_STICHTAG {
			get {
				return ResourceManager.GetString("BHW_A_STICHTAG", resourceCulture);
			}
		}

		public static string BHW_BTN_BHKW_TARIF {
			get {
				return ResourceManager.GetString("BHW_BTN_BHKW_TARIF", resourceCulture);
			}
		}

		public static string BHW_BTN_SPEICHERN {
			get {
				return ResourceManager.GetString("BHW_BTN_SPEICHERN", resourceCulture);
			}
		}

		public static string BHW_BTN_VORSCHLAG_FELD {
			get {
				return ResourceManager.GetString("BHW_BTN_VORSCHLAG_FELD", resourceCulture);
			}
		}

		public static string BHW_E_AUFTEILUNG {
			get {
				return ResourceManager.GetString("BHW_E_AUFTEILUNG", resourceCulture);
			}
		}

		public static string BHW_E_NUTZUNGSGRAD {
			get {
				return ResourceManager.GetString("BHW_E_NUTZUNGSGRAD", resourceCulture);
			}
		}

		public static string BHW_E_OHNE_HERKUNFT {
			get {
				return ResourceManager.GetString("BHW_E_OHNE_HERKUNFT", resourceCulture);
			}
		}

		public static string BHW_E_WAHL {
			get {
				return ResourceManager.GetString("BHW_E_WAHL", resourceCulture);
			}
		}

		public static string BHW_FLD_ABWAERMEABFUHR {
			get {
				return ResourceManager.GetString("BHW_FLD_ABWAERMEABFUHR", resourceCulture);
			}
		}

		public static string BHW_FLD_FALL1 {
			get {
				return ResourceManager.GetString("BHW_FLD_FALL1", resourceCulture);
			}
		}

		public static string BHW_FLD_STROMKENNZAHL {
			get {
				return ResourceManager.GetString("BHW_FLD_STROMKENNZAHL", resourceCulture);
			}
		}

		public static string BHW_G1 {
			get {
				return ResourceManager.GetString("BHW_G1", resourceCulture);
			}
		}

		public static string BHW_G1B {
			get {
				return ResourceManager.GetString("BHW_G1B", resourceCulture);
			}
		}

		public static string BHW_G2 {
			get {
				return ResourceManager.GetString("BHW_G2", resourceCulture);
			}
		}

		public static string BHW_G3 {
			get {
				return ResourceManager.GetString("BHW_G3", resourceCulture);
			}
		}

		public static string BHW_G4 {
			get {
				return ResourceManager.GetString("BHW_G4", resourceCulture);
			}
		}

		public static string BHW_G5 {
			get {
				return ResourceManager.GetString("BHW_G5", resourceCulture);
			}
		}

		public static string BHW_G6 {
			get {
				return ResourceManager.GetString("BHW_G6", resourceCulture);
			}
		}

		public static string BHW_G6_OHNE_RUBRIK {
			get {
				return ResourceManager.GetString("BHW_G6_OHNE_RUBRIK", resourceCulture);
			}
		}

		public static string BHW_G_KOHAERENZ {
			get {
				return ResourceManager.GetString("BHW_G_KOHAERENZ", resourceCulture);
			}
		}

		public static string BHW_HERLEITUNG_EIGEN {
			get {
				return ResourceManager.GetString("BHW_HERLEITUNG_EIGEN", resourceCulture);
			}
		}

		public static string BHW_HERLEITUNG_EINSP {
			get {
				return ResourceManager.GetString("BHW_HERLEITUNG_EINSP", resourceCulture);
			}
		}

		public static string BHW_HERLEITUNG_KONTINGENT {
			get {
				return ResourceManager.GetString("BHW_HERLEITUNG_KONTINGENT", resourceCulture);
			}
		}

		public static string BHW_HERL_STROMKENNZAHL {
			get {
				return ResourceManager.GetString("BHW_HERL_STROMKENNZAHL", resourceCulture);
			}
		}

		public static string BHW_HERL_STROMKENNZAHL_OHNE {
			get {
				return ResourceManager.GetString("BHW_HERL_STROMKENNZAHL_OHNE", resourceCulture);
			}
		}

		public static string BHW_H_BASIS {
			get {
				return ResourceManager.GetString("BHW_H_BASIS", resourceCulture);
			}
		}

		public static string BHW_H_KESSEL {
			get {
				return ResourceManager.GetString("BHW_H_KESSEL", resourceCulture);
			}
		}

		public static string BHW_H_KETTE1 {
			get {
				return ResourceManager.GetString("BHW_H_KETTE1", resourceCulture);
			}
		}

		public static string BHW_H_KETTE2 {
			get {
				return ResourceManager.GetString("BHW_H_KETTE2", resourceCulture);
			}
		}

		public static string BHW_H_OHNE_LAUF {
			get {
				return ResourceManager.GetString("BHW_H_OHNE_LAUF", resourceCulture);
			}
		}

		public static string BHW_KNOPF {
			get {
				return ResourceManager.GetString("BHW_KNOPF", resourceCulture);
			}
		}

		public static string BHW_K_LEER {
			get {
				return ResourceManager.GetString("BHW_K_LEER", resourceCulture);
			}
		}

		public static string BHW_MELD_GESPEICHERT {
			get {
				return ResourceManager.GetString("BHW_MELD_GESPEICHERT", resourceCulture);
			}
		}

		public static string BHW_MSG_FEHLER {
			get {
				return ResourceManager.GetString("BHW_MSG_FEHLER", resourceCulture);
			}
		}

		public static string BHW_MSG_FEHLER_TITEL {
			get {
				return ResourceManager.GetString("BHW_MSG_FEHLER_TITEL", resourceCulture);
			}
		}

		public static string BHW_PARAM_GRUPPE {
			get {
				return ResourceManager.GetString("BHW_PARAM_GRUPPE", resourceCulture);
			}
		}

		public static string BHW_PARAM_VERWEIS {
			get {
				return ResourceManager.GetString("BHW_PARAM_VERWEIS", resourceCulture);
			}
		}

		public static string BHW_P_ABSCHLAG {
			get {
				return ResourceManager.GetString("BHW_P_ABSCHLAG", resourceCulture);
			}
		}

		public static string BHW_P_EINSP_KWK_HINWEIS {
			get {
				return ResourceManager.GetString("BHW_P_EINSP_KWK_HINWEIS", resourceCulture);
			}
		}

		public static string BHW_P_IBN {
			get {
				return ResourceManager.GetString("BHW_P_IBN", resourceCulture);
			}
		}

		public static string BHW_P_NUR_PROJEKTWEIT {
			get {
				return ResourceManager.GetString("BHW_P_NUR_PROJEKTWEIT", resourceCulture);
			}
		}

		public static string BHW_P_PAUSCHAL {
			get {
				return ResourceManager.GetString("BHW_P_PAUSCHAL", resourceCulture);
			}
		}

		public static string BHW_P_STICHTAG {
			get {
				return ResourceManager.GetString("BHW_P_STICHTAG", resourceCulture);
			}
		}

		public static string BHW_SPERR_OHNE_ANLAGENART {
			get {
				return ResourceManager.GetString("BHW_SPERR_OHNE_ANLAGENART", resourceCulture);
			}
		}

		public static string BHW_SPERR_OHNE_EIGENFALL {
			get {
				return ResourceManager.GetString("BHW_SPERR_OHNE_EIGENFALL", resourceCulture);
			}
		}

		public static string BHW_SPERR_OHNE_PEL {
			get {
				return ResourceManager.GetString("BHW_SPERR_OHNE_PEL", resourceCulture);
			}
		}

		public static string BHW_SP_ANLAGE {
			get {
				return ResourceManager.GetString("BHW_SP_ANLAGE", resourceCulture);
			}
		}

		public static string BHW_SP_ANLAGENART {
			get {
				return ResourceManager.GetString("BHW_SP_ANLAGENART", resourceCulture);
			}
		}

		public static string BHW_SP_BRENNSTOFF {
			get {
				return ResourceManager.GetString("BHW_SP_BRENNSTOFF", resourceCulture);
			}
		}

		public static string BHW_SP_IBN {
			get {
				return ResourceManager.GetString("BHW_SP_IBN", resourceCulture);
			}
		}

		public static string BHW_SP_PEL {
			get {
				return ResourceManager.GetString("BHW_SP_PEL", resourceCulture);
			}
		}

		public static string BHW_SP_PROJEKT {
			get {
				return ResourceManager.GetString("BHW_SP_PROJEKT", resourceCulture);
			}
		}

		public static string BHW_SP_STICHTAG {
			get {
				return ResourceManager.GetString("BHW_SP_STICHTAG", resourceCulture);
			}
		}

		public static string BHW_SP_WAHL {
			get {
				return ResourceManager.GetString("BHW_SP_WAHL", resourceCulture);
			}
		}

		public static string BHW_S_HOCHEFFIZIENZ {
			get {
				return ResourceManager.GetString("BHW_S_HOCHEFFIZIENZ", resourceCulture);
			}
		}

		public static string BHW_S_MODUS {
			get {
				return ResourceManager.GetString("BHW_S_MODUS", resourceCulture);
			}
		}

		public static string BHW_S_MODUS_HERLEITUNG {
			get {
				return ResourceManager.GetString("BHW_S_MODUS_HERLEITUNG", resourceCulture);
			}
		}

		public static string BHW_S_RAEUMLICH {
			get {
				return ResourceManager.GetString("BHW_S_RAEUMLICH", resourceCulture);
			}
		}

		public static string BHW_S_SPRUNG_HINWEIS {
			get {
				return ResourceManager.GetString("BHW_S_SPRUNG_HINWEIS", resourceCulture);
			}
		}

		public static string BHW_S_STANTEIL_ABWEICHEND {
			get {
				return ResourceManager.GetString("BHW_S_STANTEIL_ABWEICHEND", resourceCulture);
			}
		}

		public static string BHW_S_STANTEIL_AKTIV {
			get {
				return ResourceManager.GetString("BHW_S_STANTEIL_AKTIV", resourceCulture);
			}
		}

		public static string BHW_S_STANTEIL_ERFASST {
			get {
				return ResourceManager.GetString("BHW_S_STANTEIL_ERFASST", resourceCulture);
			}
		}
	}
}
