namespace WindowsFormsApplication1.MyResource {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Durch die StronglyTypedResourceBuilder-Klasse, die vom Tool StronglyTypedResourceBuilder
    // über ein Tool wie ResGen oder Visual Studio automatisch generiert wurde.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen dann ResGen
    // mit der Option /str erneut aus, oder erstellen Sie Ihr VS-Projekt neu.
    public partial class Resource {
        
        public static string FLOTTE_OPT_ZIEL {
            get {
                return ResourceManager.GetString("FLOTTE_OPT_ZIEL", resourceCulture);
            }
        }
        
        public static string FLOTTE_OPT_ZIEL_TEXT {
            get {
                return ResourceManager.GetString("FLOTTE_OPT_ZIEL_TEXT", resourceCulture);
            }
        }
        
        public static string FLOTTE_PEAKMODUS_ADAPTIV {
            get {
                return ResourceManager.GetString("FLOTTE_PEAKMODUS_ADAPTIV", resourceCulture);
            }
        }
        
        public static string FLOTTE_PEAKMODUS_FEST {
            get {
                return ResourceManager.GetString("FLOTTE_PEAKMODUS_FEST", resourceCulture);
            }
        }
        
        public static string FLOTTE_PEAK_BTN_BESTIMMEN {
            get {
                return ResourceManager.GetString("FLOTTE_PEAK_BTN_BESTIMMEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_PEAK_BTN_GRUNDLAST {
            get {
                return ResourceManager.GetString("FLOTTE_PEAK_BTN_GRUNDLAST", resourceCulture);
            }
        }
        
        public static string FLOTTE_PEAK_BTN_VORAUSSCHAU {
            get {
                return ResourceManager.GetString("FLOTTE_PEAK_BTN_VORAUSSCHAU", resourceCulture);
            }
        }
        
        public static string FLOTTE_PEAK_BTN_VORSCHLAG {
            get {
                return ResourceManager.GetString("FLOTTE_PEAK_BTN_VORSCHLAG", resourceCulture);
            }
        }
        
        public static string FLOTTE_PEAK_FRAGE {
            get {
                return ResourceManager.GetString("FLOTTE_PEAK_FRAGE", resourceCulture);
            }
        }
        
        public static string FLOTTE_PEAK_GESPERRT {
            get {
                return ResourceManager.GetString("FLOTTE_PEAK_GESPERRT", resourceCulture);
            }
        }
        
        public static string FLOTTE_PEAK_LAUF {
            get {
                return ResourceManager.GetString("FLOTTE_PEAK_LAUF", resourceCulture);
            }
        }
        
        public static string FLOTTE_PEAK_NETZLADUNG_JA {
            get {
                return ResourceManager.GetString("FLOTTE_PEAK_NETZLADUNG_JA", resourceCulture);
            }
        }
        
        public static string FLOTTE_PEAK_NETZLADUNG_NEIN {
            get {
                return ResourceManager.GetString("FLOTTE_PEAK_NETZLADUNG_NEIN", resourceCulture);
            }
        }
        
        public static string FLOTTE_PEAK_RATSCHE_JA {
            get {
                return ResourceManager.GetString("FLOTTE_PEAK_RATSCHE_JA", resourceCulture);
            }
        }
        
        public static string FLOTTE_PEAK_RATSCHE_NEIN {
            get {
                return ResourceManager.GetString("FLOTTE_PEAK_RATSCHE_NEIN", resourceCulture);
            }
        }
        
        public static string FLOTTE_PEAK_STARTWERT_HERLEITUNG {
            get {
                return ResourceManager.GetString("FLOTTE_PEAK_STARTWERT_HERLEITUNG", resourceCulture);
            }
        }
        
        public static string FLOTTE_PEAK_TITEL {
            get {
                return ResourceManager.GetString("FLOTTE_PEAK_TITEL", resourceCulture);
            }
        }
        
        public static string FLOTTE_PLANER_FEHLT {
            get {
                return ResourceManager.GetString("FLOTTE_PLANER_FEHLT", resourceCulture);
            }
        }
        
        public static string FLOTTE_PLANER_LAUF_GESPERRT {
            get {
                return ResourceManager.GetString("FLOTTE_PLANER_LAUF_GESPERRT", resourceCulture);
            }
        }
        
        public static string FLOTTE_PLANER_PROFIL {
            get {
                return ResourceManager.GetString("FLOTTE_PLANER_PROFIL", resourceCulture);
            }
        }
        
        public static string FLOTTE_PLANER_ZIEL_GESPERRT {
            get {
                return ResourceManager.GetString("FLOTTE_PLANER_ZIEL_GESPERRT", resourceCulture);
            }
        }
        
        public static string FLOTTE_PL_ARBEITSLOS {
            get {
                return ResourceManager.GetString("FLOTTE_PL_ARBEITSLOS", resourceCulture);
            }
        }
        
        public static string FLOTTE_PL_BETRIEB_NIEDRIG {
            get {
                return ResourceManager.GetString("FLOTTE_PL_BETRIEB_NIEDRIG", resourceCulture);
            }
        }
        
        public static string FLOTTE_PL_GRUENDE {
            get {
                return ResourceManager.GetString("FLOTTE_PL_GRUENDE", resourceCulture);
            }
        }
        
        public static string FLOTTE_PL_GRUND_DECKEL_NETZLADEVERBOT {
            get {
                return ResourceManager.GetString("FLOTTE_PL_GRUND_DECKEL_NETZLADEVERBOT", resourceCulture);
            }
        }
        
        public static string FLOTTE_PL_GRUND_DECKEL_PEAKREGEL {
            get {
                return ResourceManager.GetString("FLOTTE_PL_GRUND_DECKEL_PEAKREGEL", resourceCulture);
            }
        }
        
        public static string FLOTTE_PL_GRUND_ENTLADUNG_LEER {
            get {
                return ResourceManager.GetString("FLOTTE_PL_GRUND_ENTLADUNG_LEER", resourceCulture);
            }
        }
        
        public static string FLOTTE_PL_GRUND_KEINE_ENTLADUNG {
            get {
                return ResourceManager.GetString("FLOTTE_PL_GRUND_KEINE_ENTLADUNG", resourceCulture);
            }
        }
        
        public static string FLOTTE_PL_GRUND_KEINE_LADUNG {
            get {
                return ResourceManager.GetString("FLOTTE_PL_GRUND_KEINE_LADUNG", resourceCulture);
            }
        }
        
        public static string FLOTTE_PL_GRUND_LAST_UEBER_PEAK {
            get {
                return ResourceManager.GetString("FLOTTE_PL_GRUND_LAST_UEBER_PEAK", resourceCulture);
            }
        }
        
        public static string FLOTTE_PL_GRUND_ZEILE {
            get {
                return ResourceManager.GetString("FLOTTE_PL_GRUND_ZEILE", resourceCulture);
            }
        }
        
        public static string FLOTTE_PL_KEIN_GRUND {
            get {
                return ResourceManager.GetString("FLOTTE_PL_KEIN_GRUND", resourceCulture);
            }
        }
        
        public static string FLOTTE_PL_PEAK_UEBER_REFERENZ {
            get {
                return ResourceManager.GetString("FLOTTE_PL_PEAK_UEBER_REFERENZ", resourceCulture);
            }
        }
        
        public static string FLOTTE_PL_PEAK_UNTER_TAGESMINIMUM {
            get {
                return ResourceManager.GetString("FLOTTE_PL_PEAK_UNTER_TAGESMINIMUM", resourceCulture);
            }
        }
        
        public static string FLOTTE_PL_START_SOC_MINIMUM {
            get {
                return ResourceManager.GetString("FLOTTE_PL_START_SOC_MINIMUM", resourceCulture);
            }
        }
        
        public static string FLOTTE_PRIO_BHKW_VOR_PV {
            get {
                return ResourceManager.GetString("FLOTTE_PRIO_BHKW_VOR_PV", resourceCulture);
            }
        }
        
        public static string FLOTTE_PRIO_PV_VOR_BHKW {
            get {
                return ResourceManager.GetString("FLOTTE_PRIO_PV_VOR_BHKW", resourceCulture);
            }
        }
        
        public static string FLOTTE_PRJ_AKTIV_UNZULAESSIG {
            get {
                return ResourceManager.GetString("FLOTTE_PRJ_AKTIV_UNZULAESSIG", resourceCulture);
            }
        }
        
        public static string FLOTTE_PRJ_DATENSTAND {
            get {
                return ResourceManager.GetString("FLOTTE_PRJ_DATENSTAND", resourceCulture);
            }
        }
        
        public static string FLOTTE_PRJ_EXTERNE_JAHRE {
            get {
                return ResourceManager.GetString("FLOTTE_PRJ_EXTERNE_JAHRE", resourceCulture);
            }
        }
        
        public static string FLOTTE_PRJ_EXTERNE_LAST {
            get {
                return ResourceManager.GetString("FLOTTE_PRJ_EXTERNE_LAST", resourceCulture);
            }
        }
        
        public static string FLOTTE_PRJ_EXTERNE_PV {
            get {
                return ResourceManager.GetString("FLOTTE_PRJ_EXTERNE_PV", resourceCulture);
            }
        }
        
        public static string FLOTTE_PRJ_GEWAEHLT_UNZULAESSIG {
            get {
                return ResourceManager.GetString("FLOTTE_PRJ_GEWAEHLT_UNZULAESSIG", resourceCulture);
            }
        }
        
        public static string FLOTTE_PRJ_IDEALWISSEN {
            get {
                return ResourceManager.GetString("FLOTTE_PRJ_IDEALWISSEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_PRJ_KEINE_FABRIK {
            get {
                return ResourceManager.GetString("FLOTTE_PRJ_KEINE_FABRIK", resourceCulture);
            }
        }
        
        public static string FLOTTE_PRJ_KEIN_GRUND {
            get {
                return ResourceManager.GetString("FLOTTE_PRJ_KEIN_GRUND", resourceCulture);
            }
        }
        
        public static string FLOTTE_PRJ_KEIN_KANDIDAT {
            get {
                return ResourceManager.GetString("FLOTTE_PRJ_KEIN_KANDIDAT", resourceCulture);
            }
        }
        
        public static string FLOTTE_PRJ_KEIN_PLANER {
            get {
                return ResourceManager.GetString("FLOTTE_PRJ_KEIN_PLANER", resourceCulture);
            }
        }
        
        public static string FLOTTE_PRJ_KONFIG_FREMD {
            get {
                return ResourceManager.GetString("FLOTTE_PRJ_KONFIG_FREMD", resourceCulture);
            }
        }
        
        public static string FLOTTE_PRJ_LAENGEN {
            get {
                return ResourceManager.GetString("FLOTTE_PRJ_LAENGEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_PRJ_NICHT_AKTUELL {
            get {
                return ResourceManager.GetString("FLOTTE_PRJ_NICHT_AKTUELL", resourceCulture);
            }
        }
        
        public static string FLOTTE_PRJ_NICHT_ERFOLGREICH {
            get {
                return ResourceManager.GetString("FLOTTE_PRJ_NICHT_ERFOLGREICH", resourceCulture);
            }
        }
        
        public static string FLOTTE_PRJ_NULLVARIANTE {
            get {
                return ResourceManager.GetString("FLOTTE_PRJ_NULLVARIANTE", resourceCulture);
            }
        }
        
        public static string FLOTTE_PRJ_NULLVARIANTE_GEWONNEN {
            get {
                return ResourceManager.GetString("FLOTTE_PRJ_NULLVARIANTE_GEWONNEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_PRJ_OHNE_SNAPSHOT {
            get {
                return ResourceManager.GetString("FLOTTE_PRJ_OHNE_SNAPSHOT", resourceCulture);
            }
        }
        
        public static string FLOTTE_PRJ_OHNE_ZEITREIHEN {
            get {
                return ResourceManager.GetString("FLOTTE_PRJ_OHNE_ZEITREIHEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_PRJ_PREIS_LAENGE {
            get {
                return ResourceManager.GetString("FLOTTE_PRJ_PREIS_LAENGE", resourceCulture);
            }
        }
        
        public static string FLOTTE_PRJ_PREIS_MODELLJAHR {
            get {
                return ResourceManager.GetString("FLOTTE_PRJ_PREIS_MODELLJAHR", resourceCulture);
            }
        }
        
        public static string FLOTTE_PRJ_SNAPSHOT_FEHLT {
            get {
                return ResourceManager.GetString("FLOTTE_PRJ_SNAPSHOT_FEHLT", resourceCulture);
            }
        }
        
        public static string FLOTTE_PRJ_STAND_FREMD {
            get {
                return ResourceManager.GetString("FLOTTE_PRJ_STAND_FREMD", resourceCulture);
            }
        }
        
        public static string FLOTTE_PRJ_VORBEREITUNG {
            get {
                return ResourceManager.GetString("FLOTTE_PRJ_VORBEREITUNG", resourceCulture);
            }
        }
        
        public static string FLOTTE_PROJ_INVEST {
            get {
                return ResourceManager.GetString("FLOTTE_PROJ_INVEST", resourceCulture);
            }
        }
        
        public static string FLOTTE_PROJ_INVEST_HERLEITUNG {
            get {
                return ResourceManager.GetString("FLOTTE_PROJ_INVEST_HERLEITUNG", resourceCulture);
            }
        }
        
        public static string FLOTTE_PROJ_INVEST_LEISTUNG_HINWEIS {
            get {
                return ResourceManager.GetString("FLOTTE_PROJ_INVEST_LEISTUNG_HINWEIS", resourceCulture);
            }
        }
        
        public static string FLOTTE_PROJ_INVEST_SUMME {
            get {
                return ResourceManager.GetString("FLOTTE_PROJ_INVEST_SUMME", resourceCulture);
            }
        }
        
        public static string FLOTTE_PROJ_INVEST_SUMME_FORMEL {
            get {
                return ResourceManager.GetString("FLOTTE_PROJ_INVEST_SUMME_FORMEL", resourceCulture);
            }
        }
        
        public static string FLOTTE_PROJ_JAHRESKONTEN {
            get {
                return ResourceManager.GetString("FLOTTE_PROJ_JAHRESKONTEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_PROJ_OHNE {
            get {
                return ResourceManager.GetString("FLOTTE_PROJ_OHNE", resourceCulture);
            }
        }
        
        public static string FLOTTE_PROJ_SP_AUSGLEICH {
            get {
                return ResourceManager.GetString("FLOTTE_PROJ_SP_AUSGLEICH", resourceCulture);
            }
        }
        
        public static string FLOTTE_PROJ_SP_BETRIEB {
            get {
                return ResourceManager.GetString("FLOTTE_PROJ_SP_BETRIEB", resourceCulture);
            }
        }
        
        public static string FLOTTE_PROJ_SP_CASHFLOW {
            get {
                return ResourceManager.GetString("FLOTTE_PROJ_SP_CASHFLOW", resourceCulture);
            }
        }
        
        public static string FLOTTE_PROJ_SP_DURCHSATZ {
            get {
                return ResourceManager.GetString("FLOTTE_PROJ_SP_DURCHSATZ", resourceCulture);
            }
        }
        
        public static string FLOTTE_PROJ_SP_ERSATZ {
            get {
                return ResourceManager.GetString("FLOTTE_PROJ_SP_ERSATZ", resourceCulture);
            }
        }
        
        public static string FLOTTE_PROJ_SP_JAHR {
            get {
                return ResourceManager.GetString("FLOTTE_PROJ_SP_JAHR", resourceCulture);
            }
        }
        
        public static string FLOTTE_PROJ_TABELLE {
            get {
                return ResourceManager.GetString("FLOTTE_PROJ_TABELLE", resourceCulture);
            }
        }
        
        public static string FLOTTE_PROJ_TITEL {
            get {
                return ResourceManager.GetString("FLOTTE_PROJ_TITEL", resourceCulture);
            }
        }
        
        public static string FLOTTE_PROJ_WIEDERHOLUNG {
            get {
                return ResourceManager.GetString("FLOTTE_PROJ_WIEDERHOLUNG", resourceCulture);
            }
        }
        
        public static string FLOTTE_PZ_BISEKTION {
            get {
                return ResourceManager.GetString("FLOTTE_PZ_BISEKTION", resourceCulture);
            }
        }
        
        public static string FLOTTE_PZ_HERLEITUNG {
            get {
                return ResourceManager.GetString("FLOTTE_PZ_HERLEITUNG", resourceCulture);
            }
        }
        
        public static string FLOTTE_PZ_HOECHSTZAHL {
            get {
                return ResourceManager.GetString("FLOTTE_PZ_HOECHSTZAHL", resourceCulture);
            }
        }
        
        public static string FLOTTE_PZ_KEINE_SPITZE {
            get {
                return ResourceManager.GetString("FLOTTE_PZ_KEINE_SPITZE", resourceCulture);
            }
        }
        
        public static string FLOTTE_PZ_NUR_REAKTIV {
            get {
                return ResourceManager.GetString("FLOTTE_PZ_NUR_REAKTIV", resourceCulture);
            }
        }
        
        public static string FLOTTE_PZ_OHNE_SPEICHER {
            get {
                return ResourceManager.GetString("FLOTTE_PZ_OHNE_SPEICHER", resourceCulture);
            }
        }
        
        public static string FLOTTE_PZ_OHNE_ZEITREIHE {
            get {
                return ResourceManager.GetString("FLOTTE_PZ_OHNE_ZEITREIHE", resourceCulture);
            }
        }
        
        public static string FLOTTE_PZ_RUECKFALL_OHNE_LASTGANG {
            get {
                return ResourceManager.GetString("FLOTTE_PZ_RUECKFALL_OHNE_LASTGANG", resourceCulture);
            }
        }
        
        public static string FLOTTE_PZ_RUECKFALL_OHNE_SPITZE {
            get {
                return ResourceManager.GetString("FLOTTE_PZ_RUECKFALL_OHNE_SPITZE", resourceCulture);
            }
        }
        
        public static string FLOTTE_REITER_PEAKMODUS {
            get {
                return ResourceManager.GetString("FLOTTE_REITER_PEAKMODUS", resourceCulture);
            }
        }
        
        public static string FLOTTE_RG_ABBILDUNG {
            get {
                return ResourceManager.GetString("FLOTTE_RG_ABBILDUNG", resourceCulture);
            }
        }
        
        public static string FLOTTE_RG_ACHSEN_UNGLEICH {
            get {
                return ResourceManager.GetString("FLOTTE_RG_ACHSEN_UNGLEICH", resourceCulture);
            }
        }
        
        public static string FLOTTE_RG_ANZAHL_WERTE {
            get {
                return ResourceManager.GetString("FLOTTE_RG_ANZAHL_WERTE", resourceCulture);
            }
        }
        
        public static string FLOTTE_RG_DATEI_ACHSE {
            get {
                return ResourceManager.GetString("FLOTTE_RG_DATEI_ACHSE", resourceCulture);
            }
        }
        
        public static string FLOTTE_RG_DATEI_FEHLT {
            get {
                return ResourceManager.GetString("FLOTTE_RG_DATEI_FEHLT", resourceCulture);
            }
        }
        
        public static string FLOTTE_RG_DATEI_ROLLE {
            get {
                return ResourceManager.GetString("FLOTTE_RG_DATEI_ROLLE", resourceCulture);
            }
        }
        
        public static string FLOTTE_RG_EPOS_FEHLT {
            get {
                return ResourceManager.GetString("FLOTTE_RG_EPOS_FEHLT", resourceCulture);
            }
        }
        
        public static string FLOTTE_RG_EPOS_KALENDER {
            get {
                return ResourceManager.GetString("FLOTTE_RG_EPOS_KALENDER", resourceCulture);
            }
        }
        
        public static string FLOTTE_RG_EPOS_OHNE_LAUF {
            get {
                return ResourceManager.GetString("FLOTTE_RG_EPOS_OHNE_LAUF", resourceCulture);
            }
        }
        
        public static string FLOTTE_RG_HERKUNFT {
            get {
                return ResourceManager.GetString("FLOTTE_RG_HERKUNFT", resourceCulture);
            }
        }
        
        public static string FLOTTE_RG_HINWEIS_DOPPELSTUNDE {
            get {
                return ResourceManager.GetString("FLOTTE_RG_HINWEIS_DOPPELSTUNDE", resourceCulture);
            }
        }
        
        public static string FLOTTE_RG_HINWEIS_PROFIL_DOPPELSTUNDE {
            get {
                return ResourceManager.GetString("FLOTTE_RG_HINWEIS_PROFIL_DOPPELSTUNDE", resourceCulture);
            }
        }
        
        public static string FLOTTE_RG_HINWEIS_PROFIL_KALENDER {
            get {
                return ResourceManager.GetString("FLOTTE_RG_HINWEIS_PROFIL_KALENDER", resourceCulture);
            }
        }
        
        public static string FLOTTE_RG_HINWEIS_SCHALTTAG {
            get {
                return ResourceManager.GetString("FLOTTE_RG_HINWEIS_SCHALTTAG", resourceCulture);
            }
        }
        
        public static string FLOTTE_RG_KALENDERJAHR {
            get {
                return ResourceManager.GetString("FLOTTE_RG_KALENDERJAHR", resourceCulture);
            }
        }
        
        public static string FLOTTE_RG_KOSTENWERT {
            get {
                return ResourceManager.GetString("FLOTTE_RG_KOSTENWERT", resourceCulture);
            }
        }
        
        public static string FLOTTE_RG_KOSTEN_FEHLEN {
            get {
                return ResourceManager.GetString("FLOTTE_RG_KOSTEN_FEHLEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_RG_LAENGE_UNGLEICH {
            get {
                return ResourceManager.GetString("FLOTTE_RG_LAENGE_UNGLEICH", resourceCulture);
            }
        }
        
        public static string FLOTTE_RG_LEER {
            get {
                return ResourceManager.GetString("FLOTTE_RG_LEER", resourceCulture);
            }
        }
        
        public static string FLOTTE_RG_LUECKE {
            get {
                return ResourceManager.GetString("FLOTTE_RG_LUECKE", resourceCulture);
            }
        }
        
        public static string FLOTTE_RG_MISCHUNG {
            get {
                return ResourceManager.GetString("FLOTTE_RG_MISCHUNG", resourceCulture);
            }
        }
        
        public static string FLOTTE_RG_MODELLJAHR_LAENGE {
            get {
                return ResourceManager.GetString("FLOTTE_RG_MODELLJAHR_LAENGE", resourceCulture);
            }
        }
        
        public static string FLOTTE_RG_MODELLJAHR_REIHE {
            get {
                return ResourceManager.GetString("FLOTTE_RG_MODELLJAHR_REIHE", resourceCulture);
            }
        }
        
        public static string FLOTTE_RG_NAME_BETRIEB_ENTLADEN {
            get {
                return ResourceManager.GetString("FLOTTE_RG_NAME_BETRIEB_ENTLADEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_RG_NAME_BETRIEB_KW {
            get {
                return ResourceManager.GetString("FLOTTE_RG_NAME_BETRIEB_KW", resourceCulture);
            }
        }
        
        public static string FLOTTE_RG_NAME_BETRIEB_KWH {
            get {
                return ResourceManager.GetString("FLOTTE_RG_NAME_BETRIEB_KWH", resourceCulture);
            }
        }
        
        public static string FLOTTE_RG_NAME_BEZUGSPREIS {
            get {
                return ResourceManager.GetString("FLOTTE_RG_NAME_BEZUGSPREIS", resourceCulture);
            }
        }
        
        public static string FLOTTE_RG_NAME_BHKW {
            get {
                return ResourceManager.GetString("FLOTTE_RG_NAME_BHKW", resourceCulture);
            }
        }
        
        public static string FLOTTE_RG_NAME_BHKW_VERGUETUNG {
            get {
                return ResourceManager.GetString("FLOTTE_RG_NAME_BHKW_VERGUETUNG", resourceCulture);
            }
        }
        
        public static string FLOTTE_RG_NAME_INVEST_KW {
            get {
                return ResourceManager.GetString("FLOTTE_RG_NAME_INVEST_KW", resourceCulture);
            }
        }
        
        public static string FLOTTE_RG_NAME_INVEST_KWH {
            get {
                return ResourceManager.GetString("FLOTTE_RG_NAME_INVEST_KWH", resourceCulture);
            }
        }
        
        public static string FLOTTE_RG_NAME_LAST {
            get {
                return ResourceManager.GetString("FLOTTE_RG_NAME_LAST", resourceCulture);
            }
        }
        
        public static string FLOTTE_RG_NAME_MONATSWERTE {
            get {
                return ResourceManager.GetString("FLOTTE_RG_NAME_MONATSWERTE", resourceCulture);
            }
        }
        
        public static string FLOTTE_RG_NAME_PV {
            get {
                return ResourceManager.GetString("FLOTTE_RG_NAME_PV", resourceCulture);
            }
        }
        
        public static string FLOTTE_RG_NAME_PV_VERGUETUNG {
            get {
                return ResourceManager.GetString("FLOTTE_RG_NAME_PV_VERGUETUNG", resourceCulture);
            }
        }
        
        public static string FLOTTE_RG_NAME_WOCHENWERTE {
            get {
                return ResourceManager.GetString("FLOTTE_RG_NAME_WOCHENWERTE", resourceCulture);
            }
        }
        
        public static string FLOTTE_RG_NEGATIV {
            get {
                return ResourceManager.GetString("FLOTTE_RG_NEGATIV", resourceCulture);
            }
        }
        
        public static string FLOTTE_RG_NICHT_ENDLICH {
            get {
                return ResourceManager.GetString("FLOTTE_RG_NICHT_ENDLICH", resourceCulture);
            }
        }
        
        public static string FLOTTE_RG_PREISPROFIL_FEHLT {
            get {
                return ResourceManager.GetString("FLOTTE_RG_PREISPROFIL_FEHLT", resourceCulture);
            }
        }
        
        public static string FLOTTE_RG_RASTER {
            get {
                return ResourceManager.GetString("FLOTTE_RG_RASTER", resourceCulture);
            }
        }
        
        public static string FLOTTE_RG_TARIFAUFSCHLAG {
            get {
                return ResourceManager.GetString("FLOTTE_RG_TARIFAUFSCHLAG", resourceCulture);
            }
        }
        
        public static string FLOTTE_RG_UMRECHNUNG {
            get {
                return ResourceManager.GetString("FLOTTE_RG_UMRECHNUNG", resourceCulture);
            }
        }
        
        public static string FLOTTE_RG_UTC_UNGLEICH {
            get {
                return ResourceManager.GetString("FLOTTE_RG_UTC_UNGLEICH", resourceCulture);
            }
        }
        
        public static string FLOTTE_RG_VIERTELSTUNDEN {
            get {
                return ResourceManager.GetString("FLOTTE_RG_VIERTELSTUNDEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_RG_ZAHL_UNGUELTIG {
            get {
                return ResourceManager.GetString("FLOTTE_RG_ZAHL_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string FLOTTE_RG_ZEITZONE_FEHLT {
            get {
                return ResourceManager.GetString("FLOTTE_RG_ZEITZONE_FEHLT", resourceCulture);
            }
        }
        
        public static string FLOTTE_RG_ZEITZONE_UNBEKANNT {
            get {
                return ResourceManager.GetString("FLOTTE_RG_ZEITZONE_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string FLOTTE_RG_ZEITZONE_UNGUELTIG {
            get {
                return ResourceManager.GetString("FLOTTE_RG_ZEITZONE_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string FLOTTE_R_BETRIEB {
            get {
                return ResourceManager.GetString("FLOTTE_R_BETRIEB", resourceCulture);
            }
        }
        
        public static string FLOTTE_R_DURCHSATZ {
            get {
                return ResourceManager.GetString("FLOTTE_R_DURCHSATZ", resourceCulture);
            }
        }
        
        public static string FLOTTE_R_EINHEIT {
            get {
                return ResourceManager.GetString("FLOTTE_R_EINHEIT", resourceCulture);
            }
        }
        
        public static string FLOTTE_R_ERSATZ {
            get {
                return ResourceManager.GetString("FLOTTE_R_ERSATZ", resourceCulture);
            }
        }
        
        public static string FLOTTE_R_GESAMT {
            get {
                return ResourceManager.GetString("FLOTTE_R_GESAMT", resourceCulture);
            }
        }
        
        public static string FLOTTE_R_KUMULIERT {
            get {
                return ResourceManager.GetString("FLOTTE_R_KUMULIERT", resourceCulture);
            }
        }
        
        public static string FLOTTE_R_NETTO {
            get {
                return ResourceManager.GetString("FLOTTE_R_NETTO", resourceCulture);
            }
        }
        
        public static string FLOTTE_R_PEAKZIEL {
            get {
                return ResourceManager.GetString("FLOTTE_R_PEAKZIEL", resourceCulture);
            }
        }
        
        public static string FLOTTE_R_SOC {
            get {
                return ResourceManager.GetString("FLOTTE_R_SOC", resourceCulture);
            }
        }
        
        public static string FLOTTE_R_SOC_MAX {
            get {
                return ResourceManager.GetString("FLOTTE_R_SOC_MAX", resourceCulture);
            }
        }
        
        public static string FLOTTE_R_SOC_MIN {
            get {
                return ResourceManager.GetString("FLOTTE_R_SOC_MIN", resourceCulture);
            }
        }
        
        public static string FLOTTE_SEITE_ABLAUF {
            get {
                return ResourceManager.GetString("FLOTTE_SEITE_ABLAUF", resourceCulture);
            }
        }
        
        public static string FLOTTE_SEITE_BTN_ANLAGE {
            get {
                return ResourceManager.GetString("FLOTTE_SEITE_BTN_ANLAGE", resourceCulture);
            }
        }
        
        public static string FLOTTE_SEITE_BTN_BLEIBEN {
            get {
                return ResourceManager.GetString("FLOTTE_SEITE_BTN_BLEIBEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_SEITE_BTN_FLOTTE {
            get {
                return ResourceManager.GetString("FLOTTE_SEITE_BTN_FLOTTE", resourceCulture);
            }
        }
        
        public static string FLOTTE_SEITE_BTN_GROESSEN {
            get {
                return ResourceManager.GetString("FLOTTE_SEITE_BTN_GROESSEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_SEITE_BTN_LAUF {
            get {
                return ResourceManager.GetString("FLOTTE_SEITE_BTN_LAUF", resourceCulture);
            }
        }
        
        public static string FLOTTE_SEITE_BTN_PROGNOSEN {
            get {
                return ResourceManager.GetString("FLOTTE_SEITE_BTN_PROGNOSEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_SEITE_BTN_SPEICHERN {
            get {
                return ResourceManager.GetString("FLOTTE_SEITE_BTN_SPEICHERN", resourceCulture);
            }
        }
        
        public static string FLOTTE_SEITE_BTN_VERWERFEN {
            get {
                return ResourceManager.GetString("FLOTTE_SEITE_BTN_VERWERFEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_SEITE_ERGEBNIS_GESPERRT {
            get {
                return ResourceManager.GetString("FLOTTE_SEITE_ERGEBNIS_GESPERRT", resourceCulture);
            }
        }
        
        public static string FLOTTE_SEITE_ERGEBNIS_KANDIDAT {
            get {
                return ResourceManager.GetString("FLOTTE_SEITE_ERGEBNIS_KANDIDAT", resourceCulture);
            }
        }
        
        public static string FLOTTE_SEITE_KANDIDAT_BANNER {
            get {
                return ResourceManager.GetString("FLOTTE_SEITE_KANDIDAT_BANNER", resourceCulture);
            }
        }
        
        public static string FLOTTE_SEITE_KANDIDAT_FRAGE {
            get {
                return ResourceManager.GetString("FLOTTE_SEITE_KANDIDAT_FRAGE", resourceCulture);
            }
        }
        
        public static string FLOTTE_SEITE_KANDIDAT_TITEL {
            get {
                return ResourceManager.GetString("FLOTTE_SEITE_KANDIDAT_TITEL", resourceCulture);
            }
        }
        
        public static string FLOTTE_SEITE_KEIN_LAUF {
            get {
                return ResourceManager.GetString("FLOTTE_SEITE_KEIN_LAUF", resourceCulture);
            }
        }
    }
}
