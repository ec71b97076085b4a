namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {
        
        public static string GEXP_ZR_ORT_TIPP {
            get {
                return ResourceManager.GetString("GEXP_ZR_ORT_TIPP", resourceCulture);
            }
        }
        
        public static string GEXP_ZR_REIHENZAHL {
            get {
                return ResourceManager.GetString("GEXP_ZR_REIHENZAHL", resourceCulture);
            }
        }
        
        public static string GEXP_ZR_SORTIERT {
            get {
                return ResourceManager.GetString("GEXP_ZR_SORTIERT", resourceCulture);
            }
        }
        
        public static string GEXP_ZR_SORTIERT_CSV {
            get {
                return ResourceManager.GetString("GEXP_ZR_SORTIERT_CSV", resourceCulture);
            }
        }
        
        public static string GEXP_ZR_SORTIERT_TIPP {
            get {
                return ResourceManager.GetString("GEXP_ZR_SORTIERT_TIPP", resourceCulture);
            }
        }
        
        public static string GEXP_ZR_SPANNE {
            get {
                return ResourceManager.GetString("GEXP_ZR_SPANNE", resourceCulture);
            }
        }
        
        public static string GEXP_ZR_SPITZE {
            get {
                return ResourceManager.GetString("GEXP_ZR_SPITZE", resourceCulture);
            }
        }
        
        public static string GEXP_ZR_STUNDENWERTE {
            get {
                return ResourceManager.GetString("GEXP_ZR_STUNDENWERTE", resourceCulture);
            }
        }
        
        public static string GEXP_ZR_SUMME {
            get {
                return ResourceManager.GetString("GEXP_ZR_SUMME", resourceCulture);
            }
        }
        
        public static string GEXP_ZR_TAG {
            get {
                return ResourceManager.GetString("GEXP_ZR_TAG", resourceCulture);
            }
        }
        
        public static string GEXP_ZR_TAGESMITTEL {
            get {
                return ResourceManager.GetString("GEXP_ZR_TAGESMITTEL", resourceCulture);
            }
        }
        
        public static string GEXP_ZR_TEMP_RECHTS {
            get {
                return ResourceManager.GetString("GEXP_ZR_TEMP_RECHTS", resourceCulture);
            }
        }
        
        public static string GEXP_ZR_TEMP_RECHTS_TIPP {
            get {
                return ResourceManager.GetString("GEXP_ZR_TEMP_RECHTS_TIPP", resourceCulture);
            }
        }
        
        public static string GEXP_ZR_TIPP_KAELTESTER {
            get {
                return ResourceManager.GetString("GEXP_ZR_TIPP_KAELTESTER", resourceCulture);
            }
        }
        
        public static string GEXP_ZR_TIPP_NORMALER {
            get {
                return ResourceManager.GetString("GEXP_ZR_TIPP_NORMALER", resourceCulture);
            }
        }
        
        public static string GEXP_ZR_TIPP_WAERMSTER {
            get {
                return ResourceManager.GetString("GEXP_ZR_TIPP_WAERMSTER", resourceCulture);
            }
        }
        
        public static string GEXP_ZR_TYPTAG {
            get {
                return ResourceManager.GetString("GEXP_ZR_TYPTAG", resourceCulture);
            }
        }
        
        public static string GEXP_ZR_VERGROESSERN {
            get {
                return ResourceManager.GetString("GEXP_ZR_VERGROESSERN", resourceCulture);
            }
        }
        
        public static string GEXP_ZR_VERGROESSERN_TIPP {
            get {
                return ResourceManager.GetString("GEXP_ZR_VERGROESSERN_TIPP", resourceCulture);
            }
        }
        
        public static string GEXP_ZR_VERKLEINERN {
            get {
                return ResourceManager.GetString("GEXP_ZR_VERKLEINERN", resourceCulture);
            }
        }
        
        public static string GEXP_ZR_VERKLEINERN_TIPP {
            get {
                return ResourceManager.GetString("GEXP_ZR_VERKLEINERN_TIPP", resourceCulture);
            }
        }
        
        public static string GEXP_ZR_VOLLBENUTZUNG {
            get {
                return ResourceManager.GetString("GEXP_ZR_VOLLBENUTZUNG", resourceCulture);
            }
        }
        
        public static string GEXP_ZR_WAERMSTER {
            get {
                return ResourceManager.GetString("GEXP_ZR_WAERMSTER", resourceCulture);
            }
        }
        
        public static string GEXP_ZR_ZEITLICH {
            get {
                return ResourceManager.GetString("GEXP_ZR_ZEITLICH", resourceCulture);
            }
        }
        
        public static string GEXP_ZR_ZOOM {
            get {
                return ResourceManager.GetString("GEXP_ZR_ZOOM", resourceCulture);
            }
        }
        
        public static string GEXP_ZR_ZOOM_TIPP {
            get {
                return ResourceManager.GetString("GEXP_ZR_ZOOM_TIPP", resourceCulture);
            }
        }
        
        public static string GEXP_ZR_ZUSTAND {
            get {
                return ResourceManager.GetString("GEXP_ZR_ZUSTAND", resourceCulture);
            }
        }
        
        public static string GEXP_ZR_Z_AUSFALL {
            get {
                return ResourceManager.GetString("GEXP_ZR_Z_AUSFALL", resourceCulture);
            }
        }
        
        public static string GEXP_ZR_Z_HEIZ {
            get {
                return ResourceManager.GetString("GEXP_ZR_Z_HEIZ", resourceCulture);
            }
        }
        
        public static string GEXP_ZR_Z_SOMMER {
            get {
                return ResourceManager.GetString("GEXP_ZR_Z_SOMMER", resourceCulture);
            }
        }
        
        public static string GEXP_ZUSAGE_HINWEIS {
            get {
                return ResourceManager.GetString("GEXP_ZUSAGE_HINWEIS", resourceCulture);
            }
        }
        
        public static string GIMPZ_BAND_HINWEIS {
            get {
                return ResourceManager.GetString("GIMPZ_BAND_HINWEIS", resourceCulture);
            }
        }
        
        public static string GIMPZ_BAND_NAECHSTE_LUECKE {
            get {
                return ResourceManager.GetString("GIMPZ_BAND_NAECHSTE_LUECKE", resourceCulture);
            }
        }
        
        public static string GIMPZ_BAND_SCHRITTE {
            get {
                return ResourceManager.GetString("GIMPZ_BAND_SCHRITTE", resourceCulture);
            }
        }
        
        public static string GIMPZ_BAND_VORBELEGT {
            get {
                return ResourceManager.GetString("GIMPZ_BAND_VORBELEGT", resourceCulture);
            }
        }
        
        public static string GIMPZ_BEREICH_DATEI {
            get {
                return ResourceManager.GetString("GIMPZ_BEREICH_DATEI", resourceCulture);
            }
        }
        
        public static string GIMPZ_BLATT_NEU_LESEN {
            get {
                return ResourceManager.GetString("GIMPZ_BLATT_NEU_LESEN", resourceCulture);
            }
        }
        
        public static string GIMPZ_BTN_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("GIMPZ_BTN_UEBERNEHMEN", resourceCulture);
            }
        }
        
        public static string GIMPZ_BTN_VERWERFEN {
            get {
                return ResourceManager.GetString("GIMPZ_BTN_VERWERFEN", resourceCulture);
            }
        }
        
        public static string GIMPZ_HINWEIS_ARBEITSSTAND_VOR {
            get {
                return ResourceManager.GetString("GIMPZ_HINWEIS_ARBEITSSTAND_VOR", resourceCulture);
            }
        }
        
        public static string GIMPZ_HINWEIS_FREI {
            get {
                return ResourceManager.GetString("GIMPZ_HINWEIS_FREI", resourceCulture);
            }
        }
        
        public static string GIMPZ_HINWEIS_SCHRITT3 {
            get {
                return ResourceManager.GetString("GIMPZ_HINWEIS_SCHRITT3", resourceCulture);
            }
        }
        
        public static string GIMPZ_KOPFZEILE {
            get {
                return ResourceManager.GetString("GIMPZ_KOPFZEILE", resourceCulture);
            }
        }
        
        public static string GIMPZ_KOPFZEILE_LEER {
            get {
                return ResourceManager.GetString("GIMPZ_KOPFZEILE_LEER", resourceCulture);
            }
        }
        
        public static string GIMPZ_KOPF_PRUEFSUMME {
            get {
                return ResourceManager.GetString("GIMPZ_KOPF_PRUEFSUMME", resourceCulture);
            }
        }
        
        public static string GIMPZ_MSG_STRUKTUR {
            get {
                return ResourceManager.GetString("GIMPZ_MSG_STRUKTUR", resourceCulture);
            }
        }
        
        public static string GIMPZ_PROFIL_OHNE_RAEUME {
            get {
                return ResourceManager.GetString("GIMPZ_PROFIL_OHNE_RAEUME", resourceCulture);
            }
        }
        
        public static string GIMPZ_PROFIL_UNBEKANNT {
            get {
                return ResourceManager.GetString("GIMPZ_PROFIL_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string GIMPZ_SCHRITT_DATEI {
            get {
                return ResourceManager.GetString("GIMPZ_SCHRITT_DATEI", resourceCulture);
            }
        }
        
        public static string GIMPZ_SCHRITT_DATEI_DETAIL {
            get {
                return ResourceManager.GetString("GIMPZ_SCHRITT_DATEI_DETAIL", resourceCulture);
            }
        }
        
        public static string GIMPZ_SCHRITT_DATEI_FERTIG {
            get {
                return ResourceManager.GetString("GIMPZ_SCHRITT_DATEI_FERTIG", resourceCulture);
            }
        }
        
        public static string GIMPZ_SCHRITT_DATEI_GELESEN {
            get {
                return ResourceManager.GetString("GIMPZ_SCHRITT_DATEI_GELESEN", resourceCulture);
            }
        }
        
        public static string GIMPZ_SCHRITT_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("GIMPZ_SCHRITT_UEBERNEHMEN", resourceCulture);
            }
        }
        
        public static string GIMPZ_SCHRITT_ZUORDNUNG {
            get {
                return ResourceManager.GetString("GIMPZ_SCHRITT_ZUORDNUNG", resourceCulture);
            }
        }
        
        public static string GIMPZ_SCHRITT_ZUORDNUNG_LUECKEN {
            get {
                return ResourceManager.GetString("GIMPZ_SCHRITT_ZUORDNUNG_LUECKEN", resourceCulture);
            }
        }
        
        public static string GIMPZ_SPERRE_LUECKEN {
            get {
                return ResourceManager.GetString("GIMPZ_SPERRE_LUECKEN", resourceCulture);
            }
        }
        
        public static string GIMPZ_SPERRE_STRUKTUR {
            get {
                return ResourceManager.GetString("GIMPZ_SPERRE_STRUKTUR", resourceCulture);
            }
        }
        
        public static string GIMPZ_TITEL {
            get {
                return ResourceManager.GetString("GIMPZ_TITEL", resourceCulture);
            }
        }
        
        public static string GIMP_AB_ABWEICHEND {
            get {
                return ResourceManager.GetString("GIMP_AB_ABWEICHEND", resourceCulture);
            }
        }
        
        public static string GIMP_AB_DATEISCHICHTEN {
            get {
                return ResourceManager.GetString("GIMP_AB_DATEISCHICHTEN", resourceCulture);
            }
        }
        
        public static string GIMP_AB_HERKUNFT_HAND {
            get {
                return ResourceManager.GetString("GIMP_AB_HERKUNFT_HAND", resourceCulture);
            }
        }
        
        public static string GIMP_AB_HINWEIS {
            get {
                return ResourceManager.GetString("GIMP_AB_HINWEIS", resourceCulture);
            }
        }
        
        public static string GIMP_AB_LEER {
            get {
                return ResourceManager.GetString("GIMP_AB_LEER", resourceCulture);
            }
        }
        
        public static string GIMP_AB_NUR_BC {
            get {
                return ResourceManager.GetString("GIMP_AB_NUR_BC", resourceCulture);
            }
        }
        
        public static string GIMP_AB_OHNE_AUFBAU {
            get {
                return ResourceManager.GetString("GIMP_AB_OHNE_AUFBAU", resourceCulture);
            }
        }
        
        public static string GIMP_AB_SCHICHTEN {
            get {
                return ResourceManager.GetString("GIMP_AB_SCHICHTEN", resourceCulture);
            }
        }
        
        public static string GIMP_AB_SP_ART {
            get {
                return ResourceManager.GetString("GIMP_AB_SP_ART", resourceCulture);
            }
        }
        
        public static string GIMP_AB_SP_AUFBAU {
            get {
                return ResourceManager.GetString("GIMP_AB_SP_AUFBAU", resourceCulture);
            }
        }
        
        public static string GIMP_AB_SP_BAUTEILE {
            get {
                return ResourceManager.GetString("GIMP_AB_SP_BAUTEILE", resourceCulture);
            }
        }
        
        public static string GIMP_AB_SP_C1 {
            get {
                return ResourceManager.GetString("GIMP_AB_SP_C1", resourceCulture);
            }
        }
        
        public static string GIMP_AB_SP_FEHLT {
            get {
                return ResourceManager.GetString("GIMP_AB_SP_FEHLT", resourceCulture);
            }
        }
        
        public static string GIMP_AB_SP_FLAECHE {
            get {
                return ResourceManager.GetString("GIMP_AB_SP_FLAECHE", resourceCulture);
            }
        }
        
        public static string GIMP_AB_SP_HANDLUNG {
            get {
                return ResourceManager.GetString("GIMP_AB_SP_HANDLUNG", resourceCulture);
            }
        }
        
        public static string GIMP_AB_SP_STUFE {
            get {
                return ResourceManager.GetString("GIMP_AB_SP_STUFE", resourceCulture);
            }
        }
        
        public static string GIMP_AB_SP_UDATEI {
            get {
                return ResourceManager.GetString("GIMP_AB_SP_UDATEI", resourceCulture);
            }
        }
        
        public static string GIMP_AB_SP_USCHICHTEN {
            get {
                return ResourceManager.GetString("GIMP_AB_SP_USCHICHTEN", resourceCulture);
            }
        }
        
        public static string GIMP_AB_TYP {
            get {
                return ResourceManager.GetString("GIMP_AB_TYP", resourceCulture);
            }
        }
        
        public static string GIMP_AB_TYPWAHL {
            get {
                return ResourceManager.GetString("GIMP_AB_TYPWAHL", resourceCulture);
            }
        }
        
        public static string GIMP_AB_VERWALTUNG_HINWEIS {
            get {
                return ResourceManager.GetString("GIMP_AB_VERWALTUNG_HINWEIS", resourceCulture);
            }
        }
        
        public static string GIMP_ANS_ABTRENNEN {
            get {
                return ResourceManager.GetString("GIMP_ANS_ABTRENNEN", resourceCulture);
            }
        }
        
        public static string GIMP_ANS_ANSICHT {
            get {
                return ResourceManager.GetString("GIMP_ANS_ANSICHT", resourceCulture);
            }
        }
        
        public static string GIMP_ANS_BILD {
            get {
                return ResourceManager.GetString("GIMP_ANS_BILD", resourceCulture);
            }
        }
        
        public static string GIMP_ANS_GESCHOSSE {
            get {
                return ResourceManager.GetString("GIMP_ANS_GESCHOSSE", resourceCulture);
            }
        }
        
        public static string GIMP_ANS_GESCHOSS_SCHEMATISCH {
            get {
                return ResourceManager.GetString("GIMP_ANS_GESCHOSS_SCHEMATISCH", resourceCulture);
            }
        }
        
        public static string GIMP_ANS_GRUNDRISS {
            get {
                return ResourceManager.GetString("GIMP_ANS_GRUNDRISS", resourceCulture);
            }
        }
        
        public static string GIMP_ANS_KEINE_UMRISSE {
            get {
                return ResourceManager.GetString("GIMP_ANS_KEINE_UMRISSE", resourceCulture);
            }
        }
        
        public static string GIMP_ANS_KOERPER {
            get {
                return ResourceManager.GetString("GIMP_ANS_KOERPER", resourceCulture);
            }
        }
        
        public static string GIMP_ANS_KOERPER_BEDIENUNG {
            get {
                return ResourceManager.GetString("GIMP_ANS_KOERPER_BEDIENUNG", resourceCulture);
            }
        }
        
        public static string GIMP_ANS_KOERPER_BILD {
            get {
                return ResourceManager.GetString("GIMP_ANS_KOERPER_BILD", resourceCulture);
            }
        }
        
        public static string GIMP_ANS_KOERPER_HOEHE_VORGABE {
            get {
                return ResourceManager.GetString("GIMP_ANS_KOERPER_HOEHE_VORGABE", resourceCulture);
            }
        }
        
        public static string GIMP_ANS_KOERPER_OHNE_WEBGL {
            get {
                return ResourceManager.GetString("GIMP_ANS_KOERPER_OHNE_WEBGL", resourceCulture);
            }
        }
        
        public static string GIMP_ANS_KOERPER_SCHEMATISCH {
            get {
                return ResourceManager.GetString("GIMP_ANS_KOERPER_SCHEMATISCH", resourceCulture);
            }
        }
        
        public static string GIMP_ANS_LEER {
            get {
                return ResourceManager.GetString("GIMP_ANS_LEER", resourceCulture);
            }
        }
        
        public static string GIMP_ANS_LEGENDE {
            get {
                return ResourceManager.GetString("GIMP_ANS_LEGENDE", resourceCulture);
            }
        }
        
        public static string GIMP_ANS_NICHT_ZUGEORDNET {
            get {
                return ResourceManager.GetString("GIMP_ANS_NICHT_ZUGEORDNET", resourceCulture);
            }
        }
        
        public static string GIMP_ANS_NICHT_ZUGEORDNET_TITEL {
            get {
                return ResourceManager.GetString("GIMP_ANS_NICHT_ZUGEORDNET_TITEL", resourceCulture);
            }
        }
        
        public static string GIMP_ANS_NUR_ANZEIGE {
            get {
                return ResourceManager.GetString("GIMP_ANS_NUR_ANZEIGE", resourceCulture);
            }
        }
        
        public static string GIMP_ANS_OHNE_GESCHOSS {
            get {
                return ResourceManager.GetString("GIMP_ANS_OHNE_GESCHOSS", resourceCulture);
            }
        }
        
        public static string GIMP_ANS_OHNE_ZONE {
            get {
                return ResourceManager.GetString("GIMP_ANS_OHNE_ZONE", resourceCulture);
            }
        }
        
        public static string GIMP_ANS_RAUM {
            get {
                return ResourceManager.GetString("GIMP_ANS_RAUM", resourceCulture);
            }
        }
        
        public static string GIMP_ANS_RAUMGRENZEN {
            get {
                return ResourceManager.GetString("GIMP_ANS_RAUMGRENZEN", resourceCulture);
            }
        }
        
        public static string GIMP_ANS_RAUM_OHNE_ZONE {
            get {
                return ResourceManager.GetString("GIMP_ANS_RAUM_OHNE_ZONE", resourceCulture);
            }
        }
        
        public static string GIMP_ANS_SCHEMATISCH {
            get {
                return ResourceManager.GetString("GIMP_ANS_SCHEMATISCH", resourceCulture);
            }
        }
        
        public static string GIMP_ANS_SCHEMATISCH_HINWEIS {
            get {
                return ResourceManager.GetString("GIMP_ANS_SCHEMATISCH_HINWEIS", resourceCulture);
            }
        }
        
        public static string GIMP_ANS_UNBEHEIZT {
            get {
                return ResourceManager.GetString("GIMP_ANS_UNBEHEIZT", resourceCulture);
            }
        }
        
        public static string GIMP_ANS_VON_HAND {
            get {
                return ResourceManager.GetString("GIMP_ANS_VON_HAND", resourceCulture);
            }
        }
        
        public static string GIMP_ANS_ZIEL_AUFHEBEN {
            get {
                return ResourceManager.GetString("GIMP_ANS_ZIEL_AUFHEBEN", resourceCulture);
            }
        }
        
        public static string GIMP_ANS_ZIEL_FEHLT {
            get {
                return ResourceManager.GetString("GIMP_ANS_ZIEL_FEHLT", resourceCulture);
            }
        }
        
        public static string GIMP_ANS_ZIEL_KLICK {
            get {
                return ResourceManager.GetString("GIMP_ANS_ZIEL_KLICK", resourceCulture);
            }
        }
        
        public static string GIMP_ANS_ZIEL_LEGENDE {
            get {
                return ResourceManager.GetString("GIMP_ANS_ZIEL_LEGENDE", resourceCulture);
            }
        }
        
        public static string GIMP_ANS_ZIEL_NUR_ZONEN {
            get {
                return ResourceManager.GetString("GIMP_ANS_ZIEL_NUR_ZONEN", resourceCulture);
            }
        }
        
        public static string GIMP_ANS_ZIEL_NUTZUNG {
            get {
                return ResourceManager.GetString("GIMP_ANS_ZIEL_NUTZUNG", resourceCulture);
            }
        }
        
        public static string GIMP_ANS_ZIEL_OHNE_NUTZUNG {
            get {
                return ResourceManager.GetString("GIMP_ANS_ZIEL_OHNE_NUTZUNG", resourceCulture);
            }
        }
        
        public static string GIMP_ANS_ZUORDNEN {
            get {
                return ResourceManager.GetString("GIMP_ANS_ZUORDNEN", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_BAUART_CWIRK {
            get {
                return ResourceManager.GetString("GIMP_BELEG_BAUART_CWIRK", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_BAUART_SCHICHTEN {
            get {
                return ResourceManager.GetString("GIMP_BELEG_BAUART_SCHICHTEN", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_BAUART_VORGABE {
            get {
                return ResourceManager.GetString("GIMP_BELEG_BAUART_VORGABE", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_BAUJAHR {
            get {
                return ResourceManager.GetString("GIMP_BELEG_BAUJAHR", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_BAUSTOFF_LAMBDA_NAME {
            get {
                return ResourceManager.GetString("GIMP_BELEG_BAUSTOFF_LAMBDA_NAME", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_BAUSTOFF_LAMBDA_WLG {
            get {
                return ResourceManager.GetString("GIMP_BELEG_BAUSTOFF_LAMBDA_WLG", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_BAUSTOFF_MEHRDEUTIG {
            get {
                return ResourceManager.GetString("GIMP_BELEG_BAUSTOFF_MEHRDEUTIG", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_BAUSTOFF_N3 {
            get {
                return ResourceManager.GetString("GIMP_BELEG_BAUSTOFF_N3", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_BAUSTOFF_N3_HERSTELLER {
            get {
                return ResourceManager.GetString("GIMP_BELEG_BAUSTOFF_N3_HERSTELLER", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_BAUSTOFF_N4 {
            get {
                return ResourceManager.GetString("GIMP_BELEG_BAUSTOFF_N4", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_BAUSTOFF_N4_AEHNLICH {
            get {
                return ResourceManager.GetString("GIMP_BELEG_BAUSTOFF_N4_AEHNLICH", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_BAUSTOFF_N4_WORTANFANG {
            get {
                return ResourceManager.GetString("GIMP_BELEG_BAUSTOFF_N4_WORTANFANG", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_BAUSTOFF_N5 {
            get {
                return ResourceManager.GetString("GIMP_BELEG_BAUSTOFF_N5", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_BAUSTOFF_N6_LUFTSCHICHT {
            get {
                return ResourceManager.GetString("GIMP_BELEG_BAUSTOFF_N6_LUFTSCHICHT", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_BAUSTOFF_N6_VERWORFEN {
            get {
                return ResourceManager.GetString("GIMP_BELEG_BAUSTOFF_N6_VERWORFEN", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_BAUSTOFF_N7 {
            get {
                return ResourceManager.GetString("GIMP_BELEG_BAUSTOFF_N7", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_BAUSTOFF_OHNE {
            get {
                return ResourceManager.GetString("GIMP_BELEG_BAUSTOFF_OHNE", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_BAUWEISE_AUS_BAUART {
            get {
                return ResourceManager.GetString("GIMP_BELEG_BAUWEISE_AUS_BAUART", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_BAUWEISE_CWIRK {
            get {
                return ResourceManager.GetString("GIMP_BELEG_BAUWEISE_CWIRK", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_BAUWEISE_SCHICHTEN {
            get {
                return ResourceManager.GetString("GIMP_BELEG_BAUWEISE_SCHICHTEN", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_DACH_VORGABE_GESCHOSS {
            get {
                return ResourceManager.GetString("GIMP_BELEG_DACH_VORGABE_GESCHOSS", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_DACH_VORGABE_RAEUME {
            get {
                return ResourceManager.GetString("GIMP_BELEG_DACH_VORGABE_RAEUME", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_EPOS_RESTDATEN {
            get {
                return ResourceManager.GetString("GIMP_BELEG_EPOS_RESTDATEN", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_FENSTER_SEKTOR {
            get {
                return ResourceManager.GetString("GIMP_BELEG_FENSTER_SEKTOR", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_FENSTER_SUMME {
            get {
                return ResourceManager.GetString("GIMP_BELEG_FENSTER_SUMME", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_FLAECHE {
            get {
                return ResourceManager.GetString("GIMP_BELEG_FLAECHE", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_FLAECHE_NETTO {
            get {
                return ResourceManager.GetString("GIMP_BELEG_FLAECHE_NETTO", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_FLAECHE_NUTZER_VORGABE {
            get {
                return ResourceManager.GetString("GIMP_BELEG_FLAECHE_NUTZER_VORGABE", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_GEWINNE_JE_FLAECHE {
            get {
                return ResourceManager.GetString("GIMP_BELEG_GEWINNE_JE_FLAECHE", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_GEWINNE_JE_FLAECHE_VORSCHLAG {
            get {
                return ResourceManager.GetString("GIMP_BELEG_GEWINNE_JE_FLAECHE_VORSCHLAG", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_GEWINNE_VORGABE {
            get {
                return ResourceManager.GetString("GIMP_BELEG_GEWINNE_VORGABE", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_GEWINNE_VORSCHLAG {
            get {
                return ResourceManager.GetString("GIMP_BELEG_GEWINNE_VORSCHLAG", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_GRUND_VORGABE {
            get {
                return ResourceManager.GetString("GIMP_BELEG_GRUND_VORGABE", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_G_GBXML {
            get {
                return ResourceManager.GetString("GIMP_BELEG_G_GBXML", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_INNENFLAECHENFAKTOR {
            get {
                return ResourceManager.GetString("GIMP_BELEG_INNENFLAECHENFAKTOR", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_INNENFLAECHENFAKTOR_AUSSERHALB {
            get {
                return ResourceManager.GetString("GIMP_BELEG_INNENFLAECHENFAKTOR_AUSSERHALB", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_INNENFLAECHENFAKTOR_LEER {
            get {
                return ResourceManager.GetString("GIMP_BELEG_INNENFLAECHENFAKTOR_LEER", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_INNENFLAECHENFAKTOR_OHNE_NUTZFLAECHE {
            get {
                return ResourceManager.GetString("GIMP_BELEG_INNENFLAECHENFAKTOR_OHNE_NUTZFLAECHE", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_INNENFLAECHENFAKTOR_VORGABE {
            get {
                return ResourceManager.GetString("GIMP_BELEG_INNENFLAECHENFAKTOR_VORGABE", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_KLASSE_ANWENDER {
            get {
                return ResourceManager.GetString("GIMP_BELEG_KLASSE_ANWENDER", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_KLASSE_BAUJAHR {
            get {
                return ResourceManager.GetString("GIMP_BELEG_KLASSE_BAUJAHR", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_KOERPER {
            get {
                return ResourceManager.GetString("GIMP_BELEG_KOERPER", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_LAENGE_LEER {
            get {
                return ResourceManager.GetString("GIMP_BELEG_LAENGE_LEER", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_LUFTWECHSEL {
            get {
                return ResourceManager.GetString("GIMP_BELEG_LUFTWECHSEL", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_LUFTWECHSELRATE_VORGABE {
            get {
                return ResourceManager.GetString("GIMP_BELEG_LUFTWECHSELRATE_VORGABE", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_LUFTWECHSELRATE_VORGABE_WIRKT {
            get {
                return ResourceManager.GetString("GIMP_BELEG_LUFTWECHSELRATE_VORGABE_WIRKT", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_LUFTWECHSEL_FLAECHE {
            get {
                return ResourceManager.GetString("GIMP_BELEG_LUFTWECHSEL_FLAECHE", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_LUFTWECHSEL_MITTEL {
            get {
                return ResourceManager.GetString("GIMP_BELEG_LUFTWECHSEL_MITTEL", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_LUFTWECHSEL_VORGABE {
            get {
                return ResourceManager.GetString("GIMP_BELEG_LUFTWECHSEL_VORGABE", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_NACHTZEIT_VORGABE {
            get {
                return ResourceManager.GetString("GIMP_BELEG_NACHTZEIT_VORGABE", resourceCulture);
            }
        }
        
        public static string GIMP_BELEG_NUTZERLUEFTUNG_LEER {
            get {
                return ResourceManager.GetString("GIMP_BELEG_NUTZERLUEFTUNG_LEER", resourceCulture);
            }
        }
    }
}
