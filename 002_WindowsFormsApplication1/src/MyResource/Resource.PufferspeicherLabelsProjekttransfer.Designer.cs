namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {
        
        public static string PSP_KARTE_TEMP_EIGEN {
            get {
                return ResourceManager.GetString("PSP_KARTE_TEMP_EIGEN", resourceCulture);
            }
        }
        
        public static string PSP_KARTE_TEMP_HERKUNFT {
            get {
                return ResourceManager.GetString("PSP_KARTE_TEMP_HERKUNFT", resourceCulture);
            }
        }
        
        public static string PSP_KARTE_TEMP_KEINE {
            get {
                return ResourceManager.GetString("PSP_KARTE_TEMP_KEINE", resourceCulture);
            }
        }
        
        public static string PSP_KARTE_TEMP_LEITSPEICHER {
            get {
                return ResourceManager.GetString("PSP_KARTE_TEMP_LEITSPEICHER", resourceCulture);
            }
        }
        
        public static string PSP_KARTE_TEMP_SYSTEM {
            get {
                return ResourceManager.GetString("PSP_KARTE_TEMP_SYSTEM", resourceCulture);
            }
        }
        
        public static string PSP_KARTE_TEMP_TWS {
            get {
                return ResourceManager.GetString("PSP_KARTE_TEMP_TWS", resourceCulture);
            }
        }
        
        public static string PSP_KARTE_TEMP_TWS_VORGABE {
            get {
                return ResourceManager.GetString("PSP_KARTE_TEMP_TWS_VORGABE", resourceCulture);
            }
        }
        
        public static string PSP_KARTE_TIP_BEARBEITEN {
            get {
                return ResourceManager.GetString("PSP_KARTE_TIP_BEARBEITEN", resourceCulture);
            }
        }
        
        public static string PSP_KARTE_TWS_PAAR_VORGABE {
            get {
                return ResourceManager.GetString("PSP_KARTE_TWS_PAAR_VORGABE", resourceCulture);
            }
        }
        
        public static string PSP_KARTE_T_OBEN {
            get {
                return ResourceManager.GetString("PSP_KARTE_T_OBEN", resourceCulture);
            }
        }
        
        public static string PSP_KARTE_VERSORGT {
            get {
                return ResourceManager.GetString("PSP_KARTE_VERSORGT", resourceCulture);
            }
        }
        
        public static string PSP_KARTE_VOLUMEN {
            get {
                return ResourceManager.GetString("PSP_KARTE_VOLUMEN", resourceCulture);
            }
        }
        
        public static string PSP_KLASSENSET_LEER {
            get {
                return ResourceManager.GetString("PSP_KLASSENSET_LEER", resourceCulture);
            }
        }
        
        public static string PSP_LABEL_ABSCHALTSCHWELLE {
            get {
                return ResourceManager.GetString("PSP_LABEL_ABSCHALTSCHWELLE", resourceCulture);
            }
        }
        
        public static string PSP_LABEL_AUFSTELLRAUM {
            get {
                return ResourceManager.GetString("PSP_LABEL_AUFSTELLRAUM", resourceCulture);
            }
        }
        
        public static string PSP_LABEL_BEREITSCHAFTSVERLUSTE {
            get {
                return ResourceManager.GetString("PSP_LABEL_BEREITSCHAFTSVERLUSTE", resourceCulture);
            }
        }
        
        public static string PSP_LABEL_BEREITSCHAFT_WEG {
            get {
                return ResourceManager.GetString("PSP_LABEL_BEREITSCHAFT_WEG", resourceCulture);
            }
        }
        
        public static string PSP_LABEL_BEZEICHNER {
            get {
                return ResourceManager.GetString("PSP_LABEL_BEZEICHNER", resourceCulture);
            }
        }
        
        public static string PSP_LABEL_EINSCHALTSCHWELLE {
            get {
                return ResourceManager.GetString("PSP_LABEL_EINSCHALTSCHWELLE", resourceCulture);
            }
        }
        
        public static string PSP_LABEL_ENTLADELEISTUNG_MAX {
            get {
                return ResourceManager.GetString("PSP_LABEL_ENTLADELEISTUNG_MAX", resourceCulture);
            }
        }
        
        public static string PSP_LABEL_ENTLADEPRIORITAET {
            get {
                return ResourceManager.GetString("PSP_LABEL_ENTLADEPRIORITAET", resourceCulture);
            }
        }
        
        public static string PSP_LABEL_ENTNAHMEHOEHEN {
            get {
                return ResourceManager.GetString("PSP_LABEL_ENTNAHMEHOEHEN", resourceCulture);
            }
        }
        
        public static string PSP_LABEL_ENTNAHME_BW {
            get {
                return ResourceManager.GetString("PSP_LABEL_ENTNAHME_BW", resourceCulture);
            }
        }
        
        public static string PSP_LABEL_ENTNAHME_HEIZUNG {
            get {
                return ResourceManager.GetString("PSP_LABEL_ENTNAHME_HEIZUNG", resourceCulture);
            }
        }
        
        public static string PSP_LABEL_ENTNAHME_PROZESS {
            get {
                return ResourceManager.GetString("PSP_LABEL_ENTNAHME_PROZESS", resourceCulture);
            }
        }
        
        public static string PSP_LABEL_FRISCHWASSERMODUL {
            get {
                return ResourceManager.GetString("PSP_LABEL_FRISCHWASSERMODUL", resourceCulture);
            }
        }
        
        public static string PSP_LABEL_FWM_GRAEDIGKEIT {
            get {
                return ResourceManager.GetString("PSP_LABEL_FWM_GRAEDIGKEIT", resourceCulture);
            }
        }
        
        public static string PSP_LABEL_GESAMTVOLUMEN {
            get {
                return ResourceManager.GetString("PSP_LABEL_GESAMTVOLUMEN", resourceCulture);
            }
        }
        
        public static string PSP_LABEL_HOEHE {
            get {
                return ResourceManager.GetString("PSP_LABEL_HOEHE", resourceCulture);
            }
        }
        
        public static string PSP_LABEL_KALTWASSER_RUECKLAUF {
            get {
                return ResourceManager.GetString("PSP_LABEL_KALTWASSER_RUECKLAUF", resourceCulture);
            }
        }
        
        public static string PSP_LABEL_KALTWASSER_VORLAUF {
            get {
                return ResourceManager.GetString("PSP_LABEL_KALTWASSER_VORLAUF", resourceCulture);
            }
        }
        
        public static string PSP_LABEL_KLASSENSET {
            get {
                return ResourceManager.GetString("PSP_LABEL_KLASSENSET", resourceCulture);
            }
        }
        
        public static string PSP_LABEL_LADELEISTUNG_MAX {
            get {
                return ResourceManager.GetString("PSP_LABEL_LADELEISTUNG_MAX", resourceCulture);
            }
        }
        
        public static string PSP_LABEL_LAMBDA_EFF {
            get {
                return ResourceManager.GetString("PSP_LABEL_LAMBDA_EFF", resourceCulture);
            }
        }
        
        public static string PSP_LABEL_MINDESTFUELLSTAND {
            get {
                return ResourceManager.GetString("PSP_LABEL_MINDESTFUELLSTAND", resourceCulture);
            }
        }
        
        public static string PSP_LABEL_RUECKLAUF {
            get {
                return ResourceManager.GetString("PSP_LABEL_RUECKLAUF", resourceCulture);
            }
        }
        
        public static string PSP_LABEL_SCHICHTEN {
            get {
                return ResourceManager.GetString("PSP_LABEL_SCHICHTEN", resourceCulture);
            }
        }
        
        public static string PSP_LABEL_SCHICHT_ANTEILE {
            get {
                return ResourceManager.GetString("PSP_LABEL_SCHICHT_ANTEILE", resourceCulture);
            }
        }
        
        public static string PSP_LABEL_SCHWELLE_NACHRANGIG {
            get {
                return ResourceManager.GetString("PSP_LABEL_SCHWELLE_NACHRANGIG", resourceCulture);
            }
        }
        
        public static string PSP_LABEL_T_NUTZ_BW {
            get {
                return ResourceManager.GetString("PSP_LABEL_T_NUTZ_BW", resourceCulture);
            }
        }
        
        public static string PSP_LABEL_VERWENDUNG {
            get {
                return ResourceManager.GetString("PSP_LABEL_VERWENDUNG", resourceCulture);
            }
        }
        
        public static string PSP_LABEL_VOLUMEN_PENDELSPEICHER {
            get {
                return ResourceManager.GetString("PSP_LABEL_VOLUMEN_PENDELSPEICHER", resourceCulture);
            }
        }
        
        public static string PSP_LABEL_VORLAUF {
            get {
                return ResourceManager.GetString("PSP_LABEL_VORLAUF", resourceCulture);
            }
        }
        
        public static string PSP_LADEN_AM_LEITSPEICHER {
            get {
                return ResourceManager.GetString("PSP_LADEN_AM_LEITSPEICHER", resourceCulture);
            }
        }
        
        public static string PSP_LADEN_KEINE_ANLAGE {
            get {
                return ResourceManager.GetString("PSP_LADEN_KEINE_ANLAGE", resourceCulture);
            }
        }
        
        public static string PSP_LADEN_NOCH_NICHT_ANGELEGT {
            get {
                return ResourceManager.GetString("PSP_LADEN_NOCH_NICHT_ANGELEGT", resourceCulture);
            }
        }
        
        public static string PSP_LADEPRIO_MANUELL {
            get {
                return ResourceManager.GetString("PSP_LADEPRIO_MANUELL", resourceCulture);
            }
        }
        
        public static string PSP_LADER_KAELTE_VORGABE {
            get {
                return ResourceManager.GetString("PSP_LADER_KAELTE_VORGABE", resourceCulture);
            }
        }
        
        public static string PSP_LADER_KAELTE_ZUGEORDNET {
            get {
                return ResourceManager.GetString("PSP_LADER_KAELTE_ZUGEORDNET", resourceCulture);
            }
        }
        
        public static string PSP_LISTE_EINTRAG {
            get {
                return ResourceManager.GetString("PSP_LISTE_EINTRAG", resourceCulture);
            }
        }
        
        public static string PSP_LISTE_VERWENDUNG_FEHLT {
            get {
                return ResourceManager.GetString("PSP_LISTE_VERWENDUNG_FEHLT", resourceCulture);
            }
        }
        
        public static string PSP_MELDUNG_BEZEICHNER_UNGUELTIG {
            get {
                return ResourceManager.GetString("PSP_MELDUNG_BEZEICHNER_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string PSP_MELDUNG_DATENSATZ_GESPEICHERT {
            get {
                return ResourceManager.GetString("PSP_MELDUNG_DATENSATZ_GESPEICHERT", resourceCulture);
            }
        }
        
        public static string PSP_MELDUNG_DATEN_BEREITS_EINGELESEN {
            get {
                return ResourceManager.GetString("PSP_MELDUNG_DATEN_BEREITS_EINGELESEN", resourceCulture);
            }
        }
        
        public static string PSP_MELDUNG_ENTFERNEN_BESTAETIGEN {
            get {
                return ResourceManager.GetString("PSP_MELDUNG_ENTFERNEN_BESTAETIGEN", resourceCulture);
            }
        }
        
        public static string PSP_MELDUNG_ENTFERNEN_KAELTEBINDUNG {
            get {
                return ResourceManager.GetString("PSP_MELDUNG_ENTFERNEN_KAELTEBINDUNG", resourceCulture);
            }
        }
        
        public static string PSP_MELDUNG_FEHLER_AUFGETRETEN {
            get {
                return ResourceManager.GetString("PSP_MELDUNG_FEHLER_AUFGETRETEN", resourceCulture);
            }
        }
        
        public static string PSP_MELDUNG_KATALOG_LOESCHEN {
            get {
                return ResourceManager.GetString("PSP_MELDUNG_KATALOG_LOESCHEN", resourceCulture);
            }
        }
        
        public static string PSP_MELDUNG_KLASSENSETWECHSEL {
            get {
                return ResourceManager.GetString("PSP_MELDUNG_KLASSENSETWECHSEL", resourceCulture);
            }
        }
        
        public static string PSP_MELDUNG_MODUL_WAEHLEN {
            get {
                return ResourceManager.GetString("PSP_MELDUNG_MODUL_WAEHLEN", resourceCulture);
            }
        }
        
        public static string PSP_MELDUNG_NAME_EXISTIERT {
            get {
                return ResourceManager.GetString("PSP_MELDUNG_NAME_EXISTIERT", resourceCulture);
            }
        }
        
        public static string PSP_MELDUNG_PUFFER_SELEKTIEREN {
            get {
                return ResourceManager.GetString("PSP_MELDUNG_PUFFER_SELEKTIEREN", resourceCulture);
            }
        }
        
        public static string PSP_MELDUNG_SPEICHERN_FEHLER {
            get {
                return ResourceManager.GetString("PSP_MELDUNG_SPEICHERN_FEHLER", resourceCulture);
            }
        }
        
        public static string PSP_MELDUNG_WIRKLICH_LOESCHEN {
            get {
                return ResourceManager.GetString("PSP_MELDUNG_WIRKLICH_LOESCHEN", resourceCulture);
            }
        }
        
        public static string PSP_MSG_STAMM_FEHLT {
            get {
                return ResourceManager.GetString("PSP_MSG_STAMM_FEHLT", resourceCulture);
            }
        }
        
        public static string PSP_MSG_ZAHLENWERTE {
            get {
                return ResourceManager.GetString("PSP_MSG_ZAHLENWERTE", resourceCulture);
            }
        }
        
        public static string PSP_NACHRANG_GRUND_ABSCHALTSCHWELLE {
            get {
                return ResourceManager.GetString("PSP_NACHRANG_GRUND_ABSCHALTSCHWELLE", resourceCulture);
            }
        }
        
        public static string PSP_NACHRANG_GRUND_SOLAR {
            get {
                return ResourceManager.GetString("PSP_NACHRANG_GRUND_SOLAR", resourceCulture);
            }
        }
        
        public static string PSP_NAME_ABSCHALTSCHWELLE {
            get {
                return ResourceManager.GetString("PSP_NAME_ABSCHALTSCHWELLE", resourceCulture);
            }
        }
        
        public static string PSP_NAME_ABSCHALTSCHWELLE_NACHRANG {
            get {
                return ResourceManager.GetString("PSP_NAME_ABSCHALTSCHWELLE_NACHRANG", resourceCulture);
            }
        }
        
        public static string PSP_NAME_EINSCHALTSCHWELLE {
            get {
                return ResourceManager.GetString("PSP_NAME_EINSCHALTSCHWELLE", resourceCulture);
            }
        }
        
        public static string PSP_NAME_ENTLADELEISTUNG_MAX {
            get {
                return ResourceManager.GetString("PSP_NAME_ENTLADELEISTUNG_MAX", resourceCulture);
            }
        }
        
        public static string PSP_NAME_LADELEISTUNG_MAX {
            get {
                return ResourceManager.GetString("PSP_NAME_LADELEISTUNG_MAX", resourceCulture);
            }
        }
        
        public static string PSP_NAME_MINDESTFUELLSTAND {
            get {
                return ResourceManager.GetString("PSP_NAME_MINDESTFUELLSTAND", resourceCulture);
            }
        }
        
        public static string PSP_NUTZUNG_FOLGT_LEITSPEICHER {
            get {
                return ResourceManager.GetString("PSP_NUTZUNG_FOLGT_LEITSPEICHER", resourceCulture);
            }
        }
        
        public static string PSP_NUTZUNG_KURZ_BRAUCHWASSER {
            get {
                return ResourceManager.GetString("PSP_NUTZUNG_KURZ_BRAUCHWASSER", resourceCulture);
            }
        }
        
        public static string PSP_NUTZUNG_KURZ_HEIZUNG {
            get {
                return ResourceManager.GetString("PSP_NUTZUNG_KURZ_HEIZUNG", resourceCulture);
            }
        }
        
        public static string PSP_NUTZUNG_KURZ_KAELTE {
            get {
                return ResourceManager.GetString("PSP_NUTZUNG_KURZ_KAELTE", resourceCulture);
            }
        }
        
        public static string PSP_NUTZUNG_KURZ_PROZESS {
            get {
                return ResourceManager.GetString("PSP_NUTZUNG_KURZ_PROZESS", resourceCulture);
            }
        }
        
        public static string PSP_NUTZUNG_TITEL {
            get {
                return ResourceManager.GetString("PSP_NUTZUNG_TITEL", resourceCulture);
            }
        }
        
        public static string PSP_OBERGRENZE_EIGEN {
            get {
                return ResourceManager.GetString("PSP_OBERGRENZE_EIGEN", resourceCulture);
            }
        }
        
        public static string PSP_PRIO_AUTOMATISCH {
            get {
                return ResourceManager.GetString("PSP_PRIO_AUTOMATISCH", resourceCulture);
            }
        }
        
        public static string PSP_PRIO_AUTOMATISCH_WERT {
            get {
                return ResourceManager.GetString("PSP_PRIO_AUTOMATISCH_WERT", resourceCulture);
            }
        }
        
        public static string PSP_ROLLE_HAUPTSENKE {
            get {
                return ResourceManager.GetString("PSP_ROLLE_HAUPTSENKE", resourceCulture);
            }
        }
        
        public static string PSP_ROLLE_KAELTESPEICHER {
            get {
                return ResourceManager.GetString("PSP_ROLLE_KAELTESPEICHER", resourceCulture);
            }
        }
        
        public static string PSP_ROLLE_QUELLSPEICHER {
            get {
                return ResourceManager.GetString("PSP_ROLLE_QUELLSPEICHER", resourceCulture);
            }
        }
        
        public static string PSP_ROLLE_SENKENSPEICHER {
            get {
                return ResourceManager.GetString("PSP_ROLLE_SENKENSPEICHER", resourceCulture);
            }
        }
        
        public static string PSP_ROLLE_SENKE_RANG {
            get {
                return ResourceManager.GetString("PSP_ROLLE_SENKE_RANG", resourceCulture);
            }
        }
        
        public static string PSP_ROLLE_VERBUNDMITGLIED {
            get {
                return ResourceManager.GetString("PSP_ROLLE_VERBUNDMITGLIED", resourceCulture);
            }
        }
        
        public static string PSP_ROLLE_WAERMEQUELLE {
            get {
                return ResourceManager.GetString("PSP_ROLLE_WAERMEQUELLE", resourceCulture);
            }
        }
        
        public static string PSP_ROLLE_ZWEITSENKE {
            get {
                return ResourceManager.GetString("PSP_ROLLE_ZWEITSENKE", resourceCulture);
            }
        }
        
        public static string PSP_RUBRIK_LABEL {
            get {
                return ResourceManager.GetString("PSP_RUBRIK_LABEL", resourceCulture);
            }
        }
        
        public static string PSP_RUECK_BLEIBT {
            get {
                return ResourceManager.GetString("PSP_RUECK_BLEIBT", resourceCulture);
            }
        }
        
        public static string PSP_SPALTE_ENTLADUNG {
            get {
                return ResourceManager.GetString("PSP_SPALTE_ENTLADUNG", resourceCulture);
            }
        }
        
        public static string PSP_SPALTE_FUELLSTAND_ENDE {
            get {
                return ResourceManager.GetString("PSP_SPALTE_FUELLSTAND_ENDE", resourceCulture);
            }
        }
        
        public static string PSP_SPALTE_KAPAZITAET {
            get {
                return ResourceManager.GetString("PSP_SPALTE_KAPAZITAET", resourceCulture);
            }
        }
        
        public static string PSP_SPALTE_LADEPRIO {
            get {
                return ResourceManager.GetString("PSP_SPALTE_LADEPRIO", resourceCulture);
            }
        }
        
        public static string PSP_SPALTE_LADUNG {
            get {
                return ResourceManager.GetString("PSP_SPALTE_LADUNG", resourceCulture);
            }
        }
        
        public static string PSP_SPALTE_LAEDT_BIS {
            get {
                return ResourceManager.GetString("PSP_SPALTE_LAEDT_BIS", resourceCulture);
            }
        }
        
        public static string PSP_SPALTE_ROLLE {
            get {
                return ResourceManager.GetString("PSP_SPALTE_ROLLE", resourceCulture);
            }
        }
        
        public static string PSP_SPALTE_VERLUSTE {
            get {
                return ResourceManager.GetString("PSP_SPALTE_VERLUSTE", resourceCulture);
            }
        }
        
        public static string PSP_SPALTE_VOLLZYKLEN {
            get {
                return ResourceManager.GetString("PSP_SPALTE_VOLLZYKLEN", resourceCulture);
            }
        }
        
        public static string PSP_SPALTE_ZUORDNUNG_ALT {
            get {
                return ResourceManager.GetString("PSP_SPALTE_ZUORDNUNG_ALT", resourceCulture);
            }
        }
        
        public static string PSP_SPEICHERTYP_ANZEIGE_KOMBI {
            get {
                return ResourceManager.GetString("PSP_SPEICHERTYP_ANZEIGE_KOMBI", resourceCulture);
            }
        }
        
        public static string PSP_SPEICHERTYP_ANZEIGE_PROZESS {
            get {
                return ResourceManager.GetString("PSP_SPEICHERTYP_ANZEIGE_PROZESS", resourceCulture);
            }
        }
        
        public static string PSP_SPEICHERTYP_ANZEIGE_PUFFER {
            get {
                return ResourceManager.GetString("PSP_SPEICHERTYP_ANZEIGE_PUFFER", resourceCulture);
            }
        }
        
        public static string PSP_SPEICHERTYP_ANZEIGE_SOLAR {
            get {
                return ResourceManager.GetString("PSP_SPEICHERTYP_ANZEIGE_SOLAR", resourceCulture);
            }
        }
        
        public static string PSP_SPEICHERTYP_ANZEIGE_TRINKWASSER {
            get {
                return ResourceManager.GetString("PSP_SPEICHERTYP_ANZEIGE_TRINKWASSER", resourceCulture);
            }
        }
        
        public static string PSP_STATUS_AENDERUNGEN_UEBERNOMMEN {
            get {
                return ResourceManager.GetString("PSP_STATUS_AENDERUNGEN_UEBERNOMMEN", resourceCulture);
            }
        }
        
        public static string PSP_STATUS_ANGELEGT {
            get {
                return ResourceManager.GetString("PSP_STATUS_ANGELEGT", resourceCulture);
            }
        }
        
        public static string PSP_TIP_ZUORDNUNG_ALTMODELL {
            get {
                return ResourceManager.GetString("PSP_TIP_ZUORDNUNG_ALTMODELL", resourceCulture);
            }
        }
        
        public static string PSP_TITEL_KATALOG_LOESCHUNG {
            get {
                return ResourceManager.GetString("PSP_TITEL_KATALOG_LOESCHUNG", resourceCulture);
            }
        }
        
        public static string PSP_TITEL_KLASSENSET_AENDERN {
            get {
                return ResourceManager.GetString("PSP_TITEL_KLASSENSET_AENDERN", resourceCulture);
            }
        }
        
        public static string PSP_TITEL_LOESCHEN {
            get {
                return ResourceManager.GetString("PSP_TITEL_LOESCHEN", resourceCulture);
            }
        }
        
        public static string PSP_TITEL_ZUORDNUNG {
            get {
                return ResourceManager.GetString("PSP_TITEL_ZUORDNUNG", resourceCulture);
            }
        }
        
        public static string PSP_TWS_BTN_HALTE_VORGABE {
            get {
                return ResourceManager.GetString("PSP_TWS_BTN_HALTE_VORGABE", resourceCulture);
            }
        }
        
        public static string PSP_TWS_HALTE_GEWAEHLT {
            get {
                return ResourceManager.GetString("PSP_TWS_HALTE_GEWAEHLT", resourceCulture);
            }
        }
        
        public static string PSP_TWS_HALTE_VORGABE {
            get {
                return ResourceManager.GetString("PSP_TWS_HALTE_VORGABE", resourceCulture);
            }
        }
        
        public static string PSP_TWS_HINWEIS_KATALOG_LEISTUNG {
            get {
                return ResourceManager.GetString("PSP_TWS_HINWEIS_KATALOG_LEISTUNG", resourceCulture);
            }
        }
        
        public static string PSP_TWS_LBL_HALTETEMPERATUR {
            get {
                return ResourceManager.GetString("PSP_TWS_LBL_HALTETEMPERATUR", resourceCulture);
            }
        }
        
        public static string PSP_TWS_LBL_KALTWASSER_PROJEKT {
            get {
                return ResourceManager.GetString("PSP_TWS_LBL_KALTWASSER_PROJEKT", resourceCulture);
            }
        }
        
        public static string PSP_TWS_LBL_LEISTUNG_WT {
            get {
                return ResourceManager.GetString("PSP_TWS_LBL_LEISTUNG_WT", resourceCulture);
            }
        }
        
        public static string PSP_TWS_LBL_ZAPFTEMPERATUR {
            get {
                return ResourceManager.GetString("PSP_TWS_LBL_ZAPFTEMPERATUR", resourceCulture);
            }
        }
        
        public static string PSP_TWS_QUELLE_BESTANDSPROFIL {
            get {
                return ResourceManager.GetString("PSP_TWS_QUELLE_BESTANDSPROFIL", resourceCulture);
            }
        }
        
        public static string PSP_TWS_QUELLE_VORGABE {
            get {
                return ResourceManager.GetString("PSP_TWS_QUELLE_VORGABE", resourceCulture);
            }
        }
        
        public static string PSP_TWS_QUELLE_ZAPFPROFIL {
            get {
                return ResourceManager.GetString("PSP_TWS_QUELLE_ZAPFPROFIL", resourceCulture);
            }
        }
        
        public static string PSP_TWS_VERMERK_LADEGRENZE {
            get {
                return ResourceManager.GetString("PSP_TWS_VERMERK_LADEGRENZE", resourceCulture);
            }
        }
        
        public static string PSP_TWS_VERMERK_TEMPERATUREN {
            get {
                return ResourceManager.GetString("PSP_TWS_VERMERK_TEMPERATUREN", resourceCulture);
            }
        }
        
        public static string PSP_VERWENDUNG_BRAUCHWASSER_ANZEIGE {
            get {
                return ResourceManager.GetString("PSP_VERWENDUNG_BRAUCHWASSER_ANZEIGE", resourceCulture);
            }
        }
        
        public static string PSP_VERWENDUNG_HEIZUNG_ANZEIGE {
            get {
                return ResourceManager.GetString("PSP_VERWENDUNG_HEIZUNG_ANZEIGE", resourceCulture);
            }
        }
        
        public static string PSP_VERWENDUNG_KAELTE_ANZEIGE {
            get {
                return ResourceManager.GetString("PSP_VERWENDUNG_KAELTE_ANZEIGE", resourceCulture);
            }
        }
        
        public static string PSP_VERWENDUNG_KOMBI_ANZEIGE {
            get {
                return ResourceManager.GetString("PSP_VERWENDUNG_KOMBI_ANZEIGE", resourceCulture);
            }
        }
        
        public static string PSP_VOLLZYKLEN_KOMBI_TIP {
            get {
                return ResourceManager.GetString("PSP_VOLLZYKLEN_KOMBI_TIP", resourceCulture);
            }
        }
        
        public static string PSP_WIRKT_NICHT_VERBUND {
            get {
                return ResourceManager.GetString("PSP_WIRKT_NICHT_VERBUND", resourceCulture);
            }
        }
        
        public static string PSP_WIRKT_NICHT_VERBUND_GRUPPE {
            get {
                return ResourceManager.GetString("PSP_WIRKT_NICHT_VERBUND_GRUPPE", resourceCulture);
            }
        }
        
        public static string PSP_WIRKT_NICHT_VERBUND_HALTETEMPERATUR {
            get {
                return ResourceManager.GetString("PSP_WIRKT_NICHT_VERBUND_HALTETEMPERATUR", resourceCulture);
            }
        }
        
        public static string PSP_WIRKT_NICHT_VERBUND_SCHICHTUNG {
            get {
                return ResourceManager.GetString("PSP_WIRKT_NICHT_VERBUND_SCHICHTUNG", resourceCulture);
            }
        }
        
        public static string PSP_WIRKT_NICHT_VERBUND_TEMPERATUR {
            get {
                return ResourceManager.GetString("PSP_WIRKT_NICHT_VERBUND_TEMPERATUR", resourceCulture);
            }
        }
        
        public static string PTR_ART_STAMM {
            get {
                return ResourceManager.GetString("PTR_ART_STAMM", resourceCulture);
            }
        }
        
        public static string PTR_ART_VARIANTE {
            get {
                return ResourceManager.GetString("PTR_ART_VARIANTE", resourceCulture);
            }
        }
        
        public static string PTR_BILANZ_EXPORT {
            get {
                return ResourceManager.GetString("PTR_BILANZ_EXPORT", resourceCulture);
            }
        }
        
        public static string PTR_BILANZ_IMPORT {
            get {
                return ResourceManager.GetString("PTR_BILANZ_IMPORT", resourceCulture);
            }
        }
        
        public static string PTR_BTN_DATEI {
            get {
                return ResourceManager.GetString("PTR_BTN_DATEI", resourceCulture);
            }
        }
        
        public static string PTR_BTN_DATEIEN {
            get {
                return ResourceManager.GetString("PTR_BTN_DATEIEN", resourceCulture);
            }
        }
        
        public static string PTR_BTN_EXPORT {
            get {
                return ResourceManager.GetString("PTR_BTN_EXPORT", resourceCulture);
            }
        }
        
        public static string PTR_BTN_IMPORT {
            get {
                return ResourceManager.GetString("PTR_BTN_IMPORT", resourceCulture);
            }
        }
        
        public static string PTR_BTN_ORDNER {
            get {
                return ResourceManager.GetString("PTR_BTN_ORDNER", resourceCulture);
            }
        }
        
        public static string PTR_BTN_SCHLIESSEN {
            get {
                return ResourceManager.GetString("PTR_BTN_SCHLIESSEN", resourceCulture);
            }
        }
        
        public static string PTR_CHK_SICHERUNG {
            get {
                return ResourceManager.GetString("PTR_CHK_SICHERUNG", resourceCulture);
            }
        }
        
        public static string PTR_DATEIFILTER {
            get {
                return ResourceManager.GetString("PTR_DATEIFILTER", resourceCulture);
            }
        }
        
        public static string PTR_FRAGE_SICHERUNG {
            get {
                return ResourceManager.GetString("PTR_FRAGE_SICHERUNG", resourceCulture);
            }
        }
        
        public static string PTR_FRAGE_SICHERUNG_TITEL {
            get {
                return ResourceManager.GetString("PTR_FRAGE_SICHERUNG_TITEL", resourceCulture);
            }
        }
        
        public static string PTR_FRAGE_UEBERSCHREIBEN {
            get {
                return ResourceManager.GetString("PTR_FRAGE_UEBERSCHREIBEN", resourceCulture);
            }
        }
        
        public static string PTR_FRAGE_UEBERSCHREIBEN_TITEL {
            get {
                return ResourceManager.GetString("PTR_FRAGE_UEBERSCHREIBEN_TITEL", resourceCulture);
            }
        }
        
        public static string PTR_GESPERRT_GEWAEHLT {
            get {
                return ResourceManager.GetString("PTR_GESPERRT_GEWAEHLT", resourceCulture);
            }
        }
        
        public static string PTR_GRUPPE_VARIANTEN {
            get {
                return ResourceManager.GetString("PTR_GRUPPE_VARIANTEN", resourceCulture);
            }
        }
        
        public static string PTR_HINWEIS_STAMMZUG {
            get {
                return ResourceManager.GetString("PTR_HINWEIS_STAMMZUG", resourceCulture);
            }
        }
        
        public static string PTR_INFO_ANHEBUNG {
            get {
                return ResourceManager.GetString("PTR_INFO_ANHEBUNG", resourceCulture);
            }
        }
        
        public static string PTR_INFO_PAKET {
            get {
                return ResourceManager.GetString("PTR_INFO_PAKET", resourceCulture);
            }
        }
        
        public static string PTR_INFO_VARIANTEN {
            get {
                return ResourceManager.GetString("PTR_INFO_VARIANTEN", resourceCulture);
            }
        }
        
        public static string PTR_LAUF_PAKET {
            get {
                return ResourceManager.GetString("PTR_LAUF_PAKET", resourceCulture);
            }
        }
        
        public static string PTR_LBL_DATEI {
            get {
                return ResourceManager.GetString("PTR_LBL_DATEI", resourceCulture);
            }
        }
        
        public static string PTR_LBL_KONFLIKT {
            get {
                return ResourceManager.GetString("PTR_LBL_KONFLIKT", resourceCulture);
            }
        }
        
        public static string PTR_LBL_PROJEKT {
            get {
                return ResourceManager.GetString("PTR_LBL_PROJEKT", resourceCulture);
            }
        }
    }
}
