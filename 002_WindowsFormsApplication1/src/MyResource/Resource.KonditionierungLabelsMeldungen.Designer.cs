namespace WindowsFormsApplication1.MyResource {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    public partial class Resource {
        
        public static string KOND_LBL_KALB_WIRKUNG_PROFIL {
            get {
                return ResourceManager.GetString("KOND_LBL_KALB_WIRKUNG_PROFIL", resourceCulture);
            }
        }
        
        public static string KOND_LBL_KALB_WIRKUNG_WERT {
            get {
                return ResourceManager.GetString("KOND_LBL_KALB_WIRKUNG_WERT", resourceCulture);
            }
        }
        
        public static string KOND_LBL_KALB_WIRKUNG_WOCHENTAG {
            get {
                return ResourceManager.GetString("KOND_LBL_KALB_WIRKUNG_WOCHENTAG", resourceCulture);
            }
        }
        
        public static string KOND_LBL_KALB_WOCHEN {
            get {
                return ResourceManager.GetString("KOND_LBL_KALB_WOCHEN", resourceCulture);
            }
        }
        
        public static string KOND_LBL_KALB_WOCHENENDE {
            get {
                return ResourceManager.GetString("KOND_LBL_KALB_WOCHENENDE", resourceCulture);
            }
        }
        
        public static string KOND_LBL_KALB_WOCHENPROFILE {
            get {
                return ResourceManager.GetString("KOND_LBL_KALB_WOCHENPROFILE", resourceCulture);
            }
        }
        
        public static string KOND_LBL_KALB_WOCHENTAG {
            get {
                return ResourceManager.GetString("KOND_LBL_KALB_WOCHENTAG", resourceCulture);
            }
        }
        
        public static string KOND_LBL_KALB_WOCHE_NAME {
            get {
                return ResourceManager.GetString("KOND_LBL_KALB_WOCHE_NAME", resourceCulture);
            }
        }
        
        public static string KOND_LBL_KALB_ZIEL {
            get {
                return ResourceManager.GetString("KOND_LBL_KALB_ZIEL", resourceCulture);
            }
        }
        
        public static string KOND_LBL_KALB_ZIELTAG {
            get {
                return ResourceManager.GetString("KOND_LBL_KALB_ZIELTAG", resourceCulture);
            }
        }
        
        public static string KOND_LBL_KALB_ZUORDNUNG {
            get {
                return ResourceManager.GetString("KOND_LBL_KALB_ZUORDNUNG", resourceCulture);
            }
        }
        
        public static string KOND_LBL_KATALOG_KALENDER {
            get {
                return ResourceManager.GetString("KOND_LBL_KATALOG_KALENDER", resourceCulture);
            }
        }
        
        public static string KOND_LBL_KLAPP_EINZELTAGE_ANZAHL {
            get {
                return ResourceManager.GetString("KOND_LBL_KLAPP_EINZELTAGE_ANZAHL", resourceCulture);
            }
        }
        
        public static string KOND_LBL_KLAPP_EINZELTAGE_EINER {
            get {
                return ResourceManager.GetString("KOND_LBL_KLAPP_EINZELTAGE_EINER", resourceCulture);
            }
        }
        
        public static string KOND_LBL_KOMFORTSOLLWERT {
            get {
                return ResourceManager.GetString("KOND_LBL_KOMFORTSOLLWERT", resourceCulture);
            }
        }
        
        public static string KOND_LBL_KOPIEREN_NACH {
            get {
                return ResourceManager.GetString("KOND_LBL_KOPIEREN_NACH", resourceCulture);
            }
        }
        
        public static string KOND_LBL_KOPIERZIEL {
            get {
                return ResourceManager.GetString("KOND_LBL_KOPIERZIEL", resourceCulture);
            }
        }
        
        public static string KOND_LBL_MATRIX {
            get {
                return ResourceManager.GetString("KOND_LBL_MATRIX", resourceCulture);
            }
        }
        
        public static string KOND_LBL_MAXRAUMTEMPERATUR {
            get {
                return ResourceManager.GetString("KOND_LBL_MAXRAUMTEMPERATUR", resourceCulture);
            }
        }
        
        public static string KOND_LBL_NACHTAUSKUEHLUNG {
            get {
                return ResourceManager.GetString("KOND_LBL_NACHTAUSKUEHLUNG", resourceCulture);
            }
        }
        
        public static string KOND_LBL_NACHTFENSTER {
            get {
                return ResourceManager.GetString("KOND_LBL_NACHTFENSTER", resourceCulture);
            }
        }
        
        public static string KOND_LBL_NACHTFENSTER_BIS {
            get {
                return ResourceManager.GetString("KOND_LBL_NACHTFENSTER_BIS", resourceCulture);
            }
        }
        
        public static string KOND_LBL_NACHTFENSTER_VON {
            get {
                return ResourceManager.GetString("KOND_LBL_NACHTFENSTER_VON", resourceCulture);
            }
        }
        
        public static string KOND_LBL_NORMWERTE_GRUNDLUFT {
            get {
                return ResourceManager.GetString("KOND_LBL_NORMWERTE_GRUNDLUFT", resourceCulture);
            }
        }
        
        public static string KOND_LBL_NORMWERTE_GRUND_NICHTWOHNEN {
            get {
                return ResourceManager.GetString("KOND_LBL_NORMWERTE_GRUND_NICHTWOHNEN", resourceCulture);
            }
        }
        
        public static string KOND_LBL_NORMWERTE_GRUND_WOHNEN {
            get {
                return ResourceManager.GetString("KOND_LBL_NORMWERTE_GRUND_WOHNEN", resourceCulture);
            }
        }
        
        public static string KOND_LBL_NORMWERTE_NACHT {
            get {
                return ResourceManager.GetString("KOND_LBL_NORMWERTE_NACHT", resourceCulture);
            }
        }
        
        public static string KOND_LBL_NORMWERTE_SOMMER {
            get {
                return ResourceManager.GetString("KOND_LBL_NORMWERTE_SOMMER", resourceCulture);
            }
        }
        
        public static string KOND_LBL_NORMWERTE_TITEL {
            get {
                return ResourceManager.GetString("KOND_LBL_NORMWERTE_TITEL", resourceCulture);
            }
        }
        
        public static string KOND_LBL_NUTZERLUEFTUNG {
            get {
                return ResourceManager.GetString("KOND_LBL_NUTZERLUEFTUNG", resourceCulture);
            }
        }
        
        public static string KOND_LBL_NUTZUNG_BUERO {
            get {
                return ResourceManager.GetString("KOND_LBL_NUTZUNG_BUERO", resourceCulture);
            }
        }
        
        public static string KOND_LBL_NUTZUNG_KEINE {
            get {
                return ResourceManager.GetString("KOND_LBL_NUTZUNG_KEINE", resourceCulture);
            }
        }
        
        public static string KOND_LBL_NUTZUNG_SCHULE {
            get {
                return ResourceManager.GetString("KOND_LBL_NUTZUNG_SCHULE", resourceCulture);
            }
        }
        
        public static string KOND_LBL_NUTZUNG_SONSTIGE {
            get {
                return ResourceManager.GetString("KOND_LBL_NUTZUNG_SONSTIGE", resourceCulture);
            }
        }
        
        public static string KOND_LBL_NUTZUNG_WOHNEN {
            get {
                return ResourceManager.GetString("KOND_LBL_NUTZUNG_WOHNEN", resourceCulture);
            }
        }
        
        public static string KOND_LBL_PERIODEN {
            get {
                return ResourceManager.GetString("KOND_LBL_PERIODEN", resourceCulture);
            }
        }
        
        public static string KOND_LBL_REITER {
            get {
                return ResourceManager.GetString("KOND_LBL_REITER", resourceCulture);
            }
        }
        
        public static string KOND_LBL_SAISON_ENDE {
            get {
                return ResourceManager.GetString("KOND_LBL_SAISON_ENDE", resourceCulture);
            }
        }
        
        public static string KOND_LBL_SAISON_START {
            get {
                return ResourceManager.GetString("KOND_LBL_SAISON_START", resourceCulture);
            }
        }
        
        public static string KOND_LBL_SOMMERLUEFTUNG {
            get {
                return ResourceManager.GetString("KOND_LBL_SOMMERLUEFTUNG", resourceCulture);
            }
        }
        
        public static string KOND_LBL_SPALTE_AKTIONEN {
            get {
                return ResourceManager.GetString("KOND_LBL_SPALTE_AKTIONEN", resourceCulture);
            }
        }
        
        public static string KOND_LBL_SPALTE_ART {
            get {
                return ResourceManager.GetString("KOND_LBL_SPALTE_ART", resourceCulture);
            }
        }
        
        public static string KOND_LBL_SPALTE_BIS {
            get {
                return ResourceManager.GetString("KOND_LBL_SPALTE_BIS", resourceCulture);
            }
        }
        
        public static string KOND_LBL_SPALTE_GERAETE {
            get {
                return ResourceManager.GetString("KOND_LBL_SPALTE_GERAETE", resourceCulture);
            }
        }
        
        public static string KOND_LBL_SPALTE_HEIZEN {
            get {
                return ResourceManager.GetString("KOND_LBL_SPALTE_HEIZEN", resourceCulture);
            }
        }
        
        public static string KOND_LBL_SPALTE_KUEHLEN {
            get {
                return ResourceManager.GetString("KOND_LBL_SPALTE_KUEHLEN", resourceCulture);
            }
        }
        
        public static string KOND_LBL_SPALTE_LUEFTUNG {
            get {
                return ResourceManager.GetString("KOND_LBL_SPALTE_LUEFTUNG", resourceCulture);
            }
        }
        
        public static string KOND_LBL_SPALTE_NAME {
            get {
                return ResourceManager.GetString("KOND_LBL_SPALTE_NAME", resourceCulture);
            }
        }
        
        public static string KOND_LBL_SPALTE_PERSONEN {
            get {
                return ResourceManager.GetString("KOND_LBL_SPALTE_PERSONEN", resourceCulture);
            }
        }
        
        public static string KOND_LBL_SPALTE_RANG {
            get {
                return ResourceManager.GetString("KOND_LBL_SPALTE_RANG", resourceCulture);
            }
        }
        
        public static string KOND_LBL_SPALTE_VON {
            get {
                return ResourceManager.GetString("KOND_LBL_SPALTE_VON", resourceCulture);
            }
        }
        
        public static string KOND_LBL_SPALTE_WERT {
            get {
                return ResourceManager.GetString("KOND_LBL_SPALTE_WERT", resourceCulture);
            }
        }
        
        public static string KOND_LBL_SP_ZONE_NACHTAUSKUEHLUNG {
            get {
                return ResourceManager.GetString("KOND_LBL_SP_ZONE_NACHTAUSKUEHLUNG", resourceCulture);
            }
        }
        
        public static string KOND_LBL_STANDARDWOCHE {
            get {
                return ResourceManager.GetString("KOND_LBL_STANDARDWOCHE", resourceCulture);
            }
        }
        
        public static string KOND_LBL_STUNDEN_NACHTAUSKUEHLUNG {
            get {
                return ResourceManager.GetString("KOND_LBL_STUNDEN_NACHTAUSKUEHLUNG", resourceCulture);
            }
        }
        
        public static string KOND_LBL_TEPPICHBILD {
            get {
                return ResourceManager.GetString("KOND_LBL_TEPPICHBILD", resourceCulture);
            }
        }
        
        public static string KOND_LBL_TT_FEIERTAG {
            get {
                return ResourceManager.GetString("KOND_LBL_TT_FEIERTAG", resourceCulture);
            }
        }
        
        public static string KOND_LBL_TT_GROESSE {
            get {
                return ResourceManager.GetString("KOND_LBL_TT_GROESSE", resourceCulture);
            }
        }
        
        public static string KOND_LBL_TT_WERKTAG {
            get {
                return ResourceManager.GetString("KOND_LBL_TT_WERKTAG", resourceCulture);
            }
        }
        
        public static string KOND_LBL_TT_WOCHENENDTAG {
            get {
                return ResourceManager.GetString("KOND_LBL_TT_WOCHENENDTAG", resourceCulture);
            }
        }
        
        public static string KOND_LBL_TT_WOCHENTAGE {
            get {
                return ResourceManager.GetString("KOND_LBL_TT_WOCHENTAGE", resourceCulture);
            }
        }
        
        public static string KOND_LBL_VERWALTUNG {
            get {
                return ResourceManager.GetString("KOND_LBL_VERWALTUNG", resourceCulture);
            }
        }
        
        public static string KOND_LBL_VORLAGE_ALLE {
            get {
                return ResourceManager.GetString("KOND_LBL_VORLAGE_ALLE", resourceCulture);
            }
        }
        
        public static string KOND_LBL_VORLAGE_AUSGELIEFERT {
            get {
                return ResourceManager.GetString("KOND_LBL_VORLAGE_AUSGELIEFERT", resourceCulture);
            }
        }
        
        public static string KOND_LBL_VORLAGE_AUSWAHL {
            get {
                return ResourceManager.GetString("KOND_LBL_VORLAGE_AUSWAHL", resourceCulture);
            }
        }
        
        public static string KOND_LBL_VORLAGE_BESCHREIBUNG {
            get {
                return ResourceManager.GetString("KOND_LBL_VORLAGE_BESCHREIBUNG", resourceCulture);
            }
        }
        
        public static string KOND_LBL_VORLAGE_EIGEN {
            get {
                return ResourceManager.GetString("KOND_LBL_VORLAGE_EIGEN", resourceCulture);
            }
        }
        
        public static string KOND_LBL_VORLAGE_NAME {
            get {
                return ResourceManager.GetString("KOND_LBL_VORLAGE_NAME", resourceCulture);
            }
        }
        
        public static string KOND_LBL_VORLAGE_NUTZUNG {
            get {
                return ResourceManager.GetString("KOND_LBL_VORLAGE_NUTZUNG", resourceCulture);
            }
        }
        
        public static string KOND_LBL_VORSCHAU_WOCHE {
            get {
                return ResourceManager.GetString("KOND_LBL_VORSCHAU_WOCHE", resourceCulture);
            }
        }
        
        public static string KOND_LBL_WERKZEUG_FEIERTAGE {
            get {
                return ResourceManager.GetString("KOND_LBL_WERKZEUG_FEIERTAGE", resourceCulture);
            }
        }
        
        public static string KOND_LBL_WERKZEUG_ZEITSTRUKTUR {
            get {
                return ResourceManager.GetString("KOND_LBL_WERKZEUG_ZEITSTRUKTUR", resourceCulture);
            }
        }
        
        public static string KOND_LBL_WIE_ANWESENHEIT {
            get {
                return ResourceManager.GetString("KOND_LBL_WIE_ANWESENHEIT", resourceCulture);
            }
        }
        
        public static string KOND_LBL_WIE_HEIZUNG {
            get {
                return ResourceManager.GetString("KOND_LBL_WIE_HEIZUNG", resourceCulture);
            }
        }
        
        public static string KOND_LBL_WOCHENRASTER {
            get {
                return ResourceManager.GetString("KOND_LBL_WOCHENRASTER", resourceCulture);
            }
        }
        
        public static string KOND_LBL_WOCHENTAG {
            get {
                return ResourceManager.GetString("KOND_LBL_WOCHENTAG", resourceCulture);
            }
        }
        
        public static string KOND_LBL_ZEILE_FERIEN {
            get {
                return ResourceManager.GetString("KOND_LBL_ZEILE_FERIEN", resourceCulture);
            }
        }
        
        public static string KOND_LBL_ZEILE_NACHT {
            get {
                return ResourceManager.GetString("KOND_LBL_ZEILE_NACHT", resourceCulture);
            }
        }
        
        public static string KOND_LBL_ZEILE_NENNWERT {
            get {
                return ResourceManager.GetString("KOND_LBL_ZEILE_NENNWERT", resourceCulture);
            }
        }
        
        public static string KOND_LBL_ZEILE_SAISON {
            get {
                return ResourceManager.GetString("KOND_LBL_ZEILE_SAISON", resourceCulture);
            }
        }
        
        public static string KOND_LBL_ZEILE_TAG {
            get {
                return ResourceManager.GetString("KOND_LBL_ZEILE_TAG", resourceCulture);
            }
        }
        
        public static string KOND_LBL_ZEILE_VORLAGE {
            get {
                return ResourceManager.GetString("KOND_LBL_ZEILE_VORLAGE", resourceCulture);
            }
        }
        
        public static string KOND_LBL_ZEILE_WOCHENENDE {
            get {
                return ResourceManager.GetString("KOND_LBL_ZEILE_WOCHENENDE", resourceCulture);
            }
        }
        
        public static string KOND_LBL_ZEITFENSTER {
            get {
                return ResourceManager.GetString("KOND_LBL_ZEITFENSTER", resourceCulture);
            }
        }
        
        public static string KOND_LBL_ZEITFENSTER_BIS {
            get {
                return ResourceManager.GetString("KOND_LBL_ZEITFENSTER_BIS", resourceCulture);
            }
        }
        
        public static string KOND_LBL_ZEITFENSTER_TAGE {
            get {
                return ResourceManager.GetString("KOND_LBL_ZEITFENSTER_TAGE", resourceCulture);
            }
        }
        
        public static string KOND_LBL_ZEITFENSTER_VON {
            get {
                return ResourceManager.GetString("KOND_LBL_ZEITFENSTER_VON", resourceCulture);
            }
        }
        
        public static string KOND_LBL_ZEITFENSTER_WERT {
            get {
                return ResourceManager.GetString("KOND_LBL_ZEITFENSTER_WERT", resourceCulture);
            }
        }
        
        public static string KOND_LBL_ZONE_KALENDER {
            get {
                return ResourceManager.GetString("KOND_LBL_ZONE_KALENDER", resourceCulture);
            }
        }
        
        public static string KOND_MSG_ABSENKSOLLWERT_AUSSERHALB {
            get {
                return ResourceManager.GetString("KOND_MSG_ABSENKSOLLWERT_AUSSERHALB", resourceCulture);
            }
        }
        
        public static string KOND_MSG_ABSENKSOLLWERT_FEHLT {
            get {
                return ResourceManager.GetString("KOND_MSG_ABSENKSOLLWERT_FEHLT", resourceCulture);
            }
        }
        
        public static string KOND_MSG_ABSENKSOLLWERT_UNTER_KOMFORT {
            get {
                return ResourceManager.GetString("KOND_MSG_ABSENKSOLLWERT_UNTER_KOMFORT", resourceCulture);
            }
        }
        
        public static string KOND_MSG_ARBEITSSTAND_UNGUELTIG {
            get {
                return ResourceManager.GetString("KOND_MSG_ARBEITSSTAND_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string KOND_MSG_BEDIENUNG_EINHEIT {
            get {
                return ResourceManager.GetString("KOND_MSG_BEDIENUNG_EINHEIT", resourceCulture);
            }
        }
        
        public static string KOND_MSG_BEDIENUNG_FERIEN_ZONE {
            get {
                return ResourceManager.GetString("KOND_MSG_BEDIENUNG_FERIEN_ZONE", resourceCulture);
            }
        }
        
        public static string KOND_MSG_BEDIENUNG_FERIEN_ZU_VIELE {
            get {
                return ResourceManager.GetString("KOND_MSG_BEDIENUNG_FERIEN_ZU_VIELE", resourceCulture);
            }
        }
        
        public static string KOND_MSG_BEDIENUNG_KEINE_GROESSE {
            get {
                return ResourceManager.GetString("KOND_MSG_BEDIENUNG_KEINE_GROESSE", resourceCulture);
            }
        }
        
        public static string KOND_MSG_BEDIENUNG_LAND {
            get {
                return ResourceManager.GetString("KOND_MSG_BEDIENUNG_LAND", resourceCulture);
            }
        }
        
        public static string KOND_MSG_BEDIENUNG_MONAT {
            get {
                return ResourceManager.GetString("KOND_MSG_BEDIENUNG_MONAT", resourceCulture);
            }
        }
        
        public static string KOND_MSG_BEDIENUNG_MONAT_LEER {
            get {
                return ResourceManager.GetString("KOND_MSG_BEDIENUNG_MONAT_LEER", resourceCulture);
            }
        }
        
        public static string KOND_MSG_BEDIENUNG_PROFIL_FEHLT {
            get {
                return ResourceManager.GetString("KOND_MSG_BEDIENUNG_PROFIL_FEHLT", resourceCulture);
            }
        }
        
        public static string KOND_MSG_BEDIENUNG_WOCHE {
            get {
                return ResourceManager.GetString("KOND_MSG_BEDIENUNG_WOCHE", resourceCulture);
            }
        }
        
        public static string KOND_MSG_BEDIENUNG_WOCHENENDE {
            get {
                return ResourceManager.GetString("KOND_MSG_BEDIENUNG_WOCHENENDE", resourceCulture);
            }
        }
        
        public static string KOND_MSG_BEDIENUNG_WOCHE_NAME {
            get {
                return ResourceManager.GetString("KOND_MSG_BEDIENUNG_WOCHE_NAME", resourceCulture);
            }
        }
        
        public static string KOND_MSG_BEDIENUNG_WOCHE_VERWIESEN {
            get {
                return ResourceManager.GetString("KOND_MSG_BEDIENUNG_WOCHE_VERWIESEN", resourceCulture);
            }
        }
        
        public static string KOND_MSG_BEDIENUNG_ZEILE_DOPPELT {
            get {
                return ResourceManager.GetString("KOND_MSG_BEDIENUNG_ZEILE_DOPPELT", resourceCulture);
            }
        }
        
        public static string KOND_MSG_BEDIENUNG_ZEILE_FEHLT {
            get {
                return ResourceManager.GetString("KOND_MSG_BEDIENUNG_ZEILE_FEHLT", resourceCulture);
            }
        }
        
        public static string KOND_MSG_BEDIENUNG_ZELLEN {
            get {
                return ResourceManager.GetString("KOND_MSG_BEDIENUNG_ZELLEN", resourceCulture);
            }
        }
        
        public static string KOND_MSG_DUPLIKAT_ZUSATZ {
            get {
                return ResourceManager.GetString("KOND_MSG_DUPLIKAT_ZUSATZ", resourceCulture);
            }
        }
        
        public static string KOND_MSG_EIGNER_FEHLT {
            get {
                return ResourceManager.GetString("KOND_MSG_EIGNER_FEHLT", resourceCulture);
            }
        }
        
        public static string KOND_MSG_FUNDSTELLE_RANG_STELLE {
            get {
                return ResourceManager.GetString("KOND_MSG_FUNDSTELLE_RANG_STELLE", resourceCulture);
            }
        }
        
        public static string KOND_MSG_HERKUNFT_VORLAGE {
            get {
                return ResourceManager.GetString("KOND_MSG_HERKUNFT_VORLAGE", resourceCulture);
            }
        }
        
        public static string KOND_MSG_KATALOGBAU_GESPERRT {
            get {
                return ResourceManager.GetString("KOND_MSG_KATALOGBAU_GESPERRT", resourceCulture);
            }
        }
        
        public static string KOND_MSG_KATALOG_FEHLT {
            get {
                return ResourceManager.GetString("KOND_MSG_KATALOG_FEHLT", resourceCulture);
            }
        }
        
        public static string KOND_MSG_KEIN_KALENDER {
            get {
                return ResourceManager.GetString("KOND_MSG_KEIN_KALENDER", resourceCulture);
            }
        }
        
        public static string KOND_MSG_KOMFORTSOLLWERT_AUSSERHALB {
            get {
                return ResourceManager.GetString("KOND_MSG_KOMFORTSOLLWERT_AUSSERHALB", resourceCulture);
            }
        }
        
        public static string KOND_MSG_KOMFORTSOLLWERT_FEHLT {
            get {
                return ResourceManager.GetString("KOND_MSG_KOMFORTSOLLWERT_FEHLT", resourceCulture);
            }
        }
        
        public static string KOND_MSG_KOPF_NICHT_ANGELEGT {
            get {
                return ResourceManager.GetString("KOND_MSG_KOPF_NICHT_ANGELEGT", resourceCulture);
            }
        }
        
        public static string KOND_MSG_KOPIE_BESCHREIBUNG {
            get {
                return ResourceManager.GetString("KOND_MSG_KOPIE_BESCHREIBUNG", resourceCulture);
            }
        }
        
        public static string KOND_MSG_KOPIE_GLEICHER_EIGNER {
            get {
                return ResourceManager.GetString("KOND_MSG_KOPIE_GLEICHER_EIGNER", resourceCulture);
            }
        }
        
        public static string KOND_MSG_KOPIE_HERKUNFT {
            get {
                return ResourceManager.GetString("KOND_MSG_KOPIE_HERKUNFT", resourceCulture);
            }
        }
        
        public static string KOND_MSG_KOPIE_RICHTUNG {
            get {
                return ResourceManager.GetString("KOND_MSG_KOPIE_RICHTUNG", resourceCulture);
            }
        }
        
        public static string KOND_MSG_PERIODEN_ZU_VIELE {
            get {
                return ResourceManager.GetString("KOND_MSG_PERIODEN_ZU_VIELE", resourceCulture);
            }
        }
        
        public static string KOND_MSG_PERIODE_ART {
            get {
                return ResourceManager.GetString("KOND_MSG_PERIODE_ART", resourceCulture);
            }
        }
        
        public static string KOND_MSG_PERIODE_FEHLT {
            get {
                return ResourceManager.GetString("KOND_MSG_PERIODE_FEHLT", resourceCulture);
            }
        }
        
        public static string KOND_MSG_PERIODE_FEIERTAG {
            get {
                return ResourceManager.GetString("KOND_MSG_PERIODE_FEIERTAG", resourceCulture);
            }
        }
        
        public static string KOND_MSG_PERIODE_MATRIXBEREICH {
            get {
                return ResourceManager.GetString("KOND_MSG_PERIODE_MATRIXBEREICH", resourceCulture);
            }
        }
        
        public static string KOND_MSG_PERIODE_NAME {
            get {
                return ResourceManager.GetString("KOND_MSG_PERIODE_NAME", resourceCulture);
            }
        }
        
        public static string KOND_MSG_PERIODE_TAG {
            get {
                return ResourceManager.GetString("KOND_MSG_PERIODE_TAG", resourceCulture);
            }
        }
        
        public static string KOND_MSG_RANG_BAND_VOLL {
            get {
                return ResourceManager.GetString("KOND_MSG_RANG_BAND_VOLL", resourceCulture);
            }
        }
        
        public static string KOND_MSG_RANG_BELEGT {
            get {
                return ResourceManager.GetString("KOND_MSG_RANG_BELEGT", resourceCulture);
            }
        }
        
        public static string KOND_MSG_RANG_DOPPELT {
            get {
                return ResourceManager.GetString("KOND_MSG_RANG_DOPPELT", resourceCulture);
            }
        }
        
        public static string KOND_MSG_RANG_NICHT_EIGENBAND {
            get {
                return ResourceManager.GetString("KOND_MSG_RANG_NICHT_EIGENBAND", resourceCulture);
            }
        }
        
        public static string KOND_MSG_RANG_OBEN {
            get {
                return ResourceManager.GetString("KOND_MSG_RANG_OBEN", resourceCulture);
            }
        }
        
        public static string KOND_MSG_RANG_UNTEN {
            get {
                return ResourceManager.GetString("KOND_MSG_RANG_UNTEN", resourceCulture);
            }
        }
        
        public static string KOND_MSG_SOLLWERTPROFIL_FEHLT {
            get {
                return ResourceManager.GetString("KOND_MSG_SOLLWERTPROFIL_FEHLT", resourceCulture);
            }
        }
        
        public static string KOND_MSG_SP_KALENDER {
            get {
                return ResourceManager.GetString("KOND_MSG_SP_KALENDER", resourceCulture);
            }
        }
        
        public static string KOND_MSG_TEPPICH_ACHSE_STUNDE {
            get {
                return ResourceManager.GetString("KOND_MSG_TEPPICH_ACHSE_STUNDE", resourceCulture);
            }
        }
        
        public static string KOND_MSG_TEPPICH_ACHSE_WOCHE {
            get {
                return ResourceManager.GetString("KOND_MSG_TEPPICH_ACHSE_WOCHE", resourceCulture);
            }
        }
        
        public static string KOND_MSG_TEPPICH_ART_BETRIEBSPAUSE {
            get {
                return ResourceManager.GetString("KOND_MSG_TEPPICH_ART_BETRIEBSPAUSE", resourceCulture);
            }
        }
        
        public static string KOND_MSG_TEPPICH_ART_FEIERTAG {
            get {
                return ResourceManager.GetString("KOND_MSG_TEPPICH_ART_FEIERTAG", resourceCulture);
            }
        }
        
        public static string KOND_MSG_TEPPICH_ART_FERIEN {
            get {
                return ResourceManager.GetString("KOND_MSG_TEPPICH_ART_FERIEN", resourceCulture);
            }
        }
        
        public static string KOND_MSG_TEPPICH_ART_ZEITRAUM {
            get {
                return ResourceManager.GetString("KOND_MSG_TEPPICH_ART_ZEITRAUM", resourceCulture);
            }
        }
        
        public static string KOND_MSG_TEPPICH_AUS {
            get {
                return ResourceManager.GetString("KOND_MSG_TEPPICH_AUS", resourceCulture);
            }
        }
        
        public static string KOND_MSG_TEPPICH_DATUM {
            get {
                return ResourceManager.GetString("KOND_MSG_TEPPICH_DATUM", resourceCulture);
            }
        }
        
        public static string KOND_MSG_TEPPICH_DATUM_MONAT {
            get {
                return ResourceManager.GetString("KOND_MSG_TEPPICH_DATUM_MONAT", resourceCulture);
            }
        }
        
        public static string KOND_MSG_TEPPICH_GERAETE {
            get {
                return ResourceManager.GetString("KOND_MSG_TEPPICH_GERAETE", resourceCulture);
            }
        }
        
        public static string KOND_MSG_TEPPICH_HEIZEN {
            get {
                return ResourceManager.GetString("KOND_MSG_TEPPICH_HEIZEN", resourceCulture);
            }
        }
        
        public static string KOND_MSG_TEPPICH_KUEHLEN {
            get {
                return ResourceManager.GetString("KOND_MSG_TEPPICH_KUEHLEN", resourceCulture);
            }
        }
        
        public static string KOND_MSG_TEPPICH_LEER {
            get {
                return ResourceManager.GetString("KOND_MSG_TEPPICH_LEER", resourceCulture);
            }
        }
        
        public static string KOND_MSG_TEPPICH_LUEFTUNG {
            get {
                return ResourceManager.GetString("KOND_MSG_TEPPICH_LUEFTUNG", resourceCulture);
            }
        }
        
        public static string KOND_MSG_TEPPICH_MONATE {
            get {
                return ResourceManager.GetString("KOND_MSG_TEPPICH_MONATE", resourceCulture);
            }
        }
        
        public static string KOND_MSG_TEPPICH_PERSONEN {
            get {
                return ResourceManager.GetString("KOND_MSG_TEPPICH_PERSONEN", resourceCulture);
            }
        }
        
        public static string KOND_MSG_TEPPICH_QUELLE_GEMISCHT {
            get {
                return ResourceManager.GetString("KOND_MSG_TEPPICH_QUELLE_GEMISCHT", resourceCulture);
            }
        }
        
        public static string KOND_MSG_TEPPICH_QUELLE_GRUNDANGABE {
            get {
                return ResourceManager.GetString("KOND_MSG_TEPPICH_QUELLE_GRUNDANGABE", resourceCulture);
            }
        }
        
        public static string KOND_MSG_TEPPICH_QUELLE_PERIODE {
            get {
                return ResourceManager.GetString("KOND_MSG_TEPPICH_QUELLE_PERIODE", resourceCulture);
            }
        }
        
        public static string KOND_MSG_TEPPICH_QUELLE_SAISON {
            get {
                return ResourceManager.GetString("KOND_MSG_TEPPICH_QUELLE_SAISON", resourceCulture);
            }
        }
        
        public static string KOND_MSG_TEPPICH_QUELLE_WOCHE {
            get {
                return ResourceManager.GetString("KOND_MSG_TEPPICH_QUELLE_WOCHE", resourceCulture);
            }
        }
        
        public static string KOND_MSG_TEPPICH_STUNDEN {
            get {
                return ResourceManager.GetString("KOND_MSG_TEPPICH_STUNDEN", resourceCulture);
            }
        }
        
        public static string KOND_MSG_TEPPICH_TITEL {
            get {
                return ResourceManager.GetString("KOND_MSG_TEPPICH_TITEL", resourceCulture);
            }
        }
        
        public static string KOND_MSG_TEPPICH_TITEL_RASTER {
            get {
                return ResourceManager.GetString("KOND_MSG_TEPPICH_TITEL_RASTER", resourceCulture);
            }
        }
    }
}
