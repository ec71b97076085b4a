namespace WindowsFormsApplication1.MyResource {
    
    
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    public partial class Resource {
        
        public static string AFB_SP_STUFE {
            get {
                return ResourceManager.GetString("AFB_SP_STUFE", resourceCulture);
            }
        }
        
        public static string AFB_SP_UAUFBAU {
            get {
                return ResourceManager.GetString("AFB_SP_UAUFBAU", resourceCulture);
            }
        }
        
        public static string AFB_SP_UAUFBAU_KURZ {
            get {
                return ResourceManager.GetString("AFB_SP_UAUFBAU_KURZ", resourceCulture);
            }
        }
        
        public static string AFB_SP_UDATEI {
            get {
                return ResourceManager.GetString("AFB_SP_UDATEI", resourceCulture);
            }
        }
        
        public static string AFB_SP_UDATEI_KURZ {
            get {
                return ResourceManager.GetString("AFB_SP_UDATEI_KURZ", resourceCulture);
            }
        }
        
        public static string AFB_STECKBRIEF_HINWEIS {
            get {
                return ResourceManager.GetString("AFB_STECKBRIEF_HINWEIS", resourceCulture);
            }
        }
        
        public static string AFB_STUFEN {
            get {
                return ResourceManager.GetString("AFB_STUFEN", resourceCulture);
            }
        }
        
        public static string AFB_STUFE_BEHEBEN {
            get {
                return ResourceManager.GetString("AFB_STUFE_BEHEBEN", resourceCulture);
            }
        }
        
        public static string AFB_TABELLE {
            get {
                return ResourceManager.GetString("AFB_TABELLE", resourceCulture);
            }
        }
        
        public static string AFB_TITEL {
            get {
                return ResourceManager.GetString("AFB_TITEL", resourceCulture);
            }
        }
        
        public static string AFB_TYP {
            get {
                return ResourceManager.GetString("AFB_TYP", resourceCulture);
            }
        }
        
        public static string AFB_U {
            get {
                return ResourceManager.GetString("AFB_U", resourceCulture);
            }
        }
        
        public static string AFB_U_DATEI {
            get {
                return ResourceManager.GetString("AFB_U_DATEI", resourceCulture);
            }
        }
        
        public static string AFB_VON_HAND {
            get {
                return ResourceManager.GetString("AFB_VON_HAND", resourceCulture);
            }
        }
        
        public static string AFB_ZEILE_ZUORDNEN {
            get {
                return ResourceManager.GetString("AFB_ZEILE_ZUORDNEN", resourceCulture);
            }
        }
        
        public static string AFB_ZONE {
            get {
                return ResourceManager.GetString("AFB_ZONE", resourceCulture);
            }
        }
        
        public static string AFB_ZONEN {
            get {
                return ResourceManager.GetString("AFB_ZONEN", resourceCulture);
            }
        }
        
        public static string AK3K_GEBB_KACHEL_GESPERRT {
            get {
                return ResourceManager.GetString("AK3K_GEBB_KACHEL_GESPERRT", resourceCulture);
            }
        }
        
        public static string AK3K_GEBB_KACHEL_KAELTEREST {
            get {
                return ResourceManager.GetString("AK3K_GEBB_KACHEL_KAELTEREST", resourceCulture);
            }
        }
        
        public static string AK3K_GEBB_KACHEL_KAELTESCHRANKE {
            get {
                return ResourceManager.GetString("AK3K_GEBB_KACHEL_KAELTESCHRANKE", resourceCulture);
            }
        }
        
        public static string AK3K_GEBB_KACHEL_SPERRTAGE {
            get {
                return ResourceManager.GetString("AK3K_GEBB_KACHEL_SPERRTAGE", resourceCulture);
            }
        }
        
        public static string AK3K_GEBB_KACHEL_UMSCHALTUNG {
            get {
                return ResourceManager.GetString("AK3K_GEBB_KACHEL_UMSCHALTUNG", resourceCulture);
            }
        }
        
        public static string AK3K_GEBB_QUELLE_KREIS {
            get {
                return ResourceManager.GetString("AK3K_GEBB_QUELLE_KREIS", resourceCulture);
            }
        }
        
        public static string AK3K_GEBB_QUELLE_ZONENSPERRE {
            get {
                return ResourceManager.GetString("AK3K_GEBB_QUELLE_ZONENSPERRE", resourceCulture);
            }
        }
        
        public static string AK3_GEBB_KACHEL_DURCHLAEUFE {
            get {
                return ResourceManager.GetString("AK3_GEBB_KACHEL_DURCHLAEUFE", resourceCulture);
            }
        }
        
        public static string AK3_GEBB_KACHEL_FALLWECHSEL {
            get {
                return ResourceManager.GetString("AK3_GEBB_KACHEL_FALLWECHSEL", resourceCulture);
            }
        }
        
        public static string AK3_GEBB_KACHEL_RESTBEDARF {
            get {
                return ResourceManager.GetString("AK3_GEBB_KACHEL_RESTBEDARF", resourceCulture);
            }
        }
        
        public static string AK3_GEBB_KACHEL_SCHRANKE {
            get {
                return ResourceManager.GetString("AK3_GEBB_KACHEL_SCHRANKE", resourceCulture);
            }
        }
        
        public static string AK3_GEBB_KACHEL_SPEICHER_LEER {
            get {
                return ResourceManager.GetString("AK3_GEBB_KACHEL_SPEICHER_LEER", resourceCulture);
            }
        }
        
        public static string AK3_GEBB_QUELLE {
            get {
                return ResourceManager.GetString("AK3_GEBB_QUELLE", resourceCulture);
            }
        }
        
        public static string AK3_GEBK_HRL_RAUMEINFLUSS {
            get {
                return ResourceManager.GetString("AK3_GEBK_HRL_RAUMEINFLUSS", resourceCulture);
            }
        }
        
        public static string AK3_GEBK_LBL_RAUMEINFLUSS {
            get {
                return ResourceManager.GetString("AK3_GEBK_LBL_RAUMEINFLUSS", resourceCulture);
            }
        }
        
        public static string AK3_KI_GEBB_DURCHLAEUFE_MAX {
            get {
                return ResourceManager.GetString("AK3_KI_GEBB_DURCHLAEUFE_MAX", resourceCulture);
            }
        }
        
        public static string AK3_KI_GEBB_DURCHLAEUFE_MITTEL {
            get {
                return ResourceManager.GetString("AK3_KI_GEBB_DURCHLAEUFE_MITTEL", resourceCulture);
            }
        }
        
        public static string AK3_KI_GEBB_ERL {
            get {
                return ResourceManager.GetString("AK3_KI_GEBB_ERL", resourceCulture);
            }
        }
        
        public static string AK3_KI_GEBB_RUECKSTUFE {
            get {
                return ResourceManager.GetString("AK3_KI_GEBB_RUECKSTUFE", resourceCulture);
            }
        }
        
        public static string AK3_KI_GEBB_RUECKSTUFE_ERL {
            get {
                return ResourceManager.GetString("AK3_KI_GEBB_RUECKSTUFE_ERL", resourceCulture);
            }
        }
        
        public static string AK3_KI_GEBK_RAUMEINFLUSS_ERL {
            get {
                return ResourceManager.GetString("AK3_KI_GEBK_RAUMEINFLUSS_ERL", resourceCulture);
            }
        }
        
        public static string AK3_MSG_KONVERGENZ {
            get {
                return ResourceManager.GetString("AK3_MSG_KONVERGENZ", resourceCulture);
            }
        }
        
        public static string AK3_RUECKSTUFE {
            get {
                return ResourceManager.GetString("AK3_RUECKSTUFE", resourceCulture);
            }
        }
        
        public static string AK3_SIMKONF_HRL_ANLAGENKOPPLUNG {
            get {
                return ResourceManager.GetString("AK3_SIMKONF_HRL_ANLAGENKOPPLUNG", resourceCulture);
            }
        }
        
        public static string ALLG_BTN_ABBRECHEN {
            get {
                return ResourceManager.GetString("ALLG_BTN_ABBRECHEN", resourceCulture);
            }
        }
        
        public static string ALLG_BTN_JA {
            get {
                return ResourceManager.GetString("ALLG_BTN_JA", resourceCulture);
            }
        }
        
        public static string ALLG_BTN_NEIN {
            get {
                return ResourceManager.GetString("ALLG_BTN_NEIN", resourceCulture);
            }
        }
        
        public static string ALLG_BTN_OK {
            get {
                return ResourceManager.GetString("ALLG_BTN_OK", resourceCulture);
            }
        }
        
        public static string ALLG_LBL_EINHEIT {
            get {
                return ResourceManager.GetString("ALLG_LBL_EINHEIT", resourceCulture);
            }
        }
        
        public static string ALLG_MONAT_1 {
            get {
                return ResourceManager.GetString("ALLG_MONAT_1", resourceCulture);
            }
        }
        
        public static string ALLG_MONAT_10 {
            get {
                return ResourceManager.GetString("ALLG_MONAT_10", resourceCulture);
            }
        }
        
        public static string ALLG_MONAT_11 {
            get {
                return ResourceManager.GetString("ALLG_MONAT_11", resourceCulture);
            }
        }
        
        public static string ALLG_MONAT_12 {
            get {
                return ResourceManager.GetString("ALLG_MONAT_12", resourceCulture);
            }
        }
        
        public static string ALLG_MONAT_2 {
            get {
                return ResourceManager.GetString("ALLG_MONAT_2", resourceCulture);
            }
        }
        
        public static string ALLG_MONAT_3 {
            get {
                return ResourceManager.GetString("ALLG_MONAT_3", resourceCulture);
            }
        }
        
        public static string ALLG_MONAT_4 {
            get {
                return ResourceManager.GetString("ALLG_MONAT_4", resourceCulture);
            }
        }
        
        public static string ALLG_MONAT_5 {
            get {
                return ResourceManager.GetString("ALLG_MONAT_5", resourceCulture);
            }
        }
        
        public static string ALLG_MONAT_6 {
            get {
                return ResourceManager.GetString("ALLG_MONAT_6", resourceCulture);
            }
        }
        
        public static string ALLG_MONAT_7 {
            get {
                return ResourceManager.GetString("ALLG_MONAT_7", resourceCulture);
            }
        }
        
        public static string ALLG_MONAT_8 {
            get {
                return ResourceManager.GetString("ALLG_MONAT_8", resourceCulture);
            }
        }
        
        public static string ALLG_MONAT_9 {
            get {
                return ResourceManager.GetString("ALLG_MONAT_9", resourceCulture);
            }
        }
        
        public static string ALLG_MONAT_KURZ_1 {
            get {
                return ResourceManager.GetString("ALLG_MONAT_KURZ_1", resourceCulture);
            }
        }
        
        public static string ALLG_MONAT_KURZ_10 {
            get {
                return ResourceManager.GetString("ALLG_MONAT_KURZ_10", resourceCulture);
            }
        }
        
        public static string ALLG_MONAT_KURZ_11 {
            get {
                return ResourceManager.GetString("ALLG_MONAT_KURZ_11", resourceCulture);
            }
        }
        
        public static string ALLG_MONAT_KURZ_12 {
            get {
                return ResourceManager.GetString("ALLG_MONAT_KURZ_12", resourceCulture);
            }
        }
        
        public static string ALLG_MONAT_KURZ_2 {
            get {
                return ResourceManager.GetString("ALLG_MONAT_KURZ_2", resourceCulture);
            }
        }
        
        public static string ALLG_MONAT_KURZ_3 {
            get {
                return ResourceManager.GetString("ALLG_MONAT_KURZ_3", resourceCulture);
            }
        }
        
        public static string ALLG_MONAT_KURZ_4 {
            get {
                return ResourceManager.GetString("ALLG_MONAT_KURZ_4", resourceCulture);
            }
        }
        
        public static string ALLG_MONAT_KURZ_5 {
            get {
                return ResourceManager.GetString("ALLG_MONAT_KURZ_5", resourceCulture);
            }
        }
        
        public static string ALLG_MONAT_KURZ_6 {
            get {
                return ResourceManager.GetString("ALLG_MONAT_KURZ_6", resourceCulture);
            }
        }
        
        public static string ALLG_MONAT_KURZ_7 {
            get {
                return ResourceManager.GetString("ALLG_MONAT_KURZ_7", resourceCulture);
            }
        }
        
        public static string ALLG_MONAT_KURZ_8 {
            get {
                return ResourceManager.GetString("ALLG_MONAT_KURZ_8", resourceCulture);
            }
        }
        
        public static string ALLG_MONAT_KURZ_9 {
            get {
                return ResourceManager.GetString("ALLG_MONAT_KURZ_9", resourceCulture);
            }
        }
        
        public static string ALLG_WOCHENTAG_1 {
            get {
                return ResourceManager.GetString("ALLG_WOCHENTAG_1", resourceCulture);
            }
        }
        
        public static string ALLG_WOCHENTAG_2 {
            get {
                return ResourceManager.GetString("ALLG_WOCHENTAG_2", resourceCulture);
            }
        }
        
        public static string ALLG_WOCHENTAG_3 {
            get {
                return ResourceManager.GetString("ALLG_WOCHENTAG_3", resourceCulture);
            }
        }
        
        public static string ALLG_WOCHENTAG_4 {
            get {
                return ResourceManager.GetString("ALLG_WOCHENTAG_4", resourceCulture);
            }
        }
        
        public static string ALLG_WOCHENTAG_5 {
            get {
                return ResourceManager.GetString("ALLG_WOCHENTAG_5", resourceCulture);
            }
        }
        
        public static string ALLG_WOCHENTAG_6 {
            get {
                return ResourceManager.GetString("ALLG_WOCHENTAG_6", resourceCulture);
            }
        }
        
        public static string ALLG_WOCHENTAG_7 {
            get {
                return ResourceManager.GetString("ALLG_WOCHENTAG_7", resourceCulture);
            }
        }
        
        public static string ANLAGE_HINWEIS_ALBEDO {
            get {
                return ResourceManager.GetString("ANLAGE_HINWEIS_ALBEDO", resourceCulture);
            }
        }
        
        public static string ANLAGE_LABEL_ALBEDO {
            get {
                return ResourceManager.GetString("ANLAGE_LABEL_ALBEDO", resourceCulture);
            }
        }
        
        public static string ANLAGE_TIP_ALBEDO {
            get {
                return ResourceManager.GetString("ANLAGE_TIP_ALBEDO", resourceCulture);
            }
        }
        
        public static string ANL_DUBLETTE_FRAGE {
            get {
                return ResourceManager.GetString("ANL_DUBLETTE_FRAGE", resourceCulture);
            }
        }
        
        public static string ANL_DUBLETTE_KOPIE_FEHLER {
            get {
                return ResourceManager.GetString("ANL_DUBLETTE_KOPIE_FEHLER", resourceCulture);
            }
        }
        
        public static string ANL_DUBLETTE_TITEL {
            get {
                return ResourceManager.GetString("ANL_DUBLETTE_TITEL", resourceCulture);
            }
        }
        
        public static string ANL_FELD_HINWEIS {
            get {
                return ResourceManager.GetString("ANL_FELD_HINWEIS", resourceCulture);
            }
        }
        
        public static string ANL_KONFIG_MSG_FEHLER {
            get {
                return ResourceManager.GetString("ANL_KONFIG_MSG_FEHLER", resourceCulture);
            }
        }
        
        public static string ANL_KONFIG_MSG_GESPEICHERT {
            get {
                return ResourceManager.GetString("ANL_KONFIG_MSG_GESPEICHERT", resourceCulture);
            }
        }
        
        public static string ANL_KONFIG_MSG_NICHT_GEFUNDEN {
            get {
                return ResourceManager.GetString("ANL_KONFIG_MSG_NICHT_GEFUNDEN", resourceCulture);
            }
        }
        
        public static string ANL_SENKEN_BEIM_SPEICHERN {
            get {
                return ResourceManager.GetString("ANL_SENKEN_BEIM_SPEICHERN", resourceCulture);
            }
        }
        
        public static string ANL_SENKEN_VORBELEGUNG {
            get {
                return ResourceManager.GetString("ANL_SENKEN_VORBELEGUNG", resourceCulture);
            }
        }
        
        public static string ANL_SENKEN_ZEILE {
            get {
                return ResourceManager.GetString("ANL_SENKEN_ZEILE", resourceCulture);
            }
        }
        
        public static string ANL_SP_NAME_ANGEPASST {
            get {
                return ResourceManager.GetString("ANL_SP_NAME_ANGEPASST", resourceCulture);
            }
        }
        
        public static string ANL_TEMP_AUS_KESSEL {
            get {
                return ResourceManager.GetString("ANL_TEMP_AUS_KESSEL", resourceCulture);
            }
        }
        
        public static string ANL_TEMP_FEST_OHNE_PAAR {
            get {
                return ResourceManager.GetString("ANL_TEMP_FEST_OHNE_PAAR", resourceCulture);
            }
        }
        
        public static string ANL_TEMP_VORGABE_KESSEL {
            get {
                return ResourceManager.GetString("ANL_TEMP_VORGABE_KESSEL", resourceCulture);
            }
        }
        
        public static string ANL_TEMP_VORGABE_WP_RUECKLAUF {
            get {
                return ResourceManager.GetString("ANL_TEMP_VORGABE_WP_RUECKLAUF", resourceCulture);
            }
        }
        
        public static string APZ_MSG_KAELTESPEICHER_AN {
            get {
                return ResourceManager.GetString("APZ_MSG_KAELTESPEICHER_AN", resourceCulture);
            }
        }
        
        public static string APZ_MSG_KAELTESPEICHER_FEHLT {
            get {
                return ResourceManager.GetString("APZ_MSG_KAELTESPEICHER_FEHLT", resourceCulture);
            }
        }
        
        public static string APZ_MSG_LIEFERZEILEN_SCHEMA {
            get {
                return ResourceManager.GetString("APZ_MSG_LIEFERZEILEN_SCHEMA", resourceCulture);
            }
        }
        
        public static string APZ_MSG_SENKEN_FEHLER {
            get {
                return ResourceManager.GetString("APZ_MSG_SENKEN_FEHLER", resourceCulture);
            }
        }
        
        public static string APZ_MSG_VERWENDUNG_FEHLER {
            get {
                return ResourceManager.GetString("APZ_MSG_VERWENDUNG_FEHLER", resourceCulture);
            }
        }
        
        public static string APZ_MSG_ZIEL_UNZULAESSIG {
            get {
                return ResourceManager.GetString("APZ_MSG_ZIEL_UNZULAESSIG", resourceCulture);
            }
        }
        
        public static string APZ_MSG_ZU_VIELE_PUFFER {
            get {
                return ResourceManager.GetString("APZ_MSG_ZU_VIELE_PUFFER", resourceCulture);
            }
        }
        
        public static string ARB_CSV_LADUNG_NETZ {
            get {
                return ResourceManager.GetString("ARB_CSV_LADUNG_NETZ", resourceCulture);
            }
        }
        
        public static string ARB_CSV_VERKAUF {
            get {
                return ResourceManager.GetString("ARB_CSV_VERKAUF", resourceCulture);
            }
        }
        
        public static string ARB_ERG_AMPEL_ERSCHOEPFT {
            get {
                return ResourceManager.GetString("ARB_ERG_AMPEL_ERSCHOEPFT", resourceCulture);
            }
        }
        
        public static string ARB_ERG_BUDGET {
            get {
                return ResourceManager.GetString("ARB_ERG_BUDGET", resourceCulture);
            }
        }
        
        public static string ARB_ERG_BUDGET_AUSLASTUNG {
            get {
                return ResourceManager.GetString("ARB_ERG_BUDGET_AUSLASTUNG", resourceCulture);
            }
        }
        
        public static string ARB_ERG_KVER {
            get {
                return ResourceManager.GetString("ARB_ERG_KVER", resourceCulture);
            }
        }
        
        public static string ARB_ERG_PAARE {
            get {
                return ResourceManager.GetString("ARB_ERG_PAARE", resourceCulture);
            }
        }
        
        public static string ARB_ERG_VERKAUF {
            get {
                return ResourceManager.GetString("ARB_ERG_VERKAUF", resourceCulture);
            }
        }
        
        public static string ARB_HINWEIS_KOMPATIBILITAET {
            get {
                return ResourceManager.GetString("ARB_HINWEIS_KOMPATIBILITAET", resourceCulture);
            }
        }
        
        public static string ARB_HINWEIS_NETZLADUNG_IM_BEZUG {
            get {
                return ResourceManager.GetString("ARB_HINWEIS_NETZLADUNG_IM_BEZUG", resourceCulture);
            }
        }
        
        public static string ARB_HINWEIS_NUR_VERKAUF {
            get {
                return ResourceManager.GetString("ARB_HINWEIS_NUR_VERKAUF", resourceCulture);
            }
        }
        
        public static string ARB_HINWEIS_OHNE_NETZENTLADUNG {
            get {
                return ResourceManager.GetString("ARB_HINWEIS_OHNE_NETZENTLADUNG", resourceCulture);
            }
        }
        
        public static string ARB_HINWEIS_OHNE_PREISREIHEN {
            get {
                return ResourceManager.GetString("ARB_HINWEIS_OHNE_PREISREIHEN", resourceCulture);
            }
        }
        
        public static string ARB_HINWEIS_PLAN {
            get {
                return ResourceManager.GetString("ARB_HINWEIS_PLAN", resourceCulture);
            }
        }
        
        public static string ARB_OHNE_EXCEL_REFERENZ {
            get {
                return ResourceManager.GetString("ARB_OHNE_EXCEL_REFERENZ", resourceCulture);
            }
        }
        
        public static string ARB_PARAM_HINWEIS_LADESCHWELLE {
            get {
                return ResourceManager.GetString("ARB_PARAM_HINWEIS_LADESCHWELLE", resourceCulture);
            }
        }
        
        public static string ARB_PARAM_HINWEIS_NETZENTLADUNG {
            get {
                return ResourceManager.GetString("ARB_PARAM_HINWEIS_NETZENTLADUNG", resourceCulture);
            }
        }
        
        public static string ARB_PARAM_HINWEIS_NETZLADEAUFSCHLAG {
            get {
                return ResourceManager.GetString("ARB_PARAM_HINWEIS_NETZLADEAUFSCHLAG", resourceCulture);
            }
        }
        
        public static string AUFLOESER_BASIS_ALLE {
            get {
                return ResourceManager.GetString("AUFLOESER_BASIS_ALLE", resourceCulture);
            }
        }
        
        public static string AUFLOESER_BASIS_ALLE_KM {
            get {
                return ResourceManager.GetString("AUFLOESER_BASIS_ALLE_KM", resourceCulture);
            }
        }
        
        public static string AUFLOESER_BASIS_ALLE_WP {
            get {
                return ResourceManager.GetString("AUFLOESER_BASIS_ALLE_WP", resourceCulture);
            }
        }
        
        public static string AUFLOESER_BASIS_ANLAGE {
            get {
                return ResourceManager.GetString("AUFLOESER_BASIS_ANLAGE", resourceCulture);
            }
        }
        
        public static string AUFLOESER_BASIS_NETZBEZUG {
            get {
                return ResourceManager.GetString("AUFLOESER_BASIS_NETZBEZUG", resourceCulture);
            }
        }
        
        public static string AUFLOESER_KOMP_BHKW {
            get {
                return ResourceManager.GetString("AUFLOESER_KOMP_BHKW", resourceCulture);
            }
        }
        
        public static string AUFLOESER_KOMP_ELEKTROKESSEL {
            get {
                return ResourceManager.GetString("AUFLOESER_KOMP_ELEKTROKESSEL", resourceCulture);
            }
        }
        
        public static string AUFLOESER_KOMP_HEIZKESSEL {
            get {
                return ResourceManager.GetString("AUFLOESER_KOMP_HEIZKESSEL", resourceCulture);
            }
        }
        
        public static string AUFLOESER_KOMP_KAELTEMASCHINE {
            get {
                return ResourceManager.GetString("AUFLOESER_KOMP_KAELTEMASCHINE", resourceCulture);
            }
        }
        
        public static string AUFLOESER_KOMP_WAERMEPUMPE {
            get {
                return ResourceManager.GetString("AUFLOESER_KOMP_WAERMEPUMPE", resourceCulture);
            }
        }
        
        public static string AUFZ_ABBRECHEN {
            get {
                return ResourceManager.GetString("AUFZ_ABBRECHEN", resourceCulture);
            }
        }
        
        public static string AUFZ_ART {
            get {
                return ResourceManager.GetString("AUFZ_ART", resourceCulture);
            }
        }
        
        public static string AUFZ_GELTUNG {
            get {
                return ResourceManager.GetString("AUFZ_GELTUNG", resourceCulture);
            }
        }
        
        public static string AUFZ_G_AUSWAHL {
            get {
                return ResourceManager.GetString("AUFZ_G_AUSWAHL", resourceCulture);
            }
        }
        
        public static string AUFZ_G_EINES {
            get {
                return ResourceManager.GetString("AUFZ_G_EINES", resourceCulture);
            }
        }
        
        public static string AUFZ_G_GESCHOSS {
            get {
                return ResourceManager.GetString("AUFZ_G_GESCHOSS", resourceCulture);
            }
        }
        
        public static string AUFZ_G_GLEICH {
            get {
                return ResourceManager.GetString("AUFZ_G_GLEICH", resourceCulture);
            }
        }
        
        public static string AUFZ_G_NAME {
            get {
                return ResourceManager.GetString("AUFZ_G_NAME", resourceCulture);
            }
        }
        
        public static string AUFZ_G_OHNE {
            get {
                return ResourceManager.GetString("AUFZ_G_OHNE", resourceCulture);
            }
        }
        
        public static string AUFZ_G_TYP {
            get {
                return ResourceManager.GetString("AUFZ_G_TYP", resourceCulture);
            }
        }
        
        public static string AUFZ_G_ZONE {
            get {
                return ResourceManager.GetString("AUFZ_G_ZONE", resourceCulture);
            }
        }
        
        public static string AUFZ_KEINE_WAHL {
            get {
                return ResourceManager.GetString("AUFZ_KEINE_WAHL", resourceCulture);
            }
        }
        
        public static string AUFZ_LEER {
            get {
                return ResourceManager.GetString("AUFZ_LEER", resourceCulture);
            }
        }
        
        public static string AUFZ_MSG_IMPORT {
            get {
                return ResourceManager.GetString("AUFZ_MSG_IMPORT", resourceCulture);
            }
        }
        
        public static string AUFZ_MSG_KATALOG {
            get {
                return ResourceManager.GetString("AUFZ_MSG_KATALOG", resourceCulture);
            }
        }
        
        public static string AUFZ_MSG_KEINE {
            get {
                return ResourceManager.GetString("AUFZ_MSG_KEINE", resourceCulture);
            }
        }
        
        public static string AUFZ_MSG_OHNE_PROJEKTBAUTEIL {
            get {
                return ResourceManager.GetString("AUFZ_MSG_OHNE_PROJEKTBAUTEIL", resourceCulture);
            }
        }
        
        public static string AUFZ_MSG_OK {
            get {
                return ResourceManager.GetString("AUFZ_MSG_OK", resourceCulture);
            }
        }
        
        public static string AUFZ_MSG_TEILS_OHNE_BAUTEIL {
            get {
                return ResourceManager.GetString("AUFZ_MSG_TEILS_OHNE_BAUTEIL", resourceCulture);
            }
        }
        
        public static string AUFZ_MSG_ZONEN_UNGESPEICHERT {
            get {
                return ResourceManager.GetString("AUFZ_MSG_ZONEN_UNGESPEICHERT", resourceCulture);
            }
        }
        
        public static string AUFZ_OHNE_GRUPPE {
            get {
                return ResourceManager.GetString("AUFZ_OHNE_GRUPPE", resourceCulture);
            }
        }
        
        public static string AUFZ_SP_NAME {
            get {
                return ResourceManager.GetString("AUFZ_SP_NAME", resourceCulture);
            }
        }
        
        public static string AUFZ_SP_SCHICHTEN {
            get {
                return ResourceManager.GetString("AUFZ_SP_SCHICHTEN", resourceCulture);
            }
        }
        
        public static string AUFZ_SP_U {
            get {
                return ResourceManager.GetString("AUFZ_SP_U", resourceCulture);
            }
        }
        
        public static string AUFZ_SUCHE {
            get {
                return ResourceManager.GetString("AUFZ_SUCHE", resourceCulture);
            }
        }
        
        public static string AUFZ_TITEL {
            get {
                return ResourceManager.GetString("AUFZ_TITEL", resourceCulture);
            }
        }
        
        public static string AUFZ_VORSCHLAEGE {
            get {
                return ResourceManager.GetString("AUFZ_VORSCHLAEGE", resourceCulture);
            }
        }
        
        public static string AUFZ_ZUORDNEN {
            get {
                return ResourceManager.GetString("AUFZ_ZUORDNEN", resourceCulture);
            }
        }
        
        public static string AUSL_ABBRECHEN {
            get {
                return ResourceManager.GetString("AUSL_ABBRECHEN", resourceCulture);
            }
        }
        
        public static string AUSL_BEREICH_PROJEKTDATEI_IMPORT {
            get {
                return ResourceManager.GetString("AUSL_BEREICH_PROJEKTDATEI_IMPORT", resourceCulture);
            }
        }
        
        public static string AUSL_BEREICH_PROJEKTDATEI_IMPORT_ERKL {
            get {
                return ResourceManager.GetString("AUSL_BEREICH_PROJEKTDATEI_IMPORT_ERKL", resourceCulture);
            }
        }
        
        public static string AUSL_BEREICH_PROJEKTDATEI_IOS {
            get {
                return ResourceManager.GetString("AUSL_BEREICH_PROJEKTDATEI_IOS", resourceCulture);
            }
        }
        
        public static string AUSL_BEREICH_PROJEKTDATEI_IOS_ERKL {
            get {
                return ResourceManager.GetString("AUSL_BEREICH_PROJEKTDATEI_IOS_ERKL", resourceCulture);
            }
        }
        
        public static string AUSL_BEREICH_PROJEKTDATEI_KI {
            get {
                return ResourceManager.GetString("AUSL_BEREICH_PROJEKTDATEI_KI", resourceCulture);
            }
        }
        
        public static string AUSL_BEREICH_PROJEKTDATEI_KI_ERKL {
            get {
                return ResourceManager.GetString("AUSL_BEREICH_PROJEKTDATEI_KI_ERKL", resourceCulture);
            }
        }
        
        public static string AUSL_BEREICH_PROJEKTDATEI_PROFILE {
            get {
                return ResourceManager.GetString("AUSL_BEREICH_PROJEKTDATEI_PROFILE", resourceCulture);
            }
        }
        
        public static string AUSL_BEREICH_PROJEKTDATEI_PROFILE_ERKL {
            get {
                return ResourceManager.GetString("AUSL_BEREICH_PROJEKTDATEI_PROFILE_ERKL", resourceCulture);
            }
        }
        
        public static string AUSL_EINLEITUNG {
            get {
                return ResourceManager.GetString("AUSL_EINLEITUNG", resourceCulture);
            }
        }
        
        public static string AUSL_FEHLER_KEIN_ORT {
            get {
                return ResourceManager.GetString("AUSL_FEHLER_KEIN_ORT", resourceCulture);
            }
        }
        
        public static string AUSL_FEHLER_SCHLUESSEL {
            get {
                return ResourceManager.GetString("AUSL_FEHLER_SCHLUESSEL", resourceCulture);
            }
        }
        
        public static string AUSL_FEHLER_SCHREIBEN {
            get {
                return ResourceManager.GetString("AUSL_FEHLER_SCHREIBEN", resourceCulture);
            }
        }
        
        public static string AUSL_GRUND_NUR_ENTWICKLER {
            get {
                return ResourceManager.GetString("AUSL_GRUND_NUR_ENTWICKLER", resourceCulture);
            }
        }
        
        public static string AUSL_GRUND_ZURUECKGEHALTEN {
            get {
                return ResourceManager.GetString("AUSL_GRUND_ZURUECKGEHALTEN", resourceCulture);
            }
        }
        
        public static string AUSL_KEIN_ORT {
            get {
                return ResourceManager.GetString("AUSL_KEIN_ORT", resourceCulture);
            }
        }
        
        public static string AUSL_OK {
            get {
                return ResourceManager.GetString("AUSL_OK", resourceCulture);
            }
        }
        
        public static string AUSL_ORT {
            get {
                return ResourceManager.GetString("AUSL_ORT", resourceCulture);
            }
        }
        
        public static string AUSL_ORT_ENTWICKLUNG {
            get {
                return ResourceManager.GetString("AUSL_ORT_ENTWICKLUNG", resourceCulture);
            }
        }
        
        public static string AUSL_ORT_FEHLT {
            get {
                return ResourceManager.GetString("AUSL_ORT_FEHLT", resourceCulture);
            }
        }
        
        public static string AUSL_TITEL {
            get {
                return ResourceManager.GetString("AUSL_TITEL", resourceCulture);
            }
        }
    }
}
