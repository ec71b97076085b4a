namespace WindowsFormsApplication1.MyResource {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde automatisch von der StronglyTypedResourceBuilder
    // -Klasse über ein Tool wie ResGen oder Visual Studio generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    public partial class Resource {
        
        public static string SIMERG_SPALTE_NENNKAELTELEISTUNG {
            get {
                return ResourceManager.GetString("SIMERG_SPALTE_NENNKAELTELEISTUNG", resourceCulture);
            }
        }
        
        public static string SIMERG_SPALTE_QUELLE {
            get {
                return ResourceManager.GetString("SIMERG_SPALTE_QUELLE", resourceCulture);
            }
        }
        
        public static string SIMERG_SPALTE_SENKE {
            get {
                return ResourceManager.GetString("SIMERG_SPALTE_SENKE", resourceCulture);
            }
        }
        
        public static string SIMERG_SPALTE_TAKTSTUNDEN {
            get {
                return ResourceManager.GetString("SIMERG_SPALTE_TAKTSTUNDEN", resourceCulture);
            }
        }
        
        public static string SIMERG_SPALTE_TEILLASTSTUNDEN {
            get {
                return ResourceManager.GetString("SIMERG_SPALTE_TEILLASTSTUNDEN", resourceCulture);
            }
        }
        
        public static string SIMERG_SPALTE_VERSORGT {
            get {
                return ResourceManager.GetString("SIMERG_SPALTE_VERSORGT", resourceCulture);
            }
        }
        
        public static string SIMERG_SPALTE_WR_CLIPPING {
            get {
                return ResourceManager.GetString("SIMERG_SPALTE_WR_CLIPPING", resourceCulture);
            }
        }
        
        public static string SIMERG_SPALTE_WR_CLIPPING_PROZENT {
            get {
                return ResourceManager.GetString("SIMERG_SPALTE_WR_CLIPPING_PROZENT", resourceCulture);
            }
        }
        
        public static string SIMERG_SPALTE_WR_DCAC {
            get {
                return ResourceManager.GetString("SIMERG_SPALTE_WR_DCAC", resourceCulture);
            }
        }
        
        public static string SIMERG_SPALTE_WR_ERTRAG {
            get {
                return ResourceManager.GetString("SIMERG_SPALTE_WR_ERTRAG", resourceCulture);
            }
        }
        
        public static string SIMERG_SPALTE_WR_GERAET {
            get {
                return ResourceManager.GetString("SIMERG_SPALTE_WR_GERAET", resourceCulture);
            }
        }
        
        public static string SIMERG_SPALTE_WR_NACHT {
            get {
                return ResourceManager.GetString("SIMERG_SPALTE_WR_NACHT", resourceCulture);
            }
        }
        
        public static string SIMERG_SPALTE_WR_NUTZUNGSGRAD {
            get {
                return ResourceManager.GetString("SIMERG_SPALTE_WR_NUTZUNGSGRAD", resourceCulture);
            }
        }
        
        public static string SIMERG_SPALTE_WR_VOLLLAST {
            get {
                return ResourceManager.GetString("SIMERG_SPALTE_WR_VOLLLAST", resourceCulture);
            }
        }
        
        public static string SIMERG_SP_PEAKZIEL_GESPEICHERT {
            get {
                return ResourceManager.GetString("SIMERG_SP_PEAKZIEL_GESPEICHERT", resourceCulture);
            }
        }
        
        public static string SIMERG_SP_PEAKZIEL_LASTGANG {
            get {
                return ResourceManager.GetString("SIMERG_SP_PEAKZIEL_LASTGANG", resourceCulture);
            }
        }
        
        public static string SIMERG_SP_PEAKZIEL_RUECKFALL {
            get {
                return ResourceManager.GetString("SIMERG_SP_PEAKZIEL_RUECKFALL", resourceCulture);
            }
        }
        
        public static string SIMERG_SP_PEAKZIEL_ZEILE {
            get {
                return ResourceManager.GetString("SIMERG_SP_PEAKZIEL_ZEILE", resourceCulture);
            }
        }
        
        public static string SIMERG_SP_VORGABEN_FEHLER {
            get {
                return ResourceManager.GetString("SIMERG_SP_VORGABEN_FEHLER", resourceCulture);
            }
        }
        
        public static string SIMERG_ST_HINWEIS_OHNE_ABNEHMER {
            get {
                return ResourceManager.GetString("SIMERG_ST_HINWEIS_OHNE_ABNEHMER", resourceCulture);
            }
        }
        
        public static string SIMERG_SUMME_ENERGIEFLUSS {
            get {
                return ResourceManager.GetString("SIMERG_SUMME_ENERGIEFLUSS", resourceCulture);
            }
        }
        
        public static string SIMERG_SUMME_KAELTEBEDARF {
            get {
                return ResourceManager.GetString("SIMERG_SUMME_KAELTEBEDARF", resourceCulture);
            }
        }
        
        public static string SIMERG_SUMME_NUTZWAERME {
            get {
                return ResourceManager.GetString("SIMERG_SUMME_NUTZWAERME", resourceCulture);
            }
        }
        
        public static string SIMERG_SUMME_PV_ERTRAG {
            get {
                return ResourceManager.GetString("SIMERG_SUMME_PV_ERTRAG", resourceCulture);
            }
        }
        
        public static string SIMERG_SUMME_SPEICHER {
            get {
                return ResourceManager.GetString("SIMERG_SUMME_SPEICHER", resourceCulture);
            }
        }
        
        public static string SIMERG_SUMME_WAERME_STROM {
            get {
                return ResourceManager.GetString("SIMERG_SUMME_WAERME_STROM", resourceCulture);
            }
        }
        
        public static string SIMERG_SUMME_WAERME_STROM_KAELTE {
            get {
                return ResourceManager.GetString("SIMERG_SUMME_WAERME_STROM_KAELTE", resourceCulture);
            }
        }
        
        public static string SIMERG_TAB_BEDARF {
            get {
                return ResourceManager.GetString("SIMERG_TAB_BEDARF", resourceCulture);
            }
        }
        
        public static string SIMERG_TAB_KAELTEANLAGE {
            get {
                return ResourceManager.GetString("SIMERG_TAB_KAELTEANLAGE", resourceCulture);
            }
        }
        
        public static string SIMERG_TAB_UEBERSICHT {
            get {
                return ResourceManager.GetString("SIMERG_TAB_UEBERSICHT", resourceCulture);
            }
        }
        
        public static string SIMERG_TIP_AUTARKIEGEWINN {
            get {
                return ResourceManager.GetString("SIMERG_TIP_AUTARKIEGEWINN", resourceCulture);
            }
        }
        
        public static string SIMERG_TIP_AUTARKIEQUOTE {
            get {
                return ResourceManager.GetString("SIMERG_TIP_AUTARKIEQUOTE", resourceCulture);
            }
        }
        
        public static string SIMERG_TIP_BETRIEB_SPK {
            get {
                return ResourceManager.GetString("SIMERG_TIP_BETRIEB_SPK", resourceCulture);
            }
        }
        
        public static string SIMERG_TIP_BHKW_EINSPEISUNG {
            get {
                return ResourceManager.GetString("SIMERG_TIP_BHKW_EINSPEISUNG", resourceCulture);
            }
        }
        
        public static string SIMERG_TIP_BHKW_LEISTUNG_FEHLT {
            get {
                return ResourceManager.GetString("SIMERG_TIP_BHKW_LEISTUNG_FEHLT", resourceCulture);
            }
        }
        
        public static string SIMERG_TIP_BHKW_PEL {
            get {
                return ResourceManager.GetString("SIMERG_TIP_BHKW_PEL", resourceCulture);
            }
        }
        
        public static string SIMERG_TIP_BHKW_PTH {
            get {
                return ResourceManager.GetString("SIMERG_TIP_BHKW_PTH", resourceCulture);
            }
        }
        
        public static string SIMERG_TIP_BRENNWERT_SPK {
            get {
                return ResourceManager.GetString("SIMERG_TIP_BRENNWERT_SPK", resourceCulture);
            }
        }
        
        public static string SIMERG_TIP_DAVON_AUS_PUFFER_WP {
            get {
                return ResourceManager.GetString("SIMERG_TIP_DAVON_AUS_PUFFER_WP", resourceCulture);
            }
        }
        
        public static string SIMERG_TIP_EIGENVERBRAUCHSANTEIL {
            get {
                return ResourceManager.GetString("SIMERG_TIP_EIGENVERBRAUCHSANTEIL", resourceCulture);
            }
        }
        
        public static string SIMERG_TIP_EIGENVERBRAUCHSQUOTE {
            get {
                return ResourceManager.GetString("SIMERG_TIP_EIGENVERBRAUCHSQUOTE", resourceCulture);
            }
        }
        
        public static string SIMERG_TIP_EINSPEISUNG {
            get {
                return ResourceManager.GetString("SIMERG_TIP_EINSPEISUNG", resourceCulture);
            }
        }
        
        public static string SIMERG_TIP_FLAECHE_GESCHAETZT {
            get {
                return ResourceManager.GetString("SIMERG_TIP_FLAECHE_GESCHAETZT", resourceCulture);
            }
        }
        
        public static string SIMERG_TIP_GEDECKT {
            get {
                return ResourceManager.GetString("SIMERG_TIP_GEDECKT", resourceCulture);
            }
        }
        
        public static string SIMERG_TIP_HERKUNFT_ZAPFPROFIL {
            get {
                return ResourceManager.GetString("SIMERG_TIP_HERKUNFT_ZAPFPROFIL", resourceCulture);
            }
        }
        
        public static string SIMERG_TIP_JAZ_SYSTEM {
            get {
                return ResourceManager.GetString("SIMERG_TIP_JAZ_SYSTEM", resourceCulture);
            }
        }
        
        public static string SIMERG_TIP_JAZ_WP {
            get {
                return ResourceManager.GetString("SIMERG_TIP_JAZ_WP", resourceCulture);
            }
        }
        
        public static string SIMERG_TIP_KENNLINIE_SPK {
            get {
                return ResourceManager.GetString("SIMERG_TIP_KENNLINIE_SPK", resourceCulture);
            }
        }
        
        public static string SIMERG_TIP_KOLLEKTORFLAECHE_FEHLT {
            get {
                return ResourceManager.GetString("SIMERG_TIP_KOLLEKTORFLAECHE_FEHLT", resourceCulture);
            }
        }
        
        public static string SIMERG_TIP_MAX_BRENNSTOFFLEISTUNG_GAS {
            get {
                return ResourceManager.GetString("SIMERG_TIP_MAX_BRENNSTOFFLEISTUNG_GAS", resourceCulture);
            }
        }
        
        public static string SIMERG_TIP_MAX_WAERMELAST {
            get {
                return ResourceManager.GetString("SIMERG_TIP_MAX_WAERMELAST", resourceCulture);
            }
        }
        
        public static string SIMERG_TIP_MODULLEISTUNG {
            get {
                return ResourceManager.GetString("SIMERG_TIP_MODULLEISTUNG", resourceCulture);
            }
        }
        
        public static string SIMERG_TIP_MODULLEISTUNG_FEHLT {
            get {
                return ResourceManager.GetString("SIMERG_TIP_MODULLEISTUNG_FEHLT", resourceCulture);
            }
        }
        
        public static string SIMERG_TIP_NENNKAELTELEISTUNG {
            get {
                return ResourceManager.GetString("SIMERG_TIP_NENNKAELTELEISTUNG", resourceCulture);
            }
        }
        
        public static string SIMERG_TIP_NUTZUNGSGRAD_TH {
            get {
                return ResourceManager.GetString("SIMERG_TIP_NUTZUNGSGRAD_TH", resourceCulture);
            }
        }
        
        public static string SIMERG_TIP_NUTZUNGSGRAD_TH_FEHLT {
            get {
                return ResourceManager.GetString("SIMERG_TIP_NUTZUNGSGRAD_TH_FEHLT", resourceCulture);
            }
        }
        
        public static string SIMERG_TIP_NUTZWAERME_WP {
            get {
                return ResourceManager.GetString("SIMERG_TIP_NUTZWAERME_WP", resourceCulture);
            }
        }
        
        public static string SIMERG_TIP_QUELLWAERME_KASKADE_WP {
            get {
                return ResourceManager.GetString("SIMERG_TIP_QUELLWAERME_KASKADE_WP", resourceCulture);
            }
        }
        
        public static string SIMERG_TIP_RESTWAERMEBEDARF_STUFENEINGANG {
            get {
                return ResourceManager.GetString("SIMERG_TIP_RESTWAERMEBEDARF_STUFENEINGANG", resourceCulture);
            }
        }
        
        public static string SIMERG_TIP_SOLAR_AN_SENKEN {
            get {
                return ResourceManager.GetString("SIMERG_TIP_SOLAR_AN_SENKEN", resourceCulture);
            }
        }
        
        public static string SIMERG_TIP_SOLAR_AUS_PUFFER {
            get {
                return ResourceManager.GetString("SIMERG_TIP_SOLAR_AUS_PUFFER", resourceCulture);
            }
        }
        
        public static string SIMERG_TIP_SOLAR_DIREKT {
            get {
                return ResourceManager.GetString("SIMERG_TIP_SOLAR_DIREKT", resourceCulture);
            }
        }
        
        public static string SIMERG_TIP_SOLAR_PUFFERLADUNG {
            get {
                return ResourceManager.GetString("SIMERG_TIP_SOLAR_PUFFERLADUNG", resourceCulture);
            }
        }
        
        public static string SIMERG_TIP_SOLAR_PUFFERREST {
            get {
                return ResourceManager.GetString("SIMERG_TIP_SOLAR_PUFFERREST", resourceCulture);
            }
        }
        
        public static string SIMERG_TIP_SPALTE_JAZ {
            get {
                return ResourceManager.GetString("SIMERG_TIP_SPALTE_JAZ", resourceCulture);
            }
        }
        
        public static string SIMERG_TIP_SPALTE_JAZ_HEIZSTAB {
            get {
                return ResourceManager.GetString("SIMERG_TIP_SPALTE_JAZ_HEIZSTAB", resourceCulture);
            }
        }
        
        public static string SIMERG_TIP_SPEICHERVERLUSTE_SPK {
            get {
                return ResourceManager.GetString("SIMERG_TIP_SPEICHERVERLUSTE_SPK", resourceCulture);
            }
        }
        
        public static string SIMERG_TIP_SPEICHERVERLUSTE_WP {
            get {
                return ResourceManager.GetString("SIMERG_TIP_SPEICHERVERLUSTE_WP", resourceCulture);
            }
        }
        
        public static string SIMERG_TIP_STROMBEDARF_EIGENVERBRAUCH {
            get {
                return ResourceManager.GetString("SIMERG_TIP_STROMBEDARF_EIGENVERBRAUCH", resourceCulture);
            }
        }
        
        public static string SIMERG_TIP_TAKTEN_SPK {
            get {
                return ResourceManager.GetString("SIMERG_TIP_TAKTEN_SPK", resourceCulture);
            }
        }
        
        public static string SIMERG_TIP_UEBER_PUFFER {
            get {
                return ResourceManager.GetString("SIMERG_TIP_UEBER_PUFFER", resourceCulture);
            }
        }
        
        public static string SIMERG_TIP_VBH_EL_FEHLT {
            get {
                return ResourceManager.GetString("SIMERG_TIP_VBH_EL_FEHLT", resourceCulture);
            }
        }
        
        public static string SIMERG_TIP_VBH_THERMISCH {
            get {
                return ResourceManager.GetString("SIMERG_TIP_VBH_THERMISCH", resourceCulture);
            }
        }
        
        public static string SIMERG_TIP_VOLLBENUTZUNG_WAERME {
            get {
                return ResourceManager.GetString("SIMERG_TIP_VOLLBENUTZUNG_WAERME", resourceCulture);
            }
        }
        
        public static string SIMERG_TIP_WAERMEPRODUKTION_HEIZSTAB {
            get {
                return ResourceManager.GetString("SIMERG_TIP_WAERMEPRODUKTION_HEIZSTAB", resourceCulture);
            }
        }
        
        public static string SIMERG_TIP_WAERMEPRODUKTION_WP {
            get {
                return ResourceManager.GetString("SIMERG_TIP_WAERMEPRODUKTION_WP", resourceCulture);
            }
        }
        
        public static string SIMERG_TIP_WR_AC {
            get {
                return ResourceManager.GetString("SIMERG_TIP_WR_AC", resourceCulture);
            }
        }
        
        public static string SIMERG_TIP_WR_AC_FEHLT {
            get {
                return ResourceManager.GetString("SIMERG_TIP_WR_AC_FEHLT", resourceCulture);
            }
        }
        
        public static string SIMERG_TITEL {
            get {
                return ResourceManager.GetString("SIMERG_TITEL", resourceCulture);
            }
        }
        
        public static string SIMERG_TITEL_PV_WR {
            get {
                return ResourceManager.GetString("SIMERG_TITEL_PV_WR", resourceCulture);
            }
        }
        
        public static string SIMERG_TXT_AUTARKIEGEWINN_ERL {
            get {
                return ResourceManager.GetString("SIMERG_TXT_AUTARKIEGEWINN_ERL", resourceCulture);
            }
        }
        
        public static string SIMERG_TXT_GELADEN_VON {
            get {
                return ResourceManager.GetString("SIMERG_TXT_GELADEN_VON", resourceCulture);
            }
        }
        
        public static string SIMERG_TXT_KAELTE_GEMEINSAM {
            get {
                return ResourceManager.GetString("SIMERG_TXT_KAELTE_GEMEINSAM", resourceCulture);
            }
        }
        
        public static string SIMERG_TXT_KUEHLTRAEGER_ANTEILIG {
            get {
                return ResourceManager.GetString("SIMERG_TXT_KUEHLTRAEGER_ANTEILIG", resourceCulture);
            }
        }
        
        public static string SIMERG_TXT_KUEHLTRAEGER_PROJEKT {
            get {
                return ResourceManager.GetString("SIMERG_TXT_KUEHLTRAEGER_PROJEKT", resourceCulture);
            }
        }
        
        public static string SIMERG_TXT_KUEHLTRAEGER_ZAEHLER {
            get {
                return ResourceManager.GetString("SIMERG_TXT_KUEHLTRAEGER_ZAEHLER", resourceCulture);
            }
        }
        
        public static string SIMERG_TXT_QUELLE_KOPPLUNG {
            get {
                return ResourceManager.GetString("SIMERG_TXT_QUELLE_KOPPLUNG", resourceCulture);
            }
        }
        
        public static string SIMERG_TXT_SENKE_KAELTESPEICHER {
            get {
                return ResourceManager.GetString("SIMERG_TXT_SENKE_KAELTESPEICHER", resourceCulture);
            }
        }
        
        public static string SIMERG_TXT_SORPTION_EXTERN {
            get {
                return ResourceManager.GetString("SIMERG_TXT_SORPTION_EXTERN", resourceCulture);
            }
        }
        
        public static string SIMERG_TXT_SORPTION_GEKOPPELT {
            get {
                return ResourceManager.GetString("SIMERG_TXT_SORPTION_GEKOPPELT", resourceCulture);
            }
        }
        
        public static string SIMERG_ZUSATZ_NICHT_IN_KASKADE {
            get {
                return ResourceManager.GetString("SIMERG_ZUSATZ_NICHT_IN_KASKADE", resourceCulture);
            }
        }
        
        public static string SIMERG_ZUSTAND_ABGEBROCHEN {
            get {
                return ResourceManager.GetString("SIMERG_ZUSTAND_ABGEBROCHEN", resourceCulture);
            }
        }
        
        public static string SIMERG_ZUSTAND_ABGEBROCHEN_KURZ {
            get {
                return ResourceManager.GetString("SIMERG_ZUSTAND_ABGEBROCHEN_KURZ", resourceCulture);
            }
        }
        
        public static string SIMERG_ZUSTAND_ABGEBROCHEN_MELDUNG {
            get {
                return ResourceManager.GetString("SIMERG_ZUSTAND_ABGEBROCHEN_MELDUNG", resourceCulture);
            }
        }
        
        public static string SIMERG_ZUSTAND_ANLASS_AUSLEGUNG {
            get {
                return ResourceManager.GetString("SIMERG_ZUSTAND_ANLASS_AUSLEGUNG", resourceCulture);
            }
        }
        
        public static string SIMERG_ZUSTAND_ANLASS_EINSTELLUNGEN {
            get {
                return ResourceManager.GetString("SIMERG_ZUSTAND_ANLASS_EINSTELLUNGEN", resourceCulture);
            }
        }
        
        public static string SIMERG_ZUSTAND_ANLASS_FLOTTE {
            get {
                return ResourceManager.GetString("SIMERG_ZUSTAND_ANLASS_FLOTTE", resourceCulture);
            }
        }
        
        public static string SIMERG_ZUSTAND_ANLASS_PROJEKT {
            get {
                return ResourceManager.GetString("SIMERG_ZUSTAND_ANLASS_PROJEKT", resourceCulture);
            }
        }
        
        public static string SIMERG_ZUSTAND_ANLASS_PUFFERAUSLEGUNG {
            get {
                return ResourceManager.GetString("SIMERG_ZUSTAND_ANLASS_PUFFERAUSLEGUNG", resourceCulture);
            }
        }
        
        public static string SIMERG_ZUSTAND_NICHT_GERECHNET {
            get {
                return ResourceManager.GetString("SIMERG_ZUSTAND_NICHT_GERECHNET", resourceCulture);
            }
        }
        
        public static string SIMERG_ZUSTAND_VERALTET {
            get {
                return ResourceManager.GetString("SIMERG_ZUSTAND_VERALTET", resourceCulture);
            }
        }
        
        public static string SIMERG_ZUSTAND_VERALTET_KURZ {
            get {
                return ResourceManager.GetString("SIMERG_ZUSTAND_VERALTET_KURZ", resourceCulture);
            }
        }
        
        public static string SIMKONF_ANLAGENKOPPLUNG_AK1 {
            get {
                return ResourceManager.GetString("SIMKONF_ANLAGENKOPPLUNG_AK1", resourceCulture);
            }
        }
        
        public static string SIMKONF_ANLAGENKOPPLUNG_AK2 {
            get {
                return ResourceManager.GetString("SIMKONF_ANLAGENKOPPLUNG_AK2", resourceCulture);
            }
        }
        
        public static string SIMKONF_ANLAGENKOPPLUNG_AK3 {
            get {
                return ResourceManager.GetString("SIMKONF_ANLAGENKOPPLUNG_AK3", resourceCulture);
            }
        }
        
        public static string SIMKONF_ANLAGENKOPPLUNG_AUS {
            get {
                return ResourceManager.GetString("SIMKONF_ANLAGENKOPPLUNG_AUS", resourceCulture);
            }
        }
        
        public static string SIMKONF_ANLAGENKOPPLUNG_NICHT_VERFUEGBAR {
            get {
                return ResourceManager.GetString("SIMKONF_ANLAGENKOPPLUNG_NICHT_VERFUEGBAR", resourceCulture);
            }
        }
        
        public static string SIMKONF_ANL_ARIA {
            get {
                return ResourceManager.GetString("SIMKONF_ANL_ARIA", resourceCulture);
            }
        }
        
        public static string SIMKONF_ANL_BTN {
            get {
                return ResourceManager.GetString("SIMKONF_ANL_BTN", resourceCulture);
            }
        }
        
        public static string SIMKONF_ANL_KAELTE {
            get {
                return ResourceManager.GetString("SIMKONF_ANL_KAELTE", resourceCulture);
            }
        }
        
        public static string SIMKONF_ANL_LBL {
            get {
                return ResourceManager.GetString("SIMKONF_ANL_LBL", resourceCulture);
            }
        }
        
        public static string SIMKONF_ANL_OHNE_WEG {
            get {
                return ResourceManager.GetString("SIMKONF_ANL_OHNE_WEG", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_ART_FEST {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_ART_FEST", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_ART_TAEGLICH {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_ART_TAEGLICH", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_AUFSCHLAG_HRL {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_AUFSCHLAG_HRL", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_AUFSCHLAG_HRL_AUS {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_AUFSCHLAG_HRL_AUS", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_AUFSCHLAG_HRL_ZEILE {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_AUFSCHLAG_HRL_ZEILE", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_AUFSCHLAG_KI_H_ERL {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_AUFSCHLAG_KI_H_ERL", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_AUFSCHLAG_KI_PROZENT_ERL {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_AUFSCHLAG_KI_PROZENT_ERL", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_AUFSCHLAG_LBL_H {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_AUFSCHLAG_LBL_H", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_AUFSCHLAG_LBL_PROZENT {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_AUFSCHLAG_LBL_PROZENT", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_BEMESSUNG_ABZUG {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_BEMESSUNG_ABZUG", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_BEMESSUNG_STUNDE {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_BEMESSUNG_STUNDE", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_GELTUNG_GEBAEUDE {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_GELTUNG_GEBAEUDE", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_GELTUNG_ZONE {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_GELTUNG_ZONE", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_GENAUIGKEIT_EINGABE {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_GENAUIGKEIT_EINGABE", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_GRP {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_GRP", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_HILFE_KNOPF {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_HILFE_KNOPF", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_HRL_AN {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_HRL_AN", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_HRL_AUS {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_HRL_AUS", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_HRL_BERECHNET {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_HRL_BERECHNET", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_HRL_DECKEL {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_HRL_DECKEL", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_HRL_FAKTOR {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_HRL_FAKTOR", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_HRL_FAKTOR_GRENZE {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_HRL_FAKTOR_GRENZE", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_HRL_FAKTOR_LAUF {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_HRL_FAKTOR_LAUF", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_HRL_GEKOPPELT {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_HRL_GEKOPPELT", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_HRL_GELTUNG {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_HRL_GELTUNG", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_HRL_RESERVE {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_HRL_RESERVE", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_HRL_SCHNELL {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_HRL_SCHNELL", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_HRL_VERFUEGBAR {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_HRL_VERFUEGBAR", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_HRL_VORGABE {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_HRL_VORGABE", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_HRL_VORHEIZZEIT {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_HRL_VORHEIZZEIT", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_HRL_ZEILE {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_HRL_ZEILE", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_HRL_ZEILE_FEHLER {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_HRL_ZEILE_FEHLER", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_HRL_ZEILE_GEKOPPELT {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_HRL_ZEILE_GEKOPPELT", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_HRL_ZEILE_RESERVE {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_HRL_ZEILE_RESERVE", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_HRL_ZEILE_RESERVE_VORGABE {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_HRL_ZEILE_RESERVE_VORGABE", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_HRL_ZEILE_TAGESBILANZ {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_HRL_ZEILE_TAGESBILANZ", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_HRL_ZEILE_UNERREICHBAR {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_HRL_ZEILE_UNERREICHBAR", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_LBL_ABZUG {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_LBL_ABZUG", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_LBL_ART {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_LBL_ART", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_LBL_BEMESSUNG {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_LBL_BEMESSUNG", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_LBL_GELTUNG {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_LBL_GELTUNG", resourceCulture);
            }
        }
        
        public static string SIMKONF_AUFH_LBL_GENAUIGKEIT {
            get {
                return ResourceManager.GetString("SIMKONF_AUFH_LBL_GENAUIGKEIT", resourceCulture);
            }
        }
    }
}
