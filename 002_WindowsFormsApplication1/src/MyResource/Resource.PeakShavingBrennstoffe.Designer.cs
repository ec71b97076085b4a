namespace WindowsFormsApplication1.MyResource
{
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    public partial class Resource {
        
        /// <summary>
        /// Each property returns the text stored under a key equal to its own name, looked up for
        /// resourceCulture. The key is a separate string literal, so renaming the property does not
        /// rename the key. The key must also be renamed in the resource files, or the lookup will
        /// no longer find the entry.
        /// </summary>
        public static string PA_PRAXISGRENZE_DECKUNG_TEXT {
            get {
                // ResourceManager.GetString returns null when no entry with this key exists in the
                // requested culture, its parent cultures or the neutral resources. Callers
                // therefore receive null rather than an exception for a missing key, and they must
                // handle that before formatting or displaying the text.
                return ResourceManager.GetString("PA_PRAXISGRENZE_DECKUNG_TEXT", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like every property here, this one returns the text for the key with the same name as
        /// the property.
        /// </summary>
        public static string PA_PRAXISGRENZE_START_TEXT {
            get {
                return ResourceManager.GetString("PA_PRAXISGRENZE_START_TEXT", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key is the shorter form of the PA_PRAXISGRENZE_START_TEXT and
        /// PA_PRAXISGRENZE_DECKUNG_TEXT keys. All three are independent entries, so each needs its
        /// own translation.
        /// </summary>
        public static string PA_PRAXISGRENZE_TEXT {
            get {
                return ResourceManager.GetString("PA_PRAXISGRENZE_TEXT", resourceCulture);
            }
        }
        
        public static string PA_PROZESS_TEMPERATUR {
            get {
                return ResourceManager.GetString("PA_PROZESS_TEMPERATUR", resourceCulture);
            }
        }
        
        /// <summary>
        /// The digits in this key are part of the key name and are matched exactly, so they must
        /// stay the same in the resource files.
        /// </summary>
        public static string PA_PROZESS_TEMPERATUR_95_TEXT {
            get {
                return ResourceManager.GetString("PA_PROZESS_TEMPERATUR_95_TEXT", resourceCulture);
            }
        }
        
        public static string PA_PROZESS_TEMPERATUR_TEXT {
            get {
                return ResourceManager.GetString("PA_PROZESS_TEMPERATUR_TEXT", resourceCulture);
            }
        }
        
        /// <summary>
        /// Every PA_ entry without the _TEXT suffix has a companion entry with the suffix. Each key
        /// is looked up on its own, so a missing companion returns null without affecting the
        /// other.
        /// </summary>
        public static string PA_P_LEISTUNG_ZU_KLEIN {
            get {
                return ResourceManager.GetString("PA_P_LEISTUNG_ZU_KLEIN", resourceCulture);
            }
        }
        
        public static string PA_P_LEISTUNG_ZU_KLEIN_TEXT {
            get {
                return ResourceManager.GetString("PA_P_LEISTUNG_ZU_KLEIN_TEXT", resourceCulture);
            }
        }
        
        /// <summary>
        /// Unlike most PA_ keys, PA_STARTS_ABWEICHUNG has no _TEXT companion in this class.
        /// </summary>
        public static string PA_STARTS_ABWEICHUNG {
            get {
                return ResourceManager.GetString("PA_STARTS_ABWEICHUNG", resourceCulture);
            }
        }
        
        public static string PA_STARTS_JAHR {
            get {
                return ResourceManager.GetString("PA_STARTS_JAHR", resourceCulture);
            }
        }
        
        public static string PA_STARTS_JAHR_TEXT {
            get {
                return ResourceManager.GetString("PA_STARTS_JAHR_TEXT", resourceCulture);
            }
        }
        
        public static string PA_STARTS_TAG {
            get {
                return ResourceManager.GetString("PA_STARTS_TAG", resourceCulture);
            }
        }
        
        public static string PA_STARTS_TAG_TEXT {
            get {
                return ResourceManager.GetString("PA_STARTS_TAG_TEXT", resourceCulture);
            }
        }
        
        /// <summary>
        /// In key names the case matters to the lookup as written here, so the resource entries
        /// must use the same upper-case spelling.
        /// </summary>
        public static string PA_S_BAND_UEBER {
            get {
                return ResourceManager.GetString("PA_S_BAND_UEBER", resourceCulture);
            }
        }
        
        public static string PA_S_BAND_UEBER_TEXT {
            get {
                return ResourceManager.GetString("PA_S_BAND_UEBER_TEXT", resourceCulture);
            }
        }
        
        public static string PA_S_BAND_UNTER {
            get {
                return ResourceManager.GetString("PA_S_BAND_UNTER", resourceCulture);
            }
        }
        
        public static string PA_S_BAND_UNTER_TEXT {
            get {
                return ResourceManager.GetString("PA_S_BAND_UNTER_TEXT", resourceCulture);
            }
        }
        
        public static string PA_TANK_IM_TANK {
            get {
                return ResourceManager.GetString("PA_TANK_IM_TANK", resourceCulture);
            }
        }
        
        public static string PA_TANK_IM_TANK_TEXT {
            get {
                return ResourceManager.GetString("PA_TANK_IM_TANK_TEXT", resourceCulture);
            }
        }
        
        public static string PA_T_LADELEISTUNG_LADER {
            get {
                return ResourceManager.GetString("PA_T_LADELEISTUNG_LADER", resourceCulture);
            }
        }
        
        public static string PA_T_LADELEISTUNG_LADER_TEXT {
            get {
                return ResourceManager.GetString("PA_T_LADELEISTUNG_LADER_TEXT", resourceCulture);
            }
        }
        
        public static string PA_T_LADELEISTUNG_WT {
            get {
                return ResourceManager.GetString("PA_T_LADELEISTUNG_WT", resourceCulture);
            }
        }
        
        public static string PA_T_LADELEISTUNG_WT_TEXT {
            get {
                return ResourceManager.GetString("PA_T_LADELEISTUNG_WT_TEXT", resourceCulture);
            }
        }
        
        public static string PA_T_LIEFERT_NIE {
            get {
                return ResourceManager.GetString("PA_T_LIEFERT_NIE", resourceCulture);
            }
        }
        
        public static string PA_T_LIEFERT_NIE_TEXT {
            get {
                return ResourceManager.GetString("PA_T_LIEFERT_NIE_TEXT", resourceCulture);
            }
        }
        
        public static string PA_T_VORLAUF {
            get {
                return ResourceManager.GetString("PA_T_VORLAUF", resourceCulture);
            }
        }
        
        public static string PA_T_VORLAUF_TEXT {
            get {
                return ResourceManager.GetString("PA_T_VORLAUF_TEXT", resourceCulture);
            }
        }
        
        public static string PA_T_WAERMEPUMPE {
            get {
                return ResourceManager.GetString("PA_T_WAERMEPUMPE", resourceCulture);
            }
        }
        
        public static string PA_T_WAERMEPUMPE_TEXT {
            get {
                return ResourceManager.GetString("PA_T_WAERMEPUMPE_TEXT", resourceCulture);
            }
        }
        
        public static string PA_UEBERGABE_UNBEKANNT {
            get {
                return ResourceManager.GetString("PA_UEBERGABE_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string PA_UEBERGABE_UNBEKANNT_TEXT {
            get {
                return ResourceManager.GetString("PA_UEBERGABE_UNBEKANNT_TEXT", resourceCulture);
            }
        }
        
        /// <summary>
        /// PA_VARIANTE_VON has no _TEXT companion, just like PA_STARTS_ABWEICHUNG.
        /// </summary>
        public static string PA_VARIANTE_VON {
            get {
                return ResourceManager.GetString("PA_VARIANTE_VON", resourceCulture);
            }
        }
        
        public static string PA_ZWEITERZEUGER_FREI {
            get {
                return ResourceManager.GetString("PA_ZWEITERZEUGER_FREI", resourceCulture);
            }
        }
        
        public static string PA_ZWEITERZEUGER_FREI_TEXT {
            get {
                return ResourceManager.GetString("PA_ZWEITERZEUGER_FREI_TEXT", resourceCulture);
            }
        }
        
        /// <summary>
        /// The PBRS_ keys form their own group. Keeping the prefix lets them be found together in
        /// the resource files, and the lookup itself does not depend on it.
        /// </summary>
        public static string PBRS_BEARBEITEN {
            get {
                return ResourceManager.GetString("PBRS_BEARBEITEN", resourceCulture);
            }
        }
        
        public static string PBRS_BEARBEITEN_TITEL {
            get {
                return ResourceManager.GetString("PBRS_BEARBEITEN_TITEL", resourceCulture);
            }
        }
        
        public static string PBRS_EINLEITUNG {
            get {
                return ResourceManager.GetString("PBRS_EINLEITUNG", resourceCulture);
            }
        }
        
        public static string PBRS_FRAGE_ZURUECKSETZEN {
            get {
                return ResourceManager.GetString("PBRS_FRAGE_ZURUECKSETZEN", resourceCulture);
            }
        }
        
        public static string PBRS_KEIN_PROJEKT {
            get {
                return ResourceManager.GetString("PBRS_KEIN_PROJEKT", resourceCulture);
            }
        }
        
        /// <summary>
        /// This getter reads the entry named PBRS_LEER like any other key. Its result is null only
        /// when the entry is missing.
        /// </summary>
        public static string PBRS_LEER {
            get {
                return ResourceManager.GetString("PBRS_LEER", resourceCulture);
            }
        }
        
        public static string PBRS_MENUE {
            get {
                return ResourceManager.GetString("PBRS_MENUE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Any placeholders in the PBRS_MSG_ texts are defined by the resource entries, not by this
        /// class. Callers that format these texts must match the placeholders that each translation
        /// contains.
        /// </summary>
        public static string PBRS_MSG_FELD_UNBEKANNT {
            get {
                return ResourceManager.GetString("PBRS_MSG_FELD_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string PBRS_MSG_GESPEICHERT {
            get {
                return ResourceManager.GetString("PBRS_MSG_GESPEICHERT", resourceCulture);
            }
        }
        
        public static string PBRS_MSG_KEINE_KOPIE {
            get {
                return ResourceManager.GetString("PBRS_MSG_KEINE_KOPIE", resourceCulture);
            }
        }
        
        public static string PBRS_MSG_NICHT_ZURUECKGESETZT {
            get {
                return ResourceManager.GetString("PBRS_MSG_NICHT_ZURUECKGESETZT", resourceCulture);
            }
        }
        
        public static string PBRS_MSG_UEBERNOMMEN {
            get {
                return ResourceManager.GetString("PBRS_MSG_UEBERNOMMEN", resourceCulture);
            }
        }
        
        public static string PBRS_MSG_WERT_UNGUELTIG {
            get {
                return ResourceManager.GetString("PBRS_MSG_WERT_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string PBRS_MSG_ZURUECKGESETZT {
            get {
                return ResourceManager.GetString("PBRS_MSG_ZURUECKGESETZT", resourceCulture);
            }
        }
        
        public static string PBRS_SP_AKTIONEN {
            get {
                return ResourceManager.GetString("PBRS_SP_AKTIONEN", resourceCulture);
            }
        }
        
        /// <summary>
        /// The PBRS_SP_ keys share one prefix. Each key is still read on its own, so adding or
        /// removing one does not shift the others.
        /// </summary>
        public static string PBRS_SP_BRENNSTOFF {
            get {
                return ResourceManager.GetString("PBRS_SP_BRENNSTOFF", resourceCulture);
            }
        }
        
        public static string PBRS_SP_CO2 {
            get {
                return ResourceManager.GetString("PBRS_SP_CO2", resourceCulture);
            }
        }
        
        public static string PBRS_SP_EINHEIT {
            get {
                return ResourceManager.GetString("PBRS_SP_EINHEIT", resourceCulture);
            }
        }
        
        public static string PBRS_SP_HI {
            get {
                return ResourceManager.GetString("PBRS_SP_HI", resourceCulture);
            }
        }
        
        public static string PBRS_SP_HS {
            get {
                return ResourceManager.GetString("PBRS_SP_HS", resourceCulture);
            }
        }
        
        public static string PBRS_SP_NOX {
            get {
                return ResourceManager.GetString("PBRS_SP_NOX", resourceCulture);
            }
        }
        
        public static string PBRS_SP_PE {
            get {
                return ResourceManager.GetString("PBRS_SP_PE", resourceCulture);
            }
        }
        
        public static string PBRS_SP_SO2 {
            get {
                return ResourceManager.GetString("PBRS_SP_SO2", resourceCulture);
            }
        }
        
        public static string PBRS_SP_STAND {
            get {
                return ResourceManager.GetString("PBRS_SP_STAND", resourceCulture);
            }
        }
        
        public static string PBRS_SP_STAUB {
            get {
                return ResourceManager.GetString("PBRS_SP_STAUB", resourceCulture);
            }
        }
        
        /// <summary>
        /// PBRS_STAND_ABWEICHEND, PBRS_STAND_OHNE_KATALOG and PBRS_STAND_WIE_KATALOG are three
        /// separate keys. Which one is shown is decided by the caller, not here.
        /// </summary>
        public static string PBRS_STAND_ABWEICHEND {
            get {
                return ResourceManager.GetString("PBRS_STAND_ABWEICHEND", resourceCulture);
            }
        }
        
        public static string PBRS_STAND_OHNE_KATALOG {
            get {
                return ResourceManager.GetString("PBRS_STAND_OHNE_KATALOG", resourceCulture);
            }
        }
        
        public static string PBRS_STAND_WIE_KATALOG {
            get {
                return ResourceManager.GetString("PBRS_STAND_WIE_KATALOG", resourceCulture);
            }
        }
        
        public static string PBRS_TIP_KATALOGWERT {
            get {
                return ResourceManager.GetString("PBRS_TIP_KATALOGWERT", resourceCulture);
            }
        }
        
        public static string PBRS_TITEL {
            get {
                return ResourceManager.GetString("PBRS_TITEL", resourceCulture);
            }
        }
        
        public static string PBRS_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("PBRS_UEBERNEHMEN", resourceCulture);
            }
        }
        
        public static string PBRS_UEBERNEHMEN_LEER {
            get {
                return ResourceManager.GetString("PBRS_UEBERNEHMEN_LEER", resourceCulture);
            }
        }
        
        public static string PBRS_UEBERNEHMEN_WAHL {
            get {
                return ResourceManager.GetString("PBRS_UEBERNEHMEN_WAHL", resourceCulture);
            }
        }
        
        public static string PBRS_ZURUECKSETZEN {
            get {
                return ResourceManager.GetString("PBRS_ZURUECKSETZEN", resourceCulture);
            }
        }
        
        /// <summary>
        /// The PDLG_ keys make up a separate group of shared dialog texts. Any dialog that reads
        /// them gets the same text for the same culture.
        /// </summary>
        public static string PDLG_ABBRECHEN {
            get {
                return ResourceManager.GetString("PDLG_ABBRECHEN", resourceCulture);
            }
        }
        
        public static string PDLG_ALLE {
            get {
                return ResourceManager.GetString("PDLG_ALLE", resourceCulture);
            }
        }
        
        public static string PDLG_ERFOLG {
            get {
                return ResourceManager.GetString("PDLG_ERFOLG", resourceCulture);
            }
        }
        
        public static string PDLG_FEHLER {
            get {
                return ResourceManager.GetString("PDLG_FEHLER", resourceCulture);
            }
        }
        
        public static string PDLG_HINWEIS {
            get {
                return ResourceManager.GetString("PDLG_HINWEIS", resourceCulture);
            }
        }
        
        public static string PDLG_KEINE {
            get {
                return ResourceManager.GetString("PDLG_KEINE", resourceCulture);
            }
        }
        
        public static string PDLG_LOESCHEN {
            get {
                return ResourceManager.GetString("PDLG_LOESCHEN", resourceCulture);
            }
        }
        
        public static string PDLG_RUECKFRAGE {
            get {
                return ResourceManager.GetString("PDLG_RUECKFRAGE", resourceCulture);
            }
        }
        
        public static string PDLG_SICHERUNG {
            get {
                return ResourceManager.GetString("PDLG_SICHERUNG", resourceCulture);
            }
        }
        
        public static string PDLG_SICHERUNG_FEHLER {
            get {
                return ResourceManager.GetString("PDLG_SICHERUNG_FEHLER", resourceCulture);
            }
        }
        
        public static string PDLG_TITEL {
            get {
                return ResourceManager.GetString("PDLG_TITEL", resourceCulture);
            }
        }
        
        public static string PDLG_VARIANTE {
            get {
                return ResourceManager.GetString("PDLG_VARIANTE", resourceCulture);
            }
        }
        
        public static string PDLG_WEITERE {
            get {
                return ResourceManager.GetString("PDLG_WEITERE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The PEAK_ keys follow. Their sub-prefixes group them, and each key is still matched as a
        /// whole string.
        /// </summary>
        public static string PEAK_AMORT_NIE {
            get {
                return ResourceManager.GetString("PEAK_AMORT_NIE", resourceCulture);
            }
        }
        
        public static string PEAK_AMORT_UEBER {
            get {
                return ResourceManager.GetString("PEAK_AMORT_UEBER", resourceCulture);
            }
        }
        
        public static string PEAK_BTN_BEENDEN {
            get {
                return ResourceManager.GetString("PEAK_BTN_BEENDEN", resourceCulture);
            }
        }
        
        public static string PEAK_BTN_DATEI {
            get {
                return ResourceManager.GetString("PEAK_BTN_DATEI", resourceCulture);
            }
        }
        
        public static string PEAK_BTN_DATEI_LASTGANG {
            get {
                return ResourceManager.GetString("PEAK_BTN_DATEI_LASTGANG", resourceCulture);
            }
        }
        
        public static string PEAK_BTN_MINIMAL {
            get {
                return ResourceManager.GetString("PEAK_BTN_MINIMAL", resourceCulture);
            }
        }
        
        public static string PEAK_BTN_RECHNEN {
            get {
                return ResourceManager.GetString("PEAK_BTN_RECHNEN", resourceCulture);
            }
        }
        
        public static string PEAK_BTN_VARIANTE {
            get {
                return ResourceManager.GetString("PEAK_BTN_VARIANTE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The chart texts are read each time the property is accessed. A chart built before a
        /// culture change keeps whatever text it was given at that time.
        /// </summary>
        public static string PEAK_CHART_TITEL {
            get {
                return ResourceManager.GetString("PEAK_CHART_TITEL", resourceCulture);
            }
        }
        
        public static string PEAK_CHART_X {
            get {
                return ResourceManager.GetString("PEAK_CHART_X", resourceCulture);
            }
        }
        
        public static string PEAK_CHART_Y {
            get {
                return ResourceManager.GetString("PEAK_CHART_Y", resourceCulture);
            }
        }
        
        public static string PEAK_CHART_Y2 {
            get {
                return ResourceManager.GetString("PEAK_CHART_Y2", resourceCulture);
            }
        }
        
        public static string PEAK_CHK_ADAPTIV {
            get {
                return ResourceManager.GetString("PEAK_CHK_ADAPTIV", resourceCulture);
            }
        }
        
        public static string PEAK_CHK_KOMPAT {
            get {
                return ResourceManager.GetString("PEAK_CHK_KOMPAT", resourceCulture);
            }
        }
        
        public static string PEAK_CHK_LEISTUNG {
            get {
                return ResourceManager.GetString("PEAK_CHK_LEISTUNG", resourceCulture);
            }
        }
        
        public static string PEAK_CHK_SCHWELLE {
            get {
                return ResourceManager.GetString("PEAK_CHK_SCHWELLE", resourceCulture);
            }
        }
        
        public static string PEAK_CHK_SOC {
            get {
                return ResourceManager.GetString("PEAK_CHK_SOC", resourceCulture);
            }
        }
        
        /// <summary>
        /// The PEAK_CSV_ keys are ordinary localized texts. Any output that uses them changes with
        /// the culture that is in effect when they are read.
        /// </summary>
        public static string PEAK_CSV_ENTLADELEISTUNG {
            get {
                return ResourceManager.GetString("PEAK_CSV_ENTLADELEISTUNG", resourceCulture);
            }
        }
        
        public static string PEAK_CSV_ENTLADUNG {
            get {
                return ResourceManager.GetString("PEAK_CSV_ENTLADUNG", resourceCulture);
            }
        }
        
        public static string PEAK_CSV_LADELEISTUNG {
            get {
                return ResourceManager.GetString("PEAK_CSV_LADELEISTUNG", resourceCulture);
            }
        }
        
        public static string PEAK_CSV_LADUNG {
            get {
                return ResourceManager.GetString("PEAK_CSV_LADUNG", resourceCulture);
            }
        }
        
        public static string PEAK_CSV_PALT {
            get {
                return ResourceManager.GetString("PEAK_CSV_PALT", resourceCulture);
            }
        }
        
        public static string PEAK_CSV_PNEU {
            get {
                return ResourceManager.GetString("PEAK_CSV_PNEU", resourceCulture);
            }
        }
        
        public static string PEAK_CSV_SCHWELLE {
            get {
                return ResourceManager.GetString("PEAK_CSV_SCHWELLE", resourceCulture);
            }
        }
        
        public static string PEAK_CSV_SOC {
            get {
                return ResourceManager.GetString("PEAK_CSV_SOC", resourceCulture);
            }
        }
        
        public static string PEAK_DATEI {
            get {
                return ResourceManager.GetString("PEAK_DATEI", resourceCulture);
            }
        }
        
        public static string PEAK_GANGLINIE_EINTRAG {
            get {
                return ResourceManager.GetString("PEAK_GANGLINIE_EINTRAG", resourceCulture);
            }
        }
        
        public static string PEAK_GRP_PARAMETER {
            get {
                return ResourceManager.GetString("PEAK_GRP_PARAMETER", resourceCulture);
            }
        }
        
        public static string PEAK_GRP_QUELLE {
            get {
                return ResourceManager.GetString("PEAK_GRP_QUELLE", resourceCulture);
            }
        }
        
        public static string PEAK_HERKUNFT_PROJEKT {
            get {
                return ResourceManager.GetString("PEAK_HERKUNFT_PROJEKT", resourceCulture);
            }
        }
        
        public static string PEAK_HERKUNFT_VORGABE {
            get {
                return ResourceManager.GetString("PEAK_HERKUNFT_VORGABE", resourceCulture);
            }
        }
        
        public static string PEAK_HINWEIS {
            get {
                return ResourceManager.GetString("PEAK_HINWEIS", resourceCulture);
            }
        }
        
        public static string PEAK_HINWEIS_DATEI {
            get {
                return ResourceManager.GetString("PEAK_HINWEIS_DATEI", resourceCulture);
            }
        }
        
        public static string PEAK_JA {
            get {
                return ResourceManager.GetString("PEAK_JA", resourceCulture);
            }
        }
        
        /// <summary>
        /// The PEAK_KZ_ keys are looked up one by one. A missing key returns null for that entry
        /// only.
        /// </summary>
        public static string PEAK_KZ_AMORT_DYN {
            get {
                return ResourceManager.GetString("PEAK_KZ_AMORT_DYN", resourceCulture);
            }
        }
        
        public static string PEAK_KZ_AMORT_STAT {
            get {
                return ResourceManager.GetString("PEAK_KZ_AMORT_STAT", resourceCulture);
            }
        }
        
        public static string PEAK_KZ_ANNUITAET {
            get {
                return ResourceManager.GetString("PEAK_KZ_ANNUITAET", resourceCulture);
            }
        }
        
        public static string PEAK_KZ_ENTLADEENERGIE {
            get {
                return ResourceManager.GetString("PEAK_KZ_ENTLADEENERGIE", resourceCulture);
            }
        }
        
        public static string PEAK_KZ_ERSPARNIS {
            get {
                return ResourceManager.GetString("PEAK_KZ_ERSPARNIS", resourceCulture);
            }
        }
        
        public static string PEAK_KZ_ERTRAG {
            get {
                return ResourceManager.GetString("PEAK_KZ_ERTRAG", resourceCulture);
            }
        }
        
        public static string PEAK_KZ_GERISSEN {
            get {
                return ResourceManager.GetString("PEAK_KZ_GERISSEN", resourceCulture);
            }
        }
        
        public static string PEAK_KZ_INVEST {
            get {
                return ResourceManager.GetString("PEAK_KZ_INVEST", resourceCulture);
            }
        }
        
        public static string PEAK_KZ_KAPPUNG {
            get {
                return ResourceManager.GetString("PEAK_KZ_KAPPUNG", resourceCulture);
            }
        }
        
        /// <summary>
        /// PEAK_KZ_KOPF_ALT, PEAK_KZ_KOPF_NEU and PEAK_KZ_KOPF_ERTRAG are three independent
        /// entries. A translation has to supply each of them separately.
        /// </summary>
        public static string PEAK_KZ_KOPF_ALT {
            get {
                return ResourceManager.GetString("PEAK_KZ_KOPF_ALT", resourceCulture);
            }
        }
        
        public static string PEAK_KZ_KOPF_ERTRAG {
            get {
                return ResourceManager.GetString("PEAK_KZ_KOPF_ERTRAG", resourceCulture);
            }
        }
        
        public static string PEAK_KZ_KOPF_NEU {
            get {
                return ResourceManager.GetString("PEAK_KZ_KOPF_NEU", resourceCulture);
            }
        }
        
        public static string PEAK_KZ_LADEENERGIE {
            get {
                return ResourceManager.GetString("PEAK_KZ_LADEENERGIE", resourceCulture);
            }
        }
        
        public static string PEAK_KZ_NPV {
            get {
                return ResourceManager.GetString("PEAK_KZ_NPV", resourceCulture);
            }
        }
        
        public static string PEAK_KZ_SCHWELLE {
            get {
                return ResourceManager.GetString("PEAK_KZ_SCHWELLE", resourceCulture);
            }
        }
        
        public static string PEAK_KZ_SPITZE_ALT {
            get {
                return ResourceManager.GetString("PEAK_KZ_SPITZE_ALT", resourceCulture);
            }
        }
        
        public static string PEAK_KZ_SPITZE_NEU {
            get {
                return ResourceManager.GetString("PEAK_KZ_SPITZE_NEU", resourceCulture);
            }
        }
        
        public static string PEAK_KZ_UEBERSCHUSS {
            get {
                return ResourceManager.GetString("PEAK_KZ_UEBERSCHUSS", resourceCulture);
            }
        }
        
        public static string PEAK_KZ_VERLUSTE {
            get {
                return ResourceManager.GetString("PEAK_KZ_VERLUSTE", resourceCulture);
            }
        }
        
        public static string PEAK_KZ_VERLUSTKOSTEN {
            get {
                return ResourceManager.GetString("PEAK_KZ_VERLUSTKOSTEN", resourceCulture);
            }
        }
        
        public static string PEAK_KZ_VOLLZYKLEN {
            get {
                return ResourceManager.GetString("PEAK_KZ_VOLLZYKLEN", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like all the other keys, the PEAK_LBL_ keys return null when their entry is missing.
        /// </summary>
        public static string PEAK_LBL_BEZUGSPREIS {
            get {
                return ResourceManager.GetString("PEAK_LBL_BEZUGSPREIS", resourceCulture);
            }
        }
        
        public static string PEAK_LBL_CCAP {
            get {
                return ResourceManager.GetString("PEAK_LBL_CCAP", resourceCulture);
            }
        }
        
        public static string PEAK_LBL_CPOW {
            get {
                return ResourceManager.GetString("PEAK_LBL_CPOW", resourceCulture);
            }
        }
        
        public static string PEAK_LBL_ETA {
            get {
                return ResourceManager.GetString("PEAK_LBL_ETA", resourceCulture);
            }
        }
        
        public static string PEAK_LBL_IFIX {
            get {
                return ResourceManager.GetString("PEAK_LBL_IFIX", resourceCulture);
            }
        }
        
        public static string PEAK_LBL_KAPAZITAET {
            get {
                return ResourceManager.GetString("PEAK_LBL_KAPAZITAET", resourceCulture);
            }
        }
        
        public static string PEAK_LBL_KEINE_REIHE {
            get {
                return ResourceManager.GetString("PEAK_LBL_KEINE_REIHE", resourceCulture);
            }
        }
        
        public static string PEAK_LBL_LP {
            get {
                return ResourceManager.GetString("PEAK_LBL_LP", resourceCulture);
            }
        }
        
        public static string PEAK_LBL_NUTZUNGSDAUER {
            get {
                return ResourceManager.GetString("PEAK_LBL_NUTZUNGSDAUER", resourceCulture);
            }
        }
        
        public static string PEAK_LBL_P {
            get {
                return ResourceManager.GetString("PEAK_LBL_P", resourceCulture);
            }
        }
        
        public static string PEAK_LBL_REIHE {
            get {
                return ResourceManager.GetString("PEAK_LBL_REIHE", resourceCulture);
            }
        }
        
        public static string PEAK_LBL_SOCMAX {
            get {
                return ResourceManager.GetString("PEAK_LBL_SOCMAX", resourceCulture);
            }
        }
        
        public static string PEAK_LBL_SOCMIN {
            get {
                return ResourceManager.GetString("PEAK_LBL_SOCMIN", resourceCulture);
            }
        }
        
        public static string PEAK_LBL_STARTSOC {
            get {
                return ResourceManager.GetString("PEAK_LBL_STARTSOC", resourceCulture);
            }
        }
        
        public static string PEAK_LBL_ZIEL {
            get {
                return ResourceManager.GetString("PEAK_LBL_ZIEL", resourceCulture);
            }
        }
        
        public static string PEAK_LBL_ZINS {
            get {
                return ResourceManager.GetString("PEAK_LBL_ZINS", resourceCulture);
            }
        }
        
        public static string PEAK_MENUE {
            get {
                return ResourceManager.GetString("PEAK_MENUE", resourceCulture);
            }
        }
        
        public static string PEAK_MONAT_GESAMT {
            get {
                return ResourceManager.GetString("PEAK_MONAT_GESAMT", resourceCulture);
            }
        }
        
        /// <summary>
        /// The PEAK_MSG_ texts come back unformatted. Any substitution of values is left to the
        /// caller, whose arguments must match the placeholders in the resource entry.
        /// </summary>
        public static string PEAK_MSG_BAND {
            get {
                return ResourceManager.GetString("PEAK_MSG_BAND", resourceCulture);
            }
        }
        
        public static string PEAK_MSG_EINGELESEN {
            get {
                return ResourceManager.GetString("PEAK_MSG_EINGELESEN", resourceCulture);
            }
        }
        
        public static string PEAK_MSG_ETA {
            get {
                return ResourceManager.GetString("PEAK_MSG_ETA", resourceCulture);
            }
        }
        
        public static string PEAK_MSG_GERISSEN {
            get {
                return ResourceManager.GetString("PEAK_MSG_GERISSEN", resourceCulture);
            }
        }
        
        public static string PEAK_MSG_KAPAZITAET {
            get {
                return ResourceManager.GetString("PEAK_MSG_KAPAZITAET", resourceCulture);
            }
        }
        
        public static string PEAK_MSG_KEINE_REIHE {
            get {
                return ResourceManager.GetString("PEAK_MSG_KEINE_REIHE", resourceCulture);
            }
        }
        
        public static string PEAK_MSG_KEIN_ERGEBNIS {
            get {
                return ResourceManager.GetString("PEAK_MSG_KEIN_ERGEBNIS", resourceCulture);
            }
        }
        
        public static string PEAK_MSG_MINIMAL {
            get {
                return ResourceManager.GetString("PEAK_MSG_MINIMAL", resourceCulture);
            }
        }
        
        public static string PEAK_MSG_NUTZUNGSDAUER {
            get {
                return ResourceManager.GetString("PEAK_MSG_NUTZUNGSDAUER", resourceCulture);
            }
        }
        
        public static string PEAK_MSG_RECHNET {
            get {
                return ResourceManager.GetString("PEAK_MSG_RECHNET", resourceCulture);
            }
        }
        
        public static string PEAK_MSG_SUCHE {
            get {
                return ResourceManager.GetString("PEAK_MSG_SUCHE", resourceCulture);
            }
        }
        
        public static string PEAK_MSG_VARIANTE_FEHLER {
            get {
                return ResourceManager.GetString("PEAK_MSG_VARIANTE_FEHLER", resourceCulture);
            }
        }
        
        public static string PEAK_MSG_VARIANTE_FRAGE {
            get {
                return ResourceManager.GetString("PEAK_MSG_VARIANTE_FRAGE", resourceCulture);
            }
        }
        
        public static string PEAK_MSG_VARIANTE_KEINE {
            get {
                return ResourceManager.GetString("PEAK_MSG_VARIANTE_KEINE", resourceCulture);
            }
        }
        
        public static string PEAK_MSG_VARIANTE_OK {
            get {
                return ResourceManager.GetString("PEAK_MSG_VARIANTE_OK", resourceCulture);
            }
        }
        
        public static string PEAK_NEIN {
            get {
                return ResourceManager.GetString("PEAK_NEIN", resourceCulture);
            }
        }
        
        public static string PEAK_OPT_DATEI {
            get {
                return ResourceManager.GetString("PEAK_OPT_DATEI", resourceCulture);
            }
        }
        
        public static string PEAK_OPT_GANGLINIE {
            get {
                return ResourceManager.GetString("PEAK_OPT_GANGLINIE", resourceCulture);
            }
        }
        
        public static string PEAK_QUELLE_DATEI {
            get {
                return ResourceManager.GetString("PEAK_QUELLE_DATEI", resourceCulture);
            }
        }
        
        public static string PEAK_QUELLE_PROJEKT {
            get {
                return ResourceManager.GetString("PEAK_QUELLE_PROJEKT", resourceCulture);
            }
        }
        
        public static string PEAK_QUELLE_STAMM {
            get {
                return ResourceManager.GetString("PEAK_QUELLE_STAMM", resourceCulture);
            }
        }
        
        /// <summary>
        /// The PEAK_SB_ keys are ordinary lookups with the same fallback rules as every other key.
        /// </summary>
        public static string PEAK_SB_BERECHNET {
            get {
                return ResourceManager.GetString("PEAK_SB_BERECHNET", resourceCulture);
            }
        }
        
        public static string PEAK_SB_ERGEBNIS {
            get {
                return ResourceManager.GetString("PEAK_SB_ERGEBNIS", resourceCulture);
            }
        }
        
        public static string PEAK_SB_OFFEN {
            get {
                return ResourceManager.GetString("PEAK_SB_OFFEN", resourceCulture);
            }
        }
        
        public static string PEAK_SB_SCHWELLE {
            get {
                return ResourceManager.GetString("PEAK_SB_SCHWELLE", resourceCulture);
            }
        }
        
        public static string PEAK_SB_SPEICHER {
            get {
                return ResourceManager.GetString("PEAK_SB_SPEICHER", resourceCulture);
            }
        }
        
        public static string PEAK_SB_WERTE {
            get {
                return ResourceManager.GetString("PEAK_SB_WERTE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Every PEAK_SERIE_ key is read again on each access. Texts already handed to a control do
        /// not update by themselves.
        /// </summary>
        public static string PEAK_SERIE_ALT {
            get {
                return ResourceManager.GetString("PEAK_SERIE_ALT", resourceCulture);
            }
        }
        
        public static string PEAK_SERIE_ENTLADELEISTUNG {
            get {
                return ResourceManager.GetString("PEAK_SERIE_ENTLADELEISTUNG", resourceCulture);
            }
        }
        
        public static string PEAK_SERIE_LADELEISTUNG {
            get {
                return ResourceManager.GetString("PEAK_SERIE_LADELEISTUNG", resourceCulture);
            }
        }
        
        public static string PEAK_SERIE_NEU {
            get {
                return ResourceManager.GetString("PEAK_SERIE_NEU", resourceCulture);
            }
        }
        
        public static string PEAK_SERIE_SCHWELLE {
            get {
                return ResourceManager.GetString("PEAK_SERIE_SCHWELLE", resourceCulture);
            }
        }
        
        public static string PEAK_SERIE_SOC {
            get {
                return ResourceManager.GetString("PEAK_SERIE_SOC", resourceCulture);
            }
        }
        
        public static string PEAK_SP_ALT {
            get {
                return ResourceManager.GetString("PEAK_SP_ALT", resourceCulture);
            }
        }
        
        public static string PEAK_SP_EINHEIT {
            get {
                return ResourceManager.GetString("PEAK_SP_EINHEIT", resourceCulture);
            }
        }
        
        /// <summary>
        /// The last entry follows the same rule as all the others: the key string equals the
        /// property name, and a missing entry yields null.
        /// </summary>
        public static string PEAK_SP_GROESSE {
            get {
                return ResourceManager.GetString("PEAK_SP_GROESSE", resourceCulture);
            }
        }
    }
}
