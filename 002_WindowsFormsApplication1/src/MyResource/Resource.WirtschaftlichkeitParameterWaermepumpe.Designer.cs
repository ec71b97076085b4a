namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {
        
        public static string WIZ_FEHLER_KAELTE_SCHEMA {
            get {
                return ResourceManager.GetString("WIZ_FEHLER_KAELTE_SCHEMA", resourceCulture);
            }
        }
        
        public static string WIZ_FEHLER_KAELTE_TEMPERATUR {
            get {
                return ResourceManager.GetString("WIZ_FEHLER_KAELTE_TEMPERATUR", resourceCulture);
            }
        }
        
        public static string WIZ_FEHLER_KAELTE_TYPTAGE {
            get {
                return ResourceManager.GetString("WIZ_FEHLER_KAELTE_TYPTAGE", resourceCulture);
            }
        }
        
        public static string WIZ_FEHLER_KAELTE_UEBERNAHME {
            get {
                return ResourceManager.GetString("WIZ_FEHLER_KAELTE_UEBERNAHME", resourceCulture);
            }
        }
        
        public static string WIZ_FEHLER_PROFIL_KOPIE {
            get {
                return ResourceManager.GetString("WIZ_FEHLER_PROFIL_KOPIE", resourceCulture);
            }
        }
        
        public static string WIZ_FEHLER_PROFIL_SCHREIBEN {
            get {
                return ResourceManager.GetString("WIZ_FEHLER_PROFIL_SCHREIBEN", resourceCulture);
            }
        }
        
        public static string WIZ_FEHLER_PROZESSWAERME_TEMPERATUR {
            get {
                return ResourceManager.GetString("WIZ_FEHLER_PROZESSWAERME_TEMPERATUR", resourceCulture);
            }
        }
        
        public static string WIZ_FEHLER_PROZESSWAERME_UEBERNAHME {
            get {
                return ResourceManager.GetString("WIZ_FEHLER_PROZESSWAERME_UEBERNAHME", resourceCulture);
            }
        }
        
        public static string WIZ_FEHLER_STROMVERBRAUCHER_UEBERNAHME {
            get {
                return ResourceManager.GetString("WIZ_FEHLER_STROMVERBRAUCHER_UEBERNAHME", resourceCulture);
            }
        }
        
        public static string WIZ_GESPEICHERT {
            get {
                return ResourceManager.GetString("WIZ_GESPEICHERT", resourceCulture);
            }
        }
        
        public static string WIZ_JAHR_TITEL {
            get {
                return ResourceManager.GetString("WIZ_JAHR_TITEL", resourceCulture);
            }
        }
        
        public static string WIZ_KLIMA_FEHLT {
            get {
                return ResourceManager.GetString("WIZ_KLIMA_FEHLT", resourceCulture);
            }
        }
        
        public static string WIZ_KLIMA_FEHLT_TITEL {
            get {
                return ResourceManager.GetString("WIZ_KLIMA_FEHLT_TITEL", resourceCulture);
            }
        }
        
        public static string WIZ_LBL_PROJEKT {
            get {
                return ResourceManager.GetString("WIZ_LBL_PROJEKT", resourceCulture);
            }
        }
        
        public static string WIZ_NAME_FEHLT {
            get {
                return ResourceManager.GetString("WIZ_NAME_FEHLT", resourceCulture);
            }
        }
        
        public static string WIZ_NAME_FEHLT_TITEL {
            get {
                return ResourceManager.GetString("WIZ_NAME_FEHLT_TITEL", resourceCulture);
            }
        }
        
        public static string WIZ_PROJEKT_GEWECHSELT {
            get {
                return ResourceManager.GetString("WIZ_PROJEKT_GEWECHSELT", resourceCulture);
            }
        }
        
        public static string WIZ_PROJEKT_GEWECHSELT_TITEL {
            get {
                return ResourceManager.GetString("WIZ_PROJEKT_GEWECHSELT_TITEL", resourceCulture);
            }
        }
        
        public static string WIZ_SEITE_NICHT_HIER {
            get {
                return ResourceManager.GetString("WIZ_SEITE_NICHT_HIER", resourceCulture);
            }
        }
        
        public static string WIZ_SPEICHERN_FEHLER {
            get {
                return ResourceManager.GetString("WIZ_SPEICHERN_FEHLER", resourceCulture);
            }
        }
        
        public static string WIZ_SPEICHERN_FEHLER_TITEL {
            get {
                return ResourceManager.GetString("WIZ_SPEICHERN_FEHLER_TITEL", resourceCulture);
            }
        }
        
        public static string WIZ_STECKBRIEF_BEARBEITER {
            get {
                return ResourceManager.GetString("WIZ_STECKBRIEF_BEARBEITER", resourceCulture);
            }
        }
        
        public static string WIZ_STECKBRIEF_BESCHREIBUNG {
            get {
                return ResourceManager.GetString("WIZ_STECKBRIEF_BESCHREIBUNG", resourceCulture);
            }
        }
        
        public static string WIZ_STECKBRIEF_ERSTELLT {
            get {
                return ResourceManager.GetString("WIZ_STECKBRIEF_ERSTELLT", resourceCulture);
            }
        }
        
        public static string WIZ_STECKBRIEF_GEAENDERT {
            get {
                return ResourceManager.GetString("WIZ_STECKBRIEF_GEAENDERT", resourceCulture);
            }
        }
        
        public static string WIZ_STECKBRIEF_KLIMA {
            get {
                return ResourceManager.GetString("WIZ_STECKBRIEF_KLIMA", resourceCulture);
            }
        }
        
        public static string WIZ_STECKBRIEF_KUNDE {
            get {
                return ResourceManager.GetString("WIZ_STECKBRIEF_KUNDE", resourceCulture);
            }
        }
        
        public static string WIZ_STECKBRIEF_SIMULATION {
            get {
                return ResourceManager.GetString("WIZ_STECKBRIEF_SIMULATION", resourceCulture);
            }
        }
        
        public static string WIZ_STECKBRIEF_TITEL {
            get {
                return ResourceManager.GetString("WIZ_STECKBRIEF_TITEL", resourceCulture);
            }
        }
        
        public static string WIZ_STECKBRIEF_VARIANTEN {
            get {
                return ResourceManager.GetString("WIZ_STECKBRIEF_VARIANTEN", resourceCulture);
            }
        }
        
        public static string WIZ_STECKBRIEF_VARIANTE_VON {
            get {
                return ResourceManager.GetString("WIZ_STECKBRIEF_VARIANTE_VON", resourceCulture);
            }
        }
        
        public static string WIZ_TITEL {
            get {
                return ResourceManager.GetString("WIZ_TITEL", resourceCulture);
            }
        }
        
        public static string WIZ_VERLASSEN_FRAGE {
            get {
                return ResourceManager.GetString("WIZ_VERLASSEN_FRAGE", resourceCulture);
            }
        }
        
        public static string WIZ_VERLASSEN_TITEL {
            get {
                return ResourceManager.GetString("WIZ_VERLASSEN_TITEL", resourceCulture);
            }
        }
        
        public static string WPAR_BTN_SPEICHERN {
            get {
                return ResourceManager.GetString("WPAR_BTN_SPEICHERN", resourceCulture);
            }
        }
        
        public static string WPAR_EINSP_HINWEIS {
            get {
                return ResourceManager.GetString("WPAR_EINSP_HINWEIS", resourceCulture);
            }
        }
        
        public static string WPAR_EINSP_KWK {
            get {
                return ResourceManager.GetString("WPAR_EINSP_KWK", resourceCulture);
            }
        }
        
        public static string WPAR_EINSP_PV {
            get {
                return ResourceManager.GetString("WPAR_EINSP_PV", resourceCulture);
            }
        }
        
        public static string WPAR_G_ALLGEMEIN {
            get {
                return ResourceManager.GetString("WPAR_G_ALLGEMEIN", resourceCulture);
            }
        }
        
        public static string WPAR_G_BEWERTUNG {
            get {
                return ResourceManager.GetString("WPAR_G_BEWERTUNG", resourceCulture);
            }
        }
        
        public static string WPAR_G_BRENNSTOFF {
            get {
                return ResourceManager.GetString("WPAR_G_BRENNSTOFF", resourceCulture);
            }
        }
        
        public static string WPAR_G_RISIKO {
            get {
                return ResourceManager.GetString("WPAR_G_RISIKO", resourceCulture);
            }
        }
        
        public static string WPAR_G_STROM {
            get {
                return ResourceManager.GetString("WPAR_G_STROM", resourceCulture);
            }
        }
        
        public static string WPAR_G_SZENARIEN {
            get {
                return ResourceManager.GetString("WPAR_G_SZENARIEN", resourceCulture);
            }
        }
        
        public static string WPAR_HINWEIS {
            get {
                return ResourceManager.GetString("WPAR_HINWEIS", resourceCulture);
            }
        }
        
        public static string WPAR_HINWEIS_KWKG {
            get {
                return ResourceManager.GetString("WPAR_HINWEIS_KWKG", resourceCulture);
            }
        }
        
        public static string WPAR_JAHRE {
            get {
                return ResourceManager.GetString("WPAR_JAHRE", resourceCulture);
            }
        }
        
        public static string WPAR_MSG_SPEICHERFEHLER {
            get {
                return ResourceManager.GetString("WPAR_MSG_SPEICHERFEHLER", resourceCulture);
            }
        }
        
        public static string WPAR_NICHT_MONETAER {
            get {
                return ResourceManager.GetString("WPAR_NICHT_MONETAER", resourceCulture);
            }
        }
        
        public static string WPAR_NICHT_MONETAER_HINWEIS {
            get {
                return ResourceManager.GetString("WPAR_NICHT_MONETAER_HINWEIS", resourceCulture);
            }
        }
        
        public static string WPAR_NICHT_MONETAER_PLATZ {
            get {
                return ResourceManager.GetString("WPAR_NICHT_MONETAER_PLATZ", resourceCulture);
            }
        }
        
        public static string WPAR_PARK {
            get {
                return ResourceManager.GetString("WPAR_PARK", resourceCulture);
            }
        }
        
        public static string WPAR_PARK_KEINER {
            get {
                return ResourceManager.GetString("WPAR_PARK_KEINER", resourceCulture);
            }
        }
        
        public static string WPAR_PREIS_B {
            get {
                return ResourceManager.GetString("WPAR_PREIS_B", resourceCulture);
            }
        }
        
        public static string WPAR_PREIS_E {
            get {
                return ResourceManager.GetString("WPAR_PREIS_E", resourceCulture);
            }
        }
        
        public static string WPAR_PREIS_I {
            get {
                return ResourceManager.GetString("WPAR_PREIS_I", resourceCulture);
            }
        }
        
        public static string WPAR_PREIS_I_GEPFLEGT {
            get {
                return ResourceManager.GetString("WPAR_PREIS_I_GEPFLEGT", resourceCulture);
            }
        }
        
        public static string WPAR_PREIS_I_WIE_B {
            get {
                return ResourceManager.GetString("WPAR_PREIS_I_WIE_B", resourceCulture);
            }
        }
        
        public static string WPAR_PREIS_I_ZEILE {
            get {
                return ResourceManager.GetString("WPAR_PREIS_I_ZEILE", resourceCulture);
            }
        }
        
        public static string WPAR_REFKESSEL {
            get {
                return ResourceManager.GetString("WPAR_REFKESSEL", resourceCulture);
            }
        }
        
        public static string WPAR_REFKESSEL_FEHLT {
            get {
                return ResourceManager.GetString("WPAR_REFKESSEL_FEHLT", resourceCulture);
            }
        }
        
        public static string WPAR_REFKESSEL_VORGABE {
            get {
                return ResourceManager.GetString("WPAR_REFKESSEL_VORGABE", resourceCulture);
            }
        }
        
        public static string WPAR_RISIKO_ABZUG {
            get {
                return ResourceManager.GetString("WPAR_RISIKO_ABZUG", resourceCulture);
            }
        }
        
        public static string WPAR_RISIKO_ART {
            get {
                return ResourceManager.GetString("WPAR_RISIKO_ART", resourceCulture);
            }
        }
        
        public static string WPAR_RISIKO_AUS {
            get {
                return ResourceManager.GetString("WPAR_RISIKO_AUS", resourceCulture);
            }
        }
        
        public static string WPAR_RISIKO_P {
            get {
                return ResourceManager.GetString("WPAR_RISIKO_P", resourceCulture);
            }
        }
        
        public static string WPAR_RISIKO_VERLUST {
            get {
                return ResourceManager.GetString("WPAR_RISIKO_VERLUST", resourceCulture);
            }
        }
        
        public static string WPAR_RISIKO_ZINS {
            get {
                return ResourceManager.GetString("WPAR_RISIKO_ZINS", resourceCulture);
            }
        }
        
        public static string WPAR_RISIKO_ZUSCHLAG {
            get {
                return ResourceManager.GetString("WPAR_RISIKO_ZUSCHLAG", resourceCulture);
            }
        }
        
        public static string WPAR_SZ_DAUER {
            get {
                return ResourceManager.GetString("WPAR_SZ_DAUER", resourceCulture);
            }
        }
        
        public static string WPAR_SZ_ERTRAG {
            get {
                return ResourceManager.GetString("WPAR_SZ_ERTRAG", resourceCulture);
            }
        }
        
        public static string WPAR_SZ_HERKUNFT_GEPFLEGT {
            get {
                return ResourceManager.GetString("WPAR_SZ_HERKUNFT_GEPFLEGT", resourceCulture);
            }
        }
        
        public static string WPAR_SZ_HERKUNFT_VORGABE {
            get {
                return ResourceManager.GetString("WPAR_SZ_HERKUNFT_VORGABE", resourceCulture);
            }
        }
        
        public static string WPAR_SZ_HINWEIS {
            get {
                return ResourceManager.GetString("WPAR_SZ_HINWEIS", resourceCulture);
            }
        }
        
        public static string WPAR_SZ_INVEST {
            get {
                return ResourceManager.GetString("WPAR_SZ_INVEST", resourceCulture);
            }
        }
        
        public static string WPAR_SZ_MENGE {
            get {
                return ResourceManager.GetString("WPAR_SZ_MENGE", resourceCulture);
            }
        }
        
        public static string WPAR_SZ_PREIS_B {
            get {
                return ResourceManager.GetString("WPAR_SZ_PREIS_B", resourceCulture);
            }
        }
        
        public static string WPAR_SZ_PREIS_E {
            get {
                return ResourceManager.GetString("WPAR_SZ_PREIS_E", resourceCulture);
            }
        }
        
        public static string WPAR_SZ_PREIS_I {
            get {
                return ResourceManager.GetString("WPAR_SZ_PREIS_I", resourceCulture);
            }
        }
        
        public static string WPAR_SZ_SPALTE_BEST {
            get {
                return ResourceManager.GetString("WPAR_SZ_SPALTE_BEST", resourceCulture);
            }
        }
        
        public static string WPAR_SZ_SPALTE_ERWARTET {
            get {
                return ResourceManager.GetString("WPAR_SZ_SPALTE_ERWARTET", resourceCulture);
            }
        }
        
        public static string WPAR_SZ_SPALTE_GROESSE {
            get {
                return ResourceManager.GetString("WPAR_SZ_SPALTE_GROESSE", resourceCulture);
            }
        }
        
        public static string WPAR_SZ_SPALTE_WORST {
            get {
                return ResourceManager.GetString("WPAR_SZ_SPALTE_WORST", resourceCulture);
            }
        }
        
        public static string WPAR_SZ_VORGABEN {
            get {
                return ResourceManager.GetString("WPAR_SZ_VORGABEN", resourceCulture);
            }
        }
        
        public static string WPAR_SZ_ZEITRAUM {
            get {
                return ResourceManager.GetString("WPAR_SZ_ZEITRAUM", resourceCulture);
            }
        }
        
        public static string WPAR_SZ_ZINS {
            get {
                return ResourceManager.GetString("WPAR_SZ_ZINS", resourceCulture);
            }
        }
        
        public static string WPAR_TITEL {
            get {
                return ResourceManager.GetString("WPAR_TITEL", resourceCulture);
            }
        }
        
        public static string WPAR_UA_9B_HINWEIS {
            get {
                return ResourceManager.GetString("WPAR_UA_9B_HINWEIS", resourceCulture);
            }
        }
        
        public static string WPAR_ZINS {
            get {
                return ResourceManager.GetString("WPAR_ZINS", resourceCulture);
            }
        }
        
        public static string WPA_BTN_IN_STAMM {
            get {
                return ResourceManager.GetString("WPA_BTN_IN_STAMM", resourceCulture);
            }
        }
        
        public static string WPA_BTN_KENNLINIEN_KATALOG {
            get {
                return ResourceManager.GetString("WPA_BTN_KENNLINIEN_KATALOG", resourceCulture);
            }
        }
        
        public static string WPA_BTN_KONFIGURATION {
            get {
                return ResourceManager.GetString("WPA_BTN_KONFIGURATION", resourceCulture);
            }
        }
        
        public static string WPA_BTN_KUEHLKENNLINIE_KATALOG {
            get {
                return ResourceManager.GetString("WPA_BTN_KUEHLKENNLINIE_KATALOG", resourceCulture);
            }
        }
        
        public static string WPA_BTN_SCHNELLWAHL_R1234ZE {
            get {
                return ResourceManager.GetString("WPA_BTN_SCHNELLWAHL_R1234ZE", resourceCulture);
            }
        }
        
        public static string WPA_BTN_SCHNELLWAHL_R290 {
            get {
                return ResourceManager.GetString("WPA_BTN_SCHNELLWAHL_R290", resourceCulture);
            }
        }
        
        public static string WPA_BTN_SCHNELLWAHL_R410A_R32 {
            get {
                return ResourceManager.GetString("WPA_BTN_SCHNELLWAHL_R410A_R32", resourceCulture);
            }
        }
        
        public static string WPA_BTN_SCHNELLWAHL_R744 {
            get {
                return ResourceManager.GetString("WPA_BTN_SCHNELLWAHL_R744", resourceCulture);
            }
        }
        
        public static string WPA_BTN_SPERR_2X2 {
            get {
                return ResourceManager.GetString("WPA_BTN_SPERR_2X2", resourceCulture);
            }
        }
        
        public static string WPA_BTN_SPERR_3X2 {
            get {
                return ResourceManager.GetString("WPA_BTN_SPERR_3X2", resourceCulture);
            }
        }
        
        public static string WPA_BTN_SPERR_ENTFERNEN {
            get {
                return ResourceManager.GetString("WPA_BTN_SPERR_ENTFERNEN", resourceCulture);
            }
        }
        
        public static string WPA_BTN_SPERR_HINZU {
            get {
                return ResourceManager.GetString("WPA_BTN_SPERR_HINZU", resourceCulture);
            }
        }
        
        public static string WPA_BTN_SPERR_KEINE {
            get {
                return ResourceManager.GetString("WPA_BTN_SPERR_KEINE", resourceCulture);
            }
        }
        
        public static string WPA_BTN_SPERR_RUECKFRAGE_JA {
            get {
                return ResourceManager.GetString("WPA_BTN_SPERR_RUECKFRAGE_JA", resourceCulture);
            }
        }
        
        public static string WPA_BTN_SPERR_RUECKFRAGE_NEIN {
            get {
                return ResourceManager.GetString("WPA_BTN_SPERR_RUECKFRAGE_NEIN", resourceCulture);
            }
        }
        
        public static string WPA_BTN_ZEITPROGRAMM {
            get {
                return ResourceManager.GetString("WPA_BTN_ZEITPROGRAMM", resourceCulture);
            }
        }
        
        public static string WPA_BTN_ZEITPROGRAMM_SCHLIESSEN {
            get {
                return ResourceManager.GetString("WPA_BTN_ZEITPROGRAMM_SCHLIESSEN", resourceCulture);
            }
        }
        
        public static string WPA_CHK_HEIZSTAB {
            get {
                return ResourceManager.GetString("WPA_CHK_HEIZSTAB", resourceCulture);
            }
        }
        
        public static string WPA_CHK_SPERRZEIT {
            get {
                return ResourceManager.GetString("WPA_CHK_SPERRZEIT", resourceCulture);
            }
        }
        
        public static string WPA_CHK_SPERRZEITEN {
            get {
                return ResourceManager.GetString("WPA_CHK_SPERRZEITEN", resourceCulture);
            }
        }
        
        public static string WPA_CHK_VORWAERMBETRIEB {
            get {
                return ResourceManager.GetString("WPA_CHK_VORWAERMBETRIEB", resourceCulture);
            }
        }
        
        public static string WPA_EINHEIT_STUNDEN {
            get {
                return ResourceManager.GetString("WPA_EINHEIT_STUNDEN", resourceCulture);
            }
        }
        
        public static string WPA_ERL_ALTERNATIV {
            get {
                return ResourceManager.GetString("WPA_ERL_ALTERNATIV", resourceCulture);
            }
        }
        
        public static string WPA_ERL_KURZ_ALTERNATIV {
            get {
                return ResourceManager.GetString("WPA_ERL_KURZ_ALTERNATIV", resourceCulture);
            }
        }
        
        public static string WPA_ERL_KURZ_KOPF {
            get {
                return ResourceManager.GetString("WPA_ERL_KURZ_KOPF", resourceCulture);
            }
        }
        
        public static string WPA_ERL_KURZ_PARALLEL {
            get {
                return ResourceManager.GetString("WPA_ERL_KURZ_PARALLEL", resourceCulture);
            }
        }
        
        public static string WPA_ERL_KURZ_TEILPARALLEL {
            get {
                return ResourceManager.GetString("WPA_ERL_KURZ_TEILPARALLEL", resourceCulture);
            }
        }
        
        public static string WPA_ERL_PARALLEL {
            get {
                return ResourceManager.GetString("WPA_ERL_PARALLEL", resourceCulture);
            }
        }
        
        public static string WPA_ERL_TEILPARALLEL {
            get {
                return ResourceManager.GetString("WPA_ERL_TEILPARALLEL", resourceCulture);
            }
        }
        
        public static string WPA_FRAGE_SPERR_ENTFERNEN {
            get {
                return ResourceManager.GetString("WPA_FRAGE_SPERR_ENTFERNEN", resourceCulture);
            }
        }
        
        public static string WPA_GRP_AUSLEGUNG {
            get {
                return ResourceManager.GetString("WPA_GRP_AUSLEGUNG", resourceCulture);
            }
        }
        
        public static string WPA_GRP_BETRIEBSZEITEN {
            get {
                return ResourceManager.GetString("WPA_GRP_BETRIEBSZEITEN", resourceCulture);
            }
        }
        
        public static string WPA_GRP_BIVALENZ_UEBERGABE {
            get {
                return ResourceManager.GetString("WPA_GRP_BIVALENZ_UEBERGABE", resourceCulture);
            }
        }
        
        public static string WPA_GRP_GERAET {
            get {
                return ResourceManager.GetString("WPA_GRP_GERAET", resourceCulture);
            }
        }
        
        public static string WPA_GRP_KENNDATEN {
            get {
                return ResourceManager.GetString("WPA_GRP_KENNDATEN", resourceCulture);
            }
        }
        
        public static string WPA_GRP_KONFIGURATION {
            get {
                return ResourceManager.GetString("WPA_GRP_KONFIGURATION", resourceCulture);
            }
        }
        
        public static string WPA_GRP_SPERRZEITEN {
            get {
                return ResourceManager.GetString("WPA_GRP_SPERRZEITEN", resourceCulture);
            }
        }
        
        public static string WPA_GRP_VORLAUF_KAELTEMITTEL {
            get {
                return ResourceManager.GetString("WPA_GRP_VORLAUF_KAELTEMITTEL", resourceCulture);
            }
        }
        
        public static string WPA_HERKUNFT_ABGELEITET {
            get {
                return ResourceManager.GetString("WPA_HERKUNFT_ABGELEITET", resourceCulture);
            }
        }
        
        public static string WPA_HERKUNFT_KATALOG {
            get {
                return ResourceManager.GetString("WPA_HERKUNFT_KATALOG", resourceCulture);
            }
        }
        
        public static string WPA_HERKUNFT_NUR_R744 {
            get {
                return ResourceManager.GetString("WPA_HERKUNFT_NUR_R744", resourceCulture);
            }
        }
        
        public static string WPA_HERKUNFT_VORGABE {
            get {
                return ResourceManager.GetString("WPA_HERKUNFT_VORGABE", resourceCulture);
            }
        }
        
        public static string WPA_HERKUNFT_VORGABE_KAELTEMITTEL {
            get {
                return ResourceManager.GetString("WPA_HERKUNFT_VORGABE_KAELTEMITTEL", resourceCulture);
            }
        }
        
        public static string WPA_HERLEITUNG_ABSCHALTPUNKT {
            get {
                return ResourceManager.GetString("WPA_HERLEITUNG_ABSCHALTPUNKT", resourceCulture);
            }
        }
        
        public static string WPA_HERLEITUNG_BEFUND {
            get {
                return ResourceManager.GetString("WPA_HERLEITUNG_BEFUND", resourceCulture);
            }
        }
        
        public static string WPA_HERLEITUNG_BIVALENZPUNKTE {
            get {
                return ResourceManager.GetString("WPA_HERLEITUNG_BIVALENZPUNKTE", resourceCulture);
            }
        }
        
        public static string WPA_HERLEITUNG_KATALOG {
            get {
                return ResourceManager.GetString("WPA_HERLEITUNG_KATALOG", resourceCulture);
            }
        }
        
        public static string WPA_HERLEITUNG_KEIN_PUNKT {
            get {
                return ResourceManager.GetString("WPA_HERLEITUNG_KEIN_PUNKT", resourceCulture);
            }
        }
        
        public static string WPA_HERLEITUNG_KESSELANTEIL {
            get {
                return ResourceManager.GetString("WPA_HERLEITUNG_KESSELANTEIL", resourceCulture);
            }
        }
        
        public static string WPA_HERLEITUNG_KUEHL_KATALOG {
            get {
                return ResourceManager.GetString("WPA_HERLEITUNG_KUEHL_KATALOG", resourceCulture);
            }
        }
        
        public static string WPA_HERLEITUNG_NICHT_WIRKSAM {
            get {
                return ResourceManager.GetString("WPA_HERLEITUNG_NICHT_WIRKSAM", resourceCulture);
            }
        }
        
        public static string WPA_HERLEITUNG_OHNE_KENNFELD {
            get {
                return ResourceManager.GetString("WPA_HERLEITUNG_OHNE_KENNFELD", resourceCulture);
            }
        }
        
        public static string WPA_HERLEITUNG_OHNE_KOPPLUNG {
            get {
                return ResourceManager.GetString("WPA_HERLEITUNG_OHNE_KOPPLUNG", resourceCulture);
            }
        }
        
        public static string WPA_HERLEITUNG_R744 {
            get {
                return ResourceManager.GetString("WPA_HERLEITUNG_R744", resourceCulture);
            }
        }
        
        public static string WPA_HERLEITUNG_RUECKLAUF_ABGELEITET {
            get {
                return ResourceManager.GetString("WPA_HERLEITUNG_RUECKLAUF_ABGELEITET", resourceCulture);
            }
        }
        
        public static string WPA_HERLEITUNG_UEBERGABE {
            get {
                return ResourceManager.GetString("WPA_HERLEITUNG_UEBERGABE", resourceCulture);
            }
        }
        
        public static string WPA_HERLEITUNG_UNVOLLSTAENDIG {
            get {
                return ResourceManager.GetString("WPA_HERLEITUNG_UNVOLLSTAENDIG", resourceCulture);
            }
        }
        
        public static string WPA_HERLEITUNG_VORWAERMBETRIEB {
            get {
                return ResourceManager.GetString("WPA_HERLEITUNG_VORWAERMBETRIEB", resourceCulture);
            }
        }
        
        public static string WPA_HINWEIS_BETRIEB {
            get {
                return ResourceManager.GetString("WPA_HINWEIS_BETRIEB", resourceCulture);
            }
        }
        
        public static string WPA_HINWEIS_EINBINDUNG_PUFFER {
            get {
                return ResourceManager.GetString("WPA_HINWEIS_EINBINDUNG_PUFFER", resourceCulture);
            }
        }
        
        public static string WPA_HINWEIS_EXTRAPOLATION {
            get {
                return ResourceManager.GetString("WPA_HINWEIS_EXTRAPOLATION", resourceCulture);
            }
        }
        
        public static string WPA_HINWEIS_GERAETEGRENZEN {
            get {
                return ResourceManager.GetString("WPA_HINWEIS_GERAETEGRENZEN", resourceCulture);
            }
        }
        
        public static string WPA_HINWEIS_HEIZSTAB_LEER {
            get {
                return ResourceManager.GetString("WPA_HINWEIS_HEIZSTAB_LEER", resourceCulture);
            }
        }
        
        public static string WPA_HINWEIS_SPERRZEIT_VORRANG {
            get {
                return ResourceManager.GetString("WPA_HINWEIS_SPERRZEIT_VORRANG", resourceCulture);
            }
        }
        
        public static string WPA_HINWEIS_SPERR_LEER {
            get {
                return ResourceManager.GetString("WPA_HINWEIS_SPERR_LEER", resourceCulture);
            }
        }
        
        public static string WPA_HINWEIS_SPERR_UEBERTRAG {
            get {
                return ResourceManager.GetString("WPA_HINWEIS_SPERR_UEBERTRAG", resourceCulture);
            }
        }
        
        public static string WPA_HINWEIS_VORWAERMBETRIEB {
            get {
                return ResourceManager.GetString("WPA_HINWEIS_VORWAERMBETRIEB", resourceCulture);
            }
        }
        
        public static string WPA_HINWEIS_VORWAERMBETRIEB_ALTERNATIV {
            get {
                return ResourceManager.GetString("WPA_HINWEIS_VORWAERMBETRIEB_ALTERNATIV", resourceCulture);
            }
        }
        
        public static string WPA_HRL_BETRIEBSZEITEN_WIRKUNG {
            get {
                return ResourceManager.GetString("WPA_HRL_BETRIEBSZEITEN_WIRKUNG", resourceCulture);
            }
        }
        
        public static string WPA_HRL_HEIZSTAB {
            get {
                return ResourceManager.GetString("WPA_HRL_HEIZSTAB", resourceCulture);
            }
        }
        
        public static string WPA_HRL_SCHNELLWAHL {
            get {
                return ResourceManager.GetString("WPA_HRL_SCHNELLWAHL", resourceCulture);
            }
        }
        
        public static string WPA_HRL_SCHNELLWAHL_GEFUELLT {
            get {
                return ResourceManager.GetString("WPA_HRL_SCHNELLWAHL_GEFUELLT", resourceCulture);
            }
        }
        
        public static string WPA_HRL_VORLAUF_MAX {
            get {
                return ResourceManager.GetString("WPA_HRL_VORLAUF_MAX", resourceCulture);
            }
        }
        
        public static string WPA_HRL_VORLAUF_MAX_OHNE {
            get {
                return ResourceManager.GetString("WPA_HRL_VORLAUF_MAX_OHNE", resourceCulture);
            }
        }
        
        public static string WPA_HRL_ZEITPROGRAMM_FAKTOREN {
            get {
                return ResourceManager.GetString("WPA_HRL_ZEITPROGRAMM_FAKTOREN", resourceCulture);
            }
        }
        
        public static string WPA_HRL_ZEITPROGRAMM_GEPFLEGT {
            get {
                return ResourceManager.GetString("WPA_HRL_ZEITPROGRAMM_GEPFLEGT", resourceCulture);
            }
        }
        
        public static string WPA_HRL_ZEITPROGRAMM_LEER {
            get {
                return ResourceManager.GetString("WPA_HRL_ZEITPROGRAMM_LEER", resourceCulture);
            }
        }
        
        public static string WPA_INFO_SPERRZEIT_ZEITPROGRAMM {
            get {
                return ResourceManager.GetString("WPA_INFO_SPERRZEIT_ZEITPROGRAMM", resourceCulture);
            }
        }
        
        public static string WPA_KOPF_BZ_FEHLER {
            get {
                return ResourceManager.GetString("WPA_KOPF_BZ_FEHLER", resourceCulture);
            }
        }
        
        public static string WPA_KOPF_BZ_GEPFLEGT {
            get {
                return ResourceManager.GetString("WPA_KOPF_BZ_GEPFLEGT", resourceCulture);
            }
        }
        
        public static string WPA_KOPF_BZ_LEER {
            get {
                return ResourceManager.GetString("WPA_KOPF_BZ_LEER", resourceCulture);
            }
        }
        
        public static string WPA_LBL_ABSCHALTTEMP {
            get {
                return ResourceManager.GetString("WPA_LBL_ABSCHALTTEMP", resourceCulture);
            }
        }
        
        public static string WPA_LBL_BETRIEBSART {
            get {
                return ResourceManager.GetString("WPA_LBL_BETRIEBSART", resourceCulture);
            }
        }
        
        public static string WPA_LBL_BIS {
            get {
                return ResourceManager.GetString("WPA_LBL_BIS", resourceCulture);
            }
        }
    }
}
