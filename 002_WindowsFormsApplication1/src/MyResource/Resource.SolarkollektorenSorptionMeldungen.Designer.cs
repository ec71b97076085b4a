namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {
        
        public static string SIM_ZWEITSENKE_GLEICH_HAUPTSENKE {
            get {
                return ResourceManager.GetString("SIM_ZWEITSENKE_GLEICH_HAUPTSENKE", resourceCulture);
            }
        }
        
        public static string SKB_OHNE_AUSSENTEMPERATUR {
            get {
                return ResourceManager.GetString("SKB_OHNE_AUSSENTEMPERATUR", resourceCulture);
            }
        }
        
        public static string SKK_BTN_SPEICHERN_UNTER {
            get {
                return ResourceManager.GetString("SKK_BTN_SPEICHERN_UNTER", resourceCulture);
            }
        }
        
        public static string SKK_BTN_UEBERSCHREIBEN {
            get {
                return ResourceManager.GetString("SKK_BTN_UEBERSCHREIBEN", resourceCulture);
            }
        }
        
        public static string SKK_GRP_BEZEICHNUNG {
            get {
                return ResourceManager.GetString("SKK_GRP_BEZEICHNUNG", resourceCulture);
            }
        }
        
        public static string SKK_GRP_TECHNIK {
            get {
                return ResourceManager.GetString("SKK_GRP_TECHNIK", resourceCulture);
            }
        }
        
        public static string SKK_HINT_BEZUGSFLAECHE {
            get {
                return ResourceManager.GetString("SKK_HINT_BEZUGSFLAECHE", resourceCulture);
            }
        }
        
        public static string SKK_LBL_APERTURFLAECHE {
            get {
                return ResourceManager.GetString("SKK_LBL_APERTURFLAECHE", resourceCulture);
            }
        }
        
        public static string SKK_LBL_BESCHREIBUNG {
            get {
                return ResourceManager.GetString("SKK_LBL_BESCHREIBUNG", resourceCulture);
            }
        }
        
        public static string SKK_LBL_BEZUGSFLAECHE {
            get {
                return ResourceManager.GetString("SKK_LBL_BEZUGSFLAECHE", resourceCulture);
            }
        }
        
        public static string SKK_LBL_HERSTELLER {
            get {
                return ResourceManager.GetString("SKK_LBL_HERSTELLER", resourceCulture);
            }
        }
        
        public static string SKK_LBL_KOSTEN {
            get {
                return ResourceManager.GetString("SKK_LBL_KOSTEN", resourceCulture);
            }
        }
        
        public static string SKK_LBL_MODULFLAECHE {
            get {
                return ResourceManager.GetString("SKK_LBL_MODULFLAECHE", resourceCulture);
            }
        }
        
        public static string SKK_LBL_NAME {
            get {
                return ResourceManager.GetString("SKK_LBL_NAME", resourceCulture);
            }
        }
        
        public static string SKK_LBL_TYP {
            get {
                return ResourceManager.GetString("SKK_LBL_TYP", resourceCulture);
            }
        }
        
        public static string SKK_MSG_FEHLER {
            get {
                return ResourceManager.GetString("SKK_MSG_FEHLER", resourceCulture);
            }
        }
        
        public static string SKK_MSG_GESPEICHERT {
            get {
                return ResourceManager.GetString("SKK_MSG_GESPEICHERT", resourceCulture);
            }
        }
        
        public static string SKK_MSG_NAME_BELEGT {
            get {
                return ResourceManager.GetString("SKK_MSG_NAME_BELEGT", resourceCulture);
            }
        }
        
        public static string SKK_MSG_NAME_FEHLT {
            get {
                return ResourceManager.GetString("SKK_MSG_NAME_FEHLT", resourceCulture);
            }
        }
        
        public static string SKK_MSG_SCHUTZ {
            get {
                return ResourceManager.GetString("SKK_MSG_SCHUTZ", resourceCulture);
            }
        }
        
        public static string SKK_MSG_SCHUTZ_LOESCHEN {
            get {
                return ResourceManager.GetString("SKK_MSG_SCHUTZ_LOESCHEN", resourceCulture);
            }
        }
        
        public static string SKK_MSG_ZAHL_FEHLT {
            get {
                return ResourceManager.GetString("SKK_MSG_ZAHL_FEHLT", resourceCulture);
            }
        }
        
        public static string SKK_OPT_BEZUG_APERTUR {
            get {
                return ResourceManager.GetString("SKK_OPT_BEZUG_APERTUR", resourceCulture);
            }
        }
        
        public static string SKK_OPT_BEZUG_BRUTTO {
            get {
                return ResourceManager.GetString("SKK_OPT_BEZUG_BRUTTO", resourceCulture);
            }
        }
        
        public static string SKK_TITEL {
            get {
                return ResourceManager.GetString("SKK_TITEL", resourceCulture);
            }
        }
        
        public static string SKK_TITEL_SCHREIBGESCHUETZT {
            get {
                return ResourceManager.GetString("SKK_TITEL_SCHREIBGESCHUETZT", resourceCulture);
            }
        }
        
        public static string SKP_STAMM_FEHLT {
            get {
                return ResourceManager.GetString("SKP_STAMM_FEHLT", resourceCulture);
            }
        }
        
        public static string SKR_A {
            get {
                return ResourceManager.GetString("SKR_A", resourceCulture);
            }
        }
        
        public static string SKR_A_TEXT {
            get {
                return ResourceManager.GetString("SKR_A_TEXT", resourceCulture);
            }
        }
        
        public static string SKR_B {
            get {
                return ResourceManager.GetString("SKR_B", resourceCulture);
            }
        }
        
        public static string SKR_B_TEXT {
            get {
                return ResourceManager.GetString("SKR_B_TEXT", resourceCulture);
            }
        }
        
        public static string SKR_C {
            get {
                return ResourceManager.GetString("SKR_C", resourceCulture);
            }
        }
        
        public static string SKR_C_TEXT {
            get {
                return ResourceManager.GetString("SKR_C_TEXT", resourceCulture);
            }
        }
        
        public static string SKR_FEHLER {
            get {
                return ResourceManager.GetString("SKR_FEHLER", resourceCulture);
            }
        }
        
        public static string SKR_GESETZT {
            get {
                return ResourceManager.GetString("SKR_GESETZT", resourceCulture);
            }
        }
        
        public static string SKR_GESPERRT {
            get {
                return ResourceManager.GetString("SKR_GESPERRT", resourceCulture);
            }
        }
        
        public static string SKR_GESPERRT_HINWEIS {
            get {
                return ResourceManager.GetString("SKR_GESPERRT_HINWEIS", resourceCulture);
            }
        }
        
        public static string SKR_GRUPPE {
            get {
                return ResourceManager.GetString("SKR_GRUPPE", resourceCulture);
            }
        }
        
        public static string SKR_HERKUNFT {
            get {
                return ResourceManager.GetString("SKR_HERKUNFT", resourceCulture);
            }
        }
        
        public static string SKR_HERKUNFT_NAME {
            get {
                return ResourceManager.GetString("SKR_HERKUNFT_NAME", resourceCulture);
            }
        }
        
        public static string SKR_HINWEIS {
            get {
                return ResourceManager.GetString("SKR_HINWEIS", resourceCulture);
            }
        }
        
        public static string SKR_KARTE {
            get {
                return ResourceManager.GetString("SKR_KARTE", resourceCulture);
            }
        }
        
        public static string SKR_KARTE_BESCHREIBUNG {
            get {
                return ResourceManager.GetString("SKR_KARTE_BESCHREIBUNG", resourceCulture);
            }
        }
        
        public static string SKR_MARKE {
            get {
                return ResourceManager.GetString("SKR_MARKE", resourceCulture);
            }
        }
        
        public static string SKR_OHNE_STANDORT {
            get {
                return ResourceManager.GetString("SKR_OHNE_STANDORT", resourceCulture);
            }
        }
        
        public static string SKR_STANDORT {
            get {
                return ResourceManager.GetString("SKR_STANDORT", resourceCulture);
            }
        }
        
        public static string SKR_TITEL {
            get {
                return ResourceManager.GetString("SKR_TITEL", resourceCulture);
            }
        }
        
        public static string SKR_UNBESTIMMT {
            get {
                return ResourceManager.GetString("SKR_UNBESTIMMT", resourceCulture);
            }
        }
        
        public static string SKR_UNBESTIMMT_TEXT {
            get {
                return ResourceManager.GetString("SKR_UNBESTIMMT_TEXT", resourceCulture);
            }
        }
        
        public static string SKR_WAHL {
            get {
                return ResourceManager.GetString("SKR_WAHL", resourceCulture);
            }
        }
        
        public static string SKV_BTN_DB_AENDERN {
            get {
                return ResourceManager.GetString("SKV_BTN_DB_AENDERN", resourceCulture);
            }
        }
        
        public static string SKV_BTN_DB_LOESCHEN {
            get {
                return ResourceManager.GetString("SKV_BTN_DB_LOESCHEN", resourceCulture);
            }
        }
        
        public static string SKV_BTN_DB_NEU {
            get {
                return ResourceManager.GetString("SKV_BTN_DB_NEU", resourceCulture);
            }
        }
        
        public static string SKV_BTN_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("SKV_BTN_UEBERNEHMEN", resourceCulture);
            }
        }
        
        public static string SKV_FRAGE_LOESCHEN {
            get {
                return ResourceManager.GetString("SKV_FRAGE_LOESCHEN", resourceCulture);
            }
        }
        
        public static string SKV_FRAGE_LOESCHEN_NAME {
            get {
                return ResourceManager.GetString("SKV_FRAGE_LOESCHEN_NAME", resourceCulture);
            }
        }
        
        public static string SKV_GRP_KOLLEKTOR {
            get {
                return ResourceManager.GetString("SKV_GRP_KOLLEKTOR", resourceCulture);
            }
        }
        
        public static string SKV_HINT_ARBEITSTEMPERATUR_FEST {
            get {
                return ResourceManager.GetString("SKV_HINT_ARBEITSTEMPERATUR_FEST", resourceCulture);
            }
        }
        
        public static string SKV_HINT_ARBEITSTEMPERATUR_SPEICHER {
            get {
                return ResourceManager.GetString("SKV_HINT_ARBEITSTEMPERATUR_SPEICHER", resourceCulture);
            }
        }
        
        public static string SKV_HINT_GRAEDIGKEIT {
            get {
                return ResourceManager.GetString("SKV_HINT_GRAEDIGKEIT", resourceCulture);
            }
        }
        
        public static string SKV_HINT_PUMPE {
            get {
                return ResourceManager.GetString("SKV_HINT_PUMPE", resourceCulture);
            }
        }
        
        public static string SKV_KOPFBAND {
            get {
                return ResourceManager.GetString("SKV_KOPFBAND", resourceCulture);
            }
        }
        
        public static string SKV_LBL_ANZAHL {
            get {
                return ResourceManager.GetString("SKV_LBL_ANZAHL", resourceCulture);
            }
        }
        
        public static string SKV_LBL_APERTURFLAECHE {
            get {
                return ResourceManager.GetString("SKV_LBL_APERTURFLAECHE", resourceCulture);
            }
        }
        
        public static string SKV_LBL_ARBEITSTEMPERATUR {
            get {
                return ResourceManager.GetString("SKV_LBL_ARBEITSTEMPERATUR", resourceCulture);
            }
        }
        
        public static string SKV_LBL_AZIMUT {
            get {
                return ResourceManager.GetString("SKV_LBL_AZIMUT", resourceCulture);
            }
        }
        
        public static string SKV_LBL_GRAEDIGKEIT {
            get {
                return ResourceManager.GetString("SKV_LBL_GRAEDIGKEIT", resourceCulture);
            }
        }
        
        public static string SKV_LBL_KATALOGLISTE {
            get {
                return ResourceManager.GetString("SKV_LBL_KATALOGLISTE", resourceCulture);
            }
        }
        
        public static string SKV_LBL_KOLLEKTOR {
            get {
                return ResourceManager.GetString("SKV_LBL_KOLLEKTOR", resourceCulture);
            }
        }
        
        public static string SKV_LBL_MODULAPERTUR {
            get {
                return ResourceManager.GetString("SKV_LBL_MODULAPERTUR", resourceCulture);
            }
        }
        
        public static string SKV_LBL_NEIGUNG {
            get {
                return ResourceManager.GetString("SKV_LBL_NEIGUNG", resourceCulture);
            }
        }
        
        public static string SKV_LBL_PROJEKTLISTE {
            get {
                return ResourceManager.GetString("SKV_LBL_PROJEKTLISTE", resourceCulture);
            }
        }
        
        public static string SKV_LBL_PUMPENLEISTUNG {
            get {
                return ResourceManager.GetString("SKV_LBL_PUMPENLEISTUNG", resourceCulture);
            }
        }
        
        public static string SKV_LBL_SPREIZUNG {
            get {
                return ResourceManager.GetString("SKV_LBL_SPREIZUNG", resourceCulture);
            }
        }
        
        public static string SKV_LBL_SUMME {
            get {
                return ResourceManager.GetString("SKV_LBL_SUMME", resourceCulture);
            }
        }
        
        public static string SKV_LBL_VERLUSTE {
            get {
                return ResourceManager.GetString("SKV_LBL_VERLUSTE", resourceCulture);
            }
        }
        
        public static string SKV_MSG_KOPIE_FEHLER {
            get {
                return ResourceManager.GetString("SKV_MSG_KOPIE_FEHLER", resourceCulture);
            }
        }
        
        public static string SKV_MSG_NICHT_GEFUNDEN {
            get {
                return ResourceManager.GetString("SKV_MSG_NICHT_GEFUNDEN", resourceCulture);
            }
        }
        
        public static string SKV_MSG_UEBERNOMMEN {
            get {
                return ResourceManager.GetString("SKV_MSG_UEBERNOMMEN", resourceCulture);
            }
        }
        
        public static string SKV_OPT_ARBEITSTEMPERATUR_FEST {
            get {
                return ResourceManager.GetString("SKV_OPT_ARBEITSTEMPERATUR_FEST", resourceCulture);
            }
        }
        
        public static string SKV_OPT_ARBEITSTEMPERATUR_SPEICHER {
            get {
                return ResourceManager.GetString("SKV_OPT_ARBEITSTEMPERATUR_SPEICHER", resourceCulture);
            }
        }
        
        public static string SKV_RUECK_BLEIBT {
            get {
                return ResourceManager.GetString("SKV_RUECK_BLEIBT", resourceCulture);
            }
        }
        
        public static string SKV_TITEL {
            get {
                return ResourceManager.GetString("SKV_TITEL", resourceCulture);
            }
        }
        
        public static string SOK_HINWEIS_ABWAERME_OHNE_LEISTUNG {
            get {
                return ResourceManager.GetString("SOK_HINWEIS_ABWAERME_OHNE_LEISTUNG", resourceCulture);
            }
        }
        
        public static string SOK_HINWEIS_ABWAERME_TEMPERATUR {
            get {
                return ResourceManager.GetString("SOK_HINWEIS_ABWAERME_TEMPERATUR", resourceCulture);
            }
        }
        
        public static string SOK_HINWEIS_ANTRIEB_KESSEL {
            get {
                return ResourceManager.GetString("SOK_HINWEIS_ANTRIEB_KESSEL", resourceCulture);
            }
        }
        
        public static string SOK_HINWEIS_ANTRIEB_KESSEL_RANG {
            get {
                return ResourceManager.GetString("SOK_HINWEIS_ANTRIEB_KESSEL_RANG", resourceCulture);
            }
        }
        
        public static string SOK_HINWEIS_BRENNER_IGNORIERT {
            get {
                return ResourceManager.GetString("SOK_HINWEIS_BRENNER_IGNORIERT", resourceCulture);
            }
        }
        
        public static string SOK_HINWEIS_BRENNER_UEBLICH {
            get {
                return ResourceManager.GetString("SOK_HINWEIS_BRENNER_UEBLICH", resourceCulture);
            }
        }
        
        public static string SOK_HINWEIS_DIREKT_ANLAGE {
            get {
                return ResourceManager.GetString("SOK_HINWEIS_DIREKT_ANLAGE", resourceCulture);
            }
        }
        
        public static string SOK_HINWEIS_GUE_BAND {
            get {
                return ResourceManager.GetString("SOK_HINWEIS_GUE_BAND", resourceCulture);
            }
        }
        
        public static string SOK_HINWEIS_HILFSSTROM_DIREKT {
            get {
                return ResourceManager.GetString("SOK_HINWEIS_HILFSSTROM_DIREKT", resourceCulture);
            }
        }
        
        public static string SOK_HINWEIS_HILFSSTROM_NH3 {
            get {
                return ResourceManager.GetString("SOK_HINWEIS_HILFSSTROM_NH3", resourceCulture);
            }
        }
        
        public static string SOK_HINWEIS_MITNAHME_OHNE_PUFFER {
            get {
                return ResourceManager.GetString("SOK_HINWEIS_MITNAHME_OHNE_PUFFER", resourceCulture);
            }
        }
        
        public static string SOK_HINWEIS_NH3_BINDUNG_LEER {
            get {
                return ResourceManager.GetString("SOK_HINWEIS_NH3_BINDUNG_LEER", resourceCulture);
            }
        }
        
        public static string SOK_HINWEIS_NH3_BINDUNG_RAUM {
            get {
                return ResourceManager.GetString("SOK_HINWEIS_NH3_BINDUNG_RAUM", resourceCulture);
            }
        }
        
        public static string SOK_HINWEIS_NH3_MINDESTANTRIEB {
            get {
                return ResourceManager.GetString("SOK_HINWEIS_NH3_MINDESTANTRIEB", resourceCulture);
            }
        }
        
        public static string SOK_HINWEIS_NH3_SOLE_UNBELEGT {
            get {
                return ResourceManager.GetString("SOK_HINWEIS_NH3_SOLE_UNBELEGT", resourceCulture);
            }
        }
        
        public static string SOK_HINWEIS_PUFFER_LADUNG_GETEILT {
            get {
                return ResourceManager.GetString("SOK_HINWEIS_PUFFER_LADUNG_GETEILT", resourceCulture);
            }
        }
        
        public static string SOK_HINWEIS_SPEICHER_KEIN_LADER {
            get {
                return ResourceManager.GetString("SOK_HINWEIS_SPEICHER_KEIN_LADER", resourceCulture);
            }
        }
        
        public static string SOK_IMP_BAUART_UNBEKANNT {
            get {
                return ResourceManager.GetString("SOK_IMP_BAUART_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string SOK_IMP_BESCHREIBUNG {
            get {
                return ResourceManager.GetString("SOK_IMP_BESCHREIBUNG", resourceCulture);
            }
        }
        
        public static string SOK_IMP_BILANZ {
            get {
                return ResourceManager.GetString("SOK_IMP_BILANZ", resourceCulture);
            }
        }
        
        public static string SOK_IMP_HERKUNFT_UNBEKANNT {
            get {
                return ResourceManager.GetString("SOK_IMP_HERKUNFT_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string SOK_IMP_HINWEIS_ANPASSUNG {
            get {
                return ResourceManager.GetString("SOK_IMP_HINWEIS_ANPASSUNG", resourceCulture);
            }
        }
        
        public static string SOK_IMP_HINWEIS_KALTWASSER_FEST {
            get {
                return ResourceManager.GetString("SOK_IMP_HINWEIS_KALTWASSER_FEST", resourceCulture);
            }
        }
        
        public static string SOK_IMP_HINWEIS_TYPKENNFELD {
            get {
                return ResourceManager.GetString("SOK_IMP_HINWEIS_TYPKENNFELD", resourceCulture);
            }
        }
        
        public static string SOK_IMP_KEIN_KENNFELD {
            get {
                return ResourceManager.GetString("SOK_IMP_KEIN_KENNFELD", resourceCulture);
            }
        }
        
        public static string SOK_IMP_MEDIUM_UNBEKANNT {
            get {
                return ResourceManager.GetString("SOK_IMP_MEDIUM_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string SOK_IMP_OHNE_FORM {
            get {
                return ResourceManager.GetString("SOK_IMP_OHNE_FORM", resourceCulture);
            }
        }
        
        public static string SOK_IMP_PUNKT_OHNE_BEZEICHNER {
            get {
                return ResourceManager.GetString("SOK_IMP_PUNKT_OHNE_BEZEICHNER", resourceCulture);
            }
        }
        
        public static string SOK_IMP_PUNKT_UNGUELTIG {
            get {
                return ResourceManager.GetString("SOK_IMP_PUNKT_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string SOK_IMP_TEILLAST_VERDICHTER {
            get {
                return ResourceManager.GetString("SOK_IMP_TEILLAST_VERDICHTER", resourceCulture);
            }
        }
        
        public static string SOK_IMP_ZAHL_UNGUELTIG {
            get {
                return ResourceManager.GetString("SOK_IMP_ZAHL_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string SOK_IMP_ZETA_WIDERSPRUCH {
            get {
                return ResourceManager.GetString("SOK_IMP_ZETA_WIDERSPRUCH", resourceCulture);
            }
        }
        
        public static string SOK_MSG_ABWAERME_AN_WAERMEPUMPE {
            get {
                return ResourceManager.GetString("SOK_MSG_ABWAERME_AN_WAERMEPUMPE", resourceCulture);
            }
        }
        
        public static string SOK_MSG_ABWAERME_EINHEIT {
            get {
                return ResourceManager.GetString("SOK_MSG_ABWAERME_EINHEIT", resourceCulture);
            }
        }
        
        public static string SOK_MSG_ABWAERME_NEGATIV {
            get {
                return ResourceManager.GetString("SOK_MSG_ABWAERME_NEGATIV", resourceCulture);
            }
        }
        
        public static string SOK_MSG_ABWAERME_NUR_EXTERN {
            get {
                return ResourceManager.GetString("SOK_MSG_ABWAERME_NUR_EXTERN", resourceCulture);
            }
        }
        
        public static string SOK_MSG_ABWAERME_PROFIL_FEHLT {
            get {
                return ResourceManager.GetString("SOK_MSG_ABWAERME_PROFIL_FEHLT", resourceCulture);
            }
        }
        
        public static string SOK_MSG_ABWAERME_PROFIL_PROJEKT {
            get {
                return ResourceManager.GetString("SOK_MSG_ABWAERME_PROFIL_PROJEKT", resourceCulture);
            }
        }
        
        public static string SOK_MSG_ABWAERME_WERTEANZAHL {
            get {
                return ResourceManager.GetString("SOK_MSG_ABWAERME_WERTEANZAHL", resourceCulture);
            }
        }
        
        public static string SOK_MSG_ADSORPTION_GRENZEN {
            get {
                return ResourceManager.GetString("SOK_MSG_ADSORPTION_GRENZEN", resourceCulture);
            }
        }
        
        public static string SOK_MSG_ADSORPTION_HERKUNFT {
            get {
                return ResourceManager.GetString("SOK_MSG_ADSORPTION_HERKUNFT", resourceCulture);
            }
        }
        
        public static string SOK_MSG_ADSORPTION_PUNKTE {
            get {
                return ResourceManager.GetString("SOK_MSG_ADSORPTION_PUNKTE", resourceCulture);
            }
        }
        
        public static string SOK_MSG_ANPASSUNG_ABGELEHNT {
            get {
                return ResourceManager.GetString("SOK_MSG_ANPASSUNG_ABGELEHNT", resourceCulture);
            }
        }
        
        public static string SOK_MSG_BAUART_FEHLT {
            get {
                return ResourceManager.GetString("SOK_MSG_BAUART_FEHLT", resourceCulture);
            }
        }
        
        public static string SOK_MSG_BAUART_NICHT_FREIGEGEBEN {
            get {
                return ResourceManager.GetString("SOK_MSG_BAUART_NICHT_FREIGEGEBEN", resourceCulture);
            }
        }
        
        public static string SOK_MSG_BRENNER_WIRKUNGSGRAD {
            get {
                return ResourceManager.GetString("SOK_MSG_BRENNER_WIRKUNGSGRAD", resourceCulture);
            }
        }
        
        public static string SOK_MSG_DIREKT_ABWAERME {
            get {
                return ResourceManager.GetString("SOK_MSG_DIREKT_ABWAERME", resourceCulture);
            }
        }
        
        public static string SOK_MSG_DIREKT_BRENNSTOFF {
            get {
                return ResourceManager.GetString("SOK_MSG_DIREKT_BRENNSTOFF", resourceCulture);
            }
        }
        
        public static string SOK_MSG_DIREKT_NUR_EXTERN {
            get {
                return ResourceManager.GetString("SOK_MSG_DIREKT_NUR_EXTERN", resourceCulture);
            }
        }
        
        public static string SOK_MSG_EXTERN_TRAEGER {
            get {
                return ResourceManager.GetString("SOK_MSG_EXTERN_TRAEGER", resourceCulture);
            }
        }
        
        public static string SOK_MSG_FUEHRUNG_WAERME_EXTERN {
            get {
                return ResourceManager.GetString("SOK_MSG_FUEHRUNG_WAERME_EXTERN", resourceCulture);
            }
        }
        
        public static string SOK_MSG_FUEHRUNG_WAERME_KESSEL {
            get {
                return ResourceManager.GetString("SOK_MSG_FUEHRUNG_WAERME_KESSEL", resourceCulture);
            }
        }
        
        public static string SOK_MSG_GEKOPPELT_QUELLE {
            get {
                return ResourceManager.GetString("SOK_MSG_GEKOPPELT_QUELLE", resourceCulture);
            }
        }
        
        public static string SOK_MSG_GERAET_ABGELEHNT {
            get {
                return ResourceManager.GetString("SOK_MSG_GERAET_ABGELEHNT", resourceCulture);
            }
        }
        
        public static string SOK_MSG_GRENZEN_ORDNUNG {
            get {
                return ResourceManager.GetString("SOK_MSG_GRENZEN_ORDNUNG", resourceCulture);
            }
        }
        
        public static string SOK_MSG_KENNLINIE_UNVOLLSTAENDIG {
            get {
                return ResourceManager.GetString("SOK_MSG_KENNLINIE_UNVOLLSTAENDIG", resourceCulture);
            }
        }
        
        public static string SOK_MSG_KOPF_EER {
            get {
                return ResourceManager.GetString("SOK_MSG_KOPF_EER", resourceCulture);
            }
        }
        
        public static string SOK_MSG_KOPF_GERAETEART {
            get {
                return ResourceManager.GetString("SOK_MSG_KOPF_GERAETEART", resourceCulture);
            }
        }
        
        public static string SOK_MSG_KOPPLUNG_UNZULAESSIG {
            get {
                return ResourceManager.GetString("SOK_MSG_KOPPLUNG_UNZULAESSIG", resourceCulture);
            }
        }
        
        public static string SOK_MSG_LEISTUNG_UNGUELTIG {
            get {
                return ResourceManager.GetString("SOK_MSG_LEISTUNG_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string SOK_MSG_MEDIUM_NICHT_FREIGEGEBEN {
            get {
                return ResourceManager.GetString("SOK_MSG_MEDIUM_NICHT_FREIGEGEBEN", resourceCulture);
            }
        }
        
        public static string SOK_MSG_NENNLEISTUNG_FEHLT {
            get {
                return ResourceManager.GetString("SOK_MSG_NENNLEISTUNG_FEHLT", resourceCulture);
            }
        }
        
        public static string SOK_MSG_NENNPUNKT_AUSSERHALB {
            get {
                return ResourceManager.GetString("SOK_MSG_NENNPUNKT_AUSSERHALB", resourceCulture);
            }
        }
        
        public static string SOK_MSG_NENNPUNKT_FEHLT {
            get {
                return ResourceManager.GetString("SOK_MSG_NENNPUNKT_FEHLT", resourceCulture);
            }
        }
        
        public static string SOK_MSG_NENNPUNKT_ZETA {
            get {
                return ResourceManager.GetString("SOK_MSG_NENNPUNKT_ZETA", resourceCulture);
            }
        }
        
        public static string SOK_MSG_NH3_HERKUNFT {
            get {
                return ResourceManager.GetString("SOK_MSG_NH3_HERKUNFT", resourceCulture);
            }
        }
        
        public static string SOK_MSG_NH3_PUNKTE {
            get {
                return ResourceManager.GetString("SOK_MSG_NH3_PUNKTE", resourceCulture);
            }
        }
        
        public static string SOK_MSG_NH3_SOLE_UNTERGRENZE {
            get {
                return ResourceManager.GetString("SOK_MSG_NH3_SOLE_UNTERGRENZE", resourceCulture);
            }
        }
        
        public static string SOK_MSG_PUFFER_KAELTE {
            get {
                return ResourceManager.GetString("SOK_MSG_PUFFER_KAELTE", resourceCulture);
            }
        }
        
        public static string SOK_MSG_PUFFER_KAPAZITAET {
            get {
                return ResourceManager.GetString("SOK_MSG_PUFFER_KAPAZITAET", resourceCulture);
            }
        }
        
        public static string SOK_MSG_PUFFER_KESSEL {
            get {
                return ResourceManager.GetString("SOK_MSG_PUFFER_KESSEL", resourceCulture);
            }
        }
        
        public static string SOK_MSG_PUFFER_MEHRDEUTIG {
            get {
                return ResourceManager.GetString("SOK_MSG_PUFFER_MEHRDEUTIG", resourceCulture);
            }
        }
        
        public static string SOK_MSG_PUFFER_OHNE_NUTZUNG {
            get {
                return ResourceManager.GetString("SOK_MSG_PUFFER_OHNE_NUTZUNG", resourceCulture);
            }
        }
        
        public static string SOK_MSG_PUFFER_OHNE_QUELLE {
            get {
                return ResourceManager.GetString("SOK_MSG_PUFFER_OHNE_QUELLE", resourceCulture);
            }
        }
        
        public static string SOK_MSG_PUFFER_ZUGLEICH_SENKE {
            get {
                return ResourceManager.GetString("SOK_MSG_PUFFER_ZUGLEICH_SENKE", resourceCulture);
            }
        }
        
        public static string SOK_MSG_QUELLE_FREMD {
            get {
                return ResourceManager.GetString("SOK_MSG_QUELLE_FREMD", resourceCulture);
            }
        }
        
        public static string SOK_MSG_QUELLE_UNTAUGLICH {
            get {
                return ResourceManager.GetString("SOK_MSG_QUELLE_UNTAUGLICH", resourceCulture);
            }
        }
        
        public static string SOK_MSG_QUELLE_WAERMEPUMPE {
            get {
                return ResourceManager.GetString("SOK_MSG_QUELLE_WAERMEPUMPE", resourceCulture);
            }
        }
        
        public static string SOK_MSG_RUECKKUEHLART {
            get {
                return ResourceManager.GetString("SOK_MSG_RUECKKUEHLART", resourceCulture);
            }
        }
        
        public static string SOK_MSG_SCHEMA_FEHLT {
            get {
                return ResourceManager.GetString("SOK_MSG_SCHEMA_FEHLT", resourceCulture);
            }
        }
        
        public static string SOK_MSG_SENKE_SCHREIBEN {
            get {
                return ResourceManager.GetString("SOK_MSG_SENKE_SCHREIBEN", resourceCulture);
            }
        }
        
        public static string SOK_MSG_STUETZSTELLE_DOPPELT {
            get {
                return ResourceManager.GetString("SOK_MSG_STUETZSTELLE_DOPPELT", resourceCulture);
            }
        }
        
        public static string SOK_MSG_STUETZSTELLE_UNVOLLSTAENDIG {
            get {
                return ResourceManager.GetString("SOK_MSG_STUETZSTELLE_UNVOLLSTAENDIG", resourceCulture);
            }
        }
        
        public static string SOK_MSG_TYPKENNFELDER_SCHEMA {
            get {
                return ResourceManager.GetString("SOK_MSG_TYPKENNFELDER_SCHEMA", resourceCulture);
            }
        }
        
        public static string SOK_MSG_VORLAUF_AUSSERHALB {
            get {
                return ResourceManager.GetString("SOK_MSG_VORLAUF_AUSSERHALB", resourceCulture);
            }
        }
        
        public static string SOK_MSG_WEG_FEHLT {
            get {
                return ResourceManager.GetString("SOK_MSG_WEG_FEHLT", resourceCulture);
            }
        }
        
        public static string SOK_MSG_WEG_OHNE_SORPTION {
            get {
                return ResourceManager.GetString("SOK_MSG_WEG_OHNE_SORPTION", resourceCulture);
            }
        }
    }
}
