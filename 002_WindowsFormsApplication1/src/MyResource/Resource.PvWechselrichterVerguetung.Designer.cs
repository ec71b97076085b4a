namespace WindowsFormsApplication1.MyResource {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    public partial class Resource {

        public static string PVS_WRV_GRUND_DCAC_HOCH {
            get {
                return ResourceManager.GetString("PVS_WRV_GRUND_DCAC_HOCH", resourceCulture);
            }
        }

        public static string PVS_WRV_GRUND_GRENZEN {
            get {
                return ResourceManager.GetString("PVS_WRV_GRUND_GRENZEN", resourceCulture);
            }
        }

        public static string PVS_WRV_GRUND_GROSS {
            get {
                return ResourceManager.GetString("PVS_WRV_GRUND_GROSS", resourceCulture);
            }
        }

        public static string PVS_WRV_GRUND_KATALOG {
            get {
                return ResourceManager.GetString("PVS_WRV_GRUND_KATALOG", resourceCulture);
            }
        }

        public static string PVS_WRV_GRUND_KLEIN {
            get {
                return ResourceManager.GetString("PVS_WRV_GRUND_KLEIN", resourceCulture);
            }
        }

        public static string PVS_WRV_GRUND_MODUL {
            get {
                return ResourceManager.GetString("PVS_WRV_GRUND_MODUL", resourceCulture);
            }
        }

        public static string PVS_WRV_GRUND_OHNE_DCAC {
            get {
                return ResourceManager.GetString("PVS_WRV_GRUND_OHNE_DCAC", resourceCulture);
            }
        }

        public static string PVS_WRV_GRUND_REST {
            get {
                return ResourceManager.GetString("PVS_WRV_GRUND_REST", resourceCulture);
            }
        }

        public static string PVS_WRV_GRUND_SPANNUNG {
            get {
                return ResourceManager.GetString("PVS_WRV_GRUND_SPANNUNG", resourceCulture);
            }
        }

        public static string PVS_WRV_GRUND_STROM {
            get {
                return ResourceManager.GetString("PVS_WRV_GRUND_STROM", resourceCulture);
            }
        }

        public static string PVS_WRV_GRUND_STROM_OHNE {
            get {
                return ResourceManager.GetString("PVS_WRV_GRUND_STROM_OHNE", resourceCulture);
            }
        }

        public static string PVS_WRV_GRUND_VIELE_GERAETE {
            get {
                return ResourceManager.GetString("PVS_WRV_GRUND_VIELE_GERAETE", resourceCulture);
            }
        }

        public static string PVS_WRV_GRUND_WERTE {
            get {
                return ResourceManager.GetString("PVS_WRV_GRUND_WERTE", resourceCulture);
            }
        }

        public static string PVS_WRV_HINWEIS {
            get {
                return ResourceManager.GetString("PVS_WRV_HINWEIS", resourceCulture);
            }
        }

        public static string PVS_WRV_KATALOG_STROM {
            get {
                return ResourceManager.GetString("PVS_WRV_KATALOG_STROM", resourceCulture);
            }
        }

        public static string PVS_WRV_KATALOG_TRACKER {
            get {
                return ResourceManager.GetString("PVS_WRV_KATALOG_TRACKER", resourceCulture);
            }
        }

        public static string PVS_WRV_KLAPP_GRUND {
            get {
                return ResourceManager.GetString("PVS_WRV_KLAPP_GRUND", resourceCulture);
            }
        }

        public static string PVS_WRV_KURZ_AUFTEILUNG {
            get {
                return ResourceManager.GetString("PVS_WRV_KURZ_AUFTEILUNG", resourceCulture);
            }
        }

        public static string PVS_WRV_KURZ_DCAC_HOCH {
            get {
                return ResourceManager.GetString("PVS_WRV_KURZ_DCAC_HOCH", resourceCulture);
            }
        }

        public static string PVS_WRV_KURZ_GRENZEN {
            get {
                return ResourceManager.GetString("PVS_WRV_KURZ_GRENZEN", resourceCulture);
            }
        }

        public static string PVS_WRV_KURZ_GROSS {
            get {
                return ResourceManager.GetString("PVS_WRV_KURZ_GROSS", resourceCulture);
            }
        }

        public static string PVS_WRV_KURZ_KLEIN {
            get {
                return ResourceManager.GetString("PVS_WRV_KURZ_KLEIN", resourceCulture);
            }
        }

        public static string PVS_WRV_KURZ_MODUL {
            get {
                return ResourceManager.GetString("PVS_WRV_KURZ_MODUL", resourceCulture);
            }
        }

        public static string PVS_WRV_KURZ_OHNE_DCAC {
            get {
                return ResourceManager.GetString("PVS_WRV_KURZ_OHNE_DCAC", resourceCulture);
            }
        }

        public static string PVS_WRV_KURZ_SPANNUNG {
            get {
                return ResourceManager.GetString("PVS_WRV_KURZ_SPANNUNG", resourceCulture);
            }
        }

        public static string PVS_WRV_KURZ_STROM {
            get {
                return ResourceManager.GetString("PVS_WRV_KURZ_STROM", resourceCulture);
            }
        }

        public static string PVS_WRV_KURZ_STROM_OHNE {
            get {
                return ResourceManager.GetString("PVS_WRV_KURZ_STROM_OHNE", resourceCulture);
            }
        }

        public static string PVS_WRV_KURZ_VIELE_GERAETE {
            get {
                return ResourceManager.GetString("PVS_WRV_KURZ_VIELE_GERAETE", resourceCulture);
            }
        }

        public static string PVS_WRV_KURZ_WERTE {
            get {
                return ResourceManager.GetString("PVS_WRV_KURZ_WERTE", resourceCulture);
            }
        }

        public static string PVS_WRV_LEER {
            get {
                return ResourceManager.GetString("PVS_WRV_LEER", resourceCulture);
            }
        }

        public static string PVS_WRV_MPP {
            get {
                return ResourceManager.GetString("PVS_WRV_MPP", resourceCulture);
            }
        }

        public static string PVS_WRV_OK_SPERRE {
            get {
                return ResourceManager.GetString("PVS_WRV_OK_SPERRE", resourceCulture);
            }
        }

        public static string PVS_WRV_SPANNE {
            get {
                return ResourceManager.GetString("PVS_WRV_SPANNE", resourceCulture);
            }
        }

        public static string PVS_WRV_SPERRE_ANZAHL {
            get {
                return ResourceManager.GetString("PVS_WRV_SPERRE_ANZAHL", resourceCulture);
            }
        }

        public static string PVS_WRV_SPERRE_MODUL {
            get {
                return ResourceManager.GetString("PVS_WRV_SPERRE_MODUL", resourceCulture);
            }
        }

        public static string PVS_WRV_SP_AUFTEILUNG {
            get {
                return ResourceManager.GetString("PVS_WRV_SP_AUFTEILUNG", resourceCulture);
            }
        }

        public static string PVS_WRV_SP_BEWERTUNG {
            get {
                return ResourceManager.GetString("PVS_WRV_SP_BEWERTUNG", resourceCulture);
            }
        }

        public static string PVS_WRV_SP_DCAC {
            get {
                return ResourceManager.GetString("PVS_WRV_SP_DCAC", resourceCulture);
            }
        }

        public static string PVS_WRV_SP_GERAET {
            get {
                return ResourceManager.GetString("PVS_WRV_SP_GERAET", resourceCulture);
            }
        }

        public static string PVS_WRV_SP_GRUND {
            get {
                return ResourceManager.GetString("PVS_WRV_SP_GRUND", resourceCulture);
            }
        }

        public static string PVS_WRV_SP_HERSTELLER {
            get {
                return ResourceManager.GetString("PVS_WRV_SP_HERSTELLER", resourceCulture);
            }
        }

        public static string PVS_WRV_SP_MPP {
            get {
                return ResourceManager.GetString("PVS_WRV_SP_MPP", resourceCulture);
            }
        }

        public static string PVS_WRV_SP_UOC {
            get {
                return ResourceManager.GetString("PVS_WRV_SP_UOC", resourceCulture);
            }
        }

        public static string PVS_WRV_TITEL {
            get {
                return ResourceManager.GetString("PVS_WRV_TITEL", resourceCulture);
            }
        }

        public static string PVS_WRV_UEBERNOMMEN {
            get {
                return ResourceManager.GetString("PVS_WRV_UEBERNOMMEN", resourceCulture);
            }
        }

        public static string PVS_WRV_UNGEEIGNET {
            get {
                return ResourceManager.GetString("PVS_WRV_UNGEEIGNET", resourceCulture);
            }
        }

        public static string PVS_WRV_UOC {
            get {
                return ResourceManager.GetString("PVS_WRV_UOC", resourceCulture);
            }
        }

        public static string PVS_WRV_VOLT {
            get {
                return ResourceManager.GetString("PVS_WRV_VOLT", resourceCulture);
            }
        }

        public static string PVS_ZEILE_EINFACH {
            get {
                return ResourceManager.GetString("PVS_ZEILE_EINFACH", resourceCulture);
            }
        }

        public static string PVS_ZEILE_ERWEITERT {
            get {
                return ResourceManager.GetString("PVS_ZEILE_ERWEITERT", resourceCulture);
            }
        }

        public static string PVVG_FEHLER_SPEICHERN {
            get {
                return ResourceManager.GetString("PVVG_FEHLER_SPEICHERN", resourceCulture);
            }
        }

        public static string PVVG_MARKTWERT_JAHR_TEIL {
            get {
                return ResourceManager.GetString("PVVG_MARKTWERT_JAHR_TEIL", resourceCulture);
            }
        }

        public static string PVVG_MARKTWERT_JAHR_VOLL {
            get {
                return ResourceManager.GetString("PVVG_MARKTWERT_JAHR_VOLL", resourceCulture);
            }
        }

        public static string PVVG_MARKTWERT_KEINE_ZEILEN {
            get {
                return ResourceManager.GetString("PVVG_MARKTWERT_KEINE_ZEILEN", resourceCulture);
            }
        }

        public static string PVVG_MARKTWERT_MONATSLUECKE {
            get {
                return ResourceManager.GetString("PVVG_MARKTWERT_MONATSLUECKE", resourceCulture);
            }
        }

        public static string PVV_G_EINSPEISEART {
            get {
                return ResourceManager.GetString("PVV_G_EINSPEISEART", resourceCulture);
            }
        }

        public static string PVV_MSG_SPEICHERFEHLER {
            get {
                return ResourceManager.GetString("PVV_MSG_SPEICHERFEHLER", resourceCulture);
            }
        }

        public static string PVV_SPRUNG_HINWEIS {
            get {
                return ResourceManager.GetString("PVV_SPRUNG_HINWEIS", resourceCulture);
            }
        }

        public static string PVW_51A {
            get {
                return ResourceManager.GetString("PVW_51A", resourceCulture);
            }
        }

        public static string PVW_51_ALTANLAGE {
            get {
                return ResourceManager.GetString("PVW_51_ALTANLAGE", resourceCulture);
            }
        }

        public static string PVW_51_GREIFT {
            get {
                return ResourceManager.GetString("PVW_51_GREIFT", resourceCulture);
            }
        }

        public static string PVW_51_IMSYS {
            get {
                return ResourceManager.GetString("PVW_51_IMSYS", resourceCulture);
            }
        }

        public static string PVW_51_VERSCHONT {
            get {
                return ResourceManager.GetString("PVW_51_VERSCHONT", resourceCulture);
            }
        }

        public static string PVW_ABBRECHEN {
            get {
                return ResourceManager.GetString("PVW_ABBRECHEN", resourceCulture);
            }
        }

        public static string PVW_AKTIV {
            get {
                return ResourceManager.GetString("PVW_AKTIV", resourceCulture);
            }
        }

        public static string PVW_ANWENDEN {
            get {
                return ResourceManager.GetString("PVW_ANWENDEN", resourceCulture);
            }
        }

        public static string PVW_AUSFALL {
            get {
                return ResourceManager.GetString("PVW_AUSFALL", resourceCulture);
            }
        }

        public static string PVW_AUTO {
            get {
                return ResourceManager.GetString("PVW_AUTO", resourceCulture);
            }
        }

        public static string PVW_AW_OVERRIDE {
            get {
                return ResourceManager.GetString("PVW_AW_OVERRIDE", resourceCulture);
            }
        }

        public static string PVW_AW_OVR {
            get {
                return ResourceManager.GetString("PVW_AW_OVR", resourceCulture);
            }
        }

        public static string PVW_AW_ZEILE {
            get {
                return ResourceManager.GetString("PVW_AW_ZEILE", resourceCulture);
            }
        }

        public static string PVW_BEZUG_REIHE {
            get {
                return ResourceManager.GetString("PVW_BEZUG_REIHE", resourceCulture);
            }
        }

        public static string PVW_BTN_EIGENE_WERTE {
            get {
                return ResourceManager.GetString("PVW_BTN_EIGENE_WERTE", resourceCulture);
            }
        }

        public static string PVW_BTN_MARKTWERTE {
            get {
                return ResourceManager.GetString("PVW_BTN_MARKTWERTE", resourceCulture);
            }
        }

        public static string PVW_BTN_TARIF {
            get {
                return ResourceManager.GetString("PVW_BTN_TARIF", resourceCulture);
            }
        }

        public static string PVW_DV {
            get {
                return ResourceManager.GetString("PVW_DV", resourceCulture);
            }
        }

        public static string PVW_EV {
            get {
                return ResourceManager.GetString("PVW_EV", resourceCulture);
            }
        }

        public static string PVW_EV_GESPERRT {
            get {
                return ResourceManager.GetString("PVW_EV_GESPERRT", resourceCulture);
            }
        }

        public static string PVW_EV_SATZ {
            get {
                return ResourceManager.GetString("PVW_EV_SATZ", resourceCulture);
            }
        }

        public static string PVW_G_51 {
            get {
                return ResourceManager.GetString("PVW_G_51", resourceCulture);
            }
        }

        public static string PVW_G_ANLAGE {
            get {
                return ResourceManager.GetString("PVW_G_ANLAGE", resourceCulture);
            }
        }

        public static string PVW_G_AW {
            get {
                return ResourceManager.GetString("PVW_G_AW", resourceCulture);
            }
        }

        public static string PVW_G_BEZUG {
            get {
                return ResourceManager.GetString("PVW_G_BEZUG", resourceCulture);
            }
        }

        public static string PVW_G_KAPPUNG {
            get {
                return ResourceManager.GetString("PVW_G_KAPPUNG", resourceCulture);
            }
        }

        public static string PVW_G_VERMARKTUNG {
            get {
                return ResourceManager.GetString("PVW_G_VERMARKTUNG", resourceCulture);
            }
        }

        public static string PVW_G_VORSCHAU {
            get {
                return ResourceManager.GetString("PVW_G_VORSCHAU", resourceCulture);
            }
        }

        public static string PVW_HERKUNFT_EIGEN {
            get {
                return ResourceManager.GetString("PVW_HERKUNFT_EIGEN", resourceCulture);
            }
        }

        public static string PVW_HERKUNFT_STAMM {
            get {
                return ResourceManager.GetString("PVW_HERKUNFT_STAMM", resourceCulture);
            }
        }

        public static string PVW_HERKUNFT_STAMMPROJEKT {
            get {
                return ResourceManager.GetString("PVW_HERKUNFT_STAMMPROJEKT", resourceCulture);
            }
        }

        public static string PVW_HINWEIS_21C {
            get {
                return ResourceManager.GetString("PVW_HINWEIS_21C", resourceCulture);
            }
        }

        public static string PVW_IBN {
            get {
                return ResourceManager.GetString("PVW_IBN", resourceCulture);
            }
        }

        public static string PVW_IBN_PFLICHT {
            get {
                return ResourceManager.GetString("PVW_IBN_PFLICHT", resourceCulture);
            }
        }

        public static string PVW_IMPORT_FEHLER {
            get {
                return ResourceManager.GetString("PVW_IMPORT_FEHLER", resourceCulture);
            }
        }

        public static string PVW_IMPORT_FILTER {
            get {
                return ResourceManager.GetString("PVW_IMPORT_FILTER", resourceCulture);
            }
        }

        public static string PVW_IMPORT_OK {
            get {
                return ResourceManager.GetString("PVW_IMPORT_OK", resourceCulture);
            }
        }

        public static string PVW_IMSYS {
            get {
                return ResourceManager.GetString("PVW_IMSYS", resourceCulture);
            }
        }

        public static string PVW_JA {
            get {
                return ResourceManager.GetString("PVW_JA", resourceCulture);
            }
        }

        public static string PVW_KAP_AN {
            get {
                return ResourceManager.GetString("PVW_KAP_AN", resourceCulture);
            }
        }

        public static string PVW_KAP_AUS {
            get {
                return ResourceManager.GetString("PVW_KAP_AUS", resourceCulture);
            }
        }

        public static string PVW_KAP_INAKTIV {
            get {
                return ResourceManager.GetString("PVW_KAP_INAKTIV", resourceCulture);
            }
        }

        public static string PVW_KEINE {
            get {
                return ResourceManager.GetString("PVW_KEINE", resourceCulture);
            }
        }

        public static string PVW_KNOPF {
            get {
                return ResourceManager.GetString("PVW_KNOPF", resourceCulture);
            }
        }

        public static string PVW_KWP {
            get {
                return ResourceManager.GetString("PVW_KWP", resourceCulture);
            }
        }

        public static string PVW_KWP_OVERRIDE {
            get {
                return ResourceManager.GetString("PVW_KWP_OVERRIDE", resourceCulture);
            }
        }

        public static string PVW_KWP_OVR {
            get {
                return ResourceManager.GetString("PVW_KWP_OVR", resourceCulture);
            }
        }

        public static string PVW_KWP_WERT {
            get {
                return ResourceManager.GetString("PVW_KWP_WERT", resourceCulture);
            }
        }

        public static string PVW_KZ_LCOE {
            get {
                return ResourceManager.GetString("PVW_KZ_LCOE", resourceCulture);
            }
        }

        public static string PVW_KZ_MIT_SPEICHER {
            get {
                return ResourceManager.GetString("PVW_KZ_MIT_SPEICHER", resourceCulture);
            }
        }

        public static string PVW_KZ_OHNE_KOSTEN {
            get {
                return ResourceManager.GetString("PVW_KZ_OHNE_KOSTEN", resourceCulture);
            }
        }

        public static string PVW_KZ_OHNE_PREIS {
            get {
                return ResourceManager.GetString("PVW_KZ_OHNE_PREIS", resourceCulture);
            }
        }

        public static string PVW_KZ_QUOTEN {
            get {
                return ResourceManager.GetString("PVW_KZ_QUOTEN", resourceCulture);
            }
        }

        public static string PVW_KZ_VORTEIL {
            get {
                return ResourceManager.GetString("PVW_KZ_VORTEIL", resourceCulture);
            }
        }

        public static string PVW_MELD_GESPEICHERT {
            get {
                return ResourceManager.GetString("PVW_MELD_GESPEICHERT", resourceCulture);
            }
        }

        public static string PVW_MP {
            get {
                return ResourceManager.GetString("PVW_MP", resourceCulture);
            }
        }

        public static string PVW_NEIN {
            get {
                return ResourceManager.GetString("PVW_NEIN", resourceCulture);
            }
        }

        public static string PVW_PPA {
            get {
                return ResourceManager.GetString("PVW_PPA", resourceCulture);
            }
        }

        public static string PVW_PPA_AUFSCHLAG {
            get {
                return ResourceManager.GetString("PVW_PPA_AUFSCHLAG", resourceCulture);
            }
        }

        public static string PVW_PPA_PREIS {
            get {
                return ResourceManager.GetString("PVW_PPA_PREIS", resourceCulture);
            }
        }

        public static string PVW_STROMSTEUER {
            get {
                return ResourceManager.GetString("PVW_STROMSTEUER", resourceCulture);
            }
        }

        public static string PVW_TITEL {
            get {
                return ResourceManager.GetString("PVW_TITEL", resourceCulture);
            }
        }

        public static string PVW_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("PVW_UEBERNEHMEN", resourceCulture);
            }
        }

        public static string PVW_UEBERSCHUSS {
            get {
                return ResourceManager.GetString("PVW_UEBERSCHUSS", resourceCulture);
            }
        }

        public static string PVW_VOLL {
            get {
                return ResourceManager.GetString("PVW_VOLL", resourceCulture);
            }
        }

        public static string PVW_VORSCHAU {
            get {
                return ResourceManager.GetString("PVW_VORSCHAU", resourceCulture);
            }
        }

        public static string PVW_VORSCHAU_OHNE_ERGEBNIS {
            get {
                return ResourceManager.GetString("PVW_VORSCHAU_OHNE_ERGEBNIS", resourceCulture);
            }
        }

        public static string PVW_WARN_AUSSCHREIBUNG {
            get {
                return ResourceManager.GetString("PVW_WARN_AUSSCHREIBUNG", resourceCulture);
            }
        }

        public static string PVW_WARN_STROMSTEUER {
            get {
                return ResourceManager.GetString("PVW_WARN_STROMSTEUER", resourceCulture);
            }
        }

        public static string PV_ANLAGE_LABEL_SYSTEMVERLUSTE {
            get {
                return ResourceManager.GetString("PV_ANLAGE_LABEL_SYSTEMVERLUSTE", resourceCulture);
            }
        }

        public static string PV_ANLAGE_LABEL_WRWIRKUNGSGRAD {
            get {
                return ResourceManager.GetString("PV_ANLAGE_LABEL_WRWIRKUNGSGRAD", resourceCulture);
            }
        }

        public static string PV_ANLAGE_TIP_SYSTEMVERLUSTE {
            get {
                return ResourceManager.GetString("PV_ANLAGE_TIP_SYSTEMVERLUSTE", resourceCulture);
            }
        }

        public static string PV_ANLAGE_TIP_WRWIRKUNGSGRAD {
            get {
                return ResourceManager.GetString("PV_ANLAGE_TIP_WRWIRKUNGSGRAD", resourceCulture);
            }
        }

        public static string PV_MODUL_FELD_TNOCT {
            get {
                return ResourceManager.GetString("PV_MODUL_FELD_TNOCT", resourceCulture);
            }
        }

        public static string PV_MODUL_LABEL_TNOCT {
            get {
                return ResourceManager.GetString("PV_MODUL_LABEL_TNOCT", resourceCulture);
            }
        }

        public static string PV_MODUL_TIP_TNOCT {
            get {
                return ResourceManager.GetString("PV_MODUL_TIP_TNOCT", resourceCulture);
            }
        }

        public static string PWST_MSG_SCHUTZ_LOESCHEN {
            get {
                return ResourceManager.GetString("PWST_MSG_SCHUTZ_LOESCHEN", resourceCulture);
            }
        }

        public static string PWST_MSG_SCHUTZ_UEBERSCHREIBEN {
            get {
                return ResourceManager.GetString("PWST_MSG_SCHUTZ_UEBERSCHREIBEN", resourceCulture);
            }
        }

        public static string PWST_MSG_TYP_SCHUTZ_LOESCHEN {
            get {
                return ResourceManager.GetString("PWST_MSG_TYP_SCHUTZ_LOESCHEN", resourceCulture);
            }
        }

        public static string PWST_TITEL_SCHREIBGESCHUETZT {
            get {
                return ResourceManager.GetString("PWST_TITEL_SCHREIBGESCHUETZT", resourceCulture);
            }
        }

        public static string PW_BTN_TEMPERATUR {
            get {
                return ResourceManager.GetString("PW_BTN_TEMPERATUR", resourceCulture);
            }
        }

        public static string PW_GRP_TEMPERATUR {
            get {
                return ResourceManager.GetString("PW_GRP_TEMPERATUR", resourceCulture);
            }
        }

        public static string PW_HINW_TEMPERATUR {
            get {
                return ResourceManager.GetString("PW_HINW_TEMPERATUR", resourceCulture);
            }
        }

        public static string PW_LBL_RUECKLAUF {
            get {
                return ResourceManager.GetString("PW_LBL_RUECKLAUF", resourceCulture);
            }
        }

        public static string PW_LBL_TEMPERATURNIVEAU {
            get {
                return ResourceManager.GetString("PW_LBL_TEMPERATURNIVEAU", resourceCulture);
            }
        }

        public static string PW_LBL_VORLAUF {
            get {
                return ResourceManager.GetString("PW_LBL_VORLAUF", resourceCulture);
            }
        }

        public static string PW_MSG_TEMPERATUR_BEREICH {
            get {
                return ResourceManager.GetString("PW_MSG_TEMPERATUR_BEREICH", resourceCulture);
            }
        }

        public static string PW_MSG_TEMPERATUR_PAAR {
            get {
                return ResourceManager.GetString("PW_MSG_TEMPERATUR_PAAR", resourceCulture);
            }
        }

        public static string PW_MSG_TEMPERATUR_REIHENFOLGE {
            get {
                return ResourceManager.GetString("PW_MSG_TEMPERATUR_REIHENFOLGE", resourceCulture);
            }
        }

        public static string PW_MSG_TEMPERATUR_UEBERNOMMEN {
            get {
                return ResourceManager.GetString("PW_MSG_TEMPERATUR_UEBERNOMMEN", resourceCulture);
            }
        }

        public static string PW_TEMPERATUR_OHNE {
            get {
                return ResourceManager.GetString("PW_TEMPERATUR_OHNE", resourceCulture);
            }
        }

        public static string R744WP_ANP_PUNKT_BEREICH {
            get {
                return ResourceManager.GetString("R744WP_ANP_PUNKT_BEREICH", resourceCulture);
            }
        }

        public static string R744WP_ANP_PUNKT_LORENZ {
            get {
                return ResourceManager.GetString("R744WP_ANP_PUNKT_LORENZ", resourceCulture);
            }
        }

        public static string R744WP_ANP_PUNKT_UNVOLLSTAENDIG {
            get {
                return ResourceManager.GetString("R744WP_ANP_PUNKT_UNVOLLSTAENDIG", resourceCulture);
            }
        }

        public static string R744WP_FELD_DRUCKVERHAELTNIS {
            get {
                return ResourceManager.GetString("R744WP_FELD_DRUCKVERHAELTNIS", resourceCulture);
            }
        }

        public static string R744WP_FELD_GUETEGRAD {
            get {
                return ResourceManager.GetString("R744WP_FELD_GUETEGRAD", resourceCulture);
            }
        }

        public static string R744WP_FELD_NENN_QUELLE {
            get {
                return ResourceManager.GetString("R744WP_FELD_NENN_QUELLE", resourceCulture);
            }
        }

        public static string R744WP_FELD_NENN_RUECKLAUF {
            get {
                return ResourceManager.GetString("R744WP_FELD_NENN_RUECKLAUF", resourceCulture);
            }
        }

        public static string R744WP_FELD_NENN_VORLAUF {
            get {
                return ResourceManager.GetString("R744WP_FELD_NENN_VORLAUF", resourceCulture);
            }
        }

        public static string R744WP_FELD_PINCH {
            get {
                return ResourceManager.GetString("R744WP_FELD_PINCH", resourceCulture);
            }
        }

        public static string R744WP_HINWEIS_ABTAUUNG {
            get {
                return ResourceManager.GetString("R744WP_HINWEIS_ABTAUUNG", resourceCulture);
            }
        }

        public static string R744WP_HINWEIS_VORLAUF_NICHT_ERREICHBAR {
            get {
                return ResourceManager.GetString("R744WP_HINWEIS_VORLAUF_NICHT_ERREICHBAR", resourceCulture);
            }
        }

        public static string R744WP_IMP_FORM_FEHLT {
            get {
                return ResourceManager.GetString("R744WP_IMP_FORM_FEHLT", resourceCulture);
            }
        }

        public static string R744WP_IMP_FORM_UNBEKANNT {
            get {
                return ResourceManager.GetString("R744WP_IMP_FORM_UNBEKANNT", resourceCulture);
            }
        }

        public static string R744WP_IMP_KAELTEMITTEL {
            get {
                return ResourceManager.GetString("R744WP_IMP_KAELTEMITTEL", resourceCulture);
            }
        }

        public static string R744WP_IMP_NAME_VORHANDEN {
            get {
                return ResourceManager.GetString("R744WP_IMP_NAME_VORHANDEN", resourceCulture);
            }
        }

        public static string R744WP_IMP_NENNLEISTUNG {
            get {
                return ResourceManager.GetString("R744WP_IMP_NENNLEISTUNG", resourceCulture);
            }
        }

        public static string R744WP_IMP_PUNKT_GANZZAHL {
            get {
                return ResourceManager.GetString("R744WP_IMP_PUNKT_GANZZAHL", resourceCulture);
            }
        }

        public static string R744WP_IMP_PUNKT_UNVOLLSTAENDIG {
            get {
                return ResourceManager.GetString("R744WP_IMP_PUNKT_UNVOLLSTAENDIG", resourceCulture);
            }
        }

        public static string R744WP_IMP_TYP_UNBEKANNT {
            get {
                return ResourceManager.GetString("R744WP_IMP_TYP_UNBEKANNT", resourceCulture);
            }
        }

        public static string R744WP_MSG_NENNHEIZLEISTUNG {
            get {
                return ResourceManager.GetString("R744WP_MSG_NENNHEIZLEISTUNG", resourceCulture);
            }
        }

        public static string R744WP_MSG_NENN_RUECKLAUF {
            get {
                return ResourceManager.GetString("R744WP_MSG_NENN_RUECKLAUF", resourceCulture);
            }
        }

        public static string R744WP_MSG_WP_FEHLT {
            get {
                return ResourceManager.GetString("R744WP_MSG_WP_FEHLT", resourceCulture);
            }
        }

        public static string R744WP_UI_ABWERTUNG_KREISPROZESS {
            get {
                return ResourceManager.GetString("R744WP_UI_ABWERTUNG_KREISPROZESS", resourceCulture);
            }
        }

        public static string R744WP_UI_ANPASSEN_OHNE_PUNKTE {
            get {
                return ResourceManager.GetString("R744WP_UI_ANPASSEN_OHNE_PUNKTE", resourceCulture);
            }
        }

        public static string R744WP_UI_ANPASSEN_OHNE_WEG {
            get {
                return ResourceManager.GetString("R744WP_UI_ANPASSEN_OHNE_WEG", resourceCulture);
            }
        }

        public static string R744WP_UI_ANPASSEN_OK {
            get {
                return ResourceManager.GetString("R744WP_UI_ANPASSEN_OK", resourceCulture);
            }
        }

        public static string R744WP_UI_ANPASSEN_UNGESPEICHERT {
            get {
                return ResourceManager.GetString("R744WP_UI_ANPASSEN_UNGESPEICHERT", resourceCulture);
            }
        }

        public static string R744WP_UI_DRUCKVERHAELTNIS {
            get {
                return ResourceManager.GetString("R744WP_UI_DRUCKVERHAELTNIS", resourceCulture);
            }
        }

        public static string R744WP_UI_ENTFERNEN {
            get {
                return ResourceManager.GetString("R744WP_UI_ENTFERNEN", resourceCulture);
            }
        }

        public static string R744WP_UI_ERFASSEN {
            get {
                return ResourceManager.GetString("R744WP_UI_ERFASSEN", resourceCulture);
            }
        }

        public static string R744WP_UI_GRUPPE {
            get {
                return ResourceManager.GetString("R744WP_UI_GRUPPE", resourceCulture);
            }
        }

        public static string R744WP_UI_GUETEGRAD {
            get {
                return ResourceManager.GetString("R744WP_UI_GUETEGRAD", resourceCulture);
            }
        }

        public static string R744WP_UI_HINWEIS_ABWERTUNG {
            get {
                return ResourceManager.GetString("R744WP_UI_HINWEIS_ABWERTUNG", resourceCulture);
            }
        }

        public static string R744WP_UI_HINWEIS_PUNKTE {
            get {
                return ResourceManager.GetString("R744WP_UI_HINWEIS_PUNKTE", resourceCulture);
            }
        }

        public static string R744WP_UI_HINWEIS_VARIANTE {
            get {
                return ResourceManager.GetString("R744WP_UI_HINWEIS_VARIANTE", resourceCulture);
            }
        }
    }
}
